/*
 * Base contract for all renderers: it inherits DPI scaling, holds fore colors for the none and
 * pass measure states, and builds flattened canvases.
 */
using System.Drawing;
using Ralsanex.Renderer.Canvas;

namespace Ralsanex.Renderer.Interfaces
{
    public interface IRenderer : IDpiScaling
    {
        Color MeasureStateNoneForeColor { get; set; }
        Color MeasureStatePassForeColor { get; set; }
        Ralsanex.Renderer.Canvas.Canvas CreateFlattenedCanvas(int width, int height, Ralsanex.Renderer.Canvas.Canvas originalCanvas);
    }
}
