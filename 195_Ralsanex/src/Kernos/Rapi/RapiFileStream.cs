/*
 * Exposes a file on the device as a .NET Stream, forwarding every read, write and pointer move
 * through the IRAPISession as a session call. The constructor turns FileMode, FileAccess and
 * FileShare into the numeric arguments of CeCreateFile and keeps the returned handle. The handle
 * also marks disposal: the data and position members compare it against INVALID_HANDLE_VALUE, and
 * Dispose resets it to that value after closing. Positions are 64-bit on the .NET side but are
 * passed as a low 32-bit word plus a separate high word, which Seek, Position and SetLength split
 * and rejoin. No data is held in a local buffer.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    public sealed class RapiFileStream : System.IO.Stream
    {
        /// <summary>
        /// Session shared with the RapiFile that created this stream; the handle is used only
        /// through it.
        /// </summary>
        private IRAPISession session;
        /// <summary>
        /// Access requested at open, kept only to answer CanRead and CanWrite; Read and Write do
        /// not consult it.
        /// </summary>
        private System.IO.FileAccess access;
        /// <summary>
        /// An invalid value means there is no open file: Dispose skips the close, and the data and
        /// position members throw ObjectDisposedException.
        /// </summary>
        private IntPtr handle = SafeNativeMethods.INVALID_HANDLE_VALUE;

        /// <summary>
        /// Defaults to ReadWrite access and FileShare.Read.
        /// </summary>
        internal RapiFileStream(IRAPISession session, string path, System.IO.FileMode mode)
            : this(session, path, mode, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read)
        {
            return;
        }

        /// <summary>
        /// Defaults sharing to FileShare.Read.
        /// </summary>
        internal RapiFileStream(IRAPISession session, string path, System.IO.FileMode mode, System.IO.FileAccess access)
            : this(session, path, mode, access, System.IO.FileShare.Read)
        {
            return;
        }

        internal RapiFileStream(IRAPISession session, string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share)
        {
            this.session = session;

            // Creation value for CeCreateFile; a FileMode not listed in the switch leaves it at 0.
            int ceMode = 0;
            switch(mode)
            {
                case System.IO.FileMode.CreateNew:
                    {
                        ceMode = 1;
                        break;
                    }
                case System.IO.FileMode.Create:
                    {
                        ceMode = 2;
                        break;
                    }
                case System.IO.FileMode.Open:
                    {
                        ceMode = 3;
                        break;
                    }
                case System.IO.FileMode.OpenOrCreate:
                    {
                        ceMode = 4;
                        break;
                    }
                case System.IO.FileMode.Truncate:
                    {
                        ceMode = 5;
                        break;
                    }
                // Append opens like OpenOrCreate and moves to the end only after the handle is
                // obtained, at the bottom of this constructor.
                case System.IO.FileMode.Append:
                    {
                        ceMode = 4;
                        break;
                    }
            }

            // Read and Write set separate high bits, so ReadWrite, which contains both flags,
            // yields 0xC0000000.
            uint ceAccess = 0;
            if((access & System.IO.FileAccess.Read) == System.IO.FileAccess.Read)
            {
                ceAccess |= 0x80000000u;
            }
            if((access & System.IO.FileAccess.Write) == System.IO.FileAccess.Write)
            {
                ceAccess |= 0x40000000u;
            }

            // Only the Read and Write share flags are translated; Delete and Inheritable add
            // nothing, and FileShare.None gives 0.
            int ceShare = 0;
            if((share & System.IO.FileShare.Read) == System.IO.FileShare.Read)
            {
                ceShare |= 1;
            }
            if((share & System.IO.FileShare.Write) == System.IO.FileShare.Write)
            {
                ceShare |= 2;
            }

            // The session error is checked first and then the handle; an invalid handle is
            // reported with the device's last error.
            this.handle = this.session.CeCreateFile(path, ceAccess, ceShare, IntPtr.Zero, ceMode, 128u, IntPtr.Zero);
            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                int lastError = session.CeGetLastError();
                throw new Win32Exception(lastError);
            }

            // Stored only after the open has succeeded.
            this.access = access;

            // Seeking to the end with offset 0 places the next write after the existing content;
            // for a new file that is position 0.
            if(mode == System.IO.FileMode.Append)
            {
                this.Seek(0, System.IO.SeekOrigin.End);
            }
        }

        /// <summary>
        /// Closes the remote handle once. Resetting it makes a second Dispose a no-op and makes
        /// later calls throw ObjectDisposedException. The base call runs even if closing throws.
        /// </summary>
        override protected void Dispose(bool disposing)
        {
            try
            {
                if(this.handle != SafeNativeMethods.INVALID_HANDLE_VALUE)
                {
                    session.CeCloseHandle(this.handle);
                    this.handle = SafeNativeMethods.INVALID_HANDLE_VALUE;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override bool CanRead
        {
            get
            {
                return (this.access & System.IO.FileAccess.Read) == System.IO.FileAccess.Read;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return (this.access & System.IO.FileAccess.Write) == System.IO.FileAccess.Write;
            }
        }

        /// <summary>
        /// Always true, because positioning is a session call on the handle rather than anything
        /// held locally.
        /// </summary>
        public override bool CanSeek
        {
            get
            {
                return true;
            }
        }

        public override bool CanTimeout
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The size arrives as a low word return value and a high word out parameter. Failure also
        /// returns a low word of uint.MaxValue, so that value counts as an error only when
        /// CeGetLastError is nonzero. For example, high 1 and low 0xFFFFFFFF with no error give
        /// 8589934591.
        /// </summary>
        public override long Length
        {
            get
            {
                if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
                {
                    throw new ObjectDisposedException(this.GetType().FullName);
                }

                uint sizeHigh;
                uint size;

                size = session.CeGetFileSize(this.handle, out sizeHigh);
                
                int hresult = this.session.CeRapiGetError();
                if(hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);
                }

                if(size == uint.MaxValue)
                {
                    int lastError = this.session.CeGetLastError();
                    if(lastError != 0)
                    {
                        throw new Win32Exception(lastError);
                    }
                }

                long fileSize = (long)sizeHigh;
                fileSize <<= 32;
                fileSize |= size;

                return fileSize;
            }
        }

        /// <summary>
        /// Reads the pointer by moving it 0 bytes from the current position (method 1), which
        /// leaves the position unchanged. The high and low words are then joined, so posHigh 1 and
        /// pos 5 give 4294967301.
        /// </summary>
        public override long Position
        {
            get
            {
                if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
                {
                    throw new ObjectDisposedException(this.GetType().FullName);
                }

                int posHigh = 0;
                uint pos;

                pos = session.CeSetFilePointer(this.handle, 0, ref posHigh, 1);

                int hresult = this.session.CeRapiGetError();
                if(hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);
                }

                if(pos == uint.MaxValue)
                {
                    int lastError = this.session.CeGetLastError();
                    if(lastError != 0)
                    {
                        throw new Win32Exception(lastError);
                    }
                }

                long realPos = posHigh;
                realPos <<= 32;
                realPos |= pos;

                return realPos;
            }
            // Splits value into a high word, value >> 32, and a low word, (int)value, which keeps
            // the low 32 bits as a bit pattern. It then moves from the beginning (method 0); for
            // example, 4294967301 sends high 1 and low 5.
            set
            {
                if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
                {
                    throw new ObjectDisposedException(this.GetType().FullName);
                }

                int posHigh = (int)(value >> 32);
                uint pos;

                pos = session.CeSetFilePointer(this.handle, (int)value, ref posHigh, 0);

                int hresult = this.session.CeRapiGetError();
                if(hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);
                }

                if(pos == uint.MaxValue)
                {
                    int lastError = this.session.CeGetLastError();
                    if(lastError != 0)
                    {
                        throw new Win32Exception(lastError);
                    }
                }
            }
        }

        /// <summary>
        /// Writes go straight to CeWriteFile with no local buffer, so there is nothing to push.
        /// </summary>
        public override void Flush()
        {
            return;
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            // Maps SeekOrigin to 0, 1 or 2; an undefined origin value falls into the default label
            // and is treated as Begin.
            int moveMethod;
            switch(origin)
            {
                default:
                case System.IO.SeekOrigin.Begin:
                    {
                        moveMethod = 0;
                        break;
                    }
                case System.IO.SeekOrigin.Current:
                    {
                        moveMethod = 1;
                        break;
                    }
                case System.IO.SeekOrigin.End:
                    {
                        moveMethod = 2;
                        break;
                    }
            }

            // Split as in the Position setter. A negative offset keeps its sign across both words:
            // -1 sends high -1 and low -1.
            int posHigh = (int)(offset >> 32);
            uint pos;

            pos = session.CeSetFilePointer(this.handle, (int)offset, ref posHigh, moveMethod);

            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(pos == uint.MaxValue)
            {
                int lastError = this.session.CeGetLastError();
                if(lastError != 0)
                {
                    throw new Win32Exception(lastError);
                }
            }

            // Returns the new absolute position, rebuilt from the updated high word and the low
            // word result.
            long realPos = posHigh;
            realPos <<= 32;
            realPos |= pos;

            return realPos;
        }

        /// <summary>
        /// Moves the pointer to value from the beginning and then marks that spot as the end of
        /// file. The file then ends at value and the position is left at value.
        /// </summary>
        public override void SetLength(long value)
        {
            if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            int posHigh = (int)(value >> 32);
            uint pos;

            pos = session.CeSetFilePointer(this.handle, (int)value, ref posHigh, 0);

            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(pos == uint.MaxValue)
            {
                int lastError = this.session.CeGetLastError();
                if(lastError != 0)
                {
                    throw new Win32Exception(lastError);
                }
            }

            // Checked like the other calls: the session error first, then a zero result with the
            // device's last error.
            int result = session.CeSetEndOfFile(this.handle);

            hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(result == 0)
            {
                int lastError = this.session.CeGetLastError();
                throw new Win32Exception(lastError);
            }

            return;
        }

        /// <summary>
        /// Reads one byte through a one-element array. A successful call that reads zero bytes
        /// means end of file and returns -1; otherwise the byte is returned as 0 to 255.
        /// </summary>
        public override int ReadByte()
        {
            if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            int bytesRead;
            byte[] buffer = new byte[1];
            int ret = session.CeReadFile(this.handle, buffer, 1, out bytesRead, IntPtr.Zero);
            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(ret == 0)
            {
                int lastError = this.session.CeGetLastError();
                throw new Win32Exception(lastError);
            }

            if(bytesRead == 0)
            {
                return -1;
            }

            return (int)(buffer[0]);
        }

        /// <summary>
        /// With offset 0 the caller's buffer goes straight to CeReadFile. Otherwise a temporary
        /// array of count bytes is read, and only bytesRead bytes are copied into buffer at offset.
        /// The result can be less than count, and is 0 at end of file; arguments are not
        /// range-checked here.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            int bytesRead;

            if(offset == 0)
            {
                int ret = session.CeReadFile(this.handle, buffer, count, out bytesRead, IntPtr.Zero);
                int hresult = this.session.CeRapiGetError();
                if(hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);
                }

                if(ret == 0)
                {
                    int lastError = this.session.CeGetLastError();
                    throw new Win32Exception(lastError);
                }
            }
            else
            {
                byte[] tmpBuffer = new byte[count];

                int ret = session.CeReadFile(this.handle, tmpBuffer, count, out bytesRead, IntPtr.Zero);
                int hresult = this.session.CeRapiGetError();
                if(hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);
                }

                if(ret == 0)
                {
                    int lastError = this.session.CeGetLastError();
                    throw new Win32Exception(lastError);
                }

                Buffer.BlockCopy(tmpBuffer, 0, buffer, offset, bytesRead);
            }

            return bytesRead;
        }

        /// <summary>
        /// Wraps the byte in a one-element array; bytesWritten is not examined, so success is
        /// judged by the call result alone.
        /// </summary>
        public override void WriteByte(byte value)
        {
            if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            byte[] buffer = new byte[1];
            buffer[0] = value;

            int bytesWritten;

            int ret = session.CeWriteFile(this.handle, buffer, 1, out bytesWritten, IntPtr.Zero);
            int hresult = this.session.CeRapiGetError();
            if(hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);
            }

            if(ret == 0)
            {
                int lastError = this.session.CeGetLastError();
                throw new Win32Exception(lastError);
            }

            return;
        }

        /// <summary>
        /// Splits on offset as Read does: offset 0 passes buffer directly, and any other offset
        /// first copies count bytes from that point into a temporary array. For example, offset 4
        /// and count 3 send buffer[4] through buffer[6].
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if(this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            int bytesWritten;

            if(offset == 0)
            {
                int ret = session.CeWriteFile(this.handle, buffer, count, out bytesWritten, IntPtr.Zero);
                int hresult = this.session.CeRapiGetError();
                if(hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);
                }

                if(ret == 0)
                {
                    int lastError = this.session.CeGetLastError();
                    throw new Win32Exception(lastError);
                }
            }
            else
            {
                byte[] tmpBuffer = new byte[count];
                Buffer.BlockCopy(buffer, offset, tmpBuffer, 0, count);

                int ret = session.CeWriteFile(this.handle, tmpBuffer, count, out bytesWritten, IntPtr.Zero);
                int hresult = this.session.CeRapiGetError();
                if(hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);
                }

                if(ret == 0)
                {
                    int lastError = this.session.CeGetLastError();
                    throw new Win32Exception(lastError);
                }
            }

            return;
        }
    }
}
