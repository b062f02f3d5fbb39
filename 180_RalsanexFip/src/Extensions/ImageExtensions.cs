/*
 * Extension methods for images and sizes. Watermarking draws the original onto a drawing context
 * that DrawingContextFactory supplies for the image's size, applies the watermark there, and
 * returns a new DrawingImage built from the context's working bytes, timing each step in a
 * BenchMark scope. Restoring and blending hand the work to WatermarkHelper and Blender.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Utility;

namespace Ralsanex.Fip.Extensions
{
    public static class ImageExtensions
    {
        public static DrawingImage AddWatermark(this DrawingImage original)
        {
            var dc = DrawingContextFactory.Get(original.Size);
            // The lock covers drawing, watermarking and reading the bytes, so another thread that
            // locks the same context object cannot run its own steps in between.
            lock (dc)
            {
                using (new BenchMark("AddWatermark/DrawOriginal"))
                {
                    dc.DrawImage(original, new Point(0, 0));
                }
                using (new BenchMark("AddWatermark/ApplyWatermark"))
                {
                    dc.ApplyWatermark();
                }
                using (new BenchMark("AddWatermark/GetBytes"))
                {
                    return new DrawingImage(dc.Working.GetBytes());
                }
            }
        }

        public static DrawingImage AddWatermark(this DrawingImage original, out DrawingImage watermarkCorner)
        {
            using (new BenchMark("AddWatermark/GetDC"))
            {
                var dc = DrawingContextFactory.Get(original.Size);
                lock (dc)
                {
                    using (new BenchMark("AddWatermark/DrawOriginal"))
                    {
                        dc.DrawImage(original, new Point(0, 0));
                    }
                    using (new BenchMark("AddWatermark/ApplyWatermark"))
                    {
                        // This overload also returns, through watermarkCorner, the image that
                        // ApplyWatermark produces for its out parameter.
                        dc.ApplyWatermark(out watermarkCorner);
                    }
                    using (new BenchMark("AddWatermark/GetBytes"))
                    {
                        return new DrawingImage(dc.Working.GetBytes());
                    }
                }
            }
        }

        public static DrawingImage RestoreWatermarkedImage(this DrawingImage original, DrawingImage watermarkReplacement)
        {
            return new WatermarkHelper().RestoreWatermarkedImage(original, watermarkReplacement);
        }

        /// <summary>
        /// Both sides are scaled by the smaller of the two ratios, so the result fits inside size.
        /// For example, 400x200 into 100x100 gives ratios 0.25 and 0.5, so the result is 100x50.
        /// The int casts truncate fractions.
        /// </summary>
        public static Size GetSizeRespectingAspect(this Size original, Size size)
        {
            var ratioW = ((double)size.Width) / original.Width;
            var ratioH = ((double)size.Height) / original.Height;
            var ratio = ratioW < ratioH ? ratioW : ratioH;

            var newWidth = original.Width * ratio;
            var newHeigth = original.Height * ratio;

            return new Size((int)newWidth, (int)newHeigth);
        }

        public static bool IsSameSize(this Image original, Size size)
        {
            return original.Size == size;
        }

        /// <summary>
        /// Check if the image has a valid pixel format
        /// </summary>
        public static bool IsValid(this Image image)
        {
            // A null image returns false instead of throwing.
            return image != null && image.PixelFormat != PixelFormat.DontCare;
        }

        public static void AlphaBlend(this Image destination, Image source, int alpha)
        {
            ((IBlender)new Blender()).Blend(destination, source, alpha);
        }
    }
}
