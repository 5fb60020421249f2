namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of axis.
    /// </summary>
    public enum ValueType
    {
        /// <summary>
        /// Renders the x axis labels as numeric.
        /// </summary>
        Numeric,

        /// <summary>
        /// Renders the x axis labels as datetime.
        /// </summary>
        DateTime,

        /// <summary>
        /// Renders the x axis label by checking its type. If given label is number it’ll treat as Numeric type.
        /// </summary>
        Category
    }
}
