/*
 * Keeps a COM connection-point container and resolves its IOamConfigurationEvents connection point
 * on request. Init passes the interface ID to FindConnectionPoint, stores the result directly and
 * creates an empty sink-helper list. The constructor does no lookup, and Dispose runs Finalize and
 * then suppresses it.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IOamConfigurationEvents_EventProvider :
    IOamConfigurationEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        /// <summary>
        /// Both fields are overwritten, so calling Init again drops the previous connection point
        /// reference and helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid IID_IOamConfigurationEvents = new System.Guid(new byte[] { 0xD7, 0x6B, 0x03, 0xBF, 0x62, 0x8A, 0xD2, 0x40, 0xA8, 0x7C, 0x47, 0x43, 0x60, 0x62, 0x6C, 0xE7 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IOamConfigurationEvents, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IOamConfigurationEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer =
            (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
            pContainer;
        }

        public void Dispose()
        {
            // SuppressFinalize afterwards keeps the finalizer from running a second time.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
