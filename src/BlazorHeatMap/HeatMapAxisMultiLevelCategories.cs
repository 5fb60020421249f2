using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// The labels are categorized based on the index of the parent labels.
    /// </summary>
    public class HeatMapAxisMultiLevelCategories : OwningComponentBase
    {
        #region Properties

        /// <summary>
        /// The chart root and the enclosing multi-level label, both resolved by type from cascading
        /// values.
        /// </summary>
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        [CascadingParameter]
        private HeatMapMultiLevelLabel? multiLevelLabelParent { get; set; }

        /// <summary>
        ///  Specifies the label end text.
        /// </summary>
        [Parameter]
        public int End { get; set; } = new int();

        /// <summary>
        /// Specifies the label index to be displayed, `text` is available within the category range.
        /// </summary>
        [Parameter]
        public int MaximumTextWidth { get; set; } = new int();

        /// <summary>
        /// Specifies the label start text.
        /// </summary>
        [Parameter]
        public int Start { get; set; } = new int();

        /// <summary>
        ///  Specifies the label text.
        /// </summary>
        [Parameter]
        public string Text { get; set; } = string.Empty;

        #endregion

        #region Fields

        /// <summary>
        /// Last values forwarded to the chart; the numeric fields start at 0, so Start, End or
        /// MaximumTextWidth left at 0 are not reported on the first pass.
        /// </summary>
        private int maximumTextWidth;

        private int start;

        private int end;

        private string? text;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Appends this category to the label's list; each initialization adds one more entry,
            // and the list is never searched for duplicates.
            multiLevelLabelParent?.UpdateProperty("Categories", this);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Keys use a "Category" prefix; the chart receives them without saying which category
            // changed.
            if (Start != start
                || End != end
                || MaximumTextWidth != maximumTextWidth
                || Text != text)
            {
                Dictionary<string, object?> propertyChanges = new Dictionary<string, object?>();
                if (Start != start)
                {
                    propertyChanges.Add("CategoryStart", Start);
                    start = Start;
                }
                if (Text != text)
                {
                    propertyChanges.Add("CategoryText", Text);
                    text = Text;
                }
                if (End != end)
                {
                    propertyChanges.Add("CategoryEnd", End);
                    end = End;
                }
                if (MaximumTextWidth != maximumTextWidth)
                {
                    propertyChanges.Add("CategoryMaxTextWidth", MaximumTextWidth);
                    maximumTextWidth = MaximumTextWidth;
                }
                // Changes seen before the chart has rendered are absorbed into the fields without
                // being reported.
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
                multiLevelLabelParent = null;
            }
        }
        #endregion
    }
}
