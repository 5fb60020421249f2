using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the cell text style of HeatMap.
    /// </summary>
    public class HeatMapCellTextStyle : OwningComponentBase
    {
        /// <summary>
        /// Last values reported to the chart. They start as null or the default alignment, so
        /// non-default values are reported on the first parameter pass.
        /// </summary>
        private string color;
        private string fontFamily;
        private string fontStyle;
        private string fontWeight;
        private string size;
        private Alignment textAlignment;

        /// <summary>
        /// Optional; when absent, the cell settings keep their default text style.
        /// </summary>
        [CascadingParameter]
        private HeatMapCellSettings cellStyle { get; set; }

        [CascadingParameter]
        private IHeatMap parent { get; set; }

        /// <summary>
        /// Specifies the cell text color of the HeatMap component.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = string.Empty;

        /// <summary>
        /// Specifies the cell text font family of the HeatMap component.
        /// </summary>
        [Parameter]
        public string FontFamily { get; set; } = "Segoe UI";

        /// <summary>
        /// Specifies the cell text font style of the HeatMap component.
        /// </summary>
        [Parameter]
        public string FontStyle { get; set; } = "normal";

        /// <summary>
        /// Specifies the cell text font weight of the HeatMap component.
        /// </summary>
        [Parameter]
        public string FontWeight { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontWeight;

        /// <summary>
        /// Specifies the cell text font size of the HeatMap component.
        /// </summary>
        [Parameter]
        public string Size { get; set; } = "12px";

        /// <summary>
        /// Specifies the cell text alignment of the HeatMap component.
        /// </summary>
        [Parameter]
        public Alignment TextAlignment { get; set; } = Alignment.Center;

        /// <summary>
        /// Specifies the cell text overflow of the HeatMap component.
        /// </summary>
        [Parameter]
        public TextOverflow TextOverflow { get; set; } = Syncfusion.Blazor.HeatMap.TextOverflow.Trim;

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
            // Replaces the default text style held by the cell settings with this instance.
            cellStyle?.UpdateProperties("HeatMapTextStyle", this);
        }

        /// <summary>
        /// Method invoked when the component has received parameters from its parent in
        /// the render tree, and the incoming values have been assigned to properties.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Builds a change set when any of the six tracked values differs. TextOverflow is not
            // tracked here, so changing it alone sends nothing.
            if (Color != color || FontFamily != fontFamily || FontStyle != fontStyle || FontWeight != fontWeight ||
                Size != size || TextAlignment != textAlignment)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    propertyChanges.Add("CellTextColor", Color);
                    color = Color;
                }

                if (FontFamily != fontFamily)
                {
                    propertyChanges.Add("CellFontFamily", FontFamily);
                    fontFamily = FontFamily;
                }

                if (FontStyle != fontStyle)
                {
                    propertyChanges.Add("CellFontStyle", FontStyle);
                    fontStyle = FontStyle;
                }

                if (FontWeight != fontWeight)
                {
                    propertyChanges.Add("CellFontWeight", FontWeight);
                    fontWeight = FontWeight;
                }

                if (Size != size)
                {
                    propertyChanges.Add("CellSize", Size);
                    size = Size;
                }

                if (TextAlignment != textAlignment)
                {
                    propertyChanges.Add("CellTextAlignment", TextAlignment);
                    textAlignment = TextAlignment;
                }

                // Changes are sent only after the chart has rendered. Earlier values are recorded
                // in the tracked fields but not sent.
                if (parent.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent?.PropertyChange(propertyChanges);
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
                this.cellStyle = null;
                this.parent = null;
            }
        }

        /// <summary>
        /// Sets the parameter directly without notifying the chart. If the parent supplies the
        /// parameter again on a later render, that value replaces this one.
        /// </summary>
        internal void UpdateFontFamily(string fontValue)
        {
            this.FontFamily = fontValue;
        }

        /// <summary>
        /// Sets the size without notifying the chart. A later parameter pass reports it if it still
        /// differs from the last reported size.
        /// </summary>
        internal void UpdateFontSize(string fontSizeValue)
        {
            this.Size = fontSizeValue;
        }

        /// <summary>
        /// Sets the weight without notifying the chart, just as the other font setters do.
        /// </summary>
        internal void UpdateFontWeight(string fontWeightValue)
        {
            this.FontWeight = fontWeightValue;
        }
    }
}
