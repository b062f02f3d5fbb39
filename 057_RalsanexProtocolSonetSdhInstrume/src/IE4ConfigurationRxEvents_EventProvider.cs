/*
 * Takes a runtime callable wrapper as a connection-point container. Through Init it obtains the
 * connection point for one event interface and an empty list for sink helpers. The container is
 * the only state the constructor sets, so the other two fields are null before Init.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// Implementation of the 
    /// <c>Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE4ConfigurationRxEvents_Event</c>
    /// interface for the provider of the event.
    /// </summary>	
    internal sealed class IE4ConfigurationRxEvents_EventProvider: IE4ConfigurationRxEvents_Event, IDisposable {
        void Init() {
            UCOMIConnectionPoint l_connectionPoint = null;
            // This is a sixteen-byte literal identifier of the event interface requested from the
            // container.
            Guid l_eventsGuid = new Guid(
                new byte[]{(byte)233, (byte)225, (byte)253, (byte)117, (byte)186, (byte)52, (byte)1, (byte)64, (byte)184, (byte)196, (byte)219, (byte)171, (byte)104, (byte)6, (byte)62, (byte)206});

            m_ConnectionPointContainer.FindConnectionPoint(ref l_eventsGuid, out l_connectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)l_connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        UCOMIConnectionPointContainer	m_ConnectionPointContainer;
        /// <summary>
        /// The constructor throws InvalidCastException if the object is not a connection-point
        /// container.
        /// </summary>
        public IE4ConfigurationRxEvents_EventProvider(object RCW) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
        }

        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// This field holds the result of FindConnectionPoint once Init has run.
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
