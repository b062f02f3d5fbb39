/*
 * Locates the ITrafficStreamStatisticRxEvents connection point on a COM container supplied to the
 * constructor. Init queries the container by interface ID, stores the returned point and starts an
 * empty sink-helper list, replacing any earlier one. The constructor itself performs no lookup,
 * and Dispose runs Finalize and then suppresses finalization.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class ITrafficStreamStatisticRxEvents_EventProvider :
    ITrafficStreamStatisticRxEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        /// <summary>
        /// Null until Init has run.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid IID_ITrafficStreamStatisticRxEvents = new System.Guid(new byte[] { 0x65, 0xC5, 0x1F, 0x30, 0xBE, 0x2E, 0x86, 0x46, 0x8A, 0x14, 0x7D, 0x64, 0xDA, 0x02, 0xF4, 0xFF });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_ITrafficStreamStatisticRxEvents, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ITrafficStreamStatisticRxEvents_EventProvider(object pContainer)
        {
            // The cast throws InvalidCastException for an object that does not implement
            // IConnectionPointContainer; a null argument is accepted.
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
