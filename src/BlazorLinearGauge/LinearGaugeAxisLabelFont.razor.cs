/*
 * Font settings for axis labels that attach themselves to the enclosing LinearGaugeAxisLabelStyle
 * when initialized and ask the gauge to redraw when a font value changes. Each parameter pass
 * compares the six font values with private copies kept here and refreshes those copies before the
 * redraw request.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize font styles of LinearGauge axis labels.
    /// </summary>
    public class LinearGaugeAxisLabelFont : LinearGaugeFontSettings
    {
        [CascadingParameter] internal LinearGaugeAxisLabelStyle DynamicParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if(disposing)
            {
                DynamicParent = null;
            }
        }

        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Replaces the label style's default Font with this instance. It needs a
            // LinearGaugeAxisLabelStyle ancestor; without one DynamicParent is null and this call
            // throws.
            DynamicParent.UpdateChildProperties(this);
        }

        private string color { get; set; }

        private string fontFamily { get; set; }

        private string fontStyle { get; set; }

        private string fontWeight { get; set; }

        /// <summary>
        /// Starts at 0 while Opacity defaults to 1, so the first parameter pass counts as a change
        /// unless Opacity is set to 0.
        /// </summary>
        private double opacity { get; set; }

        private string size { get; set; }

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
