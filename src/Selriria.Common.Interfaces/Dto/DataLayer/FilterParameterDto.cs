/*
 * Pairs a property name with a value string at MessagePack keys 4 and 5.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class FilterParameterDto:ITransferDto
    {
             [Key(4)]
        public string Property
        {
            get;set;
        }
        [Key(5)]
        public string Value
        {
            get;set;
        }
    }
}
