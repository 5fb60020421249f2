using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap tooltip border.
    /// </summary>
    public class HeatMapTooltipBorder : OwningComponentBase
    {
        /// <summary>
        /// Optional; when absent, the tooltip settings never receive this border.
        /// </summary>
        [CascadingParameter]
        private HeatMapTooltipSettings tooltipParent { get; set; }

        /// <summary>
        /// Specifies the border color of the HeatMap tooltip.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = string.Empty;

        /// <summary>
        /// Specifies the border width of the HeatMap tooltip.
        /// </summary>
        [Parameter]
        public int Width { get; set; }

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
            // updates are not reported from here.
            tooltipParent?.UpdateProperties("Border", this);
        }

        /// <summary>
        /// Dispose the allocated resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.tooltipParent = null;
            }
        }
    }
}
