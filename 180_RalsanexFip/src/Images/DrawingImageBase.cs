/*
 * Holds an encoded image as bytes together with its size and an optional grayscale buffer, leaving
 * decoding, streaming, scaling and conversion to subclasses. Constructors store the bytes and then
 * call ComputeSize, so a subclass must be able to compute Size from ImageBytes before its own
 * constructor body runs. Scale computes an aspect-preserving, centred target rectangle and hands
 * it to ScaleInternal; GenerateGrayScaleBuffer goes through a context shared per width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using SysContract = Ralsanex.Fip.Models.DataContract;
using Ralsanex.Fip.Extensions;

namespace Ralsanex.Fip.Images
{
    public abstract class DrawingImageBase : IDisposable
    {
        private bool _disposed;

        public byte[] ImageBytes { get; protected set; }

        protected DrawingImageBase(byte[] bytes) : this()
        {
            ImageBytes = bytes;

            ComputeSize();
        }

        protected DrawingImageBase(MemoryStream stream) : this()
        {
            ImageBytes = null;

            ImageBytes = stream.ToArray();

            ComputeSize();
        }

        protected DrawingImageBase()
        {
            
        }

        public abstract void ComputeSize();

        public abstract DrawingImage ConvertTo16Bits(DrawingImage img);

        public Size Size { get; protected set; }
        public int Width { get { return Size.Width; } }
        public int Height { get { return Size.Height; } }

        public GrayScaleBuffer GrayScaleBuffer { get; protected set; }

        public byte[] GetBytes()
        {
            // When only the grayscale buffer exists, GetStreamInternal is called for its side
            // effects and its stream disposed at once; whatever ImageBytes then holds is returned,
            // possibly null.
            if (ImageBytes == null && GrayScaleBuffer != null)
            {
                using (GetStreamInternal())
                {
                }
            }
            return ImageBytes;
        }

        protected abstract MemoryStream GetStreamInternal();

        public Stream GetStream()
        {
            return GetStreamInternal();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool explicitDispose)
        {
            if (!_disposed)
            {
                _disposed = true;
                DisposeInternal();
                GC.SuppressFinalize(this);
            }
        }

        protected virtual void DisposeInternal()
        {
        }

        public DrawingImage Scale(Size newSize, Color backgroundColor)
        {
            var baseSize = Size;

            // Equal sizes skip scaling and wrap this image in a new DrawingImage.
            if (baseSize == newSize)
                return new DrawingImage(this);

            var size = ImageExtensions.GetSizeRespectingAspect(baseSize, newSize);
            var sizeRect = new Rectangle(0, 0, baseSize.Width, baseSize.Height);
            var canvasRect = new Rectangle
                             {
                                 X = GetCenterWithOffset(newSize.Width, size.Width),
                                 Y = GetCenterWithOffset(newSize.Height, size.Height),
                                 Width = size.Width,
                                 Height = size.Height
                             };

            return ScaleInternal(newSize, sizeRect, canvasRect, backgroundColor);
        }

        protected abstract DrawingImage ScaleInternal(Size newSize, Rectangle originalRect, Rectangle scaledRect, Color backgroundColor);

        public void GenerateGrayScaleBuffer()
        {
            if (ImageBytes == null)
                throw new InvalidDataException("ImageBytes is null");

            // The context is shared with every other caller asking for the same width, hence the
            // lock around extraction.
            var context = DrawingContextFactory.Get(Size);

            lock (context)
            {
                GrayScaleBuffer = context.ExtractGrayScale(this);
            }
        }

        public DrawingImage Scale(Size newSize)
        {
            return Scale(newSize, Color.Black);
        }

        /// <summary>
        /// Offset that centres a span inside a larger one, using integer halves: larger 640 and
        /// smaller 480 give 320 - 240 = 80. A smaller value at least as large as larger gives 0.
        /// </summary>
        private int GetCenterWithOffset(int larger, int smaller)
        {
            if (((float)smaller) / ((float)larger) >= 1)
                return 0;
            else
                return larger / 2 - smaller / 2;
        }

        protected static MemoryStream CopyStream(Stream stream)
        {
            var memoryStream = new MemoryStream();

            stream.CopyTo(memoryStream);

            // Rewound so the caller reads the copy from its start.
            memoryStream.Position = 0;

            return memoryStream;
        }

        /// <summary>
        /// Replaces the bytes only; Size and GrayScaleBuffer keep their previous values.
        /// </summary>
        public void UpdatePngBytes(byte[] pngBytes)
        {
            ImageBytes = pngBytes;
        }
    }
}
