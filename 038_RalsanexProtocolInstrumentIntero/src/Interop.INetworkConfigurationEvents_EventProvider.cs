/*
 * Pairs a COM sink holding only an Advise cookie with a provider that binds to a connection point.
 * The provider keeps the container given to its constructor, and Init later fetches the connection
 * point for a fixed interface ID from that container.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class INetworkConfigurationEvents_SinkHelper : INetworkConfigurationEvents {

		public int m_dwCookie;

		internal INetworkConfigurationEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class INetworkConfigurationEvents_EventProvider : INetworkConfigurationEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Both m_ConnectionPoint and m_aEventSinkHelpers stay null until this runs, so Init must
		/// come before any use of them.
		/// </summary>
		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 74, 39, 68, 56, 77, 131, 75, 66, 131, 233, 27, 228, 13, 144, 1, 226 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public INetworkConfigurationEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Calls Finalize directly and then suppresses finalization, so the GC will not run it a
		/// second time.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
