/*
 * Supplies the back-to-back test objects: test configuration and test statistic, local and remote
 * flow statistics, and a back-to-back statistic for each flow direction and user frame size.
 * NumberOfFlowDirection gives a count of directions.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544BackToBackInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        int NumberOfFlowDirection { get; }

        IRFC2544BackToBackTestConfiguration Rfc2544BackToBackTestConfigurationInstance { get; }
        IRFC2544FlowStatistic Rfc2544FlowStatisticInstance { get; }
        IRFC2544FlowStatistic Rfc2544FlowStatisticRemoteInstance { get; }
        IRFC2544BackToBackTestStatistic Rfc2544BackToBackTestStatisticInstance { get; }
        IRFC2544BackToBackStatistic GetRfc2544BackToBackStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
    }
}
