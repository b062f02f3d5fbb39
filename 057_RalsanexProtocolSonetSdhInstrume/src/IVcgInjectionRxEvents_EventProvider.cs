using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IVcgInjectionRxEvents_EventProvider
	/// <summary>
	/// Stores a COM connection-point container. Init resolves one event interface's connection
	/// point and prepares an empty list for sink helpers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IVcgInjectionRxEvents_EventProvider : IVcgInjectionRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// FindConnectionPoint searches for the interface ID built from these 16 bytes by
			// Guid(byte[]).
			Guid tmpEvent = new Guid( new byte[]{ 0x6C, 0x45, 0x92, 0x99, 0x87, 0x38, 0x5A, 0x4D, 0x9A, 0x97, 0xE6, 0xF4, 0x0D, 0x68, 0x89, 0x49 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IVcgInjectionRxEvents_EventProvider(object container)
		{
			// The cast fails with InvalidCastException for any object that is not a
			// connection-point container.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Runs finalization directly, and GC.SuppressFinalize prevents a second run.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
