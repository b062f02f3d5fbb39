using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	public abstract partial class ProtocolInstrument
	{
		private partial class ComInstrumentEvents
		{
			/// <summary>
			/// Connects the instrument to its COM object's state changes; Dispose disconnects them.
			/// </summary>
			public ComInstrumentEvents(ProtocolInstrument obj, IInstrument comObject)
			{
				this.obj = new WeakReference(obj);
				this.comObject = comObject = ComEventSource.Get(comObject);
				IInstrumentEvents_Event comEvent = comObject as IInstrumentEvents_Event;
				if (comEvent != null)
				{
					evStateChangedDelegate = new IInstrumentEvents_EvStateChangedEventHandler(comObject_EvStateChanged);
					comEvent.EvStateChanged += evStateChangedDelegate;
				}
			}
		}

		private partial class ComProtocolInstrumentEvents
		{
			/// <summary>
			/// Connects the instrument to its COM object's firmware update, power-up and resume progress;
			/// Dispose disconnects them.
			/// </summary>
			public ComProtocolInstrumentEvents(ProtocolInstrument obj, IBaseProtocolInstrument comObject)
			{
				this.obj = new WeakReference(obj);
				this.comObject = comObject = ComEventSource.Get(comObject);
				IProtocolInstrumentEvents_Event comEvent = comObject as IProtocolInstrumentEvents_Event;
				if (comEvent != null)
				{
					evNotifyFwUpdateProgressDelegate = new IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler(comObject_NotifyFwUpdateProgress);
					comEvent.NotifyFwUpdateProgress += evNotifyFwUpdateProgressDelegate;
					evNotifyPwUpUpdateProgressDelegate = new IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler(comObject_NotifyPwUpUpdateProgress);
					comEvent.NotifyPwUpUpdateProgress += evNotifyPwUpUpdateProgressDelegate;
					evNotifyResumeUpdateProgressDelegate = new IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler(comObject_NotifyResumeUpdateProgress);
					comEvent.NotifyResumeUpdateProgress += evNotifyResumeUpdateProgressDelegate;
				}
			}
		}
	}
}
