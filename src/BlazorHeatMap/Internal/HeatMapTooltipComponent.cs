/*
 * Renders one empty div whose id, class and inline style come straight from the component's three
 * parameters, giving the HeatMap an element to show its tooltip in.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// The element the tooltip of the HeatMap is shown in.
    /// </summary>
    public class HeatMapTooltipComponent : ComponentBase
    {
        [Parameter]
        public string ID { get; set; }

        [Parameter]
        public string Class { get; set; }

        [Parameter]
        public string Style { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Fixed sequence numbers let Blazor's diff match each attribute across renders.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", ID);
            builder.AddAttribute(2, "class", Class);
            builder.AddAttribute(3, "style", Style);
            builder.CloseElement();
        }
    }
}
