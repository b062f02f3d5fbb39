namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <remarks>
    /// WARNING : NOT to be exposed to the Third Party People
    /// </remarks>
    /// Usage : This class has been created to ease the use of the Member Ids
    //          It should allow the Developper to see a list of all the Member Ids
    //          Values now defined in XML files in ProtocolInfo/Xml folder.
    public class MemberIdsThresholdStream
    {
        /// <summary>
        /// Each threshold value has a matching Status key; the value and its status are read and
        /// set separately.
        /// </summary>
        public const string AverageFrameLossPercentageStatus = "AverageFrameLossPercentageStatus";
        public const string AverageFrameLossPercentage = "AverageFrameLossPercentage";
        public const string AverageThroughputStatus = "AverageThroughputStatus";
        public const string AverageThroughput = "AverageThroughput";
        public const string MaximumJitterStatus = "MaximumJitterStatus";
        /// <summary>
        /// MaximumJitter and MaximumLatency hold the same strings as the keys in MemberIdsStream,
        /// where they name statistics instead of thresholds.
        /// </summary>
        public const string MaximumJitter = "MaximumJitter";
        public const string MaximumLatencyStatus = "MaximumLatencyStatus";
        public const string MaximumLatency = "MaximumLatency";
        public const string MaximumThroughputStatus = "MaximumThroughputStatus";
        public const string MaximumThroughput = "MaximumThroughput";

        // RxStreamInformation
        public const string StreamId = "StreamId";
        public const string StreamVerdict = "StreamVerdict";

        // StreamStatistic.xml
        //-----------------

        // ---- Frame Loss ---- //
        public const string FrameLossPercentage = "FrameLossPercentage";
        public const string FrameLossPercentageVerdict = "FrameLossPercentageVerdict";
        
        // ---- Jitter ---- //
        public const string MaximumJitterVerdict = "MaximumJitterVerdict";
        
        // ---- Latency ---- //
        public const string MaximumLatencyVerdict = "MaximumLatencyVerdict";
        
        // ---- Throughput ---- //
        public const string MaximumThroughputVerdict = "MaximumThroughputVerdict";       
        public const string AverageThroughputVerdict = "AverageThroughputVerdict";

    }
}
