/*
 * Defines diagnostic identifiers as string constants rather than an enum, so each value is the
 * literal text stored or compared, such as "NegativeLoss" or "TestCordTooLong", with NO_DIAGNOSTIC
 * as its own explicit entry.
 */
namespace Com.Dorlerex.Models.Opm
{
    public static class DiagnosticType
    {
        public const string NO_DIAGNOSTIC = "NoDiagnostic";

        public const string GENERIC_ISSUE = "GenericIssue";

        public const string GENERIC_INFO = "GenericInformation";

        public const string MISSING_WAVELENGTH = "MissingWavelength";

        public const string UNKNOWN_POLARITY = "UnknownPolarity";

        public const string NEGATIVE_LOSS = "NegativeLoss";

        public const string REF_POWER_LOW = "RefPowerLow";

        public const string REF_LOSS_HIGH = "RefLossHigh";

        public const string REF_HIGH_LOSS_DEV = "RefHighLossDeviation";

        public const string TEST_CORD_TOO_LONG = "TestCordTooLong";

    }
}
