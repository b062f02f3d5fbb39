/*
 * Keeps a COM connection point container and, once Init runs, the connection point found in it for
 * one fixed interface identifier plus an empty sink helper list. Dispose runs Finalize and
 * suppresses a second run.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IE3ConfigurationRxEvents_EventProvider : IE3ConfigurationRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 82, 239, 103, 225, 126, 146, 114, 74, 172, 245, 209, 107, 224, 121, 165, 247 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Throws InvalidCastException unless container implements UCOMIConnectionPointContainer,
		/// and no lookup happens here.
		/// </summary>
		public IE3ConfigurationRxEvents_EventProvider(object container)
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
