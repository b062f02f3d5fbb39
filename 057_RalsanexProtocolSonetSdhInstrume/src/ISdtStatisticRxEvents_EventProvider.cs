/*
 * Declares a COM event sink helper that carries an advise cookie. It also declares a provider that
 * keeps a COM connection point container and, through Init, the connection point for one fixed
 * interface identifier along with an empty sink helper list.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// No class interface is generated, so COM sees only the event interface this sink implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISdtStatisticRxEvents_SinkHelper : ISdtStatisticRxEvents
	{
		/// <summary>
		/// Set to 0 by the constructor. It is public so that the cookie returned by an advise call
		/// can be stored on the sink.
		/// </summary>
		public int m_dwCookie;

		internal ISdtStatisticRxEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class ISdtStatisticRxEvents_EventProvider : ISdtStatisticRxEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 73, 55, 29, 49, 126, 120, 176, 65, 179, 254, 120, 38, 238, 32, 44, 69 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Throws InvalidCastException unless container is a connection point container.
		/// </summary>
		public ISdtStatisticRxEvents_EventProvider(object container)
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
