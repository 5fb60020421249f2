namespace Syncfusion.Blazor.LinearGauge
{
    using Microsoft.AspNetCore.Components;
    using System.Threading.Tasks;

    /// <summary>
    /// A colour of a linear or radial gradient and where along the gradient it is reached.
    /// This directive needs to be defined inside the `ColorStops` as child tag.
    /// </summary>
    public class ColorStop : OwningComponentBase
    {
        /// <summary>
        /// Last applied values, compared so that only a real change redraws the gauge.
        /// </summary>
        private string color;

        private string offset;

        private double opacity;

        private string style;

        /// <summary>
        /// Gets or sets the colour of the stop.
        /// </summary>
        [Parameter]
        public string Color { get; set; } = "#000000";

        /// <summary>
        /// Gets or sets where along the gradient the colour is reached, for example "50%".
        /// </summary>
        [Parameter]
        public string Offset { get; set; } = "0%";

        /// <summary>
        /// Gets or sets the opacity of the colour.
        /// </summary>
        [Parameter]
        public double Opacity { get; set; } = 1;

        /// <summary>
        /// Gets or sets an inline style of the stop element.
        /// </summary>
        [Parameter]
        public string Style { get; set; }

        [CascadingParameter]
        internal ColorStops Parent { get; set; }

        [CascadingParameter]
        internal SfLinearGauge BaseParent { get; set; }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.Parent?.RemoveChildProperty(this);
                this.Parent = null;
                this.BaseParent = null;
            }
        }

        ///<inheritdoc/>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // Throws if the stop is not nested inside a ColorStops tag.
            this.Parent.UpdateChildProperty(this);
        }

        ///<inheritdoc/>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (color != Color || offset != Offset || opacity != Opacity || style != Style)
            {
                color = Color;
                offset = Offset;
                opacity = Opacity;
                style = Style;
                await this.BaseParent.PropertyChangeHandler();
            }
        }
    }
}
