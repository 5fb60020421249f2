using System.Collections.Generic;

namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// Holds two caches: a list of entries and a per-character lookup of sizes, filled by callers.
    /// </summary>
    internal class HeatMapCharacterList
    {
        /// The states of characters will be maintained here.
        public string[] characterSizeList { get; set; }

        /// Used to hold the states of the characters.
        public Dictionary<string, Size> distinctCharacterList { get; set; }

    }
}
