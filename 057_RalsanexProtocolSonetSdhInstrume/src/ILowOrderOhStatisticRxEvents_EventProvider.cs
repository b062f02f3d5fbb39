/*
 * Takes a COM connection point container at construction and uses Init to get the connection point
 * for one fixed interface identifier from it. That connection point is kept with a new empty sink
 * helper list, and Dispose calls Finalize directly.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class ILowOrderOhStatisticRxEvents_EventProvider : ILowOrderOhStatisticRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 157, 162, 196, 158, 117, 197, 131, 75, 175, 51, 50, 90, 43, 219, 168, 46 });
			// Needs the container stored by the constructor. The lookup result is cast and kept in
			// m_ConnectionPoint.
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// container must be a UCOMIConnectionPointContainer, or the cast throws.
		/// </summary>
		public ILowOrderOhStatisticRxEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void  Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
