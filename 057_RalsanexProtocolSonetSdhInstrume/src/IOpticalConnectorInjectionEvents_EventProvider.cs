/*
 * Holds the COM connection point for IOpticalConnectorInjectionEvents_Event, looked up from a
 * container object. Construction stores that container, Init performs FindConnectionPoint and
 * resets the helper list to empty, and Dispose runs finalization immediately.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class IOpticalConnectorInjectionEvents_EventProvider : IOpticalConnectorInjectionEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init stores the lookup result.
        /// </summary>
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
                0xd8, 12, 0x9b, 0xc4, 0xb8, 100, 12, 0x45, 0x8a, 0x33, 0x4b, 0x44, 0xbc, 0x91, 0xc5, 0xff
             });
            // The interface identifier is passed by reference as the COM signature requires; the
            // found connection point comes back through the out parameter.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IOpticalConnectorInjectionEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
