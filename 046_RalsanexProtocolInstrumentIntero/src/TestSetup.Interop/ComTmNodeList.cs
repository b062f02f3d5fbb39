namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the node list.
    /// </summary>
    [ComImport, Guid("39D73AAC-2C2B-56A5-92ED-CE312687D803")]
    public interface ComTmNodeList : IComTmNodeList
    {
    }
}
