namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NodeId.
    /// </summary>
    [ComImport, Guid("3C9E8773-6437-5FDC-AEE5-64F1FDA22A14"), CoClass(typeof(ComNodeIdClass))]
    public interface ComNodeId : IComNodeId
    {
    }
}
