/*
 * Looks up the connection point for one fixed interface identifier on a COM connection point
 * container given to the constructor, and keeps it with a list of sink helpers. Init does the
 * lookup and must come after construction, and Dispose runs Finalize itself.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IDs3ConfigurationTxEvents_EventProvider : IDs3ConfigurationTxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 237, 233, 178, 92, 168, 160, 72, 65, 142, 207, 103, 68, 26, 68, 205, 61 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			// Each Init call starts a new empty list, which replaces any list held before.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Throws InvalidCastException if container is not a UCOMIConnectionPointContainer.
		/// </summary>
		public IDs3ConfigurationTxEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void  Dispose()
		{
			Finalize();
			// Finalize already ran on the line above, so the collector is told to skip it for this
			// object.
			GC.SuppressFinalize(this);
		}
	}
}
