using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;
using Syncfusion.Blazor.Internal;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Holds the settings that the x-axis and the y-axis of the HeatMap have in common.
    /// </summary>
    public class HeatMapCommonAxis : OwningComponentBase
    {
        #region Fields

        /// <summary>
        /// Last values forwarded to the chart; each is compared with its parameter on every
        /// parameter pass.
        /// </summary>
        private bool enableTrim;

        private double increment;

        private double interval;

        private IntervalType intervalType;

        private bool isInversed;

        private string? labelFormat;

        private LabelIntersectAction labelIntersectAction;

        private int labelRotation;

        private LabelType showLabelOn;

        private ValueType valueType;

        private int maxLabelLength;

        private object? maximum;

        private object? minimum;

        private string[]? axisLabels;

        private bool opposedPosition;

        #endregion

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

        #region Protected Methods

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Seeding these fields before the first parameter pass means the initial values of
            // these five settings are not reported as changes, unlike the remaining settings,
            // which still differ from their defaults on the first pass.
            isInversed= IsInversed;
            opposedPosition= OpposedPosition;
            axisLabels= Labels;
            minimum = Minimum;
            maximum = Maximum;
        }

        /// <summary>
        /// Reports the settings changed since the last parameter pass to the chart, under keys that start
        /// with the axis prefix ("X" or "Y").
        /// </summary>
        /// <param name="parent">The chart.</param>
        /// <param name="prefix">The axis prefix.</param>
        /// <returns>Task.</returns>
        protected async Task UpdateAxisProperties(IHeatMap parent, string prefix)
        {
            // Labels, Minimum and Maximum are compared with SfBaseUtils.Equals instead of !=
            // because they are arrays or objects whose reference comparison would not reflect
            // their content.
            if (OpposedPosition != opposedPosition ||
            IsInversed != isInversed ||
            !SfBaseUtils.Equals(Labels, axisLabels) ||
            !SfBaseUtils.Equals(Minimum, minimum) ||
            !SfBaseUtils.Equals(Maximum, maximum) ||
            EnableTrim != enableTrim ||
            Increment != increment ||
            Interval != interval ||
            IntervalType != intervalType ||
            LabelFormat != labelFormat ||
            LabelIntersectAction != labelIntersectAction ||
            LabelRotation != labelRotation ||
            ShowLabelOn != showLabelOn ||
            ValueType != valueType ||
            MaxLabelLength != maxLabelLength)
            {
                Dictionary<string, object?> propertyChanges = new Dictionary<string, object?>();
                if (OpposedPosition != opposedPosition)
                {
                    // Keys carry the axis prefix so the chart can tell the two axes apart;
                    // "Minimum", "Maximum" and "EnableTrim" are sent without it.
                    propertyChanges.Add(prefix + "OpposedPosition", OpposedPosition);
                    opposedPosition = OpposedPosition;
                }
                if (IsInversed != isInversed)
                {
                    propertyChanges.Add(prefix + "IsInversed", IsInversed);
                    isInversed = IsInversed;
                }

                if (!SfBaseUtils.Equals(Labels, axisLabels))
                {
                    propertyChanges.Add(prefix + "Labels", Labels);
                    axisLabels = Labels;
                }
                if (!SfBaseUtils.Equals(Minimum, minimum))
                {
                    propertyChanges.Add("Minimum", Minimum);
                    minimum = Minimum;
                }
                if (!SfBaseUtils.Equals(Maximum, maximum))
                {
                    propertyChanges.Add("Maximum", Maximum);
                    maximum = Maximum;
                }
                if (EnableTrim != enableTrim)
                {
                    propertyChanges.Add("EnableTrim", EnableTrim);
                    enableTrim = EnableTrim;
                }
                if (Increment != increment)
                {
                    propertyChanges.Add(prefix + "Increment", Increment);
                    increment = Increment;
                }
                if (Interval != interval)
                {
                    propertyChanges.Add(prefix + "Interval", Interval);
                    interval = Interval;
                }

                if (IntervalType != intervalType)
                {
                    propertyChanges.Add(prefix + "IntervalType", IntervalType);
                    intervalType = IntervalType;
                }

                if (LabelFormat != labelFormat)
                {
                    propertyChanges.Add(prefix + "LabelFormat", LabelFormat);
                    labelFormat = LabelFormat;
                }

                if (LabelIntersectAction != labelIntersectAction)
                {
                    // The key is spelled "LabelInterSectAction"; the chart matches it by this
                    // exact string.
                    propertyChanges.Add(prefix + "LabelInterSectAction", LabelIntersectAction);
                    labelIntersectAction = LabelIntersectAction;
                }

                if (LabelRotation != labelRotation)
                {
                    propertyChanges.Add(prefix + "LabelRotation", LabelRotation);
                    labelRotation = LabelRotation;
                }
                if (ShowLabelOn != showLabelOn)
                {
                    propertyChanges.Add(prefix + "ShowLabelOn", ShowLabelOn);
                    showLabelOn = ShowLabelOn;
                }
                if (ValueType != valueType)
                {
                    propertyChanges.Add(prefix + "ValueType", ValueType);
                    valueType = ValueType;
                }
                if (MaxLabelLength != maxLabelLength)
                {
                    propertyChanges.Add(prefix + "MaxLabelLength", MaxLabelLength);
                    maxLabelLength = MaxLabelLength;
                }

                // Changes found before the chart has rendered are absorbed into the fields and not
                // reported.
                if (parent.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent?.PropertyChange(propertyChanges);
                    propertyChanges.Clear();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                axisLabels = null;
            }
        }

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
