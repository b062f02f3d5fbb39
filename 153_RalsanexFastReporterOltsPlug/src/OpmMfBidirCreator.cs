/*
 * Turns pairs of matched OPM measurements into merged measurements and test files. GetMatchedFiles
 * reads the matched-measurement table from the matched window service. It then tries virtual
 * bidirectional mode first and fiber mode second, each controlled by its own plugin setting. In
 * whichever mode finds pairs, each merged measurement is inserted into the caller's list in place
 * of its A-to-B source, and both sources are removed. The out dictionary maps each new measurement
 * to the entries it replaced. GetListOf24FiberFiles instead builds new test files, named by one of
 * four naming options, without touching any selection list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.OltsPlug
{
    internal static class OpmMfBidirCreator
    {
        /// <summary>
        /// Returns the same list instance that was passed in, modified in place when pairs were
        /// merged. When no mode applies or no pairs are found, the list comes back unchanged and
        /// the out dictionary is empty.
        /// </summary>
        internal static List<IMeasurement> GetMatchedFiles(List<IMeasurement> selectedMeasurements, out Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurementsForMatchedFiles, bool showErrorMessages = true)
        {
            var addRemoveMeasurements = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();

            // The out parameter is assigned up front, so it holds an empty dictionary on the early
            // paths.
            addRemoveMeasurementsForMatchedFiles = addRemoveMeasurements;
            DataTable opmMatchingMeasurementsTable = ServiceRepository.FastReporterHaService.GetService<IMatchedWindow>().MatchedMeasurements;


            // Virtual bidirectional mode takes precedence. When it finds pairs, the method returns
            // before fiber mode is tried.
            if (OLTSPlugSettings.Default.OpmMfVirtualBidirMode)
            {
                var pairsToBuildVirtualBdr = Olts.OpmMfBidirUtilities.GetVirtualBdrMeasurement(opmMatchingMeasurementsTable, selectedMeasurements, showErrorMessages).ToList();

                if (pairsToBuildVirtualBdr.ToList().Count > 0)
                {
                    var result = FillOpmLossBidirDetails(pairsToBuildVirtualBdr, selectedMeasurements, out addRemoveMeasurements);
                    addRemoveMeasurementsForMatchedFiles = addRemoveMeasurements;

                    return result;
                }
            }

            if (OLTSPlugSettings.Default.OpmMfFiberMode)
            {
                var pairAoB = Olts.OpmMfUniDirUtilities.FiberMeasurement(opmMatchingMeasurementsTable, selectedMeasurements, showErrorMessages);// get the matched files and its unique file name

                if (pairAoB.ToList().Count > 0)
                {
                    var result = FillOpmUniDirDetails(pairAoB, selectedMeasurements, out addRemoveMeasurements);
                    addRemoveMeasurementsForMatchedFiles = addRemoveMeasurements;
                    return result;
                }
            }

            // Reached when both modes are off or neither one finds a pair.
            return selectedMeasurements;
        }


        /// <summary>
        /// create the object for matched file config
        /// </summary>
        /// <param name="uniDirFileList">unidirectional file list</param>
        private static List<IMeasurement> FillOpmUniDirDetails(IEnumerable<MatchedFilePair> uniDirFileList, List<IMeasurement> selectedMeasurements, out Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurements)
        {
            // Each key describes a merged measurement, and each value lists the measurements it
            // replaced, as built by AddRemoveMeasurement.
            addRemoveMeasurements = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();

            foreach (var item in uniDirFileList) // loop for key, value pair operation
            {
                // The fibers of the first and second files of the pair are merged into one
                // measurement, and that measurement is stamped with the current time.
                OpticalMeasurement measurementData = Olts.OpmMfUniDirUtilities.FillFibersInMeasurement((item.BiDirectionalFileList[0]), (item.BiDirectionalFileList[1]));

                measurementData.TestDateTime = DateTime.Now;

                OpmTestFile testFile = new OpmTestFile(measurementData, item.BiDirectionalFileList[0].FileName, item.BiDirectionalFileList[0].Direction);
                // The A-to-B measurement must be in the list. Otherwise IndexOf returns -1, which
                // List.Insert rejects.
                int index = selectedMeasurements.IndexOf(item.DataAbMeasurement);

                // A pair whose merged file holds no measurement leaves the list untouched and adds
                // no dictionary entry.
                if (testFile.Measurements.Count > 0)
                {
                    // Inserting at the A-to-B index moves that measurement one place down.
                    // Removing both sources afterwards leaves the merged measurement at the A-to-B
                    // position.
                    selectedMeasurements.Insert(index, testFile.Measurements[0]);
                    selectedMeasurements.Remove(item.DataAbMeasurement);
                    selectedMeasurements.Remove(item.DataBaMeasurement);
                    addRemoveMeasurements.Add(new MeasurementInfo(string.Empty, testFile.FileName, Convert.ToInt32(testFile.Measurements[0].MeasurementWindowInfo.MeasurementId.Value), testFile.Measurements[0].MeasurementType), OpmFileProcessing.AddRemoveMeasurement(item));
                }
            }
            return selectedMeasurements;
        }

        /// <summary>
        /// create the object for matched file config
        /// </summary>
        /// <param name="uniDirFileList">unidirectional file list</param>
        public static List<ITestFile> GetListOf24FiberFiles(IEnumerable<MatchedFilePair> uniDirFileList, BidirectionalFileCreationSettings biDirectionalFormCreator)
        {
            var testFileCreated = new List<ITestFile>();
            int fileCount;
            // If the suffix does not parse, TryParse leaves the count at 0, so auto-named files
            // start at 00000.
            Int32.TryParse(biDirectionalFormCreator.AutoNameSuffix, out fileCount);
            foreach (var item in uniDirFileList) // loop for key, value pair operation
            {
                // With "atobdocumentationsupported", the first file of the pair is passed first.
                // For any other value, the two files are swapped.
                OpticalMeasurement measurementData = Olts.OpmMfUniDirUtilities.FillFibersInMeasurement(biDirectionalFormCreator.DocumentationTypeSupported.Equals("atobdocumentationsupported") ? (item.BiDirectionalFileList[0]) : (item.BiDirectionalFileList[1]), biDirectionalFormCreator.DocumentationTypeSupported.Equals("atobdocumentationsupported") ? (item.BiDirectionalFileList[1]) : (item.BiDirectionalFileList[0]));

                measurementData.TestDateTime = DateTime.Now;

                // The count is used only by the auto-name option and rises by one per pair. Prefix
                // "Run" with suffix "7" gives Run00007.opm and then Run00008.opm.
                OpmTestFile testFile = new OpmTestFile(measurementData, CreateBiDirectionalFilePathUsingOption(fileCount, item.DataAbMeasurement, item.DataBaMeasurement, biDirectionalFormCreator), item.BiDirectionalFileList[0].Direction);
                // Services and the primary plug service are always taken from the first file of
                // the pair, whatever the documentation order.
                testFile.Service.AddRange(item.BiDirectionalFileList[0].Service);
                testFile.PrimaryPlugService = item.BiDirectionalFileList[0].PrimaryPlugService;
                testFileCreated.Add(testFile);
                fileCount++;
            }
            return testFileCreated;
        }

        /// <summary>
        /// method used to creates the bidirectional file with different naming options
        /// </summary>
        /// <param name="opmMeasurementAb">measurement for direction A to B</param>
        /// <param name="opmMeasurementBa">measurement for direction B to A</param>
        /// <returns>path of the bidirectional file.</returns>
        private static string CreateBiDirectionalFilePathUsingOption(int fileCount, IMeasurement opmMeasurementAb, IMeasurement opmMeasurementBa, BidirectionalFileCreationSettings biDirectionalFormCreator)
        {
            string bidirectionalFilepath = null;

            // "ABName" and "BAName" use the matching source file name without its extension plus
            // "_MergeMF". "Identifier" joins the identifiers. Any other value uses the prefix with
            // a five-digit count.
            if (biDirectionalFormCreator.FileNameType == "ABName")
            {
                var fileName = Path.GetFileNameWithoutExtension(opmMeasurementAb.TestFile.FileName);
                if (fileName != null) bidirectionalFilepath = Path.Combine(biDirectionalFormCreator.FileDirectory, fileName + "_MergeMF");
            }
            else if (biDirectionalFormCreator.FileNameType == "BAName")
            {
                var fileName = Path.GetFileNameWithoutExtension(opmMeasurementBa.TestFile.FileName);
                if (fileName != null) bidirectionalFilepath = Path.Combine(biDirectionalFormCreator.FileDirectory, fileName + "_MergeMF");
            }
            else if (biDirectionalFormCreator.FileNameType == "Identifier")
            {
                bidirectionalFilepath = CreateBidirectionalFilePath(opmMeasurementAb.TestFile, biDirectionalFormCreator);
            }
            else
            {
                bidirectionalFilepath = Path.Combine(biDirectionalFormCreator.FileDirectory, biDirectionalFormCreator.AutoNamePrefix + fileCount.ToString("D5"));
            }
            // The extension is appended in every case. If the path stayed null, because the file
            // name was null, the result is just ".opm".
            bidirectionalFilepath += ".opm";
            return bidirectionalFilepath;
        }

        /// <summary>
        /// method used to creating bidirectional file path.
        /// </summary>
        /// <param name="testFile"></param>
        private static string CreateBidirectionalFilePath(ITestFile testFile, BidirectionalFileCreationSettings biDirectionalFormCreator)
        {
            // Expects the file to contain a Loss_MF measurement, because Find returns null when
            // none matches.
            var opmLossMeasurement = testFile.Measurements.Find(measure => measure.MeasurementType == Common.Properties.Resources.Loss_MF);
            var concatenatedIdentifierName = string.Empty;
            // Empty identifier values are skipped, so no separator is doubled. The first value has
            // no separator before it.
            foreach (var identifier in opmLossMeasurement.MatchingInfo.Where(fld => !string.IsNullOrEmpty(fld.DisplayValue)))
            {
                if (string.IsNullOrEmpty(concatenatedIdentifierName))
                {
                    concatenatedIdentifierName = identifier.DisplayValue;
                }
                else
                {
                    // "Space" is a keyword meaning a single space, and any other setting is
                    // inserted literally. Values "S1" and "C2" with separator "-" give
                    // "S1-C2_MergeMF".
                    concatenatedIdentifierName = biDirectionalFormCreator.IdentifierSeparator == "Space" ? concatenatedIdentifierName + " " + identifier.DisplayValue : concatenatedIdentifierName + biDirectionalFormCreator.IdentifierSeparator + identifier.DisplayValue;
                }
            }
            return Path.Combine(biDirectionalFormCreator.FileDirectory, concatenatedIdentifierName + "_MergeMF");
        }

        /// <summary>
        /// create the object for matched file config
        /// </summary>
        /// <param name="matchedFileList">matched file list</param>
        private static List<IMeasurement> FillOpmLossBidirDetails(IEnumerable<MatchedFilePair> matchedFileList, List<IMeasurement> selectedMeasurements, out Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurements)
        {
            addRemoveMeasurements = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();
            // A copy of the selection is stored in shared static state before the list is changed,
            // so it keeps the measurements as they were selected.
            OpmFileProcessing.SelectedOpmMeasurements = new List<IMeasurement>(selectedMeasurements);

            foreach (var item in matchedFileList) // loop for key, value pair operation
            {
                ITestFile dirAtoBFile = null;
                ITestFile dirBtoAFile = null;
                // Any file whose direction is not AB is treated as the B-to-A file. If a pair held
                // two AB files, the later one would win.
                foreach (var bidirectionalFile in item.BiDirectionalFileList)
                {
                    if (bidirectionalFile.Direction.Equals(ContractLayer.Enums.MeasurementDirection.AB))
                    {
                        dirAtoBFile = bidirectionalFile;
                    }
                    else
                    {
                        dirBtoAFile = bidirectionalFile;
                    }
                }
                // Built from the A-to-B file name, so "trace.opm" becomes "trace_bdr.opm".
                // Path.Combine with one argument returns that string as it is.
                var fileName = Path.Combine(Path.GetFileNameWithoutExtension(dirAtoBFile?.FileName) + "_bdr" + Path.GetExtension(dirAtoBFile?.FileName));
                OpmBdrTestFile bidirectionalTestFile = new OpmBdrTestFile(dirAtoBFile, dirBtoAFile, fileName);

                // Only an OpticalMeasurement reader gets the current time as its test time.
                if (bidirectionalTestFile.DataReaderObject is OpticalMeasurement bidirectionalData)
                {
                    bidirectionalData.TestDateTime = DateTime.Now;
                }

                var index = selectedMeasurements.IndexOf(item.DataAbMeasurement);

                // This is the same insert-then-remove swap as in fiber mode, but the file's first
                // measurement is read without checking that one exists.
                selectedMeasurements.Insert(index, bidirectionalTestFile.Measurements[0]);
                selectedMeasurements.Remove(item.DataAbMeasurement);
                selectedMeasurements.Remove(item.DataBaMeasurement);
                // Records the new bidirectional measurement and the two sources it replaced, for
                // the caller to apply.
                addRemoveMeasurements.Add(new MeasurementInfo(string.Empty, bidirectionalTestFile.FileName, Convert.ToInt32(bidirectionalTestFile.Measurements[0].MeasurementWindowInfo.MeasurementId.Value), bidirectionalTestFile.Measurements[0].MeasurementType), OpmFileProcessing.AddRemoveMeasurement(item));
            }
            return selectedMeasurements;
        }
    }
}
