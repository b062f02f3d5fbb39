/*
 * Event data carrying one read-only flag, LivePort, persisted through ISerializableInfo under the
 * key livePort, which GetObjectData writes and the protected constructor reads back.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument {
    [Serializable()]
    public class LiveFiberDetectedEventArgs: EventArgs, ISerializableInfo {
        private bool livePort;
        public LiveFiberDetectedEventArgs() { }
        public LiveFiberDetectedEventArgs(bool livePort) {
            this.livePort = livePort;
        }

        [CLSCompliant(false)]
        protected LiveFiberDetectedEventArgs(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            // A SerializationException here is swallowed, leaving the flag false.
            try {
                livePort = info.GetBoolean("livePort");
            } catch(System.Runtime.Serialization.SerializationException) { }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            info.AddValue("livePort", livePort);
        }

        public bool LivePort {
            get { return livePort; }
        }
    }
}
