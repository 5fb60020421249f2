using System;

namespace Selriria.Common.Interfaces
{
    /// <summary>
    /// Describes the content access type for the collection.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
      
        Read = 1,

        ModifyExistingContent = 2,

        /// <summary>
        /// Includes the ModifyExistingContent bit, so its value is 6, not 4.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }
}
