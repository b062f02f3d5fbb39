namespace Ralsanex.Protocol.Ping.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using KernosPlatform;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Encapsulation of TraceRouteRecord.
    /// </summary>
    public class TraceRouteRecord : ComTraceRouteRecord
    {
        /// <summary>
        /// IP address of the answered device.
        /// </summary>
        private readonly string replierIp;

        /// <summary>
        /// Round trip time of the echo request
        /// </summary>
        private readonly int roundTrip;

        /// <summary>
        /// Attempt state.
        /// </summary>
        private readonly ETraceRouteState attemptState;

        /// <summary>
        /// Attempt number.
        /// </summary>
        private readonly int attemptNumber;

        /// <summary>
        /// Constructor of <see cref="TraceRouteRecord" />
        /// </summary>
        /// <param name="recordToCopy">Record to copy.</param> 
        public TraceRouteRecord(ITraceRouteRecord recordToCopy)
        {
            // All four fields are copied before the release loop below, because the COM record
            // cannot be read after it is fully released.
            replierIp = recordToCopy.ReplierIp;
            roundTrip = recordToCopy.RoundTrip;
            attemptState = recordToCopy.AttemptState;
            attemptNumber = recordToCopy.AttemptNumber;

            // Drops every reference to recordToCopy until the count is zero; this object then
            // works only from its own copied fields.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(recordToCopy) != 0)
            {
            }
        }

        /// <summary>
        /// IP address of the answered device.
        /// </summary>
        public string ReplierIp
        {
            get
            {
                return replierIp;
            }
        }

        /// <summary>
        /// Round trip time of the echo request
        /// </summary>
        public int RoundTrip
        {
            get
            {
                return roundTrip;
            }
        }

        /// <summary>
        /// Attempt state.
        /// </summary>
        public ETraceRouteState AttemptState
        {
            get
            {
                return attemptState;
            }
        }

        /// <summary>
        /// Attempt number.
        /// </summary>
        public int AttemptNumber
        {
            get
            {
                return attemptNumber;
            }
        }
    }

}
