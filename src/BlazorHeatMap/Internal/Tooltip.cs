/*
 * Holds the state of one hovered cell (header, x and y labels, cell value) and builds the render
 * fragments the heat map shows as tooltips: an empty tooltip host component, a plain div for
 * title, legend-title and axis-label tooltips, and the user's tooltip template. TooltipInitialize
 * decides whether the host fragment goes into the heat map's TooltipContent. RenderTooltip then
 * hands the hovered rect to script through interop, which positions the tooltip in the host.
 * RenderTooltipTemplate reads XLabelCell, YLabelCell and CellValue, so these must be set before it
 * runs. ComponentDispose drops the references the class holds.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Internal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// Represents Tooltip calculations
    /// </summary>
    /// <typeparam name="TValue">It allows Integer or/and String or/and DateTime data types</typeparam>
    internal class Tooltip<TValue>
    {
        /// <summary>
        /// Specifies the HeatMap instance.
        /// </summary>
        private SfHeatMap<TValue> heatMapInstance;

        /// <summary>
        /// Enables or disables the tooltip feature
        /// </summary>
        bool isTooltip { get; set; }

        /// <summary>
        /// The tooltip template component
        /// </summary>
        internal HeatMapTooltipComponent TemplateTooltip { get; set; }

        /// <summary>
        /// Tooltip heading
        /// </summary>
        internal string Header { get; set; }

        /// <summary>
        /// List of Formatted text elements
        /// </summary>
        internal List<string> FormattedText { get; set; } = new List<string>();

        /// <summary>
        /// XLabel
        /// </summary>
        internal string XLabelCell { get; set; }

        /// <summary>
        /// YLabel
        /// </summary>
        internal string YLabelCell { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        internal string CellValue { get; set; }

        /// <summary>
        /// Constructor for creating the widget
        /// </summary>
        /// <param name="sfHeatMap">Gets the HeatMap instance to draw the HeatMap</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Tooltip(SfHeatMap<TValue> sfHeatMap)
        {
            // Every fragment and interop call below reads settings and module state through this
            // instance, so it must stay set until ComponentDispose.
            this.heatMapInstance = sfHeatMap;
        }

        /// <summary>
        /// Method to render the tooltip event
        /// </summary>
        /// <param name="currentRect">The current cell rect</param>
        /// <returns>the task.</returns>
        internal async Task RenderTooltip(object currentRect)
        {
            // The element ID built here, the heat map ID plus "_tooltip", matches the ID
            // RenderTooltipElements gives the host component. The function name equals
            // HeatMapConstant.JS_RENDER_TOOLTIP. The heat map itself, the hovered rect and the
            // initial clip rect are passed along.
            await this.heatMapInstance.InvokeMethod("sfBlazor.HeatMap.renderTooltip", this.heatMapInstance.ID, this.heatMapInstance.ID + "_tooltip", this.heatMapInstance, currentRect, this.heatMapInstance.InitialClipRect);
        }

        /// <summary>
        /// Handles the mouse move for the tooltip
        /// </summary>
        internal void MouseMoveHandler()
        {
            // Forwards the stored flag to the virtual GetTooltipElement, so a derived class can
            // change what a mouse move prepares.
            this.GetTooltipElement(this.isTooltip);
        }

        /// <summary>
        /// Initializes the tooltip.
        /// </summary>
        internal void TooltipInitialize()
        {
            // The host component is also rendered when the legend label flag is set, even with
            // tooltips disabled. An enabled tooltip that has a Template gets no host, and
            // TooltipContent is set to null.
            if ((this.heatMapInstance.SfTooltipSettings.Enable && this.heatMapInstance.SfTooltipSettings.Template == null) || this.heatMapInstance.HeatMapLegendModule.isLegendLabel)
            {
                this.heatMapInstance.TooltipContent = this.RenderTooltipElements();
                return;
            }

            this.heatMapInstance.TooltipContent = null;
        }

        /// <summary>
        /// Gets the tooltip element.
        /// </summary>
        /// <param name="isTooltip">The data resource is tooltip or not.</param>
        internal virtual void GetTooltipElement(bool isTooltip)
        {
            // With no configured header, the default header text holds a "${point.x}" placeholder
            // in bold. FormattedText is replaced, so text from the previous hover is not kept.
            this.Header = this.heatMapInstance.SfTooltipSettings.Header == null ? "<b>${point.x}</b>" : this.heatMapInstance.SfTooltipSettings.Header;
            this.FormattedText = new List<string>();
        }

        /// <summary>
        /// Method to get the title tooltip elements
        /// </summary>
        /// <returns>The RenderFragment to render the title tooltip elements</returns>
        internal RenderFragment RenderTitleTooltipElements()
        {
            // Sequence numbers rise in a fixed order. Each branch below adds at most one content
            // node, so the numbering stays the same for any branch.
            return builder =>
            {
                var index = 0;
                builder.OpenElement(index++, "div");
                builder.AddMultipleAttributes(index++, new Dictionary<string, object>()
                {
                    { "ID", this.heatMapInstance.ID + "_titleTooltip" },
                    { "Style", HeatMapConstant.TITLETOOLTIPSTYLE }
                });

                // The checks run in priority order: the chart title, then the legend title, then
                // the axis label. The axis label is used only when XYLabel is non-empty. If no
                // check matches, an empty styled div is rendered.
                if (this.heatMapInstance.AllowTitleTooltipRender)
                {
                    builder.AddContent(index++, this.heatMapInstance.SfTitleSettings.Text);
                }
                else if (this.heatMapInstance.HeatMapLegendModule.IsLegendTitleTooltip)
                {
                    builder.AddContent(index++, this.heatMapInstance.SfLegendSettings.HeatMapTitle.Text);
                }
                else if (!string.IsNullOrEmpty(this.heatMapInstance.HeatMapAxisModule.XYLabel) && this.heatMapInstance.HeatMapAxisModule.IsAxisLabelTooltip)
                {
                    builder.AddContent(index++, this.heatMapInstance.HeatMapAxisModule.XYLabel);
                }

                builder.CloseElement();
            };
        }

        /// <summary>
        /// Returns the tooltip elements
        /// </summary>
        /// <returns>The RenderFragment to render the tooltip elements</returns>
        private RenderFragment RenderTooltipElements()
        {
            // This fragment only hosts the tooltip component. Its content is filled later through
            // the captured reference or by script.
            return builder =>
            {
                var index = 0;
                builder.OpenComponent<HeatMapTooltipComponent>(index++);
                builder.AddMultipleAttributes(index++, new Dictionary<string, object>()
                {
                    { "ID",  this.heatMapInstance.ID + "_tooltip" },
                    { "Class",  HeatMapConstant.SVGTOOLTIP } ,
                    { "Style", this.heatMapInstance.SfCellSettings.LabelTemplate != null ? "z-index: 3;pointer-events:none; position:absolute;" : HeatMapConstant.TOOLTIPSTYLE }
                });
                // TemplateTooltip is assigned only after the component has rendered. Before that
                // it stays null.
                builder.AddComponentReferenceCapture(index++, ins =>
                {
                    this.TemplateTooltip = (HeatMapTooltipComponent)ins;
                });
                builder.CloseComponent();
            };
        }

        /// <summary>
        /// Returns the tooltip template
        /// </summary>
        /// <returns>The RenderFragment to render the tooltip template</returns>
        internal RenderFragment RenderTooltipTemplate()
        {
            return builder =>
            {
                // The data source is converted to IEnumerable and copied into a list on every
                // render of the template, so the search below sees its current items.
                var data = ((IEnumerable)SfBaseUtils.ChangeType(this.heatMapInstance.DataSource, typeof(IEnumerable))).Cast<object>().ToList();
                int seq = 0;
                builder.OpenElement(seq++, "div");
                builder.AddAttribute(seq++, "id", this.heatMapInstance.ID + "_Tooltip_TooltipTemplate");
                // A data item is looked up only for Cell or Table adaptors with JSON data. Every
                // other case gets the label/value dictionary built below.
                if (((this.heatMapInstance.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) || (this.heatMapInstance.SfDataSourceSettings.AdaptorType == AdaptorType.Table)) && this.heatMapInstance.SfDataSourceSettings.IsJsonData)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        object value = data[i];
                        string x = (string)this.heatMapInstance.GetValue(value, this.heatMapInstance.SfDataSourceSettings.XDataMapping);
                        bool isDateTime = (this.heatMapInstance.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) && this.heatMapInstance.SfHeatMapXAxis.ValueType == ValueType.DateTime;
                        // For a Cell adaptor with a DateTime x axis, the raw value is parsed with
                        // the invariant culture and formatted with LabelFormat, or with
                        // "dd/MM/yyyy" when none is set. A string that cannot be parsed throws. A
                        // Table adaptor keeps x as read.
                        x = isDateTime ? string.IsNullOrEmpty(this.heatMapInstance.SfHeatMapXAxis.LabelFormat) ? Convert.ToDateTime(x, CultureInfo.InvariantCulture).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : Convert.ToDateTime(x, CultureInfo.InvariantCulture).ToString(this.heatMapInstance.SfHeatMapXAxis.LabelFormat, CultureInfo.InvariantCulture) : x;
                        // A copy of XLabelCell is reformatted only when no LabelFormat is set, so
                        // both sides of the comparison are in "dd/MM/yyyy" form. The hovered label
                        // itself stays as it is, and this throws if it is not a parseable date.
                        string xLabelCell = isDateTime && string.IsNullOrEmpty(this.heatMapInstance.SfHeatMapXAxis.LabelFormat) ? Convert.ToDateTime(this.XLabelCell, CultureInfo.InvariantCulture).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) :  this.XLabelCell;
                        // A Table adaptor does not read y from the item but uses YLabelCell
                        // itself, so the y test always passes there. The match then rests on x and
                        // the value.
                        string y = (this.heatMapInstance.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) ? (string)this.heatMapInstance.GetValue(value, this.heatMapInstance.SfDataSourceSettings.YDataMapping) : this.YLabelCell;
                        var isDateTimeY = (this.heatMapInstance.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) && this.heatMapInstance.SfHeatMapYAxis.ValueType == ValueType.DateTime;
                        y = isDateTimeY ? string.IsNullOrEmpty(this.heatMapInstance.SfHeatMapYAxis.LabelFormat) ? Convert.ToDateTime(y, CultureInfo.InvariantCulture).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : Convert.ToDateTime(y, CultureInfo.InvariantCulture).ToString(this.heatMapInstance.SfHeatMapYAxis.LabelFormat, CultureInfo.InvariantCulture) : y;
                        string yLabelCell = isDateTimeY && string.IsNullOrEmpty(this.heatMapInstance.SfHeatMapYAxis.LabelFormat) ? Convert.ToDateTime(this.YLabelCell, CultureInfo.InvariantCulture).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : this.YLabelCell;

                        // The value is picked in this order. First comes the bubble Size mapping,
                        // for Cell data with SizeAndColor bubbles and a Size field set. Next comes
                        // ValueMapping, for Cell data. Otherwise the property named by YLabelCell
                        // is read, which is the table layout where each y label is a field.
                        string cellValue = (this.heatMapInstance.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) && (this.heatMapInstance.SfCellSettings.TileType == CellType.Bubble) && (this.heatMapInstance.SfCellSettings.BubbleType == BubbleType.SizeAndColor) && this.heatMapInstance.SfDataSourceSettings.SfBubbleDataMapping != null && !string.IsNullOrEmpty(this.heatMapInstance.SfDataSourceSettings.SfBubbleDataMapping.Size) ? Convert.ToString(this.heatMapInstance.GetValue(value, this.heatMapInstance.SfDataSourceSettings.SfBubbleDataMapping.Size), CultureInfo.InvariantCulture) : (this.heatMapInstance.SfDataSourceSettings.AdaptorType == AdaptorType.Cell) && !string.IsNullOrEmpty(this.heatMapInstance.SfDataSourceSettings.ValueMapping) ? Convert.ToString(this.heatMapInstance.GetValue(value, this.heatMapInstance.SfDataSourceSettings.ValueMapping), CultureInfo.InvariantCulture) : Convert.ToString(this.heatMapInstance.GetValue(value, this.YLabelCell), CultureInfo.InvariantCulture);
                        // An empty or null value is compared as "0", so CellValue has to be "0"
                        // for an empty cell to match.
                        cellValue = string.IsNullOrEmpty(cellValue) ? "0" : cellValue;
                        // The comparison is by string. The first item matching all three gets the
                        // template, and the break limits output to one item. If no item matches,
                        // the div stays empty.
                        if (this.CellValue == cellValue && xLabelCell == x && y == yLabelCell)
                        {
                            builder.AddContent(seq++, this.heatMapInstance.SfTooltipSettings.Template(data[i]));
                            break;
                        }
                    }
                }
                else
                {
                    // The template receives the keys "XLabel", "YLabel" and "Value" with the
                    // stored hover strings, with no lookup in the data source.
                    Dictionary<string, string> values = new Dictionary<string, string>();
                    values.Add("XLabel", this.XLabelCell);
                    values.Add("YLabel", this.YLabelCell);
                    values.Add("Value", this.CellValue);
                    builder.AddContent(seq++, this.heatMapInstance.SfTooltipSettings.Template(values));
                }

                builder.CloseElement();
            };
        }

        /// <summary>
        /// Resets the objects and null the values.
        /// </summary>
        internal void ComponentDispose()
        {
            // After this the instance reference is null, so any later call that reads it throws
            // NullReferenceException.
            this.TemplateTooltip = null;
            this.heatMapInstance = null;
            this.FormattedText = null;
        }
    }
}
