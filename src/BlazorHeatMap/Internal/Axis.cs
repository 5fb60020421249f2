/*
 * Builds the heat map's axis visuals as Blazor render fragments: date-time axis labels,
 * multi-level label groups with their borders, per-label border boxes and the two axis titles. It
 * also builds the X and Y label lists from the data source and stores them on the heat map. The
 * class keeps no layout state of its own apart from the heat map reference: it reads the clip
 * rectangle, padding, maximum label sizes, multi-level row heights and stored multi-level
 * positions from the heat map. It writes label lists, cell lengths and date-time intervals back to
 * the heat map. GetAxisLabels fills the lists and intervals that the render methods later index
 * into, so label building comes before rendering. The static text helpers (TrimText, WrapText,
 * GetLineBreakLabels, GetMaxText) fit strings to a pixel width by measuring them with the heat
 * map's text measurer.
 */
using Syncfusion.Blazor.DataVizCommon;
using Syncfusion.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// Specifies the class for <see cref="SfHeatMap{T}"/>
    /// </summary>
    /// <typeparam name="TValue">Type of the Value</typeparam>
    public class Axis<TValue> : OwningComponentBase
    {
        /// <summary>
        /// Specifies the <see cref="SfHeatMap{TValue}"/>.
        /// </summary>
        private SfHeatMap<TValue> parent { get; set; }

        /// <summary>
        /// Specifies the axis label.
        /// </summary>
        internal string XYLabel { get; set; }

        /// <summary>
        /// Specifies whether the axis label tooltip is enabled.
        /// </summary>
        internal bool IsAxisLabelTooltip { get; set; }

        /// <summary>
        /// Constructor for Axis
        /// </summary>
        /// <param name="sfHeatMap">Instance of heatmap</param>
        internal Axis(SfHeatMap<TValue> sfHeatMap)
        {
            // Every member reads settings and layout through this reference. The render fragments
            // built below read it when they run, not when they are created, so they see the layout
            // values the heat map holds at render time.
            parent = sfHeatMap;
        }

        /// <summary>
        /// Used to render the date time axis
        /// </summary>
        /// <param name="isXAxis">Specifies the bool value for axis</param>
        /// <param name="labels">Specifies the label</param>
        /// <returns>RenderFragment</returns>
        internal RenderFragment RenderDateTimeAxis(bool isXAxis, string[] labels)
        {
            // Walks the date-time interval list. count indexes that list, and cellIndex grows by
            // each entry, so labels land on the cells where the running sums fall. For example,
            // intervals [2,3,1] place labels at cells 0, 2 and 5. Each label is positioned for its
            // axis and emitted either as a plain SVG text element or, when it wraps into several
            // lines, as a multi-line SvgText built by RenderAxisLabels.
            return (builder) =>
            {
                int cellIndex = 0;
                int count = 0;
                // For the X axis, posX ends up holding the label's vertical position and labelX
                // its horizontal one. For the Y axis, posX and posY hold x and y.
                double labelX = 0;
                double posX = 0;
                double posY = 0;
                var anchor = string.Empty;
                // interval is the pixel width of one label column. For example, a clip width of
                // 600 with 12 labels gives 50. With zero labels the double division yields
                // infinity instead of throwing.
                double interval = parent.InitialClipRect.Width / labels.Length;

                // Row height of one Y cell, taken from the Y label count even when the X axis is
                // drawn, because the Y branch and the Y stride below depend on it.
                double heatmapHeight = parent.InitialClipRect.Height / parent.YAxisLabel.ToArray().Length;

                // Per-label cell steps produced by GetAxisLabels when the axis is DateTime; this
                // list drives the loop.
                var timeIntervalData = isXAxis ? parent.DateTimeXAxisLabelInterval : parent.DateTimeYAxisLabelInterval;
                // X labels are forced to 45 degrees only when Rotate45 is the intersect action,
                // labels actually intersect, and neither trimming nor Trim/Wrap overflow is
                // active. Otherwise the configured rotation is used, with 360 mapped to 0. Y
                // labels use their configured rotation.
                var currentLabelRotation = isXAxis ? parent.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45 && parent.IsLabelInterSect && !parent.SfHeatMapXAxis.EnableTrim && parent.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.Trim && parent.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow != TextOverflow.Wrap ? 45 : parent.SfHeatMapXAxis.LabelRotation == 360 ? 0 : parent.SfHeatMapXAxis.LabelRotation : parent.SfHeatMapYAxis.LabelRotation != 0 ? parent.SfHeatMapYAxis.LabelRotation : 0;
                bool check = true;
                // isWrap and isTrim come from the overflow of the axis being drawn and are passed
                // to the label splitter and reused in the positioning rules.
                bool isWrap = isXAxis ? parent.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Wrap : parent.SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Wrap;
                bool isTrim = isXAxis ? parent.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim : parent.SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim;
                // Replaced only in the wrap/line-break or centred branches below. That is also the
                // only path that hands it to RenderAxisLabels, so the multi-line output always
                // uses options built for the current label.
                TextOptions textOptions = new TextOptions();
                // cellIndex is the cell index of the current label and count is the index into the
                // interval list. The loop stops when the list runs out, or earlier when the check
                // at the end of the loop fails.
                while (count < timeIntervalData.Count && check)
                {
                    // Sequence numbers restart at zero for every label, matching the elements this
                    // iteration opens.
                    int renderCount = 0;
                    // Y uses the trimmed list when EnableTrim or Trim overflow is set and the
                    // trimmed list exists. X uses it when horizontal labels intersect under the
                    // Trim action, or when EnableTrim or Trim overflow is set, but not for Wrap
                    // overflow without EnableTrim. Both lists are indexed by cellIndex, so they
                    // must hold an entry for every cell the interval walk reaches.
                    var axisLabel = !isXAxis ? (((parent.SfHeatMapYAxis.LabelIntersectAction == LabelIntersectAction.Trim && parent.SfHeatMapYAxis.EnableTrim) || parent.SfHeatMapYAxis.EnableTrim || (parent.SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim)) && parent.TrimmedYLabel != null ? parent.TrimmedYLabel[cellIndex] : parent.YAxisLabel[cellIndex])
                        : (((currentLabelRotation == 0 || currentLabelRotation == 180 || currentLabelRotation == 360) && parent.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim && parent.IsLabelInterSect) || parent.SfHeatMapXAxis.EnableTrim || parent.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim) && (!(parent.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Wrap && !parent.SfHeatMapXAxis.EnableTrim)) && parent.TrimmedXLabel != null ? parent.TrimmedXLabel[cellIndex] : parent.XAxisLabel[cellIndex];
                    Rect bounds = SfHeatMap<TValue>.MeasureTextSize(axisLabel, isXAxis ? parent.SfHeatMapXAxis.HeatMapTextStyle.Size : parent.SfHeatMapYAxis.HeatMapTextStyle.Size);
                    // Either break form counts, matching the split in GetLineBreakLabels.
                    bool isLineBreakLabel = axisLabel.Contains("<br>", StringComparison.InvariantCulture) || axisLabel.Contains("<br/>", StringComparison.InvariantCulture);
                    List<string> labelCollection = new List<string>();
                    // GetLabels splits or fits the label. X passes the column width and a zero
                    // height. Y passes a zero width and the row height, and takes its trim flag
                    // straight from the Y overflow setting.
                    labelCollection = isXAxis ? parent.GetLabels(true, isWrap, isTrim, isLineBreakLabel, axisLabel, interval, 0) : parent.GetLabels(false, isWrap, parent.SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim, isLineBreakLabel, axisLabel, 0, heatmapHeight);
                    // The first line becomes the displayed text. An empty split yields an empty
                    // label rather than failing on index 0.
                    axisLabel = labelCollection.Count > 0 ? labelCollection[0] : string.Empty;
                    // Re-measured so every offset below uses the size of the first line, not of
                    // the unsplit text.
                    bounds = SfHeatMap<TValue>.MeasureTextSize(axisLabel, isXAxis ? parent.SfHeatMapXAxis.HeatMapTextStyle.Size : parent.SfHeatMapYAxis.HeatMapTextStyle.Size);
                    var idName = isXAxis ? "_XAxis_Label" : "_YAxis_Label";
                    // The font key is built from the style of the axis being drawn.
                    var textStyle = isXAxis ? $"{parent.SfHeatMapXAxis.HeatMapTextStyle.FontWeight}_{parent.SfHeatMapXAxis.HeatMapTextStyle.FontStyle}" + "_" + $"{parent.SfHeatMapXAxis.HeatMapTextStyle.FontFamily}" : $"{parent.SfHeatMapYAxis.HeatMapTextStyle.FontWeight}_{parent.SfHeatMapYAxis.HeatMapTextStyle.FontStyle}" + "_" + $"{parent.SfHeatMapYAxis.HeatMapTextStyle.FontFamily}";
                    // position is the emit stride used by the modulo test below. X uses its
                    // configured Interval. Y rounds label height over row height, so a 14px label
                    // in 5px rows gives 2.8, which rounds to 3, and only every third row is
                    // labelled. Y falls back to its Interval when the ratio rounds to 0 or the row
                    // height is 0.
                    var position = isXAxis ? parent.SfHeatMapXAxis.Interval : (heatmapHeight != 0) ? Convert.ToInt32(bounds.Height / heatmapHeight) > 0 ? Convert.ToInt32(bounds.Height / heatmapHeight) : parent.SfHeatMapYAxis.Interval : parent.SfHeatMapYAxis.Interval;
                    if (isXAxis)
                    {
                        // posX here is a vertical coordinate. Without opposed position it is the
                        // plot bottom plus two paddings when a horizontal gradient legend sits at
                        // the bottom, otherwise AvailableHeight minus the tallest X label. With
                        // opposed position it is the clip top plus the total X multi-level height.
                        posX = !parent.SfHeatMapXAxis.OpposedPosition ? (parent.IsHorizontalGradient && parent.SfLegendSettings.Position == LegendPosition.Bottom) ? parent.InitialClipRect.Y + parent.InitialClipRect.Height + (parent.Padding * 2) : parent.AvailableHeight - parent.XAxisMaxHeight : parent.InitialClipRect.Y + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight);
                        // An X title below the plot takes room above the labels, so the baseline
                        // moves up by the title height plus one padding. This does not happen when
                        // the legend is at the bottom.
                        posX = (!string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTitle.Text) && parent.SfLegendSettings.Position != LegendPosition.Bottom && !parent.SfHeatMapXAxis.OpposedPosition) ? (posX - (SfHeatMap<TValue>.MeasureTextSize(parent.SfHeatMapXAxis.HeatMapTitle.Text, parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Size).Height + parent.Padding)) : posX;
                        // Applies only to single-line labels rotated strictly between 45 and 315
                        // degrees. They are lifted by half their height. On an opposed axis this
                        // happens only at 180 degrees.
                        posX = (!(isWrap || isLineBreakLabel || currentLabelRotation <= 45 || currentLabelRotation >= 315)) ? posX + (parent.SfHeatMapXAxis.OpposedPosition ? (currentLabelRotation == 180 ? -bounds.Height / 2 : 0) : (-bounds.Height / 2)) : posX;
                        var cellStart = parent.InitialClipRect.X + (cellIndex * interval);
                        var padding = (interval / 2);
                        // Offset from the cell centre chosen by rotation quadrant. From 0 up to 90
                        // and between 180 and 270 it is minus half the widest X label. Above 90 up
                        // to 180 and above 270 it shifts right. Exactly 90 or 270 gives minus half
                        // the text height.
                        var rotationOffset = (currentLabelRotation >= 0 && currentLabelRotation < 90) || (currentLabelRotation > 180 && currentLabelRotation < 270) ? -(parent.XAxisMaxWidth / 2) : (currentLabelRotation > 90 && currentLabelRotation <= 180) || (currentLabelRotation > 270 && currentLabelRotation <= 360) ? (currentLabelRotation == 180 ? bounds.Width / 2 : parent.XAxisMaxWidth / 2) - (bounds.Height / 2) : -bounds.Height / 2;
                        // For example, at 0 degrees with clip X 60, interval 50, cellIndex 2 and
                        // XAxisMaxWidth 40: cellStart is 160, plus 25, minus 20, which gives 165.
                        labelX = cellStart + (padding + rotationOffset);
                        // Rotations past 90 get one padding to the right, except 360 under an
                        // active Trim intersect, which adds nothing.
                        labelX = currentLabelRotation > 90 ? (labelX + (currentLabelRotation == 360 && (parent.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim && parent.IsLabelInterSect) ? 0 : parent.Padding)) : labelX;
                        // Clamps the label so it never starts left of its own cell's left edge.
                        labelX = (labelX > parent.InitialClipRect.X + (cellIndex * interval)) ? labelX : parent.InitialClipRect.X + (cellIndex * interval);
                        // Formatted labels drawn horizontally or upside down are centred in the
                        // cell, overriding the offsets above.
                        labelX = (!string.IsNullOrEmpty(parent.SfHeatMapXAxis.LabelFormat) && (currentLabelRotation == 0 || currentLabelRotation == 180 || currentLabelRotation == 360)) ? parent.InitialClipRect.X + (cellIndex * interval) + ((interval / 2)) : labelX;
                        // Horizontal labels not in active Rotate45 mode honour Near and Far
                        // alignment. Near sits half a padding inside the cell's left edge, and Far
                        // sits half a padding inside its right edge.
                        labelX = (parent.SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Near && (currentLabelRotation == 0 || currentLabelRotation == 360) && (parent.SfHeatMapXAxis.LabelIntersectAction != LabelIntersectAction.Rotate45 || !parent.IsLabelInterSect || parent.SfHeatMapXAxis.EnableTrim || isWrap || (isTrim && (parent.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45)))) ? (parent.InitialClipRect.X + (cellIndex * interval)) + (parent.Padding / 2) : (parent.SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Far && (currentLabelRotation == 0 || currentLabelRotation == 360) && (parent.SfHeatMapXAxis.LabelIntersectAction != LabelIntersectAction.Rotate45 || !parent.IsLabelInterSect || parent.SfHeatMapXAxis.EnableTrim || isWrap || (isTrim && (parent.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45)))) ? parent.InitialClipRect.X + ((cellIndex + 1) * interval) - (parent.Padding / 2) : labelX;
                        // The first matching rule wins. Formatted and centred gives middle,
                        // formatted at 180 gives middle, horizontal Far gives end, and rotations
                        // above 180 give end. Everything else is start.
                        anchor = (!string.IsNullOrEmpty(parent.SfHeatMapXAxis.LabelFormat) && (currentLabelRotation == 0 || currentLabelRotation == 360) && (parent.SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Center)) ? "middle" : (currentLabelRotation == 180 && !string.IsNullOrEmpty(parent.SfHeatMapXAxis.LabelFormat)) ? "middle" : ((currentLabelRotation == 0 || currentLabelRotation == 360) && parent.SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Far) ? "end" : (currentLabelRotation > 180 && currentLabelRotation != 360) ? "end" : (currentLabelRotation == 360 && parent.SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Center) ? "end" : "start";
                        // Only wrapped, line-broken or centred labels build TextOptions; the
                        // others are emitted directly as text elements further down.
                        if (((isWrap || isLineBreakLabel) && !parent.SfHeatMapXAxis.EnableTrim) || parent.SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Center)
                        {
                            // Turns a size such as "12px" into 12. A null size leaves fontSize at
                            // 0 because TryParse fails.
                            double.TryParse(parent.SfHeatMapXAxis.HeatMapTextStyle.Size?.Split("px")[0], out double fontSize);
                            // Rotated size of the whole label block. Only its height is read, for
                            // near-vertical multi-line labels.
                            Size textSize = HeatMapHelper.MeasureText(axisLabel, fontSize, currentLabelRotation, textStyle, true, labelCollection);
                            double labelY = posX;
                            string transform = string.Empty;
                            // Counts as multi-line only when splitting produced more than one line
                            // and the split came from wrapping or explicit breaks.
                            bool isMultiLineLabel = labelCollection.Count > 1 && (isWrap || isLineBreakLabel);
                            if (currentLabelRotation != 0 || (parent.SfHeatMapXAxis.HeatMapTextStyle.TextAlignment == Alignment.Center && labelCollection.Count > 1))
                            {
                                // Multi-line blocks are centred in the cell. At 270 or 90 degrees
                                // they are shifted by half of the extra lines' height so the
                                // rotated block stays centred. For example, 3 lines of 14px move
                                // 14px.
                                labelX = isMultiLineLabel ? parent.InitialClipRect.X + (cellIndex * interval) + (interval / 2) + (currentLabelRotation == 270 ? -(bounds.Height * (labelCollection.Count - 1) / 2) : currentLabelRotation == 90 ? bounds.Height * (labelCollection.Count - 1) / 2 : 0) : labelX;
                                anchor = isMultiLineLabel ? "middle" : anchor;
                                if (isMultiLineLabel && currentLabelRotation != 0)
                                {
                                    // Rotations near vertical (80 to 110, 260 to 290) centre on
                                    // half the measured block height; other rotations centre on
                                    // half the tallest X label height.
                                    double rotatedY = posX + (((currentLabelRotation >= 80 && currentLabelRotation <= 110) || (currentLabelRotation >= 260 && currentLabelRotation <= 290)) ? textSize.Height / 2 : parent.XAxisMaxHeight / 2);
                                    // Vertical lift by rotation band. Near horizontal it is half
                                    // the block height, 45 to 70 and 290 to 315 use a quarter, and
                                    // 145 to 215 except 180 lower the block by a quarter. Other
                                    // angles add nothing.
                                    double offsetY = (currentLabelRotation < 45 || currentLabelRotation > 315) ? bounds.Height * labelCollection.Count / 2
                                        : ((currentLabelRotation >= 45 && currentLabelRotation <= 70) || (currentLabelRotation >= 290 && currentLabelRotation <= 315)) ? bounds.Height * labelCollection.Count / 4
                                        : -(((currentLabelRotation >= 145 && currentLabelRotation < 180) || (currentLabelRotation > 180 && currentLabelRotation <= 215)) ? bounds.Height * labelCollection.Count / 4 : 0);
                                    // At 180 degrees with explicit breaks, the block moves down
                                    // one line to offset the flip.
                                    labelY = rotatedY - offsetY + (currentLabelRotation == 180 && isLineBreakLabel ? bounds.Height : 0);
                                }

                                // Rotation pivots on the label's own anchor point, so turning it
                                // does not move it away from its cell.
                                transform = currentLabelRotation != 0 ? "rotate(" + string.Format(parent.Culture, "{0}", currentLabelRotation) + "," + string.Format(parent.Culture, "{0}", labelX) + "," + string.Format(parent.Culture, "{0}", labelY) + ")" : string.Empty;
                            }

                            // The id suffix uses count, the label ordinal, not the cell index, so
                            // ids stay consecutive when intervals skip cells.
                            textOptions = new TextOptions()
                            {
                                Id = parent.ID + idName + count.ToString(),
                                TextAnchor = anchor,
                                X = labelX.ToString(CultureInfo.InvariantCulture),
                                Y = labelY.ToString(CultureInfo.InvariantCulture),
                                TextCollection = labelCollection,
                                LabelRotation = currentLabelRotation.ToString(CultureInfo.InvariantCulture),
                                Transform = transform,
                                Fill = parent.SfHeatMapXAxis.HeatMapTextStyle.Color,
                                FontFamily = parent.SfHeatMapXAxis.HeatMapTextStyle.FontFamily,
                                FontSize = parent.SfHeatMapXAxis.HeatMapTextStyle.Size,
                                FontStyle = parent.SfHeatMapXAxis.HeatMapTextStyle.FontStyle,
                                FontWeight = parent.SfHeatMapXAxis.HeatMapTextStyle.FontWeight,
                                Text = axisLabel,
                                DominantBaseline = "auto"
                            };
                        }
                    }
                    else
                    {
                        double actPosX;
                        // Y labels sit left of the plot unless the Y axis is opposed, in which
                        // case they sit to the right of it.
                        if (!parent.SfHeatMapYAxis.OpposedPosition)
                        {
                            double xValue = parent.InitialClipRect.X;
                            // Rotated Y labels move a further half of the widest Y label outward.
                            // multiValue is an int, so the width is halved by integer division:
                            // for example, 45 gives 22.
                            int multiValue = (currentLabelRotation == 0 || currentLabelRotation == 180 || currentLabelRotation == 360) ? 0 : parent.YAxisMaxWidth / 2;
                            // When Y multi-level labels exist, only half a padding separates the
                            // labels from the plot, leaving room for the extra rows.
                            actPosX = xValue - multiValue - (parent.SfHeatMapYAxis.SfMultiLevelLabels.Count > 0 ? parent.Padding / 2 : parent.Padding);
                        }
                        else
                        {
                            // On the opposed side the labels start one padding past the plot's
                            // right edge.
                            double xValue = parent.InitialClipRect.Width + parent.Padding + parent.InitialClipRect.X;
                            int multiValue = (currentLabelRotation == 0 || currentLabelRotation == 180 || currentLabelRotation == 360) ? 0 : parent.YAxisMaxWidth / 2;
                            actPosX = xValue + multiValue;
                        }

                        posX = actPosX;
                        // Row centre; for example, clip Y 30, row height 40 and cellIndex 2 give
                        // 130. An opposed X axis sits on top, so its label height and multi-level
                        // height push every row down.
                        posY = parent.SfHeatMapXAxis.OpposedPosition ? heatmapHeight / 2 + parent.InitialClipRect.Y + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight) + (heatmapHeight * cellIndex) + parent.XAxisMaxHeight : heatmapHeight / 2 + parent.InitialClipRect.Y + (heatmapHeight * cellIndex);
                        // Unrotated Far labels sit at the row bottom minus half the label height;
                        // unrotated Near labels sit one padding below the row top. With opposed X
                        // they also shift by the X label and multi-level heights.
                        posY = parent.SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Far && currentLabelRotation == 0 ? parent.InitialClipRect.Y + ((cellIndex + 1) * heatmapHeight) + (bounds.Height / 2) + (parent.SfHeatMapXAxis.OpposedPosition ? parent.XAxisMaxHeight + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight) - bounds.Height : -bounds.Height) : (parent.SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Near && currentLabelRotation == 0 ? parent.InitialClipRect.Y + (cellIndex * heatmapHeight) + parent.Padding + (parent.SfHeatMapXAxis.OpposedPosition ? parent.XAxisMaxHeight + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight) : 0) : posY);
                        // Horizontal labels anchor at the edge facing the plot, reversed at 180
                        // degrees; any other rotation anchors at the middle.
                        anchor = (currentLabelRotation == 0 || currentLabelRotation == 360) ?
                            (parent.SfHeatMapYAxis.OpposedPosition ? "start" : "end") :
                            (currentLabelRotation == 180 ?
                                (parent.SfHeatMapYAxis.OpposedPosition ? "end" : "start") :
                                "middle");
                        // Lifts multi-line blocks so they stay within the row. Centred, or Near
                        // while rotated, lifts a quarter of the block: 3 lines of 14px give 10.5.
                        // Far lifts the extra lines, halved when rotated. Single lines are not
                        // moved.
                        var labelOffset = (parent.SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Center || (parent.SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Near && currentLabelRotation != 0)) ? (labelCollection.Count > 1 ? (bounds.Height / 2) * labelCollection.Count / 2 : 0) :
     (parent.SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Far && labelCollection.Count > 1) ? (currentLabelRotation != 0) ? (bounds.Height * (labelCollection.Count - 1) / 2) : (bounds.Height * (labelCollection.Count - 1)) : 0;
                        posY -= labelOffset;
                        // Same entry test as the X branch; it only builds options, and output
                        // happens below.
                        if (((isWrap || isLineBreakLabel) && !parent.SfHeatMapYAxis.EnableTrim) || parent.SfHeatMapYAxis.HeatMapTextStyle.TextAlignment == Alignment.Center)
                        {
                            // Rotation pivots on the label's own position, as for X.
                            var transform = currentLabelRotation != 0 ? "rotate(" + string.Format(parent.Culture, "{0}", currentLabelRotation) + "," + string.Format(parent.Culture, "{0}", posX) + "," + string.Format(parent.Culture, "{0}", posY) + ")" : string.Empty;

                            textOptions = new TextOptions()
                            {
                                Id = parent.ID + "_YAxis_Label" + count.ToString(),
                                TextAnchor = anchor,
                                X = posX.ToString(CultureInfo.InvariantCulture),
                                Y = posY.ToString(CultureInfo.InvariantCulture),
                                TextCollection = labelCollection,
                                LabelRotation = currentLabelRotation.ToString(CultureInfo.InvariantCulture),
                                Transform = transform,
                                Fill = parent.SfHeatMapYAxis.HeatMapTextStyle.Color,
                                FontFamily = parent.SfHeatMapYAxis.HeatMapTextStyle.FontFamily,
                                FontSize = parent.SfHeatMapYAxis.HeatMapTextStyle.Size,
                                FontStyle = parent.SfHeatMapYAxis.HeatMapTextStyle.FontStyle,
                                FontWeight = parent.SfHeatMapYAxis.HeatMapTextStyle.FontWeight,
                                Text = axisLabel,
                                DominantBaseline = "auto"
                            };
                        }
                    }
                    // Only cells whose index is a multiple of the stride get a label. With stride
                    // 2, cells 0, 2 and 4 are drawn and cell 3 is skipped.
                    if (cellIndex % position == 0)
                    {
                        // Wrapped or line-broken labels without EnableTrim go through the
                        // multi-line path. Trimmed or plain labels always get one text element.
                        if ((!isXAxis && ((isWrap || isLineBreakLabel) && !parent.SfHeatMapYAxis.EnableTrim)) || (isXAxis && ((isWrap || isLineBreakLabel) && !parent.SfHeatMapXAxis.EnableTrim)))
                        {
                            // A split that produced a single line does not need tspans, so it
                            // falls through to a plain text element.
                            if (labelCollection.Count > 1)
                            {
                                RenderAxisLabels(builder, textOptions);
                            }
                            else
                            {
                                // Each style attribute falls back to the theme value when the axis
                                // style leaves it empty, except font style and family, which are
                                // copied as they are.
                                builder.OpenElement(renderCount++, "text");
                                var attributes = new Dictionary<string, object>()
                                {
                                    { "id", parent.ID + idName + count.ToString()},
                                    { "font-weight", isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTextStyle.FontWeight) ? parent.SfHeatMapXAxis.HeatMapTextStyle.FontWeight : parent.HeatmapThemeStyle.FontWeight : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTextStyle.FontWeight) ? parent.SfHeatMapYAxis.HeatMapTextStyle.FontWeight : parent.HeatmapThemeStyle.FontWeight },
                                    { "font-style", isXAxis ? parent.SfHeatMapXAxis.HeatMapTextStyle.FontStyle : parent.SfHeatMapYAxis.HeatMapTextStyle.FontStyle },
                                    { "font-size", isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTextStyle.Size) ? parent.SfHeatMapXAxis.HeatMapTextStyle.Size : parent.HeatmapThemeStyle.FontSize : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTextStyle.Size) ? parent.SfHeatMapYAxis.HeatMapTextStyle.Size : parent.HeatmapThemeStyle.FontSize},
                                    { "text-anchor", anchor },
                                    { "dominant-baseline", isXAxis ? "auto" : "middle"},
                                    { "font-family", isXAxis ? parent.SfHeatMapXAxis.HeatMapTextStyle.FontFamily : parent.SfHeatMapYAxis.HeatMapTextStyle.FontFamily },
                                    { "x", string.Format(parent.Culture, "{0}", isXAxis ? labelX : posX) },
                                    { "y", string.Format(parent.Culture, "{0}", isXAxis ? posX : posY)},
                                    { "transform" , "rotate(" + currentLabelRotation.ToString() + ", " + string.Format(parent.Culture, "{0}", isXAxis ? labelX : posX) + "," + string.Format(parent.Culture, "{0}", isXAxis ? posX : posY) + ")" },
                                    { "fill" , isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTextStyle.Color) ? parent.SfHeatMapXAxis.HeatMapTextStyle.Color : parent.HeatmapThemeStyle.AxisLabel : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTextStyle.Color) ? parent.SfHeatMapYAxis.HeatMapTextStyle.Color : parent.HeatmapThemeStyle.AxisLabel },
                                };
                                // The transform is always written, even at 0 degrees, pivoting on
                                // the label position; x and y swap roles between the axes as noted
                                // at posX.
                                builder.AddMultipleAttributes(renderCount++, attributes);
                                builder.AddContent(renderCount++, axisLabel);
                                builder.CloseElement();
                            }
                        }
                        else
                        {
                            // Same element as above for trimmed or plain labels: X uses an auto
                            // baseline, and Y uses middle so the text centres on its row.
                            builder.OpenElement(renderCount++, "text");
                            var attributes = new Dictionary<string, object>()
                            {
                                    { "id", parent.ID + idName + count.ToString()},
                                    { "font-weight", isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTextStyle.FontWeight) ? parent.SfHeatMapXAxis.HeatMapTextStyle.FontWeight : parent.HeatmapThemeStyle.FontWeight : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTextStyle.FontWeight) ? parent.SfHeatMapYAxis.HeatMapTextStyle.FontWeight : parent.HeatmapThemeStyle.FontWeight },
                                    { "font-style", isXAxis ? parent.SfHeatMapXAxis.HeatMapTextStyle.FontStyle : parent.SfHeatMapYAxis.HeatMapTextStyle.FontStyle },
                                    { "font-size", isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTextStyle.Size) ? parent.SfHeatMapXAxis.HeatMapTextStyle.Size : parent.HeatmapThemeStyle.FontSize : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTextStyle.Size) ? parent.SfHeatMapYAxis.HeatMapTextStyle.Size : parent.HeatmapThemeStyle.FontSize },
                                    { "text-anchor", anchor },
                                    { "dominant-baseline", isXAxis ? "auto" : "middle"},
                                    { "font-family", isXAxis ? parent.SfHeatMapXAxis.HeatMapTextStyle.FontFamily : parent.SfHeatMapYAxis.HeatMapTextStyle.FontFamily },
                                    { "x", string.Format(parent.Culture, "{0}", isXAxis ? labelX : posX) },
                                    { "y", string.Format(parent.Culture, "{0}", isXAxis ? posX : posY)},
                                    { "transform", "rotate(" + currentLabelRotation.ToString() + ", " + string.Format(parent.Culture, "{0}", isXAxis ? labelX : posX) + "," +  string.Format(parent.Culture, "{0}", isXAxis ? posX : posY) + ")" },
                                    { "fill" , isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTextStyle.Color) ? parent.SfHeatMapXAxis.HeatMapTextStyle.Color : parent.HeatmapThemeStyle.AxisLabel : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTextStyle.Color) ? parent.SfHeatMapYAxis.HeatMapTextStyle.Color : parent.HeatmapThemeStyle.AxisLabel },
                            };
                            // Attributes use the heat map culture for coordinates, like the other
                            // text elements here.
                            builder.AddMultipleAttributes(renderCount++, attributes);
                            builder.AddContent(renderCount++, axisLabel);
                            builder.CloseElement();
                        }
                    }
                    // The cell index moves by the current interval entry before count moves to the
                    // next one, so the entry at count describes the gap after the label just
                    // drawn.
                    cellIndex += timeIntervalData[count];
                    count++;
                    // With no Minimum or Maximum and an Interval other than 1, the loop also stops
                    // once cellIndex reaches the length of the interval list. Otherwise it runs
                    // until the list is exhausted.
                    check = isXAxis ? ((parent.SfHeatMapXAxis.Minimum == null && parent.SfHeatMapXAxis.Maximum == null) && parent.SfHeatMapXAxis.Interval != 1) ? cellIndex < timeIntervalData.Count : true : ((parent.SfHeatMapYAxis.Minimum == null && parent.SfHeatMapYAxis.Maximum == null) && parent.SfHeatMapYAxis.Interval != 1) ? (cellIndex < timeIntervalData.Count) : true;
                }
            };
        }

        /// <summary>
        /// Rebuilds both axis label lists from the data source and axis settings, and records cell
        /// lengths and date-time intervals on the heat map for the layout and render methods.
        /// </summary>
        internal void GetAxisLabels(TValue dataSource)
        {
            // Both lists are replaced with new instances rather than cleared, so references taken
            // earlier keep their old contents.
            parent.XAxisLabel = new List<string>();
            parent.YAxisLabel = new List<string>();
            IEnumerable enumerableData = (IEnumerable)SfBaseUtils.ChangeType(dataSource, typeof(IEnumerable));
            HeatMapDataSourceSettings dataSourceSettings = parent.SfDataSourceSettings;
            // JSON data keeps this 0 by 0 matrix, so generated numeric labels for JSON sources are
            // based on a length of 0.
            double?[,] convertedData = new double?[0, 0];

            if (!parent.SfDataSourceSettings.IsJsonData)
            {
                // Non-JSON data is converted to a numeric matrix whose two dimensions give the X
                // and Y label counts below.
                convertedData = parent.HeatMapDataSourceModule.GetDoubleTypeData(dataSource, out double? xMin, out double? yMin);

                // Pivot : Checking and Inserting empty Row and Column if x or y Co-Ordinate not found.
                if (dataSourceSettings.AdaptorType == AdaptorType.Cell && convertedData.GetLength(0) > 0)
                {
                    // Cell-adaptor rows hold (x, y, value). The last row's coordinates plus one
                    // give the grid size: a last row at (4, 2) makes a 5 by 3 matrix. A null
                    // coordinate makes the sum null, which Convert turns into 0.
                    int column = Convert.ToInt32(convertedData[convertedData.GetLength(0) - 1, 0] + 1, CultureInfo.CurrentCulture);
                    int row = Convert.ToInt32(convertedData[convertedData.GetLength(0) - 1, 1] + 1, CultureInfo.CurrentCulture);
                    // Only the dimensions of this matrix are read afterwards, so its cells are
                    // left null.
                    convertedData = new double?[column, row];
                }
            }

            // For JSON cell data with both mappings and no explicit labels on either axis, the
            // labels come from the distinct mapped values.
            if (dataSourceSettings.IsJsonData && !string.IsNullOrEmpty(dataSourceSettings.XDataMapping) && !string.IsNullOrEmpty(dataSourceSettings.YDataMapping) && dataSourceSettings.AdaptorType == AdaptorType.Cell && parent.SfHeatMapYAxis.Labels == null && parent.SfHeatMapXAxis.Labels == null)
            {
                // Rows are materialised once so they can be walked by index; null rows are
                // skipped.
                var dataSourceList = enumerableData.Cast<object>().ToList();
                for (int i = 0; i < dataSourceList.Count; i++)
                {
                    var data = dataSourceList[i];
                    if (data != null)
                    {
                        // The mapped values are cast to string, so a non-string value makes the
                        // cast throw InvalidCastException.
                        var xData = (string)parent.GetValue(data, dataSourceSettings.XDataMapping);
                        var yData = (string)parent.GetValue(data, dataSourceSettings.YDataMapping);
                        // Keeps first-seen order and drops duplicates with a linear search per
                        // row.
                        if (!parent.XAxisLabel.Contains(xData))
                        {
                            parent.XAxisLabel.Add(xData);
                        }

                        if (!parent.YAxisLabel.Contains(yData))
                        {
                            parent.YAxisLabel.Add(yData);
                        }
                    }
                }
            }

            // Generated labels are used for numeric and date-time axes, or when no labels were
            // supplied. Category axes with labels take the else branch.
            if (parent.SfHeatMapXAxis.ValueType == ValueType.Numeric || parent.SfHeatMapXAxis.Labels == null || parent.SfHeatMapXAxis.Labels?.Length == 0 || parent.SfHeatMapXAxis.ValueType == ValueType.DateTime)
            {
                // Label count comes from the matrix width; the out values are only kept for
                // date-time axes.
                parent.XAxisLabel = HeatMapHelper.GetNumericLabels(convertedData.GetLength(0), parent.SfHeatMapXAxis, out List<string> calculatedDatetimeLabels, out List<int> datetimeIntervalData);

                if (parent.SfHeatMapXAxis.ValueType == ValueType.DateTime)
                {
                    parent.DateTimeXAxisLabelInterval = datetimeIntervalData;
                    // Without a range the full generated labels are kept. With Minimum or Maximum
                    // the range-limited list is used instead.
                    parent.DateTimeXAxisLabels = (parent.SfHeatMapXAxis.Minimum == null && parent.SfHeatMapXAxis.Maximum == null) ? parent.XAxisLabel : calculatedDatetimeLabels;
                }

                // When a range is set on a numeric axis, or on a category axis without labels, the
                // cell count comes from the range instead of the data width.
                if (((parent.SfHeatMapXAxis.ValueType == ValueType.Category && parent.SfHeatMapXAxis.Labels == null) || parent.SfHeatMapXAxis.Labels?.Length == 0 || parent.SfHeatMapXAxis.ValueType == ValueType.Numeric) && (parent.SfHeatMapXAxis.Minimum != null || parent.SfHeatMapXAxis.Maximum != null))
                {
                    parent.XAxisCellLength = CalculateCellLength(parent.SfHeatMapXAxis, convertedData.GetLength(0));
                }
            }
            else
            {
                if (parent.SfHeatMapXAxis.ValueType == ValueType.Category)
                {
                    // Supplied category labels are regenerated when a range is set or when the
                    // data has more columns than the labels gathered so far. JSON data sizes them
                    // by the supplied label count, matrix data by the column count.
                    if (parent.SfHeatMapXAxis.Minimum != null || parent.SfHeatMapXAxis.Maximum != null || convertedData.GetLength(0) > parent.XAxisLabel.Count)
                    {
                        var length = parent.SfDataSourceSettings.IsJsonData ? parent.SfHeatMapXAxis.Labels.Length : convertedData.GetLength(0);
                        parent.XAxisLabel = SfHeatMap<TValue>.GetCategoryLabels(length, parent.SfHeatMapXAxis, false, null, true);
                        // The cell count follows the regenerated list, so layout and labels stay
                        // the same length.
                        parent.XAxisCellLength = parent.XAxisLabel.Count;
                    }
                    else
                    {
                        // Otherwise the supplied labels are copied into a new list unchanged.
                        parent.XAxisLabel = parent.SfHeatMapXAxis.Labels.ToList();
                    }
                }
            }

            // The same rules as for X, using the matrix height and the Y axis settings.
            if (parent.SfHeatMapYAxis.ValueType == ValueType.Numeric || parent.SfHeatMapYAxis.Labels == null || parent.SfHeatMapYAxis.Labels?.Length == 0 || parent.SfHeatMapYAxis.ValueType == ValueType.DateTime)
            {
                parent.YAxisLabel = HeatMapHelper.GetNumericLabels(convertedData.GetLength(1), parent.SfHeatMapYAxis, out List<string> calculatedDatetimeLabels, out List<int> datetimeIntervalData);
                if (parent.SfHeatMapYAxis.ValueType == ValueType.DateTime)
                {
                    parent.DateTimeYAxisLabelInterval = datetimeIntervalData;
                    parent.DateTimeYAxisLabels = (parent.SfHeatMapYAxis.Minimum == null && parent.SfHeatMapYAxis.Maximum == null) ? parent.YAxisLabel : calculatedDatetimeLabels;
                }

                if (((parent.SfHeatMapYAxis.ValueType == ValueType.Category && parent.SfHeatMapYAxis.Labels == null) || parent.SfHeatMapYAxis.Labels?.Length == 0 || parent.SfHeatMapYAxis.ValueType == ValueType.Numeric) && (parent.SfHeatMapYAxis.Minimum != null || parent.SfHeatMapYAxis.Maximum != null))
                {
                    parent.YAxisCellLength = CalculateCellLength(parent.SfHeatMapYAxis, convertedData.GetLength(1));
                }
            }
            else
            {
                if (parent.SfHeatMapYAxis.ValueType == ValueType.Category)
                {
                    if (parent.SfHeatMapYAxis.Minimum != null || parent.SfHeatMapYAxis.Maximum != null || convertedData.GetLength(1) > parent.YAxisLabel.Count)
                    {
                        var length = parent.SfDataSourceSettings.IsJsonData ? parent.SfHeatMapYAxis.Labels.Length : convertedData.GetLength(1);
                        // The false flag marks these as Y labels, where the X call passes true.
                        parent.YAxisLabel = SfHeatMap<TValue>.GetCategoryLabels(length, parent.SfHeatMapYAxis, false, null, false);
                        parent.YAxisCellLength = parent.YAxisLabel.Count;
                    }
                    else
                    {
                        parent.YAxisLabel = parent.SfHeatMapYAxis.Labels.ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Calculate cell length
        /// </summary>
        /// <param name="axis">Specifies the axis to calculate cell length</param>
        /// <param name="labelLength">Specifies the label length</param>
        /// <returns>int</returns>
        private static int CalculateCellLength(HeatMapCommonAxis axis, int labelLength)
        {
            // Minimum and Maximum are parsed from their string form with the invariant culture. A
            // missing minimum means 0 and a missing maximum means the data length.
            double min = axis.Minimum != null ? double.Parse(axis.Minimum.ToString(), CultureInfo.InvariantCulture) : 0;
            double max = axis.Maximum != null ? double.Parse(axis.Maximum.ToString(), CultureInfo.InvariantCulture) : labelLength;

            // A reversed range is swapped only when both ends were given, so a lone minimum above
            // the data length is handled below instead.
            if (axis.Minimum != null && axis.Maximum != null && min > max)
            {
                double tempValue = min;
                min = max;
                max = tempValue;
            }

            // A numeric axis with only a minimum keeps the data length. Otherwise the count is max
            // minus min plus one, truncated: 2 to 7 gives 6, and 3.5 to 7 gives 4. A lone minimum
            // above the data length falls back to the data length.
            if (!(axis.ValueType == ValueType.Numeric && axis.Minimum != null && axis.Maximum == null))
            {
                return (axis.Maximum == null && min > max) ? labelLength : (int)(max - min) + 1;
            }
            else
            {
                return labelLength;
            }
        }

        /// <summary>
        /// Gets the height of the multi-level labels axis
        /// </summary>
        /// <param name="axis">Specifies the axis to get the multi-level label height</param>
        /// <param name="InitialClipRect">Specifies the initial clip rectangle</param>
        /// <param name="index">Specifies the label index</param>
        /// <param name="isXAxis">Specified whether the label height is for X Axis or Y Axis</param>
        /// <returns>int</returns>
        internal int GetMultiLevelLabelHeight(HeatMapCommonAxis axis, Rect InitialClipRect, int index, bool isXAxis)
        {
            // Returns the thickness one multi-level row needs. X rows use text height, wrapped
            // text multiplies it by its line count, and padding is 10. For the Y axis the measured
            // extent is a width, with padding 20.
            var bounds = new Rect();
            double actualMaximumTextSize, startingPoint, endX, startLabelX, endLabelX;
            double maxHeight = 0;
            int padding = isXAxis ? 10 : 20;
            // Every category in the row is measured and the largest extent plus padding is kept;
            // categories without text are ignored.
            for (int j = 0; j < axis.SfMultiLevelLabels[index].SfCategories.Count; j++)
            {
                var category = axis.SfMultiLevelLabels[index].SfCategories[j];
                startingPoint = category.Start;
                endLabelX = category.End;
                if (!string.IsNullOrEmpty(category.Text))
                {
                    // Y rows under Wrap overflow are measured by their widest single word, since
                    // wrapping can break at every space.
                    bounds = SfHeatMap<TValue>.MeasureTextSize(isXAxis ? category.Text : axis.SfMultiLevelLabels[index].Overflow == TextOverflow.Wrap ? GetMultiLevelCategoryLabel(category.Text, axis.SfMultiLevelLabels[index].HeatMapTextStyle.Size) : category.Text, axis.SfMultiLevelLabels[index].HeatMapTextStyle.Size);
                    // X uses the text height. Y uses the category's MaximumTextWidth when one is
                    // set, the text is at least that wide and overflow is not None. Otherwise Y
                    // uses the measured text width.
                    actualMaximumTextSize = !isXAxis ? (category.MaximumTextWidth > 0 || (axis.SfMultiLevelLabels[index].Overflow != TextOverflow.Wrap && axis.SfMultiLevelLabels[index].Overflow != TextOverflow.Trim)) ? (!(bounds.Width < category.MaximumTextWidth) && axis.SfMultiLevelLabels[index].Overflow != TextOverflow.None) ? category.MaximumTextWidth : bounds.Width : bounds.Width : bounds.Height;
                    startLabelX = CalculateLeftPosition(axis, InitialClipRect, startingPoint, category.Start, isXAxis);
                    // The end index is clamped to the last cell, so 12 cells with End 20 give 11.
                    endLabelX = isXAxis ? (parent.XAxisCellLength > endLabelX) ? endLabelX : parent.XAxisCellLength - 1 : (parent.YAxisCellLength > endLabelX) ? endLabelX : parent.YAxisCellLength - 1;
                    endX = CalculateWidth(axis, InitialClipRect, endLabelX, category.End, isXAxis);
                    // startLabelX is reused as the span width: MaximumTextWidth when positive,
                    // otherwise the pixel distance between the category's start and end.
                    startLabelX = (category.MaximumTextWidth > 0) ? category.MaximumTextWidth : Math.Abs(endX - startLabelX);
                    // X text wider than its span minus padding, under Wrap overflow, needs one
                    // text height per wrapped line; for example, 3 lines of 14px give 42.
                    endX = (bounds.Width > startLabelX - padding && axis.SfMultiLevelLabels[index].Overflow == TextOverflow.Wrap) && isXAxis ? actualMaximumTextSize * WrapText(category.Text, startLabelX, axis.SfMultiLevelLabels[index].HeatMapTextStyle.Size).Count : actualMaximumTextSize;
                    // The first measured row seeds the maximum. Later rows replace it only when
                    // their extent exceeds the stored value, which already includes padding.
                    maxHeight = maxHeight == 0 ? endX + padding : maxHeight < endX ? endX + padding : maxHeight;
                }
            }

            // Convert rounds to the nearest integer, with halves going to the even value.
            return Convert.ToInt32(maxHeight);
        }

        /// <summary>
        /// Gets the multi-level label text for wraping
        /// </summary>
        /// <param name="text">Specifies the text value to take the max length</param>
        /// <param name="textStyleSize">Specifies the text style size</param>
        /// <returns>string</returns>
        private static string GetMultiLevelCategoryLabel(string text, string textStyleSize)
        {
            // Splits on single spaces; consecutive spaces produce empty words, which measure
            // narrowest and never win.
            var split = text.Split(" ");
            List<string> list = new List<string>();
            for (int i = 0; i < split.Length; i++)
            {
                list.Add(split[i]);
            }

            // Returns the widest word, which is the narrowest width any wrapping can reach.
            return GetMaxText(list, textStyleSize);
        }

        internal static string GetMaxText(List<string> labelCollection, string textStyleSize)
        {
            // Keeps the widest string by measured width, so on a tie the earliest one is kept. An
            // empty list gives an empty string.
            var maxString = string.Empty;
            var maxWidth = 0d;
            for (int i = 0; i < labelCollection.Count; i++)
            {
                if (SfHeatMap<TValue>.MeasureTextSize(labelCollection[i], textStyleSize).Width > maxWidth)
                {
                    maxString = labelCollection[i];
                    maxWidth = SfHeatMap<TValue>.MeasureTextSize(labelCollection[i], textStyleSize).Width;
                }
            }

            return maxString;
        }

        internal static List<string> GetLineBreakLabels(double labelLength, string label, string textStyleSize)
        {
            var labelCollection = new List<string>();
            // Both break forms are normalised to <br> so a single split handles them; consecutive
            // breaks leave empty lines in place.
            if (label.Contains("<br>", StringComparison.InvariantCulture) || label.Contains("<br/>", StringComparison.InvariantCulture))
            {
                label = label.Replace("<br/>", "<br>", StringComparison.InvariantCulture);
                labelCollection = label.Split("<br>").ToList();
            }
            else
            {
                // Text without breaks becomes a one-line collection, so callers always get a list.
                labelCollection.Add(label);
            }

            for (int i = 0; i < labelCollection.Count; i++)
            {
                // Each line is trimmed to the same pixel width independently.
                labelCollection[i] = TrimText(labelLength, labelCollection[i], textStyleSize);
            }

            return labelCollection;
        }

        internal static List<string> WrapText(string text, double maxWidth, string textStyleSize)
        {
            // Greedy word wrap. A word joins the current line while the line and word, measured
            // without the joining space, stay narrower than maxWidth. Otherwise the line is
            // flushed and the word starts a new one.
            var words = text.Split(" ");
            string actualLine = string.Empty;
            string resultText = string.Empty;
            var lines = new List<string>();
            for (int i = 0; i < words.Length; i++)
            {
                resultText = words[i];
                // For example, with maxWidth 100 and three 40px words A, B and C: "AB" measures
                // 80, so the line becomes "A B"; "A BC" measures 120, so "A B" is flushed and C
                // starts the next line.
                if (SfHeatMap<TValue>.MeasureTextSize(actualLine + resultText, textStyleSize).Width < maxWidth)
                {
                    actualLine = actualLine + (string.IsNullOrEmpty(actualLine) ? string.Empty : " ") + resultText;
                }
                else if (!string.IsNullOrEmpty(actualLine))
                {
                    // Flushed lines are trimmed as well, because the width check above omits the
                    // space that joins the words.
                    lines.Add(TrimText(maxWidth, actualLine, textStyleSize));
                    actualLine = resultText;
                }
                else
                {
                    // A single word wider than maxWidth gets its own trimmed line, and the next
                    // word starts fresh.
                    lines.Add(TrimText(maxWidth, resultText, textStyleSize));
                    actualLine = string.Empty;
                }

                // The last pending line is flushed after the final word, so no text is lost.
                if (i == words.Length - 1 && !string.IsNullOrEmpty(actualLine))
                {
                    lines.Add(TrimText(maxWidth, actualLine, textStyleSize));
                }
            }

            return lines;
        }

        internal static string TrimText(double width, string text, string size)
        {
            // Text that already fits is returned unchanged. Otherwise characters are dropped from
            // the end and "..." is appended until the result fits, with the ellipsis counted in
            // the width.
            if (SfHeatMap<TValue>.MeasureTextSize(text, size).Width > width)
            {
                // Tries the longest prefix first, so the first fit is the least-trimmed result.
                for (int i = text.Length - 1; i >= 0; --i)
                {
                    string trimmedText = text.Substring(0, i) + "...";
                    // The prefix of length 0 gives "...", which is returned even if it does not
                    // fit, so the loop always ends with a result.
                    if (SfHeatMap<TValue>.MeasureTextSize(trimmedText, size).Width <= width || trimmedText.Length < 4)
                    {
                        return trimmedText;
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// Gets the multi-level position
        /// </summary>
        /// <param name="isXAxis">Check whether the axis is X axis or not</param>
        /// <param name="axis">Specifies the axis to get the multi-level label position</param>
        /// <param name="index">Specifies the label index</param>
        /// <returns>Rect</returns>
        internal Rect GetMultiLevelLabelPosition(bool isXAxis, HeatMapCommonAxis axis, int index)
        {
            // Computes where a multi-level row starts. Rows after the first are placed from the
            // previous row's stored position, so rows must be computed in index order with their
            // results stored in XMultiLevelPosition or YMultiLevelPosition.
            double padding = isXAxis ? 10 : 20;
            var position = new Rect();
            if (isXAxis)
            {
                // Row 0 below the plot starts under the X labels plus padding (10 here).
                var bottomSpace = parent.XAxisMaxHeight + padding;
                var previousRowHeight = index != 0 ? parent.XAxisMultiLevelLabelMaxHeight[index - 1] : parent.XAxisMultiLevelLabelMaxHeight[index];
                position.X = axis.IsInversed ? (parent.InitialClipRect.X + parent.InitialClipRect.Width) : parent.InitialClipRect.X;
                // Row 0 above the plot leaves room for all other rows and 1.5 paddings. Later rows
                // below the plot move down by the previous row's height, and rows above it move up
                // by their own height.
                position.Y = index == 0 ? parent.InitialClipRect.Y + (axis.OpposedPosition ? (SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight) - parent.XAxisMultiLevelLabelMaxHeight[0] - padding - (padding / 2)) : (bottomSpace + parent.InitialClipRect.Height)) : parent.XMultiLevelPosition[index - 1].Y + (axis.OpposedPosition ? (-parent.XAxisMultiLevelLabelMaxHeight[index]) : (previousRowHeight));
            }
            else
            {
                // The left-side space covers the Y labels, padding (20 here) and this row's border
                // width.
                var rightSpace = parent.YAxisMaxWidth + padding + axis.SfMultiLevelLabels[index].YAxisMultiLevelLabelBorder.Width;
                var maxLabelWidth = index != 0 ? parent.YAxisMultiLevelLabelMaxWidth[index - 1] : parent.YAxisMultiLevelLabelMaxWidth[index];
                // Row 0 on the left is pulled back toward the plot by the Y title height; row 0
                // when opposed moves the full space right. Later rows step outward by the previous
                // row's width.
                position.X = index == 0 ? parent.InitialClipRect.X - (axis.OpposedPosition ? (-rightSpace) : (rightSpace - SfHeatMap<TValue>.MeasureTextSize(parent.SfHeatMapYAxis.HeatMapTitle.Text, parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Size).Height)) : parent.YMultiLevelPosition[index - 1].X - (axis.OpposedPosition ? (-maxLabelWidth) : maxLabelWidth);
                // Rows start at the plot bottom, or at its top when the axis is inversed.
                position.Y = axis.IsInversed ? parent.InitialClipRect.Y : (parent.InitialClipRect.Y + parent.InitialClipRect.Height);
            }

            return position;
        }

        /// <summary>
        /// Calculates the left position
        /// </summary>
        /// <param name="axis">Specifies the axis to calculate left position</param>
        /// <param name="clipRect">Specifies the clip rectangle</param>
        /// <param name="start">Specifies the start value</param>
        /// <param name="label">Specifies the label</param>
        /// <param name="isXAxis">Specifies whether the left position is for X axis or Y axis</param>
        /// <returns>double</returns>
        private double CalculateLeftPosition(HeatMapCommonAxis axis, Rect clipRect, double start, double label, bool isXAxis)
        {
            // Returns the pixel offset of a category's start from the axis origin; CalculateWidth
            // does the same for the end.
            double leftPosition = 0;
            if (label.GetType().Name == "Double")
            {
                // Pixels per axis unit: the plot extent divided by cell count times Increment. For
                // example, 600px, 12 cells and Increment 1 give 50.
                var leftFirst = (isXAxis ? clipRect.Width : clipRect.Height) / ((isXAxis ? parent.XAxisCellLength : parent.YAxisCellLength) * axis.Increment);
                // Start 3 then gives 150, negated on an inversed axis. Y offsets are negated again
                // because Y rows are laid out upward from the plot bottom.
                leftPosition = ((axis.IsInversed ? -1 : 1) * start * leftFirst);
                leftPosition = (isXAxis) ? leftPosition : -leftPosition;
            }

            return leftPosition;
        }

        /// <summary>
        /// Calculates multi-level label width
        /// </summary>
        /// <param name="axis">Specifies the axis to calculate multi-level label width</param>
        /// <param name="clipRect">Specifies the clip rectangle</param>
        /// <param name="end">Specifies the end position</param>
        /// <param name="label">Specifies the label</param>
        /// <param name="isXAxis">Specifies whether the multi-level width is for X axis or Y axis</param>
        /// <returns>double</returns>
        private double CalculateWidth(HeatMapCommonAxis axis, Rect clipRect, double end, double label, bool isXAxis)
        {
            // Returns the pixel offset of a category's end edge, using the same scale as
            // CalculateLeftPosition.
            double width = 0;
            if (label.GetType().Name == "Double")
            {
                var endLabelX = (isXAxis ? clipRect.Width : clipRect.Height) / ((isXAxis ? parent.XAxisCellLength : parent.YAxisCellLength) * axis.Increment);
                // Uses end plus one so the span covers the whole end cell: End 5 at 50px per cell
                // gives 300.
                width = ((axis.IsInversed ? -1 : 1) * (end + 1) * endLabelX);
                width = isXAxis ? width : -width;
            }

            return width;
        }

        internal Rect MeasureAxis(Rect rect)
        {
            // Reserves the bottom padding and the X multi-level rows from the height.
            rect.Height -= parent.Padding + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight);
            // Only a Y axis on the left shifts the plot right. An opposed Y axis keeps X, but the
            // width below shrinks by the same amount either way.
            rect.X += !parent.SfHeatMapYAxis.OpposedPosition ? (parent.Padding + parent.YAxisMaxWidth + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.YAxisMultiLevelLabelMaxWidth)) : 0;
            rect.Width -= parent.YAxisMaxWidth + parent.Padding + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.YAxisMultiLevelLabelMaxWidth);
            // Returns the adjusted rectangle for the plot area.
            return rect;
        }

        /// <summary>
        /// Method to draw ax lis labels
        /// </summary>
        /// <param name="options">Specifies the text options</param>
        /// <returns>RenderFragment</returns>
        internal RenderFragment DrawAxisLabels(TextOptions options)
        {
            // Wraps RenderAxisLabels so a multi-line label can be placed in markup as a fragment.
            return (builder) =>
            {
                RenderAxisLabels(builder, options);
            };
        }

        /// <summary>
        /// Method to draw ax lis labels
        /// </summary>
        /// <param name="treebuilder">Specifies the tree builder</param>
        /// <param name="options">Specifies the text options</param>
        private static void RenderAxisLabels(RenderTreeBuilder treebuilder, TextOptions options)
        {
            // The first line is left to the component's Text value; every later line becomes a
            // tspan placed one line height lower than the one before.
            var axisLabelCount = options.TextCollection.Count;
            double textWidth = 0;
            int seq = 0;
            // The options object is changed in place: its location list and child content are
            // replaced on every call.
            options.TextLocationCollection = new List<TextLocation>();
            if (axisLabelCount > 0)
            {
                for (int i = 1; i < axisLabelCount; i++)
                {
                    var y = SfHeatMap<TValue>.MeasureTextSize(options.TextCollection[i], options.FontSize.ToString()).Height;
                    textWidth = Math.Max(textWidth, SfHeatMap<TValue>.MeasureTextSize(options.TextCollection[i], options.FontSize.ToString()).Width);
                    // Line i sits at Y plus i times its own height; with Y 100 and 14px lines the
                    // tspans land at 114 and 128.
                    options.TextLocationCollection.Add(new TextLocation(options.TextCollection[i], (Convert.ToDouble(options.Y, CultureInfo.InvariantCulture) + (i * y))));
                }
            }

            // The tspans reuse the label's x, so every line starts at the same horizontal anchor.
            options.ChildContent = RenderTSpan(seq, options.Id, options.X, options.TextLocationCollection);
            RenderText(seq, treebuilder, options);
        }

        private static RenderFragment RenderTSpan(int seq, string id, string locationX, List<TextLocation> textLocationCollection)
        {
            // seq is captured by value, so every invocation of the fragment numbers its elements
            // from the same starting point.
            return (builder) =>
            {
                for (int i = 0; i < textLocationCollection.Count; i++)
                {
                    // Each line is one tspan with the same id and x, and its own y.
                    builder.OpenElement(seq++, "tspan");
                    var attributes = new Dictionary<string, object>()
                    {
                        { "id", id },
                        { "x", locationX },
                        { "y", textLocationCollection[i].Y.ToString(CultureInfo.InvariantCulture) },
                    };

                    builder.AddMultipleAttributes(seq++, attributes);
                    builder.AddContent(seq++, textLocationCollection[i].Text);
                    builder.CloseElement();
                }
            };
        }

        /// <summary>
        /// Renders one SvgText component whose parameters come from GetOptions.
        /// </summary>
        private static void RenderText(int seq, RenderTreeBuilder renderTreeBuilder, TextOptions textOptions)
        {
            var TextElementList = new List<SvgText>();
            renderTreeBuilder.OpenComponent<SvgText>(seq++);
            renderTreeBuilder.AddMultipleAttributes(seq++, GetOptions(textOptions));
            // The captured component reference is stored in a list local to this call.
            renderTreeBuilder.AddComponentReferenceCapture(seq++, ins => { TextElementList.Add((SvgText)ins); });
            renderTreeBuilder.CloseComponent();
        }

        private static Dictionary<string, object> GetOptions(TextOptions textOptions)
        {
            // The keys are used as SvgText parameter names, so renaming either side requires
            // renaming the other.
            return new Dictionary<string, object>()
            {
                { "Id", textOptions.Id },
                { "Text", textOptions.Text },
                { "ChildContent", textOptions.ChildContent },
                { "X", textOptions.X },
                { "Y", textOptions.Y },
                { "Fill", textOptions.Fill },
                { "FontSize", textOptions.FontSize },
                { "FontStyle", textOptions.FontStyle },
                { "FontFamily", textOptions.FontFamily },
                { "FontWeight", textOptions.FontWeight },
                { "TextAnchor", textOptions.TextAnchor },
                { "Transform", textOptions.Transform },
                { "DominantBaseline", textOptions.DominantBaseline },
            };
        }

        /// <summary>
        /// Used to draw multilevel label axis
        /// </summary>
        /// <param name="isXAxis">Specifies bool value for axis</param>
        /// <returns>RenderFragment</returns>
        internal RenderFragment DrawMultiLevelLabelAxis(bool isXAxis)
        {
            // Wraps all multi-level categories of one axis in a single group element.
            return (builder) =>
            {
                int count = 0;
                string path = string.Empty;
                double startingPoint = parent.InitialClipRect.X;
                // These start values are overwritten inside DrawMultiLevelBorders before being
                // read, because the call passes them by position into its startX, startY, endX and
                // endY parameters.
                double endPoint = isXAxis ? parent.SfHeatMapXAxis.OpposedPosition ? parent.InitialClipRect.Y - parent.Padding : parent.InitialClipRect.Y + parent.InitialClipRect.Height + parent.XAxisMaxHeight + parent.Padding : parent.InitialClipRect.Y + parent.InitialClipRect.Height;
                double startX = 0;
                double startY = 0;
                builder.OpenElement(count++, "g");
                var attributes = new Dictionary<string, object>()
                {
                        { "id", parent.ID + (isXAxis ? "XAxisMultiLevelLabel" : "YAxisMultiLevelLabel") },
                };

                builder.AddMultipleAttributes(count++, attributes);
                // count is passed by reference, so sequence numbers continue through every border
                // and text element the callee emits.
                DrawMultiLevelBorders(isXAxis, builder, ref count, ref path, ref startingPoint, ref endPoint, ref startX, ref startY);
                builder.CloseElement();
            };
        }

        /// <summary>
        /// Checks the border or not and draw border if available
        /// </summary>
        /// <param name="isXAxis">Specifies the bool value for axis</param>
        /// <param name="treebuilder">Render tree builder for heat map</param>
        /// <param name="sequence">Specifies the rendered element sequence</param>
        /// <param name="path">Specifies the path value</param>
        /// <param name="startX">Specifies starting X value</param>
        /// <param name="startY">Specifies starting Y value</param>
        /// <param name="endX">Specifies ending X value</param>
        /// <param name="endY">Specifies ending Y value</param>
        private void DrawMultiLevelBorders(bool isXAxis, RenderTreeBuilder treebuilder, ref int sequence, ref string path, ref double startX, ref double startY, ref double endX, ref double endY)
        {
            // For each multi-level row and each category with text, computes the category's pixel
            // box, fits its text by the row's overflow mode, places the text by alignment, draws
            // the border path and emits one text element per line.
            var bounds = new Rect();
            List<string> labelCollection = new List<string>();
            double start, maximumTextWidth, startLabelX, endX1, endLabelX;
            int padding = isXAxis ? 10 : 20;
            string axisLabel = string.Empty;
            HeatMapCommonAxis axis = !isXAxis ? parent.SfHeatMapYAxis : parent.SfHeatMapXAxis;
            // Pixel size of one cell step. The division happens first, then the result is
            // multiplied by Increment: 600px over 12 cells gives 50.
            double interval = isXAxis ? parent.InitialClipRect.Width / parent.XAxisCellLength * axis.Increment : parent.InitialClipRect.Height / parent.YAxisCellLength * axis.Increment;
            // X offsets start at the plot's left edge, or its right edge when inversed. Y offsets
            // start at the plot bottom, or its top when inversed, lowered by the X label height
            // when the X axis is on top.
            var startingPoint = isXAxis ? parent.InitialClipRect.X + (axis.IsInversed ? (parent.InitialClipRect.Width) : 0) : parent.InitialClipRect.Y + (parent.SfHeatMapXAxis.OpposedPosition ? parent.XAxisMaxHeight : 0) + (axis.IsInversed ? 0 : (parent.InitialClipRect.Height));
            for (int i = 0; i < axis.SfMultiLevelLabels.Count; i++)
            {
                // The border type's enum name is matched as a string in DrawAxisBorderCase.
                var boundaryType = isXAxis ? axis.SfMultiLevelLabels[i].XAxisMultiLevelLabelBorder.Type.ToString() : axis.SfMultiLevelLabels[i].YAxisMultiLevelLabelBorder.Type.ToString();
                for (int j = 0; j < axis.SfMultiLevelLabels[i].SfCategories.Count; j++)
                {
                    var category = axis.SfMultiLevelLabels[i].SfCategories[j];
                    start = category.Start;
                    endLabelX = category.End;
                    if (!string.IsNullOrEmpty(category.Text))
                    {
                        // Categories starting past the last cell are skipped.
                        if (start <= (isXAxis ? parent.XAxisCellLength : parent.YAxisCellLength))
                        {
                            // Nothing is drawn until positions for multi-level rows have been
                            // stored on the heat map.
                            if (parent.XMultiLevelPosition.Count > 0 || parent.YMultiLevelPosition.Count > 0)
                            {
                                startLabelX = CalculateLeftPosition(axis, parent.InitialClipRect, start, category.Start, isXAxis);
                                endLabelX = isXAxis ? (parent.XAxisCellLength > endLabelX) ? endLabelX : parent.XAxisCellLength - 1 : (parent.YAxisCellLength > endLabelX) ? endLabelX : parent.YAxisCellLength - 1;
                                endX1 = CalculateWidth(axis, parent.InitialClipRect, endLabelX, category.End, isXAxis);
                                // The Y box starts at the row's stored x, moved across the plot
                                // when opposed. Further padding and legend-width terms depend on
                                // whether the legend is visible at the left, right, top or bottom
                                // and whether a Y title exists. X boxes start at the axis origin
                                // plus the category's start offset.
                                startX = !isXAxis ? parent.YMultiLevelPosition[i].X + (axis.OpposedPosition ? parent.InitialClipRect.Width : 0)
                                    + (parent.SfLegendSettings.Visible && parent.SfLegendSettings.Position == LegendPosition.Left ? parent.LegendWidth - (!string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTitle.Text) ? (axis.OpposedPosition ? 0 : parent.Padding / 2) : -parent.Padding / 2) : 0)
                                    + (parent.SfLegendSettings.Visible && parent.SfLegendSettings.Position == LegendPosition.Left && string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTitle.Text) ? (axis.OpposedPosition ? -parent.Padding / 2 : parent.Padding) : 0)
                                    + (!axis.OpposedPosition && parent.SfLegendSettings.Visible && parent.SfLegendSettings.Position == LegendPosition.Right ? (string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTitle.Text) ? padding - (parent.Padding / 2) : -parent.Padding / 2) : 0)
                                    - (parent.SfLegendSettings.Visible && parent.SfLegendSettings.Position != LegendPosition.Bottom && parent.SfLegendSettings.Position != LegendPosition.Top ? 0 : (axis.OpposedPosition ? parent.Padding / 2 : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTitle.Text) ? parent.Padding : -parent.Padding))
                                    : startingPoint + startLabelX;
                                // The X box top is the stored row y, raised by the legend height
                                // for a visible bottom legend, or lowered by padding when opposed.
                                // It is lowered by the legend height plus padding for a top legend
                                // with an opposed axis. Y boxes start at the category's start
                                // offset.
                                startY = isXAxis ? parent.XMultiLevelPosition[i].Y - (parent.SfLegendSettings.Visible && parent.SfLegendSettings.Position == LegendPosition.Bottom ? (!parent.SfHeatMapXAxis.OpposedPosition ? parent.LegendHeight : -padding) : 0) + (parent.SfLegendSettings.Visible && parent.SfLegendSettings.Position == LegendPosition.Top && parent.SfHeatMapXAxis.OpposedPosition ? parent.LegendHeight + padding : 0) : startingPoint + startLabelX + (parent.SfHeatMapXAxis.OpposedPosition ? SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight) : 0);
                                // X rows are one stored row height tall; Y boxes end at the
                                // category's end offset.
                                endY = isXAxis ? startY + parent.XAxisMultiLevelLabelMaxHeight[i] : startingPoint + endX1 + (parent.SfHeatMapXAxis.OpposedPosition ? SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight) : 0);
                                // X boxes end at the category's end offset. Y boxes extend outward
                                // from startX by this row's stored width.
                                endX = isXAxis ? startingPoint + endX1 : startX - (axis.OpposedPosition ? -parent.YAxisMultiLevelLabelMaxWidth[i] : parent.YAxisMultiLevelLabelMaxWidth[i]);
                                // Text width is the category's MaximumTextWidth when it is
                                // positive and fits within the box minus padding. Otherwise it is
                                // the box width minus padding, and Trim overflow that is not
                                // centred takes a further half padding.
                                maximumTextWidth = category.MaximumTextWidth <= 0 || category.MaximumTextWidth > (Math.Abs(endX - startX) - parent.Padding) ? (Math.Abs(endX - startX) - (parent.Padding + (axis.SfMultiLevelLabels[i].Alignment != Alignment.Center && axis.SfMultiLevelLabels[i].Overflow == TextOverflow.Trim ? (parent.Padding / 2) : 0))) : category.MaximumTextWidth;
                                bounds = SfHeatMap<TValue>.MeasureTextSize(category.Text, axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size);
                                labelCollection.Clear();
                                if (axis.SfMultiLevelLabels[i].Overflow == TextOverflow.Wrap)
                                {
                                    // Y rows drop wrapped lines while the stack is taller than the
                                    // box, then end the last kept line with "...". For example, 3
                                    // lines of 14px in a 30px box drop to 2 lines, which fit in
                                    // 28px.
                                    labelCollection = WrapText(category.Text, maximumTextWidth, axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size);
                                    if (!isXAxis)
                                    {
                                        var count = (double)labelCollection.Count;
                                        for (int k = 0; k < count; k++)
                                        {
                                            if (Math.Abs(startY - endY) < ((bounds.Height * labelCollection.Count) - 0) && labelCollection.Count > 0)
                                            {
                                                labelCollection.Remove(labelCollection[labelCollection.Count - 1]);
                                                if (labelCollection.Count > 0)
                                                {
                                                    labelCollection[labelCollection.Count - 1] = labelCollection[labelCollection.Count - 1] + "...";
                                                    // Retrims the last kept line after appending "..."
                                                    // so the mark stays within the text width.
                                                    labelCollection[labelCollection.Count - 1] = TrimText(maximumTextWidth, labelCollection[labelCollection.Count - 1], axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (axis.SfMultiLevelLabels[i].Overflow == TextOverflow.Trim)
                                {
                                    // Trim keeps a single shortened line.
                                    axisLabel = TrimText(maximumTextWidth, category.Text, axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size);
                                    labelCollection.Add(axisLabel);
                                }
                                else
                                {
                                    // Without an overflow rule the full text is used, even if it
                                    // extends past the box.
                                    axisLabel = category.Text;
                                    labelCollection.Add(axisLabel);
                                }

                                // The default position is the centre. For X that is startX plus
                                // half the covered cells: Start 2 to End 4 at 50px gives 75. For Y
                                // it is midway between startX and endX.
                                startLabelX = isXAxis ? startX + ((axis.IsInversed ? -interval : interval) * ((endLabelX + 1) - start) / 2) : endX + (axis.OpposedPosition ? -((endX - startX) / 2) : (startX - endX) / 2);
                                // X text sits in the middle of its row plus half the padding. Y
                                // text is centred on the box span, less half the text height.
                                endLabelX = isXAxis ? startY + (parent.XAxisMultiLevelLabelMaxHeight[i] / 2) + (padding / 2) : startY + ((padding / 2) + ((endY - startY) / 2) - (bounds.Height / 2));
                                if (axis.SfMultiLevelLabels[i].Alignment == Alignment.Near)
                                {
                                    // Near moves X text to the leading edge plus half the padding.
                                    // For Y it moves the text to the span end nearest the origin
                                    // and offsets it by half the stacked height.
                                    startLabelX = isXAxis ? (axis.IsInversed ? endX : startX) + (padding / 2) : startLabelX;
                                    endLabelX = isXAxis ? endLabelX : (axis.IsInversed ? startY : endY) + (padding / 2) + ((labelCollection.Count > 1) ? ((bounds.Height * labelCollection.Count) / 2) - (parent.Padding / 2) : (parent.Padding / 2));
                                }
                                else if (axis.SfMultiLevelLabels[i].Alignment == Alignment.Far)
                                {
                                    // Far mirrors Near: X text moves to the trailing edge, and Y
                                    // text to the opposite end of the span.
                                    startLabelX = isXAxis ? (axis.IsInversed ? startX : endX) - (padding / 2) : startLabelX;
                                    endLabelX = isXAxis ? endLabelX : (axis.IsInversed ? endY : startY) - ((labelCollection.Count > 1) ? ((bounds.Height * labelCollection.Count) / 2) : padding / 2);
                                }

                                // Brace gaps are sized from the widest line so every line fits
                                // inside the opening.
                                axisLabel = GetMaxText(labelCollection, axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size);
                                bounds = SfHeatMap<TValue>.MeasureTextSize(axisLabel, axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size);
                                // Passing endX and endY by reference lets the Brace case move them
                                // to the box midpoint for this element.
                                DrawAxisBorderCase(isXAxis, ref path, startX, startY, ref endX, ref endY, boundaryType, i, startLabelX, endLabelX, bounds, axis.SfMultiLevelLabels[i].Alignment, labelCollection.Count, true);
                                treebuilder.OpenElement(sequence++, "path");
                                // Each border path uses the level's own border colour and width.
                                var attributes = new Dictionary<string, object>()
                                {
                                    { "id", parent.ID },
                                    { "fill", "transparent" },
                                    { "stroke-width", isXAxis ? axis.SfMultiLevelLabels[i].XAxisMultiLevelLabelBorder.Width : axis.SfMultiLevelLabels[i].YAxisMultiLevelLabelBorder.Width },
                                    { "stroke", isXAxis ? axis.SfMultiLevelLabels[i].XAxisMultiLevelLabelBorder.Color : axis.SfMultiLevelLabels[i].YAxisMultiLevelLabelBorder.Color },
                                    { "opacity", 1 },
                                    { "stroke-dasharray", "none" },
                                    { "d", path },
                                };

                                treebuilder.AddMultipleAttributes(sequence++, attributes);
                                treebuilder.CloseElement();
                                if (labelCollection.Count > 1)
                                {
                                    // Raises the first line so the stack centres on the computed
                                    // y: 3 lines of 14px start 14px higher.
                                    endLabelX -= (((double)labelCollection.Count / 2) * bounds.Height) - (bounds.Height / 2);
                                }

                                for (var index = 0; index < labelCollection.Count; index++)
                                {
                                    if (index != 0)
                                    {
                                        // Each line after the first moves down one line height.
                                        endLabelX += bounds.Height;
                                    }

                                    treebuilder.OpenElement(sequence++, "text");
                                    // X text follows the level's alignment for its anchor; Y text
                                    // is always anchored at the middle. Each line gets its own
                                    // aria-label.
                                    var textAttributes = new Dictionary<string, object>()
                                    {
                                        { "id", parent.ID + (isXAxis ? "_XAxis_MultiLevel" : "_YAxis_MultiLevel") },
                                        { "font-weight", isXAxis ? !string.IsNullOrEmpty(axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontWeight) ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontWeight : parent.HeatmapThemeStyle.FontWeight : !string.IsNullOrEmpty(axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontWeight) ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontWeight : parent.HeatmapThemeStyle.FontWeight },
                                        { "font-style", isXAxis ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontStyle : axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontStyle },
                                        { "font-size", isXAxis ? !string.IsNullOrEmpty(axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size) ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size : parent.HeatmapThemeStyle.FontSize : !string.IsNullOrEmpty(axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size) ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.Size : parent.HeatmapThemeStyle.FontSize},
                                        { "text-anchor", isXAxis ? axis.SfMultiLevelLabels[i].Alignment == Alignment.Near ? "start" : axis.SfMultiLevelLabels[i].Alignment == Alignment.Far ? "end" : "middle" : "middle" },
                                        { "dominant-baseline", isXAxis || parent.SfHeatMapYAxis.OpposedPosition ? "auto" : "middle"},
                                        { "font-family", isXAxis ? !string.IsNullOrEmpty(axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontFamily) ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontFamily : parent.HeatmapThemeStyle.FontFamily : !string.IsNullOrEmpty(axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontFamily) ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.FontFamily : parent.HeatmapThemeStyle.FontFamily },
                                        { "x", string.Format(parent.Culture, "{0}", startLabelX) },
                                        { "y", string.Format(parent.Culture, "{0}", endLabelX) },
                                        { "aria-label", labelCollection[index] },
                                        { "role", "region" },
                                        { "fill", isXAxis ? !string.IsNullOrEmpty(axis.SfMultiLevelLabels[i].HeatMapTextStyle.Color) ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.Color : parent.HeatmapThemeStyle.AxisLabel : !string.IsNullOrEmpty(axis.SfMultiLevelLabels[i].HeatMapTextStyle.Color) ? axis.SfMultiLevelLabels[i].HeatMapTextStyle.Color : parent.HeatmapThemeStyle.AxisLabel },
                                    };
                                    treebuilder.AddMultipleAttributes(sequence++, textAttributes);
                                    treebuilder.AddContent(sequence++, labelCollection[index]);
                                    treebuilder.CloseElement();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws X axis line
        /// </summary>
        /// <param name="isXAxis">Specifies the bool value for axis</param>
        /// <returns>RenderFragment</returns>
        internal RenderFragment DrawAxisBorder(bool isXAxis)
        {
            // Draws a border box around each axis label inside one group element.
            return (builder) =>
            {
                int count = 0;
                // Each label's border spans the plot extent divided by the number of labels.
                double interval = isXAxis ? (parent.InitialClipRect.Width / parent.XAxisLabel.Count) : (parent.InitialClipRect.Height / parent.YAxisLabel.Count);
                string path = string.Empty;
                double startingPoint = parent.InitialClipRect.X;
                // For the X axis this value reaches the callee as startY and is kept for every
                // label, so it sets the top edge of each X border: the plot bottom, or one padding
                // above the plot top when the X axis is opposed.
                double endPoint = isXAxis ? (parent.SfHeatMapXAxis.OpposedPosition ? (parent.InitialClipRect.Y - parent.Padding) : (parent.InitialClipRect.Y + parent.InitialClipRect.Height)) : 0;
                double startX = 0;
                double startY = 0;
                List<string> labels = new List<string>();
                string rectType = isXAxis ? parent.SfHeatMapXAxis.SfHeatMapBorder.Type.ToString() : parent.SfHeatMapYAxis.SfHeatMapBorder.Type.ToString();
                labels = isXAxis ? parent.XAxisLabel : parent.YAxisLabel;
                builder.OpenElement(count++, "g");
                var attributes = new Dictionary<string, object>()
                {
                        { "id", parent.ID + (isXAxis ? "XAxisLabelBorder" : "YAxisLabelBorder") },
                };

                builder.AddMultipleAttributes(count++, attributes);
                // The ref arguments map by position onto path, startX, startY, endX and endY in
                // the callee.
                DrawAxisBorderIteration(isXAxis, builder, ref count, interval, ref path, ref startingPoint, ref endPoint, ref startX, ref startY, labels, rectType);
                builder.CloseElement();
            };
        }

        /// <summary>
        /// Checks the border or not and draw border if available
        /// </summary>
        /// <param name="isXAxis">Specifies the bool value for axis</param>
        /// <param name="treebuilder">Render tree builder for heat map</param>
        /// <param name="sequence">Specifies the rendered element sequence</param>
        /// <param name="interval">Specifies the interval value for the border</param>
        /// <param name="path">Specifies the path value</param>
        /// <param name="startX">Specifies starting X value</param>
        /// <param name="startY">Specifies starting Y value</param>
        /// <param name="endX">Specifies ending X value</param>
        /// <param name="endY">Specifies ending Y value</param>
        /// <param name="axisLabels">Axis labels</param>
        /// <param name="rectType">Rectangular type</param>
        private void DrawAxisBorderIteration(bool isXAxis, RenderTreeBuilder treebuilder, ref int sequence, double interval, ref string path, ref double startX, ref double startY, ref double endX, ref double endY, List<string> axisLabels, string rectType)
        {
            // One border per label, with geometry recomputed for each index.
            for (int i = 0; i < axisLabels.Count; i++)
            {
                // X boxes step across the plot one interval per label, shifted left by the Y label
                // width plus padding when the Y axis is opposed. Y boxes start at the plot edge on
                // the Y axis side.
                startX = isXAxis ? (parent.SfHeatMapYAxis.OpposedPosition ? (parent.InitialClipRect.X - (parent.YAxisMaxWidth + parent.Padding)) + (i * interval) : parent.InitialClipRect.X + (i * interval)) : (parent.SfHeatMapYAxis.OpposedPosition ? parent.InitialClipRect.X + parent.InitialClipRect.Width : parent.InitialClipRect.X);
                // X boxes share the incoming top edge; Y boxes step down one row at a time,
                // lowered by the X label height when the X axis is on top.
                startY = isXAxis ? startY : parent.InitialClipRect.Y + (i * interval) + (parent.SfHeatMapXAxis.OpposedPosition ? parent.XAxisMaxHeight : 0);
                // X boxes are as tall as the X labels plus padding; Y boxes are one row tall.
                endY = isXAxis ? startY + parent.XAxisMaxHeight + parent.Padding : startY + interval;
                // X boxes are one interval wide. Y boxes extend leftward from startX by the Y
                // label width plus padding.
                endX = isXAxis ? (startX + interval) : startX - (parent.YAxisMaxWidth + parent.Padding);
                // Label x is used only by the Brace gap. With an opposed Y axis it is measured
                // from 0, otherwise it is the cell's left edge.
                double labelX = parent.SfHeatMapYAxis.OpposedPosition ? (interval / 2) + (interval * i) : parent.InitialClipRect.X + (i * interval) + ((interval / 2) - (interval / 2));
                // Label y is the row centre, lowered when the X axis is on top, and is used only
                // by the Brace gap.
                double labelY = parent.SfHeatMapXAxis.OpposedPosition ? parent.XAxisMaxHeight + (interval / 2 + parent.InitialClipRect.Y) + (i * interval) : (interval / 2) + parent.InitialClipRect.Y + (i * interval);
                // Single labels pass Center alignment and an empty size, because the Brace case
                // measures these labels from the label lists itself.
                DrawAxisBorderCase(isXAxis, ref path, startX, startY, ref endX, ref endY, rectType, i, labelX, labelY, new Rect(), Alignment.Center, axisLabels.Count, false);
                treebuilder.OpenElement(sequence++, "path");
                var attributes = new Dictionary<string, object>()
                {
                    { "id", isXAxis ? parent.ID + "_XAxis_Label_Border" + i.ToString() : parent.ID + "_YAxis_Label_Border" + i.ToString() },
                    { "fill", "transparent" },
                    { "stroke-width", "normal" },
                    { "stroke", isXAxis ? parent.SfHeatMapXAxis.SfHeatMapBorder.Color : parent.SfHeatMapYAxis.SfHeatMapBorder.Color },
                    { "opacity", 1 },
                    { "stroke-dasharray", "none" },
                    { "d", path },
                };

                treebuilder.AddMultipleAttributes(sequence++, attributes);
                treebuilder.CloseElement();
            }
        }

        /// <summary>
        /// Builds an SVG path string for one border box from its start and end corners, choosing
        /// the shape by border type name. Any unmatched name leaves path as it was.
        /// </summary>
        private void DrawAxisBorderCase(bool isXAxis, ref string path, double startX, double startY, ref double endX, ref double endY, string rectType, int i, double labelX, double labelY, Rect labelSize, Alignment alignment, int labelsCount, bool isMultiLevelLabel)
        {
            // Coordinates are formatted with the heat map culture.
            var startpoint = startX.ToString(parent.Culture);
            var startpoint1 = startY.ToString(parent.Culture);
            var endpoint = endX.ToString(parent.Culture);
            var endpoint1 = endY.ToString(parent.Culture);
            switch (rectType)
            {
                case "Rectangle":
                    // A closed four-sided box. The multi-level Y variant traces the same rectangle
                    // in a different corner order.
                    path = isXAxis ? "M " + startpoint + " " + startpoint1 + " L " + startpoint + " " + endpoint1 + " L " + endpoint + " " + endpoint1 + " L " + endpoint + " " + startpoint1 + " L " + startpoint + " " + startpoint1 :
                        isMultiLevelLabel ? "M " + startpoint + " " + startpoint1 + " L " + endpoint + " " + startpoint1 + " L " + endpoint + " " + endpoint1 + " L " + startpoint + " " + endpoint1 + " L " + startpoint + " " + startpoint1
                        : "M " + startpoint + " " + startpoint1 + " L " + startpoint + " " + endpoint1 + " L " + endpoint + " " + endpoint1 + " L " + endpoint + " " + startpoint1 + " L " + startpoint + " " + startpoint1;
                    break;
                case "WithoutTopBorder":
                    // Three sides. X omits the edge along startY, and Y omits the edge at startX.
                    path = isXAxis ? "M " + startpoint + " " + startpoint1 + " L " + startpoint + " " + endpoint1 + " L " + endpoint + " " + endpoint1 + " L " + endpoint + " " + startpoint1 + " " : "M " + startpoint + " " + startpoint1 + " L " + endpoint + " " + startpoint1 + " L " + endpoint + " " + endpoint1 + " L " + startpoint + " " + endpoint1 + " ";
                    break;
                case "WithoutBottomBorder":
                    // Three sides. X omits the edge along endY, and Y omits the edge at endX.
                    path = isXAxis ? "M " + startpoint + " " + endpoint1 + " L " + startpoint + " " + startpoint1 + " L " + endpoint + " " + startpoint1 + " L " + endpoint + " " + endpoint1 + " " : "M " + endpoint + " " + startpoint1 + " L " + startpoint + " " + startpoint1 + " L " + startpoint + " " + endpoint1 + " L " + endpoint + " " + endpoint1 + " ";
                    break;
                case "WithoutTopandBottomBorder":
                    // Two parallel lines only: vertical lines at startX and endX for X, horizontal
                    // lines at startY and endY for Y.
                    path = isXAxis ? "M " + startpoint + " " + startpoint1 + " L " + startpoint + " " + endpoint1 + " M " + endpoint + " " + startpoint1 + " L " + endpoint + " " + endpoint1 + " " : isMultiLevelLabel ? "M " + startpoint + " " + startpoint1 + " L " + endpoint + " " + startpoint1 + " M " + startpoint + " " + endpoint1 + " L " + endpoint + " " + endpoint1 + " " : "M " + startpoint + " " + startpoint1 + " L " + endpoint + " " + startpoint1 + " M " + endpoint + " " + endpoint1 + " L " + startpoint + " " + endpoint1 + " ";
                    break;
                case "Brace":
                    // Brace draws the box's near edge halfway out, then a line with a gap left for
                    // the label text; spacing is the gap on each side of the text.
                    int spacing = 3;
                    double lineEnd;
                    double lineStart = 0;
                    if (isXAxis)
                    {
                        if (isMultiLevelLabel)
                        {
                            // Multi-level X braces reach halfway into the row, and the gap follows
                            // the text's alignment and the axis inversion.
                            endY = startY + ((endY - startY) / 2);
                            // Without inversion, the line stops before the text's left edge: half
                            // the width for Center, the full width for Far and none for Near,
                            // minus the spacing.
                            lineEnd = !parent.SfHeatMapXAxis.IsInversed ? labelX - (((alignment == Alignment.Center) ? labelSize.Width / 2 : alignment == Alignment.Far ? labelSize.Width : 0) + spacing) : labelX + ((alignment == Alignment.Center) ? labelSize.Width / 2 + spacing : alignment == Alignment.Near ? labelSize.Width + spacing : 0);
                            // The line resumes after the text's right edge, using the same
                            // alignment rules mirrored.
                            lineStart = !parent.SfHeatMapXAxis.IsInversed ? labelX + ((alignment == Alignment.Center) ? labelSize.Width / 2 : alignment == Alignment.Near ? labelSize.Width : 0) + spacing : labelX - ((alignment == Alignment.Center) ? labelSize.Width / 2 + spacing : alignment == Alignment.Far ? labelSize.Width + spacing : 0);
                        }
                        else
                        {
                            // Single-label X braces reach halfway down, plus 5 when the axis is
                            // below the plot.
                            endY = startY + ((endY - startY) / 2) + (parent.SfHeatMapXAxis.OpposedPosition ? 0 : 5);
                            // The gap starts just before the label's x.
                            lineEnd = labelX - spacing;
                            // The gap for single labels is sized from the X label text.
                            lineStart = labelX + SfHeatMap<TValue>.MeasureTextSize(parent.XAxisLabel[i], parent.SfHeatMapXAxis.HeatMapTextStyle.Size).Width + spacing;
                        }

                        endpoint = endX.ToString(parent.Culture);
                        endpoint1 = endY.ToString(parent.Culture);
                        // Down the left side, across to the gap, across from the gap to the right
                        // edge, then up the right side.
                        path = "M " + startpoint + " " + startpoint1 + " L " + startpoint + " " + endpoint1 + " L " + lineEnd.ToString(parent.Culture) + " " + endpoint1 + " M " +
                            lineStart.ToString(parent.Culture) + " " + endpoint1 + " L " + endpoint + " " + endpoint1 + " L " + endpoint + " " + startpoint1 + " ";
                    }
                    else
                    {
                        if (isMultiLevelLabel)
                        {
                            // Multi-level Y braces reach halfway across the box.
                            endX = startX + ((endX - startX) / 2);
                            // The gap spans half the stacked text height around labelY, reversed
                            // when inverted; both ends are reduced by the spacing.
                            lineEnd = parent.SfHeatMapYAxis.IsInversed ? labelY - ((labelSize.Height * labelsCount) / 2) - spacing : labelY + ((labelSize.Height * labelsCount) / 2) - spacing;
                            lineStart = parent.SfHeatMapYAxis.IsInversed ? labelY + ((labelSize.Height * labelsCount) / 2) - spacing : labelY - ((labelSize.Height * labelsCount) / 2) - spacing;
                        }
                        else
                        {
                            // Single-label Y braces also reach halfway across the box.
                            endX = startX - ((startX - endX) / 2);
                            // The gap is one label height, centred on the row.
                            lineEnd = labelY - (SfHeatMap<TValue>.MeasureTextSize(parent.YAxisLabel[i], parent.SfHeatMapYAxis.HeatMapTextStyle.Size).Height / 2);
                            lineStart = labelY + (SfHeatMap<TValue>.MeasureTextSize(parent.YAxisLabel[i], parent.SfHeatMapYAxis.HeatMapTextStyle.Size).Height / 2);
                        }

                        endpoint = endX.ToString(parent.Culture);
                        endpoint1 = endY.ToString(parent.Culture);
                        // Across the top edge, down to the gap, from the gap down to the bottom,
                        // then back across the bottom edge.
                        path = "M " + startpoint + " " + startpoint1 +
                                " L " + endpoint + " " + startpoint1 +
                                " L " + endpoint + " " + lineEnd.ToString(parent.Culture) +
                                " M " + endpoint + " " + lineStart.ToString(parent.Culture) +
                                " L " + endpoint + " " + endpoint1 +
                                " L " + startpoint + " " + endpoint1;
                    }

                    break;
            }
        }

        /// <summary>
        /// Draw axis title
        /// </summary>
        /// <param name="isXAxis">Specifies the bool value for axis</param>
        /// <returns>RenderFragment</returns>
        internal RenderFragment RenderAxisTitle(bool isXAxis)
        {
            return (builder) =>
            {
                // The title size drives both the offset from the labels and the alignment shifts
                // below.
                var titleBounds = isXAxis ? SfHeatMap<TValue>.MeasureTextSize(parent.SfHeatMapXAxis.HeatMapTitle.Text, parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Size) : SfHeatMap<TValue>.MeasureTextSize(parent.SfHeatMapYAxis.HeatMapTitle.Text, parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Size);
                // The X title centres on the plot. The Y title sits beyond the Y labels, the
                // multi-level rows, the padding and half its own height, on whichever side the Y
                // axis uses.
                double startX = isXAxis ? parent.InitialClipRect.X + (parent.InitialClipRect.Width / 2) : (parent.SfHeatMapYAxis.OpposedPosition ? (parent.InitialClipRect.X + parent.InitialClipRect.Width + parent.YAxisMaxWidth + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.YAxisMultiLevelLabelMaxWidth) + parent.Padding + (titleBounds.Height / 2)) : (parent.InitialClipRect.X - SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.YAxisMultiLevelLabelMaxWidth) - (parent.YAxisMaxWidth + parent.Padding + (titleBounds.Height / 2))));
                // An opposed X title sits above the plot. A visible bottom legend pushes the title
                // above the legend and its title, or two paddings when the legend has no title.
                // Otherwise the title sits at AvailableHeight minus its height: 400 and 16 give
                // 384.
                double startY = isXAxis ? (parent.SfHeatMapXAxis.OpposedPosition && !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTitle.Text)) ? (parent.InitialClipRect.Y - titleBounds.Height - (parent.Padding / 2)) :
                    ((parent.SfLegendSettings.Position == LegendPosition.Bottom && parent.SfLegendSettings.Visible) ? (parent.AvailableHeight - parent.LegendHeight - (!string.IsNullOrEmpty(parent.SfLegendSettings.HeatMapTitle.Text) ? SfHeatMap<TValue>.MeasureTextSize(parent.SfLegendSettings.HeatMapTitle.Text, parent.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Height : parent.Padding * 2)) : (parent.AvailableHeight - titleBounds.Height)) : TitlePositionY();
                // Near and Far move the X title to the plot's left or right edge, offset by half
                // its width.
                startX = isXAxis ? (parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Near ? parent.InitialClipRect.X + (titleBounds.Width / 2) - parent.Padding : (parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Far ? parent.InitialClipRect.X + parent.InitialClipRect.Width - (titleBounds.Width / 2) : startX)) : startX;

                int count = 0;
                // The Y title reads bottom to top on the left side and top to bottom when opposed.
                var rotate = parent.SfHeatMapYAxis.OpposedPosition ? 90 : -90;
                builder.OpenElement(count++, "text");
                // Style attributes fall back to the theme's axis-title values when the title style
                // leaves them empty.
                var attributes = new Dictionary<string, object>()
                {
                    { "id", parent.ID + (isXAxis ? "_XAxisTitle" : "_YAxisTitle") },
                    { "font-weight", isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontWeight) ? parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontWeight : parent.HeatmapThemeStyle.AxisTitleFontWeight : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontWeight) ? parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontWeight : parent.HeatmapThemeStyle.AxisTitleFontWeight },
                    { "font-style", isXAxis ? parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontStyle : parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontStyle },
                    { "font-size", isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Size) ? parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Size : parent.HeatmapThemeStyle.FontSize : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Size) ? parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Size : parent.HeatmapThemeStyle.FontSize},
                    { "text-anchor", "middle" },
                    { "dominant-baseline", isXAxis || parent.SfHeatMapYAxis.OpposedPosition ? "auto" : "middle"},
                    { "font-family", isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontFamily) ? parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.FontFamily : parent.HeatmapThemeStyle.FontFamily : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontFamily) ? parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.FontFamily : parent.HeatmapThemeStyle.FontFamily },
                    { "x", string.Format(parent.Culture, "{0}", startX) },
                    { "y", string.Format(parent.Culture, "{0}", startY) },
                    { "transform", isXAxis ? string.Empty : "rotate(" + rotate.ToString() + ", " + string.Format(parent.Culture, "{0}", startX) +  "," + string.Format(parent.Culture, "{0}", startY) + ")" },
                    { "aria-label", isXAxis ? parent.SfHeatMapXAxis.HeatMapTitle.Text : parent.SfHeatMapYAxis.HeatMapTitle.Text },
                    { "role", "region" },
                    { "fill", isXAxis ? !string.IsNullOrEmpty(parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Color) ? parent.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Color : parent.HeatmapThemeStyle.AxisTitle : !string.IsNullOrEmpty(parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Color) ? parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Color : parent.HeatmapThemeStyle.AxisTitle },
                };

                builder.AddMultipleAttributes(count++, attributes);
                builder.AddContent(count++, isXAxis ? parent.SfHeatMapXAxis.HeatMapTitle.Text : parent.SfHeatMapYAxis.HeatMapTitle.Text);
                builder.CloseElement();
            };
        }

        internal double TitlePositionY()
        {
            double value = 0;
            // The Y title is rotated, so its width runs vertically and alignment moves it along
            // the plot height. An alignment outside the three handled returns 0.
            if (parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Center)
            {
                // Centre is the middle of the plot, lowered by the X labels and X multi-level rows
                // when the X axis is on top: clip Y 40 and height 300 give 190.
                value = parent.InitialClipRect.Y + (parent.InitialClipRect.Height / 2) + (parent.SfHeatMapXAxis.OpposedPosition ? (parent.XAxisMaxHeight + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight)) : 0);
            }
            else if (parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Near)
            {
                // Near places the title toward the plot bottom, one padding down, less half its
                // width.
                value = parent.InitialClipRect.Y + parent.InitialClipRect.Height + parent.Padding - (SfHeatMap<TValue>.MeasureTextSize(parent.SfHeatMapYAxis.HeatMapTitle.Text, parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Size).Width / 2) + (parent.SfHeatMapXAxis.OpposedPosition ? (parent.XAxisMaxHeight + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight)) : 0);
            }
            else if (parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.TextAlignment == Alignment.Far)
            {
                // Far places the title toward the plot top, one padding up, plus half its width.
                value = parent.InitialClipRect.Y - parent.Padding + (SfHeatMap<TValue>.MeasureTextSize(parent.SfHeatMapYAxis.HeatMapTitle.Text, parent.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Size).Width / 2) + (parent.SfHeatMapXAxis.OpposedPosition ? (parent.XAxisMaxHeight + SfHeatMap<TValue>.GetMultiLevelLabelMaxHeight(parent.XAxisMultiLevelLabelMaxHeight)) : 0);
            }

            return value;
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // The base disposal runs first; the heat map reference is cleared only on explicit
            // disposal.
            base.Dispose(disposing);
            if (disposing)
            {
                parent = null;
            }
        }
    }
}
