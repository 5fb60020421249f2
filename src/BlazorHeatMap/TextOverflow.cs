namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of overflow options for title.
    /// </summary>
    public enum TextOverflow
    {
        /// <summary>
        /// Render title without any overflow.
        /// </summary>
        None,

        /// <summary>
        /// Render title by wrapping it.
        /// </summary>
        Wrap,

        /// <summary>
        /// Render title by trimming it.
        /// </summary>
        Trim
    }
}
