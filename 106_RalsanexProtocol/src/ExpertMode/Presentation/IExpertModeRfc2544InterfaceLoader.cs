/*
 * Declares the same two members as IExpertModeInterfaceLoader, but as an interface of its own, so
 * each can change independently.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public interface IExpertModeRfc2544InterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IExpertModeInjection ExpertModeInjectionInstance { get; }
        IExpertModeStatistic ExpertModeStatisticInstance { get; }
    }
}
