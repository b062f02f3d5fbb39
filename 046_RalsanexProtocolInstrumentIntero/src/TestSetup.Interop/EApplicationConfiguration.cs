namespace Ralsanex.Protocol.Instrument.TestSetup.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Application the instrument runs.
    /// </summary>
    [Guid("76A6CCE0-3DA9-5E53-B5ED-15037163B6FB")]
    public enum EApplicationConfiguration
    {
        eENiCsuEmulation,
    }
}
