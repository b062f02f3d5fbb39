namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Protocol.Capability.FrameworkTypes;

    /// <summary>
	/// interface IInterfaceCapabilities 
	/// </summary>
	public interface IInterfaceCapabilities : ICapabilities
	{
		/// <summary>
		/// property _100BaseFXEnabled
		/// </summary>
		bool _100BaseFXEnabled
		{
			// True when the 100 Mbit/s optical option is enabled on the module.
			get;
		}
		/// <summary>
		/// property _1000BaseTEnabled
		/// </summary>
		bool _1000BaseTEnabled
		{
			get;
		}

		/// <summary>
		/// property _1000BaseXEnabled
		/// </summary>
		bool _1000BaseXEnabled
		{
			get;
		}

		/// <summary>
		/// property _10GbLanRateEnabled
		/// </summary>
		bool _10GbLanRateEnabled
		{
			// The LAN and WAN 10G flags are reported separately and do not depend on each other.
			get;
		}

		/// <summary>
		/// property _10GbWanRateEnabled
		/// </summary>
		bool _10GbWanRateEnabled
		{
			get;
		}

	}
}
