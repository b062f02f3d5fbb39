namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Node identifier created by the client to place its nodes in the tree.
    /// </summary>
    [ComImport, Guid("ED3B205B-8EDF-5E6E-8759-AD0EB86D208A"), ClassInterface(ClassInterfaceType.None)]
    public class ComNodeIdClass : IComNodeId, ComNodeId
    {
        public virtual extern int NodeId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ValueEquals([In, MarshalAs(UnmanagedType.Interface)] ComNodeId other);
    }
}
