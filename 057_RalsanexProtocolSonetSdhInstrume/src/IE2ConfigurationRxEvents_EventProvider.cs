/*
 * Holds a COM connection point container and looks up its connection point for the
 * IE2ConfigurationRxEvents_Event interface. Construction only casts and stores the container. Init
 * then fills in the connection point and a new empty helper list, so both fields are null before
 * Init runs.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    internal sealed partial class IE2ConfigurationRxEvents_EventProvider : IE2ConfigurationRxEvents_Event, IDisposable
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
            // Interface identifier passed to FindConnectionPoint; changing any byte makes the
            // lookup request a different interface.
            Guid iID = new Guid(new byte[] { 
                0xf4, 0x7e, 0xe7, 210, 0x1a, 0xae, 0xa6, 0x4c, 160, 0x9b, 200, 0xd5, 12, 0x2e, 0x4e, 0x8d
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IE2ConfigurationRxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
