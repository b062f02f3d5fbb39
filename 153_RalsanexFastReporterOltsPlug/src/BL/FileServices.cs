/*
 * Loads optical loss test files into test-file objects and writes them back, including conversion
 * to .oltsx and merging of measurements. LoadFile first picks a reader by extension, then, if the
 * file is not recognised, tries the CMax, PX and OPM readers in turn. Each reader either wraps the
 * data in a test file, adds this plug service to it and reports a LoadFileResult, or reports
 * RecognizedInvalid. SaveFile dispatches on file type and reader object; converting optical files
 * to .oltsx goes through prompts whose answers stay in ServiceRepository.FileServicesExtended, so
 * "to all" choices carry over to later calls. Merging and job "save as" gather OLTS measures into
 * one OltsData and write it with OltsStorage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Common.Utils.FileConvert;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Px;
using Ralsanex.FastReporter.OltsPlug.PPM1;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Probe;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olts.Cidm.Olts;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using Ralsanex.Oltsx;
using Ralsanex.Umm;
using Ralsanex.Umm.Factory;
using Ralsanex.Umm.Factory.Loader;
using FileOperations = Ralsanex.FastReporter.Probe.FileOperations;
using Measure = Ralsanex.Kernos.Optical.Measure;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace Ralsanex.FastReporter.OltsPlug.BL
{
    /// <summary>
    /// Serves both loading and saving. Its only state is the plug service from the constructor and
    /// the two dialog fields that SaveFile refills before each prompt.
    /// </summary>
    internal sealed class FileServices : IFileServices, ISaveFile
    {
        /// <summary>
        /// Holds the latest prompt that asks whether to keep the original format; its
        /// SelectedButtonText is copied into the shared SaveFileInSameFormatMessage as soon as it
        /// closes.
        /// </summary>
        private MessageDialog fileToSaveInOriginalFormatDialog;
        /// <summary>
        /// Holds the latest overwrite prompt; its chosen button text becomes the shared
        /// ReplaceOriginalFileMessage read by later saves.
        /// </summary>
        private MessageDialog wantToOverwriteDialog;

        /// <summary>
        /// The service is stored as given; successful loads add it to the test file's Service list,
        /// and most of them also make it the PrimaryPlugService.
        /// </summary>
        public FileServices(IPlugService plugService)
        {
            PlugService = plugService;
        }

        public IPlugService PlugService { get; }

        /// <summary>
        /// Reports false for any input and touches no file.
        /// </summary>
        public bool ExportFileAs(List<ITestFile> testFiles)
        {
            return false;
        }

        /// <summary>
        /// The extension, compared in lower case, picks the first reader: .cmax2 goes to the CMax
        /// reader, .opm to the PX reader, .json to the OPM reader and anything else to the OLTS
        /// reader.
        /// </summary>
        public LoadFileResult LoadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            // Path.GetExtension gives null only for a null path, which skips the switch; a path
            // with no extension yields an empty string and reaches the default branch.
            LoadFileResult returnCode = LoadFileResult.RecognizedInvalid;
            string ext = Path.GetExtension(filePath);
            if (ext != null)
            {
                switch (ext.ToLower())
                {
                    case ".cmax2":
                        returnCode = LoadCMaxFile(filePath, ref testFile, fileDirection);
                        break;
                    case ".opm":
                        returnCode = LoadPxFile(filePath, fileDirection, ref testFile);
                        break;
                    case ".json":
                        returnCode = LoadOpmFile(filePath, fileDirection, ref testFile);
                        break;
                    default:
                        returnCode = LoadOltsFile(filePath, fileDirection, ref testFile);
                        break;
                }
            }

            // Any result other than RecognizedInvalid, such as PartiallyLoaded or
            // InSufficientRightsToOpen, is final. Only an unrecognised file moves on to the
            // content-based fallback. Example: a .json file the OPM reader rejects is then tried
            // as CMax, PX and OPM.
            if (returnCode is not (LoadFileResult.RecognizedInvalid or LoadFileResult.RecognizedInvalid))
            {
                return returnCode;
            }

            // The fallback ignores the extension and lets each reader judge the file contents.
            returnCode = LoadOtherFiles(filePath, ref testFile, fileDirection);

            // This comparison is case-sensitive, unlike the switch above, so only a lower-case
            // ".dat" that stayed unrecognised on a 64-bit build is reported as not supported
            // instead of invalid.
            if (ext == ".dat" && ServiceRepository.FeatureController.IsFr64Bit && returnCode == LoadFileResult.RecognizedInvalid)
            {
                returnCode = LoadFileResult.NotSupportedOn64BitBuild;
            }

            return returnCode;
        }

        /// <summary>
        /// Every call reports RecognizedInvalid and leaves testFile as it was.
        /// </summary>
        public LoadFileResult ReloadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            return LoadFileResult.RecognizedInvalid;
        }

        /// <summary>
        /// Tries the readers in a fixed order and stops at the first result other than
        /// RecognizedInvalid; a rights error from the CMax reader therefore ends the chain.
        /// </summary>
        private LoadFileResult LoadOtherFiles(string filePath, ref ITestFile testFile, MeasurementDirection fileDirection)
        {
            LoadFileResult returnCode = LoadCMaxFile(filePath, ref testFile, fileDirection);
            if (returnCode == LoadFileResult.RecognizedInvalid)
            {
                returnCode = LoadPxFile(filePath, fileDirection, ref testFile);
            }
            if (returnCode == LoadFileResult.RecognizedInvalid)
            {
                returnCode = LoadOpmFile(filePath, fileDirection, ref testFile);
            }

            return returnCode;
        }

        /// <summary>
        /// Builds a PxTestFile, reusing OpmData already attached to testFile or else parsing the
        /// path as PX1 JSON.
        /// </summary>
        private LoadFileResult LoadPxFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            try
            {
                // The cast binds tighter than ??, so a testFile whose reader object is not OpmData
                // also falls through to parsing the file.
                OpmData opmData = testFile?.DataReaderObject as OpmData ?? PX1DataParser.FromPX1JsonFile(filePath);
                // If the PX1 parser finds no measurements, the file gets a second chance as an OPM
                // JSON file, and that reader's result is returned unchanged.
                if (opmData.Measurements.Count == 0)
                {
                    return LoadOpmFile(filePath, fileDirection, ref testFile);
                }

                // The reference passed in is replaced, even on reuse, by a new wrapper over the
                // reused or parsed data.
                testFile = new PxTestFile(opmData, filePath, fileDirection);
                // A wrapper with no measurements counts as unrecognised, but testFile already
                // points to it when this returns.
                if (testFile == null || testFile.Measurements.Count == 0)
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                testFile.Service.Add(PlugService);
                testFile.PrimaryPlugService = PlugService;

                return LoadFileResult.LoadedSuccessfully;
            }
            catch
            {
                // Every exception from parsing or wrapping, access errors included, becomes
                // RecognizedInvalid; only the CMax and OLTS readers report rights problems
                // separately.
                return LoadFileResult.RecognizedInvalid;
            }
        }

        private LoadFileResult LoadOpmFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            try
            {
                // Reuses an OpticalMeasurement attached to testFile when there is one, otherwise
                // reads the JSON file.
                OpticalMeasurement opmData = testFile?.DataReaderObject as OpticalMeasurement ?? OpmFileOperations.FromJsonFile(filePath);
                // The type/subtype check runs before the cast below, which requires the
                // measurement to be an OpmResult.
                if (!OpmFileOperations.ValidateMeasurementTypeSubType(opmData))
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                // Fewer than 12 result measurements picks the Ppm1 wrapper, 12 or more the OPM
                // wrapper. Example: 8 entries give Ppm1TestFile, 12 give OpmTestFile. A
                // measurement that is not an OpmResult throws here and the catch reports
                // RecognizedInvalid.
                testFile = ((Com.Dorlerex.Models.Opm.OpmResult)opmData.Measurement).OpmResultData.Measurements.Length < 12
                    ? new Ppm1TestFile(opmData, filePath, fileDirection)
                    : new OpmTestFile(opmData, filePath, fileDirection);
                if (testFile == null || testFile.Measurements.Count == 0)
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                testFile.Service.Add(PlugService);
                testFile.PrimaryPlugService = PlugService;

                return LoadFileResult.LoadedSuccessfully;
            }
            catch
            {
                return LoadFileResult.RecognizedInvalid;
            }
        }

        /// <summary>
        /// Wraps probe data as a ProbeLossFile when it holds OLTS power-meter measures. A fresh
        /// load reads the file; a reload casts the existing reader object to OpticalData.
        /// </summary>
        private LoadFileResult LoadCMaxFile(string filePath, ref ITestFile testFile, MeasurementDirection fileDirection)
        {
            OpticalData probeData;
            try
            {
                // On a reload, a reader object that is not OpticalData throws
                // InvalidCastException, which the general catch reports as RecognizedInvalid.
                probeData = testFile == null
                    ? FileOperations.ReadFromFile(filePath)
                    : (OpticalData)testFile.DataReaderObject;
            }
            catch (UnauthorizedAccessException)
            {
                // Only access-rights failures are told apart, so the caller gets
                // InSufficientRightsToOpen and the fallback chain stops.
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch (Exception)
            {
                return LoadFileResult.RecognizedInvalid;
            }

            if (probeData == null)
            {
                return LoadFileResult.RecognizedInvalid;
            }

            // The data counts as OLTS only if it has PM measures and ContainOltsMeasure finds the
            // fixed unit code in one of them.
            bool isOlts = probeData.PMMeasures.Count > 0 && ContainOltsMeasure(probeData);
            // The CMax v2 flag can only be set on a fresh load (testFile null), so a reload is
            // never reported as partial for this reason.
            bool isCmaxV2 = probeData.Measures.Count > 0 && probeData.Measures.OfType<CmaxV2Measure>().Any() && testFile == null;

            if (!isOlts)
            {
                return LoadFileResult.RecognizedInvalid;
            }

            // A reload wraps the previous test file; a fresh load wraps the read data together
            // with its path and direction.
            testFile = testFile != null
                ? new ProbeLossFile(testFile, ServiceRepository.FastReporterHaService)
                : new ProbeLossFile(probeData, filePath, fileDirection, ServiceRepository.FastReporterHaService);
            // Clearing testFile means the caller gets no object back, and in the fallback chain
            // the next reader reads the file from disk instead of reusing a reader object.
            if (testFile.Measurements.Count == 0)
            {
                testFile = null;
                return LoadFileResult.RecognizedInvalid;
            }

            testFile.Service.Add(PlugService);

            // Files with CMax v2 measures are reported as partially loaded and keep no
            // PrimaryPlugService, although the service is already in their Service list.
            if (isCmaxV2)
            {
                return LoadFileResult.PartiallyLoaded;
            }

            testFile.PrimaryPlugService = PlugService;

            return LoadFileResult.LoadedSuccessfully;
        }

        /// <summary>
        /// Looks only at the first entry of each PM measure's Measures list, casts its unit to int
        /// and compares it with a fixed code; one match is enough.
        /// </summary>
        private static bool ContainOltsMeasure(OpticalData opticalData)
        {
            return opticalData.PMMeasures.Any(pmMeasure => (int)pmMeasure.Measures[0].MeasurementUnit == 140001);
        }

        /// <summary>
        /// Tries OLTS data first (JSON converter, then OltsStorage). If neither recognises the
        /// file, it falls back to an optical-file factory chosen from the path.
        /// </summary>
        private LoadFileResult LoadOltsFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            try
            {
                if (GetOltsData(filePath, out OltsData oltsData))
                {
                    if (oltsData.Measures.Count == 0)
                    {
                        return LoadFileResult.RecognizedInvalid;
                    }

                    // PM measures in the data make the result PartiallyLoaded; the two extra
                    // outputs are discarded.
                    bool hasPmMeasure = Ralsanex.FastReporter.Olts.OltsFileProcessing.HasPmMeasure(oltsData, out bool _, out bool _);

                    // A reload builds the iOLTSFile from the previous test file instead of the
                    // freshly read data.
                    testFile = testFile == null
                        ? new iOLTSFile(oltsData, filePath, fileDirection, ServiceRepository.FastReporterHaService)
                        : new iOLTSFile(testFile, ServiceRepository.FastReporterHaService);
                    if (testFile == null || testFile.Measurements.Count == 0)
                    {
                        return LoadFileResult.RecognizedInvalid;
                    }

                    testFile.Service.Add(PlugService);
                    testFile.PrimaryPlugService = PlugService;

                    return hasPmMeasure ? LoadFileResult.PartiallyLoaded : LoadFileResult.LoadedSuccessfully;
                }

                // The factory is looked up by path. If that fails, a second lookup uses the path
                // with the file-name part percent-encoded, e.g. "run 1" becomes "run%201".
                // String.Replace changes every occurrence of the name in the path, folder names
                // included.
                IOpticalFileFactory optFileFactory = OpticalFileSystem.Instance.GetFactory(filePath);
                if (optFileFactory == null)
                {
                    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
                    string newFileWithEscapedFileNameWithoutExtension = Uri.EscapeDataString(fileNameWithoutExtension);
                    optFileFactory = OpticalFileSystem.Instance.GetFactory(
                        filePath.Replace(fileNameWithoutExtension, newFileWithEscapedFileNameWithoutExtension));
                }

                if (optFileFactory == null)
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                // The original, unescaped path is the one passed on to the loss file.
                return LoadLossFile(filePath, fileDirection, ref testFile, optFileFactory);
            }
            catch (UnauthorizedAccessException)
            {
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch (IOException)
            {
                // IOException, such as a file held open elsewhere, is reported the same way as
                // missing rights.
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch (Exception)
            {
                // Any other failure, from parsing or from the factory, counts as an unrecognised
                // file.
                return LoadFileResult.RecognizedInvalid;
            }
        }

        /// <summary>
        /// Builds an OltsFile from the factory's optical file, or from the previous test file on a
        /// reload, and reports PM measures on a fresh load as PartiallyLoaded.
        /// </summary>
        private LoadFileResult LoadLossFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile, IOpticalFileFactory optFileFactory)
        {
            IOpticalFile opticalFile = optFileFactory.CreateOpticalFile();
            bool hasOptiFiberMeasurements = Ralsanex.FastReporter.Olts.OltsFileProcessing.HasPmMeasure(opticalFile, out bool _, out bool _);
            // The flag is cleared whenever testFile was passed in, so a reload never reports
            // partial.
            hasOptiFiberMeasurements &= testFile == null;

            testFile = testFile == null
                ? new OltsFile(opticalFile, filePath, fileDirection)
                : new OltsFile(testFile);
            // An empty result clears testFile so the caller gets no object back.
            if (testFile.Measurements.Count == 0)
            {
                testFile = null;
                return LoadFileResult.RecognizedInvalid;
            }

            testFile.Service.Add(PlugService);
            testFile.PrimaryPlugService = PlugService;

            return hasOptiFiberMeasurements ? LoadFileResult.PartiallyLoaded : LoadFileResult.LoadedSuccessfully;
        }

        /// <summary>
        /// Adds one job entry to a job test file. OLTS data builds or extends an OltsxJobFile;
        /// otherwise an optical file from a factory builds or extends an OltsJobFile. Comparing the
        /// measurement count before and after shows whether the entry added anything.
        /// </summary>
        public LoadFileResult LoadFile(KeyValuePair<Guid, string> filePath, KeyValuePair<Guid, JobFileData> fileToAdd,
            MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            // This lookup sits outside the try, so an exception from GetFactory reaches the caller
            // instead of becoming a LoadFileResult.
            IOpticalFileFactory optFileFactory = OpticalFileSystem.Instance.GetFactory(fileToAdd.Value.FilePath);
            try
            {
                // oltsData is read on the next line whether or not the load succeeded; any
                // exception there is turned into RecognizedInvalid by the catch below.
                bool getDeserialized = GetOltsData(fileToAdd.Value.FilePath, out OltsData oltsData);

                // Any PM measure in the OLTS data rejects the entry before either branch runs.
                if (oltsData.PMMeasures.Count > 0)
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                if (getDeserialized)
                {
                    bool hasPmMeasure = Ralsanex.FastReporter.Olts.OltsFileProcessing.HasPmMeasure(oltsData, out bool _, out bool _);

                    // oldCount is the job's measurement count before this entry, 0 for a new job.
                    int oldCount;
                    if (testFile == null)
                    {
                        oldCount = 0;
                        testFile = new OltsxJobFile(oltsData, filePath.Key, filePath.Value, fileToAdd);
                    }
                    else
                    {
                        oldCount = testFile.Measurements.Count;
                        testFile = new OltsxJobFile(oltsData, filePath.Key, fileToAdd, testFile);
                    }

                    if (testFile != null && testFile.Measurements.Count == 0)
                    {
                        // An empty job is dropped so the caller receives null.
                        testFile = null;
                        return LoadFileResult.RecognizedInvalid;
                    }

                    // An unchanged count means this entry added nothing to an existing job.
                    // Example: a job holding 5 measurements still holds 5 afterwards, which is
                    // reported as PartiallyLoaded.
                    if (testFile != null && testFile.Measurements.Count == oldCount)
                    {
                        return LoadFileResult.PartiallyLoaded;
                    }

                    // When the job already lists this service, it is not added again and
                    // PrimaryPlugService is left as it was.
                    if (testFile.Service.Contains(PlugService))
                    {
                        return hasPmMeasure ? LoadFileResult.PartiallyLoaded : LoadFileResult.LoadedSuccessfully;
                    }

                    testFile.Service.Add(PlugService);
                    testFile.PrimaryPlugService = PlugService;

                    return hasPmMeasure ? LoadFileResult.PartiallyLoaded : LoadFileResult.LoadedSuccessfully;
                }

                // Data that OltsStorage cannot read is only accepted if a factory exists for the
                // entry's path.
                if (optFileFactory == null)
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                IOpticalFile opticalFile = optFileFactory.CreateOpticalFile();
                // The optical file must contain at least one measure whose type is in
                // OltsSupportedMeasurement.
                if (opticalFile == null || !HasOltsMeasurements(opticalFile))
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                bool hasOptiFiberMeasurements = Ralsanex.FastReporter.Olts.OltsFileProcessing.HasPmMeasure(opticalFile, out bool _, out bool _);
                // Only a new job can be reported as partial because of PM measurements.
                hasOptiFiberMeasurements &= testFile == null;

                int oldFileMeasurementsCount;
                if (testFile == null)
                {
                    oldFileMeasurementsCount = 0;
                    testFile = new OltsJobFile(opticalFile, filePath.Key, fileToAdd, filePath.Value, fileDirection);
                }
                else
                {
                    oldFileMeasurementsCount = testFile.Measurements.Count;
                    testFile = new OltsJobFile(opticalFile, filePath.Key, fileToAdd, testFile);
                }

                if (testFile.Measurements.Count == 0)
                {
                    testFile = null;
                    return LoadFileResult.RecognizedInvalid;
                }

                // Same rule as above: no new measurements after extending an existing job means
                // PartiallyLoaded.
                if (testFile.Measurements.Count == oldFileMeasurementsCount)
                {
                    return LoadFileResult.PartiallyLoaded;
                }

                // Unlike the OLTS-data branch, the service is added without checking whether the
                // job already lists it.
                testFile.Service.Add(PlugService);
                testFile.PrimaryPlugService = PlugService;

                return hasOptiFiberMeasurements ? LoadFileResult.PartiallyLoaded : LoadFileResult.LoadedSuccessfully;
            }
            catch (UnauthorizedAccessException)
            {
                // Rights failures anywhere in the try are reported separately; IOException falls
                // to the general catch here.
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch (Exception)
            {
                return LoadFileResult.RecognizedInvalid;
            }
        }

        /// <summary>
        /// True when any measure's type is in the supported list; a file without measures gives
        /// false.
        /// </summary>
        private static bool HasOltsMeasurements(IOpticalFile oltsOpticalFile)
        {
            return oltsOpticalFile.Measures.Any(measure => OltsProjectPropertiesSetting.OltsSupportedMeasurement.Contains(measure.MeasureType));
        }

        /// <summary>
        /// The JSON converter is tried first. A null result or any exception from it falls through
        /// to OltsStorage.TryLoad, whose result and output become this method's.
        /// </summary>
        private static bool GetOltsData(string filePath, out OltsData oltsData)
        {
            try
            {
                oltsData = JsonToOltsConverter.LoadJsonMeasurement(filePath);
                if (oltsData != null)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return OltsStorage.TryLoad(filePath, out oltsData);
        }

        /// <summary>
        /// This overload reports RecognizedInvalid for every call and leaves testFile untouched.
        /// </summary>
        public LoadFileResult LoadFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile)
        {
            return LoadFileResult.RecognizedInvalid;
        }

        /// <summary>
        /// iOLTS selections are merged here into one .oltsx file; every other type goes to the
        /// shared OPM merge with the database save as a callback. Any exception from either path
        /// ends in one "cannot merge" warning and is not rethrown.
        /// </summary>
        public void MergeMeasurements(List<IMeasurement> measurements)
        {
            // The type is worked out outside the try, so a failure there is not turned into the
            // warning.
            SelectedMeasurementsType measureType = OltsFileProcessing.GetSelectedMeasurementsType(measurements);
            try
            {
                if (measureType == SelectedMeasurementsType.iOLTS)
                {
                    MergeOltsxMeasurements(measurements, measureType);
                }
                else
                {
                    Ralsanex.FastReporter.Olts.MergeOltsMeasurements.MergeOpmMeasurements(measurements, measureType.ToString(), ServiceRepository.FilesWindowServices, OltsMeasurment.SaveWithManualLossLimitsInDb);
                }
            }
            catch
            {
                MessageBox.Show(ServiceRepository.MainFormService, Resources.Message_CanNotPerformMerge, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The user picks the target file first; cancelling the dialog writes nothing.
        /// </summary>
        private static void MergeOltsxMeasurements(List<IMeasurement> measurements, SelectedMeasurementsType measureType)
        {
            SaveFileDialog saveFileDialog = Ralsanex.FastReporter.Olts.MergeOltsMeasurements.GetSaveFileDialog(measurements, measureType.ToString(), ServiceRepository.FilesWindowServices);
            // Replaces whatever filter GetSaveFileDialog set, so only .oltsx is offered.
            saveFileDialog.Filter = "Olts Files (*.oltsx)|*.oltsx";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            OltsData mergedOlts = new OltsData();
            foreach (IMeasurement measurement in measurements)
            {
                // The first measurement that is not an OltsxMeasurement ends the method before
                // saving, so no file is written even though a target was chosen.
                OltsxMeasurement oltsxMeasurement = measurement as OltsxMeasurement;
                if (oltsxMeasurement == null)
                {
                    return;
                }

                // Several measurements can carry the same duplex measure; the Contains check keeps
                // it in the merged data only once.
                if (oltsxMeasurement.DuplexMeasurement != null)
                {
                    Measure duplexMeasurement = oltsxMeasurement.DuplexMeasurement;
                    if (!mergedOlts.Measures.Contains(duplexMeasurement))
                    {
                        mergedOlts.Measures.Add(duplexMeasurement);
                    }
                }
                else
                {
                    // Measurements without a duplex measure add their own reader object, with no
                    // duplicate check.
                    OltsMeasurement olts = measurement.MeasurementReaderObject as OltsMeasurement;
                    mergedOlts.Measures.Add(olts);
                }
            }

            OltsStorage.Save(mergedOlts, saveFileDialog.FileName, true);
        }

        /// <summary>
        /// Removal and the save hook need no work from this service.
        /// </summary>
        public void PerformOnFileRemove(ITestFile testFile)
        {
        }

        public void PerformOnFileRemove(List<ITestFile> testFiles)
        {
        }

        public void PerformOnSave()
        {
        }

        /// <summary>
        /// Dispatches on FileType. JOB saves each OLTS or Loss job entry back to its own path, FIP
        /// goes to the probe saver, and any other type is handled by its reader object. The result
        /// is the last value given to saved, and false when no branch sets it.
        /// </summary>
        public bool SaveFile(ITestFile testFile)
        {
            bool saved = false;
            // fileName is handed by ref to FileOperationOnSaveSelectedFiles as the old name, which
            // it records when a file is renamed to .oltsx.
            string fileName = testFile.FileName;
            string fileType = testFile.FileType;

            switch (fileType)
            {
                case "JOB":
                    {
                        // Only measurements typed OLTS or Loss and carrying a job reader object
                        // are written; the rest are skipped.
                        foreach (IMeasurement measurement in testFile.Measurements)
                        {
                            if (!measurement.MeasurementType.Equals("OLTS") &&
                                !measurement.MeasurementType.Equals("Loss"))
                            {
                                continue;
                            }

                            JobFileData jobData = measurement.JobFileDetails;
                            if (jobData?.DataReaderObject == null)
                            {
                                continue;
                            }

                            JobFileData jobFileData = measurement.JobFileDetails;
                            string ext = Path.GetExtension(jobFileData.FilePath);
                            switch (jobFileData.DataReaderObject)
                            {
                                // An optical-file entry is only written back when its job path
                                // ends in .oltsx, in any case, and it is rewritten at that same
                                // path.
                                case IOpticalFile file:
                                    {
                                        if (ext?.ToLower() != ".oltsx".ToLower())
                                        {
                                            continue;
                                        }

                                        IOpticalFileFactory opticalFileFactory = new SerializeLightFactory();
                                        opticalFileFactory.SetFilePath(jobFileData.FilePath);
                                        try
                                        {
                                            // saved holds only the latest optical-file write; JSON
                                            // entries below do not change it.
                                            saved = opticalFileFactory.SaveOpticalFile(file);
                                        }
                                        catch
                                        {
                                            // A failed write shows a warning naming the job file,
                                            // then the loop goes on with the next measurement.
                                            MessageBox.Show(ServiceRepository.MainFormService,
                                                string.Format(Ralsanex.FastReporter.OltsPlug.Properties.Resource.Message_FailtoSaveFile, testFile.FileName),
                                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }

                                        break;
                                    }
                                case OltsMeasurement oltsMeasurement:
                                    {
                                        // A .jolts or .json entry is converted to the
                                        // optical-measurement JSON form and written with
                                        // File.Create, which empties any existing file first.
                                        if (ext?.ToLower() != ".jolts" && ext?.ToLower() != ".json")
                                        {
                                            continue;
                                        }

                                        try
                                        {
                                            using (FileStream file = File.Create(jobFileData.FilePath))
                                            {
                                                OltsOpticalMeasurement opticalMeasurement = OltsToJsonConverter.ToOpticalMeasurement(oltsMeasurement);
                                                OltsToJsonConverter.SaveOpticalMeasurementJson(file, opticalMeasurement);
                                                testFile.IsModified = false;
                                            }
                                        }
                                        catch
                                        {
                                            MessageBox.Show(ServiceRepository.MainFormService,
                                                string.Format(Ralsanex.FastReporter.OltsPlug.Properties.Resource.Message_FailtoSaveFile, testFile.FileName),
                                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }

                                        break;
                                    }
                            }
                        }

                        break;
                    }
                case "FIP":
                    {
                        // The probe saver's return value alone sets saved; its out value is
                        // discarded.
                        saved = FileOperations.SaveProbeFile(testFile, ServiceRepository.FastReporterHaService, out bool _);
                        break;
                    }
                default:
                    {
                        switch (testFile.DataReaderObject)
                        {
                            // OltsData files named .jolts are saved as JSON; any other name goes
                            // through OltsStorage inside the manual-loss-limit database save.
                            case OltsData oltsData:
                                {
                                    if (Path.GetExtension(testFile.FileName)?.ToLower() == ".jolts")
                                    {
                                        // Only the first measurement is converted and written to
                                        // the .jolts file.
                                        OltsMeasurement oltsMeasurement = testFile.Measurements[0].MeasurementReaderObject as OltsMeasurement;
                                        using (FileStream file = File.Create(testFile.FileName))
                                        {
                                            OltsOpticalMeasurement opticalMeasurement
                                                = OltsToJsonConverter.ToOpticalMeasurement(oltsMeasurement);
                                            OltsToJsonConverter.SaveOpticalMeasurementJson(file, opticalMeasurement);
                                            testFile.IsModified = false;
                                        }
                                    }
                                    else
                                    {
                                        // The storage write is passed as a callback to
                                        // SaveWithManualLossLimitsInDb rather than called
                                        // directly.
                                        OltsMeasurment.SaveWithManualLossLimitsInDb(oltsData, () => OltsStorage.Save(oltsData, testFile.FileName, true));
                                    }

                                    // Cleared after either write path.
                                    testFile.IsModified = false;
                                    break;
                                }
                            // An optical file without an .oltsx extension starts the
                            // convert-to-.oltsx flow; an .oltsx file is rewritten in place by the
                            // else branch.
                            case IOpticalFile:
                            {
                                string ext = Path.GetExtension(testFile.FileName);
                                // A null extension becomes empty so the ToLower call below does
                                // not throw.
                                ext ??= string.Empty;
                                if (ext.ToLower() != ".oltsx".ToLower())
                                {
                                    // A Cancel stored from an earlier prompt stops every later
                                    // save in the batch without asking.
                                    if (ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage == OltsPlug.Properties.Resource.Cancel)
                                    {
                                        return false;
                                    }

                                    // A stored Yes to all writes the optical data to the original
                                    // path, keeping its extension, without asking again.
                                    if (ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage == OltsPlug.Properties.Resource.YesToAll)
                                    {
                                        saved = FileOperationOnSaveSelectedFiles(testFile, testFile.FileName, ref fileName);
                                        break;
                                    }

                                    string oltsSaveFileType = ".oltsx";
                                    // An empty answer, or an earlier Yes or No, means the user is
                                    // asked again for this file; Yes to all, No to all and Cancel
                                    // skip the prompt.
                                    if (ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage == OltsPlug.Properties.Resource.No ||
                                        ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage == string.Empty
                                        || ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage == OltsPlug.Properties.Resource.Yes)
                                    {
                                        string messageToConfirmFileSaving = string.Format(Ralsanex.FastReporter.OltsPlug.Properties.Resource.SavingFileWarningMsg, Path.GetFileName(testFile.FileName));
                                        // The button labels are resource strings, and the chosen
                                        // label is compared with those same strings afterwards.
                                        fileToSaveInOriginalFormatDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, messageToConfirmFileSaving,
                                            OltsPlug.Properties.Resource.Cancel, OltsPlug.Properties.Resource.Yes, 
                                            OltsPlug.Properties.Resource.YesToAll, OltsPlug.Properties.Resource.No, OltsPlug.Properties.Resource.NoToAll, 
                                            OltsPlug.Properties.Resource.Cancel);
                                        fileToSaveInOriginalFormatDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                        // Storing the answer in the shared service carries Yes to
                                        // all, No to all and Cancel over to later SaveFile calls.
                                        ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage = fileToSaveInOriginalFormatDialog.SelectedButtonText;
                                        // Only a true result from the helper ends the method here;
                                        // otherwise control goes on to the block below.
                                        if ((ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage ==
                                             OltsPlug.Properties.Resource.YesToAll) ||
                                            (ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage ==
                                             OltsPlug.Properties.Resource.Yes))
                                        {
                                            if (FileOperationOnSaveSelectedFiles(testFile, testFile.FileName, ref fileName))
                                            {
                                                return true;
                                            }
                                        }

                                        // Every answer except Cancel goes on to build an .oltsx
                                        // path beside the original file.
                                        if (ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage !=
                                            OltsPlug.Properties.Resource.Cancel)
                                        {
                                            string fullOltsFile;
                                            // Only the final extension is replaced: "a.csv.csv"
                                            // becomes "a.csv.oltsx".
                                            string oltsFileName = Path.ChangeExtension(Path.GetFileName(testFile.FileName), oltsSaveFileType);
                                            // GetDirectoryName ends in a backslash only for a
                                            // root, so a separator is added in every other case.
                                            // Example: C:\data\a.csv gives C:\data\a.oltsx;
                                            // C:\a.csv gives C:\a.oltsx.
                                            if (Path.GetDirectoryName(testFile.FileName).EndsWith("\\",
                                                                                                  StringComparison.Ordinal))
                                            {
                                            fullOltsFile = Path.GetDirectoryName(testFile.FileName) + oltsFileName;
                                            }
                                            else
                                            {
                                                fullOltsFile = Path.GetDirectoryName(testFile.FileName) + "\\" +
                                                               oltsFileName;
                                            }

                                            // A Cancel stored from an earlier overwrite prompt
                                            // stops here without writing.
                                            if (ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage ==
                                                OltsPlug.Properties.Resource.Cancel)
                                            {
                                                return false;
                                            }

                                            // The overwrite question is only needed when the
                                            // target already exists; otherwise the file is written
                                            // directly further down.
                                            if (File.Exists(fullOltsFile))
                                            {
                                                // A stored Yes to all overwrites without asking.
                                                if (ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage ==
                                                    OltsPlug.Properties.Resource.YesToAll)
                                                {
                                                    saved = FileOperationOnSaveSelectedFiles(testFile, fullOltsFile, ref fileName);
                                                    break;
                                                }

                                                // A stored answer other than No, Yes or empty, such
                                                // as No to all, skips this file without writing.
                                                if (ServiceRepository.FileServicesExtended
                                                        .ReplaceOriginalFileMessage !=
                                                    OltsPlug.Properties.Resource.No &&
                                                    ServiceRepository.FileServicesExtended
                                                        .ReplaceOriginalFileMessage !=
                                                    OltsPlug.Properties.Resource.Yes &&
                                                    ServiceRepository.FileServicesExtended
                                                        .ReplaceOriginalFileMessage != string.Empty)
                                                {
                                                    break;
                                                }

                                                wantToOverwriteDialog =
                                                    new MessageDialog(SystemIcons.Question,
                                                        OltsPlug.Properties.Resource.ConfirmFileReplacement,
                                                        string.Format(
                                                            OltsPlug.Properties.Resource.Message_SaveAsFileExist,
                                                            Path.GetFileName(fullOltsFile)), OltsPlug.Properties.Resource.Cancel,
                                                        OltsPlug.Properties.Resource.Yes, OltsPlug.Properties.Resource.YesToAll,
                                                        OltsPlug.Properties.Resource.No, OltsPlug.Properties.Resource.NoToAll,
                                                        OltsPlug.Properties.Resource.Cancel);
                                                wantToOverwriteDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                                // Kept for later files in the same way as the format
                                                // answer.
                                                ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage = wantToOverwriteDialog.SelectedButtonText;
                                                // No and Cancel fall through to the break below and
                                                // write nothing.
                                                if (((ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage == OltsPlug.Properties.Resource.YesToAll)
                                                     || (ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage ==
                                                         OltsPlug.Properties.Resource.Yes)))
                                                {
                                                    if (FileOperationOnSaveSelectedFiles(testFile, fullOltsFile, ref fileName))
                                                    {
                                                        return true;
                                                    }
                                                }

                                                break;
                                            }

                                            // No existing target, so the file is written straight
                                            // to the .oltsx path.
                                            if (FileOperationOnSaveSelectedFiles(testFile, fullOltsFile, ref fileName))
                                            {
                                                return true;
                                            }

                                            break;
                                        }

                                        break;
                                    }

                                    // A No to all given earlier converts to .oltsx without asking
                                    // about the format again; the overwrite handling that follows
                                    // is the same as in the block above.
                                    if (ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage == OltsPlug.Properties.Resource.NoToAll)
                                    {
                                        string fullOltsFile;
                                        string oltsFileName = Path.ChangeExtension(Path.GetFileName(testFile.FileName), oltsSaveFileType);
                                        if (Path.GetDirectoryName(testFile.FileName).EndsWith("\\", StringComparison.Ordinal))
                                        {
                                            fullOltsFile = Path.GetDirectoryName(testFile.FileName) + oltsFileName;
                                        }
                                        else
                                        {
                                            fullOltsFile = Path.GetDirectoryName(testFile.FileName) + "\\" + oltsFileName;
                                        }

                                        // Same shared overwrite answer as above: a stored Cancel
                                        // ends the save.
                                        if (ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage == OltsPlug.Properties.Resource.Cancel)
                                        {
                                            return false;
                                        }

                                        if (File.Exists(fullOltsFile))
                                        {
                                            if (ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage == OltsPlug.Properties.Resource.YesToAll)
                                            {
                                                saved = FileOperationOnSaveSelectedFiles(testFile, fullOltsFile, ref fileName);
                                                break;
                                            }

                                            if (ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage != OltsPlug.Properties.Resource.No &&
                                                ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage != OltsPlug.Properties.Resource.Yes &&
                                                ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage != string.Empty)
                                            {
                                                break;
                                            }

                                            wantToOverwriteDialog = new MessageDialog(SystemIcons.Question, OltsPlug.Properties.Resource.ConfirmFileReplacement,
                                                string.Format(OltsPlug.Properties.Resource.Message_SaveAsFileExist, Path.GetFileName(fullOltsFile)),
                                                OltsPlug.Properties.Resource.Cancel, OltsPlug.Properties.Resource.Yes, OltsPlug.Properties.Resource.YesToAll,
                                                OltsPlug.Properties.Resource.No, OltsPlug.Properties.Resource.NoToAll, OltsPlug.Properties.Resource.Cancel);
                                            wantToOverwriteDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                            ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage = wantToOverwriteDialog.SelectedButtonText;
                                            if (((ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage == OltsPlug.Properties.Resource.YesToAll)
                                                 || (ServiceRepository.FileServicesExtended.ReplaceOriginalFileMessage == OltsPlug.Properties.Resource.Yes)))
                                            {
                                                if (FileOperationOnSaveSelectedFiles(testFile, fullOltsFile, ref fileName))
                                                {
                                                    return true;
                                                }
                                            }

                                            break;
                                        }

                                        // No file is in the way, so it is written without a
                                        // prompt.
                                        saved = FileOperationOnSaveSelectedFiles(testFile, fullOltsFile, ref fileName);
                                        break;
                                    }
                                }
                                else
                                {
                                    // Written in place, so no longer modified, as the other in-place saves clear it.
                                    saved = FileOperationOnSaveSelectedFiles(testFile, testFile.FileName, ref fileName);
                                    testFile.IsModified = false;
                                    break;
                                }

                                break;
                            }
                            // Any other reader object: PX, OPM and PPM1 test files save
                            // themselves, and any other file leaves saved false.
                            default:
                            {
                                switch (testFile)
                                {
                                    case PxTestFile pxTest:
                                        {
                                            saved = pxTest.SaveFile();
                                            break;
                                        }
                                    case OpmTestFile opmTest:
                                        {
                                            saved = opmTest.SaveFile();
                                            break;
                                        }
                                    case Ppm1TestFile ppmTest:
                                        {
                                            saved = ppmTest.SaveFile();
                                            break;
                                        }
                                }

                                break;
                            }
                        }

                        break;
                    }
            }

            return saved;
        }

        /// <summary>
        /// Writes the test file's optical data to fullOltsFile. It returns true only when the write
        /// succeeded, the old name is not .oltsx and the stored format answer is No or No to all;
        /// in that case it first points the test file, its window and every measurement at the new
        /// name. All other cases return false, even after writing.
        /// </summary>
        private bool FileOperationOnSaveSelectedFiles(ITestFile testFile, string fullOltsFile, ref string oldFileName)
        {
            // A target path that another open file holds is refused, so two windows never map to
            // the same file; the file being saved is no second window. The match ignores case, as
            // Windows paths do.
            foreach (ITestFile testFileToBeSavedAs in ((IFilesSelectionService)ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>()).OpenedFileList)
            {
                if (testFileToBeSavedAs != testFile && testFileToBeSavedAs.FileName.ToLower().Equals(fullOltsFile.ToLower()))
                {
                    MessageBox.Show(ServiceRepository.MainFormService,
                        string.Format(Ralsanex.FastReporter.OltsPlug.Properties.Resource.Message_FailToSaveFileInUse, Path.GetFileName(testFileToBeSavedAs.FileName)),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }

            // A new factory is made for each call and pointed at the target before
            // SaveOpticalFile.
            IOpticalFileFactory optFileFactory = new SerializeLightFactory();
            optFileFactory.SetFilePath(fullOltsFile);
            // Null when the reader object is not an IOpticalFile.
            IOpticalFile opticalFile = testFile.DataReaderObject as IOpticalFile;
            try
            {
                bool isSaved = true;
                // An unmodified file skips the write but isSaved stays true, so the rename below
                // still takes place.
                if (testFile.IsModified || testFile.IsOptionalSaveFieldsModified)
                {
                    // The write runs inside SaveWithManualLossLimitsInDb's callback, and isSaved
                    // only takes the factory's result if that callback runs.
                    OltsMeasurment.SaveWithManualLossLimitsInDb(opticalFile, () => isSaved = optFileFactory.SaveOpticalFile(opticalFile));
                    testFile.IsOptionalSaveFieldsModified = false;
                }

                // After a successful write, the related-analysis button on the data-transfer tool
                // strip is disabled.
                if (isSaved && ServiceRepository.HaViewControllerService != null)
                {
                    UpdateToolStripRat(ServiceRepository.HaViewControllerService.ToolStripContainerItemList);
                }

                string confirmationMessageForFileSaving = ServiceRepository.FileServicesExtended.SaveFileInSameFormatMessage;
                // && binds tighter than ||, so this reads: not saved, or the old name is already
                // .oltsx, or the answer is neither No nor No to all. Example: a.csv saved after No
                // makes the test false, so the rename goes ahead.
                if (!isSaved ||
                    Path.GetExtension(oldFileName)?.ToLower() == ".oltsx".ToLower() || confirmationMessageForFileSaving != OltsPlug.Properties.Resource.No &&
                    confirmationMessageForFileSaving != OltsPlug.Properties.Resource.NoToAll)
                {
                    return false;
                }

                // The rename updates the test file, both names of its dock window, and each
                // measurement's FileName field and window.
                testFile.FileName = fullOltsFile;
                ((DockWindowInfo)(testFile.FileWindowInfo)).FullFileName.Value = fullOltsFile;
                testFile.FileWindowInfo.FileName.Value = Path.GetFileName(fullOltsFile);
                foreach (IMeasurement measurement in testFile.Measurements)
                {
                    // Each measurement is reached through resource-keyed lookups; a missing key
                    // throws, and only PathTooLongException is caught by this method.
                    measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value
                        = Path.GetFileName(fullOltsFile);
                    ((DockWindowInfo)(measurement.MeasurementWindowInfo)).FullFileName.Value = fullOltsFile;
                }

                if (!string.IsNullOrEmpty(oldFileName))
                {
                    // The old name is queued with the renamed test file in RefreshFileList; an
                    // empty old name is not queued.
                    ServiceRepository.FastReporterHaService.GetService<IFileServicesExtended>().RefreshFileList.Add(oldFileName, testFile);
                }

                return true;
            }
            catch (PathTooLongException)
            {
                // Only an over-long path becomes a warning; other exceptions leave the method.
                MessageBox.Show(ServiceRepository.MainFormService,
                    string.Format(Ralsanex.FastReporter.OltsPlug.Properties.Resource.Message_FailtoSaveFile, fullOltsFile), Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Disables btnRelatedAnalysis on the first control named toolStripDataTransfer. The loop
        /// stops at that control whether or not it is a ToolStrip or holds the button.
        /// </summary>
        private static void UpdateToolStripRat(ArrayList toolStripContainerItemList)
        {
            if (toolStripContainerItemList == null)
            {
                return;
            }

            foreach (object item in toolStripContainerItemList)
            {
                Control control = item as Control;
                if (control == null || control.Name != "toolStripDataTransfer")
                {
                    continue;
                }

                ToolStrip toolStrip = control as ToolStrip;
                if (toolStrip == null)
                {
                    break;
                }

                ToolStripItem relatedAnalysisButton = toolStrip.Items["btnRelatedAnalysis"];
                if (relatedAnalysisButton == null)
                {
                    break;
                }

                relatedAnalysisButton.Enabled = false;
                break;
            }
        }

        /// <summary>
        /// The first file's type decides: only FIP lists are saved, any other list returns false,
        /// and an empty list throws at testFiles[0].
        /// </summary>
        public bool SaveFileAs(List<ITestFile> testFiles)
        {
            bool saved = false;
            if (testFiles[0].FileType == "FIP")
            {
                saved = FileOperations.SaveAsProbeFile(testFiles, ServiceRepository.FastReporterHaService);
            }

            return saved;
        }

        /// <summary>
        /// Saves the job's selected OLTS measurements. Each .oltsx optical-file entry is written to
        /// its own file, while OltsMeasurement entries are gathered into one OltsData and written
        /// once at the end, under the name chosen for the first of them.
        /// </summary>
        public bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions)
        {
            OltsData mergedOlts = new OltsData();
            string fullOltsFile = string.Empty;
            string newName = string.Empty;
            string errorMessage = string.Empty;

            foreach (IMeasurement measurement in testFile.Measurements)
            {
                // Only measurements that are both OLTS and currently selected in the measurement
                // window take part.
                if (!measurement.MeasurementType.Equals("OLTS")
                    || !((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements.Contains(measurement))
                {
                    continue;
                }

                if (measurement.JobFileDetails == null || measurement.JobFileDetails.DataReaderObject == null)
                {
                    continue;
                }

                JobFileData jobData = measurement.JobFileDetails;
                // An extension set in saveOptions replaces each entry's own extension.
                string extension = string.IsNullOrEmpty(saveOptions.FileExtension)
                    ? Path.GetExtension(measurement.JobFileDetails.FilePath)
                    : saveOptions.FileExtension;
                if (jobData.DataReaderObject is IOpticalFile file)
                {
                    // Compared without regard to case; any other extension skips the entry.
                    if (extension == null || !extension.Equals(".oltsx", StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }

                    // newName is passed by ref, so an answer given for one entry is still there
                    // for the next.
                    string fileName = FileSaveOperation.GetFileNameBasedOnSaveOptions(saveOptions, measurement, extension,
                        new List<IMeasurement> { measurement }, ServiceRepository.MainFormService,
                        out bool okToSave, ref newName);
                    // A Cancel from either answer ends the loop; OltsMeasurement entries gathered
                    // before it are still written after the loop.
                    if (newName.Equals(Resources.Cancel))
                    {
                        break;
                    }

                    if (saveOptions.MessageConfirmationText.Equals(Resources.Cancel))
                    {
                        break;
                    }

                    if (okToSave)
                    {
                        try
                        {
                            // SaveOpticalFile catches its own exceptions and shows its own
                            // warning.
                            SaveOpticalFile(fileName, file);
                        }
                        catch (Exception exception)
                        {
                            IoOperations.HandleIoException(exception, fileName, out errorMessage);
                        }

                        // A stored OK to all silences further error dialogs for the rest of the
                        // batch.
                        if (string.IsNullOrEmpty(errorMessage)
                            || saveOptions.ErrorMessageText == Resources.OkToAll)
                        {
                            continue;
                        }

                        MessageDialog dialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, errorMessage,
                            Resources.Ok, Resources.Ok, Resources.OkToAll);
                        dialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        // Storing the chosen label lets OK to all carry over to later entries and
                        // later calls.
                        saveOptions.ErrorMessageText = dialog.SelectedButtonText;
                    }

                    continue;
                }
                else if (jobData.DataReaderObject is OltsMeasurement)
                {
                    // .json entries are merged into an .oltsx file instead.
                    extension = extension == ".json" ? ".oltsx" : extension;
                    // Only the first OltsMeasurement entry asks for a name; later ones join the
                    // same merged file.
                    if (string.IsNullOrEmpty(fullOltsFile))
                    {
                        string fileName = FileSaveOperation.GetFileNameBasedOnSaveOptions(saveOptions, measurement, extension,
                            new List<IMeasurement> { measurement }, ServiceRepository.MainFormService,
                            out bool okToSave, ref newName);
                        if (newName.Equals(Resources.Cancel))
                        {
                            break;
                        }

                        if (saveOptions.MessageConfirmationText.Equals(Resources.Cancel))
                        {
                            break;
                        }

                        // If the first entry may not be saved, fullOltsFile stays empty and the
                        // next OltsMeasurement entry asks again.
                        if (!okToSave)
                        {
                            continue;
                        }

                        // Example: FilePath C:\out, name run1 and extension .oltsx give
                        // C:\out\run1.oltsx.
                        fullOltsFile = Path.Combine(saveOptions.FilePath, fileName + extension);
                    }

                    mergedOlts.Measures.Add(measurement.MeasurementReaderObject as OltsMeasurement);
                }
            }

            // Nothing was gathered for the merged file, for example when only optical-file entries
            // were selected.
            if (string.IsNullOrEmpty(fullOltsFile))
            {
                return false;
            }

            errorMessage = string.Empty;
            string confirmMessageSaveAs = saveOptions.MessageConfirmationText;
            // The existing-file check takes the stored confirmation by ref, and its answer is
            // copied back into saveOptions for later calls.
            bool filePathValid = FileSaveOperation.ValidateFileExists(ServiceRepository.HaViewControllerService.MainForm, fullOltsFile, ref confirmMessageSaveAs);
            saveOptions.MessageConfirmationText = confirmMessageSaveAs;
            if (!filePathValid)
            {
                return false;
            }

            try
            {
                OltsStorage.Save(mergedOlts, fullOltsFile, true);
            }
            catch (Exception exception)
            {
                IoOperations.HandleIoException(exception, fullOltsFile, out errorMessage);
            }

            // No error, or errors already waived with OK to all, ends here; both this path and the
            // dialog path below return false.
            if (string.IsNullOrEmpty(errorMessage) || saveOptions.ErrorMessageText == Resources.OkToAll)
            {
                return false;
            }

            MessageDialog messageDialog = new MessageDialog(SystemIcons.Warning, Application.ProductName, errorMessage,
                Resources.Ok, Resources.Ok, Resources.OkToAll);
            messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            saveOptions.ErrorMessageText = messageDialog.SelectedButtonText;
            return false;
        }

        /// <summary>
        /// Writes through a new SerializeLightFactory; any exception shows a warning naming the
        /// file and gives false.
        /// </summary>
        private bool SaveOpticalFile(string fileName, IOpticalFile opticalFile)
        {
            try
            {
                IOpticalFileFactory factory = new SerializeLightFactory();
                factory.SetFilePath(fileName);
                return factory.SaveOpticalFile(opticalFile);
            }
            catch (Exception)
            {
                MessageBox.Show(ServiceRepository.MainFormService,
                    string.Format(Ralsanex.FastReporter.OltsPlug.Properties.Resource.Message_FailtoSaveFile, fileName), Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return false;
        }

        /// <summary>
        /// Saves one OLTS job measurement under fileName. .oltsx optical entries go through
        /// SaveOpticalFile; OltsMeasurement entries are written as JSON when fileName ends in
        /// ".json" (exact case), or through OltsStorage otherwise.
        /// </summary>
        public bool SaveJobFileAs(IMeasurement measurement, string targetPath, string fileName)
        {
            if (!measurement.MeasurementType.Equals("OLTS")
                || measurement.JobFileDetails == null || measurement.JobFileDetails.DataReaderObject == null)
            {
                return false;
            }

            JobFileData jobData = measurement.JobFileDetails;
            switch (jobData.DataReaderObject)
            {
                // The when clause sends optical files with any other job extension past both cases
                // to the final false.
                case IOpticalFile file
                    when Path.GetExtension(jobData.FilePath)?.ToLower() == ".oltsx".ToLower():
                    return SaveOpticalFile(fileName, file);
                case OltsMeasurement oltsMeasurement:
                {
                    // mergedOlts is built even on the JSON path, where only the converter's output
                    // is written.
                    OltsData mergedOlts = new OltsData();
                    mergedOlts.Measures.Add(measurement.MeasurementReaderObject as OltsMeasurement);
                    if (Path.GetExtension(fileName) == ".json")
                    {
                        using (FileStream file = File.Create(fileName))
                        {
                            OltsOpticalMeasurement opticalMeasurement
                                = OltsToJsonConverter.ToOpticalMeasurement(measurement.MeasurementReaderObject as OltsMeasurement);
                            OltsToJsonConverter.SaveOpticalMeasurementJson(file, opticalMeasurement);
                        }
                    }
                    else
                    {
                        OltsStorage.Save(mergedOlts, fileName, true);
                    }

                    break;
                }
            }

            // Reached after the OltsMeasurement branch and for unmatched reader objects; only the
            // optical-file case returns its write result.
            return false;
        }
    }
}
