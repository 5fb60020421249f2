/*
 * Carries the border color and width for the range tooltip. It registers itself under the key
 * Border with the enclosing LinearGaugeRangeTooltipSettings, replacing that component's default
 * border, and asks the gauge to refresh when Color or Width changes between parameter passes.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// Configures the border settings for the tooltip.
    /// </summary>
    public class LinearGaugeRangeTooltipBorder : LinearGaugeBorderSettings
    {
        private string? color;

        private double width;

        /// <summary>
        /// Cascaded by LinearGaugeRangeTooltipSettings; when it is absent, the border is not
        /// registered anywhere.
        /// </summary>
        [CascadingParameter]
        internal LinearGaugeRangeTooltipSettings? DynamicParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.DynamicParent = null;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.DynamicParent?.UpdateChildProperties("Border", this);
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (this.Color != this.color ||
                this.Width != this.width)
            {
                this.color = this.Color;
                this.width = this.Width;
                await this.BaseParent!.PropertyChangeHandler();
            }
        }
    }
}
