/*
 * Interface view of a statistic object that exposes its detection state.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes
{
	public interface IDbSignalAutoDetectStatisticRx : IDbObject
	{
		IDbData<SignalAutoDetectState> DetectionState { get; }
	}
}
