namespace Syncfusion.Blazor.LinearGauge
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using System.ComponentModel;

    /// <summary>
    /// Represents the tooltip for linear gauge.
    /// </summary>
    /// <seealso cref="LinearGaugeRangeTooltipSettings" />
    public class LinearGaugeTooltipSettings : OwningComponentBase
    {
        /// <summary>
        /// Gets or sets the ChildContent property
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Gets or sets the TooltipTemplate property
        /// </summary>
        [Parameter]
        public RenderFragment TooltipTemplate { get; set; }

       /// <summary>
       /// Each private field holds the value last applied, so OnParametersSetAsync can tell a real
       /// change from a plain re-render and ask the gauge to redraw only then.
       /// </summary>
       private bool enable;

        /// <summary>
        /// If set to `true`, gauge tooltip will be visible.
        /// </summary>
        [Parameter]
        public bool Enable { get; set; }

        /// <summary>
        /// Starts false while the parameter defaults to true, so the first parameter pass always
        /// sees a difference and redraws once.
        /// </summary>
        private bool enableAnimation;

        /// <summary>
        /// If set to `true`, gauge tooltip will be visible with animation.
        /// </summary>
        [Parameter]
        public bool EnableAnimation { get; set; } = true;

        private string fill;

        /// <summary>
        /// Configures the fill color for the gauge tooltip.
        /// </summary>
        [Parameter]
        public string Fill { get; set; }

        private string format;

        /// <summary>
        /// Format the gauge tooltip value.
        /// </summary>
        [Parameter]
        public string Format { get; set; }

        /// <summary>
        /// Starts at the enum's default while the parameter defaults to End, so unless these match,
        /// the first pass counts as a change.
        /// </summary>
        private TooltipPosition position;

        /// <summary>
        /// Position of the gauge tooltip.
        /// By default, the tooltip will be placed based on the tick position.
        /// </summary>
        [Parameter]
        public TooltipPosition Position { get; set; } = TooltipPosition.End;

        private bool showAtMousePosition;

        /// <summary>
        /// If set to `true`, gauge tooltip will be visible at mouse position.
        /// </summary>
        [Parameter]
        public bool ShowAtMousePosition { get; set; }

        private string template;

        /// <summary>
        /// Template for gauge tooltip.
        /// Render the gauge tooltip into user defined template.
        /// </summary>
        [Parameter]
        public string Template { get; set; }

        /// <summary>
        /// A copy of the entries, compared item by item, so a new array with the same entries
        /// (as markup builds on every render) does not count as a change.
        /// </summary>
        private string[] type;

        /// <summary>
        /// Used to show the tooltip either in pointer, range or both.
        /// <para>If the "Type" contains "Pointer", then the tooltip will be visible at the pointer.</para>
        /// <para>If the "Type" contains "Range", then the tooltip will be visible at the range.</para>
        /// <para>If the "Type" contains "Range and Pointer", then the tooltip will be visible at both the pointer and the range.</para>
        /// </summary>
        [Parameter]
        public string[] Type { get; set; } = new string[] { "Pointer" };

        /// <summary>
        /// Width starts as NaN rather than zero, which tells apart a width never set from a width
        /// set to zero.
        /// </summary>
        internal LinearGaugeTooltipBorder Border { get; set; } = new LinearGaugeTooltipBorder()
        {
            Width = double.NaN,
        };

        internal LinearGaugeRangeTooltipSettings RangeSettings { get; set; } = new LinearGaugeRangeTooltipSettings();

        internal LinearGaugeTooltipTextStyle TextStyle { get; set; } = new LinearGaugeTooltipTextStyle();

        [CascadingParameter]
        internal SfLinearGauge BaseParent { get; set; }

        /// <summary>
        /// Internal usage. Ignore it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateChildProperties(string key, object tooltipValue)
        {
            // Unknown keys are ignored. Each value is cast to the type that matches its key, so a
            // value of the wrong type throws InvalidCastException.
            switch (key)
            {
                case "Border":
                    Border = (LinearGaugeTooltipBorder)tooltipValue;
                    break;
                case "RangeSettings":
                    RangeSettings = (LinearGaugeRangeTooltipSettings)tooltipValue;
                    break;
                case "TextStyle":
                    TextStyle = (LinearGaugeTooltipTextStyle)tooltipValue;
                    break;
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Cleared references let the parent, child content and nested settings be collected
            // even if this component stays referenced.
            base.Dispose(disposing);
            if (disposing)
            {
                this.BaseParent = null;
                this.ChildContent = null;
                this.TooltipTemplate = null;
                this.Border = null;
                this.RangeSettings = null;
                this.TextStyle = null;
            }
        }

        ///<inheritdoc/>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Registers with the gauge first, so nested components that cascade up to this
            // instance find it already known to the parent.
            this.BaseParent.UpdateChildProperties("TooltipSettings", this);
            // Re-applies the defaults created above. A nested Border or TextStyle component
            // replaces them later by calling the same method.
            UpdateChildProperties("Border", Border);
            UpdateChildProperties("TextStyle", TextStyle);
        }

        ///<inheritdoc/>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Any one difference copies every value and triggers a single redraw.
            if (Enable != enable || EnableAnimation != enableAnimation || Format != format || Fill != fill || Position != position || ShowAtMousePosition != showAtMousePosition || Template != template || (Type == null || type == null ? Type != type : !Type.SequenceEqual(type)))
            {
                this.enable = this.Enable;
                this.enableAnimation = this.EnableAnimation;
                this.fill = this.Fill;
                this.format = this.Format;
                this.position = this.Position;
                this.showAtMousePosition = this.ShowAtMousePosition;
                this.template = this.Template;
                this.type = this.Type?.ToArray();
                // Redraw is awaited after the copies, so a second parameter pass made during the
                // redraw compares against the new values.
                await this.BaseParent.PropertyChangeHandler();
            }
        }

        ///<inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this instance so nested Border, TextStyle and range settings can register
            // through UpdateChildProperties.
            builder.OpenComponent<CascadingValue<LinearGaugeTooltipSettings>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
