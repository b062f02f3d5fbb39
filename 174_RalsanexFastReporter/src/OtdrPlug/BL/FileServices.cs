/*
 * Loads OTDR trace files into ITestFile objects and turns each outcome into a LoadFileResult.
 * Files ending in .trcx go to the AXS loader. Other files go through LoadOtdrFile, which converts
 * the data, builds an OtdrFile according to the OEM id, flags traces whose cursors need fixing and
 * then refreshes the plug service's matching rule. Each successful load registers this instance's
 * PlugService on the test file and makes it the primary service. Job files use their own overload,
 * which wraps the converted data in an OtdrJobFile.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.ProductManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.FastReporter.OtdrPlug.BL
{
    public sealed class FileServices : IFileServices
    {
        public IPlugService PlugService { get; }

        public FileServices(IPlugService plugService) => PlugService = plugService;

        #region IFileServices

        /// <summary>
        /// The extension check ignores case, so "T.TRCX" also goes to the AXS loader. That path
        /// attaches the plug service itself because it skips GetLoadFileResult.
        /// </summary>
        public LoadFileResult LoadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            if (Path.GetExtension(filePath).Equals(".trcx", StringComparison.InvariantCultureIgnoreCase))
            {
                var result = AxsFileOperations.LoadAxsFile(filePath, fileDirection, ref testFile);
                if (result != LoadFileResult.LoadedSuccessfully)
                    return result;

                testFile.Service.Add(PlugService);
                testFile.PrimaryPlugService = PlugService;

                return result;
            }

            return LoadOtdrFile(filePath, fileDirection, ref testFile);
        }

        /// <summary>
        /// Reloads always take the non-AXS path with isReload set. Cursors are then fixed in the
        /// data instead of being reported as SorFixCursorNeeded.
        /// </summary>
        public LoadFileResult ReloadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            return LoadOtdrFile(filePath, fileDirection, ref testFile, true);
        }

        public LoadFileResult LoadFile(KeyValuePair<Guid, string> filePath, KeyValuePair<Guid, JobFileData> fileToAdd, MeasurementDirection fileDirection,
             ref ITestFile testFile)
        {
            // This AlreadyOpened value is what comes back when the job file's path does not exist.
            var loadFileResult = LoadFileResult.AlreadyOpened;
            var fileConverter = new Ralsanex.Otdr.FileConverter();

            if (!File.Exists(fileToAdd.Value.FilePath))
                return loadFileResult;

            try
            {
                Ralsanex.Otdr.FileFormat fileFormat;
                var otdrData = fileConverter.Load(fileToAdd.Value.FilePath, out fileFormat);

                // With no existing test file, the job file is built from the key and path.
                // Otherwise it is built around the existing test file, which the ref parameter
                // then replaces.
                testFile = testFile == null ? new OtdrJobFile(otdrData, fileFormat, filePath.Key, filePath.Value, fileToAdd) : new OtdrJobFile(otdrData, fileFormat, filePath.Key, testFile, fileToAdd);
                loadFileResult = LoadFileResult.LoadedSuccessfully;

                return GetLoadFileResult(testFile, loadFileResult);
            }
            catch (Exception)
            {
                // This catch returns directly and never reaches GetLoadFileResult, so the 64-bit
                // remapping to UnrecognizedFile does not apply here.
                return LoadFileResult.RecognizedInvalid;
            }
        }

        /// <summary>
        /// Ignores all of its arguments and always reports AlreadyOpened.
        /// </summary>
        public LoadFileResult LoadFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile)
        {
            return LoadFileResult.AlreadyOpened;
        }

        public void MergeMeasurements(List<IMeasurement> measurements)
        {
            // Nothing to do.
        }

        #endregion

        public LoadFileResult LoadOtdrFile(string fileName, MeasurementDirection fileDirection, ref ITestFile testFile, bool isReload = false)
        {
            var loadFileResult = LoadFileResult.AlreadyOpened;
            // isJobValidator is false here, so bidirectional files are accepted. The matching rule
            // is refreshed after every read, whether the read succeeded or failed.
            ReadFile(fileName, ref testFile, ref loadFileResult, fileDirection, false, isReload);
            (PlugService as OtdrPlugServices)?.SetMatchingRule();

            return GetLoadFileResult(testFile, loadFileResult);
        }

        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        private readonly FeatureController featureController = ServiceRepository.FeatureController;

        /// <summary>
        /// Serialises conversion of files whose extension contains "ftb". Files in any other format
        /// are converted without taking the lock.
        /// </summary>
        readonly object lockObj = new object();


        private OtdrData LoadOtdrData(string filePath, out Ralsanex.Otdr.FileFormat fileFormat)
        {
            var fileConverter = new Ralsanex.Otdr.FileConverter();
            // IndexOf matches anywhere in the extension and ignores case, so ".ftb", ".FTB" and
            // ".ftbx" all take the locked path.
            if (Path.GetExtension(filePath).IndexOf("ftb", StringComparison.OrdinalIgnoreCase) < 0)
                return fileConverter.Load(filePath, out fileFormat);

            lock (lockObj)
                return fileConverter.Load(filePath, out fileFormat);
        }

        /// <summary>
        /// Every exception is caught and stored in loadFileResult as a code. If the failure happens
        /// before CheckFileType, testFile keeps its earlier value.
        /// </summary>
        public void ReadFile(string filePath, ref ITestFile testFile, ref LoadFileResult loadFileResult, MeasurementDirection fileDirection, bool isJobValidator = false, bool isReload = false)
        {
            try
            {
                var otdrData = LoadOtdrData(filePath, out var fileFormat);

                // Validator runs reject bidirectional SOR and FTB files before any test file is
                // built.
                if (isJobValidator &&
                    (fileFormat == Ralsanex.Otdr.FileFormat.SorBidirectional || fileFormat == Ralsanex.Otdr.FileFormat.FtbBidirectional))
                {
                    loadFileResult = LoadFileResult.RecognizedInvalid;
                    return;
                }

                // On a reload, the cursors are fixed before CheckFileType, so the test file is
                // built from the corrected trace.
                if (isReload)
                    FixSorCursor(otdrData);

                loadFileResult = CheckFileType(out testFile, otdrData, fileDirection, filePath, fileFormat);

                // Applies only to first loads outside the validator, where the format value has
                // bit 2 set and there is at least one single-pulse trace. If the first trace needs
                // its cursors fixed, this result overrides whatever CheckFileType returned.
                if (!isReload && !isJobValidator && ((int)fileFormat & 2) == 2 && otdrData.SinglePulseTraces?.Count > 0 &&
                    new EventAnalysis(otdrData.SinglePulseTraces[0]).IsFixCursorsNeeded)
                    loadFileResult = LoadFileResult.SorFixCursorNeeded;
            }
            catch (UnauthorizedAccessException)
            {
                loadFileResult = LoadFileResult.InSufficientRightsToOpen;
            }
            catch (COMException)
            {
                loadFileResult = LoadFileResult.RecognizedInvalid;
            }
            catch (Exception)
            {
                // An earlier InSufficientRightsToOpen value is kept, and any other failure becomes
                // RecognizedInvalid.
                if (loadFileResult != LoadFileResult.InSufficientRightsToOpen)
                    loadFileResult = LoadFileResult.RecognizedInvalid;
            }
        }

        private static void FixSorCursor(OtdrData otdrData)
        {
            // A null or empty trace list is skipped. Only the first single-pulse trace is checked
            // and fixed.
            if (!(otdrData.SinglePulseTraces is { Count: >0 }))
                return;

            var eventAnalysis = new EventAnalysis(otdrData.SinglePulseTraces[0]);

            if (!eventAnalysis.IsFixCursorsNeeded)
                return;

            eventAnalysis.FixCursors();
        }

        private LoadFileResult GetLoadFileResult(ITestFile testFile, LoadFileResult loadFileResult)
        {
            // When IsFr64Bit is set, RecognizedInvalid is reported as UnrecognizedFile. A null
            // FeatureController counts as not 64-bit.
            if ((ServiceRepository.FeatureController?.IsFr64Bit ?? false) && loadFileResult == LoadFileResult.RecognizedInvalid)
                loadFileResult = LoadFileResult.UnrecognizedFile;

            switch (loadFileResult)
            {
                // Both success codes attach the plug service. A null test file is returned with
                // its code unchanged.
                case LoadFileResult.LoadedSuccessfully:
                case LoadFileResult.SorFixCursorNeeded:
                    if (testFile == null)
                        return loadFileResult;

                    testFile.Service.Add(PlugService);
                    testFile.PrimaryPlugService = PlugService;

                    break;
            }

            return loadFileResult;
        }

        /// <summary>
        /// A missing controller or OEM 0 accepts any format. OEM 1 first rejects the Unknown
        /// format. Any other OEM builds nothing and returns AlreadyOpened. In every case a file
        /// with no measurements is dropped as RecognizedInvalid.
        /// </summary>
        private static LoadFileResult CheckFileType(out ITestFile testFile, OtdrData otdrData, MeasurementDirection fileDirection, string filePath, Ralsanex.Otdr.FileFormat fileFormat)
        {
            testFile = null;

            if (ServiceRepository.FeatureController == null || ServiceRepository.FeatureController?.OemId == 0)
            {
                testFile = new OtdrFile(otdrData, fileDirection, filePath, false, fileFormat, "", "");
                if (testFile.Measurements.Count == 0)
                {
                    testFile = null;
                    return LoadFileResult.RecognizedInvalid;
                }

                return LoadFileResult.LoadedSuccessfully;
            }

            if (ServiceRepository.FeatureController.OemId == 1)
            {
                if (fileFormat == Ralsanex.Otdr.FileFormat.Unknown)
                {
                    testFile = null;
                    return LoadFileResult.RecognizedInvalid;
                }

                testFile = new OtdrFile(otdrData, fileDirection, filePath, false, fileFormat, "", "");
                if (testFile.Measurements.Count == 0)
                {
                    testFile = null;
                    return LoadFileResult.RecognizedInvalid;
                }

                return LoadFileResult.LoadedSuccessfully;
            }

            return LoadFileResult.AlreadyOpened;
        }
    }
}
