/*
 * Sets up COM event plumbing for RFC 2544 latency test threshold injection events. A hidden sink
 * helper implements the event interface and carries a cookie field. The provider casts its source
 * to a connection point container in the constructor and defers the connection point lookup and
 * helper list creation to Init.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IRFC2544LatencyTestThresholdInjectionEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyTestThresholdInjectionEvents
    {
        /// <summary>
        /// Public int that the constructor sets to zero; nothing in this class reads or changes it
        /// afterward.
        /// </summary>
        public int m_dwCookie;
        internal IRFC2544LatencyTestThresholdInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IRFC2544LatencyTestThresholdInjectionEvents_EventProvider : IRFC2544LatencyTestThresholdInjectionEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            // Init does not check whether a connection point or list already exists, so each call
            // looks up again and replaces both.
            System.Guid g = new System.Guid(new byte[] {(byte)227, (byte)101, (byte)250, (byte)255, (byte)18, (byte)22, (byte)99, (byte)78, (byte)133, (byte)100, (byte)74, (byte)100, (byte)170, (byte)34, (byte)72, (byte)129});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IRFC2544LatencyTestThresholdInjectionEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            // Finalize runs first, and SuppressFinalize then stops the garbage collector from
            // calling it again later.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
