namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of heatmap export.
    /// </summary>
    public enum ExportType
    {
        /// <summary>
        /// Export type as PNG.
        /// </summary>
        PNG,

        /// <summary>
        /// Export type as JPEG.
        /// </summary>
        JPEG,

        /// <summary>
        /// Export type as SVG.
        /// </summary>
        SVG,

        /// <summary>
        /// Export type as PDF.
        /// </summary>
        PDF
    }
}
