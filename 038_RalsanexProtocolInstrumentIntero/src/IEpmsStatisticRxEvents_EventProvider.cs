/*
 * Holds a COM connection-point container and, through Init, finds its IEpmsStatisticRxEvents
 * connection point by interface ID and starts an empty list for sink helpers. The constructor only
 * stores the container, so nothing is looked up until Init runs. Dispose calls Finalize and then
 * suppresses finalization.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IEpmsStatisticRxEvents_EventProvider :
    IEpmsStatisticRxEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            System.Guid IID_IEpmsStatisticRxEvents = new System.Guid(new byte[] { 0xAE, 0x00, 0x64, 0x2E, 0xE2, 0xAC, 0x79, 0x4B, 0xB1, 0x88, 0x75, 0xE9, 0x68, 0xC9, 0x1A, 0xB0 });
            // Init stores the connection point returned here; a null container makes this call
            // throw NullReferenceException.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IEpmsStatisticRxEvents, out tmp);
            this.m_ConnectionPoint =
            (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            this.m_aEventSinkHelpers =
            new System.Collections.ArrayList();
        }

        public IEpmsStatisticRxEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer =
            (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
            pContainer;
        }

        public void Dispose()
        {
            // Finalization is suppressed after this explicit call so the finalizer does not run
            // again for this object.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
