namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using System;

    /// <summary>
    /// Lightweight scene summary for listing — no serialized model blobs.
    /// </summary>
    public sealed class SceneSummaryDto
    {
        public int Oid { get; set; }
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public int PluginId { get; set; }
    }
}
