/*
 * Catalog key for the ElvoNix capability, exposing a single read-only support flag.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Protocol.Capability.FrameworkTypes;

	public interface IElvoNixCapabilities : Protocol.Capability.FrameworkTypes.ICapabilities
	{
		bool ElvoNixSupportEnabled
		{ get; }
	}
}
