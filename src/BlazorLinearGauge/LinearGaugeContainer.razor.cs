using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// The component associated with the `LinearGaugeContainer` tag helper, used to customize the container in LinearGauge component.
    /// </summary>
    public class LinearGaugeContainer : OwningComponentBase
    {
        /// <summary>
        /// Specifies the content of the container.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        ///  To set BackgroundColor of the container.
        /// </summary>
        [Parameter]
        public string BackgroundColor { get; set; } = "transparent";

        /// <summary>
        /// Options for customizing the border of `LinearGaugeContainer`.
        /// </summary>
        internal LinearGaugeContainerBorder Border { get; set; } = new LinearGaugeContainerBorder();

        /// <summary>
        /// To set height of the container.
        /// </summary>
        [Parameter]
        public double Height { get; set; }

        /// <summary>
        /// To adjust the radial track from the default position.
        /// </summary>
        [Parameter]
        public double Offset { get; set; }

        /// <summary>
        /// To set RoundedCornerRadius of the container.
        /// </summary>
        [Parameter]
        public double RoundedCornerRadius { get; set; } = 10D;

        /// <summary>
        /// To set Type of the container.
        /// </summary>
        [Parameter]
        public ContainerType Type { get; set; }

        /// <summary>
        /// To set Width of the container.
        /// </summary>
        [Parameter]
        public double Width { get; set; }

        /// <summary>
        /// A container placed outside a gauge throws during initialization.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge Parent { get; set; }

        internal void UpdateChildProperties(LinearGaugeContainerBorder border)
        {
            this.Border = border;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Parent = null;
                ChildContent = null;
                Border = null;
            }
        }


        /// <summary>
        /// The container registers itself first. Then it passes its current border object to
        /// itself; a nested border child that initializes later replaces it.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            Parent.UpdateChildProperties("Container", this);
            UpdateChildProperties(this.Border);
        }

        private string backgroundColor { get; set; }

        private double height { get; set; }

        private double offset { get; set; }

        private double roundedCornerRadius { get; set; }

        private ContainerType type { get; set; }

        private double width { get; set; }

        /// <summary>
        /// Height and Width default to 0, so the first pass compares equal and requests no redraw
        /// unless some tracked value differs from its default.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (BackgroundColor != backgroundColor || Height != height || Offset != offset || RoundedCornerRadius != roundedCornerRadius
                || Type != type || Width != width)
            {
                backgroundColor = BackgroundColor;
                height = Height;
                offset = Offset;
                roundedCornerRadius = RoundedCornerRadius;
                type = Type;
                width = Width;
                await Parent.PropertyChangeHandler();
            }
        }

        /// <summary>
        /// The container is cascaded so a nested border can call back into it.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<LinearGaugeContainer>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", new RenderFragment(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
