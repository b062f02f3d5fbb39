/*
 * Shortens a string by inserting "..." until TextRenderer measures it no wider than the given
 * width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Olm.Services.Extensions
{
    public static class TextExtensions
    {
        public static string FitTextToWidth(this string text, Font font, Size size, bool trimFromMiddle)
        {
            return FitTextToWidth(text, font, size, trimFromMiddle, false);
        }

        public static string FitTextToWidth(this string text, Font font, Size size, bool trimFromMiddle, bool insertAtStart)
        {
            var newString = text;

            Size measureSize = new Size(int.MaxValue, int.MaxValue);
            int offset = 0;

            Font pixelsFont = new Font(font.FontFamily, (float)System.Math.Round(DpiScaling.PixelRatio * font.Size), font.Style);

            // Each pass removes one more original character. If nothing fits, the loop ends when
            // offset reaches the length, leaving only "...".
            while (offset < text.Length && TextRenderer.MeasureText(newString, pixelsFont, measureSize).Width > size.Width)
            {
                offset += 1;

                var remainingChars = text.Length - offset;

                // Example with "ABCDEFGHIJ" and offset 1: middle trim gives "ABCD...FGHIJ", end
                // trim gives "ABCDEFGHI...", and start insertion gives "...BCDEFGHIJ".
                var index = insertAtStart ? 0 : (trimFromMiddle) ? remainingChars / 2 : remainingChars;

                // Trimming after removal can shorten the string, so index is kept within its
                // length.
                newString = text.Remove(index, offset).Trim();
                newString = newString.Insert(System.Math.Min(index, newString.Length), "...");
            }

            pixelsFont.Dispose();

            return newString;
        }
    }
}
