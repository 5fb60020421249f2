/*
 * Draws the gauge's container as SVG inside a group whose id comes from the gauge ID. Geometry and
 * colours are taken from AxisRender.TypeContainerOptions, which this component only reads.
 * Thermometer and RoundedRectangle types are drawn as one path from the precomputed outline.
 * Normal is drawn as a rect placed by X, Y, Width and Height.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// Container Render
    /// </summary>
    public class ContainerRender : ComponentBase
    {
        /// <summary>
        /// Specifies the LinearGauge
        /// </summary>
        [CascadingParameter] private SfLinearGauge LinearGauge { get; set; }

        /// <inheritdoc  />
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A width of zero or less means the container has not been measured yet. In that case
            // nothing is emitted at all, so an empty or zero-size shape is never drawn.
            if (LinearGauge.Container.Width > 0)
            {
                var options = LinearGauge.AxisRender.TypeContainerOptions;
                // For a gauge with ID "gauge1" and animation on, the class is "gauge1_Animation".
                // With animation off, the class attribute is an empty string.
                string animationClass = LinearGauge.AllowAnimation ? LinearGauge.ID + "_Animation" : "";
                // Any type other than Normal counts as a shaped container and goes to the path
                // branch.
                if (options.Type != ContainerType.Normal)
                {
                    __builder.OpenElement(0, "g");
                    __builder.AddAttribute(1, "id", LinearGauge.ID + "_Container_Group");
                    __builder.OpenElement(2, "path");
                    __builder.AddAttribute(3, "id", options.Id);
                    __builder.AddAttribute(4, "opacity", options.Opacity);
                    __builder.AddAttribute(5, "fill", options.Fill);
                    __builder.AddAttribute(6, "stroke", options.Stroke);
                    __builder.AddAttribute(7, "stroke-width", options.StrokeWidth);
                    __builder.AddAttribute(8, "d", options.Path);
                    __builder.AddAttribute(9, "stroke-dasharray", options.DashArray);
                    __builder.AddAttribute(10, "class", animationClass);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    // The rect branch uses its own sequence numbers. When the container type
                    // changes, Blazor's diff therefore sees a different element instead of trying
                    // to patch a path into a rect.
                    __builder.OpenElement(11, "g");
                    __builder.AddAttribute(12, "id", LinearGauge.ID + "_Container_Group");
                    __builder.OpenElement(13, "rect");
                    __builder.AddAttribute(14, "opacity", options.Opacity);
                    __builder.AddAttribute(15, "id", options.Id);
                    // Numbers are formatted with the gauge's Culture rather than the thread
                    // culture. Under a comma-decimal culture, 12.5 becomes "12,5".
                    __builder.AddAttribute(16, "y", options.Y.ToString(LinearGauge.Culture));
                    __builder.AddAttribute(17, "x", options.X.ToString(LinearGauge.Culture));
                    __builder.AddAttribute(18, "fill", options.Fill);
                    __builder.AddAttribute(19, "stroke", options.Stroke);
                    __builder.AddAttribute(20, "stroke-width", options.StrokeWidth);
                    __builder.AddAttribute(21, "stroke-dasharray", options.DashArray);
                    __builder.AddAttribute(22, "height", options.Height.ToString(LinearGauge.Culture));
                    __builder.AddAttribute(23, "width", options.Width.ToString(LinearGauge.Culture));
                    __builder.AddAttribute(24, "class", animationClass);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
        }
    }
}
