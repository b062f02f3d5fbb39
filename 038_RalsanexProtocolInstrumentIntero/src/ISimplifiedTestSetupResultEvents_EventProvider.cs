/*
 * Casts its constructor argument to a COM connection-point container. Init finds the connection
 * point for one interface ID and creates an empty list of sink helpers. Dispose calls Finalize and
 * then SuppressFinalize.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class ISimplifiedTestSetupResultEvents_EventProvider : ISimplifiedTestSetupResultEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0x94, 0x80, 0x6d, 0xef, 2, 110, 0xb0, 0x4e, 0xa1, 0x87, 0x2c, 0x9b, 0x89, 0xb0, 0x7a, 0x62 });
            // The ID is passed by reference because FindConnectionPoint declares it that way; the
            // result comes back through pCP.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public ISimplifiedTestSetupResultEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            // Keeps the runtime from running the finalizer again after Finalize was called
            // directly.
            System.GC.SuppressFinalize(this);
        }
    }
}
