/*
 * Holds a COM connection point container passed in at construction. In Init it resolves from that
 * container the connection point for one fixed interface identifier and creates an empty list for
 * sink helpers. Dispose finalizes right away and then suppresses the later finalizer.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IE2ConfigurationTxEvents_EventProvider : IE2ConfigurationTxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Stays null until Init assigns the result of the container lookup.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 11, 235, 0, 54, 18, 157, 0, 74, 185, 119, 145, 175, 197, 61, 226, 19 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Fails with InvalidCastException unless container is a connection point container.
		/// </summary>
		public IE2ConfigurationTxEvents_EventProvider(object container)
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
