/*
 * Catalog key for frame-analyzer capabilities: traffic generation, multiple streams and pass/fail
 * verdict flags, all read-only.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Protocol.Capability.FrameworkTypes;

	public interface IFrameAnalyzerCapabilities : ICapabilities
	{
		bool TrafficGenEnabled
		{ get; }
		bool MultipleStreamsEnabled
		{ get; }
		bool PassFailVerdictEnabled
		{ get; }
	}
}
