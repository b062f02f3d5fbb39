using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Sdt.Instrument
{
    /// <summary>
    /// Object paths for the SDT configuration. ServiceDisruptionWithSlash is static readonly rather
    /// than const because it is built from ObjectPaths.Instrument. Its {0} must be formatted with
    /// an id before use.
    /// </summary>
    public class ObjectPathsSdt
    {
        /// <summary>
        /// path to SDT configuration
        /// </summary>
        public static readonly string ServiceDisruptionWithSlash = ObjectPaths.Instrument +
            "ServiceDisruption[@id='{0}']/";
        /// <summary>
        /// path to SDT configuration
        /// </summary>
        public const string SdtConfiguration = "SdtConfiguration";
        /// <summary>
        /// Path names for the SDT injection and statistic objects.
        /// </summary>
        public const string SdtInjection = "SdtInjection";
        public const string SdtStatistic = "SdtStatistic";
        /// <summary>
        /// path to sdt threshold injection
        /// </summary>
        public const string SdtThresholdInjection = "SdtThresholdInjection";
        /// <summary>
        /// path to sdt threshold statistic
        /// </summary>
        public const string SdtThresholdStatistic = "SdtThresholdStatistic";
    }
}
