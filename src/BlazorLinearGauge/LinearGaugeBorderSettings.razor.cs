using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize LinearGauge border.
    /// </summary>
    public class LinearGaugeBorderSettings : OwningComponentBase
    {
        /// <summary>
        /// Sets color for border of the LinearGauge.
        /// </summary>
        [Parameter]
        public string Color { get; set; }

        /// <summary>
        /// Derived classes use this to request redraws; the base class itself never calls it.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge BaseParent { get; set; }

        /// <summary>
        /// To Set width for border of the LinearGauge.
        /// </summary>
        [Parameter]
        public double Width { get; set; }

        /// <summary>
        /// To set DashArray of the LinearGauge Border.
        /// </summary>
        [Parameter]
        public string DashArray { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                BaseParent = null;
            }
        }

        private string color { get; set; }

        private double width { get; set; }

        private string dashArray { get; set; }

        /// <summary>
        /// The snapshot is kept up to date, but no redraw is requested here; derived components do
        /// that themselves.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (Color != color || Width != width || DashArray != dashArray)
            {
                color = Color;
                width = Width;
                dashArray = DashArray;
            }
        }
    }
}
