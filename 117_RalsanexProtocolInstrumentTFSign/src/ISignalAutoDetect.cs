/*
 * Exposes the ITASignalAutoDetect browser, which supplies detection IDs and control.
 */
namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes
{
	public interface ISignalAutoDetect
	{
		ITASignalAutoDetect TASignalAutoDetect { get; }
	}
}
