/*
 * Holds the shared product name, file extensions, uniform type identifiers and MIME type used for
 * settings, test configuration and key files, along with a fixed brightness value named for
 * automatic video.
 */
namespace Ralsanex.Fip
{
    public class FipDefaultBase
    {
        public const string InvariantProductName = "ConnectorMax2";
        public const string ProductName = "ConnectorMax2";
        public const string SettingsFileExtension = ".cfgcmax";
        public const string TestConfigurationFileExtension = ".cmax2cfg";
        public const string TestConfigurationFileUTType = "com.dorlerex.cmax2cfg";
        public const string CMax2FileUTType = "com.dorlerex.cmax2";
        public const string TestConfigurationFileMIME = "application/cmax2cfg";
        public const string CMax2FileExtension = ".cmax2";
        public const string CMaxFileExtension = ".cmax";
        public const string FipKeyFileExtension = ".mkey";
        /// <summary>
        /// Evaluates to CMaxCatalog.mkey, so the key file name follows the extension constant.
        /// </summary>
        public const string InvariantFipKeyFileName = "CMaxCatalog" + FipDefaultBase.FipKeyFileExtension;
        public const int AutoVideoBrightnessValue = 50;
    }
}
