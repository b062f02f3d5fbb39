/*
 * Pairs a COM sink that keeps an Advise cookie with a provider bound to a connection point
 * container. The constructor stores the cast source. Init looks up the connection point for a
 * fixed interface ID and starts an empty sink list.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITrafficStreamStatisticTxEvents_SinkHelper : ITrafficStreamStatisticTxEvents {

		public int m_dwCookie;

		internal ITrafficStreamStatisticTxEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class ITrafficStreamStatisticTxEvents_EventProvider : ITrafficStreamStatisticTxEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Replaces any existing sink list with a new empty one and leaves m_ConnectionPoint null
		/// if the lookup returns none.
		/// </summary>
		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 43, 145, 115, 14, 14, 112, 36, 79, 176, 233, 12, 131, 84, 127, 118, 47 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public ITrafficStreamStatisticTxEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Runs Finalize, then suppresses finalization so that the cleanup happens only once.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
