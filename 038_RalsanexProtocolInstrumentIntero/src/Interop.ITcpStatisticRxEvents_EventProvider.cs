/*
 * Pairs a COM sink carrying only an Advise cookie with a provider that binds to a connection point
 * lazily. The constructor casts the source to IConnectionPointContainer, and Init asks it for the
 * point with a fixed interface ID.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITcpStatisticRxEvents_SinkHelper : ITcpStatisticRxEvents {

		public int m_dwCookie;

		internal ITcpStatisticRxEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class ITcpStatisticRxEvents_EventProvider : ITcpStatisticRxEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Any existing sink list is replaced by a new empty one, so Init suits only the first
		/// setup.
		/// </summary>
		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 205, 94, 6, 231, 87, 17, 67, 75, 191, 242, 131, 82, 223, 203, 32, 64 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public ITcpStatisticRxEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Finalize is run directly; SuppressFinalize then stops the GC from running it again.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
