/*
 * Collects the string keys of the ping test's summary nodes as constants: configuration keys,
 * per-attempt result keys and totals. The ping results section passes literal strings equal to the
 * attempt keys, so a value changed here must be changed there too.
 */
namespace Ralsanex.Protocol.Ping.DataExtractor;

internal class PingTestMdfParameters
{
    public const string m_interfaceType = "interfaceType";

    public const string m_portSpeed = "portSpeed";

    public const string m_duplex = "duplex";

    public const string m_srcMacAddress = "srcMacAddress";

    public const string m_ipVersion = "ipVersion";

    public const string m_srcIPAddress = "srcIPAddress";

    public const string m_srcUDPPortStatus = "srcUDPPortStatus";

    public const string m_noStackedVLAN = "noStackedVLAN";

    public const string m_vlanID = "vlanID";

    public const string m_vlanPriority = "vlanPriority";

    public const string m_destIPAddress = "destIPAddress";

    /// <summary>
    /// Unlike the trace route keys, the timing and size keys here carry unit suffixes (timeoutMs,
    /// delayMs, dataSizeBytes).
    /// </summary>
    public const string m_timeout = "timeoutMs";

    public const string m_delay = "delayMs";

    public const string m_dataSize = "dataSizeBytes";

    public const string m_ttl = "ttl";

    public const string m_ipTOSDS = "ipTOSDS";

    public const string m_flowLabel = "flowLabel";

    public const string m_testStatus = "testStatus";

    public const string m_repliedFrom = "repliedFrom";

    public const string m_bytes = "bytes";

    public const string m_time = "time";

    public const string m_attemptNo = "number";

    /// <summary>
    /// Differs from the ttl key above only in letter case; the ping results section writes each
    /// attempt's Ttl value under this upper-case spelling.
    /// </summary>
    public const string m_Ttl = "TTL";

    public const string m_packetsTransmitted = "packetsTransmitted";

    public const string m_packetsRecieved = "packetsRecieved";

    public const string m_percentLoss = "percentLoss";

    public const string m_minRoundTripTime = "minRoundTripTimeMs";

    public const string m_maxRoundTripTime = "maxRoundTripTimeMs";

    public const string m_avgRoundTripTime = "avgRoundTripTimeMs";
}
