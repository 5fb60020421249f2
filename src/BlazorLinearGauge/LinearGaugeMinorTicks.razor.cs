/*
 * Minor tick settings for an axis, registered with the enclosing LinearGaugeAxis under the
 * MinorTicks key, so the axis holds them apart from the major ticks. On each parameter pass the
 * six tick values are compared with private copies, and those copies are refreshed before the
 * gauge is asked to redraw.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// This child component used to customize minor ticks for linear gauge axis.
    /// </summary>
    public class LinearGaugeMinorTicks : LinearGaugeTickSettings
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
            // Replaces the axis's default MinorTicks instance. Without a LinearGaugeAxis ancestor,
            // DynamicParent is null and this call throws.
            DynamicParent.UpdateChildProperties("MinorTicks", this);
        }

        private string color { get; set; }

        private double height { get; set; }

        private double interval { get; set; }

        private double offset { get; set; }

        private Position position { get; set; } = Position.Auto;

        /// <summary>
        /// Starts at 2, so a Width of 2 does not count as a change on the first pass, while a Width
        /// of 3 would trigger a redraw.
        /// </summary>
        private double width { get; set; } = 2D;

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
