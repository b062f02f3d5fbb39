/*
 * Contracts for a loaded measurement file. ITestFile holds the file's measurements and reader
 * object, flags for the save, export and upload operations it supports, its verdict, matching data
 * and server state, and the plug-in services that handle it. It also offers deleting measurements,
 * saving as another file, and changing direction. ITestFile2 adds whether a virtual BDR can be
 * created, and ITestFileStatus lets a file set its own status.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts.Classes;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface ITestFile
    {
        string FileName { get; set; }
        Object DataReaderObject { get; set; }
        String FileType { get; set; }
        List<IMeasurement> Measurements { get; set; }
        Boolean IsReadOnly { get; set; }
        Boolean IsFileInMemory { get; set; }
        Dictionary<String, List<String>> FilterInfo { get; set; }
        FilesWindowInfo FileWindowInfo { get; set; }
        Boolean IsModified { get; set; }
        MeasurementDirection Direction { get; set; }
        Boolean IsSaveAsSupported { get; set; }
        Boolean IsUploadToExchangeSupported { get; set; }
        Boolean IsExportToJsonSupported { get; set; }
        int MaximumDegreeOfParallelismForUploadToExchange { get; set; }
        List<String> SaveAsSupportedExtensions { get; set; }
        Boolean IsSaveSupported { get; }
        Boolean IsTextExportSupported { get; set; }
        Boolean IsOptionalSaveSupported { get; set; }
        Boolean IsOptionalSaveFieldsModified { get; set; }
        Boolean ModifiedForCheckIn { get; set; }
        List<IPlugService> Service { get; set; }
        Int32 FiberCount { get; set; }
        Verdict Status { get; set; }
        List<string> MatchingInformation { get; set; }
        /// <summary>
        /// Keyed by Int32, so each key holds one list of linked measurements.
        /// </summary>
        Dictionary<Int32, List<IMeasurement>> LinkedMeasurements { get; set; }
        ServerState EcState { get; set; }
        void UpdateTestFile(List<Field> fields);
        Boolean IsDirectionChangeSupported { get; set; }
        Boolean IsReverseDirectionMatchingSupported { get; set; }
        MatchingPriority MatchingPriority { get; set; }
        String InstanceId { get; set; }
        IPlugService PrimaryPlugService { get; set; }
        CustomPropertiesCollection CustomProperties { get; }

        /// <summary>
        /// Returns a Boolean and writes its message into the ref string, so the caller's variable
        /// receives the text.
        /// </summary>
        Boolean DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults);
        /// <summary>
        /// Returns the files written through saveAsFilesList. The ok-to-all and no-to-all answers
        /// travel in and out through ref flags, so an answer given during the call is visible to
        /// the caller afterwards.
        /// </summary>
        Boolean SaveAsFile(String strNewFilePath, String strSelectedFilter, out List<String> saveAsFilesList, ref Boolean isOkToAllMessage, ref Boolean isNoToAllMessage);

        void UpdateFileDirection();

        Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData();
    }
    public interface ITestFile2 : ITestFile
    {
        Boolean CanCreateVirtualBdr { get; }
    }

    public interface ITestFileStatus
    {
        void SetFileStatus();
    }
}
