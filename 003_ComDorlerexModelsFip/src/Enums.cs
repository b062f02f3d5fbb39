/*
 * Enumerations for the FIP models: fiber zones, diagnostic kinds and subtypes, sensitivity,
 * analysis errors and fiber applicability.
 */
namespace Com.Dorlerex.Models.Fip
{
    public enum ZoneIdentification
    {
        Undetermined = 0,
        A_Core       = 1,
        B_Cladding   = 2,
        C_Adhesive   = 3,
        D_Contact    = 4,
        /// <summary>
        /// Ferrule is 10, not the next number. ZoneIdentificationConverter casts numeric JSON
        /// straight to this enum, so stored numbers must use these exact values.
        /// </summary>
        Ferrule      = 10
    }

    public enum DiagnosticApplicability
    {
        Global = 0,
        FiberSpecific = 1
    }

    public enum DiagnosticType
    {
        Undetermined = 0,
        HasScratches = 1,
        HasDefects = 2,
        AutoFocusError = 3,
        LayoutMismatch = 4,
        PermanentDefects = 5
    }

    //diagnostic subtypes
    public enum DiagnosticSubtype
    {
        /// <summary>
        /// Subtype values are grouped by range: 16 to 21 for fiber-specific diagnostics, 32 to 34
        /// for layout mismatches, and 48 for a fiber that is not found.
        /// </summary>
        Unspecified = 0,

        // Fiber specific
        MfSmApcConnector = 16,
        MfSmApcTransceiver = 17,
        MfMmTransceiver = 18,
        SmApc = 19,
        Mm = 20,
        Sm = 21,

        // Layouts
        MismatchLessThanExpected = 32,
        MismatchMoreThanExpected = 33,
        UnexpectedFiberLayout = 34,

        FiberNotFound = 48
    }

    public enum SensitivityMode
    {
        Normal = 0,
        High = 1
    }

    public enum AnalysisError
    {
        OK = 0,
        ErrorBadImage               = 1,
        ErrorBadFocus               = 2,
        ErrorBadContrastOrBrightness= 3,
        ErrorFiberMisaligned        = 4,
        ErrorBadResolution          = 5,
        ErrorUnknown                = 6,
    }

    public enum ApplicableType
    {
        Unspecified = 0,
        Sm = 1,
        SmApc = 2,
        Mm = 3,
    }
}
