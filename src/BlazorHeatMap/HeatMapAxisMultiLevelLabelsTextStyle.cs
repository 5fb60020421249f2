using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Specifies the style of multilevel labels.
    /// </summary>
    public class HeatMapAxisMultiLevelLabelsTextStyle : OwningComponentBase
    {
        #region Internal Propertys

        /// <summary>
        /// The chart root and the enclosing multi-level label, both resolved by type from cascading
        /// values.
        /// </summary>
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        [CascadingParameter]
        private HeatMapMultiLevelLabel? multiLevelLabelStyle { get; set; }

        #endregion

        #region Fields
        /// <summary>
        /// Last values forwarded to the chart; TextAlignment and TextOverflow have no field and are
        /// never compared or reported.
        /// </summary>
        private string? color;

        private string? fontFamily;

        private string? fontStyle;

        private string? fontWeight;

        private string? size;

        #endregion

        #region Public Properties
        /// <summary>
        /// Specifies the font color of multilevel label text.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = HeatMapHelper.HeatmapThemeStyle.AxisLabel;

        /// <summary>
        /// Specifies the font family for the multilevel label text.
        /// </summary>
        [Parameter]
        public string FontFamily { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontFamily;

        /// <summary>
        /// Specifies the font style of multilevel label. 
        /// </summary>
        [Parameter]
        public string FontStyle { get; set; } = "normal";

        /// <summary>
        /// Specifies the font weight of multilevel label. 
        /// </summary>
        [Parameter]
        public string FontWeight { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontWeight;

        /// <summary>
        /// Specifies the font size of multilevel label. 
        /// </summary>
        [Parameter]
        public string Size { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontSize;

        /// <summary>
        /// Specifies the alignment for the label text.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Obsolete("This property is deprecated and will no longer be used. Use 'Alignment' property of 'HeatMapMultiLevelLabel' class for this functionality.")]        
        [Parameter]
        public Alignment TextAlignment { get; set; } = Alignment.Center;

        /// <summary>
        /// Specifies the mode to truncate the text while they are more than maximum length.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Obsolete("This property is deprecated and will no longer be used. Use 'Overflow' property of 'HeatMapMultiLevelLabel' class for this functionality.")]       
        [Parameter]
        public TextOverflow TextOverflow { get; set; } = TextOverflow.Trim;

        #endregion    

        #region Protected Methods

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Replaces the label's default text style instance under the "TextStyle" key.
            multiLevelLabelStyle?.UpdateProperty("TextStyle", this);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Only the five font settings take part in change detection.
            if (Color != color
                || FontFamily != fontFamily
                || FontStyle != fontStyle
                || FontWeight != fontWeight
                || Size != size)
            {
                Dictionary<string, object?> propertyChanges = new Dictionary<string, object?>();
                if (Color != color)
                {
                    // Keys carry a "multiLevelLabel" prefix, starting lower case, so the chart can
                    // tell them from axis label style keys.
                    propertyChanges.Add("multiLevelLabelColor", Color);
                    color = Color;
                }
                if (FontFamily != fontFamily)
                {
                    propertyChanges.Add("multiLevelLabelFontFamily", FontFamily);
                    fontFamily = FontFamily;
                }
                if (FontStyle != fontStyle)
                {
                    propertyChanges.Add("multiLevelLabelFontStyle", FontStyle);
                    fontStyle = FontStyle;
                }
                if (FontWeight != fontWeight)
                {
                    propertyChanges.Add("multiLevelLabelFontWeight", FontWeight);
                    fontWeight = FontWeight;
                }
                if (Size != size)
                {
                    propertyChanges.Add("multiLevelLabelSize", Size);
                    size = Size;
                }
                // Changes seen before the chart has rendered are stored in the fields but not
                // reported.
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
                multiLevelLabelStyle = null;
            }
        }
        #endregion
    }
}
