namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of color gradient mode.
    /// </summary>
    public enum ColorGradientMode
    {
        /// <summary>
        /// Apply the color gradient based on cell in the table.
        /// </summary>
        Table,

        /// <summary>
        /// Apply the color gradient based on cell in the row.
        /// </summary>
        Row,

        /// <summary>
        /// Apply the color gradient based on cell in the column.
        /// </summary>
        Column
    }
}
