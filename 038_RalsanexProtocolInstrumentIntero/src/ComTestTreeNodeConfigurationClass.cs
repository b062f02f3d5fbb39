/*
 * Controls one node of a test tree held by an unmanaged COM class, found by its GUID, and every
 * member is an extern call forwarded to the COM object. A node is addressed by a direction and a
 * position made of five level numbers. AddChild returns the new child's own configuration, so
 * deeper levels are built by calling AddChild on the returned objects in turn. The other calls
 * read the tree around the node and return the other COM list and information types declared in
 * this namespace.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BFEAF7A4-61F4-4514-AB60-ECDBE174B3C6")]
    public class ComTestTreeNodeConfigurationClass : ITestTreeNodeConfiguration, ComTestTreeNodeConfiguration
    {
        /// <summary>
        /// The node type, the direction and the five level numbers all go in by value. The result
        /// is the child's configuration object, on which further AddChild calls nest deeper nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTestTreeNodeConfiguration AddChild([In] ETestTreeNodeType NodeType, [In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        /// <summary>
        /// RemoveChild takes the same argument list as AddChild, and since it returns nothing, a
        /// failure shows only as an exception from the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void RemoveChild([In] ETestTreeNodeType NodeType, [In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        /// <summary>
        /// Unlike AddChild and RemoveChild, this takes no node type, only a direction and the five
        /// level numbers of the position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void ModifyNodePosition([In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
        /// <summary>
        /// The result is a separate information object whose node type, data path list and position
        /// can be read without changing this node.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern ComTestTreeNodeInformation GetNodeInformation([In] ETestTreeNodeDirection nodeDirection);
        /// <summary>
        /// Active children come back as a list of configuration objects, while GetAvailableChildren
        /// returns a separate availability list, and both depend on the direction passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComTestTreeNodeConfigurationList GetActiveChildren([In] ETestTreeNodeDirection nodeDirection);
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComTestTreeChildNodeAvailabilityList GetAvailableChildren([In] ETestTreeNodeDirection nodeDirection);
        /// <summary>
        /// GetParent takes a direction, while the Parent property below takes none, so the parent
        /// can be reached either way.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTestTreeNodeConfiguration GetParent([In] ETestTreeNodeDirection nodeDirection);
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ComTestTreeNodeConfiguration Parent { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
