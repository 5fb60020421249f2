using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.LinearGauge.Internal
{
    /// <summary>
    /// Renders the static gauge elements.
    /// </summary>
    /// <seealso cref="OwningComponentBase" />
    public class StaticRenderer : OwningComponentBase
    {
        /// <summary>
        /// Gets or sets the parent <see cref="SfLinearGauge"/>.
        /// </summary>
        [CascadingParameter]
        internal SfLinearGauge Parent { get; set; }

        /// <inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Static parts are drawn only after the cascaded gauge has its axes, since that
            // drawing needs the axis collection.
            base.BuildRenderTree(builder);

            if (this.Parent != null && this.Parent.Axes != null)
            {
                this.Parent.StaticComponentRender();
            }
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
    }
}
