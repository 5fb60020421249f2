namespace Syncfusion.Blazor.HeatMap
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.JSInterop;
    using Syncfusion.Blazor.HeatMap.Internal;
    using Syncfusion.Blazor;

    /// <summary>
    /// The HeatMap component is used to visualize complex data through colors in a two-dimensional matrix.
    /// </summary>
    /// <typeparam name="TValue">Specifies the type of choice.</typeparam>
    public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
    {
        /// <summary>
        /// Gets or sets a value indicating whether to allow viewing multiple cells.
        /// </summary>
        [Parameter]
        public bool EnableMultiSelect { get; set; } = true;

        /// <summary>
        /// To validate user input.
        /// </summary>
        private bool enableMultiSelect { get; set; } = true;

        /// <summary>
        /// Gets or sets the `SfCellSettings` interface instance.
        /// </summary>
        internal HeatMapCellSettings SfCellSettings { get; set; } = new HeatMapCellSettings();

        /// <summary>
        /// Gets or sets the options to 'SfDataSourceSettings'.
        /// </summary>
        internal HeatMapDataSourceSettings SfDataSourceSettings { get; set; } = new HeatMapDataSourceSettings();

        /// <summary>
        /// Gets or sets the ID of the HeatMap.
        /// </summary>
        [Parameter]
        public string ID { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the options to 'SfLegendSettings'.
        /// </summary>
        internal HeatMapLegendSettings SfLegendSettings { get; set; } = new HeatMapLegendSettings();

        /// <summary>
        /// Gets or sets the options to 'Margin'.
        /// </summary>
        internal HeatMapMargin SfMargin { get; set; } = new HeatMapMargin();

        /// <summary>
        /// Gets or sets the options to set the colors between the minimum and
    ///  the maximum values or to set custom colors for data values.
        /// </summary>
        internal HeatMapPaletteSettings SfPaletteSettings { get; set; } = new HeatMapPaletteSettings();

        /// <summary>
        /// Gets or sets the options to 'SfTitleSettings'.
        /// </summary>
        internal HeatMapTitleSettings SfTitleSettings { get; set; } = new HeatMapTitleSettings();

        /// <summary>
        /// Gets or sets the options to 'SfTooltipSettings'.
        /// </summary>
        internal HeatMapTooltipSettings SfTooltipSettings { get; set; } = new HeatMapTooltipSettings();

        /// <summary>
        /// Gets or sets the provides the support to set tailored, 
    ///  themes to the HeatMap.
        /// </summary>
        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        /// <summary>
        /// To validate the user input.
        /// </summary>
        private HeatMapXAxis xAxis { get; set; } = new HeatMapXAxis();

        /// <summary>
        /// Gets or sets the options to 'SfXAxis'.
        /// </summary>
        internal HeatMapXAxis SfHeatMapXAxis { get; set; } = new HeatMapXAxis();

        /// <summary>
        /// To validate the user input.
        /// </summary>
        private HeatMapYAxis yAxis { get; set; } = new HeatMapYAxis();

        /// <summary>
        /// Gets or sets the options to 'SfYAxis'.
        /// </summary>
        internal HeatMapYAxis SfHeatMapYAxis { get; set; } = new HeatMapYAxis();

        /// <summary>
        /// Gets or sets the options to 'Event'.
        /// </summary>
        internal HeatMapEvents Event { get; set; } = new HeatMapEvents();

        /// <summary>
        /// To get the attribute
        /// </summary>
        private Dictionary<string, object> attributes = new Dictionary<string, object>();

        internal Dictionary<string, object> SvgAttributes = new Dictionary<string, object>();

        internal Dictionary<string, object> RectAttribute = new Dictionary<string, object>();

        internal Dictionary<string, object> TitleAttributes = new Dictionary<string, object>();

        /// <summary>
        /// To invoke property from the object.
        /// </summary>
        internal ReflectionHelper accessor = new ReflectionHelper();

        /// <summary>
        /// To get or set the rect cell opacity value.
        /// </summary>
        internal double Opacity { get; set; } = 1;

        /// <summary>
        ///  To get or set the clip rect for the HeatMap.
        /// </summary>
        internal Rect InitialClipRect { get; set; } = new Rect();

        /// <summary>
        /// To get the x-axis multi-level labels max height.
        /// </summary>
        internal List<int> XAxisMultiLevelLabelMaxHeight { get; set; } = new List<int>();

        /// <summary>
        /// To get y-axis multi-level labels max-width.
        /// </summary>
        internal List<int> YAxisMultiLevelLabelMaxWidth { get; set; } = new List<int>();

        /// <summary>
        /// To get x-axis multi-level labels dimensions.
        /// </summary>
        internal List<Rect> XMultiLevelPosition { get; set; } = new List<Rect>();

        /// <summary>
        /// To get y-axis multi-level labels dimensions.
        /// </summary>
        internal List<Rect> YMultiLevelPosition { get; set; } = new List<Rect>();

        /// <summary>
        /// To check script rendered state.
        /// </summary>
        internal bool IsScriptRendered { get; set; } = true;

        /// <summary>
        /// To get or set x-axis label collection.
        /// </summary>
        internal List<string> XAxisLabel = new List<string>();

        /// <summary>
        /// To get or set y-axis label collection.
        /// </summary>
        internal List<string> YAxisLabel = new List<string>();

        /// <summary>
        /// To invoke the component instance.
        /// </summary>
        private System.Timers.Timer timer { get; set; } = new System.Timers.Timer();

        /// <summary>
        /// Gets or sets the symbol position such as x,y,width and height value.
        /// </summary>
        internal HashSet<RectModel> RectPosition { get; set; } = new HashSet<RectModel>();

        /// <summary>
        /// To get and set the selected cell values.
        /// </summary>
        internal List<RectModel> selectedRectPosition { get; set; } = new List<RectModel>();

        /// <summary>
        /// To get color values for binding color collections of data values between minium and maximum.
        /// </summary>
        internal List<HeatMapPalette> ColorCollection = new List<HeatMapPalette>();

        /// <summary>
        /// Gets or sets the labels value.
        /// </summary>
        internal List<string> LabelCollections { get; set; } = new List<string>();

        /// <summary>
        /// Gets the Legend rect to check a palette.
        /// </summary>
        internal Rect LegendRectValues { get; set; } = new Rect();

        /// <summary>
        /// Gets or sets the padding for HeatMap.
        /// </summary>
        internal int Padding { get; set; } = 10;

        /// <summary>
        /// To getting instance for current Cell.
        /// </summary>
        internal RectModel CurrentRect { get; set; } = new RectModel();

        /// <summary>
        /// To getting instance for previous Cell.
        /// </summary>
        internal RectModel PreviousRect { get; set; } = new RectModel();

        /// <summary>
        /// To setting instance for colors.
        /// </summary>
        internal ThemeStyle HeatmapThemeStyle { get; set; } = new ThemeStyle();

        /// <summary>
        /// To get or set the XAxis date-time rendering labels.
        /// </summary>
        internal List<string> DateTimeXAxisLabels { get; set; } = new List<string>();

        /// <summary>
        /// To get or set the YAxis date-time rendering labels.
        /// </summary>
        internal List<string> DateTimeYAxisLabels { get; set; } = new List<string>();

        /// <summary>
        /// To get or set the date-time tooltip labels.
        /// </summary>
        internal List<string> DateTimeTooltipLabels { get; set; } = new List<string>();

        /// <summary>
        /// To get or set the XAxis date-time label interval collections.
        /// </summary>
        internal List<int> DateTimeXAxisLabelInterval { get; set; } = new List<int>();

        /// <summary>
        /// To get or set the YAxis date-time label interval collections.
        /// </summary>
        internal List<int> DateTimeYAxisLabelInterval { get; set; } = new List<int>();

        /// <summary>
        /// To get or set the collections of segments.
        /// </summary>
        internal List<double> SegmentCollections = new List<double>();

        /// <summary>
        /// Gets or sets the legend content text.
        /// </summary>
        internal List<string> SegmentCollectionsLabels = new List<string>();

        /// <summary>
        /// To validate the gradient direction.
        /// </summary>
        internal string GradientDirection { get; set; } = string.Empty;

        private List<string> rectValueList = new List<string>();

        private List<string> fontSizeList = new List<string>();

        /// <summary>
        /// Gets or sets the HeatMap culture.
        /// </summary>
        internal System.Globalization.CultureInfo Culture { get; set; } 
            = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Gets or sets the palette collection to string.
        /// </summary>
        internal List<double> LegendXCollections = new List<double>();

        /// <summary>
        /// Gets or sets the palette collection to string.
        /// </summary>
        internal List<double> LegendYCollections = new List<double>();

        /// <summary>
        /// Gets or sets the palette collection to string.
        /// </summary>
        internal List<Rect> LegendTextRange = new List<Rect>();

        /// <summary>
        /// To check whether the legend item is selected or not.
        /// </summary>
        internal List<LegendToggleCollection> ToggleColloctions = new List<LegendToggleCollection>();

        /// <summary>
        /// To check whether the legend item is selected or not.
        /// </summary>
        internal List<LegendToggleCollection> SelectedLegend = new List<LegendToggleCollection>();

        private bool _shouldRender = true;

        /// <summary>
        /// Gets or sets the details of the current cell.
        /// </summary>
        private List<CellModel> cellDetails = new List<CellModel>();

        /// <summary>
        /// To check whether the legend is rendered initially.
        /// </summary>
        internal bool IsLegendInitiateRender { get; set; } = true;

        /// <summary>
        /// Gets or sets the legend details.
        /// </summary>
        internal List<LegendModel> LegendDetails = new List<LegendModel>();

        /// <summary>
        /// Handles cell click, double click, selection and legend toggling for pointer events.
        /// </summary>
        /// <param name="e">MouseEventArgas for the available details.</param>
        /// <param name="elementSize">Size of the element.</param>
        /// <param name="isScroll">Default value is false.</param>
        /// <param name="isRightClick">Default value is false.</param>
        /// <param name="isDoubleTap">Default value is false.</param>
        /// <param name="isCellTapHold">Default value is false.</param>
        /// <returns>Task for mouse click.</returns>
        internal async Task MouseClick(HeatMapMouseEventArgs e, Dictionary<string, int> elementSize, bool isScroll, bool isSelectionRectCreated, bool isRightClick = false, bool isDoubleTap = false, bool isCellTapHold = false)
        {
            // Opacity is dimmed on every pointer event before any hit testing, so a later render
            // that ignores the selection still uses the dimmed value.
            this.Opacity = 0.3;
            if (e != null && elementSize != null)
            {
                // Pointer coordinates are made relative to the chart element. Touch events read
                // from the changed touch instead, and everything below relies on this
                // element-local space.
                e.ClientX = (e.Type.Contains("touch", StringComparison.InvariantCulture) ? e.ChangedTouches.ClientX : e.ClientX) - elementSize["left"];
                e.ClientY = (e.Type.Contains("touch", StringComparison.InvariantCulture) ? e.ChangedTouches.ClientY : e.ClientY) - elementSize["top"];
                if (this.IsHeatMapBoundary(e.ClientX, e.ClientY))
                {
                    // PreviousRect is updated on every event inside the chart, even when the cell
                    // under the pointer has no value.
                    RectModel currentRect = this.PreviousRect = this.GetCurrentRect(e.ClientX, e.ClientY);
                    // Cells with no value raise no events and cannot be selected.
                    if (!string.IsNullOrEmpty(currentRect.Value))
                    {
                        // When the cell carries no X label, the X text is looked up by YIndex. The
                        // Y text at the next step is likewise looked up by XIndex. The index swap
                        // must be kept to match how cells store their indexes.
                        string labelValue = currentRect.XLabel == null ? Legend<TValue>.FormatValue(
                           this.XAxisLabel[currentRect.YIndex],
                           this.SfHeatMapXAxis.LabelFormat)
                            : Convert.ToString(currentRect.XLabel, CultureInfo.CurrentCulture);
                        string yLabelValue = currentRect.YLabel == null ? Legend<TValue>.FormatValue(
                           this.YAxisLabel[currentRect.XIndex],
                           this.SfHeatMapYAxis.LabelFormat)
                            : Convert.ToString(currentRect.YLabel, CultureInfo.CurrentCulture);
                        // Click events are suppressed while a drag-selection rectangle is active,
                        // so drawing a rectangle never also reports a single-cell click.
                        if ((this.Event != null && this.Event.CellClicked.HasDelegate) && !isSelectionRectCreated)
                        {
                            // A touch pointer's synthesized click is skipped here, so a tap does
                            // not raise CellClicked twice alongside the touch events.
                            if (!(e.PointerType == "touch" && e.Type == "click"))
                            {
                                CellClickEventArgs args = new CellClickEventArgs
                                {
                                    Cancel = false,
                                    X = Convert.ToString((currentRect.X + elementSize["left"]), CultureInfo.CurrentCulture),
                                    Y = Convert.ToString((currentRect.Y + elementSize["top"]), CultureInfo.CurrentCulture),
                                    Value = Convert.ToDouble(currentRect.Value, CultureInfo.CurrentCulture),
                                    XLabel = labelValue,
                                    YLabel = yLabelValue,
                                    YValue = yLabelValue,
                                    XValue = labelValue,
                                    CellElement = new ElementReference(e.Target),
                                    HasRightClicked = isRightClick
                                };
                                await this.Event.CellClicked.InvokeAsync(args);
                            }
                        }

                        if ((this.Event != null && this.Event.CellDoubleClicked.HasDelegate) && !isSelectionRectCreated)
                        {
                            if (e.Type == "dblclick" || isDoubleTap)
                            {
                                // Rendering is turned off while a double-click handler runs,
                                // which avoids a redraw triggered by the double-click itself.
                                this._shouldRender = false;
                                CellDoubleClickEventArgs args = new CellDoubleClickEventArgs
                                {
                                    X = Convert.ToString((currentRect.X + elementSize["left"]), CultureInfo.CurrentCulture),
                                    Y = Convert.ToString((currentRect.Y + elementSize["top"]), CultureInfo.CurrentCulture),
                                    Value = Convert.ToDouble(currentRect.Value, CultureInfo.CurrentCulture),
                                    XLabel = labelValue,
                                    YLabel = yLabelValue,
                                    CellElement = new ElementReference(e.Target),
                                };
                                await this.Event.CellDoubleClicked.InvokeAsync(args);
                                this._shouldRender = true;
                            }
                        }
                        this.Opacity = 0.3;

                        if (this.AllowSelection)
                        {
                            if (this.SfCellSettings.TileType == CellType.Rect)
                            {
                                // Single-cell selection runs only for Rect tiles. A mouse
                                // qualifies when multi-select is off, unless Ctrl is held with
                                // nothing selected yet, or a tap-hold is in progress. A touch
                                // click or touchstart/touchend qualifies only during a tap-hold or
                                // when a selection already exists.
                                if ((e.PointerType == "mouse" && !this.EnableMultiSelect && !((e.CtrlKey && this.selectedRectPosition.Count <= 0) || isCellTapHold)) ||
                                (e.PointerType == "touch" && e.Type == "click" && (isCellTapHold || this.selectedRectPosition.Count > 0)) ||
                                (e.Type == "touchstart" || e.Type == "touchend") && (isCellTapHold || this.selectedRectPosition.Count > 0))
                                {
                                    // Without Ctrl, each click starts a new selection. With
                                    // multi-select off, an existing selection is also cleared.
                                    if (!e.CtrlKey || (!this.EnableMultiSelect && this.selectedRectPosition.Count > 0))
                                    {
                                        this.selectedRectPosition.Clear();
                                    }

                                    this.CurrentRect = this.GetCurrentRect(e.ClientX, e.ClientY);
                                    // Clicking an already selected cell deselects it, so a
                                    // Ctrl-click toggles membership in the selection.
                                    if (this.selectedRectPosition.Find(e => e.ID == this.CurrentRect.ID) != null)
                                    {
                                        int index = this.selectedRectPosition.FindIndex(e => e.ID == this.CurrentRect.ID);
                                        this.selectedRectPosition.RemoveAt(index);
                                    }
                                    else
                                    {
                                        // The stored RectPosition instance is added, not the
                                        // freshly computed one. If no ID matches, a null entry is
                                        // added.
                                        this.selectedRectPosition.Add(this.RectPosition.ToList().Find(e => e.ID == this.CurrentRect.ID));
                                    }

                                    // Dimming is applied only when something remains selected. An
                                    // emptied selection leaves opacity as it was until the cancel
                                    // handling.
                                    if (this.selectedRectPosition.Count > 0)
                                    {
                                        await this.RemoveOpacity(this.selectedRectPosition);
                                    }

                                    this.isSingleCellSelected = true;
                                    bool isCancel = false;
                                    if (this.Event != null && this.Event.CellSelected.HasDelegate)
                                    {
                                        SelectedEventArgs args = new SelectedEventArgs();
                                        args.Cancel = false;
                                        args.Data = this.selectedRectPosition;
                                        // Selected item values are refreshed before the handler
                                        // runs, so the handler sees the current selection.
                                        this.SetSelectedItemValues(this.selectedRectPosition);
                                        await this.Event.CellSelected.InvokeAsync(args);
                                        // A handler may set Cancel, and HandleSelectionCancel then
                                        // decides whether the selection stays.
                                        isCancel = args.Cancel;
                                        args = null;
                                    }

                                    await this.HandleSelectionCancel(isCancel);
                                    this.StateHasChanged();
                                }
                            }
                        }

                        labelValue = null;
                        yLabelValue = null;
                    }

                    currentRect = null;
                }
                else
                {
                    if (this.SfPaletteSettings.Type == PaletteType.Fixed || (this.SfPaletteSettings.Type == PaletteType.Gradient && this.SfLegendSettings.EnableSmartLegend))
                    {
                        if (this.LegendTextRange?.Count > 0)
                        {
                            for (int i = 0; i < this.ColorCollection.Count; i++)
                            {
                                // Each legend entry's hit box starts at its stored X/Y. For a
                                // horizontal smart legend it is one segment wide (legend width
                                // divided by the toggle count) and 10 high. Otherwise it is 10
                                // wide and one segment tall. For example, a 300-wide legend with 5
                                // toggles gives a 60-wide box.
                                double minX = (this.SfLegendSettings.EnableSmartLegend && this.IsHorizontalGradient ? this.LegendXCollections[i] + ((this.LegendRectValues.Width / this.ToggleColloctions.Count)) : this.LegendXCollections[i] + 10);
                                double minY = (this.SfLegendSettings.EnableSmartLegend && this.IsHorizontalGradient ? this.LegendYCollections[i] + 10 : this.LegendYCollections[i] + (this.LegendRectValues.Height / this.ToggleColloctions.Count));
                                bool isXY = ((e.ClientX >= this.LegendXCollections[i] && e.ClientX <= minX) && (e.ClientY >= this.LegendYCollections[i] && e.ClientY <= minY));
                                // The text hit box is shifted up by 5 so a click on the rendered
                                // label text lines up with its stored range. Either the swatch box
                                // or the text box can toggle the entry.
                                bool isTextXY = ((e.ClientX >= this.LegendTextRange[i].X) && (e.ClientX <= this.LegendTextRange[i].Width + this.LegendTextRange[i].X) && (e.ClientY >= this.LegendTextRange[i].Y - 5) && (e.ClientY <= this.LegendTextRange[i].Height + this.LegendTextRange[i].Y - 5));
                                if ((isXY || isTextXY) && this.SfLegendSettings.ToggleVisibility)
                                {
                                    // A toggle entry is matched by colour value, not by position.
                                    // ColorCollection entries with no matching toggle entry are
                                    // ignored and change nothing.
                                    if (this.ToggleColloctions.Find(e => (e.Value == this.ColorCollection[i].Value)) != null)
                                    {
                                        int toggleIndex = this.ToggleColloctions.FindIndex(e => (e.Value == this.ColorCollection[i].Value));
                                        this.ToggleColloctions[toggleIndex].Visible = !this.ToggleColloctions[toggleIndex].Visible;
                                        // With a smart legend and no value property, the last
                                        // colour mirrors the second-to-last one. Toggling the
                                        // second-to-last entry hides or shows both together.
                                        if (this.IsValuePropertyNull && this.SfLegendSettings.EnableSmartLegend && (toggleIndex == (this.ColorCollection.Count - 2)))
                                        {
                                            this.ToggleColloctions[this.ColorCollection.Count - 1].Visible = this.ToggleColloctions[toggleIndex].Visible;
                                        }
                                    }

                                    // Any legend toggle drops the whole cell selection and
                                    // restores full opacity on every cell, so hidden ranges never
                                    // keep stale highlighted cells.
                                    await this.RemoveOpacity(this.RectPosition);
                                    this.selectedRectPosition.Clear();
                                    this.isSingleCellSelected = false;
                                    this.cellDetails.Clear();

                                    this.StateHasChanged();
                                    // Only the first legend entry under the pointer is toggled per
                                    // event. Overlapping hit boxes must not flip several entries
                                    // at once.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
