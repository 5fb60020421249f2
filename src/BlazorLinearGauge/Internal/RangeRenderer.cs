/*
 * Builds, for each gauge axis, an SVG path and fill for every range, then wraps them into render
 * options with gradient, border and id data. CalculateRangesBounds reads the axis line bounds and
 * visible span from the parent's AxisRender and appends one list per axis to RangeBound. DrawRange
 * then reads RangeBound[axisIndex] and appends to RangeOptions, so it must run after
 * CalculateRangesBounds for the same axis. Because both lists are appended rather than indexed,
 * axes must be processed once each, in index order from 0. The gradient helpers leave their
 * element ids in two fields that DrawRange copies into each option.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using static System.String;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// Calculates and prepares the ranges of the gauge axes for rendering.
    /// </summary>
    internal class RangeRenderer
    {
        /// <summary>
        /// Separator between the x and y numbers of each point in the SVG path strings.
        /// </summary>
        private const string SPACE = " ";
        private SfLinearGauge? parent;
        /// <summary>
        /// Holds the id set by the latest GetLinearGradientColor call, or empty; DrawRange copies
        /// it into each option it builds.
        /// </summary>
        private string linearColorString = string.Empty;
        /// <summary>
        /// Holds the id set by the latest GetRadialGradientColor call, or empty; DrawRange copies
        /// it the same way.
        /// </summary>
        private string radialColorString = string.Empty;
        /// <summary>
        /// Invariant culture keeps path numbers and gradient percentages using '.' as the decimal
        /// mark whatever the user's locale.
        /// </summary>
        private CultureInfo culture = CultureInfo.InvariantCulture;

        internal RangeRenderer()
        {
        }

        /// <summary>
        /// Every method that does work dereferences parent with '!', so instances built by the
        /// parameterless constructor cannot use them.
        /// </summary>
        internal RangeRenderer(SfLinearGauge parentEle)
        {
            this.parent = parentEle;
        }

        /// <summary>
        /// Turns each range of the axis into a closed four-point path whose thickness runs from
        /// StartWidth at the start value to EndWidth at the end value, and appends the per-axis
        /// list to RangeBound.
        /// </summary>
        internal void CalculateRangesBounds(LinearGaugeAxis axis, int axisIndex)
        {
            LinearGaugeRange range;
            double rStart;
            double rEnd;
            double xLocation;
            Position rangePosition;
            double startWidth;
            double endWidth;
            RectOptions bounds = this.parent!.AxisRender.LineBounds[axisIndex];
            string path = string.Empty;
            string[] palette;
            string color = string.Empty;
            double offset;
            List<RectOptions> rangeList = new List<RectOptions>();
            VisibleRange visible = this.parent.AxisRender.VisibleRange[axisIndex];
            // With no ranges an empty list is still appended, so RangeBound stays indexed by axis.
            if (axis.Ranges.Count > 0)
            {
                for (int j = 0; j < axis.Ranges.Count; j++)
                {
                    range = axis.Ranges[j];
                    // An offset goes through StringToNumber against half the available height or
                    // width, so a percentage, positive or negative, is taken of that half; a
                    // missing offset is 0.
                    if (!IsNullOrEmpty(range.Offset))
                    {
                        offset = SfLinearGauge.StringToNumber(range.Offset, (this.parent.Orientation == Orientation.Vertical) ? this.parent.AxisRender.AvailableSize.Height / 2 : this.parent.AxisRender.AvailableSize.Width / 2);
                    }
                    else
                    {
                        offset = Convert.ToDouble(range.Offset, this.culture);
                    }

                    // Clamps the range to the visible span: a range 20–120 on an axis showing
                    // 0–100 gives rStart 20 and rEnd 100.
                    rStart = Math.Max(range.Start, visible.Min);
                    rEnd = Math.Min(range.End, visible.Max);
                    path = string.Empty;
                    color = string.Empty;
                    // Only when GaugeHelper.WithinRange accepts the clamped values is a path
                    // built; otherwise path and colour keep the empty values set just above.
                    if (GaugeHelper.WithinRange(0, rStart, rEnd, visible.Max, visible.Min, "Range"))
                    {
                        // Keeps start no greater than the range end and end no less than start, so
                        // a reversed range such as 50–30 becomes 30–30, a zero-length path.
                        rStart = Math.Min(rStart, range.End);
                        rEnd = Math.Max(rStart, rEnd);
                        rangePosition = range.Position;
                        startWidth = range.StartWidth;
                        endWidth = range.EndWidth;
                        // Falls back to the theme palette when RangePalettes is null or empty.
                        palette = (this.parent.RangePalettes == null || this.parent.RangePalettes.Length == 0) ? GaugeHelper.GetRangePalette(this.parent.Theme) : this.parent.RangePalettes;
                        // Palette colours repeat: with five colours, range index 7 takes entry 2.
                        color = !IsNullOrEmpty(range.Color) ? range.Color : palette[j % palette.Length];
                        if (this.parent.Orientation == Orientation.Vertical)
                        {
                            double xPosition = bounds.X + offset;
                            // Here Auto is the special case. Auto shifts by half the start width,
                            // Outside by minus half the line width, Cross by plus half, and Inside
                            // by 0.
                            if (rangePosition != Position.Auto)
                            {
                                switch (rangePosition)
                                {
                                    case Position.Outside:
                                    case Position.Auto:
                                        xLocation = -(bounds.Width / 2);
                                        break;
                                    default:
                                        xLocation = (rangePosition == Position.Cross) ? (bounds.Width / 2) : 0;
                                        break;
                                }
                            }
                            else
                            {
                                xLocation = startWidth / 2;
                            }

                            double x = xPosition + xLocation;
                            // bottom is the pixel y of the end value; after the subtraction below,
                            // top holds the difference, so bottom + top is the pixel y of the
                            // start value.
                            double bottom = (GaugeHelper.ValueToCoefficient(rEnd, axis, this.parent.Orientation, visible, this.parent.Container.Type) * bounds.Height) + bounds.Y;
                            double top = (GaugeHelper.ValueToCoefficient(rStart, axis, this.parent.Orientation, visible, this.parent.Container.Type) * bounds.Height) + bounds.Y;
                            top -= bottom;
                            // Unopposed axes draw Inside ranges toward +x and all others toward
                            // −x. Opposed axes draw Auto and Inside toward −x and the rest toward
                            // +x.
                            double endX = !axis.OpposedPosition
                                ? rangePosition == Position.Auto ? x - startWidth : rangePosition == Position.Inside ? x + startWidth : x - startWidth
                                : rangePosition == Position.Auto || rangePosition == Position.Inside ? x - startWidth : x + startWidth;
                            double secEndX = !axis.OpposedPosition
                                ? rangePosition == Position.Auto ? x - endWidth : rangePosition == Position.Inside ? x + endWidth : x - endWidth
                                : rangePosition == Position.Auto || rangePosition == Position.Inside ? x - endWidth : x + endWidth;
                            // Points run from (x, y of end) to (x, y of start), then out by
                            // startWidth at the start and by endWidth at the end before closing.
                            path = "M" + x.ToString(this.culture) + SPACE + bottom.ToString(this.culture) + " L " + x.ToString(this.culture) + SPACE + (bottom + top).ToString(this.culture) + " L " + endX.ToString(this.culture) + SPACE + (bottom + top).ToString(this.culture) + " L " + secEndX.ToString(this.culture) + SPACE + bottom.ToString(this.culture) + " L " + x.ToString(this.culture) + SPACE + bottom.ToString(this.culture) + " z ";
                        }
                        else
                        {
                            // rightPosition is the pixel x of the end value, measured along the
                            // line's width.
                            double rightPosition = (GaugeHelper.ValueToCoefficient(rEnd, axis, this.parent.Orientation, visible, this.parent.Container.Type) * bounds.Width) + bounds.X;
                            double yPosition = bounds.Y + offset;
                            // Unlike the vertical case, Cross is the special case here. Cross
                            // shifts by half the start width, Outside and Auto by minus half the
                            // line height, and Inside by 0.
                            if (rangePosition != Position.Cross)
                            {
                                switch (rangePosition)
                                {
                                    case Position.Outside:
                                    case Position.Auto:
                                        xLocation = -(bounds.Height / 2);
                                        break;
                                    default:
                                        xLocation = (rangePosition == Position.Cross) ? (bounds.Height / 2) : 0;
                                        break;
                                }
                            }
                            else
                            {
                                xLocation = startWidth / 2;
                            }

                            double y = yPosition + xLocation;
                            double left = (GaugeHelper.ValueToCoefficient(rStart, axis, this.parent.Orientation, visible, this.parent.Container.Type) * bounds.Width) + bounds.X;
                            // normLeft is the pixel length of the range, so rightPosition −
                            // normLeft in the path equals left, the start value's x.
                            double normLeft = rightPosition - left;
                            // Unopposed axes draw Inside toward +y and the rest toward −y. Opposed
                            // axes draw Cross and Inside toward −y and Outside or Auto toward +y.
                            double endY = !axis.OpposedPosition
                                ? rangePosition == Position.Cross ? y - startWidth : rangePosition == Position.Inside ? y + startWidth : y - startWidth
                                : rangePosition == Position.Cross ? y - startWidth : rangePosition == Position.Inside ? y - startWidth : y + startWidth;
                            double endY1 = !axis.OpposedPosition
                                ? rangePosition == Position.Cross ? y - endWidth : rangePosition == Position.Inside ? y + endWidth : y - endWidth
                                : rangePosition == Position.Cross ? y - endWidth : rangePosition == Position.Inside ? y - endWidth : y + endWidth;
                            // Same quadrilateral turned on its side: along y from end to start,
                            // then out by startWidth at the start and endWidth at the end.
                            path = "M" + rightPosition.ToString(this.culture) + SPACE + y.ToString(this.culture) + " L " + (rightPosition - normLeft).ToString(this.culture) + SPACE + y.ToString(this.culture) + " L " + (rightPosition - normLeft).ToString(this.culture) + SPACE + endY.ToString(this.culture) + " L " + rightPosition.ToString(this.culture) + SPACE + endY1.ToString(this.culture) + " L " + rightPosition.ToString(this.culture) + SPACE + y.ToString(this.culture) + " z ";
                        }
                    }

                    // An entry is added even when the range falls outside the visible span, so
                    // list indexes stay aligned with axis.Ranges; such an entry has an empty path
                    // and colour, so nothing is drawn for it.
                    rangeList.Add(new RectOptions
                    {
                        Path = path,
                        Fill = color,
                    });
                }
            }

            this.parent!.AxisRender.RangeBound.Add(rangeList);
        }

        /// <summary>
        /// Turns the stored paths into full render options, choosing a gradient fill when one is
        /// defined, and appends one list per axis to RangeOptions.
        /// </summary>
        internal void DrawRange(LinearGaugeAxis axis, int axisIndex)
        {
            LinearGaugeRange range;

            List<List<RectOptions>> rangeBounds = this.parent!.AxisRender.RangeBound;

            List<RectOptions> rangeOptions = new List<RectOptions>();
            if (axis.Ranges.Count > 0)
            {
                // Loops over the stored bounds, which CalculateRangesBounds filled with one entry
                // per range, so j also indexes axis.Ranges.
                for (int j = 0; j < rangeBounds[axisIndex].Count; j++)
                {
                    string color = string.Empty;
                    range = axis.Ranges[j];
                    // A linear gradient is tried first; its result, if not empty, takes precedence
                    // over any radial gradient.
                    if (range.LinearGradient != null)
                    {
                        color = this.GetLinearGradientColor(range, j);
                    }

                    // A radial gradient is used only when no linear colour came back and a radius
                    // is set.
                    if (range.RadialGradient != null && string.IsNullOrEmpty(color) && !IsNullOrEmpty(range.RadialGradient.Radius))
                    {
                        color = this.GetRadialGradientColor(range, j);
                    }

                    // The fill falls back to the palette or range colour stored earlier. For
                    // parent ID "g", axis 0 and range 2, the id is "g_AxisIndex_0_Range_2".
                    // Without a border there is no stroke colour or dash array, and the stroke
                    // width is 0.
                    rangeOptions.Add(new RectOptions
                    {
                        RadialColor = this.radialColorString,
                        LinearColor = this.linearColorString,
                        AxisIndex = axisIndex,
                        Path = rangeBounds[axisIndex][j].Path,
                        Fill = (!IsNullOrEmpty(color)) ? color : rangeBounds[axisIndex][j].Fill,
                        Id = this.parent.ID + "_AxisIndex_" + axisIndex.ToString() + "_Range_" + j.ToString(),
                        Stroke = (range.Border != null) ? range.Border.Color : string.Empty,
                        StrokeWidth = (range.Border != null) ? range.Border.Width : 0.00,
                        Opacity = 1.00,
                        DashArray = (range.Border != null) ? range.Border.DashArray : string.Empty,
                    });
                }

                // Both branches append a list, keeping RangeOptions aligned with axis indexes even
                // for axes without ranges.
                this.parent.AxisRender.RangeOptions.Add(rangeOptions);
            }
            else
            {
                this.parent.AxisRender.RangeOptions.Add(rangeOptions);
            }
        }

        /// <summary>
        /// Rewrites the gradient's StartValue and EndValue in place as percentages: "30" becomes
        /// "30%", while "30%" stays unchanged. A non-integer without '%', such as "30.5", makes
        /// int.Parse throw. Returns "url(#id)" for use as an SVG fill, or empty when both values
        /// are empty.
        /// </summary>
        internal string GetLinearGradientColor(LinearGaugeRange range, int index)
        {
            this.linearColorString = string.Empty;
            range.LinearGradient!.StartValue = (!IsNullOrEmpty(range.LinearGradient.StartValue)) ? (range.LinearGradient.StartValue.Contains('%', StringComparison.InvariantCulture)) ? range.LinearGradient.StartValue : int.Parse(range.LinearGradient.StartValue, this.culture).ToString(this.culture) + "%" : string.Empty;
            range.LinearGradient.EndValue = (!IsNullOrEmpty(range.LinearGradient.EndValue)) ? (range.LinearGradient.EndValue.Contains('%', StringComparison.InvariantCulture)) ? range.LinearGradient.EndValue : int.Parse(range.LinearGradient.EndValue, this.culture).ToString(this.culture) + "%" : string.Empty;

            // The id has no underscore before the index, e.g. "g_LinearGradient_range2".
            this.linearColorString = !IsNullOrEmpty(range.LinearGradient.StartValue) || !IsNullOrEmpty(range.LinearGradient.EndValue) ? this.parent!.ID + "_LinearGradient_range" + index.ToString() : string.Empty;
            if (this.linearColorString == string.Empty)
            {
                return string.Empty;
            }

            return "url(#" + this.linearColorString + ")";
        }

        /// <summary>
        /// Normalises the radius and the four position values with ProcessGradientString, writing
        /// them back onto the range. It returns "url(#id)" when any of the five is set, and empty
        /// otherwise.
        /// </summary>
        internal string GetRadialGradientColor(LinearGaugeRange range, int index)
        {
            this.radialColorString = string.Empty;
            RadialGradient radialGradient = range.RadialGradient!;
            radialGradient.Radius = !IsNullOrEmpty(radialGradient.Radius) ? this.ProcessGradientString(radialGradient.Radius) : string.Empty;
            // A gradient without position tags has no OuterPosition or InnerPosition; those
            // values are then left unset.
            radialGradient.OuterPosition?.X = (radialGradient.OuterPosition != null && !IsNullOrEmpty(radialGradient.OuterPosition.X)) ? this.ProcessGradientString(radialGradient.OuterPosition.X) : string.Empty;
            radialGradient.OuterPosition?.Y = (radialGradient.OuterPosition != null && !IsNullOrEmpty(radialGradient.OuterPosition.Y)) ? this.ProcessGradientString(radialGradient.OuterPosition.Y) : string.Empty;
            radialGradient.InnerPosition?.X = (radialGradient.InnerPosition != null && !IsNullOrEmpty(radialGradient.InnerPosition.X)) ? this.ProcessGradientString(radialGradient.InnerPosition.X) : string.Empty;
            radialGradient.InnerPosition?.Y = (radialGradient.InnerPosition != null && !IsNullOrEmpty(radialGradient.InnerPosition.Y)) ? this.ProcessGradientString(radialGradient.InnerPosition.Y) : string.Empty;

            // This id has an underscore before the index, e.g. "g_RadialGradient_range_2".
            this.radialColorString = !IsNullOrEmpty(radialGradient.Radius) || !IsNullOrEmpty(radialGradient.OuterPosition?.X) || !IsNullOrEmpty(radialGradient.OuterPosition?.Y) || !IsNullOrEmpty(radialGradient.InnerPosition?.X) || !IsNullOrEmpty(radialGradient.InnerPosition?.Y) ? this.parent!.ID + "_RadialGradient_range_" + index.ToString() : string.Empty;
            if (this.radialColorString == string.Empty)
            {
                return string.Empty;
            }

            return "url(#" + this.radialColorString + ")";
        }

        /// <summary>
        /// Drops the parent reference, so methods that use parent can't be called afterwards.
        /// </summary>
        internal void Dispose()
        {
            this.parent = null;
        }

        /// <summary>
        /// Adds '%' to a bare integer, so "40" gives "40%" and "-10" gives "-10%". A value already
        /// containing '%' is returned as is. Input such as "40px" or "4.5" makes int.Parse throw
        /// FormatException.
        /// </summary>
        private string ProcessGradientString(string gradientValue)
        {
            if (!gradientValue.Contains('%', StringComparison.InvariantCulture))
            {
                return int.Parse(gradientValue, this.culture).ToString(this.culture) + "%";
            }
            else
            {
                return gradientValue;
            }
        }
    }
}
