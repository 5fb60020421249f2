using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the Title text style of HeatMap.
    /// </summary>
    public class HeatMapTitleTextStyle : OwningComponentBase
    {
        /// <summary>
        /// Last values reported to the chart. Most start as null, so non-default values are
        /// reported on the first parameter pass.
        /// </summary>
        private string color;
        private string fontFamily;
        private string fontStyle;
        private string fontWeight;
        private string size;
        private Alignment textAlignment;
        /// <summary>
        /// Starts at the enum's default value, as does the TextOverflow parameter, so leaving
        /// TextOverflow unset is not reported as a change.
        /// </summary>
        private TextOverflow textOverflow;

        /// <summary>
        /// Optional; when absent, the title settings keep their default style.
        /// </summary>
        [CascadingParameter]
        private HeatMapTitleSettings titleStyle { get; set; }

        /// <summary>
        /// Internal rather than private so other parts of the library can reach the chart through
        /// this style.
        /// </summary>
        [CascadingParameter]
        internal IHeatMap Parent { get; set; }

        /// <summary>
        /// Specifies the color of the text style for heat map component.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = HeatMapHelper.HeatmapThemeStyle.HeatMapTitle;

        /// <summary>
        /// Specifies the font family of the title in the heat map component.
        /// </summary>
        [Parameter]
        public string FontFamily { get; set; } = "Segoe UI";

        /// <summary>
        /// Specifies the font style of the title in the heat map component.
        /// </summary>
        [Parameter]
        public string FontStyle { get; set; } = "normal";

        /// <summary>
        /// Specifies the font weight of the title in the heat map component.
        /// </summary>
        [Parameter]
        public string FontWeight { get; set; } = "normal";

        /// <summary>
        /// Specifies the font size of the title in the heat map component.
        /// </summary>
        [Parameter]
        public string Size { get; set; } = "15px";

        /// <summary>
        /// Specifies the text alignment of the title in the heat map component.
        /// </summary>
        [Parameter]
        public Alignment TextAlignment { get; set; } = Alignment.Center;

        /// <summary>
        /// Specifies the text overflow of the title in the heat map component.
        /// </summary>
        [Parameter]
        public TextOverflow TextOverflow { get; set; }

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
            // Replaces the default style held by the title settings with this instance.
            titleStyle?.UpdateProperties(this);
        }

        /// <summary>
        /// Method invoked when the component has received parameters from its parent in
        /// the render tree, and the incoming values have been assigned to properties.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing any asynchronous operation.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Unlike the cell text style, this one also tracks TextOverflow, so changing only the
            // overflow setting is reported.
            if (Color != color || FontFamily != fontFamily || FontStyle != fontStyle || FontWeight != fontWeight ||
                Size != size || TextAlignment != textAlignment || TextOverflow != textOverflow)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    propertyChanges.Add("TitleColor", Color);
                    color = Color;
                }

                if (FontFamily != fontFamily)
                {
                    propertyChanges.Add("TitleFamily", FontFamily);
                    fontFamily = FontFamily;
                }

                if (FontStyle != fontStyle)
                {
                    propertyChanges.Add("TitleStyle", FontStyle);
                    fontStyle = FontStyle;
                }

                if (FontWeight != fontWeight)
                {
                    propertyChanges.Add("TitleWeight", FontWeight);
                    fontWeight = FontWeight;
                }

                if (Size != size)
                {
                    propertyChanges.Add("TitleSize", Size);
                    size = Size;
                }

                if (TextAlignment != textAlignment)
                {
                    propertyChanges.Add("TitleTextAlignment", TextAlignment);
                    textAlignment = TextAlignment;
                }

                if (TextOverflow != textOverflow)
                {
                    propertyChanges.Add("TitleTextOverflow", TextOverflow);
                    textOverflow = TextOverflow;
                }

                // Changes are sent only after the chart has rendered. The tracked fields are
                // updated either way, so earlier changes are not sent later.
                if (Parent.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await Parent?.PropertyChange(propertyChanges);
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
                this.titleStyle = null;
                this.Parent = null;
            }
        }

        /// <summary>
        /// Sets the parameter directly without notifying the chart. If the parent supplies the
        /// parameter again on a later render, that value replaces this one.
        /// </summary>
        internal void UpdateFontSize(string size)
        {
            this.Size = size;
        }

        /// <summary>
        /// Sets the family without notifying the chart. A later parameter pass reports it if it
        /// still differs from the last reported family.
        /// </summary>
        internal void UpdateFontFamily(string family)
        {
            this.FontFamily = family;
        }

        /// <summary>
        /// Sets the weight without notifying the chart, just as the other font setters do.
        /// </summary>
        internal void UpdateFontWeight(string fontWeight)
        {
            this.FontWeight = fontWeight;
        }
    }
}
