/*
 * Wraps a COM connection-point container. Init finds the connection point for one event interface,
 * identified by a byte-built GUID, and prepares an empty sink-helper list.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IE3StatisticRxEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IE3StatisticRxEvents_EventProvider : IE3StatisticRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// FindConnectionPoint is given the interface ID that these bytes form through the
			// Guid(byte[]) constructor.
			Guid tmpEvent = new Guid( new byte[]{ 0xDD, 0x31, 0xD6, 0x67, 0x7A, 0x8F, 0x73, 0x4F, 0xA0, 0x8A, 0xCD, 0x90, 0xDD, 0x9C, 0x97, 0xF4 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IE3StatisticRxEvents_EventProvider(object container)
		{
			// No lookup happens here. A container that does not implement the interface makes the
			// cast throw.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Finalization runs now, and GC.SuppressFinalize keeps it from running a second time.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
