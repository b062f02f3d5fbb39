/*
 * Extends the instrument interface loader with read-only access to two objects: the test statistic
 * and the test condition statistic.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;
	using Ralsanex.Protocol.Instrument.Interop;

	public interface ITestStatisticsInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
		ITestStatistic TestStatisticInstance { get; }
        ITestConditionStatistic TestConditionStatisticInstance { get; }
	}
}
