/*
 * Border settings for the gauge container. They register with the enclosing LinearGaugeContainer
 * and, unlike the base settings, ask the gauge to redraw when the colour, width or dash pattern
 * changes.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize border of container
    /// </summary>
    public class LinearGaugeContainerBorder : LinearGaugeBorderSettings
    {
        [CascadingParameter] internal LinearGaugeContainer DynamicParent { get; set; }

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
            // Replaces the container's default Border with this instance.
            DynamicParent.UpdateChildProperties(this);
        }

        private string color { get; set; }

        private double width { get; set; }

        private string dashArray { get; set; }

        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // All three copies start at null or 0, matching unset parameters, so the first pass
            // redraws only when one was set; for example, Width 2 differs from 0.
            if (Color != color || Width != width || DashArray != dashArray)
            {
                color = Color;
                width = Width;
                dashArray = DashArray;
                await BaseParent.PropertyChangeHandler();
            }
        }
    }
}
