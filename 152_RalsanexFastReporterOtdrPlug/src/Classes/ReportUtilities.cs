/*
 * Resolves which test file name to show for one direction of a measurement. For an OTDR
 * measurement whose reader object is a bidirectional trace, the AB or BA single-pulse trace is
 * taken and matched by date and unit A serial number and model name against the OTDR measurements
 * currently selected in the measurement window. The first match supplies the file name; otherwise
 * the measurement's own file name is returned.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Otdr;
using System.Linq;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    internal static class ReportUtilities
    {
        internal static string GetFileName(IMeasurement measurement, MeasurementDirection measurementDirection)
        {
            string filename = measurement.TestFile.FileName;

            if (measurement is OtdrMeasurement)
            {
                if (measurement.MeasurementReaderObject is BidirectionalTrace bdrTrace)
                {
                    SinglePulseTrace traceCompare = GetSinglePulseTrace(measurementDirection, bdrTrace);
                    // Directions other than AB or BA yield no trace, so the measurement's own file
                    // name is kept.
                    if (traceCompare == null) return filename;
                    filename = GetFileName(measurementDirection, traceCompare, filename);
                }
            }
            return filename;
        }
        private static SinglePulseTrace GetSinglePulseTrace(MeasurementDirection measurementDirection, BidirectionalTrace bdrTrace)
        {
            return measurementDirection switch
            {
                MeasurementDirection.AB => (SinglePulseTrace)bdrTrace.TraceAB,
                MeasurementDirection.BA => (SinglePulseTrace)bdrTrace.TraceBA,
                _ => null,
            };
        }
        private static string GetFileName(MeasurementDirection measurementDirection, SinglePulseTrace traceCompare, string fileName)
        {
            // Only selected OTDR measurements in the same direction whose reader object is a
            // single-pulse trace are candidates; the query runs lazily when enumerated below.
            var tracesToCompare = ServiceRepository.MeasurementWindowServices.SelectedMeasurements
                .Where(measurement1 => measurement1 is OtdrMeasurement && measurement1.Direction == measurementDirection)
                .Select(measurement1 => new { measurement1, trace = measurement1.MeasurementReaderObject as SinglePulseTrace })
                .Where(
                tracesToCompare => tracesToCompare.trace != null).Where(
                //comparison can yield in only one desired trace. If an issue arises, it is due to the comparison not being enough.
                tracesToCompare => traceCompare.Date == tracesToCompare.trace.Date 
                && traceCompare.UnitA.SerialNumber == tracesToCompare.trace.UnitA.SerialNumber 
                && traceCompare.UnitA.ModelName == tracesToCompare.trace.UnitA.ModelName)
                .Select(a => a.measurement1);

            // Only the first match is used; with no match the passed-in name is returned
            // unchanged.
            foreach (var item in tracesToCompare)
            {
                fileName = item.TestFile.FileName;
                break;
            }

            return fileName;
        }
    }
}
