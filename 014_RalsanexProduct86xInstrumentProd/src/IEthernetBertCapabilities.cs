/*
 * Catalog key for Ethernet BERT capabilities: an enable flag and a pass/fail verdict flag.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Protocol.Capability.FrameworkTypes;

    public interface IEthernetBertCapabilities : ICapabilities
	{
		bool EthernetBertEnabled
		{ get; }
		bool PassFailVerdictEnabled
		{ get; }
	}
}
