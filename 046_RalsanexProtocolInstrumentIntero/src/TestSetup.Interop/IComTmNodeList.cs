namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Children of a test manager node, read from 1 to Count.
    /// </summary>
    [ComImport, Guid("39D73AAC-2C2B-56A5-92ED-CE312687D803")]
    public interface IComTmNodeList
    {
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        ComTmNode this[[In] int index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
