using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// LinearGaugeAxes specifies the child directive for the axes of the Linear Gauge.
    /// This directive need to defined inside the `SfLinearGauge` as child tag.
    /// </summary>
    public class LinearGaugeAxes : OwningComponentBase
    {
        /// <summary>
        /// Axes in declaration order. The list is handed to the gauge as a live reference, so the
        /// gauge's axis indexes are the positions here.
        /// </summary>
        internal List<LinearGaugeAxis> Axes { get; set; } = new List<LinearGaugeAxis>();

        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        internal void UpdateChildProperty(LinearGaugeAxis axis)
        {
            this.Axes.Add(axis);
        }

        /// <summary>
        /// Null-conditional, because this component may already have been disposed and its list
        /// cleared when a child axis disposes.
        /// </summary>
        internal void RemoveChildProperty(LinearGaugeAxis axis)
        {
            this.Axes?.Remove(axis);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.BaseParent = null;
                ChildContent = null;
                this.Axes = null!;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // The gauge has no other way to learn its axes: it lays out whatever this list holds.
            this.BaseParent!.UpdateChildProperties("Axes", this.Axes);
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<CascadingValue<LinearGaugeAxes>>(0);
            __builder.AddAttribute(1, "Value", this);
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(3, ChildContent);
            }));
            __builder.CloseComponent();
        }
    }
}
