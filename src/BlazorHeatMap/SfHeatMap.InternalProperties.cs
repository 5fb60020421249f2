/*
 * Adds assembly-internal, settable state to the generic heat map component: a double, a flag and a
 * string, each holding its language default until assigned.
 */
using System.Collections.Generic;
using Syncfusion.Blazor;
using Syncfusion.Blazor.HeatMap.Internal;

namespace Syncfusion.Blazor.HeatMap
{
    /// <summary>
    /// Represents the HeatMap common APIs.
    /// </summary>
    public partial class SfHeatMap<TValue> : SfBaseComponent, IHeatMap
    {
        #region Internal Properties
        internal double BubbleDataSourceMaxValue { get; set; }

        internal bool IsColorRange { get; set; }

        /// <summary>
        /// Unlike the value-typed properties above, this starts as null rather than an empty
        /// string, so readers must handle null.
        /// </summary>
        internal string Visibility { get; set; }

        #endregion
    }
}
