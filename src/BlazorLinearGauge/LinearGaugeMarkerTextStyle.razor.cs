using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize Marker text style.
    /// </summary>
    public class LinearGaugeMarkerTextStyle : OwningComponentBase
    {
        /// <summary>
        /// To Set font Family for the text.
        /// </summary>
        [Parameter]
        public string FontFamily { get; set; }

        /// <summary>
        /// To set fontStyle for the text.
        /// </summary>
        [Parameter]
        public string FontStyle { get; set; } = "normal";

        /// <summary>
        /// To set fontWeight for the text.
        /// </summary>
        [Parameter]
        public string FontWeight { get; set; } = "normal";

        /// <summary>
        /// To set fontSize for the text.
        /// </summary>
        [Parameter]
        public string Size { get; set; } = "16px";

        /// <summary>
        /// This must come from an enclosing gauge; the change handler awaits its redraw.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge BaseParent { get; set; }
        /// <summary>
        /// This text style must be nested in a pointer and registers under the "TextStyle" key.
        /// </summary>
        [CascadingParameter] internal LinearGaugePointer DynamicParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                DynamicParent = null;
                BaseParent = null;
            }
        }

        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            DynamicParent.UpdateChildProperties("TextStyle", this);
        }

        private string fontFamily { get; set; }

        private string fontStyle { get; set; }

        private string fontWeight { get; set; }

        private string size { get; set; }

        /// <summary>
        /// Every default differs from its null snapshot except FontFamily, so the first pass always
        /// redraws.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (FontFamily != fontFamily || FontStyle != fontStyle || FontWeight != fontWeight || Size != size)
            {
                fontFamily = FontFamily;
                fontStyle = FontStyle;
                fontWeight = FontWeight;
                size = Size;
                await BaseParent.PropertyChangeHandler();
            }
        }
    }
}
