/*
 * Contract for DPI scaling: the Scale methods convert pixels, sizes, points and rectangles to the
 * current scale, and the Downscale methods convert back, but only for pixels, rectangles and
 * SizeF.
 */
using System.Drawing;

namespace Ralsanex.Renderer.Interfaces
{
    public interface IDpiScaling
    {
        SizeF ScaleFactor { get; set; }

        float PixelRatio { get; }
        int PixelRatioPercentage { get; }
        float DpiX { get; }
        float DpiY { get; }

        int ScaleX(int pixels);
        int ScaleY(int pixels);
        Size Scale(Size size);
        Point Scale(Point point);
        SizeF Scale(SizeF sizeF);
        Rectangle Scale(Rectangle rect);
        int DownscaleX(int pixels);
        int DownscaleY(int pixels);
        Rectangle Downscale(Rectangle rect);
        SizeF Downscale(SizeF sizeF);
    }
}
