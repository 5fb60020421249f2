using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Defines the border color, border radius and border width of cell.
    /// </summary>
    public class HeatMapCellBorder : OwningComponentBase
    {
        /// <summary>
        /// Last values reported to the chart. With Width defaulting to 1 and the tracked width
        /// starting at 0, the first parameter pass always reports the width.
        /// </summary>
        private int radius;
        private int width;
        private string color;

        /// <summary>
        /// The chart receives the change set, while the cell settings receive the instance itself.
        /// </summary>
        [CascadingParameter]
        private IHeatMap dynamicParent { get; set; }

        [CascadingParameter]
        private HeatMapCellSettings parent { get; set; }

        /// <summary>
        /// Specifies the border color of the HeatMap cell.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = HeatMapHelper.HeatmapThemeStyle.CellBorder;

        /// <summary>
        /// Specifies the border radius of the HeatMap cell.
        /// </summary>
        [Parameter]
        public int Radius { get; set; }

        /// <summary>
        /// Specifies the border width of the HeatMap cell.
        /// </summary>
        [Parameter]
        public int Width { get; set; } = 1;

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
            // Replaces the default border object the cell settings created, so the chart reads
            // this instance's values.
            parent?.UpdateProperties("SfHeatMapBorder", this);
        }

        /// <summary>
        /// Method invoked when the component has received parameters from its parent in
        /// the render tree, and the incoming values have been assigned to properties.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Builds a change set only when the color, width or radius differs from the last value
            // reported.
            if (Color != color || Width != width || Radius != radius)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    propertyChanges.Add("CellBorderColor", Color);
                    color = Color;
                }

                if (Width != width)
                {
                    propertyChanges.Add("CellBorderWidth", Width);
                    width = Width;
                }

                if (Radius != radius)
                {
                    propertyChanges.Add("CellBorderRadius", Radius);
                    radius = Radius;
                }

                // Changes are sent only after the chart has rendered. Earlier values are recorded
                // in the tracked fields but not sent.
                if (dynamicParent.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await dynamicParent?.PropertyChange(propertyChanges);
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
                this.dynamicParent = null;
                this.parent = null;
            }
        }
    }
}
