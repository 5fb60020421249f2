/*
 * Holds the colors and fonts a theme gives the HeatMap's axes, title, legend, cells and tooltip.
 * They are kept as CSS strings, plus one integer tooltip border width. Three factory methods each
 * build a new instance. The light and dark styles set every field; the high-contrast style starts
 * from the dark values and overrides eight of them.
 */
namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// The colors and fonts a theme gives the parts of the HeatMap.
    /// </summary>
    internal class ThemeStyle
    {
        internal string AxisLabel { get; set; }

        internal string AxisTitle { get; set; }

        internal string AxisTitleFontWeight { get; set; }

        internal string Background { get; set; }

        internal string CellBorder { get; set; }

        /// <summary>
        /// Palette.GetColorByValue returns this when the HeatMap's color collection is empty.
        /// </summary>
        internal string EmptyCellColor { get; set; }

        internal string FontFamily { get; set; }

        internal string FontSize { get; set; }

        internal string FontWeight { get; set; }

        internal string HeatMapTitle { get; set; }

        internal string LegendLabel { get; set; }

        internal string ToggledColor { get; set; }

        internal string TooltipBorderColor { get; set; }

        internal string TooltipTextColor { get; set; }

        internal string TooltipFontSize { get; set; }

        /// <summary>
        /// Zero in the light and dark styles; only the high-contrast style sets a nonzero width.
        /// </summary>
        internal int TooltipBorderWidth { get; set; }

        /// <summary>
        /// The style of a light theme.
        /// </summary>
        internal static ThemeStyle Light()
        {
            // Each call builds a new object, so a caller may change the returned style without
            // affecting later calls.
            return new ThemeStyle
            {
                AxisLabel = "#686868",
                AxisTitle = "#424242",
                AxisTitleFontWeight = "500",
                Background = "#FFFFFF",
                CellBorder = "#E0E0E0",
                EmptyCellColor = "#EEEEEE",
                FontFamily = "Segoe UI",
                FontSize = "12px",
                FontWeight = "400",
                HeatMapTitle = "#424242",
                LegendLabel = "#353535",
                ToggledColor = "#D3D3D3",
                TooltipBorderColor = "#FFFFFF",
                TooltipTextColor = "#DBDBDB",
                TooltipFontSize = "12px",
                TooltipBorderWidth = 0,
            };
        }

        /// <summary>
        /// The style of a dark theme.
        /// </summary>
        internal static ThemeStyle Dark()
        {
            return new ThemeStyle
            {
                AxisLabel = "#BDBDBD",
                AxisTitle = "#FFFFFF",
                AxisTitleFontWeight = "500",
                Background = "#303030",
                CellBorder = "#4A4A4A",
                EmptyCellColor = "#4A4A4A",
                FontFamily = "Segoe UI",
                FontSize = "12px",
                FontWeight = "400",
                HeatMapTitle = "#FFFFFF",
                LegendLabel = "#DADADA",
                ToggledColor = "#5C5C5C",
                TooltipBorderColor = "#303030",
                TooltipTextColor = "#363636",
                TooltipFontSize = "12px",
                TooltipBorderWidth = 0,
            };
        }

        /// <summary>
        /// The style of a high-contrast theme.
        /// </summary>
        internal static ThemeStyle HighContrast()
        {
            // Dark() returns a new object, so changing it here leaves other dark styles untouched.
            // The fonts, axis title, heat map title, tooltip text color and tooltip font size keep
            // their dark values.
            ThemeStyle style = Dark();
            style.AxisLabel = "#FFFFFF";
            style.Background = "#000000";
            style.CellBorder = "#FFFFFF";
            // Empty cells take the same black as the background.
            style.EmptyCellColor = "#000000";
            style.LegendLabel = "#FFFFFF";
            style.ToggledColor = "#757575";
            style.TooltipBorderColor = "#FFFFFF";
            style.TooltipBorderWidth = 1;
            return style;
        }
    }
}
