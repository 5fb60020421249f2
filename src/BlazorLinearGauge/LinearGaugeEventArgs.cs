using Syncfusion.Blazor.LinearGauge.Internal;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// Arguments of the event raised before the gauge is laid out.
    /// </summary>
    public class LoadEventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether to cancel the event.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Arguments of the event raised after the gauge is laid out.
    /// </summary>
    public class LoadedEventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether to cancel the event.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets or sets the size the gauge was laid out in.
        /// </summary>
        public Size CurrentSize { get; set; }
    }

    /// <summary>
    /// Arguments of the event raised for each axis label before it is measured and drawn.
    /// </summary>
    public class AxisLabelRenderEventArgs
    {
        /// <summary>
        /// Gets or sets the label text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets the axis value the label stands at.
        /// </summary>
        public double AxisValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to leave the label out.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Arguments of the event raised for each annotation before it is placed.
    /// </summary>
    public class AnnotationRenderEventArgs
    {
        /// <summary>
        /// Gets or sets the annotation text.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets the axis value the annotation is placed at.
        /// </summary>
        public double AxisValue { get; set; }
    }

    /// <summary>
    /// Arguments of the event raised before a tooltip is shown.
    /// </summary>
    public class TooltipRenderEventArgs
    {
        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets the tooltip location relative to the gauge.
        /// </summary>
        public Points Location { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to hide the tooltip.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Arguments of the pointer drag events.
    /// </summary>
    public class PointerDragEventArgs
    {
        /// <summary>
        /// Gets the index of the axis of the dragged pointer.
        /// </summary>
        public int AxisIndex { get; set; }

        /// <summary>
        /// Gets the index of the dragged pointer.
        /// </summary>
        public int PointerIndex { get; set; }

        /// <summary>
        /// Gets the pointer value at the drag position.
        /// </summary>
        public double CurrentValue { get; set; }

        /// <summary>
        /// Gets the pointer value before the drag.
        /// </summary>
        public double PreviousValue { get; set; }
    }

    /// <summary>
    /// Arguments of the event raised before the gauge is printed.
    /// </summary>
    public class PrintEventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether to cancel the event.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Arguments of the event raised when the window is resized.
    /// </summary>
    public class ResizeEventArgs
    {
        /// <summary>
        /// Gets the size before the resize.
        /// </summary>
        public Size PreviousSize { get; set; }

        /// <summary>
        /// Gets the size after the resize.
        /// </summary>
        public Size CurrentSize { get; set; }
    }

    /// <summary>
    /// Arguments of the event raised when a drag ends with a new pointer value.
    /// </summary>
    public class ValueChangeEventArgs
    {
        /// <summary>
        /// Gets or sets the index of the axis of the pointer.
        /// </summary>
        public int AxisIndex { get; set; }

        /// <summary>
        /// Gets or sets the index of the pointer.
        /// </summary>
        public int PointerIndex { get; set; }

        /// <summary>
        /// Gets or sets the new pointer value.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to keep the old value.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Arguments of the gauge mouse events.
    /// </summary>
    public class MouseEventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether to cancel the event.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets the mouse X position.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets the mouse Y position.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Gets the index of the axis under the mouse.
        /// </summary>
        public double AxisIndex { get; set; }

        /// <summary>
        /// Gets the index of the pointer under the mouse.
        /// </summary>
        public double PointerIndex { get; set; }

        /// <summary>
        /// Gets the index of the range under the mouse.
        /// </summary>
        public double RangeIndex { get; set; }

        /// <summary>
        /// Gets the index of the annotation under the mouse.
        /// </summary>
        public double AnnotationIndex { get; set; }
    }
}
