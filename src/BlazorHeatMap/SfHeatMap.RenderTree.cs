/*
 * Builds the HeatMap's whole render tree in one pass. The output is an outer div with the
 * component id, the user attributes and the style, plus a cascading value that hands this instance
 * to its child content. Overlay divs follow for cell label templates, selection and tooltips, then
 * an SVG with the background, the title, both axis label groups, the cells, the cell labels and
 * the legend. Layout state such as InitialClipRect, AvailableWidth, the axis label lists,
 * cellDetails and CompleteDataSource is read as already computed, so it must be ready before this
 * render runs. A few values are written during the render, notably LegendRectValues and Opacity,
 * and elements emitted earlier in the same pass read them as the previous render left them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.HeatMap.Internal;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap component.
    /// <para> HeatMap component is the graphical representation of the data where the individual values are represented using specified colors in 2-dimension. </para>
    /// </summary>
    /// <typeparam name="TValue">Specifies the type of the data source.</typeparam>
    public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
    {
        /// <inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The shared ComponentCount goes up by one per render only while it lies between 0 and
            // 5. At 5 it becomes 6 and then stays there, and a negative value is never changed, so
            // the counter stops at 6.
            SyncfusionService.ComponentCount += (SyncfusionService.ComponentCount >= 0 && SyncfusionService.ComponentCount <= 5) ? 1 : 0;
            // The module-init component is emitted only by the first render that finds the shared
            // flag unset. The flag is set before the component is opened, so every later render of
            // any component that shares the same service skips this block.
            if (!SyncfusionService.IsModuleInitComponentInitialized)
            {
                SyncfusionService.IsModuleInitComponentInitialized = true;
                __builder.OpenComponent<Syncfusion.Blazor.Internal.ModuleInitComponent>(0);
                __builder.CloseComponent();
            }
            // The root div carries the component id, the unmatched user attributes and the
            // computed style. Every other element below, including the SVG, is nested inside it
            // and closed at the very end of the method.
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "id", ID);
            __builder.AddMultipleAttributes(3, attributes);
            __builder.AddAttribute(4, "style", GetStyle());
            // The captured reference is stored in Element on each render, so code that runs after
            // rendering can address this root div.
            __builder.AddElementReferenceCapture(5, (ElementReference __value) => { Element = __value; });
            // The cascading value passes this heatmap instance as Value, so components declared
            // inside ChildContent can receive it as a cascading parameter; ChildContent is
            // rendered inside that wrapper.
            __builder.OpenComponent<CascadingValue<SfHeatMap<TValue>>>(6);
            __builder.AddComponentParameter(7, "Value", this);
            __builder.AddComponentParameter(8, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddContent(9, ChildContent);
            }));
            __builder.CloseComponent();
            // Under static server rendering, the output of StaticComponentRender is added right
            // after the child content and before the SVG.
            if (base.IsStaticServerRendering())
            {
                __builder.AddContent(10, StaticComponentRender());
            }
            // This relatively positioned div holds the cell label template output, so template
            // content can be laid out over the SVG cells; the div itself is emitted on every
            // render, even when it is left empty.
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "id", ID + "_Secondary_Element");
            __builder.AddAttribute(13, "style", "position: relative;");
            if (SfCellSettings.LabelTemplate != null && SfCellSettings.ShowLabel)
            {
                // Cell width for templates is the clip width divided by a column count. For a
                // DateTime x-axis with no Minimum and no Maximum and an Interval other than 1, the
                // count is DateTimeXAxisLabelInterval.Count; for other DateTime axes it is
                // GetDateTimeIntervalCount of that list; for other value types it is
                // XAxisCellLength. For example, a clip width of 600 with 12 category cells gives
                // 50 per cell.
                double xCellWidth = InitialClipRect.Width / (SfHeatMapXAxis.ValueType == ValueType.DateTime ? SfHeatMapXAxis.Minimum == null && SfHeatMapXAxis.Maximum == null && SfHeatMapXAxis.Interval != 1 ? DateTimeXAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) : XAxisCellLength);
                // Row height mirrors the column width on the y-axis: the clip height is divided by
                // the DateTime interval count or by YAxisCellLength, for example 300 / 10 = 30 per
                // row.
                double yCellHeight = InitialClipRect.Height / (SfHeatMapYAxis.ValueType == ValueType.DateTime ? SfHeatMapYAxis.Minimum == null && SfHeatMapYAxis.Maximum == null && SfHeatMapYAxis.Interval != 1 ? DateTimeYAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) : YAxisCellLength);
                __builder.AddContent(14, LabelTemplateDetails(xCellWidth, yCellHeight));
            }
            __builder.CloseElement();
            // The selection container is emitted empty and only when AllowSelection is true; it
            // gets a stable id so other code can find it.
            if (AllowSelection)
            {
                __builder.OpenElement(15, "div");
                __builder.AddAttribute(16, "id", ID + "_CellSelection_Container");
                __builder.AddAttribute(17, "style", "position: relative;");
                __builder.CloseElement();
            }
            // The tooltips and the whole SVG are produced only while isDestroyed is false; once it
            // is true, the root div still renders with the cascading child content, the secondary
            // element and the selection container.
            if (!isDestroyed)
            {
                // Because && binds tighter than ||, the title tooltip renders when
                // AllowTitleTooltipRender is set, or when the legend title tooltip flag is set, or
                // when the axis label tooltip flag is set together with a non-empty XYLabel.
                if (AllowTitleTooltipRender || (!string.IsNullOrEmpty(HeatMapAxisModule.XYLabel) && HeatMapAxisModule.IsAxisLabelTooltip || HeatMapLegendModule.IsLegendTitleTooltip))
                {
                    string titleTooltipStyle = string.Empty;
                    // The tooltip text is measured at 12px: the axis XYLabel when the axis tooltip
                    // flag is set, otherwise the legend title. For example, a width of 120 at
                    // MouseX 450 in an AvailableWidth of 500 gives 570 > 500, so the tooltip
                    // counts as exceeding the width.
                    bool isTooltipExceeded = MeasureTextSize(HeatMapAxisModule.IsAxisLabelTooltip ? HeatMapAxisModule.XYLabel : SfLegendSettings.HeatMapTitle.Text, "12px").Width + MouseX > AvailableWidth;
                    if (AllowTitleTooltipRender || HeatMapLegendModule.IsLegendTitleTooltip)
                    {
                        // A legend title tooltip is pinned from the right edge when the legend
                        // sits on the right, or on a device when the legend is not on the left and
                        // the text would overflow. The offset is AvailableWidth − MouseX, for
                        // example 500 − 450 = 50px from the right.
                        if (HeatMapLegendModule.IsLegendTitleTooltip && (SfLegendSettings.Position == LegendPosition.Right || (IsDevice && SfLegendSettings.Position != LegendPosition.Left && isTooltipExceeded)))
                        {
                            titleTooltipStyle = "position:absolute; right :" + (AvailableWidth - MouseX).ToString(Culture) + "px; top:" + MouseY.ToString(Culture) + "px;";
                        }
                        else
                        {
                            // In other cases the tooltip is placed from the left. A legend title
                            // tooltip uses LegendRectValues.X for a smart legend or a gradient
                            // palette, and MouseX otherwise; a plain title tooltip starts at
                            // SfMargin.Left. LegendRectValues is reassigned later in this method,
                            // so here it still holds the value from the previous render.
                            titleTooltipStyle = "position:absolute;left:" + (HeatMapLegendModule.IsLegendTitleTooltip ? (SfLegendSettings.EnableSmartLegend || SfPaletteSettings.Type == PaletteType.Gradient ? LegendRectValues.X : MouseX) : SfMargin.Left).ToString() + "px; top:" + MouseY.ToString(Culture) + "px;";
                        }
                    }
                    else if (!string.IsNullOrEmpty(HeatMapAxisModule.XYLabel) && HeatMapAxisModule.IsAxisLabelTooltip)
                    {
                        // An axis label tooltip sits above other overlays at z-index 3. It is
                        // anchored on the right at AvailableWidth − MouseX when the text
                        // overflows, and on the left at MouseX otherwise, so only one of the two
                        // offsets carries a number.
                        titleTooltipStyle = "z-index:3; position:absolute; right :" + (isTooltipExceeded ? (AvailableWidth - MouseX).ToString(Culture) : string.Empty) + "px; left:" + (!isTooltipExceeded ? MouseX.ToString(Culture) : string.Empty) + "px; top:" + MouseY.ToString(Culture) + "px;";
                    }
                    __builder.OpenElement(18, "div");
                    __builder.AddAttribute(19, "id", ID + "_Tooltip_Title");
                    __builder.AddAttribute(20, "style", titleTooltipStyle);
                    __builder.AddContent(21, HeatMapTooltipModule.RenderTitleTooltipElements());
                    __builder.CloseElement();
                }
                // With a tooltip template and IsTooltipRender set, the template is rendered into a
                // hidden div at z-index 2, below the title tooltip. Without a template, the
                // prebuilt TooltipContent fragment is added instead.
                if (SfTooltipSettings.Enable || HeatMapLegendModule.isLegendLabel)
                {
                    if (SfTooltipSettings.Template != null && IsTooltipRender)
                    {
                        string visibility = "z-index: 2; position:absolute; visibility: hidden;";
                        __builder.OpenElement(22, "div");
                        __builder.AddAttribute(23, "id", ID + "_Tooltip");
                        __builder.AddAttribute(24, "style", visibility);
                        __builder.AddContent(25, HeatMapTooltipModule.RenderTooltipTemplate());
                        __builder.CloseElement();
                    }
                    else
                    {
                        __builder.AddContent(26, TooltipContent);
                    }
                }
                // The default title x is the middle of the area between the margins: W/2 + L/2 −
                // R/2 = L + (W − L − R)/2. For example, W 600, L 10 and R 30 give 300 + 5 − 15 =
                // 290. A trimmed title always keeps this centre; otherwise Near moves x to
                // SfMargin.Left and Far moves it to AvailableWidth − SfMargin.Right.
                double titleWidthXValue = (AvailableWidth / 2) + (SfMargin.Left / 2) - (SfMargin.Right / 2);
                titleWidthXValue = IsTitleTrimmed ? titleWidthXValue : (SfTitleSettings.HeatMapTextStyle.TextAlignment == Alignment.Near ? SfMargin.Left : SfTitleSettings.HeatMapTextStyle.TextAlignment == Alignment.Far ? AvailableWidth - SfMargin.Right :
                    titleWidthXValue);
                // The anchor follows the same choice as the x above: start for Near, end for Far,
                // and middle for Center or a trimmed title. Changing one without the other shifts
                // the title off its intended edge.
                string textAnchor = IsTitleTrimmed ? "middle" : (SfTitleSettings.HeatMapTextStyle.TextAlignment == Alignment.Near ? "start" : SfTitleSettings.HeatMapTextStyle.TextAlignment == Alignment.Far ? "end" : "middle");
                // The SVG takes the full available size. Its first child is a border-less rect of
                // the same size whose fill falls back to the theme background when BackgroundColor
                // is null or empty, and whose opacity is read from the component's Opacity.
                __builder.OpenElement(27, "svg");
                __builder.AddAttribute(28, "id", SvgID);
                __builder.AddAttribute(29, "width", AvailableWidth);
                __builder.AddAttribute(30, "height", AvailableHeight);
                __builder.OpenComponent<Syncfusion.Blazor.DataVizCommon.SvgRect>(31);
                __builder.AddComponentParameter(32, "Id", ID + "_HeatmapBorder");
                __builder.AddComponentParameter(33, "Fill", string.IsNullOrEmpty(BackgroundColor) ? HeatmapThemeStyle.Background : BackgroundColor);
                __builder.AddComponentParameter(34, "Opacity", Opacity);
                __builder.AddComponentParameter(35, "StrokeWidth", 0d);
                __builder.AddComponentParameter(36, "Stroke", "undefined");
                __builder.AddComponentParameter(37, "X", 0d);
                __builder.AddComponentParameter(38, "Y", 0d);
                __builder.AddComponentParameter(39, "Rx", 0d);
                __builder.AddComponentParameter(40, "Ry", 0d);
                __builder.AddComponentParameter(41, "Width", (double)AvailableWidth);
                __builder.AddComponentParameter(42, "Height", (double)AvailableHeight);
                __builder.AddComponentParameter(43, "AriaHidden", "false");
                __builder.CloseComponent();
                // The title is drawn only when TitleText is not null. With an auto baseline, y =
                // SfMargin.Top + ¾ × TitleTextHeight places the baseline three quarters of the way
                // down the title band; for example, a top margin of 10 and a height of 20 give 25.
                if (TitleText != null)
                {
                    __builder.OpenElement(44, "text");
                    __builder.AddAttribute(45, "id", ID + "_HeatmapTitle");
                    __builder.AddAttribute(46, "aria-label", TitleText);
                    __builder.AddAttribute(47, "role", "region");
                    __builder.AddAttribute(48, "font-weight", SfTitleSettings.HeatMapTextStyle.FontWeight);
                    __builder.AddAttribute(49, "font-style", SfTitleSettings.HeatMapTextStyle.FontStyle);
                    __builder.AddAttribute(50, "fill", SfTitleSettings.HeatMapTextStyle.Color);
                    __builder.AddAttribute(51, "font-size", SfTitleSettings.HeatMapTextStyle.Size);
                    __builder.AddAttribute(52, "text-anchor", textAnchor);
                    __builder.AddAttribute(53, "dominant-baseline", "auto");
                    __builder.AddAttribute(54, "font-family", SfTitleSettings.HeatMapTextStyle.FontFamily);
                    __builder.AddAttribute(55, "x", titleWidthXValue.ToString(Culture));
                    __builder.AddAttribute(56, "y", (SfMargin.Top + TitleTextHeight * 3 / 4).ToString(Culture));
                    __builder.AddContent(57, TitleText);
                    __builder.CloseElement();
                }
                // The axis groups nest as AxisCollection, then XAxisGroup, then _XAxisLabels. The
                // label and x-axis groups close after the x-axis block, and AxisCollection stays
                // open until the y-axis groups are closed.
                __builder.OpenElement(58, "g");
                __builder.AddAttribute(59, "id", ID + "AxisCollection");
                __builder.OpenElement(60, "g");
                __builder.AddAttribute(61, "id", ID + "XAxisGroup");
                __builder.OpenElement(62, "g");
                __builder.AddAttribute(63, "id", ID + "_XAxisLabels");
                // X labels render only when there is at least one label and the data has at least
                // one row and one column. A null list or null data makes the lifted comparison
                // false, so the whole block is skipped, including the axis border, the multi-level
                // labels and the axis title.
                if (this.XAxisLabel?.Count > 0)
                {
                    if (this.CompleteDataSource?.GetLength(0) > 0)
                    {
                        if (this.CompleteDataSource?.GetLength(1) > 0)
                        {
                            // The trimmed labels replace the raw ones when TrimmedXLabel exists
                            // and either EnableTrim is set, or a 0/180/360 rotation meets
                            // intersecting labels under the Trim action, provided TextOverflow is
                            // not Wrap unless EnableTrim is on. The slot count below is the label
                            // count only when labels ≤ cells on a DateTime or interval-1 Category
                            // axis; for example, 5 labels on 10 numeric cells still give 10 slots.
                            string[] customXLabel = (SfHeatMapXAxis.EnableTrim || (SfHeatMapXAxis.LabelRotation == 0 || SfHeatMapXAxis.LabelRotation == 180 || SfHeatMapXAxis.LabelRotation == 360) && (this.IsLabelInterSect && SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim)) && this.TrimmedXLabel != null && (SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.Wrap || SfHeatMapXAxis.EnableTrim) ? this.TrimmedXLabel : this.XAxisLabel.ToArray();
                            // To find the count of the labels in x-axis.
                            int count = customXLabel.Length <= this.XAxisCellLength ? ((SfHeatMapXAxis.ValueType == ValueType.DateTime || (SfHeatMapXAxis.ValueType == ValueType.Category && SfHeatMapXAxis.Interval == 1)) ? customXLabel.Length : this.XAxisCellLength) : this.XAxisCellLength;
                            // To find population width per interval label.
                            double widthPopulation = InitialClipRect.Width / count;
                            // To calculate size of each label on the x-axis.
                            bool isLabelLintBreak = CheckIsLineBreak(customXLabel);
                            // A 45° angle is forced only when Rotate45 meets intersecting labels,
                            // with no Wrap or Trim overflow, no EnableTrim and no line breaks.
                            // Otherwise the configured LabelRotation is used, with 360 normalised
                            // to 0, so the range checks below see 0 instead of 360.
                            double xAxisLabelAngle = SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45 && IsLabelInterSect && SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.Wrap && SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.Trim && !SfHeatMapXAxis.EnableTrim && !(isLabelLintBreak) ? 45 : (SfHeatMapXAxis.LabelRotation == 360 ? 0 : SfHeatMapXAxis.LabelRotation);
                            // The baseline of the x labels is chosen by position. For an opposed
                            // axis it is the clip top plus the multi-level label height. With a
                            // horizontal gradient legend at the bottom it is 2 × Padding below the
                            // clip. Otherwise it is measured up from the bottom: AvailableHeight −
                            // XAxisMaxHeight − SfMargin.Bottom + Padding − multi-level height; for
                            // example, 400 − 30 − 10 + 10 − 0 = 370.
                            double yAxisPosition = SfHeatMapXAxis.OpposedPosition ? InitialClipRect.Y + GetMultiLevelLabelMaxHeight(this.XAxisMultiLevelLabelMaxHeight) : (this.IsHorizontalGradient && (SfLegendSettings.Position == LegendPosition.Bottom)) ? InitialClipRect.Y + InitialClipRect.Height + (2 * Padding) : AvailableHeight - this.XAxisMaxHeight - SfMargin.Bottom + Padding - GetMultiLevelLabelMaxHeight(this.XAxisMultiLevelLabelMaxHeight);
                            // An x-axis title on a non-opposed axis, with the legend not at the
                            // bottom, pushes the labels up by the measured title height plus
                            // Padding, leaving room for the title under the labels.
                            yAxisPosition = SfHeatMapXAxis.HeatMapTitle.Text != string.Empty && SfLegendSettings.Position != LegendPosition.Bottom && !SfHeatMapXAxis.OpposedPosition ? yAxisPosition - (MeasureTextSize(SfHeatMapXAxis.HeatMapTitle.Text, SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Size).Height + this.Padding) : yAxisPosition;
                            // The interval stays 1 unless the labels are regenerated below. It
                            // then multiplies each label's slot offset, so regenerated labels are
                            // spaced that many cells apart.
                            double interval = 1;

                            // For numeric axes, or category axes without explicit Labels, an
                            // Interval other than 1 together with a Minimum or a Maximum
                            // regenerates the labels from the range with CalculateAxisLabels.
                            if ((SfHeatMapXAxis.ValueType == ValueType.Category && SfHeatMapXAxis.Labels == null) || SfHeatMapXAxis.ValueType == ValueType.Numeric)
                            {
                                if (SfHeatMapXAxis.Interval != 1)
                                {
                                    if (SfHeatMapXAxis.Minimum != null || SfHeatMapXAxis.Maximum != null)
                                    {
                                        interval = SfHeatMapXAxis.Interval;
                                        customXLabel = CalculateAxisLabels(SfHeatMapXAxis.Minimum, SfHeatMapXAxis.Maximum, interval, SfHeatMapXAxis.Increment, this.XAxisCellLength).ToArray();
                                    }
                                }
                            }
                            // A category axis with an Interval other than 1 and at least one range
                            // bound missing rebuilds its labels through GetCategoryLabels. When a
                            // Labels-free category axis has exactly one bound set, both blocks run
                            // and this later result replaces the range labels.
                            if (SfHeatMapXAxis.ValueType == ValueType.Category && SfHeatMapXAxis.Interval != 1)
                            {
                                if (SfHeatMapXAxis.Minimum == null || SfHeatMapXAxis.Maximum == null)
                                {
                                    interval = SfHeatMapXAxis.Interval;
                                    customXLabel = GetCategoryLabels(XAxisCellLength, SfHeatMapXAxis, true, TrimmedXLabel, true).ToArray();
                                }
                            }
                            // Non-DateTime axes place each label here; DateTime axes are handed
                            // whole to RenderDateTimeAxis in the branch below.
                            if (SfHeatMapXAxis.ValueType != ValueType.DateTime)
                            {
                                List<string> labels = new List<string>();
                                double y = 0;
                                double left = 0;
                                bool enableWrap = SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Wrap;
                                bool enableTrim = SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim;
                                for (int i = 0; i < customXLabel.Length; i++)
                                {
                                    string text = customXLabel[i];
                                    labels.Clear();
                                    // GetLabels splits the text into lines for the slot width and
                                    // a zero height. Its first line is then treated as the label
                                    // text for measuring and for single-line output, while the
                                    // full list is kept for wrapped output.
                                    labels = GetLabels(true, enableWrap, enableTrim, isLabelLintBreak, text, widthPopulation, 0);
                                    text = labels[0];
                                    Rect textSize = MeasureTextSize(text, SfHeatMapXAxis.HeatMapTextStyle.Size);
                                    y = 0;
                                    string textanchor = string.Empty;
                                    // To calculate position for the labels.
                                    y = (xAxisLabelAngle > 45 && xAxisLabelAngle < 315) ? yAxisPosition + (SfHeatMapXAxis.OpposedPosition ? xAxisLabelAngle == 180 ? -textSize.Height / 2 : 0 : -textSize.Height / 2) : yAxisPosition;
                                    // The text length used for centring is capped at
                                    // XAxisMaxWidth, so a very long label is not shifted further
                                    // left than the widest space allowed for it.
                                    double textLength = textSize.Width > XAxisMaxWidth ? XAxisMaxWidth : textSize.Width;
                                    // rLeft is the start of slot i, stepped by the label interval:
                                    // X + i × width × interval. For example, X 50, slot width 40,
                                    // i 3 and interval 2 give 290.
                                    double rLeft = InitialClipRect.X + (i * widthPopulation * interval);
                                    double xAxisRectHalfSize = widthPopulation / 2;
                                    // Angles in [0,90) or (180,270) centre the text with
                                    // −length/2. Angles in (90,180] or (270,360] shift by half the
                                    // length (half the full width at 180) minus half the height.
                                    // Exactly 90 or 270 shift by −height/2. For example, at 0° a
                                    // 30px label in a 40px slot lands at rLeft + 20 − 15 = rLeft +
                                    // 5.
                                    double xAxisLabelOffset = (xAxisLabelAngle >= 0 && xAxisLabelAngle < 90) || (xAxisLabelAngle > 180 && xAxisLabelAngle < 270) ? (-textLength / 2) : (xAxisLabelAngle > 90 && xAxisLabelAngle <= 180) || (xAxisLabelAngle > 270 && xAxisLabelAngle <= 360) ? (xAxisLabelAngle == 180 ? textSize.Width / 2 : textLength / 2) - textSize.Height / 2 : -(textSize.Height / 2);
                                    left = rLeft + (xAxisRectHalfSize + xAxisLabelOffset);
                                    // Steep angles above 90 get an extra Padding, except when the
                                    // rotation is 360 with the Trim action on intersecting labels.
                                    left = xAxisLabelAngle > 90 ? left + ((SfHeatMapXAxis.LabelRotation == 360 && SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim && this.IsLabelInterSect) ? 0 : Padding) : left;
                                    // The label is clamped so it never starts before its own slot
                                    // edge X + i × width; this clamp ignores the interval factor
                                    // used in rLeft.
                                    left = left > InitialClipRect.X + (i * widthPopulation) ? left : InitialClipRect.X + (i * widthPopulation);
                                    // With a LabelFormat at 0 or 180 degrees, under the listed
                                    // wrap and alignment conditions, left snaps to the slot
                                    // centre; the middle anchor chosen for formatted labels must
                                    // match it.
                                    left = !string.IsNullOrEmpty(SfHeatMapXAxis.LabelFormat) && ((xAxisLabelAngle == 0 || xAxisLabelAngle == 180) && (!enableWrap || SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Center || (xAxisLabelAngle == 180 && SfHeatMapXAxis.HeatMapTextStyle.TextAlignment != Alignment.Center))) ? (InitialClipRect.X + i * widthPopulation) + (widthPopulation / 2) :
                                    left;
                                    // At 0°, unless Rotate45 is handling intersecting labels, Near
                                    // alignment moves left to the slot start (plus Padding/2 on
                                    // numeric axes) and Far moves it to the slot end. For example,
                                    // with X 50, width 40 and i 2, Far gives 170, drawn with an
                                    // end anchor.
                                    left = (SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Near && xAxisLabelAngle == 0) && (SfHeatMapXAxis.LabelIntersectAction != LabelIntersectAction.Rotate45 || !this.IsLabelInterSect || SfHeatMapXAxis.EnableTrim || enableWrap || isLabelLintBreak || (enableTrim && SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45)) ? (InitialClipRect.X + (i * widthPopulation * interval) + (SfHeatMapXAxis.ValueType == ValueType.Numeric ? Padding / 2 : 0)) : (SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Far && xAxisLabelAngle == 0) && (SfHeatMapXAxis.LabelIntersectAction != LabelIntersectAction.Rotate45 || !this.IsLabelInterSect || SfHeatMapXAxis.EnableTrim || enableWrap || isLabelLintBreak || (enableTrim && SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45)) ? (InitialClipRect.X + (i * widthPopulation * interval) + widthPopulation) :
                                     left;
                                    // Only the last label is clamped back to the clip area's right
                                    // edge when it would start beyond it; an earlier label that
                                    // passes the edge is caught instead by the rounded bounds
                                    // check before drawing.
                                    left = left > InitialClipRect.Width + InitialClipRect.X && i == customXLabel.Length - 1 ? InitialClipRect.Width + InitialClipRect.X : left;
                                    // The anchor must agree with how left was computed above;
                                    // changing one without the other misplaces labels.
                                    textanchor = (xAxisLabelAngle == 0 && !string.IsNullOrEmpty(SfHeatMapXAxis.LabelFormat) && SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Center) ? "middle" : (xAxisLabelAngle == 180 && !string.IsNullOrEmpty(SfHeatMapXAxis.LabelFormat)) ? "middle" : ((SfHeatMapXAxis.LabelRotation == 0 || SfHeatMapXAxis.LabelRotation == 360) && SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Far) ? "end" : xAxisLabelAngle > 180 ? "end" : "start";
                                    // To set anchor angle
                                    double angle = xAxisLabelAngle == 0 ? (SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45 && this.IsLabelInterSect && !enableWrap && !enableTrim && !isLabelLintBreak) ? 45 : 0 : xAxisLabelAngle;
                                    // To set label transform
                                    string transform = (SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45 && this.IsLabelInterSect && !SfHeatMapXAxis.EnableTrim) || xAxisLabelAngle != 0 ? "rotate(" + string.Format(Culture, "{0}", angle) + "," + string.Format(Culture, "{0}", left) + "," + string.Format(Culture, "{0}", y) + ")" : string.Empty;
                                    // A label is drawn on interval steps or whenever the labels
                                    // were regenerated from a range or with an interval.
                                    if (i % SfHeatMapXAxis.Interval == 0 || ((SfHeatMapXAxis.ValueType == ValueType.Category && SfHeatMapXAxis.Labels == null || SfHeatMapXAxis.ValueType == ValueType.Numeric) && (SfHeatMapXAxis.Minimum != null || SfHeatMapXAxis.Maximum != null)) || SfHeatMapXAxis.ValueType == ValueType.Category && SfHeatMapXAxis.Interval != 1 && (SfHeatMapXAxis.Minimum == null || SfHeatMapXAxis.Maximum == null))
                                    {
                                        // To calculate x,y position of the each labels.
                                        if (Math.Round(left) <= Math.Round(InitialClipRect.Width + InitialClipRect.X))
                                        {
                                            // Wrapped or line-broken labels without EnableTrim are
                                            // drawn as multi-line text by DrawAxisLabels, and the
                                            // rest become a single text element. To get here, a
                                            // label must both pass the interval check and have a
                                            // rounded left no greater than the rounded clip right
                                            // edge.
                                            if ((enableWrap || isLabelLintBreak) && !(SfHeatMapXAxis.EnableTrim))
                                            {
                                                double yPosition = yAxisPosition;
                                                // Rotated labels, or centred multi-line labels, are
                                                // re-centred on the slot. At 90° left moves right by
                                                // half the extra lines' height, and at 270° it moves
                                                // left by the same amount; for example, 3 lines of
                                                // 12px at 90° add 12. A rotated label's y becomes
                                                // base + XAxisMaxHeight/2 minus half the total text
                                                // height, with no subtraction between 135 and 225,
                                                // and the rotation pivot is rebuilt from the new
                                                // point.
                                                if (xAxisLabelAngle != 0 || (SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Center && labels.Count > 1))
                                                {
                                                    left = (InitialClipRect.X + (i * widthPopulation * interval) + (widthPopulation / 2)) + (angle == 90 ? ((textSize.Height * (labels.Count - 1)) / 2) : angle == 270 ? -((textSize.Height * (labels.Count - 1)) / 2) : 0);
                                                    textanchor = "middle";
                                                    yPosition = xAxisLabelAngle != 0 ?
                                                       yAxisPosition + (XAxisMaxHeight / 2) - ((xAxisLabelAngle >= 135 && xAxisLabelAngle <= 225) ? 0 : ((textSize.Height * labels.Count) / 2)) : yPosition;
                                                    transform = xAxisLabelAngle != 0 ?
                                                    "rotate(" + string.Format(Culture, "{0}", angle) + "," + string.Format(Culture, "{0}", left) + "," + string.Format(Culture, "{0}", yPosition) + ")" : string.Empty;
                                                }
                                                // The options bundle the line list, the anchor, the
                                                // pivot transform and the styles for DrawAxisLabels.
                                                // The id suffix is the label's index in
                                                // customXLabel, so skipped labels leave gaps in the
                                                // numbering.
                                                var xAxisLabelsAttributes = new Syncfusion.Blazor.DataVizCommon.TextOptions() { Id = ID + "_XAxis_Label" + i, TextAnchor = textanchor, X = left.ToString(), Y = yPosition.ToString(), TextCollection = labels, LabelRotation = xAxisLabelAngle.ToString(), Transform = transform, Fill = SfHeatMapXAxis.HeatMapTextStyle.Color, FontFamily = SfHeatMapXAxis.HeatMapTextStyle.FontFamily, FontSize = SfHeatMapXAxis.HeatMapTextStyle.Size, FontStyle = SfHeatMapXAxis.HeatMapTextStyle.FontStyle, FontWeight = SfHeatMapXAxis.HeatMapTextStyle.FontWeight, Text = text, DominantBaseline = "auto" };
                                                __builder.AddContent(64, HeatMapAxisModule.DrawAxisLabels(xAxisLabelsAttributes));
                                            }
                                            else
                                            {
                                                // A single-line label uses the y computed before the
                                                // wrap branch and an auto baseline, so the text sits
                                                // above y.
                                                __builder.OpenElement(65, "text");
                                                __builder.AddAttribute(66, "id", ID + "_XAxis_Label" + i);
                                                __builder.AddAttribute(67, "aria-label", text);
                                                __builder.AddAttribute(68, "role", "region");
                                                __builder.AddAttribute(69, "font-weight", SfHeatMapXAxis.HeatMapTextStyle.FontWeight);
                                                __builder.AddAttribute(70, "font-style", SfHeatMapXAxis.HeatMapTextStyle.FontStyle);
                                                __builder.AddAttribute(71, "fill", SfHeatMapXAxis.HeatMapTextStyle.Color);
                                                __builder.AddAttribute(72, "font-size", SfHeatMapXAxis.HeatMapTextStyle.Size);
                                                __builder.AddAttribute(73, "text-anchor", textanchor);
                                                __builder.AddAttribute(74, "dominant-baseline", "auto");
                                                __builder.AddAttribute(75, "font-family", SfHeatMapXAxis.HeatMapTextStyle.FontFamily);
                                                __builder.AddAttribute(76, "x", string.Format(Culture, "{0}", left));
                                                __builder.AddAttribute(77, "y", string.Format(Culture, "{0}", y));
                                                __builder.AddAttribute(78, "transform", transform);
                                                __builder.AddContent(79, text);
                                                __builder.CloseElement();
                                            }
                                        }
                                    }
                                }
                            }
                            else if (SfHeatMapXAxis.ValueType == ValueType.DateTime)
                            {
                                // DateTime x-axes pass the chosen labels to RenderDateTimeAxis,
                                // which does its own placement; none of the slot arithmetic above
                                // applies to them.
                                __builder.AddContent(80, HeatMapAxisModule.RenderDateTimeAxis(true, customXLabel));
                            }

                            // The axis border is drawn only for a positive width with a border
                            // type other than WithoutBorder.
                            if (SfHeatMapXAxis.SfHeatMapBorder.Width > 0 && SfHeatMapXAxis.SfHeatMapBorder.Type != BorderType.WithoutBorder)
                            {
                                __builder.AddContent(81, HeatMapAxisModule.DrawAxisBorder(true));
                            }

                            // Multi-level labels and the axis title follow the labels inside the
                            // same group, so they share the guards on labels and data above.
                            if (SfHeatMapXAxis.SfMultiLevelLabels.Count > 0)
                            {
                                __builder.AddContent(82, HeatMapAxisModule.DrawMultiLevelLabelAxis(true));
                            }

                            if (SfHeatMapXAxis.HeatMapTitle.Text != string.Empty)
                            {
                                __builder.AddContent(83, HeatMapAxisModule.RenderAxisTitle(true));
                            }
                        }
                    }
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(84, "\r\n                ");
                __builder.OpenElement(85, "g");
                __builder.AddAttribute(86, "id", ID + "YAxisGroup");
                __builder.OpenElement(87, "g");
                __builder.AddAttribute(88, "id", ID + "_YAxisLabels");
                // The y-axis uses the same guards as the x-axis: at least one label and data with
                // at least one row and one column; otherwise the labels, border, multi-level
                // labels and title are all skipped.
                if (this.YAxisLabel?.Count > 0)
                {
                    // Represents the list of string value to store the trimmed Y labels.
                    if (this.CompleteDataSource?.GetLength(0) > 0)
                    {
                        if (this.CompleteDataSource?.GetLength(1) > 0)
                        {
                            // Trimmed y labels are used when trimming is enabled or TextOverflow
                            // is Trim, provided TrimmedYLabel exists; otherwise a copy of
                            // YAxisLabel is used, so reversing it below leaves YAxisLabel itself
                            // unchanged.
                            string[] customYLabel = (SfHeatMapYAxis.EnableTrim || (SfHeatMapYAxis.EnableTrim && SfHeatMapYAxis.LabelIntersectAction == LabelIntersectAction.Trim || SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim)) && TrimmedYLabel != null ? TrimmedYLabel.ToArray() : YAxisLabel.ToArray();
                            double yAxisLabelAngle = SfHeatMapYAxis.LabelRotation;
                            // The row count uses YAxisLabel.Count rather than the possibly
                            // regenerated list: the label count on DateTime or interval-1 category
                            // axes when it fits, and YAxisCellLength otherwise. For example, 8
                            // labels over 8 category rows give 8.
                            int count = this.YAxisLabel.Count <= (this.YAxisCellLength) ? ((SfHeatMapYAxis.ValueType == ValueType.DateTime || (SfHeatMapYAxis.ValueType == ValueType.Category && SfHeatMapYAxis.Interval == 1)) ? this.YAxisLabel.Count : this.YAxisCellLength) : this.YAxisCellLength;
                            double heightPopulation = InitialClipRect.Height / count;
                            double labelSize = MeasureTextSize(Legend<TValue>.FormatValue(YAxisLabel[0], SfHeatMapYAxis.LabelFormat), SfHeatMapYAxis.HeatMapTextStyle.Size).Height;
                            // The skip step is label height divided by row height, rounded by
                            // Convert.ToInt32 to the nearest integer with ties to even; when it
                            // comes out as 0, or the row height is 0, the axis Interval is used.
                            // For example, 14/20 = 0.7 gives 1, 14/40 = 0.35 falls back to
                            // Interval, and 30/20 = 1.5 gives 2.
                            double intervalSkip = heightPopulation != 0 ? ((Convert.ToInt32(labelSize / heightPopulation) > 0 ? Convert.ToInt32(labelSize / heightPopulation) : SfHeatMapYAxis.Interval)) : SfHeatMapYAxis.Interval;
                            string yAnchor = string.Empty;
                            double interval = 1;
                            if (SfHeatMapYAxis.ValueType != ValueType.DateTime)
                            {
                                // Label i is placed i rows up from the bottom, while data row 0 is
                                // drawn at the top, so the list is reversed first. For example, A,
                                // B, C becomes C, B, A, which puts A on the top row next to data
                                // row 0.
                                Array.Reverse(customYLabel);
                            }
                            if ((SfHeatMapYAxis.ValueType == ValueType.Category && SfHeatMapYAxis.Labels == null) || SfHeatMapYAxis.ValueType == ValueType.Numeric)
                            {
                                if (SfHeatMapYAxis.Interval != 1)
                                {
                                    if (SfHeatMapYAxis.Minimum != null || SfHeatMapYAxis.Maximum != null)
                                    {
                                        interval = SfHeatMapYAxis.Interval;
                                        // Regenerated range labels replace the already reversed
                                        // array, so they are reversed only when the axis is
                                        // inversed, and are otherwise left in range order from the
                                        // bottom row up.
                                        customYLabel = CalculateAxisLabels(SfHeatMapYAxis.Minimum, SfHeatMapYAxis.Maximum, interval, SfHeatMapYAxis.Increment, this.YAxisCellLength).ToArray();
                                        if (SfHeatMapYAxis.IsInversed)
                                        {
                                            Array.Reverse(customYLabel);
                                        }
                                    }
                                }
                            }
                            if (SfHeatMapYAxis.ValueType == ValueType.Category && SfHeatMapYAxis.Interval != 1)
                            {
                                if (SfHeatMapYAxis.Minimum == null || SfHeatMapYAxis.Maximum == null)
                                {
                                    interval = SfHeatMapYAxis.Interval;
                                    // Enumerable.Reverse builds a reversed sequence without
                                    // reordering TrimmedYLabel itself, so the stored trimmed
                                    // labels keep their order for later renders.
                                    customYLabel = GetCategoryLabels(YAxisCellLength, SfHeatMapYAxis, true, Enumerable.Reverse(TrimmedYLabel).ToArray(), false).ToArray();
                                    if (SfHeatMapYAxis.IsInversed)
                                    {
                                        Array.Reverse(customYLabel);
                                    }
                                }
                            }
                            if (SfHeatMapYAxis.ValueType != ValueType.DateTime)
                            {
                                List<string> labels = new List<string>();
                                // The line-break check runs once over the whole label set, so a
                                // single label with a break switches every label on the axis to
                                // the multi-line path.
                                bool isLabelLintBreak = CheckIsLineBreak(customYLabel);
                                for (int i = 0; i < customYLabel.Length; i++)
                                {
                                    string text = customYLabel[i];
                                    labels.Clear();
                                    // Y labels are split for the row height with a zero width; an
                                    // empty line list leaves the text empty instead of indexing
                                    // it.
                                    labels = GetLabels(false, SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Wrap, SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim, isLabelLintBreak, text, 0, heightPopulation);
                                    text = labels.Count > 0 ? labels[0] : string.Empty;
                                    Rect textSize = MeasureTextSize(text, SfHeatMapYAxis.HeatMapTextStyle.Size);
                                    double left = 0;
                                    double top = 0;
                                    // A non-opposed axis puts the labels left of the clip by
                                    // Padding (half Padding when multi-level labels exist); an
                                    // opposed axis puts them right of it plus Padding. For angles
                                    // other than 0, 180 or 360 they move a further half
                                    // YAxisMaxWidth outward. For example, X 80 and Padding 10 at
                                    // 0° give 70 with an end anchor.
                                    left = SfHeatMapYAxis.OpposedPosition ? (InitialClipRect.Width + Padding + InitialClipRect.X) + ((yAxisLabelAngle == 0 || yAxisLabelAngle == 180 || yAxisLabelAngle == 360) ? 0 : YAxisMaxWidth / 2) : InitialClipRect.X - ((yAxisLabelAngle == 0 || yAxisLabelAngle == 180 || yAxisLabelAngle == 360) ? 0 : YAxisMaxWidth / 2) - (SfHeatMapYAxis.SfMultiLevelLabels.Count > 0 ? (Padding / 2) : Padding);
                                    // top is the centre of row i counted up from the bottom: Y + H
                                    // − h/2 − h × i × interval. For example, Y 20, H 300 and h 30
                                    // give 305 for i 0 and 245 for i 2. An opposed x-axis adds its
                                    // label height and multi-level height because it occupies the
                                    // space above.
                                    top = SfHeatMapXAxis.OpposedPosition ? (InitialClipRect.Y + InitialClipRect.Height - heightPopulation / 2) - ((heightPopulation * i) * interval) + XAxisMaxHeight + GetMultiLevelLabelMaxHeight(this.XAxisMultiLevelLabelMaxHeight) : (InitialClipRect.Y + InitialClipRect.Height - heightPopulation / 2) - ((heightPopulation * i) * interval);
                                    // At 0°, Near alignment moves the label to the top of its row
                                    // plus half the label height and Padding/3, and Far moves it
                                    // to the bottom of the row minus half the label height.
                                    top = (SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Near && yAxisLabelAngle == 0) ?
                                    (InitialClipRect.Y + InitialClipRect.Height - (i * heightPopulation * interval) - heightPopulation) + (labelSize / 2) + (SfHeatMapXAxis.OpposedPosition ? XAxisMaxHeight + GetMultiLevelLabelMaxHeight(this.XAxisMultiLevelLabelMaxHeight) : 0) + (Padding / 3)
                                        : ((SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Far && yAxisLabelAngle == 0) ?
                                        (InitialClipRect.Y + InitialClipRect.Height - (i * heightPopulation * interval) - (labelSize / 2)) + (SfHeatMapXAxis.OpposedPosition ? XAxisMaxHeight + GetMultiLevelLabelMaxHeight(this.XAxisMultiLevelLabelMaxHeight) : 0) :
                                        top);
                                    // At 0 or 360 the text grows away from the grid (end on the
                                    // left, start on an opposed axis), 180 reverses that, and
                                    // every other angle is centred.
                                    yAnchor = ((yAxisLabelAngle == 0 || yAxisLabelAngle == 360) ? (SfHeatMapYAxis.OpposedPosition ? "start" : "end") : (yAxisLabelAngle == 180 ? (SfHeatMapYAxis.OpposedPosition ? "end" : "start") : "middle"));
                                    string rotation = yAxisLabelAngle != 0 ? "rotate(" + yAxisLabelAngle.ToString() + "," + left.ToString() + "," + top.ToString() + ")" : string.Empty;
                                    double alignedTop = top;
                                    // Multi-line labels are lifted so the block stays centred.
                                    // Center (or rotated Near) lifts by height/2 × lines/2, and
                                    // Far lifts by height × (lines − 1), halved when rotated. For
                                    // example, 3 lines of 12px centred give 6 × 3 / 2 = 9, and at
                                    // Far unrotated give 24.
                                    double labelOffset = (SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Center || (SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Near && yAxisLabelAngle != 0)) ? (labels.Count > 1 ? textSize.Height / 2 * labels.Count / 2 : 0) : (SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Far && labels.Count > 1) ? (yAxisLabelAngle != 0 ? textSize.Height * (labels.Count - 1) / 2 : textSize.Height * (labels.Count - 1)) : 0;
                                    top = alignedTop - labelOffset;
                                    // A label is drawn when its index is a multiple of the skip
                                    // step and below the row count, or whenever the labels were
                                    // regenerated from a range or with a category interval; in
                                    // those cases every regenerated label is drawn.
                                    if ((i % intervalSkip == 0 && i < count || ((SfHeatMapYAxis.ValueType == ValueType.Category && SfHeatMapYAxis.Labels == null || SfHeatMapYAxis.ValueType == ValueType.Numeric) && (SfHeatMapYAxis.Minimum != null || SfHeatMapYAxis.Maximum != null)) || SfHeatMapYAxis.ValueType == ValueType.Category && SfHeatMapYAxis.Interval != 1 && (SfHeatMapYAxis.Minimum == null || SfHeatMapYAxis.Maximum == null)))
                                    {
                                        // Labels whose adjusted top is at or above the clip's top
                                        // edge are not drawn, which drops the topmost labels once
                                        // multi-line lifting pushes them up.
                                        if (top > InitialClipRect.Y)
                                        {
                                            if ((SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Wrap || isLabelLintBreak) && !(SfHeatMapYAxis.EnableTrim))
                                            {
                                                var yAxisLabelsAttributes = new Syncfusion.Blazor.DataVizCommon.TextOptions() { Id = ID + "_YAxis_Label" + i, TextAnchor = yAnchor, X = left.ToString(), Y = top.ToString(), TextCollection = labels, LabelRotation = yAxisLabelAngle.ToString(), Transform = rotation, Fill = SfHeatMapYAxis.HeatMapTextStyle.Color, FontFamily = SfHeatMapYAxis.HeatMapTextStyle.FontFamily, FontSize = SfHeatMapYAxis.HeatMapTextStyle.Size, FontStyle = SfHeatMapYAxis.HeatMapTextStyle.FontStyle, FontWeight = SfHeatMapYAxis.HeatMapTextStyle.FontWeight, Text = text, DominantBaseline = "auto" };
                                                __builder.AddContent(89, HeatMapAxisModule.DrawAxisLabels(yAxisLabelsAttributes));
                                            }
                                            else
                                            {
                                                __builder.OpenElement(90, "text");
                                                __builder.AddAttribute(91, "id", ID + "_YAxis_Label" + i);
                                                __builder.AddAttribute(92, "aria-label", text);
                                                __builder.AddAttribute(93, "role", "region");
                                                __builder.AddAttribute(94, "font-weight", SfHeatMapYAxis.HeatMapTextStyle.FontWeight);
                                                __builder.AddAttribute(95, "font-style", SfHeatMapYAxis.HeatMapTextStyle.FontStyle);
                                                __builder.AddAttribute(96, "fill", SfHeatMapYAxis.HeatMapTextStyle.Color);
                                                __builder.AddAttribute(97, "font-size", SfHeatMapYAxis.HeatMapTextStyle.Size);
                                                __builder.AddAttribute(98, "text-anchor", yAnchor);
                                                // Y labels use a middle baseline, so top is the
                                                // vertical centre of the text, unlike the x labels,
                                                // which sit on an auto baseline.
                                                __builder.AddAttribute(99, "dominant-baseline", "middle");
                                                __builder.AddAttribute(100, "font-family", SfHeatMapYAxis.HeatMapTextStyle.FontFamily);
                                                __builder.AddAttribute(101, "x", string.Format(Culture, "{0}", left));
                                                __builder.AddAttribute(102, "y", string.Format(Culture, "{0}", top));
                                                __builder.AddAttribute(103, "transform", rotation);
                                                __builder.AddContent(104, text);
                                                __builder.CloseElement();
                                            }
                                        }
                                    }
                                }
                            }
                            else if (SfHeatMapYAxis.ValueType == ValueType.DateTime)
                            {
                                // DateTime y-axes pass YAxisLabel directly, not the trimmed or
                                // reversed list, so any reordering for them is left to
                                // RenderDateTimeAxis.
                                __builder.AddContent(105, HeatMapAxisModule.RenderDateTimeAxis(false, YAxisLabel.ToArray()));
                            }
                            if (SfHeatMapYAxis.SfHeatMapBorder.Width > 0 && SfHeatMapYAxis.SfHeatMapBorder.Type != BorderType.WithoutBorder)
                            {
                                __builder.AddContent(106, HeatMapAxisModule.DrawAxisBorder(false));
                            }

                            if (SfHeatMapYAxis.SfMultiLevelLabels.Count > 0)
                            {
                                __builder.AddContent(107, HeatMapAxisModule.DrawMultiLevelLabelAxis(false));
                            }

                            if (SfHeatMapYAxis.HeatMapTitle.Text != string.Empty)
                            {
                                __builder.AddContent(108, HeatMapAxisModule.RenderAxisTitle(false));
                            }
                        }
                    }
                }
                __builder.CloseElement();
                __builder.CloseElement();
                // These three closes end the y label group, YAxisGroup and the AxisCollection
                // opened before the x-axis.
                __builder.CloseElement();
                __builder.AddMarkupContent(109, "\r\n\r\n            ");
                __builder.OpenElement(110, "g");
                __builder.AddAttribute(111, "id", ID + "_Container_RectGroup");
                // Rect tiles need non-empty data. RenderCell fills cellDetails first, and every
                // rect then gets the shared border width and the same corner radius for rx and ry,
                // with its numbers formatted in Culture.
                if (SfCellSettings.TileType == CellType.Rect && CompleteDataSource != null && CompleteDataSource.GetLength(0) > 0 && CompleteDataSource.GetLength(1) > 0)
                {
                    RenderCell();
                    int borderWidth = SfCellSettings.SfHeatMapBorder.Width;
                    int radius = (SfCellSettings.SfHeatMapBorder.Radius);
                    for (int i = 0; i < cellDetails.Count; i++)
                    {
                        CellModel cell = cellDetails[i];
                        __builder.OpenElement(112, "rect");
                        __builder.AddAttribute(113, "id", cell.Id);
                        __builder.AddAttribute(114, "fill", cell.Fill);
                        __builder.AddAttribute(115, "opacity", cell.Opacity.ToString(Culture));
                        __builder.AddAttribute(116, "stroke", cell.BorderColor);
                        __builder.AddAttribute(117, "stroke-width", borderWidth);
                        __builder.AddAttribute(118, "x", cell.X.ToString(Culture));
                        __builder.AddAttribute(119, "y", cell.Y.ToString(Culture));
                        __builder.AddAttribute(120, "rx", radius);
                        __builder.AddAttribute(121, "ry", radius);
                        __builder.AddAttribute(122, "width", cell.Width.ToString(Culture));
                        __builder.AddAttribute(123, "height", cell.Height.ToString(Culture));
                        __builder.CloseElement();
                    }
                }
                else if (CompleteDataSource != null && CompleteDataSource.GetLength(0) > 0 && CompleteDataSource.GetLength(1) > 0)
                {
                    // Any tile type other than Rect renders the bubble elements.
                    __builder.AddContent(124, RenderBubbleElements(CompleteDataSource.GetLength(0), CompleteDataSource.GetLength(1), ID, CompleteDataSource));
                }
                __builder.CloseElement();
                __builder.AddMarkupContent(125, "\r\n            ");
                __builder.OpenElement(126, "g");
                __builder.AddAttribute(127, "id", ID + "_Container_TextGroup");
                // Plain cell labels are drawn only without a label template, with ShowLabel on,
                // non-empty data and a clip area of non-zero width and height; templates were
                // already placed in the secondary div.
                if (SfCellSettings.LabelTemplate == null && SfCellSettings.ShowLabel && this.CompleteDataSource != null && this.CompleteDataSource.GetLength(0) > 0 && this.CompleteDataSource.GetLength(1) > 0 && this.InitialClipRect.Width != 0 && this.InitialClipRect.Height != 0)
                {
                    // Rect tiles and every bubble type except Sector get text labels; Sector
                    // bubbles get none here.
                    if (SfCellSettings.TileType == CellType.Rect || SfCellSettings.BubbleType != BubbleType.Sector)
                    {
                        int index = 0;
                        // For DateTime axes the column count caps the interval count at the number
                        // of x labels, unlike the template path, which does not cap it; the rows
                        // below apply the same cap with y labels.
                        double xPopulation = (this.InitialClipRect.Width / (SfHeatMapXAxis.ValueType == ValueType.DateTime ? SfHeatMapXAxis.Minimum == null && SfHeatMapXAxis.Maximum == null && SfHeatMapXAxis.Interval != 1 ? DateTimeXAxisLabelInterval.Count : (GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) <= XAxisLabel.Count ? GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) : XAxisLabel.Count) : this.XAxisCellLength));
                        double yPopulation = (this.InitialClipRect.Height / (SfHeatMapYAxis.ValueType == ValueType.DateTime ? (SfHeatMapYAxis.Minimum == null && SfHeatMapYAxis.Maximum == null && SfHeatMapYAxis.Interval != 1 ? DateTimeYAxisLabelInterval.Count : (GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) <= YAxisLabel.Count ? GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) : YAxisLabel.Count)) : this.YAxisCellLength));
                        double cellLabelSize = SfCellSettings.HeatMapTextStyle.Size?.IndexOf("px", StringComparison.InvariantCulture) > -1 ? Convert.ToDouble(SfCellSettings.HeatMapTextStyle.Size.Replace("px", string.Empty, StringComparison.InvariantCulture), CultureInfo.InvariantCulture) : Convert.ToDouble(SfCellSettings.HeatMapTextStyle.Size);
                        double radius = HeatMapHelper.GetBubbleRadius(yPopulation, xPopulation);
                        // The row count follows the label or interval count for DateTime, the data
                        // row count for explicit categories without a Minimum or small numeric
                        // ranges, and the cell count otherwise.
                        int rowCount = SfHeatMapYAxis.ValueType == ValueType.DateTime ? (SfHeatMapYAxis.Minimum == null && SfHeatMapYAxis.Maximum == null && SfHeatMapYAxis.Interval != 1 ? DateTimeYAxisLabelInterval.Count : (GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) <= YAxisLabel.Count ? GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) : YAxisLabel.Count)) : ((SfHeatMapYAxis.ValueType == ValueType.Category && SfHeatMapYAxis.Labels != null && SfHeatMapYAxis.Minimum == null) || (SfHeatMapYAxis.ValueType == ValueType.Numeric && this.CompleteDataSource.GetLength(0) <= this.YAxisCellLength)) ? this.CompleteDataSource.GetLength(0) : this.YAxisCellLength;
                        // Columns mirror the row rule. For example, a numeric x-axis with 5 data
                        // columns and XAxisCellLength 8 gives 5, while 10 data columns give 8.
                        int colCount = SfHeatMapXAxis.ValueType == ValueType.DateTime ? (SfHeatMapXAxis.Minimum == null && SfHeatMapXAxis.Maximum == null && SfHeatMapXAxis.Interval != 1 ? DateTimeXAxisLabelInterval.Count : (GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) <= XAxisLabel.Count ? GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) : XAxisLabel.Count)) : ((SfHeatMapXAxis.ValueType == ValueType.Category && SfHeatMapXAxis.Labels != null && SfHeatMapXAxis.Minimum == null) || (SfHeatMapXAxis.ValueType == ValueType.Numeric && this.CompleteDataSource.GetLength(1) <= this.XAxisCellLength)) ? this.CompleteDataSource.GetLength(1) : this.XAxisCellLength;
                        for (var i = 0; i < rowCount; i++)
                        {
                            for (int j = 0; j < colCount; j++)
                            {
                                // The label sits at the cell centre: X + w × j + w/2, for example
                                // 50 + 40 × 2 + 20 = 150. Rows run from the top with i, offset by
                                // the x-axis height and multi-level height when the x-axis is
                                // opposed.
                                double cellCenterX = (InitialClipRect.X + xPopulation * j) + (xPopulation / 2);
                                double cellCenterY = SfHeatMapXAxis.OpposedPosition ? (XAxisMaxHeight + GetMultiLevelLabelMaxHeight(this.XAxisMultiLevelLabelMaxHeight) + InitialClipRect.Y + (yPopulation * i)) + (yPopulation / 2) : (InitialClipRect.Y + (yPopulation * i)) + (yPopulation / 2);

                                // The label text is empty when the value is blank or when JSON
                                // data mapped by the Cell adaptor has no value field for the current
                                // tile and bubble type.
                                string rectValue = !string.IsNullOrEmpty(rectValueList[index]) && !string.IsNullOrEmpty(string.Format(Culture, "{0}", this.CompleteDataSource[i, j])) && !(SfDataSourceSettings.IsJsonData && SfDataSourceSettings.AdaptorType == AdaptorType.Cell && (string.IsNullOrEmpty(SfDataSourceSettings.ValueMapping) && SfDataSourceSettings.SfBubbleDataMapping == null || (string.IsNullOrEmpty(SfDataSourceSettings.ValueMapping) && SfCellSettings.TileType == CellType.Rect) || (SfDataSourceSettings.SfBubbleDataMapping != null && SfCellSettings.TileType == CellType.Bubble && (((string.IsNullOrEmpty(SfDataSourceSettings.ValueMapping) && SfCellSettings.BubbleType != BubbleType.SizeAndColor) || (SfCellSettings.BubbleType == BubbleType.SizeAndColor && string.IsNullOrEmpty(SfDataSourceSettings.SfBubbleDataMapping.Size))))))) ? Legend<TValue>.FormatValue(rectValueList[index], System.Web.HttpUtility.HtmlDecode(SfCellSettings.Format)) : string.Empty;

                                // The component-level Opacity is overwritten for each cell: 1 with
                                // no selection, otherwise 1 for a selected cell and 0.3 for the
                                // rest. Cell ids are numbered from 1, hence index + 1. The
                                // background rect read Opacity earlier in this render, so it gets
                                // the value left by the previous render.
                                Opacity = selectedRectPosition.Count > 0 ? (HeatMapHelper.IsCellSelected(selectedRectPosition, ID + "_HeatMapRect_" + (index + 1), AllowSelection) ? 1 : 0.3) : 1;
                                // Without an explicit text colour, the label uses a saturated form
                                // of the cell's palette colour; a null cell converts to 0 for the
                                // palette lookup.
                                string fontcolor = SfCellSettings.HeatMapTextStyle.Color != string.Empty ? SfCellSettings.HeatMapTextStyle.Color : HeatMapHelper.GetSaturatedColor(HeatMapPaletteModule.GetColorByValue(Convert.ToDouble(CompleteDataSource[i, j])));
                                // With a fixed palette after script rendering, SetToggleColor may
                                // replace the colour using the cell's ClonedPosition entry.
                                fontcolor = (SfPaletteSettings.Type != PaletteType.Fixed || !IsScriptRendered) ? fontcolor : HeatMapLegendModule.SetToggleColor(CompleteDataSource[i, j], fontcolor, ClonedPosition[i, j]);
                                string cellFillColor = CompleteDataSource[i, j] == null ? (string.IsNullOrEmpty(SfPaletteSettings.EmptyPointColor) ? HeatmapThemeStyle.EmptyCellColor : SfPaletteSettings.EmptyPointColor) : HeatMapPaletteModule.GetColorByValue(Convert.ToDouble(CompleteDataSource[i, j]));

                                if (SfHeatMapXAxis.ValueType == ValueType.Category && SfHeatMapXAxis.Labels == null)
                                {
                                    if (SfHeatMapXAxis.Minimum != null || SfHeatMapXAxis.Maximum != null)
                                    {
                                        // Labels on a range-based category axis are parsed as
                                        // numbers, so they must be numeric text in the current
                                        // culture, or double.Parse throws. When the Minimum and
                                        // this label are both negative, GetColorAndRectValues
                                        // replaces the fill and the label text.
                                        double xlabel = j < XAxisLabel.Count ? double.Parse(XAxisLabel[j]) : 0;
                                        if (SfHeatMapXAxis.Minimum != null && (double.Parse(SfHeatMapXAxis.Minimum.ToString())) < 0 && xlabel < 0)
                                        {
                                            GetColorAndRectValues(out cellFillColor, out rectValue);
                                        }
                                    }
                                }
                                if (SfHeatMapYAxis.ValueType == ValueType.Category && SfHeatMapYAxis.Labels == null)
                                {
                                    if (SfHeatMapYAxis.Minimum != null || SfHeatMapYAxis.Maximum != null)
                                    {
                                        // The same negative-range replacement applies along the
                                        // y-axis, using label i, with labels past the list counted
                                        // as 0.
                                        double yLabel = i < YAxisLabel.Count ? double.Parse(YAxisLabel[i]) : 0;
                                        if (SfHeatMapYAxis.Minimum != null && (double.Parse(SfHeatMapYAxis.Minimum.ToString())) < 0 && yLabel < 0)
                                        {
                                            GetColorAndRectValues(out cellFillColor, out rectValue);
                                        }
                                    }
                                }
                                string style = string.Empty;

                                // Under any selection, the label copies the opacity of
                                // cellDetails[index], so cellDetails must hold an entry for every
                                // label index.
                                if (this.selectedRectPosition.Count > 0)
                                {
                                    CellModel cell = this.cellDetails[index];
                                    style = "opacity :" + cell.Opacity.ToString(Culture);
                                }
                                // index advances only when a label is emitted, so it counts
                                // emitted labels and pairs each one with rectValueList and
                                // cellDetails in that order.
                                if (rectValue != null)
                                {
                                    __builder.OpenElement(128, "text");
                                    __builder.AddAttribute(129, "id", ID + "_HeatMapRectLabels_" + index);
                                    __builder.AddAttribute(130, "fill", fontcolor);
                                    __builder.AddAttribute(131, "style", style);
                                    __builder.AddAttribute(132, "aria-label", rectValue);
                                    __builder.AddAttribute(133, "role", "region");
                                    __builder.AddAttribute(134, "font-size", SfCellSettings.HeatMapTextStyle.Size);
                                    __builder.AddAttribute(135, "font-weight", SfCellSettings.HeatMapTextStyle.FontWeight);
                                    __builder.AddAttribute(136, "font-style", SfCellSettings.HeatMapTextStyle.FontStyle);
                                    __builder.AddAttribute(137, "text-anchor", "middle");
                                    __builder.AddAttribute(138, "dominant-baseline", "middle");
                                    __builder.AddAttribute(139, "font-family", SfCellSettings.HeatMapTextStyle.FontFamily);
                                    __builder.AddAttribute(140, "x", cellCenterX.ToString(Culture));
                                    __builder.AddAttribute(141, "y", cellCenterY.ToString(Culture));
                                    __builder.AddContent(142, rectValue);
                                    __builder.CloseElement();
                                    index = index + 1;
                                }
                            }
                        }
                    }
                }
                // The text group closes here; the legend that follows is a sibling group inside
                // the SVG.
                __builder.CloseElement();
                // The gradient legend is drawn only for a gradient palette in Table mode with rect
                // cells or colour-based bubbles.
                if (this.CompleteDataSource != null && this.CompleteDataSource.GetLength(0) > 0 && this.CompleteDataSource.GetLength(1) > 0 && ((SfCellSettings.TileType == CellType.Bubble && (SfCellSettings.BubbleType == BubbleType.Color || SfCellSettings.BubbleType == BubbleType.SizeAndColor)) || SfCellSettings.TileType == CellType.Rect) && SfPaletteSettings.Type == PaletteType.Gradient && SfPaletteSettings.ColorGradientMode == ColorGradientMode.Table)
                {
                    // The legend group is clipped by the _clipPath defined at the end of this same
                    // group, so the clip rect below decides what of the bar, title and labels
                    // stays visible.
                    __builder.OpenElement(143, "g");
                    __builder.AddAttribute(144, "id", ID + "_Heatmap_Legend");
                    __builder.AddAttribute(145, "style", "clip-path:url(#" + ID + "_clipPath)");
                    if (this.InitialClipRect != null)
                    {
                        // LegendRectValues is recomputed from the clip area and then shared by the
                        // bound rect, the gradient bar, the title, the labels and the clip path.
                        LegendRectValues = HeatMapLegendModule.LegendHeightAndWidth(this.InitialClipRect);
                        double legendTitleHeight = LegendRectValues.Y;
                        __builder.OpenComponent<Syncfusion.Blazor.DataVizCommon.SvgRect>(146);
                        __builder.AddComponentParameter(147, "Id", ID + "_LegendBound");
                        __builder.AddComponentParameter(148, "X", LegendRectValues.X);
                        __builder.AddComponentParameter(149, "Y", legendTitleHeight);
                        __builder.AddComponentParameter(150, "Width", LegendRectValues.Width);
                        __builder.AddComponentParameter(151, "Height", LegendRectValues.Height);
                        __builder.AddComponentParameter(152, "Rx", 0d);
                        __builder.AddComponentParameter(153, "Ry", 0d);
                        __builder.AddComponentParameter(154, "StrokeWidth", 0d);
                        __builder.AddComponentParameter(155, "AriaHidden", "false");
                        __builder.CloseComponent();
                    }
                    __builder.OpenElement(156, "defs");
                    // A horizontal legend runs the gradient left to right (x2 100%, y2 0%), and a
                    // vertical legend runs it top to bottom (x2 0%, y2 100%).
                    __builder.OpenElement(157, "linearGradient");
                    __builder.AddAttribute(158, "id", ID + "_lineargradient");
                    __builder.AddAttribute(159, "x1", "0%");
                    __builder.AddAttribute(160, "y1", "0%");
                    __builder.AddAttribute(161, "x2", IsHorizontalGradient ? "100%" : "0%");
                    __builder.AddAttribute(162, "y2", IsHorizontalGradient ? "0%" : "100%");
                    // Plain palettes add one stop per colour at the offset from
                    // GradientPercentage, while colour ranges delegate each stop to
                    // RenderColorStopElement.
                    for (int i = 0; i < ColorCollection.Count; i++)
                    {
                        if (!IsColorRange)
                        {
                            __builder.OpenElement(163, "stop");
                            __builder.AddAttribute(164, "offset", HeatMapPaletteModule.GradientPercentage(i, ColorCollection) + "%");
                            __builder.AddAttribute(165, "stop-color", ColorCollection[i].Color);
                            __builder.AddAttribute(166, "stop-opacity", "1");
                            __builder.CloseElement();
                        }
                        else
                        {
                            __builder.AddContent(167, HeatMapLegendModule.RenderColorStopElement(i));
                        }

                        // When the data maximum equals the minimum, the loop stops after the first
                        // colour, so the bar is a single colour; for example, data that is all 5
                        // yields one stop.
                        if (DataSourceMaxValue == DataSourceMinValue && SfPaletteSettings.Type == PaletteType.Gradient)
                        {
                            break;
                        }
                    }
                    __builder.CloseElement();
                    __builder.CloseElement();
                    if (SfLegendSettings.HeatMapTitle.Text != string.Empty)
                    {
                        if (this.CompleteDataSource?.GetLength(0) > 0)
                        {
                            if (this.CompleteDataSource?.GetLength(1) > 0)
                            {
                                __builder.AddContent(168, HeatMapLegendModule.RenderLegendTitle(LegendRectValues));
                            }
                        }
                    }
                    __builder.OpenComponent<Syncfusion.Blazor.DataVizCommon.SvgRect>(169);
                    __builder.AddComponentParameter(170, "Id", ID + "_Gradient_Legend");
                    __builder.AddComponentParameter(171, "Fill", "url(#" + ID + "_lineargradient)");
                    __builder.AddComponentParameter(172, "X", LegendRectValues.X);
                    __builder.AddComponentParameter(173, "Y", LegendRectValues.Y);
                    // The gradient bar is 10 units thick on its cross axis and takes the full
                    // legend length on the other.
                    __builder.AddComponentParameter(174, "Width", IsHorizontalGradient ? LegendRectValues.Width : 10d);
                    __builder.AddComponentParameter(175, "Height", IsHorizontalGradient ? 10d : LegendRectValues.Height);
                    __builder.AddComponentParameter(176, "Rx", 0d);
                    __builder.AddComponentParameter(177, "Ry", 0d);
                    __builder.AddComponentParameter(178, "StrokeWidth", 0d);
                    __builder.AddComponentParameter(179, "AriaHidden", "false");
                    __builder.CloseComponent();
                    // Legend labels need ShowLabel, at least one colour and a display type other
                    // than None; the colour axis grid is added only for non-range palettes.
                    if (SfLegendSettings.ShowLabel && ColorCollection.Count > 0)
                    {
                        if (this.CompleteDataSource?.GetLength(0) > 0)
                        {
                            if (this.CompleteDataSource?.GetLength(1) > 0)
                            {
                                if (SfLegendSettings.LabelDisplayType != LabelDisplayType.None)
                                {
                                    __builder.AddContent(180, HeatMapLegendModule.RenderLegendLabels(LegendRectValues, ColorCollection, SfLegendSettings));
                                }
                                if (this.IsColorRange == false)
                                {
                                    __builder.AddContent(181, HeatMapLegendModule.RenderColorAxisGrid(LegendRectValues));
                                }
                            }
                        }
                    }
                    __builder.CloseElement();
                    // The gradient pointer is added only when it is enabled, the legend is visible
                    // and the palette is a gradient; its reference is kept in GradientPointRef so
                    // the pointer can be updated after rendering.
                    if (SfLegendSettings.ShowGradientPointer && SfLegendSettings.Visible && PaletteType.Gradient == SfPaletteSettings.Type)
                    {
                        if (this.CompleteDataSource?.GetLength(0) > 0)
                        {
                            if (this.CompleteDataSource?.GetLength(1) > 0)
                            {
                                __builder.OpenComponent<Syncfusion.Blazor.DataVizCommon.SvgPath>(182);
                                __builder.AddComponentParameter(183, "Id", ID + "_Gradient_Pointer");
                                __builder.AddComponentParameter(184, "Opacity", 1d);
                                __builder.AddComponentParameter(185, "Fill", "gray");
                                __builder.AddComponentParameter(186, "StrokeWidth", 0.01);
                                __builder.AddComponentParameter(187, "Stroke", "#A0A0A0");
                                __builder.AddComponentParameter(188, "StrokeDashArray", "0,0");
                                __builder.AddComponentParameter(189, "Direction", GradientDirection);
                                __builder.AddComponentParameter(190, "Visibility", Visibility);
                                __builder.AddComponentParameter(191, "AccessibilityText", "Gradient Pointer");
                                __builder.AddComponentReferenceCapture(192, (__value) =>
                                {
                                    GradientPointRef = (Syncfusion.Blazor.DataVizCommon.SvgPath)__value;
                                });
                                __builder.CloseComponent();
                            }
                        }
                    }
                    __builder.OpenElement(193, "clipPath");
                    __builder.AddAttribute(194, "id", ID + "_clipPath");
                    if (InitialClipRect != null)
                    {
                        // When the legend title has text with a measurable size, the clip rect
                        // grows upward by the title height plus Padding, so the title stays inside
                        // the clip. For example, Y 100, a height of 16 and Padding 10 give y 74
                        // and 26 more height.
                        Rect titleHeight = MeasureTextSize(SfLegendSettings.HeatMapTitle.Text, SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size);
                        double height = titleHeight.Height;
                        double width = titleHeight.Width;
                        double legendTitleHeight = LegendRectValues.Y;
                        double legendRectValuesHeight = LegendRectValues.Height;
                        if (height > 0 && width > 0 && SfLegendSettings.HeatMapTitle.Text != string.Empty)
                        {
                            legendTitleHeight -= (height + Padding);
                            legendRectValuesHeight += +Padding + height;
                        }
                        __builder.OpenComponent<Syncfusion.Blazor.DataVizCommon.SvgRect>(195);
                        __builder.AddComponentParameter(196, "X", LegendRectValues.X);
                        __builder.AddComponentParameter(197, "Y", legendTitleHeight);
                        __builder.AddComponentParameter(198, "Width", LegendRectValues.Width);
                        __builder.AddComponentParameter(199, "Height", legendRectValuesHeight);
                        __builder.AddComponentParameter(200, "AriaHidden", "false");
                        __builder.CloseComponent();
                    }
                    __builder.CloseElement();
                }
                else if (SfPaletteSettings.Type == PaletteType.Fixed && this.CompleteDataSource != null && this.CompleteDataSource.GetLength(0) > 0 && this.CompleteDataSource.GetLength(1) > 0 && this.SfLegendSettings.Visible)
                {
                    if (SfCellSettings.BubbleType == BubbleType.Color || SfCellSettings.BubbleType == BubbleType.SizeAndColor || SfCellSettings.TileType == CellType.Rect)
                    {
                        LegendRectValues = HeatMapLegendModule.LegendHeightAndWidth(this.InitialClipRect);
                        __builder.AddContent(201, HeatMapLegendModule.RenderFixedTypeLegend(LegendRectValues));
                    }
                }
                // This closes the SVG; the final close ends the root div, which is still emitted
                // when isDestroyed skipped the SVG.
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }
}
