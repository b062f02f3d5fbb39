/*
 * Provides the COM event sink and event provider for IPv6 traffic stream statistic transmit
 * events. The sink helper implements the event interface and keeps a public cookie starting at
 * zero. The provider stores the source as a connection point container, and Init asks it for the
 * connection point matching one fixed GUID and creates an empty helper list.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITrafficStreamIpv6StatisticTxEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv6StatisticTxEvents
    {
        /// <summary>
        /// Zeroed by the constructor; this class does not read or update it afterward.
        /// </summary>
        public int m_dwCookie;
        internal ITrafficStreamIpv6StatisticTxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ITrafficStreamIpv6StatisticTxEvents_EventProvider : ITrafficStreamIpv6StatisticTxEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            System.Guid g = new System.Guid(new byte[] {(byte)229, (byte)197, (byte)21, (byte)90, (byte)29, (byte)97, (byte)193, (byte)70, (byte)142, (byte)6, (byte)80, (byte)5, (byte)150, (byte)143, (byte)117, (byte)33});
            // If the source returns a failing HRESULT, the exception leaves m_ConnectionPoint and
            // the helper list unchanged.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ITrafficStreamIpv6StatisticTxEvents_EventProvider(object objSource)
        {
            // Only the cast happens at construction; the COM lookup waits for Init.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
