/*
 * Supplies the Linear Gauge's per-theme style defaults and range colour palettes, maps axis values
 * to 0–1 coefficients, measures and trims label text, formats label values, and builds the
 * placement and SVG path data for marker pointers. The static members (GetTheme, WithinRange,
 * GetRangeColor, ValueToCoefficient, GetRangePalette) work only on their arguments and need no
 * instance. The instance members share a per-instance character-size cache and an invariant
 * culture. Text measurement runs CalculateTextWidth → PixelToNumber and GetCharSize, and both
 * TrimText and the Text marker shape in CalculateShapes measure through CalculateTextWidth. No
 * call order is required beyond creating an instance for the measuring and formatting methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Blazor;
using System.Text.Json;
using Syncfusion.Blazor.Internal;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// Specifies the gauge helper methods.
    /// </summary>
    public class GaugeHelper
    {
        /// <summary>
        /// Specifies the font information of the Linear Gauge.
        /// </summary>
        private FontInfo fontInfo = new FontInfo();

        /// <summary>
        /// Specifies the character base font value.
        /// </summary>
        private double baseFont = 100;

        /// <summary>
        /// Comparison used by the string Replace calls in PixelToNumber and TextFormatter. It is
        /// culture-invariant but case-sensitive, so PixelToNumber lowercases its input first so
        /// that "PX" is still removed.
        /// </summary>
        private StringComparison comparison = StringComparison.InvariantCulture;

        /// <summary>
        /// Specifies the linear gauge character collection sizes.
        /// </summary>
        private Dictionary<string, Size> sizePerCharacter = new Dictionary<string, Size>();

        /// <summary>
        /// Invariant culture used for lowercasing, for parsing pixel strings and for every number
        /// written into marker path data, so decimals use a period whatever the user's culture is.
        /// </summary>
        private CultureInfo culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Returned by TrimText in place of a bare ellipsis when not even one character followed by
        /// "..." fits in the available width.
        /// </summary>
        private const string SPACE = " ";

        /// <summary>
        /// Returns the theme style.
        /// </summary>
        /// <param name="theme">Specifies the theme.</param>
        /// <returns>Returns the theme style.</returns>
        internal static ThemeStyle GetTheme(Theme theme)
        {
            // A fresh ThemeStyle is built on each call, so a caller can change the returned object
            // without affecting other gauges.
            ThemeStyle themeStyle = new ThemeStyle();
            // Matches on the enum member's name, so the case labels must spell the names exactly;
            // any name without a case falls to the default block.
            switch (theme.ToString())
            {
                // These three dark themes share one style set. This set and HighContrast leave
                // ContainerBackground unset, so it keeps whatever default ThemeStyle itself gives
                // it.
                case "MaterialDark":
                case "FabricDark":
                case "BootstrapDark":
                    {
                        themeStyle.BackgroundColor = "#333232";
                        themeStyle.TitleFontColor = "#FFFFFF";
                        themeStyle.TitleFontSize = "15px";
                        themeStyle.TooltipFillColor = "#FFFFFF";
                        themeStyle.TooltipFontColor = "#000000";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#DADADA";
                        themeStyle.LineColor = "#C8C8C8";
                        themeStyle.MajorTickColor = "#C8C8C8";
                        themeStyle.MinorTickColor = "#9A9A9A";
                        themeStyle.PointerColor = "#9A9A9A";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.FontWeight = "normal";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "normal";
                        themeStyle.ContainerBorderColor = "#bfbfbf";
                        break;
                    }

                case "HighContrast":
                    {
                        themeStyle.BackgroundColor = "#000000";
                        themeStyle.TitleFontColor = "#FFFFFF";
                        themeStyle.TitleFontSize = "15px";
                        themeStyle.TooltipFillColor = "#ffffff";
                        themeStyle.TooltipFontColor = "#000000";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#FFFFFF";
                        themeStyle.LineColor = "#FFFFFF";
                        themeStyle.MajorTickColor = "#FFFFFF";
                        themeStyle.MinorTickColor = "#FFFFFF";
                        themeStyle.PointerColor = "#FFFFFF";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.FontWeight = "normal";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "normal";
                        themeStyle.ContainerBorderColor = "#bfbfbf";
                        break;
                    }

                // Unlike the dark and HighContrast sets above, from here on each theme also sets
                // ContainerBackground.
                case "Bootstrap4":
                    {
                        themeStyle.BackgroundColor = "#FFFFFF";
                        themeStyle.TitleFontColor = "#212529";
                        themeStyle.TitleFontSize = "16px";
                        themeStyle.TooltipFillColor = "#000000";
                        themeStyle.TooltipFontColor = "#FFFFFF";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#212529";
                        themeStyle.LineColor = "#ADB5BD";
                        themeStyle.MajorTickColor = "#ADB5BD";
                        themeStyle.MinorTickColor = "#CED4DA";
                        themeStyle.PointerColor = "#6C757D";
                        themeStyle.ContainerBackground = "#F8F9FA";
                        themeStyle.FontFamily = "HelveticaNeue-Medium";
                        themeStyle.FontSize = "12px";
                        themeStyle.FontWeight = "normal";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "normal";
                        themeStyle.ContainerBorderColor = "#bfbfbf";
                        break;
                    }

                case "Material":
                    {
                        themeStyle.BackgroundColor = "#FFFFFF";
                        themeStyle.TitleFontColor = "#424242";
                        themeStyle.TitleFontSize = "15px";
                        themeStyle.TooltipFillColor = "#000000";
                        themeStyle.TooltipFontColor = "#FFFFFF";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#686868";
                        themeStyle.LineColor = "#a6a6a6";
                        themeStyle.MajorTickColor = "#a6a6a6";
                        themeStyle.MinorTickColor = "#a6a6a6";
                        themeStyle.PointerColor = "#a6a6a6";
                        themeStyle.ContainerBackground = "#e0e0e0";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.FontWeight = "normal";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "normal";
                        themeStyle.ContainerBorderColor = "#bfbfbf";
                        break;
                    }

                // The Material3 sets use numeric font weights ("400", "500") in place of "normal",
                // and a transparent background.
                case "Material3":
                    {
                        themeStyle.BackgroundColor = "transparent";
                        themeStyle.TitleFontColor = "#1C1B1F";
                        themeStyle.TitleFontSize = "16px";
                        themeStyle.TooltipFillColor = "#313033";
                        themeStyle.TooltipFontColor = "#F4EFF4";
                        themeStyle.TooltipFontSize = "14px";
                        themeStyle.LabelColor = "#1E192B";
                        themeStyle.LineColor = "#C4C7C5";
                        themeStyle.MajorTickColor = "#C4C7C5";
                        themeStyle.MinorTickColor = "#C4C7C5";
                        themeStyle.PointerColor = "#49454E";
                        themeStyle.ContainerBackground = "#E7E0EC";
                        themeStyle.FontFamily = "Roboto";
                        themeStyle.FontSize = "12px";
                        themeStyle.FontWeight = "400";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "500";
                        themeStyle.ContainerBorderColor = "#E7E0EC";
                        break;
                    }

                case "Material3Dark":
                    {
                        themeStyle.BackgroundColor = "transparent";
                        themeStyle.TitleFontColor = "#E6E1E5";
                        themeStyle.TitleFontSize = "16px";
                        themeStyle.TooltipFillColor = "#E6E1E5";
                        themeStyle.TooltipFontColor = "#313033";
                        themeStyle.TooltipFontSize = "14px";
                        themeStyle.LabelColor = "#E6E1E5";
                        themeStyle.LineColor = "#938F99";
                        themeStyle.MajorTickColor = "#938F99";
                        themeStyle.MinorTickColor = "#938F99";
                        themeStyle.PointerColor = "#CAC4D0";
                        themeStyle.ContainerBackground = "#49454F";
                        themeStyle.FontFamily = "Roboto";
                        themeStyle.FontSize = "12px";
                        themeStyle.FontWeight = "400";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "500";
                        themeStyle.ContainerBorderColor = "#49454F";
                        break;
                    }

                // "rgba(255,255,255, 0.0)" has zero alpha, so the background and container colours
                // are fully transparent for this theme.
                case "Tailwind":
                    {
                        themeStyle.BackgroundColor = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TitleFontColor = "#374151";
                        themeStyle.TooltipFillColor = "#111827";
                        themeStyle.TooltipFontColor = "#F9FAFB";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#6B7280";
                        themeStyle.LineColor = "#E5E7EB";
                        themeStyle.MajorTickColor = "#9CA3AF";
                        themeStyle.MinorTickColor = "#9CA3AF";
                        themeStyle.PointerColor = "#1F2937";
                        themeStyle.FontFamily = "Inter";
                        themeStyle.FontSize = "12px";
                        themeStyle.ContainerBackground = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "500";
                        themeStyle.FontStyle = "normal";
                        themeStyle.FontWeight = "normal";
                        themeStyle.ContainerBorderColor = "#E5E7EB";
                        break;
                    }

                case "TailwindDark":
                    {
                        themeStyle.BackgroundColor = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TitleFontColor = "#D1D5DB";
                        themeStyle.TooltipFillColor = "#F9FAFB";
                        themeStyle.TooltipFontColor = "#1F2937";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#9CA3AF";
                        themeStyle.LineColor = "#374151";
                        themeStyle.MajorTickColor = "#6B7280";
                        themeStyle.MinorTickColor = "#6B7280";
                        themeStyle.PointerColor = "#9CA3AF";
                        themeStyle.FontFamily = "Inter";
                        themeStyle.FontSize = "12px";
                        themeStyle.ContainerBackground = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "500";
                        themeStyle.FontStyle = "normal";
                        themeStyle.FontWeight = "normal";
                        themeStyle.ContainerBorderColor = "#4b5563";
                        break;
                    }

                case "Tailwind3":
                    {
                        themeStyle.BackgroundColor = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TitleFontColor = "#111827";
                        themeStyle.TooltipFillColor = "#111827";
                        themeStyle.TooltipFontColor = "#F9FAFB";
                        themeStyle.TooltipFontSize = "12px";
                        themeStyle.LabelColor = "#4B5563";
                        themeStyle.LineColor = "#E5E7EB";
                        themeStyle.MajorTickColor = "#D1D5DB";
                        themeStyle.MinorTickColor = "#D1D5DB";
                        themeStyle.PointerColor = "#1F2937";
                        themeStyle.FontFamily = "Inter";
                        themeStyle.FontSize = "12px";
                        themeStyle.ContainerBackground = "#E5E7EB";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "600";
                        themeStyle.FontStyle = "normal";
                        themeStyle.FontWeight = "400";
                        themeStyle.ContainerBorderColor = "#E5E7EB";
                        break;
                    }

                case "Tailwind3Dark":
                    {
                        themeStyle.BackgroundColor = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TitleFontColor = "#FFFFFF";
                        themeStyle.TooltipFillColor = "#F9FAFB";
                        themeStyle.TooltipFontColor = "#1F2937";
                        themeStyle.TooltipFontSize = "12px";
                        themeStyle.LabelColor = "#D1D5DB";
                        themeStyle.LineColor = "#282F3C";
                        themeStyle.MajorTickColor = "#374151";
                        themeStyle.MinorTickColor = "#374151";
                        themeStyle.PointerColor = "#6B7280";
                        themeStyle.FontFamily = "Inter";
                        themeStyle.FontSize = "12px";
                        themeStyle.ContainerBackground = "#282F3C";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "600";
                        themeStyle.FontStyle = "normal";
                        themeStyle.FontWeight = "400";
                        themeStyle.ContainerBorderColor = "#282F3C";
                        break;
                    }

                case "Bootstrap5":
                    {
                        themeStyle.BackgroundColor = "transparent";
                        themeStyle.TitleFontColor = "#212529";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TooltipFillColor = "#000000";
                        themeStyle.TooltipFontColor = "#FFFFFF";
                        themeStyle.TooltipFontSize = "12px";
                        themeStyle.LabelColor = "#212529";
                        themeStyle.LineColor = "#E9ECEF";
                        themeStyle.MajorTickColor = "#CED4DA";
                        themeStyle.MinorTickColor = "#CED4DA";
                        themeStyle.PointerColor = "#343A40";
                        themeStyle.ContainerBackground = "#E9ECEF";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.FontWeight = "400";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "400";
                        themeStyle.ContainerBorderColor = "#E9ECEF";
                        break;
                    }

                case "Bootstrap5Dark":
                    {
                        themeStyle.BackgroundColor = "transparent";
                        themeStyle.TitleFontColor = "#DEE2E6";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TooltipFillColor = "#FFFFFF";
                        themeStyle.TooltipFontColor = "#212529";
                        themeStyle.TooltipFontSize = "12px";
                        themeStyle.LabelColor = "#DEE2E6";
                        themeStyle.LineColor = "#343A40";
                        themeStyle.MajorTickColor = "#6C757D";
                        themeStyle.MinorTickColor = "#6C757D";
                        themeStyle.PointerColor = "#ADB5BD";
                        themeStyle.ContainerBackground = "#343A40";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.FontWeight = "400";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "400";
                        themeStyle.ContainerBorderColor = "#343A40";
                        break;
                    }

                case "Fluent":
                    {
                        themeStyle.BackgroundColor = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TitleFontColor = "#201F1E";
                        themeStyle.TooltipFillColor = "#FFFFFF";
                        themeStyle.TooltipFontColor = "#323130";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#3B3A39";
                        themeStyle.LineColor = "#EDEBE9";
                        themeStyle.MajorTickColor = "#C8C6C4";
                        themeStyle.MinorTickColor = "#C8C6C4";
                        themeStyle.PointerColor = "#A19F9D";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.ContainerBackground = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "600";
                        themeStyle.FontStyle = "normal";
                        themeStyle.FontWeight = "400";
                        themeStyle.ContainerBorderColor = "#EDEBE9";
                        break;
                    }

                case "FluentDark":
                    {
                        themeStyle.BackgroundColor = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TitleFontColor = "#F3F2F1";
                        themeStyle.TooltipFillColor = "#252423";
                        themeStyle.TooltipFontColor = "#F3F2F1";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#C8C6C4";
                        themeStyle.LineColor = "#292827";
                        themeStyle.MajorTickColor = "#484644";
                        themeStyle.MinorTickColor = "#484644";
                        themeStyle.PointerColor = "#797775";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.ContainerBackground = "rgba(255,255,255, 0.0)";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "600";
                        themeStyle.FontStyle = "normal";
                        themeStyle.FontWeight = "400";
                        themeStyle.ContainerBorderColor = "#292827";
                        break;
                    }

                case "Fluent2":
                    {
                        themeStyle.BackgroundColor = "transparent";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TitleFontColor = "#242424";
                        themeStyle.TooltipFillColor = "#FFFFFF";
                        themeStyle.TooltipFontColor = "#242424";
                        themeStyle.TooltipFontSize = "12px";
                        themeStyle.LabelColor = "#616161";
                        themeStyle.LineColor = "#EDEBE9";
                        themeStyle.MajorTickColor = "#C8C6C4";
                        themeStyle.MinorTickColor = "#C8C6C4";
                        themeStyle.PointerColor = "#A19F9D";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.ContainerBackground = "#EDEBE9";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "600";
                        themeStyle.FontStyle = "normal";
                        themeStyle.FontWeight = "400";
                        themeStyle.ContainerBorderColor = "#EDEBE9";
                        break;
                    }

                // Fluent2Dark and Fluent2HighContrast share one block. Only the tooltip fill,
                // tooltip border and label colour differ, and the inner branch chooses between
                // them.
                case "Fluent2Dark":
                case "Fluent2HighContrast":
                    {
                        themeStyle.BackgroundColor = "transparent";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.TitleFontColor = "#FFFFFF";
                        // The name is tested again to pick the variant. The high-contrast branch
                        // is the only place in this method that sets TooltipBorderWidth and
                        // TooltipBorderColor, giving a 1-wide white border on a black tooltip.
                        if (theme.ToString() == "Fluent2Dark")
                        {
                            themeStyle.TooltipFillColor = "#292929";
                            themeStyle.LabelColor = "#ADADAD";
                        }
                        else
                        {
                            themeStyle.TooltipFillColor = "#000";
                            themeStyle.TooltipBorderWidth = 1;
                            themeStyle.TooltipBorderColor = "#FFF";
                            themeStyle.LabelColor = "#FFF";
                        }

                        themeStyle.TooltipFontColor = "#FFFFFF";
                        themeStyle.TooltipFontSize = "12px";
                        themeStyle.LineColor = "#292827";
                        themeStyle.MajorTickColor = "#484644";
                        themeStyle.MinorTickColor = "#484644";
                        themeStyle.PointerColor = "#8A8886";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontSize = "12px";
                        themeStyle.ContainerBackground = "#292827";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "600";
                        themeStyle.FontStyle = "normal";
                        themeStyle.FontWeight = "400";
                        themeStyle.ContainerBorderColor = "#292827";
                        break;
                    }

                // Every theme name without its own case gets this light style. It matches the
                // Material set except that TitleFontSize is "14px" rather than "15px".
                default:
                    {
                        themeStyle.BackgroundColor = "#FFFFFF";
                        themeStyle.TitleFontColor = "#424242";
                        themeStyle.TooltipFillColor = "#000000";
                        themeStyle.TooltipFontColor = "#ffffff";
                        themeStyle.TooltipFontSize = "13px";
                        themeStyle.LabelColor = "#686868";
                        themeStyle.LineColor = "#a6a6a6";
                        themeStyle.MajorTickColor = "#a6a6a6";
                        themeStyle.MinorTickColor = "#a6a6a6";
                        themeStyle.PointerColor = "#a6a6a6";
                        themeStyle.ContainerBackground = "#e0e0e0";
                        themeStyle.FontFamily = "Segoe UI";
                        themeStyle.FontWeight = "normal";
                        themeStyle.FontStyle = "normal";
                        themeStyle.TitleFontStyle = "normal";
                        themeStyle.TitleFontWeight = "normal";
                        themeStyle.ContainerBorderColor = "#bfbfbf";
                        themeStyle.TitleFontSize = "14px";
                        themeStyle.FontSize = "12px";
                        break;
                    }
            }

            return themeStyle;
        }

        /// <summary>
        /// Method to check whether the values lie within the axis minimum and maximum values.
        /// </summary>
        /// <param name="rangeValue">Specifies the range values.</param>
        /// <param name="start">Specifies the start value.</param>
        /// <param name="end">Specifies the end value.</param>
        /// <param name="max">Specifies the max value.</param>
        /// <param name="min">Specifies the min value.</param>
        /// <param name="type">Specifies the value type.</param>
        /// <returns>Returns true if the values are within the range.</returns>
        internal static bool WithinRange(double rangeValue, double start, double end, double max, double min, string type)
        {
            bool value;
            // The type string is compared case-sensitively with "pointer". Any other value,
            // including null, takes the range branch.
            if (type == "pointer")
            {
                // Pointer check: both bounds are inclusive, and start and end are ignored. With
                // min 0 and max 100, a value of 100 passes and 100.5 fails.
                value = rangeValue <= max && rangeValue >= min;
            }
            else
            {
                // Range check: both ends must lie inside [min, max], and rangeValue is ignored.
                // Start 20 and end 120 with max 100 fails even though part of the range overlaps.
                // The order of start and end is not checked, so start 80 and end 20 passes.
                value = start <= max && start >= min && end <= max && end >= min;
            }

            return value;
        }

        /// <summary>
        /// Get the gauge range color.
        /// </summary>
        /// <param name="rangeValue">Specifies the range value.</param>
        /// <param name="range">Specifies the linear gauge ranges.</param>
        /// <returns>Returns the gauge range color.</returns>
        internal static string GetRangeColor(double rangeValue, List<LinearGaugeRange> range)
        {
            // Stays empty when no range contains the value, so callers receive string.Empty rather
            // than null.
            string color = string.Empty;
            for (int i = 0; i < range.Count; i++)
            {
                // Both ends are inclusive and the first matching range wins. With ranges [0,50]
                // and [50,100], a value of 50 takes the first range's colour. A range whose Start
                // is greater than its End never matches.
                if (rangeValue >= range[i].Start && range[i].End >= rangeValue)
                {
                    color = range[i].Color;
                    break;
                }
            }

            return color;
        }

        /// <summary>
        /// Method to return the coefficient by value.
        /// </summary>
        /// <param name="rangeValue">Specifies the range value.</param>
        /// <param name="axis">Specifies the linear gauge axis.</param>
        /// <param name="orientation">Specifies the linear gauge orientation.</param>
        /// <param name="range">Specifies the linear gauge range.</param>
        /// <param name="type">Specifies the container type.</param>
        /// <returns>Returns the value coefficient.</returns>
        internal static double ValueToCoefficient(double rangeValue, LinearGaugeAxis axis, Orientation orientation, VisibleRange range, ContainerType type)
        {
            // Fraction of the visible range covered by the value. With Min 0 and Delta 100, a
            // value of 25 gives 0.25. A Delta of zero gives infinity or NaN under double
            // arithmetic rather than an exception.
            double coefficient = (rangeValue - range.Min) / range.Delta;
            // Flips the fraction by orientation and inversion. For 0.25: vertical and not inversed
            // gives 0.75, vertical and inversed gives 0.25, horizontal and not inversed gives
            // 0.25, horizontal and inversed gives 0.75. A thermometer container is always treated
            // as not inversed, whatever IsInversed says.
            coefficient = orientation == Orientation.Vertical ?
                type == ContainerType.Thermometer || axis.IsInversed == false ? 1 - coefficient : coefficient :
                type == ContainerType.Thermometer || axis.IsInversed == false ? coefficient : 1 - coefficient;
            return coefficient;
        }

        /// <summary>
        /// Method to calculate the SVG text width.
        /// </summary>
        /// <param name="text">Specifies the text to be calculated.</param>
        /// <param name="font">Specifies the font of the text.</param>
        /// <returns>Returns the text width.</returns>
        internal Size CalculateTextWidth(string text, LinearGaugeFontSettings font)
        {
            double width = 0;
            double maxHeight = 0;
            Size size = new Size();
            // The font size is parsed once per call. "12px" gives 12, and an empty or null size
            // gives 0, which makes the measured size zero.
            int baseFontSize = this.PixelToNumber(font.Size);
            int number = text.Length;
            // Widths are summed and the height is the tallest character, so the text is measured
            // as a single line. Each character's size is taken at the base font of 100 from the
            // cache.
            for (int i = 0; i < number; i++)
            {
                size = this.GetCharSize(text[i], font);
                width += size.Width;
                maxHeight = Math.Max(size.Height, maxHeight);
            }

            // Scales the base-100 sums to the real font size. Two characters with no table entry
            // (75 each) in a "12px" font give width 150 × 12 / 100 = 18 and height 130 × 12 / 100
            // = 15.6.
            return new Size()
            {
                Width = (width * baseFontSize) / this.baseFont,
                Height = (maxHeight * baseFontSize) / this.baseFont,
            };
        }

        /// <summary>
        /// Method to trim the text by passed available width.
        /// </summary>
        /// <param name="width">Specifies the maximum width of the text.</param>
        /// <param name="text">Specifies the text.</param>
        /// <param name="font">Specifies the label font.</param>
        /// <returns>Returns the trimmed text.</returns>
        internal string TrimText(double width, string text, LinearGaugeFontSettings font)
        {
            string result = text;
            // Text that already fits is returned unchanged, without any ellipsis.
            if (this.CalculateTextWidth(result, font).Width > width)
            {
                int length = result.Length;
                // The first candidate is the whole text plus "...". Each step drops one more
                // trailing character, and every candidate is measured again in full; the
                // per-character cache keeps these repeated measurements cheap.
                for (int i = length; i >= 0; i--)
                {
                    result = text.Substring(0, i) + "...";
                    // The candidate's length is i + 3, so it is below 4 only on the last step (i =
                    // 0), when only the bare ellipsis is left.
                    if (this.CalculateTextWidth(result, font).Width <= width || result.Length < 4)
                    {
                        if (result.Length < 4)
                        {
                            // Reached only when even the first character plus "..." is wider than
                            // the limit. A single space is returned in place of the ellipsis.
                            result = SPACE;
                        }

                        return result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Method to convert the pixel to number. 
        /// </summary>
        /// <param name="pixel">Specifies the string value in pixel format.</param>
        /// <returns>Returns the number value.</returns>
        internal int PixelToNumber(string pixel)
        {
            // Expects a whole-number pixel string such as "14px" or "14PX", which gives 14. A null
            // or empty string gives 0. Text that Convert.ToInt32 cannot parse, such as "12.5px" or
            // "1em", throws a FormatException.
            return !string.IsNullOrEmpty(pixel) ? Convert.ToInt32(pixel.ToLower(this.culture).Replace("px", string.Empty, this.comparison), culture) : 0;
        }

        /// <summary>
        /// Returns the formatted value.
        /// </summary>
        /// <param name="styleFormat">Specifies the style format.</param>
        /// <param name="data">Specifies the format data.</param>
        /// <param name="format">Specifies the value format.</param>
        /// <returns>Returns the formatted value.</returns>
        internal string TextFormatter(string styleFormat, double data, string format)
        {
            // Stays empty when no numeric format is given, so the result then depends only on
            // styleFormat.
            string cloneText = string.Empty;
            if (!string.IsNullOrEmpty(format))
            {
                cloneText = Syncfusion.Blazor.Internal.Intl.GetNumericFormat<double>(data, format);
            }

            // Trace with no format, styleFormat "{value}°C" and data 25.5: the prefix is empty and
            // the result is "25.5°C". When styleFormat is empty the formatted number (or an empty
            // string) is returned as is. When both are given, the formatted number stripped of its
            // digits and minus signs is placed in front of the substituted styleFormat.
            styleFormat = !string.IsNullOrEmpty(styleFormat) ? (GaugeHelper.RemoveIntegers(cloneText)) + styleFormat.Replace("{value}", data.ToString(this.culture), this.comparison) : cloneText;
            return styleFormat;
        }

        /// <summary>
        /// Method to calculate the shape of the marker pointer.
        /// </summary>
        /// <param name="location">Specifies the marker pointer location.</param>
        /// <param name="shape">Specifies the marker pointer shape.</param>
        /// <param name="size">Specifies the marker pointer shape size.</param>
        /// <param name="url">Specifies the marker pointer image URL.</param>
        /// <param name="orientation">Specifies the linear gauge orientation.</param>
        /// <param name="axis">Specifies the linear gauge axis.</param>
        /// <param name="axisIndex">Specifies the axis index.</param>
        /// <param name="pointer">Specifies the linear gauge pointer.</param>
        /// <param name="pointerIndex">Specifies the pointer index.</param>
        /// <param name="id">Specifies the linear gauge identifier.</param>
        /// <param name="markerPointerTextFontFamily">Specifies the pointer text font family.</param>
        /// <returns>Returns the rectangle options.</returns>
        internal RectOptions CalculateShapes(DomRect location, MarkerType shape, Size size, string url, Orientation orientation, LinearGaugeAxis axis, int axisIndex, LinearGaugePointer pointer, int pointerIndex, string id, string markerPointerTextFontFamily)
        {
            // The path stays empty for Circle, Rectangle, Image and any shape without a case
            // below. For those shapes only the position, size and radius fields describe the
            // shape.
            string path = string.Empty;

            double width = size.Width;
            double height = size.Height;

            double x = location.X;
            double y = location.Y;
            double radius = 0;
            // Set only for the Text shape. Its being non-null is what fills TextStyle in the
            // result.
            LinearGaugeFontSettings textFont = null;
            switch (shape)
            {
                case MarkerType.Circle:
                    // Radius is a quarter of width plus height, so a 10 × 20 marker has radius
                    // 7.5. Radius is left at 0 for every other shape.
                    radius = (width + height) / 4;
                    // Vertical gauge: the marker moves one radius sideways onto its chosen side.
                    // When the axis is not opposed, every placement except Far goes left (x − r).
                    // When it is opposed, only Near goes left and all others go right. Horizontal
                    // gauges keep x.
                    x = (orientation == Orientation.Vertical) ? (axis.OpposedPosition == false ? ((pointer.Placement != Placement.Far) ? x - radius : x + radius) : (pointer.Placement == Placement.Near ? x - radius : x + radius)) : x;
                    // Horizontal gauge: the same side rule along y. When the axis is not opposed,
                    // Far moves down (y + r) and all others move up. When it is opposed, Near
                    // moves up and all others move down. Vertical gauges keep y.
                    y = (orientation == Orientation.Vertical) ? y : (axis.OpposedPosition == false ? ((pointer.Placement == Placement.Far) ? y + radius : y - radius) : (pointer.Placement == Placement.Near ? y - radius : y + radius));
                    break;

                case MarkerType.Diamond:
                    // On a vertical gauge the diamond's left vertex moves a full width to the left
                    // when it sits on the near side, so the diamond ends at the location;
                    // otherwise it starts there. On a horizontal gauge it is centred on x.
                    x = (orientation == Orientation.Vertical) ? ((axis.OpposedPosition == false && pointer.Placement != Placement.Far) || ((axis.OpposedPosition == true && pointer.Placement == Placement.Near)) ? x - width : x) : (x - (width / 2));
                    // On a horizontal gauge the diamond is pushed half its height up or down by
                    // the same side rule as the circle. On a vertical gauge y is unchanged,
                    // because the diamond's left and right vertices already sit on y.
                    y = (orientation == Orientation.Vertical) ? y : axis.OpposedPosition == false ? (pointer.Placement == Placement.Far ? y + (height / 2) : y - (height / 2)) : (pointer.Placement == Placement.Near ? y - (height / 2) : y + (height / 2));
                    // Four vertices, starting at the left: (x, y), top (x + w/2, y − h/2), right
                    // (x + w, y), bottom (x + w/2, y + h/2), then closed back at the start.
                    path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " L " + (x + (width / 2)).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + " L " + (x + width).ToString(this.culture) + " " + y.ToString(this.culture) + " L " + (x + (width / 2)).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + " L " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " z";
                    break;

                case MarkerType.Rectangle:
                    // Same horizontal side rule as the diamond: a full width to the left on the
                    // near side of a vertical gauge, and centred on x for a horizontal one.
                    x = (orientation == Orientation.Vertical) ? ((axis.OpposedPosition == false && pointer.Placement != Placement.Far) || ((axis.OpposedPosition == true && pointer.Placement == Placement.Near)) ? x - width : x) : (x - (width / 2));
                    // A vertical gauge centres the rectangle on y. A horizontal gauge shifts it
                    // half a height up or down by the side rule.
                    y = (orientation == Orientation.Vertical) ? (y - (height / 2)) : axis.OpposedPosition == false ? (pointer.Placement == Placement.Far ? y + (height / 2) : y - (height / 2)) : (pointer.Placement == Placement.Near ? y - (height / 2) : y + (height / 2));
                    break;

                case MarkerType.Triangle:
                    // Triangles and arrows get no placement or opposed adjustment. Their tip is
                    // the location itself, and the body extends from it.
                    if (orientation == Orientation.Vertical)
                    {
                        // The tip is at (x, y) and the base is a full width to the left at x − w,
                        // spanning y ± h/2.
                        path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " L" + (x - width).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + "L" + (x - width).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + " Z";
                    }
                    else
                    {
                        // The tip is at (x, y) and the base is a full height above at y − h,
                        // spanning x ± w/2.
                        path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " L" + (x + (width / 2)).ToString(this.culture) + " " + (y - height).ToString(this.culture) + "L" + (x - (width / 2)).ToString(this.culture) + " " + (y - height).ToString(this.culture) + " Z";
                    }

                    break;

                case MarkerType.InvertedTriangle:
                    if (orientation == Orientation.Vertical)
                    {
                        // Mirror of the vertical triangle: the base is a full width to the right
                        // at x + w.
                        path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " L" + (x + width).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + "L" + (x + width).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + " Z";
                    }
                    else
                    {
                        // Mirror of the horizontal triangle: the base is a full height below at y
                        // + h.
                        path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " L" + (x + (width / 2)).ToString(this.culture) + " " + (y + height).ToString(this.culture) + "L" + (x - (width / 2)).ToString(this.culture) + " " + (y + height).ToString(this.culture) + " Z";
                    }

                    break;

                case MarkerType.Arrow:
                    if (orientation == Orientation.Vertical)
                    {
                        // Seven points: the tip at (x, y), the head's back corners at x − w/2 and
                        // y ± h/2, then a shaft half the height tall (y − h/4 to y + h/4) running
                        // back to x − w. With w = h = 20, the shaft spans y ± 5 from x − 10 to x −
                        // 20.
                        path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " L" + (x - (width / 2)).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + " L" + (x - (width / 2)).ToString(this.culture) + " " + (y - (height / 2) + (height / 4)).ToString(this.culture) + " L" + (x - width).ToString(this.culture) + " " + (y - (height / 2) + (height / 4)).ToString(this.culture) + " L" + (x - width).ToString(this.culture) + " " + (y + (height / 2) - (height / 4)).ToString(this.culture) + " L" + (x - (width / 2)).ToString(this.culture) + " " + (y + (height / 2) - (height / 4)).ToString(this.culture) + " L" + (x - (width / 2)).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + "z";
                    }
                    else
                    {
                        // The tip is at (x, y) and the head widens up to y − h/2, spanning x ±
                        // w/2. A shaft half the width wide (x ± w/4) then runs up to y − h. The
                        // last two points repeat the same coordinate.
                        path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " L" + (x + (width / 2)).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + " L" + (x + (width / 2) - (width / 4)).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + " L" + (x + (width / 2) - (width / 4)).ToString(this.culture) + " " + (y - height).ToString(this.culture) + " L" + (x - (width / 2) + (width / 4)).ToString(this.culture) + " " + (y - height).ToString(this.culture) + " L" + (x - (width / 2) + (width / 4)).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + " L" + (x - (width / 2)).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + " L" + (x - (width / 2)).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + "z";
                    }

                    break;

                case MarkerType.InvertedArrow:
                    if (orientation == Orientation.Vertical)
                    {
                        // Mirror of the vertical arrow, pointing the other way: the head and shaft
                        // extend to the right, out to x + w.
                        path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + "L" + (x + (width / 2)).ToString(this.culture) + " " + (y - (height / 2)).ToString(this.culture) + " L" + (x + (width / 2)).ToString(this.culture) + " " + (y - (height / 2) + (height / 4)).ToString(this.culture) + " L" + (x + width).ToString(this.culture) + " " + (y - (height / 2) + (height / 4)).ToString(this.culture) + " L" + (x + width).ToString(this.culture) + " " + (y + (height / 2) - (height / 4)).ToString(this.culture) + " L" + (x + (width / 2)).ToString(this.culture) + " " + (y + (height / 2) - (height / 4)).ToString(this.culture) + " L" + (x + (width / 2)).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + "z";
                    }
                    else
                    {
                        // Mirror of the horizontal arrow: the head and shaft extend downward, out
                        // to y + h.
                        path = "M " + x.ToString(this.culture) + " " + y.ToString(this.culture) + " L" + (x + (width / 2)).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + " L" + (x + (width / 2) - (width / 4)).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + " L" + (x + (width / 2) - (width / 4)).ToString(this.culture) + " " + (y + height).ToString(this.culture) + " L" + (x - (width / 2) + (width / 4)).ToString(this.culture) + " " + (y + height).ToString(this.culture) + " L" + (x - (width / 2) + (width / 4)).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + " L" + (x - (width / 2)).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + " L" + (x - (width / 2)).ToString(this.culture) + " " + (y + (height / 2)).ToString(this.culture) + "z";
                    }

                    break;

                case MarkerType.Text:
                    // With no TextStyle on the pointer, a default style is used with only the
                    // passed-in font family applied.
                    var gaugeTextStyle = pointer.TextStyle == null ? new LinearGaugeMarkerTextStyle() { FontFamily = markerPointerTextFontFamily } : pointer.TextStyle;
                    textFont = new LinearGaugeFontSettings { Size = gaugeTextStyle.Size, FontFamily = gaugeTextStyle.FontFamily, FontStyle = gaugeTextStyle.FontStyle, FontWeight = gaugeTextStyle.FontWeight };
                    // The measured text size replaces the width and height passed in, so the size
                    // argument has no effect for Text markers.
                    var textSize = this.CalculateTextWidth(pointer.Text, textFont);
                    height = textSize.Height;
                    width = textSize.Width;
                    // On a vertical gauge with the text on the near side, the text moves half its
                    // width to the left for Inside on a non-opposed axis or Outside on an opposed
                    // one, and a full width to the left otherwise. On the far side, x is kept.
                    x = (orientation == Orientation.Vertical) ? ((axis.OpposedPosition == false && pointer.Placement != Placement.Far) || ((axis.OpposedPosition == true && pointer.Placement == Placement.Near)) ? (((axis.OpposedPosition == false && pointer.Position == Position.Inside) || (axis.OpposedPosition == true && pointer.Position == Position.Outside)) ? x - (width / 2) : x - width) : x) : x;
                    // On a horizontal gauge, y drops by a multiple of the text height chosen by
                    // side and position. For example, with a non-opposed axis, Far placement,
                    // Cross position and height 16, y becomes y + 16 + 4 = y + 20. Near placement
                    // on a non-opposed axis with Outside gives y − 4.
                    y = (orientation == Orientation.Vertical) ? y : axis.OpposedPosition == false ? (pointer.Placement == Placement.Far ? (pointer.Position == Position.Cross ? y + height + (height / 4) : (pointer.Position == Position.Inside ? y + (height * 2) + (height / 4) : y + (height / 2))) : pointer.Position == Position.Cross ? y + (height / 2) : (pointer.Position == Position.Inside ? y + height + (height / 2) : y - (height / 4))) : (pointer.Placement == Placement.Near ? (pointer.Position == Position.Outside ? y + height + (height / 4) : (pointer.Position == Position.Cross ? y + (height / 2) : y - (height / 4))) : (pointer.Position == Position.Cross ? y + height + (height / 4) : pointer.Position == Position.Outside ? y + (height * 2) + (height / 4) : y + (height / 2)));
                    break;

                case MarkerType.Image:
                    // Image markers are centred on the location by moving back half their size on
                    // each axis.
                    y -= height / 2;
                    x -= width / 2;
                    break;
            }

            var rectoptions = new RectOptions();
            rectoptions.X = x;
            rectoptions.Y = y;
            rectoptions.Radius = radius;
            rectoptions.Fill = pointer.Color;
            // Falls back to a transparent stroke when there is no border or the border has no
            // colour, and to a stroke width of 0 when there is no border.
            rectoptions.Stroke = (pointer.Border != null && pointer.Border.Color != null) ? pointer.Border.Color : "transparent";
            rectoptions.StrokeWidth = pointer.Border != null ? pointer.Border.Width : 0;
            rectoptions.MarkType = shape;
            rectoptions.Path = path;
            rectoptions.Opacity = pointer.Opacity;
            // An element id built from the gauge id and both indexes. For example, "gauge", axis 0
            // and pointer 1 give "gauge_AxisIndex_0_MarkerPointer_1".
            rectoptions.Id = id + "_AxisIndex_" + (axisIndex).ToString() + "_MarkerPointer_" + (pointerIndex).ToString();
            rectoptions.Height = height;
            rectoptions.Width = width;
            rectoptions.ImageUrl = url;
            // Null pointer text becomes an empty string, so the result never carries null text.
            rectoptions.Text = string.IsNullOrEmpty(pointer.Text) ? string.Empty : pointer.Text;
            // For Text markers, an inline CSS string such as "font-size:12px;font-family:Segoe
            // UI;font-weight:normal;font-style:normal;". Every other shape gets an empty string.
            rectoptions.TextStyle = textFont != null ? "font-size:" + textFont.Size + ";font-family:" + textFont.FontFamily + ";font-weight:" + textFont.FontWeight + ";font-style:" + textFont.FontStyle + ";" : string.Empty;
            rectoptions.DashArray = pointer.Border != null && pointer.Border.DashArray != null ? pointer.Border.DashArray : string.Empty;
            return rectoptions;
        }

        /// <summary>
        /// Removes every digit and hyphen, keeping only the other characters. For example,
        /// "-1,234.5" becomes ",.".
        /// </summary>
        private static string RemoveIntegers(string input)
        {
            return Regex.Replace(input, @"[\d-]", string.Empty);
        }

        /// <summary>
        /// Returns a character's size at the base font size of 100, computing it once per key and
        /// caching it for the life of this instance.
        /// </summary>
        private Size GetCharSize(char character, LinearGaugeFontSettings font)
        {
            Size charSize = new Size();
            // The key joins the character with the weight, style and family, for example
            // "A_boldnormalSegoe UI". Size is left out because CalculateTextWidth scales the
            // base-100 size afterwards, so one entry serves every font size.
            string key = character.ToString() + "_" + font.FontWeight + font.FontStyle + font.FontFamily;
            if (!this.sizePerCharacter.TryGetValue(key, out charSize))
            {
                // The base width is looked up in the font's character table by the character
                // itself. A character missing from the table keeps the fallback of three quarters
                // of the font size, converted to the table's 16 px scale.
                double baseCharWidth = this.baseFont * 0.75;
                baseCharWidth = this.fontInfo.Chars.TryGetValue(character, out double charWidth) ? charWidth : (baseCharWidth * 16) / this.baseFont;
                // Converts the 16-based width to the base-100 scale. A table width of 8 gives 8 ×
                // 100 / 16 = 50, and the fallback of 12 gives 75. Height is 130 for every
                // character. The width comes from the same fontInfo table whatever the font fields
                // are; those fields only keep the cache entries separate.
                this.sizePerCharacter[key] = new Size()
                {
                    Width = (baseCharWidth * this.baseFont) / 16,
                    Height = 1.3 * this.baseFont,
                };
                // Reads the entry just stored back into charSize, so both the cached and the new
                // path return through the same variable.
                this.sizePerCharacter.TryGetValue(key, out charSize);
            }

            return charSize;
        }

        /// <summary>
        /// Gets theme based range colors.
        /// </summary>
        /// <param name="theme">Specifies the gauge theme.</param>
        /// <returns>Theme based range colors.</returns>
        internal static string[] GetRangePalette(Theme theme)
        {
            // A new array is returned on each call. Palettes hold five to ten colours depending on
            // the theme, so any index into one must stay within the returned length.
            string[] palette;
            switch (theme.ToString())
            {
                case "Tailwind":
                    palette = new[] { "#0369A1", "#14B8A6", "#15803D", "#334155", "#5A61F6", "#65A30D", "#8B5CF6", "#9333EA", "#F59E0B", "#F97316" };
                    break;

                case "TailwindDark":
                    palette = new[] { "#10B981", "#22D3EE", "#2DD4BF", "#4ADE80", "#8B5CF6", "#E879F9", "#F472B6", "#F87171", "#F97316", "#FCD34D" };
                    break;

                case "Tailwind3":
                    palette = new[] { "#2F4074", "#03B4B4", "#0D72DE", "#FF5733", "#D63384", "#F39C12", "#EF291F", "#91C822" };
                    break;

                case "Tailwind3Dark":
                    palette = new[] { "#8029F1", "#1ABC9C", "#0D72DE", "#FF5733", "#D63384", "#F39C12", "#EF291F", "#91C822" };
                    break;

                // Bootstrap5 and its dark variant share one eight-colour palette.
                case "Bootstrap5":
                case "Bootstrap5Dark":
                    palette = new[] { "#6610F2", "#6F42C1", "#D63384", "#DC3545", "#FD7E14", "#FFC107", "#198754", "#0DCAF0" };
                    break;

                case "Fluent":
                    palette = new[] { "#614570", "#4C6FB1", "#CC6952", "#3F579A", "#4EA09B", "#6E7A89", "#D4515C", "#E6AF5D", "#639751", "#9D4D69" };
                    break;

                case "FluentDark":
                    palette = new[] { "#8AB113", "#2A72D5", "#43B786", "#584EC6", "#E85F9C", "#6E7A89", "#EA6266", "#EBA844", "#26BC7A", "#BC4870" };
                    break;

                case "Material3":
                    palette = new[] { "#6200EE", "#E77A16", "#82C100", "#7107DC", "#05BB3D", "#D21020", "#FAD200", "#0085FF", "#9204EA", "#08EE9B" };
                    break;

                case "Material3Dark":
                    palette = new[] { "#4EAAFF", "#FA4EAB", "#FFF500", "#17EA58", "#38FFE7", "#FF9E45", "#B3F32F", "#B93CE4", "#FC5664", "#9B55FF" };
                    break;

                case "Fluent2":
                    palette = new[] { "#6200EE", "#09AF74", "#0076E5", "#CB3587", "#E7910F", "#0364DE", "#66CD15", "#F3A93C", "#107C10", "#C19C00" };
                    break;

                // Fluent2Dark and Fluent2HighContrast share one palette, as they share one style
                // block in GetTheme.
                case "Fluent2Dark":
                case "Fluent2HighContrast":
                    palette = new[] { "#9BB449", "#2A72D5", "#43B786", "#3F579A", "#584EC6", "#E85F9C", "#6E7A89", "#EA6266", "#0B6A0B", "#C19C00" };
                    break;

                // Every theme without its own case, including those with their own GetTheme styles
                // such as Material and Bootstrap4, gets this five-colour palette.
                default:
                    palette = new[] { "#ff5985", "#ffb133", "#fcde0b", "#27d5ff", "#50c917" };
                    break;
            }

            return palette;
        }
    }
}
