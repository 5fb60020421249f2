namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of bubbles.
    /// </summary>
    public enum BubbleType
    {
        /// <summary>
        /// Bubbles will differ based on their sizes.
        /// </summary>
        Size,

        /// <summary>
        /// Bubbles will be filled with color.
        /// </summary>
        Color,

        /// <summary>
        /// Bubble sector will be filled with color and size.
        /// </summary>
        Sector,

        /// <summary>
        /// Bubble sector will be filled with color and size.
        /// </summary>
        SizeAndColor
    }
}
