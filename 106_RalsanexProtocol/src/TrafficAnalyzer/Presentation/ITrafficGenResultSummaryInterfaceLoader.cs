/*
 * Gathers everything a result summary draws on through one loader. This covers stream summary
 * statistics, test and test condition statistics, and test injection. It also covers traffic
 * stream injection, expert mode statistics and injection, Ethernet port configuration, and stream
 * threshold injection.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface ITrafficGenResultSummaryInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
        ITrafficStreamSummaryStatistic TrafficStreamSummaryStatisticInstance { get; }
        
        ITestStatistic TestStatisticInstance { get; }
        ITestInjection TestInjectionInstance { get; }

        /// <summary>
        /// Statistics and injection objects are mixed here, so this loader is used for writing
        /// through injection objects as well as for reading.
        /// </summary>
        ITestConditionStatistic TestConditionStatisticInstance { get; }
        ITrafficStreamInjection TrafficStreamInjectionInstance { get; }
        IExpertModeStatistic ExpertModeStatisticInstance { get; }
        IEthernetPortConfiguration EthernetPortConfigurationInstance { get; }
        IStreamThresholdInjection StreamThresholdInjectionInstance { get; }
        IExpertModeInjection ExpertModeInjectionInstance { get; }
    }
}
