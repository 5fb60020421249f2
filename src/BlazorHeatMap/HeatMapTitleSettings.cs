using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap Title.
    /// </summary>
    public class HeatMapTitleSettings : OwningComponentBase
    {
        /// <summary>
        /// Last reported title. It starts as null, so on the first pass the default empty Text
        /// counts as a change.
        /// </summary>
        private string text;

        [CascadingParameter]
        private IHeatMap parent { get; set; }

        /// <summary>
        /// Specifies the child contents.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Default style used when no nested title text style component is present. A registering
        /// component replaces it.
        /// </summary>
        internal HeatMapTitleTextStyle HeatMapTextStyle { get; set; } = new HeatMapTitleTextStyle();

        /// <summary>
        /// Specifies the Titile text of the heatmap component.
        /// </summary>
        [Parameter]
        public string Text { get; set; } = string.Empty;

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
            // Optional registration; without a cascaded chart, this call is skipped.
            parent?.UpdateChildProperties("titleSettings", this);
        }

        /// <summary>
        /// Called by a nested title text style component as it initializes. The last component to
        /// register wins.
        /// </summary>
        internal void UpdateProperties(HeatMapTitleTextStyle titleValue)
        {
            HeatMapTextStyle = titleValue;
        }

        /// <summary>
        /// Method invoked when the component has received parameters from its parent in
        /// the render tree, and the incoming values have been assigned to properties.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The inner check repeats this condition, so the change set holds at most the one
            // title entry.
            if (Text != text)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Text != text)
                {
                    propertyChanges.Add("TitleText", Text);
                    text = Text;
                }

                // The title is sent only after the chart has rendered. An earlier change is
                // recorded in the tracked field but not sent.
                if (parent.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent.PropertyChange(propertyChanges);
                    propertyChanges.Clear();
                }
            }
        }

        /// <summary>
        /// Dispose the allocated resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.parent = null;
                this.ChildContent = null;
                this.HeatMapTextStyle = null;
            }
        }

        /// <summary>
        /// Renders the child contents with this component as cascading value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this instance so a nested title text style can register with it.
            builder.OpenComponent<CascadingValue<HeatMapTitleSettings>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
