/*
 * Gathers the palette entries nested inside this component into one list and hands that list to
 * the enclosing palette settings component. It cascades itself to its children so each entry can
 * append itself through UpdateProperty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the Palettes property of HeatMap component.
    /// </summary>
    public class HeatMapPalettes : OwningComponentBase
    {
        [CascadingParameter]
        internal HeatMapPaletteSettings paletteParent { get; set; }

        /// <summary>
        /// Specifies the child contents.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Starts as an empty list so entries can be appended as soon as children call
        /// UpdateProperty.
        /// </summary>
        internal List<HeatMapPalette> Palette { get; set; } = new List<HeatMapPalette>();

        internal void UpdateProperty(HeatMapPalette paletteValue)
        {
            Palette.Add(paletteValue);
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // The settings component keeps this same list object, so entries appended later show
            // up there too, and its RemoveChildProperty removes entries from this list.
            paletteParent.UpdateProperties("Palette", Palette);
        }

        /// <summary>
        /// Dispose the allocated resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.paletteParent = null;
                this.ChildContent = null;
                this.Palette = null;
            }
        }

        /// <summary>
        /// Renders the child contents with this component as cascading value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Wraps the child content in a cascading value so nested palette entries receive this
            // instance.
            builder.OpenComponent<CascadingValue<HeatMapPalettes>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
