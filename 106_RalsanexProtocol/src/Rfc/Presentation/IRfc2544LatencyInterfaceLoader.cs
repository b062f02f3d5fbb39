/*
 * Supplies the latency test objects: test configuration and test statistic, plus a configuration
 * and a statistic for each flow direction and user frame size pair. In the back-to-back and frame
 * loss loaders, only statistics are keyed that way.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544LatencyInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        int NumberOfFlowDirection { get; }

        IRFC2544LatencyTestConfiguration Rfc2544LatencyTestConfigurationInstance { get; }
        IRFC2544LatencyTestStatistic Rfc2544LatencyTestStatisticInstance{get;}
        IRFC2544LatencyConfiguration GetRfc2544LatencyConfigurationInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
        IRFC2544LatencyStatistic GetRfc2544LatencyStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
    }
}
