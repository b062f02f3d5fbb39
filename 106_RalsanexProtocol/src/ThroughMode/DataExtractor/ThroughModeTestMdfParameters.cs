/*
 * String constants that name the nodes of a throughput test's MDF data, grouped as throughput
 * summary, frame count, frame type, frame size and flow control. The class has no other members.
 * The compiler copies each const value into every place that uses it, so changing a value changes
 * that node name everywhere once the code is rebuilt.
 */
namespace Ralsanex.Protocol.ThroughMode.DataExtractor
{
    /// <summary>
    /// This class has constants for Throughmode test MDF file node names used by Datasection and Test Summary of throughput test.
    /// </summary>
    class ThroughModeTestMdfParameters
    {
        /* Throughmodemode */
        public const string m_startTime = "startTime";
        public const string m_duration = "durationSeconds";
        public const string m_throughputDirection = "throughputDirection";
        public const string m_testStatus = "testStatus";
        public const string m_avgRxRate = "avgRXRatePercent";
        public const string m_minRxRate = "minRXRatePercent";
        public const string m_maxRxRate = "maxRXRatePercent";
        public const string m_alarmPortId = "alarmPortId";
        public const string m_errorPortId = "errorPortId";

        /* FrameCount */
        public const string m_frameCount = "FrameCount";
        public const string m_frameCountDirection = "frameCountDirection";
        public const string m_multicastFrames = "multicastFrames";
        public const string m_broadcastFrames = "broadcastFrames";
        public const string m_unicastFrames = "unicastFrames";
        public const string m_nonunicastFrames = "nonunicastFrames";
        public const string m_framecounttotal = "frameCountTotal";

        /* FrameType */
        public const string m_frameTypeDirection = "frameTypeDirection";
        /// <summary>
        /// Despite its name, this constant sits with the frame type names, and its value is
        /// capitalised like FrameCount rather than camel-case like the other names.
        /// </summary>
        public const string m_framesizetotal = "Total";

        /* FrameSize */
        public const string m_frameSize = "frameSize";
        public const string m_frameSizeDirection = "frameSizeDirection";
        public const string m_frameSizeCount = "frameSizeCount";
        public const string m_frameSizePercent = "frameSizePercent";

        /* FlowControl */
        public const string m_flowControlFrameDirection = "flowControlDirection";
        /// <summary>
        /// The Ms suffix in these two node names marks pause times given in milliseconds, while the
        /// node named by m_duration is in seconds.
        /// </summary>
        public const string m_maxPauseTime = "maximumPauseTimeMs";
        public const string m_totalPauseTime = "totalPauseTimeMs";
        public const string m_pauseframes = "pauseFramesRxCount";
        public const string m_abortframes = "abortFramesRxCount";
        public const string m_totalframes = "totalRXCount";
        
    }
}
