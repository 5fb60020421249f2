namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of axis labels.
    /// </summary>
    public enum LabelType
    {
        /// <summary>
        /// Does not renders the labels.
        /// </summary>
        None,

        /// <summary>
        /// Sets the Years type to the axis labels.
        /// </summary>
        Years,

        /// <summary>
        /// Sets the Months type to the axis labels.
        /// </summary>
        Months,

        /// <summary>
        /// Sets the Days type to the axis labels.
        /// </summary>
        Days,

        /// <summary>
        /// Sets the Hours type to the axis labels.
        /// </summary>
        Hours
    }
}
