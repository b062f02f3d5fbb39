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
    }
}
