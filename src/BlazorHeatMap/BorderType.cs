namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the types of brace.
    /// </summary>
    public enum BorderType
    {
        /// <summary>
        /// Renders a rectangular border around the HeatMap.
        /// </summary>
        Rectangle,

        /// <summary>
        /// Renders braces with rectangle without top border.
        /// </summary>
        WithoutTopBorder,

        /// <summary>
        /// Renders braces with rectangle without bottom border.
        /// </summary>
        WithoutBottomBorder,

        /// <summary>
        /// Renders braces with rectangle without top and bottom border.
        /// </summary>
        WithoutBorder,

        /// <summary>
        /// Renders the braces with rectangle without top and bottom border.
        /// </summary>
        WithoutTopandBottomBorder,

        /// <summary>
        /// Renders brace border around the HeatMap.
        /// </summary>
        Brace
    }
}
