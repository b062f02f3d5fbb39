/*
 * Names the two FTTH OLTS report tables, east and west, and the columns of each. The two column
 * sets are parallel, with the same twelve fields in the same order under an East or West prefix.
 */
namespace Ralsanex.FastReporter.ExcelReports.FTTH
{
    public enum FTTHTables
    {
        OLTSTable_East,
        OLTSTable_West
    }

    /// <summary>
    /// Members take integer values from zero in declaration order, so reordering them changes their
    /// numbers.
    /// </summary>
    internal enum FTTHTable_EastColumns
    {
        OLTSEastFileName,
        OLTSEastFiberID,
        OLTSEastCableID,
        OLTSEastLossAB_Wavelength,
        OLTSEastLossBA_Wavelength,
        OLTSEastORLAB_Wavelength,
        OLTSEastORLBA_Wavelength,
        OLTSEastFiberLength,
        OLTSEastLossThreshold_Wavelength,
        OLTSEastORLThreshold_Wavelength,
        OLTSEastWavelength,
        OLTSEastDistanceUnit,

    }
    public enum FTTHTable_WestColumns
    {
        OLTSWestFileName,
        OLTSWestFiberID,
        OLTSWestCableID,
        OLTSWestLossAB_Wavelength,
        OLTSWestLossBA_Wavelength,
        OLTSWestORLAB_Wavelength,
        OLTSWestORLBA_Wavelength,
        OLTSWestFiberLength,
        OLTSWestLossThreshold_Wavelength,
        OLTSWestORLThreshold_Wavelength,
        OLTSWestWavelength,
        OLTSWestDistanceUnit
    }
}
