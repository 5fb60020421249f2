using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Customize the text style of an axis title.
    /// </summary>
    public class HeatMapAxisTitleTextStyle : OwningComponentBase
    {
        #region Public Properties

        /// <summary>
        /// The color of the axis title.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = HeatMapHelper.HeatmapThemeStyle.AxisTitle;

        /// <summary>
        /// The font family of the axis title.
        /// </summary>
        [Parameter]
        public string FontFamily { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontFamily;

        /// <summary>
        /// The font style of the axis title.
        /// </summary>
        [Parameter]
        public string FontStyle { get; set; } = "normal";

        /// <summary>
        /// The font weight of the axis title.
        /// </summary>
        [Parameter]
        public string FontWeight { get; set; } = HeatMapHelper.HeatmapThemeStyle.AxisTitleFontWeight;

        /// <summary>
        /// The font size of the axis title.
        /// </summary>
        [Parameter]
        public string Size { get; set; } = "14px";

        /// <summary>
        /// The alignment of the axis title.
        /// </summary>
        [Parameter]
        public Alignment TextAlignment { get; set; } = Alignment.Center;

        #endregion
    }
}
