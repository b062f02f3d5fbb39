/*
 * Wraps a probe's optical data as a report file: each supported measure becomes one or more
 * ProbeMeasurement entries, and edited connector ID and frame fields are written back into the
 * underlying measure objects. InitMeasurements runs on load, keeps only measure types listed in
 * ProbeFileSettings.ProbeSupportedMeasurement, and then sets FileType from the isMpoFile flag.
 * UpdatePlugSpecificFields matches the edited field's caption against resource strings, ignoring
 * case, and sends each measurement whose type is "FIP" to UpdateConnectorId or UpdateFrame.
 * UpdateIdentifierInfo builds its text from the first measurement only.
 */
using System;
using System.Linq;
using System.Text;

using Ralsanex.Fip.Models;
using Ralsanex.Report.Module.Common;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;

using PD = Ralsanex.FastReporter.ProbePlug.Properties;

using FRC = Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer;
using System.Windows.Forms;
using System.Data;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.FastReporter.Probe;
using System.IO;
using Ralsanex.Compliance.Probe;
using Ralsanex.Compliance.Common;
using Com.Dorlerex.Models;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    internal class ProbeFile : BaseProbeFile
    {
        /// <summary>
        /// Overwritten for every supported measure, so after InitMeasurements it reflects only the
        /// last supported measure, and it stays false when none is supported.
        /// </summary>
        private bool isMpoFile; // True if current file is a MF FIP file

        public ProbeFile(OpticalData probeOptFile, string fileName, MeasurementDirection fileDirection, IFastReporterServicesProvider fastReporterServices)
            : base(probeOptFile, fileName, fileDirection, fastReporterServices) { }

        /// <summary>
        /// Initializes file opened by fast reporter 
        /// </summary>
        /// <param name="testFile"></param>
        public ProbeFile(ITestFile testFile, IFastReporterServicesProvider fastReporterServices)
            : base(testFile, fastReporterServices)
        {

        }

        /// <summary>
        /// Initialize Measurements
        /// </summary>
        /// <param name="probeOptFile"></param>
        protected override void InitMeasurements(OpticalData probeOptFile)
        {
            foreach (Kernos.Optical.Measure measure in probeOptFile.Measures)
            {
                // Measures whose type is not in the supported list are skipped and produce no
                // measurement at all.
                if (ProbeFileSettings.ProbeSupportedMeasurement.Contains(measure.MeasureType))
                {
                    // Represent file extension from file path
                    string extension = Path.GetExtension(FileName).ToUpper();
                    // The extension is upper-cased before use, so "scan.png" passes ".PNG" along
                    // with the measure.
                    ProbeOperations.SetCommentForImageMes(extension, measure);

                    // A multi-fiber measure becomes one ProbeMeasurement per FiberResults entry,
                    // with the loop index as the fiber index; twelve fiber results give twelve
                    // measurements, indexed 0 to 11, all sharing the same measure object.
                    if (measure is CmaxV2MultiMeasures3Images)
                    {
                        isMpoFile = true;
                        for (int i = 0; i < (measure as CmaxV2MultiMeasures3Images).FiberResults.Count; i++)
                        {
                            ProbeMeasurement probeMeasurement = new ProbeMeasurement(measure, this, i);
                            Measurements.Add(probeMeasurement);
                        }
                    }
                    else
                    {
                        isMpoFile = false;
                        // A single measure always maps to exactly one measurement with fiber index
                        // 0.
                        ProbeMeasurement probeMeasurement = new ProbeMeasurement(measure, this, 0);
                        Measurements.Add(probeMeasurement);
                    }
                }
            }

            // Runs after the loop, so FileType follows the last supported measure, even when the
            // file mixes single and multi-fiber measures.
            SetFileType();
        }

        private void SetFileType()
        {
            FileType = isMpoFile ? "MF FIP" : "FIP";
        }

        /// <summary>
        /// Updates This Plug specific fields
        /// </summary>
        protected override void UpdatePlugSpecificFields(FRC.Field field)
        {
            // Both sides are lower-cased, so "Connector ID" and "connector id" count as the same
            // caption.
            if (PD.Resources.ConnectorID.ToLower() == field.Caption.ToLower())
            {
                foreach (FRC.IMeasurement measurement in Measurements)
                {
                    if (measurement.MeasurementType == "FIP")
                    {
                        UpdateConnectorId(field, measurement);
                    }
                }
            }
            else if (ServiceRepository.CommonResourceManager.GetString("Frame").ToLower() == field.Caption.ToLower())
            {
                // A new field named "Identifiers5" is built from the incoming caption and display
                // value, and it is handed to UpdateFrame in place of the incoming field.
                FRC.Field editField = new FRC.Field("Identifiers5", field.Caption, field.DisplayValue);
                foreach (FRC.IMeasurement measurement in Measurements)
                {
                    if (measurement.MeasurementType == "FIP")
                    {
                        UpdateFrame(editField, measurement);
                    }
                }
                // Called once, after every FIP measurement has been updated, because UpdateFrame
                // does not queue any refresh itself.
                MeasurementsToRefresh(field);
            }
        }

        /// <summary>
        /// Update Connector ID
        /// </summary>
        /// <param name="field"></param>
        private void UpdateConnectorId(FRC.Field field, FRC.IMeasurement measurement)
        {
            // Only CmaxV2Measure and CmaxV2MultiMeasures3Images reader objects are handled; for
            // any other reader type the measurement is left unchanged.
            if (measurement.MeasurementReaderObject is CmaxV2Measure)
            {
                CmaxV2Measure cmaxV2Measure = measurement.MeasurementReaderObject as CmaxV2Measure;
                if (cmaxV2Measure != null)
                {
                    // The measure is written only when its connector ID differs from the field's
                    // display value, and the value stored is field.Value converted to a string.
                    if (cmaxV2Measure.ConnectorId != field.DisplayValue)
                        cmaxV2Measure.ConnectorId = field.Value.ToString();
                    // The field of the same name in the Identification/Identifiers group takes the
                    // new value. Matching fields are then synced through the base class, and the
                    // measurement is queued for refresh.
                    measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")]
                        .Fields[field.Name].Value = field.Value;
                    base.UpdateMatchingFields(measurement);
                    ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).MeasurementsToRefresh.Add(measurement);
                }
            }
            else if (measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images)
            {
                // Follows the same steps as the single-measure branch, but for the multi-fiber
                // measure type.
                CmaxV2MultiMeasures3Images cmaxV2MultiMeasure = measurement.MeasurementReaderObject as CmaxV2MultiMeasures3Images;
                if (cmaxV2MultiMeasure != null)
                {
                    if (cmaxV2MultiMeasure.ConnectorId != field.DisplayValue)
                        cmaxV2MultiMeasure.ConnectorId = field.Value.ToString();
                    measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")]
                        .Fields[field.Name].Value = field.Value;
                    base.UpdateMatchingFields(measurement);
                    ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).MeasurementsToRefresh.Add(measurement);
                }
            }
        }

        /// <summary>
        /// Unlike UpdateConnectorId, this method replaces the whole Identifiers group instead of
        /// setting one field, and it leaves refreshing to the caller.
        /// </summary>
        private void UpdateFrame(FRC.Field field, FRC.IMeasurement measurement)
        {
            if (measurement.MeasurementReaderObject is CmaxV2Measure)
            {
                CmaxV2Measure cmaxV2Measure = measurement.MeasurementReaderObject as CmaxV2Measure;
                if (cmaxV2Measure != null)
                {
                    // The frame is written only when it differs from the field's display value,
                    // and the value stored is field.Value converted to a string.
                    if (cmaxV2Measure.Frame != field.DisplayValue)
                        cmaxV2Measure.Frame = field.Value.ToString();
                    // Get to manage custom identifiers
                    ProbeIdentificationInformations probeIdentificationInformations = new ProbeIdentificationInformations();

                    // The group is rebuilt from the measure, which now holds the new frame, and
                    // keyed by this measurement's ID, so any earlier edits made directly to that
                    // group are discarded.
                    measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")]
                        = probeIdentificationInformations.GetCustomIdentifiers(cmaxV2Measure, Ralsanex.FastReporter.Common.Utilities.GetMeasurementIdByMeasurement(measurement));
                }
            }
            else if (measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images)
            {
                CmaxV2MultiMeasures3Images cmaxV2MultiMeasure = measurement.MeasurementReaderObject as CmaxV2MultiMeasures3Images;
                if (cmaxV2MultiMeasure != null)
                {
                    if (cmaxV2MultiMeasure.Frame != field.DisplayValue)
                        cmaxV2MultiMeasure.Frame = field.Value.ToString();
                    // Get to manage custom identifiers
                    ProbeIdentificationInformations probeIdentificationInformations = new ProbeIdentificationInformations();

                    // Rebuilds the group in the same way for the multi-fiber measure.
                    measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")]
                        = probeIdentificationInformations.GetCustomIdentifiers(cmaxV2MultiMeasure, Ralsanex.FastReporter.Common.Utilities.GetMeasurementIdByMeasurement(measurement));
                }
            }
        }

        protected override string UpdateIdentifierInfo()
        {
            // Only the first entry of Measurements is used; for a multi-fiber file this is the
            // fiber at index 0 of the first supported measure.
            return ProbeFileProcessing.GetIdentifierWithMpoIndexInfo(Measurements[0]);
        }
    }
}
