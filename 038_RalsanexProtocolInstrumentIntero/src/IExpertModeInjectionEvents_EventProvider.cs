/*
 * Locates the IExpertModeInjectionEvents connection point on a COM container. The container is
 * cast and stored at construction. Init later asks it for the connection point matching the
 * interface ID and replaces the sink-helper list with a new empty one. Dispose invokes Finalize
 * before telling the GC to skip it.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IExpertModeInjectionEvents_EventProvider :
    IExpertModeInjectionEvents_Event, IDisposable
    {

        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        /// <summary>
        /// Null until Init creates it; each Init call discards any earlier list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            System.Guid IID_IExpertModeInjectionEvents = new System.Guid(new byte[] { 0x34, 0x41, 0xC0, 0xB2, 0x0E, 0x49, 0xF7, 0x40, 0xBD, 0x4B, 0xBB, 0x8A, 0xAB, 0x4A, 0x21, 0x12 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IExpertModeInjectionEvents, out tmp);
            this.m_ConnectionPoint =
            (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            this.m_aEventSinkHelpers =
            new System.Collections.ArrayList();
        }

        public IExpertModeInjectionEvents_EventProvider(object pContainer)
        {
            // The cast fails with InvalidCastException when the argument does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer =
            (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
            pContainer;
        }

        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
