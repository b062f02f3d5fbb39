// Part of the DevExpress XtraReports stand-in (not the vendor's exporter): writes a document's pages as one HTML
// page: each brick at its place on its page (tables as tables), and the bricks that lead to another brick as links.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraReports.UI
{
    internal static class HtmlExporter
    {
        /// <summary>CSS pixels in a hundredth of an inch.</summary>
        private const float Scale = 0.96F;

        public static void Write(PageList pages, string title, HtmlExportMode mode, Stream stream)
        {
            Dictionary<BrickBase, string> anchors = new Dictionary<BrickBase, string>();
            foreach (LabelBrick link in pages.SelectMany(p => PdfExporter.Flatten(p.Bricks)).OfType<LabelBrick>())
            {
                if (link.NavigationPair != null && !string.IsNullOrEmpty(link.Url) && !anchors.ContainsKey(link.NavigationPair.Brick))
                {
                    anchors.Add(link.NavigationPair.Brick, link.Url);
                }
            }

            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>")
                .Append(WebUtility.HtmlEncode(string.IsNullOrEmpty(title) ? "Report" : title)).Append("</title>\n")
                .Append("<style>\n.page { position: relative; margin: 0 auto; overflow: hidden; }\n")
                .Append(".page > * { position: absolute; margin: 0; }\n.page > div { white-space: pre-wrap; overflow: hidden; }\n")
                .Append("table { border-collapse: collapse; table-layout: fixed; }\n")
                .Append("td { padding: 0 2px; overflow: hidden; white-space: pre-wrap; }\n</style>\n</head>\n<body>\n");
            foreach (Page page in pages)
            {
                html.AppendFormat(CultureInfo.InvariantCulture, "<div class=\"page\" style=\"width: {0:0}px; height: {1:0}px;{2}\">\n",
                    page.Width * Scale, page.Height * Scale,
                    mode == HtmlExportMode.SingleFilePageByPage ? " border: 1px solid #999; margin-bottom: 10px;" : "");
                foreach (BrickBase brick in page.Bricks)
                {
                    WriteBrick(brick, anchors, html);
                }
                html.Append("</div>\n");
            }
            html.Append("</body>\n</html>\n");
            byte[] bytes = new UTF8Encoding(false).GetBytes(html.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteBrick(BrickBase brick, Dictionary<BrickBase, string> anchors, StringBuilder html)
        {
            TableBrick table = brick as TableBrick;
            if (table != null)
            {
                html.AppendFormat("<table style=\"{0}\">\n", Box(brick.Rect, false));
                foreach (RowBrick row in table.Bricks.OfType<RowBrick>())
                {
                    html.AppendFormat(CultureInfo.InvariantCulture, "<tr style=\"height: {0:0.#}px;\">", row.Rect.Height * Scale);
                    foreach (BrickBase cell in row.Bricks.Items)
                    {
                        html.AppendFormat(CultureInfo.InvariantCulture, "<td style=\"width: {0:0.#}px;{1}\">", cell.Rect.Width * Scale, Style(cell));
                        WriteContent(cell, anchors, html);
                        html.Append("</td>");
                    }
                    html.Append("</tr>\n");
                }
                html.Append("</table>\n");
                return;
            }
            if (brick is LineBrick)
            {
                html.AppendFormat(CultureInfo.InvariantCulture, "<hr style=\"{0} border: none; border-top: {1}px solid black;\">\n",
                    Box(brick.Rect, false), Math.Max(1, ((LineBrick)brick).LineWidth));
                return;
            }
            html.AppendFormat("<div style=\"{0}{1}\">", Box(brick.Rect, true), Style(brick));
            WriteContent(brick, anchors, html, !(brick is PanelBrick));
            html.Append("</div>\n");
            // A panel's bricks (a control that prints itself) stand at their own places, its tables as tables.
            foreach (BrickBase inner in brick is PanelBrick ? brick.Children : new BrickBase[0])
            {
                WriteBrick(inner, anchors, html);
            }
        }

        private static void WriteContent(BrickBase brick, Dictionary<BrickBase, string> anchors, StringBuilder html, bool inner = true)
        {
            string anchor;
            if (anchors.TryGetValue(brick, out anchor))
            {
                html.AppendFormat("<a id=\"{0}\"></a>", WebUtility.HtmlEncode(anchor));
            }
            TextBrick text = brick as TextBrick;
            ImageBrick image = brick as ImageBrick;
            if (text != null)
            {
                string encoded = WebUtility.HtmlEncode(text.Text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "<br>");
                LabelBrick label = brick as LabelBrick;
                if (label != null && !string.IsNullOrEmpty(label.Url))
                {
                    // A link within the document leads to its target brick's anchor; another is an address.
                    encoded = string.Format("<a href=\"{0}{1}\" target=\"{2}\">{3}</a>", label.NavigationPair != null ? "#" : "",
                        WebUtility.HtmlEncode(label.Url), WebUtility.HtmlEncode(label.Target ?? "_self"), encoded);
                }
                html.Append(encoded);
            }
            else if (image != null && image.Image != null)
            {
                using (MemoryStream png = new MemoryStream())
                {
                    image.Image.Save(png, ImageFormat.Png);
                    html.AppendFormat("<img alt=\"\" src=\"data:image/png;base64,{0}\">", Convert.ToBase64String(png.ToArray()));
                }
            }
            foreach (BrickBase child in inner ? brick.Children : new BrickBase[0])
            {
                WriteContent(child, anchors, html);
            }
        }

        private static string Box(RectangleF rect, bool height)
        {
            return string.Format(CultureInfo.InvariantCulture, "left: {0:0.#}px; top: {1:0.#}px; width: {2:0.#}px;{3}",
                rect.X * Scale, rect.Y * Scale, rect.Width * Scale,
                height ? string.Format(CultureInfo.InvariantCulture, " height: {0:0.#}px;", rect.Height * Scale) : "");
        }

        private static string Style(BrickBase brick)
        {
            StringBuilder style = new StringBuilder();
            VisualBrick visual = brick as VisualBrick;
            if (visual != null && !visual.BackColor.IsEmpty && visual.BackColor.A > 0)
            {
                style.AppendFormat(" background: {0};", ColorTranslator.ToHtml(visual.BackColor));
            }
            TextBrick text = brick as TextBrick;
            if (text == null)
            {
                return style.ToString();
            }
            if (!text.ForeColor.IsEmpty)
            {
                style.AppendFormat(" color: {0};", ColorTranslator.ToHtml(text.ForeColor));
            }
            if (text.Font != null)
            {
                style.AppendFormat(CultureInfo.InvariantCulture, " font: {0}{1}{2:0.##}pt '{3}';",
                    text.Font.Italic ? "italic " : "", text.Font.Bold ? "bold " : "", text.Font.SizeInPoints, text.Font.Name);
                if (text.Font.Underline)
                {
                    style.Append(" text-decoration: underline;");
                }
            }
            string alignment = text.Alignment.ToString();
            style.AppendFormat(" text-align: {0};", alignment.EndsWith("Center") ? "center" : alignment.EndsWith("Right") ? "right" : "left");
            return style.ToString();
        }
    }
}
