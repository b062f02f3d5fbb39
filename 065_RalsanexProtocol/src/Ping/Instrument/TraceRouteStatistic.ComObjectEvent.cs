using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Instrument
{
    public partial class TraceRouteStatistic
    {
        private partial class ComObjectEvent
        {
            /// <summary>
            /// Connects the statistic to its COM object's list events (cleared, created, record added);
            /// Dispose disconnects them.
            /// </summary>
            public ComObjectEvent(TraceRouteStatistic obj, ITraceRouteStatistic comObject)
            {
                this.obj = new WeakReference(obj);
                this.comObject = comObject = ComEventSource.Get(comObject);
                var events = comObject as ITraceRouteStatisticEvents_Event;
                if (events != null)
                {
                    clearedDelegate = new ITraceRouteStatisticEvents_ClearedEventHandler(comObject_Cleared);
                    events.Cleared += clearedDelegate;
                    createdDelegate = new ITraceRouteStatisticEvents_CreatedEventHandler(comObject_Created);
                    events.Created += createdDelegate;
                    recordAddedDelegate = new ITraceRouteStatisticEvents_RecordAddedEventHandler(comObject_RecordAdded);
                    events.RecordAdded += recordAddedDelegate;
                }
            }
        }
    }
}
