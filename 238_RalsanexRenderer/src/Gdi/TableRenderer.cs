/*
 * Draws a table frame onto a new GDI canvas the size of the layer's container. It fills the top
 * border, the header band, the left, bottom and right borders, and then the background inside
 * them. For width 200, height 100, border 2 and header 20, the top strip is 200x2 at y 0, the
 * header is 200x20 at y 2, and the sides are 2x80 starting at y 20. The bottom strip is 196x2 at
 * (2,98), and the background is 196x76 at (2,22).
 */
using System.Drawing;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Canvas;

namespace Ralsanex.Renderer.Gdi
{
    public class TableRenderer : CommonRenderer, ITableRenderer
    {
        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, TableLayer tableLayer)
        {
            // Rendering happens only when the caller passes a null canvas. An existing canvas is
            // left untouched, so the caller must clear the reference to force a redraw.
            if (canvasParam != null) return;

            canvasParam = new GdiCanvas(tableLayer.ContainerSize.Width, tableLayer.ContainerSize.Height, DpiX, DpiY);
            // If the new canvas has no Graphics, the empty canvas is still handed back through the
            // ref parameter.
            if (canvasParam.Graphics == null) return;

            using (var borderBrush = new SolidBrush(tableLayer.BorderColor))
            {
                canvasParam.Graphics.FillRectangle(borderBrush, 0, 0,
                    tableLayer.ContainerSize.Width, tableLayer.BorderWidth);
                canvasParam.Graphics.FillRectangle(borderBrush, 0, tableLayer.BorderWidth,
                    tableLayer.ContainerSize.Width, tableLayer.HeaderHeight);
                canvasParam.Graphics.FillRectangle(borderBrush, 0, tableLayer.HeaderHeight,
                    tableLayer.BorderWidth, tableLayer.ContainerSize.Height - tableLayer.HeaderHeight);
                canvasParam.Graphics.FillRectangle(borderBrush, tableLayer.BorderWidth,
                    tableLayer.ContainerSize.Height - tableLayer.BorderWidth,
                    tableLayer.ContainerSize.Width - tableLayer.BorderWidth * 2, tableLayer.BorderWidth);
                canvasParam.Graphics.FillRectangle(borderBrush, tableLayer.ContainerSize.Width - tableLayer.BorderWidth,
                    tableLayer.HeaderHeight,
                    tableLayer.BorderWidth, tableLayer.ContainerSize.Height - tableLayer.HeaderHeight);
            }
            // The background is filled after the border brush is disposed, covering only the
            // interior below the header band.
            using (var backgroundBrush = new SolidBrush(tableLayer.BackgroundColor))
            {
                canvasParam.Graphics.FillRectangle(backgroundBrush, 
                    tableLayer.BorderWidth, tableLayer.BorderWidth + tableLayer.HeaderHeight,
                    tableLayer.ContainerSize.Width - tableLayer.BorderWidth * 2,
                    tableLayer.ContainerSize.Height - tableLayer.HeaderHeight - tableLayer.BorderWidth * 2);
            }
        }
    }
}
