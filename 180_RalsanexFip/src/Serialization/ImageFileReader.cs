/*
 * Reads the whole stream as one image and wraps it as a CmaxV2 measure, returning null on any
 * failure.
 */
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using System;
using System.IO;

namespace Ralsanex.Fip.Serialization
{
    internal class ImageFileReader : FileReaderBase
    {
        public ImageFileReader(Stream stream, bool disposeStream)
            : base(stream, disposeStream)
        {
        }

        public override OpticalData Read()
        {
            try
            {
                // Any exception, such as unreadable image data, returns null.
                return new CmaxV2Measure(new DrawingImage(Stream), true).AsOpticalData();
            }
            catch (Exception) { return null; }
        }
    }
}
