/*
 * Reaches the IE1ConfigurationTxEvents_Event events of a COM object through its connection point
 * container. The constructor only keeps the container, and Init must run before the connection
 * point or the helper list is used, because both fields stay null until it does.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed partial class IE1ConfigurationTxEvents_EventProvider : IE1ConfigurationTxEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs the finalization logic now, then suppresses the finalizer so the garbage collector
        /// does not run that logic again.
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
                0xd9, 0xf9, 0xbc, 0x17, 0xd4, 0x5b, 0xa3, 0x4d, 0x85, 0xb8, 0xa5, 0x83, 0x63, 220, 0x3f, 0xf2
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iID, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public IE1ConfigurationTxEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }
    }
}
