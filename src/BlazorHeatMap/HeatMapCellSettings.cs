using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Defines the cell settings of HeatMap.
    /// </summary>
    public class HeatMapCellSettings : OwningComponentBase
    {
        /// <summary>
        /// Last values reported to the chart. These, and the private properties below, are seeded
        /// during initialization so the first parameter pass reports nothing unless a value has
        /// changed since then.
        /// </summary>
        private bool enableCellHighlighting;
        private string format;
        private bool isInversedBubbleSize;
        [CascadingParameter]
        private IHeatMap parent { get; set; }

        /// <summary>
        /// Specifies the child contents.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Set when a nested bubble size component registers. It stays null when no such component
        /// is present.
        /// </summary>
        internal HeatMapBubbleSize SfBubbleSize { get; set; }

        /// <summary>
        /// Specifies the whether to enable inversed bubble size or not.
        /// </summary>
        [Parameter]
        public bool IsInversedBubbleSize { get; set; }

        /// <summary>
        /// Specifies the Cell Type of the heatmap.
        /// </summary>
        [Parameter]
        public CellType TileType { get; set; }

        /// <summary>
        /// Tracked copy of TileType, seeded during initialization.
        /// </summary>
        private CellType tileType { get; set; }

        /// <summary>
        /// Specifies the bubbletype of the HeatMap.
        /// </summary>
        [Parameter]
        public BubbleType BubbleType { get; set; } = Syncfusion.Blazor.HeatMap.BubbleType.Color;

        /// <summary>
        /// Starts with the same default as BubbleType, so the two agree even before they are
        /// seeded.
        /// </summary>
        private BubbleType bubbleType { get; set; } = Syncfusion.Blazor.HeatMap.BubbleType.Color;

        /// <summary>
        /// Specifies whether the cell has to be highlighted.
        /// </summary>
        [Parameter]
        public bool EnableCellHighlighting { get; set; } = true;

        /// <summary>
        /// Specifies string values to format the cell.
        /// </summary>
        [Parameter]
        public string Format { get; set; } = string.Empty;

        /// <summary>
        /// Specifies whether to show the labels or not.
        /// </summary>
        [Parameter]
        public bool ShowLabel { get; set; } = true;

        /// <summary>
        /// Starts with the same default as ShowLabel.
        /// </summary>
        private bool showLabel { get; set; } = true;

        /// <summary>
        /// Default border used when no nested border component is present. A registering border
        /// component replaces it.
        /// </summary>
        internal HeatMapCellBorder SfHeatMapBorder { get; set; } = new HeatMapCellBorder();

        /// <summary>
        /// Specifies the label template of the HeatMap.
        /// </summary>
        [Parameter]
        public RenderFragment<object> LabelTemplate { get; set; }

        /// <summary>
        /// Default text style, replaced when a nested text style component registers.
        /// </summary>
        internal HeatMapCellTextStyle HeatMapTextStyle { get; set; } = new HeatMapCellTextStyle();

        /// <summary>
        /// Keys are matched case-sensitively. Any other key changes nothing.
        /// </summary>
        internal void UpdateProperties(string key, object cellValue)
        {
            if (key == "BubbleSize")
            {
                SfBubbleSize = (HeatMapBubbleSize)cellValue;
            }
            else if (key == "HeatMapTextStyle")
            {
                HeatMapTextStyle = (HeatMapCellTextStyle)cellValue;
            }
            else if (key == "SfHeatMapBorder")
            {
                SfHeatMapBorder = (HeatMapCellBorder)cellValue;
            }
        }

        /// <summary> 
        /// Method invoked after the component is ready to start, having received its
        /// initial parameters from its parent in the render tree.Override this method
        /// if you will perform an asynchronous operation and want the component to refresh
        /// when that operation is completed.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Seeding must happen here, because initialization runs before the first parameter
            // pass. Without it, every default would be reported as a change.
            tileType = TileType;
            bubbleType = BubbleType;
            showLabel = ShowLabel;
            enableCellHighlighting = EnableCellHighlighting;
            isInversedBubbleSize = IsInversedBubbleSize;
            format = Format;
            // Registers with the chart before any change is reported. This call needs a cascaded
            // chart; there is no null check here.
            parent.UpdateChildProperties("cellSettings", this);
            UpdateProperties("BubbleSize", SfBubbleSize);
        }

        /// <summary>
        /// Method invoked when the component has received parameters from its parent in
        /// the render tree, and the incoming values have been assigned to properties.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>        
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Allocates a change set only when at least one of the six tracked values differs from
            // the last value reported.
            if (TileType != tileType || BubbleType != bubbleType || ShowLabel != showLabel || EnableCellHighlighting != enableCellHighlighting ||
                IsInversedBubbleSize != isInversedBubbleSize || Format != format)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (TileType != tileType)
                {
                    propertyChanges.Add("TileType", TileType);
                    tileType = TileType;
                }

                if (BubbleType != bubbleType)
                {
                    propertyChanges.Add("BubbleType", BubbleType);
                    bubbleType = BubbleType;
                }

                if (ShowLabel != showLabel)
                {
                    propertyChanges.Add("ShowLabel", ShowLabel);
                    showLabel = ShowLabel;
                }

                if (EnableCellHighlighting != enableCellHighlighting)
                {
                    propertyChanges.Add("EnableCellHighlighting", EnableCellHighlighting);
                    enableCellHighlighting = EnableCellHighlighting;
                }

                if (IsInversedBubbleSize != isInversedBubbleSize)
                {
                    propertyChanges.Add("IsInversedBubbleSize", IsInversedBubbleSize);
                    isInversedBubbleSize = IsInversedBubbleSize;
                }

                if (Format != format)
                {
                    propertyChanges.Add("Format", Format);
                    format = Format;
                }

                // Updates are sent only after the chart has rendered. The tracked fields are
                // updated either way, so earlier changes are not sent later.
                if (parent.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent.PropertyChange(propertyChanges);
                    propertyChanges.Clear();
                }
            }
        }

        /// <summary>
        /// Dispose the allocated resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.parent = null;
                this.ChildContent = null;
                this.SfHeatMapBorder = null;
                this.SfBubbleSize = null;
                this.HeatMapTextStyle = null;
            }
        }

        /// <summary>
        /// Renders the child contents with this component as cascading value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this instance so nested border, bubble size and text style components can
            // register with it.
            builder.OpenComponent<CascadingValue<HeatMapCellSettings>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
