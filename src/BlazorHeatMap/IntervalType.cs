namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the interval type of axis label.
    /// </summary>
    public enum IntervalType
    {
        /// <summary>
        /// Renders the x axis labels in years.
        /// </summary>
        Years,

        /// <summary>
        /// Renders the x axis labels in months.
        /// </summary>
        Months,

        /// <summary>
        /// Renders the x axis labels in days.
        /// </summary>
        Days,

        /// <summary>
        /// Renders the x axis labels in hours.
        /// </summary>
        Hours,

        /// <summary>
        /// Renders the x axis labels in minutes.
        /// </summary>
        Minutes
    }
}
