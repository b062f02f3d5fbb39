/*
 * Routes NotifyUpdate calls from a COM connection point to .NET delegates. Each handler that is
 * added gets its own sink helper, which is advised on the connection point and kept in a list
 * together with its cookie. The connection point is looked up lazily from the container passed to
 * the constructor. Removing a handler detaches the first sink whose delegate equals it, and
 * releases the point once no sinks remain.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;
	using ComTypes = System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IEniuADCConfigurationEvents_SinkHelper : IEniuADCConfigurationEvents {

		public IEniuADCConfigurationEvents_NotifyUpdateEventHandler m_NotifyUpdateDelegate;

		/// <summary>
		/// Cookie returned by Advise; remove_NotifyUpdate passes it to Unadvise so that exactly
		/// this sink is detached.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The COM source calls this through the connection point; while no delegate is stored, the
		/// call does nothing.
		/// </summary>
		public void NotifyUpdate() {
			if (m_NotifyUpdateDelegate!=null)
				m_NotifyUpdateDelegate();
		}

		internal IEniuADCConfigurationEvents_SinkHelper() {
			m_dwCookie=0;
			m_NotifyUpdateDelegate=null;
		}

	}

	internal sealed partial class IEniuADCConfigurationEvents_EventProvider : IEniuADCConfigurationEvents_Event, IDisposable  {

		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;

		void  Init() {
			ComTypes.IConnectionPoint RetVal=null;
			ComTypes.IConnectionPointContainer CP=(ComTypes.IConnectionPointContainer)(m_ConnectionPointContainer);
			Guid tmp_guid=new Guid(new byte[] { 133, 232, 56, 247, 91, 3, 166, 69, 170, 179, 69, 110, 5, 117, 28, 87 });
			CP.FindConnectionPoint(ref tmp_guid,out RetVal);
			m_ConnectionPoint=(ComTypes.IConnectionPoint) RetVal;
			m_aEventSinkHelpers=new ArrayList();
		}

		public void add_NotifyUpdate(IEniuADCConfigurationEvents_NotifyUpdateEventHandler handler) {
			lock(this) {
				if (m_ConnectionPoint==null)
					Init();
				IEniuADCConfigurationEvents_SinkHelper eventSink=new IEniuADCConfigurationEvents_SinkHelper();
				int cookie=0;
				m_ConnectionPoint.Advise(eventSink, out cookie);
				eventSink.m_dwCookie=cookie;
				// The delegate is stored only after Advise returns, so a callback that arrives
				// before then meets a null delegate and is ignored.
				eventSink.m_NotifyUpdateDelegate=handler;
				m_aEventSinkHelpers.Add(eventSink);
			}
		}

		public void remove_NotifyUpdate(IEniuADCConfigurationEvents_NotifyUpdateEventHandler handler) {
			lock(this) {
				if (m_aEventSinkHelpers==null)
					return;
				int cnt=m_aEventSinkHelpers.Count;
				for (int i=0; i<cnt; i++)
					{
						IEniuADCConfigurationEvents_SinkHelper sinkHelper=(IEniuADCConfigurationEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ( sinkHelper.m_NotifyUpdateDelegate!=null && sinkHelper.m_NotifyUpdateDelegate.Equals(handler) ) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// cnt was read before RemoveAt, so a value of 1 means the list has
							// just emptied. Releasing the point and nulling both fields makes the
							// next add run Init again.
							if (cnt<=1) {
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint=null;
								m_aEventSinkHelpers=null;
							}
							break;
						}
					} 
			}
		}

		public IEniuADCConfigurationEvents_EventProvider(object con) {
			
			m_ConnectionPointContainer=(ComTypes.IConnectionPointContainer)con;
		}

		public void Dispose() {
			Finalize();
			GC.SuppressFinalize(this);
		}

	}
}
