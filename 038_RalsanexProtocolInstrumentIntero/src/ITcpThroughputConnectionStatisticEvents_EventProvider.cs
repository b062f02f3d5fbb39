/*
 * Wraps a COM connection-point container for ITcpThroughputConnectionStatisticEvents. Only the
 * cast container is stored at construction. Init calls FindConnectionPoint with the interface ID,
 * keeps the returned point and creates an empty sink-helper list. Dispose runs Finalize followed
 * by SuppressFinalize.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class ITcpThroughputConnectionStatisticEvents_EventProvider :
    ITcpThroughputConnectionStatisticEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Stays null until Init stores the point found on the container.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid IID_ITcpThroughputConnectionStatisticEvents = new System.Guid(new byte[] { 0xCD, 0xE7, 0xD4, 0x31, 0x5D, 0xFD, 0xD1, 0x42, 0xB3, 0xDC, 0xE1, 0x15, 0xE5, 0x5A, 0x97, 0x02 });
            // A null container from the constructor makes this call throw NullReferenceException.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_ITcpThroughputConnectionStatisticEvents, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ITcpThroughputConnectionStatisticEvents_EventProvider(object pContainer)
        {
            // Throws InvalidCastException when the object is not an IConnectionPointContainer.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }


    }
}
