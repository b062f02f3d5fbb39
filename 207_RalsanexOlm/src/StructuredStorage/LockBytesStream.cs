/*
 * Adapts a .NET Stream to the COM ILockBytes byte-array interface, so structured-storage code can
 * read and write it at absolute offsets. ReadAt and WriteAt both move the one shared stream's
 * Position before each transfer, so no call relies on where an earlier call left it. Stat builds
 * its report from the stream's current length and the mode cached at construction. Region locking
 * is refused with a COM error.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Ralsanex.Olm.StructuredStorage.ComTypes;

namespace Ralsanex.Olm.StructuredStorage
{
    /// <summary>
    /// Represents a .NET Framework <see cref="System.IO.Stream"/> as an <see cref="ILockBytes"/> COM object.
    /// </summary>
    [ComVisible(true), Guid("8633AEA1-DA6C-4E65-8471-D5AAABC5BC67")]
    internal class LockBytesStream : ILockBytes
    {
        /// <summary>
        /// HRESULT carried by the COMException that both region-lock methods throw.
        /// </summary>
        private const int STG_E_INVALIDFUNCTION = unchecked((int)0x80030001);

        /// <summary>
        /// The underlying <see cref="Stream"/>.
        /// </summary>
        private System.IO.Stream stream;

        // cache the STGM because we can't read the Stream object
        // to know if was open for readonly (i.e. STGM.READ), or shared (i.e. STGM.SHARE_DENY_NONE).

        private STGM mode;
        /// <summary>
        /// A null stream is rejected at once; the mode is stored as given and is used only when
        /// Stat reports it.
        /// </summary>
        public LockBytesStream(Stream stream, STGM mode)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            this.stream = stream;
            this.mode = mode;
        }

        public int ReadAt(long ulOffset, byte[] pv, int cb)
        {
            // Position is set first because reads and writes share one stream. The result is
            // whatever Stream.Read returns, which can be less than cb near the end: with length
            // 100, offset 90 and cb 20, the result is 10.
            stream.Position = ulOffset;
            int res = stream.Read(pv, 0, cb);
            return res;
        }

        public int WriteAt(long ulOffset, byte[] pv, int cb)
        {
            // A zero or negative count writes nothing and reports 0 bytes.
            if (cb <= 0)
                return 0;
            // The stream grows before a write that ends past its length: with length 100, offset
            // 90 and cb 20, the length becomes 110. The method always reports cb bytes as written.
            if (ulOffset + cb > stream.Length)
            {
                stream.SetLength(ulOffset + cb);
            }
            stream.Position = ulOffset;
            stream.Write(pv, 0, cb);
            return cb;
        }
        public void Flush()
        {
            // Read-only streams are not flushed.
            if (stream.CanWrite)
                stream.Flush();
        }
        public void SetSize(long cb)
        {
            stream.SetLength(cb);
        }
        public void LockRegion(long libOffset, long cb, LOCKTYPE dwLockType)
        {
            // Locking is not supported, which matches the grfLocksSupported value of 0 that Stat
            // reports.
            throw new COMException("", STG_E_INVALIDFUNCTION);
        }

        public void UnlockRegion(long libOffset, long cb, LOCKTYPE dwLockType)
        {
            throw new COMException("", STG_E_INVALIDFUNCTION);
        }
        public void Stat(out STATSTG pstatstg, STATFLAG grfStatFlag)
        {
            // Name and timestamps are left empty; only type, size and the cached mode carry
            // information.
            pstatstg.pwcsName = null;
            pstatstg.type = STGTY.LOCKBYTES;
            pstatstg.cbSize = stream.Length;
            pstatstg.mtime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            pstatstg.ctime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            pstatstg.atime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            pstatstg.grfMode = mode;
            pstatstg.grfLocksSupported = 0;
            pstatstg.clsid = Guid.Empty;
            pstatstg.grfStateBits = 0;
            pstatstg.reserved = 0;
        }

    }
}
