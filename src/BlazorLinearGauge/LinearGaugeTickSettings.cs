using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// LinearGaugeTickSettings specifies the child directive for the major and minor tick in the Linear Gauge. This directive need to defined inside the `LinearGaugeAxis` as child tag.
    /// </summary>
    public class LinearGaugeTickSettings : OwningComponentBase
    {
        /// <summary>
        /// Specifies the color of the `LinearGaugeTickSettings`.
        /// </summary>
        [Parameter]
        public string? Color { get; set; }

        /// <summary>
        /// Specifies the dash-array style to the ticks. The default value is '0'.
        /// </summary>
        [Parameter]
        public string DashArray { get; set; } = "0";

        /// <summary>
        /// Specifies the height of the ticks. By default, it is computed from the width of the linear gauge.
        /// </summary>
        [Parameter]
        public double Height { get; set; } = -1;

        /// <summary>
        /// Specifies the interval of the `LinearGaugeTickSettings`. The default value is computed from the axis range.
        /// </summary>
        [Parameter]
        public double Interval { get; set; }

        /// <summary>
        /// Specifies the offset of the ticks. It defines the space between the axis line and ticks.
        /// </summary>
        [Parameter]
        public double Offset { get; set; }

        /// <summary>
        /// Specifies the position of the `LinearGaugeTickSettings`. The default value is 'Auto' which renders ticks as per the orientation.
        /// </summary>
        [Parameter]
        public Position Position { get; set; } = Position.Auto;

        /// <summary>
        /// Specifies the tick width of the linear gauge. The default value is computed from the axis line width.
        /// </summary>
        [Parameter]
        public double Width { get; set; } = -1;

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.BaseParent = null;
            }
        }
    }
}
