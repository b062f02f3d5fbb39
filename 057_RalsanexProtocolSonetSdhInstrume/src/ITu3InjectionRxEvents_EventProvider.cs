/*
 * Keeps a COM connection point container given at construction. In Init it finds the connection
 * point for a single fixed interface identifier in that container and creates an empty sink helper
 * list, which relies on the container already being stored.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class ITu3InjectionRxEvents_EventProvider : ITu3InjectionRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Stays null until Init runs.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 52, 195, 5, 202, 80, 190, 164, 67, 185, 238, 78, 27, 103, 148, 229, 100 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// container must implement UCOMIConnectionPointContainer, or this cast throws
		/// InvalidCastException.
		/// </summary>
		public ITu3InjectionRxEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void  Dispose()
		{
			Finalize();
			// Stops a second finalization after Dispose has already called Finalize.
			GC.SuppressFinalize(this);
		}
	}
}
