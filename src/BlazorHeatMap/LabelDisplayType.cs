namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of axis label.
    /// </summary>
    public enum LabelDisplayType
    {
        /// <summary>
        /// Renders the labels for all the available cells. x axis labels placed at center.
        /// </summary>
        All,

        /// <summary>
        /// Renders the labels for the cell present at last. x axis labels placed at edge.
        /// </summary>
        Edge,

        /// <summary>
        /// Does not renders the labels.
        /// </summary>
        None
    }
}
