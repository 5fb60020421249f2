using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
	/// <summary>
	/// This child component used to customize linear gauge axis labels.
	/// </summary>
	public class LinearGaugeAxisLabelStyle : OwningComponentBase
	{
		/// <summary>
		/// Specifies the content of the label styles.
		/// </summary>
		[Parameter]
		public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// This receives the enclosing axis. Initialization depends on it, so a label style placed
        /// outside an axis throws.
        /// </summary>
        [CascadingParameter] internal LinearGaugeAxis Parent { get; set; }
        /// <summary>
        /// Customize format of the LinearGauge axis label.
        /// </summary>
        [Parameter]
        public string Format { get; set; }

        /// <summary>
        /// Specifies the label's position from their actual position.
        /// </summary>
        [Parameter]
        public double Offset { get; set; }

        /// <summary>
        /// Sets the position of labels in axis.
        /// </summary>
		[Parameter]
		public Position Position { get; set; } = Position.Auto;
		/// <summary>
		/// This receives the gauge; the change handler awaits its redraw.
		/// </summary>
		[CascadingParameter] internal SfLinearGauge BaseParent { get; set; }

		/// <summary>
		/// Accepts `true` / `false` to toggle the axis label colors based on the range color or the pointer color.
		/// </summary>
		[Parameter]
		public bool UseRangeColor { get; set; } = false;

		/// <summary>
		/// Font customization for axis labels.
		/// </summary>
		internal LinearGaugeAxisLabelFont Font { get; set; } = new LinearGaugeAxisLabelFont();

		/// <summary>
		/// Only one font child is kept; a later font replaces an earlier one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateChildProperties(LinearGaugeAxisLabelFont axisLabelStyle)
		{
			Font = axisLabelStyle;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				Parent = null;
				BaseParent = null;
				ChildContent = null;
				Font = null;
			}
        }

        /// <summary>
        /// The label style registers under the "LabelStyle" key, the one the axis switch matches.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            Parent.UpdateChildProperties("LabelStyle", this);
        }

        private string format { get; set; }

        private double offset { get; set; }

        private Position position { get; set; }

        private bool useRangeColor { get; set; }

        /// <summary>
        /// Format is compared by reference-equal string semantics (value equality for strings); a
        /// change from null to empty counts as a change.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (Format != format || Offset != offset || this.Position != position || UseRangeColor != useRangeColor)
            {
                format = Format;
                offset = Offset;
                position = this.Position;
                useRangeColor = UseRangeColor;
                await BaseParent.PropertyChangeHandler();
            }
        }

        /// <summary>
        /// The label style is cascaded to its content so the nested font can register itself.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<LinearGaugeAxisLabelStyle>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", new RenderFragment(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
