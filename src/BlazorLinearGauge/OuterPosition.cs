/*
 * Keeps the outer position of a radial gradient. On initialization it hands itself to the
 * enclosing RadialGradient. On each parameter pass it notifies BaseParent when X or Y differs from
 * the copy kept from the last pass.
 */
namespace Syncfusion.Blazor.LinearGauge
{
    using Microsoft.AspNetCore.Components;
    using System.Threading.Tasks;
    using System;
    /// <summary>
    /// Position of the outer circle.
    /// </summary>
    public class OuterPosition : GradientPosition
    {
        private string x;

        private string y;

        /// <summary>
        /// Must be nested inside a RadialGradient, because initialization dereferences this without
        /// a null check.
        /// </summary>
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
            this.DynamicParent.UpdateChildProperties("OuterPosition", this);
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
