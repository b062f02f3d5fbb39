/*
 * Supplies the frame loss test objects: local and remote frame loss configuration, the test
 * configuration and test statistic, and local and remote flow statistics. It also provides a
 * statistic list chosen by flow direction and user frame size. NumberOfFlowDirection gives a count
 * of directions.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRfc2544FrameLossInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        int NumberOfFlowDirection { get; }

        IRFC2544FrameLossConfiguration Rfc2544FrameLossConfigurationInstance { get; }
        IRFC2544FrameLossTestConfiguration Rfc2544FrameLossTestConfigurationInstance { get; }
        IRFC2544FlowStatistic Rfc2544FlowStatisticInstance { get; }
        IRFC2544FlowStatistic Rfc2544FlowStatisticRemoteInstance { get; }
        IRFC2544FrameLossTestStatistic Rfc2544FrameLossTestStatisticInstance { get; }
        /// <summary>
        /// Unlike the back-to-back loader, the per-direction and frame size object returned here is
        /// list-typed.
        /// </summary>
        IRFC2544FrameLossStatisticList GetRfc2544FrameLossStatisticListInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
        IRFC2544FrameLossConfiguration Rfc2544FrameLossConfigurationRemoteInstance { get; }
    }
}
