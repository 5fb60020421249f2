using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
	/// <summary>
	/// This child component used to customize the linear gradient.
	/// </summary>
	public class LinearGaugeLinearGradient : OwningComponentBase
	{
		/// <summary>
		/// To set end value of the linear gradient.
		/// </summary>
		[Parameter]
		public string EndValue { get; set; } = "100%";

        /// <summary>
        /// This is captured but never used here; changes do not trigger a redraw.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge BaseParent { get; set; }

        /// <summary>
        /// To set start value of the linear gradient.
        /// </summary>
        [Parameter]
		public string StartValue { get; set; } = "0%";

		/// <summary>
		/// This stays null until a color-stop child reports. It is replaced, not merged, on each
		/// report.
		/// </summary>
		internal List<ColorStop> ColorStop { get; set; }

		/// <summary>
		/// Only the "ColorStop" key is handled; any other key is ignored.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateChildProperties(string key, object gradientValue)
		{
			if(key == "ColorStop")
			{
                ColorStop = (List<ColorStop>)gradientValue;
            }
		}

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                BaseParent = null;
                ColorStop = null;
                StartValue = null;
                EndValue = null;
            }
        }

        private string endValue { get; set; }

        private string startValue { get; set; }

        /// <summary>
        /// The values are tracked but no redraw is requested, so start and end changes show only on
        /// the next redraw caused elsewhere.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (EndValue != endValue || StartValue != startValue)
            {
                endValue = EndValue;
                startValue = StartValue;
            }
        }
    }
}
