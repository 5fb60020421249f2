// Stand-in for the component vendor's base library, written from its callers in 001:
// components that emit one SVG element each from their parameters.
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.DataVizCommon
{
    /// <summary>Emits a &lt;rect&gt;.</summary>
    public class SvgRect : ComponentBase
    {
        [Parameter] public string Id { get; set; }

        [Parameter] public string Fill { get; set; } = "transparent";

        [Parameter] public double Opacity { get; set; } = 1;

        [Parameter] public double StrokeWidth { get; set; }

        [Parameter] public string Stroke { get; set; }

        [Parameter] public double X { get; set; }

        [Parameter] public double Y { get; set; }

        [Parameter] public double Rx { get; set; }

        [Parameter] public double Ry { get; set; }

        [Parameter] public double Width { get; set; }

        [Parameter] public double Height { get; set; }

        [Parameter] public string AriaHidden { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "rect");
            builder.AddAttribute(1, "id", Id);
            builder.AddAttribute(2, "x", X.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(3, "y", Y.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(4, "width", Width.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(5, "height", Height.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(6, "rx", Rx.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(7, "ry", Ry.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(8, "fill", Fill);
            builder.AddAttribute(9, "opacity", Opacity.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(10, "stroke", Stroke);
            builder.AddAttribute(11, "stroke-width", StrokeWidth.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(12, "aria-hidden", AriaHidden);
            builder.CloseElement();
        }
    }

    /// <summary>Emits a &lt;path&gt;; <see cref="ChangeDirection"/> redraws it with another path.</summary>
    public class SvgPath : ComponentBase
    {
        [Parameter] public string Id { get; set; }

        [Parameter] public double Opacity { get; set; } = 1;

        [Parameter] public string Fill { get; set; }

        [Parameter] public double StrokeWidth { get; set; }

        [Parameter] public string Stroke { get; set; }

        [Parameter] public string StrokeDashArray { get; set; }

        [Parameter] public string Direction { get; set; }

        [Parameter] public string Visibility { get; set; }

        [Parameter] public string AccessibilityText { get; set; }

        /// <summary>Sets the path data and redraws.</summary>
        public void ChangeDirection(string direction)
        {
            Direction = direction;
            InvokeAsync(StateHasChanged);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "path");
            builder.AddAttribute(1, "id", Id);
            builder.AddAttribute(2, "d", Direction);
            builder.AddAttribute(3, "fill", Fill);
            builder.AddAttribute(4, "opacity", Opacity.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(5, "stroke", Stroke);
            builder.AddAttribute(6, "stroke-width", StrokeWidth.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(7, "stroke-dasharray", StrokeDashArray);
            builder.AddAttribute(8, "visibility", Visibility);
            builder.AddAttribute(9, "aria-label", AccessibilityText);
            builder.CloseElement();
        }
    }

    /// <summary>Emits a &lt;text&gt; with <see cref="Text"/> followed by <see cref="ChildContent"/> (e.g. tspans).</summary>
    public class SvgText : ComponentBase
    {
        [Parameter] public string Id { get; set; }

        [Parameter] public string Text { get; set; }

        [Parameter] public RenderFragment ChildContent { get; set; }

        [Parameter] public string X { get; set; }

        [Parameter] public string Y { get; set; }

        [Parameter] public string Fill { get; set; }

        [Parameter] public string FontSize { get; set; }

        [Parameter] public string FontStyle { get; set; }

        [Parameter] public string FontFamily { get; set; }

        [Parameter] public string FontWeight { get; set; }

        [Parameter] public string TextAnchor { get; set; }

        [Parameter] public string Transform { get; set; }

        [Parameter] public string DominantBaseline { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "text");
            builder.AddAttribute(1, "id", Id);
            builder.AddAttribute(2, "x", X);
            builder.AddAttribute(3, "y", Y);
            builder.AddAttribute(4, "fill", Fill);
            builder.AddAttribute(5, "font-size", FontSize);
            builder.AddAttribute(6, "font-style", FontStyle);
            builder.AddAttribute(7, "font-family", FontFamily);
            builder.AddAttribute(8, "font-weight", FontWeight);
            builder.AddAttribute(9, "text-anchor", TextAnchor);
            builder.AddAttribute(10, "transform", Transform);
            builder.AddAttribute(11, "dominant-baseline", DominantBaseline);
            builder.AddContent(12, Text);
            builder.AddContent(13, ChildContent);
            builder.CloseElement();
        }
    }
}
