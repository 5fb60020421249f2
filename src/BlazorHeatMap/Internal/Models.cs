namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// A rectangle: position and size.
    /// </summary>
    public class Rect
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }

    /// <summary>
    /// The position, labels and value of a drawn cell, as hit testing, selection and tooltips use it.
    /// </summary>
    public class RectModel
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public string XValue { get; set; }

        public string YValue { get; set; }

        public string XLabel { get; set; }

        public string YLabel { get; set; }

        public string Value { get; set; }

        public string ID { get; set; }

        public string TextID { get; set; }

        public string CellColor { get; set; }

        public string DisplayText { get; set; }

        /// <summary>
        /// The row of the cell.
        /// </summary>
        public int XIndex { get; set; }

        /// <summary>
        /// The column of the cell.
        /// </summary>
        public int YIndex { get; set; }

        public bool Visible { get; set; } = true;
    }

    /// <summary>
    /// What a cell is drawn with.
    /// </summary>
    internal class CellModel
    {
        internal string Id { get; set; }

        internal string BorderColor { get; set; }

        internal string Fill { get; set; }

        internal double X { get; set; }

        internal double Y { get; set; }

        internal double Width { get; set; }

        internal double Height { get; set; }

        internal double Radius { get; set; }

        internal double Opacity { get; set; }

        internal int XIndex { get; set; }

        internal int YIndex { get; set; }
    }

    /// <summary>
    /// A legend label after the LegendRendering event.
    /// </summary>
    internal class LegendModel
    {
        internal string LegendLabel { get; set; }

        internal bool IsLegendCancel { get; set; }
    }

    /// <summary>
    /// A legend entry that can be toggled: the value where its band starts and whether the band is shown.
    /// </summary>
    internal class LegendToggleCollection
    {
        internal double? Value { get; set; }

        internal bool Visible { get; set; } = true;
    }
}
