/*
 * Resolves the IStreamThresholdStatisticEvents connection point of a COM container on demand. The
 * constructor casts and stores the container. Init queries it by interface ID, then stores the
 * result and a fresh empty sink-helper list. Dispose calls Finalize directly and then
 * SuppressFinalize so the finalizer does not run twice.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IStreamThresholdStatisticEvents_EventProvider :
    IStreamThresholdStatisticEvents_Event, IDisposable
    {

        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;


        /// <summary>
        /// Null until Init creates it empty.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        /// <summary>
        /// Each call overwrites both the connection point and the helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid IID_IStreamThresholdStatisticEvents = new System.Guid(new byte[] { 0x91, 0x04, 0x52, 0xEB, 0x62, 0x46, 0x1C, 0x46, 0x82, 0x4B, 0x09, 0x48, 0x97, 0xFA, 0x23, 0x58 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IStreamThresholdStatisticEvents, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IStreamThresholdStatisticEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
