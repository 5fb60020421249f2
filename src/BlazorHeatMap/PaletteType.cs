namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of palette.
    /// </summary>
    public enum PaletteType
    {
        /// <summary>
        /// Use the gradient palette.
        /// </summary>
        Gradient,

        /// <summary>
        /// Use the fixed palette.
        /// </summary>
        Fixed
    }
}
