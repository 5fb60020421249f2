using System.Globalization;
using Bunit;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Internal;
using Syncfusion.Blazor.LinearGauge.Internal;

namespace BlazorLinearGauge.Tests;

/// <summary>
/// Renders gauges interactively, the script answering as a browser would: the gauge element is 600 by
/// 450 pixels, element bounds are those of a gauge at the page origin, and the other calls return nothing.
/// </summary>
public abstract class GaugeTest : BunitContext
{
    protected GaugeTest()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        JSInterop.Setup<BrowserType>("sfBlazor.LinearGauge.initialize", _ => true).SetResult(new BrowserType { Width = 600, Height = 450 });
        JSInterop.Setup<DomRect>("sfBlazor.LinearGauge.getElementBounds", _ => true).SetResult(new DomRect { Width = 600, Height = 450 });
        SetRendererInfo(new RendererInfo("Server", true));
    }

    /// <summary>The numbers in an SVG path or list attribute.</summary>
    protected static double[] Numbers(string text) =>
        System.Text.RegularExpressions.Regex.Matches(text, @"-?\d+(\.\d+)?(E-?\d+)?").Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();

    /// <summary>A numeric attribute of the element with this id.</summary>
    protected static double Num(IRenderedComponent<IComponent> cut, string id, string attribute) =>
        double.Parse(cut.Find("#" + id).GetAttribute(attribute)!, CultureInfo.InvariantCulture);
}
