// Stand-in for the component vendor's base library, written from its callers in 001 and 002:
// the base class of SfHeatMap and SfLinearGauge.
using System.Collections.Specialized;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Syncfusion.Blazor
{
    /// <summary>
    /// Base of the components: script calls through <see cref="IJSRuntime"/>, the first-render hook,
    /// the record of changed parameters and observable data sources.
    /// </summary>
    public abstract class SfBaseComponent : OwningComponentBase
    {
        private DotNetObjectReference<SfBaseComponent> dotnetObjectReference;
        private readonly Dictionary<string, INotifyCollectionChanged> observables = new Dictionary<string, INotifyCollectionChanged>();
        private readonly Dictionary<string, NotifyCollectionChangedEventHandler> observableHandlers = new Dictionary<string, NotifyCollectionChangedEventHandler>();

        [Inject]
        protected internal IJSRuntime JSRuntime { get; set; }

        /// <summary>True once the first interactive render has finished.</summary>
        protected internal bool IsRendered { get; set; }

        /// <summary>The script modules the component needs; the host page loads them.</summary>
        protected internal SfScriptModules ScriptModules { get; set; }

        /// <summary>Parameters whose value changed since the last clear, by name.</summary>
        protected internal Dictionary<string, object> PropertyChanges { get; } = new Dictionary<string, object>();

        /// <summary>Reference to this component that scripts call [JSInvokable] methods through.</summary>
        protected internal DotNetObjectReference<SfBaseComponent> DotnetObjectReference => dotnetObjectReference ??= DotNetObjectReference.Create(this);

        /// <summary>Calls the named script function and ignores its result; nothing is left to do once the browser is gone.</summary>
        protected internal async Task InvokeMethod(string methodName, params object[] args)
        {
            try
            {
                await JSRuntime.InvokeVoidAsync(methodName, args);
            }
            catch (JSDisconnectedException)
            {
            }
        }

        /// <summary>Calls the named script function and returns its result as <typeparamref name="T"/>, or the default once the browser is gone.</summary>
        protected internal async Task<T> InvokeMethod<T>(string methodName, bool isObjectReturnType, params object[] args)
        {
            try
            {
                return await JSRuntime.InvokeAsync<T>(methodName, args);
            }
            catch (JSDisconnectedException)
            {
                return default;
            }
        }

        /// <summary>True while the component renders without interactivity (static server rendering).</summary>
        protected internal bool IsStaticServerRendering()
        {
            return !RendererInfo.IsInteractive;
        }

        /// <summary>Records <paramref name="publicValue"/> under the name when it differs from the stored copy; returns it as the new copy.</summary>
        protected internal T NotifyPropertyChanges<T>(string propertyName, T publicValue, T privateValue)
        {
            if (!SfBaseUtils.Equals(publicValue, privateValue))
            {
                PropertyChanges[propertyName] = publicValue;
            }

            return publicValue;
        }

        /// <summary>Listens to collection changes of an observable value (or stops listening when <paramref name="unbind"/>).</summary>
        protected internal void UpdateObservableEventsForObject(string propertyName, object data, bool unbind = false)
        {
            if (observables.TryGetValue(propertyName, out INotifyCollectionChanged current) && (unbind || !ReferenceEquals(current, data)))
            {
                current.CollectionChanged -= observableHandlers[propertyName];
                observables.Remove(propertyName);
                observableHandlers.Remove(propertyName);
            }

            if (!unbind && data is INotifyCollectionChanged collection && !observables.ContainsKey(propertyName))
            {
                NotifyCollectionChangedEventHandler handler = (sender, e) => OnObservableChange(propertyName, sender, true, e);
                collection.CollectionChanged += handler;
                observables[propertyName] = collection;
                observableHandlers[propertyName] = handler;
            }
        }

        /// <summary>Called when an observed collection changes.</summary>
        protected virtual void OnObservableChange(string propertyName, object sender, bool isCollectionChanged = false, NotifyCollectionChangedEventArgs e = null)
        {
        }

        /// <summary>Called once after the first interactive render.</summary>
        internal virtual Task OnAfterScriptRendered()
        {
            return Task.CompletedTask;
        }

        /// <summary>Called when the component is disposed.</summary>
        internal virtual void ComponentDispose()
        {
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            if (firstRender)
            {
                IsRendered = true;
                await OnAfterScriptRendered();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                ComponentDispose();
                foreach (string propertyName in observables.Keys.ToList())
                {
                    UpdateObservableEventsForObject(propertyName, null, true);
                }

                dotnetObjectReference?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
