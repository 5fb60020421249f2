using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;
using System.Collections.Generic;
using Syncfusion.Blazor.Internal;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// The labels appears along the Y axis of the heat map.
    /// </summary>
    public class HeatMapYAxis : HeatMapCommonAxis
    {

        #region Properties
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        /// <summary>
        /// Content for child components.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Customize the display text style property for an axis.
        /// </summary>
        internal HeatMapYAxisTextStyle HeatMapTextStyle { get; set; } = new HeatMapYAxisTextStyle();

        /// <summary>
        /// Heat map Y-axis title
        /// </summary>
        internal HeatMapYAxisTitle HeatMapTitle { get; set; } = new HeatMapYAxisTitle();

        #endregion



        #region Protected Methods

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Registers this axis with the chart under the "yAxis" key.
            this.parent?.UpdateChildProperties("yAxis", this);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            await this.UpdateAxisProperties(this.parent, "Y");
        }

        /// <summary>
        /// Keys other than "TextStyle" and "Title" are ignored; a value of the wrong type for its
        /// key throws InvalidCastException from the cast.
        /// </summary>
        internal void UpdateProperties(string key, object titleValue)
        {
            if (key == "TextStyle")
            {
                HeatMapTextStyle = (HeatMapYAxisTextStyle)titleValue;
            }
            else if (key == "Title")
            {
                HeatMapTitle = (HeatMapYAxisTitle)titleValue;
            }
        }

        /// <summary>
        /// Dispose the component instance.
        /// </summary>
        /// <param name="disposing">Mention dispose value.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null;
                Labels = null;
                SfHeatMapBorder = null;
                SfMultiLevelLabels = null;
                HeatMapTitle = null;
                HeatMapTextStyle = null;
                ChildContent = null;
            }
        }

        /// <summary>
        /// Renders the child content within a cascading value of this axis.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this axis so nested title, text style and multi-level label components can
            // register with it.
            builder.OpenComponent<CascadingValue<HeatMapYAxis>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }

        #endregion
    }
}
