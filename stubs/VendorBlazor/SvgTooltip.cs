// Stand-in for the component vendor's base library, written from its callers in 002:
// a tooltip box with its text, drawn beside the point it describes.
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor
{
    /// <summary>
    /// Draws <see cref="Content"/> (lines split at "&lt;br&gt;") in a box, as an absolutely placed
    /// SVG inside the positioned container it is rendered in. The box sits centred above the point
    /// (<see cref="LocationX"/>, <see cref="LocationY"/>), or below it when there is no room above;
    /// with <see cref="IsInverted"/> it sits to the right of the point, or to its left when it would
    /// pass the right edge of the area (<see cref="X"/> + <see cref="Width"/>).
    /// </summary>
    public class SvgTooltip : ComponentBase
    {
        private const double Padding = 5;
        private const double Gap = 8;

        [Parameter] public string ID { get; set; }

        [Parameter] public string Content { get; set; }

        [Parameter] public string ControlName { get; set; }

        [Parameter] public bool IsIE { get; set; }

        [Parameter] public string FontColor { get; set; }

        [Parameter] public string FontFamily { get; set; }

        [Parameter] public string FontStyle { get; set; }

        [Parameter] public string FontWeight { get; set; }

        [Parameter] public double FontOpacity { get; set; } = 1;

        [Parameter] public string BorderColor { get; set; }

        [Parameter] public double BorderWidth { get; set; }

        [Parameter] public string BorderDashArray { get; set; }

        [Parameter] public double LocationX { get; set; }

        [Parameter] public double LocationY { get; set; }

        [Parameter] public double X { get; set; }

        [Parameter] public double Y { get; set; }

        [Parameter] public double Height { get; set; }

        [Parameter] public double Width { get; set; }

        [Parameter] public string TextSize { get; set; }

        [Parameter] public string Fill { get; set; }

        [Parameter] public double Opacity { get; set; } = 1;

        [Parameter] public bool IsInverted { get; set; }

        [Parameter] public bool RenderArrow { get; set; }

        [Parameter] public Theme Theme { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            FontInfo font = new FontInfo();
            string[] lines = (Content ?? string.Empty).Split("<br>");
            double fontSize = double.TryParse((TextSize ?? string.Empty).Replace("px", string.Empty, StringComparison.Ordinal), NumberStyles.Float, CultureInfo.InvariantCulture, out double size) ? size : 13;
            double lineHeight = fontSize * 1.3;
            double textWidth = lines.Max(line => line.Sum(character => font.Chars.TryGetValue(character, out double width) ? width : font.Average)) * fontSize / 16;
            double boxWidth = textWidth + (2 * Padding);
            double boxHeight = (lines.Length * lineHeight) + (2 * Padding);
            double left, top;
            if (IsInverted)
            {
                left = LocationX + Gap + boxWidth > X + Width ? LocationX - Gap - boxWidth : LocationX + Gap;
                top = LocationY - (boxHeight / 2);
            }
            else
            {
                left = LocationX - (boxWidth / 2);
                top = LocationY - Gap - boxHeight < 0 ? LocationY + Gap : LocationY - Gap - boxHeight;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", ID + "Tooltip");
            builder.AddAttribute(2, "style", FormattableString.Invariant($"position:absolute;left:{left}px;top:{top}px;pointer-events:none;z-index:10;"));
            builder.OpenElement(3, "svg");
            builder.AddAttribute(4, "id", ID + "Tooltip_svg");
            builder.AddAttribute(5, "width", Num(boxWidth + BorderWidth));
            builder.AddAttribute(6, "height", Num(boxHeight + BorderWidth));
            builder.AddAttribute(7, "opacity", Num(Opacity));
            builder.OpenElement(8, "rect");
            builder.AddAttribute(9, "id", ID + "Tooltip_path");
            builder.AddAttribute(10, "x", Num(BorderWidth / 2));
            builder.AddAttribute(11, "y", Num(BorderWidth / 2));
            builder.AddAttribute(12, "width", Num(boxWidth));
            builder.AddAttribute(13, "height", Num(boxHeight));
            builder.AddAttribute(14, "rx", "4");
            builder.AddAttribute(15, "fill", Fill);
            builder.AddAttribute(16, "stroke", BorderColor);
            builder.AddAttribute(17, "stroke-width", Num(BorderWidth));
            builder.AddAttribute(18, "stroke-dasharray", BorderDashArray);
            builder.CloseElement();
            builder.OpenElement(19, "text");
            builder.AddAttribute(20, "id", ID + "Tooltip_text");
            builder.AddAttribute(21, "fill", FontColor);
            builder.AddAttribute(22, "opacity", Num(FontOpacity));
            builder.AddAttribute(23, "font-size", Num(fontSize) + "px");
            builder.AddAttribute(24, "font-family", FontFamily);
            builder.AddAttribute(25, "font-style", FontStyle);
            builder.AddAttribute(26, "font-weight", FontWeight);
            for (int i = 0; i < lines.Length; i++)
            {
                builder.OpenElement(27, "tspan");
                builder.AddAttribute(28, "x", Num((BorderWidth / 2) + Padding));
                builder.AddAttribute(29, "y", Num((BorderWidth / 2) + Padding + (i * lineHeight) + fontSize));
                builder.AddContent(30, lines[i]);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private static string Num(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
