/*
 * Stores a COM connection-point container. Its Init method fetches the connection point for a
 * single event interface and starts an empty list of sink helpers.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IElectricalConnectorStatisticTxEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IElectricalConnectorStatisticTxEvents_EventProvider : IElectricalConnectorStatisticTxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// The event interface ID is built from 16 bytes and passed by ref to
			// FindConnectionPoint.
			Guid tmpEvent = new Guid( new byte[]{ 0xA8, 0xED, 0x05, 0xFF, 0x6E, 0x60, 0x6A, 0x44, 0xB9, 0x21, 0x09, 0x1A, 0xE6, 0x43, 0x5B, 0x4F } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			// A repeated Init replaces the list with an empty one.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IElectricalConnectorStatisticTxEvents_EventProvider(object container)
		{
			// The constructor only casts and stores the container. A wrong type throws
			// InvalidCastException.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Runs finalization directly, then marks the object so the GC skips its finalizer.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
