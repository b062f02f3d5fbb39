/*
 * Writes the first OLM measurement of an OlmData as a plain-text OTDR report. The measurement is
 * converted to OTDR data, and Save opens one ASCII writer that UpdateOtdrData fills with one block
 * per single-pulse trace, in ascending wavelength order. Each block holds a header of acquisition
 * and fiber settings, a comma-separated fault table covering the events and fiber sections from
 * the span start up to the end of trace, and a link summary. Save must create the file before it
 * opens the appending writer, and it closes the writer only after every block is written.
 */
#region Directives

using System;
using System.IO;
using System.Linq;
using System.Text;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using EventCondition = Ralsanex.Otdr.EventStatus;

#endregion Directives

namespace Ralsanex.FastReporter.OLMPlug
{
    public static class AsciiStorage
    {
        // Procedure to save the information of the OLM file in exf format.
        public static bool Save(OlmData olmData, string fileName)
        {
            // Only the first measurement is exported; when there is none, no file is created and
            // false is returned.
            var olmMeasurement = olmData.OlmMeasures.FirstOrDefault();
            if (olmMeasurement == null)
            {
                return false;
            }

            // FileMode.Create makes or truncates the file, so the appending writer opened next
            // starts from an empty file rather than adding to an older report.
            var fileCreation = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Write);
            fileCreation.Close();

            // first line in exf file
            var stringWriter = new StreamWriter(fileName, true, Encoding.ASCII);
            // The header is terminated by hand with \r and \r\n sequences, so its layout is
            // written exactly as given here.
            stringWriter.Write("DORLEREX_Electro_Optical_Engineering   -  OTDR_REPORT\r");
            stringWriter.Write("\r\n\r\r\n");

            // The OTDR form supplies the traces, with their event tables and span totals, that
            // each block is built from.
            var otdrData = olmMeasurement.ConvertToOtdrData(false);
            // Retrieve all filled otdr blocks into the file using the OtdrConverter
            var orderedData = otdrData.SinglePulseTraces.OrderBy(s => s.Wavelength);
            foreach (var singlePulseTrace in orderedData)
            {
                UpdateOtdrData(fileName, stringWriter, singlePulseTrace);
            }

            // Flush all characters in the stream
            stringWriter.Flush();
            // The flush above pushes the buffered header and blocks to disk; closing then releases
            // the file.
            stringWriter.Close();

            return true;
        }

        /// <summary>
        /// Updation of filled otdr blocks into the file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="stringWriter"></param>
        /// <param name="singlePulseTrace"></param>
        private static void UpdateOtdrData(string fileName, StreamWriter stringWriter, SinglePulseTrace singlePulseTrace)
        {
            // Every line ends with an explicit \r ahead of the newline that WriteLine adds; the
            // trace file name is the output name without its extension, repeated in each block.
            stringWriter.WriteLine("TRACE_FILE:  " + Path.GetFileNameWithoutExtension(fileName) + "\r");
            stringWriter.WriteLine("OTDR:  " + singlePulseTrace.UnitA.ModelName + "\r");
            stringWriter.WriteLine("SERIAL_NUMBER:  " + singlePulseTrace.UnitA.SerialNumber + "\r");

            // (MM) or (SM) follows the nominal wavelength, depending on whether the selected
            // wavelength is multimode.
            var smm = singlePulseTrace.SelectedWavelength.IsMultimode ? "(MM)" : "(SM)";
            stringWriter.WriteLine($"WAVELENGTH:  {singlePulseTrace.SelectedWavelength.NominalValue}  {smm}\r");
            stringWriter.WriteLine("DISTANCE_RANGE:  " + OtdrFormatter.CurrentFormatter.FormatDistance(singlePulseTrace.Range, true) + "\r");
            // Pulse is multiplied by 10^6 and printed with a µs suffix, with no rounding or
            // formatting applied.
            stringWriter.WriteLine("PULSE_WIDTH:  " + (singlePulseTrace.Pulse * Math.Pow(10, 6)) + "µs" + "\r");
            // The whole duration is written in minutes, so 1 h 5 min prints as 65 min.
            stringWriter.WriteLine("ACQUISITION_TIME:  " + singlePulseTrace.Duration.TotalMinutes + " min" + "\r");
            // Index, helix factor and RBS all come from the first physical fiber characteristics
            // and are fixed to 4, 2 and 2 decimals.
            stringWriter.WriteLine("FIBER_INDEX:  " + singlePulseTrace.FirstPhysicalFiberCharacteristics.Ior.ToString("0.0000") + "\r");
            stringWriter.WriteLine("HELIX_FACTOR:  " + singlePulseTrace.FirstPhysicalFiberCharacteristics.HelixFactor.ToString("0.00") + " %" + "\r");
            stringWriter.WriteLine("RBS_FACTOR:  " + singlePulseTrace.FirstPhysicalFiberCharacteristics.Rbs.ToString("0.00") + " dB" + "\r");
            // The null-conditional reads leave the value empty when job, cable or fiber
            // information is missing.
            stringWriter.WriteLine("JOB_ID:  " + singlePulseTrace.JobInformation?.Id + "\r");
            stringWriter.WriteLine("CABLE_ID:  " + singlePulseTrace.CableInformation?.Id + "\r");
            stringWriter.WriteLine("FIBER_ID:  " + singlePulseTrace.FiberInformation?.Id + "\r");
            stringWriter.WriteLine("FIBER_TYPE:  " + singlePulseTrace.FiberInformation?.Type + "\r");
            stringWriter.WriteLine("OPERATOR_A:  " + singlePulseTrace.OperatorA + "\r");
            stringWriter.WriteLine("OPERATOR_B:  " + singlePulseTrace.OperatorB + "\r");
            stringWriter.WriteLine("\r");
            stringWriter.WriteLine("DATE:  " + OtdrFormatter.CurrentFormatter.FormatDate(singlePulseTrace.Date) + "\r");
            // Time uses the default TimeSpan text, hh:mm:ss plus any fraction of a second.
            stringWriter.WriteLine("TIME:  " + singlePulseTrace.Date.TimeOfDay + "\r");
            stringWriter.WriteLine("\r");
            // The averaged-points count is the constant 1, not a value taken from the trace.
            stringWriter.WriteLine("NUMBER_OF_AVERAGED_POINTS:  1" + "\r");
            stringWriter.WriteLine("\r");

            stringWriter.WriteLine("                                 FAULT TABLE" + "\r");
            stringWriter.WriteLine("\r");
            stringWriter.WriteLine("-------------------------------------------------------------------------------" + "\r");
            // Seven columns; the data rows below keep this order and leave unused columns empty.
            stringWriter.WriteLine("No,Loc(km),Event Type,Loss(dB),Refl(dB),Atten(dB/km),Cumul(dB)" + "\r");
            stringWriter.WriteLine("\r");
            // totalLoss sums the losses of every written event and fiber section, skipping NaN
            // losses, and feeds the Cumul column; counter numbers physical events only.
            var totalLoss = 0.0;
            var counter = 0;
            // Rows are written only from the first event flagged SpanStart onward, and that event
            // gets a row itself because the flag is set before the check.
            bool isNewEventFound = false;
            foreach (var individualEvent in singlePulseTrace.EventTable)
            {
                if (individualEvent is PhysicalEvent physicalEvent)
                {
                    if (physicalEvent.Status.HasFlag(EventCondition.SpanStart))
                    {
                        isNewEventFound = true;
                    }

                    if (isNewEventFound)
                    {
                        // An EOT event ends the table without a row of its own, so no section
                        // after it is reached.
                        if (physicalEvent.Status.HasFlag(EventCondition.EOT))
                        {
                            break;
                        }
                        counter++;
                        if (!Double.IsNaN(physicalEvent.Loss))
                        {
                            totalLoss = totalLoss + physicalEvent.Loss;
                        }

                        // Example: a span-start event of 0.50 dB, then a section of 0.30 dB, then
                        // an event of 0.20 dB give cumulative values of 0.50, 0.80 and 1.00 before
                        // formatting; event rows leave the attenuation column empty.
                        stringWriter.WriteLine(" " + counter + ","
                                                  + OtdrFormatter.CurrentFormatter.FormatDistance(physicalEvent.Position) + ","
                                                  + physicalEvent.Type + ","
                                                  + OtdrFormatter.CurrentFormatter.FormatLoss(physicalEvent.Loss) + ","
                                                  + OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.Reflectance, physicalEvent.Status) + ","
                                                  + "" + ","
                                                  + OtdrFormatter.CurrentFormatter.FormatLoss(totalLoss) + "\r");
                        stringWriter.WriteLine("\r");
                    }
                }
                else if (individualEvent is FiberSection fiberSection)
                {
                    // Sections before the span start are skipped, just as events are.
                    if (isNewEventFound)
                    {
                        if (!Double.IsNaN(fiberSection.Loss))
                        {
                            totalLoss = totalLoss + fiberSection.Loss;
                        }

                        // Section rows leave the number and location empty, put the formatted
                        // length in the type column, and print the running total as a plain double
                        // rather than through FormatLoss.
                        stringWriter.WriteLine("" + ","
                                                  + "" + ","
                                                  + "Fiber Section " + " (" +
                                                  OtdrFormatter.CurrentFormatter.FormatDistance(fiberSection.Length, true) + ")" + ","
                                                  + OtdrFormatter.CurrentFormatter.FormatLoss(fiberSection.Loss) + ","
                                                  + ""
                                                  + "," + OtdrFormatter.CurrentFormatter.FormatAttenuation(fiberSection.Attenuation)
                                                  + "," + totalLoss + "\r");
                    }
                }
            }

            stringWriter.WriteLine("\r");
            stringWriter.WriteLine("\r");
            // The summary uses the trace's own span loss, span length and average event loss, not
            // the running sum from the table.
            stringWriter.WriteLine("  Link Loss: " + OtdrFormatter.CurrentFormatter.FormatLoss(singlePulseTrace.SpansLoss, true) +
                                   "  Link Length: " + OtdrFormatter.CurrentFormatter.FormatDistance(singlePulseTrace.SpansLength, true) +
                                   "  Average Loss: " + OtdrFormatter.CurrentFormatter.FormatAverageLoss(singlePulseTrace.AverageEventLoss, true) +
                                   "\r");
            stringWriter.WriteLine("\r");
            stringWriter.WriteLine("\r");
            stringWriter.WriteLine("POS(km)  VAL(dB)" + "\r");
            stringWriter.WriteLine("\r");
            // This fixed position/value line is written unchanged for every trace; no trace
            // samples are exported.
            stringWriter.WriteLine("0.0000 35.2517" + "\r");
            stringWriter.WriteLine("\r");
            stringWriter.WriteLine("\r");
            stringWriter.WriteLine("\r");
            stringWriter.WriteLine("\r");
        }
    }
}
