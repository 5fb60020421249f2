/*
 * Holds the font settings for range tooltip text. On initialization it becomes the TextStyle of
 * the enclosing LinearGaugeRangeTooltipSettings. On every parameter pass it compares its six font
 * values with cached copies and refreshes the gauge only when at least one differs.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// Configures the tooltip text styles.
    /// </summary>
    public class LinearGaugeRangeTooltipTextStyle : LinearGaugeFontSettings
    {
        private string? color;

        private string? fontFamily;

        private string? fontStyle;

        private string? fontWeight;

        private double opacity;

        private string? size;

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
            this.DynamicParent?.UpdateChildProperties("TextStyle", this);
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Strings compare by value here, so sending the same color or font name again does not
            // trigger a refresh; on the first pass the caches are null and 0, so any value that is
            // set counts as a change.
            if (this.Color != this.color ||
                this.FontFamily != this.fontFamily ||
                this.FontStyle != this.fontStyle ||
                this.FontWeight != this.fontWeight ||
                this.Opacity != this.opacity ||
                this.Size != this.size)
            {
                this.color = this.Color;
                this.fontFamily = this.FontFamily;
                this.fontStyle = this.FontStyle;
                this.fontWeight = this.FontWeight;
                this.opacity = this.Opacity;
                this.size = this.Size;
                await this.BaseParent!.PropertyChangeHandler();
            }
        }
    }
}
