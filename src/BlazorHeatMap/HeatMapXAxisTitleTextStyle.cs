/*
 * Tracks the style of the x-axis title text. When it initializes, it registers itself with the
 * enclosing HeatMapXAxisTitle. On each parameter pass it compares the six inherited style values
 * with private copies and sends only the changed ones to the heat map in a single PropertyChange
 * call, once the heat map reports that it has rendered. UpdateTextStyle lets other code overwrite
 * the size, weight or family by name.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// The labels title appears below x-axis labels.
    /// </summary>
    public class HeatMapXAxisTitleTextStyle : HeatMapAxisTitleTextStyle
    {
        #region Internal Propertys

        /// <summary>
        /// Comes from an enclosing IHeatMap cascading value and is used only to send property
        /// changes.
        /// </summary>
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        [CascadingParameter]
        private HeatMapXAxisTitle? xAxisTitle { get; set; }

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
            // Replaces the title's current text style with this instance; when no title ancestor
            // cascades, nothing is registered.
            xAxisTitle?.UpdateProperties(this);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // For example, if only Size changes from "12px" to "14px", the dictionary ends up with
            // the single entry Size = "14px".
            if (Color != color
                || FontFamily != fontFamily
                || FontStyle != fontStyle
                || FontWeight != fontWeight
                || Size != size
                || TextAlignment != textAlignment)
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
                // Before the heat map has rendered, the copies above are updated without sending
                // anything, so those values are not reported again later.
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
                xAxisTitle = null;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Sets one inherited style value by name, and any other name is ignored. It writes the
        /// public properties but not the private copies, and it sends nothing to the heat map by
        /// itself.
        /// </summary>
        internal void UpdateTextStyle(string property, string fontProperty)
        {
            if (property == "Size")
            {
                Size = fontProperty;
                return;
            }
            if (property == "FontWeight")
            {
                FontWeight = fontProperty;
                return;
            }
            if (property == "FontFamily")
            {
                FontFamily = fontProperty;
            }
        }

        #endregion
    }
}
