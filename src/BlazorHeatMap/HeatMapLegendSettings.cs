using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// A legend helps users to easily identify each color on the heat map.
    /// </summary>
	public class HeatMapLegendSettings : OwningComponentBase
    {
        #region Internal Variables
        /// <summary>
        /// Specifies the alignment position of the legend to either start, center, or end of the region specified by the position property.
        /// </summary>
        private Alignment alignment;

        /// <summary>
        /// Specifies whether to show the legend.
        /// </summary>
        private bool enableSmartLegend;

        /// <summary>
        /// Specifies the height of the heat map legend.
        /// </summary>
        private string? height;

        /// <summary>
        /// Specifies the custom type of legend label display.
        /// </summary>
        private LabelDisplayType labelDisplayType;

        /// <summary>
        /// Specifies the custom format for legend labels.
        /// </summary>
        private string? labelFormat;

        /// <summary>
        /// Specifies the position of the legend to `left`, `right`, `top`, `bottom` and `custom`.
        /// </summary>
        private LegendPosition position;

        /// <summary>
        /// Specifies whether to show the legend labels.
        /// </summary>
        private bool showLabel;

        /// <summary>
        /// Specifies whether to show the legend.
        /// </summary>
        private bool visible;

        /// <summary>
        /// Specifies whether to show the gradient pointer.
        /// </summary>
        private bool showGradientPointer;

        /// <summary>
        /// Define the width of the Heat map legend.
        /// </summary>
        private string? width;

        /// <summary>
        /// Specifies whether to disable legend toggle behavior.
        /// </summary>
        private bool toggleVisibility;

        #endregion Internal Variables

        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? parent { get; set; }

        /// <summary>
        /// Contains the child tag.
        /// </summary>
        [Parameter] public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Specifies the alignment position of the legend to either start, center, or end of the region specified by the position property.
        /// </summary>
        [Parameter] public Alignment Alignment { get; set; } = Alignment.Center;

        /// <summary>
        /// Specifies whether to show the legend.
        /// </summary>
        [Parameter] public bool EnableSmartLegend { get; set; }

        /// <summary>
        /// Specifies the height of the heat map legend.
        /// </summary>
        [Parameter] public string Height { get; set; } = string.Empty;

        /// <summary>
        /// Grouping of labels to display in legend.
        /// </summary>
        [Parameter] public LabelDisplayType LabelDisplayType { get; set; }

        /// <summary>
        /// Specifies the custom format for legend labels.
        /// </summary>
        [Parameter] public string LabelFormat { get; set; } = string.Empty;

        /// <summary>
        /// Specifies the position of the legend to `left`, `right`, `top`, `bottom` and `custom`.
        /// </summary>
        [Parameter] public LegendPosition Position { get; set; }

        /// <summary>
        /// Specifies whether to show the gradient pointer.
        /// </summary>
        [Parameter] public bool ShowGradientPointer { get; set; } = true;

        /// <summary>
        /// Specifies whether to show the legend labels.
        /// </summary>
        [Parameter] public bool ShowLabel { get; set; } = true;

        /// <summary>
        /// Text styles of legend title.
        /// </summary>
        internal HeatMapLegendTextStyle HeatMapTextStyle { get; set; } = new HeatMapLegendTextStyle();

        /// <summary>
        /// Title settings of heat map legend.
        /// </summary>
        internal HeatMapLegendTitle HeatMapTitle { get; set; } = new HeatMapLegendTitle();

        /// <summary>
        /// Specifies whether to disable legend toggle behavior.
        /// </summary>
        [Parameter] public bool ToggleVisibility { get; set; } = true;

        /// <summary>
        /// Specifies whether to show the legend.
        /// </summary>
        [Parameter] public bool Visible { get; set; } = true;

        /// <summary>
        /// Define the width of the Heat map legend.
        /// </summary>
        [Parameter] public string Width { get; set; } = string.Empty;

        #endregion Parameters

        #region Methods
        /// <summary>
        /// Updates the legend settings properties based on the provided legend setting title and value.
        /// </summary>
        /// <param name="key">Specifies the legend key.</param>
        /// <param name="legendValue">Specifies the legend value.</param>
        public void UpdateProperties(string key, object legendValue)
        {
            // Nested title and text style children register here by key; a key other than these
            // two is ignored, and the cast throws if the value type does not match the key.
            if (key == "Title")
            {
                HeatMapTitle = (HeatMapLegendTitle)legendValue;
            }
            else if (key == "TextStyle")
            {
                HeatMapTextStyle = (HeatMapLegendTextStyle)legendValue;
            }
        }

        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // Copying Position first means the first parameter pass never reports a position
            // change, so an unchanged position is not sent as an update.
            await base.OnInitializedAsync();
            position = Position;
            // Registers with the chart under the key "legendSettings", so the chart can read the
            // initial values directly.
            parent?.UpdateChildProperties("legendSettings", this);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Apart from Position, every backing field starts at its type default, so parameters
            // whose defaults are true, Center or an empty string are reported on the first pass;
            // for example Visible defaults to true against a false field and is sent once.
            if (Position != position || Width != width || EnableSmartLegend != enableSmartLegend || Visible != visible || Height != height || ShowLabel != showLabel || LabelFormat != labelFormat || Alignment != alignment || LabelDisplayType != labelDisplayType || ShowGradientPointer != showGradientPointer || ToggleVisibility != toggleVisibility)
            {
                // A fresh dictionary on each pass means only this pass's differences are sent; the
                // chart receives one batch per parameter set instead of one call per property.
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Position != position)
                {
                    // Each key string must match what the chart expects; a typo here drops that
                    // update without any error.
                    propertyChanges.Add("LegendPosition", Position);
                    position = Position;
                }
                if (Width != width)
                {
                    propertyChanges.Add("LegendWidth", Width);
                    width = Width;
                }
                if (Height != height)
                {
                    propertyChanges.Add("LegendHeight", Height);
                    height = Height;
                }
                if (ShowLabel != showLabel)
                {
                    propertyChanges.Add("LegendShowLabel", ShowLabel);
                    showLabel = ShowLabel;
                }
                if (EnableSmartLegend != enableSmartLegend)
                {
                    propertyChanges.Add("EnableSmartLegend", EnableSmartLegend);
                    enableSmartLegend = EnableSmartLegend;
                }
                if (Visible != visible)
                {
                    propertyChanges.Add("LegendVisible", Visible);
                    visible = Visible;
                }
                if (LabelFormat != labelFormat)
                {
                    propertyChanges.Add("LegendLabelFormat", LabelFormat);
                    labelFormat = LabelFormat;
                }
                if (Alignment != alignment)
                {
                    propertyChanges.Add("LegendAlignment", Alignment);
                    alignment = Alignment;
                }
                if (LabelDisplayType != labelDisplayType)
                {
                    propertyChanges.Add("LegendLabelDisplayType", LabelDisplayType);
                    labelDisplayType = LabelDisplayType;
                }
                if (ShowGradientPointer != showGradientPointer)
                {
                    propertyChanges.Add("LegendShowGradientPointer", ShowGradientPointer);
                    showGradientPointer = ShowGradientPointer;
                }
                if (ToggleVisibility != toggleVisibility)
                {
                    propertyChanges.Add("LegendToggleVisibility", ToggleVisibility);
                    toggleVisibility = ToggleVisibility;
                }
                // Before the chart reports itself rendered, changes only move into the backing
                // fields and are not sent; the chart reads current values when it renders.
                if (parent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    // Awaiting means the next lifecycle step does not start until the chart has
                    // handled the batch.
                    await parent.PropertyChange(propertyChanges);
                    propertyChanges.Clear();
                }
            }
        }

        /// <summary>
        /// Renders the child content with this component as a cascading value.
        /// </summary>
        /// <param name="builder">Specifies the render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Title and text style children get this instance as a cascading value, which is how
            // they call UpdateProperties with "Title" or "TextStyle".
            builder.OpenComponent<CascadingValue<HeatMapLegendSettings>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
        #endregion Methods

        #region Dispose
        /// <summary>
        /// Dispose the instances
        /// </summary>
        /// <param name="disposing">Define the disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Clears the child references, including the title and text style, so the chart is not
            // kept reachable through the legend after disposal.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null!;
                ChildContent = null!;
                HeatMapTextStyle = null!;
                HeatMapTitle = null!;
            }
        }
        #endregion Dispose
    }
}
