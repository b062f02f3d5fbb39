namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Identifier of a test manager node; two identifiers compare by value.
    /// </summary>
    [ComImport, Guid("3C9E8773-6437-5FDC-AEE5-64F1FDA22A14")]
    public interface IComNodeId
    {
        int NodeId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ValueEquals([In, MarshalAs(UnmanagedType.Interface)] ComNodeId other);
    }
}
