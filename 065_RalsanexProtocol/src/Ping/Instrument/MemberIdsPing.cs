/*
 * Holds string constants, each equal to its own name, used as member identifiers for the ping and
 * trace-route objects. Because they are const, their values are compiled into every caller, so
 * changing one requires rebuilding the code that uses it. The groups separate run totals and
 * statistics, settings, fields of a single record, and trace-route values.
 */
namespace Ralsanex.Protocol.Ping.Instrument
{
	public class MemberIdsPing
    {
		#region MemberIds

        /// <summary>
        /// Counts, loss and round-trip statistics, plus the record list, its new-record list and
        /// the record count.
        /// </summary>
        public const string TxPacketCount = "TxPacketCount";
        public const string RxPacketCount = "RxPacketCount";
        public const string LostPercent = "LostPercent";
        public const string MinRoundTrip = "MinRoundTrip";
        public const string MaxRoundTrip = "MaxRoundTrip";
        public const string AvgRoundTrip = "AvgRoundTrip";
        public const string PingRecordList = "PingRecordList";
        public const string PingNewRecordList = "PingNewRecordList";
        public const string PingRecordCount = "PingRecordCount";

        /// <summary>
        /// Setting identifiers; most share a name with a PingInjection property, such as
        /// DestinationIp, Timeout or FlowLabel.
        /// </summary>
        public const string IpVersion = "IpVersion";
        public const string ActivationStatus = "ActivationStatus";
        public const string ContinuousModeStatus = "ContinuousModeStatus";
        public const string DestinationIp = "DestinationIp";
        public const string DestinationIpv6 = "DestinationIpv6";
        public const string Timeout = "Timeout";
        public const string Ttl = "Ttl";
        public const string Tos = "Tos";
        public const string AttemptCount = "AttemptCount";
        public const string AttemptDelay = "AttemptDelay";
        public const string DataByteCount = "DataByteCount";
        public const string FrameSize = "FrameSize";
        public const string StreamIndex = "StreamIndex";
        public const string UsingInterface = "UsingInterface";
        public const string QuickPingStatus = "QuickPingStatus";
        public const string FlowLabel = "FlowLabel";

		/// <summary>
		/// Identifiers for the fields of one record: replier, round trip, attempt state and attempt
		/// number.
		/// </summary>
		public const string ReplierIp = "ReplierIp";
        public const string RoundTrip = "RoundTrip";
        public const string AttemptState = "AttemptState";
        public const string AttemptNumber = "AttemptNumber";

        /// <summary>
        /// Trace-route counterparts: a hop limit plus record list, new-record list and record
        /// count.
        /// </summary>
        public const string MaxHopCount = "MaxHopCount";
        public const string TraceRouteRecordList = "TraceRouteRecordList";
        public const string TraceRouteNewRecordList = "TraceRouteNewRecordList";
        public const string TraceRouteRecordCount = "TraceRouteRecordCount";

        #endregion

    }

}
