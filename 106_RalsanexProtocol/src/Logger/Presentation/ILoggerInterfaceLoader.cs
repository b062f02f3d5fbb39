/*
 * Exposes the test logger object as the single property of this ProtocolInstrument interface
 * loader.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Logger.Presentation
{
    public interface ILoggerInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITestLogger TestLoggerInstance { get; }
    }
}
