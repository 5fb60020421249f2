// Stand-in for the component vendor's base library, written from its callers in 001:
// the description of an axis label and its extra lines.
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.DataVizCommon
{
    public class TextOptions
    {
        public string Id { get; set; }

        public string Text { get; set; }

        public string X { get; set; }

        public string Y { get; set; }

        public string Fill { get; set; }

        public string FontSize { get; set; }

        public string FontStyle { get; set; }

        public string FontFamily { get; set; }

        public string FontWeight { get; set; }

        public string TextAnchor { get; set; }

        public string Transform { get; set; }

        public string DominantBaseline { get; set; }

        public string LabelRotation { get; set; }

        public List<string> TextCollection { get; set; } = new List<string>();

        public List<TextLocation> TextLocationCollection { get; set; } = new List<TextLocation>();

        public RenderFragment ChildContent { get; set; }
    }

    /// <summary>A further line of a label and its y position.</summary>
    public class TextLocation
    {
        public TextLocation(string text, double y)
        {
            Text = text;
            Y = y;
        }

        public string Text { get; set; }

        public double Y { get; set; }
    }
}
