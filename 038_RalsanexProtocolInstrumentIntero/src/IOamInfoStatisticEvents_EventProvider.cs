/*
 * Resolves the IOamInfoStatisticEvents connection point from a COM container given to the
 * constructor. Init performs the lookup by interface ID and resets the sink-helper list to empty,
 * so the container must be set before Init runs. Dispose calls Finalize directly and suppresses
 * the later finalizer call.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IOamInfoStatisticEvents_EventProvider :
    IOamInfoStatisticEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        /// <summary>
        /// Created empty by Init; stays null until Init has run.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid IID_IOamInfoStatisticEvents = new System.Guid(new byte[] { 0x4D, 0x2B, 0x9C, 0xD1, 0xA8, 0xBD, 0xCE, 0x40, 0x90, 0xB8, 0x51, 0xAB, 0x15, 0x37, 0x9B, 0xB6 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IOamInfoStatisticEvents, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IOamInfoStatisticEvents_EventProvider(object pContainer)
        {
            // A null argument is stored as is and only fails when Init calls FindConnectionPoint.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }


    }
}
