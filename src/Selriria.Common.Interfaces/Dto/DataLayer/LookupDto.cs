/*
 * Lookup source made of a query reference plus the column names used for the stored value and for
 * the displayed text.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class LookupDto:ITransferDto
    {
             [Key(4)]
        public string Query
        {
            get;set;
        }
        [Key(5)]
        public string ValueColumn
        {
            get;set;
        }
        [Key(6)]
        public string DisplayColumn
        {
            get;set;
        }
    }
}
