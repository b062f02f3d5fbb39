namespace Ralsanex.Protocol.Instrument.Def.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Last error the instrument reports; only its printed value is used.
    /// </summary>
    [Guid("06187D82-3381-526A-8B30-0D84643841DA")]
    public enum EComInstrumentLastError
    {
    }
}
