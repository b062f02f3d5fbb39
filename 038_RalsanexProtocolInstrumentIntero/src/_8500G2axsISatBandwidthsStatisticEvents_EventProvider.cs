/*
 * Connects a COM source of SAT bandwidth statistic events to managed code. The sink helper
 * implements the event interface and holds a cookie starting at zero. The provider stores the
 * source as a connection point container, and Init finds the connection point for one fixed GUID
 * and creates the helper list.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ISatBandwidthsStatisticEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ISatBandwidthsStatisticEvents
    {
        public int m_dwCookie;
        internal ISatBandwidthsStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ISatBandwidthsStatisticEvents_EventProvider : ISatBandwidthsStatisticEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Stays null until Init runs, so any code that uses it must ensure Init has been called
        /// first.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            System.Guid g = new System.Guid(new byte[] {(byte)164, (byte)255, (byte)236, (byte)137, (byte)60, (byte)248, (byte)98, (byte)79, (byte)152, (byte)78, (byte)175, (byte)30, (byte)222, (byte)218, (byte)162, (byte)47});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ISatBandwidthsStatisticEvents_EventProvider(object objSource)
        {
            // Throws InvalidCastException when the source does not support connection points,
            // before any COM call is made.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
