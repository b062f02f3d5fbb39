/*
 * Wraps a COM connection point container. Init asks it for the connection point of one fixed
 * interface identifier and prepares an empty sink helper list, so the constructor must have stored
 * the container before Init is called.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IHopStatisticRxEvents_EventProvider : IHopStatisticRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until Init runs.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 177, 207, 158, 183, 161, 151, 132, 66, 174, 212, 38, 200, 86, 0, 118, 26 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Fails with InvalidCastException unless container is a UCOMIConnectionPointContainer.
		/// </summary>
		public IHopStatisticRxEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void  Dispose()
		{
			Finalize();
			// Keeps the garbage collector from running Finalize again after Dispose has called it.
			GC.SuppressFinalize(this);
		}
	}
}
