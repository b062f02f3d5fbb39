/*
 * Obtains, from a COM connection point container, the connection point for
 * ILopInjectionRxEvents_Event. The constructor records the container. Init queries it with a fixed
 * interface identifier, stores the returned connection point and creates a new empty helper list;
 * Dispose finalizes at once.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    internal sealed partial class ILopInjectionRxEvents_EventProvider : ILopInjectionRxEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds the constructor argument after the cast; Init depends on it being set.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finalize runs first, then SuppressFinalize stops the garbage collector from calling it
        /// again.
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
                0x9c, 0xdd, 0x58, 250, 0xe0, 0xaf, 0x5c, 0x45, 0xb1, 0x24, 0x15, 0xaf, 0x5b, 0x1a, 0x1a, 0xa9
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public ILopInjectionRxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
