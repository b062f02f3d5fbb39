/*
 * Holds a COM object's connection-point container. Init uses it to find the connection point for
 * one event interface and creates an empty list of sink helpers.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IHighOrderOhInjectionEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IHighOrderOhInjectionEvents_EventProvider : IHighOrderOhInjectionEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// FindConnectionPoint matches on the interface ID formed from these bytes by
			// Guid(byte[]).
			Guid tmpEvent = new Guid( new byte[]{ 0x13, 0x24, 0xE8, 0x5A, 0xCA, 0x5F, 0x24, 0x49, 0x86, 0x9D, 0x8A, 0x9B, 0x27, 0xE5, 0x9B, 0x55 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IHighOrderOhInjectionEvents_EventProvider(object container)
		{
			// Only the cast and store happen here. Objects without UCOMIConnectionPointContainer
			// raise InvalidCastException.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Calls finalization directly, then SuppressFinalize prevents the GC from calling it
			// again.
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
