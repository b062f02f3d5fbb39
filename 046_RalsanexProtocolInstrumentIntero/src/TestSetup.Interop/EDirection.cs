namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Direction of the test manager tree a node call applies to.
    /// </summary>
    [Guid("7189936C-EC10-52B7-A9F5-3C94601CB503")]
    public enum EDirection
    {
        eDIR_Upstream,
        eDIR_Downstream,
        eDIR_Both,
    }
}
