/*
 * Holds a COM connection-point container from the constructor. Init looks up the connection point
 * for one interface ID and starts a new sink-helper list. Dispose calls Finalize, then
 * SuppressFinalize.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class ISdtThresholdStatisticRxEvents_EventProvider : ISdtThresholdStatisticRxEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0x52, 0x37, 0x75, 0xc0, 230, 0x6f, 0x3d, 0x4b, 0x8a, 0x12, 0xac, 0xd5, 4, 0xe2, 30, 0xa5 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            // Calling Init again discards the previous list together with any helpers it held.
            m_aEventSinkHelpers = new ArrayList();
        }

        public ISdtThresholdStatisticRxEvents_EventProvider(object container)
        {
            // The container must implement IConnectionPointContainer, or this cast throws.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
