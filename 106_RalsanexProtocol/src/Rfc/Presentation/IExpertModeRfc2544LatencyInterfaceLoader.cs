/*
 * Supplies the expert mode latency threshold objects. There is one test-wide threshold injection,
 * plus a threshold injection and a threshold statistic for each flow direction and user frame
 * size. NumberOfFlowDirection gives a count of flow directions.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IExpertModeRfc2544LatencyInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        int NumberOfFlowDirection { get; }

        IRFC2544LatencyTestThresholdInjection RFC2544LatencyTestThresholdInjectionInstance { get; }
        /// <summary>
        /// Both per-pair getters take the same direction and frame size arguments, so injection and
        /// statistic address the same cell.
        /// </summary>
        IRFC2544LatencyThresholdInjection GetRFC2544LatencyThresholdInjectionInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
        IRFC2544LatencyThresholdStatistic GetRFC2544LatencyThresholdStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
    }
}
