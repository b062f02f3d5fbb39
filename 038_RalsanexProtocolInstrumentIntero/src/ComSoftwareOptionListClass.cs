/*
 * Presents a COM-owned list of software options to .NET callers. Every member is extern, so each
 * call runs in the COM object through the runtime's interop layer, and callers read the list
 * through Count, the Item indexer or foreach.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComSoftwareOptionListClass
    [Guid("05F72C6F-8FF0-4287-899D-51E5ADE943FF")]
    [ComImport()]
    [ClassInterface(((short)0))]
    public class ComSoftwareOptionListClass : ISoftwareOptionList, ComSoftwareOptionList, IEnumerable {
        /// <summary>
        /// Dispatch ID -4 is the COM enumerator slot. The custom marshaler turns the returned COM
        /// enumerator into an IEnumerator, which lets foreach work on this class.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
