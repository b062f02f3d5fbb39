/*
 * Lets managed code count, index and enumerate a COM collection of test tree node configurations.
 * Every member is an extern stub that the runtime forwards to the COM object. ClassInterface None
 * means no class interface is generated, so calls go through the implemented interfaces.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F944FAE5-0194-408B-91DE-FB91D5853AF0"), ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeNodeConfigurationListClass : ITestTreeNodeConfigurationList, ComTestTreeNodeConfigurationList, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM enumerator id. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator so foreach can walk the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        public virtual extern object this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }
}
