/*
 * Three values, 0 to 2: two wavelengths, then the tolerance.
 */
namespace Ralsanex.FastReporter.AsposeReports.SevenTabOtdrReport
{
    enum MacrobendTolerance
    {
        OtdrMacrobendWavelength1 = 0x00,
        OtdrMacrobendWavelength2 = 0x01,
        OtdrMacrobendTolerance = 0x02,
    }
}
