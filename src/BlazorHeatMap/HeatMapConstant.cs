namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Specifies the constant values of the HeatMap.
    /// </summary>
    public static class HeatMapConstant
    {
        /// <summary>
        /// The event name raised when a cell is selected.
        /// </summary>
        internal const string CELLSELECTED = "CellSelected";

        /// <summary>
        /// The event name raised when a cell is clicked.
        /// </summary>
        internal const string CELLCLICKED = "CellClicked";

        internal const string TOP = "top";

        internal const string LEFT = "left";

        /// <summary>
        /// A suffix appended to the chart ID to form the SVG element id.
        /// </summary>
        internal const string SVG = "_svg";

        internal const string CLASS = "class";

        /// <summary>
        /// The css of the control itself
        /// </summary>
        internal const string HEATMAP = "heatmap";

        /// <summary>
        /// A constant value of id for the Heatmap border.
        /// </summary>
        internal const string BORDER = "_HeatmapBorder";

        /// <summary>
        /// A constant value of id for the Heatmap title.
        /// </summary>
        internal const string TITLE = "_HeatmapTitle";

        /// <summary>
        /// A constant value of 'xAxis'.
        /// </summary>
        internal const string XAXIS = "xAxis";

        /// <summary>
        /// A constant value of 'yAxis'.
        /// </summary>
        internal const string YAXIS = "yAxis";

        /// <summary>
        /// A constant value of 'titleSettings'
        /// </summary>
        internal const string TITLESETTINGS = "titleSettings";

        /// <summary>
        /// A constant value of 'margin'.
        /// </summary>
        internal const string MARGIN = "margin";

        /// <summary>
        /// A constant value of 'cellSettings'
        /// </summary>
        internal const string CELLSETTINGS = "cellSettings";

        /// <summary>
        /// A constant value of 'paletteSettings'
        /// </summary>
        internal const string PALETTESETTINGS = "paletteSettings";

        /// <summary>
        /// A constant value of 'legendSettings'
        /// </summary>
        internal const string LEGENDSETTINGS = "legendSettings";

        /// <summary>
        /// A constant value of 'tooltipSettings'
        /// </summary>
        internal const string TOOLTIPSETTINGS = "tooltipSettings";

        /// <summary>
        /// A constant value of 'dataSourceSettings'
        /// </summary>
        internal const string DATASOURCESETTINGS = "dataSourceSettings";

        /// <summary>
        /// A constant value of 'bubbleDataMapping'
        /// </summary>
        internal const string BUBBLEDATAMAPPING = "bubbleDataMapping";

        /// <summary>
        /// The CSS class list applied to the chart root element.
        /// </summary>
        internal const string HEATMAPCLASS = "e-control e-heatmap e-lib e-touch";

        /// <summary>
        /// A constant value of string ' '
        /// </summary>
        internal const string SPACE = " ";

        /// <summary>
        /// A constant value of string '_Secondary_Element'
        /// </summary>
        internal const string SECONDARYELEMENT = "_Secondary_Element";

        /// <summary>
        /// A constant value of string 'sfBlazor.HeatMap.propertyChanged'
        /// </summary>
        internal const string JS_PROPERTY_CHANGED = "sfBlazor.HeatMap.propertyChanged";

        /// <summary>
        /// A constant value of string 'sfBlazor.HeatMap.renderTooltip'
        /// </summary>
        internal const string JS_RENDER_TOOLTIP = "sfBlazor.HeatMap.renderTooltip";

        /// <summary>
        /// A constant value of string 'sfBlazor.HeatMap.renderTooltipTemplate'
        /// </summary>
        internal const string JS_RENDER_TOOLTIP_TEMPLATE = "sfBlazor.HeatMap.renderTooltipTemplate";

        /// <summary>
        /// A constant value of string 'sfBlazor.HeatMap.resizeEvent'
        /// </summary>
        internal const string JS_RESIZE_EVENT = "sfBlazor.HeatMap.resizeEvent";

        /// <summary>
        /// A constant value of string sfBlazor.HeatMap.initialize
        /// </summary>
        internal const string JS_INITIALIZE = "sfBlazor.HeatMap.initialize";

        /// <summary>
        /// A constant value of string sfBlazor.HeatMap.getElementSize
        /// </summary>
        internal const string JS_GETELEMENTSIZE = "sfBlazor.HeatMap.getElementSize";

        /// <summary>
        /// A constant value of string 'sfBlazor.HeatMap.destroy'
        /// </summary>
        internal const string JS_DESTROY = "sfBlazor.HeatMap.destroy";

        /// <summary>
        /// The JS interop function name for removing cell opacity; it must match the function
        /// exported by the client script.
        /// </summary>
        internal const string JS_REMOVE_OPACITY = "sfBlazor.HeatMap.removeOpacity";

        /// <summary>
        /// The JS interop function name for pushing selection state to the client.
        /// </summary>
        internal const string JS_SET_SELECTIONPROPERTY = "sfBlazor.HeatMap.setSelectionProperty";

        /// <summary>
        /// A constant value of labels on x axis
        /// </summary>
        internal const string XAXISLABEL = "_XAxis_Label";

        /// <summary>
        /// A constant value of id for YAxis labels group
        /// </summary>
        internal const string YAXISGROUP = "YAxisGroup";

        /// <summary>
        /// A constant value of labels on y axis
        /// </summary>
        internal const string YAXISLABEL = "_YAxis_Label";

        /// <summary>
        /// A constant value of id for heatcell with rect group
        /// </summary>
        internal const string CONTAINERRECTGROUP = "_Container_RectGroup";

        /// <summary>
        /// A constant value of id for containing heatcell
        /// </summary>
        internal const string HEATMAPRECT = "_HeatMapRect_";

        /// <summary>
        /// A constant value of id for axis collections.
        /// </summary>
        internal const string AXISCOLLECTION = "AxisCollection";

        /// <summary>
        /// A constant value of id for XAxis labels group.
        /// </summary>
        internal const string XAXISGROUP = "XAxisGroup";

        /// <summary>
        /// A constant value of id for Container text group.
        /// </summary>
        internal const string CONTAINERTEXTGROUP = "_Container_TextGroup";

        /// <summary>
        /// A constant value of id for containing rects and texts.
        /// </summary>
        internal const string HEATMAPRECTLABELS = "_HeatMapRectLabels_";

        /// <summary>
        /// A constant value of id for heatmap Legend group.
        /// </summary>
        internal const string HEATMAPLEGEND = "_Heatmap_Legend";

        /// <summary>
        /// A constant value of id for heatmap linear gradient.
        /// </summary>
        internal const string LINEARGRADIENT = "_lineargradient";

        /// <summary>
        /// A constant value of id for heatmap legend rect.
        /// </summary>
        internal const string GRADIENTLEGEND = "_Gradient_Legend";

        /// <summary>
        /// A constant value of id for heatmap legend labels
        /// </summary>
        internal const string HEATMAPLEGENDLABEL = "_Heatmap_LegendLabel";

        /// <summary>
        /// A constant value of id for heatmap legend label clipPath.
        /// </summary>
        internal const string CLIPPATH = "_clipPath";

        /// <summary>
        /// A constant value of id for heatmap legend bound.
        /// </summary>
        internal const string LEGENDBOUND = "_LegendBound";

        /// <summary>
        /// The JS interop function name for the axis label intersection check.
        /// </summary>
        internal const string JS_LabelInterSect = "sfBlazor.HeatMap.labelInterSect";

        /// <summary>
        /// A constant value of id for tooltip
        /// </summary>
        internal const string SVGTOOLTIP = "ejSVGTooltip";

        /// <summary>
        /// A constant value of id for tooltip style
        /// </summary>
        internal const string TOOLTIPSTYLE = "pointer-events:none; position:absolute;z-index: 1";

        /// <summary>
        /// The top padding value, in the same units as DEFAULTPADDING.
        /// </summary>
        internal const int TOPPADDING = 6;

        /// <summary>
        /// The padding used where no other padding is specified.
        /// </summary>
        internal const int DEFAULTPADDING = 10;

        /// <summary>
        /// The inline style for the chart container. Relative positioning anchors the absolutely
        /// positioned tooltips.
        /// </summary>
        internal const string DEFAULTSTYLE = "user-select: none; position: relative; display: block;";

        /// <summary>
        /// The inline style for the title, legend and axis label tooltip box.
        /// </summary>
        internal const string TITLETOOLTIPSTYLE = "border:1px solid; font-size: 12px; background-color:#FFFFFF; color: #000; padding:2px;";

        internal const string EVENT = "event";

        internal const string MIDDLE = "middle";

        internal const string HANGING = "hanging";

        internal const string START = "start";

        /// <summary>
        /// The default label format placeholder, where {value} is replaced by the label value.
        /// </summary>
        internal const string FORMAT = "{value}";

        internal const string VISIBLE = "visible";

        internal const string HIDDEN = "hidden";

        /// <summary>
        /// The JS interop function name for fading an element out.
        /// </summary>
        internal const string JS_FADE = "sfBlazor.HeatMap.fadeOut";

        /// <summary>
        /// The JS interop function name for printing; it lives in the shared export script, not the
        /// heat map script.
        /// </summary>
        internal const string JS_PRINT = "sfExport.print";

        /// <summary>
        /// The JS interop function name for exporting, in the same export script as printing.
        /// </summary>
        internal const string JS_EXPORT = "sfExport.export";

        /// <summary>
        /// The JS interop function name that saves a PDF written on the server, in the same export script.
        /// </summary>
        internal const string JS_DOWNLOAD_PDF = "sfExport.downloadPdf";

        /// <summary>
        /// The color used for a toggled-off legend item.
        /// </summary>
        internal const string TOGGLECOLOR = "#D3D3D3";

        /// <summary>
        /// The JS interop function name for measuring label size on the client.
        /// </summary>
        internal const string JS_GetLabelSize = "sfBlazor.HeatMap.getLabelSize";
    }
}
