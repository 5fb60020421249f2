using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Specifies the settings of the multiple labels that are connected under special circumstances.
    /// </summary>
    public class HeatMapMultiLevelLabels : OwningComponentBase
    {
        #region Internal Propertys

        /// <summary>
        /// The enclosing axis, resolved by the common base type so the collection works under
        /// either axis.
        /// </summary>
        [CascadingParameter]
        private HeatMapCommonAxis? parent { get; set; }

        /// <summary>
        /// Handed by reference to the axis at initialization, so labels added later still reach it
        /// without being registered again.
        /// </summary>
        internal List<HeatMapMultiLevelLabel> MultiLevelLabels { get; set; } = new List<HeatMapMultiLevelLabel>();

        #endregion

        #region Properties
        /// <summary>
        /// Content for child components.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        #endregion

        #region Internal Methods

        internal void UpdateProperty(HeatMapMultiLevelLabel labelValue)
        {
            MultiLevelLabels.Add(labelValue);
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
            // Registers the list under the "multiLevelLabels" key before any nested label
            // initializes, which works only because the same list instance is filled afterwards.
            parent?.UpdateProperties("multiLevelLabels", MultiLevelLabels);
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
                ChildContent = null;
                // Cleared on dispose; a label that tries to register after this would fail on the
                // null list.
                MultiLevelLabels = null;
            }
        }

        /// <summary>
        /// Renders the child content within a cascading value of this label collection.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<HeatMapMultiLevelLabels>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }

        #endregion
    }
}
