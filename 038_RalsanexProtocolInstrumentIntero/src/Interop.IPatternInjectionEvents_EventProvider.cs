/*
 * Pairs a COM sink that stores an Advise cookie with a provider that wraps a connection point
 * container. Init looks up the connection point for a fixed interface ID and creates the list that
 * holds the sink helpers.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IPatternInjectionEvents_SinkHelper : IPatternInjectionEvents {

		/// <summary>
		/// Zero until a cookie from Advise is stored; that cookie is the value Unadvise needs to
		/// detach this sink.
		/// </summary>
		public int m_dwCookie;

		internal IPatternInjectionEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}

	internal sealed partial class IPatternInjectionEvents_EventProvider : IPatternInjectionEvents_Event, IDisposable {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 216, 78, 154, 117, 89, 187, 40, 77, 158, 101, 188, 94, 243, 149, 89, 27 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public IPatternInjectionEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		/// <summary>
		/// Finalize runs first, then GC.SuppressFinalize stops the garbage collector from calling
		/// it again.
		/// </summary>
		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
