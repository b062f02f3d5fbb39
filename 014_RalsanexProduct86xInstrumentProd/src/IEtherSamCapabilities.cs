/*
 * Catalog key for EtherSam capabilities: enable, as-remote and pass/fail verdict flags, all
 * read-only.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Protocol.Capability.FrameworkTypes;

    public interface IEtherSamCapabilities : ICapabilities
	{
		bool EtherSamEnabled
		{ get; }
        bool EtherSamAsRemoteEnabled
        { get; }
		bool PassFailVerdictEnabled
		{ get; }
	}
}
