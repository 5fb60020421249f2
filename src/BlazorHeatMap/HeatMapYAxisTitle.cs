using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Title for y-axis. For every axis, allow to specify the axis labels title.
    /// </summary>
    public class HeatMapYAxisTitle : OwningComponentBase
    {
        #region Properties

        /// <summary>
        /// The chart root and the enclosing y-axis, both resolved by type from cascading values.
        /// </summary>
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        [CascadingParameter]
        private HeatMapYAxis? axisParent { get; set; }

        /// <summary>
        /// Content for child components.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// The text to be displayed for the axis title.
        /// </summary>
        [Parameter]
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Last title text forwarded to the chart; starts empty, so an empty Text is not reported
        /// as a change on the first pass.
        /// </summary>
        private string text = string.Empty;

        internal HeatMapYAxisTitleTextStyle HeatMapTextStyle { get; set; } = new HeatMapYAxisTitleTextStyle();

        #endregion

        #region Public Methods

        /// <summary>
        /// To update the properties for Y title.
        /// </summary>
        /// <param name="titleValue">To hold the title text style property.</param>
        public void UpdateProperties(HeatMapYAxisTitleTextStyle titleValue)
        {
            HeatMapTextStyle = titleValue;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Registers this title with the y-axis under the "Title" key.
            axisParent?.UpdateProperties("Title", this);
            // Re-assigns the current text style to itself; a nested text style component replaces
            // it through UpdateProperties when it initializes.
            UpdateProperties(HeatMapTextStyle);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The inner check repeats this one, so the dictionary holds at most the single
            // "YAxisTitle" entry.
            if (Text != text)
            {
                Dictionary<string, object?> propertyChanges = new Dictionary<string, object?>();
                if (Text != text)
                {
                    propertyChanges.Add("YAxisTitle", Text.ToString());
                    text = Text;
                }
                if (parent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent.PropertyChange(propertyChanges);
                    propertyChanges.Clear();
                }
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
                axisParent = null;
                ChildContent = null;
                HeatMapTextStyle = null;
            }
        }

        /// <summary>
        /// Renders the child content within a cascading value of this title.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this title so a nested HeatMapYAxisTitleTextStyle can register with it.
            builder.OpenComponent<CascadingValue<HeatMapYAxisTitle>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }

        #endregion
    }
}
