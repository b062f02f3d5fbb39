/*
 * Static helpers for the loopback feature. Checks on the current file selection decide whether
 * unidirectional or bidirectional creation is offered. Other helpers clone a measurement's traces
 * into a new in-memory file, clear the shared loopback state after creation, and handle formatting
 * and tolerance. The selection checks read the files and measurement windows through
 * ServiceRepository. The tolerance helper writes the static matching tolerance kept on
 * OtdrBaseFileProcessing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    class LoopbackUtilities
    {
        /// <summary>
        /// Created once when the class is first used and shared by the static methods;
        /// CalculateTolerance reads its tolerance table.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// True only when the selected type passes isOnlyOtdrOrBdrType, more than one selected file
        /// is OTDR, and at least two of those files pass ContainsLoopbackExtract. For example, with
        /// three OTDR files where only the first and third pass, the count reaches 2 at the third
        /// file.
        /// </summary>
        internal static bool IsCreateBidirectionalAllowed()
        {
            bool isCreateBidirectionalAllowed = false;

            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType) &&
                ServiceRepository.FilesWindowServices.SelectedFiles.Count(f => f.FileType == "OTDR") > 1)
            {
                int count = 0;
                foreach (ITestFile file in ServiceRepository.FilesWindowServices.SelectedFiles)
                {
                    if (file.FileType == "OTDR" && ContainsLoopbackExtract(file.Measurements))
                    {
                        count++;
                    }
                    // The scan stops as soon as a second passing file is found.
                    if (count > 1)
                    {
                        isCreateBidirectionalAllowed = true;
                        break;
                    }
                }
            }
            return isCreateBidirectionalAllowed;
        }

        /// <summary>
        /// Looks only at the first OtdrMeasurement in the list. It returns true when that trace has
        /// LoopbackExtract false and false when it is true; a list with no OtdrMeasurement gives
        /// false. The reader object is cast directly, so it must be a SinglePulseTrace.
        /// </summary>
        private static bool ContainsLoopbackExtract(List<IMeasurement> measurements)
        {
            bool containsLoopback = false;
            foreach (IMeasurement measurementUnderScanner in measurements)
            {
                if (measurementUnderScanner is OtdrMeasurement)
                {
                    if (((SinglePulseTrace)measurementUnderScanner.MeasurementReaderObject).LoopbackExtract == true)
                        break;
                    else
                    {
                        containsLoopback = true;
                        break;
                    }
                }
            }
            return containsLoopback;
        }

        /// <summary>
        /// True when some OTDR file has an OtdrMeasurement whose trace has LoopbackExtract false.
        /// Any non-OTDR file met in the loop sets false and ends the scan, even if an earlier file
        /// had set true. An empty selection gives false.
        /// </summary>
        internal static bool IsCreateUnidirectionalAllowed()
        {
            bool isCreateUnidirectionalAllowed = false;

            foreach (ITestFile file in ServiceRepository.FilesWindowServices.SelectedFiles)
            {
                if (file.FileType == "OTDR")
                {
                    foreach (IMeasurement measurementUnderScanner in file.Measurements)
                    {
                        if (measurementUnderScanner is OtdrMeasurement &&
                         ((SinglePulseTrace)measurementUnderScanner.MeasurementReaderObject).LoopbackExtract == false)
                        {
                            isCreateUnidirectionalAllowed = true;
                            // This break leaves only the inner loop; later files are still
                            // checked, so a non-OTDR file after this one still forces false.
                            break;
                        }
                    }
                }
                else
                {
                    isCreateUnidirectionalAllowed = false;
                    break;
                }
            }

            return isCreateUnidirectionalAllowed;
        }

        /// <summary>
        /// Maps AB to "A-&gt;B", BA to "B-&gt;A" and Bidir to its enum name; any other value gives
        /// an empty string.
        /// </summary>
        internal static string DisplayDirectionFromEnum(MeasurementDirection dir)
        {
            string dirString = string.Empty;

            if (dir == MeasurementDirection.AB)
            {
                dirString = "A->B";
            }
            else if (dir == MeasurementDirection.BA)
            {
                dirString = "B->A";
            }
            else if (dir == MeasurementDirection.Bidir)
            {
                dirString = MeasurementDirection.Bidir.ToString();
            }
            return dirString;
        }

        /// <summary>
        /// Builds a standalone copy. For an OTDR file, every trace in the whole file is cloned, not
        /// only the given one. For a JOB file, it finds the linked groups holding a measurement
        /// with the same displayed ID and file name, and clones only their selected OTDR traces.
        /// Other file types add no traces. The copy is wrapped in a new AB-direction OtdrFile with
        /// the same name, and its first measurement is returned.
        /// </summary>
        internal static IMeasurement CreateClone(IMeasurement measurement)
        {
            OtdrData data = new OtdrData();
            if (measurement.TestFile.FileType == "OTDR")
            {
                foreach (IMeasurement trace in measurement.TestFile.Measurements)
                {
                    // A reader object that is not a SinglePulseTrace gives a null clone, and that
                    // null is still added.
                    SinglePulseTrace traceTest = ((trace.MeasurementReaderObject as SinglePulseTrace)?.Clone() as SinglePulseTrace);

                    data.SinglePulseTraces.Add(traceTest);
                }
            }
            else if (measurement.TestFile.FileType == "JOB")
            {
                foreach (var item in measurement.TestFile.LinkedMeasurements)
                {
                    if (item.Value.Any(m => m.MeasurementWindowInfo.MeasurementId.DisplayValue == measurement.MeasurementWindowInfo.MeasurementId.DisplayValue && m.TestFile.FileName == measurement.TestFile.FileName))
                    {
                        foreach (IMeasurement trace in item.Value)
                        {
                            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(trace) && trace is OtdrMeasurement)
                            {
                                SinglePulseTrace traceTest = ((trace.MeasurementReaderObject as SinglePulseTrace)?.Clone() as SinglePulseTrace);
                                data.SinglePulseTraces.Add(traceTest);
                            }
                        }
                    }
                }
            }
            OtdrFile file1 = new OtdrFile(data, MeasurementDirection.AB, measurement.TestFile.FileName, false, FileFormat.DorlerexBellcore200, string.Empty, string.Empty);
            return file1.Measurements[0];
        }

        /// <summary>
        /// Empties the collections in place rather than replacing them, so every holder of these
        /// references sees them empty; MeasurementCollection is cleared without a null check.
        /// </summary>
        internal static void ClearLoopbackData(PlugData plugSpecificData)
        {
            if (plugSpecificData.FilesToProcessForLoopback != null)
            {
                plugSpecificData.FilesToProcessForLoopback.Clear();
            }

            if (plugSpecificData.SummaryFiles != null)
            {
                plugSpecificData.SummaryFiles.Clear();
            }

            plugSpecificData.CommonData.MeasurementCollection.Clear();

            if (plugSpecificData.CommonData.MeasurementPairCollection != null)
            {
                plugSpecificData.CommonData.MeasurementPairCollection.Clear();
            }

            if (plugSpecificData.CommonData.UnMatchedPairs != null)
            {
                plugSpecificData.CommonData.UnMatchedPairs.Clear();
            }
        }

        /// <summary>
        /// Joins the values with commas, e.g. "1310" and "1550" give "1310,1550"; the Substring
        /// drops the trailing comma, and an empty list gives an empty string.
        /// </summary>
        internal static string GetWavelengthString(List<string> wavelengths)
        {
            string strWvl = string.Empty;
            if (wavelengths.Count > 0)
            {
                foreach (string wvl in wavelengths)
                {
                    strWvl += wvl + ",";
                }
                strWvl = strWvl.Substring(0, strWvl.Length - 1);
            }

            return strWvl;
        }

        /// <summary>
        /// Sets the shared matching tolerance to the largest configured tolerance among the
        /// measurements' pulse times, never below 20. For example, tolerances of 15 and 30 give 30,
        /// and only 15 leaves 20. An empty list or unlisted pulse times also leave 20.
        /// </summary>
        internal static void CalculateTolerance(List<IMeasurement> measurementsAfterCreatingBidirectional)
        {
            double maxTolerance = 20;
            foreach (var msmts in measurementsAfterCreatingBidirectional)
            {
                var time = OtdrUtilities.GetMeasurementPulseInTime(msmts);
                if (OtdrProperties.EventMatchingTolerances.ContainsKey(time))
                {
                    double tolerance = OtdrProperties.EventMatchingTolerances[time];
                    if (maxTolerance < tolerance)
                        maxTolerance = tolerance;
                }
            }
            OtdrBaseFileProcessing.EventMatchingTolerance = maxTolerance;
        }
    }
}
