/*
 * Mirrors SsEventTableInformationA with B-prefixed measurement names, no Direction entry and
 * Wavelength placed before the unit entries, giving 18 consecutive positions, 0x00 to 0x11.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    enum SsEventTableInformationB
    {
        BSSType = 0x00,
        Wavelength = 0x01,
        DistanceUnitA = 0x02,
        DistanceUnitB = 0x03,
        BSSNumber = 0x04,
        uniqueID = 0x05,
        MeasurementID = 0x06,
        BLength = 0x07,
        BLengthVerdict = 0x08,
        BLengthSignificant = 0x09,
        BLoss = 0x0A,
        BLossVerdict = 0x0B,
        BLossSignificant = 0x0C,
        BReflectance = 0x0D,
        BReflectanceVerdict = 0x0E,
        BReflectanceSignificant = 0x0F,
        BSSDescription = 0x10,
        SSTraceFilename = 0x11,
    }
}
