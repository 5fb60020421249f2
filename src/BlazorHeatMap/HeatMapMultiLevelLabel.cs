/*
 * Holds the settings for one multi-level label. When it initializes, it adds itself to the
 * enclosing HeatMapMultiLevelLabels collection. It cascades itself to its child content so that
 * category, text style and border children can register back through UpdateProperty. Alignment and
 * Overflow are compared with private copies, and any that changed are sent to the heat map
 * together in one PropertyChange call, but only after the heat map reports that it has rendered.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Specifies the settings of the multiple labels that are connected under special circumstances.
    /// </summary>
    public class HeatMapMultiLevelLabel : OwningComponentBase
    {
        #region Properties
        /// <summary>
        /// Comes from an enclosing IHeatMap cascading value and is used only to send property
        /// changes.
        /// </summary>
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        /// <summary>
        /// The collection this label adds itself to during initialization; when no such ancestor
        /// cascades one, the registration is skipped.
        /// </summary>
        [CascadingParameter]
        private HeatMapMultiLevelLabels? heatMapMultiLevelLabelsParent { get; set; }

        /// <summary>
        /// Content for child components.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Specifies the alignment for the label text.
        /// </summary>     
        [Parameter]
        public Alignment Alignment { get; set; } = Alignment.Center;

        /// <summary>
        /// Specifies the mode to truncate the text while they are more than maximum length.
        /// </summary>    
        [Parameter]
        public TextOverflow Overflow { get; set; } = TextOverflow.Wrap;

        #endregion

        #region Internal Propertys

        /// <summary>
        /// Each category child appends itself once during its own initialization, so the list
        /// follows the order in which the children were initialized.
        /// </summary>
        internal List<HeatMapAxisMultiLevelCategories> SfCategories { get; set; } = new List<HeatMapAxisMultiLevelCategories>();

        /// <summary>
        /// Starts as a default instance so a style is available even when no text style child is
        /// declared; a declared child replaces it.
        /// </summary>
        internal HeatMapAxisMultiLevelLabelsTextStyle HeatMapTextStyle { get; set; } = new HeatMapAxisMultiLevelLabelsTextStyle();

        internal HeatMapXAxisMultiLevelLabelBorder XAxisMultiLevelLabelBorder { get; set; } = new HeatMapXAxisMultiLevelLabelBorder();

        internal HeatMapYAxisMultiLevelLabelBorder YAxisMultiLevelLabelBorder { get; set; } = new HeatMapYAxisMultiLevelLabelBorder();

        #endregion

        #region Fields

        /// <summary>
        /// Holds the last value seen. It starts at the enum's zero value, so the first parameter
        /// pass records a change whenever Alignment differs from that.
        /// </summary>
        private Alignment alignment;

        private TextOverflow overflow;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            heatMapMultiLevelLabelsParent?.UpdateProperty(this);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The key chooses the member to set. "Categories" appends to the list, while the other
        /// keys replace the current instance, so a second text style or border child overwrites the
        /// first. An unknown key is ignored, and a value whose type does not match its key makes
        /// the cast throw.
        /// </summary>
        internal void UpdateProperty(string key, object labelValue)
        {
            if (key == "Categories")
            {
                SfCategories.Add((HeatMapAxisMultiLevelCategories)labelValue);
            }
            else if (key == "TextStyle")
            {
                HeatMapTextStyle = (HeatMapAxisMultiLevelLabelsTextStyle)labelValue;
            }
            else if (key == "XAxisMultiLevelLabelBorder")
            {
                XAxisMultiLevelLabelBorder = (HeatMapXAxisMultiLevelLabelBorder)labelValue;
            }
            else if (key == "YAxisMultiLevelLabelBorder")
            {
                YAxisMultiLevelLabelBorder = (HeatMapYAxisMultiLevelLabelBorder)labelValue;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // For example, if Alignment changes while Overflow stays the same, the dictionary ends
            // up with the single entry "MultiLevelAlignment".
            if (Alignment != alignment
            || Overflow != overflow)
            {
                Dictionary<string, object?> propertyChanges = new Dictionary<string, object?>();
                if (Alignment != alignment)
                {
                    propertyChanges.Add("MultiLevelAlignment", Alignment);
                    alignment = Alignment;
                }
                if (Overflow != overflow)
                {
                    propertyChanges.Add("MultiLevelOverflow", Overflow);
                    overflow = Overflow;
                }
                // Before the heat map has rendered, the private copies are still updated but
                // nothing is sent, so those values are not reported as changes on a later pass.
                if (parent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent?.PropertyChange(propertyChanges);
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
                ChildContent = null;
                SfCategories = null;
                HeatMapTextStyle = null;
                XAxisMultiLevelLabelBorder = null;
                YAxisMultiLevelLabelBorder = null;
                heatMapMultiLevelLabelsParent = null;
            }
        }

        /// <summary>
        /// Renders the child content within a cascading value of this label.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Cascades this label by its concrete type so nested category, style and border
            // components receive it; the sequence numbers 0 to 3 are fixed positions in the render
            // tree.
            builder.OpenComponent<CascadingValue<HeatMapMultiLevelLabel>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
        #endregion

    }
}
