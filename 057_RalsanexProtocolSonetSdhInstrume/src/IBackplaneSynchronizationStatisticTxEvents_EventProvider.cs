/*
 * Holds a COM object's connection-point container and can look up the connection point for one
 * event interface, along with an empty list for event sink helpers. The lookup happens in Init,
 * not in the constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IBackplaneSynchronizationStatisticTxEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IBackplaneSynchronizationStatisticTxEvents_EventProvider : IBackplaneSynchronizationStatisticTxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// The 16 bytes become the event interface ID through Guid's byte-array constructor,
			// and FindConnectionPoint asks the container for the matching point.
			Guid tmpEvent = new Guid( new byte[]{ 0x24, 0xFB, 0x47, 0xD5, 0x12, 0xBC, 0xAC, 0x4E, 0xA7, 0x8A, 0xC7, 0x21, 0xBD, 0xCE, 0xD3, 0x8D } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			// Each call to Init starts a new, empty helper list.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IBackplaneSynchronizationStatisticTxEvents_EventProvider(object container)
		{
			// The cast throws InvalidCastException if the object is not a
			// UCOMIConnectionPointContainer.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Runs the finalization logic directly, then keeps the garbage collector from running
			// it again.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
