/*
 * Bridges managed event subscriptions to the image object's COM connection point. The constructor
 * only stores the connection point container; Init must run before the connection point or sink
 * list is used.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    internal sealed partial class _IImageEvents_EventProvider : _IImageEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers for the connection point; Init creates it empty.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            UCOMIConnectionPoint tmp_ConnectionPoint = null;
            Guid tmp_guid = new Guid(new byte[] { 0xe4, 0xb3, 0x4a, 0x15, 0x41, 0x24, 0xc9, 0x49, 0x8d, 0x8a, 0xdb, 0x1, 0x31, 0x8a, 0xf5, 0x81 });
            // The connection point is looked up by the event interface's id.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out tmp_ConnectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)tmp_ConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        public _IImageEvents_EventProvider(Object RCWofConnPtCont)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCWofConnPtCont;
        }
        public void Dispose()
        {
            // Finalization cleanup runs directly, and SuppressFinalize then stops the collector
            // from running it a second time.
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
