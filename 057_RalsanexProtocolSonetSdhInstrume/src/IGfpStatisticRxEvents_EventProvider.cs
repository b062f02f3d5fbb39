/*
 * Resolves the IGfpStatisticRxEvents_Event connection point of a COM object that acts as a
 * connection point container. The three fields are filled in two stages: the container in the
 * constructor, then the connection point and an empty helper list in Init.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    internal sealed partial class IGfpStatisticRxEvents_EventProvider : IGfpStatisticRxEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Throws if the constructor received null, because FindConnectionPoint is then called on a
        /// null reference.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint point = null;
            Guid iID = new Guid(new byte[] { 
                0xcc, 0xdb, 0x83, 0x27, 0x92, 0xa9, 0xd8, 0x44, 0xba, 0x27, 0x63, 0x8e, 0x73, 0x18, 13, 0x6d
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IGfpStatisticRxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
