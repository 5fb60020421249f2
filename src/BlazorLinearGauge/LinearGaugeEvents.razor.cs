using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
	/// The `LinearGaugeEvents` component is declarative way of assigning events that are triggered when certain actions are performed in the `SfLinearGauge` component.
	/// </summary>
    public class LinearGaugeEvents : ComponentBase
    {
        /// <summary>
        /// Triggers while initializing the Gauge.
        /// </summary>
        [Parameter]
        public EventCallback<LoadEventArgs> OnLoad { get; set; }

        /// <summary>
        /// Triggers after Gauge loaded.
        /// </summary>
        [Parameter]
        public EventCallback<LoadedEventArgs> Loaded { get; set; }

        /// <summary>
        /// Used to customize Axis Labels before render.
        /// </summary>
        [Parameter]
        public EventCallback<AxisLabelRenderEventArgs> AxisLabelRendering { get; set; }

        /// <summary>
        /// Used to customize Annotation Properties before render.
        /// </summary>
        [Parameter]
        public EventCallback<AnnotationRenderEventArgs> AnnotationRendering { get; set; }

        /// <summary>
        /// Used to customize tooltip properties before render.
        /// </summary>
        [Parameter]
        public EventCallback<TooltipRenderEventArgs> TooltipRendering { get; set; }

        /// <summary>
        /// Triggers after Drag operation is ended.
        /// </summary>
        [Parameter]
        public EventCallback<PointerDragEventArgs> OnDragEnd { get; set; }

        /// <summary>
        /// Triggers on Drag operation.
        /// </summary>
        [Parameter]
        public EventCallback<PointerDragEventArgs> OnDrag { get; set; }

        /// <summary>
        /// Triggers when Drag operation is started.
        /// </summary>
        [Parameter]
        public EventCallback<PointerDragEventArgs> OnDragStart { get; set; }

        /// <summary>
        /// Triggers while print the LinearGauge.
        /// </summary>
        [Parameter]
        public EventCallback<PrintEventArgs> OnPrint { get; set; }

        /// <summary>
        /// Triggers after LinearGauge is resized.
        /// </summary>
        [Parameter]
        public EventCallback<ResizeEventArgs> Resizing { get; set; }

        /// <summary>
        /// Triggers after value is changed.
        /// </summary>
        [Parameter]
        public EventCallback<ValueChangeEventArgs> ValueChange { get; set; }

        /// <summary>
		/// Triggers when mouse leave the gauge.
		/// </summary>
		[Parameter]
        public EventCallback<MouseEventArgs> OnGaugeMouseLeave { get; set; }

        /// <summary>
        /// Triggers when mouse button is up in gauge.
        /// </summary>
        [Parameter]
        public EventCallback<MouseEventArgs> OnGaugeMouseUp { get; set; }

        /// <summary>
        /// Triggers while mouse is down on gauge.
        /// </summary>
        [Parameter]
        public EventCallback<MouseEventArgs> OnGaugeMouseDown { get; set; }
        /// <summary>
        /// This must be nested inside the gauge; initialization assigns itself onto it.
        /// </summary>
        [CascadingParameter] protected SfLinearGauge Parent { get; set; }

        /// <summary>
        /// There is no change tracking. The gauge holds this instance and reads the callbacks from
        /// it when it raises events, so new callback values apply without a redraw.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // The last events component to initialize wins if several are nested.
            Parent.LinearGaugeEvents = this;
        }
    }
}
