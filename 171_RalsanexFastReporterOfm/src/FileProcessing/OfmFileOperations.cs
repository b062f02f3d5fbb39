/*
 * Loads OFM measurement files into the application's test-file model, and writes measurements out
 * as JSON or OLX. Both loaders rely on OpenOfmFile, which catches storage errors, returns null and
 * reports the reason through a ref LoadFileResult. On success the loaders wrap the measurement in
 * a test file, reject files with no measurements, and register the calling plug service as the
 * file's primary service.
 */
using System;
using System.Diagnostics;
using System.IO;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Olm;
using Ralsanex.Olm.Cidm;


namespace Ralsanex.FastReporter.Ofm.FileProcessing
{
    public static class OfmFileOperations
    {
        #region Public Methods

        /// <summary>
        /// Returns LoadedSuccessfully with testFile set, InSufficientRightsToOpen when access was
        /// denied, and RecognizedInvalid for every other failure, including an empty measurement
        /// list or an exception while building the test file.
        /// </summary>
        public static LoadFileResult LoadOfmTestFile(string filePath, ref ITestFile testFile, IPlugService plugService, IApplicationSetting applicationSetting)
        {
            LoadFileResult result = LoadFileResult.UnrecognizedFile;
            OlmMeasurement olmMeasurement = OpenOfmFile(filePath, ref result);
            try
            {
                if (olmMeasurement != null)
                {
                    testFile = new OfmTestFile(olmMeasurement, filePath, applicationSetting);
                    // A file that opens but yields no measurements is treated as invalid, and the
                    // ref value is cleared.
                    if (testFile.Measurements.Count == 0)
                    {
                        testFile = null;
                        return LoadFileResult.RecognizedInvalid;
                    }
                    testFile.Service.Add(plugService);
                    testFile.PrimaryPlugService = plugService;
                    return LoadFileResult.LoadedSuccessfully;
                }

                // Only an access-denied outcome is passed through. A null measurement for any
                // other reason is reported as invalid, so UnrecognizedFile is never returned from
                // this method.
                if (result != LoadFileResult.InSufficientRightsToOpen)
                {
                    return LoadFileResult.RecognizedInvalid;
                }
            }
            catch
            {
                return LoadFileResult.RecognizedInvalid;
            }

            return result;
        }

        /// <summary>
        /// Resolves the result file from the job folder layout: the directory of jobPath, then
        /// TestId or TestId-ResultName, then ResultId, then AttachFileName. For example, TestId
        /// "T1" with ResultName "R" gives
        /// &lt;jobDir&gt;\T1-R\&lt;ResultId&gt;\&lt;AttachFileName&gt;.
        /// </summary>
        public static LoadFileResult LoadOfmLocalJobFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, IPlugService plugService, ref ITestFile testFile)
        {
            LoadFileResult result = LoadFileResult.UnrecognizedFile;
            string basePath = Path.GetDirectoryName(jobPath);
            // GetDirectoryName returns null for a root or null path; falling back to empty makes
            // the combined path relative.
            if (basePath == null)
            {
                basePath = string.Empty;
            }
            string resultId = !string.IsNullOrEmpty(testPointInformation.ResultName) ? testPointInformation.TestId + "-" + testPointInformation.ResultName : testPointInformation.TestId;
            string filePath = Path.Combine(basePath, resultId, testPointInformation.ResultId, testPointInformation.AttachFileName);
            if (!File.Exists(filePath))
            {
                // A missing file is reported as unrecognized rather than invalid.
                return LoadFileResult.UnrecognizedFile;
            }

            try
            {
                OlmMeasurement olmMeasurement = OpenOfmFile(filePath, ref result);
                if (olmMeasurement != null)
                {
                    // With no incoming test file, a new job file is built from the job path and
                    // the application settings; otherwise the existing test file is passed to the
                    // other constructor.
                    testFile = testFile == null
                        ? (ITestFile) new OfmLocalJobFile(olmMeasurement, jobPath, jobId, jobName,
                            OfmServiceRepository.ApplicationSetting, testPointInformation, filePath)
                        : new OfmLocalJobFile(olmMeasurement, jobId, jobName, testFile, testPointInformation, filePath);

                    if (testFile.Measurements.Count == 0)
                    {
                        testFile = null;
                        return LoadFileResult.RecognizedInvalid;
                    }

                    testFile.Service.Add(plugService);
                    testFile.PrimaryPlugService = plugService;
                    return LoadFileResult.LoadedSuccessfully;
                }
            }
            catch (Exception)
            {
                return LoadFileResult.RecognizedInvalid;
            }

            // Any null measurement ends as RecognizedInvalid here, including access denied, unlike
            // LoadOfmTestFile.
            return LoadFileResult.RecognizedInvalid;
        }

        /// <summary>
        /// COM errors and other errors become RecognizedInvalid and are traced, while
        /// UnauthorizedAccessException becomes InSufficientRightsToOpen without a trace. On success
        /// the ref value is left unchanged.
        /// </summary>
        private static OlmMeasurement OpenOfmFile(string filePath, ref LoadFileResult loadFileResult)
        {
            try
            {
                OlxStorage storage = new OlxStorage();
                return storage.LoadOlmMeasurement(filePath, OlxStorage.Options.Full);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                loadFileResult = LoadFileResult.RecognizedInvalid;
                Trace.WriteLine("Error in OFM Plug " + e);
            }
            catch (UnauthorizedAccessException)
            {
                loadFileResult = LoadFileResult.InSufficientRightsToOpen;
            }
            catch (System.Exception e)
            {
                Trace.WriteLine("Error in OFM Plug " + e.Message);
                loadFileResult = LoadFileResult.RecognizedInvalid;
            }

            return null;
        }

        public static void SaveJson(OlmMeasurement olmMeasurement, string fileName)
        {
            // Converts to the CIDM optical measurement model before serializing. File.Create
            // overwrites an existing file, and the using block closes it even if saving throws.
            OpticalMeasurement cidmOpticalMeasurement = Converter.ToOpticalMeasurement(olmMeasurement);

            var storage = new OlxStorage();
            using (var file = File.Create(fileName))
                storage.JsonStorage.Save(file, cidmOpticalMeasurement);
        }

        public static void SaveOlx(OlmMeasurement olmMeasurement, string fileName)
        {
            OlxStorage fileStorage = new OlxStorage();
            fileStorage.SaveOlmMeasurement(olmMeasurement, fileName, true);
        }

        #endregion
    }
}
