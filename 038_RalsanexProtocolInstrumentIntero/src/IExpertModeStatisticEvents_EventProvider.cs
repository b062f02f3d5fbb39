/*
 * Holds a COM connection-point container cast from the constructor argument. Init finds the
 * connection point for one interface ID and resets the sink-helper list. Dispose calls Finalize
 * and then SuppressFinalize.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IExpertModeStatisticEvents_EventProvider : IExpertModeStatisticEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0xcb, 0x51, 0x99, 0x5b, 0xe1, 0xf4, 0xca, 0x4a, 0x84, 0xb2, 10, 0xe0, 0x63, 0x45, 0xda, 0x47 });
            // FindConnectionPoint fills pCP through its out parameter, and the result is then kept
            // in m_ConnectionPoint.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public IExpertModeStatisticEvents_EventProvider(object container)
        {
            // A container that does not implement IConnectionPointContainer makes this cast throw.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
