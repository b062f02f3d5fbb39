/*
 * Pairs a COM sink that holds only an Advise cookie with a provider that wraps a connection point
 * container. The connection point is fetched in Init by a fixed interface ID rather than in the
 * constructor, and sink helpers go into an untyped list.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITestPreferencesEthernetEvents_SinkHelper : ITestPreferencesEthernetEvents {

		public int m_dwCookie;

		internal ITestPreferencesEthernetEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class ITestPreferencesEthernetEvents_EventProvider : ITestPreferencesEthernetEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Until this runs, m_ConnectionPoint and m_aEventSinkHelpers remain null.
		/// </summary>
		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 63, 111, 232, 240, 190, 190, 154, 79, 138, 34, 155, 162, 101, 206, 145, 224 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public ITestPreferencesEthernetEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Calls Finalize, then suppresses finalization so the GC does not repeat it.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
