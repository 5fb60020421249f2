/*
 * Works out where a heat map's legend sits and builds its SVG markup: the bounding rectangle, the
 * label list, gradient labels with their tick lines, fixed-swatch or segmented "smart" legends,
 * the title and gradient color stops. Every method reads and writes state on the owning SfHeatMap
 * passed to the constructor. RenderLegendLabels and the smart branch of RenderFixedTypeLegend fill
 * parent.SegmentCollections, which RenderColorAxisGrid then draws, so a label pass must run before
 * the grid pass. RenderLegendLabels also sets legendMin and legendMax, which GetGradientDirection
 * needs. While parent.IsLegendInitiateRender is set, each label goes through
 * parent.LegendRenderEventData and is cached in parent.LegendDetails; later renders reuse the
 * cached text, and each render fragment clears the flag when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.Blazor.HeatMap.Internal {
    /// <summary>
    /// Defines no render tree of its own; it returns RenderFragment delegates and helpers that act
    /// on the parent heat map's settings and collections.
    /// </summary>
    public class Legend<TValue> : Microsoft.AspNetCore.Components.OwningComponentBase{
        /// <summary>
        /// Set once by the constructor and set to null by Dispose; every method dereferences it, so
        /// none of them may be called after disposal.
        /// </summary>
        SfHeatMap<TValue> parent { get; set; }
        /// <summary>
        /// Lower end of the gradient scale: the smaller of the data minimum and the first palette
        /// value. It is written only when a RenderLegendLabels fragment runs and stays 0 until
        /// then.
        /// </summary>
        private double legendMin { get; set; }
        /// <summary>
        /// Upper end of the gradient scale: the larger of the data maximum and the last palette
        /// value. Like legendMin, it is set by RenderLegendLabels and read by GetGradientDirection.
        /// </summary>
        private double legendMax { get; set; }
        /// <summary>
        /// True when the drawn legend title contains "...", which is checked after optional
        /// trimming in both title renderers; it forces start alignment at the legend's left edge.
        /// </summary>
        internal bool LegendTrim { get; set; }
        internal bool IsLegendTitleTooltip { get; set; }
        internal bool isLegendLabel { get; set; }
        /// <summary>
        /// Hidden from editor completion; the only state it stores is the heat map whose legend
        /// settings, palette and collections the other members use.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Legend(SfHeatMap<TValue> sfHeatMap)
        {
            this.parent = sfHeatMap;
        }
        /// <summary>
        /// Appends one display text per palette entry to parent.LabelCollections, only when labels
        /// are shown and the legend is visible. The list is never cleared here, and each branch
        /// checks for an existing entry before adding, so calling this again does not add the same
        /// range text twice.
        /// </summary>
        internal void GetLegendLabels()
        {
            if (parent.SfLegendSettings.ShowLabel && parent.SfLegendSettings.Visible)
            {
                for(int i = 0; i < parent.ColorCollection.Count; i++)
                {
                    string colorRange;
                    if (parent.IsColorRange)
                    {
                        // The range text uses each bound's default ToString, so it follows the
                        // current culture; StartValue 0 and EndValue 10 give "0-10", and a
                        // LabelFormat of "{value} units" then turns it into "0-10 units".
                        colorRange = (parent.ColorCollection[i].StartValue.ToString() + "-" + parent.ColorCollection[i].EndValue.ToString());
                        if (!string.IsNullOrEmpty(parent.SfLegendSettings.LabelFormat))
                        {
                            colorRange = FormatValue(colorRange, parent.SfLegendSettings.LabelFormat);
                        }
                        if (!parent.LabelCollections.Contains(colorRange))
                        {
                            parent.LabelCollections.Add(colorRange);
                        }
                    }
                    else
                    {
                        // The presence check looks for the raw value written in the invariant
                        // culture. The text that is added is the value rounded to two decimals in
                        // the current culture and then formatted, so for a Value of 3.14159 the
                        // check looks for "3.14159" while "3.14" is added.
                        if (!parent.LabelCollections.Contains(
                            parent.ColorCollection[i].Value?.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                        {
                            // Convert.ToDecimal turns a null Value into 0, and Math.Round uses
                            // banker's rounding, so 2.345 becomes 2.34 and 2.355 becomes 2.36.
                            string labelValue = Math.Round(Convert.ToDecimal(parent.ColorCollection[i].Value, System.Globalization.CultureInfo.CurrentCulture), 2).ToString(System.Globalization.CultureInfo.CurrentCulture);
                            if (!string.IsNullOrEmpty(parent.SfLegendSettings.LabelFormat))
                            {
                                labelValue = FormatValue(labelValue, parent.SfLegendSettings.LabelFormat);
                            }
                            parent.LabelCollections.Add(labelValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the legend rectangle in chart coordinates; when the legend is not visible every
        /// field stays 0. rectValues is the plot area the legend is placed beside, above or below.
        /// </summary>
        internal Rect LegendHeightAndWidth(Rect rectValues)
        {
            Rect rect = new Rect();
            if (parent.SfLegendSettings.Visible)
            {
                // An empty Width or Height setting becomes 0, which further down means "use the
                // plot area's size".
                double legendMaxWidth = !string.IsNullOrEmpty(parent.SfLegendSettings.Width) ? HeatMapHelper.PixelToNumber(parent.SfLegendSettings.Width) : 0;
                double legendMaxHeight = !string.IsNullOrEmpty(parent.SfLegendSettings.Height) ? HeatMapHelper.PixelToNumber(parent.SfLegendSettings.Height) : 0;
                // A fixed palette without a smart legend ignores the configured height and uses
                // one row of Padding * 2 per entry; 5 colors with Padding 10 give 100.
                legendMaxHeight = (parent.SfPaletteSettings.Type == PaletteType.Fixed && !parent.SfLegendSettings.EnableSmartLegend) ? Convert.ToDouble(parent?.ColorCollection.Count * (parent.Padding * 2), System.Globalization.CultureInfo.InvariantCulture) : legendMaxHeight;
                // For a horizontal fixed list the width is the sum of all label text widths plus
                // Padding * 2 + 6 per entry, the same step RenderFixedTypeLegend uses to advance
                // each swatch. For example, three labels 20 wide with Padding 10 give 3 * 26 + 60
                // = 138.
                if (parent.SfPaletteSettings.Type == PaletteType.Fixed && !parent.SfLegendSettings.EnableSmartLegend && parent.IsHorizontalGradient)
                {
                    double legendTextWidth = 0;
                    for (int i = 0; i < parent.ColorCollection.Count; i++)
                    {
                        legendTextWidth += SfHeatMap<TValue>.MeasureTextSize(parent.ColorCollection[i].Value?.ToString(System.Globalization.CultureInfo.InvariantCulture), parent.SfLegendSettings.HeatMapTextStyle.Size).Width;
                    }
                    legendMaxWidth = (parent.ColorCollection.Count * (parent.Padding * 2 + 6) + legendTextWidth);
                }
                // Zero or negative sizes fall back to the plot area's width and height; these two
                // values only drive alignment, not the final rectangle size.
                double legWidth = legendMaxWidth > 0 ? legendMaxWidth : rectValues.Width;
                double legHeight = legendMaxHeight > 0 ? legendMaxHeight : rectValues.Height;
                // Vertical legend: it sits to the left or right of the plot, and its height is
                // clamped so alignment never places it taller than the plot.
                if (!parent.IsHorizontalGradient)
                {
                    legHeight = legHeight > rectValues.Height ? rectValues.Height : legHeight;
                    //According to position to find x
                    rect.X = parent.SfLegendSettings.Position == LegendPosition.Right ? rectValues.Width + rectValues.X + parent.Padding + (parent.SfHeatMapYAxis.OpposedPosition
                        ? parent.YAxisMaxWidth + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.YAxisMultiLevelLabelMaxWidth) + SfHeatMap<TValue>.MeasureTextSize(parent.SfHeatMapYAxis.HeatMapTitle.Text,
                        parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Size).Height + parent.Padding : 0) : parent.Padding;

                    //According to alignment to find y
                    rect.Y = parent.SfLegendSettings.Alignment == Alignment.Near ? rectValues.Y : parent.SfLegendSettings.Alignment == Alignment.Far ?
                                rectValues.Y + (rectValues.Height - legHeight) : rectValues.Y + parent.Padding + ((rectValues.Height / 2) -
                                (legHeight / 2));
                    // Tallest X-axis label height, measured over all labels; it is subtracted from
                    // the plot height when no explicit legend height applies.
                    double availableText = 0;
                    for (int i = 0; i < parent.XAxisLabel.Count; i++)
                    {
                        Rect textSize = SfHeatMap<TValue>.MeasureTextSize(parent.XAxisLabel[i],
                       parent.SfHeatMapXAxis.HeatMapTextStyle.Size);
                        if (availableText < textSize.Height)
                        {
                            availableText = textSize.Height;
                        }
                    }
                    // In vertical mode the width always comes from parent.LegendWidth, not from
                    // the configured Width setting.
                    rect.Width = Convert.ToDouble(parent.LegendWidth);
                    // An explicit or fixed-list height wins. Otherwise the height is the plot
                    // height minus the tallest X label and one Padding (300 - 14 - 10 = 276), and
                    // a zero plot height stays zero.
                    rect.Height = legendMaxHeight > 0 ? legendMaxHeight : rectValues.Height != 0 ?
                                              rectValues.Height - (availableText) - parent.Padding : rectValues.Height;
                    // With a title, the swatch area loses the title's text height and moves down
                    // by the same amount, so the title occupies the strip above it.
                    if (!string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTitle.Text))
                    {
                        _ = SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Width;
                        double textHeight = SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Height;
                        rect.Height = rect.Height - textHeight;
                        rect.Y = rect.Y + textHeight;
                    }
                    // When the X axis is drawn at the top, the legend moves down by the axis label
                    // height and the multi-level label extent so it starts below them.
                    if(parent.SfHeatMapXAxis.OpposedPosition)
                    {
                        rect.Y = rect.Y + parent.XAxisMaxHeight + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight);
                    }
                }
                else
                {
                    // Horizontal legend: legWidth is clamped to the plot width and used only for
                    // alignment. rect.Width takes the unclamped configured width, or else the
                    // initial clip width minus two Paddings.
                    legWidth = legWidth > rectValues.Width ? rectValues.Width : legWidth;
                    rect.Width = legendMaxWidth > 0 ? legendMaxWidth : (parent.InitialClipRect.Width - parent.Padding * 2);
                    rect.Height = parent.LegendHeight;
                    // Near starts one Padding into the plot and Far ends flush with its right
                    // side; otherwise the legend is centred. With X 40, width 400, legWidth 200
                    // and Padding 10, centring gives 40 + 10 + 200 - 100 = 150.
                    rect.X = parent.SfLegendSettings.Alignment == Alignment.Near ? rectValues.X + parent.Padding : parent.SfLegendSettings.Alignment == Alignment.Far ? rectValues.X +
                        parent.Padding + (rectValues.Width - legWidth) : rectValues.X + parent.Padding + ((rectValues.Width / 2) - (legWidth / 2));

                    // At the top the legend goes 6 units below the chart title; otherwise its
                    // bottom edge is placed at AvailableHeight.
                    rect.Y = (parent.SfLegendSettings.Position == LegendPosition.Top) ? parent.TitleHeight + 6 : parent.AvailableHeight - rect.Height;
                    // A title takes its text height plus one Padding from the legend height. At
                    // the top Y moves down by that full amount; at the bottom it moves down by the
                    // text height only.
                    if (!string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTitle.Text))
                    {
                        _ = SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Width;
                        double textHeight = SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Height;
                        rect.Height = rect.Height - (textHeight + parent.Padding);
                        rect.Y = (parent.SfLegendSettings.Position == LegendPosition.Top) ? rect.Y + (textHeight + parent.Padding) : rect.Y + textHeight;
                    }
                    rect.Y = (parent.SfLegendSettings.Position == LegendPosition.Bottom && !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTitle.Text) ? rect.Y : rect.Y);
                }
            }
            // Each coordinate is formatted and parsed back with the same parent culture, so the
            // parse accepts the decimal separator the format wrote.
            rect.X = double.Parse(rect.X.ToString(parent.Culture), parent.Culture);
            rect.Y = double.Parse(rect.Y.ToString(parent.Culture), parent.Culture);
            rect.Width = double.Parse(rect.Width.ToString(parent.Culture), parent.Culture);
            rect.Height = double.Parse(rect.Height.ToString(parent.Culture), parent.Culture);
            return rect;
        }
        /// <summary>
        /// Builds the labels for a gradient legend. Each label is placed along the bar in
        /// proportion to its value on [legendMin, legendMax], and each position is recorded so the
        /// grid ticks line up with it. colorCollection must hold at least one entry, because its
        /// first and last items are read before the loop.
        /// </summary>
        internal Microsoft.AspNetCore.Components.RenderFragment RenderLegendLabels(Rect legendRect, List<HeatMapPalette> colorCollection, HeatMapLegendSettings legendSetting)
        {
            return (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder treebuilder) => {
                var BuilderIndex = 1;
                double x = 0;
                double y = 0;
                double minValue = parent.DataSourceMinValue;
                double maxValue = parent.DataSourceMaxValue;
                double scale = 0;
                string dominantBaselineValue = string.Empty;
                string dominantBaseline = string.Empty;
                string textAnchor = string.Empty;
                double labelDiff = 0;
                // The scale is widened to cover both the data and the palette: data 5..95 with
                // palette values 0 and 100 gives 0..100. A null first Value fails the comparison
                // and converts to 0.
                legendMin = parent.DataSourceMinValue < colorCollection[0].Value ? parent.DataSourceMinValue : Convert.ToDouble(colorCollection[0].Value, System.Globalization.CultureInfo.CurrentCulture);
                legendMax = parent.DataSourceMaxValue > colorCollection[colorCollection.Count - 1].Value ? parent.DataSourceMaxValue : Convert.ToDouble(colorCollection[colorCollection.Count - 1].Value, System.Globalization.CultureInfo.CurrentCulture);
                var segmentCollections = new List<double>();
                var legendTextCollection = new List<string>();
                // The parent list is emptied at the start and replaced with the local list after
                // the loop, so a grid rendered in between would find no positions.
                parent.SegmentCollections = new List<double>();
                treebuilder.OpenElement(BuilderIndex++, "g");
                var labelGroupstring = new Dictionary<string, object>()
                    {
                        { "id", parent.ID + "_Heatmap_LegendLabel" }
                    };
                treebuilder.AddMultipleAttributes(BuilderIndex++, labelGroupstring);
                for (int i = 0; i < colorCollection.Count; i++)
                {
                    // Horizontal labels hang below their y. On a vertical bar the first label
                    // hangs downward, the last sits on its baseline above y, and the rest are
                    // centred on y.
                    dominantBaselineValue = parent.IsHorizontalGradient ? "hanging" : i == 0 ? "hanging" : i == colorCollection.Count - 1 ? "auto" : "middle";
                    textAnchor = parent.IsHorizontalGradient ? (i == 0 ? "start" : "middle") : "start";
                    // Percentage of the scale; value 25 on 0..100 gives 25. When legendMin equals
                    // legendMax the division gives NaN, which is replaced by 0.
                    labelDiff = (Convert.ToDouble(colorCollection[i].Value, System.Globalization.CultureInfo.CurrentCulture) - legendMin) / (legendMax - legendMin) * 100;
                    labelDiff = double.IsNaN(labelDiff) ? 0 : labelDiff;
                    // Pixels per percent along the bar; a height of 200 gives 2, so a 25% label
                    // lands 50 units below the bar's top.
                    scale = (legendRect.Height) / 100;
                    // Colour ranges: each label sits midway between its range's start and end
                    // positions, measured along the width when horizontal.
                    if (parent.IsColorRange)
                    {
                        scale = parent.IsHorizontalGradient ? legendRect.Width / 100 : scale;
                        if (!(parent.ColorCollection[0].StartValue == parent.DataSourceMinValue) && i == 0 &&
                            parent.ColorCollection[0].StartValue > parent.DataSourceMinValue)
                        {
                            labelDiff = (parent.DataSourceMinValue - legendMin) / (legendMax - legendMin) * 100;
                            x = !parent.IsHorizontalGradient ? legendRect.X + parent.Padding + 6 : legendRect.X + scale * labelDiff;
                            y = !parent.IsHorizontalGradient ? legendRect.Y + scale * labelDiff : legendRect.Y + parent.Padding + 6;
                        }
                        // The range start is used unless the range both begins below the data
                        // minimum and ends above the data maximum, in which case the data minimum
                        // is used; for data 10..50 and range 0..100 that is 10.
                        double value = ((!(parent.ColorCollection[i].StartValue < parent.DataSourceMinValue) || !(parent.ColorCollection[i].EndValue > parent.DataSourceMaxValue))
                            ? Convert.ToDouble(colorCollection[i].StartValue, System.Globalization.CultureInfo.CurrentCulture) : parent.DataSourceMinValue);
                        labelDiff = (value - legendMin) / (legendMax - legendMin) * 100;
                        y = !parent.IsHorizontalGradient ? legendRect.Y + scale * labelDiff : legendRect.Y + parent.Padding + 6;
                        x = !parent.IsHorizontalGradient ? legendRect.X + parent.Padding + 6 : legendRect.X + scale * labelDiff;
                        if (parent.IsColorRange)
                        {
                            // axisY is the pixel position of the range end. With scale 2, a start
                            // at 0% and an end at 50% give a start at Y and an end at Y + 100, so
                            // the label goes to Y + 50.
                            labelDiff = (Convert.ToDouble(colorCollection[i].EndValue, System.Globalization.CultureInfo.CurrentCulture) - legendMin) / (legendMax - legendMin) * 100;
                            double axisY = parent.IsHorizontalGradient ? legendRect.X + (scale * labelDiff) : legendRect.Y + (scale * labelDiff);
                            y = parent.IsHorizontalGradient ? y : y + ((axisY - y) / 2);
                            x = parent.IsHorizontalGradient ? x + ((axisY - x) / 2) : x;
                        }
                        // The recorded segment is the label's midpoint on the bar axis: x when
                        // horizontal, y when vertical.
                        segmentCollections.Add(parent.IsHorizontalGradient ? x : y);
                    }
                    else
                    {
                        // Single values: horizontal labels sit Padding + 6 below the bar top at
                        // their proportional x; vertical labels sit Padding + 6 to the right of
                        // the bar at their proportional y.
                        if (parent.IsHorizontalGradient)
                        {
                            scale = (legendRect.Width) / 100;
                            x = legendRect.X + scale * labelDiff;
                            y = legendRect.Y + parent.Padding + 6;
                            segmentCollections.Add(x);
                        }
                        else
                        {
                            x = legendRect.X + parent.Padding + 6;
                            y = legendRect.Y + (scale * labelDiff);
                            segmentCollections.Add(y);
                        }
                    }
                    // An explicit Label wins over the value rounded to two decimals in the parent
                    // culture; for colour ranges both are replaced by the rounded "start-end"
                    // text.
                    string tempLabels = string.IsNullOrEmpty(colorCollection[i].Label) ? Math.Round(Convert.ToDecimal(colorCollection[i].Value, System.Globalization.CultureInfo.InvariantCulture), 2).ToString(parent.Culture) : colorCollection[i].Label;
                    tempLabels = parent.IsColorRange ? Math.Round(Convert.ToDecimal(colorCollection[i].StartValue, System.Globalization.CultureInfo.InvariantCulture), 2).ToString(parent.Culture) + "-" + (Math.Round(Convert.ToDecimal(colorCollection[i].EndValue, System.Globalization.CultureInfo.InvariantCulture), 2).ToString(parent.Culture)) : tempLabels;
                    // Parsing uses the current culture; a range text such as "0-10" is not a plain
                    // number, so it is neither formatted nor used as the label's value below.
                    bool isNumericLabel = double.TryParse(tempLabels.ToString(System.Globalization.CultureInfo.InvariantCulture), out double result);
                    // The last vertical point label moves up by Padding / 4 when its value reaches
                    // the data maximum, and down by Padding / 2 otherwise.
                    y = parent.IsHorizontalGradient || i != colorCollection.Count - 1 || parent.IsColorRange ? y : ((Convert.ToDouble(isNumericLabel ? tempLabels : colorCollection[i].Value?.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture) >= parent.DataSourceMaxValue) ? y - (parent.Padding / 4) : (y + (parent.Padding / 2)));
                    // On a horizontal bar the last point label ends at its x when its value
                    // reaches the data maximum.
                    if ((parent.IsHorizontalGradient && i == colorCollection.Count - 1) && (!parent.IsColorRange && Convert.ToDouble(isNumericLabel ? tempLabels : colorCollection[i].Value?.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture) >= parent.DataSourceMaxValue))
                    {
                        textAnchor = "end";
                    }
                    tempLabels = isNumericLabel ? FormatValue(tempLabels, legendSetting.LabelFormat) : tempLabels;
                    // First render: the label goes through the parent's legend render event, and
                    // the returned text and cancel flag are cached by index. Later renders take
                    // the cached text for each index that has an entry.
                    if (parent.IsLegendInitiateRender)
                    {
                        LegendRenderEventArgs eventProperty = parent.LegendRenderEventData(tempLabels);
                        tempLabels = eventProperty.Text;
                        parent.LegendDetails.Add(
                            new LegendModel()
                            {
                                LegendLabel = tempLabels,
                                IsLegendCancel = eventProperty.Cancel
                            });
                    }
                    tempLabels = parent.LegendDetails.Count > 0 && !parent.IsLegendInitiateRender && i < parent.LegendDetails.Count ? parent.LegendDetails[i].LegendLabel : tempLabels;
                    legendTextCollection.Add(tempLabels);
                    // Unless the display type is Edge (and the palette is not ranges), every label
                    // is drawn. Under Edge the first is drawn only if the data minimum is at or
                    // above its value, the last only if the data maximum is at or below its value,
                    // and none of the others. Values 0, 50, 100 on data 0..100 show 0 and 100.
                    bool labelEdge = legendSetting.LabelDisplayType != LabelDisplayType.Edge || parent.IsColorRange ? true :
                                   (i == 0 && colorCollection[i].StartValue == null && colorCollection[i].EndValue == null) ? parent.DataSourceMinValue >= colorCollection[i].Value :
                                   (i == colorCollection.Count - 1 && colorCollection[i].StartValue == null && colorCollection[i].EndValue == null) ? parent.DataSourceMaxValue <= colorCollection[i].Value : false;
                    if (labelEdge)
                    {
                        treebuilder.OpenElement(BuilderIndex++, "text");
                        Dictionary<string, object> labelstring = new Dictionary<string, object>()
                        {
                        { "id", parent.ID + "_Legend_Label" + i.ToString() },
                        { "font-size", legendSetting.HeatMapTextStyle.Size },
                        { "font-style", legendSetting.HeatMapTextStyle.FontStyle },
                        { "font-family", legendSetting.HeatMapTextStyle.FontFamily },
                        { "x", string.Format(parent.Culture, "{0}", x) },
                        { "y", string.Format(parent.Culture, "{0}", y) },
                        { "fill", string.IsNullOrEmpty(legendSetting.HeatMapTextStyle.Color) ? parent.HeatmapThemeStyle.LegendLabel : legendSetting.HeatMapTextStyle.Color },
                        { "font-weight", string.IsNullOrEmpty(legendSetting.HeatMapTextStyle.FontWeight) ?  parent.HeatmapThemeStyle.FontWeight : legendSetting.HeatMapTextStyle.FontWeight },
                        { "text-anchor", textAnchor },
                        { "dominant-baseline", dominantBaselineValue },
                        {"aria-label", tempLabels},
                        {"role", "region"}
                        };
                        treebuilder.AddMultipleAttributes(BuilderIndex++, labelstring);
                        treebuilder.AddContent(BuilderIndex++, tempLabels);
                        treebuilder.CloseElement();
                    }

                    // With a zero-width scale every label falls at the same position, so only the
                    // first entry is emitted.
                    if (legendMin == legendMax)
                    {
                        break;
                    }
                }
                treebuilder.CloseElement();
                // Publishing the positions here lets RenderColorAxisGrid place its ticks, and
                // clearing the flag makes later renders reuse the cached labels instead of raising
                // the event again.
                parent.SegmentCollections = segmentCollections;
                parent.IsLegendInitiateRender = false;
            };
        }
        /// <summary>
        /// Draws one short tick per position in parent.SegmentCollections, so it shows whatever the
        /// latest label or smart-legend pass recorded. With none recorded it emits an empty group.
        /// </summary>
        internal Microsoft.AspNetCore.Components.RenderFragment RenderColorAxisGrid(Rect legendRect)
        {
            return (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder treebuilder) => {
                var BuilderIndex = 0;
                double axisStartX = 0; double axisStartY = 0; double axisNextX = 0; double axisNextY = 0;

                treebuilder.OpenElement(BuilderIndex++, "g");
                var gridGroupstring = new Dictionary<string, object>()
                    {
                        { "id", parent.ID + "_ColorAxis_Grid" },
                    };
                treebuilder.AddMultipleAttributes(BuilderIndex++, gridGroupstring);
                for (int i = 0; i < parent.SegmentCollections.Count; i++)
                {
                    // A vertical bar gets a horizontal tick from the bar's left edge to one
                    // Padding right at each recorded y. A horizontal bar gets a vertical tick from
                    // the bar's top down one Padding at each recorded x.
                    if (!parent.IsHorizontalGradient)
                    {
                        axisStartX = legendRect.X;
                        axisStartY = axisNextY = parent.SegmentCollections[i];
                        axisNextX = legendRect.X + parent.Padding;
                    }
                    else
                    {
                        axisStartX = axisNextX = parent.SegmentCollections[i];
                        axisStartY = legendRect.Y;
                        axisNextY = legendRect.Y + parent.Padding;
                    }
                    treebuilder.OpenElement(BuilderIndex++, "line");
                    Dictionary<string, object> Gridstring = new Dictionary<string, object>()
                        {
                        { "id", parent.ID + "_ColorAxis_Grid" + i.ToString()},
                        { "x1", string.Format(parent.Culture, "{0}", axisStartX) },
                        { "y1", string.Format(parent.Culture, "{0}", axisStartY) },
                        { "fill", null },
                        { "stroke", "#EEEEEE" },
                        { "stroke-width", 1 },
                        { "x2", string.Format(parent.Culture, "{0}", axisNextX)},
                        { "y2", string.Format(parent.Culture, "{0}", axisNextY) }
                        };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, Gridstring);
                    treebuilder.CloseElement();
                }
                treebuilder.CloseElement();
            };
        }
        /// <summary>
        /// Puts the label into the format's "{value}" placeholder with an ordinal match, so
        /// "{value}%" and "25" give "25%". An empty label, or a format without the placeholder,
        /// returns the label unchanged. format must not be null, since Contains is called on it.
        /// </summary>
        internal static string FormatValue(string labelValue, string format)
        {
            if (string.IsNullOrEmpty(labelValue) || !format.Contains("{value}", System.StringComparison.Ordinal))
            {
                return labelValue;
            }
            return format.Replace("{value}", labelValue, System.StringComparison.Ordinal);
        }
        /// <summary>
        /// Returns an SVG path for a triangular pointer marking cellValue on the gradient bar. The
        /// offset is the bar size times (cellValue - legendMin) / (legendMax - legendMin), so
        /// labels must have rendered first for the range to be set.
        /// </summary>
        internal string GetGradientDirection(double cellValue, Rect rect)
        {
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            double x3 = 0;
            double y3 = 0;
            double scale = 0;
            var locationDir = string.Empty;
            if (!parent.IsHorizontalGradient)
            {
                // Vertical: the tip is 1 left of the bar and the base is 8 left, 10 tall. With
                // height 200, range 0..100 and value 25, the offset is 50, giving "M X-1 Y+50 L
                // X-8 Y+45 L X-8 Y+55 Z".
                scale = ((rect.Height) / 100) * ((Convert.ToDouble(cellValue, System.Globalization.CultureInfo.CurrentCulture) - legendMin) / (legendMax - legendMin)) * 100;
                scale = double.IsNaN(scale) ? 0 : scale;
                x1 = rect.X - 1;
                y1 = rect.Y + scale;
                x2 = x3 = rect.X - 8;
                y2 = rect.Y - 5 + scale;
                y3 = rect.Y + 5 + scale;
            }
            else
            {
                // Horizontal: the tip is at the bar's top plus Padding, and the base is 8 further
                // down and 10 wide, centred on the value's x.
                scale = ((rect.Width) / 100) * ((Convert.ToDouble(cellValue, System.Globalization.CultureInfo.CurrentCulture) - legendMin) / (legendMax - legendMin)) * 100;
                scale = double.IsNaN(scale) ? 0 : scale;
                x1 = rect.X + scale;
                y1 = rect.Y + parent.Padding;
                x2 = rect.X - 5 + scale;
                y2 = y3 = rect.Y + parent.Padding + 8;
                x3 = rect.X + 5 + scale;
            }
            locationDir = "M " + string.Format(parent.Culture, "{0}", x1) + " " + string.Format(parent.Culture, "{0}", y1) + " L " + string.Format(parent.Culture, "{0}", x2) + " " + string.Format(parent.Culture, "{0}", y2) + " L "
                + string.Format(parent.Culture, "{0}", x3) + " " + string.Format(parent.Culture, "{0}", y3) + " Z";
            return locationDir;
        }
        /// <summary>
        /// Finds the legend entry whose toggle state governs cellValue, stores that visibility on
        /// currentRect, and returns the cell colour if visible or a fixed replacement fill if not.
        /// A null cellValue or a null toggle list leaves the cell visible.
        /// </summary>
        internal string SetToggleColor(double? cellValue, string color, RectModel currentRect)
        {
            var j = 0;
            var nextIndex = 0;
            string fillColor = color;
            double? firstColl = 0;
            double? secondColl = 0;
            bool visible = true;
            // Comparing j with a null Count gives false, so a null list skips the loop entirely.
            for (; j < parent.ToggleColloctions?.Count; j++)
            {
                // nextIndex tracks j + 1, except on the last entry where it equals j, so entry j
                // covers [value j, value j+1).
                nextIndex = j < parent.ToggleColloctions.Count - 1 ? nextIndex + 1 : j;
                firstColl = parent.ToggleColloctions[j].Value;
                secondColl = parent.ToggleColloctions[nextIndex].Value;
                // With toggle values 0, 50, 100, a cell of 70 matches entry 1.
                if ((cellValue >= firstColl && cellValue < secondColl))
                {
                    visible = parent.ToggleColloctions[j].Visible;
                    break;
                }
                // Values at or below the first entry fall to that entry, and values at or above
                // the last fall to the last; 120 with the values above uses entry 2.
                if (cellValue <= firstColl && j == 0)
                {
                    visible = parent.ToggleColloctions[0].Visible;
                    break;
                }
                else if (cellValue >= parent.ToggleColloctions[parent.ToggleColloctions.Count - 1].Value && j == parent.ToggleColloctions.Count - 1)
                {
                    visible = parent.ToggleColloctions[j].Visible;
                    break;
                }
            }
            currentRect.Visible = visible;
            return visible ? fillColor : "#ffffff";
        }
        /// <summary>
        /// Renders a fixed palette legend in one of two modes. Without smart legend it draws a list
        /// of swatches, each followed by its label. With smart legend it draws a bar split into
        /// equal segments with labels along it. Both modes rebuild the parent's swatch positions
        /// and label rectangles on every render.
        /// </summary>
        internal Microsoft.AspNetCore.Components.RenderFragment RenderFixedTypeLegend(Rect legendRect)
        {
            return (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder treebuilder) => {
                var BuilderIndex = 0;
                double x = 0;
                double y = 0;
                double collectionX = 0;
                double xSpace = 0;
                string dominantBaseline = string.Empty;
                string textAnchor = string.Empty;
                x = legendRect.X;
                y = legendRect.Y;
                dominantBaseline = "middle";
                textAnchor = "start";
                parent.LegendTextRange.Clear();
                parent.LegendXCollections.Clear();
                parent.LegendYCollections.Clear();
                // Non-smart list: the outer group is clipped with the parent's clip path,
                // referenced by id.
                if (!parent.SfLegendSettings.EnableSmartLegend)
                {
                    treebuilder.OpenElement(BuilderIndex++, "g");
                    var labelGroupstring = new Dictionary<string, object>()
                    {
                        { "id", parent.ID + "_Heatmap_Legend" },
                        { "style", "clip-path:url(#" + parent.ID + "_clipPath)" }
                    };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, labelGroupstring);
                    treebuilder.OpenElement(BuilderIndex++, "rect");
                    // The bound rectangle has no fill and no stroke; it only spans the legend
                    // area.
                    Dictionary<string, object> boundstring = new Dictionary<string, object>()
                        {
                        { "id", parent.ID + "_" + "LegendBound" },
                        { "opacity", 1 },
                        { "x", x },
                        { "y", y },
                        { "rx", 0 },
                        { "ry", 0 },
                        { "fill", "none" },
                        { "stroke-width", 0 },
                        { "width",  legendRect.Width},
                        { "height", legendRect.Height }
                        };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, boundstring);
                    treebuilder.CloseElement();
                    treebuilder.OpenElement(BuilderIndex++, "g");
                    var leftTranslategroupstring = new Dictionary<string, object>()
                        {
                        { "id", parent.ID + "Heatmap_GradientScale" }
                        };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, leftTranslategroupstring);
                    treebuilder.OpenElement(BuilderIndex++, "rect");
                    Dictionary<string, object> gradientstring = new Dictionary<string, object>()
                        {
                            { "id", parent.ID + "_" + "Gradient_Scale" },
                            { "opacity", 1 },
                            { "x", x },
                            { "y", y },
                            { "rx", 0 },
                            { "ry", 0 },
                            { "fill", "none" },
                            { "stroke-width", 0 }
                        };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, gradientstring);
                    treebuilder.CloseElement();
                    treebuilder.OpenElement(BuilderIndex++, "g");
                    var bottomTranslategroupstring = new Dictionary<string, object>()
                        {
                        { "id", parent.ID + "_translate" }
                        };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, bottomTranslategroupstring);
                    // Horizontal swatches start at the legend's left edge and move right as each
                    // label is measured.
                    collectionX = x;
                    for (int i = 0; i < parent.ColorCollection.Count; i++)
                    {
                        // Ranges always show "start-end" rounded to two decimals. Otherwise the
                        // text is the rounded value when there is no Label, or the Label, and an
                        // empty string when labels are hidden.
                        var tempLabels = parent.IsColorRange ? Math.Round(Convert.ToDecimal(parent.ColorCollection[i].StartValue, System.Globalization.CultureInfo.CurrentCulture), 2).ToString(parent.Culture) + "-" +
                                    Math.Round(Convert.ToDecimal(parent.ColorCollection[i].EndValue, System.Globalization.CultureInfo.CurrentCulture), 2).ToString(parent.Culture) :
                                    string.IsNullOrEmpty(parent.ColorCollection[i].Label) && parent.SfLegendSettings.ShowLabel ? Math.Round(Convert.ToDecimal(parent.ColorCollection[i].Value, System.Globalization.CultureInfo.CurrentCulture), 2).ToString(parent.Culture) :
                                       parent.SfLegendSettings.ShowLabel ? parent.ColorCollection[i].Label : string.Empty;
                        tempLabels = double.TryParse(tempLabels, out double result) ? FormatValue(tempLabels, parent.SfLegendSettings.LabelFormat) : tempLabels;
                        // Placeholder arguments give the cancel lookup below a value when the
                        // event is not raised on this render.
                        LegendRenderEventArgs legendRenderData = new LegendRenderEventArgs() { Text = string.Empty};
                        if (parent.IsLegendInitiateRender)
                        {
                            legendRenderData = parent.LegendRenderEventData(tempLabels);
                            tempLabels = legendRenderData.Text;
                            parent.LegendDetails.Add(
                                new LegendModel()
                                {
                                    LegendLabel = tempLabels,
                                    IsLegendCancel = legendRenderData.Cancel
                                });
                        }
                        // When reusing cached labels, LegendDetails needs an entry for every
                        // palette index, because the index is not bounds-checked here.
                        tempLabels = parent.LegendDetails.Count > 0 && !parent.IsLegendInitiateRender  ? parent.LegendDetails[i].LegendLabel : tempLabels;
                        var cancel = parent.LegendDetails.Count > 0 && !parent.IsLegendInitiateRender ? parent.LegendDetails[i].IsLegendCancel : legendRenderData.Cancel;
                        // Each swatch moves right by the previous entry's step, which is its label
                        // width plus Padding * 2 + 6. With Padding 10 and labels 30 and 40 wide,
                        // swatches go at x, x + 56 and x + 122. Vertical swatches are stacked 20
                        // units apart.
                        if (parent.IsHorizontalGradient)
                        {
                            collectionX += xSpace;
                            y = legendRect.Y;
                            xSpace = SfHeatMap<TValue>.MeasureTextSize(tempLabels, parent.SfLegendSettings.HeatMapTextStyle.Size).Width + (parent.Padding * 2) + 6;
                        }
                        else
                        {
                            collectionX = x;
                            y = legendRect.Y + (i * 20);
                        }
                        // Toggled-off entries draw both the label and the swatch in the theme's
                        // toggled colour, or in a fixed fallback. ToggleColloctions must have at
                        // least as many entries as the palette.
                        string labelColor = parent.ToggleColloctions[i].Visible ? parent.HeatmapThemeStyle.LegendLabel : !string.IsNullOrEmpty(parent.HeatmapThemeStyle.ToggledColor) ? parent.HeatmapThemeStyle.ToggledColor : "#D3D3D3";
                        string rectFillColor = parent.ToggleColloctions[i].Visible ? parent.IsColorRange ? parent.ColorCollection[i].MinColor : parent.ColorCollection[i].Color : !string.IsNullOrEmpty(parent.HeatmapThemeStyle.ToggledColor) ? parent.HeatmapThemeStyle.ToggledColor : "#D3D3D3";
                        // A cancelled entry loses only its swatch; its label text is still emitted
                        // below.
                        if (!cancel)
                        {
                            treebuilder.OpenElement(BuilderIndex++, "rect");
                            // The swatch is a Padding-sized square, with coordinates written in
                            // the invariant culture.
                            Dictionary<string, object> ColorRectstring = new Dictionary<string, object>()
                            {
                                { "id", parent.ID + "_" + "legend_list" + i.ToString() },
                                { "x", collectionX.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                                { "y", y.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                                { "fill", rectFillColor },
                                { "stroke", "#EEEEEE" },
                                { "stroke-width", 1 },
                                { "height", parent.Padding },
                                { "width", parent.Padding },
                                {"title", "Rect Element" },
                                {"role", "img" },
                                {"aria-hidden", "false" }
                            };
                            treebuilder.AddMultipleAttributes(BuilderIndex++, ColorRectstring);
                            treebuilder.CloseElement();
                        }
                        // The label starts Padding + 6 right of the swatch's left edge and 5 below
                        // its top.
                        treebuilder.OpenElement(BuilderIndex++, "text");
                        Dictionary<string, object> TextPathstring = new Dictionary<string, object>()
                        {
                            { "id", parent.ID + "_Legend_Label" + i.ToString() },
                            { "x", (collectionX + parent.Padding + 6).ToString(System.Globalization.CultureInfo.InvariantCulture)},
                            { "y", (y + 5).ToString(System.Globalization.CultureInfo.InvariantCulture) },
                            { "fill", labelColor },
                            { "font-size", parent.SfLegendSettings.HeatMapTextStyle.Size},
                            { "font-style", parent.SfLegendSettings.HeatMapTextStyle.FontStyle},
                            { "font-family", parent.SfLegendSettings.HeatMapTextStyle.FontFamily},
                            { "font-weight", string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTextStyle.FontWeight) ? parent.HeatmapThemeStyle.FontWeight : parent.SfLegendSettings.HeatMapTextStyle.FontWeight},
                            { "dominant-baseline",  dominantBaseline },
                            { "text-anchor", textAnchor },
                            {"aria-label", tempLabels },
                            {"role", "region" },
                        };
                        treebuilder.AddMultipleAttributes(BuilderIndex++, TextPathstring);
                        treebuilder.AddContent(BuilderIndex++, tempLabels);
                        treebuilder.CloseElement();
                        // The recorded label rectangle takes its height from the displayed text
                        // but its width from the raw Label when one is set.
                        parent.LegendXCollections.Add(collectionX);
                        parent.LegendYCollections.Add(y);
                        Rect textRect = new Rect
                        {
                            X = collectionX + parent.Padding + 6,
                            Y = y + 5,
                            Height = SfHeatMap<TValue>.MeasureTextSize(tempLabels, parent.SfLegendSettings.HeatMapTextStyle.Size).Height
                        };
                        textRect.Width = SfHeatMap<TValue>.MeasureTextSize(string.IsNullOrEmpty(parent.ColorCollection[i].Label) ? tempLabels : parent.ColorCollection[i].Label, parent.SfLegendSettings.HeatMapTextStyle.Size).Width;
                        parent.LegendTextRange.Add(textRect);
                    }
                    // The title is written into the same builder, inside the swatch group, and
                    // positioned from parent.LegendRectValues rather than legendRect.
                    if (!string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTitle.Text))
                    {
                        parent.HeatMapLegendModule.RenderFixedLegendTitle(parent.LegendRectValues, treebuilder);
                    }
                    treebuilder.CloseElement();
                    treebuilder.OpenElement(BuilderIndex++, "clipPath");
                    var clipAnimationstring = new Dictionary<string, object>()
                    {
                        { "id", parent.ID + "_LegendScale_clipPath"},
                        { "opacity", 1},
                        { "x", string.Format(parent.Culture, "{0}", x) },
                        { "y", string.Format(parent.Culture, "{0}", y) },
                        { "rx", 0},
                        { "ry", 0},
                        { "fill", null},
                        { "stroke-width", 0}
                    };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, clipAnimationstring);
                    treebuilder.OpenElement(BuilderIndex++, "rect");

                    var colorClipstring = new Dictionary<string, object>()
                    {
                        { "x", string.Format(parent.Culture, "{0}", x) },
                        { "y", string.Format(parent.Culture, "{0}", y) },
                        { "height", legendRect.Height },
                        { "width", legendRect.Width }
                    };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, colorClipstring);
                    treebuilder.CloseElement();
                    // Closes the clip path, then the gradient-scale group and the outer legend
                    // group, in the reverse order they were opened.
                    treebuilder.CloseElement();
                    treebuilder.CloseElement();
                    treebuilder.CloseElement();
                }
                else
                {
                    // When the palette setting has more than one entry and values are present, the
                    // bar is split into one segment per entry. Otherwise it is split into one
                    // fewer, and the last entry has no segment of its own. A width of 300 with 4
                    // entries gives 75 or 100 per segment.
                    double division = parent.SfPaletteSettings.SfPalette?.Count > 1 && !parent.IsValuePropertyNull ? parent.ColorCollection.Count : parent.ColorCollection.Count - 1;
                    double gradientWidth = parent.IsHorizontalGradient ? legendRect.Width / division : parent.Padding;
                    double gradientHeight = parent.IsHorizontalGradient ? parent.Padding : legendRect.Height / division;
                    parent.LegendXCollections.Clear();
                    parent.LegendYCollections.Clear();
                    parent.SegmentCollections.Clear();
                    parent.LegendTextRange.Clear();
                    treebuilder.OpenElement(BuilderIndex++, "g");
                    var labelGroupstring = new Dictionary<string, object>()
                    {
                        { "id", parent.ID + "_Heatmap_Legend" },
                        { "style", "clip-path:url(#" + parent.ID + "_clipPath)" }
                    };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, labelGroupstring);
                    treebuilder.OpenElement(BuilderIndex++, "rect");
                    Dictionary<string, object> boundstring = new Dictionary<string, object>()
                        {
                        { "id", parent.ID + "_" + "LegendBound" },
                        { "opacity", 1 },
                        { "x", string.Format(parent.Culture, "{0}", x)},
                        { "y", string.Format(parent.Culture, "{0}", y) },
                        { "rx", 0 },
                        { "ry", 0 },
                        { "fill", "none" },
                        { "stroke-width", 0 },
                        { "width", string.Format(parent.Culture, "{0}",  legendRect.Width )},
                        { "height",  string.Format(parent.Culture, "{0}",legendRect.Height) }
                        };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, boundstring);
                    treebuilder.CloseElement();
                    // Segment starts are recorded in parent.SegmentCollections as well, so a later
                    // grid pass draws ticks at segment boundaries.
                    for (int i = 0; i < parent.ColorCollection.Count; i++)
                    {
                        if (!parent.IsHorizontalGradient)
                        {
                            y = legendRect.Y + (i * gradientHeight);
                            x = legendRect.X;
                            parent.SegmentCollections.Add(y);
                        }
                        else
                        {
                            y = legendRect.Y;
                            x = legendRect.X + (i * gradientWidth);
                            parent.SegmentCollections.Add(x);
                        }
                        string labelColor = parent.ToggleColloctions[i].Visible ? parent.HeatmapThemeStyle.LegendLabel : !string.IsNullOrEmpty(parent.HeatmapThemeStyle.ToggledColor) ? parent.HeatmapThemeStyle.ToggledColor : "#D3D3D3";
                        string rectFillColor = parent.ToggleColloctions[i].Visible ? parent.IsColorRange ? parent.ColorCollection[i].MinColor : parent.ColorCollection[i].Color : !string.IsNullOrEmpty(parent.HeatmapThemeStyle.ToggledColor) ? parent.HeatmapThemeStyle.ToggledColor : "#D3D3D3";
                        // This uses the same rule as the division above: the last entry gets a
                        // rectangle only when each entry has its own segment.
                        if ((parent.SfPaletteSettings.SfPalette?.Count > 1 && !parent.IsValuePropertyNull) || (i != parent.ColorCollection.Count - 1))
                        {
                            treebuilder.OpenElement(BuilderIndex++, "rect");
                            Dictionary<string, object> ColorRectstring = new Dictionary<string, object>()
                            {
                                { "id", parent.ID + "_" + "Smart_Legend" + i.ToString() },
                                { "x", string.Format(parent.Culture, "{0}",x) },
                                { "y", string.Format(parent.Culture, "{0}", y) },
                                { "fill", rectFillColor },
                                { "stroke", "#EEEEEE" },
                                { "stroke-width", 1 },
                                { "height", gradientHeight.ToString(parent.Culture) },
                                { "width", gradientWidth.ToString(parent.Culture) },
                                {"title", "Rect Element" },
                                {"role", "img" },
                                {"aria-hidden", "false" }
                            };
                            treebuilder.AddMultipleAttributes(BuilderIndex++, ColorRectstring);
                            treebuilder.CloseElement();
                        }
                        parent.LegendXCollections.Add(x);
                        parent.LegendYCollections.Add(y);
                    }
                    if (parent.SfLegendSettings.ShowLabel)
                    {
                        treebuilder.OpenElement(BuilderIndex++, "g");
                        var labelGroup = new Dictionary<string, object>()
                        {
                            { "id", parent.ID + "_Heatmap_LegendLabel" }
                        };
                        treebuilder.AddMultipleAttributes(BuilderIndex++, labelGroup);
                        for (int i = 0; i < parent.ColorCollection.Count; i++)
                        {
                            string labelColor = parent.ToggleColloctions[i].Visible ? parent.HeatmapThemeStyle.LegendLabel : !string.IsNullOrEmpty(parent.HeatmapThemeStyle.ToggledColor) ? parent.HeatmapThemeStyle.ToggledColor : "#D3D3D3";
                            if (!parent.IsHorizontalGradient)
                            {
                                x = legendRect.X + parent.Padding + 6;
                                // Range labels are centred in their segment; value labels sit at
                                // the segment start. The first vertical label hangs downward and
                                // the first horizontal one is start-anchored.
                                y = parent.IsColorRange ? (parent.SegmentCollections[i] + gradientHeight / 2) : parent.SegmentCollections[i];
                                dominantBaseline = i == 0 ? "hanging" : "middle";
                                textAnchor = "start";
                            }
                            else
                            {
                                x = parent.IsColorRange ? (parent.SegmentCollections[i] + gradientWidth / 2) : parent.SegmentCollections[i];
                                y = legendRect.Y + parent.Padding + 6;
                                textAnchor = i == 0 ? "start" : "middle";
                                dominantBaseline = "hanging";
                            }
                            string textValue = parent.IsColorRange ? Math.Round(Convert.ToDecimal(parent.ColorCollection[i].StartValue, System.Globalization.CultureInfo.CurrentCulture), 2).ToString(parent.Culture) + "-" +
                                    Math.Round(Convert.ToDecimal(parent.ColorCollection[i].EndValue, System.Globalization.CultureInfo.CurrentCulture), 2).ToString(parent.Culture) :
                                         string.IsNullOrEmpty(parent.ColorCollection[i].Label) ? Math.Round(Convert.ToDecimal(parent.ColorCollection[i].Value, System.Globalization.CultureInfo.CurrentCulture), 2).ToString(parent.Culture) :
                                         parent.ColorCollection[i].Label;
                            textValue = double.TryParse(textValue, out double result) ? FormatValue(textValue, parent.SfLegendSettings.LabelFormat) : textValue;
                            if (parent.IsLegendInitiateRender)
                            {
                                LegendRenderEventArgs legendRenderData = parent.LegendRenderEventData(textValue);
                                textValue = legendRenderData.Text;
                                parent.LegendDetails.Add(
                                    new LegendModel()
                                    {
                                        LegendLabel = textValue,
                                        IsLegendCancel = legendRenderData.Cancel
                                    });
                            }
                            textValue = parent.LegendDetails.Count > 0 && !parent.IsLegendInitiateRender && i < parent.LegendDetails.Count ? parent.LegendDetails[i].LegendLabel : textValue;
                            // Under Edge display only the first and last labels are drawn (a
                            // single entry counts as both); with 4 entries that is indexes 0 and
                            // 3.
                            bool labelEdge = parent.SfLegendSettings.LabelDisplayType != LabelDisplayType.Edge || parent.IsColorRange ? true : (i == 0 && i == (parent.ColorCollection.Count - 1)) ? true : (i == 0 && i != parent.ColorCollection.Count - 1) || (i == parent.ColorCollection.Count - 1 && i != 0) ? true : false;
                            // Under Edge, the last horizontal label sits at its segment's start
                            // when there are no values and at the segment's end when there are.
                            x = parent.SfLegendSettings.LabelDisplayType == LabelDisplayType.Edge && parent.IsHorizontalGradient && i == parent.ColorCollection.Count - 1 && !parent.IsColorRange && parent.IsValuePropertyNull ? parent.SegmentCollections[i] :
                                   parent.SfLegendSettings.LabelDisplayType == LabelDisplayType.Edge && parent.IsHorizontalGradient && i == parent.ColorCollection.Count - 1 && !parent.IsValuePropertyNull ? parent.SegmentCollections[i] + gradientWidth : x;
                            // The last vertical label moves up by Padding / 2 from its segment
                            // start when there are no values. Under Edge with values it goes to
                            // its segment's bottom, less Padding / 2.
                            y = (!parent.IsHorizontalGradient && (i == parent.ColorCollection.Count - 1 && parent.IsValuePropertyNull)) ? parent.SegmentCollections[i] - (parent.Padding / 2) :
                                   parent.SfLegendSettings.LabelDisplayType == LabelDisplayType.Edge && !parent.IsHorizontalGradient && i == parent.ColorCollection.Count - 1 && !parent.IsValuePropertyNull ? parent.SegmentCollections[i] + gradientHeight - (parent.Padding / 2) : y;
                            textAnchor = (parent.IsHorizontalGradient && (i == parent.ColorCollection.Count - 1 && parent.IsValuePropertyNull)) ? "end" :
                                   parent.IsHorizontalGradient && i == parent.ColorCollection.Count - 1 && !parent.IsValuePropertyNull && parent.SfLegendSettings.LabelDisplayType == LabelDisplayType.Edge ? "end" :
                                   parent.IsHorizontalGradient && i == parent.ColorCollection.Count - 1 && !parent.IsValuePropertyNull ? "middle" : textAnchor;
                            // LabelDisplayType.None suppresses the text, but the render event is
                            // still raised and the label rectangle still recorded.
                            if (labelEdge && parent.SfLegendSettings.LabelDisplayType != LabelDisplayType.None)
                            {
                                treebuilder.OpenElement(BuilderIndex++, "text");
                                var LabelStyle = new Dictionary<string, object>()
                                {
                                    { "id", parent.ID + "_Legend_Label" + i.ToString() },
                                    { "x", string.Format(parent.Culture, "{0}",x) },
                                    {"y", string.Format(parent.Culture, "{0}",y) },
                                    { "fill", labelColor},
                                    { "font-size", parent.SfLegendSettings.HeatMapTextStyle.Size},
                                    { "font-family", parent.SfLegendSettings.HeatMapTextStyle.FontFamily},
                                    { "font-weight", string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTextStyle.FontWeight) ? parent.HeatmapThemeStyle.FontWeight : parent.SfLegendSettings.HeatMapTextStyle.FontWeight},
                                    { "dominant-baseline",  dominantBaseline },
                                    { "text-anchor", textAnchor},
                                    {"aria-label", textValue },
                                    {"role", "region" },
                                };
                                treebuilder.AddMultipleAttributes(BuilderIndex++, LabelStyle);
                                treebuilder.AddContent(BuilderIndex++, textValue);
                                treebuilder.CloseElement();
                            }
                            // The label rectangle measures the raw Label or Value text, not the
                            // formatted text that was drawn.
                            Rect textRect = new Rect { X = x, Y = y };
                            textRect.Height = SfHeatMap<TValue>.MeasureTextSize(parent.ColorCollection[i].Value?.ToString(System.Globalization.CultureInfo.InvariantCulture), parent.SfLegendSettings.HeatMapTextStyle.Size).Height;
                            textRect.Width = SfHeatMap<TValue>.MeasureTextSize(!string.IsNullOrEmpty(parent.ColorCollection[i].Label) ? parent.ColorCollection[i].Label : parent.ColorCollection[i].Value?.ToString(System.Globalization.CultureInfo.InvariantCulture), parent.SfLegendSettings.HeatMapTextStyle.Size).Width;
                            parent.LegendTextRange.Add(textRect);
                        }
                        if (!string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTitle.Text))
                        {
                            parent.HeatMapLegendModule.RenderFixedLegendTitle(parent.LegendRectValues, treebuilder);
                        }
                        treebuilder.CloseElement();
                    }
                    treebuilder.CloseElement();
                }
                // Both modes clear the first-render flag, so later renders reuse the cached label
                // texts.
                parent.IsLegendInitiateRender = false;
            };
        }
        /// <summary>
        /// Returns the widest explicit Label width among the palette entries, or 0 for a null or
        /// empty collection.
        /// </summary>
        internal double LegendLabelMaxWidth(List<HeatMapPalette> colorCollection)
        {
            double xLabel = 0;
            if (colorCollection?.Count > 0)
            {
                for (int i = 0; i < colorCollection.Count; i++)
                {
                    xLabel = (SfHeatMap<TValue>.MeasureTextSize(colorCollection[i].Label, parent.SfLegendSettings.HeatMapTextStyle.Size).Width) > xLabel
                      ? SfHeatMap<TValue>.MeasureTextSize(colorCollection[i].Label, parent.SfLegendSettings.HeatMapTextStyle.Size).Width : xLabel;
                }
            }
            return xLabel;
        }
        /// <summary>
        /// Renders the gradient legend's title. When overflow is set to trim, the text is trimmed
        /// to the parent legend width, and any "..." in the result sets LegendTrim. Vertical titles
        /// sit one Padding above the bar, start-anchored.
        /// </summary>
        internal Microsoft.AspNetCore.Components.RenderFragment RenderLegendTitle(Rect legendRect)
        {
            return (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder treebuilder) => {
                var BuilderIndex = 0;
                _ = SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Width;
                double textHeight = SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Height;
                double x = legendRect.X;
                double y = legendRect.Y;
                string titleText = parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextOverflow == TextOverflow.Trim ? Axis<TValue>.TrimText(parent.LegendRectValues.Width, parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size) : parent.SfLegendSettings.HeatMapTitle.Text;
                LegendTrim = titleText.Contains("...", System.StringComparison.InvariantCulture);
                if (!parent.IsHorizontalGradient)
                {
                    y = y - parent.Padding;
                }
                else
                {
                    // Horizontal titles sit half of (text height + Padding) above the bar. Centred
                    // titles use the bar's midpoint, so X 100 and width 200 give 200.
                    y = legendRect.Y - ((textHeight + parent.Padding) / 2);
                    x = legendRect.X + (legendRect.Width / 2);
                }
                // Vertical, trimmed or Near titles start at the left edge; Far titles end at the
                // right edge; otherwise the centred x from above is kept.
                x = (!parent.IsHorizontalGradient || LegendTrim || parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Near)
                    ? legendRect.X : parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Far ? legendRect.Width + legendRect.X : x;
                string alignment = !parent.IsHorizontalGradient || LegendTrim ? "start" :
                     (parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Near) ? "start" : (parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Far ? "end" : "middle");
                treebuilder.OpenElement(BuilderIndex++, "text");
                var titleProperties = new Dictionary<string, object>()
                {
                    {"id", parent.ID + "_legendTitle" },
                    { "x",   string.Format(parent.Culture, "{0}", x) },
                    { "y",  string.Format(parent.Culture, "{0}", y) },
                    { "fill", !string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Color) ? parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Color : parent.HeatmapThemeStyle.LegendLabel},
                    { "font-weight", parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontWeight},
                    { "font-family", parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontFamily},
                    { "font-size", parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size},
                    { "font-style", parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontStyle},
                    { "dominant-baseline", "auto" },
                    { "text-anchor", alignment},
                    {"aria-label", titleText },
                    {"role", "region" }
                };
                treebuilder.AddMultipleAttributes(BuilderIndex++, titleProperties);
                treebuilder.AddContent(BuilderIndex++, titleText);
                treebuilder.CloseElement();
            };
        }
        /// <summary>
        /// Same layout as RenderLegendTitle, but it writes straight into the caller's builder,
        /// which must not be null despite the default.
        /// </summary>
        internal void RenderFixedLegendTitle(Rect legendRect, Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder renderTreeBuilder = null)
        {
            var BuilderIndex = 0;
            _ = SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Width;
            double textHeight = SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Height;
            double x = legendRect.X;
            double y = legendRect.Y;
            if (!parent.IsHorizontalGradient)
            {
                y = y - parent.Padding;
            }
            else
            {
                y = legendRect.Y - ((textHeight + parent.Padding) / 2);
                x = legendRect.X + (legendRect.Width / 2);
            }
            string titleText = parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextOverflow == TextOverflow.Trim ? Axis<TValue>.TrimText(parent.LegendRectValues.Width, parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size) : parent.SfLegendSettings.HeatMapTitle.Text;
            LegendTrim = titleText.Contains("...", System.StringComparison.InvariantCulture);
            // The fixed list shifts left by one Padding and the smart legend shifts right. Only a
            // centred horizontal title keeps this shift, because the next assignment overrides
            // every other case.
            x = x + (!parent.SfLegendSettings.EnableSmartLegend ? -parent.Padding : parent.Padding);
            string alignment = !parent.IsHorizontalGradient || LegendTrim || parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Near ? "start" :
                 (parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Near) ? "start" : (parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Far ? "end" : "middle");
            // A Far title ends at the right edge, pulled in by one Padding for the non-smart list.
            x = (!parent.IsHorizontalGradient || LegendTrim || parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Near)
                ? legendRect.X : parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Far ? (legendRect.X + legendRect.Width +
                (!parent.SfLegendSettings.EnableSmartLegend ? -parent.Padding : 0)) : x;
            renderTreeBuilder.OpenElement(BuilderIndex++, "text");
            var titleProperties = new Dictionary<string, object>()
                {
                    {"id", parent.ID + "_legendTitle" },
                    { "x",   string.Format(parent.Culture, "{0}", x) },
                    { "y",  string.Format(parent.Culture, "{0}", y) },
                    { "fill", !string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Color) ? parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Color : parent.HeatmapThemeStyle.LegendLabel},
                    { "font-weight", parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontWeight},
                    { "font-family", parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontFamily},
                    { "font-size", parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size},
                    { "font-style", parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.FontStyle},
                    { "dominant-baseline", "auto" },
                    { "text-anchor", alignment},
                    {"aria-label", titleText },
                    {"role", "region" }
                };
            renderTreeBuilder.AddMultipleAttributes(BuilderIndex++, titleProperties);
            renderTreeBuilder.AddContent(BuilderIndex++, titleText);
            renderTreeBuilder.CloseElement();
        }
        /// <summary>
        /// Emits the gradient stops for colour range index. Offsets are percentages of the data
        /// span. When the previous range's end (or the data minimum, for index 0) differs from this
        /// range's start, the gap first gets two stops in the palette's fill min and max colours;
        /// data 0..100 with a gap from 40 to 60 adds stops at 40% and 60%.
        /// </summary>
        internal Microsoft.AspNetCore.Components.RenderFragment RenderColorStopElement(int index)
        {
            return (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder treebuilder) => {
                var BuilderIndex = 0;
                double minValue = index == 0 ? parent.DataSourceMinValue : Convert.ToDouble(parent.ColorCollection[index - 1].EndValue, System.Globalization.CultureInfo.CurrentCulture);
                double maxValue = Convert.ToDouble(parent.ColorCollection[index].StartValue, System.Globalization.CultureInfo.CurrentCulture);
                if (minValue != maxValue)
                {
                    double? diffValue = (minValue - parent.DataSourceMinValue) / (parent.DataSourceMaxValue - parent.DataSourceMinValue) * 100;
                    treebuilder.OpenElement(BuilderIndex, "stop");
                    Dictionary<string, object> secondStopstring = new Dictionary<string, object>()
                            {
                            { "offset", string.Format(parent.Culture, "{0}", diffValue) + '%' },
                            { "stop-color",  parent.SfPaletteSettings.SfFillColor.MinColor},
                            { "stop-opacity", 1 }
                            };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, secondStopstring);
                    treebuilder.CloseElement();
                    diffValue = (maxValue - parent.DataSourceMinValue) / (parent.DataSourceMaxValue - parent.DataSourceMinValue) * 100;
                    treebuilder.OpenElement(BuilderIndex, "stop");
                    Dictionary<string, object> thirdStopstring = new Dictionary<string, object>()
                            {
                            { "offset", string.Format(parent.Culture, "{0}", diffValue) + '%' },
                            { "stop-color",  parent.SfPaletteSettings.SfFillColor.MaxColor},
                            { "stop-opacity", 1 }
                            };
                    treebuilder.AddMultipleAttributes(BuilderIndex++, thirdStopstring);
                    treebuilder.CloseElement();
                }
                CreateColorStopElement(treebuilder, BuilderIndex++, index);
            };
        }

        /// <summary>
        /// Adds the range's own two stops at its start and end offsets, coloured with its MinColor
        /// and MaxColor; on data 0..200, range 50..100 gives 25% and 50%.
        /// </summary>
        void CreateColorStopElement(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder treebuilder, int seq, int index)
        {
            treebuilder.OpenElement(seq, "stop");
            double? defaultDiffValue = ((parent.ColorCollection[index].StartValue - parent.DataSourceMinValue) / (parent.DataSourceMaxValue - parent.DataSourceMinValue)) * 100;
            Dictionary<string, object> firstStopstring = new Dictionary<string, object>
                    {
                    { "offset", string.Format(parent.Culture, "{0}", defaultDiffValue) + '%' },
                    { "stop-color",  parent.ColorCollection[index].MinColor},
                    { "stop-opacity", 1 }
            };
            treebuilder.AddMultipleAttributes(seq++, firstStopstring);
            treebuilder.CloseElement();
            defaultDiffValue = ((parent.ColorCollection[index].EndValue - parent.DataSourceMinValue) / (parent.DataSourceMaxValue - parent.DataSourceMinValue)) * 100;
            treebuilder.OpenElement(seq, "stop");
            Dictionary<string, object> fourthStopstring = new Dictionary<string, object>
                    {
                    { "offset", string.Format(parent.Culture, "{0}", defaultDiffValue) + '%' },
                    { "stop-color",  parent.ColorCollection[index].MaxColor},
                    { "stop-opacity", 1 }
            };
            treebuilder.AddMultipleAttributes(seq++, fourthStopstring);
            treebuilder.CloseElement();
        }
        /// <summary>
        /// When disposing, the parent reference is dropped so the legend no longer holds the heat
        /// map; no other method may run afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null;
            }
        }
    }
}
