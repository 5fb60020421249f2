using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Heat map has text style properties to define the appearance of the Heat map text.
    /// </summary>
	public class HeatMapLegendTextStyle : OwningComponentBase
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
        /// Specifies the text alignment position of the legend to either start, center, or end of the region specified by the position property.
        /// </summary>
        private Alignment textAlignment;

        /// <summary>
        /// Specifies the text overflow behavior.
        /// </summary>
        private TextOverflow textOverflow;

        #endregion Internal Variables

        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? parent { get; set; }

        /// <summary>
        /// Specifies HeatMap legend settings as the parent.
        /// </summary>
        [CascadingParameter] private HeatMapLegendSettings? legendParent { get; set; }

        /// <summary>
        /// Contains the child tag.
        /// </summary>
        [Parameter] public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Specifies the color of the legend text.
        /// </summary>
        [Parameter] public string Color { get; set; } = string.Empty;

        /// <summary>
        /// Defines the font family of the legend.
        /// </summary>
        [Parameter] public string FontFamily { get; set; } = "Segoe UI";

        /// <summary>
        /// Defines the font style of the legend.
        /// </summary>
        [Parameter] public string FontStyle { get; set; } = "normal";

        /// <summary>
        /// Defines the font weight of the legend.
        /// </summary>
        [Parameter] public string FontWeight { get; set; } = HeatMapHelper.HeatmapThemeStyle.FontWeight!;

        /// <summary>
        /// Defines the font size of the legend.
        /// </summary>
        [Parameter] public string Size { get; set; } = "12px";

        /// <summary>
        /// Specifies the text alignment position of the legend to either start, center, or end of the region specified by the position property.
        /// </summary>
        [Parameter] public Alignment TextAlignment { get; set; } = Alignment.Center;

        /// <summary>
        /// Specifies the text overflow behavior.
        /// </summary>
        [Parameter] public TextOverflow TextOverflow { get; set; } = TextOverflow.Trim;

        #endregion Parameters

        #region Methods

        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // Hands this instance to the legend settings under the "TextStyle" key, replacing the
            // default instance created there.
            await base.OnInitializedAsync();
            legendParent?.UpdateProperties("TextStyle", this);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // On the first pass the null fields differ from the defaults, such as "Segoe UI" and
            // "12px", so all of them are sent once.
            if (Color != color || FontFamily != fontFamily || FontStyle != fontStyle || FontWeight != fontWeight || Size != size || TextAlignment != textAlignment || TextOverflow != textOverflow)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    // Keys start with "Legend" so they do not collide with the title style keys,
                    // which start with "LegendTitle".
                    propertyChanges.Add("LegendFontColor", Color!);
                    color = Color;
                }
                if (FontFamily != fontFamily)
                {
                    propertyChanges.Add("LegendFontFamily", FontFamily!);
                    fontFamily = FontFamily;
                }
                if (FontStyle != fontStyle)
                {
                    propertyChanges.Add("LegendFontStyle", FontStyle!);
                    fontStyle = FontStyle;
                }
                if (FontWeight != fontWeight)
                {
                    propertyChanges.Add("LegendFontWeight", FontWeight!);
                    fontWeight = FontWeight;
                }
                if (Size != size)
                {
                    propertyChanges.Add("LegendFontSize", Size!);
                    size = Size;
                }
                if (TextAlignment != textAlignment)
                {
                    propertyChanges.Add("LegendTextAlignment", TextAlignment);
                    textAlignment = TextAlignment;
                }
                if (TextOverflow != textOverflow)
                {
                    propertyChanges.Add("LegendTextOverflow", TextOverflow);
                    textOverflow = TextOverflow;
                }
                // Changes made before the chart reports itself rendered are only stored in the
                // fields and never sent later.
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
            // Clears parent links on explicit disposal only.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null!;
                legendParent = null!;
                ChildContent = null!;
            }
        }
        #endregion Dispose

        /// <summary>
        /// Update the legend and text style properties.
        /// </summary>
        /// <param name="property">Specifies the style type.</param>
        /// <param name="family">Specified the family changes the style type.</param>
        internal void UpdateLegendTextStyle(string property, string family)
        {
            // Sets the parameter properties directly, outside the parameter lifecycle; the new
            // value is only compared and sent on the next OnParametersSetAsync. The value argument
            // is applied whatever the property, so "Size" receives a size string through the same
            // parameter. Unknown property names do nothing.
            if (property == "FontFamily")
            {
                FontFamily = family;
            }
            else if (property == "Size")
            {
                Size = family;
            }
            else if (property == "FontWeight")
            {
                FontWeight = family;
            }
        }
    }
}
