using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components;

// The heat maps share their theme defaults and measured font sizes through static state.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BlazorHeatMap.Tests;

/// <summary>
/// Renders heat maps interactively, the script answering as a browser would: the element is 600 by 450
/// pixels and the other calls return nothing.
/// </summary>
public abstract class HeatMapTest : BunitContext
{
    protected HeatMapTest()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        JSInterop.Setup<string>("sfBlazor.HeatMap.getElementSize", _ => true).SetResult("width:600, height:450");
        SetRendererInfo(new RendererInfo("Server", true));
    }

    /// <summary>The text of the elements whose id starts with "hm" and the given part, in document order.</summary>
    protected static string[] Texts(IRenderedComponent<IComponent> cut, string idPart) =>
        cut.FindAll($"[id^='hm{idPart}']").Select(e => e.TextContent).ToArray();

    /// <summary>The attribute of the elements whose id starts with "hm" and the given part.</summary>
    protected static string[] Attrs(IRenderedComponent<IComponent> cut, string idPart, string attribute) =>
        cut.FindAll($"[id^='hm{idPart}']").Select(e => e.GetAttribute(attribute) ?? "").ToArray();
}
