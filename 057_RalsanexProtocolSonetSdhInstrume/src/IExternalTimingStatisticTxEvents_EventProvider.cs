/*
 * Keeps the connection-point container of a COM object. Init resolves the connection point for one
 * event interface and creates the list that sink helpers would go into.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IExternalTimingStatisticTxEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IExternalTimingStatisticTxEvents_EventProvider : IExternalTimingStatisticTxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// Guid(byte[]) turns these 16 bytes into the interface ID that FindConnectionPoint
			// searches for.
			Guid tmpEvent = new Guid( new byte[]{ 0xD2, 0x5F, 0x84, 0x4D, 0xD1, 0x16, 0x1C, 0x45, 0xA8, 0x48, 0xE5, 0x24, 0x45, 0xC0, 0x87, 0x1E } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IExternalTimingStatisticTxEvents_EventProvider(object container)
		{
			// The cast to UCOMIConnectionPointContainer throws InvalidCastException when the
			// object lacks that interface. Nothing else happens here.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Finalization is run directly, and SuppressFinalize stops a second run by the GC.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
