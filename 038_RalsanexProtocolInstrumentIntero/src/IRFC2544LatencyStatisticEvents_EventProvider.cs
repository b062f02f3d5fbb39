/*
 * Connects to the IRFC2544LatencyStatisticEvents connection point of a COM container. Construction
 * casts and stores the container without any lookup. Init later calls FindConnectionPoint with the
 * interface ID, keeps the returned point and creates an empty list for sink helpers. Dispose calls
 * Finalize itself and then suppresses the finalizer.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IRFC2544LatencyStatisticEvents_EventProvider :
    IRFC2544LatencyStatisticEvents_Event, IDisposable
    {

        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        /// <summary>
        /// Null until Init runs; holds sink-helper objects.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            System.Guid IID_IRFC2544LatencyStatisticEvents = new System.Guid(new byte[] { 0x2A, 0x80, 0x41, 0x1B, 0x98, 0x17, 0x23, 0x43, 0xAA, 0x42, 0x68, 0x4D, 0x74, 0x05, 0xA2, 0xF7 });
            // Throws NullReferenceException if the container passed to the constructor was null.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IRFC2544LatencyStatisticEvents, out tmp);
            this.m_ConnectionPoint =
            (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            this.m_aEventSinkHelpers =
            new System.Collections.ArrayList();
        }

        public IRFC2544LatencyStatisticEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer =
            (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
            pContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }


    }
}
