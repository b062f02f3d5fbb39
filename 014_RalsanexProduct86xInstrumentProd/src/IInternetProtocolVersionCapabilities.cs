namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Protocol.Capability.FrameworkTypes;

	/// <summary>
	/// interface IInternetProtocolVersionCapabilities
	/// </summary>
	public interface IInternetProtocolVersionCapabilities : ICapabilities
	{
		/// <summary>
		/// property IPv4VersionEnabled
		/// </summary>
		bool IPv4VersionEnabled
		{
			// Always reported as true by the 86x implementation.
			get;
		}
		/// <summary>
		/// property IPv6VersionEnabled
		/// </summary>
		bool IPv6VersionEnabled
		{
			// Follows the IPv6 software option.
			get;
		}
	}
}
