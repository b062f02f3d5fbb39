using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	public partial class TestLogger
	{
		private partial class ComObjectEvent
		{
			/// <summary>
			/// Connects the logger to its COM object's log events (record added, updated, discarded; log
			/// cleared, created); Dispose disconnects them.
			/// </summary>
			public ComObjectEvent(TestLogger obj, ITestLogger comObject)
			{
				this.obj = new WeakReference(obj);
				this.comObject = comObject = ComEventSource.Get(comObject);
				ITestLoggerEvents_Event log = comObject as ITestLoggerEvents_Event;
				if (log != null)
				{
					logRecordAddedDelegate = new ITestLoggerEvents_LogRecordAddedEventHandler(comObject_LogRecordAdded);
					log.LogRecordAdded += logRecordAddedDelegate;
					logRecordUpdatedDelegate = new ITestLoggerEvents_LogRecordUpdatedEventHandler(comObject_LogRecordUpdated);
					log.LogRecordUpdated += logRecordUpdatedDelegate;
					logClearedDelegate = new ITestLoggerEvents_LogClearedEventHandler(comObject_LogCleared);
					log.LogCleared += logClearedDelegate;
					logCreatedDelegate = new ITestLoggerEvents_LogCreatedEventHandler(comObject_LogCreated);
					log.LogCreated += logCreatedDelegate;
					logRecordDiscardedDelegate = new ITestLoggerEvents_LogRecordDiscardedEventHandler(comObject_LogRecordDiscarded);
					log.LogRecordDiscarded += logRecordDiscardedDelegate;
				}
			}
		}
	}
}
