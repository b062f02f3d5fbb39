/*
 * Pairs a COM sink holding an Advise cookie with a provider tied to a connection point container.
 * The point is not looked up in the constructor; Init fetches it for a fixed interface ID and
 * creates the sink list.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IRFC2544LatencyTestStatisticEvents_SinkHelper : IRFC2544LatencyTestStatisticEvents {

		public int m_dwCookie;

		internal IRFC2544LatencyTestStatisticEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class IRFC2544LatencyTestStatisticEvents_EventProvider : IRFC2544LatencyTestStatisticEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// m_ConnectionPoint and m_aEventSinkHelpers are both null until this method has run.
		/// </summary>
		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 148, 26, 102, 237, 235, 9, 7, 69, 140, 53, 168, 0, 138, 195, 216, 253 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public IRFC2544LatencyTestStatisticEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Calls Finalize, then tells the GC to skip finalization so the cleanup is not repeated.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
