/*
 * Emits the SVG group holding every axis of the cascaded gauge, once its AxisRender exists. Each
 * axis gets its own subgroup, built in paint order: axis line, ranges, major ticks, minor ticks,
 * labels, then pointers. All of that geometry and styling is read from per-axis lists precomputed
 * on AxisRender and indexed by the axis number. Ranges and pointers are drawn by nested
 * RangeRender and PointerRender components, which receive only that index and look up their own
 * data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// The AxisRender class is used to render the axis elements in a linear gauge component.
    /// </summary>
    public class AxisRender : ComponentBase
    {
        /// <summary>
        /// Supplied by an enclosing SfLinearGauge. It is dereferenced with !, so this component
        /// only works inside a gauge.
        /// </summary>
        [CascadingParameter] private SfLinearGauge? LinearGauge { get; set; }

        /// <summary>
        /// Method to build the child contents of the rendered axes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (this.LinearGauge!.AxisRender != null)
            {
                // When animation is allowed, the collection group gets a class built from the
                // gauge ID plus "_Animation". Otherwise the class attribute is empty.
                string animationClass = this.LinearGauge.AllowAnimation ? this.LinearGauge.ID + "_Animation" : string.Empty;
                __builder.OpenElement(0, "g");
                __builder.AddAttribute(1, "id", this.LinearGauge.ID + "_Axis_Collections");
                __builder.AddAttribute(2, "class", animationClass);
                // AxisLineOptions sets the loop count. MajorTickOptions, MinorTickOptions and
                // AxisLabelOptions are read with the same index, so each must be at least as long.
                for (int i = 0; i < this.LinearGauge.AxisRender!.AxisLineOptions.Count; i++)
                {
                    RectOptions axisLineOptions = this.LinearGauge.AxisRender.AxisLineOptions[i];
                    RectOptions majorTickOptions = this.LinearGauge.AxisRender.MajorTickOptions[i];
                    RectOptions minorTickOptions = this.LinearGauge.AxisRender.MinorTickOptions[i];
                    __builder.OpenElement(3, "g");
                    // Subgroup and label group ids include the axis index, so each axis gets
                    // distinct ids within one gauge.
                    __builder.AddAttribute(4, "id", this.LinearGauge.ID + "_Axis_Group_" + i.ToString());
                    __builder.OpenElement(5, "path");
                    __builder.AddAttribute(6, "id", axisLineOptions.Id);
                    __builder.AddAttribute(7, "opacity", "1");
                    __builder.AddAttribute(8, "fill", axisLineOptions.Fill);
                    __builder.AddAttribute(9, "stroke", axisLineOptions.Stroke);
                    __builder.AddAttribute(10, "stroke-width", axisLineOptions.StrokeWidth);
                    __builder.AddAttribute(11, "stroke-dasharray", axisLineOptions.DashArray);
                    // The path data is precomputed, so this component only passes it through.
                    __builder.AddAttribute(12, "d", axisLineOptions.Path);
                    __builder.CloseElement();
                    // Ranges are emitted after the axis line and before the ticks. SVG paints in
                    // document order, so ranges cover the line and ticks cover the ranges.
                    if (this.LinearGauge.AxisRender.RangeOptions.Count > 0)
                    {
                        // RangeRender receives only the axis index and finds that axis's ranges
                        // itself.
                        __builder.OpenComponent<RangeRender>(13);
                        __builder.AddComponentParameter(14, "RangeIndex", i);
                        __builder.CloseComponent();
                    }

                    // Major ticks have no dash array attribute, unlike the axis line.
                    __builder.OpenElement(15, "path");
                    __builder.AddAttribute(16, "id", majorTickOptions.Id);
                    __builder.AddAttribute(17, "opacity", "1");
                    __builder.AddAttribute(18, "fill", majorTickOptions.Fill);
                    __builder.AddAttribute(19, "stroke", majorTickOptions.Stroke);
                    __builder.AddAttribute(20, "stroke-width", majorTickOptions.StrokeWidth);
                    __builder.AddAttribute(21, "d", majorTickOptions.Path);
                    __builder.CloseElement();
                    // Literal whitespace markup between sibling paths. It only affects the emitted
                    // text, not the drawing.
                    __builder.AddMarkupContent(22, "\r\n                ");
                    __builder.OpenElement(23, "path");
                    __builder.AddAttribute(24, "id", minorTickOptions.Id);
                    __builder.AddAttribute(25, "opacity", "1");
                    __builder.AddAttribute(26, "fill", minorTickOptions.Fill);
                    __builder.AddAttribute(27, "stroke", minorTickOptions.Stroke);
                    __builder.AddAttribute(28, "stroke-width", minorTickOptions.StrokeWidth);
                    __builder.AddAttribute(29, "d", minorTickOptions.Path);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(30, "\r\n                ");
                    __builder.OpenElement(31, "g");
                    __builder.AddAttribute(32, "id", this.LinearGauge.ID + "_AxisLabelsGroup_" + i.ToString());
                    // AxisLabelOptions is a list per axis. An axis with an empty inner list still
                    // gets an empty labels group.
                    for (int label = 0; label < this.LinearGauge.AxisRender.AxisLabelOptions[i].Count; label++)
                    {
                        TextOptions labelOptions = this.LinearGauge.AxisRender.AxisLabelOptions[i][label];
                        __builder.OpenElement(33, "text");
                        __builder.AddAttribute(34, "id", labelOptions.Id);
                        // Coordinates are formatted with the gauge's Culture rather than the
                        // current thread culture.
                        __builder.AddAttribute(35, "x", labelOptions.X.ToString(this.LinearGauge.Culture));
                        __builder.AddAttribute(36, "y", labelOptions.Y.ToString(this.LinearGauge.Culture));
                        __builder.AddAttribute(37, "fill", labelOptions.Fill);
                        __builder.AddAttribute(38, "opacity", labelOptions.Opacity);
                        __builder.AddAttribute(39, "text-anchor", labelOptions.TextAnchor);
                        // Each label exposes its own text as an aria-label with the role "region".
                        __builder.AddAttribute(40, "aria-label", labelOptions.Text);
                        __builder.AddAttribute(41, "role", "region");
                        // user-select:none keeps label text from being selected when the user
                        // drags across the gauge.
                        __builder.AddAttribute(42, "style", "font-size:" + labelOptions.FontSize + "; font-style:" + labelOptions.FontStyle + "; font-family:" + labelOptions.FontFamily + "; font-weight:" + labelOptions.FontWeight + "; user-select:none;");
                        __builder.AddContent(43, labelOptions.Text);
                        __builder.CloseElement();
                    }

                    __builder.CloseElement();
                    // Pointers are emitted last in the axis subgroup, so they paint above ticks
                    // and labels. They are skipped entirely when no pointer rect options exist for
                    // any axis.
                    if (this.LinearGauge.AxisRender.PointerRectOptions.Count > 0)
                    {
                        __builder.OpenComponent<PointerRender>(44);
                        __builder.AddComponentParameter(45, "PointerIndex", i);
                        __builder.CloseComponent();
                    }
                    // Closes the per-axis subgroup. The outer collection group is closed after the
                    // loop.
                    __builder.CloseElement();
                }

                __builder.CloseElement();
            }
        }
    }
}
