/*
 * Collects the LinearGaugePointer children of one axis and cascades itself so they can reach it.
 * Each pointer adds itself through UpdateChildProperty and leaves through RemoveChildProperty. The
 * list is kept in step with the axis's AxisValues.PointerValue list, so position i in both refers
 * to the same pointer. On initialization the container passes its list to the axis under the key
 * Pointers.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// LinearGaugePointers specifies the child directive for the pointer axis in the Linear Gauge.
    /// This directive need to defined inside the `SfLinearGauge` as child tag.
    /// </summary>
    public class LinearGaugePointers : OwningComponentBase
    {
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        [CascadingParameter]
        internal LinearGaugeAxis? Parent { get; set; }

        internal List<LinearGaugePointer> Pointers { get; set; } = new List<LinearGaugePointer>();

        internal void UpdateChildProperty(LinearGaugePointer pointer)
        {
            this.Pointers.Add(pointer);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.Parent = null;
                this.BaseParent = null;
                ChildContent = null;
                this.Pointers = null!;
            }
        }

        internal void RemoveChildProperty(LinearGaugePointer pointer)
        {
            if (pointer != null && this.Pointers != null)
            {
                // The position is read before removal because the pointer's slot in the axis's
                // PointerValue list sits at the same index and must be dropped to keep the two
                // lists aligned; removing the second of three pointers, for example, removes
                // PointerValue[1] and leaves two entries in each list.
                int index = this.Pointers.IndexOf(pointer);
                this.Pointers.Remove(pointer);
                this.Parent!.AxisValues.PointerValue.RemoveAt(index);
                this.BaseParent!.PropertyChangeHandler();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.Parent!.UpdateChildProperties("Pointers", this.Pointers);
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<CascadingValue<LinearGaugePointers>>(0);

            __builder.AddAttribute(1, "Value", this);

            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(3, ChildContent);
            }));

            __builder.CloseComponent();
        }
    }
}
