/*
 * Implements file loading for the OFM plug by passing plain file paths and local job files to
 * OfmFileOperations, together with the plug service given at construction. The reload overload and
 * the GUID-keyed job file overload return RecognizedInvalid, and measurement merging does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Ofm.FileProcessing;

namespace Ralsanex.FastReporter.OfmPlug.BL
{
    internal sealed class FileServices : IFileServices
    {
        public FileServices(IPlugService plugService) => PlugService = plugService;

        #region Internal Properties
        public IPlugService PlugService { get; }
        #endregion


        #region Public Methods
        /// <summary>
        /// The direction argument is ignored; the application settings from ServiceRepository are
        /// passed along with the plug service, and testFile is filled by reference.
        /// </summary>
        public LoadFileResult LoadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile) => OfmFileOperations.LoadOfmTestFile(filePath, ref testFile, PlugService, ServiceRepository.ApplicationSetting);

        public LoadFileResult ReloadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile) => LoadFileResult.RecognizedInvalid;

        public LoadFileResult LoadFile(KeyValuePair<Guid, string> filePath, KeyValuePair<Guid, JobFileData> fileToAdd, MeasurementDirection fileDirection, ref ITestFile testFile) => LoadFileResult.RecognizedInvalid;

        /// <summary>
        /// Unlike the plain path overload, no application settings are passed here.
        /// </summary>
        public LoadFileResult LoadFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile) => OfmFileOperations.LoadOfmLocalJobFile(jobPath, jobId, jobName, testPointInformation, PlugService, ref testFile);

        public void MergeMeasurements(List<IMeasurement> measurements)
        {
            // Virtual test file isn't supported: Merging of measurements
        }
        #endregion
    }
}
