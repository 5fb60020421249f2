/*
 * Describes a link between a parent control and a child control. Each side carries its own key,
 * value and data-type strings, and two integers for orientation and order complete the record at
 * keys 12 and 13.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlRelationDto:ITransferDto
    {
             [Key(4)]
        public string Parent
        {
            get;set;
        }
        [Key(5)]
        public string ParentKey
        {
            get;set;
        }
        [Key(6)]
        public string ParentValue
        {
            get;set;
        }
        /// <summary>
        /// Data types are held as strings next to the values they describe, and no conversion
        /// happens in this class.
        /// </summary>
        [Key(7)]
        public string ParentDataType
        {
            get;set;
        }
        [Key(8)]
        public string Child
        {
            get;set;
        }
        [Key(9)]
        public string ChildKey
        {
            get;set;
        }
        [Key(10)]
        public string ChildValue
        {
            get;set;
        }
        [Key(11)]
        public string ChildDataType
        {
            get;set;
        }
        /// <summary>
        /// Orientation and Order are raw integers with no range enforced here.
        /// </summary>
        [Key(12)]
        public int Orientation
        {
            get;set;
        }
        [Key(13)]
        public int Order
        {
            get;set;
        }
    }
}
