using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents text style properties of the heat map legend title.
    /// </summary>
    public class HeatMapLegendTitleTextStyle : OwningComponentBase
    {
        #region Internal Variables

        /// <summary>
        /// Specifies the color of the legend text.
        /// </summary>
        private string? color;

        /// <summary>
        /// Defines the font family of the legend.
        /// </summary>
        private string? fontFamily;

        /// <summary>
        /// Defines the font style of the legend.
        /// </summary>
        private string? fontStyle;

        /// <summary>
        /// Defines the font weight of the legend.
        /// </summary>
        private string? fontWeight;

        /// <summary>
        /// Defines the font size of the legend.
        /// </summary>
        private string? size;

        /// <summary>
        /// Specifies the alignment position of the legend text to either start, center, or end of the region specified by the position property.
        /// </summary>
        private Alignment textAlignment;

        /// <summary>
        /// Specifies the text behavior of the legend.
        /// </summary>
        private TextOverflow textOverflow;

        #endregion Internal Variables

        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? parent { get; set; }

        /// <summary>
        /// Specifies HeatMap legend title as the parent.
        /// </summary>
        [CascadingParameter] private HeatMapLegendTitle? legendParent { get; set; }

        /// <summary>
        /// Specifies the text behavior of the legend.
        /// </summary>
        [Parameter] public TextOverflow TextOverflow { get; set; }

        /// <summary>
        /// Specifies the color of the legend title text.
        /// </summary>
        [Parameter] public string Color { get; set; } = string.Empty;

        /// <summary>
        /// Defines the font family of the legend title.
        /// </summary>
        [Parameter] public string FontFamily { get; set; } = "Segoe UI";

        /// <summary>
        /// Defines the font style of the legend title.
        /// </summary>
        [Parameter] public string FontStyle { get; set; } = "normal";

        /// <summary>
        /// Defines the font weight of the legend title.
        /// </summary>
        [Parameter] public string FontWeight { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontWeight!;

        /// <summary>
        /// Defines the font size of the legend title.
        /// </summary>
        [Parameter] public string Size { get; set; } = "13px";

        /// <summary>
        /// Specifies the alignment position of the legend title text to either start, center, or end of the region specified by the position property.
        /// </summary>
        [Parameter] public Alignment TextAlignment { get; set; } = Alignment.Center;

        #endregion

        #region Methods
        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // Registers this style with the enclosing legend title, replacing the default instance
            // there.
            await base.OnInitializedAsync();
            legendParent?.UpdateProperties(this);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Unlike the legend text style, TextOverflow is tracked here. Its default enum value
            // matches the field on the first pass, so it is not sent until it actually changes.
            if (TextOverflow != textOverflow || Color != color || FontFamily != fontFamily || FontStyle != fontStyle || FontWeight != fontWeight || Size != size || TextAlignment != textAlignment)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    // Title keys use the "LegendTitle" prefix, but the overflow key is
                    // "LegendTextOverflow", so the chart's handling of that key decides whether it
                    // is treated as title or legend text.
                    propertyChanges.Add("LegendTitleColor", Color!);
                    color = Color;
                }
                if (FontFamily != fontFamily)
                {
                    propertyChanges.Add("LegendTitleFamily", FontFamily!);
                    fontFamily = FontFamily;
                }
                if (FontStyle != fontStyle)
                {
                    propertyChanges.Add("LegendTitleStyle", FontStyle!);
                    fontStyle = FontStyle;
                }
                if (FontWeight != fontWeight)
                {
                    propertyChanges.Add("LegendTitleWeight", FontWeight!);
                    fontWeight = FontWeight;
                }
                if (Size != size)
                {
                    propertyChanges.Add("LegendTitleSize", Size!);
                    size = Size;
                }
                if (TextOverflow != textOverflow)
                {
                    propertyChanges.Add("LegendTextOverflow", TextOverflow);
                    textOverflow = TextOverflow;
                }
                if (TextAlignment != textAlignment)
                {
                    propertyChanges.Add("LegendTitleTextAlignment", TextAlignment);
                    textAlignment = TextAlignment;
                }
                // Changes before the chart reports itself rendered are recorded in the fields
                // only.
                if (parent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent?.PropertyChange(propertyChanges)!;
                    propertyChanges.Clear();
                }
            }
        }
        #endregion Methods

        #region Dispose
        /// <summary>
        /// Dispose the instances
        /// </summary>
        /// <param name="disposing">Define the disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Drops the parent links on explicit disposal.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null!;
                legendParent = null!;
            }
        }
        #endregion Dispose
        /// <summary>
        /// Update the legend and title text style properties.
        /// </summary>
        /// <param name="property">Specifies the style type.</param>
        /// <param name="family">Specified the family changes present style type.</param>
        internal void UpdateTextStyle(string property, string family)
        {
            // Sets the parameters directly; the change is only sent on the next parameter pass.
            // Unknown property names are ignored.
            if (property == "Size")
            {
                Size = family;
            }
            else if (property == "FontFamily")
            {
                FontFamily = family;
            }
            else if (property == "FontWeight")
            {
                FontWeight = family;
            }
        }
    }
}
