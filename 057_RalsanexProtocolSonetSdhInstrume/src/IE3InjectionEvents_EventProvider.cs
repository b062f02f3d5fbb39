/*
 * Binds to the connection point that a COM container offers for IE3InjectionEvents_Event. The
 * container given to the constructor is queried by Init with a fixed interface identifier, and the
 * result lands in m_ConnectionPoint; Dispose runs finalization once.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class IE3InjectionEvents_EventProvider : IE3InjectionEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            UCOMIConnectionPoint point = null;
            Guid iID = new Guid(new byte[] { 
                0x57, 0xad, 0x88, 0x3f, 0xf5, 0xb6, 0x22, 0x4c, 0xa2, 0x2c, 0xac, 0x86, 210, 0xe4, 0xce, 0xb7
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IE3InjectionEvents_EventProvider(object container)
        {
            // A container that does not implement UCOMIConnectionPointContainer throws
            // InvalidCastException here. A null container is stored and fails only later, when
            // Init calls FindConnectionPoint on it.
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
