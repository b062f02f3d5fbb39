// Stand-in for Aspose.Cells (commercial, not served): print options and the plain PDF writer of the stand-in.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Aspose.Cells.Rendering
{
    public class ImageOrPrintOptions
    {
        public bool OnePagePerSheet { get; set; }
        public int HorizontalResolution { get; set; } = 96;
        public int VerticalResolution { get; set; } = 96;
    }

    /// <summary>
    /// Writes the visible sheets as PDF pages of text: each row of a sheet one line (its cells joined by " | "),
    /// RowsPerPage rows to a page.
    /// </summary>
    internal static class PlainPdf
    {
        internal const int RowsPerPage = 50;

        internal static void Write(Workbook workbook, string fileName)
        {
            var pages = new List<List<string>>();
            foreach (var sheet in workbook.Worksheets.Where(s => s.VisibilityType == VisibilityType.Visible))
            {
                var lines = new List<string>();
                for (var row = 0; row <= sheet.Cells.MaxDataRow; row++)
                {
                    if (sheet.Cells.HiddenRows.Contains(row))
                    {
                        continue;
                    }

                    lines.Add(string.Join(" | ", sheet.Cells.Rows[row].Cells().Where(c => !string.IsNullOrEmpty(c.StringValue)).Select(c => c.StringValue)));
                }

                for (var i = 0; i < lines.Count || i == 0; i += RowsPerPage)
                {
                    pages.Add(new[] { sheet.Name }.Concat(lines.Skip(i).Take(RowsPerPage)).ToList());
                }
            }

            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var text = new StringBuilder("BT /F1 9 Tf 36 806 Td 12 TL\n");
                foreach (var line in page)
                {
                    text.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                }

                text.Append("ET");
                objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count) + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
            }

            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            using (var output = new MemoryStream())
            {
                var offsets = new List<long>();
                Append(output, "%PDF-1.4\n");
                for (var i = 0; i < objects.Count; i++)
                {
                    offsets.Add(output.Length);
                    Append(output, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }

                var xref = output.Length;
                Append(output, "xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var offset in offsets)
                {
                    Append(output, offset.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
                }

                Append(output, "trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(fileName, output.ToArray());
            }
        }

        private static IEnumerable<Cell> Cells(this Row row) => row.FirstCell == null ? Enumerable.Empty<Cell>() : Enumerable.Range(row.FirstCell.Column, row.LastCell.Column - row.FirstCell.Column + 1).Select(c => row.GetCellOrNull(c)).Where(c => c != null);

        private static string Escape(string text)
        {
            var ascii = new string(text.Select(ch => ch < 32 || ch > 126 ? '?' : ch).ToArray());
            return ascii.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private static void Append(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
