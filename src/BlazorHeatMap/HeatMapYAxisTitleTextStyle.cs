/*
 * Tracks the style of the y-axis title text. When it initializes, it registers itself with the
 * enclosing HeatMapYAxisTitle. On each parameter pass it compares the six inherited style values
 * with private copies and collects only the changed ones into a single dictionary. That dictionary
 * is sent to the heat map only after the heat map reports that it has rendered. UpdateTextStyle
 * can overwrite the size directly.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// The title appears at left side of the y-axis.
    /// </summary>
    public class HeatMapYAxisTitleTextStyle : HeatMapAxisTitleTextStyle
    {
        #region Internal Propertys

        /// <summary>
        /// Comes from an enclosing IHeatMap cascading value and is used only to send property
        /// changes.
        /// </summary>
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        [CascadingParameter]
        private HeatMapYAxisTitle? yAxisTitle { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// These copies start as null or zero, so the first parameter pass treats every style value
        /// that differs from them as changed.
        /// </summary>
        private string? color;

        private string? fontFamily;

        private string? fontStyle;

        private string? fontWeight;

        private string? size;

        private Alignment textAlignment;

        #endregion

        #region Protected Methods        

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Replaces the default text style instance held by the title with this component.
            yAxisTitle?.UpdateProperties(this);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // For example, if Color and TextAlignment both change, the dictionary receives two
            // entries, keyed "Color" and "TextAlignment".
            if (Color != color
                || FontFamily != fontFamily
                || FontStyle != fontStyle
                || FontWeight != fontWeight
                || Size != size
                || TextAlignment != textAlignment)
            {
                Dictionary<string, object?> propertyChange = new Dictionary<string, object?>();
                if (Color != color)
                {
                    propertyChange.Add("Color", Color);
                    color = Color;
                }
                if (FontFamily != fontFamily)
                {
                    propertyChange.Add("FontFamily", FontFamily);
                    fontFamily = FontFamily;
                }
                if (FontStyle != fontStyle)
                {
                    propertyChange.Add("FontStyle", FontStyle);
                    fontStyle = FontStyle;
                }
                if (FontWeight != fontWeight)
                {
                    propertyChange.Add("FontWeight", FontWeight);
                    fontWeight = FontWeight;
                }
                if (Size != size)
                {
                    propertyChange.Add("Size", Size);
                    size = Size;
                }
                if (TextAlignment != textAlignment)
                {
                    propertyChange.Add("TextAlignment", TextAlignment);
                    textAlignment = TextAlignment;
                }
                // Before the heat map has rendered, the copies are updated without sending
                // anything, so those values are not reported as changes later.
                if (parent!.IsComponentRendered && propertyChange.Count > 0)
                {
                    await parent?.PropertyChange(propertyChange);
                    propertyChange.Clear();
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
                yAxisTitle = null;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Only "Size" has an effect, and any other property name is ignored. The private size copy
        /// is left untouched, and nothing is sent from here.
        /// </summary>
        internal void UpdateTextStyle(string property, string fontSize)
        {
            if (property == "Size")
                Size = fontSize;
        }

        #endregion
    }
}
