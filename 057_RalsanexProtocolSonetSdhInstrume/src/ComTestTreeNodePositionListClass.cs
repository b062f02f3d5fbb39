/*
 * Wraps a COM list of test tree node positions with Count, an indexer and enumeration. None of
 * these has managed code; the runtime sends each call to the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FA3FDE6C-F713-463E-8941-B73D9774DAC4"), ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeNodePositionListClass : ITestTreeNodePositionList, ComTestTreeNodePositionList, IEnumerable
    {
        /// <summary>
        /// The EnumeratorToEnumVariantMarshaler adapts the COM IEnumVARIANT behind DispId -4 into
        /// an IEnumerator, letting foreach walk the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Items come back as untyped IDispatch objects and must be cast by the caller.
        /// </summary>
        public virtual extern object this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }
}
