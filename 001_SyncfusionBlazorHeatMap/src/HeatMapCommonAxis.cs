using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Holds the settings that the x-axis and the y-axis of the HeatMap have in common.
    /// </summary>
    public class HeatMapCommonAxis : OwningComponentBase
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the labels of a category axis.
        /// </summary>
        [Parameter]
        public string[] Labels { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the axis.
        /// </summary>
        [Parameter]
        public object Minimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of the axis.
        /// </summary>
        [Parameter]
        public object Maximum { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the axis is drawn on the opposite side.
        /// </summary>
        [Parameter]
        public bool OpposedPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the axis runs in reverse order.
        /// </summary>
        [Parameter]
        public bool IsInversed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether labels longer than MaxLabelLength are trimmed.
        /// </summary>
        [Parameter]
        public bool EnableTrim { get; set; }

        /// <summary>
        /// Gets or sets the step between two numeric or date-time cells.
        /// </summary>
        [Parameter]
        public double Increment { get; set; } = 1;

        /// <summary>
        /// Gets or sets the interval at which labels are shown.
        /// </summary>
        [Parameter]
        public double Interval { get; set; } = 1;

        /// <summary>
        /// Gets or sets the date-time unit of a cell.
        /// </summary>
        [Parameter]
        public IntervalType IntervalType { get; set; } = IntervalType.Days;

        /// <summary>
        /// Gets or sets the label format: "{value}" stands for the label, and a date-time axis takes a date format such as "dd MMM".
        /// </summary>
        [Parameter]
        public string LabelFormat { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the action taken when labels overlap.
        /// </summary>
        [Parameter]
        public LabelIntersectAction LabelIntersectAction { get; set; } = LabelIntersectAction.Trim;

        /// <summary>
        /// Gets or sets the rotation angle of the labels.
        /// </summary>
        [Parameter]
        public int LabelRotation { get; set; }

        /// <summary>
        /// Gets or sets the date-time unit at which a new label is shown.
        /// </summary>
        [Parameter]
        public LabelType ShowLabelOn { get; set; } = LabelType.None;

        /// <summary>
        /// Gets or sets the type of the axis values.
        /// </summary>
        [Parameter]
        public ValueType ValueType { get; set; } = ValueType.Category;

        /// <summary>
        /// Gets or sets the maximum width of a label in pixels.
        /// </summary>
        [Parameter]
        public int MaxLabelLength { get; set; } = 35;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets the border drawn around the axis labels.
        /// </summary>
        internal HeatMapAxisBorder SfHeatMapBorder { get; set; } = new HeatMapAxisBorder();

        /// <summary>
        /// Gets or sets the multi-level labels of the axis.
        /// </summary>
        internal List<HeatMapMultiLevelLabel> SfMultiLevelLabels { get; set; } = new List<HeatMapMultiLevelLabel>();

        #endregion

        #region Internal Methods

        internal void UpdateProperties(string key, object keyValue)
        {
            if (key == "multiLevelLabels")
            {
                SfMultiLevelLabels = (List<HeatMapMultiLevelLabel>)keyValue;
            }
        }

        #endregion
    }

    /// <summary>
    /// The border drawn around the labels of an axis.
    /// </summary>
    internal class HeatMapAxisBorder
    {
        internal int Width { get; set; }

        internal BorderType Type { get; set; } = BorderType.Rectangle;

        internal string Color { get; set; } = "#b5b5b5";
    }
}
