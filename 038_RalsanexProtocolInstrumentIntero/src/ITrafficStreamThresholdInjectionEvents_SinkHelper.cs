namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.ITrafficStreamThresholdInjectionEvents_Event interface.
// m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ITrafficStreamThresholdInjectionEvents_SinkHelper : ITrafficStreamThresholdInjectionEvents
{
    /// <summary>
    /// Unadvise needs this cookie; it is 0 until the sink is advised.
    /// </summary>
    public System.Int32 m_dwCookie;

    /// <summary>
    /// Only this assembly constructs sinks, so cookies are set only by the provider.
    /// </summary>
    internal ITrafficStreamThresholdInjectionEvents_SinkHelper() { m_dwCookie = 0; }
}
}
