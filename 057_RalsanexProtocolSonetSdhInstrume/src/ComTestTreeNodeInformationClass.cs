/*
 * Describes one test tree node through three read-only COM properties: its type, its position and
 * the list of data paths tied to it. Position and path list are returned as further COM
 * interfaces.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5D44F186-05B6-467A-A3FB-BF8462336677"), ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeNodeInformationClass : ITestTreeNodeInformation, ComTestTreeNodeInformation
    {
        public virtual extern ETestTreeNodeType NodeType { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Marshalled as an interface pointer, so the caller gets another COM object to query.
        /// </summary>
        public virtual extern ComTestTreeNodePosition NodePosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern ComTestTreeNodeDataPathList DatapathList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
