/*
 * Exposes a read-only COM collection, found by the GUID on the class, that managed code can walk
 * with foreach, index by position or count. The enumerator, the indexer and Count are all extern
 * calls forwarded to the COM object, so each one reads the collection as it stands at that moment.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [Guid("3505061F-B6A8-4710-892E-DE0067160618")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeChildNodeAvailabilityListClass : ITestTreeChildNodeAvailabilityList, ComTestTreeChildNodeAvailabilityList, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the standard COM ID for an enumerator. The custom marshaller turns the
        /// COM object's IEnumVARIANT into a managed IEnumerator, which is what lets foreach work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Dispatch ID 0 makes this the default member, so a late-bound caller can index the object
        /// directly. Each item comes back as a boxed object and must be cast.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
