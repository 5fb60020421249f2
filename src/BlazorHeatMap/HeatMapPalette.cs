using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.HeatMap.Internal;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap color range or solid color when the corresponding value is in range of HeatMap cell.
    /// </summary>
    public class HeatMapPalette : OwningComponentBase
    {
        #region Internal Variables

        /// <summary>
        /// Specifies the solid color for the heatmap range.
        /// </summary>
        private string? color = string.Empty;

        /// <summary>
        /// Specifies the label for the heat map range.
        /// </summary>
        private string? label = string.Empty;

        /// <summary>
        /// Specifies the end of the HeatMap color mapping range.
        /// </summary>
        private double? endValue;

        /// <summary>
        /// Specifies the maximum color for the heat map.
        /// </summary>
        private string? maxColor = string.Empty;

        /// <summary>
        /// Specifies the minimum color for the heat map.
        /// </summary>
        private string? minColor = string.Empty;

        /// <summary>
        /// Specifies the start of the HeatMap color mapping range.
        /// </summary>
        private double? startValue;

        /// <summary>
        /// Specifies the value within the range for rendering the specified color.
        /// </summary>
        private double? value;
        #endregion Internal Variables

        #region Parameters
        /// <summary>
        /// Specifies HeatMap as the parent.
        /// </summary>
        [CascadingParameter] private IHeatMap? parent { get; set; }

        /// <summary>
        /// Specifies HeatMap pallette as the parent.
        /// </summary>
        [CascadingParameter] private HeatMapPalettes? paletteParent { get; set; }

        /// <summary>
        /// Specifies the solid color for the heat map range.
        /// </summary>
        [Parameter] public string Color { get; set; } = string.Empty;

        /// <summary>
        /// Specifies the end of the HeatMap color mapping range.
        /// </summary>
        [Parameter] public double? EndValue { get; set; }

        /// <summary>
        /// Specifies the label for the heat map range.
        /// </summary>
        [Parameter] public string Label { get; set; } = string.Empty;

        /// <summary>
        /// Specifies the maximum color for the heat map.
        /// </summary>
        [Parameter] public string? MaxColor { get; set; }

        /// <summary>
        /// Specifies the minimum color for the heat map.
        /// </summary>
        [Parameter] public string? MinColor { get; set; }

        /// <summary>
        /// Specifies the start of the HeatMap color mapping range.
        /// </summary>
        [Parameter] public double? StartValue { get; set; }

        /// <summary>
        /// Specifies the corresponding value within the range of the start value and end value for render the specified color.
        /// </summary>
        [Parameter] public double? Value { get; set; }
        #endregion Parameters

        #region Methods
        /// <summary>
        /// Triggers after the component is initialized
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnInitializedAsync()
        {
            // Adds this range to the palette collection; Dispose later removes it again through
            // RemoveChildProperty.
            await base.OnInitializedAsync();
            paletteParent?.UpdateProperty(this);
        }

        /// <summary>
        /// Triggers after the parameters are set
        /// </summary>
        /// <returns>Task</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Color and Label start as empty strings in both the field and the parameter, so they
            // are not reported on the first pass. The nullable numeric fields start as null, so an
            // unset start, end or value is not reported either.
            if (Color != color || EndValue != endValue || Label != label || MaxColor != maxColor || MinColor != minColor || StartValue != startValue || Value != value)
            {
                Dictionary<string, object> propertyChanges = new Dictionary<string, object>();
                if (Color != color)
                {
                    propertyChanges.Add("PaletteColor", Color);
                    color = Color;
                }
                if (EndValue != endValue)
                {
                    // The null-forgiving operator does not change the value, so an EndValue reset
                    // to null is added as a null entry in the dictionary.
                    propertyChanges.Add("PaletteEndValue", EndValue!);
                    endValue = EndValue;
                }
                if (Label != label)
                {
                    propertyChanges.Add("PaletteLabel", Label!);
                    label = Label;
                }
                if (MaxColor != maxColor)
                {
                    propertyChanges.Add("PaletteMaxColor", MaxColor!);
                    maxColor = MaxColor;
                }
                if (MinColor != minColor)
                {
                    propertyChanges.Add("PaletteMinColor", MinColor!);
                    minColor = MinColor;
                }
                if (StartValue != startValue)
                {
                    propertyChanges.Add("PaletteStartValue", StartValue!);
                    startValue = StartValue;
                }
                if (Value != value)
                {
                    propertyChanges.Add("PaletteValue", Value!);
                    value = Value;
                }
                // Changes are sent to the chart only after the chart reports itself rendered.
                if (parent!.IsComponentRendered && propertyChanges.Count > 0)
                {
                    await parent.PropertyChange(propertyChanges)!;
                    propertyChanges.Clear();
                }
            }
        }
        #endregion Methods


        #region Dispose
        /// <summary>
        /// Dispose the instances
        /// </summary>
        /// <param name="disposing">Specifies disposing have been disposed the unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // Unregisters this range so the palette no longer holds a removed entry; the
                // non-null assertion assumes the palette cascade was present.
                paletteParent!.paletteParent?.RemoveChildProperty(this);
                paletteParent = null!;
                parent = null!;
            }
        }
        #endregion Dispose
    }
}
