/*
 * Keeps a COM wrapper as its connection-point container. Init resolves the connection point for
 * one event interface from a fixed identifier and creates a new sink-helper list. The constructor
 * only casts and stores, so both other fields are null until Init.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// Implementation of the 
    /// <c>Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPointerAdjustmentInjectionEvents_Event</c>
    /// interface for the provider of the event.
    /// </summary>	
    internal sealed class IPointerAdjustmentInjectionEvents_EventProvider: IPointerAdjustmentInjectionEvents_Event, IDisposable {
        void Init() {
            UCOMIConnectionPoint l_connectionPoint = null;
            // Sixteen fixed bytes give the event-interface identifier that is passed by reference
            // to FindConnectionPoint.
            Guid l_eventsGuid = new Guid(
                new byte[]{(byte)193, (byte)137, (byte)72, (byte)162, (byte)171, (byte)219, (byte)27, (byte)72, (byte)173, (byte)168, (byte)52, (byte)86, (byte)93, (byte)34, (byte)182, (byte)47});

            m_ConnectionPointContainer.FindConnectionPoint(ref l_eventsGuid, out l_connectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)l_connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        UCOMIConnectionPointContainer	m_ConnectionPointContainer;
        /// <summary>
        /// The cast throws if the wrapper does not implement the container interface.
        /// </summary>
        public IPointerAdjustmentInjectionEvents_EventProvider(object RCW) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
        }

        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// This field is null until Init assigns it.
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
