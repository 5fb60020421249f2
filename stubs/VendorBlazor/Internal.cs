// Stand-in for the component vendor's base library, written from its callers in 001 and 002:
// number formatting, the browser size record and the module-init component.
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Internal
{
    public static class Intl
    {
        /// <summary>The value in the .NET numeric format (e.g. "N2", "C0", "P"), current culture; without a format its plain text.</summary>
        public static string GetNumericFormat<T>(T value, string format)
        {
            return value is IFormattable formattable ? formattable.ToString(string.IsNullOrEmpty(format) ? null : format, CultureInfo.CurrentCulture) : value?.ToString();
        }
    }

    /// <summary>Size of an element as the script reports it.</summary>
    public class BrowserType
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public bool IsIE { get; set; }
    }

    /// <summary>Rendered once per application by the first component; the host page loads the scripts, so it draws nothing.</summary>
    public class ModuleInitComponent : ComponentBase
    {
    }
}
