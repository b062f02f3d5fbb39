/*
 * Holds preset lists for text input fields. The threshold list is fixed at eight rates from
 * 1.0E-09 to 1.0E-02, and the lists for gateway, IPv4, IPv6, subnet, MAC, J0 and J1 entries start
 * empty and can be replaced.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Services.UI
{
    public class PresetSettings : IPresetSettings
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the list already exists when
        /// InitializeRatePreset fills it.
        /// </summary>
        private readonly ITextInputPresets m_presetsRates = new TextInputPresets(1, "Preset Rates");

        public PresetSettings()
        {
            InitializeRatePreset();
            
            // These lists start with no entries and have public setters, so callers may fill or
            // replace them after construction.
            DefaultGatewayAddressPresets = new TextInputPresets(1);
            Ipv4AddressPresets = new TextInputPresets(1);
            Ipv6AddressPresets = new TextInputPresets(1);
            Ipv6GlobalAddressPresets = new TextInputPresets(1);
            Ipv6LinkAddressPresets = new TextInputPresets(1);
            Ipv6PrefixMaskPresets = new TextInputPresets(1);
            SubnetMaskPresets = new TextInputPresets(1);
            MacAddressPresets = new TextInputPresets(1);
            DefaultGatewayPresets = new TextInputPresets(1);
            J0Presets = new TextInputPresets(1);
            J1Presets = new TextInputPresets(1);
        }

        private void InitializeRatePreset()
        {
            // Eight entries, one per power of ten, added smallest first.
            m_presetsRates.Add(new TextInputPreset("1.0E-09"));
            m_presetsRates.Add(new TextInputPreset("1.0E-08"));
            m_presetsRates.Add(new TextInputPreset("1.0E-07"));
            m_presetsRates.Add(new TextInputPreset("1.0E-06"));
            m_presetsRates.Add(new TextInputPreset("1.0E-05"));
            m_presetsRates.Add(new TextInputPreset("1.0E-04"));
            m_presetsRates.Add(new TextInputPreset("1.0E-03"));
            m_presetsRates.Add(new TextInputPreset("1.0E-02"));
        }

        /// <summary>
        /// Getter only and backed by a readonly field, so callers always get this same list object.
        /// </summary>
        public ITextInputPresets ThresholdPresets { get { return m_presetsRates; } }
        public ITextInputPresets DefaultGatewayAddressPresets { get; set; }
        public ITextInputPresets Ipv4AddressPresets { get; set; }
        public ITextInputPresets Ipv6AddressPresets { get; set; }
        public ITextInputPresets Ipv6GlobalAddressPresets { get; set; }
        public ITextInputPresets Ipv6LinkAddressPresets { get; set; }
        public ITextInputPresets Ipv6PrefixMaskPresets { get; set; }
        public ITextInputPresets SubnetMaskPresets { get; set; }
        public ITextInputPresets MacAddressPresets { get; set; }
        public ITextInputPresets DefaultGatewayPresets { get; set; }
        public ITextInputPresets J0Presets { get; set; }
        public ITextInputPresets J1Presets { get; set; }
    }
}
