using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using Syncfusion.Blazor.HeatMap.Internal;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Arguments of the CellClicked event.
    /// </summary>
    public class CellClickEventArgs
    {
        public bool Cancel { get; set; }

        public string X { get; set; }

        public string Y { get; set; }

        public double Value { get; set; }

        public string XLabel { get; set; }

        public string YLabel { get; set; }

        public string XValue { get; set; }

        public string YValue { get; set; }

        public ElementReference CellElement { get; set; }

        public bool HasRightClicked { get; set; }
    }

    /// <summary>
    /// Arguments of the CellDoubleClicked event.
    /// </summary>
    public class CellDoubleClickEventArgs
    {
        public string X { get; set; }

        public string Y { get; set; }

        public double Value { get; set; }

        public string XLabel { get; set; }

        public string YLabel { get; set; }

        public ElementReference CellElement { get; set; }
    }

    /// <summary>
    /// Arguments of the CellRendering event: the handler may change the value, colors and font size of the cell.
    /// </summary>
    public class HeatMapCellRenderEventArgs
    {
        public string CellValue { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }

        public string CellColor { get; set; }

        public string BorderColor { get; set; }

        public string FontSize { get; set; }

        public string XLabel { get; set; }

        public string YLabel { get; set; }
    }

    /// <summary>
    /// Arguments of the LegendRendering event.
    /// </summary>
    public class LegendRenderEventArgs
    {
        public bool Cancel { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// Arguments of the CellSelected event.
    /// </summary>
    public class SelectedEventArgs
    {
        public bool Cancel { get; set; }

        public List<RectModel> Data { get; set; }
    }

    /// <summary>
    /// Arguments of the TooltipRendering event.
    /// </summary>
    public class TooltipEventArgs
    {
        public bool Cancel { get; set; }

        public string[] Content { get; set; }

        public double Value { get; set; }

        public string XLabel { get; set; }

        public string YLabel { get; set; }

        public string XValue { get; set; }

        public string YValue { get; set; }
    }

    /// <summary>
    /// The pointer event that the script sends to the HeatMap.
    /// </summary>
    public class HeatMapMouseEventArgs
    {
        public double ClientX { get; set; }

        public double ClientY { get; set; }

        public string Type { get; set; }

        public string Target { get; set; }

        public string PointerType { get; set; }

        public bool CtrlKey { get; set; }

        public HeatMapTouchPoint ChangedTouches { get; set; }
    }

    /// <summary>
    /// The position of the touch that changed in a touch event.
    /// </summary>
    public class HeatMapTouchPoint
    {
        public double ClientX { get; set; }

        public double ClientY { get; set; }
    }
}
