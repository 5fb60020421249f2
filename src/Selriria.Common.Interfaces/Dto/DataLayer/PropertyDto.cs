/*
 * Describes one property of a schema. It holds the schema reference, the data and database types,
 * a default value, metadata and a long Order. Flags for optional, editable, primary key, foreign
 * key and visible occupy MessagePack keys up to 14.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class PropertyDto:ITransferDto
    {
             [Key(4)]
        public string Schema
        {
            get;set;
        }
        [Key(5)]
        public string DataType
        {
            get;set;
        }
        [Key(6)]
        public string DefaultValue
        {
            get;set;
        }
        [Key(7)]
        public bool Optional
        {
            get;set;
        }
        [Key(8)]
        public string DBType
        {
            get;set;
        }
        [Key(9)]
        public long Order
        {
            get;set;
        }
        [Key(10)]
        public string Metadata
        {
            get;set;
        }
        [Key(11)]
        public bool CanEdit
        {
            get;set;
        }
        /// <summary>
        /// PrimaryKey, ForeignKey, Visible and CanEdit are independent flags, and the class
        /// enforces no combination of them.
        /// </summary>
        [Key(12)]
        public bool PrimaryKey
        {
            get;set;
        }
        [Key(13)]
        public bool ForeignKey
        {
            get;set;
        }
        [Key(14)]
        public bool Visible
        {
            get;set;
        }  

    }
}
