using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sdt.Presentation
{
    /// <summary>
    /// Loader for service disruption results, built over a ProtocolInstrument: the disruption
    /// statistic, its threshold statistic and the receive MAC statistic.
    /// </summary>
    public interface ISdtStatisticsInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        /// <summary>
        /// Gets SdtStatisticRx instance
        /// </summary>
        ISdtStatisticRx SdtStatisticRxInstance { get; }

        /// <summary>
        /// Gets ISdtThresholdStatisticRx instance
        /// </summary>
        ISdtThresholdStatisticRx SdtThresholdStatisticRxInstance { get; }

        /// <summary>
        /// Gets IMacStatisticRx Instance
        /// </summary>
        IMacStatisticRx MacStatisticRxInstance { get; }
    }
}
