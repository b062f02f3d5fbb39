/*
 * Gives managed code a view of a COM list of data path objects. Count, indexed access and
 * enumeration are all forwarded to the COM object by the runtime rather than implemented here.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C10E0DC5-C66C-490C-BB87-521ECBE928F8"), ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeNodeDataPathListClass : ITestTreeNodeDataPathList, ComTestTreeNodeDataPathList, IEnumerable
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes this the default member. Each item arrives as an IDispatch reference
        /// typed as object, so callers must cast it to the interface they need.
        /// </summary>
        public virtual extern object this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }
}
