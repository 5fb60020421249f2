/*
 * Major tick settings for an axis. They register with the enclosing LinearGaugeAxis under the
 * MajorTicks key and ask the gauge to redraw when a tick value changes. Each parameter pass
 * compares colour, height, interval, offset, position and width with private copies, then
 * refreshes those copies before the redraw request.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize Major ticks for linear gauge axis.
    /// </summary>
    public class LinearGaugeMajorTicks : LinearGaugeTickSettings
    {
        /// <summary>
        /// Specifies the content of the ticks.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }
        [CascadingParameter] internal LinearGaugeAxis DynamicParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                DynamicParent = null;
                ChildContent = null;
            }
        }

        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Stores this instance as the axis's MajorTicks, replacing the default instance the
            // axis created.
            DynamicParent.UpdateChildProperties("MajorTicks", this);
        }

        private string color { get; set; }

        private double height { get; set; }

        private double interval { get; set; }

        private double offset { get; set; }

        /// <summary>
        /// Starts at Auto, so a Position left at Auto is not seen as a change on the first pass.
        /// </summary>
        private Position position { get; set; } = Position.Auto;

        private double width { get; set; }

        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (Color != color || Height != height || Interval != interval || Offset != offset || this.Position != position || Width != width)
            {
                color = Color;
                height = Height;
                interval = Interval;
                offset = Offset;
                position = this.Position;
                width = Width;
                await BaseParent.PropertyChangeHandler();
            }
        }
    }
}
