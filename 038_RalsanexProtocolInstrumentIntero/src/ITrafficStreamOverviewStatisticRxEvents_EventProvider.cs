/*
 * Holds a COM object as the source of ITrafficStreamOverviewStatisticRxEvents. The constructor
 * stores it as an IConnectionPointContainer. Init looks up the connection point for a fixed
 * interface ID and creates an empty sink list, so it must run before either field is read.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class ITrafficStreamOverviewStatisticRxEvents_EventProvider : ITrafficStreamOverviewStatisticRxEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// These sixteen bytes are the events interface ID; if FindConnectionPoint throws,
				// m_ConnectionPoint remains null.
				Guid eventsInterfaceId = new Guid(new byte[] { 0x68, 0x66, 0x68, 0x17, 0xC2, 0xCC, 0xE9, 0x43, 0xB4, 0x5F, 0x9D, 0x98, 0xBC, 0x5D, 0xB6, 0xF0 });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public ITrafficStreamOverviewStatisticRxEvents_EventProvider( Object container )
			{
				// An object that is not a connection point container makes this cast throw.
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Calls Finalize, then keeps the collector from finalizing again.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
