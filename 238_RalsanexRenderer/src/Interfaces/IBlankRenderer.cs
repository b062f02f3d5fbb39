/*
 * Declares a renderer that also implements IDpiScaling and renders into a canvas passed by
 * reference, at a given width and height.
 */
namespace Ralsanex.Renderer.Interfaces
{
    using Ralsanex.Renderer.Canvas;

    public interface IBlankRenderer : IRenderer, IDpiScaling
    {
        void Render(ref Canvas canvasParam, int width, int height);
    }
}
