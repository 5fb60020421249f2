using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
	/// <summary>
	/// This child component used to customize line of axis in linear gauge.
	/// </summary>
	public class LinearGaugeLine : OwningComponentBase
    {
        /// <summary>
        /// Specifies the content of the line.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// To Set color for the line.
        /// </summary>
        [Parameter]
        public string Color { get; set; }

        /// <summary>
        /// To set DashArray of the line.
        /// </summary>
        [Parameter]
        public string DashArray { get; set; }

        /// <summary>
        /// To set height of the line.
        /// </summary>
        [Parameter]
        public double Height { get; set; }

        /// <summary>
        /// To set offset of the line.
        /// </summary>
        [Parameter]
        public double Offset { get; set; }

        /// <summary>
        /// This must be nested in an axis; the line registers with it under "Line".
        /// </summary>
        [CascadingParameter] internal LinearGaugeAxis Parent { get; set; }

        /// <summary>
        /// The redraw request goes to the gauge rather than the axis.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge BaseParent { get; set; }

        /// <summary>
        /// To Set width to the line.
        /// </summary>
        [Parameter]
        public double Width { get; set; } = 2D;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Parent = null;
                BaseParent = null;
                ChildContent = null;
            }
        }

        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            Parent.UpdateChildProperties("Line", this);
        }

        private string color { get; set; }

        private string dashArray { get; set; }

        private double height { get; set; }

        private double offset { get; set; }

        private double width { get; set; }

        /// <summary>
        /// Width defaults to 2 against a snapshot of 0, so the first pass always redraws.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (Color != color || DashArray != dashArray || Height != height || Offset != offset || Width != width)
            {
                color = Color;
                dashArray = DashArray;
                height = Height;
                offset = Offset;
                width = Width;
                await BaseParent.PropertyChangeHandler();
            }
        }

        /// <summary>
        /// The line is cascaded to its content, though no shown child consumes it.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<LinearGaugeLine>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", new RenderFragment(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
