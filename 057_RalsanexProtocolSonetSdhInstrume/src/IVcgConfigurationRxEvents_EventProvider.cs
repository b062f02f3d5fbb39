/*
 * Wraps a COM connection point container. Init gets the connection point of one fixed interface
 * identifier from it and a new empty sink helper list, and Dispose runs Finalize and then
 * suppresses it.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IVcgConfigurationRxEvents_EventProvider : IVcgConfigurationRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 225, 53, 221, 191, 45, 44, 198, 69, 148, 142, 56, 135, 156, 39, 7, 190 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// The cast throws InvalidCastException for any object that is not a
		/// UCOMIConnectionPointContainer, and the constructor only stores the container.
		/// </summary>
		public IVcgConfigurationRxEvents_EventProvider(object container)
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
