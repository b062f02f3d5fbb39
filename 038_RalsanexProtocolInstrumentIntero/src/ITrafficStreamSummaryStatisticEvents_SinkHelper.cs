namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatisticEvents_Event interface.
// m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ITrafficStreamSummaryStatisticEvents_SinkHelper : ITrafficStreamSummaryStatisticEvents
{
    /// <summary>
    /// This is the value Advise returned, and the same value must be passed to Unadvise to detach
    /// this sink.
    /// </summary>
    public System.Int32 m_dwCookie;

    /// <summary>
    /// A sink that has never been advised keeps cookie 0.
    /// </summary>
    internal ITrafficStreamSummaryStatisticEvents_SinkHelper() { m_dwCookie = 0; }
}
}
