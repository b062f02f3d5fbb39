/*
 * Connects a COM object's connection-point container to one event interface. The constructor casts
 * and stores the container. Init calls FindConnectionPoint with a fixed identifier, keeps the
 * result, and creates a fresh sink-helper list, replacing any earlier one.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// Implementation of the 
    /// <c>Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE3ConfigurationTxEvents_Event</c>
    /// interface for the provider of the event.
    /// </summary>	
    internal sealed class IE3ConfigurationTxEvents_EventProvider: IE3ConfigurationTxEvents_Event, IDisposable {
        void Init() {
            UCOMIConnectionPoint l_connectionPoint = null;
            // FindConnectionPoint receives this identifier, made from sixteen fixed bytes, by
            // reference.
            Guid l_eventsGuid = new Guid(
                new byte[]{(byte)39, (byte)80, (byte)134, (byte)168, (byte)199, (byte)200, (byte)214, (byte)75, (byte)161, (byte)110, (byte)171, (byte)117, (byte)203, (byte)25, (byte)34, (byte)219});

            m_ConnectionPointContainer.FindConnectionPoint(ref l_eventsGuid, out l_connectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)l_connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        UCOMIConnectionPointContainer	m_ConnectionPointContainer;
        /// <summary>
        /// The cast fails with InvalidCastException for a wrapper that lacks the container
        /// interface.
        /// </summary>
        public IE3ConfigurationTxEvents_EventProvider(object RCW) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
        }

        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// This field is null until Init assigns the looked-up connection point.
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
