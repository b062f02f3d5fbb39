/*
 * Keeps a COM connection-point container and, through Init, finds the connection point for one
 * event interface and creates a list for sink helpers.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IDs1ConfigurationRxEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IDs1ConfigurationRxEvents_EventProvider : IDs1ConfigurationRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// Guid's byte-array constructor builds the event interface ID from these 16 bytes for
			// FindConnectionPoint.
			Guid tmpEvent = new Guid( new byte[]{ 0xE8, 0x36, 0x57, 0x9F, 0x0E, 0x30, 0x2A, 0x4D, 0x8D, 0x99, 0x4C, 0x53, 0x2F, 0x6E, 0x86, 0x9C } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IDs1ConfigurationRxEvents_EventProvider(object container)
		{
			// Only stores the container. The cast fails with InvalidCastException for any other
			// object type.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Calls the finalization logic itself, and SuppressFinalize stops the GC from
			// repeating it.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
