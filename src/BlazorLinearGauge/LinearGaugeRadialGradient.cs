using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// Configures the running the colors set radially.
    /// </summary>
    public class LinearGaugeRadialGradient : OwningComponentBase
    {
        /// <summary>
        /// Snapshot of the last applied Radius. A change only updates the snapshot and does not
        /// request a gauge refresh.
        /// </summary>
        private string? radius;

        /// <summary>
        /// Specifies the colors and its positions to be drawn.
        /// </summary>
        internal List<ColorStop>? ColorStop { get; set; }

        /// <summary>
        /// Specifies the start of the radial gradient in relative to the element's bounding box.
        /// </summary>
        internal InnerPosition? InnerPosition { get; set; }

        /// <summary>
        /// Specifies the center of the radial gradient.
        /// </summary>
        internal OuterPosition? OuterPosition { get; set; }

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        /// <summary>
        /// Specifies the radius of the radial gradient.
        /// </summary>
        [Parameter]
        public string Radius { get; set; } = "0%";

        /// <summary>
        /// Stores gradient parts pushed by nested tags, keyed by name. Keys that are not listed are
        /// ignored. A value of the wrong type makes the cast throw.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateChildProperties(string key, object gradientValue)
        {
            switch (key)
            {
                case "ColorStop":
                    this.ColorStop = (List<ColorStop>)gradientValue;
                    break;
                case "OuterPosition":
                    this.OuterPosition = (OuterPosition)gradientValue;
                    break;
                case "InnerPosition":
                    this.InnerPosition = (InnerPosition)gradientValue;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.BaseParent = null;
                this.ColorStop = null;
                this.OuterPosition = null;
                this.InnerPosition = null;
            }
        }

        /// <summary>
        /// Passes the current properties back through the setter, so their values stay unchanged.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.UpdateChildProperties("InnerPosition", this.InnerPosition!);
            this.UpdateChildProperties("OuterPosition", this.OuterPosition!);
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (this.Radius != this.radius)
            {
                this.radius = this.Radius;
            }
        }
    }
}
