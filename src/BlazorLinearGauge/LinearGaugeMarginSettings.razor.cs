using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize Margin of the LinearGauge.
    /// </summary>
    public class LinearGaugeMarginSettings : OwningComponentBase
    {
        /// <summary>
        /// To set Bottom for the LinearGauge margin.
        /// </summary>
        [Parameter]
        public double Bottom { get; set; } = 10D;

        /// <summary>
        /// To set Left for the LinearGauge margin.
        /// </summary>
        [Parameter]
        public double Left { get; set; } = 10D;

        /// <summary>
        /// This is captured for derived classes; this base class never redraws itself.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge BaseParent { get; set; }

        /// <summary>
        /// To set Right for the LinearGauge margin.
        /// </summary>
        [Parameter]
        public double Right { get; set; } = 10D;

        /// <summary>
        /// To set Top for the LinearGauge margin.
        /// </summary>
        [Parameter]
        public double Top { get; set; } = 10D;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                BaseParent = null;
            }
        }
    }
}
