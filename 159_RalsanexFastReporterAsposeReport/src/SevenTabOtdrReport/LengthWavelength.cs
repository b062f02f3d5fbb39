/*
 * Numbers five event columns, 0 to 4, each name ending in Wavelength.
 */
namespace Ralsanex.FastReporter.AsposeReports.SevenTabOtdrReport
{
    enum LengthWavelength
    {
        OtdrEventLengthWavelength = 0x00,
        OtdrEventNoWavelength = 0x01,
        OtdrEventSectionWavelength = 0x02,
        OtdrEventCommentWavelength = 0x03,
        OtdrEventSectionCumulWavelength = 0x04
    }
}
