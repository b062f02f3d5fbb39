/*
 * Defines the COM event sink and event provider for shelf manager configuration events. The
 * provider's constructor stores the source as a connection point container. Init uses that
 * container to look up the connection point for a fixed GUID and creates the sink-helper list. The
 * sink helper exposes only a cookie, which starts at zero.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IShelfManagerConfigurationEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IShelfManagerConfigurationEvents
    {
        /// <summary>
        /// Public so code outside the helper can store a value in it; the constructor only zeroes
        /// it.
        /// </summary>
        public int m_dwCookie;
        internal IShelfManagerConfigurationEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IShelfManagerConfigurationEvents_EventProvider : IShelfManagerConfigurationEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            // The GUID names the event interface whose connection point is requested; Init
            // overwrites any earlier connection point and list.
            System.Guid g = new System.Guid(new byte[] {(byte)154, (byte)51, (byte)0, (byte)195, (byte)163, (byte)76, (byte)1, (byte)70, (byte)134, (byte)32, (byte)17, (byte)84, (byte)190, (byte)116, (byte)134, (byte)204});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IShelfManagerConfigurationEvents_EventProvider(object objSource)
        {
            // The cast fails with InvalidCastException if the source lacks
            // IConnectionPointContainer, so a wrong source is caught at construction.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
