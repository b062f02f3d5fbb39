/*
 * Wraps a COM collection of int entries that supports a count, indexing and foreach enumeration.
 * The ComErrorTypeList interface it implements is the type the injection wrapper's
 * GetAvailableErrorTypes returns.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("17A038CC-EB8E-468C-9E25-B6236C4FE98F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComErrorTypeListClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IErrorTypeList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList, System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch id -4 is the standard COM id for the new-enumerator member. The custom
        /// marshaler turns the returned IEnumVARIANT into an IEnumerator, which lets foreach walk
        /// the list and yields each entry as a boxed object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Dispatch id 0 makes this the default member. The COM object sets the valid index range,
        /// so bound loops with Count.
        /// </summary>
        public virtual extern int this[[System.Runtime.InteropServices.InAttribute()] int Index]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// A read-only int; an empty list reports 0.
        /// </summary>
        public virtual extern int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
    }
}
