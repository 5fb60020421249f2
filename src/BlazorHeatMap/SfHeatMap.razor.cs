namespace Syncfusion.Blazor.HeatMap
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using Syncfusion.Blazor.Internal;
    using Syncfusion.Blazor.HeatMap.Internal;
    using Syncfusion.Blazor.DataVizCommon;

    /// <summary>
    /// Represents the HeatMap Component.
    /// </summary>
    /// <typeparam name="TValue">Accepts Int, Double, and String</typeparam>
    /// <example>
    /// <code>
    /// &lt;SfHeatMap TValue="int" Height="500" Width="500"&gt;
    ///      &lt;HeatMapXAxis Type="HeatMapAxisType.Category" DataLabels="axis"&gt;&lt;/HeatMapXAxis&gt;
    ///      &lt;HeatMapYAxis Type="HeatMapAxisType.Category" DataLabels="data"&gt;&lt;/HeatMapYAxis&gt;
    ///      &lt;HeatMapDataSourceSettings&gt;&lt;/HeatMapDataSourceSettings&gt;
    ///      &lt;HeatMapPaletteSettings&gt;
    ///             &lt;HeatMapPalettes&gt;
    ///                 &lt;HeatMapPalette&gt;&lt;/HeatMapPalette&gt;
    ///             &lt;/HeatMapPalettes&gt;
    ///      &lt;/HeatMapPaletteSettings&gt;
    /// &lt;/SfHeatMap&gt;
    /// </code>
    /// </example>
    public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
    {
        /// <summary>
        /// Specifies the DataBinding.
        /// </summary>
#pragma warning disable BL0007 // Component parameters should be auto properties

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        private bool isObservableCollectionChanged;

        private bool isSingleCellSelected;

        /// <summary>
        /// Enables or disables the selection functionality in the HeatMap. If the property false, the HeatMap displays normally without default selection settings.
        /// </summary>
        /// <remarks>
        /// By default, this is set to false. Only one rectangle cell will be selected if the EnableMultiSelect option is disabled. If you want to select multiple cells, the EnableMultiSelect option should be enabled.
        /// </remarks>
        /// <example>
        /// <code>
        /// &lt;SfHeatMap TValue="double" Width="800px" Height="600px" Theme="HeatMapTheme.MaterialDark" AllowSelection="true"&lt;/SfHeatMap&gt;
        /// </code>
        /// </example>
        [Parameter]
        public bool AllowSelection { get; set; }

        private bool allowSelection { get; set; }

        /// <summary>
        /// Sets the input source to the HeatMap which can be either an object or dataManager. For example, a DataManager object defines a collection of visual data comprising a table from a database.
        /// </summary>
        /// <remarks>
        /// By default, the <c> DataSource </c> property is set to null.
        /// </remarks>
        /// <example>
        /// <code>
        /// &lt;SfHeatMap TValue="double" Width="800px" Height="600px" DataSource="HeatMapData"&lt;/SfHeatMap&gt;
        /// @functions {
        ///     public double[,] HeatMapData = new double[,]
        ///         {
        ///             {35, 80, 45, 35},
        ///             {45, 75, 55, 65},
        ///             {65, 25, 69, 85},
        ///             {35, 67, 43, null}
        ///         };
        /// }
        /// </code>
        /// </example>
        [Parameter]
        public TValue DataSource { get; set; }

        private TValue dataSource { get; set; }

        /// <summary>
        /// Sets the height of the HeatMap component.
        /// </summary>
        /// <remarks>
        /// By default, Width and Height is set to null.
        /// </remarks>
        /// <example>
        /// <code>
        /// &lt;SfHeatMap TValue="double" Width="800px" Height="600" DataSource="HeatMapData"&lt;/SfHeatMap&gt;
        /// @functions {
        ///     public double[,] HeatMapData = new double[,]
        ///         {
        ///             {35, 80, 45, 35},
        ///             {45, 75, 55, 65},
        ///             {65, 25, 69, 85},
        ///             {35, 67, 43, null}
        ///         };
        /// }
        /// </code>
        /// </example>
        [Parameter]
        public string Height { get; set; }

        private string height { get; set; }

        /// <summary>
        /// Specifies the theme for the HeatMap .
        /// </summary>
        /// <remarks>
        /// The themes supported for HeatMap are as follows:
        /// <list type="bullet">
        /// <item>
        ///     <description> <see cref= "Theme.Fabric" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.Bootstrap" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.HighContrastLight" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.Fluent" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.MaterialDark" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.HighContrast" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.Bootstrap4" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.Tailwind" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.TailwindDark" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.FluentDark" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.BootstrapDark" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.Bootstrap5" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.Bootstrap5Dark" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.FluentDark" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.Material3Dark" /> </description>
        /// </item>
        /// <item>
        ///     <description> <see cref= "Theme.Material3" /> </description>
        /// </item>
        /// </list>
        /// By default, the Theme is set to <c> null </c>.
        /// </remarks>
        [Parameter]
        public Theme Theme { get; set; }

        internal ElementReference Element { get; set; }

        internal int AvailableWidth { get; set; }

        /// <summary>
        /// Specifies whether the component is rendered or not.
        /// </summary>
        [Parameter]
        public bool IsComponentRendered { get; set; }

        internal bool IsLabelInterSect { get; set; }

        internal bool IsValuePropertyNull { get; set; }

        /// <summary>
        /// Sets the width of the HeatMap component.
        /// </summary>
        /// <remarks>
        /// By default, Width and Height is set to null.
        /// </remarks>
        /// <example>
        /// <code>
        /// &lt;SfHeatMap TValue="double" Width="800px" Height="600px" DataSource="HeatMapData"&lt;/SfHeatMap&gt;
        /// @functions {
        ///     public double[,] HeatMapData = new double[,]
        ///         {
        ///             {35, 80, 45, 35},
        ///             {45, 75, 55, 65},
        ///             {65, 25, 69, 85},
        ///             {35, 67, 43, null}
        ///         };
        /// }
        /// </code>
        /// </example>
        [Parameter]
        public string Width { get; set; }

        private string width { get; set; }

        /// <summary>
        /// Sets a value that represents the background color of the HeatMap component.
        /// </summary>
        /// <remarks>
        /// By default, BackgroundColor is set to null.
        /// </remarks>
        [Parameter]
        public string BackgroundColor { get; set; }

        private string backgroundColor { get; set; }

        internal RenderFragment TooltipContent { get; set; }

        internal bool AllowTitleTooltipRender { get; set; }

        internal bool IsDevice { get; set; }

        /// <summary>
        /// Gets or sets id of the svg area
        /// </summary>
        internal string SvgID { get; set; }

        internal Tooltip<TValue> TooltipModule { get; set; }

        internal string[] TrimmedXLabel { get; set; }

        internal string[] TrimmedYLabel { get; set; }

        /// <summary>
        /// Gets or sets data source is used to populate the HeatMap.
        /// </summary>
        internal IEnumerable<TValue> InternalData { get; set; }

        internal bool IsTooltipRender { get; set; }

        internal List<TValue> ProcessedData { get; set; }

        internal double?[,] CompleteDataSource { get; set; }

        internal double?[,] BubbleDataSource { get; set; }

        internal SVGTooltip SvgTooltip { get; set; }

        internal List<double> DataMinValue { get; set; }

        internal List<double> DataMaxValue { get; set; }

        internal bool IsHorizontalGradient { get; set; }

        internal int LegendWidth { get; set; }

        internal int LegendHeight { get; set; }

        internal SvgPrintExport printExport { get; set; }

        internal RectModel[,] ClonedPosition { get; set; }

        private bool isDestroyed { get; set; }

        internal Palette<TValue> HeatMapPaletteModule { get; set; }

        internal DataSource<TValue> HeatMapDataSourceModule { get; set; }

        internal Axis<TValue> HeatMapAxisModule { get; set; }

        internal Tooltip<TValue> HeatMapTooltipModule { get; set; }

        internal Legend<TValue> HeatMapLegendModule { get; set; }
        internal SvgPath GradientPointRef { get; set; }

        private int legendTextMaxWidth { get; set; } = 0;

        private int legendTextMaxHeight { get; set; } = 0;

        internal double?[,] CompleteLocalData { get; set; }

        internal HeatMapHelper Helper { get; set; }

#pragma warning restore BL0007 // Component parameters should be auto properties

        /// <summary>
        /// Calling when the component is initialized.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            this.attributes = new Dictionary<string, object>();
            this.HeatmapThemeStyle = HeatMapHelper.GetHeatMapThemeStyles(this.Theme.ToString());
            this.attributes.Add("class", "e-control e-heatmap e-lib e-touch");
            HeatMapLegendModule = new Legend<TValue>(this);
            HeatMapAxisModule = new Axis<TValue>(this);
            HeatMapPaletteModule = new Palette<TValue>(this);
            HeatMapDataSourceModule = new DataSource<TValue>(this);
            TooltipModule = HeatMapTooltipModule = new Tooltip<TValue>(this);

            string heatMapClass = "e-control e-heatmap e-lib e-touch";
            if (!string.IsNullOrEmpty(this.CssClass))
            {
                heatMapClass = heatMapClass + " " + this.CssClass;
            }

            SfBaseUtils.UpdateDictionary("class", heatMapClass, this.attributes);
            // An ID is generated when none is given. The SVG id and every script call depend on
            // it.
            this.ID = string.IsNullOrEmpty(this.ID) ? SfBaseUtils.GenerateID("heatmap") : this.ID;
            this.SvgID = this.ID + "_svg";
            this.printExport = new SvgPrintExport(this.JSRuntime);
            this.dataSource = this.DataSource;

            /* To add script file reference to the component */
            this.ScriptModules = (SfScriptModules)63;

            this.Helper = new HeatMapHelper();
        }

        /// <summary>
        /// Calling when the component is changed.
        /// </summary>
        /// <returns>Task.</returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            base.UpdateObservableEventsForObject("DataSource", this.DataSource, false);
            // During static server rendering the component always counts as rendered. Otherwise
            // the flag follows IsRendered.
            this.IsComponentRendered = !this.IsStaticServerRendering() ? this.IsRendered : true;
            // Each value from NotifyPropertyChanges becomes the stored copy for the next
            // comparison. A change is therefore recorded only once.
            this.allowSelection = base.NotifyPropertyChanges("AllowSelection", this.AllowSelection, this.allowSelection);
            this.enableMultiSelect = base.NotifyPropertyChanges("EnableMultiSelect", this.EnableMultiSelect, this.enableMultiSelect);
            this.width = base.NotifyPropertyChanges("Width", this.Width, this.width);
            this.height = base.NotifyPropertyChanges("Height", this.Height, this.height);
            this.backgroundColor = base.NotifyPropertyChanges("BackgroundColor", this.BackgroundColor, this.backgroundColor);
            this.dataSource = base.NotifyPropertyChanges("DataSource", this.DataSource, this.dataSource);

            // Changes are applied only after the first render, so parameter changes before that
            // time are skipped. The change list is cleared so the same changes are not applied
            // twice.
            if ((PropertyChanges?.Count > 0 || this.isObservableCollectionChanged) && this.IsRendered)
            {
                await this.PropertyChange(this.PropertyChanges);
                this.PropertyChanges?.Clear();
            }
            else if (!this.IsRendered)
            {
                this.PropertyChanges?.Clear();
            }
        }

        internal override async Task OnAfterScriptRendered()
        {
            await this.Initialize();
        }

        /// <summary>
        /// Calling when the component is rendered.
        /// </summary>
        /// <param name="firstRender">"boolean value that represents the visible state of object".</param>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // A cell or legend rendering handler turned rendering off for the parent's redraw it
            // caused in this render; later changes draw again.
            this._shouldRender = true;
            if (firstRender)
            {
                await this.WireEvents();
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        /// <inheritdoc/>
        protected override void OnObservableChange(string propertyName, object sender, bool isCollectionChanged = false, NotifyCollectionChangedEventArgs e = null)
        {
            // Any item change in an observable data source marks the data as changed. The next
            // parameter pass then runs PropertyChange even when no parameter changed.
            this.isObservableCollectionChanged = true;
        }

        /// <inheritdoc/>
        protected override bool ShouldRender()
        {
            // Rendering happens only when _shouldRender has been set. Without it, Blazor skips
            // re-rendering this component.
            return this._shouldRender;
        }

        /// <summary>
        /// Disposes the objects and resources utilized by the components during runtime.
        /// </summary>
        internal override async void ComponentDispose()
        {
            // Disposal runs at most once, and only after the first render. The destroyed event and
            // the script-side destroy come before fields are cleared, because both need the ID.
            if (this.IsRendered && !this.isDestroyed)
            {
                if (this.Event?.Destroyed.HasDelegate == true)
                {
                    await this.Event.Destroyed.InvokeAsync(null);
                }

                await this.InvokeMethod("sfBlazor.HeatMap.destroy", this.ID);
                this.isDestroyed = true;
                this.Helper = null;
                this.attributes = null;
                this.ChildContent = null;
                this.SvgAttributes = null;
                this.RectAttribute = null;
                this.TitleAttributes = null;
                this.IsValuePropertyNull = false;
                this.Event = null;
                this.TooltipContent = null;
                this.TooltipModule?.ComponentDispose();
                this.TooltipModule = null;
                this.HeatMapPaletteModule = null;
                this.HeatMapDataSourceModule = null;
                this.HeatMapAxisModule = null;
                this.HeatMapTooltipModule = null;
                this.HeatMapLegendModule = null;
                this.SvgTooltip = null;
                this.RectPosition = null;
                this.selectedRectPosition = null;
                this.ClonedPosition = null;
                this.ColorCollection = null;
                this.LabelCollections = null;
                this.XAxisLabel = null;
                this.YAxisLabel = null;
                this.Event = null;
                this.GradientPointRef = null;
                this.LegendTextRange = null;
                this.xAxis = null;
                this.yAxis = null;
                this.ToggleColloctions = null;
                this.SelectedLegend = null;
                this.LegendRectValues = null;
                this.CurrentRect = null;
                this.PreviousRect = null;
                this.SfHeatMapYAxis = null;
                this.SfHeatMapXAxis = null;
                this.SfTooltipSettings = null;
                this.SfTitleSettings = null;
                this.SfPaletteSettings = null;
                this.SfMargin = null;
                this.SfLegendSettings = null;
                this.InitialClipRect = null;
                this.IsDevice = false;
                this.HeatmapThemeStyle = null;
                this.SfCellSettings = null;
                this.SfDataSourceSettings = null;
                this.TooltipModule = null;
                this.HeatMapTooltipModule = null;
                this.CompleteDataSource = null;
                this.DateTimeXAxisLabels = null;
                this.DateTimeYAxisLabels = null;
                this.DateTimeTooltipLabels = null;
                this.DateTimeXAxisLabelInterval = null;
                this.DateTimeYAxisLabelInterval = null;
                this.ProcessedData = null;
                this.printExport.Dispose();
                this.printExport = null;
                this.InternalData = null;
                this.timer = null;
                this.DataMinValue = null;
                this.DataMaxValue = null;
                this.SegmentCollections = null;
                this.SegmentCollectionsLabels = null;
                this.CompleteLocalData = null;
                this.LegendXCollections = null;
                this.LegendYCollections = null;
                this.Culture = null;
                this.XAxisMultiLevelLabelMaxHeight = null;
                this.YAxisMultiLevelLabelMaxWidth = null;
                this.XMultiLevelPosition = null;
                this.YMultiLevelPosition = null;
                this.BubbleDataSource = null;
                this.rectValueList = null;
                this.fontSizeList = null;
                this.cellDetails = null;
                // The observable subscription on the data source is removed so that later
                // collection changes do not reach a destroyed component.
                base.UpdateObservableEventsForObject("DataSource", this.DataSource, true);

                if (this.accessor != null)
                {
                    this.accessor.Dispose();
                    this.accessor = null;
                }
            }
        }

        /// <summary>
        /// Method to get the fieldName.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="fieldName">The field name.</param>
        /// <returns>Returns value of object field by name.</returns>
        internal object GetValue(object obj, string fieldName)
        {
            return this.accessor.GetValue(obj, fieldName);
        }

        /// <summary>
        /// Used to clear the selected cells from the HeatMap.
        /// </summary>
        /// <example>
        /// <code>
        /// &lt;SfHeatMap @ref="@heatMapDef" TValue="double" Width="800px" Height="600px" AllowSelection="true"&gt;
        ///     &lt;HeatMapTitleSettings Text="GitHub contributions by Day and Weekday">&lt;/HeatMapTitleSettings&gt;
        /// &lt;/SfHeatMap&gt;
        /// @functions {
        ///     SfHeatMap<double> heatMapDef;
        ///     private async void Clear()
        ///         {
        ///             await heatMapDef.ClearSelection();
        ///         }
        /// }
        /// </code>
        /// </example>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete. Use " + nameof(ClearSelectionAsync) + " instead.", false)]
        public async Task ClearSelection()
        {
            await this.ClearSelectionAsync();
        }

        /// <summary>
        /// Used to clear the selected cells from the HeatMap.
        /// </summary>
        /// <example>
        /// <code>
        /// &lt;SfHeatMap @ref="@heatMapDef" TValue="double" Width="800px" Height="600px" AllowSelection="true"&gt;
        ///     &lt;HeatMapTitleSettings Text="GitHub contributions by Day and Weekday">&lt;/HeatMapTitleSettings&gt;
        /// &lt;/SfHeatMap&gt;
        /// @functions {
        ///     SfHeatMap<double> heatMapDef;
        ///     private async void Clear()
        ///         {
        ///             await heatMapDef.ClearSelectionAsync();
        ///         }
        /// }
        /// </code>
        /// </example>
        public async Task ClearSelectionAsync()
        {
            // cellDetails and selectedRectPosition are created with the component, so this also
            // works before any cell has been clicked.
            this.cellDetails.Clear();
            this.selectedRectPosition.Clear();
            this.isSingleCellSelected = false;
            await this.RemoveOpacity(this.RectPosition);
        }

        /// <summary>
        /// Exports the current HeatMap.
        /// </summary>
        /// <param name="type"> Defines the type of <see cref= "ExportType" /> to the HeatMap export.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="orientation">Defines the <c>orientation</c> of the PDF document.</param>
        /// <param name="allowDownload">Specifies the file will be downloaded at client side or saved to server disk.</param>
        /// <remarks>
        /// By default, allowDownload option is <c>true</c>.If false, the exported file will be saved to server disk.
        /// </remarks>
        /// <example>
        /// @code {
        ///    public async void Export(ExportType type)
        ///     {
        ///        await this.heatMap.Export(type, "HeatMap");
        ///     }
        /// }
        /// </example>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete. Use " + nameof(ExportAsync) + " instead.", false)]
        public async Task Export(ExportType type, string fileName, Syncfusion.PdfExport.PdfPageOrientation? orientation = null, bool allowDownload = true)
        {
            await this.ExportAsync(type, fileName, orientation, allowDownload);
        }

        /// <summary>
        /// Exports the current HeatMap.
        /// </summary>
        /// <param name="type"> Defines the type of <see cref= "ExportType" /> to the HeatMap export.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="orientation">Defines the <c>orientation</c> of the PDF document.</param>
        /// <param name="allowDownload">Specifies the file will be downloaded at client side or saved to server disk.</param>
        /// <remarks>
        /// By default, allowDownload option is <c>true</c>.If false, the exported file is not downloaded but returned as a data URL.
        /// </remarks>
        /// <returns>The data URL of the exported file; empty for a downloaded PDF.</returns>
        /// <example>
        /// @code {
        ///    public async void Export(ExportType type)
        ///     {
        ///        await this.heatMap.Export(type, "HeatMap");
        ///     }
        /// }
        /// </example>
        public async Task<string> ExportAsync(ExportType type, string fileName, Syncfusion.PdfExport.PdfPageOrientation? orientation = null, bool allowDownload = true)
        {
            return await this.printExport.Export(type, fileName, this.ID, orientation, allowDownload);
        }

        /// <summary>
        /// Used to print the rendered HeatMap.
        /// </summary>
        /// <returns>Task.</returns>
        /// <example>
        /// @code {
        ///     public async void Print()
        ///     {
        ///         await this.heatMap.Print();
        ///     }
        /// }
        /// </example>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete. Use " + nameof(PrintAsync) + " instead.", false)]
        public async Task Print()
        {
            await this.PrintAsync();
        }

        /// <summary>
        /// Used to print the rendered HeatMap.
        /// </summary>
        /// <returns>Task.</returns>
        /// <example>
        /// @code {
        ///     public async void Print()
        ///     {
        ///         await this.heatMap.Print();
        ///     }
        /// }
        /// </example>
        public async Task PrintAsync()
        {
            await this.printExport.Print(this.ID);
        }

        /// <summary>
        /// Used to refresh the bounds of the HeatMap.
        /// </summary>
        /// <example>
        /// <code>
        /// &lt;SfHeatMap @ref="@heatMapDef" TValue="double" Width="800px" Height="600px" AllowSelection="true"&gt;
        ///     &lt;HeatMapTitleSettings Text="GitHub contributions by Day and Weekday">&lt;/HeatMapTitleSettings&gt;
        /// &lt;/SfHeatMap&gt;
        /// @functions {
        ///     SfHeatMap<double> heatMapDef;
        ///     private void Change()
        ///         {
        ///             heatMapDef.RefreshBound();
        ///         }
        /// }
        /// </code>
        /// </example>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This method is obsolete. Use " + nameof(RefreshBoundAsync) + " instead.", false)]
        public async Task RefreshBound()
        {
            await this.RefreshBoundAsync();
        }

        /// <summary>
        /// Used to refresh the bounds of the HeatMap.
        /// </summary>
        /// <example>
        /// <code>
        /// &lt;SfHeatMap @ref="@heatMapDef" TValue="double" Width="800px" Height="600px" AllowSelection="true"&gt;
        ///     &lt;HeatMapTitleSettings Text="GitHub contributions by Day and Weekday">&lt;/HeatMapTitleSettings&gt;
        /// &lt;/SfHeatMap&gt;
        /// @functions {
        ///     SfHeatMap<double> heatMapDef;
        ///     private async void Change()
        ///         {
        ///             await heatMapDef.RefreshBoundAsync();
        ///         }
        /// }
        /// </code>
        /// </example>
        public async Task RefreshBoundAsync()
        {
            // The element size is read from the browser first. Layout, legend and selection state
            // are rebuilt from that size, and all legend items become visible again.
            string elementSize = await this.InvokeMethod<string>("sfBlazor.HeatMap.getElementSize", false, this.Element, this.ID);
            this.cellDetails?.Clear();
            this.IsLegendInitiateRender = true;
            this.LegendDetails?.Clear();
            this.CalculateAvailableSize(elementSize);
            this.UpdateInitialClipRect();
            this.selectedRectPosition?.Clear();
            this.isSingleCellSelected = false;
            for (int i = 0; i < this.ToggleColloctions?.Count; i++)
            {
                this.ToggleColloctions[i].Visible = true;
            }

            // The call runs through InvokeAsync because this method can be called from outside the
            // renderer's context.
            await this.InvokeAsync(() =>
            {
                this.StateHasChanged();
            });
            // Opacity is reset on all cells after the re-render, so that earlier dimming is
            // cleared.
            await this.RemoveOpacity(this.RectPosition);
        }

        /// <summary>
        /// Used to  update the child properties in the case of API updation.
        /// </summary>
        public void UpdateChildProperties(string key, object keyValue)
        {
            switch (key)
            {
                case "xAxis":
                    {
                        this.SfHeatMapXAxis = (HeatMapXAxis)keyValue;
                        break;
                    }

                case "yAxis":
                    {
                        this.SfHeatMapYAxis = (HeatMapYAxis)keyValue;
                        break;
                    }

                case "titleSettings":
                    {
                        this.SfTitleSettings = (HeatMapTitleSettings)keyValue;
                        break;
                    }

                case "margin":
                    {
                        this.SfMargin = (HeatMapMargin)keyValue;
                        break;
                    }

                case "cellSettings":
                    {
                        this.SfCellSettings = (HeatMapCellSettings)keyValue;
                        break;
                    }

                case "paletteSettings":
                    {
                        this.SfPaletteSettings = (HeatMapPaletteSettings)keyValue;
                        break;
                    }

                case "legendSettings":
                    {
                        this.SfLegendSettings = (HeatMapLegendSettings)keyValue;
                        break;
                    }

                case "tooltipSettings":
                    {
                        this.SfTooltipSettings = (HeatMapTooltipSettings)keyValue;
                        break;
                    }

                case "dataSourceSettings":
                    {
                        this.SfDataSourceSettings = (HeatMapDataSourceSettings)keyValue;
                        break;
                    }

                case "event":
                    {
                        this.Event = (HeatMapEvents)keyValue;
                        break;
                    }
            }
        }

        private void UpdateInitialClipRect()
        {
            // This flag must be set before CalculateBound runs and before the legend sizes below
            // are computed, because both read it.
            this.IsHorizontalGradient = this.SfLegendSettings.Position == LegendPosition.Bottom || this.SfLegendSettings.Position == LegendPosition.Top;
            this.CalculateBound();
            if (this.SfLegendSettings.Visible)
            {
                // Space is reserved for the legend only for fixed palettes, or for gradient
                // palettes whose colors follow the data.
                if ((this.SfPaletteSettings.Type == PaletteType.Gradient && this.SfPaletteSettings.ColorGradientMode == ColorGradientMode.Table) || this.SfPaletteSettings.Type == PaletteType.Fixed)
                {
                    // The padding beside the legend is applied only when labels are shown. It is
                    // the standard padding for horizontal legends and a fixed 6 for vertical ones.
                    int legendPadding = this.SfLegendSettings.ShowLabel ? this.IsHorizontalGradient ? this.Padding : 6 : 0;
                    // For a horizontal legend, the gradient band height is the padding (once for a
                    // fixed palette at the top, otherwise twice), plus 6, plus the tallest legend
                    // label. For example, with padding 10 and labels 12 high, a bottom legend uses
                    // 10*2 + 6 + 12 = 38. A vertical legend takes the whole clip height.
                    int gradientHeight = this.IsHorizontalGradient ? ((this.SfPaletteSettings.Type == PaletteType.Fixed && this.SfLegendSettings.Position == LegendPosition.Top) ? this.Padding : this.Padding * 2) + 6 + this.legendTextMaxHeight : Convert.ToInt32(this.InitialClipRect.Height);
                    double textHeight = 0;
                    double textWidth = 0;
                    if (!string.IsNullOrEmpty(this.SfLegendSettings.HeatMapTitle.Text))
                    {
                        textHeight = MeasureTextSize(this.SfLegendSettings.HeatMapTitle.Text, this.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Height;
                        textWidth = MeasureTextSize(this.SfLegendSettings.HeatMapTitle.Text, this.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.Size).Width;
                    }

                    if (this.SfLegendSettings.Position == LegendPosition.Bottom || this.SfLegendSettings.Position == LegendPosition.Top)
                    {
                        this.InitialClipRect.Height = !string.IsNullOrEmpty(this.SfLegendSettings.HeatMapTitle.Text)
                                ? this.InitialClipRect.Height - (gradientHeight + textHeight + this.Padding) : this.InitialClipRect.Height - gradientHeight;
                        this.LegendWidth = Convert.ToInt32(this.InitialClipRect.Width);
                        this.LegendHeight = this.legendTextMaxHeight + 6 + ((this.SfPaletteSettings.Type == PaletteType.Fixed && this.SfLegendSettings.Position == LegendPosition.Top) ? 0 : this.Padding);
                        this.LegendHeight = !string.IsNullOrEmpty(this.SfLegendSettings.HeatMapTitle.Text) ? this.LegendHeight + Convert.ToInt32(textHeight) + this.Padding : this.LegendHeight;
                        // A top legend pushes the plot down by its own height plus padding. A
                        // bottom legend only adds its label padding, and one more padding when the
                        // X axis is opposed and has no title.
                        this.InitialClipRect.Y += this.SfLegendSettings.Position == LegendPosition.Top ? this.LegendHeight + this.Padding : legendPadding + ((this.SfHeatMapXAxis.OpposedPosition && string.IsNullOrEmpty(this.SfHeatMapXAxis.HeatMapTitle.Text)) ? this.Padding : 0);
                    }
                    else
                    {
                        // A vertical legend is wide enough for twice the label padding, plus a
                        // 10-pixel color strip, plus the wider of the measured legend text and the
                        // widest legend label.
                        this.LegendWidth = 2 * legendPadding + 10 + ((this.legendTextMaxWidth > this.HeatMapLegendModule.LegendLabelMaxWidth(this.ColorCollection)) ? this.legendTextMaxWidth : Convert.ToInt32(this.HeatMapLegendModule.LegendLabelMaxWidth(this.ColorCollection)));
                        if (this.SfLegendSettings.HeatMapTitle.HeatMapTextStyle.TextOverflow != TextOverflow.Trim)
                        {
                            // The legend title can widen the legend only when the title is not
                            // trimmed.
                            this.LegendWidth = this.LegendWidth < textWidth ? (int)Math.Ceiling(textWidth) : this.LegendWidth;
                        }

                        this.LegendHeight = this.LegendHeight < textHeight ? Convert.ToInt32(textHeight) : this.LegendHeight;
                        this.InitialClipRect.Width = this.InitialClipRect.Width - this.LegendWidth - (this.Padding / 2);
                        // A left legend moves the plot right by the legend width plus half the
                        // padding. A right legend adds the half padding only when the plot, legend
                        // and gap still fit inside AvailableWidth.
                        this.InitialClipRect.X = this.SfLegendSettings.Position == LegendPosition.Left ? this.InitialClipRect.X + this.LegendWidth + (this.Padding / 2) : this.InitialClipRect.X + ((this.InitialClipRect.X + this.InitialClipRect.Width + this.LegendWidth + (this.Padding / 2)) >= this.AvailableWidth ? 0 : (this.Padding / 2));
                    }
                }
            }
        }

        internal string GetStyle()
        {
            // A numeric Height or Width gets "px" added. For example, "500" becomes
            // "height:500px;", while "50%" is used as it is. Positioning rules are always
            // appended.
            return (!string.IsNullOrEmpty(this.Height) ? "height:" + (double.TryParse(this.Height, out _) ? this.Height.ToString(this.Culture) + "px" : this.Height.ToString(this.Culture)) + ";" : string.Empty) + (!string.IsNullOrEmpty(this.Width) ? "width:" + (double.TryParse(this.Width, out _) ? this.Width.ToString(this.Culture) + "px" : this.Width.ToString(this.Culture)) + ";" : string.Empty) + "position: relative; display: block;";
        }

        internal async Task Initialize()
        {
            if (this.accessor == null)
            {
                this.accessor = new ReflectionHelper();
            }

            // The private copies keep null when Height or Width is unset, so an unset size stays
            // distinct from a given one.
            if (this.Height == null)
            {
                this.height = this.Height;
            }
            else
            {
                this.height = this.Height.ToString();
            }

            if (this.Width == null)
            {
                this.width = this.Width;
            }
            else
            {
                this.width = this.Width.ToString();
            }
        }

        /// <summary>
        /// Hands the component to the script, which reports pointer events and resizes back through the
        /// [JSInvokable] methods, then measures the element and the fonts and draws the first layout.
        /// </summary>
        /// <returns>Task.</returns>
        internal async Task WireEvents()
        {
            await this.InvokeMethod(HeatMapConstant.JS_INITIALIZE, this.ID, this.Element, DotNetObjectReference.Create(this), this.AllowSelection, this.EnableMultiSelect, this.SfCellSettings.TileType == CellType.Rect);
            this.CalculateAvailableSize(await this.InvokeMethod<string>(HeatMapConstant.JS_GETELEMENTSIZE, false, this.Element, this.ID));
            await this.SetCharSize();
            this.LoadHeatMap();
            this.StateHasChanged();
        }

        /// <summary>
        /// Lays the HeatMap out from its settings once the settings children have registered: size, data,
        /// palette, axis labels, legend labels, label sizes and title.
        /// </summary>
        internal void LoadHeatMap()
        {
            this.cellDetails.Clear();
            this.LegendDetails.Clear();
            this.IsLegendInitiateRender = true;
            this.HeatmapThemeStyle = HeatMapHelper.GetHeatMapThemeStyles(this.Theme.ToString());
            this.CalculateAvailableSize(null);
            this.HeatMapDataSourceModule.DataProcessing(this.DataSource);
            this.IsValuePropertyNull = false;
            this.ToggleColloctions.Clear();
            this.LabelCollections.Clear();
            this.HeatMapPaletteModule.GetColorCollection();
            this.IsColorRange = Palette<TValue>.IsColorRange(this.SfPaletteSettings.SfPalette);
            this.HeatMapAxisModule.GetAxisLabels(this.DataSource);
            this.FormatAxesLabels();
            if (this.SfHeatMapXAxis.IsInversed) { this.XAxisLabel.Reverse(); }
            if (!this.SfHeatMapYAxis.IsInversed) { this.YAxisLabel.Reverse(); }
            this.HeatMapLegendModule.GetLegendLabels();
            this.CalculateMaxSize();
            int cellWidth = this.XAxisLabel.Count != 0 ? Convert.ToInt32(this.InitialClipRect.Width) / this.XAxisLabel.Count : 0;
            bool wasLabelInterSect = this.IsLabelInterSect;
            this.InterSectLabels(cellWidth);
            if (((this.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim && (this.SfHeatMapXAxis.LabelRotation == 0 || this.SfHeatMapXAxis.LabelRotation == 180 || this.SfHeatMapXAxis.LabelRotation == 360)) || this.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Rotate45) && this.IsLabelInterSect
                || this.SfHeatMapXAxis.EnableTrim || this.SfHeatMapYAxis.EnableTrim || this.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || this.SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim || wasLabelInterSect != this.IsLabelInterSect)
            {
                this.CalculateMaxSize();
            }

            this.IsTitleTrimmed = false;
            this.TitleText = this.SfTitleSettings.HeatMapTextStyle.TextOverflow == TextOverflow.Trim ? Axis<TValue>.TrimText(this.AvailableWidth - this.SfMargin.Left - this.SfMargin.Right, this.SfTitleSettings.Text, this.SfTitleSettings.HeatMapTextStyle.Size) : this.SfTitleSettings.Text;
            this.IsTitleTrimmed = this.TitleText.Contains("...", StringComparison.InvariantCulture);
            this.TooltipModule?.TooltipInitialize();
        }

        /// <summary>
        ///  Render method for Server-side Static Rendering.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RenderFragment StaticComponentRender()
        {
            this.IsLegendInitiateRender = true;
            this.IsValuePropertyNull = false;
            this.ToggleColloctions?.Clear();
            this.cellDetails?.Clear();
            this.LegendDetails?.Clear();
            this.LabelCollections?.Clear();
            // The call is not awaited. Initialize has no await, so it finishes synchronously.
            this.Initialize();
            this.LoadHeatMap();
            // A static render sets _shouldRender only when cell, legend or double-click handlers
            // exist. Otherwise the component stays unrendered after this call.
            if (this.Event?.CellRendering.HasDelegate == true || this.Event?.LegendRendering.HasDelegate == true || this.Event?.CellDoubleClicked.HasDelegate == true)
            {
                this._shouldRender = true;
            }

            return new RenderFragment(builder =>
            {
            });
        }

        private Dictionary<string, object> GetRectAttr()
        {
            Dictionary<string, object> tempRectElements = new Dictionary<string, object>
            {
                { "id", this.ID + "_HeatmapBorder" },
                { "opacity", 1 },
                { "fill", "#FFFFFF" },
                {
                    "stroke-width",
                    0
                },
                {
                    "stroke-dasharray",
                    "undefined"
                },
                { "x", 0 },
                { "y", 0 },
                { "rx", 0 },
                { "ry", 0 }
            };
            return tempRectElements;
        }

        /// <summary>
        /// Used to handle the mouse click on the HeatMap.
        /// </summary>
        /// <param name="e">MouseEventArgs.</param>
        /// <param name="elementSize">Client size of HeatMap element.</param>
        /// <param name="isCellTapHold">Specified value to perform RectClick.</param>
        /// <param name="isSelectionRectCreated">Specified value to perform SelectionRectClick.</param>
        /// <param name="isDoubleTap">Specified value to perform double click.</param>
        /// <param name="isRightClick">Specified value to identif right mouse click</param>
        /// <returns>Task.</returns>
        [JSInvokable]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public async Task HeatMapMouseClick(HeatMapMouseEventArgs e, Dictionary<string, int> elementSize, bool isCellTapHold, bool isSelectionRectCreated, bool isDoubleTap, bool isRightClick)
        {
            // Clicks go through the pointer handler, which raises the click, double-click and
            // selection events for the cell under the pointer.
            await this.MouseClick(e, elementSize, false, isSelectionRectCreated, isRightClick, isDoubleTap, isCellTapHold);
        }

        private async Task RemoveOpacity(IEnumerable<RectModel> selectedRectPosition)
        {
            List<string> rectId = new List<string>();
            // The sequence is copied first so the ids are taken from a snapshot of the cells.
            List<RectModel> cloneSelectedRect = selectedRectPosition.ToList();
            for (var i = 0; i < cloneSelectedRect.Count; i++)
            {
                rectId.Add(cloneSelectedRect[i].ID.ToString());
            }

            await this.InvokeMethod("sfBlazor.HeatMap.removeOpacity", this.ID, rectId.ToArray());
        }

        private void SetSelectedItemValues(List<RectModel> selectedRectPosition)
        {
            for (var i = 0; i < selectedRectPosition.Count; i++)
            {
                // An empty cell (a null value) takes the palette's EmptyPointColor, or the theme's
                // empty-cell color when that is unset. A cell with a value takes its color from
                // the palette.
                var fillColor = !this.CompleteDataSource[selectedRectPosition[i].XIndex, selectedRectPosition[i].YIndex].HasValue ? string.IsNullOrEmpty(this.SfPaletteSettings.EmptyPointColor) ? this.HeatmapThemeStyle.EmptyCellColor : this.SfPaletteSettings.EmptyPointColor : this.HeatMapPaletteModule.GetColorByValue(Convert.ToDouble(this.CompleteDataSource[selectedRectPosition[i].XIndex, selectedRectPosition[i].YIndex], System.Globalization.CultureInfo.CurrentCulture));
                // The text id is built from the number after "_HeatMapRect_" in the cell id, minus
                // one. For example, a cell id ending "_HeatMapRect_5" gives the label id
                // "<ID>_HeatMapRectLabels_4". An id without that marker makes the index lookup
                // throw.
                selectedRectPosition[i].TextID = this.ID + "_HeatMapRectLabels_" + (Convert.ToInt32(selectedRectPosition[i].ID.Split("_HeatMapRect_")[1], System.Globalization.CultureInfo.InvariantCulture) - 1).ToString();
                selectedRectPosition[i].CellColor = fillColor;
            }
        }

        private TooltipEventArgs GetTooltipEventArgs(RectModel currentRect)
        {
            double value = 0;
            // The labels are written back to the cell. An index past the end of the label list
            // gives an empty label, not an error.
            string xLabel = currentRect.XLabel = currentRect.YIndex < this.XAxisLabel.Count ? this.XAxisLabel[currentRect.YIndex] : string.Empty;
            string yLabel = currentRect.YLabel = currentRect.XIndex < this.YAxisLabel.Count ? this.YAxisLabel[currentRect.XIndex] : string.Empty;
            var tooltipEventArgs = new TooltipEventArgs
            {
                XLabel = xLabel,
                YLabel = yLabel,
                Content = new[] { currentRect.DisplayText },
                Value = double.TryParse(currentRect.Value, out value) ? value : 0,
                XValue = this.SfHeatMapXAxis.ValueType == ValueType.DateTime ? this.DateTimeXAxisLabels[currentRect.YIndex] : xLabel,
                YValue = this.SfHeatMapYAxis.ValueType == ValueType.DateTime ? this.DateTimeYAxisLabels[currentRect.XIndex] : yLabel,
            };

            return tooltipEventArgs;
        }

        private async Task HandleSelectionCancel(bool selectionCancel)
        {
            // When the selection is not cancelled, only the cell details are cleared. A cancel
            // also clears the dimming and the whole selection.
            if (!selectionCancel)
            {
                this.cellDetails.Clear();
            }
            else
            {
                await this.RemoveOpacity(this.RectPosition);
                this.selectedRectPosition?.Clear();
                this.isSingleCellSelected = false;
                this.cellDetails?.Clear();
            }
        }

        /// <summary>
        /// Resizes the bound.
        /// </summary>
        /// <param name="height">height is Number type value.</param>
        /// <param name="width">width is Number type value.</param>
        /// <returns>Task.</returns>
        [JSInvokable]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public async Task ResizeBound(double height, double width)
        {
            // The height and width from script are not used. The element is measured again and
            // the layout is recalculated from that size.
            this.CalculateAvailableSize(await this.InvokeMethod<string>(HeatMapConstant.JS_GETELEMENTSIZE, false, this.Element, this.ID));
            this.LoadHeatMap();
            await this.InvokeAsync(() =>
            {
                this.StateHasChanged();
            });
        }

        internal async Task RenderTooltip(RectModel currentRect, bool touchMode)
        {
            // A tooltip counts as a selection tooltip only when some cells, but not all, are
            // selected. With no cells selected or every cell selected, cells are not dimmed.
            bool isSelection = this.selectedRectPosition.Count == 0 || this.selectedRectPosition.Count == this.RectPosition.Count ? false : true;
            // Cell highlighting is used only when it is enabled, and then only for mouse input, or
            // for touch input on bubble tiles.
            bool allowCelHighighting = this.SfCellSettings.EnableCellHighlighting && (!touchMode || this.SfCellSettings.TileType == CellType.Bubble);
            if (this.TooltipModule != null)
            {
                var tooltipBorder = new HeatMapTooltipBorder()
                {
                    Color = this.SfTooltipSettings.Border != null ? this.SfTooltipSettings.Border.Color : this.HeatmapThemeStyle.TooltipBorderColor,
                    Width = this.SfTooltipSettings.Border != null ? this.SfTooltipSettings.Border.Width : this.HeatmapThemeStyle.TooltipBorderWidth
                };
                // A new object reference to the tooltip module is created on every call, for the
                // script side to call back into.
                await this.InvokeMethod("sfBlazor.HeatMap.renderTooltip", this.ID, this.ID + "_tooltip", DotNetObjectReference.Create(this.TooltipModule), currentRect, this.InitialClipRect, allowCelHighighting, this.isSingleCellSelected, isSelection, this.SfTooltipSettings.TextStyle, this.SfTooltipSettings.Fill, tooltipBorder, this.Theme.ToString(), this.SfTooltipSettings.Header != null ? this.SfTooltipSettings.Header : string.Empty, null);
            }
        }

        /// <summary>
        /// Remove the heatmap tooltip.
        /// </summary>
        /// <param name="touch">Boolean value of touch.</param>
        /// <param name="id">specifies the id.</param>
        /// <returns>The task.</returns>
        [JSInvokable]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public async Task RemoveTooltip(bool touch, string id)
        {
            // A plain tooltip re-render is needed only for a template tooltip, or when the pointer
            // was not on a legend label.
            if (this.SfTooltipSettings.Template != null || !this.HeatMapLegendModule.isLegendLabel)
            {
                if (this.IsTooltipRender)
                {
                    this.IsTooltipRender = false;
                    this.StateHasChanged();
                }
            }

            // Tooltips other than the smart legend fade out in script. Title, axis-label and
            // legend-title tooltips are cleared by resetting their flags and re-rendering.
            if (!touch && !string.IsNullOrEmpty(id) && !id.Contains("_Smart_Legend", StringComparison.InvariantCulture))
            {
                // Label removal is requested only for template tooltips that were not shown over a
                // legend label. The legend-label flag is cleared afterwards so it does not carry
                // over.
                bool removeLabel = !this.HeatMapLegendModule.isLegendLabel && this.SfTooltipSettings.Template != null;
                this.HeatMapLegendModule.isLegendLabel = false;
                await this.JSRuntime.InvokeVoidAsync("sfBlazor.HeatMap.fadeOut", this.ID, this.isSingleCellSelected, removeLabel);
            }
            else if ((this.AllowTitleTooltipRender || ((!string.IsNullOrEmpty(this.HeatMapAxisModule.XYLabel) && this.HeatMapAxisModule.IsAxisLabelTooltip) || this.HeatMapLegendModule.IsLegendTitleTooltip)))
            {
                this.AllowTitleTooltipRender = false;
                this.HeatMapAxisModule.XYLabel = string.Empty;
                this.HeatMapAxisModule.IsAxisLabelTooltip = false;
                this.HeatMapLegendModule.IsLegendTitleTooltip = false;
                this.StateHasChanged();
            }

            this.RemoveGradientLegendArrow();
        }

        private void InterSectLabels(int cellWidth)
        {
            bool isXLabelIntersect = false;
            // The key is built as weight_style_family, the form the measured character sizes are stored under.
            string fontString = this.SfHeatMapXAxis.HeatMapTextStyle.FontWeight + "_" + this.SfHeatMapXAxis.HeatMapTextStyle.FontStyle + "_" + this.SfHeatMapXAxis.HeatMapTextStyle.FontFamily;
            double pixelFontSize;
            // The font size is read from a "px" string such as "12px", which gives 12. An
            // unparsable or null size leaves 0.
            double.TryParse(this.SfHeatMapXAxis.HeatMapTextStyle.Size?.Split("px")[0], out pixelFontSize);
            for (int i = 0; i < this.XAxisLabel.Count; ++i)
            {
                var sizeX = HeatMapHelper.MeasureText(this.XAxisLabel[i], pixelFontSize, 0, fontString);
                if (sizeX.Width > cellWidth)
                {
                    isXLabelIntersect = true;
                    break;
                }
            }

            if (this.SfHeatMapXAxis.LabelIntersectAction == LabelIntersectAction.Trim && isXLabelIntersect && !this.SfHeatMapXAxis.EnableTrim)
            {
                // With trim as the intersect action, labels are cut to the width of Interval
                // cells, unless EnableTrim is set. In that case the MaxLabelLength branch below is
                // used.
                this.TrimmedXLabel = TrimLabels(XAxisLabel.ToArray(), pixelFontSize, this.SfHeatMapXAxis.Interval * cellWidth);
            }
            else
            {
                this.TrimmedXLabel = this.SfHeatMapXAxis.EnableTrim ? TrimLabels(XAxisLabel.ToArray(), pixelFontSize, this.SfHeatMapXAxis.MaxLabelLength) : this.SfHeatMapXAxis.HeatMapTextStyle.TextOverflow == Syncfusion.Blazor.HeatMap.TextOverflow.Trim ? TrimLabels(XAxisLabel.ToArray(), pixelFontSize, cellWidth) : this.XAxisLabel.ToArray();
            }

            double.TryParse(this.SfHeatMapYAxis.HeatMapTextStyle.Size?.Split("px")[0], out pixelFontSize);
            // Y labels are trimmed to MaxLabelLength in both trim modes. They are never trimmed to
            // the cell size.
            this.TrimmedYLabel = this.SfHeatMapYAxis.EnableTrim || this.SfHeatMapYAxis.HeatMapTextStyle.TextOverflow == TextOverflow.Trim ? TrimLabels(YAxisLabel.ToArray(), pixelFontSize, this.SfHeatMapYAxis.MaxLabelLength) : this.YAxisLabel.ToArray();
            // The flag reflects only X labels that are wider than one cell. Y labels are never
            // checked.
            this.IsLabelInterSect = isXLabelIntersect;
        }
    }
}
