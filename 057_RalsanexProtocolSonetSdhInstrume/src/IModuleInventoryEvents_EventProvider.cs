/*
 * Exposes the IModuleInventoryEvents_Event connection point of a COM object to managed code. Setup
 * is split: the constructor casts and keeps the container, and Init performs the connection point
 * lookup and allocates the helper list. Those two fields are therefore null between construction
 * and Init.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    internal sealed partial class IModuleInventoryEvents_EventProvider : IModuleInventoryEvents_Event, IDisposable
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
            // Fixed interface identifier for the lookup, built fresh on every Init call.
            Guid iID = new Guid(new byte[] { 
                0x18, 0xcd, 160, 0x3f, 0x7a, 0x41, 0x7b, 0x4c, 0x84, 0x98, 0x4b, 0x3d, 0x91, 5, 0xfb, 0x72
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IModuleInventoryEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
