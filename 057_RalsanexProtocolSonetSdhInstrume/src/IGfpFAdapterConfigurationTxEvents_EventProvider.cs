/*
 * Reaches the connection point a COM container provides for
 * IGfpFAdapterConfigurationTxEvents_Event. The container arrives through the constructor, and Init
 * resolves the connection point from it by interface identifier and starts an empty helper list.
 * Dispose runs finalization once and suppresses the later finalizer call.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class IGfpFAdapterConfigurationTxEvents_EventProvider : IGfpFAdapterConfigurationTxEvents_Event, IDisposable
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
                0xdf, 0xc2, 220, 230, 0xf2, 4, 200, 70, 0xb2, 0x83, 9, 0x16, 0xe3, 0x6b, 0x19, 0xe0
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Only the cast and store happen here; the lookup is deferred to Init.
        /// </summary>
        public IGfpFAdapterConfigurationTxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
