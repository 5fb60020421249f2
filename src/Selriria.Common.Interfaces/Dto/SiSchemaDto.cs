/*
 * Pairs an SiSchema with timeout and result-count integers, without MessagePack attributes.
 */
using Selriria.Common.Interfaces.Model;

namespace Selriria.Common.Interfaces.Dto
{
    public class SiSchemaDto
    {
        public SiSchema Schema { get; set; }
        public int Timeout { get; set; }
        public int ResultCount { get; set; }
    }
}
