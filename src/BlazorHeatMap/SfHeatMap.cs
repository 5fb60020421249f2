/*
 * Draws heat map cells as SVG bubbles (circles or two-part pie sectors) and reacts to changed
 * component properties by re-running data, palette, axis-label and layout steps before asking for
 * a re-render. RenderBubbleElements computes cell geometry into cellDetails, RectPosition,
 * ClonedPosition, rectValueList and fontSizeList only while cellDetails is empty; later renders
 * redraw from that cache. PropertyChange clears cellDetails on every non-null change set outside
 * static server rendering, so the next bubble render rebuilds the geometry with the new settings.
 * Within a change set the order is data processing, color collection, axis labels, label
 * formatting, label reversal and then size calculation. The remaining helpers count date-time
 * cells, estimate text size, build numeric label sequences and raise the cell and legend rendering
 * events, whose returned values replace the defaults.
 */
namespace Syncfusion.Blazor.HeatMap
{
    using Syncfusion.Blazor.Internal;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Syncfusion.Blazor;
    using Syncfusion.Blazor.HeatMap.Internal;
    using Syncfusion.Blazor.DataVizCommon;

    /// <summary>
    /// The HeatMap control represents the graphical representation of a matrix data where individual values contained in a matrix are represented as colors.
    /// </summary>
    /// <typeparam name="TValue">Defines the type of data that is being used in the control.</typeparam>
    public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
    {
        /// <summary>
        /// Returns a fragment whose body runs at render time, so sizes, palette and cached cells
        /// are read when the fragment runs, not when this method is called. The xLength and yLength
        /// arguments are replaced by recomputed counts before the cell loop uses them.
        /// </summary>
        private RenderFragment RenderBubbleElements(int xLength, int yLength, string idValue, double?[,] dataSource)
        {
            return (builder) =>
            {
                // Sequence numbers for the render tree builder; each drawn element takes two
                // numbers, one for the element and one for its attribute set.
                int count = 1;
                // Cell width is the clip width divided by the column count. A date-time axis with
                // no Minimum, no Maximum and an Interval other than 1 uses the number of interval
                // entries; any other date-time axis uses their sum. Example: clip width 600 with
                // XAxisCellLength 6 gives cells 100 wide, as does a date-time axis with a Minimum
                // and intervals [2, 3, 1].
                double svgWidth = InitialClipRect.Width / (SfHeatMapXAxis.ValueType == ValueType.DateTime ? SfHeatMapXAxis.Minimum == null && SfHeatMapXAxis.Maximum == null && SfHeatMapXAxis.Interval != 1 ? DateTimeXAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) : XAxisCellLength);
                double svgHeight = InitialClipRect.Height / (SfHeatMapYAxis.ValueType == ValueType.DateTime ? SfHeatMapYAxis.Minimum == null && SfHeatMapYAxis.Maximum == null && SfHeatMapYAxis.Interval != 1 ? DateTimeYAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) : YAxisCellLength);
                double bubbleRadius = HeatMapHelper.GetBubbleRadius(svgWidth, svgHeight);
                // The geometry is cached: it is built only when cellDetails is empty, and
                // PropertyChange empties it so that changed settings are picked up.
                if (cellDetails.Count == 0)
                {
                    // Running cell number in row-major order; it becomes the numeric suffix of
                    // each cell and rect id.
                    int k = 0;
                    // Rows come from the data length unless a numeric axis has more rows than
                    // cells, or a category axis has no labels or a Minimum; then the axis cell
                    // length caps it.
                    yLength = SfHeatMapYAxis.ValueType == ValueType.DateTime ? SfHeatMapYAxis.Minimum == null && SfHeatMapYAxis.Maximum == null && SfHeatMapYAxis.Interval != 1 ? DateTimeYAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) : ((SfHeatMapYAxis.ValueType != ValueType.Category) || (SfHeatMapYAxis.Labels != null)) && ((SfHeatMapYAxis.ValueType != ValueType.Numeric) || (CompleteDataSource.GetLength(0) <= YAxisCellLength)) && (SfHeatMapYAxis.ValueType != ValueType.Category || SfHeatMapYAxis.Minimum == null) ? CompleteDataSource.GetLength(0) : YAxisCellLength;
                    // Columns follow the same rule as rows.
                    xLength = SfHeatMapXAxis.ValueType == ValueType.DateTime ? SfHeatMapXAxis.Minimum == null && SfHeatMapXAxis.Maximum == null && SfHeatMapXAxis.Interval != 1 ? DateTimeXAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) : ((SfHeatMapXAxis.ValueType != ValueType.Category) || (SfHeatMapXAxis.Labels != null)) && ((SfHeatMapXAxis.ValueType != ValueType.Numeric) || (CompleteDataSource.GetLength(1) <= XAxisCellLength)) && (SfHeatMapXAxis.ValueType != ValueType.Category || SfHeatMapXAxis.Minimum == null) ? CompleteDataSource.GetLength(1) : XAxisCellLength;
                    // Restarts the parallel lists so that each index in rectValueList,
                    // fontSizeList and RectPosition refers to the same cell in cellDetails.
                    RectPosition.Clear();
                    rectValueList.Clear();
                    fontSizeList.Clear();
                    // Sized from the full data source and indexed [row, column], matching
                    // dataSource[i, j].
                    ClonedPosition = new RectModel[CompleteDataSource.GetLength(0), CompleteDataSource.GetLength(1)];
                    for (int i = 0; i < yLength; ++i)
                    {
                        for (int j = 0; j < xLength; ++j)
                        {
                            // In row gradient mode each cell takes the minimum and maximum of its
                            // own row before the color collection is rebuilt, so colors are scaled
                            // per row. SizeAndColor bubbles keep the overall range, which the size
                            // calculation below also reads.
                            if (SfPaletteSettings.ColorGradientMode == ColorGradientMode.Row && SfPaletteSettings.Type == PaletteType.Gradient)
                            {
                                if (SfCellSettings.BubbleType != BubbleType.SizeAndColor)
                                {
                                    DataSourceMinValue = DataMinValue[i];
                                    DataSourceMaxValue = DataMaxValue[i];
                                }

                                this.HeatMapPaletteModule?.GetColorCollection();
                            }
                            else if (SfPaletteSettings.ColorGradientMode == ColorGradientMode.Column && SfPaletteSettings.Type == PaletteType.Gradient)
                            {
                                DataSourceMinValue = DataMinValue[j];
                                DataSourceMaxValue = DataMaxValue[j];
                                this.HeatMapPaletteModule?.GetColorCollection();
                            }

                            // Bubble center: clip X plus j cell widths plus half a cell. Example:
                            // clip X 50, width 100, j = 2 gives 50 + 200 + 50 = 300.
                            double svgX = InitialClipRect.X + (svgWidth * j) + (svgWidth / 2);
                            // When the X axis is opposed, every bubble moves down by the X label
                            // height plus the multi-level label height.
                            double svgY = InitialClipRect.Y + (svgHeight * i) + (svgHeight / 2) + ((SfHeatMapXAxis.OpposedPosition ? XAxisMaxHeight + GetMultiLevelLabelMaxHeight(XAxisMultiLevelLabelMaxHeight) : 0));
                            // Color bubbles all use the full radius; the other types scale the
                            // radius from the cell value against the current minimum and maximum,
                            // which may be the row or column range set above.
                            double radius = (SfCellSettings.BubbleType == BubbleType.Color) ? bubbleRadius : HeatMapHelper.GetRadiusBypercentage(Convert.ToDouble(dataSource[i, j], CultureInfo.CurrentCulture), DataSourceMinValue, DataSourceMaxValue, bubbleRadius, SfCellSettings);
                            // Color and SizeAndColor bubbles take their color from the bubble
                            // color data when a color mapping and BubbleDataSource exist;
                            // otherwise from the palette for a non-null cell, and for a null cell
                            // from EmptyPointColor or, if that is empty, the theme empty color.
                            // All other bubble types use the first palette color.
                            string bubbleColor = (SfCellSettings.BubbleType == BubbleType.Color || SfCellSettings.BubbleType == BubbleType.SizeAndColor) ? SfDataSourceSettings.SfBubbleDataMapping != null && !string.IsNullOrEmpty(SfDataSourceSettings.SfBubbleDataMapping.Color) && BubbleDataSource != null ? HeatMapPaletteModule.GetColorByValue(Convert.ToDouble(BubbleDataSource[i, j], CultureInfo.CurrentCulture)) : dataSource[i, j].HasValue ? HeatMapPaletteModule.GetColorByValue(Convert.ToDouble(dataSource[i, j], CultureInfo.CurrentCulture)) : string.IsNullOrEmpty(SfPaletteSettings.EmptyPointColor) ? HeatmapThemeStyle.EmptyCellColor : SfPaletteSettings.EmptyPointColor : ColorCollection[0].Color;
                            // Displayed value formatted with the component culture; a null entry
                            // formats as an empty string.
                            string rectValue = string.Format(Culture, "{0}", CompleteDataSource[i, j]);
                            string cellBorderColor = SfCellSettings.SfHeatMapBorder.Color;
                            string cellFontSize = SfCellSettings.HeatMapTextStyle.Size;
                            // Either branch appends exactly one value and one font size per cell:
                            // CellRenderingEvent appends them on the handler path. This keeps both
                            // lists aligned with RectPosition. The handler can replace the value,
                            // the border color and the fill.
                            if (Event.CellRendering.HasDelegate)
                            {
                                HeatMapCellRenderEventArgs eventArgs = CellRenderingEvent(svgWidth, svgHeight, bubbleColor, cellBorderColor, cellFontSize, rectValue, i, j);
                                rectValue = eventArgs.CellValue;
                                cellBorderColor = eventArgs.BorderColor;
                                bubbleColor = eventArgs.CellColor;
                            }
                            else
                            {
                                rectValueList.Add(rectValue);
                                fontSizeList.Add(cellFontSize);
                            }

                            // Top-left corner of the cell, unlike the centered svgX and svgY used
                            // for the bubble.
                            double svgXPos = InitialClipRect.X + (svgWidth * j);
                            double svgYPos = InitialClipRect.Y + (svgHeight * i);
                            // XIndex stores the row i and YIndex the column j; the sector branch
                            // reads dataSource[XIndex, YIndex] in that order.
                            cellDetails.Add(new CellModel { Id = idValue + "_HeatMapRect_" + k, Radius = radius, BorderColor = cellBorderColor, Fill = bubbleColor, X = svgX, Y = svgY, Height = svgHeight, Width = svgWidth, Opacity = Opacity, XIndex = i, YIndex = j });
                            // Reads XAxisLabel[j] and YAxisLabel[i], so both label lists must have
                            // at least xLength and yLength entries. The id here uses ID, while the
                            // bubble id uses idValue.
                            RectModel rect = new RectModel { Width = svgWidth, Height = svgHeight, XValue = XAxisLabel[j], XLabel = XAxisLabel[j], YLabel = YAxisLabel[i], X = svgXPos, Y = svgYPos, YValue = YAxisLabel[i], Value = rectValue.ToString(CultureInfo.InvariantCulture), ID = ID + "_HeatMapRect_" + k, XIndex = i, YIndex = j };
                            RectPosition.Add(rect);
                            ClonedPosition[i, j] = rect;
                            ++k;
                        }
                    }
                }

                // Runs on every render and draws from the cached cells, including those built on
                // earlier renders.
                for (int rect = 0; rect < cellDetails.Count; ++rect)
                {
                    // Every type except Sector draws one circle from the stored center, radius,
                    // border and fill.
                    if (SfCellSettings.BubbleType != BubbleType.Sector)
                    {
                        builder.OpenElement(count++, "circle");
                        Dictionary<string, object> circleAttributes = new Dictionary<string, object>() { { "id", cellDetails[rect].Id }, { "opacity", 1 }, { "stroke", cellDetails[rect].BorderColor }, { "stroke-width", SfCellSettings.SfHeatMapBorder.Width }, { "cy", string.Format(Culture, "{0}", cellDetails[rect].Y) }, { "cx", string.Format(Culture, "{0}", cellDetails[rect].X) }, { "r", string.Format(Culture, "{0}", cellDetails[rect].Radius) }, { "fill", cellDetails[rect].Fill } };
                        builder.AddMultipleAttributes(count++, circleAttributes);
                        builder.CloseElement();
                    }
                    else if (SfCellSettings.BubbleType == BubbleType.Sector)
                    {
                        // Sectors always fill with the first palette color. A border that still
                        // equals the configured border color is replaced by that fill, so only a
                        // border color changed by the cell event stays visible.
                        cellDetails[rect].Fill = ColorCollection[0].Color;
                        int sweepFlag;
                        int rotate = 0;
                        double startX = 0;
                        double startY = 0;
                        double endX = 0;
                        double endY = 0;
                        double borderEndY = 0;
                        string pathDirection = string.Empty;
                        cellDetails[rect].BorderColor = cellDetails[rect].BorderColor == SfCellSettings.SfHeatMapBorder.Color ? cellDetails[rect].Fill : cellDetails[rect].BorderColor;
                        // Sector angle: the same scaling used for radii with 360 as the maximum,
                        // so the cell value maps to an angle from 0 to 360 degrees.
                        double sectorCovered = HeatMapHelper.GetRadiusBypercentage(Convert.ToDouble(dataSource[cellDetails[rect].XIndex, cellDetails[rect].YIndex], CultureInfo.CurrentCulture), DataSourceMinValue, DataSourceMaxValue, 360, SfCellSettings);
                        // Two passes: the first draws the filled sector, running from the top of
                        // the circle through the covered angle; the second draws the uncovered
                        // rest with the endpoints swapped and the sweep flag inverted. Example: an
                        // angle of 90 gives a filled arc from the top point (X, Y - r) to (X + r,
                        // Y) with sweep flag 0, then the unfilled remainder with sweep flag 1.
                        for (var i = 0; i < 2; i++)
                        {
                            if (i == 0)
                            {
                                // An arc of 180 degrees or more sets the flag to 1, so the path
                                // takes the longer way round.
                                sweepFlag = sectorCovered >= 180 ? 1 : 0;
                                rotate = sectorCovered == 0 ? 270 : Convert.ToInt32(sectorCovered) - 90;
                                // The arc point sits at the covered angle minus 90 degrees, so
                                // angle 0 is at the top of the circle. Rounding to two decimals
                                // works like this: 123.456 times 100 rounds to 12346, and dividing
                                // by 100 gives 123.46.
                                startX = Math.Round((cellDetails[rect].X + (bubbleRadius * Math.Cos((sectorCovered - 90) * (Math.PI / 180)))) * 100) / 100;
                                startY = Math.Round((cellDetails[rect].Y + (bubbleRadius * Math.Sin((sectorCovered - 90) * (Math.PI / 180)))) * 100) / 100;
                                endX = Math.Round(cellDetails[rect].X * 100) / 100;
                                endY = Math.Round((cellDetails[rect].Y - bubbleRadius) * 100) / 100;
                                pathDirection = HeatMapHelper.GetDimensionValues(sectorCovered, cellDetails[rect].X, cellDetails[rect].Y, bubbleRadius, endX, endY, startX, startY, sweepFlag);
                                builder.OpenElement(count++, "path");
                                Dictionary<string, object> pathAttributes = new Dictionary<string, object>() { { "id", cellDetails[rect].Id }, { "opacity", 1 }, { "stroke", cellDetails[rect].BorderColor }, { "stroke-width", SfCellSettings.SfHeatMapBorder.Width }, { "d", pathDirection }, { "fill", cellDetails[rect].Fill } };
                                builder.AddMultipleAttributes(count++, pathAttributes);
                                builder.CloseElement();
                            }
                            else
                            {
                                // The unfilled part covers the remaining angle, so its arc-size
                                // flag is the opposite of the filled part's.
                                sweepFlag = sectorCovered >= 180 ? 0 : 1;
                                rotate = 270;
                                double tempX = startX;
                                borderEndY = startY;
                                startX = endX;
                                startY = endY;
                                endX = tempX;
                                endY = borderEndY;
                                pathDirection = HeatMapHelper.GetDimensionValues(sectorCovered, cellDetails[rect].X, cellDetails[rect].Y, bubbleRadius, endX, endY, startX, startY, sweepFlag);
                                builder.OpenElement(count++, "path");
                                // The unfilled id reuses the cell's numeric suffix: for a cell id
                                // ending in "_HeatMapRect_7", the text after that marker parses to
                                // 7, giving idValue + "_HeatMapRect_Unfilled7". The fill falls
                                // back to the literal color when the theme has no empty cell
                                // color.
                                Dictionary<string, object> pathAttributes = new Dictionary<string, object>() { { "id", idValue + "_HeatMapRect_Unfilled" + (Convert.ToInt32(cellDetails[rect].Id.Split("_HeatMapRect_")[1], CultureInfo.InvariantCulture)).ToString() }, { "opacity", 1 }, { "stroke", cellDetails[rect].BorderColor }, { "stroke-width", SfCellSettings.SfHeatMapBorder.Width }, { "d", pathDirection }, { "fill", string.IsNullOrEmpty(HeatmapThemeStyle.EmptyCellColor) ? "#EEEEEE" : HeatmapThemeStyle.EmptyCellColor } };
                                builder.AddMultipleAttributes(count++, pathAttributes);
                                builder.CloseElement();
                            }

                            // A fully covered cell needs no unfilled part, so the second path is
                            // skipped.
                            if (sectorCovered == 360)
                            {
                                break;
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Applies a set of changed property names. Each group of keys re-runs only the steps that
        /// depend on it, then the component re-renders. A null dictionary skips all of them; under
        /// static server rendering the method only requests a render.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public async Task PropertyChange(Dictionary<string, object> propertyChanges)
        {
            if (!IsStaticServerRendering())
            {
                if (propertyChanges != null)
                {
                    // Emptying the cell cache makes RenderBubbleElements rebuild the geometry; the
                    // legend is likewise cleared and marked to render again.
                    cellDetails?.Clear();
                    LegendDetails?.Clear();
                    IsLegendInitiateRender = true;
                    if (propertyChanges.ContainsKey("Width") || propertyChanges.ContainsKey("Height"))
                    {
                        // A null Width or Height keeps the previous available size; otherwise the
                        // pixel string is turned into a number.
                        this.AvailableHeight = this.Height == null ? this.AvailableHeight : Convert.ToInt32(HeatMapHelper.PixelToNumber(this.Height));
                        this.AvailableWidth = this.Width == null ? this.AvailableWidth : Convert.ToInt32(HeatMapHelper.PixelToNumber(this.Width));
                        // The clip rect is recalculated only after the first render.
                        if (IsRendered)
                        {
                            this.UpdateInitialClipRect();
                        }

                        this.Style = "user-select: none; position: relative; display: block; ";
                        SfBaseUtils.UpdateDictionary("style", this.Style, this.attributes);
                        // Writes the new pixel size into the SVG style, formatted with the current
                        // culture.
                        SfBaseUtils.UpdateDictionary("style", "height: " + this.AvailableHeight.ToString(CultureInfo.CurrentCulture) + "px; width: " + this.AvailableWidth.ToString(CultureInfo.CurrentCulture) + "px;", this.SvgAttributes);
                    }

                    // A data change, or a pending observable-collection change, runs the full
                    // pipeline; the flag is reset at the end so the next call does not repeat the
                    // work.
                    if (propertyChanges.ContainsKey("DataSource") || propertyChanges.ContainsKey("BubbleColor") || propertyChanges.ContainsKey("BubbleSize") || isObservableCollectionChanged)
                    {
                        this.HeatMapDataSourceModule?.DataProcessing(this.DataSource);
                        this.HeatMapPaletteModule?.GetColorCollection();
                        this.HeatMapAxisModule.GetAxisLabels(this.DataSource);
                        FormatAxesLabels();
                        // X labels are reversed only when inversed, while Y labels are reversed
                        // when not inversed. Row 0 is drawn at the top, so a normal Y axis shows
                        // its last label at the top row.
                        if (this.SfHeatMapXAxis.IsInversed) { this.XAxisLabel?.Reverse(); }
                        if (!this.SfHeatMapYAxis.IsInversed) { this.YAxisLabel?.Reverse(); }
                        this.CalculateMaxSize();
                        // Integer cell width for the intersection check. Example: width 605 over 6
                        // labels gives 100; with no labels it is 0 to avoid dividing by zero.
                        int cellWidth = this.XAxisLabel.Count != 0 ? (Convert.ToInt32(this.InitialClipRect.Width) / this.XAxisLabel.Count) : 0;
                        // The intersection state before the check is kept, because a change in it
                        // alters label space and needs a second size pass.
                        bool wasLabelInterSect = this.IsLabelInterSect;
                        this.InterSectLabels(cellWidth);
                        if (this.SfHeatMapXAxis != null && this.SfHeatMapYAxis != null)
                        {
                            if (((this.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim && (this.SfHeatMapXAxis.LabelRotation == 0 || this.SfHeatMapXAxis.LabelRotation == 180 || this.SfHeatMapXAxis.LabelRotation == 360)) || this.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45) && this.IsLabelInterSect
                            || (this.SfHeatMapXAxis.EnableTrim || this.SfHeatMapYAxis.EnableTrim || wasLabelInterSect != this.IsLabelInterSect))
                            {
                                this.CalculateMaxSize();
                            }
                        }

                        // The tooltip is reinitialized against the newly processed data.
                        this.TooltipModule?.TooltipInitialize();
                        isObservableCollectionChanged = false;
                    }

                    // Margin changes only move the plot area, so they only update the clip rect.
                    if (propertyChanges.ContainsKey("MarginLeft") || propertyChanges.ContainsKey("MarginTop") || propertyChanges.ContainsKey("MarginBottom") || propertyChanges.ContainsKey("MarginRight"))
                    {
                        this.UpdateInitialClipRect();
                    }

                    // Axis label settings rebuild the labels. The data itself is reprocessed only
                    // for JSON cell or table data with an X mapping, or when Minimum or Maximum
                    // changed.
                    if (propertyChanges.ContainsKey("XLabels") || propertyChanges.ContainsKey("YLabels") || propertyChanges.ContainsKey("EnableTrim") ||
                            propertyChanges.ContainsKey("XMaxLabelLength") || propertyChanges.ContainsKey("YMaxLabelLength") ||
                            propertyChanges.ContainsKey("XIncrement") || propertyChanges.ContainsKey("YIncrement") ||
                            propertyChanges.ContainsKey("XShowLabelOn") || propertyChanges.ContainsKey("YShowLabelOn") ||
                            propertyChanges.ContainsKey("XValueType") || propertyChanges.ContainsKey("YValueType") || propertyChanges.ContainsKey("XIntervalType") || propertyChanges.ContainsKey("YIntervalType") || propertyChanges.ContainsKey("XInterval") || propertyChanges.ContainsKey("YInterval") || propertyChanges.ContainsKey("XLabelFormat") || propertyChanges.ContainsKey("YLabelFormat") || propertyChanges.ContainsKey("XLabelRotation") || propertyChanges.ContainsKey("YLabelRotation") || propertyChanges.ContainsKey("XLabelInterSectAction") || propertyChanges.ContainsKey("YLabelInterSectAction") || propertyChanges.ContainsKey("Minimum") || propertyChanges.ContainsKey("Maximum") || propertyChanges.ContainsKey("TextOverflow") || propertyChanges.ContainsKey("Size"))
                    {
                        this.HeatMapAxisModule.GetAxisLabels(this.DataSource);
                        if ((this.SfDataSourceSettings.IsJsonData && !string.IsNullOrEmpty(this.SfDataSourceSettings.XDataMapping) && (this.SfDataSourceSettings.AdaptorType == AdaptorType.Cell || this.SfDataSourceSettings.AdaptorType == AdaptorType.Table)) || (propertyChanges.ContainsKey("Minimum") || propertyChanges.ContainsKey("Maximum")))
                        {
                            this.HeatMapDataSourceModule?.DataProcessing(this.DataSource);
                            this.HeatMapPaletteModule?.GetColorCollection();
                        }

                        FormatAxesLabels();
                        if (this.SfHeatMapXAxis.IsInversed) { this.XAxisLabel?.Reverse(); }
                        if (!this.SfHeatMapYAxis.IsInversed) { this.YAxisLabel?.Reverse(); }
                        this.CalculateMaxSize();
                        int cellWidth = this.XAxisLabel.Count != 0 ? Convert.ToInt32(this.InitialClipRect.Width) / this.XAxisLabel.Count : 0;
                        bool wasLabelInterSect = this.IsLabelInterSect;
                        this.InterSectLabels(cellWidth);
                        if (this.SfHeatMapXAxis != null && this.SfHeatMapYAxis != null)
                        {
                            // Compared with the data-change branch, this check also repeats the
                            // size pass when either axis trims overflowing text or TextOverflow
                            // itself changed.
                            if (((this.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim && (this.SfHeatMapXAxis.LabelRotation == 0 || this.SfHeatMapXAxis.LabelRotation == 180 || this.SfHeatMapXAxis.LabelRotation == 360)) || this.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45) && this.IsLabelInterSect
                            || (this.SfHeatMapXAxis.EnableTrim || this.SfHeatMapYAxis.EnableTrim || this.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || this.SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || wasLabelInterSect != this.IsLabelInterSect || propertyChanges.ContainsKey("TextOverflow")))
                            {
                                this.CalculateMaxSize();
                            }
                        }
                    }

                    // Legend, title and placement changes: font and label-visibility changes alter
                    // measured text, so they need a full size pass; the others only shift the
                    // layout.
                    if (propertyChanges.ContainsKey("LegendTextOverflow") || propertyChanges.ContainsKey("LegendPosition") || propertyChanges.ContainsKey("LegendWidth") || propertyChanges.ContainsKey("EnableSmartLegend") || propertyChanges.ContainsKey("LegendVisible") || propertyChanges.ContainsKey("LegendHeight") || propertyChanges.ContainsKey("LegendShowLabel") || propertyChanges.ContainsKey("LegendLabelFormat") || propertyChanges.ContainsKey("LegendAlignment") || propertyChanges.ContainsKey("LegendLabelDisplayType") || propertyChanges.ContainsKey("XOpposedPosition") || propertyChanges.ContainsKey("YOpposedPosition") || propertyChanges.ContainsKey("XAxisTitle") || propertyChanges.ContainsKey("YAxisTitle") || propertyChanges.ContainsKey("LegendFontFamily") || propertyChanges.ContainsKey("LegendFontStyle") || propertyChanges.ContainsKey("LegendFontWeight") || propertyChanges.ContainsKey("LegendFontSize") || propertyChanges.ContainsKey("CategoryMaxTextWidth") || propertyChanges.ContainsKey("CategoryEnd") || propertyChanges.ContainsKey("CategoryStart") || propertyChanges.ContainsKey("MultiLevelOverflow") || propertyChanges.ContainsKey("MultiLevelAlignment") || propertyChanges.ContainsKey("ColorGradientMode") || propertyChanges.ContainsKey("Type"))
                    {
                        if (propertyChanges.ContainsKey("LegendFontFamily") || propertyChanges.ContainsKey("LegendFontStyle") || propertyChanges.ContainsKey("LegendFontWeight") || propertyChanges.ContainsKey("LegendFontSize") || propertyChanges.ContainsKey("LegendShowLabel"))
                        {
                            // Showing or hiding legend labels rebuilds the label collection before
                            // sizes are measured.
                            if (propertyChanges.ContainsKey("LegendShowLabel"))
                            {
                                this.LabelCollections.Clear();
                                this.HeatMapLegendModule.GetLegendLabels();
                            }

                            this.CalculateMaxSize();
                        }
                        else
                        {
                            this.UpdateInitialClipRect();
                        }
                    }

                    // Reprocesses the data for the new direction and reverses the label list and
                    // any trimmed labels in place.
                    if (propertyChanges.ContainsKey("XIsInversed"))
                    {
                        this.HeatMapDataSourceModule?.DataProcessing(this.DataSource);
                        this.XAxisLabel.Reverse();
                        if (this.TrimmedXLabel != null) { Array.Reverse(this.TrimmedXLabel); }
                    }

                    if (propertyChanges.ContainsKey("YIsInversed"))
                    {
                        this.HeatMapDataSourceModule?.DataProcessing(this.DataSource);
                        this.YAxisLabel.Reverse();
                        if (this.TrimmedYLabel != null) { Array.Reverse(this.TrimmedYLabel); }
                    }

                    // Selection settings reset the current selection: cell opacity is cleared,
                    // selected and cached cells are emptied, and the new flags are sent to the
                    // client script. The last flag tells the script whether tiles are rectangles.
                    if (propertyChanges.ContainsKey("AllowSelection") || propertyChanges.ContainsKey("EnableMultiSelect") || propertyChanges.ContainsKey("TileType"))
                    {
                        await this.RemoveOpacity(this.RectPosition);
                        this.selectedRectPosition.Clear();
                        this.cellDetails.Clear();
                        this.isSingleCellSelected = false;
                        await InvokeMethod("sfBlazor.HeatMap.setSelectionProperty", new object[] { ID, AllowSelection, EnableMultiSelect, SfCellSettings.TileType == CellType.Rect });
                    }

                    // A gradient legend arrow left from earlier interaction is removed whenever a
                    // change arrives.
                    if (!string.IsNullOrEmpty(GradientDirection))
                    {
                        this.RemoveGradientLegendArrow();
                        this.GradientDirection = string.Empty;
                    }

                    if (propertyChanges.ContainsKey("TooltipEnable"))
                    {
                        this.TooltipModule?.TooltipInitialize();
                    }

                    // Changing toggle visibility makes every legend toggle item visible again.
                    if (propertyChanges.ContainsKey("LegendToggleVisibility"))
                    {
                        for (int collection = 0; collection < this.ToggleColloctions.Count; ++collection)
                        {
                            this.ToggleColloctions[collection].Visible = true;
                        }
                    }

                    // Palette and legend-type changes drop legend toggle and label state, rebuild
                    // the color collection and recompute whether the palette defines color ranges.
                    if (propertyChanges.ContainsKey("EnableSmartLegend") || propertyChanges.ContainsKey("Type") ||
                       propertyChanges.ContainsKey("PaletteEndValue") || propertyChanges.ContainsKey("PaletteLabel") ||
                       propertyChanges.ContainsKey("PaletteMaxColor") || propertyChanges.ContainsKey("PaletteMinColor") ||
                       propertyChanges.ContainsKey("PaletteStartValue") || propertyChanges.ContainsKey("PaletteValue") ||
                       propertyChanges.ContainsKey("Palette") || propertyChanges.ContainsKey("PaletteColor"))
                    {
                        IsValuePropertyNull = false;
                        this.ToggleColloctions?.Clear();
                        this.LabelCollections?.Clear();
                        this.HeatMapPaletteModule?.GetColorCollection();
                        this.IsColorRange = Palette<TValue>.IsColorRange(SfPaletteSettings?.SfPalette);
                    }

                    // The gradient mode decides which range each cell is colored against, so the
                    // data is processed again.
                    if (propertyChanges.ContainsKey("ColorGradientMode"))
                    {
                        this.HeatMapDataSourceModule?.DataProcessing(this.DataSource);
                    }

                    // Runs on every change set: theme styles are refreshed and the title is
                    // trimmed again to the width between the margins, with IsTitleTrimmed set when
                    // the result contains an ellipsis.
                    this.HeatmapThemeStyle = HeatMapHelper.GetHeatMapThemeStyles(this.Theme.ToString());
                    this.IsTitleTrimmed = false;
                    this.TitleText = this.SfTitleSettings.HeatMapTextStyle.TextOverflow == TextOverflow.Trim ? Axis<TValue>.TrimText(this.AvailableWidth - this.SfMargin.Left - this.SfMargin.Right, this.SfTitleSettings.Text, this.SfTitleSettings.HeatMapTextStyle.Size) : this.SfTitleSettings.Text;
                    this.IsTitleTrimmed = this.TitleText.Contains("...", StringComparison.InvariantCulture);
                    StateHasChanged();
                }

                await Task.CompletedTask;
            }
            else
            {
                _shouldRender = true;
                StateHasChanged();
            }
        }

        /// <summary>
        /// Applies each axis label format by building a new list and swapping its contents into the
        /// same list object, so anything holding that list sees the formatted values. An empty
        /// format leaves the labels unchanged.
        /// </summary>
        private void FormatAxesLabels()
        {
            // Formatting rewrites the labels in their list, which an unbounded date-time axis shares as its cell
            // dates, so it runs before the inversion reverses it.
            if (!string.IsNullOrEmpty(this.SfHeatMapXAxis.LabelFormat))
            {
                List<string> labels = new List<string>();

                for (int i = 0; i < this.XAxisLabel?.Count; i++)
                {
                    labels.Add(Legend<TValue>.FormatValue(this.XAxisLabel[i], this.SfHeatMapXAxis.LabelFormat));
                }

                this.XAxisLabel.Clear();
                this.XAxisLabel.AddRange(labels);
            }

            if (!string.IsNullOrEmpty(this.SfHeatMapYAxis.LabelFormat))
            {
                List<string> labels = new List<string>();

                for (int i = 0; i < this.YAxisLabel?.Count; i++)
                {
                    labels.Add(Legend<TValue>.FormatValue(this.YAxisLabel[i], this.SfHeatMapYAxis.LabelFormat));
                }

                this.YAxisLabel.Clear();
                this.YAxisLabel.AddRange(labels);
            }
        }

        /// <summary>
        /// Sums the interval entries to give a cell count, for example [2, 3, 1] gives 6; an empty
        /// list gives 0.
        /// </summary>
        internal static int GetDateTimeIntervalCount(List<int> dateTimeAxisLabelInterval)
        {
            var value = 0;
            for (var i = 0; i < dateTimeAxisLabelInterval.Count; i++)
            {
                value += dateTimeAxisLabelInterval[i];
            }

            return value;
        }

        /// <summary>
        /// Estimates text size from per-character widths given for a 16 px font, using the average
        /// width for unknown characters. The sum is scaled by fontSize / 16, and the height is 1.33
        /// times the font size. Example: summed widths of 20 at 12 px give width 15 and height
        /// 15.96. Null or empty text gives an empty Rect.
        /// </summary>
        internal static Rect MeasureTextSize(string text, string size)
        {
            var fontSize = HeatMapHelper.PixelToNumber(size);
            double widthVal = 0;
            FontInfo fontInfo = new FontInfo();
            if (string.IsNullOrEmpty(text))
            {
                return new Rect();
            }

            if (!string.IsNullOrEmpty(text))
            {
                for (var i = 0; i < text.Length; i++)
                {
                    var num = fontInfo.Chars.TryGetValue(text[i], out double width) ? width : fontInfo.Average;
                    widthVal += num;
                }
            }

            return new Rect
            {
                Width = widthVal * (fontSize / 16),
                Height = 1.33 * fontSize
            };
        }

        /// <summary>
        /// Builds numeric labels from minimum to maximum inclusive, stepping by interval times
        /// increment. Without bounds the range is 0 to labelLength; with only a minimum it ends at
        /// minimum + labelLength. The values' string forms are parsed with the invariant culture.
        /// Example: no bounds, labelLength 3, step 1 gives "0", "1", "2", "3".
        /// </summary>
        private static List<string> CalculateAxisLabels(
        object axisMinimum, object axisMaximum, double interval, double increment, int labelLength)
        {
            var labels = new List<string>();

            double minimum = axisMinimum != null ? double.Parse(axisMinimum.ToString(), CultureInfo.InvariantCulture) : 0;
            double maximum = (axisMaximum != null) ? double.Parse(axisMaximum.ToString(), CultureInfo.InvariantCulture) :
                (axisMinimum != null) ? minimum + labelLength : labelLength;

            // Bounds given in reverse order are swapped so the loop still counts upward.
            if (axisMinimum != null && axisMaximum != null && minimum > maximum)
            {
                var temp = minimum;
                minimum = maximum;
                maximum = temp;
            }

            for (var k = minimum; k <= maximum; k += interval * increment)
            {
                labels.Add(k.ToString(CultureInfo.InvariantCulture));
            }

            return labels;
        }

        /// <summary>
        /// Builds the cell event arguments, with an axis label left empty when its index is past
        /// the end of the label list, and invokes the handler. It then reads the arguments back: an
        /// empty color from the handler keeps the original, while the border, font size and value
        /// are taken as returned. The value and font size are appended to the cell lists, and the
        /// returned arguments carry only those settled fields.
        /// </summary>
        private HeatMapCellRenderEventArgs CellRenderingEvent(double cellWidth, double cellHeight, string color, string cellBorderColor, string fontSize, string rectValue, int i, int j)
        {
            if (Event.CellRendering.HasDelegate)
            {
                _shouldRender = false;
                HeatMapCellRenderEventArgs cellEventArgs = new HeatMapCellRenderEventArgs
                {
                    CellValue = rectValue,
                    Height = cellHeight,
                    Width = cellWidth,
                    CellColor = color,
                    BorderColor = cellBorderColor,
                    FontSize = fontSize,
                    XLabel = j < XAxisLabel.Count ? XAxisLabel[j] : string.Empty,
                    YLabel = i < YAxisLabel.Count ? YAxisLabel[i] : string.Empty
                };
                Event?.CellRendering.InvokeAsync(cellEventArgs);
                color = !string.IsNullOrEmpty(cellEventArgs.CellColor) ? cellEventArgs.CellColor : color;
                cellBorderColor = cellEventArgs.BorderColor;
                fontSize = cellEventArgs.FontSize;
                rectValue = cellEventArgs.CellValue;
                rectValueList.Add(rectValue);
                fontSizeList.Add(fontSize);
            }

            return new HeatMapCellRenderEventArgs { CellColor = color, BorderColor = cellBorderColor, Height = cellHeight, Width = cellWidth, CellValue = rectValue, FontSize = fontSize };
        }

        /// <summary>
        /// Passes a legend label through the legend event. A cancelled label comes back as empty
        /// text with Cancel set; with no handler the label is returned unchanged and not cancelled.
        /// </summary>
        internal LegendRenderEventArgs LegendRenderEventData(string legendLabel)
        {
            bool cancel = false;
            if (Event.LegendRendering.HasDelegate)
            {
                _shouldRender = false;
                LegendRenderEventArgs eventArgs = new LegendRenderEventArgs()
                {
                    Cancel = false,
                    Text = legendLabel,
                };
                Event?.LegendRendering.InvokeAsync(eventArgs);
                legendLabel = !eventArgs.Cancel ? eventArgs.Text : string.Empty;
                cancel = eventArgs.Cancel;
            }

            return new LegendRenderEventArgs() { Cancel = cancel, Text = legendLabel };
        }
    }
}
