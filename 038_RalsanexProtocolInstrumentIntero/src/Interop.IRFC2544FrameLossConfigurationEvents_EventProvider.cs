/*
 * Pairs a COM sink that holds an Advise cookie with a provider bound to a connection point
 * container. The provider looks up its connection point only in Init, using a fixed interface ID,
 * and keeps sink helpers in an untyped list.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IRFC2544FrameLossConfigurationEvents_SinkHelper : IRFC2544FrameLossConfigurationEvents {

		public int m_dwCookie;

		internal IRFC2544FrameLossConfigurationEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class IRFC2544FrameLossConfigurationEvents_EventProvider : IRFC2544FrameLossConfigurationEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 146, 228, 214, 22, 224, 222, 138, 67, 181, 105, 165, 24, 112, 160, 208, 252 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		/// <summary>
		/// The cast queries the object for IConnectionPointContainer and throws
		/// InvalidCastException if that interface is absent, so an unsuitable source fails here
		/// rather than in Init.
		/// </summary>
		public IRFC2544FrameLossConfigurationEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
