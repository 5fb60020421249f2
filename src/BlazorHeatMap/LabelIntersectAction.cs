namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of axis labels Intersect action.
    /// </summary>
    public enum LabelIntersectAction
    {
        /// <summary>
        /// Does not renders the labels.
        /// </summary>
        None,

        /// <summary>
        /// Sets the trim intersect action to the axis label.
        /// </summary>
        Trim,

        /// <summary>
        /// Sets the Rotate45 intersect action to the axis label.
        /// </summary>
        Rotate45,

        /// <summary>
        /// Sets the MultipleRows intersect action to the axis label.
        /// </summary>
        MultipleRows
    }
}
