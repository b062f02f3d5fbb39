// Stand-in for the FO.NET library (XSL-FO to PDF, not served). Render lays out the XSL-FO document as plain text
// pages of the first simple-page-master's size and margins: each fo:block's text is a line (wrapped to the body
// width at its font-size), each fo:table-row one line of its cells joined by " | ", fo:external-graphic the line
// "[image: name]" (its bytes are asked of ImageHandler), fo:page-number and fo:page-number-citation the page
// number and the last page's; the static content of xsl-region-before and xsl-region-after heads and ends every page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Fonet.Render.Pdf;

namespace Fonet
{
    public class FonetEventArgs : EventArgs
    {
        public FonetEventArgs(string message) { Message = message; }
        public string Message { get; private set; }
        public string GetMessage() { return Message; }
    }

    public class FonetDriver : IDisposable
    {
        public delegate byte[] FonetImageHandler(string src);
        public delegate void FonetEventHandler(object driver, FonetEventArgs e);

        private static readonly XNamespace Fo = "http://www.w3.org/1999/XSL/Format";
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private const string PageToken = "\u0001", LastPageToken = "\u0002";
        private const double DefaultFontSize = 10;

        public event FonetEventHandler OnInfo;
        public event FonetEventHandler OnWarning;
        public bool CloseOnExit { get; set; }
        public FonetImageHandler ImageHandler { get; set; }
        public PdfRendererOptions Options { get; set; }

        public static FonetDriver Make() { return new FonetDriver(); }

        public void Render(Stream inputStream, Stream outputStream)
        {
            XDocument fo = XDocument.Load(inputStream);
            XElement master = fo.Descendants(Fo + "simple-page-master").FirstOrDefault();
            XElement body = master?.Element(Fo + "region-body");
            double width = Length(master, "page-width", 595), height = Length(master, "page-height", 842);
            double left = Margin(master, "left") + Margin(body, "left"), right = Margin(master, "right") + Margin(body, "right");
            double top = Margin(master, "top"), bottom = Margin(master, "bottom");
            double bodyTop = top + Margin(body, "top"), bodyBottom = bottom + Margin(body, "bottom");
            double lineWidth = Math.Max(width - left - right, 72);

            var header = new List<Line>();
            var footer = new List<Line>();
            var flow = new List<Line>();
            foreach (XElement content in fo.Descendants(Fo + "static-content"))
            {
                string region = (string)content.Attribute("flow-name");
                Collect(content, region == "xsl-region-after" ? footer : region == "xsl-region-before" ? header : new List<Line>(), lineWidth);
            }
            foreach (XElement content in fo.Descendants(Fo + "flow"))
            {
                Collect(content, flow, lineWidth);
            }

            var pages = new List<List<Line>>();
            double y = double.MaxValue;
            foreach (Line line in flow)
            {
                if (y - line.Leading < bodyBottom || pages.Count == 0)
                {
                    pages.Add(new List<Line>());
                    y = height - bodyTop;
                }
                y -= line.Leading;
                line.X = left;
                line.Y = y;
                pages[pages.Count - 1].Add(line);
            }
            if (pages.Count == 0)
            {
                pages.Add(new List<Line>());
            }
            Info("Laid out " + flow.Count + " lines on " + pages.Count + " pages");

            var contents = new List<string>();
            for (int i = 0; i < pages.Count; i++)
            {
                var text = new StringBuilder();
                Write(text, pages[i], i + 1, pages.Count, null, 0);
                Write(text, header, i + 1, pages.Count, left, height - top);
                Write(text, footer, i + 1, pages.Count, left, bottom + footer.Sum(l => l.Leading));
                contents.Add(text.ToString());
            }
            byte[] pdf = WritePdf(contents, width, height);
            outputStream.Write(pdf, 0, pdf.Length);
            outputStream.Flush();
            if (CloseOnExit)
            {
                outputStream.Close();
            }
        }

        public void Dispose()
        {
        }

        private class Line
        {
            public string Text;
            public double Size, X, Y;
            public double Leading { get { return Size * 1.2; } }
        }

        private static readonly HashSet<string> BlockNames = new HashSet<string> { "block", "block-container", "table", "table-body",
            "table-header", "table-footer", "table-row", "list-block", "list-item", "list-item-label", "list-item-body" };

        private void Collect(XElement element, List<Line> lines, double lineWidth)
        {
            if (element.Name == Fo + "table-row")
            {
                AddLine(lines, string.Join(" | ", element.Elements(Fo + "table-cell").Select(c => Text(c, true))), FontSize(element), lineWidth);
                return;
            }
            var inline = new StringBuilder();
            foreach (XNode node in element.Nodes())
            {
                var child = node as XElement;
                if (child != null && child.Name.Namespace == Fo && BlockNames.Contains(child.Name.LocalName))
                {
                    AddLine(lines, inline.ToString(), FontSize(element), lineWidth);
                    inline.Clear();
                    Collect(child, lines, lineWidth);
                }
                else
                {
                    inline.Append(Text(node, false));
                }
            }
            AddLine(lines, inline.ToString(), FontSize(element), lineWidth);
        }

        private string Text(XNode node, bool nested)
        {
            var text = node as XText;
            if (text != null)
            {
                return text.Value;
            }
            var element = (XElement)node;
            switch (element.Name.LocalName)
            {
                case "page-number":
                    return PageToken;
                case "page-number-citation":
                    return LastPageToken;
                case "external-graphic":
                    string src = (string)element.Attribute("src") ?? string.Empty;
                    if (ImageHandler == null || ImageHandler(src) == null)
                    {
                        Warning("Image not found: " + src);
                    }
                    return " [image: " + src.Substring(src.LastIndexOf(',') + 1).TrimEnd(')') + "] ";
            }
            return string.Join(nested && BlockNames.Contains(element.Name.LocalName) ? " " : string.Empty, element.Nodes().Select(n => Text(n, nested)));
        }

        private static void AddLine(List<Line> lines, string text, double size, double lineWidth)
        {
            text = string.Join(" ", text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            int perLine = Math.Max(10, (int)(lineWidth / (size * 0.5)));
            while (text.Length > 0)
            {
                int length = text.Length;
                if (length > perLine)
                {
                    int space = text.LastIndexOf(' ', perLine);
                    length = space > 0 ? space : perLine;
                }
                lines.Add(new Line { Text = text.Substring(0, length), Size = size });
                text = text.Substring(length).TrimStart();
            }
        }

        private static double FontSize(XElement element)
        {
            XAttribute size = element.AncestorsAndSelf().Select(e => e.Attribute("font-size")).FirstOrDefault(a => a != null);
            return size == null ? DefaultFontSize : ParseLength(size.Value, DefaultFontSize);
        }

        private static double Margin(XElement element, string side)
        {
            return Length(element, "margin-" + side, Length(element, "margin", 0));
        }

        private static double Length(XElement element, string attribute, double defaultValue)
        {
            string value = (string)element?.Attribute(attribute);
            return value == null ? defaultValue : ParseLength(value, defaultValue);
        }

        /// <summary>A length in points: pt, pc, in, cm, mm or px (at 96 per inch).</summary>
        private static double ParseLength(string value, double defaultValue)
        {
            value = value.Trim();
            string unit = new string(value.Where(char.IsLetter).ToArray());
            double number;
            if (!double.TryParse(value.Substring(0, value.Length - unit.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return defaultValue;
            }
            switch (unit)
            {
                case "in": return number * 72;
                case "cm": return number * 72 / 2.54;
                case "mm": return number * 72 / 25.4;
                case "pc": return number * 12;
                case "px": return number * 0.75;
                default: return number;
            }
        }

        private static void Write(StringBuilder content, List<Line> lines, int page, int lastPage, double? x, double top)
        {
            double y = top;
            foreach (Line line in lines)
            {
                if (x.HasValue)
                {
                    y -= line.Leading;
                }
                string text = line.Text.Replace(PageToken, page.ToString(CultureInfo.InvariantCulture))
                                       .Replace(LastPageToken, lastPage.ToString(CultureInfo.InvariantCulture));
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0:0.##} Tf {1:0.##} {2:0.##} Td ({3}) Tj ET\n",
                    line.Size, x ?? line.X, x.HasValue ? y : line.Y, text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"));
            }
        }

        private byte[] WritePdf(List<string> pageContents, double width, double height)
        {
            // Objects: 1 catalog, 2 pages, 3 font, 4 document information, then a page and its content for each page.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                null,
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                string.Format("<< /Producer (Fonet) /Author ({0}) /Subject ({1}) >>", PdfString(Options?.Author), PdfString(Options?.Subject))
            };
            var kids = new List<string>();
            foreach (string content in pageContents)
            {
                kids.Add((objects.Count + 1) + " 0 R");
                objects.Add(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    width, height, objects.Count + 2));
                objects.Add("<< /Length " + Latin1.GetByteCount(content) + " >>\nstream\n" + content + "endstream");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append(o.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n"));
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R /Info 4 0 R >>\nstartxref\n")
               .Append(xref).Append("\n%%EOF\n");
            return Latin1.GetBytes(pdf.ToString());
        }

        private static string PdfString(string text)
        {
            return (text ?? string.Empty).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private void Info(string message)
        {
            OnInfo?.Invoke(this, new FonetEventArgs(message));
        }

        private void Warning(string message)
        {
            OnWarning?.Invoke(this, new FonetEventArgs(message));
        }
    }
}
