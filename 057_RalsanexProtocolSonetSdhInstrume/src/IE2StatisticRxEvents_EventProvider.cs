/*
 * Stores a COM wrapper cast to its connection-point container. Init then resolves the connection
 * point for this event interface and creates an empty list for sink helpers. The lookup is
 * deferred to Init, so constructing the provider makes no call into COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// Implementation of the 
    /// <c>Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2StatisticRxEvents_Event</c>
    /// interface for the provider of the event.
    /// </summary>	
    internal sealed class IE2StatisticRxEvents_EventProvider: IE2StatisticRxEvents_Event, IDisposable {
        void Init() {
            UCOMIConnectionPoint l_connectionPoint = null;
            // The identifier comes from sixteen literal bytes and names the event interface to
            // find on the container.
            Guid l_eventsGuid = new Guid(
                new byte[]{(byte)228, (byte)111, (byte)12, (byte)201, (byte)230, (byte)65, (byte)122, (byte)76, (byte)145, (byte)97, (byte)155, (byte)48, (byte)11, (byte)238, (byte)142, (byte)165});

            m_ConnectionPointContainer.FindConnectionPoint(ref l_eventsGuid, out l_connectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)l_connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        UCOMIConnectionPointContainer	m_ConnectionPointContainer;
        /// <summary>
        /// If the wrapper is not a connection-point container, the cast throws
        /// InvalidCastException.
        /// </summary>
        public IE2StatisticRxEvents_EventProvider(object RCW) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
        }

        /// <summary>
        /// This list stays null until Init allocates it.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        UCOMIConnectionPoint m_ConnectionPoint;

        #region IDisposable memebers
        public void Dispose() {
            Finalize();
            GC.SuppressFinalize(this);
        }
        #endregion

    }


}
