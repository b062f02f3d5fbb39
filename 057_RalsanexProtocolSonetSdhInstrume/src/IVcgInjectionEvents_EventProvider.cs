/*
 * Holds a COM connection point container and, through Init, the connection point it returns for
 * one fixed interface identifier, plus a new empty list for sink helpers. Construction only stores
 * the container, so Init must come afterwards.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IVcgInjectionEvents_EventProvider : IVcgInjectionEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 130, 137, 209, 76, 222, 66, 70, 74, 136, 148, 121, 253, 80, 59, 215, 90 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			// Replaces any earlier list with a new empty one each time Init runs.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Throws InvalidCastException if container is not a connection point container.
		/// </summary>
		public IVcgInjectionEvents_EventProvider(object container)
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
