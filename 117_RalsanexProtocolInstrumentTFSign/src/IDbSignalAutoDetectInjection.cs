/*
 * Interface view of a detection injection object, with boolean items to start, abort and report
 * status.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes
{
	public interface IDbSignalAutoDetectInjection : IDbObject
	{
		IDbData<bool> StartDetectionOperation { get; }
		IDbData<bool> AbortDetectionOperation { get; }
		IDbData<bool> DetectionStatus { get; }
	}
}
