// Part of the DevExpress XtraReports stand-in (not the vendor's exporter): writes a document's printed rows as lines
// of CSV or of text. The texts printed at one height of a page form a row, left to right; each table row is a row.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    internal static class RowsExporter
    {
        internal const char Csv = ',';
        internal const char Text = '\t';

        private sealed class Cell
        {
            public float Y;
            public float X;
            public string Text;
        }

        public static void Write(PageList pages, char separator, Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true);
            foreach (Page page in pages)
            {
                List<Cell> cells = new List<Cell>();
                foreach (BrickBase brick in page.Bricks)
                {
                    Collect(brick, cells);
                }
                foreach (IGrouping<int, Cell> row in cells.GroupBy(c => (int)Math.Round(c.Y)).OrderBy(g => g.Key))
                {
                    List<string> fields = row.OrderBy(c => c.X).Select(c => c.Text).ToList();
                    if (fields.All(string.IsNullOrEmpty))
                    {
                        continue;
                    }
                    writer.WriteLine(string.Join(separator.ToString(), fields.Select(f => Field(f, separator)).ToArray()));
                }
            }
            writer.Flush();
        }

        private static void Collect(BrickBase brick, List<Cell> cells)
        {
            TableBrick table = brick as TableBrick;
            if (table != null)
            {
                foreach (RowBrick row in table.Bricks.OfType<RowBrick>())
                {
                    foreach (BrickBase cell in row.Bricks.Items)
                    {
                        cells.Add(new Cell { Y = row.Rect.Y, X = cell.Rect.X, Text = TextOf(cell) });
                    }
                }
            }
            else if (brick is TextBrick)
            {
                cells.Add(new Cell { Y = brick.Rect.Y, X = brick.Rect.X, Text = TextOf(brick) });
            }
            else
            {
                // A panel's bricks (a control that prints itself) are rows and cells at their own places.
                foreach (BrickBase inner in brick.Children)
                {
                    Collect(inner, cells);
                }
            }
        }

        private static string TextOf(BrickBase brick)
        {
            TextBrick text = brick as TextBrick;
            if (text != null)
            {
                return text.Text ?? string.Empty;
            }
            return string.Join(" ", brick.Children.Select(TextOf).Where(t => t.Length > 0).ToArray());
        }

        private static string Field(string text, char separator)
        {
            if (separator != Csv)
            {
                return text.Replace("\r\n", " ").Replace('\n', ' ').Replace(separator, ' ');
            }
            if (text.IndexOfAny(new[] { Csv, '"', '\r', '\n' }) < 0)
            {
                return text;
            }
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
