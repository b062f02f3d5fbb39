using System.Runtime.InteropServices;

using Ralsanex.Protocol.Instrument.Interop;



namespace Ralsanex.Protocol.Ping.Instrument
{
    /// <summary>
    /// PingRecord record copied.
    /// </summary>
    public class PingRecord : ComPingRecord, IPingRecord
    {
        private readonly string replierIp;
        private readonly int roundTrip;
        private readonly EPingState attemptState;
        private readonly int attemptNumber;
        private readonly int ttl;
        private readonly int dataByteCount;

        /// <summary>
        /// Build a new PingRecord based on the information in a IPingRecord. Once the record data are copied the
        /// COM object is released (destroyed) to ensure memory cleaning.
        /// </summary>
        /// <param name="recordToCopy">COM PingRecord from the instrument.</param>
        public PingRecord(IPingRecord recordToCopy)
        {

            // Every field is read before the release below; after it the COM object can't be used.
            replierIp = recordToCopy.ReplierIp;
            roundTrip = recordToCopy.RoundTrip;
            attemptState = recordToCopy.AttemptState;
            attemptNumber = recordToCopy.AttemptNumber;
            ttl = recordToCopy.Ttl;
            dataByteCount = recordToCopy.DataByteCount;
            // Releases every reference until the count reaches zero, so any other holder of the
            // same RCW is also cut off.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(recordToCopy) != 0) { }
        }

        /// <summary>
        /// Pinged host.
        /// </summary>
        public string ReplierIp
        {
            get { return replierIp; }
        }

        /// <summary>
        /// (µSec) Measured round trip time.
        /// </summary>
        public int RoundTrip
        {
            get { return roundTrip; }
        }

        /// <summary>
        /// State of the ping attempt.
        /// </summary>
        public EPingState AttemptState
        {
            get { return attemptState; }
        }

        /// <summary>
        /// Ping attempt number.
        /// </summary>
        public int AttemptNumber
        {
            get { return attemptNumber; }
        }

        /// <summary>
        /// Time To Live of the attempt.
        /// </summary>
        public int Ttl
        {
            get { return ttl; }
        }

        /// <summary>
        /// Quantity (Bytes) of pay load in the ping packet.
        /// </summary>
        public int DataByteCount
        {
            get { return dataByteCount; }
        }

    }
}
