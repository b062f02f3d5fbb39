/*
 * Wraps a COM collection of external-timing interface-type values as a read-only list. It offers a
 * count, an indexer and foreach support, and each member is forwarded to the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// The GUID identifies the COM class. ClassInterfaceType.None limits callers to the listed
    /// interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("FDEF6C6B-EB56-4321-A02A-82DF25006E8E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class ComExternalTimingInterfaceTypeListClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IExternalTimingInterfaceTypeList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComExternalTimingInterfaceTypeList, System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch ID -4 is the standard IDispatch ID for a new enumerator. The custom marshaler
        /// turns the returned IEnumVARIANT into an IEnumerator, which is what lets foreach walk the
        /// list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Items come back as plain ints, not as the interface-type enum. The valid index range and
        /// its starting value are set by the COM object, so bound loops with Count rather than an
        /// assumed base.
        /// </summary>
        public virtual extern int this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// Each read of Count is its own call into the COM object, so read it once before a loop.
        /// </summary>
        public virtual extern int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
    }
}
