namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// State of the instrument; it stays Initializing until its start-up ends.
    /// </summary>
    [Guid("E7580095-5ACE-525E-8622-03126DF6954F")]
    public enum EComInstrumentState
    {
        Initializing,
        Ready,
        eSuspended,
        eInService,
        eOutOfService,
        eError,
    }
}
