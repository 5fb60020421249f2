using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap fill color with minimum and maximum cell color for gradient color mapping.
    /// </summary>
    public class HeatMapFillColor : OwningComponentBase
    {
        #region Internal Variables
        /// <summary>
        /// Gets or sets the maximum color value of the HeatMap.
        /// </summary>
        private string? maxColor { get; set; }

        /// <summary>
        /// Gets or sets the minimum color value of the HeatMap.
        /// </summary>
        private string? minColor { get; set; }
        #endregion Internal Variables

        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? baseParent { get; set; }

        /// <summary>
        /// Specifies HeatMap palette settings as a parent.
        /// </summary>
        [CascadingParameter] private HeatMapPaletteSettings? parent { get; set; }

        /// <summary>
        /// Specifies the maximum fill color for the heat map.
        /// </summary>
        [Parameter] public string MaxColor { get; set; } = "#eeeeee";

        /// <summary>
        /// Specifies the minimum fill color for the heat map.
        /// </summary>
        [Parameter] public string MinColor { get; set; } = "#eeeeee";

        #endregion

        #region Events
        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // Registers with the palette settings under "FillColor", while changes are sent to the
            // chart through the separate baseParent.
            await base.OnInitializedAsync();
            parent?.UpdateProperties("FillColor", this);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Both colors default to "#eeeeee" against null fields, so the first pass reports both
            // once.
            if (MaxColor != maxColor || MinColor != minColor)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (MaxColor != maxColor)
                {
                    propertyChanges.Add("FillMaxColor", MaxColor!);
                    maxColor = MaxColor;
                }
                if (MinColor != minColor)
                {
                    propertyChanges.Add("FillMinColor", MinColor!);
                    minColor = MinColor;
                }
                // Uses the chart cascade, not the palette settings, to push changes; it only runs
                // after the chart reports itself rendered.
                if (baseParent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await baseParent.PropertyChange(propertyChanges)!;
                    propertyChanges.Clear();
                }
            }
        }
        #endregion Events

        #region Dispose
        /// <summary>
        /// Dispose the instances
        /// </summary>
        /// <param name="disposing">Specifies disposing state.</param>
        protected override void Dispose(bool disposing)
        {
            // Clears both cascaded references on explicit disposal.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null!;
                baseParent = null!;
            }
        }
        #endregion Dispose
    }
}
