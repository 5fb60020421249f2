/*
 * Works out where each pointer of one linear gauge axis is drawn, and builds the drawing options
 * for it. CalculatePointerBounds clamps each pointer's value and writes the value to draw into
 * AxisValues.PointerValue. During animation that value can be the previous value. It then fills
 * PointerBounds with one rectangle or null per pointer, using the marker or bar calculation.
 * DrawPointers later reads the bounds kept on the parent's AxisRender for the axis and appends one
 * RectOptions, or null, per pointer to PointerOptions. The gradient helpers store gradient ids in
 * two fields, which the drawing methods copy into each option. SetPointerPreviousValue resets
 * every pointer's previous value to its axis minimum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    using Syncfusion.Blazor.LinearGauge;

    /// <summary>
    /// specifies the pointerRenderer
    /// </summary>
    internal class PointerRenderer
    { 
        /// <summary>
        /// specifies the parent
        /// </summary>
        private SfLinearGauge parent;

        /// <summary>
        /// specifies the helper
        /// </summary>
        private GaugeHelper helper = new GaugeHelper();

        /// <summary>
        /// specifies the currentValue
        /// </summary>
        private double currentValue;

        /// <summary>
        /// specifies the pointers radial gradient id
        /// </summary>
        private string pointerRadialString = string.Empty;

        /// <summary>
        /// specifies the pointers linear gradient id
        /// </summary>
        private string pointerLinearstring = string.Empty;

        /// <summary>
        /// To gets or sets the pointer bounds.
        /// </summary>
        internal List<DomRect> PointerBounds { get; set; } = new List<DomRect>();

        /// <summary>
        /// To gets or sets the pointers options.
        /// </summary>
        internal List<RectOptions> PointerOptions { get; set; } = new List<RectOptions>();

        /// <summary>
        /// specifies the culture
        /// </summary>
        private CultureInfo culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="PointerRenderer" /> class.
        /// <param name="parentEle">parentEle</param>
        /// </summary>
        internal PointerRenderer(SfLinearGauge parentEle)
        {
            // Every bounds and drawing method dereferences parent, so they need this constructor.
            // The parameterless one leaves parent null, and only SetPointerPreviousValue checks
            // for that.
            this.parent = parentEle;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointerRenderer" /> class.
        /// </summary>
        internal PointerRenderer()
        {
        }

        /// <summary>
        /// WithinRange method
        /// <param name="rangeValue">rangeValue</param>
        /// <param name="start">start</param>
        /// <param name="end">end</param>
        /// <param name="max">max</param>
        /// <param name="min">min</param>
        /// <param name="type">type</param>
        /// </summary>
        internal static bool WithinRange(double rangeValue, double start, double end, double max, double min, string type)
        {
            // Thin static pass-through so callers in this class can test a value against a range.
            // CalculatePointerBounds calls it with start and end of -1 and the type "pointer".
            return GaugeHelper.WithinRange(rangeValue, start, end, max, min, type);
        }

        /// <summary>
        /// CalculatePointerBounds method
        /// <param name="axis">axis</param>
        /// <param name="axisIndex">axisIndex</param>
        /// <param name="isDrag">isDrag</param>
        /// </summary>
        internal void CalculatePointerBounds(LinearGaugeAxis axis, int axisIndex, bool isDrag)
        {
            // A fresh list is built on each call so that entry i always belongs to
            // axis.Pointers[i].
            this.PointerBounds = new List<DomRect>();
            // When the axis minimum equals its maximum, the method returns with the list left
            // empty, so no pointer of this axis gets bounds.
            if (axis.Minimum == axis.Maximum)
            {
                return;
            }

            LinearGaugePointer pointer;
            VisibleRange visibleRange = this.parent.AxisRender.VisibleRange[axisIndex];
            for (int i = 0; i < axis.Pointers.Count; i++)
            {
                pointer = axis.Pointers[i];
                double value = this.parent.Axes[axisIndex].Pointers[i].CurrentValue;
                // Clamps the raw value into the axis range before anything else. With a minimum of
                // 0 and a maximum of 100, 120 becomes 100, -5 becomes 0 and 50 stays 50.
                this.parent.Axes[axisIndex].AxisValues.PointerValue[i] = value >= axis.Maximum ? axis.Maximum : value > axis.Minimum ? value : axis.Minimum;
                // A stored previous value of 0 counts as unset when the axis minimum is not zero.
                // For example, minimum 20 and PreviousValue 0 give a start value of 20.
                double previousValue = this.parent.Axes[axisIndex].Pointers[i].PreviousValue == 0 && axis.Minimum != 0 ? axis.Minimum : this.parent.Axes[axisIndex].Pointers[i].PreviousValue;
                // The same clamp as above, kept in currentValue. The range check before the bounds
                // calculation below uses this value.
                this.currentValue = this.parent.Axes[axisIndex].Minimum <= value && this.parent.Axes[axisIndex].Maximum >= value ? value : this.parent.Axes[axisIndex].Minimum >= value ? this.parent.Axes[axisIndex].Minimum : this.parent.Axes[axisIndex].Maximum;

                // Static server rendering has no animation step, so that path draws the clamped
                // value straight away.
                if (!this.parent.IsStaticServerRendering())
                {
                    // With a per-pointer AnimationDuration and no drag in progress, the pointer is
                    // first drawn at its previous value, and the animation moves it on to the new
                    // value. If the previous value is outside the axis, the result is the minimum
                    // when the new value is at or below the minimum, and the maximum otherwise.
                    // Dragging skips all this, so the pointer follows the drag directly.
                    this.parent.Axes[axisIndex].AxisValues.PointerValue[i] = this.currentValue = this.parent.Axes[axisIndex].Pointers[i].AnimationDuration > 0 && !isDrag ? previousValue == 0 ? this.parent.Axes[axisIndex].Minimum != 0 ? previousValue : this.parent.Axes[axisIndex].Minimum : this.parent.Axes[axisIndex].Minimum <= previousValue && this.parent.Axes[axisIndex].Maximum >= previousValue ? previousValue : this.parent.Axes[axisIndex].Minimum >= value ? this.parent.Axes[axisIndex].Minimum : this.parent.Axes[axisIndex].Maximum : this.currentValue;
                    // Widens the animated case to a gauge-level AnimationDuration, when
                    // AllowAnimation is set or the value just written by the previous line equals
                    // the axis minimum. Example: minimum 0, maximum 100, previous 30, new value 70
                    // and animation on means the pointer is drawn at 30 first.
                    this.parent.Axes[axisIndex].AxisValues.PointerValue[i] = this.currentValue = (this.parent.Axes[axisIndex].Pointers[i].AnimationDuration > 0 || (this.parent.AnimationDuration > 0 && (this.parent.AllowAnimation || this.parent.Axes[axisIndex].AxisValues.PointerValue[i] == this.parent.Axes[axisIndex].Minimum))) && !isDrag ? previousValue == 0 ? this.parent.Axes[axisIndex].Minimum >= 0 ? previousValue : this.parent.Axes[axisIndex].Minimum : this.parent.Axes[axisIndex].Minimum <= previousValue && this.parent.Axes[axisIndex].Maximum >= previousValue ? previousValue : this.parent.Axes[axisIndex].Minimum >= value ? this.parent.Axes[axisIndex].Minimum : this.parent.Axes[axisIndex].Maximum : this.currentValue;
                    // On resize the pointer is drawn at its current value without animation. The
                    // exception is when gauge animation is on and the current value is 0 or less,
                    // which uses the previous value. Only PointerValue is changed here;
                    // currentValue keeps the value from the lines above.
                    this.parent.Axes[axisIndex].AxisValues.PointerValue[i] = this.parent.IsResize ? this.parent.AnimationDuration > 0 && pointer.CurrentValue <= 0 ? previousValue : pointer.CurrentValue : this.parent.Axes[axisIndex].AxisValues.PointerValue[i];
                }
                else
                {
                    this.parent.Axes[axisIndex].AxisValues.PointerValue[i] = this.currentValue;
                }

                // A zero-width pointer or a value outside the visible range gets a null bounds
                // entry, so PointerBounds stays aligned with axis.Pointers for the index-based
                // lookups elsewhere.
                if (pointer.Width > 0 && WithinRange(this.currentValue, -1, -1, visibleRange.Max, visibleRange.Min, "pointer"))
                {
                    // Both branches append exactly one bounds entry, which keeps PointerBounds
                    // index-aligned with axis.Pointers.
                    if (pointer.Type == Point.Marker)
                    {
                        this.CalculateMarkerBounds(axis, axisIndex, pointer, i);
                    }
                    else
                    {
                        this.CalculateBarBounds(axis, axisIndex, pointer, i);
                    }
                }
                else
                {
                    this.PointerBounds.Add(null);
                }
            }
        }

        /// <summary>
        /// CalculateMarkerBounds method
        /// <param name="axis">axis</param>
        /// <param name="axisIndex">axisIndex</param>
        /// <param name="pointer">pointer</param>
        /// <param name="pointerIndex">pointerIndex</param>
        /// </summary>
        internal void CalculateMarkerBounds(LinearGaugeAxis axis, int axisIndex, LinearGaugePointer pointer, int pointerIndex)
        {
            AxisRenderer render = this.parent.AxisRender;
            double pointerXPos; 
            double pointerYPos;
            // Offset is converted with the invariant culture, and its value is added to or
            // subtracted from the reference position computed below.
            double offset = Convert.ToDouble(pointer.Offset, CultureInfo.InvariantCulture);
            RectOptions lineBounds = render.LineBounds[axisIndex];
            VisibleRange range = render.VisibleRange[axisIndex];
            Placement placement = pointer.Placement;
            RectOptions majorTickBounds = render.MajorTickBounds[axisIndex];
            DomRect labelBounds = render.LabelBounds[axisIndex];
            double borderWidth = pointer.Border.Width;
            // When the pointer has no text style, a default style with the theme's font family is
            // used for the measurement.
            LinearGaugeMarkerTextStyle textStyle = pointer.TextStyle ?? new LinearGaugeMarkerTextStyle() { FontFamily = render.ThemeStyle.FontFamily };
            LinearGaugeFontSettings fontSettings = new LinearGaugeFontSettings()
            {
                Size = textStyle.Size, 
                FontFamily = textStyle.FontFamily, 
                FontStyle = textStyle.FontStyle, 
                FontWeight = textStyle.FontWeight,
            };

            // The text is always measured, but the measured size only replaces the pointer's Width
            // and Height when the marker type is Text.
            Size textSize = this.helper.CalculateTextWidth(pointer.Text, fontSettings);
            double textWidth = pointer.MarkerType == MarkerType.Text ? textSize.Width : pointer.Width;
            double textHeight = pointer.MarkerType == MarkerType.Text ? textSize.Height : pointer.Height;
            // In a vertical gauge, the cross-axis X comes from the position and placement rules,
            // and Y comes from the value. The horizontal branch mirrors this with X and Y swapped.
            if (this.parent.Orientation == Orientation.Vertical)
            {
                if (pointer.Position == Position.Auto)
                {
                    // Auto position takes X from the edge of the label, major tick or line bounds,
                    // chosen by placement and by which side the axis sits on. On a non-opposed
                    // axis, Center uses majorTickBounds.X, Near uses labelBounds.X and Far uses
                    // lineBounds.X.
                    pointerXPos = axis.OpposedPosition
                        ? placement == Placement.Far
                            ? labelBounds.X + labelBounds.Width
                            : placement == Placement.Center
                                ? majorTickBounds.X + majorTickBounds.Width
                                : lineBounds.X
                        : placement == Placement.Center ? majorTickBounds.X : placement == Placement.Near ? labelBounds.X : lineBounds.X;
                    // The border width is added for Far and subtracted otherwise on a normal axis.
                    // On an opposed axis it is subtracted for Near and added otherwise. The offset
                    // is then added in both cases.
                    pointerXPos = !axis.OpposedPosition
                        ? (pointer.Placement == Placement.Far ? pointerXPos + borderWidth : pointerXPos - borderWidth) + offset
                        : (pointer.Placement == Placement.Near ? pointerXPos - borderWidth : pointerXPos + borderWidth) + offset;
                }
                else
                {
                    // Cross centres the marker on the line's X. Inside on a normal axis, or
                    // Outside on an opposed axis, places it left of the line, subtracting the
                    // marker width except for triangles. Example: line X 100, line width 4, width
                    // 10, a circle inside gives 100 - 2 - 10 - offset = 88 - offset. Any other
                    // case puts it at line X plus half the line width plus the offset.
                    pointerXPos = pointer.Position == Position.Cross
                        ? lineBounds.X - (textWidth / 2) - offset
                        : (pointer.Position == Position.Inside && !axis.OpposedPosition) || (pointer.Position == Position.Outside && axis.OpposedPosition)
                            ? (lineBounds.X - (lineBounds.Width / 2)) - (pointer.MarkerType != MarkerType.InvertedTriangle && pointer.MarkerType != MarkerType.Triangle ? textWidth : 0) - offset
                            : (lineBounds.X + (lineBounds.Width / 2)) + offset;
                }

                // The value's coefficient from GaugeHelper is scaled by the line length and
                // shifted by its start. A coefficient of 0.25 with line height 200 and line Y 50
                // gives Y 100.
                pointerYPos = (GaugeHelper.ValueToCoefficient(this.parent.Axes[axisIndex].AxisValues.PointerValue[pointerIndex], axis, this.parent.Orientation, range, this.parent.Container.Type) * lineBounds.Height) + lineBounds.Y;
            }
            else
            {
                if (pointer.Position == Position.Auto)
                {
                    // Horizontal counterpart of the auto rule. Note that Near on a non-opposed
                    // axis uses the label's Y minus its height, so the marker sits above the
                    // labels.
                    pointerYPos = axis.OpposedPosition
                        ? placement == Placement.Far
                            ? labelBounds.Y
                            : placement == Placement.Center
                                ? majorTickBounds.Y + majorTickBounds.Height
                                : lineBounds.Y
                        : placement == Placement.Center ? majorTickBounds.Y : placement == Placement.Near ? labelBounds.Y - labelBounds.Height : lineBounds.Y;
                    pointerYPos = !axis.OpposedPosition
                        ? (pointer.Placement == Placement.Far ? pointerYPos + borderWidth : pointerYPos - borderWidth) + offset
                        : (pointer.Placement == Placement.Near ? pointerYPos - borderWidth : pointerYPos + borderWidth) + offset;
                }
                else
                {
                    pointerYPos = pointer.Position == Position.Cross
                        ? lineBounds.Y - (textHeight / 2) - offset
                        : (pointer.Position == Position.Inside && !axis.OpposedPosition) || (pointer.Position == Position.Outside && axis.OpposedPosition)
                        ? (lineBounds.Y - (lineBounds.Height / 2)) - (pointer.MarkerType != MarkerType.InvertedTriangle && pointer.MarkerType != MarkerType.Triangle ? textHeight : 0) - offset
                        : (lineBounds.Y + (lineBounds.Height / 2)) + offset;
                }

                // Value position along a horizontal line, computed the same way as the vertical Y
                // above.
                pointerXPos = (GaugeHelper.ValueToCoefficient(this.parent.Axes[axisIndex].AxisValues.PointerValue[pointerIndex], axis, this.parent.Orientation, range, this.parent.Container.Type) * lineBounds.Width) + lineBounds.X;
            }

            // The stored size is always the pointer's configured Width and Height, even for text
            // markers, whose measured size only affected the position. The empty rectangle is used
            // only if the method is called directly on an axis whose minimum equals its maximum.
            this.PointerBounds.Add((axis.Minimum == axis.Maximum) ? new DomRect() : new DomRect()
            { 
                Height = pointer.Height, 
                Width = pointer.Width, 
                X = pointerXPos, 
                Y = pointerYPos 
            });
        }

        /// <summary>
        /// CalculateBarBounds method
        /// <param name="axis">axis</param>
        /// <param name="axisIndex">axisIndex</param>
        /// <param name="pointer">pointer</param>
        /// <param name="pointerIndex">pointerIndex</param>
        /// </summary>
        internal void CalculateBarBounds(LinearGaugeAxis axis, int axisIndex, LinearGaugePointer pointer, int pointerIndex)
        {
            AxisRenderer render = this.parent.AxisRender;
            double barXPos; 
            double barYPos;
            // A fixed gap of 10 between the axis line and the bar, used by Auto position only when
            // the container has no size in that direction.
            double stroke = 10;
            double offset = System.Convert.ToDouble(pointer.Offset, CultureInfo.InvariantCulture);
            RectOptions lineBounds = render.LineBounds[axisIndex];
            VisibleRange range = render.VisibleRange[axisIndex];
            DomRect containerBounds = render.ContainerBounds;
            Orientation orientation = this.parent.Orientation;
            double value;
            double pointerHeight;
            double minY;
            double pointerWidth;
            if (orientation == Orientation.Vertical)
            {
                if (pointer.Position == Position.Auto)
                {
                    // Auto centres the bar in the container when the container has width. Example:
                    // container X 40, width 30, bar width 10 gives 40 + 15 - 5 = 50. Without
                    // container width, the bar sits right of the line on a normal axis, or left of
                    // it by its own width plus the gap on an opposed axis.
                    barXPos = containerBounds.Width > 0 ? containerBounds.X + ((containerBounds.Width / 2) - (pointer.Width / 2)) : !axis.OpposedPosition ? lineBounds.X + stroke : lineBounds.X - pointer.Width - stroke;
                    barXPos += offset;
                }
                else
                {
                    // Same Cross, Inside and Outside rules as for markers, with the bar's Width
                    // always subtracted when it goes left of the line.
                    barXPos = pointer.Position == Position.Cross
                    ? lineBounds.X - (pointer.Width / 2) - offset
                    : (pointer.Position == Position.Inside && !axis.OpposedPosition) || (pointer.Position == Position.Outside && axis.OpposedPosition)
                        ? (lineBounds.X - (lineBounds.Width / 2)) - pointer.Width - offset
                        : (lineBounds.X + (lineBounds.Width / 2)) + offset;
                }

                // The bar spans from the visible range minimum to the drawn value, so both ends
                // are converted to Y coordinates.
                barYPos = (GaugeHelper.ValueToCoefficient(this.parent.Axes[axisIndex].AxisValues.PointerValue[pointerIndex], axis, orientation, range, this.parent.Container.Type) * lineBounds.Height) + lineBounds.Y;
                minY = (GaugeHelper.ValueToCoefficient(range.Min, axis, orientation, range, this.parent.Container.Type) * lineBounds.Height) + lineBounds.Y;
                // The height is the distance between the two ends. Example: minimum at Y 300 and
                // value at Y 180 give height 120.
                pointerHeight = Math.Abs(minY - barYPos);
                // The top edge is normally the value end (180 in the example). On an inversed axis
                // outside a thermometer container, it becomes the minimum end instead.
                barYPos = this.parent.Container.Type == ContainerType.Thermometer || !axis.IsInversed ? barYPos : minY;
                pointerWidth = pointer.Width;
            }
            else
            {
                if (pointer.Position == Position.Auto)
                {
                    barYPos = containerBounds.Height > 0 ? containerBounds.Y + (containerBounds.Height / 2) - (pointer.Height / 2) : !axis.OpposedPosition ? lineBounds.Y + stroke : lineBounds.Y - pointer.Height - stroke;
                    barYPos += offset;
                }
                else
                {
                    barYPos = pointer.Position == Position.Cross
                    ? lineBounds.Y - (pointer.Height / 2) - offset
                    : (pointer.Position == Position.Inside && !axis.OpposedPosition) || (pointer.Position == Position.Outside && axis.OpposedPosition)
                        ? (lineBounds.Y - (lineBounds.Height / 2)) - pointer.Height - offset
                        : (lineBounds.Y + (lineBounds.Height / 2)) + offset;
                }

                pointerHeight = pointer.Height;
                // Horizontal bars start at the X of the range minimum, and their width is the
                // distance to the value's X. Example: 50 and 170 give width 120.
                barXPos = (GaugeHelper.ValueToCoefficient(range.Min, axis, orientation, range, this.parent.Container.Type) * lineBounds.Width) + lineBounds.X;
                value = (GaugeHelper.ValueToCoefficient(this.parent.Axes[axisIndex].AxisValues.PointerValue[pointerIndex], axis, orientation, range, this.parent.Container.Type) * lineBounds.Width) + lineBounds.X;
                pointerWidth = Math.Abs(value - barXPos);
                // On an inversed axis outside a thermometer container, the left edge moves to the
                // value end so the width still extends to the right.
                barXPos = this.parent.Container.Type == ContainerType.Thermometer || !axis.IsInversed ? barXPos : value;
            }

            this.PointerBounds.Add((axis.Minimum == axis.Maximum) ? new DomRect() : new DomRect()
            { 
                X = barXPos,
                Y = barYPos,
                Height = pointerHeight,
                Width = pointerWidth,
            });
        }

        /// <summary>
        /// The DrawPointers method
        /// <param name="axis">axis</param>
        /// <param name="axisIndex">axisIndex</param>
        /// </summary>
        internal void DrawPointers(LinearGaugeAxis axis, int axisIndex)
        {
            // Rebuilt on every call, so entries line up with axis.Pointers for the axis being
            // drawn.
            this.PointerOptions = new List<RectOptions>();
            LinearGaugePointer pointer;
            for (int j = 0; j < axis.Pointers.Count; j++)
            {
                pointer = axis.Pointers[j];
                // Bounds are read from the parent's AxisRender for this axis. An empty list there
                // means this axis contributes no options, not even nulls.
                if (this.parent.AxisRender.PointerBounds[axisIndex].Count > 0)
                {
                    // A pointer without bounds gets a null option, which the pointer markup skips.
                    if (this.parent.AxisRender.PointerBounds[axisIndex][j] == null)
                    {
                        this.PointerOptions.Add(null);
                    }
                    else if (pointer.Type == Point.Bar)
                    {
                        // Bars get a plain rectangle or a container-shaped path.
                        this.DrawBarPointer(axisIndex, pointer, j);
                    }
                    else
                    {
                        // Every other pointer type is drawn as a marker shape.
                        this.DrawMarkerPointer(axis, axisIndex, pointer, j);
                    }
                }
            }
        }
            
        /// <summary>
        /// Dispose the internal objects which are maintained.
        /// </summary>
        internal void Dispose()
        {
            // Drops all references. Most members dereference parent or these lists, so nothing
            // else should be called on this instance afterwards.
            this.parent = null;
            this.PointerBounds = null;
            this.PointerOptions = null;
            this.culture = null;
            this.helper = null;
        }
        
        /// <summary>
        /// The CreateRectOptions method.
        /// <param name="id">id</param>
        /// <param name="fill">fill</param>
        /// <param name="opacity">opacity</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="stroke">stroke</param>
        /// <param name="strokeWidth">strokeWidth</param>
        /// <param name="dashArray">dashArray</param>
        /// <param name="path">path</param>
        /// <param name="height">height</param>
        /// <param name="width">width</param>
        /// <param name="type">type</param>
        /// <param name="rcolor">rcolor</param>
        /// <param name="lcolor">lcolor</param>
        /// <param name="index">index</param>
        /// <param name="label">label</param>
        /// <param name="image">image</param>
        /// </summary>
        private static RectOptions CreateRectOptions(string id, string fill, double opacity, double x, double y, string stroke, double strokeWidth, string dashArray, string path, double height, double width, ContainerType type, string rcolor, string lcolor, int index, string label, string image)
        {
            // A null or empty stroke, label or dash array becomes an empty string. Fill, path and
            // image pass through unchanged, so path is null for the Normal container.
            return new RectOptions()
            {
                Id = id,
                Fill = fill,
                Opacity = opacity,
                X = x,
                Y = y,
                Stroke = string.IsNullOrEmpty(stroke) ? string.Empty : stroke,
                StrokeWidth = strokeWidth,
                Path = path,
                Height = height,
                Width = width,
                Type = type,
                RadialColor = rcolor,
                LinearColor = lcolor,
                AxisIndex = index,
                Label = string.IsNullOrEmpty(label) ? string.Empty : label,
                ImageUrl = image,
                DashArray = string.IsNullOrEmpty(dashArray) ? string.Empty : dashArray
            };
        }

        /// <summary>
        /// The DrawMarkerPointer method
        /// <param name="axis">axis</param>
        /// <param name="axisIndex">axisIndex</param> 
        /// <param name="pointer">pointer</param> 
        /// <param name="pointerIndex">pointerIndex</param>
        /// </summary>
        private void DrawMarkerPointer(LinearGaugeAxis axis, int axisIndex, LinearGaugePointer pointer, int pointerIndex)
        {
            // The linear gradient wins. The radial one is only tried when no linear color was
            // produced and a radius is set.
            string color = string.Empty;
            RectOptions options = new RectOptions();
            if (pointer.LinearGradient != null)
            {
                color = this.GetPointerLinearGradientColor(pointer);
            }

            if (pointer.RadialGradient != null && string.IsNullOrEmpty(color) && !string.IsNullOrEmpty(pointer.RadialGradient.Radius))
            {
                color = this.GetPointerRadialGradientColor(pointer);
            }

            MarkerType markerType = pointer.MarkerType;
            if (pointer.MarkerType == MarkerType.Triangle || pointer.MarkerType == MarkerType.InvertedTriangle)
            {
                // Triangles are flipped to point at the axis line. Triangle becomes
                // InvertedTriangle for Outside on a normal axis, Inside on an opposed axis, or
                // Cross. InvertedTriangle becomes Triangle for Inside on a normal axis or Outside
                // on an opposed axis. All other cases keep the configured type.
                markerType = ((pointer.Position == Position.Outside && !axis.OpposedPosition) || (pointer.Position == Position.Inside && axis.OpposedPosition) || pointer.Position == Position.Cross) && pointer.MarkerType == MarkerType.Triangle
                    ? MarkerType.InvertedTriangle
                    : ((pointer.Position == Position.Inside && !axis.OpposedPosition) || (pointer.Position == Position.Outside && axis.OpposedPosition)) && pointer.MarkerType == MarkerType.InvertedTriangle
                        ? MarkerType.Triangle : pointer.MarkerType;
            }

            // When the axis has no bounds list entries, nothing is appended for this pointer.
            if (this.parent.AxisRender.PointerBounds[axisIndex].Count > 0)
            {
                // The shape geometry comes from GaugeHelper.CalculateShapes, given the stored
                // bounds and the possibly flipped marker type. A zero size is passed when the axis
                // minimum equals its maximum.
                options = this.helper.CalculateShapes(this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex], markerType, (axis.Minimum == axis.Maximum) ? new Size() : new Size() { Width = axis.Pointers[pointerIndex].Width, Height = axis.Pointers[pointerIndex].Height }, axis.Pointers[pointerIndex].ImageUrl, this.parent.Orientation, axis, axisIndex, axis.Pointers[pointerIndex], pointerIndex, this.parent.ID, this.parent.AxisRender.ThemeStyle.FontFamily);
                options.AxisIndex = axisIndex;
                // These fields are set by the gradient helpers. When neither helper ran for this
                // pointer, they hold whatever the last call on this instance left.
                options.LinearColor = this.pointerLinearstring;
                options.RadialColor = this.pointerRadialString;
                // The label uses the pointer's CurrentValue in the invariant culture, not the
                // drawn value, so 42.5 becomes "Pointer : 42.5".
                options.Label = "Pointer : " + pointer.CurrentValue.ToString(this.culture);
                options.DashArray = string.IsNullOrEmpty(options.DashArray) ? string.Empty : options.DashArray;
                // Fill order of precedence: gradient url, then the pointer's own color, then the
                // theme's pointer color.
                options.Fill = !string.IsNullOrEmpty(color) ? color : !string.IsNullOrEmpty(pointer.Color) ? pointer.Color : this.parent.AxisRender.ThemeStyle.PointerColor;
                this.PointerOptions.Add(options);
            }
        }

        /// <summary>
        /// The DrawBarPointer.
        /// <param name="axisIndex">axisIndex</param>
        /// <param name="pointer">pointer</param>
        /// <param name="pointerIndex">pointerIndex</param>
        /// </summary>
        private void DrawBarPointer(int axisIndex, LinearGaugePointer pointer, int pointerIndex)
        {
            string color = string.Empty;
            string path;
            ContainerRenderer containerRenderer = new ContainerRenderer();
            // Both gradients are tried here. The radial result is assigned last, so it replaces
            // the linear one when both are set.
            if (pointer.LinearGradient != null)
            {
                color = this.GetPointerLinearGradientColor(pointer);
            }

            if (pointer.RadialGradient != null)
            {
                color = this.GetPointerRadialGradientColor(pointer);
            }

            RectOptions options;
            // A Normal container gets a plain rectangle with no path. Other container types get a
            // path from ContainerRenderer.GetBox, shaped to the container and ending at the drawn
            // value.
            if (this.parent.Container.Type == ContainerType.Normal)
            {
                // The id joins the parent ID, axis index, pointer type and pointer index, so
                // "gauge", axis 0, Bar and pointer 1 give "gauge_AxisIndex_0_Bar_1". Unlike
                // markers, the label uses the drawn value.
                options = CreateRectOptions(this.parent.ID + "_AxisIndex_" + axisIndex.ToString() + "_" + pointer.Type.ToString() + "_" + pointerIndex.ToString(), !string.IsNullOrEmpty(color) ? color : (!string.IsNullOrEmpty(pointer.Color) ? pointer.Color : this.parent.AxisRender.ThemeStyle.PointerColor), pointer.Opacity, this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex].X, this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex].Y, pointer.Border.Color, pointer.Border.Width, pointer.Border.DashArray, null, this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex].Height, this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex].Width, this.parent.Container.Type, this.pointerRadialString, this.pointerLinearstring, axisIndex, "Pointer :" + this.parent.Axes[axisIndex].AxisValues.PointerValue[pointerIndex].ToString(this.culture), pointer.ImageUrl);
            }
            else
            {
                path = containerRenderer.GetBox(this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex], this.parent.Container.Type, this.parent.Orientation, Point.Bar, this.parent.Container.Width, this.parent.Axes[axisIndex], this.parent.Container.RoundedCornerRadius, this.parent.Axes[axisIndex].AxisValues.PointerValue[pointerIndex]);
                options = CreateRectOptions(this.parent.ID + "_AxisIndex_" + axisIndex.ToString() + "_" + pointer.Type.ToString() + "_" + pointerIndex.ToString(), !string.IsNullOrEmpty(color) ? color : (!string.IsNullOrEmpty(pointer.Color) ? pointer.Color : this.parent.AxisRender.ThemeStyle.PointerColor), pointer.Opacity, this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex].X, this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex].Y, pointer.Border.Color, pointer.Border.Width, pointer.Border.DashArray, path, this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex].Height, this.parent.AxisRender.PointerBounds[axisIndex][pointerIndex].Width, this.parent.Container.Type, this.pointerRadialString, this.pointerLinearstring, axisIndex, "Pointer :" + this.parent.Axes[axisIndex].AxisValues.PointerValue[pointerIndex].ToString(this.culture), pointer.ImageUrl);
            }

            this.PointerOptions.Add(options);
        }

        /// <summary>
        /// The GetPointerRadialGradient method
        /// <param name="pointer">pointer</param>
        /// </summary>
        private string GetPointerRadialGradientColor(LinearGaugePointer pointer)
        {
            // Cleared first, so the id is only set when this pointer's settings call for it.
            this.pointerRadialString = string.Empty;
            RadialGradient radialGradient = pointer.RadialGradient;
            // Normalizes the radius in place on the pointer's settings. A value containing % is
            // kept, and anything else is parsed as an integer with % appended, so "50" becomes
            // "50%". A non-integer such as "50.5" makes int.Parse throw a FormatException.
            radialGradient.Radius = !string.IsNullOrEmpty(radialGradient.Radius) ? radialGradient.Radius.Contains('%') ? radialGradient.Radius : int.Parse(radialGradient.Radius, CultureInfo.InvariantCulture).ToString(this.culture) + "%" : string.Empty;
            // Each position coordinate is normalized the same way. A missing position object is
            // skipped by the null-conditional assignment, and an empty coordinate stays empty.
            radialGradient.OuterPosition?.X = radialGradient.OuterPosition != null && !string.IsNullOrEmpty(radialGradient.OuterPosition.X) ? this.ProcessGradientString(radialGradient.OuterPosition.X) : string.Empty;
            radialGradient.OuterPosition?.Y = radialGradient.OuterPosition != null && !string.IsNullOrEmpty(radialGradient.OuterPosition.Y) ? this.ProcessGradientString(radialGradient.OuterPosition.Y) : string.Empty;
            radialGradient.InnerPosition?.X = radialGradient.InnerPosition != null && !string.IsNullOrEmpty(radialGradient.InnerPosition.X) ? this.ProcessGradientString(radialGradient.InnerPosition.X) : string.Empty;
            radialGradient.InnerPosition?.Y = radialGradient.InnerPosition != null && !string.IsNullOrEmpty(radialGradient.InnerPosition.Y) ? this.ProcessGradientString(radialGradient.InnerPosition.Y) : string.Empty;
            // The shared id is set when any of the radius or the four coordinates is non-empty,
            // giving the parent ID plus "_pointer_radialGradient".
            this.pointerRadialString = !string.IsNullOrEmpty(radialGradient.Radius) || !string.IsNullOrEmpty(radialGradient.OuterPosition?.X) || !string.IsNullOrEmpty(radialGradient.OuterPosition?.Y) || !string.IsNullOrEmpty(radialGradient.InnerPosition?.X) || !string.IsNullOrEmpty(radialGradient.InnerPosition?.Y) ? this.parent.ID + "_pointer_radialGradient" : string.Empty;
            // A color is only returned when the radius is set, for example
            // "url(#gauge_pointer_radialGradient)". Because the values were rewritten in place,
            // later calls see the "%" form and keep it.
            return string.IsNullOrEmpty(radialGradient.Radius) ? string.Empty : "url(#" + this.pointerRadialString + ")";
        }

        /// <summary>
        /// The GetPointerLinearGradient method
        /// <param name="pointer">pointer</param>
        /// </summary>
        private string GetPointerLinearGradientColor(LinearGaugePointer pointer)
        {
            // Works like the radial version, but with only a start and an end value.
            this.pointerLinearstring = string.Empty;
            LinearGradient linearGradient = pointer.LinearGradient;
            linearGradient.StartValue = !string.IsNullOrEmpty(linearGradient.StartValue) ? this.ProcessGradientString(linearGradient.StartValue) : string.Empty;
            linearGradient.EndValue = !string.IsNullOrEmpty(linearGradient.EndValue) ? this.ProcessGradientString(linearGradient.EndValue) : string.Empty;
            // The id is set when either end is non-empty. The returned url depends on that id, not
            // on the radius-style check of the radial method.
            this.pointerLinearstring = !string.IsNullOrEmpty(linearGradient.StartValue) || !string.IsNullOrEmpty(linearGradient.EndValue) ? this.parent.ID + "_pointer_linearGradient" : string.Empty;
            return string.IsNullOrEmpty(this.pointerLinearstring) ? string.Empty : "url(#" + this.pointerLinearstring + ")";
        }

        /// <summary>
        /// The method to process gradient string.
        /// <param name="gradientValue">gradientValue</param>
        /// </summary>
        private string ProcessGradientString(string gradientValue)
        {
            // A value with % passes through unchanged, and an integer gets % appended, so "30"
            // becomes "30%". Callers check for empty first, because a null or non-integer string
            // would make this throw.
            return gradientValue.Contains('%') ? gradientValue : int.Parse(gradientValue, CultureInfo.InvariantCulture).ToString(this.culture) + "%";
        }

        /// <summary>
        /// The method to set the pointer previous value.
        /// </summary>
        internal void SetPointerPreviousValue()
        {
            // Sets the start point for the next animation. Each pointer's previous value becomes
            // its axis minimum, so an animated redraw begins from the bottom of the axis.
            int i;
            if (this.parent != null)
            {
                // Null Axes or Pointers collections count as empty, and a null parent skips the
                // reset entirely.
                for (i = 0; i < (this.parent.Axes != null ? this.parent.Axes.Count : 0); i++)
                {
                    for (int j = 0; j < (this.parent.Axes[i].Pointers != null ? this.parent.Axes[i].Pointers.Count : 0); j++)
                    {
                        this.parent.Axes[i].Pointers[j].PreviousValue = this.parent.Axes[i].Minimum;
                    }
                }
            }
        }
    }
}
