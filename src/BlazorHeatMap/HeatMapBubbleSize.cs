using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// The HeatMapBubbleSize component is used to set up the minimum and maximum size for bubbles.
    /// </summary>
    public class HeatMapBubbleSize : OwningComponentBase
    {
        /// <summary>
        /// Last values reported to the chart. They start as null, so the defaults count as changes
        /// on the first parameter pass.
        /// </summary>
        private string minimum;
        private string maximum;

        [CascadingParameter]
        private IHeatMap parent { get; set; }

        /// <summary>
        /// Optional; when absent, the cell settings never receive this instance.
        /// </summary>
        [CascadingParameter]
        private HeatMapCellSettings heatMapCellSettings { get; set; }

        /// <summary>
        /// Specifies the child contents.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Kept as text so either a percentage, such as "100%", or another unit can be passed
        /// through unchanged.
        /// </summary>
        [Parameter]
        public string Maximum { get; set; } = "100%";

        [Parameter]
        public string Minimum { get; set; } = "0%";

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
            // Registers with the cell settings, replacing any bubble size instance it held before.
            heatMapCellSettings?.UpdateProperties("BubbleSize", this);
        }

        /// <summary>
        /// Method invoked when the component has received parameters from its parent in
        /// the render tree, and the incoming values have been assigned to properties.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Builds a change set only when the minimum or maximum differs from the last value
            // reported.
            if (Minimum != minimum || Maximum != maximum)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Minimum != minimum)
                {
                    propertyChanges.Add("CellBorderColor", Minimum);
                    minimum = Minimum;
                }

                if (Maximum != maximum)
                {
                    propertyChanges.Add("CellBorderWidth", Maximum);
                    maximum = Maximum;
                }

                // Nothing is sent until the chart has rendered. The tracked fields are still
                // updated, so changes made before that point are not sent later.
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
                this.heatMapCellSettings = null;
            }
        }

        /// <summary>
        /// Renders the child contents with this component as cascading value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this instance to any nested content.
            builder.OpenComponent<CascadingValue<HeatMapBubbleSize>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
