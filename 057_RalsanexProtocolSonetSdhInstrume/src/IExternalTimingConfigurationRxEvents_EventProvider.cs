/*
 * Finds the connection point for IExternalTimingConfigurationRxEvents_Event on a COM container.
 * The constructor keeps the container, Init calls FindConnectionPoint with a fixed interface
 * identifier, and the resulting connection point and a fresh helper list are kept in fields.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    internal sealed partial class IExternalTimingConfigurationRxEvents_EventProvider : IExternalTimingConfigurationRxEvents_Event, IDisposable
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
        /// Must run before m_ConnectionPoint or m_aEventSinkHelpers is read, since the constructor
        /// leaves both null.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint point = null;
            Guid iID = new Guid(new byte[] { 
                0x83, 0x91, 0x48, 0x43, 0x81, 160, 210, 0x4e, 0xb5, 100, 0xda, 0x35, 0x41, 100, 0xd5, 170
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IExternalTimingConfigurationRxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
