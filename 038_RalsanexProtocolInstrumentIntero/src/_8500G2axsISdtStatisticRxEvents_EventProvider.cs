/*
 * Prepares subscription to SDT statistic receive events from a COM object. The sink helper
 * implements the event interface with a zeroed cookie field. The provider holds the object as a
 * connection point container, and Init resolves the connection point for one fixed interface GUID
 * and starts an empty list for helpers.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ISdtStatisticRxEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ISdtStatisticRxEvents
    {
        public int m_dwCookie;
        internal ISdtStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ISdtStatisticRxEvents_EventProvider : ISdtStatisticRxEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until Init assigns the result of FindConnectionPoint.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            System.Guid g = new System.Guid(new byte[] {(byte)91, (byte)124, (byte)83, (byte)160, (byte)43, (byte)113, (byte)130, (byte)79, (byte)162, (byte)134, (byte)89, (byte)254, (byte)161, (byte)115, (byte)35, (byte)182});
            // With the standard interop signature a failing HRESULT becomes an exception, so
            // neither field is assigned when the lookup fails.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ISdtStatisticRxEvents_EventProvider(object objSource)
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
