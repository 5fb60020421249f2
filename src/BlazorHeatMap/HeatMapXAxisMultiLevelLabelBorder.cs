using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Defines and represents the border line of the XAxis multi-level label.
    /// </summary>
    public class HeatMapXAxisMultiLevelLabelBorder : OwningComponentBase
    {
        #region Internal Variables
        /// <summary>
        /// Specifies the value of color.
        /// </summary>
        private string? color;

        /// <summary>
        /// Specifies the default borderType.
        /// </summary>
        private BorderType borderType;

        #endregion Internal Variables

        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? parent { get; set; }

        /// <summary>
        /// Specifies HeatMap multi level label as the parent.
        /// </summary>
        [CascadingParameter] private HeatMapMultiLevelLabel? heatMapMultiLevelLabel { get; set; }

        /// <summary>
        /// Specifies the type of the border of the XAxis.
        /// </summary>
        [Parameter]
        public BorderType Type { get; set; }

        /// <summary>
        /// Specifies the border color for the master label.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = HeatMapHelper.HeatmapThemeStyle.AxisLabel!;

        /// <summary>
        /// Specifies the width of the border.
        /// </summary>
        [Parameter]
        public int Width { get; set; }

        #endregion Parameters

        #region Events
        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // The label registers itself as the border before any parameter comparison runs, so
            // the multi-level label holds this instance even if nothing is ever pushed to the
            // chart.
            await base.OnInitializedAsync();
            heatMapMultiLevelLabel?.UpdateProperty("XAxisMultiLevelLabelBorder", this);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The backing fields start as null and the default enum value, so the first pass
            // always differs from the theme colour default and reports it; a later pass sends only
            // values that really changed.
            if (Color != color || Type != borderType)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    // Change keys are plain strings the chart matches on, so renaming one silently
                    // stops that property from redrawing.
                    propertyChanges.Add("XMultiLabelBorderColor", Color!);
                    // The backing field is updated even when the chart is not rendered yet, so a
                    // change made before the first render is never resent later.
                    color = Color;
                }

                if (Type != borderType)
                {
                    propertyChanges.Add("XMultiLabelBorderType", Type);
                    borderType = Type;
                }

                // Before the chart reports itself rendered, changes are only recorded here; the
                // parent is expected to read this component's current values directly at render
                // time.
                if (parent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent?.PropertyChange(propertyChanges)!;
                    propertyChanges.Clear();
                }
            }
        }
        #endregion Events

        #region Dispose
        /// <summary>
        /// Dispose the instances
        /// </summary>
        /// <param name="disposing">Dispose Function</param>
        protected override void Dispose(bool disposing)
        {
            // References are dropped only on explicit disposal, so the chart and label are not
            // kept reachable through this child.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null!;
                heatMapMultiLevelLabel = null;
            }
        }
        #endregion Dispose
    }
}
