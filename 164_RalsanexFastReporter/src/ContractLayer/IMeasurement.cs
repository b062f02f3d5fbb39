/*
 * Contract every measurement must meet: its type and display type, field of application,
 * direction, verdict and acquisition time; its grouped data and result tables; its matching and
 * threshold collections; and the ITestFile it belongs to. Callers update it one field at a time
 * through UpdateMeasurements, rebuild its data with BuildMeasurementData, and refresh its matching
 * identifiers with UpdateMatchingIdentifiers.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts.Classes;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IMeasurement
    {
        String MeasurementType { get; set; }
        String DisplayType { get; set; }
        Boolean CanBeDeleted { get; set; }
        Boolean CanBeMerged { get; set; }
        GroupsCollection MeasurementData { get; set; }
        FieldOfApplication FieldOfApplication { get; set; }
        Dictionary<String, List<String>> FilterInfo { get; set; }
        MeasurementWindowInfo MeasurementWindowInfo { get; set; }
        FieldCollection MatchingInfo { get; set; }
        ThresholdItemCollection MeasurementThresholds { get; set; }
        ThresholdItemCollection CustomThresholds { get; set; }
        List<String> GetIdentifiersForMainMeasurement();
        Object MeasurementReaderObject { get; set; }
        ITestFile TestFile { get; set; }
        /// <summary>
        /// Looked up by table name through ResultDataTableCollection, whose name getter returns
        /// null for an unknown name.
        /// </summary>
        ResultDataTableCollection MeasurementResultData { get; set; }
        MeasurementDirection Direction { get; set; }
        Verdict Status { get; set; }
        CustomPropertiesCollection CustomProperties { get; }
        void UpdateMeasurements(Field field);
        void BuildMeasurementData();
        /// <summary>
        /// This overload takes an IMeasurement; it does not override Object.Equals.
        /// </summary>
        Boolean Equals(IMeasurement measurementToCompare);
        DateTime AcquisitionDateTime { get; set; }
        Boolean SelectMeasurementWithFileSelection { get; set; }
        Boolean SupportMainMeasurement { get; set; }
        void UpdateMatchingIdentifiers();
        void ShowDiagnostics();
        JobFileData JobFileDetails { get; set; }
    }
}
