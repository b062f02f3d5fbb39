/*
 * Wraps a COM collection of ints holding the patterns on offer, as returned by
 * GetAvailablePatterns. It can be read by index, by Count, or enumerated with foreach.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("99679035-39FA-4696-9418-DE5AC98D4DEE")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComPatternListClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPatternList, System.Collections.IEnumerable {
        
        #region IPatternList Members

        #region IEnumerable Members
        
        /// <summary>
        /// Dispatch ID -4 is the COM new-enumerator ID. The custom marshaler wraps the COM
        /// IEnumVARIANT it returns as a managed IEnumerator, so foreach works, and the items arrive
        /// as boxed objects rather than ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        #endregion
        
        /// <summary>
        /// Dispatch ID 0 makes this the COM default member. The runtime checks no index range, so
        /// an out-of-range index is handled by the COM object.
        /// </summary>
        public virtual extern int this[[System.Runtime.InteropServices.InAttribute()] int Index]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        
        public virtual extern int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
        }
        #endregion
    }
}
