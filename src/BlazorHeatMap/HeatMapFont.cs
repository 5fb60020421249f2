using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap tooltip font.
    /// </summary>
    public class HeatMapFont : OwningComponentBase
    {
        /// <summary>
        /// Optional; when absent, the tooltip settings never receive this font.
        /// </summary>
        [CascadingParameter]
        private HeatMapTooltipSettings tooltipParent { get; set; }

        /// <summary>
        /// Specifies the text color of the tooltip in the heatmap component.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = HeatMapHelper.HeatmapThemeStyle.TooltipTextColor;

        /// <summary>
        /// Specifies the font family of the tooltip in the heatmap component.
        /// </summary>
        [Parameter]
        public string FontFamily { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontFamily;

        /// <summary>
        /// Specifies the font style of the tooltip in the heatmap component.
        /// </summary>
        [Parameter]
        public string FontStyle { get; set; } = "normal";

        /// <summary>
        /// Specifies the font weight of the tooltip in the heatmap component.
        /// </summary>
        [Parameter]
        public string FontWeight { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontWeight;

        /// <summary>
        /// Specifies the font size of the tooltip in the heatmap component.
        /// </summary>
        [Parameter]
        public string Size { get; set; } = HeatMapHelper.HeatmapThemeStyle.TooltipFontSize;

        /// <summary>
        /// Specifies the text alignment of the tooltip in the heatmap component.
        /// </summary>
        [Parameter]
        public Alignment TextAlignment { get; set; } = Alignment.Center;

        /// <summary>
        /// Specifies the text overflow of the tooltip in the heatmap component.
        /// </summary>
        [Parameter]
        public TextOverflow TextOverflow { get; set; } = Syncfusion.Blazor.HeatMap.TextOverflow.Trim;

        /// <summary> 
        /// Method invoked after the component is ready to start, having received its
        /// initial parameters from its parent in the render tree.Override this method
        /// if you will perform an asynchronous operation and want the component to refresh
        /// when that operation is completed.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Registers once at initialization. This class tracks no changes, so later parameter
            // updates are not reported to the chart from here; the tooltip settings read the
            // current values from this instance.
            tooltipParent?.UpdateProperties("TextStyle", this);
        }

        /// <summary>
        /// Dispose the allocated resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the reference to the tooltip settings is dropped; the font values remain on
            // this instance.
            base.Dispose(disposing);
            if (disposing)
            {
                this.tooltipParent = null;
            }
        }
    }
}
