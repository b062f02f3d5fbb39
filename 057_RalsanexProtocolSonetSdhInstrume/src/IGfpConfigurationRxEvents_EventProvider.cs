/*
 * Wraps a COM connection-point container. Init locates the connection point for one event
 * interface and starts a fresh list for sink helpers.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IGfpConfigurationRxEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IGfpConfigurationRxEvents_EventProvider : IGfpConfigurationRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// The 16 bytes give the interface ID through Guid's byte-array constructor, and the
			// container returns the matching connection point.
			Guid tmpEvent = new Guid( new byte[]{ 0x7D, 0x04, 0x1B, 0x96, 0x8F, 0xE1, 0x78, 0x41, 0x92, 0xB7, 0xC7, 0xE7, 0x0D, 0xAE, 0x69, 0xF6 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IGfpConfigurationRxEvents_EventProvider(object container)
		{
			// Stores the container without looking anything up. An object of the wrong type makes
			// the cast throw.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Runs finalization now, and the GC is told not to run it again.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
