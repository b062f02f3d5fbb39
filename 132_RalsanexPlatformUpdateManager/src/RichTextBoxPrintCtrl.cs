using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// A rich text box that prints its text page by page.
    /// </summary>
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        /// <summary>
        /// Prints, inside the page's margins, as much of the text between charFrom and charTo as fits, and returns
        /// the index of the first character that did not fit (charTo when all of it did).
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            charFrom = Math.Max(0, Math.Min(charFrom, TextLength));
            charTo = Math.Max(charFrom, Math.Min(charTo, TextLength));
            string textToPrint = Text.Substring(charFrom, charTo - charFrom);
            RectangleF bounds = e.MarginBounds;
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                format.Trimming = StringTrimming.Word;
                int charsFitted;
                int linesFilled;
                e.Graphics.MeasureString(textToPrint, Font, bounds.Size, format, out charsFitted, out linesFilled);
                using (Brush brush = new SolidBrush(ForeColor))
                {
                    e.Graphics.DrawString(textToPrint.Substring(0, charsFitted), Font, brush, bounds, format);
                }

                return charFrom + charsFitted;
            }
        }
    }
}
