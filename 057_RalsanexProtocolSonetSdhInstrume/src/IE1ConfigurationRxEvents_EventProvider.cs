/*
 * Stores a COM connection point container. When Init is called, it finds the connection point for
 * one fixed interface identifier in that container and sets up an empty sink helper list, while
 * construction does no lookup of its own.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class IE1ConfigurationRxEvents_EventProvider : IE1ConfigurationRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Null until Init runs, and afterwards an empty list ready for sink helpers.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 141, 86, 129, 153, 15, 31, 234, 78, 181, 186, 107, 36, 231, 125, 10, 220 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// container must be a UCOMIConnectionPointContainer, or this cast throws.
		/// </summary>
		public IE1ConfigurationRxEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void  Dispose()
		{
			// Runs the finalization logic directly, and the next line stops it from running a
			// second time on collection.
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
