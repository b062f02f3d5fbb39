using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region ITu3OhInjectionEvents_EventProvider
	/// <summary>
	/// Holds a COM connection-point container. Init obtains the connection point for a single event
	/// interface and starts a new list of sink helpers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class ITu3OhInjectionEvents_EventProvider : ITu3OhInjectionEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// Guid's byte-array constructor turns these bytes into the ID that FindConnectionPoint
			// matches.
			Guid tmpEvent = new Guid( new byte[]{ 0x52, 0xF0, 0x77, 0xCD, 0xF4, 0xC3, 0x2D, 0x41, 0x84, 0x34, 0x50, 0xC2, 0x1A, 0x4E, 0x07, 0xA3 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public ITu3OhInjectionEvents_EventProvider(object container)
		{
			// Only the container is stored. A wrong object type makes the cast throw
			// InvalidCastException.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Calls finalization now and suppresses the GC's later call.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
