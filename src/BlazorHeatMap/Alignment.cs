namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Enumerates the positions of legend and titles.
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// Aligns element to the near of its parent.
        /// </summary>
        Near,

        /// <summary>
        /// Aligns element to the center of its parent.
        /// </summary>
        Center,

        /// <summary>
        /// Aligns element to the far of its parent.
        /// </summary>
        Far
    }
}
