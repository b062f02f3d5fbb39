/*
 * Contract for drawing a control that points in a given direction into a canvas; the canvas is
 * passed by ref, so an implementation may replace it.
 */
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Layers;

namespace Ralsanex.Renderer.Interfaces
{
    public interface IControlRenderer : IRenderer
    {
        void Render(ref Canvas.Canvas canvasParam, ControlDirection controlDirection);
    }
}
