/*
 * Exposes option state as read-only bools, next to the raw OptionInformation array from the
 * platform software-options library. IsConfigurationCertifiedAndNotSupported is overloaded for
 * three inputs: an OlmTestConfiguration, an OlmMeasurement and an OlmDataMeasurement. The same
 * question can therefore be asked of a configuration or of measurement data.
 */
namespace Ralsanex.Catalog.Olm
{
    using Ralsanex.Catalog.Olm.Models.TestConfiguration;
    using Ralsanex.Olm;
    using Ralsanex.Platform.SoftwareOptions;

    #region ----------- IOlmOptionService -----------
    public interface IOlmOptionService
    {
        OptionInformation[] Options { get; }

        bool OlmOptionCertificationActivated { get; }
        bool OlmOptionActivated { get; }
        bool OlmOptionOtdrActivated { get; }
        bool iADVActivated { get; }
        bool iPROActivated { get; }
        bool iLOOPActivated { get; }
        bool OlmOptionQuadActivated { get; }

        bool IsConfigurationCertifiedAndNotSupported(OlmTestConfiguration configuration);
        bool IsConfigurationCertifiedAndNotSupported(OlmMeasurement olmMeasurement);
        bool IsConfigurationCertifiedAndNotSupported(OlmDataMeasurement olmMeasurement);

        /// <summary>
        /// Each CWDM and M1310 option is a pair of read-only bools, one named IsExist and one named
        /// Status. Presence and state are read separately.
        /// </summary>
        bool CWDM18WOptionIsExist { get; }
        bool CWDM18WOptionStatus { get; }
        bool CWDM10WOptionIsExist { get; }
        bool CWDM10WOptionStatus { get; }
        bool CWDM8WOptionIsExist { get; }
        bool CWDM8WOptionStatus { get; }
        bool M1310WOptionIsExist { get; }
        bool M1310WOptionStatus { get; }
    }
    #endregion
}
