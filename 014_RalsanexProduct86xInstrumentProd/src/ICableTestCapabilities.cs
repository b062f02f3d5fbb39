/*
 * Catalog key for the cable-test capability: two read-only boolean flags.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Protocol.Capability.FrameworkTypes;

	public interface ICableTestCapabilities : ICapabilities
	{
		bool CableTestEnabled
		{ get; }
		bool PassFailVerdictEnabled
		{ get; }
	}
}
