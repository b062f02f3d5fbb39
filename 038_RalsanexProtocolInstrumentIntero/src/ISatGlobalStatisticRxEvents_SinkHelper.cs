namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.ISatGlobalStatisticRxEvents_Event interface.
// m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ISatGlobalStatisticRxEvents_SinkHelper : ISatGlobalStatisticRxEvents
{
    /// <summary>
    /// This holds the Advise cookie needed to disconnect the sink.
    /// </summary>
    public System.Int32 m_dwCookie;

    /// <summary>
    /// A new sink starts with cookie 0 until Advise assigns a real one.
    /// </summary>
    internal ISatGlobalStatisticRxEvents_SinkHelper() { m_dwCookie = 0; }
}
}
