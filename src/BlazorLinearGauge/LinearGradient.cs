/*
 * Holds a linear gradient for a gauge range or pointer. It registers itself with whichever of the
 * two cascaded parents is present and passes itself down to its child content. On every parameter
 * pass it compares StartValue and EndValue with the copies kept from the last pass, and calls
 * BaseParent's PropertyChangeHandler only when either one changed.
 */
namespace Syncfusion.Blazor.LinearGauge
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using System;
    using System.Threading.Tasks;
    /// <summary>
    /// Gets or sets the gradient stop value. By using gradient stop will be created with
    /// Sets the start and end values.
    /// </summary>
    public class LinearGradient : LinearGaugeLinearGradient
    {
        /// <summary>
        /// Gets or sets the ChildContent property
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Optional; this is null unless a range component cascades above this one.
        /// </summary>
        [CascadingParameter]
        internal LinearGaugeRange RangeParent { get; set; }

        /// <summary>
        /// Optional; this is null unless a pointer component cascades above this one. When both
        /// parents are present, both receive this gradient.
        /// </summary>
        [CascadingParameter]
        internal LinearGaugePointer PointerParent { get; set; }

        private string endValue;

        private string startValue;

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.RangeParent = null;
                this.PointerParent = null;
                this.ChildContent = null;
            }
        }

        ///<inheritdoc/>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            if(this.RangeParent != null)
            {
                this.RangeParent.UpdateChildProperties("LinearGradient", this);
            }
            if(this.PointerParent != null)
            {
                this.PointerParent.UpdateChildProperties("LinearGradient", this);
            }
        }

        ///<inheritdoc/>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Both copies start as null, so the first pass notifies as soon as either value is
            // set.
            if (EndValue != endValue || StartValue != startValue)
            {
                this.endValue = this.EndValue;
                this.startValue = this.StartValue;
                await this.BaseParent.PropertyChangeHandler();
            }
        }

        ///<inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this instance so that descendants in ChildContent can receive it as a
            // cascading parameter.
            builder.OpenComponent<CascadingValue<LinearGradient>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
