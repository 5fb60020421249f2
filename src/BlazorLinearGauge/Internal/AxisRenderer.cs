/*
 * Lays out a linear gauge and builds the drawing options for its border, title and each axis's
 * line, ticks, labels, ranges and pointers. Render sets the sizes, border and title from
 * AvailableSize and renders the container. CalculateBound then walks parent.Axes in index order
 * and appends one entry per axis to parallel lists such as LineBounds, tick bounds, VisibleRange,
 * VisibleLabel, MaxLabelSize, LabelBounds, PointerBounds and Bounds. RenderAxisElements reads
 * those lists by the same index to build SVG paths and text options. Axes on the same side are
 * stacked, because a later axis is placed against the Bounds of the previous axis on that side.
 */
namespace Syncfusion.Blazor.LinearGauge.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Numerics;
    using System.Threading.Tasks;
    using Syncfusion.Blazor.Internal;

    /// <summary>
    /// Represents the Axis renderer.
    /// </summary>
    internal class AxisRenderer
    {
        /// <summary>
        /// The constant SPACE.
        /// </summary>
        private const string SPACE = " ";

        /// <summary>
        /// Holds the parent instance.
        /// </summary>
        private SfLinearGauge parent;

        /// <summary>
        /// Numbers are written into SVG path data and parsed back with the invariant culture, so
        /// the decimal separator is always "." whatever the thread culture is.
        /// </summary>
        private CultureInfo culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Holds one entry per axis, "Far" for an opposed axis and "Near" otherwise. It is filled
        /// in CalculateBound before CalculateLineBounds reads it, and CheckPreviousAxes searches it
        /// backwards to find the previous axis on the same side.
        /// </summary>
        private StringCollection checkAlign = new StringCollection();

        /// <summary>
        /// Leaves parent unset, so any member that reads parent needs an instance built with the
        /// other constructor.
        /// </summary>
        internal AxisRenderer()
        {
        }

        internal AxisRenderer(SfLinearGauge parentEle)
        {
            this.parent = parentEle;
        }

        /// <summary>
        /// Gets or sets the available size of the linear gauge.
        /// </summary>
        internal Size AvailableSize { get; set; }

        /// <summary>
        /// Gets or sets the initial available size of the linear gauge.
        /// </summary>
        internal Size InitialAvailableSize { get; set; }

        /// <summary>
        /// Gets or sets the container renderer instance.
        /// </summary>
        internal ContainerRenderer ContainerRender { get; set; } = new ContainerRenderer();

        /// <summary>
        /// Gets or sets the actual rect of the linear gauge.
        /// </summary>
        internal DomRect ActualRect { get; set; } = new DomRect();

        /// <summary>
        /// Gets or sets the rect border of the linear gauge.
        /// </summary>
        internal RectOptions RectBorder { get; set; } = new RectOptions();

        /// <summary>
        /// Gets or sets the theme style of the linear gauge.
        /// </summary>
        internal ThemeStyle ThemeStyle { get; set; } = new ThemeStyle();

        /// <summary>
        /// Gets or sets the color helper instance.
        /// </summary>
        internal GaugeHelper Helper { get; set; } = new GaugeHelper();

        /// <summary>
        /// Gets or sets a value indicating whether the visible range of the axis.
        /// </summary>
        internal List<VisibleRange> VisibleRange { get; set; } = new List<VisibleRange>();

        /// <summary>
        /// Gets or sets the axis line options.
        /// </summary>
        internal List<RectOptions> AxisLineOptions { get; set; } = new List<RectOptions>();

        /// <summary>
        /// Gets or sets the minor tick options of the axis.
        /// </summary>
        internal List<RectOptions> MinorTickOptions { get; set; } = new List<RectOptions>();

        /// <summary>
        /// Gets or sets the major tick options of the axis.
        /// </summary>
        internal List<RectOptions> MajorTickOptions { get; set; } = new List<RectOptions>();

        /// <summary>
        /// Gets or sets the axis type container options of the linear gauge.
        /// </summary>
        internal RectOptions TypeContainerOptions { get; set; } = new RectOptions();

        /// <summary>
        /// Gets or sets the options of the linear gauge title.
        /// </summary>
        internal TextOptions TitleOptions { get; set; } = new TextOptions();

        /// <summary>
        /// Gets or sets the label options of the axis.
        /// </summary>
        internal List<List<TextOptions>> AxisLabelOptions { get; set; } = new List<List<TextOptions>>();

        /// <summary>
        /// Gets or sets the range options of the axis.
        /// </summary>
        internal List<List<RectOptions>> RangeOptions { get; set; } = new List<List<RectOptions>>();

        /// <summary>
        /// Gets or sets the range bound of the axis.
        /// </summary>
        internal List<List<RectOptions>> RangeBound { get; set; } = new List<List<RectOptions>>();

        /// <summary>
        /// Gets or sets the container bounds of the linear gauge.
        /// </summary>
        internal DomRect ContainerBounds { get; set; } = new DomRect();

        /// <summary>
        /// Gets or sets the line bounds of the axis.
        /// </summary>
        internal List<RectOptions> LineBounds { get; set; } = new List<RectOptions>();

        /// <summary>
        /// Gets or sets the major tick bounds of the axis.
        /// </summary>
        internal List<RectOptions> MajorTickBounds { get; set; } = new List<RectOptions>();

        /// <summary>
        /// Gets or sets the label bounds of the axis.
        /// </summary>
        internal List<DomRect> LabelBounds { get; set; } = new List<DomRect>();

        /// <summary>
        /// Gets or sets the visible labels of the axis.
        /// </summary>
        internal List<List<VisibleLabel>> VisibleLabel { get; set; } = new List<List<VisibleLabel>>();

        /// <summary>
        /// Gets or sets the maximum label size of the axis.
        /// </summary>
        internal List<Size> MaxLabelSize { get; set; } = new List<Size>();

        /// <summary>
        /// Gets or sets the pointer bounds of the axis.
        /// </summary>
        internal List<List<DomRect>> PointerBounds { get; set; } = new List<List<DomRect>>();

        /// <summary>
        /// Gets or sets the pointer rect options of the axis.
        /// </summary>
        internal List<List<RectOptions>> PointerRectOptions { get; set; } = new List<List<RectOptions>>();

        /// <summary>
        /// Gets or sets the pointer renderer instance.
        /// </summary>
        internal PointerRenderer PointerRender { get; set; } = new PointerRenderer();

        /// <summary>
        /// Gets or sets the annotation renderer instance.
        /// </summary>
        internal AnnotationRenderer AnnotationRender { get; set; } = new AnnotationRenderer();

        /// <summary>
        /// Gets or sets the range renderer instance.
        /// </summary>
        internal RangeRenderer RangeRender { get; set; } = new RangeRenderer();

        /// <summary>
        /// Gets or sets the annotation settings.
        /// </summary>
        internal List<AnnotationSettings> AnnotationSettings { get; set; } = new List<AnnotationSettings>();

        /// <summary>
        /// Gets or sets the minor tick bounds of the axis.
        /// </summary>
        private List<RectOptions> MinorTickBounds { get; set; } = new List<RectOptions>();

        /// <summary>
        /// Gets or sets the counting value for split axis animation.
        /// </summary>
        internal int SplitAnimationCount { get; set; }

        /// <summary>
        /// Gets or sets the bounds of linear gauge axis.
        /// </summary>
        private List<RectOptions> Bounds { get; set; } = new List<RectOptions>();

        /// <summary>
        /// Gets or sets the title bounds of the linear gauge.
        /// </summary>
        private DomRect TitleBounds { get; set; } = new DomRect();

        /// <summary>
        /// Render the linear gauge elements.
        /// </summary>
        internal async Task Render()
        {
            // The order of these steps matters. CalculateSize keeps the size before the border
            // and title use AvailableSize. The container must exist before CalculateBound reads
            // ContainerBounds. All bounds must be complete before RenderAxisElements builds the
            // drawing options.
            this.ContainerRender = new ContainerRenderer(this.parent);
            // The theme supplies the fallback colours, fonts and sizes used wherever a user style
            // value is empty.
            this.ThemeStyle = GaugeHelper.GetTheme(this.parent.Theme);

            this.CalculateSize();
            this.RenderBorder();
            this.RenderTitle();
            this.ContainerRender.RenderContainer();
            // Awaited because label calculation can raise the asynchronous axis label rendering
            // event. The drawing step must not start before every axis has its bounds.
            await this.CalculateBound();
            await this.RenderAxisElements();
        }

        /// <summary>
        /// Dispose the resource used for the linear gauge.
        /// </summary>
        internal void Dispose()
        {
            // Clears the parent reference and the layout state so the renderer no longer holds the
            // gauge or its computed lists.
            this.parent = null;
            this.AvailableSize = null;
            // The child renderers are disposed through their fields before those fields are set to
            // null below, because after nulling there would be no reference left to dispose them
            // through.
            this.ContainerRender.Dispose();
            this.PointerRender.Dispose();
            this.RangeRender.Dispose();
            this.AnnotationRender.Dispose();
            this.ContainerRender = null;
            this.RectBorder = null;
            this.ThemeStyle = null;
            this.Helper = null;
            this.VisibleRange = null;
            this.AxisLineOptions = null;
            this.MinorTickOptions = null;
            this.MajorTickOptions = null;
            this.TypeContainerOptions = null;
            this.TitleOptions = null;
            this.AxisLabelOptions = null;
            this.RangeOptions = null;
            this.RangeBound = null;
            this.ContainerBounds = null;
            this.LineBounds = null;
            this.MajorTickBounds = null;
            this.LabelBounds = null;
            this.VisibleLabel = null;
            this.MaxLabelSize = null;
            this.PointerBounds = null;
            this.PointerRectOptions = null;
            this.PointerRender = null;
            this.AnnotationRender = null;
            this.RangeRender = null;
            this.AnnotationSettings = null;
            this.SplitAnimationCount = 0;
        }

        /// <summary>
        /// Calculate the node desired interval count.
        /// </summary>
        /// <param name="size">Represents the size value.</param>
        /// <param name="orientation">Represents the orientation type.</param>
        /// <returns>Return the actual desired count value.</returns>
        private static double GetActualDesiredIntervalsCount(double size, Orientation orientation)
        {
            // The desired number of intervals is a percentage of the axis length in pixels: 5% for
            // vertical and 0.533 × 5 = 2.665% for horizontal, with a floor of 1. For example, a
            // 400px axis wants 20 intervals when vertical and 10.66 when horizontal.
            double by = (orientation == Orientation.Horizontal ? 0.533 : 1) * 5;
            by = Math.Max(size * (by / 100), 1);
            return by;
        }

        /// <summary>
        /// Calculate the nice interval.
        /// </summary>
        /// <param name="min">Represents the min value.</param>
        /// <param name="max">Represents the max value.</param>
        /// <param name="size">Represents the size value.</param>
        /// <param name="orientation">Represents the orientation type.</param>
        /// <returns>Returns the actual interval value.</returns>
        private static double CalculateNiceInterval(double min, double max, double size, Orientation orientation)
        {
            // Picks a round step from {10, 5, 2, 1} × a power of ten. The result is the smallest
            // candidate that still gives no more intervals than desired. Example: min 0, max 100,
            // vertical size 400 gives 20 desired intervals and a raw step of 5, so the power is 1.
            // The candidate 10 gives 10 intervals and 5 gives 20, both within 20, while 2 gives
            // 50, so the method returns 5.
            double delta = max - min;
            double actualInterval;
            // Candidates are tried from largest to smallest, so each accepted one shrinks the step
            // until the interval count would exceed the desired count.
            int[] niceInterval = new int[] { 10, 5, 2, 1 };
            double desiredIntervals = GetActualDesiredIntervalsCount(size, orientation);
            double niceInt = delta / desiredIntervals;
            // This is the largest power of ten not above the raw step. For example, a raw step of
            // 5 gives 1 and a raw step of 37 gives 10. Because raw/power is below 10, the first
            // candidate always fits.
            double power = Math.Pow(10, Math.Floor(Math.Log(niceInt) / Math.Log(10)));
            for (int i = 0; i < niceInterval.Length; i++)
            {
                actualInterval = power * niceInterval[i];
                // When a candidate would give more intervals than desired, the loop stops and
                // keeps the previously accepted, larger step.
                if (desiredIntervals < (delta / actualInterval))
                {
                    break;
                }

                niceInt = actualInterval;
            }

            // With a zero delta the logarithm is negative infinity, the power becomes 0 and the
            // method returns 0. CalculateTickBounds keeps the delta from reaching zero.
            return niceInt;
        }

        /// <summary>
        /// Calculate the linear gauge initial size.
        /// </summary>
        private void CalculateSize()
        {
            // The size is kept in InitialAvailableSize. The svg, the border and the title take the
            // whole size, and the title step takes the margins off it for the drawing area, so
            // AvailableSize is not shrunk here.
            this.InitialAvailableSize = new Size()
            {
                Width = this.AvailableSize.Width,
                Height = this.AvailableSize.Height,
            };
        }

        /// <summary>
        /// Render the linear gauge border.
        /// </summary>
        private void RenderBorder()
        {
            double borderWidth = this.parent.Border.Width;
            // A border rect is built only when a border width, a gauge background or a theme
            // background is present. Otherwise RectBorder keeps its existing value.
            if (borderWidth > 0 || !string.IsNullOrEmpty(this.parent.Background) || !string.IsNullOrEmpty(this.ThemeStyle.BackgroundColor))
            {
                // The rect is inset by half the stroke width and shrunk by the full width so the
                // centred stroke stays inside the svg. For example, with a 2px border and a
                // 400×300 area it spans x 1 to 399 and y 1 to 299.
                this.RectBorder = new RectOptions()
                {
                    Id = this.parent.ID + "_LinearGaugeBorder",
                    Width = this.AvailableSize.Width - borderWidth,
                    Height = this.AvailableSize.Height - borderWidth,
                    Fill = string.IsNullOrEmpty(this.parent.Background) ? this.ThemeStyle.BackgroundColor : this.parent.Background,
                    Stroke = this.parent.Border.Color,
                    StrokeWidth = borderWidth,
                    X = this.parent.Border.Width == 0 ? 0 : this.parent.Border.Width / 2,
                    Y = this.parent.Border.Width == 0 ? 0 : this.parent.Border.Width / 2,
                    DashArray = this.parent.Border.DashArray,
                };
            }
        }

        /// <summary>
        /// Render the linear gauge title.
        /// </summary>
        private void RenderTitle()
        {
            // First computes ActualRect, the drawing area inside the margins. When a title is
            // present, ActualRect is recomputed with its top moved to the title position.
            LinearGaugeMargin margin = this.parent.Margin;
            double left;
            double top;
            double height;
            double width;
            left = margin.Left;
            top = margin.Top;
            // Example: available height 300 with top and bottom margins of 10 gives a drawing
            // height of 280.
            height = this.AvailableSize.Height - top - margin.Bottom;
            width = this.AvailableSize.Width - margin.Left - margin.Right;
            this.ActualRect = new DomRect()
            {
                X = left,
                Y = top,
                Width = width,
                Height = height,
            };
            // Without a title, the margin-based ActualRect stands and TitleOptions is left
            // untouched.
            if (!string.IsNullOrEmpty(this.parent.Title))
            {
                LinearGaugeTitleStyle style = this.parent.TitleStyle;
                // The theme font size is written back into the parent's TitleStyle, so the
                // measuring calls below and later reads of that style see the resolved size.
                style.Size = !string.IsNullOrEmpty(style.Size) ? style.Size : this.ThemeStyle.TitleFontSize;
                // The title is trimmed to the full available width rather than the margin-reduced
                // width, then measured to size and place it.
                string title = this.Helper.TrimText(this.AvailableSize.Width, this.parent.Title, style);
                Size actualSize = this.Helper.CalculateTextWidth(title, style);
                // These first options carry only the position that TitleBounds is derived from.
                // They are replaced below by the full styled options at the same position.
                this.TitleOptions = new TextOptions()
                {
                    Id = this.parent.ID + "_LinearGaugeTitle",
                    X = this.AvailableSize.Width / 2,
                    Y = margin.Top + (actualSize.Height / 2),
                    TextAnchor = "Middle",
                };
                // The title bounds are horizontally centred on the svg: X is the centre minus half
                // the measured text width.
                this.TitleBounds = new DomRect()
                {
                    X = this.TitleOptions.X - (actualSize.Width / 2),
                    Y = this.TitleOptions.Y,
                    Width = actualSize.Width,
                    Height = actualSize.Height,
                };

                left = margin.Left;
                // The drawing area starts at the title's Y, which is the top margin plus half the
                // title height. For example, a margin of 10 and a title 20px high give a top of
                // 20. Only a zero Y falls back to the top margin.
                top = (this.TitleBounds.Y == 0) ? margin.Top : this.TitleBounds.Y;
                height = this.AvailableSize.Height - top - margin.Bottom;
                width = this.AvailableSize.Width - margin.Left - margin.Right;
                this.ActualRect = new DomRect()
                {
                    X = left,
                    Y = top,
                    Width = width,
                    Height = height,
                };
                string size = !string.IsNullOrEmpty(style.Size) ? style.Size : this.ThemeStyle.TitleFontSize;
                string weight = !string.IsNullOrEmpty(style.FontWeight) ? style.FontWeight : this.ThemeStyle.TitleFontWeight;
                // The accessible description falls back to the title text when no description is
                // set.
                string description = string.IsNullOrEmpty(this.parent.Description) ? this.parent.Title : this.parent.Description;
                string titleStyle = !string.IsNullOrEmpty(style.FontStyle) ? style.FontStyle : this.ThemeStyle.TitleFontStyle;
                string fontFamily = !string.IsNullOrEmpty(style.FontFamily) ? style.FontFamily : this.ThemeStyle.FontFamily;
                // An opacity of 0 is treated as unset and becomes 1.
                double opacity = style.Opacity == 0 ? 1 : style.Opacity;
                string color = !string.IsNullOrEmpty(style.Color) ? style.Color : this.ThemeStyle.TitleFontColor;
                this.TitleOptions = new TextOptions()
                {
                    Id = this.parent.ID + "_LinearGaugeTitle",
                    X = this.AvailableSize.Width / 2,
                    Y = margin.Top + (actualSize.Height / 2),
                    TextAnchor = "Middle",
                    Fill = color,
                    FontFamily = fontFamily,
                    FontSize = size,
                    FontStyle = titleStyle,
                    FontWeight = weight,
                    Text = title,
                    Opacity = opacity,
                    Description = description,
                };
            }
        }

        /// <summary>
        /// Calculates the bounds of the axis line.
        /// </summary>
        /// <param name="axis">Represents the axis object.</param>
        /// <param name="axisIndex">Represents the axis index.</param>
        private void CalculateLineBounds(LinearGaugeAxis axis, int axisIndex)
        {
            int axisIdx;
            double x = 0, y = 0, width, height;
            // Along the axis, the line's Height is its length and its Width is its thickness.
            double lineHeight = axis.Line.Height;
            Orientation orientation = this.parent.Orientation;
            DomRect containerBounds = this.ContainerBounds;

            // An explicit line length is honoured only when the line has a positive width. A zero
            // value below means the line spans the whole container length.
            lineHeight = axis.Line is not null && axis.Line.Width > 0 ? lineHeight : 0;

            if (orientation == Orientation.Vertical)
            {
                // For a vertical gauge with a set length, the line is centred in the container.
                // For example, container Y 50, height 400 and line length 200 give y = 50 + 200 −
                // 100 = 150.
                y = lineHeight == 0 ? containerBounds.Y : containerBounds.Y + ((containerBounds.Height / 2) - (lineHeight / 2));
                width = axis.Line.Width;
                height = lineHeight == 0 ? containerBounds.Height : lineHeight;
            }
            else
            {
                x = lineHeight == 0 ? containerBounds.X : containerBounds.X + ((containerBounds.Width / 2) - (lineHeight / 2));
                height = axis.Line.Width;
                width = lineHeight == 0 ? containerBounds.Width : lineHeight;
            }

            // Finds the nearest earlier axis on the same side, or −1 if this is the first axis on
            // that side.
            axisIdx = this.CheckPreviousAxes(this.checkAlign[axisIndex], axisIndex);
            if (axisIdx == -1)
            {
                if (orientation == Orientation.Vertical)
                {
                    // The first axis on a side sits on the container's near or far edge, shifted
                    // by the line offset.
                    x = (!axis.OpposedPosition ? containerBounds.X : containerBounds.X + containerBounds.Width) + (axis.Line is not null ? axis.Line.Offset : 0);
                }
                else
                {
                    y = (!axis.OpposedPosition ? containerBounds.Y : containerBounds.Y + containerBounds.Height) + (axis.Line is not null ? axis.Line.Offset : 0);
                }
            }
            else
            {
                if (orientation == Orientation.Vertical)
                {
                    // A stacked axis sits on the outer edge of the previous same-side axis's
                    // Bounds, plus the line offset. If that axis has equal minimum and maximum,
                    // its Bounds are empty, so the container edge is used instead.
                    x = this.parent.Axes[axisIdx].Minimum != this.parent.Axes[axisIdx].Maximum ? (!axis.OpposedPosition ? this.Bounds[axisIdx].X : this.Bounds[axisIdx].X + this.Bounds[axisIdx].Width) + (axis.Line is not null ? axis.Line.Offset : 0) : (!axis.OpposedPosition ? containerBounds.X : containerBounds.X + containerBounds.Width) + (axis.Line is not null ? axis.Line.Offset : 0);
                }
                else
                {
                    y = this.parent.Axes[axisIdx].Minimum != this.parent.Axes[axisIdx].Maximum ? (!axis.OpposedPosition ? this.Bounds[axisIdx].Y : this.Bounds[axisIdx].Y + this.Bounds[axisIdx].Height) + (axis.Line is not null ? axis.Line.Offset : 0) : (!axis.OpposedPosition ? containerBounds.Y : containerBounds.Y + containerBounds.Height) + (axis.Line is not null ? axis.Line.Offset : 0);
                }
            }

            // An axis with equal minimum and maximum gets an empty rect, so no line is drawn for
            // it and later steps read zero bounds.
            this.LineBounds.Add(axis.Minimum == axis.Maximum ? new RectOptions() : new RectOptions { X = x, Y = y, Width = width, Height = height });
        }

        /// <summary>
        /// Check the axes status previously.
        /// </summary>
        /// <param name="currentAlign">Represents the current align.</param>
        /// <param name="axisIndex">Represents axis index.</param>
        /// <returns>Returns the index of axes.</returns>
        private int CheckPreviousAxes(string currentAlign, int axisIndex)
        {
            // Walks backwards from the axis before axisIndex and returns the first index whose
            // side matches currentAlign, or −1 when none does. For example, with sides [Near, Far,
            // Near], index 2 returns 0 and index 1 returns −1.
            int previousIndex = axisIndex - 1;
            if (previousIndex >= 0)
            {
                previousIndex = this.checkAlign[previousIndex] == currentAlign ? previousIndex : this.CheckPreviousAxes(currentAlign, previousIndex);
            }
            else
            {
                previousIndex = -1;
            }

            return previousIndex;
        }

        /// <summary>
        /// Calculates the bounds of the major tick and minor tick bars.
        /// </summary>
        /// <param name="axis">Represents the axis object.</param>
        /// <param name="axisIndex">Represents the axis index.</param>
        private void CalculateTickBounds(LinearGaugeAxis axis, int axisIndex)
        {
            LinearGaugeMajorTicks majorTicks = axis.MajorTicks;
            LinearGaugeMinorTicks minorTicks = axis.MinorTicks;
            double x = 0, y = 0;
            // Minimum and maximum are ordered so that an axis with reversed limits still yields an
            // ascending visible range.
            double minimum = Math.Min(axis.Minimum, axis.Maximum);
            double maximum = Math.Max(axis.Minimum, axis.Maximum);
            // Equal limits are widened to a one-unit range so the interval calculation gets a
            // positive delta. For example, 50..50 becomes 49..50.
            minimum = minimum == maximum ? maximum - 1 : minimum;
            RectOptions lineBounds = this.LineBounds[axisIndex];
            double tempInterval = majorTicks.Interval;
            double minorTempInterval = minorTicks.Interval;
            // The line length along the axis sets the interval count. Half of the line thickness
            // is used to place ticks beside the line.
            double lineLength = this.parent.Orientation == Orientation.Vertical ? lineBounds.Height : lineBounds.Width;
            double lineWidth = (this.parent.Orientation == Orientation.Vertical ? lineBounds.Width : lineBounds.Height) / 2;

            // A major interval of 0 means automatic, so a nice interval is computed from the range
            // and the line length.
            tempInterval = tempInterval == 0 ? CalculateNiceInterval(minimum, maximum, lineLength, this.parent.Orientation) : majorTicks.Interval;
            // VisibleRange[axisIndex] is created here, so label and tick drawing for an axis can
            // only run after this step.
            this.VisibleRange.Add(new VisibleRange { Min = minimum, Max = maximum, Interval = tempInterval, Delta = maximum - minimum });
            // The minor interval defaults to half of the major interval.
            minorTempInterval = minorTempInterval == 0 ? tempInterval / 2 : minorTempInterval;
            // A height of −1 is the default marker, giving 20 for major and 10 for minor ticks.
            // The resolved value is written back into the axis settings.
            majorTicks.Height = majorTicks.Height == -1 ? 20 : majorTicks.Height;
            minorTicks.Height = minorTicks.Height == -1 ? 10 : minorTicks.Height;
            if (this.parent.Orientation == Orientation.Vertical)
            {
                // With Auto position on a vertical gauge, ticks go left of the line unless the
                // axis is opposed. For example, line X 100, width 4 and tick height 20 give x =
                // 100 − 2 − 20 = 78, so the tick spans 78..98. An opposed axis gives 102.
                x = axis.MajorTicks.Position == Position.Auto ? (!axis.OpposedPosition ? lineBounds.X - lineWidth - majorTicks.Height : lineBounds.X + lineWidth) + majorTicks.Offset : x;
                // Cross centres the tick on the line's X. Inside on a non-opposed axis and Outside
                // on an opposed axis place it left of the line with the offset subtracted. Any
                // other explicit position places it right of the line with the offset added, and
                // Auto keeps the value from the line above.
                x = axis.MajorTicks.Position != Position.Cross ? (axis.MajorTicks.Position == Position.Auto ? x : (((axis.MajorTicks.Position == Position.Inside) && !axis.OpposedPosition) || ((axis.MajorTicks.Position == Position.Outside) && axis.OpposedPosition) ? lineBounds.X - lineWidth - majorTicks.Height - majorTicks.Offset : lineBounds.X + lineWidth + majorTicks.Offset)) : (lineBounds.X - (majorTicks.Height / 2)) - majorTicks.Offset;
                // For a vertical gauge, the tick rect's Width is the tick length across the line
                // and its Height is the full line length.
                this.MajorTickBounds.Add(axis.Minimum == axis.Maximum ? new RectOptions() : new RectOptions { X = x, Y = lineBounds.Y, Width = majorTicks.Height == -1 ? 20 : majorTicks.Height, Height = lineBounds.Height });
                // The minor tick x is derived the same way as the major tick's but uses the minor
                // height and offset. For an explicit position, the next line overwrites the value
                // carried over from the major step.
                x = axis.MinorTicks.Position == Position.Auto ? (!axis.OpposedPosition ? lineBounds.X - lineWidth - minorTicks.Height : lineBounds.X + lineWidth) + minorTicks.Offset : x;
                x = axis.MinorTicks.Position != Position.Cross ? (axis.MinorTicks.Position == Position.Auto ? x : (((axis.MinorTicks.Position == Position.Inside) && !axis.OpposedPosition) || ((axis.MinorTicks.Position == Position.Outside) && axis.OpposedPosition) ? lineBounds.X - lineWidth - minorTicks.Height - minorTicks.Offset : lineBounds.X + lineWidth + minorTicks.Offset)) : (lineBounds.X - (minorTicks.Height / 2)) - minorTicks.Offset;
                this.MinorTickBounds.Add(axis.Minimum == axis.Maximum ? new RectOptions() : new RectOptions { X = x, Y = lineBounds.Y, Width = minorTicks.Height == -1 ? 10 : minorTicks.Height, Height = lineBounds.Height });
            }
            else
            {
                // For a horizontal gauge, the same placement runs on y. Auto places ticks above
                // the line unless the axis is opposed.
                y = axis.MajorTicks.Position == Position.Auto ? (!axis.OpposedPosition ? lineBounds.Y - lineWidth - majorTicks.Height : lineBounds.Y + lineWidth) + majorTicks.Offset : y;
                y = axis.MajorTicks.Position != Position.Cross ? (axis.MajorTicks.Position == Position.Auto ? y : (((axis.MajorTicks.Position == Position.Inside) && !axis.OpposedPosition) || ((axis.MajorTicks.Position == Position.Outside) && axis.OpposedPosition) ? lineBounds.Y - lineWidth - majorTicks.Height - majorTicks.Offset : lineBounds.Y + lineWidth + majorTicks.Offset)) : (lineBounds.Y - (majorTicks.Height / 2)) - majorTicks.Offset;
                // For a horizontal gauge, the tick rect spans the line's full width, and its
                // Height is the tick length across the line.
                this.MajorTickBounds.Add(axis.Minimum == axis.Maximum ? new RectOptions() : new RectOptions { X = lineBounds.X, Y = y, Width = lineBounds.Width, Height = majorTicks.Height == -1 ? 20 : majorTicks.Height });
                y = axis.MinorTicks.Position == Position.Auto ? (!axis.OpposedPosition ? lineBounds.Y - lineWidth - minorTicks.Height : lineBounds.Y + lineWidth) + minorTicks.Offset : y;
                y = axis.MinorTicks.Position != Position.Cross ? (axis.MinorTicks.Position == Position.Auto ? y : (((axis.MinorTicks.Position == Position.Inside) && !axis.OpposedPosition) || ((axis.MinorTicks.Position == Position.Outside) && axis.OpposedPosition) ? lineBounds.Y - lineWidth - minorTicks.Height - minorTicks.Offset : lineBounds.Y + lineWidth + minorTicks.Offset)) : (lineBounds.Y - (minorTicks.Height / 2)) - minorTicks.Offset;
                this.MinorTickBounds.Add((axis.Minimum == axis.Maximum) ? new RectOptions() : new RectOptions { X = lineBounds.X, Y = y, Width = lineBounds.Width, Height = minorTicks.Height == -1 ? 10 : minorTicks.Height });
            }
        }

        /// <summary>
        /// Calculates the visible labels of an axis.
        /// </summary>
        /// <param name="axis">Represents the axis object.</param>
        /// <param name="axisIndex">Represents the axis index.</param>
        private async Task CalculateVisibleLabels(LinearGaugeAxis axis, int axisIndex)
        {
            // The labels for this axis are collected here and then appended to VisibleLabel as
            // entry axisIndex.
            List<VisibleLabel> visibleLabel = new List<VisibleLabel>();

            double minimum = this.VisibleRange[axisIndex].Min;
            double maximum = this.VisibleRange[axisIndex].Max;
            double actualInterval = this.VisibleRange[axisIndex].Interval;
            LinearGaugeAxisLabelStyle labelStyle = axis.LabelStyle;
            double actualLastLabel = this.VisibleRange[axisIndex].Max;
            LinearGaugeAxisLabelFont labelFont = axis.LabelStyle.Font;
            // Theme defaults are written back into the axis label font, so the later measurement
            // in GetMaxLabelWidth and the drawing in DrawAxisLabels see the resolved values.
            labelFont.Size = !string.IsNullOrEmpty(labelFont.Size) ? labelFont.Size : this.ThemeStyle.FontSize;
            labelFont.FontWeight = !string.IsNullOrEmpty(labelFont.FontWeight) ? labelFont.FontWeight : this.ThemeStyle.FontWeight;
            labelFont.FontStyle = !string.IsNullOrEmpty(labelFont.FontStyle) ? labelFont.FontStyle : this.ThemeStyle.FontStyle;
            labelFont.FontFamily = !string.IsNullOrEmpty(labelFont.FontFamily) ? labelFont.FontFamily : this.ThemeStyle.FontFamily;
            labelFont.Color = !string.IsNullOrEmpty(labelFont.Color) ? labelFont.Color : this.ThemeStyle.LabelColor;
            // Steps from min to max by the interval. The positive-interval guard prevents an
            // endless loop. For example, 0..100 with step 30 yields 0, 30, 60 and 90, and 100 is
            // handled by the last-label step below.
            for (double labelValue = minimum; labelValue <= maximum && actualInterval > 0; labelValue += actualInterval)
            {
                double axisValue = labelValue;

                // A value whose invariant text uses exponent notation, such as 1E-05, is parsed as
                // a decimal and rounded to an integer (here 0) when no gauge format is set. A
                // value outside the Int32 range makes Convert.ToInt32 throw.
                if (axisValue.ToString(this.culture).Contains('E', StringComparison.InvariantCulture) && string.IsNullOrEmpty(this.parent.Format))
                {
                    decimal m = decimal.Parse(labelValue.ToString(this.culture), System.Globalization.NumberStyles.Float, this.culture);
                    axisValue = Convert.ToInt32(m, this.culture);
                }

                // The text comes from the gauge-level Format. The label style's own Format is then
                // applied as a template.
                string text = Intl.GetNumericFormat<double>(axisValue, this.parent.Format);
                AxisLabelRenderEventArgs axisLabelRenderEvent = new AxisLabelRenderEventArgs()
                {
                    Text = string.IsNullOrEmpty(labelStyle.Format) ? text : labelStyle.Format.Replace("{value}", text, StringComparison.InvariantCulture),
                    AxisValue = axisValue,
                };

                // The rendering event is raised only when a handler is attached. The handler may
                // change Text or set Cancel to drop the label.
                if (this.parent.LinearGaugeEvents?.AxisLabelRendering.HasDelegate == true)
                {
                    await this.parent.LinearGaugeEvents.AxisLabelRendering.InvokeAsync(axisLabelRenderEvent);
                }

                if (!axisLabelRenderEvent.Cancel)
                {
                    // Index stores the numeric value, which may be rounded, and is used later for
                    // the label's position and range colour.
                    visibleLabel.Add(new VisibleLabel
                    {
                        Text = axisLabelRenderEvent.Text,
                        Index = axisValue,
                        Size = this.Helper.CalculateTextWidth(axisLabelRenderEvent.Text, labelFont),
                    });
                }
            }

            // The maximum is appended as a final label when the generated labels stopped short of
            // it and ShowLastLabel is set. An empty list compares −1 against the maximum, so an
            // axis whose maximum is −1 with no labels gets none added.
            if ((visibleLabel.Count > 0 ? visibleLabel[visibleLabel.Count - 1].Index : -1) != actualLastLabel && axis.ShowLastLabel)
            {
                string text = Intl.GetNumericFormat<double>(actualLastLabel, this.parent.Format);
                AxisLabelRenderEventArgs axisLabelRenderEvent = new AxisLabelRenderEventArgs()
                {
                    Text = string.IsNullOrEmpty(labelStyle.Format) ? text : labelStyle.Format.Replace("{value}", text, StringComparison.InvariantCulture),
                    AxisValue = actualLastLabel,
                };
                // This raises the same event as above through SfBaseUtils.InvokeEvent, which
                // receives the callback even when LinearGaugeEvents is null.
                await SfBaseUtils.InvokeEvent(this.parent.LinearGaugeEvents?.AxisLabelRendering, axisLabelRenderEvent);
                if (!axisLabelRenderEvent.Cancel)
                {
                    visibleLabel.Add(new VisibleLabel
                    {
                        Text = axisLabelRenderEvent.Text,
                        Index = actualLastLabel,
                        Size = this.Helper.CalculateTextWidth(axisLabelRenderEvent.Text, labelFont),
                    });
                }
            }

            this.VisibleLabel.Add(visibleLabel);
            // Reading VisibleLabel[axisIndex] requires that this append is the axisIndex-th one,
            // which holds because axes are processed in order.
            this.GetMaxLabelWidth(axis, this.VisibleLabel[axisIndex]);
        }

        /// <summary>
        /// Calculates the maximum label width of visible labels.
        /// </summary>
        /// <param name="axis">Represents the axis object.</param>
        /// <param name="visibleLabel">Represents the visible labels.</param>
        private void GetMaxLabelWidth(LinearGaugeAxis axis, List<VisibleLabel> visibleLabel)
        {
            // Measures each label text with the axis font and keeps the largest width and the
            // largest height independently. These may come from different labels. An empty list
            // yields 0×0.
            string label;
            Size actualLabelSize = new Size { Width = 0, Height = 0 };
            for (int i = 0; i < visibleLabel.Count; i++)
            {
                label = visibleLabel[i].Text;
                Size textSize = this.Helper.CalculateTextWidth(label, axis.LabelStyle.Font);
                actualLabelSize.Width = textSize.Width > actualLabelSize.Width ? textSize.Width : actualLabelSize.Width;
                actualLabelSize.Height = textSize.Height > actualLabelSize.Height ? textSize.Height : actualLabelSize.Height;
            }

            this.MaxLabelSize.Add(new Size { Width = actualLabelSize.Width, Height = actualLabelSize.Height });
        }

        /// <summary>
        /// To render the axis labels.
        /// </summary>
        /// <param name="axis">Represents the axis object.</param>
        /// <param name="axisIndex">Represents the axis index.</param>
        private void DrawAxisLabels(LinearGaugeAxis axis, int axisIndex)
        {
            // All inputs are read by axisIndex from the per-axis lists filled during
            // CalculateBound.
            RectOptions lineBounds = this.parent.AxisRender.LineBounds[axisIndex];
            DomRect labelBounds = this.parent.AxisRender.LabelBounds[axisIndex];
            RectOptions majorTickBounds = this.parent.AxisRender.MajorTickBounds[axisIndex];
            VisibleRange visibleRange = this.parent.AxisRender.VisibleRange[axisIndex];
            double offset = axis.LabelStyle.Offset;
            Size textSize;
            // A fixed 10px gap is added to the label bounds X for opposed or explicitly positioned
            // labels on vertical gauges.
            double ticksize = 10;
            double x, y;
            List<TextOptions> labelOptions = new List<TextOptions>();

            for (int i = 0; i < this.parent.AxisRender.VisibleLabel[axisIndex].Count; i++)
            {
                textSize = this.parent.AxisRender.VisibleLabel[axisIndex][i].Size;
                // With UseRangeColor, the label takes the colour of the range containing its
                // value. Otherwise it uses the font colour, then the theme label colour.
                string color = axis.LabelStyle.UseRangeColor ? GaugeHelper.GetRangeColor(this.parent.AxisRender.VisibleLabel[axisIndex][i].Index, axis.Ranges) : (!string.IsNullOrEmpty(axis.LabelStyle.Font.Color) ? axis.LabelStyle.Font.Color : this.parent.AxisRender.ThemeStyle.LabelColor);
                if (this.parent.Orientation == Orientation.Vertical)
                {
                    // The value is mapped to a 0..1 coefficient and scaled along the line. For
                    // Auto on a non-opposed axis, the label sits against the major tick X, one
                    // text width to the left plus the offset.
                    y = GaugeHelper.ValueToCoefficient(this.parent.AxisRender.VisibleLabel[axisIndex][i].Index, axis, this.parent.Orientation, visibleRange, this.parent.Container.Type) * lineBounds.Height + lineBounds.Y;
                    x = axis.LabelStyle is not null && axis.LabelStyle.Position == Position.Auto ? (!axis.OpposedPosition ? majorTickBounds.X - textSize.Width + offset : labelBounds.X + ticksize + offset) : labelBounds.X + ticksize + offset;
                    // Shifts the text down by a quarter of its height so it sits roughly centred
                    // on the tick.
                    y += textSize.Height / 4;
                }
                else
                {
                    x = GaugeHelper.ValueToCoefficient(this.parent.AxisRender.VisibleLabel[axisIndex][i].Index, axis, this.parent.Orientation, visibleRange, this.parent.Container.Type) * lineBounds.Width + lineBounds.X;
                    y = labelBounds.Y;
                    // With no margin allowance and a non-thermometer container, the first and last
                    // labels are pulled inward by a quarter of the widest label width when that
                    // side's margin is 0. The direction flips for an inversed axis. For example, a
                    // 40px widest label moves 10px.
                    if (!this.parent.AllowMargin && this.parent.Container.Type != ContainerType.Thermometer)
                    {
                        if (i == 0 && this.parent.Margin.Left == 0)
                        {
                            x = this.parent.Axes[axisIndex].IsInversed ? x - (labelBounds.Width / 4) : x + (labelBounds.Width / 4);
                        }

                        if (i == this.parent.AxisRender.VisibleLabel[axisIndex].Count - 1 && this.parent.Margin.Right == 0)
                        {
                            x = this.parent.Axes[axisIndex].IsInversed ? x + (labelBounds.Width / 4) : x - (labelBounds.Width / 4);
                        }
                    }
                }

                LinearGaugeAxisLabelFont font = axis.LabelStyle.Font;
                string fontSize = !string.IsNullOrEmpty(font.Size) ? font.Size : this.parent.AxisRender.ThemeStyle.FontSize;
                string fontWeight = !string.IsNullOrEmpty(font.FontWeight) ? font.FontWeight : this.parent.AxisRender.ThemeStyle.FontWeight;
                string fontStyle = !string.IsNullOrEmpty(font.FontStyle) ? font.FontStyle : this.parent.AxisRender.ThemeStyle.FontStyle;
                string fontFamily = !string.IsNullOrEmpty(font.FontFamily) ? font.FontFamily : this.parent.AxisRender.ThemeStyle.FontFamily;
                double opacity = font.Opacity == 0 ? 1 : font.Opacity;
                // Group separators are stripped from the label text unless EnableGroupingSeparator
                // is set.
                string label = this.parent.EnableGroupingSeparator ? this.parent.AxisRender.VisibleLabel[axisIndex][i].Text : this.parent.AxisRender.VisibleLabel[axisIndex][i].Text.Replace(",", string.Empty, StringComparison.InvariantCulture);
                // An axis with equal minimum and maximum keeps its label entries but with empty
                // text.
                label = axis.Minimum == axis.Maximum ? string.Empty : label;
                labelOptions.Add(new TextOptions()
                {
                    Id = this.parent.ID + "_AxisIndex_" + axisIndex.ToString() + "_AxisLabel_" + i.ToString(),
                    X = x,
                    Y = y,
                    TextAnchor = "Middle",
                    Fill = color,
                    FontFamily = fontFamily,
                    FontSize = fontSize,
                    FontStyle = fontStyle,
                    FontWeight = fontWeight,
                    Text = label,
                    Opacity = opacity,
                });
            }

            // Appended once per axis, so AxisLabelOptions[i] matches parent.Axes[i].
            this.AxisLabelOptions.Add(labelOptions);
        }

        /// <summary>
        /// Calculates the bounds of axis label.
        /// </summary>
        /// <param name="axis">Represents the axis object.</param>
        /// <param name="axisIndex">Represents the axis index.</param>
        private async Task CalculateLabelBounds(LinearGaugeAxis axis, int axisIndex)
        {
            // A 5px padding separates labels from the tick marks they are placed against.
            double x = 0, y = 0, padding = 5;
            RectOptions lineBounds = this.LineBounds[axisIndex];
            // Label placement uses tick-relative positions only when the label, major and minor
            // positions are all explicit, that is, none of them is Auto.
            bool applyPositionBounds = axis.LabelStyle is not null && axis.LabelStyle.Position != Position.Auto && axis.MajorTicks.Position != Position.Auto && axis.MinorTicks.Position != Position.Auto;
            // Labels are placed against the minor ticks only when they share the minor ticks'
            // position and that position differs from the major ticks'. In every other case the
            // major tick bounds are used.
            RectOptions bounds = applyPositionBounds ? axis.LabelStyle.Position == axis.MinorTicks.Position && axis.MinorTicks.Position != axis.MajorTicks.Position ? this.MinorTickBounds[axisIndex] : this.MajorTickBounds[axisIndex] : this.MajorTickBounds[axisIndex];
            double offset = axis.LabelStyle.Offset;
            // Labels must be computed here because MaxLabelSize[axisIndex], read next, is filled
            // by that call.
            await this.CalculateVisibleLabels(axis, axisIndex);
            double labelWidth = this.MaxLabelSize[axisIndex].Width;
            double halfLabelHeight = this.MaxLabelSize[axisIndex].Height / 2;
            if (this.parent.Orientation == Orientation.Vertical)
            {
                // With Auto on a vertical gauge, labels end one padding left of the ticks, or
                // start one padding right of them for an opposed axis, plus the offset.
                x = axis.LabelStyle.Position == Position.Auto ? (!axis.OpposedPosition ? bounds.X - labelWidth - padding : bounds.X + bounds.Width + padding) + offset : x;
                double xValue = bounds.X;
                // When either tick set crosses the line, val is half of the wider of the tick and
                // the line. Otherwise it is half of the line width.
                double val = ((axis.MajorTicks.Position == Position.Cross) || (axis.MinorTicks.Position == Position.Cross)) ? ((bounds.Width > lineBounds.Width) ? bounds.Width / 2 : (lineBounds.Width / 2)) : (lineBounds.Width / 2);
                // When the label position differs from both tick positions, the reference X is
                // shifted by the line width, or by val when ticks cross, so labels clear the line.
                // Otherwise the tick bounds X is used unchanged.
                xValue = applyPositionBounds ? ((axis.LabelStyle.Position != axis.MinorTicks.Position) && (axis.LabelStyle.Position != axis.MajorTicks.Position) ? (axis.MinorTicks.Position != Position.Cross && axis.MajorTicks.Position != Position.Cross ? ((axis.LabelStyle.Position == Position.Inside) ? bounds.X - lineBounds.Width : axis.LabelStyle.Position == Position.Outside ? bounds.X + lineBounds.Width : bounds.X) : (axis.LabelStyle.Position == Position.Inside ? (lineBounds.X - val) : axis.LabelStyle.Position == Position.Outside ? (((lineBounds.X - bounds.Width) + val)) : bounds.X)) : bounds.X) : bounds.X;
                // For a Cross label, x is the line X minus a quarter of the widest label and minus
                // the offset. Inside on a non-opposed axis and Outside on an opposed axis go left
                // of the reference, and any other explicit position goes right of it.
                x = axis.LabelStyle.Position != Position.Cross ? (axis.LabelStyle.Position == Position.Auto ? x : (((axis.LabelStyle.Position == Position.Inside) && !axis.OpposedPosition) || ((axis.LabelStyle.Position == Position.Outside) && axis.OpposedPosition) ? xValue - labelWidth - padding - offset : xValue + bounds.Width + padding + offset)) : (lineBounds.X - (this.MaxLabelSize[axisIndex].Width / 4)) - offset;
                y = lineBounds.Y;
            }
            else
            {
                // With Auto on a horizontal gauge, labels sit one padding above the ticks. An
                // opposed axis puts them below the ticks, adding half the label height for the
                // text baseline.
                y = axis.LabelStyle.Position == Position.Auto ? (!axis.OpposedPosition ? bounds.Y - padding : bounds.Y + bounds.Height + padding + halfLabelHeight) + offset : y;
                double yValue = bounds.Y;
                double val = ((axis.MajorTicks.Position == Position.Cross) || (axis.MinorTicks.Position == Position.Cross)) ? ((bounds.Height > lineBounds.Height) ? bounds.Height / 2 : (lineBounds.Height / 2)) : (lineBounds.Height / 2);
                // This mirrors the vertical reference calculation on the y axis, using line and
                // tick heights.
                yValue = applyPositionBounds ? ((axis.LabelStyle.Position != axis.MinorTicks.Position) && (axis.LabelStyle.Position != axis.MajorTicks.Position) ? (axis.MinorTicks.Position != Position.Cross && axis.MajorTicks.Position != Position.Cross ? ((axis.LabelStyle.Position == Position.Inside) ? bounds.Y - lineBounds.Height : axis.LabelStyle.Position == Position.Outside ? bounds.Y + lineBounds.Height : bounds.Y) : (axis.LabelStyle.Position == Position.Inside ? (lineBounds.Y - val) : axis.LabelStyle.Position == Position.Outside ? (((lineBounds.Y - bounds.Height) + val)) : bounds.Y)) : bounds.Y) : bounds.Y;
                y = axis.LabelStyle.Position != Position.Cross ? (axis.LabelStyle.Position == Position.Auto ? y : (((axis.LabelStyle.Position == Position.Inside) && !axis.OpposedPosition) || ((axis.LabelStyle.Position == Position.Outside) && axis.OpposedPosition) ? (yValue - padding) - offset : yValue + bounds.Height + padding + halfLabelHeight + offset)) : (lineBounds.Y + (this.MaxLabelSize[axisIndex].Height / 4)) - offset;
                x = lineBounds.X;
            }

            // Height holds half the widest label's height, not its full height. An axis with equal
            // limits gets an empty rect.
            this.LabelBounds.Add(axis.Minimum == axis.Maximum ? new DomRect() : new DomRect { X = x, Y = y, Width = labelWidth, Height = halfLabelHeight });
        }

        /// <summary>
        /// Calculates the bounds of the axis elements.
        /// </summary>
        private async Task CalculateBound()
        {
            // Each axis's Bounds extend 10px past its labels. Stacked axes use this gap to keep
            // clear of each other.
            double axisPadding = 10;
            // New range and pointer renderers are created on every call, so their per-axis state
            // starts fresh.
            this.RangeRender = new RangeRenderer(this.parent);
            this.PointerRender = new PointerRenderer(this.parent);
            for (int i = 0; i < this.parent.Axes.Count; i++)
            {
                LinearGaugeAxis axis = this.parent.Axes[i];
                // The side entry must be added before CalculateLineBounds, which reads
                // checkAlign[i].
                this.checkAlign.Add(axis.OpposedPosition ? "Far" : "Near");
                // The order is required: ticks need LineBounds, labels need the tick bounds and
                // VisibleRange, and ranges come after all of them.
                this.CalculateLineBounds(axis, i);
                this.CalculateTickBounds(axis, i);
                await this.CalculateLabelBounds(axis, i);
                this.RangeRender.CalculateRangesBounds(axis, i);

                if (axis.Pointers.Count > 0)
                {
                    for (int j = 0; j < axis.Pointers.Count; j++)
                    {
                        // When pointer values were changed, each pointer takes the value at its
                        // own index from AxisValues.PointerValue.
                        axis.Pointers[j].CurrentValue = this.parent.IsPointerValueChange ? axis.AxisValues.PointerValue[j] : axis.Pointers[j].CurrentValue;
                        // Clamps each pointer value to the axis limits. For example, with limits
                        // 0..100, a value of 120 becomes 100 and −5 becomes 0.
                        axis.Pointers[j].CurrentValue = (axis.Minimum <= axis.Pointers[j].CurrentValue) && (axis.Maximum >= axis.Pointers[j].CurrentValue) ? axis.Pointers[j].CurrentValue : (axis.Minimum >= axis.Pointers[j].CurrentValue) ? axis.Minimum : axis.Maximum;
                    }

                    this.PointerRender.CalculatePointerBounds(axis, i, false);
                    this.PointerBounds.Add(this.PointerRender.PointerBounds);
                }
                else
                {
                    // A null entry keeps PointerBounds aligned with axis indexes for an axis
                    // without pointers.
                    this.PointerBounds.Add(null);
                }

                double x, y, height, width;
                var labelBounds = this.LabelBounds[i];
                if (this.parent.Orientation == Orientation.Vertical)
                {
                    // For a non-opposed vertical axis, Bounds run from 10px left of the labels to
                    // the line. For example, label X 40 and line X 100 give x 30 and width 70. An
                    // opposed axis runs from the line to 10px past the labels' right edge.
                    x = !axis.OpposedPosition ? labelBounds.X - axisPadding : this.LineBounds[i].X;
                    y = this.LineBounds[i].Y;
                    height = this.LineBounds[i].Height;
                    width = Math.Abs(!axis.OpposedPosition ? (this.LineBounds[i].X - x) : (labelBounds.X + labelBounds.Width + axisPadding) - x);
                }
                else
                {
                    // For a non-opposed horizontal axis, Bounds start above the labels,
                    // subtracting the stored half label height and the padding, and end at the
                    // line.
                    y = !axis.OpposedPosition ? labelBounds.Y - labelBounds.Height - axisPadding : this.LineBounds[i].Y;
                    x = this.LineBounds[i].X;
                    width = this.LineBounds[i].Width;
                    height = Math.Abs(!axis.OpposedPosition ? Math.Abs(this.LineBounds[i].Y - y) : (labelBounds.Y + axisPadding) - y);
                }

                // These Bounds are what later axes on the same side stack against in
                // CalculateLineBounds.
                this.Bounds.Add(axis.Minimum == axis.Maximum ? new RectOptions() : new RectOptions { X = x, Y = y, Height = height, Width = width });
            }

            // The split animation count rises by one when any axes exist and by one more when any
            // axis has pointer bounds, so each call adds 0, 1 or 2.
            if (this.parent.Axes.Count > 0)
            {
                this.parent.AxisRender.SplitAnimationCount = this.parent.AxisRender.SplitAnimationCount + 1;
            }

            if (this.PointerBounds.Count > 0)
            {
                if (this.PointerBounds.Any((subList) => subList != null && subList.Count > 0))
                {
                    this.parent.AxisRender.SplitAnimationCount = this.parent.AxisRender.SplitAnimationCount + 1;
                }
            }
        }

        /// <summary>
        /// To render the axis elements.
        /// </summary>
        private async Task RenderAxisElements()
        {
            // A new annotation renderer is created for each render. RangeOptions is reset here,
            // but the other option lists keep being appended to.
            this.AnnotationRender = new AnnotationRenderer(this.parent);
            LinearGaugeAxis axis;
            this.RangeOptions = new List<List<RectOptions>>();
            LinearGaugeMajorTicks majorTicks;
            LinearGaugeMinorTicks minorTicks;
            for (int i = 0; i < this.parent.Axes.Count; i++)
            {
                axis = this.parent.Axes[i];
                minorTicks = axis.MinorTicks;
                majorTicks = axis.MajorTicks;
                this.DrawAxisLine(axis, i);
                // Each call receives both tick settings objects. The tick id decides which
                // interval, length, colour and output list are used, and the bounds argument is
                // the stored major or minor tick rect for the axis.
                this.DrawTicks(axis, majorTicks, "MajorTicks", this.MajorTickBounds[i], minorTicks, i);
                this.DrawTicks(axis, majorTicks, "MinorTicks", this.MinorTickBounds[i], minorTicks, i);
                this.DrawAxisLabels(axis, i);
                // Ranges are drawn only when range bounds were produced during the bound step.
                if (this.RangeBound.Count > 0)
                {
                    this.RangeRender.DrawRange(axis, i);
                }

                // PointerRectOptions is appended in both branches so it stays aligned with axis
                // indexes. When an axis has no pointers, the entry is whatever PointerOptions the
                // pointer renderer currently holds.
                if (this.PointerBounds[i] != null && this.PointerBounds[i].Count > 0)
                {
                    this.PointerRender.DrawPointers(axis, i);
                    this.PointerRectOptions.Add(this.PointerRender.PointerOptions);
                }
                else
                {
                    this.PointerRectOptions.Add(this.PointerRender.PointerOptions);
                }
            }

            if (this.parent.Annotations.Count > 0)
            {
                await this.AnnotationRender.RenderAnnotationElements();
            }

            // Marks the resize as handled once all axis elements are built.
            this.parent.IsResize = false;
        }

        /// <summary>
        /// To render the major or minor ticks.
        /// </summary>
        /// <param name="axis">Represents the axis object.</param>
        /// <param name="majorTicks">Represents the major ticks.</param>
        /// <param name="tickId">Represents the tick id.</param>
        /// <param name="tickBounds">Represents the tick bounds.</param>
        /// <param name="minorTicks">Represents the minor ticks.</param>
        /// <param name="axisIndex">Represents the axis index.</param>
        private void DrawTicks(LinearGaugeAxis axis, LinearGaugeMajorTicks majorTicks, string tickId, RectOptions tickBounds, LinearGaugeMinorTicks minorTicks, int axisIndex)
        {
            // Builds one SVG path holding an "M x y L x2 y2" segment for each tick value, so a
            // whole tick set is drawn as a single element.
            string d = string.Empty;
            double value, val;
            // When minimum equals maximum, the tick length and stroke width become 0, so nothing
            // visible is drawn.
            double minorTickHeight = axis.Minimum != axis.Maximum ? minorTicks.Height : 0;
            double minorTickWidth = axis.Minimum != axis.Maximum ? minorTicks.Width : 0;
            double majorTickHeight = axis.Minimum != axis.Maximum ? majorTicks.Height : 0;
            double majorTickWidth = axis.Minimum != axis.Maximum ? majorTicks.Width : 0;
            RectOptions lineBounds = this.LineBounds[axisIndex];
            string majorColor = !string.IsNullOrEmpty(axis.MajorTicks.Color) ? axis.MajorTicks.Color : this.ThemeStyle.MajorTickColor;
            string minorColor = !string.IsNullOrEmpty(axis.MinorTicks.Color) ? axis.MinorTicks.Color : this.ThemeStyle.MinorTickColor;
            string color = tickId == "MajorTicks" ? majorColor : minorColor;
            VisibleRange visibleRange = this.VisibleRange[axisIndex];
            double minorIntervalDiv = axis.MinorTicks.Interval;
            double minimumValue, interval;
            // Major ticks use the visible range interval. Minor ticks use their own interval, or
            // half of the major interval when that is 0.
            interval = tickId == "MajorTicks" ? visibleRange.Interval : (minorIntervalDiv == 0 ? visibleRange.Interval / 2 : minorIntervalDiv);
            // Walks the same values as the label loop, and the positive-interval guard again
            // prevents an endless loop.
            for (minimumValue = visibleRange.Min; minimumValue <= visibleRange.Max && interval > 0; minimumValue += interval)
            {
                if (this.parent.Orientation == Orientation.Vertical)
                {
                    value = tickBounds.X;
                    val = GaugeHelper.ValueToCoefficient(minimumValue, axis, this.parent.Orientation, visibleRange, this.parent.Container.Type) * lineBounds.Height + lineBounds.Y;
                    // Each vertical tick runs right from the tick bounds X by the tick length at
                    // the mapped y. For example, tick X 78, length 20 and y 150 give "M78 150 L98
                    // 150 ".
                    d += "M" + value.ToString(this.culture) + SPACE + val.ToString(this.culture) + " L" + (value + (tickId == "MajorTicks" ? (majorTickHeight == -1 ? 20.0 : majorTickHeight) : (minorTickHeight == -1 ? 10 : minorTickHeight))).ToString(this.culture) + SPACE + val.ToString(this.culture) + SPACE;
                }
                else
                {
                    value = GaugeHelper.ValueToCoefficient(minimumValue, axis, this.parent.Orientation, visibleRange, this.parent.Container.Type) * lineBounds.Width + lineBounds.X;
                    val = tickBounds.Y;
                    // Each horizontal tick runs down from the tick bounds Y by the tick length at
                    // the mapped x.
                    d += "M" + value.ToString(this.culture) + SPACE + val.ToString(this.culture) + " L" + value.ToString(this.culture) + SPACE + (val + (tickId == "MajorTicks" ? (majorTickHeight == -1 ? 20.0 : majorTickHeight) : (minorTickHeight == -1 ? 10 : minorTickHeight))).ToString(this.culture) + SPACE;
                }
            }

            if (tickId == "MajorTicks")
            {
                // A stroke width of −1 means the default: 2 for major ticks and 1 for minor ticks.
                // Only major ticks take the axis line's dash array.
                this.MajorTickOptions.Add(new RectOptions() { Path = d, Fill = color, Id = this.parent.ID + "_" + tickId + "Line_" + axisIndex.ToString(), Stroke = color, StrokeWidth = majorTickWidth == -1 ? 2 : majorTickWidth, DashArray = axis.Line.DashArray, Opacity = 1 });
            }
            else
            {
                this.MinorTickOptions.Add(new RectOptions() { Path = d, Fill = color, Id = this.parent.ID + "_" + tickId + "Line_" + axisIndex.ToString(), Stroke = color, StrokeWidth = minorTickWidth == -1 ? 1 : minorTickWidth, Opacity = 1 });
            }
        }

        /// <summary>
        /// To render the axis line.
        /// </summary>
        /// <param name="axis">Represents the axis object.</param>
        /// <param name="axisIndex">Represents the axis index.</param>
        private void DrawAxisLine(LinearGaugeAxis axis, int axisIndex)
        {
            RectOptions bounds = this.LineBounds[axisIndex];
            string color = string.IsNullOrEmpty(axis.Line.Color) ? this.ThemeStyle.LineColor : axis.Line.Color;
            // The path goes from the line's start to its end along the orientation and is closed
            // with "z". For example, vertical bounds X 100, Y 50 and height 400 give "M100 50 L
            // 100 450z". The line's visible thickness comes from the stroke width set below.
            string path = "M" + bounds.X.ToString(this.culture) + SPACE + bounds.Y.ToString(this.culture) + " L " + (this.parent.Orientation == Orientation.Vertical ? bounds.X : bounds.X + bounds.Width).ToString(this.culture) + SPACE + (this.parent.Orientation == Orientation.Vertical ? bounds.Y + bounds.Height : bounds.Y).ToString(this.culture) + "z";
            this.AxisLineOptions.Add(new RectOptions()
            {
                Path = path,
                Fill = color,
                Id = this.parent.ID + "_AxisLine_" + axisIndex.ToString(),
                Stroke = color,
                StrokeWidth = axis.Line.Width,
                DashArray = axis.Line.DashArray,
            });
        }
    }
}
