using System.Collections.Generic;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// Width and height of a gauge area or of a measured text.
    /// </summary>
    public class Size
    {
        public double Width { get; set; }

        public double Height { get; set; }
    }

    /// <summary>
    /// A point, in pixels relative to the gauge element unless stated otherwise.
    /// </summary>
    public class Points
    {
        public double X { get; set; }

        public double Y { get; set; }
    }

    /// <summary>
    /// A rectangle. The script side reports element bounds in this shape, so Left and Top carry the
    /// page position next to X and Y.
    /// </summary>
    public class DomRect
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Left { get; set; }

        public double Top { get; set; }
    }

    /// <summary>
    /// Drawing options of a rect, path, marker or bar: bounds, paint, and for pointers the marker
    /// shape, text, image and gradient ids.
    /// </summary>
    internal class RectOptions
    {
        internal string Id { get; set; }

        internal double X { get; set; }

        internal double Y { get; set; }

        internal double Width { get; set; }

        internal double Height { get; set; }

        internal string Fill { get; set; }

        internal string Stroke { get; set; }

        internal double StrokeWidth { get; set; }

        internal string DashArray { get; set; }

        internal string Path { get; set; }

        internal double Opacity { get; set; }

        internal ContainerType Type { get; set; }

        internal MarkerType MarkType { get; set; }

        internal double Radius { get; set; }

        internal string ImageUrl { get; set; }

        internal string Text { get; set; }

        internal string TextStyle { get; set; }

        internal string RadialColor { get; set; }

        internal string LinearColor { get; set; }

        internal int AxisIndex { get; set; }

        internal string Label { get; set; }
    }

    /// <summary>
    /// Drawing options of an SVG text: the title and the axis labels.
    /// </summary>
    internal class TextOptions
    {
        internal string Id { get; set; }

        internal double X { get; set; }

        internal double Y { get; set; }

        internal string Fill { get; set; }

        internal double Opacity { get; set; }

        internal string TextAnchor { get; set; }

        internal string Description { get; set; }

        internal string FontSize { get; set; }

        internal string FontStyle { get; set; }

        internal string FontFamily { get; set; }

        internal string FontWeight { get; set; }

        internal string Text { get; set; }
    }

    /// <summary>
    /// The shown span of an axis with its label and tick interval; Delta is Max - Min.
    /// </summary>
    internal class VisibleRange
    {
        internal double Min { get; set; }

        internal double Max { get; set; }

        internal double Interval { get; set; }

        internal double Delta { get; set; }
    }

    /// <summary>
    /// An axis label: its text, the axis value it stands at and its measured size.
    /// </summary>
    internal class VisibleLabel
    {
        internal string Text { get; set; }

        internal double Index { get; set; }

        internal Size Size { get; set; }
    }

    /// <summary>
    /// Colours and fonts of a theme.
    /// </summary>
    internal class ThemeStyle
    {
        internal string BackgroundColor { get; set; }

        internal string TitleFontColor { get; set; }

        internal string TitleFontSize { get; set; }

        internal string TitleFontStyle { get; set; }

        internal string TitleFontWeight { get; set; }

        internal string TooltipFillColor { get; set; }

        internal string TooltipFontColor { get; set; }

        internal string TooltipFontSize { get; set; }

        internal double TooltipBorderWidth { get; set; }

        internal string TooltipBorderColor { get; set; }

        internal string LabelColor { get; set; }

        internal string LineColor { get; set; }

        internal string MajorTickColor { get; set; }

        internal string MinorTickColor { get; set; }

        internal string PointerColor { get; set; }

        internal string ContainerBackground { get; set; }

        internal string ContainerBorderColor { get; set; }

        internal string FontFamily { get; set; }

        internal string FontSize { get; set; }

        internal string FontWeight { get; set; }

        internal string FontStyle { get; set; }
    }

    /// <summary>
    /// What the tooltip markup draws: which tooltip is shown, its text, fonts, paint and place.
    /// </summary>
    internal class TooltipCollection
    {
        internal bool IsPointer { get; set; }

        internal bool IsRange { get; set; }

        internal bool IsTitle { get; set; }

        internal bool PointerTooltip { get; set; }

        internal bool RangeTooltip { get; set; }

        internal bool ArrowInverted { get; set; }

        internal string Format { get; set; }

        internal Points Location { get; set; } = new Points();

        internal DomRect TooltipRect { get; set; } = new DomRect();

        internal string PointerValue { get; set; }

        internal string PointerFontSize { get; set; }

        internal string PointerFontColor { get; set; }

        internal string PointerFontFamily { get; set; }

        internal string PointerFontStyle { get; set; }

        internal string PointerFontWeight { get; set; }

        internal double PointerFontOpacity { get; set; } = 1;

        internal string RangeTooltipStart { get; set; }

        internal string RangeFontSize { get; set; }

        internal string RangeFontColor { get; set; }

        internal string RangeFontFamily { get; set; }

        internal string RangeFontStyle { get; set; }

        internal string RangeFontWeight { get; set; }

        internal double RangeFontOpacity { get; set; } = 1;

        internal string RangeTooltipFill { get; set; }

        internal string RangeTooltipStroke { get; set; }

        internal double RangeTooltipStrokeWidth { get; set; }

        internal string RangeTooltipStrokeDashArray { get; set; }

        internal string TooltipColor { get; set; }

        internal string TooltipStroke { get; set; }

        internal double TooltipStrokeWidth { get; set; }

        internal string TooltipStrokeDashArray { get; set; }
    }

    /// <summary>
    /// One animation step as the script side receives it (serialised to JSON, so the property names
    /// are what the script reads).
    /// </summary>
    public class AnimationSettings
    {
        public double Duration { get; set; }

        public string AnimationId { get; set; }

        public string ContainerType { get; set; }

        public double ContainerWidth { get; set; }

        public double CornerRadius { get; set; }

        public bool IsInversed { get; set; }

        public string MarkerType { get; set; }

        public double Maximum { get; set; }

        public double Minimum { get; set; }

        public bool OpposedPosition { get; set; }

        public string Orientation { get; set; }

        public string Placement { get; set; }

        public double PointerBoundHeight { get; set; }

        public double PointerBoundWidth { get; set; }

        public double PointerBoundX { get; set; }

        public double PointerBoundY { get; set; }

        public double PointerHeight { get; set; }

        public double PointerValue { get; set; }

        public string Position { get; set; }

        public double PointerWidth { get; set; }

        public double PreviousPointerValue { get; set; }

        public double RectHeight { get; set; }

        public double RectY { get; set; }

        public string PointerType { get; set; }

        public double Delta { get; set; }
    }

    /// <summary>
    /// Values an axis keeps for its pointers, one per pointer in pointer order.
    /// </summary>
    internal class AxisInternal
    {
        internal List<double> PointerValue { get; set; } = new List<double>();
    }

    /// <summary>
    /// Placement and text of one annotation, as CSS values for its absolutely placed div.
    /// </summary>
    internal class AnnotationSettings
    {
        internal string Id { get; set; }

        internal string Top { get; set; }

        internal string Left { get; set; }

        internal string Position { get; set; }

        internal string Zindex { get; set; }

        internal LinearGaugeAnnotationFont TextOptions { get; set; }

        internal string Text { get; set; }
    }
}
