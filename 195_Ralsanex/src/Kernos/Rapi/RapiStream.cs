using System;
using System.IO;
using System.Runtime.InteropServices;
using ComIStream = System.Runtime.InteropServices.ComTypes.IStream;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>
    /// The stream a device function opened by RapiDevice.Invoke in stream mode talks through: the
    /// IStream pointer RAPI handed back, as a Stream.
    /// </summary>
    public sealed class RapiStream : Stream
    {
        private ComIStream stream;

        internal RapiStream(IntPtr pStream)
        {
            stream = (ComIStream)Marshal.GetObjectForIUnknown(pStream);
            Marshal.Release(pStream);
        }

        public override bool CanRead
        {
            get { return stream != null; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return stream != null; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            byte[] data = offset == 0 ? buffer : new byte[count];
            IntPtr pRead = Marshal.AllocHGlobal(4);
            try
            {
                stream.Read(data, count, pRead);
                int read = Marshal.ReadInt32(pRead);
                if (data != buffer)
                    Buffer.BlockCopy(data, 0, buffer, offset, read);
                return read;
            }
            finally
            {
                Marshal.FreeHGlobal(pRead);
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] data = buffer;
            if (offset != 0)
            {
                data = new byte[count];
                Buffer.BlockCopy(buffer, offset, data, 0, count);
            }
            stream.Write(data, count, IntPtr.Zero);
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (stream != null)
            {
                Marshal.ReleaseComObject(stream);
                stream = null;
            }
            base.Dispose(disposing);
        }
    }
}
