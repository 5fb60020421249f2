using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    public partial class HeatMapXAxisMultiLevelLabelBorder : OwningComponentBase
    {
        #region Internal Propertys

        /// <summary>
        /// The chart root, resolved by type from a cascading value.
        /// </summary>
        [CascadingParameter]
        private IHeatMap? parent { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Set after the first report, so at most one redraw request is ever sent for the lifetime
        /// of this instance.
        /// </summary>
        private bool isCalled = false;

        #endregion

        /// <summary>
        /// Parameter names whose presence triggers a redraw request.
        /// </summary>
        private readonly List<string> componentParameter = new List<string>()
        {
             "Color",
            "Width",
            "Radius"
        };

        #region Protected Methods

        /// <summary>
        /// Triggers when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            parent?.UpdateChildProperties("XAxisMultiLevelLabelBorder", this);
        }

        /// <summary>
        /// Triggers when the component is parameters set.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Checks only that one of these parameters is supplied, not that its value changed.
            if (parent!.IsComponentRendered && !isCalled && this.ParameterView.Any(param => componentParameter.Contains(param.Key)))
            {
                // Sends an empty dictionary, asking the chart to redraw without naming a changed
                // property.
                await parent.PropertyChange(new Dictionary<string, object?>());
                isCalled = true;
            }

        }

        /// <summary>
        /// Dispose the component instance.
        /// </summary>
        /// <param name="disposing">Mention dispose value.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                parent = null;
        }


        #endregion
    }
}
