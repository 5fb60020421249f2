/*
 * Handles pointer events that JavaScript forwards to the heat map: moves drive cell tooltips, the
 * gradient legend pointer, smart-legend tooltips and tooltips for trimmed title, axis and
 * legend-title labels, while releases build, toggle and report the cell selection. Both handlers
 * first shift client coordinates into element space by subtracting the element's left and top
 * offsets, then test IsHeatMapBoundary and resolve the cell under the pointer with GetCurrentRect.
 * They communicate with the render pass through shared state (MouseX/MouseY, IsTooltipRender,
 * AllowTitleTooltipRender, the axis and legend module flags and selectedRectPosition), which takes
 * effect after StateHasChanged. A TooltipRendering handler can cancel a cell tooltip or replace
 * its text before it is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Syncfusion.Blazor.HeatMap.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Internal;
using static Syncfusion.Blazor.HeatMap.Internal.HeatMapHelper;
using System.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Web;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// The HeatMap control provides a graphical representation of  numbers or colors in two-dimensional surfaces, known as tiles or cells,whose haves any number of ranges needed by the user.
    /// </summary>
	public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
    {
        /// <summary>
        /// Mouse downs privately handles the mousedown event and performs the corresponding actions.
        /// </summary>
        /// <param name="args">Object specifies the mousedown arguments.</param>
        /// <param name="elementSize">Contains the client element width and height.</param>
        /// <param name="isTemplateRendered">When it is ture the template is rendered.</param>
        /// <param name="isDevice">When it is true it is running on mobile.</param>
        /// <returns>Task.</returns>
        [JSInvokable]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public async Task HeatMapMouseMove(HeatMapMouseEventArgs args, Dictionary<string, int> elementSize, bool isTemplateRendered, bool isDevice)
        {
            // When the arguments or element size are null, the move is ignored and no tooltip
            // state changes.
            if (args != null && elementSize != null)
            {
                // Runs only when the two-dimensional data source has at least one row and one
                // column; a null source makes the comparison false and skips everything.
                if (this.CompleteDataSource?.GetLength(0) > 0 && this.CompleteDataSource?.GetLength(1) > 0)
                {
                    // Touch events carry their position in ChangedTouches, mouse events in
                    // ClientX; subtracting the element offset makes it element-relative, e.g.
                    // ClientX 300 with left 100 gives 200.
                    args.ClientX = (args.Type.Contains("touch", StringComparison.InvariantCulture) ? args.ChangedTouches.ClientX : args.ClientX) - elementSize["left"];
                    args.ClientY = (args.Type.Contains("touch", StringComparison.InvariantCulture) ? args.ChangedTouches.ClientY : args.ClientY) - elementSize["top"];
                    if (this.IsHeatMapBoundary(args.ClientX, args.ClientY))
                    {
                        // The pointer is inside the plot area here, so GetCurrentRect returns the
                        // tile whose bounds contain the point.
                        RectModel rectModel = this.GetCurrentRect(args.ClientX, args.ClientY);
                        bool cancel = false;
                        // Default tooltip text is "x | y: value", with the value formatted using
                        // the HTML-decoded cell format string.
                        rectModel.DisplayText = rectModel?.XValue + " | " + rectModel?.YValue + ": " + Legend<TValue>.FormatValue(rectModel?.Value, HttpUtility.HtmlDecode(this.SfCellSettings.Format));
                        // A tile with an empty value or one that is not visible gets no tooltip;
                        // the else branch removes any open one.
                        if (!string.IsNullOrEmpty(rectModel.Value) && rectModel.Visible)
                        {
                            // The pointer value comes from the bubble data when bubbles are sized
                            // and coloured by a mapped colour field, otherwise from the main data,
                            // read at the tile's x and y indices with current-culture conversion.
                            double value = this.SfDataSourceSettings.SfBubbleDataMapping != null && !string.IsNullOrEmpty(this.SfDataSourceSettings.SfBubbleDataMapping.Color) && this.SfCellSettings.BubbleType == BubbleType.SizeAndColor && this.BubbleDataSource != null ?
                                Convert.ToDouble(this.BubbleDataSource[rectModel.XIndex, rectModel.YIndex], CultureInfo.CurrentCulture) :
                                Convert.ToDouble(this.CompleteDataSource[rectModel.XIndex, rectModel.YIndex], CultureInfo.CurrentCulture);
                            // The pointer needs a visible legend with ShowGradientPointer enabled
                            // and a gradient palette.
                            if (this.SfLegendSettings.ShowGradientPointer && this.SfLegendSettings.Visible && this.SfPaletteSettings.Type == PaletteType.Gradient)
                            {
                                // It applies only when tiles are coloured by value: Color or
                                // SizeAndColor bubbles, or Rect tiles.
                                if (this.SfCellSettings.BubbleType == BubbleType.Color || this.SfCellSettings.BubbleType == BubbleType.SizeAndColor || this.SfCellSettings.TileType == CellType.Rect)
                                {
                                    // The gradient pointer is moved only in Table gradient mode.
                                    if (this.SfPaletteSettings.ColorGradientMode == ColorGradientMode.Table)
                                    {
                                        this.Visibility = "visible";
                                        // The direction is worked out from where the value falls
                                        // within the legend rectangle and then pushed to the
                                        // pointer component, which redraws itself.
                                        this.GradientDirection = this.HeatMapLegendModule.GetGradientDirection(value, this.LegendRectValues);
                                        this.GradientPointRef.ChangeDirection(this.GradientDirection);
                                    }
                                }
                            }
                            if (this.Event?.TooltipRendering.HasDelegate == true)
                            {
                                // The handler receives the tile's details and can set Cancel or
                                // supply Content.
                                TooltipEventArgs tooltipArgs = this.GetTooltipEventArgs(rectModel);
                                await SfBaseUtils.InvokeEvent<TooltipEventArgs>(this.Event?.TooltipRendering, tooltipArgs);
                                cancel = tooltipArgs.Cancel;
                                // Only the first Content entry replaces the text; null or empty
                                // Content keeps the default text.
                                rectModel.DisplayText = tooltipArgs.Content != null && tooltipArgs.Content.Length > 0 ? tooltipArgs.Content[0] : rectModel?.DisplayText;
                            }
                            if (!cancel)
                            {
                                // The touch flag is passed so the tooltip can be rendered for
                                // touch input.
                                await this.RenderTooltip(rectModel, args.Type.Contains("touch", StringComparison.InvariantCulture));
                                if (this.SfTooltipSettings != null && this.SfTooltipSettings.Enable && this.SfTooltipSettings.Template != null)
                                {
                                    // A template tooltip stays open only while the target id names
                                    // a cell, a cell label or a selected cell; any other target
                                    // closes it.
                                    if (args.Target.Contains("HeatMapRect", StringComparison.InvariantCulture) || args.Target.Contains("HeatMapRectLabel", StringComparison.InvariantCulture) || args.Target.Contains("selectedCells", StringComparison.InvariantCulture))
                                    {
                                        // The previous IsTooltipRender value is kept so a change
                                        // reported by the client can be detected.
                                        bool renderTooletip = this.IsTooltipRender;
                                        this.IsTooltipRender = isTemplateRendered;
                                        SfHeatMap<TValue>.MeasureTextSize(rectModel.DisplayText, this.SfTooltipSettings.TextStyle.Size);
                                        // The pointer position and the cell value and labels are
                                        // stored for the re-render that follows.
                                        this.MouseX = args.ClientX;
                                        this.MouseY = args.ClientY;
                                        this.HeatMapTooltipModule.CellValue = rectModel.Value;
                                        this.HeatMapTooltipModule.XLabelCell = rectModel.XLabel;
                                        this.HeatMapTooltipModule.YLabelCell = rectModel.YLabel;
                                        // Re-renders and asks the script to place the template
                                        // when a template is rendered, or when the flag has just
                                        // changed, so a template that was showing is refreshed as
                                        // it goes away.
                                        if (isTemplateRendered || renderTooletip != isTemplateRendered)
                                        {
                                            StateHasChanged();
                                            await this.InvokeMethod("sfBlazor.HeatMap.renderTooltipTemplate", this.ID, this.MouseX, this.MouseY);
                                        }
                                    }
                                    else
                                    {
                                        await this.RemoveTooltip(false, args.Target);
                                    }
                                }
                            }
                        }
                        else
                        {
                            await this.RemoveTooltip(false, args.Target);
                        }

                        rectModel = null;
                    }
                    else
                    {
                        // The pointer is outside the plot area, so any cell tooltip is removed.
                        await this.RemoveTooltip(false, args.Target);
                    }
                    // Smart-legend tooltips are shown only when smart legend is on and its labels
                    // are not displayed.
                    if (args.Target.Contains(this.ID + "_Smart_Legend", StringComparison.InvariantCulture) && this.SfLegendSettings.EnableSmartLegend && this.SfLegendSettings.LabelDisplayType == LabelDisplayType.None)
                    {
                        this.HeatMapLegendModule.isLegendLabel = true;
                        this.HeatMapTooltipModule.TooltipInitialize();
                        StateHasChanged();
                        // The item index is the text after the last 'd' of the target id, e.g.
                        // "chart_Smart_Legend3" gives 3.
                        int index = Convert.ToInt32(args.Target.Substring(args.Target.LastIndexOf('d') + 1), CultureInfo.InvariantCulture);
                        // Anchors the tooltip at the centre of the legend item along the gradient
                        // direction: half of the legend length divided by the item count, less one
                        // when IsValuePropertyNull, e.g. width 400 with 4 items gives an offset of
                        // 50.
                        RectModel rect = new RectModel
                        {
                            DisplayText = string.IsNullOrEmpty(this.ColorCollection[index].Label)  ? this.LabelCollections[index] : this.ColorCollection[index].Label,
                            X = this.LegendXCollections[index] + (this.IsHorizontalGradient ?
                                this.LegendRectValues.Width / (2 * (this.ColorCollection.Count - (this.IsValuePropertyNull ? 1 : 0))) : 0),
                            Y = this.LegendYCollections[index] + (!this.IsHorizontalGradient ?
                                this.LegendRectValues.Height / (2 * (this.ColorCollection.Count - (this.IsValuePropertyNull ? 1 : 0))) : 0),
                        };
                        // For a vertical legend the shared legend width is set to 10 before it is
                        // sent to the script.
                        this.LegendRectValues.Width = !this.IsHorizontalGradient ? 10 : this.LegendRectValues.Width;
                        // The script draws the tooltip itself and calls back into the tooltip
                        // module through the object reference.
                        await this.InvokeMethod("sfBlazor.HeatMap.renderTooltip", this.ID, this.ID + "_tooltip", DotNetObjectReference.Create<object>(this.TooltipModule), rect, this.LegendRectValues, null, null, false, this.SfTooltipSettings.TextStyle, this.SfTooltipSettings.Fill, this.SfTooltipSettings.Border, this.Theme.ToString(), string.Empty, this.IsHorizontalGradient);
                    }
                    // Label tooltips apply only to text that may be trimmed: the title when it was
                    // trimmed with Trim overflow, axis labels with any trim setting, and the
                    // legend title when trimmed.
                    if (args.Target == this.ID + "_HeatmapTitle" && this.IsTitleTrimmed && this.SfTitleSettings.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || (args.Target.Contains(this.ID + "_XAxis_Label", StringComparison.InvariantCulture) && (this.SfHeatMapXAxis.EnableTrim || this.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || this.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim) || (args.Target.Contains(this.ID + "_YAxis_Label", StringComparison.InvariantCulture) && (this.SfHeatMapYAxis.EnableTrim || this.SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || this.SfHeatMapYAxis.LabelIntersectAction == LabelIntersectAction.Trim)                     || args.Target == this.ID + "_legendTitle" && this.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextOverflow == TextOverflow.Trim && this.HeatMapLegendModule.LegendTrim)))
                    {
                        this.IsDevice = isDevice;
                        // Each target sets its own flag so the render pass knows which tooltip to
                        // draw.
                        if (args.Target == this.ID + "_HeatmapTitle")
                        {
                            this.AllowTitleTooltipRender = true;
                        }
                        else if (args.Target == this.ID + "_legendTitle")
                        {
                            this.HeatMapLegendModule.IsLegendTitleTooltip = true;
                        }
                        else if (args.Target.Contains(this.ID + "_XAxis_Label", StringComparison.InvariantCulture) || args.Target.Contains(this.ID + "_XAxis_Label_Border", StringComparison.InvariantCulture) || args.Target.Contains(this.ID + "_YAxis_Label", StringComparison.InvariantCulture) || args.Target.Contains(this.ID + "_YAxis_Label_Border", StringComparison.InvariantCulture))
                        {
                            // The label index follows "Label_Border" or "Label" in the target id,
                            // e.g. "chart_XAxis_Label5" gives 5 and "chart_XAxis_Label_Border2"
                            // gives 2.
                            int index = args.Target.Contains(this.ID + "_XAxis_Label_Border", StringComparison.InvariantCulture) || args.Target.Contains(this.ID + "_YAxis_Label_Border", StringComparison.InvariantCulture) ? Convert.ToInt32(args.Target.Split("Label_Border")[1], CultureInfo.InvariantCulture) : Convert.ToInt32(args.Target.Split("Label")[1], CultureInfo.InvariantCulture);
                            string trimmedLabel = string.Empty;
                            if (args.Target.Contains(this.ID + "_XAxis_Label", StringComparison.InvariantCulture) || args.Target.Contains(this.ID + "_XAxis_Label_Border", StringComparison.InvariantCulture))
                            {
                                // With an interval above 1 the element index is scaled by the
                                // interval to reach the label list, e.g. interval 3 and element 2
                                // give label 6.
                                index = this.SfHeatMapXAxis.Interval > 1 ? index * Convert.ToInt32(this.SfHeatMapXAxis.Interval) : index;
                                this.HeatMapAxisModule.XYLabel = this.XAxisLabel[index];
                                trimmedLabel = this.TrimmedXLabel[index];
                            }
                            else
                            {
                                index = this.SfHeatMapYAxis.Interval > 1 ? index * Convert.ToInt32(this.SfHeatMapYAxis.Interval) : index;
                                // Non-DateTime Y labels outside border targets are read from the
                                // end of the list, e.g. 5 labels and index 1 give entry 3.
                                this.HeatMapAxisModule.XYLabel = this.SfHeatMapYAxis.ValueType == ValueType.DateTime || args.Target.Contains(this.ID + "_YAxis_Label_Border", StringComparison.InvariantCulture) ? this.YAxisLabel[index] : this.YAxisLabel[this.YAxisLabel.Count - 1 - index];
                                trimmedLabel = this.SfHeatMapYAxis.ValueType == ValueType.DateTime || args.Target.Contains(this.ID + "_YAxis_Label_Border", StringComparison.InvariantCulture) ? this.TrimmedYLabel[index] : this.TrimmedYLabel[this.TrimmedYLabel.Length - 1 - index];
                            }
                            // The tooltip shows only when the rendered label was shortened with an
                            // ellipsis.
                            this.HeatMapAxisModule.IsAxisLabelTooltip = trimmedLabel.Contains("...", StringComparison.InvariantCulture);
                            this.HeatMapLegendModule.IsLegendTitleTooltip = false;
                        }

                        this.MouseX = args.ClientX;
                        // The label tooltip is placed 15 pixels below the pointer.
                        this.MouseY = args.ClientY + 15;
                        StateHasChanged();
                    }
                    else if (this.AllowTitleTooltipRender || (this.HeatMapAxisModule != null && !string.IsNullOrEmpty(this.HeatMapAxisModule.XYLabel) && this.HeatMapAxisModule.IsAxisLabelTooltip || this.HeatMapLegendModule != null && this.HeatMapLegendModule.IsLegendTitleTooltip))
                    {
                        this.AllowTitleTooltipRender = false;
                        this.HeatMapAxisModule.XYLabel = string.Empty;
                        this.HeatMapAxisModule.IsAxisLabelTooltip = false;
                        this.HeatMapLegendModule.IsLegendTitleTooltip = false;
                        StateHasChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Mouse up perform the corresponding actions.
        /// </summary>
        /// <param name="e">Object specifies the drag event arguments.</param>
        /// <param name="selectionBounds">Object specifies the dictionary.</param>
        /// <param name="elementSize">Client size of HeatMap element.</param>
        /// <param name="isCellTapHold">Specifies whether is a touch device or not.</param>
        /// <param name="checkCtrlKey">Specifies whether the Control key is pressed or not.</param>
        /// <returns>Task.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JSInvokable]
        public async Task HeatMapMouseUp(HeatMapMouseEventArgs e, Dictionary<string, double> selectionBounds, Dictionary<string, int> elementSize, bool isCellTapHold, bool checkCtrlKey)
        {
            if (e != null && selectionBounds != null && elementSize != null)
            {
                // When a drag rectangle has positive width and height, its bottom-right corner
                // stands in for the pointer position.
                e.ClientX = selectionBounds["height"] > 0 && selectionBounds["width"] > 0 ? selectionBounds["right"] : e.ClientX;
                e.ClientY = selectionBounds["height"] > 0 && selectionBounds["width"] > 0 ? selectionBounds["bottom"] : e.ClientY;
                e.ClientX = e.ClientX - elementSize["left"];
                e.ClientY = e.ClientY - elementSize["top"];
                // The Control key state comes from the client flag, not from the event arguments.
                e.CtrlKey = checkCtrlKey;
                // Selection is only for Rect tiles. A touchend selects only after a drag, a
                // tap-hold, or while a selection already exists, so a plain tap does not change
                // the selection.
                if (this.IsHeatMapBoundary(e.ClientX, e.ClientY) && this.AllowSelection && this.SfCellSettings.TileType == CellType.Rect && (e.Type == "mouseup" || e.Type == "mouseleave" || (e.Type == "touchend" && (selectionBounds["width"] > 0 || selectionBounds["height"] > 0 || isCellTapHold || this.selectedRectPosition.Count > 0))))
                {
                    RectModel currentRect = null;
                    // Without Control, a new selection replaces the old one.
                    if (!e.CtrlKey)
                    {
                        this.selectedRectPosition.Clear();
                    }

                    currentRect = this.GetCurrentRect(e.ClientX, e.ClientY);
                    // Text already on the tile is kept; otherwise the same "x | y: value" text
                    // used on move is built.
                    currentRect.DisplayText = string.IsNullOrEmpty(currentRect.DisplayText) ? currentRect?.XValue + " | " + currentRect?.YValue + ": " + Legend<TValue>.FormatValue(currentRect?.Value, HttpUtility.HtmlDecode(this.SfCellSettings.Format)) : currentRect.DisplayText;
                    // After a drag, the tile at the rectangle's top-left corner is the other end
                    // of the range; otherwise the range is the single current tile.
                    RectModel singleCellArea = selectionBounds["height"] > 0 && selectionBounds["width"] > 0 ? this.GetCurrentRect(selectionBounds["left"] - elementSize["left"], selectionBounds["top"] - elementSize["top"]) : currentRect;
                    // Control on a tile that is already selected removes it from the selection.
                    if (this.selectedRectPosition.Find(x => x.X == currentRect.X && x.Y == currentRect.Y) != null && e.CtrlKey)
                    {
                        int rectToBeRemoved = this.selectedRectPosition.FindIndex(x => x.X == currentRect.X && x.Y == currentRect.Y);
                        this.selectedRectPosition.RemoveAt(rectToBeRemoved);
                        // The flag is true only for a partial selection, e.g. 3 of 10 tiles gives
                        // true, while 0 or all 10 gives false.
                        this.isSingleCellSelected = this.selectedRectPosition.Count != 0 && this.selectedRectPosition.Count != this.RectPosition.Count;
                    }
                    else
                    {
                        // The tiles spanning the start and end tiles are appended to the
                        // selection.
                        List<RectModel> rect = GetSelectedCells(
                            currentRect, singleCellArea, this.RectPosition);
                        this.selectedRectPosition.AddRange(rect);
                        this.isSingleCellSelected = !(this.selectedRectPosition.Count < 1 || this.selectedRectPosition.Count == this.RectPosition.Count);
                    }

                    if (this.selectedRectPosition.Count > 0)
                    {
                        // The tooltip for the released tile is shown only when the target is a
                        // cell or selected cell and no handler cancels it.
                        if (e.Target.Contains("HeatMapRect", StringComparison.InvariantCulture) || e.Target.Contains("selectedCells", StringComparison.InvariantCulture))
                        {
                            bool cancel = false;
                            if (this.Event?.TooltipRendering.HasDelegate == true)
                            {
                                TooltipEventArgs args = this.GetTooltipEventArgs(currentRect);
                                await SfBaseUtils.InvokeEvent<TooltipEventArgs>(this.Event?.TooltipRendering, args);
                                cancel = args.Cancel;
                                args = null;
                            }

                            if (cancel != true)
                            {
                                await this.RenderTooltip(currentRect, e.Type.Contains("touch", StringComparison.InvariantCulture));
                            }
                        }

                        // The selected tiles are passed on so their opacity can be updated to
                        // highlight the selection.
                        await this.RemoveOpacity(this.selectedRectPosition);
                    }

                    // Marks the template tooltip for rendering when the release lands on a cell.
                    if (this.SfTooltipSettings.Enable && this.SfTooltipSettings.Template != null)
                    {
                        if (e.Target.Contains("HeatMapRect", StringComparison.InvariantCulture) || e.Target.Contains("selectedCells", StringComparison.InvariantCulture))
                        {
                            this.IsTooltipRender = true;
                        }
                    }

                    bool cancelSelection = false;
                    if (this.Event?.CellSelected.HasDelegate == true)
                    {
                        // Data refers to the live selection list, and the selected item values are
                        // set before the handler runs.
                        SelectedEventArgs args = new SelectedEventArgs();
                        args.Cancel = false;
                        args.Data = this.selectedRectPosition;
                        this.SetSelectedItemValues(this.selectedRectPosition);
                        await this.Event.CellSelected.InvokeAsync(args);
                        cancelSelection = args.Cancel;
                        args = null;
                    }

                    // The handler's Cancel decision is passed on so the selection can be undone
                    // when it is cancelled.
                    await this.HandleSelectionCancel(cancelSelection);
                    this.StateHasChanged();
                    currentRect = null;
                }
            }
        }
    }
}
