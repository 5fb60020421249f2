// Stand-in for the component vendor's base library, written from its callers in 001 and 002:
// the few PDF types the exports use, handing on to PDFsharp.
using PdfSharp.Drawing;

namespace Syncfusion.PdfExport
{
    public enum PdfPageOrientation
    {
        Portrait,
        Landscape,
    }

    /// <summary>A PDF document; pages added take the orientation set in <see cref="PageSettings"/>.</summary>
    public class PdfDocument : IDisposable
    {
        private PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument();

        public PdfDocument()
        {
            Pages = new PdfPageCollection(this);
        }

        public PdfPageSettings PageSettings { get; } = new PdfPageSettings();

        public PdfPageCollection Pages { get; }

        /// <summary>Writes the document to the stream, which stays open.</summary>
        public void Save(Stream stream)
        {
            foreach (PdfPage page in Pages.Added)
            {
                page.Graphics.Finish();
            }

            document.Save(stream, false);
        }

        public void Dispose()
        {
            document?.Dispose();
            document = null;
        }

        internal PdfSharp.Pdf.PdfPage AddPage()
        {
            PdfSharp.Pdf.PdfPage page = document.AddPage();
            page.Orientation = PageSettings.Orientation == PdfPageOrientation.Landscape ? PdfSharp.PageOrientation.Landscape : PdfSharp.PageOrientation.Portrait;
            return page;
        }
    }

    public class PdfPageSettings
    {
        public PdfPageOrientation Orientation { get; set; }
    }

    public class PdfPageCollection
    {
        private readonly PdfDocument owner;

        internal PdfPageCollection(PdfDocument owner)
        {
            this.owner = owner;
        }

        internal List<PdfPage> Added { get; } = new List<PdfPage>();

        /// <summary>Adds a page at the end of the document.</summary>
        public PdfPage Add()
        {
            PdfPage page = new PdfPage(owner.AddPage());
            Added.Add(page);
            return page;
        }
    }

    public class PdfPage
    {
        internal PdfPage(PdfSharp.Pdf.PdfPage page)
        {
            Graphics = new PdfGraphics(page);
        }

        public PdfGraphics Graphics { get; }
    }

    public class PdfGraphics
    {
        private readonly PdfSharp.Pdf.PdfPage page;
        private XGraphics graphics;

        internal PdfGraphics(PdfSharp.Pdf.PdfPage page)
        {
            this.page = page;
        }

        /// <summary>Draws the image with its top-left corner at (x, y) in points, at its own size, scaled down to fit the page when larger.</summary>
        public void DrawImage(PdfBitmap image, double x, double y)
        {
            graphics ??= XGraphics.FromPdfPage(page);
            double width = image.Image.PointWidth;
            double height = image.Image.PointHeight;
            double scale = Math.Min(1, Math.Min((page.Width.Point - x) / width, (page.Height.Point - y) / height));
            graphics.DrawImage(image.Image, x, y, width * scale, height * scale);
        }

        internal void Finish()
        {
            graphics?.Dispose();
            graphics = null;
        }
    }

    /// <summary>A PNG or JPEG image read from a stream.</summary>
    public class PdfBitmap : IDisposable
    {
        public PdfBitmap(Stream stream)
        {
            Image = XImage.FromStream(stream);
        }

        internal XImage Image { get; private set; }

        public void Dispose()
        {
            Image?.Dispose();
            Image = null;
        }
    }
}
