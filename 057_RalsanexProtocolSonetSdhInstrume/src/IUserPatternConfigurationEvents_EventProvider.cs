/*
 * Resolves the IUserPatternConfigurationEvents_Event connection point of a COM connection point
 * container. The container is cast and stored at construction. Init later calls
 * FindConnectionPoint with a fixed interface identifier, keeps the result and starts an empty
 * helper list.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class IUserPatternConfigurationEvents_EventProvider : IUserPatternConfigurationEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init assigns the found connection point.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Calling Init again repeats the lookup and discards the previous helper list.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint point = null;
            Guid iID = new Guid(new byte[] { 
                0xd9, 0x6f, 0x9f, 0x68, 0x16, 0x90, 0xe7, 0x47, 0xba, 0x5e, 0x84, 0x29, 90, 0x7f, 0xab, 0x67
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IUserPatternConfigurationEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
