/*
 * Registers a radial gradient's focal point with the enclosing RadialGradient when the component
 * is initialized. It asks the gauge to redraw whenever X or Y differs from the last applied value.
 */
namespace Syncfusion.Blazor.LinearGauge
{
    using Microsoft.AspNetCore.Components;
    using System.Threading.Tasks;

    /// <summary>
    /// Position of the inner circle (the focal point) of a radial gradient.
    /// </summary>
    public class InnerPosition : GradientPosition
    {
        /// <summary>
        /// Last applied X and Y. They start null, so the first parameter set redraws only if X or Y
        /// is non-null.
        /// </summary>
        private string x;

        private string y;

        [CascadingParameter]
        internal RadialGradient DynamicParent { get; set; }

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
            // Throws a NullReferenceException if the tag is not nested inside a RadialGradient.
            this.DynamicParent.UpdateChildProperties("InnerPosition", this);
        }

        ///<inheritdoc/>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (x != X || y != Y)
            {
                x = X;
                y = Y;
                await this.BaseParent.PropertyChangeHandler();
            }
        }
    }
}
