/*
 * Draws the colour ranges of one axis as SVG paths inside a group, reading precomputed shape
 * options from AxisRender.RangeOptions at RangeIndex. Each option is paired by position with the
 * matching range on its axis, which supplies any linear or radial gradient. The gradient's defs
 * come before the range's path. Every range that passes the guard gets exactly one path element,
 * drawn from its precomputed outline.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// Range Render
    /// </summary>
    public class RangeRender : ComponentBase
    {
        /// <summary>
        /// Specifies the LinearGauge
        /// </summary>
        [CascadingParameter] private SfLinearGauge LinearGauge { get; set; }

        /// <summary>
        /// Specifies the Range Index
        /// </summary>
        [Parameter]
        public int RangeIndex { get; set; }

        /// <inheritdoc  />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Rendering needs at least one option, and the option count must equal the number of
            // ranges on Axes[RangeIndex]. When the counts disagree, the whole group is left out
            // instead of drawing a partial set.
            if (LinearGauge.AxisRender.RangeOptions[RangeIndex].Count > 0 && LinearGauge.Axes[RangeIndex].Ranges.Count == LinearGauge.AxisRender.RangeOptions[RangeIndex].Count)
            {
                // Unlike pointers, ranges are not hidden while animating. Instead, the group gets
                // the "<ID>_Animation" class, or an empty class when animation is off.
                string animationClass = LinearGauge.AllowAnimation ? LinearGauge.ID + "_Animation" : "";
                __builder.OpenElement(0, "g");
                // There is no separator before the index. A gauge "gauge1" with RangeIndex 2 gives
                // "gauge1_RangesGroup2".
                __builder.AddAttribute(1, "id", LinearGauge.ID + "_RangesGroup" + RangeIndex);
                __builder.AddAttribute(2, "class", animationClass);
                for (var j = 0; j < LinearGauge.AxisRender.RangeOptions[RangeIndex].Count; j++)
                {
                    var options = LinearGauge.AxisRender.RangeOptions[RangeIndex][j];
                    // j indexes Ranges on the option's own axis. This relies on the option list
                    // and the range list having the same order and length.
                    var linearGradient = LinearGauge.Axes[options.AxisIndex].Ranges[j].LinearGradient;
                    if (linearGradient != null && !string.IsNullOrEmpty(options.LinearColor))
                    {
                        // A linear gradient needs LinearColor (used as its id), a StartValue or an
                        // EndValue, and a ColorStop list. If any of these is missing, no defs
                        // element is written.
                        if (!string.IsNullOrEmpty(linearGradient.StartValue) || !string.IsNullOrEmpty(linearGradient.EndValue))
                        {
                            if (linearGradient.ColorStop != null)
                            {
                                __builder.OpenElement(3, "defs");
                                __builder.OpenElement(4, "linearGradient");
                                __builder.AddAttribute(5, "id", options.LinearColor);
                                __builder.AddAttribute(6, "x1", linearGradient.StartValue);
                                __builder.AddAttribute(7, "x2", linearGradient.EndValue);
                                // y1 and y2 are both 0%, so the gradient varies only along x
                                // between StartValue and EndValue.
                                __builder.AddAttribute(8, "y1", "0%");
                                __builder.AddAttribute(9, "y2", "0%");
                                for (var k = 0; k < linearGradient.ColorStop.Count; k++)
                                {
                                    var stop = linearGradient.ColorStop[k];
                                    __builder.OpenElement(10, "stop");
                                    __builder.AddAttribute(11, "offset", stop.Offset);
                                    __builder.AddAttribute(12, "stop-color", stop.Color);
                                    // Stop opacity is passed as a raw value here, while the
                                    // pointer renderer formats it with the gauge's Culture.
                                    __builder.AddAttribute(13, "stop-opacity", stop.Opacity);
                                    __builder.AddAttribute(14, "style", stop.Style);
                                    __builder.CloseElement();
                                }

                                __builder.CloseElement();
                                __builder.CloseElement();
                            }
                        }
                    }

                    var radialGradient = LinearGauge.Axes[options.AxisIndex].Ranges[j].RadialGradient;
                    // A radial gradient needs the range's RadialGradient, the entry's RadialColor
                    // as id, a non-empty Radius and a ColorStop list.
                    if (radialGradient != null && !string.IsNullOrEmpty(options.RadialColor) && !string.IsNullOrEmpty
                      (radialGradient.Radius) && radialGradient.ColorStop != null)
                    {
                        __builder.OpenElement(15, "defs");
                        __builder.OpenElement(16, "radialGradient");
                        __builder.AddAttribute(17, "id", options.RadialColor);
                        // Radius and the position values are passed through unformatted. A missing
                        // OuterPosition or InnerPosition becomes null through the null-conditional
                        // access instead of throwing.
                        __builder.AddAttribute(18, "r", radialGradient.Radius);
                        __builder.AddAttribute(19, "cx", radialGradient.OuterPosition?.X);
                        __builder.AddAttribute(20, "cy", radialGradient.OuterPosition?.Y);
                        __builder.AddAttribute(21, "fx", radialGradient.InnerPosition?.X);
                        __builder.AddAttribute(22, "fy", radialGradient.InnerPosition?.Y);
                        for (var l = 0; l < radialGradient.ColorStop.Count; l++)
                        {
                            var stop = radialGradient.ColorStop[l];
                            __builder.OpenElement(23, "stop");
                            __builder.AddAttribute(24, "offset", stop.Offset);
                            __builder.AddAttribute(25, "stop-color", stop.Color);
                            __builder.AddAttribute(26, "stop-opacity", stop.Opacity);
                            __builder.AddAttribute(27, "style", stop.Style);
                            __builder.CloseElement();
                        }

                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    // Every range is drawn as a path from its precomputed outline, whatever its
                    // shape. Fill, stroke and dash settings come straight from the option entry.
                    __builder.OpenElement(28, "path");
                    __builder.AddAttribute(29, "id", options.Id);
                    __builder.AddAttribute(30, "opacity", options.Opacity);
                    __builder.AddAttribute(31, "fill", options.Fill);
                    __builder.AddAttribute(32, "stroke", options.Stroke);
                    __builder.AddAttribute(33, "stroke-width", options.StrokeWidth);
                    __builder.AddAttribute(34, "d", options.Path);
                    __builder.AddAttribute(35, "stroke-dasharray", options.DashArray);
                    __builder.CloseElement();
                }
                // This closes the range group after all of its gradients and paths have been added
                // inside it.
                __builder.CloseElement();
            }
        }
    }
}
