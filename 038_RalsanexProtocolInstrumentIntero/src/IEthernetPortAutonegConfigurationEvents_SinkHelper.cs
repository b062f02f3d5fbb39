namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.IEthernetPortAutonegConfigurationEvents_Event interface.
// m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IEthernetPortAutonegConfigurationEvents_SinkHelper : IEthernetPortAutonegConfigurationEvents
{
    /// <summary>
    /// Cookie returned by Advise and passed back to Unadvise.
    /// </summary>
    public System.Int32 m_dwCookie;

    /// <summary>
    /// Construction is limited to this assembly; the cookie starts at 0.
    /// </summary>
    internal IEthernetPortAutonegConfigurationEvents_SinkHelper() { m_dwCookie = 0; }
}
}
