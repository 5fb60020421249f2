/*
 * Control definition holding a type, a query reference and metadata as strings, plus four boolean
 * switches, at MessagePack keys 4 to 10.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlDto:ITransferDto
    {
             [Key(4)]
        public string Type
        {
            get;set;
        }
        [Key(5)]
        public string Query
        {
            get;set;
        }
        [Key(6)]
        public string Metadata
        {
            get;set;
        }
        [Key(7)]
        public bool ShowSettings
        {
            get;set;
        }
        /// <summary>
        /// The three Allow flags are separate booleans, so a new instance permits none of insert,
        /// update or delete until each is set.
        /// </summary>
        [Key(8)]
        public bool AllowInsert
        {
            get;set;
        }
        [Key(9)]
        public bool AllowUpdate
        {
            get;set;
        }
        [Key(10)]
        public bool AllowDelete
        {
            get;set;
        }    

    }
}
