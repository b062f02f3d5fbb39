/*
 * Holds a COM object as the source of IStreamThresholdInjectionEvents. The constructor stores only
 * the IConnectionPointContainer cast. Init obtains the connection point for a fixed interface ID
 * and an empty sink list, so it must come before any use of them.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class IStreamThresholdInjectionEvents_EventProvider : IStreamThresholdInjectionEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// Sixteen bytes make the events interface ID; a throwing lookup leaves both fields
				// untouched.
				Guid eventsInterfaceId = new Guid(new byte[] { 0xB4, 0xEF, 0xB2, 0xE3, 0xDA, 0x54, 0xAA, 0x4C, 0xA1, 0xA9, 0x91, 0x32, 0x86, 0xFB, 0x2A, 0xD8 });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public IStreamThresholdInjectionEvents_EventProvider( Object container )
			{
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Runs Finalize, then suppresses later finalization by the collector.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
