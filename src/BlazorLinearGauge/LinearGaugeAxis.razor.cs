using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;
using Syncfusion.Blazor.LinearGauge.Internal;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// `LinearGaugeAxis` component represents an axis, which can be used to place the pointers and ranges.
    /// </summary>
    public class LinearGaugeAxis : OwningComponentBase
    {
        /// <summary>
        /// Specifies the content of the axis.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// To reverse the axis, set this property to true.
        /// </summary>
        [Parameter]
        public bool IsInversed { get; set; } = false;

        /// <summary>
        /// To set Maximum value of the scale.
        /// </summary>
        [Parameter]
        public double Maximum { get; set; } = 100;

        /// <summary>
        /// To set Minimum value of axis.
        /// </summary>
        [Parameter]
        public double Minimum { get; set; } = 0;

        /// <summary>
        /// To show axis on opposed side, set this property to true.
        /// </summary>
        [Parameter]
        public bool OpposedPosition { get; set; } = false;

        /// <summary>
        /// Options for customizing the labels of the `LinearGaugeAxis` component.
        /// </summary>
        internal LinearGaugeAxisLabelStyle LabelStyle { get; set; } = new LinearGaugeAxisLabelStyle();

        /// <summary>
        /// Options of line for LinearGaugeAxis component.
        /// </summary>
        internal LinearGaugeLine Line { get; set; } = new LinearGaugeLine();

        /// <summary>
        /// Options of Major interval ticks of axis.
        /// </summary>
        internal LinearGaugeMajorTicks MajorTicks { get; set; } = new LinearGaugeMajorTicks();

        /// <summary>
        /// Options of Minor intervals of axis.
        /// </summary>
        internal LinearGaugeMinorTicks MinorTicks { get; set; } = new LinearGaugeMinorTicks();

        /// <summary>
        /// The model for the pointer, where each pointer will show the values of any particular point.
        /// </summary>
        internal List<LinearGaugePointer> Pointers { get; set; } = new List<LinearGaugePointer>();

        /// <summary>
        /// The model to set ranges for the axis.
        /// </summary>
        internal List<LinearGaugeRange> Ranges { get; set; } = new List<LinearGaugeRange>();

        /// <summary>
        /// To show last label of the axis.
        /// </summary>
        [Parameter]
        public bool ShowLastLabel { get; set; } = false;

        /// <summary>
        /// AxisValues for axis
        /// </summary>
        internal AxisInternal AxisValues { get; set; } = new AxisInternal();

        /// <summary>
        /// Cascaded from the enclosing gauge; the redraw request after a parameter change goes
        /// through it, so an axis used outside a gauge fails on the first change.
        /// </summary>
        [CascadingParameter] internal SfLinearGauge BaseParent { get; set; }

        /// <summary>
        /// Cascaded from the enclosing axes collection; initialization registers this axis with it,
        /// so an axis placed outside one fails on first render.
        /// </summary>
        [CascadingParameter] internal LinearGaugeAxes Parent { get; set; }

        /// <summary>
        /// Called by nested child components to hand themselves to the axis under a fixed key. The
        /// cast must match the key, or it throws InvalidCastException; an unknown key is ignored.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateChildProperties(string key, object axisValue)
        {
            switch (key)
            {
                case "Ranges":
                    Ranges = (List<LinearGaugeRange>)axisValue;
                    break;
                case "Pointers":
                    Pointers = (List<LinearGaugePointer>)axisValue;
                    break;
                case "Line":
                    Line = (LinearGaugeLine)axisValue;
                    break;
                case "MajorTicks":
                    MajorTicks = (LinearGaugeMajorTicks)axisValue;
                    break;
                case "MinorTicks":
                    MinorTicks = (LinearGaugeMinorTicks)axisValue;
                    break;
                case "LabelStyle":
                    LabelStyle = (LinearGaugeAxisLabelStyle)axisValue;
                    break;
            }
        }

        /// <summary>
        /// The axis removes itself from its parent before dropping references, so the parent no
        /// longer holds a disposed axis. The null check covers an axis that never received a
        /// parent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Parent?.RemoveChildProperty(this);
                Parent = null;
                BaseParent = null;
                ChildContent = null;
                LabelStyle = null;
                Line = null;
                Pointers = null;
                Ranges = null;
                MajorTicks = null;
                MinorTicks = null;
            }
        }

        /// <summary>
        /// Registration happens once, at first initialization, so the parent learns of the axis
        /// before its children register with it.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            Parent.UpdateChildProperty(this);
            // The pointer value list starts empty, not null, so code that reads it before any
            // pointer reports a value can enumerate it.
            AxisValues = new AxisInternal { PointerValue = new List<double>() };
        }

        /// <summary>
        /// The lowercase fields keep the last parameter values seen, so a redraw is only requested
        /// when one of them actually changes.
        /// </summary>
        private bool isInversed { get; set; }

        private double maximum { get; set; }

        private double minimum { get; set; }

        private bool opposedPosition { get; set; }

        private bool showLastLabel { get; set; }

        /// <summary>
        /// A redraw is requested only when a tracked parameter differs from the stored copy. The
        /// first call always differs unless the values match the field defaults. Doubles are
        /// compared with !=, so NaN never equals itself and requests a redraw every time.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (IsInversed != isInversed || Minimum != minimum || Maximum != maximum || OpposedPosition != opposedPosition
                || ShowLastLabel != showLastLabel)
            {
                isInversed = IsInversed;
                maximum = Maximum;
                minimum = Minimum;
                opposedPosition = OpposedPosition;
                showLastLabel = ShowLastLabel;
                // The snapshot is updated before the await, so a second parameter pass that
                // arrives during the redraw sees the new values and does not redraw again.
                await BaseParent.PropertyChangeHandler();
            }
        }

        /// <summary>
        /// The axis is cascaded to its content, so nested line, tick, label and pointer components
        /// can find it as their parent.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<LinearGaugeAxis>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", new RenderFragment(childBuilder => childBuilder.AddContent(3, ChildContent)));
            builder.CloseComponent();
        }
    }
}
