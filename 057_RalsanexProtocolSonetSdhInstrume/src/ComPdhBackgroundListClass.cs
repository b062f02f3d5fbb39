/*
 * Wraps a COM collection of ints that is read by index, by Count, or with foreach, in the same way
 * as ComPatternListClass.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("66FA7642-BB14-46B3-B95B-0420009018F8")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComPdhBackgroundListClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPdhBackgroundList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPdhBackgroundList, System.Collections.IEnumerable {
        /// <summary>
        /// Dispatch ID 0 makes the indexer the COM default member, and Count is read at dispatch ID
        /// 1. The runtime does no range check on the index.
        /// </summary>
        public virtual extern int this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        
        #region IPdhBackgroundList Members

        #region IEnumerable Members
        
        /// <summary>
        /// Dispatch ID -4 asks the COM object for its enumerator; the custom marshaler turns that
        /// IEnumVARIANT into an IEnumerator whose items are boxed objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        #endregion
        #endregion
    }
}
