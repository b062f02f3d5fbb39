namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.IPingInjectionEvents_Event interface.
// m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IPingInjectionEvents_SinkHelper : IPingInjectionEvents
{
    /// <summary>
    /// Set from the Advise call; it stays 0 until the sink is advised.
    /// </summary>
    public System.Int32 m_dwCookie;

    /// <summary>
    /// Internal, so only code in this assembly can create and advise a sink.
    /// </summary>
    internal IPingInjectionEvents_SinkHelper() { m_dwCookie = 0; }
}
}
