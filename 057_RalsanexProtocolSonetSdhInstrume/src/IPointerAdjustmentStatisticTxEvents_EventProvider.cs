/*
 * Looks up the connection point for IPointerAdjustmentStatisticTxEvents_Event on a COM connection
 * point container. The container comes from the constructor; Init turns it into a connection point
 * and an empty helper list. Dispose finalizes early and suppresses the finalizer.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    internal sealed partial class IPointerAdjustmentStatisticTxEvents_EventProvider : IPointerAdjustmentStatisticTxEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Replaced with a new empty list on each Init call.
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
                170, 0x4c, 0x27, 0xd1, 0x9b, 0xbc, 0xe8, 0x43, 0xae, 0x81, 0x99, 0xef, 0x3b, 0x7c, 40, 0x80
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Takes object rather than the container type, so a wrong argument fails only at this
        /// cast, with InvalidCastException.
        /// </summary>
        public IPointerAdjustmentStatisticTxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
