#region Namespace
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Internal;
using Syncfusion.Blazor.LinearGauge.Internal;
using Syncfusion.PdfExport;
#endregion
namespace Syncfusion.Blazor.LinearGauge
{
    /// <summary>
    /// A Linear Gauge is a scale with linear axis, pointers, ranges and annotations to visualize any continuous value as bar or marker.
    /// It supports vertical and horizontal orientations and allows formatting of axis labels, pointers and ranges.
    /// </summary>
    /// <example>
    /// <code>
    /// <SfLinearGauge Height="600" Width="250">
    ///     <LinearGaugeAxes>
    ///         <LinearGaugeAxis Minimum="0" Maximum="110">
    ///               <LinearGaugePointers>
    ///                 <LinearGaugePointer Value="75" Width="30"></LinearGaugePointer>
    ///              </LinearGaugePointers>
    ///         </LinearGaugeAxis>
    ///     </LinearGaugeAxes>
    /// </SfLinearGauge>
    /// </code>
    /// </example>
    public class SfLinearGauge : SfBaseComponent
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to allow the margin.
        /// </summary>
        [Parameter]
        public bool AllowMargin { get; set; } = true;

        /// <summary>
        /// It describes the orientation of the Linear Gauge axis, and its possible values are <see cref="Orientation.Vertical"/> and <see cref="Orientation.Horizontal"/>.
        /// </summary>
        [Parameter]
        public Orientation Orientation { get; set; } = Orientation.Vertical;

        /// <summary>
        /// Gets or sets the duration of the animation for the component. A value greater than zero enables the animation.
        /// </summary>
        [Parameter]
        public double AnimationDuration { get; set; }

        /// <summary>
        /// Particularly, this property allows to enable or disable animation for the component.
        /// By default, this property is set to false.
        /// </summary>
        internal bool AllowAnimation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the pointers are animated.
        /// </summary>
        internal bool AllowPointerAnimation { get; set; } = true;

        /// <summary>
        /// This property is used to set tabIndex to Linear Gauge. Particularly, it used to define the order of navigation when using keyboard interactions.
        /// </summary>
        [Parameter]
        public int TabIndex { get; set; } = 1;

        /// <summary>
        /// Gets or Sets the element reference.
        /// </summary>
        internal ElementReference Element { get; set; }

        /// <summary>
        /// Gets or Set the PropertyChanged.
        /// </summary>
        internal bool IsPropertyChanged { get; set; }

        /// <summary>
        /// Gets or Set the IsRefreshed.
        /// </summary>
        internal bool IsRefreshed { get; set; }

        /// <summary>
        /// Gets or Sets axis rendered.
        /// </summary>
        internal AxisRenderer AxisRender { get; set; } = new AxisRenderer();

        /// <summary>
        /// Gets or Sets pointer.
        /// </summary>
        internal PointerRenderer Pointer { get; set; } = new PointerRenderer();

        /// <summary>
        /// Gets or Sets tooltip.
        /// </summary>
        internal TooltipRenderer Tooltip { get; set; } = new TooltipRenderer();

        /// <summary>
        /// Gets or Sets title style.
        /// </summary>
        internal LinearGaugeTitleStyle TitleStyle { get; set; } = new LinearGaugeTitleStyle();

        /// <summary>
        /// Gets or Sets tooltip settings.
        /// </summary>
        internal LinearGaugeTooltipSettings TooltipSettings { get; set; } = new LinearGaugeTooltipSettings();
        /// <summary>
        /// Gets or Sets annotations.
        /// </summary>
        internal List<LinearGaugeAnnotation> Annotations { get; set; } = new List<LinearGaugeAnnotation>();

        /// <summary>
        /// Gets or Sets axes.
        /// </summary>
        internal List<LinearGaugeAxis> Axes { get; set; } = new List<LinearGaugeAxis>();

        /// <summary>
        /// Gets or Sets border.
        /// </summary>
        internal LinearGaugeBorder Border { get; set; } = new LinearGaugeBorder();

        /// <summary>
        /// Gets or Sets container.
        /// </summary>
        internal LinearGaugeContainer Container { get; set; } = new LinearGaugeContainer();

        /// <summary>
        /// Gets or Sets culture.
        /// </summary>
        internal CultureInfo Culture { get; set; } = CultureInfo.InvariantCulture;

        /// <summary>
        /// Gets or Sets margin.
        /// </summary>
        internal LinearGaugeMargin Margin { get; set; } = new LinearGaugeMargin();

        /// <summary>
        /// Gets or Sets a value indicating whether the gauge is resized.
        /// </summary>
        internal bool IsResize { get; set; }

        /// <summary>
        /// Gets or Sets browser type.
        /// </summary>
        internal BrowserType ElementInfo { get; set; }

        /// <summary>
        /// Gets or Sets a value indicating whether first render or not. 
        /// </summary>
        internal bool IsFirstRender { get; set; }

        /// <summary>
        /// Gets or Sets event callbacks.
        /// </summary>
        internal LinearGaugeEvents LinearGaugeEvents { get; set; } = new LinearGaugeEvents();

        /// <summary>
        /// Gets or Sets a value indicating whether pointer value changed or not.
        /// </summary>
        internal bool IsPointerValueChange { get; set; }

        private bool allowImageExport;
        private bool allowPdfExport;
        private bool allowPrint;
        private bool allowMargin;
        private string background;
        private string format;
        private string height;
        private Theme theme;
        private string title;
        private bool enableGroupingSeparator;
        private string width;
        private string svgWidth;
        private string svgHeight;
        private bool allowClientSideCall;
        private bool isAnimationCompleted;
        private bool isInitialRenderCompleted;
        private Orientation orientation = Orientation.Vertical;
        private StringComparison comparison = StringComparison.InvariantCulture;
        private double setPointerAxisIndex = double.NaN;

        #endregion

        #region Initialization

        internal override async Task OnAfterScriptRendered()
        {
            // The first script load, with no size known yet, asks the script side for the element
            // size and performs the first render from it. Later loads only re-initialise the
            // script side with the current inline style.
            if (ElementInfo == null && AxisRender != null && AxisRender.AvailableSize == null)
            {
                ElementInfo = await InvokeMethod<BrowserType>("sfBlazor.LinearGauge.initialize", false, Element, GetInstance(), DotnetObjectReference, null, AllowAnimation);
                // If the script side returns no size, Width/Height are parsed with 600×450 as the
                // fallback. A percentage resolves against that fallback, for example "50%" becomes
                // 300 wide.
                if (ElementInfo == null)
                {
                    ElementInfo = new BrowserType();
                    ElementInfo.Width = !string.IsNullOrEmpty(Width)
                        ? StringToNumber(Width, 600)
                        : 600;
                    ElementInfo.Height = !string.IsNullOrEmpty(Height)
                        ? StringToNumber(Height, 450)
                        : 450;
                }

                // IsFirstRender makes pointer animation start from the axis minimum.
                // ClientSideFunctions clears it after the first animation.
                IsFirstRender = true;
                await ComponentRender();
                await UpdateCollection();
            }
            else
            {
                await InvokeMethod<BrowserType>("sfBlazor.LinearGauge.initialize", false, Element, GetInstance(), DotnetObjectReference, GetStyle(), AllowAnimation);
                await UpdateCollection();
            }

            // The flag lets ClientSideFunctions run its body exactly once per request. Each
            // property change, resize or refresh sets it again.
            allowClientSideCall = true;
            await ClientSideFunctions();
        }

        private async Task ClientSideFunctions()
        {
            if (allowClientSideCall)
            {
                // Cleared before awaiting so a re-entrant render cannot start a second animation.
                allowClientSideCall = false;
                await InitiateAnimation();
                IsFirstRender = false;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Linear Gauge and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">Set to true to release both managed and unmanaged resources; otherwise, False.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                UnWireEvents();
                Border = null;
                Pointer = null;
                Margin = null;
                if (AxisRender != null)
                {
                    AxisRender.Dispose();
                    AxisRender = null;
                }

                ElementInfo = null;
            }
        }

        /// <summary>
        /// <code>
        /// OnInitializedAsync is an asynchronous life cycle method,it executes the logic which are ,used for initialing child component instances, releasing resources, and starting timers.
        /// </code>
        /// </summary>
        /// <returns>A task that represents the asynchronous operation.</returns>
        /// <exclude />
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            await OnGaugeInitialized();
            // Blazor module initializer function.
            ScriptModules = SfScriptModules.Tooltip | SfScriptModules.Keyboard | SfScriptModules.DataLabel;
            AllowAnimation = AnimationDuration > 0;
        }

        /// <summary>
        /// <code>
        /// OnAfterRenderAsync is an asynchronous life cycle method, it executes the logic which are used, for initialing any frame work scripts, invoke time related function calls, fetch/load data.
        /// </code>
        /// </summary>
        /// <param name="firstRender">It represents the firstRender.</param> 
        /// <returns> Asynchronous method invoked after components are rendered.</returns>
        /// <exclude />
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            // Redraws only after a property change, resize or refresh has set IsRefreshed, and not
            // while the first render from OnAfterScriptRendered is still pending.
            if (IsRefreshed && !IsFirstRender)
            {
                if (ElementInfo != null && IsPropertyChanged)
                {
                    // Re-parses the size only when Height or Width changed. A percentage is taken
                    // against the previous pixel size.
                    ElementInfo.Height = !string.IsNullOrEmpty(Height)
                        ? StringToNumber(Height, ElementInfo.Height)
                        : ElementInfo.Height;
                    ElementInfo.Width = !string.IsNullOrEmpty(Width)
                        ? StringToNumber(Width, ElementInfo.Width)
                        : ElementInfo.Width;
                    IsPropertyChanged = false;
                }

                // To render gauge on property chage.
                await ComponentRender();
                await UpdateCollection();
                await ClientSideFunctions();
                isInitialRenderCompleted = true;
            }
        }

        /// <summary>
        /// <code>
        /// OnParametersSetAsync is an asynchronous life cycle method, it executes the logic which are used, for initializing current object property with other objects.
        /// </code>
        /// </summary>
        /// <returns>A task that represents the asynchronous operation.</returns>
        /// <exclude />
        protected override async Task OnParametersSetAsync()
        {
            await OnGaugeParametersSet();
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Allows to set the pointer value externally.
        /// </summary>
        /// <param name="axisIndex">Specifies the axis index.</param>
        /// <param name="pointerIndex">Specifies the pointer index.</param>
        /// <param name="pointerValue">Specifies the pointer value.</param>
        public async void SetPointerValue(int axisIndex, int pointerIndex, double pointerValue)
        {
            // Restricts the following pointer animation to this axis only.
            setPointerAxisIndex = axisIndex;
            // Once an earlier animation has finished, a full redraw is requested before the new
            // value is applied.
            if (isAnimationCompleted)
            {
                isAnimationCompleted = false;
                await PropertyChangeHandler();
            }

            // Not awaited here: SetValueToPointer is async void and returns at its first await.
            SetValueToPointer(axisIndex, pointerIndex, pointerValue, false);
        }

        /// <summary>
        /// Allows to set the annotation content externally.
        /// </summary>
        /// <param name="annotationIndex">Specifies the annotation index value.</param>
        /// <param name="content">Specifies the annotation content.</param>
        /// <param name="axisValue">Specifies the axis value.</param>
        public void SetAnnotationValue(int annotationIndex, string content, int axisValue)
        {
            if (!string.IsNullOrEmpty(content))
            {
                if (isAnimationCompleted)
                {
                    isAnimationCompleted = false;
                    PropertyChangeHandler();
                }

                AxisRender.AnnotationSettings = new List<AnnotationSettings>();
                Annotations[annotationIndex].AxisValue = axisValue;
                Annotations[annotationIndex].Content = content;
                AxisRender.AnnotationRender.CreateAnnotationTemplate(annotationIndex);
                StateHasChanged();
            }
        }
        #endregion
        #region Internal

        /// <summary>
        /// Handles property change.
        /// </summary>
        internal async Task PropertyChangeHandler()
        {
            // Property changes before the first layout, when there are no line bounds yet, are
            // ignored except in static server rendering.
            if ((AxisRender != null && AxisRender.LineBounds.Count > 0) || IsStaticServerRendering())
            {
                // A change after the first render cancels the running whole-gauge animation and
                // disables it for later redraws.
                if (isInitialRenderCompleted && AllowAnimation)
                {
                    AllowAnimation = false;
                    await InvokeMethod("sfBlazor.LinearGauge.cancelAnimation", ID);
                }

                isAnimationCompleted = false;
                IsRefreshed = true;
                allowClientSideCall = true;
                StateHasChanged();
            }
        }

        /// <summary>
        /// Particularly, this method is used set pointer value.
        /// </summary>
        /// <param name="axisIndex">Defines the axis index.</param>
        /// <param name="pointerIndex">Defines the pointer index.</param>
        /// <param name="pointerValue">Defines the pointer value.</param>
        /// <param name="isDrag">Determines whether call from drag object.</param>
        internal async void SetValueToPointer(int axisIndex, int pointerIndex, double pointerValue, bool isDrag)
        {
            AxisRenderer axisRenderer = AxisRender;
            if (axisRenderer.PointerBounds != null)
            {
                // The pointer bounds and draw options for all axes are rebuilt from scratch, since
                // each axis's entries are appended in index order by the loop below.
                axisRenderer.PointerBounds = new List<List<DomRect>>();
                axisRenderer.PointerRectOptions = new List<List<RectOptions>>();
                Axes[axisIndex].AxisValues.PointerValue[pointerIndex] = pointerValue;
                // A pointer with its own animation duration keeps PointerValue in step so the
                // animation targets the new value.
                if (Axes[axisIndex].Pointers[pointerIndex].AnimationDuration > 0)
                {
                    Axes[axisIndex].Pointers[pointerIndex].PointerValue = pointerValue;
                    Axes[axisIndex].Pointers[pointerIndex].CurrentValue = pointerValue;
                }
                else
                {
                    Axes[axisIndex].Pointers[pointerIndex].CurrentValue = pointerValue;
                }

                for (int k = 0; k < Axes.Count; k++)
                {
                    axisRenderer.PointerRender.CalculatePointerBounds(Axes[k], k, isDrag);
                    axisRenderer.PointerBounds.Add(AxisRender.PointerRender.PointerBounds);
                    axisRenderer.PointerRender.DrawPointers(Axes[k], k);
                    axisRenderer.PointerRectOptions.Add(AxisRender.PointerRender.PointerOptions);
                }

                await InvokeAsync(StateHasChanged);
                // Drag updates skip animation so the pointer follows the mouse directly.
                if (!isDrag)
                {
                    AllowPointerAnimation = Axes[axisIndex].Pointers[pointerIndex].AnimationDuration > 0;
                    await InitiateAnimation();
                }
            }
        }

        /// <summary>
        /// To get the container size.
        /// </summary>
        internal Size GetContainerSize(double height, double width)
        {
            return new Size
            {
                Width = width != 0 ? width : 600,
                Height = height != 0 ? (string.IsNullOrEmpty(Height) && height < 450 ? 450 : height) : 450,
            };
        }

        /// <summary>
        /// To get HTML element style.
        /// </summary>
        internal string GetStyle()
        {
            string style = string.Empty;

            if (!string.IsNullOrEmpty(Width) || !string.IsNullOrEmpty(Height))
            {
                style += !string.IsNullOrEmpty(Height) ? "height:" + Height.ToString(Culture) + ";" : string.Empty;
                style += !string.IsNullOrEmpty(Width) ? "width:" + Width.ToString(Culture) + ";" : string.Empty;
                return style;
            }

            return style;
        }

        /// <summary>
        /// Method to generate svg style.
        /// </summary>
        internal void GetSvgStyle()
        {
            if (AxisRender != null && AxisRender.AvailableSize != null)
            {
                // Both branches take the size from AvailableSize, so a pixel unit in Width/Height
                // makes no difference here.
                if (!string.IsNullOrEmpty(Height) && !string.IsNullOrEmpty(Width) && Width.Contains("px", comparison) && Height.Contains("px", comparison))
                {
                    svgHeight = AxisRender.AvailableSize.Height.ToString(Culture);
                    svgWidth = AxisRender.AvailableSize.Width.ToString(Culture);
                }
                else
                {
                    svgHeight = AxisRender.AvailableSize.Height.ToString(Culture);
                    svgWidth = AxisRender.AvailableSize.Width.ToString(Culture);
                }
            }
            else
            {
                svgHeight = "0";
                svgWidth = "0";
            }
        }
        /// <summary>
        /// Update child properties.
        /// </summary>
        /// <param name="key">Specifies the key.</param>
        /// <param name="axisValue">Specifies the axis value.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateChildProperties(string key, object axisValue)
        {
            switch (key)
            {
                case "Axes":
                    Axes = (List<LinearGaugeAxis>)axisValue;
                    break;
                case "Annotations":
                    Annotations = (List<LinearGaugeAnnotation>)axisValue;
                    break;
                case "Border":
                    Border = (LinearGaugeBorder)axisValue;
                    break;
                case "Container":
                    Container = (LinearGaugeContainer)axisValue;
                    break;
                case "Margin":
                    Margin = (LinearGaugeMargin)axisValue;
                    break;
                case "TitleStyle":
                    TitleStyle = (LinearGaugeTitleStyle)axisValue;
                    break;
                case "TooltipSettings":
                    TooltipSettings = (LinearGaugeTooltipSettings)axisValue;
                    break;
            }
        }

        /// <summary>
        /// Registers the initial child setting objects and generates an ID when none is given. The
        /// ID prefixes every SVG element id used by scripts and exports.
        /// </summary>
        protected async Task OnGaugeInitialized()
        {
            await base.OnInitializedAsync();
            UpdateChildProperties("Border", Border);
            UpdateChildProperties("Container", Container);
            UpdateChildProperties("Margin", Margin);
            UpdateChildProperties("TitleStyle", TitleStyle);
            UpdateChildProperties("Axes", Axes);
            UpdateChildProperties("TooltipSettings", TooltipSettings);
            if (string.IsNullOrEmpty(ID))
            {
                ID = SfBaseUtils.GenerateID("lineargauge");
            }
        }

        protected async Task OnGaugeParametersSet()
        {
            await base.OnParametersSetAsync();
            // Only top-level parameters are compared with their cached copies. A change to any of
            // them triggers one full redraw.
            if (Height != height || Width != width || AllowImageExport != allowImageExport ||
            AllowPdfExport != allowPdfExport || AllowPrint != allowPrint || AllowMargin != allowMargin ||
            Background != background || Format != format || Orientation != orientation || Theme != theme ||
            Title != title || EnableGroupingSeparator != enableGroupingSeparator)
            {
                allowImageExport = AllowImageExport;
                allowPdfExport = AllowPdfExport;
                allowPrint = AllowPrint;
                allowMargin = AllowMargin;
                background = Background;
                format = Format;
                theme = Theme;
                title = Title;
                enableGroupingSeparator = EnableGroupingSeparator;
                // Only a size change sets IsPropertyChanged, which makes OnAfterRenderAsync
                // re-parse Width and Height.
                if (Height != height || Width != width)
                {
                    height = Height;
                    width = Width;
                    IsPropertyChanged = true;
                }

                if (Orientation != orientation)
                {
                    orientation = Orientation;
                    AllowPointerAnimation = true;
                    // Before an orientation change, the current pointer values are recorded so
                    // pointers animate from them in the new layout.
                    Pointer.SetPointerPreviousValue();
                }

                await PropertyChangeHandler();
            }
        }

        /// <summary>
        /// Server-side static rendering has no script to measure the element, so the size comes
        /// from the parameters with a 600×450 fallback and animation is turned off.
        /// </summary>
        internal async Task StaticComponentRender()
        {
            if (ElementInfo == null)
            {
                ElementInfo = new BrowserType();
                ElementInfo.Width = !string.IsNullOrEmpty(Width)
                    ? StringToNumber(Width, 600)
                    : 600;
                ElementInfo.Height = !string.IsNullOrEmpty(Height)
                    ? StringToNumber(Height, 450)
                    : 450;
            }

            AllowAnimation = false;
            if (Axes.Count > 0)
            {
                await ComponentRender();
            }
        }
        #endregion
        #region Private

        private async Task InitiateAnimation()
        {
            await PointerAnimation();
            AllowPointerAnimation = false;
            if (AllowAnimation)
            {
                isAnimationCompleted = true;
            }
        }

        private async Task AnimationRender(Dictionary<string, object> linearGaugePointer, int pointerIndex)
        {
            if (AllowAnimation)
            {
                List<AnimationSettings> animationDataCollection = new List<AnimationSettings>();
                for (int i = 0; i < (Axes != null ? Axes.Count : 0); i++)
                {
                    Dictionary<string, object> renderingData = new Dictionary<string, object>();
                    // When the axis animation is split into stages, each stage gets an equal
                    // share. Example: AnimationDuration 1000 with SplitAnimationCount 4 gives 250
                    // per stage.
                    double durations = AllowAnimation && AxisRender.SplitAnimationCount > 0 ? AnimationDuration / AxisRender.SplitAnimationCount : AnimationDuration;
                    // The collection keeps growing across iterations, so the call for axis i
                    // serialises the settings of axes 0..i.
                    animationDataCollection.Add(new AnimationSettings { Duration = durations, AnimationId = ID + "_AxisLine_" + i.ToString() });
                    renderingData.Add("axisAnimation", JsonSerializer.Serialize(animationDataCollection));
                    await InvokeMethod("sfBlazor.LinearGauge.animationProcess", ID, durations, AllowAnimation, renderingData, linearGaugePointer, pointerIndex, AnimationDuration);
                }
            }
        }

        private void RemoveTooltip()
        {
            Tooltip.TooltipSetting.IsTitle = Tooltip.TooltipSetting.IsPointer = Tooltip.TooltipSetting.IsRange = false;
            StateHasChanged();
        }

        private async Task ComponentRender()
        {
            // The load event runs before the renderers are recreated, so changes made by the
            // handler are picked up by this render.
            if (LinearGaugeEvents?.OnLoad.HasDelegate == true)
            {
                await LinearGaugeEvents.OnLoad.InvokeAsync(new LoadEventArgs { Cancel = false });
            }

            AxisRender = new AxisRenderer(this);
            Pointer = new PointerRenderer(this);
            if (ElementInfo != null)
            {
                AxisRender.AvailableSize = GetContainerSize(ElementInfo.Height, ElementInfo.Width);
                GetSvgStyle();
                await AxisRender.Render();
                // Clears the refresh flags so OnAfterRenderAsync does not redraw again until the
                // next change.
                IsRefreshed = IsResize = IsPointerValueChange = false;

                if (!IsStaticServerRendering())
                {
                    StateHasChanged();
                }

                if (LinearGaugeEvents?.Loaded.HasDelegate == true)
                {
                    await LinearGaugeEvents.Loaded.InvokeAsync(new LoadedEventArgs { Cancel = false, CurrentSize = new Size { Width = AxisRender.AvailableSize.Width, Height = AxisRender.AvailableSize.Height } });
                }
            }
        }

        private async Task MarkerDrag(LinearGaugeAxis axis, string id, Syncfusion.Blazor.LinearGauge.Internal.Points points, int axisIndex, int pointerIndex)
        {
            double markerValue = await ConvertPixelToValue(ID, id, Orientation, axis, "drag", points, axisIndex);
            // Drag positions outside the visible range are ignored; no event is raised and the
            // value does not change.
            if (PointerRenderer.WithinRange(markerValue, -1, -1, AxisRender.VisibleRange[axisIndex].Max, AxisRender.VisibleRange[axisIndex].Min, "pointer"))
            {
                await TriggerDragEvent(id, axisIndex, pointerIndex, points.X, points.Y);
                // Only the coordinate along the axis follows the mouse. The cross-axis position
                // stays fixed.
                if (orientation == Orientation.Vertical)
                {
                    AxisRender.PointerBounds[axisIndex][pointerIndex].Y = points.Y;
                }
                else
                {
                    AxisRender.PointerBounds[axisIndex][pointerIndex].X = points.X;
                }

                Axes[axisIndex].AxisValues.PointerValue[pointerIndex] = markerValue;
                SetValueToPointer(axisIndex, pointerIndex, markerValue, true);
            }
        }

        private async Task<double> ConvertPixelToValue(string parentElement, string pointerElement, Orientation orientation, LinearGaugeAxis axis, string type, Syncfusion.Blazor.LinearGauge.Internal.Points location, int axisIndex)
        {
            DomRect elementRect = await InvokeMethod<DomRect>("sfBlazor.LinearGauge.getElementBounds", false, parentElement);
            DomRect pointerRect = await InvokeMethod<DomRect>("sfBlazor.LinearGauge.getElementBounds", false, pointerElement);
            RectOptions lineRect = AxisRender.LineBounds[axisIndex];
            // Marker pointers are measured from their centre. Other pointers use the top edge, or
            // the bottom edge when the axis is inversed outside a thermometer container.
            double actualTop = pointerElement.Contains("MarkerPointer", comparison) ? pointerRect.Height / 2 : Container.Type == ContainerType.Thermometer || !axis.IsInversed ? 0 : pointerRect.Height;
            // Horizontal counterpart of the offset above: marker pointers use half their width,
            // and bars use their right edge unless the axis is inversed outside a thermometer
            // container.
            double acutalLeft = pointerElement.Contains("MarkerPointer", comparison) ? pointerRect.Width / 2 : Container.Type == ContainerType.Thermometer || !axis.IsInversed ? pointerRect.Width : 0;
            Size actualSize = new Size { Width = lineRect.Width, Height = lineRect.Height };
            // For "drag" the location is already relative to the gauge element, so only the line
            // origin is removed. For any other type the pointer's client rectangle is converted to
            // element-relative coordinates first.
            double pixelLocationY = type == "drag" ? location.Y - lineRect.Y : (pointerRect.Top + actualTop) - elementRect.Top - lineRect.Y;
            double pixelLocationX = type == "drag" ? location.X - lineRect.X : (pointerRect.Left + acutalLeft) - elementRect.Left - lineRect.X;
            double size = orientation == Orientation.Vertical ? actualSize.Height : actualSize.Width;
            double pixelLocation = orientation == Orientation.Vertical ? pixelLocationY : pixelLocationX;
            // Maps the pixel offset along the axis line to a 0..1 fraction of the line length. For
            // a vertical axis the fraction is flipped (1 - offset/size) because SVG y grows
            // downward while values grow upward; an inversed axis inside a non-thermometer
            // container uses the unflipped form instead. Example: line height 200, offset 50,
            // vertical and not inversed gives 1 - 50/200 = 0.75.
            double value = orientation == Orientation.Vertical ? ((Container.Type != ContainerType.Thermometer && axis.IsInversed)) ? pixelLocation / size : 1 - pixelLocation / size : ((Container.Type != ContainerType.Thermometer && axis.IsInversed)) ? 1 - pixelLocation / size : pixelLocation / size;
            // Scales the fraction onto the visible range. Example: fraction 0.75, Min 0, Delta 100
            // gives 75.
            value = value * AxisRender.VisibleRange[axisIndex].Delta + AxisRender.VisibleRange[axisIndex].Min;
            // Only the upper bound is clamped here, so a drag past the minimum end can yield a
            // value below Min; MarkerDrag screens that case with WithinRange.
            value = value > AxisRender.VisibleRange[axisIndex].Max ? AxisRender.VisibleRange[axisIndex].Max : value;
            return value;
        }

        private async Task GetElementSize()
        {
            ElementInfo = await InvokeMethod<BrowserType>("sfBlazor.LinearGauge.getElementSize", false, ID);
        }

        private async Task BarDrag(LinearGaugeAxis axis, int axisIndex, Syncfusion.Blazor.LinearGauge.Internal.Points point, int pointerIndex, string id)
        {
            AxisRenderer axisRen = AxisRender;
            double pointerValue = await ConvertPixelToValue(ID, id ?? string.Empty, Orientation, Axes[axisIndex], "drag", point, axisIndex);
            RectOptions lineRect = axisRen.LineBounds[axisIndex];
            VisibleRange axisBounds = axisRen.VisibleRange[axisIndex];
            double size = orientation == Orientation.Vertical ? lineRect.Height : lineRect.Width;
            double lineSpace = orientation == Orientation.Vertical ? lineRect.Y : lineRect.X;
            // Pixel positions of the axis minimum and maximum along the line. Depending on
            // orientation and inversion, min may lie after max in pixel order, which is why the
            // range test below swaps its bounds per case.
            double min = (GaugeHelper.ValueToCoefficient(axisBounds.Min, axis, orientation, axisBounds, Container.Type) * size) + lineSpace;
            double max = (GaugeHelper.ValueToCoefficient(axisBounds.Max, axis, orientation, axisBounds, Container.Type) * size) + lineSpace;
            bool pointerRange;
            if (orientation == Orientation.Vertical)
            {
                // On a vertical, non-inversed axis the maximum sits at the smaller y, so the point
                // must fall between max and min. On an inversed axis the order reverses.
                pointerRange = Container.Type == ContainerType.Thermometer || !axis.IsInversed ? point.Y >= max && point.Y <= min : point.Y >= min && point.Y <= max;
            }
            else
            {
                // Horizontal axes grow left to right unless inversed, which is the reverse of the
                // vertical comparison above.
                pointerRange = Container.Type == ContainerType.Thermometer || !axis.IsInversed ? point.X >= min && point.X <= max : point.X >= max && point.X <= min;
            }

            if (pointerRange)
            {
                await TriggerDragEvent(id, axisIndex, pointerIndex, point.X, point.Y);
                SetValueToPointer(axisIndex, pointerIndex, pointerValue, true);
            }
        }

        private async Task UnWireEvents()
        {
            await InvokeMethod("sfBlazor.LinearGauge.dispose", ID);
        }

        private async Task UpdateCollection()
        {
            if (AxisRender != null)
            {
                var collection = new Dictionary<string, object>();
                List<List<bool>> enableDragCollection = new List<List<bool>>();
                for (int i = 0; i < Axes.Count; i++)
                {
                    List<bool> data = new List<bool>();
                    for (int j = 0; j < Axes[i].Pointers.Count; j++)
                    {
                        data.Add(Axes[i].Pointers[j].EnableDrag);
                    }

                    enableDragCollection.Add(data);
                }

                // The script side receives each pointer's EnableDrag flag, grouped by axis in
                // Axes/Pointers order, as JSON.
                collection.Add("enableDragCollection", JsonSerializer.Serialize(enableDragCollection));
                await InvokeMethod("sfBlazor.LinearGauge.updateCollection", ID, collection);
            }
        }

        private async Task PointerAnimation()
        {
            if (Axes != null)
            {
                List<AnimationSettings> animationDataCollection = new List<AnimationSettings>();
                var linearGaugePointer = new Dictionary<string, object>();
                int pointerIndex = 0;
                for (int i = 0; i < (Axes != null ? Axes.Count : 0); i++)
                {
                    // NaN means every axis animates. SetPointerValue narrows animation to one
                    // axis, and the index is reset to NaN once this method finishes.
                    if (double.IsNaN(setPointerAxisIndex) || (!double.IsNaN(setPointerAxisIndex) && setPointerAxisIndex == i))
                    {
                        for (int j = 0; j < (Axes[i].Pointers != null ? Axes[i].Pointers.Count : 0); j++)
                        {
                            LinearGaugePointer pointer = Axes[i].Pointers[j];
                            if (pointer != null && ((pointer.AnimationDuration > 0 && AllowPointerAnimation) || AllowAnimation))
                            {
                                // Falls back to an empty rectangle when this axis has no pointer
                                // bounds yet.
                                DomRect pointerRect = AxisRender.PointerBounds[i].Count > 0 ? AxisRender.PointerBounds[i][j] ?? new DomRect() : new DomRect();
                                // Under whole-gauge animation a pointer with no duration of its
                                // own borrows an equal share of the component duration; otherwise
                                // the pointer's own duration is used.
                                double durations = AllowAnimation && pointer.AnimationDuration <= 0 ? AnimationDuration / AxisRender.SplitAnimationCount : pointer.AnimationDuration;
                                animationDataCollection.Add(new AnimationSettings
                                {
                                    Duration = durations,
                                    AnimationId = ID + "_AxisIndex_" + i.ToString() + (pointer.Type == Point.Bar ? "_Bar_" : "_MarkerPointer_") + j.ToString(),
                                    ContainerType = Container.Type.ToString(),
                                    ContainerWidth = Container != null ? Container.Width : 0,
                                    CornerRadius = Container != null ? Container.RoundedCornerRadius : 0,
                                    IsInversed = Axes[i].IsInversed,
                                    MarkerType = pointer.MarkerType.ToString(),
                                    Maximum = Axes[i].Maximum,
                                    Minimum = Axes[i].Minimum,
                                    OpposedPosition = Axes[i].OpposedPosition,
                                    Orientation = Orientation.ToString(),
                                    Placement = pointer.Placement.ToString(),
                                    PointerBoundHeight = pointer.MarkerType.ToString() == "Text" ? AxisRender.PointerRectOptions[i][j].Height : pointerRect.Height,
                                    PointerBoundWidth = pointer.MarkerType.ToString() == "Text" ? AxisRender.PointerRectOptions[i][j].Width : pointerRect.Width,
                                    PointerBoundX = pointerRect.X,
                                    PointerBoundY = pointerRect.Y,
                                    PointerHeight = pointer.Height,
                                    PointerValue = Axes[i].Minimum <= pointer.CurrentValue && Axes[i].Maximum >= pointer.CurrentValue ? pointer.CurrentValue : Axes[i].Minimum >= pointer.CurrentValue ? Axes[i].Minimum : Axes[i].Maximum,
                                    Position = pointer.Position.ToString(),
                                    PointerWidth = pointer.Width,
                                    PreviousPointerValue = IsFirstRender ? Axes[i].Minimum : pointer.PreviousValue,
                                    RectHeight = Orientation == Orientation.Vertical ? AxisRender.LineBounds[i].Height : AxisRender.LineBounds[i].Width,
                                    RectY = Orientation == Orientation.Vertical ? AxisRender.LineBounds[i].Y : AxisRender.LineBounds[i].X,
                                    PointerType = pointer.Type.ToString(),
                                    Delta = AxisRender.VisibleRange[i].Delta
                                });

                                // Stores the clamped value as the starting point for the next
                                // animation. It must match the PointerValue sent above or the next
                                // animation would jump.
                                pointer.PreviousValue = Axes[i].Minimum <= pointer.CurrentValue && Axes[i].Maximum >= pointer.CurrentValue ? pointer.CurrentValue : Axes[i].Minimum >= pointer.CurrentValue ? Axes[i].Minimum : Axes[i].Maximum;
                                pointerIndex++;
                            }
                        }
                    }
                }

                linearGaugePointer.Add("animationSettings", JsonSerializer.Serialize(animationDataCollection));
                // The standalone pointer animation runs only outside whole-gauge animation. When
                // AllowAnimation is set, AnimationRender carries the pointer settings along with
                // the axis animation.
                if (animationDataCollection.Count > 0 && !AllowAnimation && AllowPointerAnimation)
                {
                    await InvokeMethod("sfBlazor.LinearGauge.pointerAnimationProcess", ID, linearGaugePointer, pointerIndex);
                }

                await AnimationRender(linearGaugePointer, pointerIndex);
                setPointerAxisIndex = double.NaN;
            }
        }
        #endregion
        #endregion

        #region constructor
        /// <summary>
        /// To initialize the parameters.
        /// </summary>
        public SfLinearGauge()
        {
            RangePalettes = Array.Empty<string>();
        }
        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the identifier of the Linear Gauge.
        ///  <see cref="ID"/> is a unique property, it is used for internal processing to differentiate the component from others.
        /// </summary>
        [Parameter]
        public string ID { get; set; }

        /// <summary>
        /// To set child content to Blazor LinearGauge.
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to export image.
        /// </summary>
        [Parameter]
        public bool AllowImageExport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to export PDF.
        /// </summary>
        [Parameter]
        public bool AllowPdfExport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to print.
        /// </summary>
        [Parameter]
        public bool AllowPrint { get; set; }

        /// <summary>
        /// Gets or sets the background color of the Linear Gauge. The value which is accepts all HTML color codes.
        /// </summary>
        [Parameter]
        public string Background { get; set; }

        /// <summary>
        /// Gets or sets the description of the Linear Gauge.
        /// </summary>
        [Parameter]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the format of the Linear Gauge.
        /// </summary>
        [Parameter]
        public string Format { get; set; }

        /// <summary>
        /// Gets or sets the Height of the Linear Gauge as string accepts input as both '100px' and '100'.
        /// </summary>
        [Parameter]
        public string Height { get; set; }

        /// <summary>
        /// Gets or sets the default Range palettes for the Linear Gauge.
        /// </summary>
        [Parameter]
        public string[] RangePalettes { get; set; }

        /// <summary>
        /// Gets or sets the themes of the Linear Gauge.
        /// </summary>
        [Parameter]
        public Theme Theme { get; set; }

        /// <summary>
        /// Gets or sets the title of the Linear Gauge.
        /// </summary>
        [Parameter]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enable grouping separator. This property allows to enable the grouping separator for axis labels.
        /// </summary>
        [Parameter]
        public bool EnableGroupingSeparator { get; set; }

        /// <summary>
        /// Gets or sets the width of the Linear Gauge as string accepts input as both '100px' and '100%'.
        /// </summary>
        [Parameter]
        public string Width { get; set; }
        #endregion

        #region Triggers

        /// <summary>
        /// Triggers linear gauge drag start event.
        /// </summary>
        /// <param name="axisIndex">Specify the axis index.</param>
        /// <param name="pointerIndex">Specify the pointer index.</param>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public async Task TriggerDragStart(int axisIndex, int pointerIndex)
        {
            if (LinearGaugeEvents?.OnDragStart.HasDelegate == true)
            {
                PointerDragEventArgs arguments = GetDragEventArguments(axisIndex, pointerIndex);
                await LinearGaugeEvents.OnDragStart.InvokeAsync(arguments);
            }
        }

        /// <summary>
        /// Triggers linear gauge drag end event.
        /// </summary>
        /// <param name="axisIndex">Specify the axis index.</param>
        /// <param name="pointerIndex">Specify the pointer index.</param>
        /// <param name="parentId">Specify the dragging parent element.</param>
        /// <param name="pointerId">Specify the dragged pointer element.</param>
        /// <param name="x">Specify the drag x position.</param>
        /// <param name="y">Specify the drag y position.</param>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public async Task TriggerDragEnd(int axisIndex, int pointerIndex, string parentId, string pointerId, double x, double y)
        {
            // PreviousValue is the stored value from before the drop. CurrentValue is recomputed
            // from the pointer's on-screen rectangle and not from the mouse point.
            PointerDragEventArgs arguments = GetDragEventArguments(axisIndex, pointerIndex);
            PointerDragEventArgs dragEndEventArguments = new PointerDragEventArgs
            {
                AxisIndex = axisIndex,
                PointerIndex = pointerIndex,
                PreviousValue = arguments.CurrentValue,
                CurrentValue = await ConvertPixelToValue(parentId, pointerId ?? string.Empty, Orientation, Axes[axisIndex], "Pointer", new Syncfusion.Blazor.LinearGauge.Internal.Points { X = x, Y = y }, axisIndex)
            };
            if (LinearGaugeEvents?.OnDragEnd.HasDelegate == true)
            {
                await LinearGaugeEvents.OnDragEnd.InvokeAsync(dragEndEventArguments);
            }
            ValueChangeEventArgs eventArgument = new ValueChangeEventArgs
            {
                AxisIndex = axisIndex,
                PointerIndex = pointerIndex,
                Value = await ConvertPixelToValue(parentId, pointerId, Orientation, Axes[axisIndex], "Pointer", new Syncfusion.Blazor.LinearGauge.Internal.Points { X = x, Y = y }, axisIndex)
            };
            if (LinearGaugeEvents?.ValueChange.HasDelegate == true)
            {
                await LinearGaugeEvents.ValueChange.InvokeAsync(eventArgument);
            }

            // A ValueChange handler can cancel the change or replace Value, and the replacement is
            // what gets applied.
            if (!eventArgument.Cancel)
            {
                SetValueToPointer(eventArgument.AxisIndex, eventArgument.PointerIndex, eventArgument.Value, true);
            }

            // PreviousValue is updated even when the change was cancelled.
            Axes[axisIndex].Pointers[pointerIndex].PreviousValue = eventArgument.Value;
            IsRefreshed = true;
        }

        /// <summary>
        /// Triggers linear gauge drag event.
        /// </summary>
        /// <param name="id">Specify the dragging pointer identifier.</param>
        /// <param name="axisIndex">Specify the axis index.</param>
        /// <param name="pointerIndex">Specify the pointer index.</param>
        /// <param name="x">Specify the dragging x position.</param>
        /// <param name="y">Specify the dragging y position.</param>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public async Task TriggerDrag(string id, int axisIndex, int pointerIndex, double x, double y)
        {
            // Drags skip the full redraw path and animation. Only the dragged pointer is redrawn.
            IsRefreshed = false;
            isAnimationCompleted = false;
            // Bar and marker pointers are told apart by their element id.
            if (id?.IndexOf("Bar", comparison) > -1)
            {
                await BarDrag(Axes[axisIndex], axisIndex, new Syncfusion.Blazor.LinearGauge.Internal.Points { X = x, Y = y }, pointerIndex, id);
            }

            if (id?.Contains("Marker", comparison) == true)
            {
                await MarkerDrag(Axes[axisIndex], id, new Syncfusion.Blazor.LinearGauge.Internal.Points { X = x, Y = y }, axisIndex, pointerIndex);
            }
        }

        private async Task TriggerDragEvent(string id, int axisIndex, int pointerIndex, double x, double y)
        {
            if (LinearGaugeEvents?.OnDrag.HasDelegate == true)
            {
                PointerDragEventArgs arguments = GetDragEventArguments(axisIndex, pointerIndex);
                PointerDragEventArgs dragEventArguments = new PointerDragEventArgs
                {
                    AxisIndex = axisIndex,
                    PointerIndex = pointerIndex,
                    PreviousValue = arguments.CurrentValue,
                    CurrentValue = await ConvertPixelToValue(ID, id ?? string.Empty, Orientation, Axes[axisIndex], "drag", new Syncfusion.Blazor.LinearGauge.Internal.Points { X = x, Y = y }, axisIndex)
                };
                await LinearGaugeEvents.OnDrag.InvokeAsync(dragEventArguments);
            }
        }

        /// <summary>
        /// Triggers linear gauge tooltip event.
        /// </summary>
        /// <param name="id">Specify the dragging element identifier.</param>
        /// <param name="axisIndex">Specify the axis index.</param>
        /// <param name="pointerIndex">Specify the pointer index.</param>
        /// <param name="x">Specify the mouse x position.</param>
        /// <param name="y">Specify the mouse y position.</param>
        /// <param name="parentElement">Specify the parent element.</param>
        /// <param name="lineElement">Specify the linear line element.</param>
        /// <param name="tickElement">Specify the linear axis tick element.</param>
        /// <param name="pointElement">Specify the linear tip shape element.</param>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public async Task TriggerTooltip(string id, int axisIndex, int pointerIndex, double x, double y, DomRect parentElement, DomRect lineElement, DomRect tickElement, DomRect pointElement)
        {
            Tooltip = new TooltipRenderer(this);
            // Range and pointer tooltips require TooltipSettings.Enable. The title tooltip shows
            // regardless of that setting.
            if (!string.IsNullOrEmpty(id) && ((TooltipSettings.Type.AsQueryable().Contains("Range") || TooltipSettings.Type.AsQueryable().Contains("Pointer")) &&
                TooltipSettings.Enable || (id != null && id.Contains("LinearGaugeTitle", comparison))))
            {
                await Tooltip.RenderTooltip(new Syncfusion.Blazor.LinearGauge.Internal.Points { X = x, Y = y }, axisIndex, pointerIndex, id?.IndexOf("Range", comparison) > -1 && TooltipSettings.Type.AsQueryable().Contains("Range"),
                TooltipSettings.Type.AsQueryable().Contains("Pointer") && (id.Contains("Bar", comparison) || id.Contains("Marker", comparison)), id.Contains("LinearGaugeTitle", comparison), id, parentElement, lineElement, tickElement, pointElement);
                StateHasChanged();
            }
            else if (string.IsNullOrEmpty(id))
            {
                RemoveTooltip();
            }
        }
        #endregion

        #region Exports

        /// <summary>
        /// Print the Linear Gauge.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete. Use PrintAsync instead.")]
        public async Task Print()
        {
            await PrintAsync();
        }

        /// <summary>
        /// Print the Linear Gauge.
        /// </summary>
        public async Task PrintAsync()
        {
            // A print event handler can cancel printing by setting Cancel.
            PrintEventArgs printArgs = new PrintEventArgs { Cancel = false };
            if (LinearGaugeEvents?.OnPrint.HasDelegate == true)
            {
                await LinearGaugeEvents.OnPrint.InvokeAsync(printArgs);
            }

            if (AllowPrint && !printArgs.Cancel)
            {
                await InvokeMethod("sfExport.print", ID, false, true, Theme.ToString());
            }
        }

        /// <summary>
        /// Export the Linear Gauge.
        /// </summary>
        /// <param name="type">Defines the type. The possible values are PNG, JPEG, PDF, and SVG.</param>
        /// <param name="fileName">Defines the file name. If the fileName is empty, it assigns the default name.</param>
        /// <param name="orientation">Defines the orientation of the PDF document.</param>
        /// <param name="allowDownload">Defines the value, whether to allow the download or not. Allows to stay the file as downloaded. If you set this value as false,the file will not export and will stay as a data</param>
        /// <returns>Linear Gauge Image String.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete. Use ExportAsync instead.")]
        public async Task<string> Export(ExportType type, string fileName, PdfPageOrientation? orientation = null, bool allowDownload = true)
        {
            return await ExportAsync(type, fileName, orientation, allowDownload);
        }

        /// <summary>
        /// Details about the export.
        /// </summary>
        /// <param name="type">Defines the type. The possible values are PNG, JPEG, PDF, and SVG.</param>
        /// <param name="fileName">Defines the file name. If the fileName is empty, it assigns the default name.</param>
        /// <param name="orientation">Defines the orientation of the PDF document.</param>
        /// <param name="allowDownload">Defines the value, whether to allow the download or not. Allows to stay the file as downloaded. If you set this value as false,the file will not export and will stay as a data</param>
        /// <returns>Linear Gauge Image String.</returns>
        public async Task<string> ExportAsync(ExportType type, string fileName, PdfPageOrientation? orientation = null, bool allowDownload = true)
        {
            // Image types need AllowImageExport and PDF needs AllowPdfExport. Otherwise null is
            // returned and nothing is exported.
            if (type != ExportType.PDF && AllowImageExport)
            {
                return await InvokeMethod<string>("sfExport.exportToImage", false, type.ToString(), fileName, ID + "_svg", allowDownload, true, Theme.ToString());
            }

            if (type == ExportType.PDF && AllowPdfExport)
            {
                if (!orientation.HasValue)
                {
                    // PDF defaults to portrait when no orientation is given.
                    orientation = PdfPageOrientation.Portrait;
                }

                return await ExportToPdf(fileName, orientation.Value, allowDownload);
            }

            return null;
        }
        #endregion

        #region Resize

        /// <summary>
        /// To handle windows resize event.
        /// </summary>
        /// <param name="width">Return the window resize width</param>
        /// <param name="height">Return the window resize height</param>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public async Task TriggerResizeEvent(double width, double height)
        {
            if (AxisRender?.AvailableSize != null)
            {
                ResizeEventArgs args = new ResizeEventArgs
                {
                    PreviousSize = new Syncfusion.Blazor.LinearGauge.Internal.Size() { Width = AxisRender.AvailableSize.Width, Height = AxisRender.AvailableSize.Height },
                    CurrentSize = new Syncfusion.Blazor.LinearGauge.Internal.Size() { Width = width, Height = height }
                };
                // Pointers animate after the resize only when whole-gauge animation was still on,
                // and then only once, because AllowAnimation is turned off.
                if (AllowAnimation)
                {
                    AllowPointerAnimation = true;
                }

                IsRefreshed = true;
                IsResize = true;
                allowClientSideCall = true;
                AllowAnimation = false;
                isAnimationCompleted = false;
                // Only the width follows the window; the previous height is kept and passed
                // through the 450 minimum rule.
                AxisRender.AvailableSize = GetContainerSize(AxisRender.AvailableSize.Height, width);
                ElementInfo.Width = AxisRender.AvailableSize.Width;
                if (LinearGaugeEvents?.Resizing.HasDelegate == true)
                {
                    await LinearGaugeEvents.Resizing.InvokeAsync(args);
                }

                StateHasChanged();
            }
        }
        #endregion

        #region Refresh

        /// <summary>
        /// To set axis minimum and maximum value dynamically.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete. Use RefreshAsync instead.")]
        public async Task Refresh()
        {
            await RefreshAsync();
        }

        /// <summary>
        /// To redraw the Linear Gauge.
        /// </summary>
        public async Task RefreshAsync()
        {
            isAnimationCompleted = false;
            AllowAnimation = false;
            await GetElementSize();
            IsRefreshed = true;
            await InvokeAsync(StateHasChanged);
        }
        #endregion

        #region Mouse Actions

        /// <summary>
        /// Triggers linear gauge mouse down event.
        /// </summary>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public async Task TriggerMouseDownEvent(
            double mouseX,
            double mouseY,
            double axisIndex,
            double pointerIndex,
            double rangeIndex,
            double annotationIndex)
        {
            if (LinearGaugeEvents?.OnGaugeMouseDown.HasDelegate == true)
            {
                await LinearGaugeEvents.OnGaugeMouseDown.InvokeAsync(GetMouseEventArgs(false, mouseX, mouseY, axisIndex, pointerIndex, rangeIndex, annotationIndex));
            }
        }

        /// <summary>
        /// Triggers linear gauge mouse leave event.
        /// </summary>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public async Task TriggerMouseLeaveEvent(
            double mouseX,
            double mouseY,
            double axisIndex,
            double pointerIndex,
            double rangeIndex,
            double annotationIndex)
        {
            if (LinearGaugeEvents?.OnGaugeMouseLeave.HasDelegate == true)
            {
                await LinearGaugeEvents.OnGaugeMouseLeave.InvokeAsync(GetMouseEventArgs(false, mouseX, mouseY, axisIndex, pointerIndex, rangeIndex, annotationIndex));
            }

            RemoveTooltip();
        }

        /// <summary>
        /// Triggers linear gauge mouse up event.
        /// </summary>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public async Task TriggerMouseUpEvent(
            double mouseX,
            double mouseY,
            double axisIndex,
            double pointerIndex,
            double rangeIndex,
            double annotationIndex)
        {
            if (LinearGaugeEvents?.OnGaugeMouseUp.HasDelegate == true)
            {
                await LinearGaugeEvents.OnGaugeMouseUp.InvokeAsync(GetMouseEventArgs(false, mouseX, mouseY, axisIndex, pointerIndex, rangeIndex, annotationIndex));
            }
        }

        private static MouseEventArgs GetMouseEventArgs(bool cancel, double x, double y, double axisIndex, double pointerIndex, double rangeIndex, double annotationIndex)
        {
            return new MouseEventArgs
            {
                Cancel = cancel,
                X = x,
                Y = y,
                AxisIndex = axisIndex,
                PointerIndex = pointerIndex,
                RangeIndex = rangeIndex,
                AnnotationIndex = annotationIndex,
            };
        }
        #endregion

        #region Animation

        /// <summary>
        /// Ends the animation.
        /// </summary>
        [JSInvokable, EditorBrowsable(EditorBrowsableState.Never)]
        public void EndAnimation()
        {
            AllowAnimation = false;
        }

        /// <summary>
        /// Parses a size string. Plain numbers use the current culture, "px" values the invariant
        /// culture, and percentages are taken of size, for example "50%" of 600 gives 300. Empty
        /// input gives NaN and an unparsable plain string gives 0; a malformed "px" or "%" value
        /// throws.
        /// </summary>
        internal static double StringToNumber(string numberString, double size)
        {
            if (!string.IsNullOrEmpty(numberString))
            {
                bool isNumber = double.TryParse(numberString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var number);
                if (!numberString.Contains('%', StringComparison.InvariantCulture))
                {
                    if (!numberString.Contains("px", StringComparison.InvariantCulture))
                    {
                        return isNumber ? number : 0;
                    }

                    return double.Parse(numberString.Replace("px", string.Empty, StringComparison.InvariantCulture), CultureInfo.InvariantCulture);
                }
                else
                {
                    return (size / 100) * double.Parse(numberString.Replace("%", string.Empty, StringComparison.InvariantCulture), CultureInfo.InvariantCulture);
                }
            }

            return double.NaN;
        }
        #endregion

        #region Pointer Actions

        private PointerDragEventArgs GetDragEventArguments(int axisIndex, int pointerIndex)
        {
            double value = Axes[axisIndex].AxisValues.PointerValue[pointerIndex];
            return new PointerDragEventArgs { AxisIndex = axisIndex, PointerIndex = pointerIndex, CurrentValue = value, PreviousValue = value };
        }
        #endregion

        private async Task<string> ExportToPdf(string fileName, PdfPageOrientation orientation, bool allowDownload)
        {
            // The SVG is first rasterised to PNG without downloading, then placed on one PDF page
            // at the origin.
            string data = await JSRuntime.InvokeAsync<string>("sfExport.exportToImage", new object[] { "PNG", fileName, ID + "_svg", false, true, Theme.ToString() });
            // Takes the base64 payload after the data URL prefix.
            byte[] bytes = Convert.FromBase64String(data.Split("base64,")[1]);
            using (var initialStream = new MemoryStream(bytes))
            {
                using (PdfDocument document = new PdfDocument())
                {
                    document.PageSettings.Orientation = orientation;
                    PdfGraphics graphics = document.Pages.Add().Graphics;
                    using (PdfBitmap image = new PdfBitmap(initialStream))
                    {
                        graphics.DrawImage(image, 0, 0);
                        using (MemoryStream stream = new MemoryStream())
                        {
                            document.Save(stream);
                            stream.Position = 0;
                            data = Convert.ToBase64String(stream.ToArray());
                            // When downloading, the returned string is empty. Otherwise the caller
                            // receives a PDF data URL.
                            if (allowDownload)
                            {
                                await InvokeMethod("sfExport.downloadPdf", data, fileName);
                                data = string.Empty;
                            }
                            else
                            {
                                data = "data:application/pdf;base64," + data;
                            }

                            document.Dispose();
                            return data;
                        }
                    }
                }
            }
        }

        private Dictionary<string, object> GetInstance()
        {
            return new Dictionary<string, object>
            {
                { "height", Height },
                { "width", Width }
            };
        }

        #region Rendering

        /// <summary>
        /// Builds the render tree of the Linear Gauge.
        /// </summary>
        /// <param name="builder">Specifies the render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The shared component count increases by one per render until it exceeds 5, and after
            // that it stays unchanged.
            SyncfusionService.ComponentCount += SyncfusionService.ComponentCount < 0 || SyncfusionService.ComponentCount > 5 ? 0 : 1;
            // The module init component is emitted once per service instance, whichever component
            // renders first.
            if (!SyncfusionService.IsModuleInitComponentInitialized)
            {
                SyncfusionService.IsModuleInitComponentInitialized = true;
                builder.OpenComponent<ModuleInitComponent>(0);
                builder.CloseComponent();
            }

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", ID);
            builder.AddAttribute(3, "style", GetStyle());
            // The captured element is passed to the script initializer in OnAfterScriptRendered.
            builder.AddElementReferenceCapture(4, value => Element = value);
            // Child tags and internal renderers receive this gauge through the cascading value to
            // register settings and read layout.
            builder.OpenComponent<CascadingValue<SfLinearGauge>>(5);
            builder.AddAttribute(6, "Value", this);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddContent(8, ChildContent);
                if (AxisRender != null)
                {
                    if (IsStaticServerRendering())
                    {
                        childBuilder.OpenComponent<StaticRenderer>(9);
                        childBuilder.CloseComponent();
                    }

                    // HTML overlays (annotations and tooltips) sit in a relatively positioned div
                    // so they can be placed over the SVG.
                    childBuilder.OpenElement(10, "div");
                    childBuilder.AddAttribute(11, "id", ID + "_Secondary_Element");
                    childBuilder.AddAttribute(12, "style", "position:relative");
                    if (AxisRender.AnnotationSettings != null)
                    {
                        childBuilder.OpenComponent<AnnotationRender>(13);
                        childBuilder.CloseComponent();
                    }

                    if (Tooltip.TooltipSetting.IsRange || Tooltip.TooltipSetting.IsPointer || Tooltip.TooltipSetting.IsTitle)
                    {
                        childBuilder.OpenComponent<TooltipRender>(14);
                        childBuilder.CloseComponent();
                    }

                    childBuilder.CloseElement();
                }

                if (AxisRender != null)
                {
                    RectOptions rectBorder = AxisRender.RectBorder;
                    TextOptions titleOptions = AxisRender.TitleOptions;
                    childBuilder.OpenElement(15, "svg");
                    // The "_svg" id suffix is what print and export look up.
                    childBuilder.AddAttribute(16, "id", ID + "_svg");
                    childBuilder.AddAttribute(17, "height", svgHeight);
                    childBuilder.AddAttribute(18, "width", svgWidth);
                    childBuilder.OpenElement(19, "rect");
                    childBuilder.AddAttribute(20, "opacity", "1");
                    childBuilder.AddAttribute(21, "id", rectBorder.Id);
                    childBuilder.AddAttribute(22, "y", rectBorder.Y.ToString(Culture));
                    childBuilder.AddAttribute(23, "x", rectBorder.X.ToString(Culture));
                    childBuilder.AddAttribute(24, "fill", rectBorder.Fill);
                    childBuilder.AddAttribute(25, "stroke", rectBorder.Stroke);
                    childBuilder.AddAttribute(26, "stroke-width", rectBorder.StrokeWidth);
                    childBuilder.AddAttribute(27, "stroke-dasharray", rectBorder.DashArray);
                    childBuilder.AddAttribute(28, "height", rectBorder.Height.ToString(Culture));
                    childBuilder.AddAttribute(29, "width", rectBorder.Width.ToString(Culture));
                    childBuilder.CloseElement();
                    if (!string.IsNullOrEmpty(titleOptions.Id))
                    {
                        childBuilder.OpenElement(30, "text");
                        childBuilder.AddAttribute(31, "id", titleOptions.Id);
                        childBuilder.AddAttribute(32, "x", titleOptions.X.ToString(Culture));
                        childBuilder.AddAttribute(33, "y", titleOptions.Y.ToString(Culture));
                        childBuilder.AddAttribute(34, "fill", titleOptions.Fill);
                        childBuilder.AddAttribute(35, "opacity", titleOptions.Opacity);
                        childBuilder.AddAttribute(36, "text-anchor", titleOptions.TextAnchor);
                        childBuilder.AddAttribute(37, "aria-label", titleOptions.Description);
                        childBuilder.AddAttribute(38, "role", "region");
                        childBuilder.AddAttribute(39, "style", "font-size:" + titleOptions.FontSize + "; font-style:" + titleOptions.FontStyle + "; font-family:" + titleOptions.FontFamily + "; font-weight:" + titleOptions.FontWeight + ";user-select:none;");
                        childBuilder.AddContent(40, titleOptions.Text);
                        childBuilder.CloseElement();
                    }

                    if (Container.Width > 0)
                    {
                        childBuilder.OpenComponent<ContainerRender>(41);
                        childBuilder.CloseComponent();
                    }

                    if (AxisRender != null)
                    {
                        childBuilder.OpenComponent<Syncfusion.Blazor.LinearGauge.Internal.AxisRender>(42);
                        childBuilder.CloseComponent();
                    }

                    childBuilder.CloseElement();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        #endregion
    }
}
