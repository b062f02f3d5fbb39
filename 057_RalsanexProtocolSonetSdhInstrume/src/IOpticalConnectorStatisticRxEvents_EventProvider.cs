/*
 * Stores a COM object's connection-point container. Init finds the connection point for one event
 * interface and creates a sink-helper list. Dispose releases the point if Init obtained one.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IOpticalConnectorStatisticRxEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IOpticalConnectorStatisticRxEvents_EventProvider : IOpticalConnectorStatisticRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// These 16 bytes become the interface ID, through Guid(byte[]), that
			// FindConnectionPoint searches for.
			Guid tmpEvent = new Guid( new byte[]{ 0x8D, 0xDB, 0xAB, 0xF3, 0xAA, 0xCB, 0xB9, 0x4A, 0x89, 0xFA, 0xBF, 0x66, 0x75, 0x87, 0x08, 0xEF } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public IOpticalConnectorStatisticRxEvents_EventProvider(object container)
		{
			// The cast throws InvalidCastException if the object is not a connection-point
			// container.
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			// The check skips ReleaseComObject, which throws on null, when no point was looked up.
			// Clearing the field lets a second Dispose do nothing.
			if (m_ConnectionPoint != null)
			{
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
			}
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
