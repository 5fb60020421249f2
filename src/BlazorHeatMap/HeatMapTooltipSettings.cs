using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Sets and gets the options to customize the tooltip of the HeatMap cells.
    /// </summary>
    public class HeatMapTooltipSettings : OwningComponentBase
    {
        private bool enable = true;

        [CascadingParameter]
        private IHeatMap parent { get; set; }

        /// <summary>
        /// Content for child components.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Enables or disables the tooltip of the cells.
        /// </summary>
        [Parameter]
        public bool Enable { get; set; } = true;

        /// <summary>
        /// The template rendered as the tooltip.
        /// </summary>
        [Parameter]
        public RenderFragment<object> Template { get; set; }

        /// <summary>
        /// The header of the tooltip.
        /// </summary>
        [Parameter]
        public string Header { get; set; }

        /// <summary>
        /// The background color of the tooltip.
        /// </summary>
        [Parameter]
        public string Fill { get; set; }

        /// <summary>
        /// The border of the tooltip.
        /// </summary>
        internal HeatMapTooltipBorder Border { get; set; }

        /// <summary>
        /// The text style of the tooltip.
        /// </summary>
        internal HeatMapFont TextStyle { get; set; } = new HeatMapFont();

        internal void UpdateProperties(string key, object tooltipValue)
        {
            if (key == "TextStyle")
            {
                TextStyle = (HeatMapFont)tooltipValue;
            }
            else if (key == "Border")
            {
                Border = (HeatMapTooltipBorder)tooltipValue;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            enable = Enable;
            parent?.UpdateChildProperties("tooltipSettings", this);
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (Enable != enable)
            {
                enable = Enable;
                if (parent.IsComponentRendered)
                {
                    await parent.PropertyChange(new Dictionary<string, object> { { "TooltipEnable", Enable } });
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null;
                ChildContent = null;
                Template = null;
                Border = null;
                TextStyle = null;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this instance so a nested font and border can register with it.
            builder.OpenComponent<CascadingValue<HeatMapTooltipSettings>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
