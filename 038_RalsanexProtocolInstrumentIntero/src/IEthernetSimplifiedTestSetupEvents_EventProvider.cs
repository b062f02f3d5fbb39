/*
 * Holds a COM object as the source of IEthernetSimplifiedTestSetupEvents. The constructor stores
 * the object cast to IConnectionPointContainer. Init looks up the connection point for a fixed
 * interface ID and starts an empty sink list; until it runs, both of those fields are null.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class IEthernetSimplifiedTestSetupEvents_EventProvider : IEthernetSimplifiedTestSetupEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// The byte array must hold sixteen bytes for Guid; if FindConnectionPoint throws,
				// no field changes.
				Guid eventsInterfaceId = new Guid(new byte[] { 0xA7, 0x75, 0x18, 0xEB, 0x0F, 0x4D, 0xA9, 0x44, 0x8B, 0x95, 0xE0, 0x27, 0x5F, 0x61, 0x15, 0x9D });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public IEthernetSimplifiedTestSetupEvents_EventProvider( Object container )
			{
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Finalize runs first; GC.SuppressFinalize then stops a second run by the
				// collector.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
