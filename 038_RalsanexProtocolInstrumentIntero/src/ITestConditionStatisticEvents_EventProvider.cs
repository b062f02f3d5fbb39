/*
 * Holds a COM object as the source of ITestConditionStatisticEvents. The constructor keeps the
 * object cast to IConnectionPointContainer. Init finds the connection point for a fixed interface
 * ID and creates an empty sink list; both stay null until Init has run.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class ITestConditionStatisticEvents_EventProvider : ITestConditionStatisticEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// Guid(byte[]) takes these sixteen bytes; if the lookup throws, nothing is
				// assigned.
				Guid eventsInterfaceId = new Guid(new byte[] { 0xCC, 0xF0, 0xDE, 0xEB, 0x2D, 0x67, 0xB0, 0x46, 0x87, 0x85, 0x8A, 0xB5, 0x8A, 0xC3, 0xFB, 0x18 });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public ITestConditionStatisticEvents_EventProvider( Object container )
			{
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Finalize is called directly, then SuppressFinalize stops a repeat by the GC.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
