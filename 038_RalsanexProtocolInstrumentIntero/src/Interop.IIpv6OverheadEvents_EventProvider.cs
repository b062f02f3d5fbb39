/*
 * Pairs a COM sink that carries only an Advise cookie with a provider that finds its connection
 * point on demand. The constructor casts the given object to IConnectionPointContainer. Init then
 * asks that container for the point matching a fixed interface ID and starts an empty sink list.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IIpv6OverheadEvents_SinkHelper : IIpv6OverheadEvents {

		public int m_dwCookie;

		internal IIpv6OverheadEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class IIpv6OverheadEvents_EventProvider : IIpv6OverheadEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 250, 211, 6, 33, 241, 24, 41, 67, 133, 114, 14, 27, 201, 98, 115, 230 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public IIpv6OverheadEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Runs this class's Finalize method, then tells the GC to skip finalization so that the
		/// cleanup is not repeated.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
