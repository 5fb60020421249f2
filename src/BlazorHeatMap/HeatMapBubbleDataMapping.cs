using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the bubble data mapping of HeatMap.
    /// </summary>
    public class HeatMapBubbleDataMapping : OwningComponentBase
    {
        /// <summary>
        /// Last values reported to the chart. Both start as null, so the first parameter pass
        /// reports any non-null Color or Size.
        /// </summary>
        private string color;
        private string size;

        [CascadingParameter]
        private IHeatMap parent { get; set; }

        /// <summary>
        /// Optional; when absent, this mapping is not registered with the data source settings.
        /// </summary>
        [CascadingParameter]
        private HeatMapDataSourceSettings heatMapDataSourceSettings { get; set; }

        /// <summary>
        /// Specifies the child contents.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Specifies the field that maps the bubble color.
        /// </summary>
        [Parameter]
        public string Color { get; set; }

        /// <summary>
        /// Specifies the field that maps the bubble size.
        /// </summary>
        [Parameter]
        public string Size { get; set; }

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
            // Registers this instance so the data source settings can read the mapped field names.
            heatMapDataSourceSettings?.UpdateProperties(this);
        }

        /// <summary>
        /// Method invoked when the component has received parameters from its parent in
        /// the render tree, and the incoming values have been assigned to properties.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Allocates a change set only when the color or size field differs from the last value
            // reported.
            if (Color != color || Size != size)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    propertyChanges.Add("BubbleColor", Color);
                    color = Color;
                }

                if (Size != size)
                {
                    propertyChanges.Add("BubbleSize", Size);
                    size = Size;
                }

                // Updates are sent only after the chart has rendered. Earlier changes are recorded
                // in the tracked fields but not sent.
                if (parent.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent?.PropertyChange(propertyChanges);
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
                this.heatMapDataSourceSettings = null;
            }
        }

        /// <summary>
        /// Renders the child contents with this component as cascading value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this instance to any nested content.
            builder.OpenComponent<CascadingValue<HeatMapBubbleDataMapping>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
