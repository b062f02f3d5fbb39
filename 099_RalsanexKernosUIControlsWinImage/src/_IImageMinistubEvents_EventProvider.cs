/*
 * Same bridge as _IImageEvents_EventProvider, but for the ministub's event connection point. The
 * constructor only casts and stores the container; Init must run first to find the connection
 * point and create the sink list.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    internal sealed partial class _IImageMinistubEvents_EventProvider : _IImageMinistubEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            UCOMIConnectionPoint tmp_ConnectionPoint = null;
            // This id differs from the one used for _IImageEvents.
            Guid tmp_guid = new Guid(new byte[] { 0x96, 0x4c, 0xc, 0xcb, 0x3f, 0x3e, 0x56, 0x47, 0xaa, 0x7e, 0xac, 0xfa, 0xee, 0xcd, 0xc4, 0x8b });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out tmp_ConnectionPoint);
            m_ConnectionPoint = (UCOMIConnectionPoint)tmp_ConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        public _IImageMinistubEvents_EventProvider(Object RCWofConnPtCont)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCWofConnPtCont;
        }
        public void Dispose()
        {
            // Cleanup runs now, and the finalizer is then suppressed so it is not repeated.
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
