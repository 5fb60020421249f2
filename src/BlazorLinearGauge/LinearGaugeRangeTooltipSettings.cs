using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// LinearGaugeRangeTooltipSettings specifies the child directive for the range tooltip in the Linear Gauge. This directive need to defined inside the `LinearGaugeTooltipSettings` as child tag.
    /// </summary>
    public class LinearGaugeRangeTooltipSettings : OwningComponentBase
    {
        /// <summary>
        /// Snapshots of the last applied parameters. Template properties are not compared, so
        /// changing a template alone does not request a refresh.
        /// </summary>
        private bool enableAnimation;

        private string? fill;

        private string? format;

        private bool showAtMousePosition;

        private TooltipPosition position;

        /// <summary>
        /// Specifies the content within LinearGaugeRangeTooltipSettings component.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// The default border width is NaN rather than 0, so that "no border tag given" can be told
        /// apart from an explicit zero width.
        /// </summary>
        internal LinearGaugeRangeTooltipBorder Border { get; set; } = new LinearGaugeRangeTooltipBorder { Width = double.NaN };

        internal LinearGaugeRangeTooltipTextStyle TextStyle { get; set; } = new LinearGaugeRangeTooltipTextStyle();

        /// <summary>
        /// Specifies to enable or disable the animation of the tooltip.
        /// </summary>
        [Parameter]
        public bool EnableAnimation { get; set; } = true;

        /// <summary>
        /// Specifies the fill color for the tooltip in the linear gauge.
        /// </summary>
        [Parameter]
        public string? Fill { get; set; }

        /// <summary>
        /// Specifies the text format of the tooltip.
        /// </summary>
        [Parameter]
        public string? Format { get; set; }

        /// <summary>
        /// Specifies the tooltip template.
        /// </summary>
        [Parameter]
        public RenderFragment? TooltipTemplate { get; set; }

        /// <summary>
        /// A boolean value indicating the tooltip to be shown at mouse position.
        /// </summary>
        [Parameter]
        public bool ShowAtMousePosition { get; set; }

        /// <summary>
        /// Specifies the template for label.
        /// </summary>
        [Parameter]
        public RenderFragment? Template { get; set; }

        [CascadingParameter]
        internal LinearGaugeTooltipSettings? Parent { get; set; }

        /// <summary>
        /// Specifies the position of the tooltip.
        /// </summary>
        [Parameter]
        public TooltipPosition Position { get; set; } = TooltipPosition.End;

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        /// <summary>
        /// Child tags register here by key. Keys that are not listed are ignored. A value of the
        /// wrong type makes the cast throw.
        /// </summary>
        internal void UpdateChildProperties(string key, object keyValue)
        {
            switch (key)
            {
                case "Border":
                    this.Border = (LinearGaugeRangeTooltipBorder)keyValue;
                    break;
                case "TextStyle":
                    this.TextStyle = (LinearGaugeRangeTooltipTextStyle)keyValue;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.Parent = null;
                this.BaseParent = null;
                ChildContent = null;
                this.Border = null;
                this.TextStyle = null;
                this.Template = null;
                this.TooltipTemplate = null;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Throws if the tag is not nested inside LinearGaugeTooltipSettings.
            this.Parent!.UpdateChildProperties("RangeSettings", this);
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (this.EnableAnimation != this.enableAnimation ||
                this.Fill != this.fill ||
                this.Format != this.format ||
                this.ShowAtMousePosition != this.showAtMousePosition ||
                this.Position != this.position)
            {
                this.enableAnimation = this.EnableAnimation;
                this.fill = this.Fill;
                this.format = this.Format;
                this.showAtMousePosition = this.ShowAtMousePosition;
                this.position = this.Position;
                await this.BaseParent!.PropertyChangeHandler();
            }
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<CascadingValue<LinearGaugeRangeTooltipSettings>>(0);

            __builder.AddAttribute(1, "Value", this);

            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(3, ChildContent);
            }));

            __builder.CloseComponent();
        }
    }
}
