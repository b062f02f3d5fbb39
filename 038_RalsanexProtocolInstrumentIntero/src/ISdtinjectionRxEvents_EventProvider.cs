/*
 * Keeps a COM connection-point container and finds its ISdtinjectionRxEvents connection point
 * through Init. Init asks the container for the point matching the interface ID, stores it and
 * starts an empty sink-helper list, so the container set by the constructor must be valid before
 * Init runs. Dispose runs Finalize and then suppresses finalization.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class ISdtinjectionRxEvents_EventProvider :
    ISdtinjectionRxEvents_Event, IDisposable
    {

        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until Init stores the point returned by FindConnectionPoint.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            System.Guid IID_ISdtinjectionRxEvents = new System.Guid(new byte[] { 0x3C, 0x87, 0xD9, 0xA5, 0xAC, 0xA9, 0xE6, 0x47, 0x9D, 0x7E, 0x5A, 0x62, 0x50, 0xD7, 0x9A, 0xAA });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_ISdtinjectionRxEvents, out tmp);
            this.m_ConnectionPoint =
            (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            this.m_aEventSinkHelpers =
            new System.Collections.ArrayList();
        }

        public ISdtinjectionRxEvents_EventProvider(object pContainer)
        {
            // Casting throws InvalidCastException for an object that is not a connection-point
            // container.
            m_ConnectionPointContainer =
            (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
            pContainer;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
