/*
 * Holds a COM object as the source of ISatPerServicePerPortConfigurationEvents. The constructor
 * keeps its IConnectionPointContainer cast. Init finds the connection point for a fixed interface
 * ID and creates an empty sink list; until then, both fields are null.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class ISatPerServicePerPortConfigurationEvents_EventProvider : ISatPerServicePerPortConfigurationEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// Guid needs these sixteen bytes; if FindConnectionPoint throws, m_ConnectionPoint
				// stays null.
				Guid eventsInterfaceId = new Guid(new byte[] { 0xDD, 0xB7, 0x05, 0xAD, 0xB7, 0x21, 0xA5, 0x46, 0x88, 0xD2, 0x6B, 0xA3, 0xD7, 0xB2, 0xA7, 0x9B });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public ISatPerServicePerPortConfigurationEvents_EventProvider( Object container )
			{
				// The cast throws InvalidCastException for an object that is not a connection
				// point container.
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Finalize is invoked directly, and SuppressFinalize keeps the collector from
				// repeating it.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
