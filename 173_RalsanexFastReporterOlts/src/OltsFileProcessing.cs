/*
 * Sorts the measures of an optical file into kinds. HasPmMeasure returns true on the first PM or
 * insertion-loss measure read as plain power. Through out flags it also reports whether any
 * measure counts as OLTS and whether any is an OLTS or duplex OLTS object.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.Olts
{
    public static class OltsFileProcessing
    {
        public static bool HasPmMeasure(IOpticalFile oltsOptFile, out bool hasOltsMeasurement, out bool isIoltsMeasuremnt)
        {
            bool hasPmMeasurement = false;
            hasOltsMeasurement = false;
            isIoltsMeasuremnt = false;
            foreach (IMeasure chkMeasure in oltsOptFile.Measures)
            {
                if (chkMeasure is OltsMeasurement || chkMeasure is OltsDuplexMeasurement)
                {
                    isIoltsMeasuremnt = true;
                }
                var chkPMMeasure = chkMeasure as PMMeasure;
                // Only PM or InsertionLoss measures with at least one sub-measure are judged here,
                // and only their first sub-measure decides.
                if (chkPMMeasure != null && chkPMMeasure.Measures.Count > 0
                    && (chkPMMeasure.MeasureType == MeasureType.PM || chkPMMeasure.MeasureType == MeasureType.InsertionLoss))
                {
                    // && binds tighter than ||, so this is ContinuousPower in any unit, or
                    // Wavelength with a unit other than dBm. A Wavelength reading in dBm falls to
                    // the next branch and counts as OLTS.
                    if (chkPMMeasure.Measures[0].MeasurementMode == PMMeasurementMode.ContinuousPower ||
                        chkPMMeasure.Measures[0].MeasurementMode == PMMeasurementMode.Wavelength
                        && chkPMMeasure.Measures[0].MeasurementUnit != PMMeasurementUnit.Power_dBm
                        )
                    {
                        hasPmMeasurement = true;
                        // The break ends the scan, so measures after this one never set
                        // isIoltsMeasuremnt or hasOltsMeasurement.
                        break;
                    }
                    else if (!hasOltsMeasurement && chkPMMeasure.Measures[0].MeasurementUnit == PMMeasurementUnit.Power_dBm)
                    {
                        hasOltsMeasurement = true;
                    }
                }
                else if (!hasOltsMeasurement)
                {
                    hasOltsMeasurement = true;
                }
            }
            return hasPmMeasurement;
        }

    }
}
