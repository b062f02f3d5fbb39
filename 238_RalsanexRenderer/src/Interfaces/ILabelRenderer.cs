/*
 * Contract for drawing text labels: the Render overloads draw a label layer or raw text into a
 * by-ref canvas, with a force flag, while RenderLabel returns a Bitmap, which is disposable, for
 * the caller.
 */
using System.Drawing;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts;

namespace Ralsanex.Renderer.Interfaces
{
    public interface ILabelRenderer : IRenderer
    {
        void Render(ref Ralsanex.Renderer.Canvas.Canvas canvas, LabelLayer labelLayer, bool force);
        void Render(ref Ralsanex.Renderer.Canvas.Canvas canvas, MeasureStateLabelLayer labelLayer, bool force);
        void Render(ref Canvas.Canvas canvas, string text, Font font, Color backColor, Brush foreBrush, Padding padding, bool force);
        /// <summary>
        /// The shorter RenderLabel overloads leave out the back color, brush and padding.
        /// </summary>
        Bitmap RenderLabel(string text, Font font);
        Bitmap RenderLabel(string text, Font font, Color backColor);
        Bitmap RenderLabel(string text, Font font, Color backColor, Brush foreBrush, Padding padding);
    }
}
