/*
 * Wraps browser script calls for printing and exporting an element by id. Every export type except
 * PDF is handled entirely by the script. For PDF, the script returns a PNG data URL without
 * downloading it, and that PNG is drawn at the top-left corner of a new one-page PDF. The PDF is
 * then either passed back to the script for download or returned as a PDF data URL.
 */
using System;
using System.IO;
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

        internal async Task<string> Export(ExportType type, string fileName, string id, PdfPageOrientation? orientation, bool allowDownload)
        {
            if (type != ExportType.PDF)
            {
                return await this.jsRuntime.InvokeAsync<string>(HeatMapConstant.JS_EXPORT, id, type.ToString(), fileName, orientation?.ToString(), allowDownload);
            }

            // The browser draws the SVG as a PNG without downloading it; the PDF page holding it
            // is written here.
            string data = await this.jsRuntime.InvokeAsync<string>(HeatMapConstant.JS_EXPORT, id, ExportType.PNG.ToString(), fileName, orientation?.ToString(), false);
            // Splitting on "base64," keeps only the payload after the data URL header, so
            // "data:image/png;base64,XYZ" gives "XYZ".
            using (MemoryStream imageStream = new MemoryStream(Convert.FromBase64String(data.Split("base64,")[1])))
            using (PdfBitmap image = new PdfBitmap(imageStream))
            using (PdfDocument document = new PdfDocument())
            using (MemoryStream stream = new MemoryStream())
            {
                // A null orientation falls back to portrait; it is set before the page is added.
                document.PageSettings.Orientation = orientation ?? PdfPageOrientation.Portrait;
                document.Pages.Add().Graphics.DrawImage(image, 0, 0);
                document.Save(stream);
                data = Convert.ToBase64String(stream.ToArray());
            }

            if (allowDownload)
            {
                await this.jsRuntime.InvokeVoidAsync(HeatMapConstant.JS_DOWNLOAD_PDF, data, fileName);
                // When the PDF is downloaded, the caller gets an empty string instead of the data.
                return string.Empty;
            }

            return "data:application/pdf;base64," + data;
        }

        internal async Task Print(string id)
        {
            await this.jsRuntime.InvokeVoidAsync(HeatMapConstant.JS_PRINT, id);
        }

        internal void Dispose()
        {
            // After this, any further Export or Print call throws a NullReferenceException.
            this.jsRuntime = null;
        }
    }
}
