namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// Specifies where the axis label ticks should be placed.
    /// </summary>
    public enum Placement
    {
        /// <summary>
        /// Renders the ticks and the labels at the cross left side of the axis.
        /// </summary>
        Near,

        /// <summary>
        /// Renders the ticks and the labels at the center of the LinearGauge.
        /// </summary>
        Center,

        /// <summary>
        /// Renders the ticks and the labels at the cross right side of the axis.
        /// </summary>
        Far,

        /// <summary>
        /// Neither ticks nor labels are rendered in the axis.
        /// </summary>
        None
    }

    /// <summary>
    /// Specifies where the pointers should be placed. Marker pointers can be placed using <see cref="Placement"/> 
    /// or using <see cref="Position"/>. Bar pointer can be placed inside and outside the scale and also near, center, far and none.
    /// </summary>
    public enum Point
    {
        /// <summary>
        /// Specifies the location of a marker pointer.
        /// </summary>
        Marker,

        /// <summary>
        /// Specifies the location of a bar pointer.
        /// </summary>
        Bar
    }

    /// <summary>
    /// Specifies the location of LinearGauge pointers inside the axis or outside the axis or auto which is either inside or outside the axis based on pointer value.
    /// </summary>
    /// <remarks>
    /// Usage of Auto position Inside the LinearGauge axis. When the pointer value is identified and the position is given as auto, then the pointer renders inside the axis. 
    /// When moving the pointer using drag event, then the pointer positions will be automatically changed.
    /// Outside LinearGauge axis. When the pointer value is identified, and the position is given as auto, then the pointer renders outside of the axis. 
    /// When moving the pointer using the drag event, then the pointer positions will be automatically changed.
    /// </remarks>
    public enum Position
    {
        /// <summary>
        /// Specifies the position of the pointer to inside of the axis.
        /// </summary>
        Inside,

        /// <summary>
        /// Specifies the position of the pointer as outside of the axis.
        /// </summary>
        Outside,
        /// <summary>
        /// Specifies the position of the pointer as crossing the axis.
        /// </summary>
        Cross,

        /// <summary>
        /// Specifies the position of the pointer to auto, which is either inside or outside of the axis based on the pointer value
        /// </summary>
        Auto
    }

    /// <summary>
    /// Specifies the types of marker pointers.
    /// </summary>
    public enum MarkerType
    {
        /// <summary>
        /// Draws an triangle.
        /// </summary>
        Triangle,
        /// <summary>
        /// Draws an inverted triangle.
        /// </summary>
        InvertedTriangle,

        /// <summary>
        /// Draws an diamond.
        /// </summary>
        Diamond,

        /// <summary>
        /// Draws an rectangle.
        /// </summary>
        Rectangle,

        /// <summary>
        /// Draws an circle.
        /// </summary>
        Circle,

        /// <summary>
        /// Draws an arrow.
        /// </summary>
        Arrow,
        /// <summary>
        /// Draws an inverted arrow.
        /// </summary>
        InvertedArrow,

        /// <summary>
        /// Draws an image.
        /// </summary>
        Image,

        /// <summary>
        /// Draws an text.
        /// </summary>
        Text
    }

    /// <summary>
    /// Specifies the types of container pointers.
    /// </summary>
    public enum ContainerType
    {
        /// <summary>
        /// Draws the bar as normal 
        /// </summary>
        Normal,

        /// <summary>
        /// Draws the bar as thermometer, useful for visualizing the value range of a quantity or the level in a tank.
        /// </summary>
        Thermometer,

        /// <summary>
        /// Renders the container type as round edge rectangle.
        /// </summary>
        RoundedRectangle
    }

    /// <summary>
    /// Specifies the orientation of the LinearGauge.
    /// </summary>
    public enum Orientation
    {
        /// <summary>Renders the LinearGauge as a horizontally.</summary>
        Horizontal,

        /// <summary>Renders the LinearGauge as a vertically.</summary>
        Vertical
    }

    /// <summary>
    /// Specifies the type of tooltip position.
    /// </summary>
    public enum TooltipPosition
    {
        /// <summary>
        /// Positions the tooltip to start point.
        /// </summary>
        Start,

        /// <summary>
        /// Positions the tooltip in center.
        /// </summary>
        Center,

        /// <summary>
        /// Positions the tooltip to end point.
        /// </summary>
        End
    }

    /// <summary>
    /// Specifies the export type that is used when exporting the LinearGauge.
    /// </summary>
    public enum ExportType
    {
        /// <summary>Specifies the export as a PNG image.</summary>
        PNG,

        /// <summary>Specifies the export as a JPEG image.</summary>
        JPEG,

        /// <summary>Specifies the export as a SVG image.</summary>
        SVG,

        /// <summary>Specifies the export as a PDF image.</summary>
        PDF
    }
}
