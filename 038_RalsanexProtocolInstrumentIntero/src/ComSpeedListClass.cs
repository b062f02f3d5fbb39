/*
 * Wraps a COM list of speeds; the class only declares extern members, and the runtime forwards
 * Count, Item and enumeration to the COM object. Unlike the option and package lists, Item here
 * returns int, so each element arrives as a plain number rather than as a COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComSpeedListClass
    [Guid("C7118D0A-F4E9-436E-823D-1E4DBA69470C")]
    [ComImport()]
    [ClassInterface(((short)0))]
    public class ComSpeedListClass : ISpeedList, ComSpeedList, IEnumerable {
        /// <summary>
        /// foreach over this class gets its IEnumerator from the custom marshaler, which adapts the
        /// COM enumerator returned at dispatch ID -4.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
