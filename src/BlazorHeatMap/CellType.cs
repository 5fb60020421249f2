namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of heatmap cell.
    /// </summary>
    public enum CellType
    {
        /// <summary>
        /// Renders rectangle shape at all the available cells.
        /// </summary>
        Rect,

        /// <summary>
        /// Renders circle shape at all the available cells.
        /// </summary>
        Bubble
    }
}
