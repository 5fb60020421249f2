using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize the font of a LinearGauge annotation.
    /// </summary>
    public class LinearGaugeAnnotationFont : LinearGaugeFontSettings
    {
        /// <summary>
        /// The annotation is cascaded to this font, so the font must sit inside an annotation or
        /// initialization throws.
        /// </summary>
        [CascadingParameter] internal LinearGaugeAnnotation DynamicParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                DynamicParent = null;
            }
        }

        /// <summary>
        /// The font replaces the annotation's default font object with itself. Parameter changes
        /// redraw the gauge through the base class.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            DynamicParent.UpdateChildProperties("Font", this);
        }
    }
}
