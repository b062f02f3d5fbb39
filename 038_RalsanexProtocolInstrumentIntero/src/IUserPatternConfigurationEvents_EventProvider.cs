/*
 * Holds a COM connection-point container cast from the constructor argument. Init asks it for the
 * connection point of one interface ID and starts an empty sink-helper list. Dispose calls
 * Finalize, then SuppressFinalize.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IUserPatternConfigurationEvents_EventProvider : IUserPatternConfigurationEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0x7f, 0x40, 7, 0x4e, 0xb8, 0x4e, 0x63, 0x4d, 0xa8, 0x40, 0xd4, 0x6b, 0xd8, 0xd4, 0xea, 6 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            // Each Init call replaces the list, so helpers held before it are dropped.
            m_aEventSinkHelpers = new ArrayList();
        }

        public IUserPatternConfigurationEvents_EventProvider(object container)
        {
            // Only stores the cast container; Init performs the connection-point lookup.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
