namespace Ralsanex.Renderer.Gdi
{
    using System;
    using System.Drawing;

    using Ralsanex.Kernos;
    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Layers;
    using Ralsanex.Renderer.Layouts;

    /// <summary>
    /// Draws text on a canvas just large enough for it and its padding. An existing canvas is drawn again only when
    /// forced.
    /// </summary>
    public class LabelRenderer : CommonRenderer, ILabelRenderer
    {
        public void Render(ref Canvas canvas, LabelLayer labelLayer, bool force)
        {
            using (var font = new Font(labelLayer.FontFamily, labelLayer.FontSize, labelLayer.FontStyle))
            using (var foreBrush = new SolidBrush(labelLayer.ForeColor))
            {
                this.Render(ref canvas, labelLayer.Text, font, labelLayer.BackColor, foreBrush, labelLayer.Padding, force);
            }
        }

        /// <summary>
        /// A disabled label, or one without a verdict, is drawn in the layer's own colour; Pass in the pass colour,
        /// Warning and Risk in orange, Fail and Danger in red.
        /// </summary>
        public void Render(ref Canvas canvas, MeasureStateLabelLayer labelLayer, bool force)
        {
            Color foreColor = labelLayer.ForeColor;
            if (labelLayer.Enable)
            {
                switch (labelLayer.MeasureState)
                {
                    case MeasureState.None:
                        foreColor = this.MeasureStateNoneForeColor;
                        break;
                    case MeasureState.Pass:
                        foreColor = this.MeasureStatePassForeColor;
                        break;
                    case MeasureState.Warning:
                    case MeasureState.Risk:
                    case MeasureState.PassWithRisk:
                        foreColor = Color.DarkOrange;
                        break;
                    case MeasureState.Fail:
                    case MeasureState.FailWithRisk:
                        foreColor = Color.Red;
                        break;
                }
            }

            using (var font = new Font(labelLayer.FontFamily, labelLayer.FontSize, labelLayer.FontStyle))
            using (var foreBrush = new SolidBrush(foreColor))
            {
                this.Render(ref canvas, labelLayer.Text, font, labelLayer.BackColor, foreBrush, labelLayer.Padding, force);
            }
        }

        public void Render(ref Canvas canvas, string text, Font font, Color backColor, Brush foreBrush, Padding padding, bool force)
        {
            if (canvas != null && !force)
            {
                return;
            }

            Bitmap label = this.RenderLabel(text, font, backColor, foreBrush, padding);
            if (canvas != null)
            {
                canvas.Dispose();
            }

            canvas = new GdiCanvas(label.Width, label.Height, this.DpiX, this.DpiY);
            canvas.Graphics.DrawImageUnscaled(label, 0, 0);
            label.Dispose();
        }

        public Bitmap RenderLabel(string text, Font font)
        {
            return this.RenderLabel(text, font, Color.Transparent);
        }

        public Bitmap RenderLabel(string text, Font font, Color backColor)
        {
            using (var foreBrush = new SolidBrush(Color.Black))
            {
                return this.RenderLabel(text, font, backColor, foreBrush, new Padding());
            }
        }

        public Bitmap RenderLabel(string text, Font font, Color backColor, Brush foreBrush, Padding padding)
        {
            text = text ?? string.Empty;
            padding = padding ?? new Padding();
            SizeF textSize;
            using (var measureImage = new Bitmap(1, 1))
            {
                measureImage.SetResolution(this.DpiX, this.DpiY);
                using (Graphics graphics = Graphics.FromImage(measureImage))
                {
                    textSize = text.Length == 0 ? SizeF.Empty : graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
                }
            }

            int width = Math.Max(1, (int)Math.Ceiling(textSize.Width) + padding.Left + padding.Right);
            int height = Math.Max(1, (int)Math.Ceiling(Math.Max(textSize.Height, font.GetHeight(this.DpiY))) + padding.Top + padding.Bottom);
            var image = new Bitmap(width, height);
            image.SetResolution(this.DpiX, this.DpiY);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(backColor);
                graphics.DrawString(text, font, foreBrush, new PointF(padding.Left, padding.Top), StringFormat.GenericTypographic);
            }

            return image;
        }
    }
}
