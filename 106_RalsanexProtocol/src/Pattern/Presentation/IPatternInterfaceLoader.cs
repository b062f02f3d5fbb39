/*
 * Exposes five pattern objects, each as one property of this ProtocolInstrument interface loader:
 * transmit pattern configuration, user pattern configuration, pattern injection, receive
 * statistics and pattern threshold statistics.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public interface IPatternInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IPatternConfigurationTx PatternConfigurationTxInstance { get; }

        IUserPatternConfiguration UserPatternConfigurationInstance { get; }

        IPatternInjection PatternInjectionInstance { get; }

        IPatternStatisticRx PatternStatisticRxInstance { get; }

        IPatternThresholdStatistic PatternThreshodStatisticInstance { get; }
    }
}
