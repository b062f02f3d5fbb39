namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The instrument's test setup: its test node tree, and the end of a series of changes.
    /// </summary>
    [ComImport, Guid("6896E10F-690A-50FC-988B-655AAED2A5C1")]
    public interface IComTestSetup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] ComTmNode GetTestNode();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EndTestChanges();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearTest();
    }
}
