/*
 * Keeps a COM connection-point container. Init finds the connection point for one interface ID and
 * starts an empty sink-helper list. Dispose calls Finalize and then SuppressFinalize.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IPcsStatisticRxEvents_EventProvider : IPcsStatisticRxEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0x40, 0xf3, 14, 0x16, 0x15, 0xd4, 0xea, 0x43, 0xb2, 0xea, 0x3b, 0xe3, 0x4a, 6, 0x63, 1 });
            // FindConnectionPoint takes the ID by reference and returns the connection point
            // through pCP.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public IPcsStatisticRxEvents_EventProvider(object container)
        {
            // The constructor only casts and stores the container; nothing is looked up yet.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
