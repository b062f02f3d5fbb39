using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// Loader for traffic generator configuration, built over a ProtocolInstrument (its members are declared
    /// in TrafficGenConfigInterfaceLoader.cs).
    /// </summary>
    public partial interface ITrafficGenConfigInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        int NumberOfStream { get; }
    }
}
