using System;
using System.IO;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// The FTB-1 platform identification EEPROM (FTB1SUSI.EepromSize bytes) as a seekable stream,
    /// read and written through the embedded controller. Used by F1EepromAccess.
    /// </summary>
    internal sealed class SusiEcPlatformEepromStream : Stream
    {
        private FTB1EC ec = new FTB1EC();
        private long position;

        public override bool CanRead
        {
            get { return ec != null; }
        }

        public override bool CanSeek
        {
            get { return ec != null; }
        }

        public override bool CanWrite
        {
            get { return ec != null; }
        }

        public override long Length
        {
            get { return FTB1EC.FTB1SUSI.EepromSize; }
        }

        public override long Position
        {
            get { return position; }
            set { Seek(value, SeekOrigin.Begin); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            CheckArguments(buffer, offset, count);
            int available = (int)Math.Min(count, Length - position);
            if (available <= 0)
            {
                return 0;
            }
            // The native call fills a whole EEPROM-sized buffer from its start.
            byte[] data = new byte[FTB1EC.FTB1SUSI.EepromSize];
            ec.ReadPlatformIdentification((uint)position, (uint)available, data);
            Buffer.BlockCopy(data, 0, buffer, offset, available);
            position += available;
            return available;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            CheckArguments(buffer, offset, count);
            if (position + count > Length)
            {
                throw new IOException("The data does not fit in the platform EEPROM.");
            }
            byte[] data = new byte[FTB1EC.FTB1SUSI.EepromSize];
            Buffer.BlockCopy(buffer, offset, data, 0, count);
            ec.WritePlatformIdentification((uint)position, (uint)count, data);
            position += count;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            CheckOpen();
            long target = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? position + offset : Length + offset;
            if (target < 0 || target > Length)
            {
                throw new IOException("Position outside the platform EEPROM.");
            }
            position = target;
            return position;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Flush()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ec != null)
            {
                ec.Dispose();
                ec = null;
            }
            base.Dispose(disposing);
        }

        private void CheckArguments(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if (offset < 0 || count < 0 || offset + count > buffer.Length)
            {
                throw new ArgumentOutOfRangeException("count");
            }
        }

        private void CheckOpen()
        {
            if (ec == null)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
    }
}
