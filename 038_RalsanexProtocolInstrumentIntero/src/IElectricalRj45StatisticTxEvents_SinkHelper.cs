namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.IElectricalRj45StatisticTxEvents_Event interface.
// m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IElectricalRj45StatisticTxEvents_SinkHelper : IElectricalRj45StatisticTxEvents
{
    /// <summary>
    /// Advise writes this field; Unadvise must receive the same value to disconnect.
    /// </summary>
    public System.Int32 m_dwCookie;

    /// <summary>
    /// The cookie starts at 0; only a sink that has been advised has a meaningful value.
    /// </summary>
    internal IElectricalRj45StatisticTxEvents_SinkHelper() { m_dwCookie = 0; }
}
}
