using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Customize the display text style property for an axis.
    /// </summary>
    public class HeatMapXAxisTextStyle : OwningComponentBase
    {
        #region Internal Propertys

        /// <summary>
        /// The chart root and the enclosing x-axis, both resolved by type from cascading values.
        /// </summary>
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        [CascadingParameter]
        private HeatMapXAxis? xAxisStyle { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Last values forwarded to the chart; null or default until the first parameter pass, so
        /// the first pass always sees a difference.
        /// </summary>
        private string? color;

        private string? fontFamily;

        private string? fontStyle;

        private string? fontWeight;

        private string? size;

        private Alignment textAlignment;

        private TextOverflow textOverflow;

        #endregion

        #region Public Properties

        /// <summary>
        /// The color used to customize the HeatMap display
        /// </summary>
        [Parameter]
        public string Color { get; set; } = HeatMapHelper.HeatmapThemeStyle.AxisLabel;

        /// <summary>
        /// The font family to be applied on the text.
        /// </summary>
  
        [Parameter]
        public string FontFamily { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontFamily;

        /// <summary>
        ///  The font style to be applied on the text.
        /// </summary>
        [Parameter]
        public string FontStyle { get; set; } = "normal";

        /// <summary>
        ///  The font weight to be applied on the text.
        /// </summary>
        [Parameter]
        public string FontWeight { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontWeight;
     
        /// <summary>
        /// The font size to be applied on the text.
        /// </summary>
        [Parameter]
        public string Size { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontSize;

        /// <summary>
        /// Specifies the mode to truncate the text while they are more than maximum length.
        /// </summary>
        [Parameter]
        public TextOverflow TextOverflow { get; set; }
    
        /// <summary>
        /// Specifies the alignment for the label text.
        /// </summary>
        [Parameter]
        public Alignment TextAlignment { get; set; } = Alignment.Center;

        #endregion

        #region Protected Methods        

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Replaces the x-axis default text style instance with this one under the "TextStyle"
            // key.
            xAxisStyle?.UpdateProperties("TextStyle", this);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The keys sent for this style are unprefixed, the same as those of the title text
            // styles.
            if (Color != color
                || FontFamily != fontFamily
                || FontStyle != fontStyle
                || FontWeight != fontWeight
                || Size != size
                || TextAlignment != textAlignment
                || TextOverflow != textOverflow)
            {
                Dictionary<string, object?> propertyChanges = new Dictionary<string, object?>();
                if (Color != color)
                {
                    propertyChanges.Add("Color", Color);
                    color = Color;
                }
                if (FontFamily != fontFamily)
                {
                    propertyChanges.Add("FontFamily", FontFamily);
                    fontFamily = FontFamily;
                }
                if (FontStyle != fontStyle)
                {
                    propertyChanges.Add("FontStyle", FontStyle);
                    fontStyle = FontStyle;
                }
                if (FontWeight != fontWeight)
                {
                    propertyChanges.Add("FontWeight", FontWeight);
                    fontWeight = FontWeight;
                }
                if (Size != size)
                {
                    propertyChanges.Add("Size", Size);
                    size = Size;
                }
                if (TextAlignment != textAlignment)
                {
                    propertyChanges.Add("TextAlignment", TextAlignment);
                    textAlignment = TextAlignment;
                }
                if(TextOverflow != textOverflow)
                {
                    propertyChanges.Add("TextOverflow", TextOverflow);
                    textOverflow = TextOverflow;
                }
                // The fields are updated before this check, so a change made before the chart
                // renders is never sent afterwards.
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
                xAxisStyle = null;
            }
        }

        #endregion
    }
}
