/*
 * Pairs a COM sink whose only state is an Advise cookie with a provider wrapping a connection
 * point container. The constructor only casts and stores the source. Init later fetches the
 * connection point for a fixed interface ID and starts an empty list for sink helpers.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_SinkHelper : ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents {

		/// <summary>
		/// Starts at zero; it holds the cookie from Advise, which Unadvise needs to detach this
		/// sink.
		/// </summary>
		public int m_dwCookie;

		internal ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_EventProvider : ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 159, 47, 7, 51, 205, 152, 55, 74, 170, 190, 218, 164, 241, 42, 104, 98 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Runs Finalize and then suppresses finalization so the GC does not call it again.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
