/*
 * Lays out and draws the heat map grid. CalculateBound turns the available size, margins, titles,
 * axis titles and multi-level labels into InitialClipRect. RenderCell splits that rect into equal
 * cells and colours each one from the palette. Each cell is stored as a CellModel in cellDetails
 * and as a RectModel in both RectPosition and ClonedPosition. LabelTemplateDetails lays template
 * divs over the same grid, and GetTemplateDataSource finds the source record for each div.
 * GetCurrentRect and IsHeatMapBoundary map pointer coordinates back onto the stored rects, so they
 * rely on RenderCell having run after CalculateBound.
 */
namespace Syncfusion.Blazor.HeatMap
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.JSInterop;
    using Syncfusion.Blazor.HeatMap.Internal;
    using Syncfusion.Blazor.Internal;
    using Syncfusion.Blazor.DataVizCommon;

    /// <summary>
    /// The HeatMap is a data visualization chart component that transitions color for the given data value.
    /// </summary>
    public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
    {
        #region Properties

        /// <summary>
        /// Gets the label template.
        /// </summary>
        /// <param name="cellWidth"> The cell width.</param>
        /// <param name="cellHeight">The cell height.</param>
        /// <returns>The render fragment.</returns>
        internal RenderFragment LabelTemplateDetails(double cellWidth, double cellHeight)
        {
            // Row count for the template overlay. For a DateTime axis without Minimum or Maximum
            // and with an Interval other than 1, the count is the number of computed label
            // intervals; otherwise it comes from GetDateTimeIntervalCount. For Category without
            // labels, or for Numeric with data, it is the first dimension of CompleteDataSource.
            int yCellLength = (SfHeatMapYAxis.ValueType == ValueType.DateTime) ?
                ((SfHeatMapYAxis.Minimum == null && SfHeatMapYAxis.Maximum == null && SfHeatMapYAxis.Interval != 1) ? DateTimeYAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeYAxisLabelInterval)) :
                ((((SfHeatMapYAxis.ValueType == ValueType.Category) && (SfHeatMapYAxis.Labels == null)) || ((SfHeatMapYAxis.ValueType == ValueType.Numeric) && (CompleteDataSource != null)))
                ? CompleteDataSource.GetLength(0) : (((CompleteDataSource?.GetLength(0) ?? 0) <= YAxisCellLength) ? (CompleteDataSource?.GetLength(0) ?? 0) : YAxisCellLength));

            // Column count for the overlay. DateTime follows the same rule as rows. Otherwise the
            // data width GetLength(1) is used unless the axis is Category without Labels, Category
            // with a Minimum, or Numeric with more data columns than XAxisCellLength. In those
            // cases XAxisCellLength is used. Example: a Numeric axis with 12 data columns and
            // XAxisCellLength 10 gives 10.
            int xCellLength = (SfHeatMapXAxis.ValueType == ValueType.DateTime) ?
                ((SfHeatMapXAxis.Minimum == null && SfHeatMapXAxis.Maximum == null && SfHeatMapXAxis.Interval != 1) ? DateTimeXAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeXAxisLabelInterval)) :
                (((SfHeatMapXAxis.ValueType != ValueType.Category) || (SfHeatMapXAxis.Labels != null)) && ((SfHeatMapXAxis.ValueType != ValueType.Numeric) || ((CompleteDataSource?.GetLength(1) ?? 0) <= XAxisCellLength))
                && (SfHeatMapXAxis.ValueType != ValueType.Category || SfHeatMapXAxis.Minimum == null) ? (CompleteDataSource?.GetLength(1) ?? 0) : XAxisCellLength);

            // The list is built once, outside the fragment, so every cell's lookup scans the same
            // materialised records.
            IEnumerable dataSource = (IEnumerable)SfBaseUtils.ChangeType(DataSource, typeof(IEnumerable), false, false);
            List<object> dataList = dataSource.Cast<object>().ToList();
            // The outer loop is the row j and the inner loop is the column i. This order is why
            // GetTemplateDataSource receives (j, i) as its (y, x) indexes.
            return builder =>
            {
                for (int j = 0; j < yCellLength; j++)
                {
                    for (int i = 0; i < xCellLength; i++)
                    {
                        var cellValue = CompleteDataSource[j, i];
                        // An empty cell converts to 0 here. Cells whose palette colour is exactly
                        // "#ffffff" get no template div.
                        if (HeatMapPaletteModule.GetColorByValue(Convert.ToDouble(cellValue, System.Globalization.CultureInfo.InvariantCulture)) != "#ffffff")
                        {
                            // Cells are laid out left to right from the plot origin. Column 3 with
                            // cellWidth 40 and X 60 starts at 180.
                            double x = this.InitialClipRect.X + (cellWidth * i);
                            // The same offset RenderCell uses for an opposed X axis: the axis
                            // height plus the summed multi-level label heights. It keeps each
                            // template over its cell.
                            double y = this.SfHeatMapXAxis.OpposedPosition ? this.XAxisMaxHeight + GetMultiLevelLabelMaxHeight(XAxisMultiLevelLabelMaxHeight) + this.InitialClipRect.Y + (cellHeight * j) : this.InitialClipRect.Y + (cellHeight * j);
                            int sequence = 0;
                            // Sequence numbers restart for every div, because each div is opened
                            // and closed within one iteration.
                            builder.OpenElement(sequence++, "div");
                            builder.AddAttribute(sequence++, "id", this.ID + "_CellTemplate");
                            builder.AddAttribute(sequence++, "style", "width: " + cellWidth.ToString(this.Culture) + "px; height: " + cellHeight.ToString(this.Culture) + "px; display: flex; align-items: center; justify-content: center; z-index: 2; position: absolute; left: " + x.ToString(this.Culture) + "px; top: " + y.ToString(this.Culture) + "px;");
                            // The template receives either the matching source record or a
                            // label/value dictionary, as chosen by GetTemplateDataSource.
                            builder.AddContent(sequence++, this.SfCellSettings.LabelTemplate(this.GetTemplateDataSource(dataList, cellValue, j, i)));
                            builder.CloseElement();
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Gets the templateDataSource of labels.
        /// </summary>
        /// <param name="dataList"> The dataList of data source.</param>
        /// <param name="cell"> The cell value.</param>
        /// <param name="i"> The value of y index.</param>
        /// <param name="j">The value of x index.</param>
        /// <returns>The object.</returns>
        private object GetTemplateDataSource(List<object> dataList, double? cell, int i, int j)
        {
            // Returned unchanged when the JSON scan below finds no matching record.
            object data = new object();
            // Only Cell and Table adaptors with JSON data are matched back to a record. Every
            // other setup gets the synthetic dictionary.
            if (((SfDataSourceSettings.AdaptorType == AdaptorType.Cell || SfDataSourceSettings.AdaptorType == AdaptorType.Table) && SfDataSourceSettings.IsJsonData))
            {
                // Linear scan of all records for each cell, so cost grows with rows × columns ×
                // records.
                for (int dataIndex = 0; dataIndex < dataList.Count; dataIndex++)
                {
                    object datum = dataList[dataIndex];
                    // On a DateTime X axis the label at j is used, so the X test below always
                    // passes for that axis.
                    var x = (this.SfHeatMapXAxis.ValueType != ValueType.DateTime) ? (string)GetValue(datum, this.SfDataSourceSettings.XDataMapping) : this.XAxisLabel[j];
                    // The Y key is taken from the record only for the Cell adaptor on a
                    // non-DateTime axis. In every other case the axis label is used.
                    var y = (this.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) && (this.SfHeatMapYAxis.ValueType != ValueType.DateTime) ? (string)GetValue(datum, this.SfDataSourceSettings.YDataMapping) : this.YAxisLabel[i];
                    // Maps the row index onto the user's Labels when they are fewer than the
                    // generated labels. For example, with 5 generated labels and 3 user labels the
                    // offset is 2, so i = 4 becomes 2 and i = 3 becomes 1. Rows below the offset
                    // keep their own index when it is smaller than 3, otherwise 0.
                    var yIndex = this.SfHeatMapYAxis.Labels.Length != this.YAxisLabel.Count && i >= (this.YAxisLabel.Count - this.SfHeatMapYAxis.Labels.Length) ? i - (this.YAxisLabel.Count - this.SfHeatMapYAxis.Labels.Length) : i < this.SfHeatMapYAxis.Labels.Length ? i : 0;
                    // When the counts match on a non-DateTime axis, the generated label is used
                    // directly. Otherwise Labels is read in reverse, so yIndex 0 picks the last
                    // user label. This label names the record column read below.
                    var axisYlabel = this.SfHeatMapYAxis.ValueType != ValueType.DateTime && this.SfHeatMapYAxis.Labels.Length == this.YAxisLabel.Count ? this.YAxisLabel[i] : this.SfHeatMapYAxis.Labels.Reverse().ElementAt(yIndex);
                    // The record value that is compared depends on the mapping in use. For
                    // size-and-colour bubbles it is the bubble Size field, otherwise ValueMapping
                    // for the Cell adaptor, and in other cases the column named after the Y label.
                    var cellValue = (this.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) && this.SfCellSettings.TileType == CellType.Bubble && this.SfCellSettings.BubbleType == BubbleType.SizeAndColor && this.SfDataSourceSettings.SfBubbleDataMapping != null && !string.IsNullOrEmpty(this.SfDataSourceSettings.SfBubbleDataMapping.Size) ?
                        Convert.ToString(GetValue(datum, this.SfDataSourceSettings.SfBubbleDataMapping.Size), System.Globalization.CultureInfo.InvariantCulture) : (this.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) && !string.IsNullOrEmpty(this.SfDataSourceSettings.ValueMapping) ? Convert.ToString(GetValue(datum, this.SfDataSourceSettings.ValueMapping), System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(GetValue(datum, axisYlabel), System.Globalization.CultureInfo.InvariantCulture);
                    // A missing or empty record value is compared as "0".
                    cellValue = string.IsNullOrEmpty(cellValue) ? "0" : cellValue;
                    // A null cell is compared as 0 only when the label counts match. Otherwise it
                    // stays null, its text is null, and it can never equal the non-empty
                    // cellValue.
                    cell = !cell.HasValue && this.SfHeatMapYAxis.Labels.Length == this.YAxisLabel.Count ? 0 : cell;
                    // Matching is by invariant text, so a cell of 2.5 gives "2.5". A record must
                    // produce the same text, and its X and Y keys must equal the labels at j and
                    // i.
                    if (((cell?.ToString(CultureInfo.InvariantCulture) == cellValue) && (this.XAxisLabel[j] == x) && (y == this.YAxisLabel[i])))
                    {
                        // Only the first matching record is used; later duplicates are ignored.
                        data = dataList[dataIndex];
                        break;
                    }
                }
            }
            else
            {
                // The Value entry is null for an empty cell. The indexes are read as [row i,
                // column j], the same order as the labels.
                Dictionary<string, string> dataInfo = new Dictionary<string, string>
                {
                    { "XLabel", this.XAxisLabel[j] },
                    { "YLabel", this.YAxisLabel[i] },
                    { "Value", this.CompleteDataSource[i, j]?.ToString(CultureInfo.InvariantCulture) },
                };
                data = dataInfo;
            }

            return data;
        }

        /// <summary>
        /// Trims the labels.
        /// </summary>
        /// <param name="labels">Labels to be trimmed.</param>
        /// <param name="fontSize">Font size of the labels.</param>
        /// <param name="maxLabelWidth">Maximum width taken by any labels.</param>
        /// <returns>Returns the array of trimmed labels.</returns>
        private static string[] TrimLabels(string[] labels, double fontSize, double maxLabelWidth)
        {
            // Trims the array in place and returns the same instance.
            for (int i = 0; i < labels.Length; i++)
            {
                string label = labels[i];
                if (HeatMapHelper.MeasureText(label, fontSize).Width > maxLabelWidth)
                {
                    // Drops one character at a time from the end and appends "...". "January"
                    // first tries "Januar...", then "Janua...", and so on down to "..." when j
                    // reaches 0.
                    for (int j = label.Length - 1; j >= 0; j--)
                    {
                        label = label.Substring(0, j) + "...";
                        if (HeatMapHelper.MeasureText(label, fontSize).Width <= maxLabelWidth)
                        {
                            break;
                        }
                        else if (maxLabelWidth == 0)
                        {
                            // With no room at all, any label that overflows is reduced to "..."
                            // after a single try.
                            label = "...";
                            break;
                        }
                    }
                }

                // Labels that already fit are written back unchanged.
                labels[i] = label;
            }

            return labels;
        }
        #endregion

        #region Client to Component
        /// <summary>
        /// Function to handle client events.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <param name="selectionBounds">The selection bounds.</param>
        /// <param name="elementSize">The element size.</param>
        /// <param name="isCellTapHold">The cell tap hold.</param>
        /// <param name="checkCtrlKey">The ctrl key.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        [JSInvokable]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Usage", "BL0005", Justification = "Using Framework Code")]
        public async Task HeatMapMouseLeave(HeatMapMouseEventArgs e, Dictionary<string, double> selectionBounds, Dictionary<string, int> elementSize, bool isCellTapHold, bool checkCtrlKey)
        {
            // Nothing happens without event data, including no re-render.
            if (e != null)
            {
                // The tooltip is removed only when the pointer has left the cell area spanned by
                // RectPosition.
                if (!this.IsHeatMapBoundary(e.ClientX, e.ClientY))
                {
                    await this.RemoveTooltip(false, e.Target);
                }

                if (selectionBounds != null)
                {
                    // A selection in progress is finished through the mouse-up path, so a drag
                    // that leaves the component still completes.
                    await this.HeatMapMouseUp(e, selectionBounds, elementSize, isCellTapHold, checkCtrlKey);
                }
                else if (this.AllowTitleTooltipRender || ((!string.IsNullOrEmpty(this.HeatMapAxisModule.XYLabel) && this.HeatMapAxisModule.IsAxisLabelTooltip) || this.HeatMapLegendModule.IsLegendTitleTooltip))
                {
                    // Clears every title, axis-label and legend-title tooltip flag together, then
                    // re-renders once so none of them stays visible.
                    this.AllowTitleTooltipRender = false;
                    this.HeatMapAxisModule.XYLabel = string.Empty;
                    this.HeatMapAxisModule.IsAxisLabelTooltip = false;
                    this.HeatMapLegendModule.IsLegendTitleTooltip = false;
                    this.StateHasChanged();
                }
            }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Calculates the bound.
        /// </summary>
        internal void CalculateBound()
        {
            // The title gap is 10 with a visible horizontal gradient legend or a title size of
            // "0px", otherwise 16. It is added to the measured text height to give TitleHeight.
            int padding = (this.IsHorizontalGradient && this.SfLegendSettings.Visible) || this.SfTitleSettings.HeatMapTextStyle.Size == "0px" ? 10 : 16;
            this.TitleHeight = this.TitleTextHeight + padding;
            int marginLeft = Convert.ToInt32(this.SfMargin.Left);
            int marginRight = Convert.ToInt32(this.SfMargin.Right);
            // Margins are rounded by Convert.ToInt32 before being subtracted. AvailableWidth 500
            // with margins 10 and 10 leaves 480.
            int width = this.AvailableWidth - marginLeft - marginRight;
            int marginTop = Convert.ToInt32(this.SfMargin.Top) + this.TitleHeight;
            int marginBottom = Convert.ToInt32(this.SfMargin.Bottom);
            int height = this.AvailableHeight - marginTop - marginBottom;
            // The X axis band is reserved from the height before any title or multi-level space is
            // taken.
            this.InitialClipRect.Height = height - this.XAxisMaxHeight;
            this.InitialClipRect.Width = width;
            this.InitialClipRect.X = marginLeft;
            this.InitialClipRect.Y = marginTop;
            if (this.SfHeatMapXAxis.HeatMapTitle != null && !string.IsNullOrEmpty(this.SfHeatMapXAxis.HeatMapTitle.Text))
            {
                // The X axis title takes its text height plus Padding from the plot height.
                this.InitialClipRect.Height = this.InitialClipRect.Height - (SfHeatMap<TValue>.MeasureTextSize(this.SfHeatMapXAxis.HeatMapTitle.Text, this.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Size).Height + this.Padding);
                // An opposed X axis puts its title at the top, so the plot moves down by the same
                // amount. Otherwise Y is unchanged.
                this.InitialClipRect.Y = this.SfHeatMapXAxis.OpposedPosition ? this.InitialClipRect.Y + SfHeatMap<TValue>.MeasureTextSize(this.SfHeatMapXAxis.HeatMapTitle.Text, this.SfHeatMapXAxis.HeatMapTitle.HeatMapTextStyle.Size).Height + this.Padding : this.InitialClipRect.Y;
            }

            if (this.SfHeatMapYAxis.HeatMapTitle != null && !string.IsNullOrEmpty(this.SfHeatMapYAxis.HeatMapTitle.Text))
            {
                double titleHeight = SfHeatMap<TValue>.MeasureTextSize(this.SfHeatMapYAxis.HeatMapTitle.Text, this.SfHeatMapYAxis.HeatMapTitle.HeatMapTextStyle.Size).Height;
                this.InitialClipRect.Width = this.InitialClipRect.Width - (titleHeight + this.Padding);
                // The Y axis title is rotated, so its text height is taken from the width. The
                // plot shifts right only when the title sits on the left.
                this.InitialClipRect.X = this.SfHeatMapYAxis.OpposedPosition ? this.InitialClipRect.X : this.InitialClipRect.X + titleHeight + this.Padding;
            }

            if (this.SfHeatMapXAxis.SfMultiLevelLabels.Count > 0 || this.SfHeatMapYAxis.SfMultiLevelLabels.Count > 0)
            {
                // A copy is used so the sizing pass below does not disturb InitialClipRect.
                Rect tempInitialClipRect = new Rect
                {
                    Height = this.InitialClipRect.Height,
                    Width = this.InitialClipRect.Width,
                    X = this.InitialClipRect.X,
                    Y = this.InitialClipRect.Y,
                };

                this.XMultiLevelPosition.Clear();
                this.YMultiLevelPosition.Clear();
                // Label sizes are measured twice. The second pass uses the rect already reduced by
                // MeasureAxis on the copy, before the real rect is measured.
                this.CalculateMultiLevelLabelSize(tempInitialClipRect);
                tempInitialClipRect = this.HeatMapAxisModule.MeasureAxis(tempInitialClipRect);
                this.CalculateMultiLevelLabelSize(tempInitialClipRect);
                // The final plot rect comes from measuring the axes against the original rect.
                this.InitialClipRect = this.HeatMapAxisModule.MeasureAxis(this.InitialClipRect);

                // Multi level label axis calculation
                for (int i = 0; i < this.SfHeatMapXAxis.SfMultiLevelLabels.Count; i++)
                {
                    // Label positions are computed only after the final InitialClipRect is set,
                    // one per label in index order.
                    var rect = this.HeatMapAxisModule.GetMultiLevelLabelPosition(true, this.SfHeatMapXAxis, i);
                    this.XMultiLevelPosition.Add(rect);
                }

                for (int i = 0; i < this.SfHeatMapYAxis.SfMultiLevelLabels.Count; i++)
                {
                    var rect = this.HeatMapAxisModule.GetMultiLevelLabelPosition(false, this.SfHeatMapYAxis, i);
                    this.YMultiLevelPosition.Add(rect);
                }
            }
            else
            {
                // Without multi-level labels, the axes are measured once directly on the plot
                // rect.
                this.InitialClipRect = this.HeatMapAxisModule.MeasureAxis(this.InitialClipRect);
            }
        }

        /// <summary>
        /// Calculates the multi level label size.
        /// </summary>
        /// <param name="tempRect">The temp rect.</param>
        private void CalculateMultiLevelLabelSize(Rect tempRect)
        {
            // Both lists are rebuilt from scratch, so each holds exactly one entry per multi-level
            // label, in label order.
            this.XAxisMultiLevelLabelMaxHeight.Clear();
            this.YAxisMultiLevelLabelMaxWidth.Clear();
            for (int i = 0; i < this.SfHeatMapXAxis.SfMultiLevelLabels.Count; i++)
            {
                // The same helper serves both axes. The flag selects height for X and width for Y.
                var maxHeight = this.HeatMapAxisModule.GetMultiLevelLabelHeight(this.SfHeatMapXAxis, tempRect, i, true);
                this.XAxisMultiLevelLabelMaxHeight.Add(maxHeight);
            }

            for (int i = 0; i < this.SfHeatMapYAxis.SfMultiLevelLabels.Count; i++)
            {
                var maxWidth = this.HeatMapAxisModule.GetMultiLevelLabelHeight(this.SfHeatMapYAxis, tempRect, i, false);
                this.YAxisMultiLevelLabelMaxWidth.Add(maxWidth);
            }
        }

        /// <summary>
        /// Gets the multi level label maximum height.
        /// </summary>
        /// <param name="multiLevelLabels">The multi level labels.</param>
        /// <returns> The value.</returns>
        internal static int GetMultiLevelLabelMaxHeight(List<int> multiLevelLabels)
        {
            // Sums rather than takes the maximum: levels of 20 and 15 give 35, and an empty list
            // gives 0.
            int height = 0;
            for (int i = 0; i < multiLevelLabels.Count; i++)
            {
                height += multiLevelLabels[i];
            }

            return height;
        }

        /// <summary>
        /// Gets title text attributes.
        /// </summary>
        /// <returns> The title attribute.</returns>
        internal Dictionary<string, object> TitleAttribute()
        {
            // Only the font style comes from the settings; the rest is fixed. The x centre uses
            // integer division, so a width of 501 gives 250.
            return new Dictionary<string, object> { { "id", this.ID + "_HeatmapTitle" }, { "font-size", "15px" }, { "font-style", this.SfTitleSettings.HeatMapTextStyle.FontStyle }, { "font-weight", 500 }, { "fill", "#424242" }, { "x", this.AvailableWidth / 2 }, { "y", 25 }, { "dominant-baselin", "auto" }, { "text-anchor", "middle" }, { "font-family", "Segoe UI" } };
        }
        #endregion

        #region private methods

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <returns>The value.</returns>
        private Dictionary<string, object> GetProperties()
        {
            // Selection flags gathered into one name-to-value map, with the tile shape reduced to
            // a rect/not-rect flag.
            return new Dictionary<string, object>
            {
                { "EnableMultiSelect", this.EnableMultiSelect },
                { "AllowSelection", this.AllowSelection },
                { "IsRectType", this.SfCellSettings.TileType == CellType.Rect },
            };
        }

        /// <summary>
        /// Gets the legend properties.
        /// </summary>
        /// <returns>The value.</returns>
        private Dictionary<string, object> GetLegendProperties()
        {
            // LabelCollections is copied with ToArray, so later changes to the collection do not
            // alter the returned map.
            return new Dictionary<string, object>
            {
                { "IsLegendOnlyRender", true },
                { "LegendLabels", this.LabelCollections.ToArray() },
                { "LegendTextStyle", this.SfLegendSettings.HeatMapTextStyle },
            };
        }

        /// <summary>
        /// Remove the gradient legend arrow.
        /// </summary>
        private void RemoveGradientLegendArrow()
        {
            // Applies only when a gradient palette shows its legend pointer.
            if (this.SfLegendSettings.ShowGradientPointer && this.SfLegendSettings.Visible && this.SfPaletteSettings.Type == PaletteType.Gradient)
            {
                // Clears the pointer direction only if one is set.
                if (!string.IsNullOrEmpty(this.GradientPointRef?.Direction))
                {
                    this.GradientPointRef?.ChangeDirection(string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the current rectangle.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>The value.</returns>
        private RectModel GetCurrentRect(double x, double y)
        {
            // The first cell gives the grid origin and the cell size. All cells share that size
            // because RenderCell divides the rect evenly.
            RectModel cellRect = this.RectPosition.ElementAt(0);
            // Columns use Ceiling and are capped at the label count. With X 50, width 20 and x 95,
            // 45 / 20 = 2.25 becomes 3, i.e. column index 2. A point exactly on the boundary at x
            // 90 gives 2, the left cell.
            var xpos = Math.Ceiling((x - cellRect.X) / cellRect.Width) < this.XAxisLabel.Count ? Math.Ceiling((x - cellRect.X) / cellRect.Width) : this.XAxisLabel.Count;
            var ypos = Math.Floor((y - cellRect.Y) / cellRect.Height) < this.YAxisLabel.Count ? Math.Floor((y - cellRect.Y) / cellRect.Height) : this.YAxisLabel.Count > 0 ? this.YAxisLabel.Count - 1 : 0;
            // A point on the left edge gives 0 and is moved to the first column before the 1 is
            // subtracted.
            xpos = xpos == 0 ? 1 : xpos;
            return this.ClonedPosition[(int)ypos, (int)xpos - 1];
        }

        /// <summary>
        /// Heats the map boundary.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>The value.</returns>
        private bool IsHeatMapBoundary(double x, double y)
        {
            var boundary = false;
            int borderWidth = 5;
            // With no rendered cells the point is always outside.
            if (this.RectPosition.Count > 0)
            {
                var firstRect = this.RectPosition.ElementAt(0);
                var lastRect = this.RectPosition.ElementAt(this.RectPosition.Count - 1);
                if (1 > borderWidth && x >= firstRect.X && y >= firstRect.Y && x <= lastRect.X + lastRect.Width && y <= lastRect.Y + lastRect.Height && this.SfCellSettings.TileType == CellType.Rect)
                {
                    RectModel currentRect = this.GetCurrentRect(x, y);
                    var height = lastRect.Height;
                    var width = lastRect.Width;
                    var borderThickness = this.SfCellSettings.SfHeatMapBorder.Width / 2;
                    boundary = (x >= currentRect.X + borderThickness && y >= currentRect.Y + borderThickness && x <= currentRect.X + (width - borderThickness) && y <= currentRect.Y + (height - borderThickness)) ? true : false;
                }
                else
                {
                    // RenderCell adds rects row by row, so the last rect is the bottom-right cell.
                    // The test is the inclusive box from the first cell's top-left to the last
                    // cell's bottom-right.
                    boundary = x >= firstRect.X && y >= firstRect.Y && x <= lastRect.X + lastRect.Width && y <= lastRect.Y + lastRect.Height;
                }
            }

            return boundary;
        }

        /// <summary>
        /// Render cells.
        /// </summary>
        private void RenderCell()
        {
            // Runs only while cellDetails is empty and the plot has size, so cells are built once
            // until that list is cleared.
            if (this.cellDetails.Count == 0 && this.InitialClipRect.Width != 0 && this.InitialClipRect.Height != 0)
            {
                // Sized to the full data, which may be larger than the rendered grid. Only the
                // rendered cells are filled.
                this.ClonedPosition = new RectModel[this.CompleteDataSource.GetLength(0), this.CompleteDataSource.GetLength(1)];
                this.RectPosition.Clear();
                this.rectValueList.Clear();
                this.fontSizeList.Clear();
                int count = 1;
                // Cell width is the plot width over the column count. A width of 600 over 12
                // columns gives 50px. A DateTime axis with bounds or Interval 1 uses the smaller
                // of its interval count and the label count.
                double rectWidth = this.InitialClipRect.Width / (this.SfHeatMapXAxis.ValueType == ValueType.DateTime ? (this.SfHeatMapXAxis.Minimum == null && this.SfHeatMapXAxis.Maximum == null && this.SfHeatMapXAxis.Interval != 1) ? DateTimeXAxisLabelInterval.Count : (GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) <= XAxisLabel.Count ? GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) : XAxisLabel.Count) : this.XAxisCellLength);
                double rectHeight = this.InitialClipRect.Height / (this.SfHeatMapYAxis.ValueType == ValueType.DateTime ? (this.SfHeatMapYAxis.Minimum == null && this.SfHeatMapYAxis.Maximum == null && this.SfHeatMapYAxis.Interval != 1) ? DateTimeYAxisLabelInterval.Count : (GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) <= YAxisLabel.Count ? GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) : YAxisLabel.Count) : this.YAxisCellLength);
                // Same counting rule as the overlay's columns, applied to rows. On DateTime axes
                // it is capped by the label count like the cell size.
                int yCellLength = this.SfHeatMapYAxis.ValueType != ValueType.DateTime ? ((this.SfHeatMapYAxis.ValueType != ValueType.Category || this.SfHeatMapYAxis.Labels != null) && (this.SfHeatMapYAxis.ValueType != ValueType.Numeric || this.CompleteDataSource.GetLength(0) <= this.YAxisCellLength) && (this.SfHeatMapYAxis.ValueType != ValueType.Category || this.SfHeatMapYAxis.Minimum == null) ? this.CompleteDataSource.GetLength(0) : this.YAxisCellLength) : (this.SfHeatMapYAxis.Minimum == null && this.SfHeatMapYAxis.Maximum == null && this.SfHeatMapYAxis.Interval != 1) ? DateTimeYAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) <= YAxisLabel.Count ? GetDateTimeIntervalCount(DateTimeYAxisLabelInterval) : YAxisLabel.Count;

                int xCellLength = this.SfHeatMapXAxis.ValueType != ValueType.DateTime ? ((this.SfHeatMapXAxis.ValueType != ValueType.Category || this.SfHeatMapXAxis.Labels != null) && (this.SfHeatMapXAxis.ValueType != ValueType.Numeric || this.CompleteDataSource.GetLength(1) <= this.XAxisCellLength) && (this.SfHeatMapXAxis.ValueType != ValueType.Category || this.SfHeatMapXAxis.Minimum == null) ? this.CompleteDataSource.GetLength(1) : this.XAxisCellLength) : (this.SfHeatMapXAxis.Minimum == null && this.SfHeatMapXAxis.Maximum == null && this.SfHeatMapXAxis.Interval != 1) ? DateTimeXAxisLabelInterval.Count : GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) <= XAxisLabel.Count ? GetDateTimeIntervalCount(DateTimeXAxisLabelInterval) : XAxisLabel.Count;
                // Rows are the outer loop, so count and RectPosition run row by row: ids
                // _HeatMapRect_1, _2, … along the first row.
                for (int i = 0; i < yCellLength; i++)
                {
                    for (int j = 0; j < xCellLength; j++)
                    {
                        // In row or column gradient mode, the palette range is reset from that
                        // row's or column's own minimum and maximum and rebuilt for every cell.
                        if (this.SfPaletteSettings.ColorGradientMode == ColorGradientMode.Row && this.SfPaletteSettings.Type != PaletteType.Fixed)
                        {
                            this.DataSourceMinValue = this.DataMinValue[i];
                            this.DataSourceMaxValue = this.DataMaxValue[i];
                            this.HeatMapPaletteModule?.GetColorCollection();
                        }
                        else if (this.SfPaletteSettings.ColorGradientMode == ColorGradientMode.Column && this.SfPaletteSettings.Type != PaletteType.Fixed)
                        {
                            this.DataSourceMinValue = this.DataMinValue[j];
                            this.DataSourceMaxValue = this.DataMaxValue[j];
                            this.HeatMapPaletteModule?.GetColorCollection();
                        }

                        double itemX = this.InitialClipRect.X + (rectWidth * j);
                        double itemY = this.SfHeatMapXAxis.OpposedPosition ? this.XAxisMaxHeight + GetMultiLevelLabelMaxHeight(XAxisMultiLevelLabelMaxHeight) + this.InitialClipRect.Y + (rectHeight * i) : this.InitialClipRect.Y + (rectHeight * i);
                        // An empty cell uses EmptyPointColor, or the theme's empty colour when
                        // that is blank. Any other cell is coloured by value.
                        string fillColor = !this.CompleteDataSource[i, j].HasValue ? string.IsNullOrEmpty(this.SfPaletteSettings.EmptyPointColor) ? this.HeatmapThemeStyle.EmptyCellColor : this.SfPaletteSettings.EmptyPointColor : this.HeatMapPaletteModule.GetColorByValue(Convert.ToDouble(this.CompleteDataSource[i, j], System.Globalization.CultureInfo.InvariantCulture));
                        // An empty cell's text is the empty string. Values are formatted with the
                        // component culture.
                        string cellRectValue = this.CompleteDataSource[i, j] != null ? this.CompleteDataSource[i, j].Value.ToString(this.Culture) : this.CompleteDataSource[i, j].ToString();
                        // With a selection, selected cells stay at 1 and the rest fade to 0.3.
                        // With only a single-cell selection flag, every cell fades.
                        this.Opacity = (this.selectedRectPosition.Count > 0) ? (HeatMapHelper.IsCellSelected(this.selectedRectPosition, this.ID + "_HeatMapRect_" + count.ToString(), this.AllowSelection)) ? 1 : 0.3 : this.isSingleCellSelected ? 0.3 : 1;
                        string borderColor = this.SfCellSettings.SfHeatMapBorder.Color;
                        string fontSize = this.SfCellSettings.HeatMapTextStyle.Size;
                        // A CellRendering handler may replace the text, border and fill. The font
                        // size from the event is not read back.
                        if (this.Event.CellRendering.HasDelegate)
                        {
                            HeatMapCellRenderEventArgs args = this.CellRenderingEvent(rectWidth, rectHeight, fillColor, borderColor, fontSize, cellRectValue, i, j);
                            cellRectValue = args.CellValue;
                            borderColor = args.BorderColor;
                            fillColor = args.CellColor;
                        }
                        else
                        {
                            // These lists get entries only when no handler is attached.
                            this.rectValueList.Add(cellRectValue);
                            this.fontSizeList.Add(fontSize);
                        }

                        // Category axes without Labels but with a Minimum or Maximum are rendered
                        // from numeric label text.
                        if (this.SfHeatMapXAxis.ValueType == ValueType.Category && this.SfHeatMapXAxis.Labels == null)
                        {
                            if (this.SfHeatMapXAxis.Minimum != null || this.SfHeatMapXAxis.Maximum != null)
                            {
                                // double.Parse throws a FormatException if such a label is not
                                // numeric. Columns past the label list count as 0.
                                double xValue = j < this.XAxisLabel.Count ? double.Parse(this.XAxisLabel[j], System.Globalization.CultureInfo.InvariantCulture) : 0;
                                if (this.SfHeatMapXAxis.Minimum != null && double.Parse(this.SfHeatMapXAxis.Minimum.ToString(), System.Globalization.CultureInfo.InvariantCulture) < 0 && xValue < 0)
                                {
                                    // With a negative Minimum, cells on negative labels take their
                                    // colour and text from GetColorAndRectValues instead.
                                    this.GetColorAndRectValues(out fillColor, out cellRectValue);
                                }
                            }
                        }

                        if (this.SfHeatMapYAxis.ValueType == ValueType.Category && this.SfHeatMapYAxis.Labels == null)
                        {
                            if (this.SfHeatMapYAxis.Minimum != null || this.SfHeatMapYAxis.Maximum != null)
                            {
                                double yValue = i < this.YAxisLabel.Count ? double.Parse(this.YAxisLabel[i], System.Globalization.CultureInfo.InvariantCulture) : 0;
                                if (this.SfHeatMapYAxis.Minimum != null && double.Parse(this.SfHeatMapYAxis.Minimum.ToString(), System.Globalization.CultureInfo.InvariantCulture) < 0 && yValue < 0)
                                {
                                    this.GetColorAndRectValues(out fillColor, out cellRectValue);
                                }
                            }
                        }

                        // The drawing model is added before the rect below, so it exists even if
                        // building the rect fails.
                        this.cellDetails.Add(new CellModel()
                        {
                            Id = this.ID + "_HeatMapRect_" + count.ToString(),
                            BorderColor = borderColor,
                            Fill = fillColor,
                            X = itemX,
                            Y = itemY,
                            Height = rectHeight,
                            Width = rectWidth,
                            Opacity = this.Opacity,
                        });

                        // Index errors, such as label lists shorter than the loop counts, are
                        // caught per cell. That cell then gets no RectModel.
                        try
                        {
                            RectModel rect = new RectModel()
                            {
                                Width = rectWidth,
                                Height = rectHeight,
                                XValue = this.XAxisLabel[j],
                                XLabel = this.XAxisLabel[j],
                                YLabel = this.YAxisLabel[i],
                                X = itemX,
                                Y = itemY,
                                YValue = this.YAxisLabel[i],
                                Value = cellRectValue.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                ID = this.ID + "_HeatMapRect_" + count.ToString(),
                                XIndex = i,
                                YIndex = j,
                            };
                            // The same rect goes into the flat list and the grid. XIndex holds the
                            // row i and YIndex the column j.
                            this.RectPosition.Add(item: rect);
                            this.ClonedPosition[i, j] = rect;
                            count++;
                        }
                        catch (Exception ex)
                        {
                            // On failure only the message is printed and count is not advanced.
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
