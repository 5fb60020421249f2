using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// Turns the palette settings into the color collection of the HeatMap and gives the color of a value.
    /// </summary>
    internal class Palette<TValue>
    {
        private SfHeatMap<TValue> parent;

        internal Palette(SfHeatMap<TValue> sfHeatMap)
        {
            parent = sfHeatMap;
        }

        /// <summary>
        /// Fills ColorCollection from the palettes (a default pair of colors when none is given) and keeps one
        /// legend toggle per color. Palettes without values are spread evenly over the data range.
        /// </summary>
        internal void GetColorCollection()
        {
            List<HeatMapPalette> palettes = parent.SfPaletteSettings.SfPalette?.Count > 0 ? parent.SfPaletteSettings.SfPalette : new List<HeatMapPalette>
            {
                new HeatMapPalette { Color = "#DEEBF7" },
                new HeatMapPalette { Color = "#08519C" },
            };
            bool isColorRange = IsColorRange(palettes);
            GetColorRange(out double min, out double max);
            List<HeatMapPalette> colorCollection = new List<HeatMapPalette>();
            if (isColorRange)
            {
                colorCollection.AddRange(palettes.OrderBy(palette => palette.StartValue).Select(palette => Copy(palette, palette.StartValue)));
            }
            else if (palettes.All(palette => palette.Value != null))
            {
                colorCollection.AddRange(palettes.OrderBy(palette => palette.Value).Select(palette => Copy(palette, palette.Value)));
            }
            else
            {
                parent.IsValuePropertyNull = true;
                for (int i = 0; i < palettes.Count; i++)
                {
                    colorCollection.Add(Copy(palettes[i], palettes.Count > 1 ? min + (i * (max - min) / (palettes.Count - 1)) : min));
                }
            }

            parent.ColorCollection = colorCollection;
            if (parent.ToggleColloctions.Count != colorCollection.Count)
            {
                parent.ToggleColloctions.Clear();
                parent.ToggleColloctions.AddRange(colorCollection.Select(palette => new LegendToggleCollection { Value = palette.Value, Visible = true }));
            }
        }

        /// <summary>
        /// The color of a value: the band it falls in for a fixed palette, a blend of the neighbouring colors for a
        /// gradient one, the fill colors between color ranges, and white where its legend entry is toggled off.
        /// </summary>
        internal string GetColorByValue(double value)
        {
            List<HeatMapPalette> colors = parent.ColorCollection;
            if (colors.Count == 0)
            {
                return parent.HeatmapThemeStyle.EmptyCellColor;
            }

            bool isFixed = parent.SfPaletteSettings.Type == PaletteType.Fixed;
            int band = 0;
            for (int i = 0; i < colors.Count; i++)
            {
                if (value >= colors[i].Value)
                {
                    band = i;
                }
            }

            if ((isFixed || parent.SfLegendSettings.EnableSmartLegend) && band < parent.ToggleColloctions.Count && !parent.ToggleColloctions[band].Visible)
            {
                return "#ffffff";
            }

            if (IsColorRange(colors))
            {
                for (int i = 0; i < colors.Count; i++)
                {
                    HeatMapPalette range = colors[i];
                    if (value >= range.StartValue && value <= range.EndValue)
                    {
                        return !string.IsNullOrEmpty(range.MinColor) && !string.IsNullOrEmpty(range.MaxColor) && range.EndValue > range.StartValue
                            ? Blend(range.MinColor, range.MaxColor, (value - range.StartValue.Value) / (range.EndValue.Value - range.StartValue.Value)) : range.Color;
                    }
                }

                // Between the ranges the fill colors blend over the gap.
                GetColorRange(out double min, out double max);
                double gapStart = colors.Where(range => range.EndValue < value).Select(range => range.EndValue.Value).DefaultIfEmpty(min).Max();
                double gapEnd = colors.Where(range => range.StartValue > value).Select(range => range.StartValue.Value).DefaultIfEmpty(max).Min();
                return Blend(parent.SfPaletteSettings.SfFillColor.MinColor, parent.SfPaletteSettings.SfFillColor.MaxColor, gapEnd > gapStart ? (value - gapStart) / (gapEnd - gapStart) : 0);
            }

            if (isFixed || value <= colors[0].Value || band == colors.Count - 1)
            {
                return colors[band].Color;
            }

            double start = colors[band].Value.Value;
            double end = colors[band + 1].Value.Value;
            return Blend(colors[band].Color, colors[band + 1].Color, end > start ? (value - start) / (end - start) : 0);
        }

        /// <summary>
        /// The offset of a gradient stop in percent of the legend span, which covers the data and the palette values.
        /// </summary>
        internal string GradientPercentage(int index, List<HeatMapPalette> colorCollection)
        {
            double min = Math.Min(parent.DataSourceMinValue, colorCollection[0].Value ?? parent.DataSourceMinValue);
            double max = Math.Max(parent.DataSourceMaxValue, colorCollection[colorCollection.Count - 1].Value ?? parent.DataSourceMaxValue);
            double percentage = max > min ? ((colorCollection[index].Value ?? min) - min) / (max - min) * 100 : 0;
            return percentage.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether the palettes are color ranges, each with a start and an end value.
        /// </summary>
        internal static bool IsColorRange(List<HeatMapPalette> palettes)
        {
            return palettes?.Count > 0 && palettes.All(palette => palette.StartValue != null && palette.EndValue != null);
        }

        private void GetColorRange(out double min, out double max)
        {
            bool isBubbleColor = parent.SfCellSettings.TileType == CellType.Bubble && parent.SfCellSettings.BubbleType == BubbleType.SizeAndColor && parent.BubbleDataSource != null;
            min = isBubbleColor ? parent.BubbleDataSourceMinValue : parent.DataSourceMinValue;
            max = isBubbleColor ? parent.BubbleDataSourceMaxValue : parent.DataSourceMaxValue;
        }

        private static HeatMapPalette Copy(HeatMapPalette palette, double? value)
        {
            return new HeatMapPalette
            {
                Color = palette.Color,
                Label = palette.Label,
                Value = value,
                StartValue = palette.StartValue,
                EndValue = palette.EndValue,
                MinColor = palette.MinColor,
                MaxColor = palette.MaxColor,
            };
        }

        private static string Blend(string first, string second, double share)
        {
            Color from = ColorTranslator.FromHtml(first);
            Color to = ColorTranslator.FromHtml(second);
            share = Math.Clamp(share, 0, 1);
            return "#" + Mix(from.R, to.R, share) + Mix(from.G, to.G, share) + Mix(from.B, to.B, share);
        }

        private static string Mix(byte from, byte to, double share)
        {
            return ((int)Math.Round(from + ((to - from) * share))).ToString("x2", CultureInfo.InvariantCulture);
        }
    }
}
