using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IVcgMemberInjectionEvents_EventProvider
	/// <summary>
	/// Keeps the connection-point container of a COM object. Init finds the connection point for
	/// one event interface and creates an empty sink-helper list.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IVcgMemberInjectionEvents_EventProvider : IVcgMemberInjectionEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// These bytes form the interface ID, through Guid's byte-array constructor, that is
			// passed to FindConnectionPoint.
			Guid tmpEvent = new Guid( new byte[]{ 0xD4, 0x2B, 0x0F, 0xC1, 0xB1, 0x35, 0x78, 0x46, 0x97, 0x25, 0x47, 0x43, 0x97, 0x6A, 0x46, 0x7D } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IVcgMemberInjectionEvents_EventProvider(object container)
		{
			// Stores the container only. The cast throws InvalidCastException if the object lacks
			// UCOMIConnectionPointContainer.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Finalization is run directly, then the GC is told not to run it again.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
