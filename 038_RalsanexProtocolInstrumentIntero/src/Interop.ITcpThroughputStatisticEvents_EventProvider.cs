/*
 * Pairs a COM sink that stores an Advise cookie with a provider over a connection point container.
 * Init requests the connection point for a fixed interface ID and creates the sink list. Dispose
 * runs Finalize once and suppresses the finalizer.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITcpThroughputStatisticEvents_SinkHelper : ITcpThroughputStatisticEvents {

		public int m_dwCookie;

		internal ITcpThroughputStatisticEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class ITcpThroughputStatisticEvents_EventProvider : ITcpThroughputStatisticEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 89, 48, 158, 108, 15, 89, 193, 66, 182, 27, 27, 197, 53, 8, 190, 6 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		/// <summary>
		/// The cast throws InvalidCastException when the object lacks IConnectionPointContainer, so
		/// a bad source is caught at construction.
		/// </summary>
		public ITcpThroughputStatisticEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
