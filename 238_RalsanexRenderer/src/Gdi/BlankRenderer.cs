namespace Ralsanex.Renderer.Gdi
{
    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Interfaces;

    /// <summary>
    /// Gives a blank layer an empty canvas of its size, once.
    /// </summary>
    public class BlankRenderer : CommonRenderer, IBlankRenderer
    {
        public void Render(ref Canvas canvasParam, int width, int height)
        {
            if (canvasParam == null)
            {
                canvasParam = new Canvas2D(width, height);
            }
        }
    }
}
