/*
 * Execution state for one flow: a Guid, a task id and request metadata.
 */
using System;

namespace Selriria.Common.Interfaces.Execution
{
    public class SiContext
    {
        public Guid Guid { get; set; }

        public int TaskId { get; set; }

        public SiMetadataDto Metadata { get; set; }
    }
}
