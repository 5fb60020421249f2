/*
 * Tracks the tooltip's text font settings. On initialization it registers itself with the
 * enclosing tooltip settings component as that component's TextStyle. On each parameter pass it
 * compares six font values with copies kept from the last pass, and calls BaseParent's
 * PropertyChangeHandler only when at least one differs.
 */
namespace Syncfusion.Blazor.LinearGauge
{
    using Microsoft.AspNetCore.Components;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents the tooltip text style for linear gauge.
    /// </summary>
    /// <seealso cref="LinearGaugeRangeTooltipSettings" />
    public class LinearGaugeTooltipTextStyle : LinearGaugeFontSettings
    {
        private string color;

        private string fontFamily;

        private string fontStyle;

        private string fontWeight;

        private double opacity;

        private string size;

        /// <summary>
        /// Supplied by an enclosing LinearGaugeTooltipSettings. Initialization dereferences it
        /// without a null check, so this component must be nested inside one.
        /// </summary>
        [CascadingParameter]
        internal LinearGaugeTooltipSettings DynamicParent { get; set; }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.DynamicParent = null;
            }
        }

        ///<inheritdoc/>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.DynamicParent.UpdateChildProperties("TextStyle", this);
        }

        ///<inheritdoc/>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The copies start as null and zero, so the first pass fires as soon as any font value
            // is set, e.g. Size "12px" compared against null.
            if (fontFamily != FontFamily || opacity != Opacity || fontStyle != FontStyle || fontWeight != FontWeight || size != Size || color != Color)
            {
                fontFamily = FontFamily;
                opacity = Opacity;
                fontStyle = FontStyle;
                fontWeight = FontWeight;
                size = Size;
                color = Color;
                await this.BaseParent.PropertyChangeHandler();
            }
        }
    }
}
