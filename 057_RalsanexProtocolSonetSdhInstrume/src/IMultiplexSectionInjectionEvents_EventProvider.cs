/*
 * Holds a COM object's connection-point container. Init uses a fixed identifier to find the
 * connection point for one event interface and creates an empty sink-helper list. Dispose releases
 * the connection point only if Init had obtained one, then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// Implementation of the 
    /// <c>Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IMultiplexSectionInjectionEvents_Event</c>
    /// interface for the provider of the event.
    /// </summary>	
    internal sealed class IMultiplexSectionInjectionEvents_EventProvider: IMultiplexSectionInjectionEvents_Event, IDisposable {
        void Init() {
            UCOMIConnectionPoint l_connectionPoint = null;
            // The identifier is a sixteen-byte literal naming the event interface that
            // FindConnectionPoint should return.
            Guid l_eventsGuid = new Guid(
                new byte[]{(byte)106, (byte)82, (byte)116, (byte)184, (byte)213, (byte)242, (byte)45, (byte)70, (byte)149, (byte)114, (byte)4, (byte)43, (byte)223, (byte)205, (byte)228, (byte)112});

            m_ConnectionPointContainer.FindConnectionPoint(ref l_eventsGuid, out l_connectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)l_connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        UCOMIConnectionPointContainer	m_ConnectionPointContainer;
        /// <summary>
        /// The cast throws InvalidCastException when the wrapper is not a connection-point
        /// container.
        /// </summary>
        public IMultiplexSectionInjectionEvents_EventProvider(object RCW) {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
        }

        ArrayList m_aEventSinkHelpers;
        UCOMIConnectionPoint m_ConnectionPoint;

        #region IDisposable memebers
        /// <summary>
        /// Releases the connection point, then SuppressFinalize so the runtime does not run the finalizer
        /// again for this object.
        /// </summary>
        public void Dispose() {
            // The null check means a second Dispose, or a Dispose before Init, skips
            // ReleaseComObject. Setting the field to null afterwards makes that hold. The
            // sink-helper list is left as it is.
            if (m_ConnectionPoint != null) {
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
            }
            GC.SuppressFinalize(this);
        }
        #endregion

    }


}
