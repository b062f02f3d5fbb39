/*
 * Gives managed access to the IE4StatisticRxEvents_Event connection point of a COM object. The
 * constructor stores the container, Init queries it with a fixed interface identifier and keeps
 * the result, and Dispose performs finalization immediately.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class IE4StatisticRxEvents_EventProvider : IE4StatisticRxEvents_Event, IDisposable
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
                0xe3, 0x4f, 0xed, 0xb8, 100, 0x7c, 0x15, 0x4e, 170, 0xef, 220, 0x6c, 0x10, 0xf6, 0x16, 0x66
             });
            // The out value is already typed as UCOMIConnectionPoint, so the cast below only
            // restates the type. Calling Init again replaces the connection point and starts a new
            // empty helper list.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IE4StatisticRxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
