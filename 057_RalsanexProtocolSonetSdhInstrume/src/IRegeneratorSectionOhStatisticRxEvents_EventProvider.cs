using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IRegeneratorSectionOhStatisticRxEvents_EventProvider
	/// <summary>
	/// Wraps a COM object's connection-point container. Init looks up the connection point for one
	/// event interface and creates an empty list to hold sink helpers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IRegeneratorSectionOhStatisticRxEvents_EventProvider : IRegeneratorSectionOhStatisticRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// The interface ID comes from these 16 bytes through Guid(byte[]), and the container
			// returns the matching point.
			Guid tmpEvent = new Guid( new byte[]{ 0x72, 0x11, 0x45, 0xE6, 0x33, 0x55, 0xB6, 0x47, 0xBB, 0x6C, 0x23, 0x00, 0x3E, 0x5E, 0x74, 0xF2 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IRegeneratorSectionOhStatisticRxEvents_EventProvider(object container)
		{
			// No lookup is made here. The cast throws InvalidCastException when the container type
			// does not match.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Finalization runs immediately, and SuppressFinalize keeps the GC from repeating it.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
