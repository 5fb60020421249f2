namespace Syncfusion.Blazor.LinearGauge.Internal
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;

    /// <summary>
    /// Places the annotations of the linear gauge at their axis values.
    /// </summary>
    internal class AnnotationRenderer
    {
        /// <summary>
        /// Holds the parent instance.
        /// </summary>
        private SfLinearGauge parent;

        /// <summary>
        /// CSS pixel values are written with '.' as the decimal separator.
        /// </summary>
        private CultureInfo culture = CultureInfo.InvariantCulture;

        internal AnnotationRenderer()
        {
        }

        internal AnnotationRenderer(SfLinearGauge parentEle)
        {
            this.parent = parentEle;
        }

        /// <summary>
        /// Raises the annotation event for each annotation in order and appends its settings, so
        /// AnnotationSettings[i] always describes Annotations[i]. The event may change the text or
        /// the axis value for this layout.
        /// </summary>
        internal async Task RenderAnnotationElements()
        {
            for (int i = 0; i < this.parent.Annotations.Count; i++)
            {
                LinearGaugeAnnotation annotation = this.parent.Annotations[i];
                AnnotationRenderEventArgs args = new AnnotationRenderEventArgs
                {
                    Content = annotation.Content,
                    AxisValue = annotation.AxisValue,
                };
                await SfBaseUtils.InvokeEvent(this.parent.LinearGaugeEvents?.AnnotationRendering, args);
                this.parent.AxisRender.AnnotationSettings.Add(this.GetAnnotationSettings(annotation, i, args.Content, args.AxisValue));
            }
        }

        /// <summary>
        /// Rebuilds the settings of one annotation from its current content and axis value. When
        /// the settings list has been cleared (SetAnnotationValue does so), the other annotations
        /// are rebuilt as well, so the list stays aligned with the annotations.
        /// </summary>
        internal void CreateAnnotationTemplate(int annotationIndex)
        {
            List<AnnotationSettings> settings = this.parent.AxisRender.AnnotationSettings;
            for (int i = settings.Count; i < this.parent.Annotations.Count; i++)
            {
                settings.Add(this.GetAnnotationSettings(this.parent.Annotations[i], i, this.parent.Annotations[i].Content, this.parent.Annotations[i].AxisValue));
            }

            LinearGaugeAnnotation annotation = this.parent.Annotations[annotationIndex];
            settings[annotationIndex] = this.GetAnnotationSettings(annotation, annotationIndex, annotation.Content, annotation.AxisValue);
        }

        /// <summary>
        /// The template of a template annotation, drawn inside its placed div.
        /// </summary>
        internal RenderFragment RenderSecondaryElements(LinearGaugeAnnotation annotation, int annotationIndex) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", this.parent.ID + "_Annotation_" + annotationIndex.ToString(this.culture) + "_Template");
            builder.AddContent(2, annotation.ContentTemplate);
            builder.CloseElement();
        };

        internal void Dispose()
        {
            this.parent = null;
        }

        /// <summary>
        /// The annotation stands on the first axis line at the value's position along the line: on
        /// a vertical gauge its top is at the value and its left at the line, on a horizontal gauge
        /// its left is at the value and its top at the line. The value is clamped to the visible
        /// range.
        /// </summary>
        private AnnotationSettings GetAnnotationSettings(LinearGaugeAnnotation annotation, int annotationIndex, string content, double axisValue)
        {
            AxisRenderer render = this.parent.AxisRender;
            LinearGaugeAnnotationFont font = annotation.Font;
            double left = 0;
            double top = 0;
            if (render.LineBounds.Count > 0)
            {
                LinearGaugeAxis axis = this.parent.Axes[0];
                RectOptions lineBounds = render.LineBounds[0];
                VisibleRange range = render.VisibleRange[0];
                double value = axisValue < range.Min ? range.Min : axisValue > range.Max ? range.Max : axisValue;
                double coefficient = GaugeHelper.ValueToCoefficient(value, axis, this.parent.Orientation, range, this.parent.Container.Type);
                if (this.parent.Orientation == Orientation.Vertical)
                {
                    left = lineBounds.X;
                    top = (coefficient * lineBounds.Height) + lineBounds.Y;
                }
                else
                {
                    left = (coefficient * lineBounds.Width) + lineBounds.X;
                    top = lineBounds.Y;
                }
            }

            return new AnnotationSettings
            {
                Id = this.parent.ID + "_Annotation_" + annotationIndex.ToString(this.culture),
                Left = left.ToString(this.culture) + "px",
                Top = top.ToString(this.culture) + "px",
                Position = "absolute",
                Zindex = "1",
                Text = content,
                // Unset font values take the theme's label font, so the text is measured and drawn
                // with concrete values.
                TextOptions = new LinearGaugeAnnotationFont
                {
                    Size = !string.IsNullOrEmpty(font.Size) ? font.Size : render.ThemeStyle.FontSize,
                    Color = !string.IsNullOrEmpty(font.Color) ? font.Color : render.ThemeStyle.LabelColor,
                    FontFamily = !string.IsNullOrEmpty(font.FontFamily) ? font.FontFamily : render.ThemeStyle.FontFamily,
                    FontStyle = !string.IsNullOrEmpty(font.FontStyle) ? font.FontStyle : render.ThemeStyle.FontStyle,
                    FontWeight = !string.IsNullOrEmpty(font.FontWeight) ? font.FontWeight : render.ThemeStyle.FontWeight,
                    Opacity = font.Opacity,
                },
            };
        }
    }
}
