/*
 * Loads optical test files of several formats (PPM, iOLM, OLTS, probe/CMax, PX1 and OPM JSON) into
 * ITestFile wrappers, and saves them back or under new names. LoadFile picks a format loader from
 * the extension; when that loader reports an unrecognized or invalid file, LoadOtherFiles tries
 * the PPM, iOLM, OLTS, CMax and PX loaders in that order. Each loader either reuses data already
 * parsed into the incoming testFile's DataReaderObject or reads the path from disk, then builds a
 * wrapper, adds PlugService to its Service list and usually makes it PrimaryPlugService. The
 * resultMeasurements field is shared state: LoadFile clears it and LoadPpmFile fills it. Saving
 * dispatches on the wrapper's concrete type and FileType string, while Save As for iOLM runs a
 * WinForms dialog whose FileOk handler checks the name and any overwrite before SaveNewFile writes
 * the file and reloads it.
 */
namespace Ralsanex.FastReporter.PPMPlug350.BL
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Classes;
    using Com.Dorlerex.Models.Core;
    using ContractLayer;
    using ContractLayer.Classes;
    using ContractLayer.Enums;
    using ContractLayer.Interfaces;
    using Contracts.Interfaces;
    using Fip.Models;
    using FastReporter.Probe;
    using Kernos.Optical;
    using Olm;
    using OPM;
    using Oltsx;
    using Px;
    using PPM350C.DataStorageReader;
    using PPM1;
    using PPMPlug;
    using OpmData = Optical.PX1OpmConverter.PX1.OpmData;
    using Umm;
    using Umm.Factory;
    using Umm.Factory.Loader;
    using FastReporter.Olts;
    using FastReporter.Olts.OPM;
    using OltsFile = PPMPlug.OltsFile;
    using OltsxFile = PPMPlug.OltsxFile;
    using Measure = Kernos.Optical.Measure;
    using Results = PPM350C.DataStorageReader.Results;

    /// <summary>
    /// Implements both the loading and the saving contracts for this plug-in; one instance holds
    /// the plug service that it attaches to every file it loads.
    /// </summary>
    internal sealed class FileServices : IFileServices, ISaveFile
    {
        /// <summary>
        /// The test measurements imported from ppm file
        /// </summary>
        private Results resultMeasurements;

        /// <summary>
        /// The plug service given here is later added to each loaded test file's Service list, and
        /// in most load paths it also becomes that file's PrimaryPlugService.
        /// </summary>
        public FileServices(IPlugService plugService)
        {
            PlugService = plugService;
        }

        public IPlugService PlugService { get; }

        #region iFileService implementation

        /// <summary>
        /// Entry point for a plain path. ToLower makes the extension match case-insensitive. Any
        /// extension not listed leaves the result at UnrecognizedFile, which, like
        /// RecognizedInvalid, sends the path to LoadOtherFiles. Other results such as
        /// PartiallyLoaded or InSufficientRightsToOpen are returned as they are. A non-null
        /// testFile can carry already-parsed data in DataReaderObject, and the loaders reuse that
        /// data instead of reading the disk.
        /// </summary>
        public LoadFileResult LoadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            // Cleared so that a PPM result from an earlier call cannot carry over into this one,
            // because LoadPpmFile tests this field after its read.
            this.resultMeasurements = null;
            LoadFileResult loadFileResult = LoadFileResult.UnrecognizedFile;
            try
            {
                // GetExtension returns an empty string for a name with no extension, which matches
                // no case, and the null-conditional covers a null path; both end in
                // LoadOtherFiles.
                switch (Path.GetExtension(filePath)?.ToLower())
                {
                    case ".ppm":
                        loadFileResult = this.LoadPpmFile(filePath, ref testFile, fileDirection);
                        break;
                    // The .iolm and .iolmcfg extensions share the same iOLM loader.
                    case ".iolm":
                        loadFileResult = this.LoadOlmFile(filePath, ref testFile);
                        break;
                    // A .opm file is parsed as PX1 JSON first; LoadPxFile hands it to the OPM JSON
                    // reader when the PX1 parse yields no measurements.
                    case ".opm":
                        loadFileResult = this.LoadPxFile(filePath, fileDirection, ref testFile);
                        break;
                    case ".iolmcfg":
                        loadFileResult = this.LoadOlmFile(filePath, ref testFile);
                        break;
                    case ".oltsx":
                        loadFileResult = this.LoadOltsFile(filePath, ref testFile, fileDirection);
                        break;
                    case ".cmax2":
                        loadFileResult = this.LoadCMaxFile(filePath, ref testFile, fileDirection);
                        break;
                    // A .json file goes straight to the OPM JSON reader, without the PX1 attempt.
                    case ".json":
                        loadFileResult = this.LoadOpmFile(filePath, fileDirection, ref testFile);
                        break;
                }
                // Example: a .opm file that fails both the PX1 and the OPM parse returns
                // RecognizedInvalid, so it is retried as PPM, iOLM, OLTS, CMax and finally PX
                // again.
                if (loadFileResult == LoadFileResult.UnrecognizedFile || loadFileResult == LoadFileResult.RecognizedInvalid)
                {
                    loadFileResult = this.LoadOtherFiles(filePath, ref testFile, fileDirection);
                }
            }
            catch (UnauthorizedAccessException)
            {
                loadFileResult = LoadFileResult.InSufficientRightsToOpen;
            }
            catch
            {
                loadFileResult = LoadFileResult.RecognizedInvalid;
            }
            return loadFileResult;
        }

        public LoadFileResult ReloadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            // It has no meaning with this plugin
            return LoadFileResult.UnrecognizedFile;
        }

        /// <summary>
        /// Reuses an OpmData already attached to testFile, otherwise parses the path as PX1 JSON. A
        /// parse that finds zero measurements is passed to LoadOpmFile instead of being rejected,
        /// so a JSON file in the other OPM layout still loads. Any exception, including one thrown
        /// by dereferencing a null parse result, becomes RecognizedInvalid.
        /// </summary>
        private LoadFileResult LoadPxFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            try
            {
                OpmData pxData = testFile?.DataReaderObject as OpmData ??
                                 Optical.PX1OpmConverter.PX1.PX1DataParser.FromPX1JsonFile(filePath);
                if (pxData.Measurements.Count == 0)
                {
                    return this.LoadOpmFile(filePath, fileDirection, ref testFile);
                }

                // The new PxTestFile replaces the incoming testFile object, which in this method
                // only supplies the pre-parsed data.
                testFile = new PxTestFile(pxData, filePath, fileDirection);
                if (testFile == null || testFile.Measurements.Count == 0)
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                // Unlike the CMax and iOLM paths, the PX path always takes the primary role once
                // the file has measurements.
                testFile.Service.Add(PlugService);
                testFile.PrimaryPlugService = PlugService;

                return LoadFileResult.LoadedSuccessfully;
            }
            catch (Exception)
            {
                return LoadFileResult.RecognizedInvalid;
            }
        }

        /// <summary>
        /// Reads a probe file, or reuses the OpticalData in testFile, and accepts it only if
        /// IsPmMeasurement accepts at least one of its measures; the result is then wrapped in a
        /// ProbePmFile. Because the cast of DataReaderObject sits inside the try, a
        /// DataReaderObject that is not OpticalData ends as RecognizedInvalid.
        /// </summary>
        private LoadFileResult LoadCMaxFile(string filePath, ref ITestFile testFile, MeasurementDirection fileDirection)
        {
            OpticalData fipData;
            try
            {
                fipData = testFile == null
                    ? FileOperations.ReadFromFile(filePath)
                    : (OpticalData)testFile.DataReaderObject;
            }
            catch (UnauthorizedAccessException)
            {
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch (Exception)
            {
                return LoadFileResult.RecognizedInvalid;
            }

            if (fipData == null)
            {
                return LoadFileResult.RecognizedInvalid;
            }

            // Both flags are tested on every measure, and the loop stops as soon as both are set.
            // Measures that are not PMMeasure reach IsPmMeasurement as null.
            bool hasPm = false;
            bool hasOsnr = false;
            if (fipData.Measures.Count > 0)
            {
                foreach (Measure measure in fipData.Measures)
                {
                    if (measure is CmaxV2Measure)
                    {
                        hasOsnr = true;
                    }
                    if (OpmPpmFileProcessing.IsPmMeasurement(measure as PMMeasure))
                    {
                        hasPm = true;
                    }
                    if (hasOsnr && hasPm)
                    {
                        break;
                    }
                }
            }

            // OSNR content counts only on a first load. When testFile was supplied, hasOsnr is
            // cleared, so the file takes the primary role below. Example: a first load of a file
            // holding a CmaxV2Measure and a PM measure leaves PrimaryPlugService unset, while
            // loading it again with testFile present sets it.
            hasOsnr = hasOsnr && testFile == null;
            // Without a PM measure the file is rejected here, even if it has OSNR data.
            if (!hasPm)
            {
                return LoadFileResult.RecognizedInvalid;
            }

            // With an existing testFile the ProbePmFile is built from that file; otherwise it is
            // built from the freshly read data, the path and the direction.
            testFile = testFile != null
                ? new ProbePmFile(testFile,
                    ServiceRepository.FastReporterHaService)
                : new ProbePmFile(fipData, filePath, fileDirection,
                    ServiceRepository.FastReporterHaService);
            // An empty wrapper is set to null so the caller does not receive a file without
            // measurements.
            if (testFile.Measurements.Count == 0)
            {
                testFile = null;
                return LoadFileResult.RecognizedInvalid;
            }

            testFile.Service.Add(PlugService);
            if (hasOsnr)
            {
                return LoadFileResult.LoadedSuccessfully;
            }

            testFile.PrimaryPlugService = PlugService;
            return LoadFileResult.LoadedSuccessfully;
        }

        /// <summary>
        /// Loads OLTS data through OltsStorage or, when that parse fails, through the Umm
        /// optical-file factory. When jobFileData is given, the data is read from the job's
        /// measurement path and wrapped as an OltsJobFile that still records filePath. Otherwise it
        /// becomes an OltsxFile on the storage path or an OltsFile on the factory path. Exceptions
        /// map to InSufficientRightsToOpen or RecognizedInvalid.
        /// </summary>
        private LoadFileResult LoadOltsFile(string filePath, ref ITestFile testFile, MeasurementDirection fileDirection, JobFileData jobFileData = null)
        {
            bool fileOtherExists = false;
            bool hasPpm = false;
            var loadFileResult = LoadFileResult.RecognizedInvalid;

            // The file path to be used is either the regular OLTSX file path, or the path of the
            //  saved iOLTS measurement.
            var fileToLoadPath = (jobFileData == null) ? filePath : jobFileData.FilePath;

            try
            {
                OltsData oltsData;
                bool isOltsData;
                // The type pattern also acts as a null check on testFile; only OltsData in
                // DataReaderObject skips the disk read.
                if (testFile is ITestFile oltsFile
                    && oltsFile.DataReaderObject is OltsData preLoadedData)
                {
                    // The file was already loaded. Either for validation, or during a refresh of some kind.
                    oltsData = preLoadedData;
                    isOltsData = true;
                }
                else
                {
                    isOltsData = OltsStorage.TryLoad(fileToLoadPath, out oltsData);
                }

                if (isOltsData)
                {
                    // An OLTS file with no measures is rejected before any wrapper is built.
                    if (oltsData.Measures.Count == 0)
                    {
                        return LoadFileResult.RecognizedInvalid;
                    }

                    OltsFileProcessing.HasPmMeasure(oltsData, out hasPpm, out fileOtherExists);

                    // If jobFileData exists, create a OltsJobFile, otherwise create a OltsxFile.
                    if (jobFileData == null)
                    {
                        // An existing testFile is passed to the wrapper constructor in place of
                        // the parsed data, while the job variant receives both the data and the
                        // existing file.
                        testFile = testFile == null
                            ? new OltsxFile(oltsData, filePath, fileDirection, ServiceRepository.FastReporterHaService)
                            : new OltsxFile(testFile, ServiceRepository.FastReporterHaService);
                    }
                    else
                    {
                        testFile = testFile == null
                            ? new OltsJobFile(oltsData, jobFileData.JobId, jobFileData, filePath, fileDirection)
                            : new OltsJobFile(oltsData, jobFileData.JobId, jobFileData, testFile);
                    }

                    // On both the storage and the factory path, the plug service is attached only
                    // when the wrapper has measurements.
                    if (testFile == null || testFile.Measurements.Count == 0)
                    {
                        loadFileResult = LoadFileResult.RecognizedInvalid;
                    }
                    else
                    {
                        testFile.Service.Add(PlugService);
                        testFile.PrimaryPlugService = PlugService;

                        loadFileResult = (hasPpm || fileOtherExists)
                            ? LoadFileResult.LoadedSuccessfully
                            : LoadFileResult.LoadedSuccessfully;
                    }
                }
                else
                {
                    // Fallback for files that OltsStorage could not parse: the factory is chosen
                    // from the path.
                    IOpticalFileFactory oltsxFileFactory = Ralsanex.Umm.Factory.OpticalFileSystem.Instance.GetFactory(fileToLoadPath);
                    if (oltsxFileFactory == null)
                    {
                      // If no factory matches, the file name is escaped with Uri.EscapeDataString
                      // and put back into the path for a second lookup. Example: the name "A B"
                      // becomes "A%20B", so the lookup is retried with that name in the path.
                      string fileNameWithoutExt = Path.GetFileNameWithoutExtension(filePath);
                      string escapedFilePath    = Uri.EscapeDataString(fileNameWithoutExt);
                      oltsxFileFactory          = Ralsanex.Umm.Factory.OpticalFileSystem.Instance.GetFactory(filePath.Replace(fileNameWithoutExt, escapedFilePath));
                    }

                    // A missing factory, or a factory that creates no file, ends as
                    // RecognizedInvalid.
                    IOpticalFile oltsxFile    = oltsxFileFactory?.CreateOpticalFile();
                    if (oltsxFile != null)
                    {
                      // Scans until the first PM measure; each non-PM measure seen before it sets
                      // fileOtherExists. Example: a PM measure in first position leaves the flag
                      // false, while a PM measure after one other measure sets it true.
                      foreach (IMeasure resultMeasure in oltsxFile.Measures)
                      {
                        if (OpmPpmFileProcessing.IsPmMeasurement(resultMeasure as PMMeasure))
                        {
                          hasPpm = true;
                          break;
                        }
                        fileOtherExists = true;
                      }
                      //In case the selected file is first one, then no one of other test file exists
                      if (testFile == null)
                      {
                        fileOtherExists = false;
                      }
                      // When no PM measure is found, loadFileResult stays RecognizedInvalid and
                      // testFile is left unchanged.
                      if (hasPpm)
                      {
                        if (jobFileData != null)
                        {
                          testFile = testFile == null
                            ? new OltsJobFile(oltsxFile, jobFileData.JobId, jobFileData, filePath, fileDirection)
                            : new OltsJobFile(oltsxFile, jobFileData.JobId, jobFileData, testFile);
                        }
                        else
                        {
                          testFile = testFile == null
                            ? new OltsFile(oltsxFile, filePath)
                            : new OltsFile(testFile);
                        }
                        if (testFile != null && testFile.Measurements.Count > 0)
                        {
                          testFile.Service.Add(PlugService);

                          // When other content exists, Service[0] becomes primary. That is the
                          // first service registered on the file, and it is this plug-in only if
                          // nothing was registered before the Add above. With no other content,
                          // this plug-in becomes primary.
                          if (fileOtherExists)
                          {
                            loadFileResult = LoadFileResult.LoadedSuccessfully;
                            testFile.PrimaryPlugService = testFile.Service[0];
                          }
                          else
                          {
                            testFile.PrimaryPlugService = PlugService;
                            loadFileResult = LoadFileResult.LoadedSuccessfully;
                          }
                        }
                        else
                        {
                          loadFileResult = LoadFileResult.RecognizedInvalid;
                        }
                      }
                    }
                    else
                    {
                      loadFileResult = LoadFileResult.RecognizedInvalid;
                    }
                }
            }
            catch(UnauthorizedAccessException)
            {
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch(Exception)
            {
                return LoadFileResult.RecognizedInvalid;
            }

            return loadFileResult;
        }

        /// <summary>
        /// Tries the formats in a fixed order and moves on only while the result is
        /// RecognizedInvalid or UnrecognizedFile. InSufficientRightsToOpen, PartiallyLoaded or
        /// success stops the chain at that loader. Every loader receives the same ref testFile.
        /// </summary>
        private LoadFileResult LoadOtherFiles(string filePath, ref ITestFile testFile, MeasurementDirection fileDirection)
        {
            var loadResult = this.LoadPpmFile(filePath, ref testFile, fileDirection);
            if (loadResult == LoadFileResult.RecognizedInvalid || loadResult == LoadFileResult.UnrecognizedFile) // if PPM fails then check OLM
            {
                loadResult = this.LoadOlmFile(filePath, ref testFile);
            }
            if (loadResult == LoadFileResult.RecognizedInvalid || loadResult == LoadFileResult.UnrecognizedFile) // if Olm fails then check OLTS
            {
                loadResult = this.LoadOltsFile(filePath, ref testFile, fileDirection);
            }
            if (loadResult == LoadFileResult.RecognizedInvalid || loadResult == LoadFileResult.UnrecognizedFile) // if OLTS fails then check PROBE
            {
                loadResult = this.LoadCMaxFile(filePath, ref testFile, fileDirection);
            }
            if (loadResult == LoadFileResult.RecognizedInvalid || loadResult == LoadFileResult.UnrecognizedFile) // if PROBE fails then check PX1
            {
                loadResult = this.LoadPxFile(filePath, fileDirection, ref testFile);
            }
            return loadResult;
        }

        /// <summary>
        /// Reads OPM JSON, or reuses an OpticalMeasurement from testFile, checks its type and
        /// subtype, then chooses the wrapper by measurement count. Any exception, including a
        /// failed cast to OpmResult, becomes RecognizedInvalid.
        /// </summary>
        private LoadFileResult LoadOpmFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            OpticalMeasurement data;
            try
            {
                data = (testFile?.DataReaderObject as OpticalMeasurement) ?? OpmFileOperations.FromJsonFile(filePath);
                if (!OpmFileOperations.ValidateMeasurementTypeSubType(data))
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                // Fewer than 12 measurements select Ppm1TestFile, and 12 or more select
                // OpmTestFile; for example, 11 gives Ppm1TestFile and 12 gives OpmTestFile.
                testFile = ((Com.Dorlerex.Models.Opm.OpmResult)data.Measurement).OpmResultData.Measurements.Length < 12
                    ? (ITestFile)new Ppm1TestFile(data, filePath)
                    : new OPM.OpmTestFile(data, filePath, fileDirection);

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
        /// Parses the path with PpmDataFile and stores the Results in resultMeasurements. A failed
        /// read does not assign the field, and the catch sets the result to
        /// InSufficientRightsToOpen or RecognizedInvalid. A read that succeeds with empty lists
        /// keeps the initial UnrecognizedFile.
        /// </summary>
        private LoadFileResult LoadPpmFile(string filePath, ref ITestFile testFile, MeasurementDirection fileDirection)
        {
            LoadFileResult result = LoadFileResult.UnrecognizedFile;
            var dataReader = new PpmDataFile();
            try
            {
                this.resultMeasurements = dataReader.LoadData(filePath);
            }
            catch (UnauthorizedAccessException)
            {
                result = LoadFileResult.InSufficientRightsToOpen;
            }
            catch(Exception)
            {
                result = LoadFileResult.RecognizedInvalid;
            }

            // && binds tighter than ||, so this rejects a null result or a result whose lists are
            // both empty. Example: OpmList 0 and PpmList 3 passes, while 0 and 0 returns the
            // current result.
            if (this.resultMeasurements == null || this.resultMeasurements.OpmList.Count <= 0 && this.resultMeasurements.PpmList.Count <= 0)
            {
                return result;
            }

            // The reader itself is kept as DataReaderObject, because SaveFile's default PPM branch
            // casts it back to PpmDataFile to write the file.
            testFile = new PpmFile(this.resultMeasurements, filePath, fileDirection) { DataReaderObject = dataReader };
            result = LoadFileResult.LoadedSuccessfully;
            if (testFile == null)
            {
                return result;
            }

            testFile.Service.Add(PlugService);
            testFile.PrimaryPlugService = PlugService;

            return result;
        }

        /// <summary>
        /// Load an iOLM file.
        /// </summary>
        private LoadFileResult LoadOlmFile(string filePath, ref ITestFile testFile)
        {
            // iOLM support depends on the feature controller; without it the file is reported as
            // unrecognized, so LoadOtherFiles moves on to the next format.
            if (!ServiceRepository.FeatureController.SupportedMeasurements.Contains("iOLM"))
            {
                return LoadFileResult.UnrecognizedFile;
            }
            var loadFileResult = LoadFileResult.RecognizedInvalid;
            Olm.OlmData newOlmData = null;

            try
            {
                if (testFile == null)
                {
                    // New iOLM file
                    newOlmData = OlmStorage.Load(filePath);
                }
                else
                {
                    // Loading a modified iOLM
                    // Note: the .OlmFile does not conform to the expected conventions, as it
                    //       expects the data to be loaded into the DataReaderObject, hence
                    //       the copy operation that follows.
                    newOlmData = (Olm.OlmData)testFile.DataReaderObject;
                }
            }
            catch (UnauthorizedAccessException)
            {
                loadFileResult = LoadFileResult.InSufficientRightsToOpen;
            }
            catch (Exception)
            {
                loadFileResult = LoadFileResult.RecognizedInvalid;
            }
            // newOlmData stays null after an exception. A rights failure is then returned as it
            // is, and every other case as RecognizedInvalid.
            if (newOlmData != null)
            {
                // With testFile present, the OlmFile is built from that file rather than from
                // newOlmData; newOlmData is still used below to count saved measures.
                testFile = (testFile != null) ? new OlmFile(testFile) : new OlmFile(newOlmData, filePath);
                // Update with new data
                if (testFile.Measurements.Count == 0)
                {
                    loadFileResult = LoadFileResult.RecognizedInvalid;
                }
                else
                {
                    bool iolmSaved = newOlmData.OlmMeasures.Count > 0;
                    ((IPartialLoad)testFile).RemoveRawData();
                    // Saved iOLM measures mean other plug-ins also own content in the file: it is
                    // left partially loaded, for the iOLM plug-in to add them, and this plug-in
                    // does not take the primary role.
                    if (iolmSaved)
                    {
                        loadFileResult = LoadFileResult.PartiallyLoaded;
                    }
                    else
                    {
                        loadFileResult = LoadFileResult.LoadedSuccessfully;
                        testFile.PrimaryPlugService = PlugService;
                    }
                    // The plug service is added in both outcomes, whether or not it took the
                    // primary role.
                    testFile.Service.Add(PlugService);
                }
            }
            else if (loadFileResult != LoadFileResult.InSufficientRightsToOpen)
            {
                return LoadFileResult.RecognizedInvalid;
            }
            return loadFileResult;
        }
        #endregion

        #region IImportFile implementation
        /// <summary>
        /// Loads jobs file.
        /// </summary>
        /// <param name="filePath">Full file path of the job file</param>
        /// <param name="fileToAdd">The job file data detail</param>
        /// <param name="fileDirection">One of the value indicating the reverse or match direction of the file</param>
        /// <param name="testFile">Test file created from the loaded file</param>
        /// <returns>LoadFileResult with the following suggested values - Success, Fail, Error, Empty, Canceled, Locked, Skipped.</returns>
        public LoadFileResult LoadFile(KeyValuePair<Guid, string> filePath,
            KeyValuePair<Guid, JobFileData> fileToAdd,
            MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            // Only .tfjob paths, compared case-insensitively, are accepted. The job's JobFileData
            // then points LoadOltsFile at the measurement path it holds, while the job path is
            // still passed on as filePath for the wrapper.
            if(!Path.GetExtension(filePath.Value).Equals(".tfjob", StringComparison.InvariantCultureIgnoreCase))
            {
                return LoadFileResult.UnrecognizedFile;
            }

            return this.LoadOltsFile(filePath.Value, ref testFile, fileDirection, fileToAdd.Value);
        }

        /// <summary>
        /// Loads iOLM file from job file.
        /// </summary>
        /// <param name="jobPath">path of the job file</param>
        /// <param name="jobId">job identifier</param>
        /// <param name="jobName">job name</param>
        /// <param name="testPointInformation">Test point information of the matching measurement</param>
        /// <param name="testFile">loaded test file</param>
        /// <returns>LoadFileResult with one of the suggested values - Success, Fail, Error, Empty, Canceled, Locked, Skipped.</returns>
        public LoadFileResult LoadFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile)
        {
            // Loading iOLM data from a job is not done here; every call reports UnrecognizedFile.
            return LoadFileResult.UnrecognizedFile;
        }
        #endregion

        #region ISaveFile implementation
        /// <summary>
        /// Save the existing file under same name
        /// </summary>
        /// <param name="testFile">Test File with details to save file</param>
        /// <returns>True if saved else false</returns>
        public bool SaveFile(ITestFile testFile)
        {
            // The checks run in a fixed order: the JOB type first, then the iOLM configuration
            // type, then the PX, OPM and PPM1 wrappers that save themselves, and only then the
            // FileType string.
            if (testFile.FileType.Equals("JOB"))
            {
                // For a job, each OPM measurement holding an IOpticalFile in its job details is
                // written back to its own FilePath through SerializeLightFactory; other
                // measurements are skipped.
                foreach (IMeasurement measurement in testFile.Measurements)
                {
                    if (measurement.MeasurementType.Equals("OPM")
                        && measurement.JobFileDetails != null
                        && measurement.JobFileDetails.DataReaderObject is IOpticalFile file)
                    {
                        IOpticalFileFactory fileFactory = new SerializeLightFactory();
                        fileFactory.SetFilePath(measurement.JobFileDetails.FilePath);
                        fileFactory.SaveOpticalFile(file);
                    }
                }

                return false;
            }
            else if (Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MeasurementTypeIOLM_Config == testFile.FileType)
            {
                // The configuration file is written as XML under its current name, and then marked
                // unmodified.
                Olm.OlmStorage.XmlSave((Olm.OlmData)testFile.DataReaderObject, testFile.FileName, true);
                testFile.IsModified = false;
                return true;
            }
            var fileToSave = testFile as Px.PxTestFile;
            if (fileToSave != null)
            {
                return fileToSave.SaveFile();
            }
            var testFile1 = testFile as OPM.OpmTestFile;
            if (testFile1 != null)
            {
                return testFile1.SaveFile();
            }
            var testFile2 = testFile as Ppm1TestFile;
            if (testFile2 != null)
            {
                return testFile2.SaveFile();
            }
            
            switch (testFile.FileType)
            {
                case "PPM":
                case "OPM":
                case "OPMPPM":
                case "PPMOPM":
                    switch (testFile)
                    {
                        // An OltsFile is written only when its main data or its optional save
                        // fields changed; otherwise false reports that nothing was saved.
                        case OltsFile oltsFile:
                            if (!testFile.IsModified && !testFile.IsOptionalSaveFieldsModified)
                            {
                                return false;
                            }

                            oltsFile.Save();
                            testFile.IsModified = false;
                            testFile.IsOptionalSaveFieldsModified = false;
                            return true;

                        // Other OLTS wrappers are always written through OltsStorage from their
                        // OltsData, and both modified flags are cleared.
                        case FastReporter.Olts.BaseOltsFile baseOltsFile:
                            OltsStorage.Save(testFile.DataReaderObject as OltsData, testFile.FileName, true);
                            testFile.IsModified = false;
                            testFile.IsOptionalSaveFieldsModified = false;
                            return true;
                        
                        default:
                            // Plain PPM files build a new Results from the reader's own PPM and
                            // OPM lists and save it under FileName through the same PpmDataFile
                            // reader.
                            var oPmList = ((PpmDataFile)testFile.DataReaderObject).Results.OpmList;
                            var results = new Results(((PpmDataFile)testFile.DataReaderObject).Results.PpmList, oPmList);
                            ((PpmDataFile)testFile.DataReaderObject).Save(testFile.FileName, results);
                            return true;
                    }

                // Both iOLM variants are saved through OlmStorage.Save under the current file
                // name.
                case "iOLM":
                case "iOLM BDR":
                    OlmStorage.Save((Olm.OlmData)testFile.DataReaderObject, testFile.FileName, true);
                    testFile.IsModified = false;
                    return true;
                // The OLTS types reuse the OltsFile and BaseOltsFile handling, but any other
                // wrapper returns false here instead of taking the PPM save.
                case "OLTS":
                case "OLTS, OPM":
                case "OLTS, PPM":
                case "OLTS, OPM, PPM":
                    switch (testFile)
                    {
                        case OltsFile oltsFile:
                            if (!testFile.IsModified && !testFile.IsOptionalSaveFieldsModified)
                            {
                                return false;
                            }

                            oltsFile.Save();
                            testFile.IsModified = false;
                            testFile.IsOptionalSaveFieldsModified = false;
                            return true;

                        case FastReporter.Olts.BaseOltsFile baseOltsFile:
                            OltsStorage.Save(testFile.DataReaderObject as OltsData, testFile.FileName, true);
                            testFile.IsModified = false;
                            testFile.IsOptionalSaveFieldsModified = false;
                            return true;
                        
                        default:
                            return false;
                    }

                // Probe files are saved by FileOperations, and its out message is discarded.
                case "FIP":
                    return FileOperations.SaveProbeFile(testFile, ServiceRepository.FastReporterHaService, out _);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Save the file as a new file name
        /// </summary>
        /// <param name="testFiles">Test files with details to save file</param>
        /// <returns>True if saved else false</returns>
        public bool SaveFileAs(List<ITestFile> testFiles)
        {
            // Only the first file's type chooses the path, so a mixed list is handled by the rules
            // of its first element, and an empty list throws on testFiles[0].
            switch (testFiles[0].FileType)
            {
                case "iOLM":
                case "iOLM BDR":
                    if (testFiles.Count == 1)
                    {
                        return this.SaveSingleOlmFileAs(testFiles);
                    }
                    else
                    {
                        // Several iOLM files are handed to a multi-file dialog shown over the main
                        // form, and the method reports false after it closes.
                        var multiFileDialog = MultiFileSaveAsDialog.CreateInstance(testFiles);
                        multiFileDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        return false;
                    }
                case "FIP":
                    return FileOperations.SaveAsProbeFile(testFiles, ServiceRepository.FastReporterHaService);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Shows a save dialog set up for the file type. Its FileOk handler checks the name and any
        /// overwrite before the dialog can close. The extension is then added again here, because
        /// the handler only adds it to a local copy of the name.
        /// </summary>
        private bool SaveSingleOlmFileAs(List<ITestFile> testFiles)
        {
            using var olmSaveAsFileDialog = new SaveFileDialog();
            SetOlmFileSaveAsDialogSettings(olmSaveAsFileDialog, testFiles);
            olmSaveAsFileDialog.FileOk += this.SaveAsFileDialog_FileOk;
            // The Tag holds the extension that the FileOk handler appends when it checks whether
            // the target already exists.
            olmSaveAsFileDialog.Tag = ".iolm";

            if (olmSaveAsFileDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) != DialogResult.OK)
            {
                return false;
            }

            string fileFullName = olmSaveAsFileDialog.FileName;
            switch (testFiles[0].FileType)
            {
                case "iOLM":
                    // Example: "report" becomes "report.iolm", and "report.iolm" is left as it is.
                    // The Ordinal check is case-sensitive, so "report.IOLM" gets a second
                    // extension.
                    if (!fileFullName.EndsWith(".iolm", StringComparison.Ordinal))
                    {
                        fileFullName = fileFullName + ".iolm";
                    }

                    break;
                case "iOLM BDR":
                    if (!fileFullName.EndsWith(".iolmbdr", StringComparison.Ordinal))
                    {
                        fileFullName = fileFullName + ".iolmbdr";
                    }

                    break;
            }

            return SaveNewFile(testFiles, fileFullName);
        }

        /// <summary>
        /// Runs when the user confirms the dialog; setting e.Cancel keeps the dialog open so the
        /// user can choose again. A forbidden character, a declined overwrite or a read-only target
        /// cancels, while a new name or an accepted overwrite of a writable file lets the dialog
        /// close. Any exception, for example from a malformed path in FileInfo, is shown as an
        /// invalid name.
        /// </summary>
        private void SaveAsFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var saveAsFileDialog = (SaveFileDialog)sender;
            try
            {
                string fileFullName = saveAsFileDialog.FileName;
                string fileExtension = saveAsFileDialog.Tag.ToString();

                //Check if Filename is valid.
                if (IsFileNameValid(Path.GetFileName(fileFullName)))
                {
                    //append file extension
                    if (!fileFullName.EndsWith(fileExtension, StringComparison.Ordinal))
                    {
                        fileFullName = fileFullName + fileExtension;
                    }

                    //Check if file exists
                    if (!File.Exists(fileFullName))
                    {
                        // A file that does not exist needs no confirmation, so e.Cancel is left as
                        // the dialog set it.
                        return;
                    }

                    //Show message if file already exists.
                    DialogResult result = MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                       string.Format(Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Message_SaveAsFileExist, Path.GetFileName(saveAsFileDialog.FileName)),
                       System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // This prompt stands in for the dialog's own overwrite prompt, which is
                    // switched off in the dialog settings, and adds the read-only check.
                    if (result == DialogResult.Yes)
                    {
                        //If read only file is selected then show message.
                        FileInfo fileInfo = new FileInfo(fileFullName);
                        if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                            Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Message_readonlyFile,
                            System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK);
                            e.Cancel = true;
                        }
                        else
                        {
                            e.Cancel = false;
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                  Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Message_FileNameIsNotValid, System.Windows.Forms.Application.ProductName);
                    e.Cancel = true;
                }
            }
            catch
            {
                // Catch the error and show file name not valid message
                MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm,
                Ralsanex.FastReporter.PPMPlug350.Properties.Resource.Message_FileNameIsNotValid, System.Windows.Forms.Application.ProductName);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// To check whether FileName is Valid or not
        /// </summary>
        /// <param name="inputFileName">File Name</param>
        /// <returns>True if valid else false</returns>
        private static bool IsFileNameValid(string inputFileName)
        {
            // The character class holds backslash, slash, colon, asterisk, question mark, double
            // quote, the angle brackets and the pipe, and a match anywhere rejects the name.
            // Example: "a:b" fails and "a-b" passes. Callers pass only the file name part, so the
            // folder is not tested.
            Regex containsABadCharacter = new Regex("[" + Regex.Escape("\\/:*?\"<>|") + "]");
            return !containsABadCharacter.Match(inputFileName).Success;
        }

        /// <summary>
        /// Sets iOLM file save as dialog settings
        /// </summary>
        /// <param name="saveAsFileDialog">SaveAsFileDialog Instance</param>
        /// <param name="testFiles">Test files to save</param>
        private static void SetOlmFileSaveAsDialogSettings(SaveFileDialog saveAsFileDialog, List<ITestFile> testFiles)
        {            
            saveAsFileDialog.RestoreDirectory = true;
            // CheckFileExists is off so the dialog also accepts names that do not exist yet, which
            // the new-file branch of the FileOk handler relies on.
            saveAsFileDialog.CheckFileExists = false;
            saveAsFileDialog.CheckPathExists = true;
            saveAsFileDialog.AddExtension = true;
            // The filter follows the first file's type; any other type keeps the filter the dialog
            // already has.
            saveAsFileDialog.Filter = testFiles[0].FileType switch {
                "iOLM" => "iOLM File(*.iolm)|*.iolm",
                "iOLM BDR" => "iOLM File(*.iolmbdr)|*.iolmbdr", 
                _ => saveAsFileDialog.Filter
            };            
            // The default extension, the suggested name and the starting folder all come from the
            // first file's window info.
            saveAsFileDialog.DefaultExt = Path.GetExtension(testFiles[0].FileWindowInfo.FileName.Value.ToString());
            saveAsFileDialog.FileName = Path.GetFileNameWithoutExtension(testFiles[0].FileWindowInfo.FileName.Value.ToString());
            saveAsFileDialog.InitialDirectory = testFiles[0].FileWindowInfo.Folder.Value.ToString();
            // Name validation and the built-in overwrite prompt are switched off because
            // SaveAsFileDialog_FileOk does both checks itself.
            saveAsFileDialog.ValidateNames = false;
            saveAsFileDialog.OverwritePrompt = false;
            saveAsFileDialog.Title = Ralsanex.FastReporter.Common.Properties.Resources.SaveAs;
        }

        /// <summary>
        /// To save file as new file.
        /// </summary>
        /// <param name="testFiles">Test file to create a copy</param>
        /// <param name="fileFullName">New file name</param>
        /// <returns>Returns true if file saved successfully and saved as a new file else false</returns>
        private static bool SaveNewFile(List<ITestFile> testFiles, string fileFullName)
        {
            // Writes the first file's OlmData under the new name, then asks every plug service
            // attached to the old file to load the new path into one shared newTestFile, and
            // replaces the old entry in the files window with it. A failed save shows its message,
            // if there is one, and returns false.
            bool isFileSavedAs = false;
            var oldOlmFileData = (Olm.OlmData)testFiles[0].DataReaderObject;
            var newTestFiles = new List<ITestFile>();
            var oldFilesName = new List<string> { testFiles[0].FileWindowInfo.FullFileName.Value.ToString() };
            if (OpmPpmOlmFileProcessing.SaveAs(oldOlmFileData, fileFullName, out var message) == FileSaveStatus.Successful)
            {
                isFileSavedAs = true;
                ITestFile newTestFile = null;

                //Update previous test file data by new data
                foreach (var plugService in testFiles[0].Service)
                {
                    // The same ref variable passes through each service, so a later service
                    // receives the file built by an earlier one as its testFile, which the loaders
                    // use to reuse DataReaderObject. The LoadFile results are not checked.
                    plugService.FileServices.LoadFile(fileFullName, testFiles[0].Direction, ref newTestFile);
                }

                if (newTestFile == null)
                {
                    // The new file has already been written when no service produced a test file,
                    // so true is returned without updating the files window.
                    return true;
                }

                newTestFiles.Add(newTestFile);

                //Update selected file measurements
                ServiceRepository.FilesWindowServices.UpdateFileWindowData(oldFilesName, newTestFiles, false, false);
            }
            else if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(ServiceRepository.MainFormService, message,
                            System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return isFileSavedAs;
        }

        public void PerformOnFileRemove(ITestFile testFile)
        {
        }
        /// <summary>
        /// Export is not offered by this plug-in; every call returns false.
        /// </summary>
        public bool ExportFileAs(List<ITestFile> testFiles)
        {
            return false;
        }

        /// <summary>
        /// Merges the given measurements using the type of the current selection; any failure is
        /// shown in a warning box instead of being thrown to the caller.
        /// </summary>
        public void MergeMeasurements(List<IMeasurement> measurements)
        {
            string type = OpmPpmFileProcessing.GetSelectedMeasurementsType();
            try
            {
                MergeOltsMeasurements.MergeOpmMeasurements(measurements, type, ServiceRepository.FilesWindowServices);
            }
            catch
            {
                MessageBox.Show(ServiceRepository.MainFormService, Ralsanex.FastReporter.Common.Properties.Resources.Message_CanNotPerformMerge,
                    System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Perform on file remove.
        /// </summary>
        /// <param name="testFiles"> test Files to perform operation </param>
        public void PerformOnFileRemove(List<ITestFile> testFiles)
        {
            // Only files that support partial loading are unlocked; other files are ignored.
            foreach (ITestFile file in testFiles)
            {
                if (file is IPartialLoad loadableFile)
                {
                    loadableFile.FileUnlock();
                }
            }
        }

        /// <summary>
        /// Perform on data save
        /// </summary>
        public void PerformOnSave()
        {

        }


        /// <summary>
        ///  Save the job file with new name.
        /// </summary>
        /// <param name="testFile">Test File with details to save as</param>
        /// <param name="saveOptions">options to set new file name</param>
        /// <returns>True if saved else false</returns>
        public bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions)
        {
            // Saves each selected OPM job measurement under a name built from saveOptions, one
            // measurement at a time. A Cancel, either in the returned message or in the
            // confirmation text, ends the whole loop, not just the current measurement. Errors
            // show a dialog until the user picks Ok-to-all, which is stored in saveOptions so that
            // later errors are not shown. The method returns false in every case.
            string message = string.Empty;
            foreach (IMeasurement measurement in testFile.Measurements)
            {
                if (measurement.MeasurementType.Equals("OPM")
                    && ServiceRepository.MeasurementWindowService.SelectedMeasurements.Contains(measurement)
                    && measurement.JobFileDetails != null
                    && measurement.JobFileDetails.DataReaderObject is IOpticalFile jobOpmFile)
                {
                    string fileExtension = saveOptions.FileExtension;
                    // When the options give no extension, the job measurement's own file extension
                    // is kept.
                    if (string.IsNullOrEmpty(fileExtension))
                    {
                        fileExtension = Path.GetExtension(measurement.JobFileDetails.FilePath);
                    }

                    string newFileName = Ralsanex.FastReporter.Common.UI.Controls.Services.FileSaveOperation.GetFileNameBasedOnSaveOptions(
                        saveOptions, measurement, fileExtension, new List<IMeasurement> { measurement },
                        ServiceRepository.MainFormService, out bool isSaveInSameFile, ref message);

                    if (message.Equals(Ralsanex.FastReporter.Common.Properties.Resources.Cancel))
                    {
                        break;
                    }

                    if (saveOptions.MessageConfirmationText.Equals(Ralsanex.FastReporter.Common.Properties.Resources.Cancel))
                    {
                        break;
                    }

                    // The file is written only when the name helper reports isSaveInSameFile;
                    // otherwise nothing is saved for that measurement.
                    if (isSaveInSameFile)
                    {
                        string actualMessage;
                        SaveOpticalFile(newFileName, jobOpmFile, out actualMessage);
                        if (!string.IsNullOrEmpty(actualMessage) && saveOptions.ErrorMessageText != Ralsanex.FastReporter.Common.Properties.Resources.OkToAll)
                        {
                            var messageDialog = new Ralsanex.FastReporter.Common.UI.Controls.MessageDialog(System.Drawing.SystemIcons.Warning, System.Windows.Forms.Application.ProductName, actualMessage,
                                 Ralsanex.FastReporter.Common.Properties.Resources.Ok, new[] { Ralsanex.FastReporter.Common.Properties.Resources.Ok, Ralsanex.FastReporter.Common.Properties.Resources.OkToAll });

                            messageDialog.ShowDialog(ServiceRepository.MainFormService);
                            saveOptions.ErrorMessageText = messageDialog.SelectedButtonText;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// To save optical file with specified new file name
        /// </summary>
        /// <param name="measurement">Measurement instance</param>
        /// <param name="targetPath">Target directory path</param>
        /// <param name="fileName">Target file name</param>
        /// <returns>Returns true if file is saved successfully else false</returns>
        public bool SaveJobFileAs(IMeasurement measurement, string targetPath, string fileName)
        {
            // Measurements that are not OPM, or that have no job details, are refused before any
            // file is touched.
            if (!measurement.MeasurementType.Equals("OPM") || measurement.JobFileDetails == null)
            {
                return false;
            }

            if (measurement.JobFileDetails.DataReaderObject is IOpticalFile jobOpmFile)
            { 
                // An empty name returns false without writing, and the save message is dropped.
                return !string.IsNullOrEmpty(fileName) && SaveOpticalFile(fileName, jobOpmFile, out var message);
            }

            return false;
        }

        /// <summary>
        /// Saves the Optical File with a specified name.
        /// </summary>
        /// <param name="fileName">The File path name</param>
        /// <param name="data"> data to serialize</param>
        /// <param name="message">message</param>
        /// <returns>Returns true if the Optical File is saved successfully else false</returns>
        private static bool SaveOpticalFile(string fileName, IOpticalFile data, out string message)
        {
            // Any exception is turned into a message for the user by HandleIoException, and false
            // is returned, so callers read the message instead of catching an exception.
            message = string.Empty;
            try
            {
                IOpticalFileFactory fileFactory = new SerializeLightFactory();                
                fileFactory.SetFilePath(fileName);
                return fileFactory.SaveOpticalFile(data);
            }
            catch(Exception ex)
            {
                Ralsanex.FastReporter.Common.UI.Controls.Services.IoOperations.HandleIoException(ex, fileName, out message);
            }

            return false;
        }
        #endregion
    }
}
