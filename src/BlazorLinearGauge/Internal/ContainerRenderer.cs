/*
 * Lays out the linear gauge's container and builds the options used to draw it. RenderContainer
 * reads the parent gauge's axis rectangle, orientation, margin flag and container settings. It
 * stores the computed area in AxisRender.ContainerBounds and then fills
 * AxisRender.TypeContainerOptions with either plain rectangle coordinates or an SVG path from
 * GetBox. GetBox builds rounded-rectangle and thermometer outlines, and its pointer type, pointer
 * value and container-width arguments shift the outline for Bar pointers. RenderContainer reads
 * everything through Parent, so Parent must be set before it runs, and Dispose clears it.
 */
using Microsoft.AspNetCore.Components;
using System.Globalization;
using System;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    internal class ContainerRenderer
    {
        private const string SPACE = " ";
        /// <summary>
        /// Invariant culture makes every number written into the SVG path strings use a '.' decimal
        /// separator with no grouping, whatever the thread's current culture is.
        /// </summary>
        private CultureInfo culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// The gauge passed here supplies the axes, container settings, theme and AxisRender state
        /// that RenderContainer reads and writes.
        /// </summary>
        internal ContainerRenderer(SfLinearGauge parentEle)
        {
            this.Parent = parentEle;
        }

        /// <summary>
        /// This constructor leaves Parent null, so it must be assigned before RenderContainer is
        /// called.
        /// </summary>
        internal ContainerRenderer() { }

        [CascadingParameter]
        internal SfLinearGauge Parent { set; get; }

        /// <summary>
        /// Computes position and size in a local x, y, width and length, then publishes them as
        /// ContainerBounds. Vertical gauges use width as the container thickness and length as its
        /// long side. Horizontal gauges swap these roles, and length ends up as the thickness.
        /// </summary>
        internal void RenderContainer()
        {
            var x = 0d;
            var y = 0d;
            // moreWidth is trimmed from the axis width in a horizontal layout without margin.
            // offset is a 10-unit gap taken off the length when margin is not allowed.
            double moreWidth = 20;
            double offset = 10;
            var length = 0d;
            var width = Parent.Container.Width;
            // The configured colour is kept unless it is "transparent" and the theme is one of the
            // listed themes; only then is the theme's container background used.
            var backgroundColor = (Parent.Container.BackgroundColor != "transparent" || !(Parent.Theme == Theme.Bootstrap4 || Parent.Theme == Theme.Material || Parent.Theme.ToString() == "Material3" || Parent.Theme.ToString() == "Material3Dark" || Parent.Theme == Theme.Tailwind || Parent.Theme == Theme.TailwindDark || Parent.Theme == Theme.Bootstrap5 || Parent.Theme == Theme.Bootstrap5Dark || Parent.Theme == Theme.Fluent || Parent.Theme == Theme.FluentDark)) ? Parent.Container.BackgroundColor : Parent.AxisRender.ThemeStyle.ContainerBackground;
            // To calculate mid height and radius of container
            var height = (width + ((width / 2) / Math.PI));
            // Thermometer bulb extra, traced: a container width of 30 gives height = 30 + 15/π ≈
            // 34.77 and radius = 15, so a thermometer gives up 2 × 34.77 + 15 ≈ 84.5 units of
            // length.
            var radius = width / 2;
            // To validate whether any axis line have maximum and minimum value
            bool hasValue = false;
            // The loop does not stop early, so hasValue ends true when at least one axis has
            // Minimum different from Maximum. If every axis has an empty range, or there are no
            // axes, the bounds become a default DomRect.
            for (int i = 0; i < Parent.Axes.Count; i++)
            {
                if (Parent.Axes[i].Minimum != Parent.Axes[i].Maximum)
                {
                    hasValue = true;
                }
            }
            // Calculate values for poisition and size of a contaner
            if (Parent.Orientation == Orientation.Vertical)
            {
                if (Parent.AllowMargin)
                {
                    length = Parent.AxisRender.ActualRect.Height;
                    // Without an explicit container height the length is three quarters of the
                    // axis height; for example (400/2 − 400/8) × 2 = 300.
                    length = Parent.Container.Height > 0 ? Parent.Container.Height : (length / 2 - length / 2 / 4) * 2;
                    width = Parent.Container.Width;
                    length = Parent.Container.Type == ContainerType.Thermometer ? length - (height * 2) - radius : length;
                }
                else
                {
                    // Without margin, the title's Y position and the 10-unit offset are taken off
                    // the full axis height.
                    length = Parent.AxisRender.ActualRect.Height - Parent.AxisRender.TitleOptions.Y;
                    width = Parent.Container.Width;
                    length = Parent.Container.Type == ContainerType.Thermometer ? length - (height * 2) - radius - offset : length - offset;
                }

                // Centres the container horizontally in the axis rectangle and then moves it by
                // Container.Offset.
                x = Parent.AxisRender.ActualRect.X + (Parent.AxisRender.ActualRect.Width / 2 - (Parent.Container.Width / 2)) + Parent.Container.Offset;
                // For a thermometer the centred block is length + 2·height − radius tall, so the
                // bulb extra is included when centring vertically.
                y = Parent.AxisRender.ActualRect.Y + ((Parent.AxisRender.ActualRect.Height / 2) - (Parent.Container.Type == ContainerType.Thermometer ? (length + (height * 2) - radius) / 2 : length / 2));
            }
            else
            {
                if (Parent.AllowMargin)
                {
                    // In horizontal layout a positive Container.Height sets the long side (the
                    // width); otherwise it is three quarters of the axis width.
                    width = Parent.Container.Height > 0 ? Parent.Container.Height : (Parent.AxisRender.ActualRect.Width / 2 - (Parent.AxisRender.ActualRect.Width / 2 / 4)) * 2;
                    width = Parent.Container.Type == ContainerType.Thermometer ? width - (height * 2) - radius : width;
                }
                else
                {
                    width = Parent.AxisRender.ActualRect.Width - moreWidth;
                    width = Parent.Container.Type == ContainerType.Thermometer ? width - (height * 2) - radius - offset : width;
                }

                // Centres along x; a thermometer centres on width − 2·height + radius.
                x = Parent.AxisRender.ActualRect.X + (Parent.AxisRender.ActualRect.Width / 2 - (Parent.Container.Type == ContainerType.Thermometer ? (width - (height * 2) + radius) / 2 : width / 2));
                y = Parent.AxisRender.ActualRect.Y + (Parent.AxisRender.ActualRect.Height / 2 - (Parent.Container.Width / 2)) + Parent.Container.Offset;
                // Horizontal layout: length holds the thickness taken from Container.Width, and
                // becomes the rectangle's Height below.
                length = Parent.Container.Width;
            }

            this.Parent.AxisRender.ContainerBounds = !hasValue ? new DomRect() : new DomRect
            {
                X = x,
                Y = y,
                Width = width,
                Height = length
            };
            // Nothing is drawn unless the bounds have a positive width, which requires hasValue to
            // be true.
            if (Parent.AxisRender.ContainerBounds.Width > 0)
            {
                if (Parent.Container.Type == ContainerType.Normal)
                {
                    // A Normal container needs no path; it is drawn from plain x, y, width and
                    // height. A null or empty border colour falls back to the theme's border
                    // colour.
                    Parent.AxisRender.TypeContainerOptions = new RectOptions
                    {
                        Type = ContainerType.Normal,
                        Id = Parent.ID + "_" + Parent.Container.Type.ToString() + "_Layout",
                        Fill = backgroundColor,
                        Opacity = 1,
                        Stroke = string.IsNullOrEmpty(Parent.Container.Border.Color) ? Parent.AxisRender.ThemeStyle.ContainerBorderColor : Parent.Container.Border.Color,
                        StrokeWidth = Parent.Container.Border.Width,
                        X = x,
                        Y = y,
                        Height = length,
                        Width = width,
                        DashArray = Parent.Container.Border.DashArray,
                    };
                }
                else
                {
                    // Marker type and a container width of 0 turn off the Bar-pointer offsets in
                    // GetBox, so the outline follows ContainerBounds. Axes[0] exists here because
                    // a positive width needs hasValue, which requires at least one axis.
                    var path = this.GetBox(Parent.AxisRender.ContainerBounds, Parent.Container.Type, Parent.Orientation, Point.Marker, 0, Parent.Axes[0], Parent.Container.RoundedCornerRadius);
                    Parent.AxisRender.TypeContainerOptions = new RectOptions
                    {
                        Type = Parent.Container.Type,
                        Id = Parent.ID + "_" + Parent.Container.Type.ToString() + "_Layout",
                        Fill = backgroundColor,
                        Opacity = 1,
                        Stroke = string.IsNullOrEmpty(Parent.Container.Border.Color) ? Parent.AxisRender.ThemeStyle.ContainerBorderColor : Parent.Container.Border.Color,
                        StrokeWidth = Parent.Container.Border.Width,
                        Path = path,
                        DashArray = Parent.Container.Border.DashArray,
                    };
                }
            }
        }

        /// <summary>
        /// Returns an SVG path for a rounded rectangle or a thermometer inside location, or an
        /// empty string when the gate below rejects the input.
        /// </summary>
        internal string GetBox(DomRect location, ContainerType boxName, Orientation orientation, Point type, double containerWidth, LinearGaugeAxis axis, double cornerRadius, double? pointerValue = null)
        {
            string path = string.Empty;

            // A null pointerValue always passes. A thermometer accepts values from Minimum to
            // Maximum inclusive, while a rounded rectangle excludes Minimum. Any other box type
            // with a non-null value gets an empty path.
            if ((pointerValue >= axis.Minimum && pointerValue <= axis.Maximum && boxName == ContainerType.Thermometer) || pointerValue == null || ((pointerValue > axis.Minimum && pointerValue <= axis.Maximum) && boxName == ContainerType.RoundedRectangle))
            {
                // A Normal box (with a null value) passes the gate, but no branch builds a path
                // for it, so it returns empty.
                if (boxName != ContainerType.Thermometer)
                {
                    if (boxName == ContainerType.RoundedRectangle)
                    {
                        var startPointX = location.X;
                        var startPointY = location.Y;
                        var width = location.Width;
                        var height = location.Height;

                        // Each corner is a quadratic curve whose control point is the rectangle's
                        // corner, running between points cornerRadius in from it along both edges.
                        var endpointX = startPointX + width - cornerRadius;
                        var endpointY = startPointY + height - cornerRadius;
                        var innerStartY = cornerRadius + startPointY;
                        var innerStartX = cornerRadius + startPointX;

                        if (orientation == Orientation.Vertical && height != 0 || orientation == Orientation.Horizontal && width != 0)
                        {
                            // Clamps the radius to half a side so the curves meet at the midpoint.
                            // For example, x=0, width=10 and cornerRadius=8 give innerStartX=8 >
                            // 5, so both innerStartX and endpointX become 5.
                            if (innerStartX > startPointX + width / 2)
                                endpointX = innerStartX = startPointX + width / 2;
                            if (innerStartY > startPointY + height / 2)
                                endpointY = innerStartY = startPointY + height / 2;
                        }

                        // A Bar with zero length along the gauge pushes the start or end points
                        // outward, so a visible rounded cap is still drawn. The side moved depends
                        // on IsInversed.
                        if (type == Point.Bar && (orientation == Orientation.Vertical && height == 0 || orientation == Orientation.Horizontal && width == 0))
                        {
                            if (width < cornerRadius / 2 && !axis.IsInversed)
                                endpointX = endpointX + cornerRadius + (cornerRadius / 2);
                            else if (width < cornerRadius / 2 && axis.IsInversed)
                                innerStartX = startPointX - Math.Ceiling(cornerRadius / 4);
                            if (height < cornerRadius / 2 && !axis.IsInversed)
                                innerStartY = startPointY - Math.Ceiling(cornerRadius / 4);
                            else if (height < cornerRadius / 2 && axis.IsInversed)
                                endpointY = endpointY + cornerRadius + (cornerRadius / 2);
                        }

                        // Path order: left edge top curve, top edge, top-right curve, right edge,
                        // bottom-right curve, bottom edge, bottom-left curve, then close back to
                        // the start.
                        path = "M " + startPointX.ToString(this.culture) + " " + innerStartY.ToString(this.culture) + " Q " + startPointX.ToString(this.culture) + " " + startPointY.ToString(this.culture) + " " + innerStartX.ToString(this.culture) + " " + startPointY.ToString(this.culture) + " ";
                        path += " L  " + endpointX.ToString(this.culture) + " " + startPointY.ToString(this.culture) + " Q " + (startPointX + width).ToString(this.culture) + " " + startPointY.ToString(this.culture) + " " + (startPointX + width).ToString(this.culture) + " " + innerStartY.ToString(this.culture) + " ";
                        path += " L " + (startPointX + width).ToString(this.culture) + " " + endpointY.ToString(this.culture) + " Q " + (startPointX + width).ToString(this.culture) + " " + (startPointY + height).ToString(this.culture) + " " + endpointX.ToString(this.culture) + " " + (startPointY + height).ToString(this.culture) + " ";
                        path += " L " + innerStartX.ToString(this.culture) + " " + (startPointY + height).ToString(this.culture) + " Q " + startPointX.ToString(this.culture) + " " + (startPointY + height).ToString(this.culture) + " " + startPointX.ToString(this.culture) + " " + endpointY.ToString(this.culture) + " ";
                        path += " L  " + startPointX.ToString(this.culture) + " " + innerStartY.ToString(this.culture) + "  z ";
                    }
                }
                else
                {
                    // Thermometer
                    var thermometerHeight = orientation == Orientation.Vertical ? location.Width : location.Height;
                    // The bulb radius uses the same t + t/2/π formula as RenderContainer, where t
                    // is the thickness. The top cap is a half-thickness arc.
                    var thermometerRadius = thermometerHeight + (thermometerHeight / 2 / Math.PI);
                    var thermometerWidth = thermometerHeight / 2;
                    if (orientation == Orientation.Vertical)
                    {
                        // To calculate the pointer positions
                        var bottomValue = (containerWidth + (containerWidth / 2 / Math.PI)) - thermometerRadius;
                        // For Bar pointers, bottomValue shifts the bulb by the difference between
                        // the container's bulb radius and this shape's own. With a Marker, the
                        // outline starts at location.Y.
                        var barValue = type == Point.Bar ? location.Y + (bottomValue) : location.Y;
                        // A Bar's straight part starts w − w/π below location.Y, where w is half
                        // the thickness, so its top sits under the container's cap.
                        var shapeBarValue = type == Point.Bar ? location.Y + (thermometerWidth - (thermometerWidth / Math.PI)) : location.Y;
                        var pointerHeight = location.Height;

                        // Traced with x=100, y=50, width=30, height=200 and a Marker: M100 250,
                        // then a large arc of radius ≈34.77 to 130 250 (the bulb), L 130 50, then
                        // an arc of radius 15 back to 100 50, then close.
                        path = "M" + location.X.ToString(this.culture) + " " + (barValue + pointerHeight).ToString(this.culture) +
                        " A " + thermometerRadius.ToString(this.culture) + " " + thermometerRadius.ToString(this.culture) +
                       ", 0, 1, 0, " + (location.X + location.Width).ToString(this.culture) + " " + (barValue + pointerHeight).ToString(this.culture) +
                        " L " + (location.X + location.Width).ToString(this.culture) + " " + shapeBarValue.ToString(this.culture) +
                        " A " + thermometerWidth.ToString(this.culture) + " " + thermometerWidth.ToString(this.culture) +
                        ", 0, 1, 0, " + location.X.ToString(this.culture) + " " + shapeBarValue.ToString(this.culture) + " z ";
                    }
                    else
                    {
                        // To calculate the pointer positions
                        var barValue = (type == Point.Bar && axis.IsInversed == false) ? location.X - ((containerWidth + (containerWidth / 2 / Math.PI)) - thermometerRadius) : location.X;
                        // Horizontal form: the bulb sits on the left at barValue, and the straight
                        // part runs to the right before the cap arc closes it. For a non-inversed
                        // Bar, barValue moves left by the bulb difference.
                        var shapeBarValue = type == Point.Bar ? location.Width - (thermometerWidth - (thermometerWidth / Math.PI)) : location.Width;

                        path = "M" + barValue.ToString(this.culture) + " " + location.Y.ToString(this.culture) +
                        " A " + thermometerRadius.ToString(this.culture) + " " + thermometerRadius.ToString(this.culture) + ", 0, 1, 0, " +
                        barValue.ToString(this.culture) + " " + (location.Y + location.Height).ToString(this.culture) +
                        " L " + ((type == Point.Bar ? location.X : barValue) + shapeBarValue).ToString(this.culture) + " " + (location.Y + location.Height).ToString(this.culture) +
                        " A " + thermometerWidth.ToString(this.culture) + " " + thermometerWidth.ToString(this.culture) + ", 0, 1, 0, " +
                        ((type == Point.Bar ? location.X : barValue) + shapeBarValue).ToString(this.culture) + " " + location.Y.ToString(this.culture) + " z ";
                    }
                }
            }

            // The result stays empty when the gate rejects the input or the box type is Normal.
            return path;
        }

        internal void Dispose()
        {
            // After this, any call to RenderContainer fails on the null Parent until it is set
            // again.
            Parent = null;
        }
    }
}
