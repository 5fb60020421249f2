/*
 * Holds one parameter of a control-action relation: the relation reference, a control column, an
 * action column and a value, plus three flags at MessagePack keys 4 to 10.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlActionRelationParametersDto:ITransferDto
    {
             [Key(4)]
        public string ControlActionRelation
        {
            get;set;
        }
        [Key(5)]
        public string ControlColumn
        {
            get;set;
        }
        [Key(6)]
        public string ActionColumn
        {
            get;set;
        }
        [Key(7)]
        public string Value
        {
            get;set;
        }
        /// <summary>
        /// IsFixed, IsInput and Optional are independent booleans, and each is false on a new
        /// instance until it is set.
        /// </summary>
        [Key(8)]
        public bool IsFixed
        {
            get;set;
        }
        [Key(9)]
        public bool IsInput
        {
            get;set;
        }
        [Key(10)]
        public bool Optional
        {
            get;set;
        }
    }
}
