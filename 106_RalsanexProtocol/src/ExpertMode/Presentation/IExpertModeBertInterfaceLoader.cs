/*
 * Exposes the expert mode injection object and the pattern threshold injection and statistic
 * objects to the Expert Mode BERT view, as unindexed properties of this ProtocolInstrument
 * interface loader.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public interface IExpertModeBertInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IExpertModeInjection ExpertModeInjectionInstance { get; }
        IPatternThresholdInjection PatternThresholdInjectionInstance { get; }
        IPatternThresholdStatistic PatternThresholdStatisticInstance { get; }
    }
}
