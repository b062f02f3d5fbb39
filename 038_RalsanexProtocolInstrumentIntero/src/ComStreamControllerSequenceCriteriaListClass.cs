/*
 * Exposes a COM list of stream controller sequence criteria through Count, an int Item indexer and
 * enumeration, all forwarded by the runtime to the COM object.
 * ComStreamControllerInjectionClass.GetAvailableSequenceCriteriaList returns this list type, and
 * casting each int item to EStreamControllerSequenceCriteria is left to the caller.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComStreamControllerSequenceCriteriaListClass
    [Guid("AB210747-80C9-4538-8158-6F9A6D8F75F7")]
    [ClassInterface(((short)0))]
    [ComImport()]
    public class ComStreamControllerSequenceCriteriaListClass : IStreamControllerSequenceCriteriaList, ComStreamControllerSequenceCriteriaList, IEnumerable {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Dispatch ID 0 makes Item the COM default member, so late-bound callers can index the
        /// list without naming it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
