using Microsoft.AspNetCore.Components;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// LinearGaugeRange specifies the child directive for the bar axis in the Linear Gauge.
    /// This directive needs to be defined inside the `LinearGaugeRanges` as child tag.
    /// </summary>
    public class LinearGaugeRange : OwningComponentBase
    {
        /// <summary>
        /// Snapshots of the last applied parameters. OnParametersSetAsync compares against them and
        /// requests a refresh only when something differs.
        /// </summary>
        private string? color;

        private double end;

        private double endWidth;

        private string? offset;

        private Position position;

        private double start;

        private double startWidth;

        /// <summary>
        /// Specifies the content within LinearGaugeRange component.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Specifies the fill color for the bar in the linear gauge.
        /// </summary>
        [Parameter]
        public string? Color { get; set; }

        /// <summary>
        /// Specifies the end value for the range element.
        /// </summary>
        [Parameter]
        public double End { get; set; }

        /// <summary>
        /// Specifies the start value for the range element.
        /// </summary>
        [Parameter]
        public double Start { get; set; }

        /// <summary>
        /// A default border is used until a nested LinearGaugeRangeBorder tag registers itself
        /// through UpdateChildProperties.
        /// </summary>
        internal LinearGaugeRangeBorder Border { get; set; } = new LinearGaugeRangeBorder();

        internal RadialGradient? RadialGradient { get; set; }

        internal LinearGradient? LinearGradient { get; set; }

        /// <summary>
        /// Specifies the width to a particular 'range' in the linear gauge.
        /// </summary>
        [Parameter]
        public double EndWidth { get; set; } = 10;

        /// <summary>
        /// Specifies the position offset for the bar in the linear gauge.
        /// </summary>
        [Parameter]
        public string Offset { get; set; } = "0";

        /// <summary>
        /// Specifies the position of the bar in the linear gauge.
        /// </summary>
        [Parameter]
        public Position Position { get; set; } = Position.Outside;

        /// <summary>
        /// Specifies the start width of the range in the linear gauge.
        /// </summary>
        [Parameter]
        public double StartWidth { get; set; } = 10;

        /// <summary>
        /// Position in the parent's Ranges list at registration time. It is not renumbered when an
        /// earlier range is removed, so it can go stale.
        /// </summary>
        internal int Index { get; set; }

        [CascadingParameter]
        internal LinearGaugeRanges? Parent { get; set; }

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        /// <summary>
        /// Stores a value pushed by a nested child tag, keyed by name. Keys that are not listed are
        /// ignored. A value of the wrong type makes the cast throw.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateChildProperties(string key, object rangeValue)
        {
            switch (key)
            {
                case "Border":
                    this.Border = (LinearGaugeRangeBorder)rangeValue;
                    break;
                case "LinearGradient":
                    this.LinearGradient = (LinearGradient)rangeValue;
                    break;
                case "RadialGradient":
                    this.RadialGradient = (RadialGradient)rangeValue;
                    break;
            }
        }

        /// <summary>
        /// Unregisters from the parent before Parent is cleared, because the removal call needs the
        /// reference.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.Parent?.RemoveChildProperty(this);
                this.Parent = null;
                this.BaseParent = null;
                ChildContent = null;
                this.Border = null;
                this.LinearGradient = null;
                this.RadialGradient = null;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Throws if the range is not nested inside a LinearGaugeRanges tag.
            this.Index = this.Parent!.UpdateChildProperty(this);
        }

        /// <summary>
        /// The first call always refreshes, because the snapshots start at their defaults, which
        /// differ from, for example, the EndWidth default of 10.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (this.Color != this.color ||
                this.End != this.end ||
                this.EndWidth != this.endWidth ||
                this.Offset != this.offset ||
                this.Position != this.position ||
                this.Start != this.start ||
                this.StartWidth != this.startWidth)
            {
                this.color = this.Color;
                this.end = this.End;
                this.endWidth = this.EndWidth;
                this.offset = this.Offset;
                this.position = this.Position;
                this.start = this.Start;
                this.startWidth = this.StartWidth;
                await this.BaseParent!.PropertyChangeHandler();
            }
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<CascadingValue<LinearGaugeRange>>(0);

            __builder.AddAttribute(1, "Value", this);

            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(3, ChildContent);
            }));

            __builder.CloseComponent();
        }
    }
}
