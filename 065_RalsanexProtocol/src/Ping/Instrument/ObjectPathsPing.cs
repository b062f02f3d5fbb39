/*
 * Holds the name and path strings used to address ping and trace route objects and their members.
 * The two WithSlash paths start at ObjectPaths.Instrument, carry a {0} placeholder for the object
 * id and end in a slash, so a member name can be appended. The remaining constants are relative
 * names.
 */
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Ping.Instrument
{
    public class ObjectPathsPing
    {
        public static readonly string PingWithSlash = ObjectPaths.Instrument + "Ping[@id='{0}']" + "/";
        public const string Ping = "Ping";
        public static readonly string TraceRouteWithSlash = ObjectPaths.Instrument + "TraceRoute[@id='{0}']" + "/";
        public const string TraceRoute = "TraceRoute";
        public const string PingInjection = "Ping/Injection";
        public const string PingStatistic = "Ping/Statistic";
        public const string PingRecordList = "PingRecordList";
        public const string PingNewRecordList = "PingNewRecordList";
        public const string PingRecord = "PingRecord";
        public const string TraceRouteInjection = "TraceRoute/Injection";
        public const string TraceRouteStatistic = "TraceRoute/Statistic";
        public const string TraceRouteRecordList = "TraceRouteRecordList";
        public const string TraceRouteNewRecordList = "TraceRouteNewRecordList";
        public const string TraceRouteRecord = "TraceRouteRecord";

        /// <summary>
        /// Plain member names with no path prefix, to be appended to one of the paths above.
        /// </summary>
        public const string AttemptNumber = "AttemptNumber";
        public const string AttemptState = "AttemptState";
        public const string ReplierIP = "ReplierIP";
        public const string RoundTrip = "RoundTrip";
        public const string Ttl = "Ttl";
        public const string DataByteCount = "DataByteCount";
        public const string Ipv4Address = "Ipv4Address";
        public const string Ipv6Address = "Ipv6Address";
    }
}
