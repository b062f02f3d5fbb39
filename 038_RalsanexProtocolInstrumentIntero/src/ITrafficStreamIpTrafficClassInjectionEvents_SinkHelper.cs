namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpTrafficClassInjectionEvents_Event interface.
// m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ITrafficStreamIpTrafficClassInjectionEvents_SinkHelper : ITrafficStreamIpTrafficClassInjectionEvents
{
    /// <summary>
    /// Stored so the matching Unadvise can detach this sink; it is 0 until advised.
    /// </summary>
    public System.Int32 m_dwCookie;

    /// <summary>
    /// Only this assembly creates sinks; the COM source sees them only through the interface.
    /// </summary>
    internal ITrafficStreamIpTrafficClassInjectionEvents_SinkHelper() { m_dwCookie = 0; }
}
}
