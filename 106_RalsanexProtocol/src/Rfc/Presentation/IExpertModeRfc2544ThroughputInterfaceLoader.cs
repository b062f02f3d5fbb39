/*
 * Supplies the expert mode throughput threshold objects. There is one test-wide threshold
 * injection, plus a threshold injection and a threshold statistic for each flow direction and user
 * frame size. NumberOfFlowDirection gives a count of flow directions.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IExpertModeRfc2544ThroughputInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        int NumberOfFlowDirection { get; }

        IRFC2544ThroughputTestThresholdInjection RFC2544ThroughputTestThresholdInjectionInstance { get; }
        /// <summary>
        /// Both per-pair getters take the same direction and frame size arguments, so injection and
        /// statistic address the same cell.
        /// </summary>
        IRFC2544ThroughputThresholdInjection GetRFC2544ThroughputThresholdInjectionInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
        IRFC2544ThroughputThresholdStatistic GetRFC2544ThroughputThresholdStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
    }
}
