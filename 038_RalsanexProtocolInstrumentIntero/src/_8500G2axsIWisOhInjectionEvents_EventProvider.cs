/*
 * Connects a COM source of WIS OH injection events to managed code. The provider holds the source
 * as a connection point container, and Init looks up the connection point for one fixed GUID and
 * starts an empty helper list. The sink helper implements the event interface and carries a cookie
 * initialised to zero.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IWisOhInjectionEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IWisOhInjectionEvents
    {
        public int m_dwCookie;
        internal IWisOhInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IWisOhInjectionEvents_EventProvider : IWisOhInjectionEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null from construction until Init stores the lookup result.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            System.Guid g = new System.Guid(new byte[] {(byte)65, (byte)56, (byte)27, (byte)61, (byte)210, (byte)252, (byte)163, (byte)73, (byte)190, (byte)70, (byte)67, (byte)120, (byte)34, (byte)31, (byte)56, (byte)40});
            // A failing lookup throws before either field is assigned.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IWisOhInjectionEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        /// <summary>
        /// Runs Finalize, then SuppressFinalize so the garbage collector does not call it again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
