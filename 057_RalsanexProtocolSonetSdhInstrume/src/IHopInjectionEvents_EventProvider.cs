/*
 * Wraps the connection-point container of a COM object for one event interface. Init resolves the
 * connection point using a fixed identifier and creates the list that holds sink helpers. Only the
 * container is set at construction, so the lookup is deferred.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// Implementation of the 
    /// <c>Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopInjectionEvents_Event</c>
    /// interface for the provider of the event.
    /// </summary>	
    internal sealed class IHopInjectionEvents_EventProvider: IHopInjectionEvents_Event, IDisposable {
        void Init() {
            UCOMIConnectionPoint l_connectionPoint = null;
            // These sixteen fixed bytes form the interface identifier that is passed to
            // FindConnectionPoint.
            Guid l_eventsGuid = new Guid(
                new byte[]{(byte)237, (byte)153, (byte)138, (byte)1, (byte)127, (byte)144, (byte)192, (byte)77, (byte)147, (byte)114, (byte)237, (byte)252, (byte)255, (byte)73, (byte)96, (byte)95});

            m_ConnectionPointContainer.FindConnectionPoint(ref l_eventsGuid, out l_connectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)l_connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        UCOMIConnectionPointContainer	m_ConnectionPointContainer;
        /// <summary>
        /// InvalidCastException results if the wrapper is not a connection-point container.
        /// </summary>
        public IHopInjectionEvents_EventProvider(object RCW) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
        }

        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// This field is null until Init runs.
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
