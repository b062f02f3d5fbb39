/*
 * Wraps a COM list of trace formats that can be counted, indexed and enumerated through calls
 * forwarded to the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F0BD7EA9-560A-4A58-807E-DC6E5BBDD663"), ClassInterface(ClassInterfaceType.None)]
    public class ComTraceFormatListClass : ITraceFormatList, ComTraceFormatList, IEnumerable
    {
        /// <summary>
        /// Unlike the other list wrappers, this indexer yields a plain int instead of a dispatch
        /// object, so no cast to an interface is needed.
        /// </summary>
        public virtual extern int this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId -4 marks the COM enumerator, which the custom marshaler exposes as an
        /// IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
