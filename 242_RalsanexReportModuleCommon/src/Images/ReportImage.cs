/*
 * Holds a named image as raw bytes, encoding a Bitmap to PNG when given one, and builds the
 * url(data:application/ibex-image,...) reference that the report's XSL-FO uses to point at it by
 * name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace Ralsanex.Report.Module.Common.Images
{
    public class ReportImage : IDisposable
    {
        private bool disposed;

        public String Name { get; private set; }

        public Byte[] Content { get; private set; }

        public ReportImage(String name, Byte[] content)
        {
            Name = name;
            Content = content;
        }

        /// <summary>
        /// The Bitmap is encoded to PNG bytes first; it is neither kept nor disposed here.
        /// </summary>
        public ReportImage(String name, Bitmap content)
            : this(name, ImageToByte(content))
        {
        }

        /// <summary>
        /// Returns the xsl-fo image name.
        /// </summary>
        public String GetXslFoName()
        {
            return String.Format(@"url(data:application/ibex-image,{0})", Name);
        }

        private static Byte[] ImageToByte(Image img)
        {
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // Only the byte array reference is dropped, so Content reads null afterwards; the
                // disposed flag makes later calls do nothing.
                Content = null;
            }

            disposed = true;

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
