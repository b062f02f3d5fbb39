/*
 * Prepares a COM event subscription for optical connector threshold injection events. The sink
 * helper implements the event interface and keeps an int cookie that starts at zero. The event
 * provider stores the COM source as a connection point container, and Init fetches the matching
 * connection point and starts an empty helper list.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// FHidden hides the type in type library browsers, and ClassInterfaceType.None gives COM no
    /// class interface, so COM sees only the implemented event interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IOpticalConnectorThresholdInjectionEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorThresholdInjectionEvents
    {
        public int m_dwCookie;
        internal IOpticalConnectorThresholdInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IOpticalConnectorThresholdInjectionEvents_EventProvider : IOpticalConnectorThresholdInjectionEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            System.Guid g = new System.Guid(new byte[] {(byte)178, (byte)232, (byte)41, (byte)122, (byte)216, (byte)125, (byte)53, (byte)75, (byte)176, (byte)235, (byte)184, (byte)187, (byte)173, (byte)224, (byte)209, (byte)174});
            // A failing HRESULT from the source is raised as an exception, so the connection point
            // and helper list stay unset.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IOpticalConnectorThresholdInjectionEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
