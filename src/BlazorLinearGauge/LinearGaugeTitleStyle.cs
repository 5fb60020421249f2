/*
 * Supplies the font settings for the gauge title. Unlike the border and tooltip styles, it
 * registers directly with the root SfLinearGauge under the key TitleStyle. On each parameter pass
 * it compares color, font family, style, weight, opacity and size with cached copies, and awaits
 * the gauge's PropertyChangeHandler only when one of them has changed.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// LinearGaugeTitleStyle specifies the child directive for putting the title at the gauge in the Linear Gauge.
    /// This directive need to defined inside the `SfLinearGauge` as child tag.
    /// </summary>
    public class LinearGaugeTitleStyle : LinearGaugeFontSettings
    {
        private string? color;

        private string? fontFamily;

        private string? fontStyle;

        private string? fontWeight;

        private double opacity;

        private string? size;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // BaseParent is asserted non-null, so this style must sit inside an SfLinearGauge;
            // outside one, initialization throws a NullReferenceException.
            this.BaseParent!.UpdateChildProperties("TitleStyle", this);
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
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
