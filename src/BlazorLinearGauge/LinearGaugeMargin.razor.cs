/*
 * Gauge margins that register with the enclosing SfLinearGauge under the Margin key and ask it to
 * redraw when any side changes.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize Margin of the LinearGauge.
    /// </summary>
    public class LinearGaugeMargin : LinearGaugeMarginSettings
    {
        /// <summary>
        /// This and the base BaseParent are both unnamed cascading parameters of type
        /// SfLinearGauge, so they bind to the same ancestor value.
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
            DynamicParent.UpdateChildProperties("Margin", this);
        }

        /// <summary>
        /// The tracked copies start at 0 while each side defaults to 10, so the first parameter
        /// pass requests a redraw unless all four sides are set to 0.
        /// </summary>
        private double bottom { get; set; }

        private double left { get; set; }

        private double right { get; set; }

        private double top { get; set; }

        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (Bottom != bottom || Left != left || Right != right || Top != top)
            {
                bottom = Bottom;
                left = Left;
                right = Right;
                top = Top;
                await DynamicParent.PropertyChangeHandler();
            }
        }
    }
}
