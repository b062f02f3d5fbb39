/*
 * Holds the COM event sink and event provider for stream controller statistic receive events. The
 * provider keeps the COM source as a connection point container. Its Init method looks up the
 * connection point for one fixed GUID and starts an empty helper list. The sink helper implements
 * the event interface and stores a zeroed cookie.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// FHidden keeps the type out of type library browsing, and ClassInterfaceType.None means COM
    /// uses only the implemented interface, not a generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IStreamControllerStatisticRxEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IStreamControllerStatisticRxEvents
    {
        public int m_dwCookie;
        internal IStreamControllerStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IStreamControllerStatisticRxEvents_EventProvider : IStreamControllerStatisticRxEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Remains null after construction; only Init assigns it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            System.Guid g = new System.Guid(new byte[] {(byte)251, (byte)253, (byte)193, (byte)95, (byte)230, (byte)90, (byte)151, (byte)71, (byte)140, (byte)123, (byte)25, (byte)217, (byte)175, (byte)127, (byte)202, (byte)201});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IStreamControllerStatisticRxEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            // Calls Finalize directly, then SuppressFinalize stops the garbage collector from
            // finalizing this object again.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
