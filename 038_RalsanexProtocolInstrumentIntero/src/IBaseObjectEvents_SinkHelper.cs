namespace Ralsanex.Protocol.Instrument.Interop
{
using System.Runtime.InteropServices;

// Sink object advised on the connection point for the
// Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event interface.
// It forwards NotifyUpdate to the attached delegate; m_dwCookie holds the cookie of the connection.
[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IBaseObjectEvents_SinkHelper : IBaseObjectEvents
{
    /// <summary>
    /// A null delegate turns callbacks into no-ops instead of throwing.
    /// </summary>
    public IBaseObjectEvents_NotifyUpdateEventHandler m_NotifyUpdateDelegate;
    public System.Int32 m_dwCookie;
    /// <summary>
    /// Called by COM on the source's thread, so the handler runs on that thread.
    /// </summary>
    public void NotifyUpdate(string objectId)
    {
        // Only the single delegate stored at subscription time is invoked; each handler has its
        // own sink.
        if (m_NotifyUpdateDelegate != null) m_NotifyUpdateDelegate(objectId);
    }

    /// <summary>
    /// The delegate is attached only after Advise succeeds, so a callback that arrives earlier is
    /// ignored.
    /// </summary>
    internal IBaseObjectEvents_SinkHelper() { m_dwCookie = 0; m_NotifyUpdateDelegate = null; }
}
}
