namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the test manager node.
    /// </summary>
    [ComImport, Guid("26EDC9FE-BB5C-58C9-8679-FD32BCDE61AF")]
    public interface ComTmNode : IComTmNode
    {
    }
}
