/*
 * Stores an object cast to a COM connection-point container. Init requests the connection point
 * for one fixed interface ID and creates an empty sink-helper list. Dispose calls Finalize, then
 * suppresses finalization.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class IRemoteLoopbackConfigEvents_EventProvider : IRemoteLoopbackConfigEvents_Event, System.IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] { 0xf9, 0x8a, 0xd3, 0xf5, 0xa9, 0x11, 0x31, 0x47, 0x84, 210, 0xd4, 100, 0xd8, 3, 0xf1, 0xd5 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            // The looked-up connection point replaces any earlier one held in this field.
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public IRemoteLoopbackConfigEvents_EventProvider(object container)
        {
            // An argument that is not a connection-point container fails this cast with
            // InvalidCastException.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
