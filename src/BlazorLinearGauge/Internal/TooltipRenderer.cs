/*
 * Resolves the content, styling and placement of the gauge tooltip for a pointer, a range or the
 * title, and writes the results into TooltipSetting for the rendering code to read. RenderTooltip
 * is the entry point. It clears the kind flags, fetches the gauge element bounds through JS
 * interop, and fills kind-specific text and fonts, falling back to theme values. It then places
 * the tooltip either from element rectangles via GetTooltipLocation or from the mouse relative to
 * the gauge. Next it raises TooltipRendering through CreateTooltipRenderEventArguments, so
 * handlers can change the text or cancel, and derives the tooltip rectangle. Template tooltips are
 * placed a second time and sized by CreateTooltipRect.
 */
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Internal;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// The internal class `TooltipRenderer` is specifically designed to handle the rendering of tooltips
    /// in the `SfLinearGauge` control.
    /// </summary>
    internal class TooltipRenderer
    {
        /// <summary>
        /// Every method other than the constructors dereferences this with !. An instance built
        /// with the parameterless constructor must be given a gauge before RenderTooltip or the
        /// template builder runs.
        /// </summary>
        private SfLinearGauge? parent;

        /// <summary>
        /// Shared output of RenderTooltip. Only the three kind flags are reset on each call, so
        /// other fields keep their values from earlier calls unless overwritten.
        /// </summary>
        internal TooltipCollection TooltipSetting { get; set; } = new TooltipCollection();
        internal DomRect TooltipBounds { get; set; } = new DomRect();

        internal TooltipRenderer() { }

        internal TooltipRenderer(SfLinearGauge? parentEle)
        {
            this.parent = parentEle;
        }

        /// <summary>
        /// Triggers the tooltip rendering event.
        /// </summary>
        public async Task<TooltipRenderEventArgs> CreateTooltipRenderEventArguments(string content, Points location)
        {
            // Handlers receive this object and may replace Content or set Cancel. Callers read
            // those values back.
            TooltipRenderEventArgs args = new TooltipRenderEventArgs()
            {
                Content = content,
                Location = location,
            };
            // With no handler bound, the arguments come back exactly as built.
            if (this.parent!.LinearGaugeEvents != null && this.parent.LinearGaugeEvents.TooltipRendering.HasDelegate)
            {
                await this.parent.LinearGaugeEvents.TooltipRendering.InvokeAsync(args);
            }
            return args;
        }

        /// <summary>
        /// Passing "Title" renders the gauge title. "Pointer" renders the pointer template. Any
        /// other value renders the range template.
        /// </summary>
        internal RenderFragment RenderTooltipTemplate(string type) => builder =>
        {
            int sequence = 0;
            builder.OpenElement(sequence++, "div");
            if (type == "Title")
            {
                // The title tooltip uses fixed inline styling and ignores theme and tooltip
                // settings.
                var items = new Dictionary<string, object>
                {
                    { "ID",this.parent!.ID + "_titleTooltip" },
                    { "Style","border:1px solid rgb(112, 112, 112); color: black; font-size: 12px; background-color: rgb(255, 255, 255); padding:2px;" }
                };
                builder.AddMultipleAttributes(sequence++, items);
                builder.AddContent(sequence++, this.parent!.Title);
            }
            else
            {
                builder.AddAttribute(sequence++, "id", this.parent!.ID + "_Tooltip_TooltipTemplate");
                // The template fragment is added as child content of the wrapper div, whose id
                // marks it as the tooltip template container.
                builder.AddContent(sequence++, type == "Pointer" ? this.parent?.TooltipSettings.TooltipTemplate : this.parent?.TooltipSettings.RangeSettings.TooltipTemplate);
            }
            builder.CloseElement();
        };

        /// <summary>
        /// Method to render the tooltip for the linear gauge range, pointer, and title.
        /// </summary>
        /// <param name="mouseLocation">The current mouse position.</param>
        /// <param name="axisIndex">The current axis index.</param>
        /// <param name="index">The current range or pointer index.</param>
        /// <param name="isRange">Boolean value indicating whether to display the tooltip for a linear gauge range.</param>
        /// <param name="isPointer">Boolean value indicating whether to display the tooltip for a linear gauge pointer.</param>
        /// <param name="isTitle">Boolean value indicating whether to display the tooltip for a linear gauge title.</param>
        /// <param name="pointerId">The pointer's id used to determine whether the tooltip is in the <strong>Range / Pointer.</strong></param>
        /// <param name="parentElement">The area bounds size of the gauge in rect.</param>
        /// <param name="lineElement">The line bounds size of the gauge in rect.</param>
        /// <param name="tickElement">The individual tick or label bounds size of the gauge in rect.</param>
        /// <param name="pointElement">The pointer or range bounds size of the gauge in rect.</param>
        internal async Task<TooltipRenderEventArgs> RenderTooltip(Points mouseLocation, int axisIndex, int index, bool isRange, bool isPointer, bool isTitle, string pointerId, DomRect parentElement, DomRect lineElement, DomRect tickElement, DomRect pointElement)
        {
            // Clearing all three flags ensures only the kind handled below is set. If isPointer,
            // isRange and isTitle are all false, nothing is resolved and args stays null.
            this.TooltipSetting.IsRange = this.TooltipSetting.IsTitle = this.TooltipSetting.IsPointer = false;
            LinearGaugeAxis axis = this.parent!.Axes[axisIndex];
            // These are the gauge element's page bounds. Subtracting them turns page mouse
            // coordinates into gauge-local ones.
            DomRect areaRect = await this.parent.InvokeMethod<DomRect>("sfBlazor.LinearGauge.getElementBounds", false, new object[] { this.parent.ID });
            TooltipRenderEventArgs? args = null;
            if (isPointer)
            {
                this.TooltipSetting.IsPointer = true;
                // A format containing "{value}" is treated as a template. For example, "Speed
                // {value} km" with a value of 40 gives "Speed 40 km". Any other non-empty format
                // is used as a numeric format string, so "N1" gives "40.0". With no format, the
                // value's plain ToString is used.
                this.TooltipSetting.PointerValue = !string.IsNullOrEmpty(this.parent.TooltipSettings.Format) ?
                                                            this.parent.TooltipSettings.Format.Contains("{value}", StringComparison.InvariantCulture) ?
                                                            this.parent.TooltipSettings.Format.Replace("{value}", axis.Pointers[index].CurrentValue.ToString(), StringComparison.InvariantCulture) :
                                                            this.parent.Axes[axisIndex].Pointers[index].CurrentValue.ToString(this.parent.TooltipSettings.Format) : axis.Pointers[index].CurrentValue.ToString();
                var pointerTooltip = this.parent.TooltipSettings.TextStyle;
                // Font size is resolved before the template check because the template branch
                // below parses it.
                this.TooltipSetting.PointerFontSize = pointerTooltip?.Size != null && !string.IsNullOrEmpty(pointerTooltip.Size) ? pointerTooltip.Size : this.parent.AxisRender.ThemeStyle.TooltipFontSize;
                // Style fields are filled only for plain tooltips. With a template, the template
                // supplies its own look.
                if (string.IsNullOrEmpty(this.parent.TooltipSettings.Template) && this.parent.TooltipSettings.TooltipTemplate == null)
                {
                    this.TooltipSetting.PointerFontColor = pointerTooltip?.Color != null && !string.IsNullOrEmpty(pointerTooltip.Color) ? pointerTooltip.Color : this.parent.AxisRender.ThemeStyle.TooltipFontColor;
                    this.TooltipSetting.PointerFontFamily = pointerTooltip?.FontFamily != null && !string.IsNullOrEmpty(pointerTooltip.FontFamily) ? pointerTooltip.FontFamily : this.parent.AxisRender.ThemeStyle.FontFamily;
                    this.TooltipSetting.PointerFontStyle = pointerTooltip?.FontStyle != null && !string.IsNullOrEmpty(pointerTooltip.FontStyle) ? pointerTooltip.FontStyle : string.Empty;
                    this.TooltipSetting.PointerFontWeight = pointerTooltip?.FontWeight != null && !string.IsNullOrEmpty(pointerTooltip.FontWeight) ? pointerTooltip.FontWeight : this.parent.AxisRender.ThemeStyle.FontWeight;
                    // An unset opacity falls back to fully opaque.
                    this.TooltipSetting.PointerFontOpacity = pointerTooltip?.Opacity != null ? pointerTooltip.Opacity : 1;
                }
                else
                {
                    // Normalises the size to a "px" string written back into the gauge's settings.
                    // Both "14" and "14px" become "14px". A non-numeric size such as "1em" makes
                    // float.Parse throw a FormatException.
                    double fonstSize = this.TooltipSetting.PointerFontSize.Contains("px", StringComparison.InvariantCulture) ? float.Parse(this.TooltipSetting.PointerFontSize.Replace("px", string.Empty, StringComparison.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture) : float.Parse(this.TooltipSetting.PointerFontSize, System.Globalization.CultureInfo.InvariantCulture);
                    this.parent.TooltipSettings.TextStyle.Size = fonstSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px";
                }
                // The tooltip is fixed to the pointer unless ShowAtMousePosition is set. In that
                // case, a mouse at (300, 200) over a gauge at (50, 20) gives (250, 180).
                this.TooltipSetting.Location = !this.parent.TooltipSettings.ShowAtMousePosition ? this.GetTooltipLocation(axisIndex, index, pointerId, parentElement, lineElement, tickElement, pointElement) : new Points() { X = mouseLocation.X - areaRect.X, Y = mouseLocation.Y - areaRect.Y };
                // Tooltip render event
                args = await this.CreateTooltipRenderEventArguments(this.TooltipSetting.PointerValue, this.TooltipSetting.Location);
                // A Cancel set by a handler is kept in PointerTooltip so the renderer can suppress
                // the tooltip.
                this.TooltipSetting.PointerTooltip = args.Cancel;
                // The gauge Format applies to a plain number; other text is shown as it is.
                this.TooltipSetting.PointerValue = !string.IsNullOrEmpty(this.parent.Format) && double.TryParse(args.Content, out double pointerValue) ? this.parent.AxisRender.Helper.TextFormatter(string.Empty, pointerValue, this.parent.Format) : args.Content;
                // The side is chosen from orientation and OpposedPosition only, not from the
                // tooltip's Position setting.
                string position = GetTooltipPosition(axis);
                // Update the tooltip rect.
                this.TooltipSetting.TooltipRect = new DomRect()
                {
                    X = axis.OpposedPosition ? this.TooltipSetting.Location.X : this.TooltipSetting.Location.X + 1,
                    Y = position == "Top" ? this.TooltipSetting.Location.Y : this.TooltipSetting.Location.Y + 1,
                    Width = position == "Right" ? Math.Abs(areaRect.Left - this.TooltipSetting.Location.X) : areaRect.Width,
                    Height = areaRect.Height,
                };
                // Top and Bottom occur only on horizontal gauges, so the arrow is inverted exactly
                // for vertical gauges.
                this.TooltipSetting.ArrowInverted = (position == "Top" || position == "Bottom") ? false : true;
            }
            else if (isRange)
            {
                // Range text uses the gauge Format when set, otherwise the raw numbers. A range
                // from 0 to 50 yields "Start: 0<br>End: 50", which renders on two lines.
                this.TooltipSetting.IsRange = true;
                LinearGaugeRangeTooltipSettings rangeTooltipSetting = this.parent.TooltipSettings.RangeSettings;
                double start = this.parent.Axes[axisIndex].Ranges[index].Start;
                double end = this.parent.Axes[axisIndex].Ranges[index].End;
                string rangeStart = !string.IsNullOrEmpty(this.parent.Format) ? this.parent.AxisRender.Helper.TextFormatter(string.Empty, start, this.parent.Format) : Convert.ToString(start);
                string rangeEnd = !string.IsNullOrEmpty(this.parent.Format) ? this.parent.AxisRender.Helper.TextFormatter(string.Empty, end, this.parent.Format) : Convert.ToString(end);
                this.TooltipSetting.RangeTooltipStart = "Start: " + rangeStart + "<br>End: " + rangeEnd;
                // RangeSettings or its TextStyle may be null. This flag guards every read of
                // rangeTooltip below.
                bool hasRangeTextStyle = this.parent.TooltipSettings.RangeSettings != null && this.parent.TooltipSettings.RangeSettings.TextStyle != null;
                var rangeTooltip = hasRangeTextStyle ? this.parent.TooltipSettings.RangeSettings!.TextStyle : null;
                this.TooltipSetting.RangeFontSize = hasRangeTextStyle && !string.IsNullOrEmpty(rangeTooltip!.Size) ? rangeTooltip.Size : this.parent.AxisRender.ThemeStyle.TooltipFontSize;
                // Text format and styling are resolved only when the range has neither a Template
                // nor a TooltipTemplate.
                if (this.parent.TooltipSettings.RangeSettings.Template == null && this.parent.TooltipSettings.RangeSettings.TooltipTemplate == null)
                {
                    if (!string.IsNullOrEmpty(rangeTooltipSetting.Format))
                    {
                        try
                        {
                            // The range format substitutes raw start and end values. For example,
                            // "{start} to {end}" with 0 and 50 gives "0 to 50".
                            string? rangeTooltipText = this.parent.TooltipSettings.RangeSettings.Format.Replace("{start}", start.ToString(), StringComparison.InvariantCulture).Replace("{end}", end.ToString(), StringComparison.InvariantCulture);
                            rangeStart = !string.IsNullOrEmpty(this.parent.Format) ? this.parent.AxisRender.Helper.TextFormatter(string.Empty, start, this.parent.Format) : Convert.ToString(start);
                            rangeEnd = !string.IsNullOrEmpty(this.parent.Format) ? this.parent.AxisRender.Helper.TextFormatter(string.Empty, end, this.parent.Format) : Convert.ToString(end);
                            // If substitution reproduces the default text exactly, the default is
                            // rebuilt from formatted values. Otherwise the custom text wins.
                            this.TooltipSetting.RangeTooltipStart = rangeTooltipText == this.TooltipSetting.RangeTooltipStart ? "Start: " + rangeStart + "<br>End: " + rangeEnd : rangeTooltipText;
                        }
                        catch(Exception e)
                        {
                            // A failure while substituting is written to the console, and the
                            // default text built above is kept.
                            Console.WriteLine(e.Message);
                        }
                    }
                    this.TooltipSetting.RangeTooltipFill = this.parent.TooltipSettings.RangeSettings != null && !string.IsNullOrEmpty(this.parent.TooltipSettings.RangeSettings.Fill) ? this.parent.TooltipSettings.RangeSettings.Fill : this.parent.AxisRender.ThemeStyle.TooltipFillColor;
                    // Border colour falls back first to the theme and then to "transparent".
                    this.TooltipSetting.RangeTooltipStroke = this.parent.TooltipSettings.RangeSettings != null && this.parent.TooltipSettings.RangeSettings.Border != null && !string.IsNullOrEmpty(this.parent.TooltipSettings.RangeSettings.Border.Color) ? this.parent.TooltipSettings.RangeSettings.Border.Color : !string.IsNullOrEmpty(this.parent.AxisRender.ThemeStyle.TooltipBorderColor) ? this.parent.AxisRender.ThemeStyle.TooltipBorderColor : "transparent";
                    // A NaN width means the width is unset, so the theme border width is used
                    // instead.
                    this.TooltipSetting.RangeTooltipStrokeWidth = this.parent.TooltipSettings.RangeSettings != null && this.parent.TooltipSettings.RangeSettings.Border != null && !double.IsNaN(this.parent.TooltipSettings.RangeSettings.Border.Width) ? this.parent.TooltipSettings.RangeSettings.Border.Width : this.parent.AxisRender.ThemeStyle.TooltipBorderWidth;
                    this.TooltipSetting.RangeTooltipStrokeDashArray = this.parent.TooltipSettings.RangeSettings != null && this.parent.TooltipSettings.RangeSettings.Border != null ? this.parent.TooltipSettings.RangeSettings.Border.DashArray : string.Empty;
                    this.TooltipSetting.RangeFontColor = hasRangeTextStyle && !string.IsNullOrEmpty(rangeTooltip!.Color) ? rangeTooltip.Color : this.parent.AxisRender.ThemeStyle.TooltipFontColor;
                    this.TooltipSetting.RangeFontFamily = hasRangeTextStyle && !string.IsNullOrEmpty(rangeTooltip!.FontFamily) ? rangeTooltip.FontFamily : this.parent.AxisRender.ThemeStyle.FontFamily;
                    this.TooltipSetting.RangeFontStyle = hasRangeTextStyle && !string.IsNullOrEmpty(rangeTooltip!.FontStyle) ? rangeTooltip.FontStyle : string.Empty;
                    this.TooltipSetting.RangeFontWeight = hasRangeTextStyle && !string.IsNullOrEmpty(rangeTooltip!.FontWeight) ? rangeTooltip.FontWeight : this.parent.AxisRender.ThemeStyle.FontWeight;
                    // With no range text style, opacity falls back to 1.
                    this.TooltipSetting.RangeFontOpacity = hasRangeTextStyle ? rangeTooltip!.Opacity : 1;
                }
                else
                {
                    // As in the pointer branch, the size is normalised to "px" and stored back in
                    // the range text style.
                    double fonstSize = this.TooltipSetting.RangeFontSize.Contains("px", StringComparison.InvariantCulture) ? float.Parse(this.TooltipSetting.RangeFontSize.Replace("px", string.Empty, StringComparison.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture) : float.Parse(this.TooltipSetting.RangeFontSize, System.Globalization.CultureInfo.InvariantCulture);
                    this.parent.TooltipSettings.RangeSettings.TextStyle.Size = fonstSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px";
                }
                this.TooltipSetting.Location = !this.parent.TooltipSettings.RangeSettings.ShowAtMousePosition ? this.GetTooltipLocation(axisIndex, index, pointerId, parentElement, lineElement, tickElement, pointElement) : new Points() { X = mouseLocation.X - areaRect.X, Y = mouseLocation.Y - areaRect.Y };
                // On vertical gauges a range tooltip anchored to its element is lifted 3 pixels.
                // Mouse-positioned ones are not.
                this.TooltipSetting.Location.Y = this.parent.Orientation == Orientation.Vertical && !this.parent.TooltipSettings.RangeSettings.ShowAtMousePosition ? this.TooltipSetting.Location.Y - 3 : this.TooltipSetting.Location.Y;
                // Tooltip render event
                args = await this.CreateTooltipRenderEventArguments(this.TooltipSetting.RangeTooltipStart, this.TooltipSetting.Location);
                // The handler's Cancel and its possibly edited text replace the range values.
                this.TooltipSetting.RangeTooltip = args.Cancel;
                this.TooltipSetting.RangeTooltipStart = args.Content;
                // Unlike the pointer rectangle, the range rectangle's X is not shifted by a pixel.
                string position = GetTooltipPosition(axis);
                // Update the tooltip rect.
                this.TooltipSetting.TooltipRect = new DomRect()
                {
                    X = this.TooltipSetting.Location.X,
                    Y = position == "Top" ? this.TooltipSetting.Location.Y : this.TooltipSetting.Location.Y + 1,
                    Width = position == "Right" ? Math.Abs(areaRect.Left - this.TooltipSetting.Location.X) : areaRect.Width,
                    Height = areaRect.Height,
                };
                this.TooltipSetting.ArrowInverted = (position == "Top" || position == "Bottom") ? false : true;
            }       
            else if (isTitle)
            {
                this.TooltipSetting.IsTitle = true;
                // The title tooltip takes the raw mouse location, not converted to gauge
                // coordinates. No event is raised and no styling is resolved for it here.
                this.TooltipSetting.Location = mouseLocation;
            }
            // Tooltip Template Position
            if ((this.parent.TooltipSettings.TooltipTemplate != null & isPointer) ||
                (this.parent.TooltipSettings.RangeSettings != null && this.parent.TooltipSettings.RangeSettings.TooltipTemplate != null & isRange))
            {
                // In the template case, the mouse position gets a 10-pixel offset on both axes;
                // this location is used only when the pointer setting, for a pointer, or the range
                // setting, for a range, asks for mouse positioning.
                this.TooltipSetting.Location = !(isPointer ? this.parent.TooltipSettings.ShowAtMousePosition : this.parent.TooltipSettings.RangeSettings.ShowAtMousePosition) ? this.GetTooltipLocation(axisIndex, index, pointerId, parentElement, lineElement, tickElement, pointElement) : new Points() { X = mouseLocation.X - areaRect.X + 10, Y = mouseLocation.Y - areaRect.Y + 10 };
                // A pointer template is sent the pointer value, a range template the range text.
                args = await this.CreateTooltipRenderEventArguments(isPointer ? this.TooltipSetting.PointerValue : this.TooltipSetting.RangeTooltipStart, this.TooltipSetting.Location);
                // For template tooltips, handlers see TooltipRendering twice in one call: once in
                // the kind branch above and once here.
                this.TooltipSetting.PointerValue = args.Content;
                // The template rectangle comes from CreateTooltipRect, which, unlike the
                // plain-tooltip rectangles, accounts for gauge width and margin on vertical
                // gauges.
                string position = GetTooltipPosition(axis);
                // Update the tooltip rect.
                this.TooltipSetting.TooltipRect = this.CreateTooltipRect(position, areaRect);
            }
            // Fill and border are resolved for every kind, including the title, with theme values
            // as fallbacks.
            this.TooltipSetting.TooltipColor = !string.IsNullOrEmpty(this.parent.TooltipSettings.Fill) ? this.parent.TooltipSettings.Fill : this.parent.AxisRender.ThemeStyle.TooltipFillColor;
            this.TooltipSetting.TooltipStroke = this.parent.TooltipSettings.Border != null && !string.IsNullOrEmpty(this.parent.TooltipSettings.Border.Color) ? this.parent.TooltipSettings.Border.Color : !string.IsNullOrEmpty(this.parent.AxisRender.ThemeStyle.TooltipBorderColor) ? this.parent.AxisRender.ThemeStyle.TooltipBorderColor : "transparent";
            this.TooltipSetting.TooltipStrokeWidth = this.parent.TooltipSettings.Border != null && !double.IsNaN(this.parent.TooltipSettings.Border.Width) ? this.parent.TooltipSettings.Border.Width : this.parent.AxisRender.ThemeStyle.TooltipBorderWidth;
            this.TooltipSetting.TooltipStrokeDashArray = this.parent.TooltipSettings.Border != null ? this.parent.TooltipSettings.Border.DashArray : string.Empty;
            return args;
        }

        /// <summary>
        /// Clears the parent and state references. Any later call on this instance would
        /// dereference null.
        /// </summary>
        internal void Dispose()
        {
            this.parent = null;
            this.TooltipSetting = null;
            this.TooltipBounds = null;
        }

        /// <summary>
        /// On vertical gauges, X starts at the area's left. If the available width is under 600, it
        /// moves further left by half the shortfall plus the left margin. For example, a width of
        /// 500, a margin of 10 and a left of 100 give 100 - 60 = 40. On horizontal gauges, X is the
        /// tooltip location. Y is that location only for "Bottom", otherwise the area's top.
        /// </summary>
        private DomRect CreateTooltipRect(string tooltipPos, DomRect areaRect)
        {
            return new DomRect
            {
                X = this.parent!.Orientation == Orientation.Vertical ? areaRect.Left - ((this.parent!.AxisRender.AvailableSize.Width < 600) ? (600 - this.parent!.AxisRender.AvailableSize.Width) / 2 + this.parent.Margin!.Left : 0) : this.TooltipSetting.Location.X,
                Y = this.parent.Orientation == Orientation.Vertical ? this.TooltipSetting.Location.Y : (tooltipPos == "Bottom" ? this.TooltipSetting.Location.Y : areaRect.Top),
                Width = tooltipPos == "Right" ? Math.Abs(areaRect.Left - this.TooltipSetting.Location.X) : areaRect.Width,
                Height = areaRect.Height,
            };
        }

        /// <summary>
        /// Vertical gauges place the tooltip Left when opposed and Right otherwise. Horizontal
        /// gauges place it Top when opposed and Bottom otherwise.
        /// </summary>
        private string GetTooltipPosition(LinearGaugeAxis axis)
        {
            var isOpposedPosition = axis.OpposedPosition;
            if (this.parent!.Orientation == Orientation.Vertical)
            {
                return isOpposedPosition ? "Left" : "Right";
            }
            else
            {
                return isOpposedPosition ? "Top" : "Bottom";
            }
        }

        /// <summary>
        /// Anchors the tooltip on the axis line, or when that rect's X is 0, on the tick edge
        /// facing the pointer. The cross-axis coordinate comes from that anchor. The coordinate
        /// along the axis comes from the pointer or range bounds, made relative to parentElement.
        /// Bars and ranges follow the Position setting, End or Start or centre, mirrored when the
        /// axis is inversed. Markers centre, and other pointers use the leading edge.
        /// </summary>
        private Points GetTooltipLocation(int axisIndex, int pointerIndex, string pointerId, DomRect parentElement, DomRect lineElement, DomRect tickElement, DomRect pointElement)
        {
            double x, y, pointerX, pointerY, height, width;
            double padding = 0;
            // A zero X on the line bounds is treated as the line being unavailable.
            if (lineElement.X != 0)
            {
                x = lineElement.Left;
                y = lineElement.Top;
            }
            else
            {
                x = !this.parent!.Axes[axisIndex].OpposedPosition ? tickElement.Left + tickElement.Width : tickElement.Left;
                y = !this.parent.Axes[axisIndex].OpposedPosition ? tickElement.Top + tickElement.Height : tickElement.Top;
            }
            pointerX = pointElement.Left - parentElement.Left;
            pointerY = pointElement.Top - parentElement.Top;
            height = pointElement.Height;
            width = pointElement.Width;
            // Ids containing "Range" use the range tooltip's Position. All others use the pointer
            // tooltip's Position.
            TooltipPosition position = pointerId.Contains("Range", StringComparison.InvariantCulture) ? this.parent!.TooltipSettings.RangeSettings.Position : this.parent!.TooltipSettings.Position;
            if (this.parent.Orientation == Orientation.Vertical)
            {
                pointerX = x - parentElement.Left;
                if (pointerId.Contains("Range", StringComparison.InvariantCulture) || pointerId.Contains("Bar", StringComparison.InvariantCulture))
                {
                    // Not inversed: End takes the top edge and Start the bottom edge, since values
                    // grow upward. Inversed swaps them. Any other Position centres on the element.
                    pointerY = (!this.parent.Axes[axisIndex].IsInversed ? position == TooltipPosition.End ? pointerY + padding : position == TooltipPosition.Start ? pointerY + height + padding : pointerY + height / 2 + padding : position == TooltipPosition.End ? pointerY + height + padding : position == TooltipPosition.Start ? pointerY + padding : pointerY + height / 2 + padding);
                }
                else
                {
                    // Markers centre vertically. Other pointers take the top edge, or the bottom
                    // edge when the axis is inversed.
                    pointerY = this.parent.Axes[axisIndex].Pointers[pointerIndex].Type == Point.Marker ? pointerY + height / 2 + padding : !this.parent.Axes[axisIndex].IsInversed ? pointerY + padding : pointerY + height + padding;
                }
            }
            else
            {
                pointerY = y - parentElement.Top;
                if (pointerId.Contains("Range", StringComparison.InvariantCulture) || pointerId.Contains("Bar", StringComparison.InvariantCulture))
                {
                    // For example, a bar with a left of 200, a width of 60 and a parent left of
                    // 50, not inversed with Position End, gives 150 + 60 = 210.
                    pointerX = (!this.parent.Axes[axisIndex].IsInversed ? position == TooltipPosition.End ? pointerX + width + padding : position == TooltipPosition.Start ? pointerX : pointerX + width / 2 + padding : position == TooltipPosition.End ? pointerX + padding : position == TooltipPosition.Start ? pointerX + width + padding : pointerX + width / 2 + padding);
                }
                else
                {
                    // Markers centre horizontally. Other pointers take the right edge, or the left
                    // edge when the axis is inversed.
                    pointerX = this.parent.Axes[axisIndex].Pointers[pointerIndex].Type == Point.Marker ? pointerX + width / 2 + padding : !this.parent.Axes[axisIndex].IsInversed ? pointerX + width + padding : pointerX + padding;
                }
            }
            return new Points() { X = pointerX, Y = pointerY };
        }
    }
}
