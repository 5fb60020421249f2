using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// Measuring, label and geometry helpers of the HeatMap.
    /// </summary>
    internal class HeatMapHelper
    {
        /// <summary>
        /// The style of the last theme asked for; the settings components take their defaults from it.
        /// </summary>
        internal static ThemeStyle HeatmapThemeStyle { get; set; } = ThemeStyle.Light();

        /// <summary>
        /// The font keys and "char_fontkey" keys already asked of the browser.
        /// </summary>
        internal static HashSet<string> HeatmapChartFontKeys { get; set; } = new HashSet<string>();

        /// <summary>
        /// Character sizes measured by the browser at 100px, keyed "char_fontkey".
        /// </summary>
        internal static Dictionary<string, Size> SizePerCharacter { get; set; } = new Dictionary<string, Size>();

        /// <summary>
        /// Characters whose size is requested from the browser, keyed "char_fontkey".
        /// </summary>
        internal Dictionary<string, Size> GetCharacterList { get; set; } = new Dictionary<string, Size>();

        internal static ThemeStyle GetHeatMapThemeStyles(string theme)
        {
            theme = theme ?? string.Empty;
            HeatmapThemeStyle = theme == "HighContrast" ? ThemeStyle.HighContrast() : theme.EndsWith("Dark", StringComparison.Ordinal) ? ThemeStyle.Dark() : ThemeStyle.Light();
            return HeatmapThemeStyle;
        }

        /// <summary>
        /// Reads the number of a size such as "500px" or "500".
        /// </summary>
        internal static double PixelToNumber(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            double.TryParse(value.Replace("px", string.Empty, StringComparison.Ordinal).Replace("%", string.Empty, StringComparison.Ordinal), NumberStyles.Float, CultureInfo.InvariantCulture, out double number);
            return number;
        }

        /// <summary>
        /// Measures a text, or the lines of a wrapped text, at the given font size and rotation. Sizes the browser
        /// measured for the font key are used where present, the built-in character table otherwise.
        /// </summary>
        internal static Size MeasureText(string text, double fontSize, double angle = 0, string fontKey = null, bool isMultiLine = false, List<string> labels = null)
        {
            List<string> lines = isMultiLine && labels?.Count > 0 ? labels : new List<string> { text ?? string.Empty };
            FontInfo fontInfo = new FontInfo();
            double width = 0;
            foreach (string line in lines)
            {
                double lineWidth = 0;
                foreach (char character in line ?? string.Empty)
                {
                    if (fontKey != null && SizePerCharacter.TryGetValue(character + "_" + fontKey, out Size size))
                    {
                        lineWidth += size.Width * fontSize / 100;
                    }
                    else
                    {
                        lineWidth += (fontInfo.Chars.TryGetValue(character, out double charWidth) ? charWidth : fontInfo.Average) * fontSize / 16;
                    }
                }

                width = Math.Max(width, lineWidth);
            }

            double height = 1.33 * fontSize * lines.Count;
            if (angle % 180 != 0)
            {
                double radian = angle * Math.PI / 180;
                double rotatedWidth = Math.Abs(width * Math.Cos(radian)) + Math.Abs(height * Math.Sin(radian));
                double rotatedHeight = Math.Abs(width * Math.Sin(radian)) + Math.Abs(height * Math.Cos(radian));
                return new Size { Width = rotatedWidth, Height = rotatedHeight };
            }

            return new Size { Width = width, Height = height };
        }

        /// <summary>
        /// The radius of the largest bubble that fits a cell.
        /// </summary>
        internal static double GetBubbleRadius(double width, double height)
        {
            return Math.Min(width, height) / 2;
        }

        /// <summary>
        /// Scales a value between the minimum and maximum to a share of the given radius (or angle), within the
        /// bubble size range of the cell settings.
        /// </summary>
        internal static double GetRadiusBypercentage(double value, double min, double max, double radius, HeatMapCellSettings cellSettings)
        {
            double minimum = PixelToNumber(cellSettings?.SfBubbleSize?.Minimum ?? "0%") / 100;
            double maximum = PixelToNumber(cellSettings?.SfBubbleSize?.Maximum ?? "100%") / 100;
            double share = max == min ? 1 : (value - min) / (max - min);
            share = cellSettings != null && cellSettings.IsInversedBubbleSize ? 1 - share : share;
            return radius * (minimum + (share * (maximum - minimum)));
        }

        /// <summary>
        /// The path of a sector: the covered part (from the top, clockwise, by sectorCovered degrees) when
        /// largeArc belongs to the covered angle, the uncovered rest otherwise.
        /// </summary>
        internal static string GetDimensionValues(double sectorCovered, double x, double y, double radius, double endX, double endY, double startX, double startY, int largeArc)
        {
            bool isCovered = largeArc == (sectorCovered >= 180 ? 1 : 0);
            double angle = isCovered ? sectorCovered : 360 - sectorCovered;
            if (angle <= 0)
            {
                return string.Empty;
            }

            string top = Format(x) + " " + Format(y - radius);
            if (angle >= 360)
            {
                return "M " + top + " A " + Format(radius) + " " + Format(radius) + " 0 1 1 " + Format(x) + " " + Format(y + radius) + " A " + Format(radius) + " " + Format(radius) + " 0 1 1 " + top + " Z";
            }

            string edge = Format(Math.Round((x + (radius * Math.Cos((sectorCovered - 90) * (Math.PI / 180)))) * 100) / 100) + " " + Format(Math.Round((y + (radius * Math.Sin((sectorCovered - 90) * (Math.PI / 180)))) * 100) / 100);
            string arc = " A " + Format(radius) + " " + Format(radius) + " 0 " + largeArc.ToString(CultureInfo.InvariantCulture) + " 1 ";
            return "M " + Format(x) + " " + Format(y) + " L " + (isCovered ? top + arc + edge : edge + arc + top) + " Z";
        }

        /// <summary>
        /// A text color that reads on the given fill: black on light colors, white on dark ones.
        /// </summary>
        internal static string GetSaturatedColor(string color)
        {
            string hex = color?.TrimStart('#') ?? string.Empty;
            if (hex.Length == 3)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }

            if (hex.Length < 6 || !int.TryParse(hex.Substring(0, 6), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int rgb))
            {
                return "#000000";
            }

            double brightness = ((((rgb >> 16) & 255) * 299) + (((rgb >> 8) & 255) * 587) + ((rgb & 255) * 114)) / 1000.0;
            return brightness >= 128 ? "#000000" : "#FFFFFF";
        }

        internal static bool IsCellSelected(List<RectModel> selectedCells, string id, bool allowSelection)
        {
            return allowSelection && selectedCells.Exists(cell => cell != null && cell.ID == id);
        }

        /// <summary>
        /// The labels of a category axis without labels, a numeric axis or a date-time axis of the given data
        /// length. A date-time axis has a label for every cell, the first drawn cell of each span labelled by the
        /// span; it also gives the date of every cell and how many cells each label spans, both in the drawn order.
        /// </summary>
        internal static List<string> GetNumericLabels(int labelLength, HeatMapCommonAxis axis, out List<string> dateTimeLabels, out List<int> intervalData)
        {
            List<string> labels = new List<string>();
            dateTimeLabels = new List<string>();
            intervalData = new List<int>();
            if (axis.ValueType == ValueType.DateTime)
            {
                DateTime start = axis.Minimum != null ? Convert.ToDateTime(axis.Minimum, CultureInfo.InvariantCulture) : new DateTime(1970, 1, 1);
                DateTime? end = axis.Maximum != null ? Convert.ToDateTime(axis.Maximum, CultureInfo.InvariantCulture) : null;
                List<DateTime> cells = new List<DateTime>();
                for (DateTime date = start; end != null ? date <= end : cells.Count < labelLength; date = AddInterval(date, axis.IntervalType, axis.Increment))
                {
                    cells.Add(date);
                }

                // A y-axis that is not inversed and an inversed x-axis are drawn from their last cell and their labels
                // are reversed after this, so the dates, the spans and the label of each span run in the drawn order.
                bool reversed = (axis is HeatMapYAxis) != axis.IsInversed;
                if (reversed)
                {
                    cells.Reverse();
                }

                dateTimeLabels = cells.Select(date => FormatDate(date, axis.LabelFormat, axis.IntervalType)).ToList();
                for (int i = 0; i < cells.Count;)
                {
                    // A label spans the cells up to the next change of the ShowLabelOn unit, or Interval cells.
                    int span = 1;
                    while (i + span < cells.Count && (axis.ShowLabelOn != LabelType.None ? SameUnit(cells[i], cells[i + span], axis.ShowLabelOn) : span < axis.Interval))
                    {
                        span++;
                    }

                    labels.Add(axis.ShowLabelOn != LabelType.None && string.IsNullOrEmpty(axis.LabelFormat) ? FormatDate(cells[i], null, (IntervalType)((int)axis.ShowLabelOn - 1)) : dateTimeLabels[i]);
                    labels.AddRange(dateTimeLabels.GetRange(i + 1, span - 1));
                    intervalData.Add(span);
                    i += span;
                }

                // Without bounds and with an interval other than 1 the callers count the cells by the length of the
                // interval list, so it gets an entry for every cell.
                if (axis.Minimum == null && axis.Maximum == null && axis.Interval != 1)
                {
                    intervalData.AddRange(Enumerable.Repeat(1, cells.Count - intervalData.Count));
                }

                if (reversed)
                {
                    labels.Reverse();
                }

                return labels;
            }

            if (axis.ValueType == ValueType.Numeric)
            {
                double start = axis.Minimum != null ? Convert.ToDouble(axis.Minimum, CultureInfo.InvariantCulture) : 0;
                double increment = axis.Increment > 0 ? axis.Increment : 1;
                for (int i = 0; axis.Maximum != null ? start + (i * increment) <= Convert.ToDouble(axis.Maximum, CultureInfo.InvariantCulture) : i < labelLength; i++)
                {
                    labels.Add((start + (i * increment)).ToString(CultureInfo.InvariantCulture));
                }

                return labels;
            }

            GetMinMaxValue(axis, labelLength, out double minimum, out double maximum, false);
            for (double i = minimum; i <= maximum; i++)
            {
                labels.Add(i.ToString(CultureInfo.InvariantCulture));
            }

            return labels;
        }

        /// <summary>
        /// The first and last label index of an axis: its Minimum and Maximum, else 0 and the last index.
        /// </summary>
        internal static void GetMinMaxValue(HeatMapCommonAxis axis, int labelLength, out double minimum, out double maximum, bool isDateTime)
        {
            minimum = axis.Minimum != null && !isDateTime ? Convert.ToDouble(axis.Minimum, CultureInfo.InvariantCulture) : 0;
            maximum = axis.Maximum != null && !isDateTime ? Convert.ToDouble(axis.Maximum, CultureInfo.InvariantCulture) : labelLength - 1;
            if (minimum > maximum)
            {
                (minimum, maximum) = (maximum, minimum);
            }
        }

        /// <summary>
        /// The literal text of a label format, without its placeholder.
        /// </summary>
        internal static string SplitLabelFormat(string format, string placeholder)
        {
            return format.Replace(placeholder, string.Empty, StringComparison.Ordinal);
        }

        /// <summary>
        /// The cells in the rows and columns between two cells, both included.
        /// </summary>
        internal static List<RectModel> GetSelectedCells(RectModel currentRect, RectModel startRect, HashSet<RectModel> rectPosition)
        {
            int minRow = Math.Min(currentRect.XIndex, startRect.XIndex);
            int maxRow = Math.Max(currentRect.XIndex, startRect.XIndex);
            int minColumn = Math.Min(currentRect.YIndex, startRect.YIndex);
            int maxColumn = Math.Max(currentRect.YIndex, startRect.YIndex);
            return rectPosition.Where(rect => rect.XIndex >= minRow && rect.XIndex <= maxRow && rect.YIndex >= minColumn && rect.YIndex <= maxColumn).ToList();
        }

        private static string Format(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static DateTime AddInterval(DateTime date, IntervalType intervalType, double increment)
        {
            increment = increment > 0 ? increment : 1;
            switch (intervalType)
            {
                case IntervalType.Years:
                    return date.AddYears((int)increment);
                case IntervalType.Months:
                    return date.AddMonths((int)increment);
                case IntervalType.Hours:
                    return date.AddHours(increment);
                case IntervalType.Minutes:
                    return date.AddMinutes(increment);
                default:
                    return date.AddDays(increment);
            }
        }

        private static bool SameUnit(DateTime first, DateTime second, LabelType unit)
        {
            switch (unit)
            {
                case LabelType.Years:
                    return first.Year == second.Year;
                case LabelType.Months:
                    return first.Year == second.Year && first.Month == second.Month;
                case LabelType.Days:
                    return first.Date == second.Date;
                default:
                    return first.Date == second.Date && first.Hour == second.Hour;
            }
        }

        private static string FormatDate(DateTime date, string format, IntervalType intervalType)
        {
            if (string.IsNullOrEmpty(format) || format.Contains("{value}", StringComparison.Ordinal))
            {
                format = intervalType == IntervalType.Years ? "yyyy" : intervalType == IntervalType.Months ? "MMM yyyy" : intervalType == IntervalType.Days ? "dd MMM" : "HH:mm";
            }

            return date.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
