/*
 * Wraps an object cast to a COM connection-point container. Init looks up the connection point for
 * one fixed interface ID and starts an empty list of sink helpers. Dispose runs Finalize and then
 * suppresses finalization.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IDefaultTestPreferencesEthernetEvents_EventProvider : IDefaultTestPreferencesEthernetEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            // Guid(byte[]) needs exactly 16 bytes and reads the first three fields little-endian.
            System.Guid g = new System.Guid(new byte[] { 6, 0x3e, 0xa4, 0x72, 0xc0, 0x34, 0x33, 0x4c, 0xa9, 0x63, 0x23, 0x63, 0xd1, 0x7c, 20, 0x43 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public IDefaultTestPreferencesEthernetEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException when the object does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            // SuppressFinalize after Finalize keeps the runtime from finalizing this object a
            // second time.
            System.GC.SuppressFinalize(this);
        }
    }
}
