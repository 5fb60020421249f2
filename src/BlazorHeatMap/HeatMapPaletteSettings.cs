using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap Palette settings.
    /// </summary>
    public class HeatMapPaletteSettings : OwningComponentBase
    {
        /// <summary>
        /// Last values reported to the chart. Each parameter pass compares the parameters against
        /// these fields to find what changed.
        /// </summary>
        private string emptyPointColor;
        private ColorGradientMode colorGradientMode;

        [CascadingParameter]
        private IHeatMap parent { get; set; }

        /// <summary>
        /// Specifies the child contents.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Specifies the color gradient mode of the heatmap color mapping.
        /// </summary>
        [Parameter]
        public ColorGradientMode ColorGradientMode { get; set; }

        internal List<HeatMapPalette> SfPalette { get; set; }

        /// <summary>
        /// Specifies the Type of the heatmap color mapping.
        /// </summary>
        [Parameter]
        public PaletteType Type { get; set; }

        /// <summary>
        /// Seeded from Type during initialization, which runs before the first parameter pass. As a
        /// result, Type is reported only when it differs from its initial value.
        /// </summary>
        private PaletteType type { get; set; }

        [Parameter]
        public string EmptyPointColor { get; set; } = "#EEEEEE";

        internal HeatMapFillColor SfFillColor { get; set; } = new HeatMapFillColor();

        /// <summary>
        /// Keys are matched case-sensitively. Any other key leaves both fields unchanged.
        /// </summary>
        internal void UpdateProperties(string key, object paletteValue)
        {
            if (key == "Palette")
            {
                this.SfPalette = (List<HeatMapPalette>)paletteValue;
            }
            else if (key == "FillColor")
            {
                this.SfFillColor = (HeatMapFillColor)paletteValue;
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
            type = Type;
            // Registers this instance with the chart before any change is reported, so the chart
            // reads its settings directly.
            parent?.UpdateChildProperties("paletteSettings", this);
            UpdateProperties("FillColor", SfFillColor);
        }

        /// <summary>
        /// Method invoked when the component has received parameters from its parent in
        /// the render tree, and the incoming values have been assigned to properties.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Allocates a change set only when a tracked value differs. Setting a parameter to the
            // same value causes no chart update.
            if (Type != type || EmptyPointColor != emptyPointColor || ColorGradientMode != colorGradientMode)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Type != type)
                {
                    propertyChanges.Add("Type", Type);
                    type = Type;
                }

                if (EmptyPointColor != emptyPointColor)
                {
                    propertyChanges.Add("EmptyPointColor", EmptyPointColor);
                    emptyPointColor = EmptyPointColor;
                }

                if (ColorGradientMode != colorGradientMode)
                {
                    propertyChanges.Add("ColorGradientMode", ColorGradientMode);
                    colorGradientMode = ColorGradientMode;
                }

                // The tracked fields were already updated above, so a change made before the chart
                // is rendered is never sent later. The chart picks it up from this instance
                // instead.
                if (parent.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent.PropertyChange(propertyChanges);
                    propertyChanges.Clear();
                }
            }
        }

        /// <summary>
        /// Removes one palette entry and sends the whole remaining list to the chart. Nothing
        /// happens when either the entry or the list is null.
        /// </summary>
        internal async Task RemoveChildProperty(HeatMapPalette palette)
        {
            if (palette != null && this.SfPalette != null)
            {
                this.SfPalette.Remove(palette);
                await parent.PropertyChange(new Dictionary<string, object>() { { "Palette", SfPalette } });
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
                this.SfPalette = null;
                this.SfFillColor = null;
            }
        }

        /// <summary>
        /// Renders the child contents with this component as cascading value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this instance so nested palettes and fill color pieces can register with
            // it.
            builder.OpenComponent<CascadingValue<HeatMapPaletteSettings>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
