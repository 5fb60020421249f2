using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Holds the event callbacks of the HeatMap.
    /// </summary>
    public class HeatMapEvents : ComponentBase
    {
        [CascadingParameter]
        private IHeatMap parent { get; set; }

        /// <summary>
        /// Triggers when a cell is clicked.
        /// </summary>
        [Parameter]
        public EventCallback<CellClickEventArgs> CellClicked { get; set; }

        /// <summary>
        /// Triggers when a cell is double-clicked.
        /// </summary>
        [Parameter]
        public EventCallback<CellDoubleClickEventArgs> CellDoubleClicked { get; set; }

        /// <summary>
        /// Triggers before each cell is drawn.
        /// </summary>
        [Parameter]
        public EventCallback<HeatMapCellRenderEventArgs> CellRendering { get; set; }

        /// <summary>
        /// Triggers when cells are selected.
        /// </summary>
        [Parameter]
        public EventCallback<SelectedEventArgs> CellSelected { get; set; }

        /// <summary>
        /// Triggers when the HeatMap is destroyed.
        /// </summary>
        [Parameter]
        public EventCallback<object> Destroyed { get; set; }

        /// <summary>
        /// Triggers before each legend label is drawn.
        /// </summary>
        [Parameter]
        public EventCallback<LegendRenderEventArgs> LegendRendering { get; set; }

        /// <summary>
        /// Triggers before the tooltip of a cell is shown.
        /// </summary>
        [Parameter]
        public EventCallback<TooltipEventArgs> TooltipRendering { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            parent?.UpdateChildProperties("event", this);
        }
    }
}
