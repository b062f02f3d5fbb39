/*
 * Pairs OPM measurements that a `DataTable` marks as matching and builds one combined measurement
 * from a matched pair of files. `FiberMeasurement` resets the "OK to all" flags and walks each
 * measurement against the later ones, taking the first match `MatchingUtility` reports. It then
 * discards pairs that fail the direction/type rule, the 24-wavelength rule or the
 * `OpmMfBidirUtilities` checks, showing a warning unless warnings are turned off. Each accepted
 * partner is removed from further pairing, and the result is kept in the static `matchedPair`.
 * `FillFibersInMeasurement` copies the first file's measurement through JSON and gives it both
 * files' measurements, grouped by wavelength.
 */
#region Using
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Com.Dorlerex.Models.Helpers;
using System.Text.Json;
#endregion

namespace Ralsanex.FastReporter.Olts
{
    public static class OpmMfUniDirUtilities
    {
        /// <summary>
        /// Overwritten by every `FiberMeasurement` call, so it holds only the latest pairing
        /// result.
        /// </summary>
        private static List<MatchedFilePair> matchedPair = new List<MatchedFilePair>();
        /// <summary>
        /// `matchedMeasurements` holds the user's match table. Passing `false` for
        /// `showErrorMessages` suppresses every warning dialog while still skipping rejected pairs.
        /// </summary>
        public static List<MatchedFilePair> FiberMeasurement(DataTable matchedMeasurements, List<IMeasurement> selectedMeasurements, bool showErrorMessages = true)
        {
            matchedPair = GetUnidirectionalMeasurementFilesPair(selectedMeasurements, matchedMeasurements, showErrorMessages);
            return matchedPair;
        }

        private static List<MatchedFilePair> GetUnidirectionalMeasurementFilesPair(List<IMeasurement> abDirectionFileList, DataTable matchedMeasurements, bool showErrorMessages = true)
        {
            // Clears any "OK to all" choice from an earlier run, so warnings in this run start
            // enabled again.
            OpmMfBidirUtilities.IsOkToAll = false;
            OpmMfBidirUtilities.WarningOkToAll = false;

            // Copies to an array so consumed partners can be nulled out without touching the
            // caller's list.
            IMeasurement[] aFiles = abDirectionFileList.ToArray();
            List<MatchedFilePair> opmMfAbMatchedFilePairsForCurrentFilters = new List<MatchedFilePair>();

            // With fewer than two measurements no pair can form, so an empty list is returned.
            if (aFiles.Length <= 1)
            {
                return opmMfAbMatchedFilePairsForCurrentFilters;
            }

            for (var i = 0; i < aFiles.Length; i++)
            {
                IMeasurement opmMfAbMeasurement1 = aFiles[i];

                // Null slots are partners already consumed by an earlier pair; duplex measurements
                // are not used as the first member.
                if (opmMfAbMeasurement1 == null || OpmFileProcessing.IsDuplexMeasurement(opmMfAbMeasurement1))
                {
                    continue;
                }

                int opmMfAbMatchedIndex = -1;
                for (int j = i + 1; j < aFiles.Length; j++)
                {
                    IMeasurement opmMfAbMeasurement2 = aFiles[j];

                    if (opmMfAbMeasurement2 == null)
                    {
                        continue;
                    }

                    // Keys take the form "FileName<MeasurementId>", for example "a.opm<1>", and
                    // must match how the match table identifies measurements.
                    string file1Key = $"{opmMfAbMeasurement1.TestFile.FileName}<{opmMfAbMeasurement1.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
                    string file2Key = $"{opmMfAbMeasurement2.TestFile.FileName}<{opmMfAbMeasurement2.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
                    // Only the first later match is taken. If that pair is then rejected,
                    // measurement i stays unpaired even if a later candidate would have passed.
                    var areMatching = MatchingUtility.GetMatchedStatus(file1Key, file2Key, matchedMeasurements);
                    if (areMatching)
                    {
                        opmMfAbMatchedIndex = j; // abMatched is the index of the matched one
                        break;
                    }
                }
                if (opmMfAbMatchedIndex>=0)
                {
                    // `&&` binds tighter than `||`, so the condition below skips a pair when the
                    // directions differ and the types are equal, or when either side is not an
                    // `OpticalMeasurement`.
                    var opmData1 = opmMfAbMeasurement1.MeasurementReaderObject as OpticalMeasurement;
                    var opmData2 = aFiles[opmMfAbMatchedIndex].MeasurementReaderObject as OpticalMeasurement;

                    // For OPM, allow only match OPM files files with a same direction or mixed file types for same wavelength
                    if (!opmMfAbMeasurement1.Direction.Equals(aFiles[opmMfAbMatchedIndex].Direction)
                        && opmMfAbMeasurement1.MeasurementType.Equals(aFiles[opmMfAbMatchedIndex].MeasurementType) || opmData1 == null || opmData2 == null)
                        continue;
                    // These casts throw `InvalidCastException` if `Measurement` is not an
                    // `OpmResult`.
                    OpmResult pResult1 = ((OpmResult)opmData1.Measurement);
                    OpmResult pResult2 = ((OpmResult)opmData2.Measurement);

                    // Counts the first result's measurements whose formatted wavelength has the
                    // same length as the first one's, and skips the pair when the count is exactly
                    // 24. With 24 entries formatted like "1310" the count is 24 and the pair is
                    // skipped; with 23 it is not. An empty list gives 0.
                    if (pResult1.OpmResultData.Measurements.Count(m => m.Wavelength.Formatted.Length.Equals(pResult1.OpmResultData.Measurements[0].Wavelength.Formatted.Length)) == 24)
                        continue;
                    // A failed basic check shows the fields-unmatched warning unless "OK to all"
                    // is set or messages are off, and the pair is dropped.
                    if (!OpmMfBidirUtilities.BasicBidirCheck(pResult1, pResult2))
                    {
                        if (!OpmMfBidirUtilities.WarningOkToAll && showErrorMessages)
                        {
                            string fileMessage = GetFileString(opmMfAbMeasurement1, aFiles[opmMfAbMatchedIndex]);
                            string warningMessage = Resource.VirtualUnidir_FieldsUnmatchedError;
                            OpmMfBidirUtilities.DisplayWarningErrorMessage(
                                string.Format(Resources.VirtualUnidir_WarningMessage, fileMessage, warningMessage));
                        }
                        continue;
                    }
                    // Check for conditions to have an AB and BA file pair.
                    if (!OpmMfBidirUtilities.AdditionalBidirCheck(pResult1, pResult2))
                    {
                        if (!OpmMfBidirUtilities.WarningOkToAll && showErrorMessages)
                        {
                            string fileMessage = GetFileString(opmMfAbMeasurement1, aFiles[opmMfAbMatchedIndex]);
                            // The warning text depends on whether the first measurement's type is
                            // the power type; any other type gets the loss text.
                            string warningMessage = opmMfAbMeasurement1.MeasurementType.Equals(Resources.Power_MF)
                                ? Resources.Power_WarningMessage
                                : Resources.Loss_WarningMessage;
                            OpmMfBidirUtilities.DisplayWarningErrorMessage(
                                string.Format(Resources.VirtualUnidir_WarningMessage, fileMessage, warningMessage));
                        }
                        continue;
                    }
                    // Roles follow list position, not the `Direction` property: measurement i
                    // becomes AB and its partner becomes BA, in that order in the file list.
                    List<ITestFile> opmMfAbTestFileList = new List<ITestFile> { opmMfAbMeasurement1.TestFile, aFiles[opmMfAbMatchedIndex].TestFile };
                    MatchedFilePair opmMfAbMatchedFilePair = new MatchedFilePair
                    {
                        DataAbMeasurement = opmMfAbMeasurement1,
                        DataBaMeasurement = aFiles[opmMfAbMatchedIndex],
                        BiDirectionalFileList = opmMfAbTestFileList
                    };
                    opmMfAbMatchedFilePairsForCurrentFilters.Add(opmMfAbMatchedFilePair);
                    // Nulling the partner's slot makes both loops skip it, so no measurement joins
                    // two pairs.
                    Array.Clear(aFiles, opmMfAbMatchedIndex, 1);
                }
            }
            // Pairs appear in the order of their first member's position in the input.
            return opmMfAbMatchedFilePairsForCurrentFilters;
        }

        /// <summary>
        /// Builds the file part of a warning from each file name without its folder and each
        /// measurement's Identifiers value.
        /// </summary>
        private static string GetFileString(IMeasurement opmMfAbMeasurement1, IMeasurement opmMfAbMeasurement2)
        {
            string opmMfAbFilename1 = Path.GetFileName(opmMfAbMeasurement1.TestFile.FileName);
            string opmMfAbFilename2 = Path.GetFileName(opmMfAbMeasurement2.TestFile.FileName);
            string opmMfAbIdentifier1 = (opmMfAbMeasurement1.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value).ToString();
            string opmMfAbIdentifier2 = (opmMfAbMeasurement2.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value).ToString();
            return string.Format(Resources.VirtualUnidir_FormatMessage, opmMfAbFilename1, opmMfAbIdentifier1, opmMfAbFilename2, opmMfAbIdentifier2);
        }

        /// <summary>
        /// Function to fill the fibers in the OPM UniDirectional file based on 2 bidirectional files.
        /// </summary>
        /// <param name="matchedFile1">
        /// MatchedFile1 of the 2 bidirectional file.
        /// </param>
        /// <param name="matchedFile2">
        /// MatchedFile2 of the 2 bidirectional file.
        /// </param>
        /// <returns>opticalMeasurement</returns>
        public static OpticalMeasurement FillFibersInMeasurement(ITestFile matchedFile1, ITestFile matchedFile2)
        {
            ITestFile opmFile1 = matchedFile1;
            ITestFile opmFile2 = matchedFile2;
            // The result is built on the first file's measurement, so its header data comes from
            // `matchedFile1`.
            ITestFile unidirectionalFile = opmFile1;
            OpticalMeasurement unidirOpticalMeasurement = new OpticalMeasurement();

            // Only the first measurement of each file is read; its `OpticalMeasurement` holds the
            // whole `OpmResultData`.
            var opmMeasurement1 = opmFile1.Measurements[0].MeasurementReaderObject as OpticalMeasurement;
            var opmMeasurement2 = opmFile2.Measurements[0].MeasurementReaderObject as OpticalMeasurement;

            if (opmMeasurement1 != null && opmMeasurement2 != null)
            {
                // `Array.Clone` is shallow: the new array holds the same `OpmMeasurement` objects,
                // so the combined result shares them with both source files.
                OpmMeasurement[] opmMfAbMeasurements1 =
                    (((OpmResult)opmMeasurement1.Measurement).OpmResultData.Measurements.Clone() as OpmMeasurement[]);

                OpmMeasurement[] opmMfAbMeasurements2 =
                    (((OpmResult)opmMeasurement2.Measurement).OpmResultData.Measurements.Clone() as OpmMeasurement[]);

                List<OpmMeasurement> opmMeasurements = new List<OpmMeasurement>();
                if (opmMfAbMeasurements1 != null)
                {
                    opmMeasurements.AddRange(opmMfAbMeasurements1);
                }
                if (opmMfAbMeasurements2 != null)
                {
                    opmMeasurements.AddRange(opmMfAbMeasurements2);
                }
                List<OpmMeasurement> opmOrderedMeasurements = new List<OpmMeasurement>();
                // Groups by distinct wavelength in order of first appearance. File 1 [1310, 1550]
                // with file 2 [1310, 1550] gives 1310(f1), 1310(f2), 1550(f1), 1550(f2).
                foreach (double? wavelength in opmMeasurements.Select(a => a.Wavelength.Value).Distinct())
                {
                    opmOrderedMeasurements.AddRange(opmMeasurements.Where(opmMeasurement => wavelength.Equals(opmMeasurement.Wavelength.Value)));
                }

                opmMeasurements = opmOrderedMeasurements;

                OpticalMeasurement opmUnidirectionalMeasurement = unidirectionalFile.Measurements[0].MeasurementReaderObject as OpticalMeasurement;

                // A JSON round trip yields a separate object, so replacing its measurement array
                // below leaves file 1's own data unchanged.
                unidirOpticalMeasurement = UnidirectionalFileMeasurements(opmUnidirectionalMeasurement);
                if (opmUnidirectionalMeasurement != null && unidirOpticalMeasurement != null)
                {
                    ((OpmResult)unidirOpticalMeasurement.Measurement).OpmResultData.Measurements = opmMeasurements.ToArray();
                }
                // Clears only the local list; the array handed over by `ToArray` is separate and
                // keeps its entries.
                opmMeasurements.Clear();

            }
            // If either source is not an `OpticalMeasurement`, the empty instance created at the
            // start is returned.
            return unidirOpticalMeasurement;
        }

        /// <summary>
        /// Serializes with `OpmFileOperations.ToOpticalJson` and reads the result back with the
        /// shared serializer options, so the copy shares no objects with the input.
        /// </summary>
        private static OpticalMeasurement UnidirectionalFileMeasurements(OpticalMeasurement opticalMeasurement)
        {
            var jsonString = OpmFileOperations.ToOpticalJson(opticalMeasurement);
            var jsonSerialization = SerializationHelper.CreateJsonSerializerOptions();
            return JsonSerializer.Deserialize<OpticalMeasurement>(jsonString, jsonSerialization);
        }
    }
}
