/*
 * Keeps a COM connection point container and, through Init, the connection point it returns for
 * one fixed interface identifier, along with an empty list for sink helpers. The constructor only
 * stores the container, and nothing is looked up until Init runs.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IBackplaneSynchronizationConfigurationTxEvents_EventProvider : IBackplaneSynchronizationConfigurationTxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 227, 142, 166, 132, 225, 218, 59, 67, 171, 222, 146, 213, 122, 42, 188, 219 });
			// Init needs the constructor to have stored the container already. The connection
			// point it finds is kept in m_ConnectionPoint.
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// container must implement UCOMIConnectionPointContainer, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public IBackplaneSynchronizationConfigurationTxEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void  Dispose()
		{
			Finalize();
			// Runs after Finalize so that the garbage collector does not finalize this object
			// again.
			GC.SuppressFinalize(this);
		}
	}
}
