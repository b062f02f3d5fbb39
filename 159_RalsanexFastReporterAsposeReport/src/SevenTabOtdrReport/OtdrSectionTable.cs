/*
 * Numbers 12 section columns, 0x00 to 0x0b: fiber, wavelength, number and comment, length and
 * cumulative length, then AB and BA attenuation, average, average of averages, maximum and
 * minimum.
 */
namespace Ralsanex.FastReporter.AsposeReports.SevenTabOtdrReport
{
    enum OtdrSectionTable
    {
        OtdrSectionFiberID = 0x00,
        OtdrSectionWavelength = 0x01,
        OtdrSectionNumber = 0x02,
        OtdrSectionComment = 0x03,
        OtdrSectionLength = 0x04,
        OtdrSectionCumulativeLength = 0x05,
        OtdrSectionAttenuationAB = 0x06,
        OtdrSectionAttenuationBA = 0x07,
        OtdrSectionAttenuationAverage = 0x08,
        OtdrSectionAverageOfAverageAttenuation = 0x09,
        OtdrSectionAttenuationMaximum = 0x0a,
        OtdrSectionAttenuationMinimum = 0x0b,
    }
}
