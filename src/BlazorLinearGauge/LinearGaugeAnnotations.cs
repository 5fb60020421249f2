using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// LinearGaugeAnnotations specifies the child directive for the annotations of the Linear Gauge.
    /// This directive need to defined inside the `SfLinearGauge` as child tag.
    /// </summary>
    public class LinearGaugeAnnotations : OwningComponentBase
    {
        /// <summary>
        /// Annotations in declaration order, handed to the gauge as a live reference. The index in
        /// this list is the index SetAnnotationValue takes.
        /// </summary>
        internal List<LinearGaugeAnnotation> Annotations { get; set; } = new List<LinearGaugeAnnotation>();

        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        internal void UpdateChildProperty(LinearGaugeAnnotation annotation)
        {
            this.Annotations.Add(annotation);
        }

        internal void RemoveChildProperty(LinearGaugeAnnotation annotation)
        {
            this.Annotations?.Remove(annotation);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.BaseParent = null;
                ChildContent = null;
                this.Annotations = null!;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.BaseParent!.UpdateChildProperties("Annotations", this.Annotations);
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<CascadingValue<LinearGaugeAnnotations>>(0);
            __builder.AddAttribute(1, "Value", this);
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(3, ChildContent);
            }));
            __builder.CloseComponent();
        }
    }
}
