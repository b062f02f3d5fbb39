/*
 * Wires a COM event source to managed code for RFC 2544 back-to-back threshold statistic events.
 * The constructor keeps the source as a connection point container, and Init looks up the
 * connection point for one fixed interface GUID and starts an empty sink-helper list.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IRFC2544BackToBackThresholdStatisticEvents_EventProvider : IRFC2544BackToBackThresholdStatisticEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pOutCP = null;
            // Each Init call repeats the lookup and replaces both the stored connection point and
            // the helper list.
            System.Guid g = new System.Guid(new byte[] {88, 151, 241, (byte)59, 89, 206, (byte)24, 78, (byte)185, 65, (byte)195, (byte)219, (byte)204, (byte)39, (byte)125, (byte)173});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pOutCP);
            m_ConnectionPoint = pOutCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IRFC2544BackToBackThresholdStatisticEvents_EventProvider(object objSource)
        {
            // The cast throws InvalidCastException here if objSource does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objSource));
        }

        public void Dispose()
        {
            // Runs Finalize, then tells the garbage collector to skip this object's finalizer so
            // the cleanup does not run a second time.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
