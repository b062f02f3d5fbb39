/*
 * Wraps a COM collection of framing modes. It is the list type returned by the test setup's
 * GetAvailableFramings. It offers a custom-marshaled enumerator for foreach, a live count and a
 * default int indexer. Callers convert each int entry to EFramingMode themselves.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;


namespace Ralsanex.Protocol.Instrument.Interop {

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BD6B8FEB-DD90-4959-8ED6-80FFDC9E3855")]
    public class ComFramingModeListClass : IFramingModeList, ComFramingModeList, System.Collections.IEnumerable {

        /// <summary>
        /// DispId -4 marks the standard COM enumerator. The custom marshaler adapts the returned
        /// IEnumVARIANT to IEnumerator, so each item is a boxed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Each read of Count makes a call to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Named Item with DispId 0, making it the default member. Entries come back as int, not as
        /// EFramingMode.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
