/*
 * Defines one filter on a control by naming the filter and the property it applies to, with an
 * optional flag. It also holds a long Order value, all at keys 4 to 8.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class FilterDefinitionDto:ITransferDto
    {
             [Key(4)]
        public string Control
        {
            get;set;
        }
        [Key(5)]
        public string Filter
        {
            get;set;
        }
        [Key(6)]
        public string Property
        {
            get;set;
        }
        [Key(7)]
        public bool Optional
        {
            get;set;
        }
        [Key(8)]
        public long Order
        {
            get;set;
        }   
    }
}
