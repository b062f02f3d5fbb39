using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IPointerAdjustmentStatisticRxEvents_EventProvider
	/// <summary>
	/// Keeps a COM connection-point container. Init resolves the connection point for one event
	/// interface and starts an empty sink-helper list.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IPointerAdjustmentStatisticRxEvents_EventProvider : IPointerAdjustmentStatisticRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// FindConnectionPoint receives the interface ID that the Guid byte-array constructor
			// builds from these bytes.
			Guid tmpEvent = new Guid( new byte[]{ 0xF5, 0x68, 0xE3, 0x56, 0x0D, 0x6E, 0xA5, 0x44, 0x8D, 0x2F, 0x85, 0x3C, 0x8F, 0xE4, 0xE2, 0x81 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IPointerAdjustmentStatisticRxEvents_EventProvider(object container)
		{
			// Only stores the container. Any object that is not a UCOMIConnectionPointContainer
			// makes the cast throw.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Runs finalization directly, then tells the GC to skip the finalizer.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
