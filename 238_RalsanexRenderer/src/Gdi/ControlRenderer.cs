namespace Ralsanex.Renderer.Gdi
{
    using System.Drawing;

    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Layers;

    /// <summary>
    /// Draws the arrow button of a control layer, once per canvas, from the arrow image of its direction.
    /// </summary>
    public class ControlRenderer : CommonRenderer, IControlRenderer
    {
        public void Render(ref Canvas canvasParam, ControlDirection controlDirection)
        {
            if (canvasParam != null)
            {
                return;
            }

            Bitmap arrow = ScaledImageResources.GetArrowImage(this, controlDirection);
            canvasParam = new GdiCanvas(arrow.Width, arrow.Height, this.DpiX, this.DpiY);
            canvasParam.Graphics.DrawImage(arrow, new Rectangle(0, 0, arrow.Width, arrow.Height));
        }
    }
}
