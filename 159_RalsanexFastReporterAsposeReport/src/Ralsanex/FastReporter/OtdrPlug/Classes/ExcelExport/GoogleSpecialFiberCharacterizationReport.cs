/*
 * Names 45 report column positions, numbered consecutively from 0x00 to 0x2C so each value can act
 * as a zero-based position. Entries run from identifiers and end details through paired AB and BA
 * measurements, most followed by a Verdict entry, to trace file names and the test date.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    enum GoogleSpecialFiberCharacterizationReport
    {
        FiberID = 0x00,
        MatchID = 0x01,
        uniqueID = 0x02,
        CableID = 0x03,
        JobID = 0x04,
        Wavelength = 0x05,
        LocationA = 0x06,
        DistanceUnitA = 0x07,
        DistanceUnitB = 0x08,
        LocationB = 0x09,
        operatorA = 0x0A,
        operatorB = 0x0B,
        OILABWavelengthN = 0x0C,
        OILABWavelengthNVerdict = 0x0D,
        OILBAWavelengthN = 0x0E,
        OILBAWavelengthNVerdict = 0x0F,
        ORLABWavelengthN = 0x10,
        ORLABWavelengthNVerdict = 0x11,
        ORLBAWavelengthN = 0x12,
        ORLBAWavelengthNVerdict = 0x13,
        MeasuredlengthAB = 0x14,
        MeasuredlengthABVerdict = 0x15,
        MeasuredlengthBA = 0x16,
        MeasuredlengthBAVerdict = 0x17,
        AttenuationOTDRAB = 0x18,
        AttenuationOTDRABVerdict = 0x19,
        AttenuationOTDRBA = 0x1A,
        AttenuationOTDRBAVerdict = 0x1B,
        /// <summary>
        /// CD and PMD entries carry a Verdict only on the AB side, and CDDelayAB alone adds a
        /// Significant entry, so the slots stop alternating here.
        /// </summary>
        CDDelayAB = 0x1C,
        CDDelayABVerdict = 0x1D,
        CDDelayABSignificant = 0x1E,
        CDDelayBA = 0x1F,
        CDCoefficientAB = 0x20,
        CDCoefficientABVerdict = 0x21,
        CDCoefficientBA = 0x22,
        PMDDelayAB = 0x23,
        PMDDelayABVerdict = 0x24,
        PMDDelayBA = 0x25,
        PMDCoefficientAB = 0x26,
        PMDCoefficientABVerdict = 0x27,
        PMDCoefficientBA = 0x28,
        TraceFilename = 0x29,
        SSTraceFilenameA = 0x2A,
        SSTraceFilenameB = 0x2B,
        TestDate = 0x2C,
    }
}
