/*
 * Binds to the IOpticalConnectorThresholdStatisticEvents connection point of a COM object. The
 * object passed to the constructor is cast to IConnectionPointContainer and kept. Init later calls
 * FindConnectionPoint with the interface ID, keeps the returned point and starts a fresh
 * sink-helper list. Dispose runs Finalize and then suppresses finalization.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IOpticalConnectorThresholdStatisticEvents_EventProvider :
    IOpticalConnectorThresholdStatisticEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until Init assigns the point found on the container.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            System.Guid IID_IOpticalConnectorThresholdStatisticEvents = new System.Guid(new byte[] { 0x52, 0xE2, 0xC1, 0xD4, 0x9D, 0xD0, 0x11, 0x46, 0xAB, 0xF8, 0xF0, 0xFA, 0x17, 0x8F, 0x1D, 0x3F });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IOpticalConnectorThresholdStatisticEvents, out tmp);
            this.m_ConnectionPoint =
            (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            this.m_aEventSinkHelpers =
            new System.Collections.ArrayList();
        }

        public IOpticalConnectorThresholdStatisticEvents_EventProvider
        (Object pContainer)
        {
            // Throws InvalidCastException at construction if the object does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer =
            (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
            pContainer;
        }

        public void Dispose()
        {
            // Followed by SuppressFinalize so the finalizer does not repeat.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
