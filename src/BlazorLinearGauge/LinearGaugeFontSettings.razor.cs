using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize font styles of LinearGauge tooltip.
    /// </summary>
    public class LinearGaugeFontSettings : OwningComponentBase
    {
        /// <summary>
        /// Sets color for the text.
        /// </summary>
        [Parameter]
        public string Color { get; set; }

        /// <summary>
        /// To Set font Family for the text.
        /// </summary>
        [Parameter]
        public string FontFamily { get; set; }

        /// <summary>
        /// To set fontStyle for the text.
        /// </summary>
        [Parameter]
        public string FontStyle { get; set; }

        /// <summary>
        /// To set fontWeight for the text.
        /// </summary>
        [Parameter]
        public string FontWeight { get; set; }

        /// <summary>
        /// To set opacity for the text.
        /// </summary>
        [Parameter]
        public double Opacity { get; set; } = 1D;

        /// <summary>
        /// To set fontSize for the text.
        /// </summary>
        [Parameter]
        public string Size { get; set; }

        /// <summary>
        /// This must come from an enclosing gauge; every parameter change awaits its redraw.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge BaseParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                BaseParent = null;
            }
        }

        private string color { get; set; }

        private string fontFamily { get; set; }

        private string fontStyle { get; set; }

        private string fontWeight { get; set; }

        private double opacity { get; set; }

        private string size { get; set; }

        /// <summary>
        /// Opacity defaults to 1 while its snapshot starts at 0, so the first parameter pass always
        /// requests a redraw.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            if (Color != color || FontFamily != fontFamily || FontStyle != fontStyle || FontWeight != fontWeight
                || Opacity != opacity || Size != size)
            {
                color = Color;
                fontFamily = FontFamily;
                fontStyle = FontStyle;
                fontWeight = FontWeight;
                opacity = Opacity;
                size = Size;
                await BaseParent.PropertyChangeHandler();
            }
        }
    }
}
