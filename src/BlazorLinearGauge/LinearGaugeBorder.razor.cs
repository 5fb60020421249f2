using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize LinearGauge border.
    /// </summary>
    public class LinearGaugeBorder : LinearGaugeBorderSettings
    {
        /// <summary>
        /// The border attaches directly to the gauge rather than to a container.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge DynamicParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                DynamicParent = null;
            }
        }

        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // It registers under the "Border" key and sits beside the container border, which
            // registers with the container instead.
            DynamicParent.UpdateChildProperties("Border", this);
        }

        private string color { get; set; }

        private double width { get; set; }

        private string dashArray { get; set; }

        /// <summary>
        /// This runs after the base check, which also tracks DashArray but never redraws; a
        /// change to the colour, width or dash pattern requests the redraw here.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (Color != color || Width != width || DashArray != dashArray)
            {
                color = Color;
                width = Width;
                dashArray = DashArray;
                await DynamicParent.PropertyChangeHandler();
            }
        }
    }
}
