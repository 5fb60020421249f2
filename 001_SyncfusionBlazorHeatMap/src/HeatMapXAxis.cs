using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;
using System.Collections.Generic;
using Syncfusion.Blazor.Internal;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// The labels appear along the X axis of the heat map.
    /// </summary>
    public class HeatMapXAxis : HeatMapCommonAxis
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

        #region Properties
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        /// <summary>
        /// Content for child components.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Customize the display text style property for an axis.
        /// </summary>
        internal HeatMapXAxisTextStyle HeatMapTextStyle { get; set; } = new HeatMapXAxisTextStyle();

        /// <summary>
        /// Heat map X-axis title
        /// </summary>
        internal HeatMapXAxisTitle HeatMapTitle { get; set; } = new HeatMapXAxisTitle();

        #endregion



        #region Protected Methods

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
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
            // Registers this axis with the chart under the "xAxis" key.
            this.parent?.UpdateChildProperties("xAxis", this);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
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
                    // Keys carry an "X" prefix so the chart can tell them apart from the same
                    // settings of the x-axis; "Minimum", "Maximum" and "EnableTrim" are sent
                    // without it.
                    propertyChanges.Add("XOpposedPosition", OpposedPosition);
                    opposedPosition = OpposedPosition;
                }
                if (IsInversed != isInversed)
                {
                    propertyChanges.Add("XIsInversed", IsInversed);
                    isInversed = IsInversed;
                }

                if (!SfBaseUtils.Equals(Labels, axisLabels))
                {
                    propertyChanges.Add("XLabels", Labels);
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
                    propertyChanges.Add("XIncrement", Increment);
                    increment = Increment;
                }
                if (Interval != interval)
                {
                    propertyChanges.Add("XInterval", Interval);
                    interval = Interval;
                }

                if (IntervalType != intervalType)
                {
                    propertyChanges.Add("XIntervalType", IntervalType);
                    intervalType = IntervalType;
                }

                if (LabelFormat != labelFormat)
                {
                    propertyChanges.Add("XLabelFormat", LabelFormat);
                    labelFormat = LabelFormat;
                }

                if (LabelIntersectAction != labelIntersectAction)
                {
                    // The key is spelled "XLabelInterSectAction"; the chart matches it by this
                    // exact string.
                    propertyChanges.Add("XLabelInterSectAction", LabelIntersectAction);
                    labelIntersectAction = LabelIntersectAction;
                }

                if (LabelRotation != labelRotation)
                {
                    propertyChanges.Add("XLabelRotation", LabelRotation);
                    labelRotation = LabelRotation;
                }
                if (ShowLabelOn != showLabelOn)
                {
                    propertyChanges.Add("XShowLabelOn", ShowLabelOn);
                    showLabelOn = ShowLabelOn;
                }
                if (ValueType != valueType)
                {
                    propertyChanges.Add("XValueType", ValueType);
                    valueType = ValueType;
                }
                if (MaxLabelLength != maxLabelLength)
                {
                    propertyChanges.Add("XMaxLabelLength", MaxLabelLength);
                    maxLabelLength = MaxLabelLength;
                }

                // Changes found before the chart has rendered are absorbed into the fields and not
                // reported.
                if (this.parent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await this.parent?.PropertyChange(propertyChanges);
                    propertyChanges.Clear();
                }
            }
        }

        /// <summary>
        /// Keys other than "TextStyle" and "Title" are ignored; a value of the wrong type for its
        /// key throws InvalidCastException from the cast.
        /// </summary>
        internal void UpdateProperties(string key, object titleValue)
        {
            if (key == "TextStyle")
            {
                HeatMapTextStyle = (HeatMapXAxisTextStyle)titleValue;
            }
            else if (key == "Title")
            {
                HeatMapTitle = (HeatMapXAxisTitle)titleValue;
            }
        }

        /// <summary>
        /// Dispose the component instance.
        /// </summary>
        /// <param name="disposing">Mention dispose value.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null;
                axisLabels = null;
                Labels = null;
                SfHeatMapBorder = null;
                SfMultiLevelLabels = null;
                HeatMapTitle = null;
                HeatMapTextStyle = null;
                ChildContent = null;
            }
        }

        /// <summary>
        /// Renders the child content within a cascading value of this axis.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this axis so nested title, text style and multi-level label components can
            // register with it.
            builder.OpenComponent<CascadingValue<HeatMapXAxis>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }

        #endregion
    }
}
