namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfigurationEvents_Event interface.
// m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IRFC2544ThroughputTestConfigurationEvents_SinkHelper : IRFC2544ThroughputTestConfigurationEvents
{
    /// <summary>
    /// This cookie identifies the connection at Unadvise; 0 means the sink was never advised.
    /// </summary>
    public System.Int32 m_dwCookie;

    /// <summary>
    /// Internal construction keeps sink creation inside the event provider.
    /// </summary>
    internal IRFC2544ThroughputTestConfigurationEvents_SinkHelper() { m_dwCookie = 0; }
}
}
