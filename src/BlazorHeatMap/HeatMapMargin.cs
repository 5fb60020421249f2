using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Defines space for across heat map elements, Such as labels, titles, legends.
    /// </summary>
    public class HeatMapMargin : OwningComponentBase
    {
        #region Internal Variables
        /// <summary>
        /// Define the left value of the HeatMap.
        /// </summary>
        private int left;

        /// <summary>
        /// Define the right value of the HeatMap.
        /// </summary>
        private int right;

        /// <summary>
        /// Define the bottom value of the HeatMap.
        /// </summary>
        private int bottom;

        /// <summary>
        /// Define the top value of the HeatMap.
        /// </summary>
        private int top;

        #endregion Internal Variables

        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? parent { get; set; }

        /// <summary>
        /// Specifies the left margin.
        /// </summary>
        [Parameter] public int Left { get; set; } = 10;

        /// <summary>
        /// Specifies the right margin.
        /// </summary>
        [Parameter] public int Right { get; set; } = 10;

        /// <summary>
        /// Specifies the bottom margin.
        /// </summary>
        [Parameter] public int Bottom { get; set; } = 10;

        /// <summary>
        /// Specifies the top margin.
        /// </summary>
        [Parameter] public int Top { get; set; } = 10;

        #endregion Parameters

        #region Events
        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // Registers with the chart under "margin" so the initial values are read directly.
            await base.OnInitializedAsync();
            parent?.UpdateChildProperties("margin", this);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The int fields start at 0 and the defaults are 10, so all four margins are sent on
            // the first pass; a margin explicitly set to 0 is never reported until it changes.
            if (Left != left || Right != right || Bottom != bottom || Top != top)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Left != left)
                {
                    // Values are sent as boxed ints; the chart must read them back as int.
                    propertyChanges.Add("MarginLeft", Left);
                    left = Left;
                }
                if (Right != right)
                {
                    propertyChanges.Add("MarginRight", Right);
                    right = Right;
                }
                if (Bottom != bottom)
                {
                    propertyChanges.Add("MarginBottom", Bottom);
                    bottom = Bottom;
                }
                if (Top != top)
                {
                    propertyChanges.Add("MarginTop", Top);
                    top = Top;
                }
                // Before the chart reports itself rendered nothing is sent, but the fields are
                // still updated, so those values are not resent later.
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
            // Releases the chart reference on explicit disposal only.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null!;
            }
        }
        #endregion Dispose
    }
}
