/*
 * Casts a runtime callable wrapper to a connection-point container and keeps it. Init later finds
 * the connection point for one fixed event interface and creates an empty sink-helper list,
 * replacing any earlier list. Before Init, the connection point and the list are null.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// Implementation of the 
    /// <c>Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITu3OhStatisticRxEvents_Event</c>
    /// interface for the provider of the event.
    /// </summary>	
    internal sealed class ITu3OhStatisticRxEvents_EventProvider: ITu3OhStatisticRxEvents_Event, IDisposable {
        void Init() {
            UCOMIConnectionPoint l_connectionPoint = null;
            // The sixteen fixed bytes form the identifier handed by reference to
            // FindConnectionPoint.
            Guid l_eventsGuid = new Guid(
                new byte[]{(byte)80, (byte)105, (byte)236, (byte)176, (byte)53, (byte)194, (byte)210, (byte)67, (byte)167, (byte)45, (byte)169, (byte)4, (byte)19, (byte)53, (byte)167, (byte)60});

            m_ConnectionPointContainer.FindConnectionPoint(ref l_eventsGuid, out l_connectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)l_connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        UCOMIConnectionPointContainer	m_ConnectionPointContainer;
        /// <summary>
        /// The cast throws if the object lacks the container interface.
        /// </summary>
        public ITu3OhStatisticRxEvents_EventProvider(object RCW) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
        }

        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// This field holds the FindConnectionPoint result once Init has run.
        /// </summary>
        UCOMIConnectionPoint m_ConnectionPoint;

        #region IDisposable memebers
        public void Dispose() {
            Finalize();
            GC.SuppressFinalize(this);
        }
        #endregion

    }


}
