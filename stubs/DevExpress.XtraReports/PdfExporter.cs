// Part of the DevExpress XtraReports stand-in (not the vendor's exporter): writes a document's pages as a plain PDF
// 1.4 file: the text of each brick in a standard Helvetica font at its place, lines, images (as JPEG, on white, sized
// as their picture box sizes them), and the links of the bricks that lead to another page (table of contents entries).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal static class PdfExporter
    {
        /// <summary>Points in a hundredth of an inch.</summary>
        private const float Scale = 0.72F;
        private const float Padding = 2F;
        private static readonly string[] FontNames = { "Helvetica", "Helvetica-Bold", "Helvetica-Oblique", "Helvetica-BoldOblique" };
        private const int FirstFontObject = 3;

        public static void Write(PageList pages, Stream stream)
        {
            // Objects: 1 catalog, 2 page tree, 3-6 fonts, then a page and its content for each page, then the links and
            // the images, as the pages name them.
            int firstPageObject = FirstFontObject + FontNames.Length;
            int nextObject = firstPageObject + 2 * pages.Count;
            List<string> objects = new List<string>();
            List<string> links = new List<string>();

            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add(string.Format("<< /Type /Pages /Count {0} /Kids [{1}] >>", pages.Count,
                string.Join(" ", Enumerable.Range(0, pages.Count).Select(i => (firstPageObject + 2 * i) + " 0 R").ToArray())));
            foreach (string font in FontNames)
            {
                objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /" + font + " /Encoding /WinAnsiEncoding >>");
            }
            string fonts = string.Join(" ", Enumerable.Range(0, FontNames.Length).Select(i => "/F" + i + " " + (FirstFontObject + i) + " 0 R").ToArray());

            for (int index = 0; index < pages.Count; ++index)
            {
                Page page = pages[index];
                float height = page.Height * Scale;
                StringBuilder content = new StringBuilder();
                List<int> annotations = new List<int>();
                List<string> images = new List<string>();
                Func<Image, string> place = image =>
                {
                    images.Add("/Im" + images.Count + " " + (nextObject + links.Count) + " 0 R");
                    links.Add(ImageObject(image));
                    return "/Im" + (images.Count - 1);
                };
                foreach (BrickBase brick in page.Bricks)
                {
                    Draw(brick, height, content, place);
                }
                foreach (LabelBrick link in Flatten(page.Bricks).OfType<LabelBrick>().Where(b => b.NavigationPair != null))
                {
                    int target = pages.IndexOf(link.NavigationPair.Page);
                    if (target < 0)
                    {
                        continue;
                    }
                    annotations.Add(nextObject + links.Count);
                    links.Add(string.Format(CultureInfo.InvariantCulture,
                        "<< /Type /Annot /Subtype /Link /Rect [{0}] /Border [0 0 0] /Dest [{1} 0 R /XYZ 0 {2:0.##} 0] >>",
                        PdfRect(link.Rect, height), firstPageObject + 2 * target, height - link.NavigationPair.Brick.Rect.Y * Scale));
                }
                objects.Add(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << {2} >>{5} >> /Contents {3} 0 R{4} >>",
                    page.Width * Scale, height, fonts, firstPageObject + 2 * index + 1,
                    annotations.Count == 0 ? "" : " /Annots [" + string.Join(" ", annotations.Select(a => a + " 0 R").ToArray()) + "]",
                    images.Count == 0 ? "" : " /XObject << " + string.Join(" ", images.ToArray()) + " >>"));
                objects.Add(string.Format("<< /Length {0} >>\nstream\n{1}endstream", content.Length, content));
            }
            objects.AddRange(links);

            List<long> offsets = new List<long>();
            using (MemoryStream buffer = new MemoryStream())
            {
                WriteRaw(buffer, "%PDF-1.4\n");
                for (int index = 0; index < objects.Count; ++index)
                {
                    offsets.Add(buffer.Position);
                    WriteRaw(buffer, (index + 1) + " 0 obj\n" + objects[index] + "\nendobj\n");
                }
                long xref = buffer.Position;
                StringBuilder trailer = new StringBuilder();
                trailer.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                {
                    trailer.Append(offset.ToString("0000000000") + " 00000 n \n");
                }
                trailer.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                WriteRaw(buffer, trailer.ToString());
                buffer.WriteTo(stream);
            }
        }

        internal static IEnumerable<BrickBase> Flatten(IEnumerable<BrickBase> bricks)
        {
            foreach (BrickBase brick in bricks)
            {
                yield return brick;
                foreach (BrickBase inner in Flatten(brick.Children))
                {
                    yield return inner;
                }
            }
        }

        private static void Draw(BrickBase brick, float pageHeight, StringBuilder content, Func<Image, string> place)
        {
            TextBrick text = brick as TextBrick;
            LineBrick line = brick as LineBrick;
            ImageBrick image = brick as ImageBrick;
            if (text != null && !string.IsNullOrEmpty(text.Text))
            {
                DrawText(text, pageHeight, content);
            }
            else if (line != null)
            {
                float y = pageHeight - (line.Rect.Y + line.Rect.Height / 2F) * Scale;
                content.AppendFormat(CultureInfo.InvariantCulture, "{0} w {1} RG {2:0.##} {3:0.##} m {4:0.##} {3:0.##} l S\n",
                    Math.Max(1, line.LineWidth) * Scale, Color(line.ForeColor), line.Rect.X * Scale, y, line.Rect.Right * Scale);
            }
            else if (image != null && image.Image != null)
            {
                DrawImage(image, pageHeight, content, place(image.Image));
            }
            foreach (BrickBase inner in brick.Children)
            {
                Draw(inner, pageHeight, content, place);
            }
        }

        /// <summary>The image within its brick: at its size (a pixel a 96th of an inch, as the HTML shows it), stretched
        /// to the brick, or zoomed to fit it; centred when zoomed or centred; cut at the brick's edges.</summary>
        private static void DrawImage(ImageBrick brick, float pageHeight, StringBuilder content, string name)
        {
            RectangleF rect = brick.Rect;
            float width = brick.Image.Width * 100F / 96F, height = brick.Image.Height * 100F / 96F;
            if (brick.Sizing == ImageSizeMode.StretchImage)
            {
                width = rect.Width;
                height = rect.Height;
            }
            else if (brick.Sizing == ImageSizeMode.ZoomImage)
            {
                float zoom = Math.Min(rect.Width / width, rect.Height / height);
                width *= zoom;
                height *= zoom;
            }
            bool centred = brick.Sizing == ImageSizeMode.ZoomImage || brick.Sizing == ImageSizeMode.CenterImage;
            float x = rect.X + (centred ? (rect.Width - width) / 2F : 0), y = rect.Y + (centred ? (rect.Height - height) / 2F : 0);
            content.AppendFormat(CultureInfo.InvariantCulture, "q {0:0.##} {1:0.##} {2:0.##} {3:0.##} re W n {4:0.##} 0 0 {5:0.##} {6:0.##} {7:0.##} cm {8} Do Q\n",
                rect.X * Scale, pageHeight - rect.Bottom * Scale, rect.Width * Scale, rect.Height * Scale,
                width * Scale, height * Scale, x * Scale, pageHeight - (y + height) * Scale, name);
        }

        /// <summary>An image object: the image on white (JPEG holds no transparency), as JPEG.</summary>
        private static string ImageObject(Image image)
        {
            using (Bitmap flat = new Bitmap(image.Width, image.Height))
            using (MemoryStream jpeg = new MemoryStream())
            {
                using (Graphics graphics = Graphics.FromImage(flat))
                {
                    graphics.Clear(System.Drawing.Color.White);
                    graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                flat.Save(jpeg, ImageFormat.Jpeg);
                byte[] bytes = jpeg.ToArray();
                return string.Format("<< /Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {2} >>\nstream\n{3}\nendstream",
                    image.Width, image.Height, bytes.Length, new string(bytes.Select(b => (char)b).ToArray()));
            }
        }

        private static void DrawText(TextBrick brick, float pageHeight, StringBuilder content)
        {
            Font font = brick.Font;
            float size = font == null ? 9.75F : font.SizeInPoints;
            int fontIndex = font == null ? 0 : (font.Bold ? 1 : 0) + (font.Italic ? 2 : 0);
            string[] lines = brick.Text.Replace("\r\n", "\n").Split('\n');
            float leading = size * 1.2F;
            RectangleF rect = brick.Rect;
            string alignment = brick.Alignment.ToString();

            float blockTop = rect.Y * Scale;
            float blockHeight = lines.Length * leading;
            if (alignment.StartsWith("Middle"))
            {
                blockTop += (rect.Height * Scale - blockHeight) / 2F;
            }
            else if (alignment.StartsWith("Bottom"))
            {
                blockTop += rect.Height * Scale - blockHeight;
            }

            content.AppendFormat(CultureInfo.InvariantCulture, "BT /F{0} {1:0.##} Tf {2} rg\n", fontIndex, size, Color(brick.ForeColor));
            for (int index = 0; index < lines.Length; ++index)
            {
                // Helvetica averages about half an em a character, enough to centre or right-align a line.
                float width = lines[index].Length * size * 0.5F;
                float x = (rect.X + Padding) * Scale;
                if (alignment.EndsWith("Center"))
                {
                    x = rect.X * Scale + (rect.Width * Scale - width) / 2F;
                }
                else if (alignment.EndsWith("Right"))
                {
                    x = (rect.Right - Padding) * Scale - width;
                }
                float baseline = pageHeight - blockTop - leading * index - size;
                content.AppendFormat(CultureInfo.InvariantCulture, "1 0 0 1 {0:0.##} {1:0.##} Tm ({2}) Tj\n", x, baseline, Escape(lines[index]));
            }
            content.Append("ET\n");
        }

        private static string Color(Color color)
        {
            if (color.IsEmpty || color.A == 0)
            {
                return "0 0 0";
            }
            return string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###}", color.R / 255F, color.G / 255F, color.B / 255F);
        }

        private static string PdfRect(RectangleF rect, float pageHeight)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} {2:0.##} {3:0.##}",
                rect.X * Scale, pageHeight - rect.Bottom * Scale, rect.Right * Scale, pageHeight - rect.Y * Scale);
        }

        /// <summary>The text in the fonts' Latin-1 range: other characters print as '?'.</summary>
        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    escaped.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    escaped.Append(' ');
                }
                else
                {
                    escaped.Append(c > 255 ? '?' : c);
                }
            }
            return escaped.ToString();
        }

        private static void WriteRaw(Stream stream, string text)
        {
            byte[] bytes = new byte[text.Length];
            for (int index = 0; index < text.Length; ++index)
            {
                bytes[index] = (byte)text[index];
            }
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
