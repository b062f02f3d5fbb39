/*
 * Declares a COM interface that reports a test tree node's type, data paths and position, with
 * GetNodePosition giving the position for a chosen direction. Having no base, GetNodePosition
 * takes the first slot after IDispatch.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2A69E330-7490-4B63-BC13-DC4E0D924B84"), ComImport, TypeLibType((short) 0x1040)]
    public interface ITestTreeNodeInformation
    {
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        ComTestTreeNodePosition GetNodePosition([In] ETestTreeNodeDirection nodeDirection);
        [System.Runtime.InteropServices.DispId(7)]
        ETestTreeNodeType NodeType { get; }

        [System.Runtime.InteropServices.DispId(8)]
        ComTestTreeNodeDataPathList DatapathList { get; }

        /// <summary>
        /// NodePosition takes no direction, unlike GetNodePosition.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        ComTestTreeNodePosition NodePosition { get; }
    }
}
