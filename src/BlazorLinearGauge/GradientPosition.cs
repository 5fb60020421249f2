namespace Syncfusion.Blazor.LinearGauge
{
    using Microsoft.AspNetCore.Components;

    /// <summary>
    /// A point of a radial gradient, as percentages of the painted element's bounding box. A bare
    /// whole number such as "30" is read as "30%".
    /// </summary>
    public class GradientPosition : OwningComponentBase
    {
        /// <summary>
        /// Gets or sets the horizontal position.
        /// </summary>
        [Parameter]
        public string X { get; set; }

        /// <summary>
        /// Gets or sets the vertical position.
        /// </summary>
        [Parameter]
        public string Y { get; set; }

        [CascadingParameter]
        internal SfLinearGauge BaseParent { get; set; }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.BaseParent = null;
            }
        }
    }
}
