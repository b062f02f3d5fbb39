using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralsanex.Kernos.UI.WinForms
{
    public static class GraphicsExtensions
    {
        /// <summary>
        /// Fills a rectangle with rounded corners of the radius, then draws its outline.
        /// </summary>
        public static void DrawAndFillRoundedRectangle(this Graphics g, Pen pen, Brush brush, Rectangle bounds, int radius)
        {
            using (GraphicsPath path = GraphicsHelper2D.GetRoundRectangle(bounds, radius, Corners.All))
            {
                g.FillPath(brush, path);
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Draws the image stretched into the bounds.
        /// </summary>
        public static void DrawBitmapImage(this Graphics g, Image image, Rectangle bounds)
        {
            g.DrawImage(image, bounds);
        }

        /// <summary>
        /// Draws the image stretched into the bounds, mirrored left to right when asked, with the opacity (0 to 255).
        /// </summary>
        public static void DrawBitmapImage(this Graphics g, Image image, Rectangle bounds, bool mirror, byte opacity = 0xFF)
        {
            if (mirror)
                bounds = new Rectangle(bounds.Right, bounds.Y, -bounds.Width, bounds.Height);
            if (opacity == 0xFF)
            {
                g.DrawImage(image, bounds);
                return;
            }
            using (var attributes = new System.Drawing.Imaging.ImageAttributes())
            {
                attributes.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix { Matrix33 = opacity / 255f });
                g.DrawImage(image, bounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>
        /// Draws the text in black, centred on the X of the point, its top at the Y.
        /// </summary>
        public static void DrawCenteredString(this Graphics g, string text, Point point, Font font)
        {
            SizeF size = g.MeasureString(text, font);
            g.DrawString(text, font, Brushes.Black, point.X - size.Width / 2, point.Y);
        }
    }
}
