namespace Syncfusion.Blazor.LinearGauge
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// The colour stops of a <see cref="LinearGradient"/> or <see cref="RadialGradient"/>, in
    /// declaration order.
    /// </summary>
    public class ColorStops : OwningComponentBase
    {
        /// <summary>
        /// Gets or sets the ChildContent property
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Either gradient may cascade down to this tag; the stops are handed to whichever does.
        /// </summary>
        [CascadingParameter]
        internal LinearGradient LinearParent { get; set; }

        [CascadingParameter]
        internal RadialGradient RadialParent { get; set; }

        /// <summary>
        /// Stops in registration order, handed to the gradient as a live reference.
        /// </summary>
        internal List<ColorStop> Stops { get; set; } = new List<ColorStop>();

        internal void UpdateChildProperty(ColorStop stop)
        {
            this.Stops.Add(stop);
        }

        internal void RemoveChildProperty(ColorStop stop)
        {
            this.Stops?.Remove(stop);
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.LinearParent = null;
                this.RadialParent = null;
                this.ChildContent = null;
                this.Stops = null;
            }
        }

        ///<inheritdoc/>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.LinearParent?.UpdateChildProperties("ColorStop", this.Stops);
            this.RadialParent?.UpdateChildProperties("ColorStop", this.Stops);
        }

        ///<inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<ColorStops>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
