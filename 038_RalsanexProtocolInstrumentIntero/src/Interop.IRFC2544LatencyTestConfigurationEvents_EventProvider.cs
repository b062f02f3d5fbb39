/*
 * A provider that wraps a COM connection point container. Init fetches the connection point for a
 * fixed interface ID and creates an empty sink list, and Dispose runs Finalize before suppressing
 * finalization.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	internal sealed partial class IRFC2544LatencyTestConfigurationEvents_EventProvider : IRFC2544LatencyTestConfigurationEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 42, 110, 157, 231, 159, 146, 106, 69, 184, 25, 199, 27, 248, 19, 203, 43 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public IRFC2544LatencyTestConfigurationEvents_EventProvider(object con) {
			
			// Throws InvalidCastException here if the object does not expose
			// IConnectionPointContainer.
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
