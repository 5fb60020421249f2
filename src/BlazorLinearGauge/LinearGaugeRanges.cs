/*
 * Collects the LinearGaugeRange children of one axis and cascades itself to them. Each range
 * registers through UpdateChildProperty, which appends it and returns its position, and leaves
 * through RemoveChildProperty when disposed. On initialization the container passes its Ranges
 * list to the axis under the key Ranges.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// LinearGaugeRanges specifies the child directive for the range axis in the Linear Gauge.
    /// This directive need to defined inside the `SfLinearGauge` as child tag.
    /// </summary>
    public class LinearGaugeRanges : OwningComponentBase
    {
        internal List<LinearGaugeRange> Ranges { get; set; } = new List<LinearGaugeRange>();

        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        [CascadingParameter]
        internal LinearGaugeAxis? Parent { get; set; }

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        /// <summary>
        /// Returns the index the new range now occupies: with two ranges already registered, the
        /// third makes Count 3, and 3 minus 1 gives index 2.
        /// </summary>
        internal int UpdateChildProperty(LinearGaugeRange rangeValue)
        {
            this.Ranges.Add(rangeValue);
            return this.Ranges.Count - 1;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.Parent = null;
                this.BaseParent = null;
                ChildContent = null;
                this.Ranges = null!;
            }
        }

        /// <summary>
        /// The null-conditional call matters because Dispose clears Ranges; a range disposed after
        /// its container then removes nothing instead of throwing.
        /// </summary>
        internal void RemoveChildProperty(LinearGaugeRange rangeValue)
        {
            this.Ranges?.Remove(rangeValue);
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.Parent!.UpdateChildProperties("Ranges", this.Ranges);
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<CascadingValue<LinearGaugeRanges>>(0);
            __builder.AddAttribute(1, "Value", this);
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(3, ChildContent);
            }));
            __builder.CloseComponent();
        }
    }
}
