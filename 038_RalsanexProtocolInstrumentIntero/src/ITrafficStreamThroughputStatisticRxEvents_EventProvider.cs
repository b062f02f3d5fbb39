/*
 * Keeps a COM connection-point container taken from the constructor. Init looks up the connection
 * point for one interface ID, keeps it, and resets the sink-helper list to empty. Dispose calls
 * Finalize, then SuppressFinalize.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class ITrafficStreamThroughputStatisticRxEvents_EventProvider : ITrafficStreamThroughputStatisticRxEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            // The 16 bytes are read in Guid(byte[]) order, where the first three fields are
            // little-endian.
            System.Guid g = new System.Guid(new byte[] { 0x7d, 4, 0xf6, 0x3d, 0x81, 0xdb, 0x20, 70,
                                                         0x9e, 0xdb, 70, 0xef, 0x4b, 0x80, 0x36, 0x25 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public ITrafficStreamThroughputStatisticRxEvents_EventProvider(object container)
        {
            // Throws InvalidCastException unless the argument implements
            // IConnectionPointContainer.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
