/*
 * Holds a COM object as the source of IRFC2544ThroughputTestThresholdInjectionEvents. The
 * constructor stores only the IConnectionPointContainer cast. Init looks up the connection point
 * for a fixed interface ID and starts an empty sink list, so both fields stay null until Init
 * runs.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class IRFC2544ThroughputTestThresholdInjectionEvents_EventProvider : IRFC2544ThroughputTestThresholdInjectionEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// Guid(byte[]) takes exactly these sixteen bytes; if FindConnectionPoint throws,
				// neither field changes.
				Guid eventsInterfaceId = new Guid(new byte[] { 0x85, 0x9B, 0xF8, 0x64, 0xD1, 0x06, 0x90, 0x48, 0xAB, 0x6C, 0x05, 0xBE, 0xF5, 0xF8, 0xB0, 0xB6 });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public IRFC2544ThroughputTestThresholdInjectionEvents_EventProvider( Object container )
			{
				// A non-container object makes this cast throw InvalidCastException.
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Finalize runs here; SuppressFinalize prevents a second run.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
