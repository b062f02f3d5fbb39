/*
 * Supplies the expert mode frame loss threshold objects. There is one test-wide threshold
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
    public interface IExpertModeRfc2544FrameLossInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        int NumberOfFlowDirection { get; }

        IRFC2544FrameLossTestThresholdInjection RFC2544FrameLossTestThresholdInjectionInstance { get; }
        /// <summary>
        /// Both per-pair getters share the same two arguments, so injection and statistic address
        /// the same direction and frame size.
        /// </summary>
        IRFC2544FrameLossThresholdInjection GetRFC2544FrameLossThresholdInjectionInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
        IRFC2544FrameLossThresholdStatistic GetRFC2544FrameLossThresholdStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
    }
}
