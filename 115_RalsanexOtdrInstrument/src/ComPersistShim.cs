using System;
using System.Runtime.InteropServices;
using IPropertyBag = Ralsanex.Kernos.SerializationInfoRegistryFile.IPropertyBag;
using System.Runtime.InteropServices.ComTypes;

namespace Ralsanex.Otdr.Instrument {
	/// <summary>
	/// Forwards property bag and stream calls to the wrapped COM object.
	/// </summary>
	[
		ClassInterface(ClassInterfaceType.None)
	]
	public class ComPersistShim :  MarshalByRefObject, IPropertyBag, IStream {

        /// <summary>
        /// Only one of these is set, depending on which constructor was used. Calling members of
        /// the other interface dereferences a null field.
        /// </summary>
        IPropertyBag propertyBag;
        IStream stream;

        /// <summary>
        /// Property bag constructor
        /// </summary>
        /// <param name="propertyBag">Property bag to use for the shim</param>
        [CLSCompliant(false)]
        public ComPersistShim(IPropertyBag propertyBag) {
            // The shim only forwards calls; it does not release or own the wrapped object.
            this.propertyBag = propertyBag;
        }

        /// <summary>
        /// Stream constructor
        /// </summary>
        /// <param name="stream">Stream to use for the shim</param>
        public ComPersistShim(IStream stream) {
            // The wrapped stream is not copied, so its position and state are shared with the
            // caller.
            this.stream = stream;
        }

        #region IStream Members

        /// <summary>Forwards to the wrapped stream.</summary>
        public void Clone(out IStream ppstm) { stream.Clone(out ppstm); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void Commit(int grfCommitFlags) { stream.Commit(grfCommitFlags); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { stream.CopyTo(pstm, cb, pcbRead, pcbWritten); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void LockRegion(long libOffset, long cb, int dwLockType) { stream.LockRegion(libOffset, cb, dwLockType); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void Read(byte[] pv, int cb, IntPtr pcbRead) { stream.Read(pv, cb, pcbRead); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void Revert() { stream.Revert(); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition) { stream.Seek(dlibMove, dwOrigin, plibNewPosition); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void SetSize(long libNewSize) { stream.SetSize(libNewSize); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag) { stream.Stat(out pstatstg, grfStatFlag); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { stream.UnlockRegion(libOffset, cb, dwLockType); }

        /// <summary>Forwards to the wrapped stream.</summary>
        public void Write(byte[] pv, int cb, IntPtr pcbWritten) { stream.Write(pv, cb, pcbWritten); }

        #endregion

        #region IPropertyBag Members

        /// <summary>Forwards to the wrapped property bag.</summary>
        public int Read(string propertyName, ref object value, object errorLog) { return propertyBag.Read(propertyName, ref value, errorLog); }

        /// <summary>Forwards to the wrapped property bag.</summary>
        public void Write(string propertyName, ref object value) { propertyBag.Write(propertyName, ref value); }

        #endregion

    }
}
