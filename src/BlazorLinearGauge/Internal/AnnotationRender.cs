/*
 * Builds the HTML layer that holds the cascaded gauge's annotations, and renders nothing until the
 * gauge's AxisRender exists. Each entry of AxisRender.AnnotationSettings is paired by index with
 * LinearGauge.Annotations. An annotation that has a ContentTemplate is delegated to
 * AnnotationRender.RenderSecondaryElements and placed by its settings as given. Otherwise its text
 * is measured, and its box is sized and shifted around that measurement before the styled text is
 * written. All annotations share one wrapper div whose opacity depends on whether animation is
 * allowed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// The `AnnotationRender` class is a Razor component that
    /// represents the rendering of annotations in a linear gauge.
    /// </summary>
    public class AnnotationRender : ComponentBase
    {
        /// <summary>
        /// Supplied by an enclosing SfLinearGauge. BuildRenderTree dereferences it with !, so this
        /// component has to be rendered inside a gauge.
        /// </summary>
        [CascadingParameter] private SfLinearGauge? LinearGauge { get; set; }

        /// <summary>
        /// Method to build the child contents of the rendered annotation.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (this.LinearGauge!.AxisRender != null)
            {
                // With animation allowed, the group is emitted at opacity 0 and is hidden in the
                // markup. Without animation it is visible at once.
                string opacity = this.LinearGauge.AllowAnimation ? "0" : "1";
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "id", this.LinearGauge!.ID + "_AnnotationGroup");
                __builder.AddAttribute(2, "style", "opacity: " + opacity);
                // The loop count comes from AnnotationSettings, but LinearGauge.Annotations is
                // read with the same index. Annotations therefore needs at least as many items as
                // AnnotationSettings.
                for (int i = 0; i < this.LinearGauge!.AxisRender!.AnnotationSettings.Count; i++)
                {
                    var annotationOptions = this.LinearGauge.AxisRender.AnnotationSettings[i];
                    LinearGaugeAnnotationFont font = this.LinearGauge.AxisRender.AnnotationSettings[i].TextOptions;
                    if (this.LinearGauge.Annotations[i].ContentTemplate != null)
                    {
                        __builder.OpenElement(3, "div");
                        __builder.AddAttribute(4, "id", annotationOptions.Id);
                        __builder.AddAttribute(5, "style", "top:" + annotationOptions.Top + "; left:" + annotationOptions.Left + "; position:" + annotationOptions.Position + "; z-index:" + annotationOptions.Zindex + ";");
                            // A template annotation skips text measuring, so its top and left come
                            // straight from the settings with no centring.
                            __builder.AddContent(6, this.LinearGauge.AxisRender!.AnnotationRender.RenderSecondaryElements(this.LinearGauge.Annotations[i], i));
                        __builder.CloseElement();
                    }
                    else
                    {
                        // The measured text size drives the wrapper's width and the centring
                        // offsets computed below.
                        Size size = this.LinearGauge.AxisRender.Helper.CalculateTextWidth(this.LinearGauge.Annotations[i].Content, font);
                        // The width adds the text height to the text width. For example, a width
                        // of 40 and a height of 12 give "52px".
                        string annotateWidth = (size.Width + size.Height).ToString(this.LinearGauge.Culture) + "px";
                        // Horizontal gauges centre the box on its anchor by moving left by half
                        // the text width. For example, Left "100px" with a width of 40 gives
                        // "80px". Vertical gauges keep Left unchanged.
                        string annotateLeft = (Convert.ToDouble(annotationOptions.Left.Replace("px", string.Empty)) - ((this.LinearGauge.Orientation == Orientation.Horizontal) ? size.Width / 2 : 0)).ToString(this.LinearGauge.Culture) + "px";
                        // Vertical gauges move the box up by a quarter of the text width. For
                        // example, Top "100px" with a width of 40 gives "90px". Horizontal gauges
                        // keep Top unchanged.
                        string annotateTop = (Convert.ToDouble(annotationOptions.Top.Replace("px", string.Empty)) - ((this.LinearGauge.Orientation == Orientation.Vertical) ? (size.Width / 4) : 0)).ToString(this.LinearGauge.Culture) + "px";
                        __builder.OpenElement(7, "div");
                        __builder.AddAttribute(8, "id", annotationOptions.Id);
                        __builder.AddAttribute(9, "style", "top:" + annotateTop + "; left:" + annotateLeft + "; position:" + annotationOptions.Position + "; width:" + annotateWidth + "; z-index:" + annotationOptions.Zindex);
                        __builder.OpenElement(10, "div");
                        // The inner div carries the font settings, so the outer div only handles
                        // placement and z-order.
                        __builder.AddAttribute(11, "style", "color:" + font.Color + ";font-size:" + font.Size + "; font-style:" + font.FontStyle + "; font-family:" + font.FontFamily + "; font-weight:" + font.FontWeight + ";");
                        __builder.AddContent(12, annotationOptions.Text);
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }
                __builder.CloseElement();
            }
        }
    }
}
