/*
 * Paints a background fill onto a Skia canvas. It paints only while a binding context is set, and
 * otherwise leaves the canvas cleared. Any strip wider than the surface's shorter side is filled
 * solid with StartColor. The remaining square-or-narrower block gets a diagonal gradient that
 * blends into EndColor.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    public class GradientView : SKCanvasView
    {
        public Color StartColor { get; set; } = Color.Transparent;
        public Color EndColor { get; set; } = Color.Transparent;

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            SKCanvas canvas = e.Surface.Canvas;
            SKImageInfo info = e.Info;
            
            canvas.Clear();
            if (BindingContext != null)
            {
                FillBackground(canvas, info);
            }
            
            base.OnPaintSurface(e);
        }

        private void FillBackground(SKCanvas canvas, SKImageInfo info)
        {
            SKColor[] colors = new SKColor[] { StartColor.ToSKColor(), EndColor.ToSKColor() };
            // With stops 0.5 and 1, the first half of the gradient line stays StartColor, and only
            // the second half blends into EndColor.
            float[] pos = new float[] { 0.5f, 1f };

            // Takes the shorter side so that only a landscape surface leaves a solid strip. For
            // example, 300×100 gives width 100 and blankWidth 200. A portrait surface gives
            // blankWidth 0, so the first rectangle is empty.
            int width = Math.Min(info.Width, info.Height);
            int blankWidth = info.Width - width;

            using (SKPaint paint = new SKPaint())
            {
                paint.Style = SKPaintStyle.Fill;
                paint.Color = StartColor.ToSKColor();
                SKRect rect1 = SKRect.Create(0, 0, blankWidth, info.Height);
                canvas.DrawRect(rect1, paint);
            }

            // The gradient runs from the top-left of the gradient block to the surface's
            // bottom-right corner. Clamp keeps the end colours beyond those points.
            using (SKShader shader = SKShader.CreateLinearGradient(
                new SKPoint(blankWidth, 0), new SKPoint(info.Width, info.Height),
                colors, pos, SKShaderTileMode.Clamp))
            using (SKPaint paint = new SKPaint())
            {
                paint.Style = SKPaintStyle.Fill;
                paint.Shader = shader;
                SKRect rect = SKRect.Create(blankWidth, 0, width, info.Height);
                canvas.DrawRect(rect, paint);
            }
        }
    }
}
