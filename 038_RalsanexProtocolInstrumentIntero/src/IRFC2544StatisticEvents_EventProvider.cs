/*
 * Holds a COM object as the source of IRFC2544StatisticEvents. The constructor casts it to
 * IConnectionPointContainer and stores it. Init finds the connection point for a fixed interface
 * ID and creates an empty sink list; it must run before either is used.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class IRFC2544StatisticEvents_EventProvider : IRFC2544StatisticEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// Sixteen bytes give the events interface ID; a throwing lookup leaves
				// m_ConnectionPoint null.
				Guid eventsInterfaceId = new Guid(new byte[] { 0x8D, 0x51, 0xFD, 0x24, 0x9F, 0x50, 0x42, 0x4C, 0xA4, 0x08, 0xC8, 0xBE, 0xFD, 0xAB, 0xC2, 0x7B });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public IRFC2544StatisticEvents_EventProvider( Object container )
			{
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Runs Finalize and then suppresses the collector's own finalization.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
