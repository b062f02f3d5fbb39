/*
 * Numbers 19 consecutive column positions, 0x00 through 0x12. Length, loss and reflectance each
 * take three adjacent slots: value, Verdict, Significant.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    enum SsEventTableInformationA
    {
        SSType = 0x00,
        Direction = 0x01,
        DistanceUnitA = 0x02,
        DistanceUnitB = 0x03,
        Wavelength = 0x04,
        ASSNumber = 0x05,
        uniqueID = 0x06,
        MeasurementID = 0x07,
        Length = 0x08,
        LengthVerdict = 0x09,
        LengthSignificant = 0x0A,
        Loss = 0x0B,
        LossVerdict = 0x0C,
        LossSignificant = 0x0D,
        Reflectance = 0x0E,
        ReflectanceVerdict = 0x0F,
        ReflectanceSignificant = 0x10,
        SSDescription = 0x11,
        /// <summary>
        /// 0x012 equals 0x12, decimal 18; the leading zero leaves no gap after 0x11.
        /// </summary>
        SSTraceFilename = 0x012,
    }
}
