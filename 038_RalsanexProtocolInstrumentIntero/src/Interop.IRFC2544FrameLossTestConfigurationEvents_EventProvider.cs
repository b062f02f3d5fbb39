/*
 * Pairs a COM sink carrying an Advise cookie with a provider over a connection point container.
 * Init asks the container for the connection point of a fixed interface ID and resets the sink
 * list. Dispose finishes by suppressing finalization.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IRFC2544FrameLossTestConfigurationEvents_SinkHelper : IRFC2544FrameLossTestConfigurationEvents {

		public int m_dwCookie;

		internal IRFC2544FrameLossTestConfigurationEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class IRFC2544FrameLossTestConfigurationEvents_EventProvider : IRFC2544FrameLossTestConfigurationEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			// The sixteen bytes form the interface ID of the outgoing interface whose connection
			// point is requested.
			Guid tmp_guid=new Guid(new byte[] { 229, 31, 120, 236, 203, 154, 120, 74, 184, 79, 224, 91, 100, 196, 95, 245 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public IRFC2544FrameLossTestConfigurationEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Finalize is called explicitly; SuppressFinalize afterwards keeps the GC from invoking it
		/// again for this instance.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
