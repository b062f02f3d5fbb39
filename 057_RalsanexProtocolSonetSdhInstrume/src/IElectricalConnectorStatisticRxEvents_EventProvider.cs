/*
 * Looks up the connection point for IElectricalConnectorStatisticRxEvents_Event on a COM
 * connection point container supplied at construction. Init performs the lookup and creates the
 * empty helper list; until it runs, m_ConnectionPoint and m_aEventSinkHelpers are null.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class IElectricalConnectorStatisticRxEvents_EventProvider : IElectricalConnectorStatisticRxEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Starts as null and is replaced by a new, empty ArrayList every time Init runs, dropping
        /// anything it held before.
        /// </summary>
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
                0xb7, 0x57, 6, 100, 0x25, 0x9b, 0x25, 0x4a, 0xb9, 0x27, 0xe4, 0x2e, 0xd9, 0x4b, 30, 0xb9
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IElectricalConnectorStatisticRxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
