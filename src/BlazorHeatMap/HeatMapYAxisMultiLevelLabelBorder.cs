using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Defines and represents the border line of the YAxis multi-level label.
    /// </summary>
    public class HeatMapYAxisMultiLevelLabelBorder : OwningComponentBase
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
        /// Specifies the type of the border of the YAxis.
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
            // The label registers itself as the Y border before any parameter comparison runs, so
            // the multi-level label holds this instance even if nothing is pushed.
            await base.OnInitializedAsync();
            heatMapMultiLevelLabel?.UpdateProperty("YAxisMultiLevelLabelBorder", this);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // On the first pass the null colour field always differs from the theme default, so
            // the colour is always reported once; Width is not compared and never produces a
            // change.
            if (Color != color || Type != borderType)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    // Keys are plain strings matched by the chart; the Y keys must stay distinct
                    // from the X keys or one axis would overwrite the other.
                    propertyChanges.Add("YMultiLabelBorderColor", Color!);
                    color = Color;
                }

                if (Type != borderType)
                {
                    propertyChanges.Add("YMultiLabelBorderType", Type);
                    borderType = Type;
                }

                // Changes made before the chart reports itself rendered are stored in the fields
                // but not sent; the chart picks up current values when it renders.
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
            // References are cleared only when disposing explicitly, so the chart and label are
            // not held alive by this child.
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
