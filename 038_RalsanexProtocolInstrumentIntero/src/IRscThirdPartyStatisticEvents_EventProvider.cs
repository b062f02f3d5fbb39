/*
 * Holds a COM object as the source of IRscThirdPartyStatisticEvents. The constructor stores it as
 * an IConnectionPointContainer. Init fetches the connection point for a fixed interface ID and
 * creates an empty sink list, and it must run before either is read.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class IRscThirdPartyStatisticEvents_EventProvider : IRscThirdPartyStatisticEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// The sixteen bytes form the events interface ID; a failed lookup throws and
				// assigns nothing.
				Guid eventsInterfaceId = new Guid(new byte[] { 0xC6, 0x6A, 0xDB, 0xBD, 0xFC, 0x50, 0xA4, 0x43, 0xAE, 0x87, 0xF8, 0xFF, 0x1A, 0x59, 0x8C, 0x3D });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public IRscThirdPartyStatisticEvents_EventProvider( Object container )
			{
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Calls Finalize, then stops the GC from calling it again.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
