namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A node of the test manager tree; a node has a parent and children per direction, and a position of five numbers.
    /// </summary>
    [ComImport, Guid("26EDC9FE-BB5C-58C9-8679-FD32BCDE61AF")]
    public interface IComTmNode
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] ComNodeId GetNodeId();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] ComTmNode GetParent([In] EDirection direction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] ComTmNodeList GetActiveChildren([In] EDirection direction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetFirstNodePosition([In] EDirection direction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetSecondNodePosition([In] EDirection direction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetThirdNodePosition([In] EDirection direction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetFourthNodePosition([In] EDirection direction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetFifthNodePosition([In] EDirection direction);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] ComTmNode AddChild([In, MarshalAs(UnmanagedType.Interface)] ComNodeId nodeId, [In] EDirection direction, [In] int first, [In] int second, [In] int third, [In] int fourth, [In] int fifth, [In, MarshalAs(UnmanagedType.BStr)] string context);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveChild([In] EDirection direction, [In, MarshalAs(UnmanagedType.Interface)] ComTmNode child);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateChildLink([In] EDirection direction, [In, MarshalAs(UnmanagedType.Interface)] ComTmNode child);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CutChildLink([In] EDirection direction, [In, MarshalAs(UnmanagedType.Interface)] ComTmNode child);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModifyNodePosition([In] EDirection direction, [In] int first, [In] int second, [In] int third, [In] int fourth, [In] int fifth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateContext([In] EDirection direction, [In, MarshalAs(UnmanagedType.BStr)] string context);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPartialCouplingStatus([In] bool partialCoupling, [In] EDirection direction);
    }
}
