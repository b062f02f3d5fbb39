/*
 * Wraps a COM collection of software packages in a .NET class that has no body of its own. The
 * runtime forwards reads of Count, the Item indexer and enumeration to the COM object. Items come
 * back as object, so callers cast each one to the type they expect.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComSoftwarePackageListClass
    [Guid("0ECFA61E-3D8E-4FAE-B9D0-45DDDE2C4A44")]
    [ComImport()]
    [ClassInterface(((short)0))]
    public class ComSoftwarePackageListClass : ISoftwarePackageList, ComSoftwarePackageList, IEnumerable {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// IndexerName keeps the indexer's metadata name as Item. That matches dispatch ID 0, the
        /// default member that late-bound COM callers use.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
