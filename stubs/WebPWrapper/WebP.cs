// Stand-in for the WebPWrapper library (a source wrapper around libwebp, not served): Load decodes a .webp file
// with SkiaSharp and hands it back as a System.Drawing bitmap. Only the members the probe plug-in (158) calls.
using System;
using System.Drawing;
using System.IO;
using SkiaSharp;

namespace WebPWrapper
{
    public sealed class WebP : IDisposable
    {
        /// <summary>Reads a WebP file into a bitmap; throws when the file is not an image SkiaSharp can decode.</summary>
        public Bitmap Load(string pathFileName)
        {
            using (SKBitmap decoded = SKBitmap.Decode(pathFileName))
            {
                if (decoded == null)
                {
                    throw new InvalidDataException("Not a WebP image: " + pathFileName);
                }
                using (SKImage image = SKImage.FromBitmap(decoded))
                using (SKData png = image.Encode(SKEncodedImageFormat.Png, 100))
                using (var stream = new MemoryStream(png.ToArray()))
                using (var bitmap = new Bitmap(stream))
                {
                    // A copy, so that the bitmap outlives the stream it was read from.
                    return new Bitmap(bitmap);
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
