using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Instrument
{
    public partial class PingStatistic
    {
        private partial class ComObjectEventPingStatistic
        {
            private IPingStatisticEvents_RecordAddedEventHandler recordAddedDelegate;
            private IPingStatisticEvents_ClearedEventHandler clearedDelegate;
            private IPingStatisticEvents_CreatedEventHandler createdDelegate;

            // Each COM event is connected while the matching managed event has handlers, on the object that
            // serves the events (ComEventSource).
            private void subscribeRecordAdded()
            {
                if (this.comEvents == null) return;
                this.recordAddedDelegate = new IPingStatisticEvents_RecordAddedEventHandler(this.comObject_RecordAdded);
                ComEventSource.Get(this.comEvents).RecordAdded += this.recordAddedDelegate;
            }

            private void unsubscribeRecordAdded()
            {
                if (this.comEvents == null || this.recordAddedDelegate == null) return;
                ComEventSource.Get(this.comEvents).RecordAdded -= this.recordAddedDelegate;
                this.recordAddedDelegate = null;
            }

            private void subscribeListCleared()
            {
                if (this.comEvents == null) return;
                this.clearedDelegate = new IPingStatisticEvents_ClearedEventHandler(this.comObject_Cleared);
                ComEventSource.Get(this.comEvents).Cleared += this.clearedDelegate;
            }

            private void unsubscribeListCleared()
            {
                if (this.comEvents == null || this.clearedDelegate == null) return;
                ComEventSource.Get(this.comEvents).Cleared -= this.clearedDelegate;
                this.clearedDelegate = null;
            }

            private void subscribeListCreated()
            {
                if (this.comEvents == null) return;
                this.createdDelegate = new IPingStatisticEvents_CreatedEventHandler(this.comObject_Created);
                ComEventSource.Get(this.comEvents).Created += this.createdDelegate;
            }

            private void unsubscribeListCreated()
            {
                if (this.comEvents == null || this.createdDelegate == null) return;
                ComEventSource.Get(this.comEvents).Created -= this.createdDelegate;
                this.createdDelegate = null;
            }
        }
    }
}
