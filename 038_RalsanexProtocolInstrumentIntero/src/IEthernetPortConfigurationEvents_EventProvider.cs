/*
 * Keeps a COM connection-point container given to the constructor. Init asks it for the connection
 * point of one interface ID, keeps the result and starts an empty sink-helper list. Dispose calls
 * Finalize and then SuppressFinalize.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IEthernetPortConfigurationEvents_EventProvider : IEthernetPortConfigurationEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0x1d, 0x5e, 0xc0, 0xa4, 0xf2, 0x45, 0xf6, 0x43, 0x9c, 0x18, 0x51, 0x6d, 0x6a, 0x83, 0x63, 0xfe });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public IEthernetPortConfigurationEvents_EventProvider(object container)
        {
            // Only the container is stored; Init does the lookup.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            // Prevents the runtime finalizer from running after Finalize has already been called
            // here.
            System.GC.SuppressFinalize(this);
        }
    }
}
