namespace Selriria.Common.Interfaces.Cache
{
    using System;
    using Selriria.Common.Interfaces.Dto;

    /// <summary>
    /// Client-side disk cache for SiSchemaDto. Opt-in per inject. Implementations
    /// must guarantee crash-safe writes (atomic rename) and fail-safe reads:
    /// any I/O issue pretends the cache is empty and returns false.
    /// </summary>
    public interface ISiSchemaPersistenceService
    {
        /// <summary>
        /// Loads the cached schema for a query id if present, not expired (zero maxAge = disabled)
        /// and protobuf-version-compatible. Reading never throws.
        /// </summary>
        bool TryLoad(int queryId, TimeSpan maxAge, out SiSchemaDto schema);

        /// <summary>Saves the schema to the cache. Swallows I/O errors.</summary>
        void Save(int queryId, SiSchemaDto schema);

        /// <summary>Removes the cache entry for a query id, if present.</summary>
        void Invalidate(int queryId);

        /// <summary>Removes all cache entries.</summary>
        void InvalidateAll();
    }
}
