/*
 * Holds a COM object as the source of IMacStatisticRxEvents. The constructor keeps only the
 * IConnectionPointContainer cast. Init finds the connection point for a fixed interface ID and
 * creates an empty sink list, so it has to run before either field is read.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class IMacStatisticRxEvents_EventProvider : IMacStatisticRxEvents_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// These sixteen bytes are the events interface ID; a failed lookup throws and
				// leaves m_ConnectionPoint null.
				Guid eventsInterfaceId = new Guid(new byte[] { 0x77, 0x7F, 0xC6, 0xC8, 0x9B, 0x7D, 0x0B, 0x4A, 0x82, 0xB7, 0x5B, 0xC4, 0x8E, 0xF6, 0x24, 0x8F });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Constructor
			public IMacStatisticRxEvents_EventProvider( Object container )
			{
				// Throws InvalidCastException if the object lacks IConnectionPointContainer.
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Calls Finalize, then tells the GC not to finalize again.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
