// Stand-in for the Crystal Reports engine (not served): writes lines of text as PDF pages (Courier, A4), the
// PDF export of ReportDocument.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace CrystalDecisions.CrystalReports.Engine
{
    internal static class PdfWriter
    {
        private const int FontSize = 8;
        private const int Leading = 10;
        private const int Margin = 36;

        public static void Write(string fileName, IList<string> lines, bool landscape)
        {
            int width = landscape ? 842 : 595, height = landscape ? 595 : 842;
            int perPage = (height - 2 * Margin) / Leading;
            var pages = new List<List<string>>();
            for (int i = 0; i < lines.Count || pages.Count == 0; i += perPage)
            {
                var page = new List<string>();
                for (int j = i; j < lines.Count && j < i + perPage; j++)
                {
                    page.Add(lines[j]);
                }
                pages.Add(page);
            }

            // Objects: 1 catalog, 2 pages, 3 font, then a page and its content stream for each page.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                null,
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>"
            };
            var kids = new StringBuilder();
            foreach (List<string> page in pages)
            {
                int pageObject = objects.Count + 1;
                kids.Append(pageObject).Append(" 0 R ");
                var content = new StringBuilder();
                content.Append("BT /F1 ").Append(FontSize).Append(" Tf ").Append(Leading).Append(" TL ")
                       .Append(Margin).Append(' ').Append(height - Margin).Append(" Td\n");
                foreach (string line in page)
                {
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                }
                content.Append("ET");
                objects.Add(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    width, height, pageObject + 1));
                objects.Add("<< /Length " + Latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            objects[1] = "<< /Type /Pages /Kids [" + kids.ToString().Trim() + "] /Count " + pages.Count + " >>";

            using (var stream = new MemoryStream())
            {
                var offsets = new List<long>();
                WriteText(stream, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    WriteText(stream, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = stream.Position;
                var table = new StringBuilder();
                table.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                {
                    table.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                }
                table.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n")
                     .Append(xref).Append("\n%%EOF\n");
                WriteText(stream, table.ToString());
                File.WriteAllBytes(fileName, stream.ToArray());
            }
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private static void WriteText(Stream stream, string text)
        {
            byte[] bytes = Latin1.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\t", "    ");
        }
    }
}
