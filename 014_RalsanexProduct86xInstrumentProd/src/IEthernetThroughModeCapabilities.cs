/*
 * Catalog key for through-mode capabilities: an enable flag plus a pass/fail verdict flag.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Protocol.Capability.FrameworkTypes;

	public interface IEthernetThroughModeCapabilities : ICapabilities
	{
		bool EthernetThroughModeEnabled
		{ get; }
		bool PassFailVerdictEnabled
		{ get; }
	}
}
