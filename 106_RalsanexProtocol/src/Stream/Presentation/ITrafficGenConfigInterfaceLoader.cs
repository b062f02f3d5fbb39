using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// Loader for traffic generator configuration, built over a ProtocolInstrument. Only the stream
    /// injection object can be requested per stream; all other objects are single instances.
    /// </summary>
    public interface ITrafficGenConfigInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITrafficStreamInjection TrafficStreamInjectionStreamInstance(ETrafficStreamIdentifier streamNumber);
        ITrafficStreamInjection TrafficStreamInjectionInstance { get; }
        ITrafficStreamPayloadInjection TrafficStreamPayloadInjectionInstance { get; }
        IStreamControllerInjection StreamControllerInjectionInstance { get; }
        IStreamControllerStatisticTx StreamControllerStatisticTxInstance { get; }
        ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance { get; }
        IStreamThresholdInjection StreamThresholdInjectionInstance { get; }
        IStreamControllerThresholdInjection StreamControllerThresholdInjectionInstance { get; }
        IExpertModeInjection ExpertModeInjectionInstance { get; }
        ITrafficStreamInjectionRx TrafficStreamInjectionRxInstance { get; }
        int NumberOfStream { get; }
    }
}
