using System.Collections.Generic;
using Syncfusion.Blazor;
using Syncfusion.Blazor.HeatMap.Internal;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap common APIs.
    /// </summary>
    public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
    {
        #region Internal Properties
        internal double BubbleDataSourceMaxValue { get; set; }

        /// <summary>
        /// Kept as a list rather than a single number, so several minimum values can be held side
        /// by side; DataMaxValue below has the same shape.
        /// </summary>
        internal List<double> DataMinValue { get; set; }

        internal List<double> DataMaxValue { get; set; }

        internal bool IsColorRange { get; set; }

        internal bool IsHorizontalGradient { get; set; }

        internal int LegendWidth { get; set; }

        internal int LegendHeight { get; set; }

        internal Internal.SvgPrintExport printExport { get; set; }

        /// <summary>
        /// Two-dimensional, holding one rectangle for each row and column position.
        /// </summary>
        internal RectModel[,] ClonedPosition { get; set; }

        bool isDestroyed { get; set; }

        internal Internal.Palette<TValue> HeatMapPaletteModule { get; set; }

        internal Internal.DataSource<TValue> HeatMapDataSourceModule { get; set; }

        internal Internal.Axis<TValue> HeatMapAxisModule { get; set; }

        internal Internal.Tooltip<TValue> HeatMapTooltipModule { get; set; }

        internal Internal.Legend<TValue> HeatMapLegendModule { get; set; }

        internal DataVizCommon.SvgPath GradientPointRef { get; set; }

        int legendTextMaxWidth { get; set; }

        int legendTextMaxHeight { get; set; }

        internal string Visibility { get; set; }

        /// <summary>
        /// Cells are nullable, so a grid position may hold no value; code that reads this grid has
        /// to handle null entries rather than assume every cell is filled.
        /// </summary>
        internal double?[,] CompleteLocalData { get; set; }

        internal Internal.HeatMapHelper Helper { get; set; }

        #endregion
    }
}
