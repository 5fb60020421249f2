using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Heat maps can be rendered with JSON and CSV file data as the data source.
    /// </summary>
    public class HeatMapDataSourceSettings : OwningComponentBase
    {
        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? parent { get; set; }

        /// <summary>
        /// Contains the child tag.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Bubble data mapping is used to configure the rendering of the sized bubbles.
        /// </summary>
        internal HeatMapBubbleDataMapping? SfBubbleDataMapping { get; set; }

        /// <summary>
        /// Defines the adaptor type to bind the JSON or CSV file as the data source for the heat map.
        /// </summary>
        [Parameter]
        public AdaptorType AdaptorType { get; set; } = AdaptorType.None;

        /// <summary>
        /// Maps the cell values from JSON or CSV data source to the heat map.
        /// </summary>
        [Parameter]
        public string ValueMapping { get; set; } = string.Empty;

        /// <summary>
        /// Defines the fetch type API Call method.
        /// </summary>
        [Parameter]
        public bool IsJsonData { get; set; }

        /// <summary>
        /// Specifies the mapping field to retrieve data for the heat map cell x-axis.
        /// </summary>
        [Parameter]
        public string XDataMapping { get; set; } = string.Empty;

        /// <summary>
        /// Specifies the mapping field to retrieve data for the heat map cell y-axis.
        /// </summary>
        [Parameter]
        public string YDataMapping { get; set; } = string.Empty;

        #endregion

        #region Methods
        /// <summary>
        /// Handles the properties changes and update the parent property.
        /// </summary>
        /// <param name="bubbleValue">Specifies bubbleValue</param>
        public void UpdateProperties(HeatMapBubbleDataMapping bubbleValue)
        {
            // Stores the bubble mapping that a nested child passes in, so the chart can read it
            // through this settings object.
            SfBubbleDataMapping = bubbleValue;
        }

        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // Registers with the chart under the key "dataSourceSettings"; the chart finds this
            // object by that exact string.
            await base.OnInitializedAsync();
            parent?.UpdateChildProperties("dataSourceSettings", this);
            // The argument is the value already stored, so this leaves the mapping unchanged; a
            // child that registered earlier keeps its mapping.
            UpdateProperties(SfBubbleDataMapping!);
        }

        /// <summary>
        /// Renders the child content with this component as a cascading value.
        /// </summary>
        /// <param name="builder">Specifies the render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Children such as the bubble mapping receive this instance as a cascading value, and
            // that is how they reach UpdateProperties.
            builder.OpenComponent<CascadingValue<HeatMapDataSourceSettings>>(0);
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
            // Clearing the child content and bubble mapping drops references to nested components
            // once this one is disposed.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null!;
                ChildContent = null!;
                SfBubbleDataMapping = null!;
            }
        }
        #endregion Dispose
    }
}
