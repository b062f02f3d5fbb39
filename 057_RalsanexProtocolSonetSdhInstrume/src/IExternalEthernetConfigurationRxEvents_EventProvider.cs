/*
 * Connects managed code to a COM object's connection point for
 * IExternalEthernetConfigurationRxEvents_Event. The object arrives as a plain object and is cast
 * to UCOMIConnectionPointContainer; Init later asks it for the matching connection point and
 * creates an empty helper list.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    internal sealed partial class IExternalEthernetConfigurationRxEvents_EventProvider : IExternalEthernetConfigurationRxEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs the finalization code immediately and then suppresses the finalizer, so cleanup
        /// happens once rather than again during garbage collection.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            UCOMIConnectionPoint point = null;
            Guid iID = new Guid(new byte[] { 
                0x4e, 0x67, 0x40, 0xe1, 0xd4, 0xa3, 0x21, 0x4c, 0x80, 0x8b, 240, 7, 0xad, 0xf7, 0xbf, 0x10
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IExternalEthernetConfigurationRxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
