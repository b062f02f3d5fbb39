/*
 * Wraps a file on the device reached through an IRAPISession as a seekable .NET Stream. The
 * constructor maps FileMode, FileAccess and FileShare onto CeCreateFile's creation, access and
 * share values. Every later member forwards to the session's Ce* file calls using the stored
 * handle. After each remote call the code first throws the HRESULT from CeRapiGetError, then
 * checks the call's own failure value and throws a Win32Exception built from CeGetLastError. The
 * handle field is the open/closed state: each reading, writing or seeking member treats
 * INVALID_HANDLE_VALUE as disposed.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.Rapi
{
    /// <summary>
    /// A <see cref="Stream"/> to a file on a remote device.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public sealed class RapiFileStream : Stream
    {
        /// <summary>Create a file stream that can read and write.</summary>
        /// <param name="session">The session that owns this file stream.</param>
        /// <param name="path">The path of the file.</param>
        /// <param name="mode">How the file is to be opened.</param>
        internal RapiFileStream(IRAPISession session, string path, FileMode mode)
            : this(session, path, mode, FileAccess.ReadWrite, FileShare.Read)
        {
        }

        /// <summary>Create a file stream that can read and/or write.</summary>
        /// <param name="session">The session that owns this file stream.</param>
        /// <param name="path">The path of the file.</param>
        /// <param name="mode">How the file is to be opened.</param>
        /// <param name="access">Whether the file is to be opened for read, write, or both.</param>
        internal RapiFileStream(IRAPISession session, string path, FileMode mode, FileAccess access)
            : this(session, path, mode, access, FileShare.Read)
        {
        }

        /// <summary>
        /// Starts at INVALID_HANDLE_VALUE and is set back to it by Dispose, so the same sentinel
        /// marks both a never-opened and a closed stream.
        /// </summary>
        private IntPtr handle = SafeNativeMethods.INVALID_HANDLE_VALUE;

        /// <summary>Create a file stream that can read and/or write.</summary>
        /// <param name="session">The session that owns this file stream.</param>
        /// <param name="path">The path of the file.</param>
        /// <param name="mode">How the file is to be opened.</param>
        /// <param name="access">Whether the file is to be opened for read, write, or both.</param>
        /// <param name="share">How other processes are allowed to share access to the file.</param>
        internal RapiFileStream(IRAPISession session, string path, FileMode mode, FileAccess access, FileShare share)
        {
            this.session = session;

            // Stays 0 if mode is none of the six FileMode cases below, and is then passed to
            // CeCreateFile unchanged.
            int creationDisposition = 0;

            uint desiredAccess = 0;
            int shareMode = 0;

            switch (mode)
            {
                case FileMode.CreateNew:
                    creationDisposition = 1; //  CREATE_NEW
                    break;

                case FileMode.Create:
                    creationDisposition = 2; //  CREATE_ALWAYS
                    break;

                case FileMode.Open:
                    creationDisposition = 3; //  OPEN_EXISTING
                    break;

                case FileMode.OpenOrCreate:
                    creationDisposition = 4; //  OPEN_ALWAYS
                    break;

                case FileMode.Truncate:
                    creationDisposition = 5; // TRUNCATE_EXISTING
                    break;

                // Append has no creation value of its own: the file is opened or created like
                // OpenOrCreate, and the pointer is moved to the end at the close of the
                // constructor.
                case FileMode.Append:
                    creationDisposition = 4; //  OPEN_ALWAYS
                    break;
            }

            // Read and Write are tested separately, so ReadWrite sets both generic bits.
            if((access & FileAccess.Read) == FileAccess.Read)
            {
                desiredAccess |= 0x80000000u; // GENERIC_READ
            }
            
            if((access & FileAccess.Write) == FileAccess.Write)
            {
                desiredAccess |= 0x40000000u; // GENERIC_WRITE
            }

            // Only the Read and Write sharing flags are mapped; other FileShare bits such as
            // Delete add nothing to shareMode.
            if ((share & FileShare.Read) == FileShare.Read)
            {
                shareMode |= 1; // FILE_SHARE_READ
            }

            if ((share & FileShare.Write) == FileShare.Write)
            {
                shareMode |= 2; // FILE_SHARE_WRITE
            }
 
            // No security attributes or template handle are passed, and the file gets normal
            // attributes.
            this.handle = this.session.CeCreateFile(path, desiredAccess, shareMode, IntPtr.Zero, creationDisposition, 128u /* FILE_ATTRIBUTE_NORMAL */, IntPtr.Zero);
            // CeRapiGetError reports whether the remote call itself went through.
            // ThrowExceptionForHR throws only for a failing HRESULT, so a transport failure
            // surfaces before the handle is examined.
            int hresult = this.session.CeRapiGetError();

            Marshal.ThrowExceptionForHR(hresult);

            // A failed open on the device returns INVALID_HANDLE_VALUE, and the device's own error
            // code is fetched with CeGetLastError.
            if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new System.ComponentModel.Win32Exception(this.session.CeGetLastError());
            }

            // The access value is recorded only once the handle is valid, and it later drives
            // CanRead and CanWrite.
            this.access = access;

            // Seeking here uses the just-opened handle, so writing starts after the existing
            // content; later Seek calls can still move the pointer back.
            if (mode == FileMode.Append)
            {
                this.Seek(0, SeekOrigin.End);
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // The handle is reset after closing so a second Dispose does not close it again.
            // base.Dispose runs in finally even if CeCloseHandle throws.
            try
            {
                if (this.handle != SafeNativeMethods.INVALID_HANDLE_VALUE)
                {
                    this.session.CeCloseHandle(this.handle);
                    this.handle = SafeNativeMethods.INVALID_HANDLE_VALUE;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private readonly FileAccess access = FileAccess.ReadWrite;

        private readonly IRAPISession session;

        /// <inheritdoc />
        public override bool CanRead
        {
            get { return (this.access & FileAccess.Read) == FileAccess.Read; }
        }

        /// <inheritdoc />
        public override bool CanWrite
        {
            get { return (this.access & FileAccess.Write) == FileAccess.Write; }
        }

        /// <inheritdoc />
        public override bool CanSeek
        {
            // Always true, since every position change goes through CeSetFilePointer on the
            // handle.
            get { return true; }
        }

        /// <inheritdoc />
        public override bool CanTimeout
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override long Length
        {
            get
            {
                if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
                {
                    throw new ObjectDisposedException(this.GetType().FullName);
                }

                uint nFileSizeHigh;

                // The size comes back in two halves: the low 32 bits as the return value and the
                // high 32 bits through the out parameter.
                uint nFileSizeLow = this.session.CeGetFileSize(this.handle, out nFileSizeHigh);
                int hresult = this.session.CeRapiGetError();

                Marshal.ThrowExceptionForHR(hresult);

                // uint.MaxValue is also a valid low half for a large file, so it counts as failure
                // only when CeGetLastError is non-zero.
                if (nFileSizeLow == uint.MaxValue)
                {
                    int lastError = this.session.CeGetLastError();
                    if (lastError != 0)
                    {
                        throw new System.ComponentModel.Win32Exception(lastError);
                    }
                }

                // Example: high 1 and low 0x10 give (1 << 32) | 16 = 4294967312.
                return (long)nFileSizeHigh << 32 | nFileSizeLow;
            }
        }

        /// <inheritdoc />
        public override long Position
        {
            get
            {
                if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
                {
                    throw new ObjectDisposedException(this.GetType().FullName);
                }

                int lpHi = 0;

                // Moving by zero from the current position leaves the pointer where it is and
                // returns it; lpHi comes back holding the high half.
                uint lowPart = this.session.CeSetFilePointer(this.handle, 0, ref lpHi, 1); // FILE_CURRENT
                int hresult = this.session.CeRapiGetError();

                Marshal.ThrowExceptionForHR(hresult);


                if (lowPart == uint.MaxValue)
                {
                    int lastError = this.session.CeGetLastError();
                    if (lastError != 0)
                    {
                        throw new System.ComponentModel.Win32Exception(lastError);
                    }
                }

                return (long)lpHi << 32 | lowPart;
            }
            set
            {
                if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
                {
                    throw new ObjectDisposedException(this.GetType().FullName);
                }

                // The 64-bit value is split: the high 32 bits go in by reference and the cast to
                // int keeps the low 32 bits. Example: 5000000000 gives high 1 and low 0x2A05F200.
                int distLoWord = (int)(value >> 32);
                uint lowPart = this.session.CeSetFilePointer(this.handle, (int)value, ref distLoWord, 0); // FILE_BEGIN
                int hresult = this.session.CeRapiGetError();

                Marshal.ThrowExceptionForHR(hresult);

                // The same ambiguous uint.MaxValue rule as in the getter applies here.
                if (lowPart == uint.MaxValue)
                {
                    int lastError = this.session.CeGetLastError();
                    if (lastError != 0)
                    {
                        throw new System.ComponentModel.Win32Exception(lastError);
                    }
                }
            }
        }
 
        /// <inheritdoc />
        public override void Flush()
        {
        }

        /// <inheritdoc />
        public override long Seek(long offset, SeekOrigin origin)
        {
            if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            int moveMethod;
            // Any origin other than Current or End, including Begin, is measured from the start of
            // the file.
            switch (origin)
            {
                case SeekOrigin.Current:
                    moveMethod = 1; // FILE_CURRENT
                    break;

                case SeekOrigin.End:
                    moveMethod = 2; // FILE_END
                    break;

                default:
                    moveMethod = 0; // FILE_BEGIN
                    break;
            }

            // The high half of the offset goes in and the high half of the new position comes out,
            // because CeSetFilePointer overwrites distHiWord through the ref.
            int distHiWord = (int)(offset >> 32);

            uint lowPart = this.session.CeSetFilePointer(this.handle, (int)offset, ref distHiWord, moveMethod);
            int hresult = this.session.CeRapiGetError();

            Marshal.ThrowExceptionForHR(hresult);

            if (lowPart == uint.MaxValue)
            {
                int lastError = this.session.CeGetLastError();
                if (lastError != 0)
                {
                    throw new System.ComponentModel.Win32Exception(lastError);
                }
            }

            // The result is the new absolute position, rebuilt from both halves as in Length.
            return (long)distHiWord << 32 | lowPart;
        }

        /// <inheritdoc />
        public override void SetLength(long value)
        {
            if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            // The end of file is set where the pointer stands, so the pointer is moved to value
            // first and stays there afterwards.
            int distHiWord = (int)(value >> 32);
            uint lowPart = this.session.CeSetFilePointer(this.handle, (int)value, ref distHiWord, 0); // FILE_BEGIN
            int hresult = this.session.CeRapiGetError();

            Marshal.ThrowExceptionForHR(hresult);

            if (lowPart == uint.MaxValue)
            {
                int lastError = this.session.CeGetLastError();
                if (lastError != 0)
                {
                    throw new System.ComponentModel.Win32Exception(lastError);
                }
            }

            // CeSetEndOfFile reports failure with zero, unlike the pointer calls, which use
            // uint.MaxValue.
            int succeeded = this.session.CeSetEndOfFile(this.handle);
            hresult = this.session.CeRapiGetError();

            Marshal.ThrowExceptionForHR(hresult);

            if (succeeded == 0)
            {
                throw new System.ComponentModel.Win32Exception(this.session.CeGetLastError());
            }
        }

        /// <inheritdoc />
        public override int ReadByte()
        {
            if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            byte[] buffer = new byte[1];
            int bytesRead;
            int succeeded = this.session.CeReadFile(this.handle, buffer, 1, out bytesRead, IntPtr.Zero);
            int hresult = this.session.CeRapiGetError();

            Marshal.ThrowExceptionForHR(hresult);

            if (succeeded == 0)
            {
                throw new System.ComponentModel.Win32Exception(this.session.CeGetLastError());
            }

            // A successful read of zero bytes means end of file, which Stream signals with -1.
            if (bytesRead == 0)
            {
                return -1;
            }

            return buffer[0];
        }

        /// <inheritdoc />
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            int bytesRead;
            // With offset 0 the remote read fills the caller's buffer directly.
            if (offset == 0)
            {
                int succeeded = this.session.CeReadFile(this.handle, buffer, count, out bytesRead, IntPtr.Zero);
                int hresult = this.session.CeRapiGetError();

                Marshal.ThrowExceptionForHR(hresult);

                if (succeeded == 0)
                {
                    throw new System.ComponentModel.Win32Exception(this.session.CeGetLastError());
                }
            }
            else
            {
                // For a non-zero offset the data is read into a temporary array of count bytes.
                // Only the bytesRead bytes actually received are copied into buffer at offset.
                byte[] buf = new byte[count];

                int succeeded = this.session.CeReadFile(this.handle, buf, count, out bytesRead, IntPtr.Zero);
                int hresult = this.session.CeRapiGetError();

                Marshal.ThrowExceptionForHR(hresult);

                if (succeeded == 0)
                {
                    throw new System.ComponentModel.Win32Exception(this.session.CeGetLastError());
                }

                Buffer.BlockCopy(buf, 0, buffer, offset, bytesRead);
            }

            // Zero means end of file; a short count is returned as is, without retrying.
            return bytesRead;
        }

        /// <inheritdoc />
        public override void WriteByte(byte value)
        {
            if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            byte[] buffer = new byte[] { value };
            int bytesWritten;
            int succeeded = this.session.CeWriteFile(this.handle, buffer, 1, out bytesWritten, IntPtr.Zero);
            int hresult = this.session.CeRapiGetError();

            Marshal.ThrowExceptionForHR(hresult);

            if (succeeded == 0)
            {
                throw new System.ComponentModel.Win32Exception(this.session.CeGetLastError());
            }
        }

        /// <inheritdoc />
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (this.handle == SafeNativeMethods.INVALID_HANDLE_VALUE)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            int bytesWritten;
            if (offset == 0)
            {
                int succeeded = this.session.CeWriteFile(this.handle, buffer, count, out bytesWritten, IntPtr.Zero);
                int hresult = this.session.CeRapiGetError();

                Marshal.ThrowExceptionForHR(hresult);

                if (succeeded == 0)
                {
                    throw new System.ComponentModel.Win32Exception(this.session.CeGetLastError());
                }
            }
            else
            {
                // The slice starting at offset is copied into a fresh array because CeWriteFile
                // takes no offset and writes from the start of the array it is given.
                byte[] buf = new byte[count];
                Buffer.BlockCopy(buffer, offset, buf, 0, count);

                int succeeded = this.session.CeWriteFile(this.handle, buf, count, out bytesWritten, IntPtr.Zero);
                int hresult = this.session.CeRapiGetError();

                Marshal.ThrowExceptionForHR(hresult);

                if (succeeded == 0)
                {
                    throw new System.ComponentModel.Win32Exception(this.session.CeGetLastError());
                }
            }
        }
    }
}
