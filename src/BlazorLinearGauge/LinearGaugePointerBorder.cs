/*
 * Carries the border color and width of one gauge pointer. On initialization it installs itself as
 * the enclosing LinearGaugePointer's Border. On each parameter pass it compares Color and Width
 * with cached copies and asks the gauge to refresh only when either differs.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// Configures the border settings for the pointer.
    /// </summary>
    public class LinearGaugePointerBorder : LinearGaugeBorderSettings
    {
        private string? color;

        private double width;

        /// <summary>
        /// Cascaded by the enclosing LinearGaugePointer; when the border sits outside one this is
        /// null, and the null-conditional call skips registration.
        /// </summary>
        [CascadingParameter]
        internal LinearGaugePointer? DynamicParent { get; set; }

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
