/*
 * Declares internal enums whose members carry explicit numbers, so reordering members leaves each
 * value unchanged. Zero, the default for an unset field, is Empty in the connector, polishing and
 * fiber enums, and Nominal, Manufacturing or NoError in the others.
 */
namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
    enum ConnectorType
    {
        Empty = 0,
        SF = 1,
        MF = 2
    }

    enum PolishingType
    {
        Empty = 0,
        APC = 1,
        PC = 2,
        UPC = 3
    }

    enum FiberType
    {
        Empty = 0,
        SM = 1,
        MM = 2
    }

    enum FocusLikeliness
    {
        Nominal = 0,
        Marginal = 1,
        Weak = 2
    }

    enum AnalysisSensitivityMode
    {
        Manufacturing = 0,
        OutsidePlant = 1
    }

    enum AnalysisError
    {
        NoError = 0,
        BadImage = 1,
        BadFocus = 2,
        BadContrastOrBrightness = 3,
        FiberMisaligned = 4,
        LowResolution = 5,
        UnknownError = 6
    }
}
