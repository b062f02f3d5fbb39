/*
 * Declares a COM interface for editing a test tree: adding and removing children, moving a node,
 * and reading its information, its active and available children, and its parent. Nodes are
 * addressed by a direction plus five level numbers. The interface has no base, so its vtable
 * starts with AddChild right after the IDispatch methods.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("223CD551-F586-4D70-877F-BBB2DFB5B6F8"), TypeLibType((short) 0x1040), ComImport]
    public interface ITestTreeNodeConfiguration
    {
        /// <summary>
        /// The five ints are passed by value from first to fifth level. Swapping two of them still
        /// compiles but addresses a different position.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        ComTestTreeNodeConfiguration AddChild([In] ETestTreeNodeType NodeType, [In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        /// <summary>
        /// Takes the same arguments as AddChild but returns nothing, so a failure shows up only as
        /// an exception raised from a failed HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void RemoveChild([In] ETestTreeNodeType NodeType, [In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        /// <summary>
        /// Unlike AddChild and RemoveChild, this takes no node type, only the direction and the
        /// five level numbers.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void ModifyNodePosition([In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.Interface)]
        ComTestTreeNodeInformation GetNodeInformation([In] ETestTreeNodeDirection nodeDirection);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.Interface)]
        ComTestTreeNodeConfigurationList GetActiveChildren([In] ETestTreeNodeDirection nodeDirection);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][return: MarshalAs(UnmanagedType.Interface)]
        ComTestTreeChildNodeAvailabilityList GetAvailableChildren([In] ETestTreeNodeDirection nodeDirection);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        ComTestTreeNodeConfiguration GetParent([In] ETestTreeNodeDirection nodeDirection);
        /// <summary>
        /// Parent takes no direction, whereas GetParent asks for one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        ComTestTreeNodeConfiguration Parent { get; }
    }
}
