using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Colour shading and rounded shapes for this library's Corners; the work is done by the
    /// Windows.Controls GraphicsHelper2D, whose Corners has the same flags.
    /// </summary>
    public static class GraphicsHelper2D
    {
        public static Color DarkenColor(Color colorIn, int percent)
        {
            return Ralsanex.Kernos.Windows.Controls.GraphicsHelper2D.DarkenColor(colorIn, percent);
        }

        public static Color LightenColor(Color colorIn, int percent)
        {
            return Ralsanex.Kernos.Windows.Controls.GraphicsHelper2D.LightenColor(colorIn, percent);
        }

        public static GraphicsPath GetRoundRectangle(Rectangle r, int radius, Corners corners)
        {
            return Ralsanex.Kernos.Windows.Controls.GraphicsHelper2D.GetRoundRectangle(r, radius, (Ralsanex.Kernos.Windows.Controls.Corners)(int)corners);
        }
    }
}
