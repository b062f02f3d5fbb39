using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Services.UI
{
    /// <summary>
    /// Holds description settings which should you apply when instantiate a client application
    /// </summary>
    public interface IPresetSettings
    {
        /// <summary>
        /// Represent possible values for default gateway address
        /// </summary>
        ITextInputPresets DefaultGatewayAddressPresets { get; set; }

        /// <summary>
        /// Represent possible values for Ipv4 address
        /// </summary>
        ITextInputPresets Ipv4AddressPresets { get; set; }

        /// <summary>
        /// Represent possible values for IPv6 address
        /// </summary>
        ITextInputPresets Ipv6AddressPresets { get; set; }

		/// <summary>
		/// Represent possible values for IPv6 Global address
		/// </summary>
		ITextInputPresets Ipv6GlobalAddressPresets { get; set; }

		/// <summary>
		/// Represent possible values for IPv6 Link local address
		/// </summary>
		ITextInputPresets Ipv6LinkAddressPresets { get; set; }

        /// <summary>
        /// Represent possible values for IPv6 prefix mask
        /// </summary>
        ITextInputPresets Ipv6PrefixMaskPresets { get; set; }

        /// <summary>
        /// Represent possible values for subnetmask
        /// </summary>
        ITextInputPresets SubnetMaskPresets { get; set; }

        /// <summary>
        /// Represent possible values for MAC address
        /// </summary>
        ITextInputPresets MacAddressPresets { get; set; }

        /// <summary>
        /// Represent possible values for default gateway
        /// </summary>
        ITextInputPresets DefaultGatewayPresets { get; set; }

        /// <summary>
        /// Represent possible values for J0
        /// </summary>
        ITextInputPresets J0Presets { get; set; }

        /// <summary>
        /// Represent possible values for J1
        /// </summary>
        ITextInputPresets J1Presets { get; set; }

    }
}
