/*
 * Combines the MAC interface loader with the instrument loader. It adds stream controller
 * threshold injection, stream controller receive and threshold statistics, and expert mode
 * injection.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface ITrafficGenSequenceInterfaceLoader : IMacInterfaceLoader, IInterfaceLoader<ProtocolInstrument>
	{
		IStreamControllerThresholdInjection StreamControllerThresholdInjectionInstance { get; }
        IStreamControllerStatisticRx StreamControllerStatisticRxInstance { get; }
        IStreamControllerThresholdStatistic StreamControllerThresholdStatisticInstance { get; }
        IExpertModeInjection ExpertModeInjectionInstance { get; }
    }
}
