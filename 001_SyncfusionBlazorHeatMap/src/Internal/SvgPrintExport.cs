using System.Threading.Tasks;
using Microsoft.JSInterop;
using Syncfusion.PdfExport;

namespace Syncfusion.Blazor.HeatMap.Internal
{
    /// <summary>
    /// Asks the browser to print the HeatMap or to export its drawing as an image, SVG or PDF file.
    /// </summary>
    internal class SvgPrintExport
    {
        private IJSRuntime jsRuntime;

        internal SvgPrintExport(IJSRuntime jsRuntime)
        {
            this.jsRuntime = jsRuntime;
        }

        internal async Task Export(ExportType type, string fileName, string id, PdfPageOrientation? orientation, bool allowDownload)
        {
            await this.jsRuntime.InvokeVoidAsync(HeatMapConstant.JS_EXPORT, id, type.ToString(), fileName, orientation?.ToString(), allowDownload);
        }

        internal async Task Print(string id)
        {
            await this.jsRuntime.InvokeVoidAsync(HeatMapConstant.JS_PRINT, id);
        }

        internal void Dispose()
        {
            this.jsRuntime = null;
        }
    }
}
