namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the legend position.
    /// </summary>
    public enum LegendPosition
    {
        /// <summary>
        /// Renders the legend at right.
        /// </summary>
        Right,

        /// <summary>
        /// Renders the legend at left.
        /// </summary>
        Left,

        /// <summary>
        /// Renders the legend at top.
        /// </summary>
        Top,

        /// <summary>
        /// Renders the legend at bottom.
        /// </summary>
        Bottom
    }
}
