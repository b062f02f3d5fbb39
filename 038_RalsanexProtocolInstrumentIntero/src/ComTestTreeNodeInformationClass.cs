/*
 * Reads one test tree node's details from an unmanaged COM class, found by the GUID on the class:
 * its type, its data path list and its position. Each member is an extern call forwarded to the
 * COM object. GetNodeInformation on a node configuration returns this class's interface.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport]
    [Guid("CEA1BC2D-A74B-46C2-A2E9-251E88AAAA55")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComTestTreeNodeInformationClass : ITestTreeNodeInformation, ComTestTreeNodeInformation
    {
        /// <summary>
        /// This takes a direction and returns the position for that direction, while the
        /// NodePosition property below gives a position without one.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComTestTreeNodePosition GetNodePosition([In] ETestTreeNodeDirection nodeDirection);
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ETestTreeNodeType NodeType { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The data path list is another COM collection that can be enumerated, indexed and
        /// counted.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern ComTestTreeNodeDataPathList DatapathList { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ComTestTreeNodePosition NodePosition { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
