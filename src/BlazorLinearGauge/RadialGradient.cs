/*
 * Holds a radial gradient for a gauge range or pointer. It registers itself with whichever
 * cascaded parent is present. It also cascades itself to its child content, so that nested
 * components such as OuterPosition can hand themselves back to it. It notifies BaseParent only
 * when Radius changes between parameter passes.
 */
namespace Syncfusion.Blazor.LinearGauge
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using System.Threading.Tasks;
    using System;

    /// <summary>
    /// Represents the radial gradients of a bar or range <see cref="RadialGradient"/> and <see cref="OuterPosition"/> are used for pointer.
    /// </summary>
    public class RadialGradient : LinearGaugeRadialGradient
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

        /// <summary>
        /// Radius as of the last notification. It starts as null, so any set Radius fires on the
        /// first pass.
        /// </summary>
        private string radius;

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // References are cleared only after base disposal has run.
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
                this.RangeParent.UpdateChildProperties("RadialGradient", this);
            }
            if(this.PointerParent != null)
            {
                this.PointerParent.UpdateChildProperties("RadialGradient", this);
            }
        }

        ///<inheritdoc/>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (Radius != radius)
            {
                this.radius = this.Radius;
                await this.BaseParent.PropertyChangeHandler();
            }
        }

        ///<inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // This cascade is what lets OuterPosition's DynamicParent resolve to this instance.
            builder.OpenComponent<CascadingValue<RadialGradient>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
