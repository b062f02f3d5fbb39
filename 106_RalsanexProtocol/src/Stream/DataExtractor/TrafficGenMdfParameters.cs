namespace Ralsanex.Protocol.Stream.DataExtractor
{
  using Ralsanex.Protocol.Design.DataExtractor;

  /// <summary>
  /// Traffic generation test parameters
  /// </summary>
  public class TrafficGenMdfParameters : TestInformation
  {
    #region Constants

    /// <summary>
    /// Frame loss parameter name.
    /// </summary>
    public const string m_frameloss = "frameloss";

    /// <summary>
    /// Out of sequence parameter name.
    /// </summary>
    public const string m_oos = "outOfSequence";

    /// <summary>
    /// Frame type parameter name.
    /// </summary>
    public const string m_frameType = "frameType";

    /// <summary>
    /// TX frame count parameter name.
    /// </summary>
    public const string m_TrafficFrameStatisticsTXCount = "TrafficFrameStatisticsTXCount";

    /// <summary>
    /// RX frame count parameter name.
    /// </summary>
    public const string m_TrafficFrameStatisticsRXCount = "TrafficFrameStatisticsRXCount";

    /// <summary>
    /// Frame size parameter name.
    /// </summary>
    public const string m_frameSize = "frameSize";

    /// <summary>
    /// RX received frame size parameter name.
    /// </summary>
    public const string m_TrafficStatisticsFrameSizeRXCount = "TrafficStatisticsFrameSizeRXCount";

    /// <summary>
    /// Frame size percent report parameter name.
    /// </summary>
    public const string m_TrafficStatisticsFrameSizePercent = "TrafficStatisticsFrameSizePercent";

    /// <summary>
    /// Maximum received Pause Time Parameter Name
    /// </summary>
    public const string m_maximumRXPauseTimeMs = "maximumRXPauseTimeMs";

    /// <summary>
    /// Total received Pause Time Parameter Name
    /// </summary>
    public const string m_totalRXPauseTimeMs = "totalRXPauseTimeMs";

    /// <summary>
    /// Pause frame rx count Parameter Name
    /// </summary>
    public const string m_pauseFramesRXCount = "pauseFramesRXCount";

    /// <summary>
    /// Abort frame rx count Parameter Name
    /// </summary>
    public const string m_abortFramesRXCount = "abortFramesRXCount";

    /// <summary>
    /// Total RX Count Parameter Name
    /// </summary>
    public const string m_totalRXCount = "totalRXCount";

    /// <summary>
    /// Local Address Parameter Name
    /// </summary>
    public const string m_strSrcLinkLocalIpV6Address = "streamlinkLocalIPv6Address";

    /// <summary>
    /// Global Address Parameter Name
    /// </summary>
    public const string m_strSrcGlobalIpV6Address = "streamglobalIPv6Address";

    /// <summary>
    /// Parameter name for verdict for packets of size less than 64
    /// </summary>
    public const string m_framesLess64 = "framesLess64";

    /// <summary>
    /// Parameter name for verdict for packets of size 64
    /// </summary>
    public const string m_frames64 = "frames64";

    /// <summary>
    /// Parameter name for verdict for packets of size 65-127
    /// </summary>
    public const string m_frames65To127 = "frames65To127";

    /// <summary>
    /// Parameter name for verdict for packets of size 128-255
    /// </summary>
    public const string m_frames128To255Octets = "frames128To255Octets";

    /// <summary>
    /// Parameter name for verdict for packets of size 256-511
    /// </summary>
    public const string m_frames256To511Octets = "frames256To511Octets";

    /// <summary>
    /// Parameter name for verdict for packets of size 512-1023
    /// </summary>
    public const string m_frames512To1023Octets = "frames512To1023Octets";

    /// <summary>
    /// Parameter name for verdict for packets of size 1024-1518
    /// </summary>
    public const string m_frames1024To1518Octets = "frames1024To1518Octets";

    /// <summary>
    /// Parameter name for verdict for packets of size 1519-MTU Size
    /// </summary>
    public const string m_frames1519ToMaxOctets = "frames1519ToMaxOctets";

    /// <summary>
    /// Parameter name for the frame size total
    /// </summary>
    public const string m_framesizetotal = "framesizetotal";


    /// <summary>
    /// Stream ID parameter name.
    /// </summary>
    public const string m_streamId = "streamId";

    /// <summary>
    /// Transmit rate parameter name.
    /// </summary>
    public const string m_TransmitRate = "txRateMbps";

    /// <summary>
    /// Framing format parameter name.
    /// </summary>
    public const string m_FramingFormat = "streamFramingFormat";

    /// <summary>
    /// Ethernet L2 frame size parameter name.
    /// </summary>
    public const string m_EthernetFrameSize = "streamEthernetFrameSize";

    /// <summary>
    /// Payload parameter name
    /// </summary>
    public const string m_Payload = "payload";

    /// <summary>
    /// Source MAC addresss parameter name.
    /// </summary>
    public const string m_strSrcMacAddress = "streamSrcMacAddress";

    /// <summary>
    /// Source IP address parameter name.
    /// </summary>
    public const string m_strSrcIPAddress = "streamSrcIPAddress";

    /// <summary>
    /// Source UDP port parameter name.
    /// </summary>
    public const string m_strSrcUDPPort = "streamSrcUDPPort";

    /// <summary>
    /// Destination MAC address parameter name.
    /// </summary>
    public const string m_strdestMacAddress = "streamDestMacAddress";

    /// <summary>
    /// Destination IP address parameter name.
    /// </summary>
    public const string m_strdestIPAddress = "streamDestIPAddress";

    /// <summary>
    /// Destination IPv6 address parameter name.
    /// </summary>
    public const string m_destIpV6Address = "";

    /// <summary>
    /// Destination UDP port parameter name.
    /// </summary>
    public const string m_strdestUDPPort = "streamDestUDPPort";

    /// <summary>
    /// Parameter name for verdict for the traffic VLAN ID
    /// </summary>
    public const string m_streamVlanID = "streamVlanID";

    /// <summary>
    /// Parameter name for verdict for the traffic VLAN Priority
    /// </summary>
    public const string m_streamVlanPriority = "streamVlanPriority";

    /// <summary>
    /// Parameter name for verdict for jitter
    /// </summary>
    public const string m_JitterPassFailVerdict = "jitterPassFailVerdict";

    /// <summary>
    /// Parameter name for jitter threshold
    /// </summary>
    public const string m_JitterThreshold = "jitterThresholdMs";

    /// <summary>
    /// Parameter name for verdict for latency
    /// </summary>
    public const string m_LatencyPassFailVerdict = "latencyPassFailVerdict";

    /// <summary>
    /// Parameter name for latency threshold
    /// </summary>
    public const string m_LatencyThreshold = "latencyThresholdMs";

    /// <summary>
    /// Parameter name for verdict for OOS
    /// </summary>
    public const string m_OosPassFailVerdict = "outOfSequencePassFailVerdict";

    /// <summary>
    /// Parameter name for OOS threshold
    /// </summary>
    public const string m_OosThreshold = "outOfSequenceThreshold";

    /// <summary>
    /// Parameter name for verdict for frameloss
    /// </summary>
    public const string m_framelossPassFailVerdict = "framelossPassFailVerdict";

    /// <summary>
    /// Parameter name for frameloss threshold
    /// </summary>
    public const string m_framelossThreshold = "framelossThreshold";

    /// <summary>
    /// Parameter name for verdict for throughput
    /// </summary>
    public const string m_thrptPassFailVerdict = "throughputPassFailVerdict";

    /// <summary>
    /// Parameter name for throughput maximum threshold
    /// </summary>
    public const string m_thrptMaxThreshold = "throughputMaxThresholdMbps";

    /// <summary>
    /// Parameter name for throughput minimum threshold
    /// </summary>
    public const string m_thrptMinThreshold = "throughputMinThresholdMbps";

    /// <summary>
    /// Parameter name for remoteID
    /// </summary>
    public const string m_remoteID = "loopbackRemoteID";

    /// <summary>
    /// Frame transmission parameter name.
    /// </summary>
    public const string m_FrameTransmission = "tx";

    /// <summary>
    /// Parameter name for parse shapping mode
    /// </summary>
    public const string m_ShapingMode = "shapingMode";

    /// <summary>
    /// Parameter name for RampNbOfSteps
    /// </summary>
    public const string m_RampNbOfSteps = "rampNumberOfSteps";

    /// <summary>
    /// Parameter name for RampStepTime
    /// </summary>
    public const string m_RampStepTime = "rampStepTimeMs";

    /// <summary>
    /// Parameter name for Max Transmit Rate
    /// </summary>
    public const string m_MaxTransmitRate = "maxTxRateMbps";

    /// <summary>
    /// Parameter name for Burst Dutyl Cycle
    /// </summary>
    public const string m_BurstDutyCycle = "burstDutyCyclePercent";

    /// <summary>
    /// Parameter name for Burst Time
    /// </summary>
    public const string m_BurstTime = "burstPeriodMs";

    /// <summary>
    /// Parameter name for source IP addresses
    /// </summary>
    public const string m_SrcIPAddress = "srcIPAddress";

    /// <summary>
    /// Parameter name for source UDP port status
    /// </summary>
    public const string m_srcUDPPortStatus = "srcUDPPortStatus";

    /// <summary>
    /// Parameter name for the verdict of throughput
    /// </summary>
    public const string m_strThroughputPassFailVerdict = "streamThroughputPassFailVerdict";

    /// <summary>
    /// Parameter name for the stream Id of throughput
    /// </summary>
    public const string m_stThroughputStreamId = "throughputStreamId";

    /// <summary>
    /// Parameter name for the avergae RX rate of throughput
    /// </summary>
    public const string m_strAvgThroughputRxRate = "throughputAverageRXRatePercent";

    /// <summary>
    /// Parameter name for the minimum RX rate of throughput
    /// </summary>
    public const string m_strMinThroughputRxRate = "throughputMinimumRXRatePercent";

    /// <summary>
    /// Parameter name for the maximum RX rate of throughput
    /// </summary>
    public const string m_strMaxThroughputRxRate = "throughputMaximumRXRatePercent";

    /// <summary>
    /// Parameter name for the verdict of frame loss
    /// </summary>
    public const string m_strFrameLossPassFailVerdict = "streamFrameLossPassFailVerdict";

    /// <summary>
    /// Parameter name for the frame loss count
    /// </summary>
    public const string m_strFramelossCount = "framelossCount";

    /// <summary>
    /// Parameter name for the frame loss ratio
    /// </summary>
    public const string m_strFramelossRate = "framelossRate";

    /// <summary>
    /// Parameter name for the verdict of out of sequence
    /// </summary>
    public const string m_strOosPassFailVerdict = "streamOutOfSequencePassFailVerdict";

    /// <summary>
    /// Parameter name for the out of sequence count
    /// </summary>
    public const string m_strOosCount = "outOfSequenceCount";

    /// <summary>
    /// Parameter name for the out of sequence ratio
    /// </summary>
    public const string m_strOosRate = "outOfSequenceRate";

    /// <summary>
    /// Parameter name for the verdict of jitter
    /// </summary>
    public const string m_strJitterPassFailVerdict = "streamJitterPassFailVerdict";

    /// <summary>
    /// Parameter name for the average jitter
    /// </summary>
    public const string m_strJitterAvg = "jitterAverageMs";

    /// <summary>
    /// Parameter name for the jitter estimate
    /// </summary>
    public const string m_strJitterEstimate = "jitterEstimateMs";

    /// <summary>
    /// Parameter name for the minimum jitter
    /// </summary>
    public const string m_strMinJitter = "jitterMinimumMs";

    /// <summary>
    /// Parameter name for the maximum jitter
    /// </summary>
    public const string m_strMaxJitter = "jitterMaximumMs";

    /// <summary>
    /// Parameter name for the verdict of latency
    /// </summary>
    public const string m_strLatencyPassFailVerdict = "streamLatencyPassFailVerdict";

    /// <summary>
    /// Parameter name for the average latency
    /// </summary>
    public const string m_strLatencyAvg = "latencyAverageMs";

    /// <summary>
    /// Parameter name for the minimum latency
    /// </summary>
    public const string m_strMinLatency = "latencyMinimumMs";

    /// <summary>
    /// Parameter name for the maximum latency
    /// </summary>
    public const string m_strMaxLatency = "latencyMaximumMs";
    #endregion
  }
}
