using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Defines the common behavior for components
    /// </summary>
    public interface IHeatMap
    {
        /// <summary> 
        /// To update child directive properties to parent 
        /// </summary> 
        /// <param name="key">Key part of the data</param> 
        /// <param name="keyValue">Key value part of the data</param> 
        [EditorBrowsable(EditorBrowsableState.Never)]
        void UpdateChildProperties(string key, object keyValue);

        /// <summary>
        /// Triggers while change the heat map properties.
        /// </summary>
        /// <param name="propertyChanges">The properties that need to be changed or updated.</param>
        /// <returns>The task.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Task PropertyChange(Dictionary<string, object> propertyChanges);

        /// <summary>
        /// Gets or sets a value indicating whether is is rendered from the component.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool IsComponentRendered { get; set; }
    }
}
