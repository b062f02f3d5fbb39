/*
 * Supplies the expert mode back-to-back threshold objects. There is one test-wide threshold
 * injection. For each pair of flow direction and user frame size there is also a threshold
 * injection and a threshold statistic, and NumberOfFlowDirection reports a count of flow
 * directions.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IExpertModeRfc2544BackToBackInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        int NumberOfFlowDirection { get; }

        IRFC2544BackToBackTestThresholdInjection RFC2544BackToBackTestThresholdInjectionInstance{get;}
        /// <summary>
        /// The injection and statistic getters take the same direction and frame size pair, so both
        /// address one cell of that grid.
        /// </summary>
        IRFC2544BackToBackThresholdInjection GetRFC2544BackToBackThresholdInjectionInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
        IRFC2544BackToBackThresholdStatistic GetRFC2544BackToBackThresholdStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize);
    }
}
