/*
 * Draws one group of pointers for the gauge as SVG, reading precomputed shape options from
 * AxisRender.PointerRectOptions at the list selected by PointerIndex. Each entry in that list is
 * matched by position j to the j-th pointer on its axis, which supplies the gradient settings. Any
 * gradient definitions are emitted first, followed by whichever shapes the entry's marker type and
 * bar container type call for. When the gauge animates, the group and every shape start with
 * visibility hidden.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// Pointer Render
    /// </summary>
    public class PointerRender : ComponentBase
    {
        /// <summary>
        /// Specifies the LinearGauge
        /// </summary>
        [CascadingParameter] private SfLinearGauge LinearGauge { get; set; }

        /// <summary>
        /// Specifies the Pointer Index
        /// </summary>
        [Parameter]
        public int PointerIndex { get; set; }

        /// <inheritdoc  />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Both checks must pass before anything renders. PointerIndex must be inside the outer
            // list, and its inner list must hold at least one entry. Otherwise no group element is
            // emitted at all.
            if (this.LinearGauge.AxisRender.PointerRectOptions.Count > this.PointerIndex && this.LinearGauge.AxisRender.PointerRectOptions[this.PointerIndex].Count > 0)
            {
                // This one string is reused for the group, each shape's style and the text style.
                // Everything therefore shares the same visibility state.
                var visibility = this.LinearGauge.AllowAnimation ? "hidden" : "visible";
                __builder.OpenElement(0, "g");
                // For a gauge "gauge1" and PointerIndex 0, the group id is
                // "gauge1_PointersGroup_0".
                __builder.AddAttribute(1, "id", this.LinearGauge.ID + "_PointersGroup_" + this.PointerIndex);
                __builder.AddAttribute(2, "style", "visibility: " + visibility);
                // The sequence numbers inside the loop repeat on every iteration. The diff
                // therefore matches pointers by their order in the list.
                for (var j = 0; j < this.LinearGauge.AxisRender.PointerRectOptions[this.PointerIndex].Count; j++)
                {
                    var options = this.LinearGauge.AxisRender.PointerRectOptions[this.PointerIndex][j];
                    // An entry is skipped when it is null or its axis has no pointers. Every entry
                    // is also skipped when the option count differs from the pointer count on
                    // Axes[PointerIndex]. That count match is what lets j below index Pointers on
                    // the option's axis.
                    if (options != null && LinearGauge.Axes[options.AxisIndex].Pointers.Count > 0 && LinearGauge.AxisRender.PointerRectOptions[PointerIndex].Count == LinearGauge.Axes[PointerIndex].Pointers.Count)
                    {
                        // j is the entry's position in the option list, and it is reused as the
                        // pointer index. This relies on the count match checked above.
                        var linearGradient = LinearGauge.Axes[options.AxisIndex].Pointers[j].LinearGradient;
                        // LinearColor doubles as the gradient's element id. An entry with no
                        // LinearColor gets no linear gradient, even if the pointer has one
                        // configured.
                        if (linearGradient != null && !string.IsNullOrEmpty(options.LinearColor))
                        {
                            // A gradient needs at least one of StartValue or EndValue, and a
                            // non-null ColorStop list. If either condition fails, the defs block
                            // is left out.
                            if (!string.IsNullOrEmpty(linearGradient.StartValue) ||
                            !string.IsNullOrEmpty(linearGradient.EndValue))
                            {
                                if (linearGradient.ColorStop != null)
                                {
                                    __builder.OpenElement(3, "defs");
                                    __builder.OpenElement(4, "linearGradient");
                                    __builder.AddAttribute(5, "id", options.LinearColor);
                                    __builder.AddAttribute(6, "x1", linearGradient.StartValue);
                                    __builder.AddAttribute(7, "x2", linearGradient.EndValue);
                                    // y1 and y2 are both fixed at 0%, so the gradient only runs
                                    // horizontally between x1 and x2.
                                    __builder.AddAttribute(8, "y1", "0%");
                                    __builder.AddAttribute(9, "y2", "0%");
                                    for (var k = 0; k < linearGradient.ColorStop.Count; k++)
                                    {
                                        var stop = linearGradient.ColorStop[k];
                                        __builder.OpenElement(10, "stop");
                                        __builder.AddAttribute(11, "offset", stop.Offset);
                                        __builder.AddAttribute(12, "stop-color", stop.Color);
                                        // Only stop opacity is formatted with the gauge's Culture.
                                        // Offset, colour and style are passed through as given.
                                        __builder.AddAttribute(13, "stop-opacity", stop.Opacity.ToString(LinearGauge.Culture));
                                        __builder.AddAttribute(14, "style", stop.Style);
                                        __builder.CloseElement();
                                    }

                                    __builder.CloseElement();
                                    __builder.CloseElement();
                                }
                            }
                        }

                        // This access is guarded by the pointer count, so an axis without pointers
                        // gives a null gradient instead of an index error.
                        var radialGradient = this.LinearGauge.Axes[options.AxisIndex].Pointers.Count > 0 ? LinearGauge.Axes[options.AxisIndex].Pointers[j].RadialGradient : null;
                        // A radial gradient is emitted only when all of these are present: the
                        // pointer's RadialGradient, the entry's RadialColor (used as the element
                        // id), a non-empty Radius and a ColorStop list.
                        if (radialGradient != null && !string.IsNullOrEmpty(options.RadialColor) && !string.IsNullOrEmpty
                          (radialGradient.Radius) && radialGradient.ColorStop != null)
                        {
                            __builder.OpenElement(15, "defs");
                            __builder.OpenElement(16, "radialGradient");
                            __builder.AddAttribute(17, "id", options.RadialColor);
                            __builder.AddAttribute(18, "r", radialGradient.Radius.ToString(LinearGauge.Culture));
                            // The null-conditional chain turns a missing OuterPosition or
                            // coordinate into null for cx and cy instead of throwing. The focal
                            // point fx/fy is passed without culture formatting.
                            __builder.AddAttribute(19, "cx", radialGradient.OuterPosition?.X?.ToString(this.LinearGauge.Culture));
                            __builder.AddAttribute(20, "cy", radialGradient.OuterPosition?.Y?.ToString(this.LinearGauge.Culture));
                            __builder.AddAttribute(21, "fx", radialGradient.InnerPosition?.X);
                            __builder.AddAttribute(22, "fy", radialGradient.InnerPosition?.Y);
                            for (var l = 0; l < radialGradient.ColorStop.Count; l++)
                            {
                                var stop = radialGradient.ColorStop[l];
                                __builder.OpenElement(23, "stop");
                                __builder.AddAttribute(24, "offset", stop.Offset);
                                __builder.AddAttribute(25, "stop-color", stop.Color);
                                __builder.AddAttribute(26, "stop-opacity", stop.Opacity.ToString(this.LinearGauge.Culture));
                                __builder.AddAttribute(27, "style", stop.Style);
                                __builder.CloseElement();
                            }

                            __builder.CloseElement();
                            __builder.CloseElement();
                        }

                        // A path is drawn whenever the entry carries a path string. Bar entries,
                        // recognised by "Bar" in their id, also get a path for rounded-rectangle
                        // and thermometer containers even with an empty path. These checks are
                        // independent of the ones below, so one entry can produce more than one
                        // shape.
                        if (!string.IsNullOrEmpty(options.Path) || (options.Id.Contains("Bar") &&
                           (options.Type == ContainerType.RoundedRectangle || options.Type == ContainerType.Thermometer)))
                        {
                            __builder.OpenElement(28, "path");
                            __builder.AddAttribute(29, "id", options.Id);
                            __builder.AddAttribute(30, "opacity", options.Opacity);
                            __builder.AddAttribute(31, "fill", options.Fill);
                            __builder.AddAttribute(32, "stroke", options.Stroke);
                            __builder.AddAttribute(33, "stroke-width", options.StrokeWidth);
                            __builder.AddAttribute(34, "aria-label", options.Label);
                            // Every pointer shape carries role "region" and the entry's Label as
                            // aria-label.
                            __builder.AddAttribute(35, "role", "region");
                            __builder.AddAttribute(36, "stroke-dasharray", options.DashArray);
                            __builder.AddAttribute(37, "d", options.Path);
                            __builder.AddAttribute(38, "style", "visibility: " + visibility);
                            __builder.CloseElement();
                        }

                        // Rectangle markers and Bar entries on a Normal container are drawn as a
                        // rect placed by X, Y, Width and Height, not from a path.
                        if (options.MarkType == MarkerType.Rectangle || (options.Id.Contains("Bar") && options.Type == ContainerType.Normal))
                        {
                            __builder.OpenElement(39, "rect");
                            __builder.AddAttribute(40, "opacity", options.Opacity);
                            __builder.AddAttribute(41, "id", options.Id);
                            __builder.AddAttribute(42, "y", options.Y.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(43, "x", options.X.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(44, "fill", options.Fill);
                            __builder.AddAttribute(45, "stroke", options.Stroke);
                            __builder.AddAttribute(46, "stroke-width", options.StrokeWidth);
                            __builder.AddAttribute(47, "stroke-dasharray", options.DashArray);
                            __builder.AddAttribute(48, "height", options.Height.ToString(this.LinearGauge.Culture));
                            __builder.AddAttribute(49, "width", options.Width.ToString(this.LinearGauge.Culture));
                            __builder.AddAttribute(50, "aria-label", options.Label);
                            __builder.AddAttribute(51, "role", "region");
                            __builder.AddAttribute(52, "style", "visibility: " + visibility);
                            __builder.CloseElement();
                        }

                        // Image markers load their picture from ImageUrl and are sized by the
                        // entry's Width and Height.
                        if (options.MarkType == MarkerType.Image)
                        {
                            __builder.OpenElement(53, "image");
                            __builder.AddAttribute(54, "height", options.Height.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(55, "width", options.Width.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(56, "href", options.ImageUrl);
                            __builder.AddAttribute(57, "x", options.X.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(58, "y", options.Y.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(59, "id", options.Id);
                            __builder.AddAttribute(60, "visibility", "undefined");
                            __builder.AddAttribute(61, "aria-label", options.Label);
                            __builder.AddAttribute(62, "role", "region");
                            __builder.AddAttribute(63, "style", "visibility: " + visibility);
                            __builder.CloseElement();
                        }

                        if (options.MarkType == MarkerType.Text)
                        {
                            // Horizontal gauges centre the text on X. Vertical gauges start the
                            // text at X, so it extends away from the axis.
                            var anchor = this.LinearGauge.Orientation == Orientation.Horizontal ? "middle" : "start";
                            // The visibility rule is appended directly after the entry's own
                            // TextStyle string, with nothing placed between them.
                            var textStyle = options.TextStyle + "visibility: " + visibility;
                            __builder.OpenElement(64, "text");
                            __builder.AddAttribute(65, "id", options.Id);
                            __builder.AddAttribute(66, "y", options.Y.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(67, "x", options.X.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(68, "fill", options.Fill);
                            __builder.AddAttribute(69, "opacity", options.Opacity);
                            __builder.AddAttribute(70, "stroke", options.Stroke);
                            __builder.AddAttribute(71, "stroke-width", options.StrokeWidth);
                            __builder.AddAttribute(72, "stroke-dasharray", options.DashArray);
                            __builder.AddAttribute(73, "aria-label", options.Label);
                            __builder.AddAttribute(74, "role", "region");
                            __builder.AddAttribute(75, "style", textStyle);
                            __builder.AddAttribute(76, "text-anchor", anchor);
                            __builder.AddAttribute(77, "alignment-baseline", "middle");
                            // The marker's Text becomes the content of the text element, and
                            // alignment-baseline middle centres it vertically on Y.
                            __builder.AddContent(78, options.Text);
                            __builder.CloseElement();
                        }

                        if (options.MarkType == MarkerType.Circle)
                        {
                            __builder.OpenElement(79, "circle");
                            __builder.AddAttribute(80, "id", options.Id);
                            __builder.AddAttribute(81, "opacity", options.Opacity);
                            __builder.AddAttribute(82, "fill", options.Fill);
                            __builder.AddAttribute(83, "stroke", options.Stroke);
                            __builder.AddAttribute(84, "stroke-width", options.StrokeWidth);
                            __builder.AddAttribute(85, "stroke-dasharray", options.DashArray);
                            // For circle markers, X and Y are the centre and Radius sets r. All
                            // three are formatted with the gauge's Culture.
                            __builder.AddAttribute(86, "r", options.Radius.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(87, "cx", options.X.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(88, "cy", options.Y.ToString(LinearGauge.Culture));
                            __builder.AddAttribute(89, "aria-label", options.Label);
                            __builder.AddAttribute(90, "role", "region");
                            __builder.AddAttribute(91, "style", "visibility: " + visibility);
                            __builder.CloseElement();
                        }
                    }
                }
                // This closes the group opened before the loop. It runs even when every entry was
                // skipped, which leaves an empty group.
                __builder.CloseElement();
            }
        }
    }
}
