/*
 * Acquires the ITestPreferencesEvents_Event connection point from a COM object passed to the
 * constructor. Init performs the lookup by interface identifier and creates the helper list, so it
 * must run before either field is used; Dispose finalizes eagerly.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class ITestPreferencesEvents_EventProvider : ITestPreferencesEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Calling Finalize and then suppressing finalization keeps the cleanup from running a
        /// second time during garbage collection.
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
                0x3a, 0xb8, 0xec, 0x30, 0x5e, 0xcf, 0x68, 0x41, 170, 0x48, 0x39, 0xff, 0x2a, 2, 0xdd, 0x40
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the container only; no COM call is made here.
        /// </summary>
        public ITestPreferencesEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
