using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public partial class TestLogger
    {
        private partial class ComObjectEvent
        {
            /// <summary>Hooks the logger's four events to the wrapper, which it holds weakly.</summary>
            public ComObjectEvent(TestLogger obj, ITestLogger comObject)
            {
                this.obj = new WeakReference(obj);
                this.comObject = comObject;
                ITestLoggerEvents_Event eventInterface = comObject as ITestLoggerEvents_Event;
                if (null != eventInterface)
                {
                    this.logRecordAddedDelegate = new ITestLoggerEvents_LogRecordAddedEventHandler(this.comObject_LogRecordAdded);
                    eventInterface.LogRecordAdded += this.logRecordAddedDelegate;
                    this.logRecordUpdatedDelegate = new ITestLoggerEvents_LogRecordUpdatedEventHandler(this.comObject_LogRecordUpdated);
                    eventInterface.LogRecordUpdated += this.logRecordUpdatedDelegate;
                    this.logClearedDelegate = new ITestLoggerEvents_LogClearedEventHandler(this.comObject_LogCleared);
                    eventInterface.LogCleared += this.logClearedDelegate;
                    this.logCreatedDelegate = new ITestLoggerEvents_LogCreatedEventHandler(this.comObject_LogCreated);
                    eventInterface.LogCreated += this.logCreatedDelegate;
                }
            }
        }
    }
}
