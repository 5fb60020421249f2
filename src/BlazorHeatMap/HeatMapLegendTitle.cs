using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents title styling properties of the Heat map legend.
    /// </summary>
    public class HeatMapLegendTitle : OwningComponentBase
    {
        #region Internal Variables
        /// <summary>
        /// Specifies the text of the legend title.
        /// </summary>
        private string? text;

        #endregion Internal Variables

        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? parent { get; set; }

        /// <summary>
        /// Specifies HeatMap legend settings as the parent.
        /// </summary>
        [CascadingParameter] private HeatMapLegendSettings? legendParent { get; set; }

        /// <summary>
        /// Contains the child tag.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Specifies the text shown in the heat map legend as title.
        /// </summary>
        [Parameter]
        public string Text { get; set; } = string.Empty!;

        /// <summary>
        /// Specifies the HeatMapLegendTitle title text style.
        /// </summary>
        internal HeatMapLegendTitleTextStyle HeatMapTextStyle { get; set; } = new HeatMapLegendTitleTextStyle();

        #endregion

        #region Methods

        /// <summary>
        /// Updates the HeatMap legend title text style with the provided legend title style.
        /// </summary>
        /// <param name="titleValue">Specifies the legend title text style value.</param>
        public void UpdateProperties(HeatMapLegendTitleTextStyle titleValue)
        {
            // Stores the title text style that a nested child passes in, so the legend can reach
            // it through this title.
            HeatMapTextStyle = titleValue;
        }

        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // Registers with the legend settings under "Title" before any text is compared.
            await base.OnInitializedAsync();
            legendParent?.UpdateProperties("Title", this);
            // The argument is the value already stored, so this leaves the style unchanged; a
            // child that registered earlier keeps its instance.
            UpdateProperties(HeatMapTextStyle!);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The field starts as null while Text defaults to an empty string, so the first pass
            // always reports "LegendTitle" even for an empty title.
            if (Text != text)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Text != text)
                {
                    propertyChanges.Add("LegendTitle", Text!);
                    text = Text;
                }
                // Updates are only sent after the chart reports itself rendered; earlier changes
                // are stored in the field only.
                if (parent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent.PropertyChange(propertyChanges)!;
                    propertyChanges.Clear();
                }
            }
        }

        /// <summary>
        /// Renders the child content with this component as a cascading value.
        /// </summary>
        /// <param name="builder">Specifies the render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this title so a nested title text style can register through
            // UpdateProperties.
            builder.OpenComponent<CascadingValue<HeatMapLegendTitle>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
        #endregion Methods

        #region Dispose
        /// <summary>
        /// Dispose the instances
        /// </summary>
        /// <param name="disposing">Define the disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Clears references, including the nested style, once this component is disposed.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null!;
                legendParent = null!;
                ChildContent = null!;
                HeatMapTextStyle = null!;
            }
        }
        #endregion Dispose
    }
}
