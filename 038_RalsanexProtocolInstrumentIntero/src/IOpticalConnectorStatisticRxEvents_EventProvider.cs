/*
 * Casts the constructor argument to a COM connection-point container. Init uses it to find the
 * connection point for one interface ID and starts a new, empty sink-helper list. Dispose calls
 * Finalize, then SuppressFinalize.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IOpticalConnectorStatisticRxEvents_EventProvider : IOpticalConnectorStatisticRxEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0xcc, 0x31, 0x60, 0x58, 0x8f, 0xff, 0x2e, 0x42, 0x91, 1, 0xb7, 0x73, 0x3f, 0x4a, 0xed, 50 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            // A new list is created each time Init runs, replacing any earlier one.
            m_aEventSinkHelpers = new ArrayList();
        }

        public IOpticalConnectorStatisticRxEvents_EventProvider(object container)
        {
            // Throws InvalidCastException if the argument is not a connection-point container.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
