/*
 * Acquires the IGfpConfigurationTxEvents_Event connection point from a COM connection point
 * container. The constructor stores the container, then Init looks up the connection point and
 * creates an empty helper list; Dispose finalizes eagerly.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    internal sealed partial class IGfpConfigurationTxEvents_EventProvider : IGfpConfigurationTxEvents_Event, IDisposable
    {
        /// <summary>
        /// Set in the constructor; Init reads it to perform the lookup.
        /// </summary>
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
            // Identifier of the event interface requested below; the container must expose a
            // connection point for exactly this identifier.
            Guid iID = new Guid(new byte[] { 
                0x43, 0x41, 0xaf, 0x89, 0xa8, 0x12, 0xf3, 0x42, 0xb8, 0x39, 100, 6, 0x6a, 0x33, 60, 0x4c
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IGfpConfigurationTxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
