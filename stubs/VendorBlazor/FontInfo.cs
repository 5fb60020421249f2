// Stand-in for the component vendor's base library, written from its callers in 001 and 002:
// character widths for measuring text on the server.
namespace Syncfusion.Blazor
{
    /// <summary>
    /// Advance widths of the characters U+0020–U+007E and U+00A0–U+00FF at a 16 px font size,
    /// measured from DejaVu Sans (a sans-serif font on this machine, standing in for the components'
    /// default "Segoe UI", which is not installed). The callers scale them by size / 16.
    /// </summary>
    public class FontInfo
    {
        private static readonly double[] Ascii =
        {
            5.09, 6.41, 7.36, 13.41, 10.18, 15.2, 12.48, 4.4, 6.24, 6.24, 8, 13.41, 5.09, 5.77, 5.09, 5.39,
            10.18, 10.18, 10.18, 10.18, 10.18, 10.18, 10.18, 10.18, 10.18, 10.18, 5.39, 5.39, 13.41, 13.41, 13.41, 8.49,
            16, 10.95, 10.98, 11.17, 12.32, 10.11, 9.2, 12.4, 12.03, 4.72, 4.72, 10.49, 8.91, 13.8, 11.97, 12.59,
            9.65, 12.59, 11.12, 10.16, 9.77, 11.71, 10.95, 15.82, 10.96, 9.77, 10.96, 6.24, 5.39, 6.24, 13.41, 8,
            8, 9.8, 10.16, 8.8, 10.16, 9.84, 5.63, 10.16, 10.14, 4.45, 4.45, 9.27, 4.45, 15.59, 10.14, 9.79,
            10.16, 10.16, 6.58, 8.34, 6.27, 10.14, 9.47, 13.09, 9.47, 9.47, 8.4, 10.18, 5.39, 10.18, 13.41,
        };

        private static readonly double[] Latin1 =
        {
            5.09, 6.41, 10.18, 10.18, 10.18, 10.18, 5.39, 8, 8, 16, 7.54, 9.79, 13.41, 5.77, 16, 8,
            8, 13.41, 6.41, 6.41, 8, 10.18, 10.18, 5.09, 8, 6.41, 7.54, 9.79, 15.51, 15.51, 15.51, 8.49,
            10.95, 10.95, 10.95, 10.95, 10.95, 10.95, 15.59, 11.17, 10.11, 10.11, 10.11, 10.11, 4.72, 4.72, 4.72, 4.72,
            12.4, 11.97, 12.59, 12.59, 12.59, 12.59, 12.59, 13.41, 12.59, 11.71, 11.71, 11.71, 11.71, 9.77, 9.68, 10.08,
            9.8, 9.8, 9.8, 9.8, 9.8, 9.8, 15.71, 8.8, 9.84, 9.84, 9.84, 9.84, 4.45, 4.45, 4.45, 4.45,
            9.79, 10.14, 9.79, 9.79, 9.79, 9.79, 9.79, 13.41, 9.79, 10.14, 10.14, 10.14, 10.14, 9.47, 10.16, 9.47,
        };

        private static readonly Dictionary<char, double> Table = Enumerable.Range(0x20, Ascii.Length).Select(code => ((char)code, Ascii[code - 0x20]))
            .Concat(Enumerable.Range(0xA0, Latin1.Length).Select(code => ((char)code, Latin1[code - 0xA0])))
            .ToDictionary(entry => entry.Item1, entry => entry.Item2);

        private static readonly double Mean = Table.Values.Average();

        /// <summary>Width of each known character at 16 px.</summary>
        public Dictionary<char, double> Chars => Table;

        /// <summary>Mean width of the known characters at 16 px.</summary>
        public double Average => Mean;
    }
}
