/*
 * Holds the string keys of the trace route test's summary nodes as constants; the trace route
 * configuration and results sections pass literal strings equal to several of them.
 */
namespace Ralsanex.Protocol.Ping.DataExtractor;

internal class TraceRouteTestMdfParameters
{
    public const string m_destIPAddress = "destIPAddress";

    public const string m_timeout = "timeoutMs";

    public const string m_maxHOPcount = "maxHOPcount";

    public const string m_dataSize = "dataSize";

    public const string m_ttl = "ttl";

    public const string m_ipTOSDS = "ipTOSDS";

    public const string m_flowLabel = "flowLabel";

    public const string m_delay = "delay";

    public const string m_testStatus = "testStatus";

    public const string m_repliedFrom = "repliedFrom";

    public const string m_bytes = "bytes";

    /// <summary>
    /// Only timeout and this time key carry an Ms suffix here; delay, dataSize and the round-trip
    /// totals do not.
    /// </summary>
    public const string m_time = "timeMs";

    /// <summary>
    /// Capitalised Number, unlike the ping key number; the trace route results section writes the
    /// attempt number under this exact spelling.
    /// </summary>
    public const string m_attemptNo = "Number";

    public const string m_attemptState = "attemptState";

    public const string m_dataByteCount = "dataByteCount";

    public const string m_roundTrip = "roundTrip";

    public const string m_packetsTransmitted = "packetsTransmitted";

    public const string m_packetsRecieved = "packetsRecieved";

    public const string m_percentLoss = "percentLoss";

    public const string m_minRoundTripTime = "minRoundTripTime";

    public const string m_maxRoundTripTime = "maxRoundTripTime";

    public const string m_avgRoundTripTime = "avgRoundTripTime";
}
