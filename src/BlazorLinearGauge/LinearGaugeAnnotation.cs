using Microsoft.AspNetCore.Components;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// Configures an annotation: a text or template placed over the gauge at a value of an axis.
    /// This directive needs to be defined inside the `LinearGaugeAnnotations` as child tag.
    /// </summary>
    public class LinearGaugeAnnotation : OwningComponentBase
    {
        /// <summary>
        /// Snapshots of the last applied parameters. A refresh is requested only when one differs.
        /// </summary>
        private string? content;

        private double axisValue;

        /// <summary>
        /// The values shown before the markup's parameters were set; SetAnnotationValue may have written them.
        /// </summary>
        private string? shownContent;

        private double shownAxisValue;

        /// <summary>
        /// Specifies the content within LinearGaugeAnnotation component, such as its font tag.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Specifies the text of the annotation.
        /// </summary>
        [Parameter]
        public string Content { get; set; }

        /// <summary>
        /// Specifies a template drawn instead of the text.
        /// </summary>
        [Parameter]
        public RenderFragment? ContentTemplate { get; set; }

        /// <summary>
        /// Specifies the axis value the annotation is placed at.
        /// </summary>
        [Parameter]
        public double AxisValue { get; set; }

        [CascadingParameter]
        internal LinearGaugeAnnotations? Parent { get; set; }

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        /// <summary>
        /// A default font is used until a nested LinearGaugeAnnotationFont tag registers itself.
        /// </summary>
        internal LinearGaugeAnnotationFont Font { get; set; } = new LinearGaugeAnnotationFont();

        /// <summary>
        /// Stores a value pushed by a nested child tag; only the "Font" key is handled.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateChildProperties(string key, object annotationValue)
        {
            if (key == "Font")
            {
                this.Font = (LinearGaugeAnnotationFont)annotationValue;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.Parent?.RemoveChildProperty(this);
                this.Parent = null;
                this.BaseParent = null;
                ChildContent = null;
                ContentTemplate = null;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Throws if the annotation is not nested inside a LinearGaugeAnnotations tag.
            this.Parent!.UpdateChildProperty(this);
        }

        public override Task SetParametersAsync(ParameterView parameters)
        {
            this.shownContent = this.Content;
            this.shownAxisValue = this.AxisValue;
            return base.SetParametersAsync(parameters);
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (this.Content != this.content || this.AxisValue != this.axisValue)
            {
                this.content = this.Content;
                this.axisValue = this.AxisValue;
                await this.BaseParent!.PropertyChangeHandler();
            }
            else
            {
                // Unchanged markup keeps what SetAnnotationValue set.
                this.Content = this.shownContent;
                this.AxisValue = this.shownAxisValue;
            }
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<CascadingValue<LinearGaugeAnnotation>>(0);
            __builder.AddAttribute(1, "Value", this);
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(3, ChildContent);
            }));
            __builder.CloseComponent();
        }
    }
}
