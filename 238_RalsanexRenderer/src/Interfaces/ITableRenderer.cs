/*
 * Contract for drawing a table layer into a by-ref canvas, which an implementation may replace.
 */
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Theme;

namespace Ralsanex.Renderer.Interfaces
{
    public interface ITableRenderer : IRenderer
    {
        void Render(ref Canvas.Canvas canvasParam, TableLayer tableLayer);
    }
}
