/*
 * Holds a COM container and looks up its IPatternConfigurationRxEvents connection point when Init
 * runs. Init queries FindConnectionPoint with the interface ID, then stores the result and a new
 * empty sink-helper list. The constructor only casts and stores the container, and Dispose calls
 * Finalize followed by SuppressFinalize.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    internal sealed partial class IPatternConfigurationRxEvents_EventProvider :
    IPatternConfigurationRxEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
        m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
        m_ConnectionPoint;

        /// <summary>
        /// Replaces both connection fields, so a repeated call drops the earlier point and helper
        /// list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid IID_IPatternConfigurationRxEvents = new System.Guid(new byte[] { 0x7D, 0xAA, 0x9A, 0x27, 0x15, 0xE3, 0x62, 0x47, 0xA7, 0xB4, 0xB9, 0x61, 0xFF, 0xAB, 0xA1, 0xAA });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IPatternConfigurationRxEvents, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IPatternConfigurationRxEvents_EventProvider(object pContainer)
        {
            // A non-container argument throws InvalidCastException here.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
