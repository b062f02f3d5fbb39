/*
 * Pairs a COM sink that keeps only an Advise cookie with a provider that binds to a connection
 * point. The constructor stores the source cast as a connection point container. Init looks up the
 * point for a fixed interface ID and starts the sink list.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IRFC2544FrameLossTestStatisticEvents_SinkHelper : IRFC2544FrameLossTestStatisticEvents {

		public int m_dwCookie;

		internal IRFC2544FrameLossTestStatisticEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class IRFC2544FrameLossTestStatisticEvents_EventProvider : IRFC2544FrameLossTestStatisticEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Leaves m_ConnectionPoint null if FindConnectionPoint returns no point, and replaces any
		/// earlier sink list with an empty one.
		/// </summary>
		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 176, 119, 241, 140, 8, 236, 17, 64, 158, 247, 47, 187, 183, 145, 171, 120 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public IRFC2544FrameLossTestStatisticEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Runs Finalize, then suppresses finalization so that the cleanup happens once.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
