using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;
using System.ComponentModel;
using System;

namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// Configures the linear gauge pointer.
    /// </summary>
    public class LinearGaugePointer : OwningComponentBase
    {
        /// <summary>
        /// Snapshot of the last applied AnimationDuration. OnParametersSetAsync compares each
        /// parameter with its snapshot so that only a real change triggers a gauge refresh.
        /// </summary>
        private double animationDuration;

        private string? color;

        private string? description;

        private bool enableDrag;

        private double height;

        private string? imageUrl;

        private MarkerType markerType;

        private string? offset;

        private double opacity;

        private Placement placement;

        private Position position;

        private double roundedCornerRadius;

        private Point type;

        private double pointerValue;

        private double width;

        private string? text;

        /// <summary>
        /// Specifies the content within LinearGaugePointer component.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Specifies the duration (in milli seconds) for animation. It applies while refreshing the pointer after rendering. The value 0 indicates no animation.
        /// </summary>
        [Parameter]
        public double AnimationDuration { get; set; }

        /// <summary>
        /// Specifies the fill color for the pointer of the linear gauge.
        /// </summary>
        [Parameter]
        public string? Color { get; set; }

        /// <summary>
        /// Specifies the description for the pointer, which will be rendered as `aria-label` attribute.
        /// </summary>
        [Parameter]
        public string? Description { get; set; }

        /// <summary>
        /// Specifies to enable or disable the dragging for the pointer.
        /// </summary>
        [Parameter]
        public bool EnableDrag { get; set; }

        /// <summary>
        /// Specifies the image URL for the pointer. This property is applicable only for `Image` marker type.
        /// </summary>
        [Parameter]
        public string? ImageUrl { get; set; }

        /// <summary>
        /// Specifies the type that determines whether the pointer is anchored at the start of the axis or the current value.
        /// </summary>
        [Parameter]
        public Point Type { get; set; }

        /// <summary>
        /// Specifies the value indicated by the pointer on the axis.
        /// </summary>
        [Parameter]
        public double PointerValue { get; set; }

        [CascadingParameter]
        internal LinearGaugePointers? Parent { get; set; }

        [CascadingParameter]
        internal SfLinearGauge? BaseParent { get; set; }

        internal int Index { get; set; }

        internal LinearGaugePointerBorder Border { get; set; } = new LinearGaugePointerBorder();

        internal double PreviousValue { get; set; }

        internal double CurrentValue { get; set; }

        internal LinearGradient? LinearGradient { get; set; }

        internal RadialGradient? RadialGradient { get; set; }

        /// <summary>
        /// Defines the marker height of the linear gauge.
        /// </summary>
        [Parameter]
        public double Height { get; set; } = 20;

        /// <summary>
        /// Defines the marker type to be rendered for the pointer of the linear gauge.
        /// </summary>
        [Parameter]
        public MarkerType MarkerType { get; set; } = Syncfusion.Blazor.LinearGauge.MarkerType.InvertedTriangle;

        /// <summary>
        /// Specifies the offset value for the pointer of the linear gauge.
        /// </summary>
        [Parameter]
        public string Offset { get; set; } = "0";

        /// <summary>
        /// Specifies the opacity for the pointer of the linear gauge.
        /// </summary>
        [Parameter]
        public double Opacity { get; set; } = 1;

        /// <summary>
        /// Specifies the marker placement for the pointer of the linear gauge. Applied only for `Bar` marker type.
        /// </summary>
        [Parameter]
        public Placement Placement { get; set; } = Syncfusion.Blazor.LinearGauge.Placement.Far;

        /// <summary>
        /// Indicates the position that aligns the elements near its parent.
        /// </summary>
        [Parameter]
        public Position Position { get; set; } = Syncfusion.Blazor.LinearGauge.Position.Auto;

        /// <summary>
        /// Specifies the corner radius of the pointer, if the `markerType` is `RoundedRectangle`.
        /// </summary>
        [Parameter]
        public double RoundedCornerRadius { get; set; } = 10;

        /// <summary>
        /// Specifies the marker width of the linear gauge.
        /// </summary>
        [Parameter]
        public double Width { get; set; } = 20;

        /// <summary>
        /// Specifies the text for displaying in the marker, if the `markerType` is `Text`.
        /// </summary>
        [Parameter]
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Stores a value pushed up by a nested child tag, keyed by the child's name. Keys that are
        /// not listed are ignored, and each value must be of the type its key expects or the cast
        /// throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateChildProperties(string key, object pointerValue)
        {
            switch (key)
            {
                case "Border":
                    this.Border = (LinearGaugePointerBorder)pointerValue;
                    break;
                case "LinearGradient":
                    this.LinearGradient = (LinearGradient)pointerValue;
                    break;
                case "RadialGradient":
                    this.RadialGradient = (RadialGradient)pointerValue;
                    break;
                case "TextStyle":
                    this.TextStyle = (LinearGaugeMarkerTextStyle)pointerValue;
                    break;
            }
        }

        internal LinearGaugeMarkerTextStyle TextStyle { get; set; }

        /// <summary>
        /// Unregisters from the parent list before the references are cleared. RemoveChildProperty
        /// needs this instance and Parent to still be set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Parent?.RemoveChildProperty(this);
                // Removing a pointer shifts the ones after it. Their indexes are renumbered so
                // that each still addresses its own slot in the axis pointer-value list.
                if (Parent?.Pointers != null)
                {
                    UpdatePointerIndex();
                }
                Parent = null;
                this.BaseParent = null;
                ChildContent = null;
                Border = null;
                this.LinearGradient = null;
                this.RadialGradient = null;
            }
        }

        /// <summary>
        /// Rewrites every sibling's Index to its current position in Parent.Pointers. If Parent is
        /// null the comparison is false and the loop does not run.
        /// </summary>
        internal void UpdatePointerIndex()
        {
            for (int idx = 0; idx < Parent?.Pointers.Count; idx++)
            {
                Parent.Pointers[idx].Index = idx;
            }
        }

        /// <summary>
        /// Registration order matters here. The pointer joins Parent.Pointers first, so Count - 1
        /// is its own index. Its value is then appended to the axis list at the same position.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.Parent?.UpdateChildProperty(this);
            // Seeds only the animation snapshot. The other snapshots keep their defaults, so the
            // first OnParametersSetAsync always finds a difference and applies everything.
            this.animationDuration = this.AnimationDuration;
            this.UpdateChildProperties("Border", this.Border);
            this.UpdateChildProperties("LinearGradient", this.LinearGradient!);
            this.UpdateChildProperties("RadialGradient", this.RadialGradient!);
            // Throws if the pointer is not nested inside a LinearGaugePointers tag, because Parent
            // is dereferenced without a null check.
            this.Index = this.Parent!.Pointers.Count - 1;
            this.Parent?.Parent?.AxisValues.PointerValue.Add(this.PointerValue);
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (this.AnimationDuration != this.animationDuration ||
                this.Color != this.color ||
                this.Description != this.description ||
                this.EnableDrag != this.enableDrag ||
                this.Height != this.height ||
                this.ImageUrl != this.imageUrl ||
                this.MarkerType != this.markerType ||
                this.Offset != this.offset ||
                this.Opacity != this.opacity ||
                this.Placement != this.placement ||
                this.Position != this.position ||
                this.RoundedCornerRadius != this.roundedCornerRadius ||
                this.Type != this.type ||
                this.PointerValue != this.pointerValue ||
                this.Width != this.width ||
                this.Text != this.text)
            {
                // Every snapshot except pointerValue is updated here. pointerValue is updated only
                // below, once the index is confirmed, so a value that could not be applied stays
                // pending and is compared again next time.
                this.animationDuration = this.AnimationDuration;
                this.color = this.Color;
                this.description = this.Description;
                this.enableDrag = this.EnableDrag;
                this.height = this.Height;
                this.imageUrl = this.ImageUrl;
                this.markerType = this.MarkerType;
                this.offset = this.Offset;
                this.opacity = this.Opacity;
                this.placement = this.Placement;
                this.position = this.Position;
                this.roundedCornerRadius = this.RoundedCornerRadius;
                this.type = this.Type;
                this.width = this.Width;
                this.text = this.Text;
                // A NaN pointer value skips both the value update and the gauge refresh, even when
                // other settings changed in the same pass.
                if (!double.IsNaN(this.PointerValue))
                {
                    // The index guard stops writes past the end of the axis value list. For
                    // example, with 3 values recorded, indexes 0 to 2 pass and index 3 is skipped.
                    // If the axis is missing, the lifted comparison is false.
                    if (this.PointerValue != this.pointerValue &&
                        this.Index <= this.Parent?.Parent?.AxisValues.PointerValue.Count - 1)
                    {
                        // The gauge is flagged before the refresh so it can tell a value move from
                        // other setting changes.
                        this.BaseParent!.IsPointerValueChange = true;
                        this.pointerValue = this.PointerValue;
                        // Keeps three places in step: the snapshot, the axis value list, and the
                        // CurrentValue of the pointer at this index.
                        this.Parent!.Parent!.AxisValues.PointerValue[this.Index] = this.Parent.Parent.Pointers[this.Index].CurrentValue = this.pointerValue;
                        // Animation is only ever switched on here, never off. A zero duration
                        // leaves any earlier request in place.
                        this.BaseParent.AllowPointerAnimation = this.animationDuration > 0 || this.BaseParent.AllowPointerAnimation;
                    }
                    await this.BaseParent!.PropertyChangeHandler();
                }
            }
        }

        /// <summary>
        /// Cascades this pointer to nested tags such as Border, which use it as their DynamicParent
        /// for registration.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<CascadingValue<LinearGaugePointer>>(0);

            __builder.AddAttribute(1, "Value", this);

            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(3, ChildContent);
                }
            ));
            __builder.CloseComponent();
        }
    }
}
