/*
 * Stores a COM connection point container. When Init is called, it obtains from the container the
 * connection point for a single fixed interface identifier and starts an empty sink helper list.
 * Dispose runs Finalize itself and suppresses the collector's run.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IRegeneratorSectionOhInjectionEvents_EventProvider : IRegeneratorSectionOhInjectionEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until Init assigns the connection point returned by the container.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 162, 139, 71, 63, 80, 168, 170, 70, 150, 213, 53, 9, 143, 79, 165, 220 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// container is only kept as a connection point container. Any other object makes this cast
		/// throw.
		/// </summary>
		public IRegeneratorSectionOhInjectionEvents_EventProvider(object container)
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
