/*
 * Holds a COM connection point container and, in Init, resolves the connection point it exposes
 * for one fixed interface identifier, together with an empty list for sink helpers. Nothing is
 * looked up during construction.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IOpticalConnectorConfigurationTxEvents_EventProvider : IOpticalConnectorConfigurationTxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Null until Init runs, then a new empty list.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 162, 113, 203, 248, 230, 101, 167, 72, 170, 89, 149, 191, 92, 182, 82, 190 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// container is kept only as a connection point container. Any other object makes the cast throw.
		/// </summary>
		public IOpticalConnectorConfigurationTxEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void  Dispose()
		{
			Finalize();
			// Finalize already ran on the line above, so the collector is told not to run it
			// again.
			GC.SuppressFinalize(this);
		}
	}
}
