using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;
using Rfc2544FlowDirection = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544FlowDirection;
using Rfc2544UserFrameSize = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544UserFrameSize;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Loader for the throughput test's configuration and statistic objects, built over a
    /// ProtocolInstrument. Flow 2 has its own configuration instance beside the main one, and the
    /// per-flow, per-frame-size statistics come from GetRfc2544ThroughputStatisticInstance rather
    /// than from a property.
    /// </summary>
    public interface IRfc2544ThroughputInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        /// <summary>
        /// Returns number of flow direction
        /// </summary>
        int NumberOfFlowDirection { get; }

        /// <summary>
        /// Returns the instance for IRFC2544ThroughputConfiguration
        /// </summary>
        IRFC2544ThroughputConfiguration Rfc2544ThroughputConfigurationInstance { get; }

        /// <summary>
        /// Returns the instance for IRFC2544ThroughputConfiguration for Flow 2
        /// </summary>
        IRFC2544ThroughputConfiguration Rfc2544ThroughputConfigurationFlow2Instance { get; }

        /// <summary>
        /// Returns the instance for IRFC2544ThroughputTestConfiguration
        /// </summary>
        IRFC2544ThroughputTestConfiguration Rfc2544ThroughputTestConfigurationInstance { get; }

        /// <summary>
        /// Returns the instance for IRFC2544FlowStatistic
        /// </summary>
        IRFC2544FlowStatistic Rfc2544FlowStatisticInstance { get; }

        /// <summary>
        /// Returns the instance for IRFC2544FlowStatistic
        /// </summary>
        IRFC2544FlowStatistic Rfc2544FlowStatisticInstanceRemote { get; }


        /// <summary>
        /// Returns the instance for IRFC2544ThroughputTestStatistic
        /// </summary>
        IRFC2544ThroughputTestStatistic Rfc2544ThroughputTestStatisticInstance { get; }

        /// <summary>
        /// Returns the instance for IRFC2544ThroughputStatistic
        /// </summary>
        IRFC2544ThroughputStatistic GetRfc2544ThroughputStatisticInstance(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSize);
    }
}
