using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Drawing helpers of this library, in the form its controls call them; text wrapping and
    /// colour transforms are those of the Windows.Controls GraphicHelper.
    /// </summary>
    public static class GraphicHelper
    {
        /// <summary>
        /// Fills the whole drawing surface with the colour.
        /// </summary>
        public static void Clear(Graphics g, Color color)
        {
            g.Clear(color);
        }

        /// <summary>
        /// Wraps text to maxWidth, keeping at most maxLines lines, replaces it through ref with
        /// the wrapped lines and returns the measured size.
        /// </summary>
        public static SizeF MeasureAndFormatString(Graphics g, ref string text, Font font, int maxWidth, int maxLines)
        {
            int lineHeight = (int)g.MeasureString("W", font).Height;
            Rectangle bounds = new Rectangle(0, 0, maxWidth, maxLines * lineHeight);
            return Ralsanex.Kernos.Windows.Controls.GraphicHelper.MeasureAndFormatString(g, bounds, ref text, font);
        }

        public static Color HlsTransform(Color c, float l, float s)
        {
            return Ralsanex.Kernos.Windows.Controls.GraphicHelper.HlsTransform(c, l, s);
        }
    }
}
