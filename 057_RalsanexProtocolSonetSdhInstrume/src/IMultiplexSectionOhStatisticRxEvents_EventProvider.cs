/*
 * Keeps a COM connection-point container. Init resolves one event interface's connection point and
 * starts an empty sink-helper list. Dispose here only drops the connection-point reference.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IMultiplexSectionOhStatisticRxEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IMultiplexSectionOhStatisticRxEvents_EventProvider : IMultiplexSectionOhStatisticRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// The Guid byte-array constructor builds the interface ID that FindConnectionPoint
			// looks for.
			Guid tmpEvent = new Guid( new byte[]{ 0xE2, 0x49, 0x65, 0x43, 0x4B, 0xDE, 0xD7, 0x43, 0xAD, 0x3E, 0xA7, 0x06, 0x6D, 0x1E, 0x7D, 0x7B } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IMultiplexSectionOhStatisticRxEvents_EventProvider(object container)
		{
			// Stores the container, and the cast throws InvalidCastException for an object of the
			// wrong type.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// Only the field is cleared; no Release call is made. A later Init would look the
			// point up again.
			m_ConnectionPoint = null;
			// Keeps the garbage collector from running this object's finalizer.
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
