// Stand-in for the component vendor's base library, written from its callers in 001:
// the width and height of a measured text. It lives in the heat map's namespace, not in
// Syncfusion.Blazor: there it would hide 002's own LinearGauge.Internal.Size in SfLinearGauge.
namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>Width and height of a measured text.</summary>
    public class Size
    {
        public double Width { get; set; }

        public double Height { get; set; }
    }
}
