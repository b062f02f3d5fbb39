/*
 * Holds a COM object as the source of ITrafficStreamProfileControllerInjectionEvents. The
 * constructor stores only its IConnectionPointContainer cast. Init fetches the connection point
 * for a fixed interface ID and starts an empty sink list; both remain null until Init runs.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class ITrafficStreamProfileControllerInjectionEvents_EventProvider : ITrafficStreamProfileControllerInjectionEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// Guid requires exactly these sixteen bytes; a failed lookup throws before either
				// field is set.
				Guid eventsInterfaceId = new Guid(new byte[] { 0xD2, 0x37, 0xF9, 0xA4, 0x6F, 0x11, 0x6A, 0x4B, 0x91, 0x0A, 0x9D, 0x8C, 0x4C, 0x54, 0xE3, 0x43 });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public ITrafficStreamProfileControllerInjectionEvents_EventProvider( Object container )
			{
				// Throws InvalidCastException when the object does not implement
				// IConnectionPointContainer.
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Runs Finalize, then suppresses the collector's own call.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
