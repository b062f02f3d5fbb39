/*
 * Wraps a COM collection of GFP channel CMF UPI values as a read-only list with Count, an int
 * indexer and foreach support, all forwarded to the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    /// <summary>
    /// ComImport ties this class to the COM class with this GUID; ClassInterfaceType.None exposes
    /// no class interface of its own.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("A6CA445A-7BDC-4ED5-925A-418450D5B3FE")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class ComGfpChannelCmfUpiListClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelCmfUpiList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComGfpChannelCmfUpiList, System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch ID -4 is the standard enumerator ID. The custom marshaler adapts the returned
        /// IEnumVARIANT to IEnumerator so foreach can walk the items.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Values come back as plain ints. The COM object decides the valid index range and base,
        /// so bound loops with Count.
        /// </summary>
        public virtual extern int this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
        
        /// <summary>
        /// Each read of Count is a separate COM call, so read it once before a loop.
        /// </summary>
        public virtual extern int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }
    }
}
