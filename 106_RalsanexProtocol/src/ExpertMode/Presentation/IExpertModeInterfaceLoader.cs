/*
 * Exposes the expert mode injection and statistic objects as the two properties of this
 * ProtocolInstrument interface loader.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public interface IExpertModeInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IExpertModeInjection ExpertModeInjectionInstance { get; }
        IExpertModeStatistic ExpertModeStatisticInstance { get; }
    }
}
