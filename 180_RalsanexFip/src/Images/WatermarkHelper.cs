/*
 * Stamps a fixed watermark image in the bottom-right corner of images and saves the pixels it
 * covers so a later call can put them back. Each image is first drawn into a context cached per
 * size, then the watermark or a saved corner is drawn over it, and the context's Working image is
 * returned. Operations on the shared contexts lock the static Watermark image; Monitor locks are
 * reentrant, so the nested locks in the overloads do not deadlock.
 */
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Fip.Properties;

namespace Ralsanex.Fip.Images
{
    class WatermarkHelper
    {
        private const int Margin = 3;

        public static readonly DrawingImage Watermark = new DrawingImage(EmbeddedResources.GetStream("NewWatermark2.png"));
        /// <summary>
        /// One context per image size, kept for the process; access is guarded by the Watermark lock.
        /// </summary>
        private static readonly Dictionary<Size, DrawingContextBase> myContexts = new Dictionary<Size, DrawingContextBase>();

        /// <summary>
        /// Callers hold the Watermark lock. The original is redrawn at the origin on every call, so
        /// each operation starts from that image's pixels even when the cached context last held
        /// another image.
        /// </summary>
        private DrawingContextBase GetContext(DrawingImage drawingImage)
        {
            DrawingContextBase context = null;
            if (myContexts.ContainsKey(drawingImage.Size))
            {
                context = myContexts[drawingImage.Size];
            }
            else
            {
                context = DrawingContextBase.Create(drawingImage.Size);
                myContexts.Add(drawingImage.Size, context);
            }
            context.DrawImage(drawingImage, new Point(0, 0));
            return context;
        }

        public DrawingImage AddWatermark(DrawingImage original)
        {
            if (original == null)
                return null;

            // Cached contexts are shared, so use them under the Watermark lock
            lock (Watermark)
            {
                var context = GetContext(original);

                return AddWatermark(context);
            }
        }

        public DrawingImage AddWatermark(DrawingContextBase context)
        {
            // Watermark image should be thread safe
            lock (Watermark)
            {
                var position = GetWatermarkPosition(context, Watermark);

                context.DrawImage(Watermark, position, true);

                return context.Working;
            }
        }

        public DrawingImage SaveWatermarkCorner(DrawingImage original)
        {
            if (original == null)
                return null;

            // Cached contexts are shared, so use them under the Watermark lock
            lock (Watermark)
            {
                var context = GetContext(original);

                return SaveWatermarkCorner(context);
            }
        }

        public DrawingImage SaveWatermarkCorner(DrawingContextBase context)
        {
            // Watermark image should be thread safe
            lock (Watermark)
            {
                var position = GetWatermarkPosition(context, Watermark);

                // Region the watermark will cover, cut out before stamping so the original pixels
                // can be restored later.
                var rectangle = new Rectangle(position.X, position.Y, Watermark.Width, Watermark.Height);

                return context.ExtractImage(rectangle);
            }
        }

        public DrawingImage RestoreWatermarkedImage(DrawingImage original, DrawingImage watermarkReplacement)
        {
            // Cached contexts are shared, so use them under the Watermark lock
            lock (Watermark)
            {
                var context = GetContext(original);

                return RestoreWatermarkedImage(context, watermarkReplacement);
            }
        }

        public DrawingImage RestoreWatermarkedImage(DrawingContextBase context, DrawingImage watermarkReplacement)
        {
            // Position comes from the replacement's own size; a corner saved by
            // SaveWatermarkCorner has the watermark's size and so lands exactly where that
            // watermark was.
            var position = GetWatermarkPosition(context, watermarkReplacement);

            context.DrawImage(watermarkReplacement, position);

            return context.Working;
        }

        public void ValidateWatermark(ref DrawingImage capturedImage, ref DrawingImage resultImage, ref DrawingImage watermarkCorner)
        {
            // Watermark image should be thread safe
            lock (Watermark)
            {
                // A corner already matching the current watermark size leaves both images
                // unchanged. A corner of another size is first drawn back over both images to undo
                // the earlier stamp.
                if (watermarkCorner != null)
                {
                    if (watermarkCorner.Width == Watermark.Width && watermarkCorner.Height == Watermark.Height)
                        return;

                    if (capturedImage != null)
                        capturedImage = RestoreWatermarkedImage(capturedImage, watermarkCorner);
                    if (resultImage != null)
                        resultImage = RestoreWatermarkedImage(resultImage, watermarkCorner);
                }

                // The clean corner is saved from the captured image when there is one, otherwise
                // from the result image, before either is stamped.
                if (capturedImage != null)
                {
                    watermarkCorner = SaveWatermarkCorner(capturedImage);
                    capturedImage = AddWatermark(capturedImage);
                }
                else if(resultImage != null)
                {
                    watermarkCorner = SaveWatermarkCorner(resultImage);
                }

                if (resultImage != null)
                {
                    resultImage = AddWatermark(resultImage);
                }
            }
        }

        protected Point GetWatermarkPosition(DrawingContextBase context, DrawingImage watermark)
        {
            return GetWatermarkPosition(context.Size, watermark.Size);
        }

        /// <summary>
        /// Bottom-right placement with a 3-pixel margin: a 640x480 image and a 100x40 watermark
        /// give (537, 437). A watermark larger than the image gives negative coordinates.
        /// </summary>
        public static Point GetWatermarkPosition(Size original, Size watermark)
        {
            return new Point
                       {
                           X = original.Width - (watermark.Width + Margin),
                           Y = original.Height - (watermark.Height + Margin)
                       };
        }
    }
}
