/*
 * Contracts for loading measurement files. IFileServices loads or reloads a file from a path, a
 * job file entry or a job test point; each load returns a LoadFileResult and hands the loaded
 * ITestFile back through a ref parameter. It can also merge measurements. IFileServicesExtended
 * carries files to refresh, keyed by string, plus two message texts.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts.Classes;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IFileServices
    {
        IPlugService PlugService { get; }
        /// <summary>
        /// Because testFile is passed by ref, the caller's variable is the one that receives the
        /// loaded file.
        /// </summary>
        LoadFileResult LoadFile(String filePath, MeasurementDirection fileDirection, ref ITestFile testFile);
        LoadFileResult ReloadFile(String filePath, MeasurementDirection fileDirection, ref ITestFile testFile);
        LoadFileResult LoadFile(KeyValuePair<Guid, String> filePath, KeyValuePair<Guid, JobFileData> fileToAdd, MeasurementDirection fileDirection, ref ITestFile testFile);
        LoadFileResult LoadFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile);
        void MergeMeasurements(List<IMeasurement> measurements);

    }
    public interface IFileServicesExtended
    {
        Dictionary<string, ITestFile> RefreshFileList { get; set; }

        string SaveFileInSameFormatMessage { get; set; }

        string ReplaceOriginalFileMessage { get; set; }
    }

}
