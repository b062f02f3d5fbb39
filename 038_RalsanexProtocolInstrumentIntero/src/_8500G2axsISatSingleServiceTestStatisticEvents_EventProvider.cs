/*
 * Provides the COM event sink and event provider for SAT single service test statistic events. The
 * provider keeps the source as a connection point container from construction. Init later asks
 * that container for the connection point matching a fixed GUID and starts an empty sink-helper
 * list. The sink helper carries only a public cookie set to zero.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Hidden from type library browsers, and given no class interface, so COM reaches the object
    /// only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ISatSingleServiceTestStatisticEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ISatSingleServiceTestStatisticEvents
    {
        public int m_dwCookie;
        internal ISatSingleServiceTestStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ISatSingleServiceTestStatisticEvents_EventProvider : ISatSingleServiceTestStatisticEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            System.Guid g = new System.Guid(new byte[] {(byte)196, (byte)43, (byte)93, (byte)132, (byte)228, (byte)115, (byte)117, (byte)67, (byte)186, (byte)235, (byte)48, (byte)146, (byte)153, (byte)21, (byte)152, (byte)60});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ISatSingleServiceTestStatisticEvents_EventProvider(object objSource)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            // Finalize is run directly here, and SuppressFinalize keeps the garbage collector from
            // running it again.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
