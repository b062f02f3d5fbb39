/*
 * Wraps one OPM power measurement from a test file and builds what the report views show for it:
 * the window status, the worst power per wavelength, the tone, the filter lists, the thresholds
 * and a result table. The constructor sets the duplex flag, the type and the direction, builds the
 * filter dictionary and then calls BuildMeasurementData. That order matters because the power and
 * tone fields insert their names into the OPM filter list. UpdateMeasurements picks a path by the
 * name of the edited field and rebuilds the parts affected. The measurement Status is accumulated
 * over fiber readings by SetFileStatus, where Fail outranks Error and Error outranks Pass.
 */
using System;
using System.Collections.Generic;

using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Olts.CommonClasses;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.Optical;
using Ppms = Ralsanex.FastReporter.Common.Properties.Resources;

using ResultUtilities = Ralsanex.FastReporter.Olts.OPM.OpmFileProcessing;

using Resource = Ralsanex.FastReporter.PPMPlug350.Properties.Resource;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

namespace Ralsanex.FastReporter.PPMPlug350.OPM
{
    internal sealed class OpmPowerMeasurement : BaseOpticalMeasurement
    {
        public OpmPowerMeasurement(ITestFile testFile) : base(testFile, ServiceRepository.ApplicationSetting, ServiceRepository.MatchingService) 
        {
            // The duplex flag is set before anything is built, because the result table built
            // later reads it back through OpmFileProcessing.IsDuplexMeasurement to decide which
            // fibers get rows.
            OpmFileProcessing.SetIsDuplexMeasurement(this);
            MeasurementType = Ppms.Power_MF;
            Direction = testFile.Direction;
            // FilterInfo must exist before BuildMeasurementData, since the power and tone field
            // builders look up and insert into FilterInfo[Resource.OPM_MF_Power].
            BuildFilterString();
            BuildMeasurementData();
        }

        public override void BuildMeasurementData()
        {
            CustomIdentifier.FillFirstCustomIdentifier(MeasurementReaderObject as OpticalMeasurement, Ppms.CABLE_ID);
            base.BuildMeasurementData();
            // Only the value is copied into the existing window status field. Building the field
            // also recomputes the Status property as a side effect.
            MeasurementWindowInfo.Status.Value = BuildMeasurementWindowStatus().Value;
            MeasurementWindowInfo.PlugSpecificFields = BuildMeasurementWindowPowerFields();
            // The result table reads MeasurementWindowInfo.MeasurementsIdFields and MeasurementId,
            // so it is built after the window information above.
            BuildResultInformation();
            MeasurementThresholds = OpmPowerThresholdInformation.BuildThresholdInformation(this);
        }

        /// <summary>
        /// Creates the type, direction, file name and measurement id fields. The id falls back to
        /// the test file's measurement count when there is no window info yet.
        /// </summary>
        private void BuildMeasurementWindow()
        {
            OpticalMeasurement opticalMeasurement = TestFile.DataReaderObject as OpticalMeasurement;
            new Field("Type", Resources.Type, Resources.Power_MF);
            new Field("Direction", Resources.Direction, Utilities.GetDirectionString(Direction));
            new Field("FullFileName", "FullFileName", TestFile.FileName);
            new Field("MeasurementID", "MeasurementID", MeasurementWindowInfo != null ? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);
        }

        /// <summary>
        /// Produces one field per wavelength holding that wavelength's worst power, then the tone
        /// field, then the identification fields. The id "opm power field " plus the raw key is
        /// what UpdatePowerUnit later uses to find the field again.
        /// </summary>
        FieldCollection BuildMeasurementWindowPowerFields()
        {
            FieldCollection fields = new FieldCollection();
            var measurement = MeasurementReaderObject as OpticalMeasurement;
            if (measurement != null)
            { 
                foreach (var item in OpmFileProcessing.GetWorstPowerReading(measurement))
                {
                    // The display name uses the key with the culture's decimal point, while the id
                    // below keeps the key unchanged.
                    var fieldName = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(item.Key) + " "+ Resource.Power;
                    var fieldId = "opm power field " + item.Key;
                    var fieldValue = OpmPowerFileProcessing.GetPowerValue(item.Value);
                    Field powerField = new Field(fieldId, fieldName, fieldValue);
                    powerField.SetVerdict(OpmFileProcessing.GetVerdict(item.Value.Status));
                    powerField.ShowVerditInMeasurementWindow = true;
                    // Each new name goes just before TestDateTime. Starting from Status,
                    // Identifiers, Type, Direction, TestDateTime, IndexOf gives 4, so the power
                    // name lands at 4 and TestDateTime moves to 5. The Contains check keeps
                    // rebuilds from adding duplicates.
                    if (!FilterInfo[Resource.OPM_MF_Power].Contains(fieldName))
                        FilterInfo[Resource.OPM_MF_Power].Insert(FilterInfo[Resource.OPM_MF_Power].IndexOf(Ppms.TestDateTime)
                        , fieldName); //add Power in index of Duration.
                    fields.Add(powerField);
                }
                // The tone field is only added when the reader object is an OpticalMeasurement,
                // but the identification fields below are added in both cases.
                BuildToneField(fields);
            }
            MeasurementWindowIdentificationInformation.AddIdentificationInfoToMeasurementWindow(fields, this);
            return fields;
        }
        private void BuildToneField(FieldCollection fields)
        {
            // resultData is null when the reader is not an OpticalMeasurement or its measurement
            // is not an OpmResult, and that null is passed on to GetToneValue.
            OpmResultData resultData = ((((MeasurementReaderObject as OpticalMeasurement)?.Measurement) as OpmResult))?.OpmResultData;
            Field toneField = new Field(Resource.Tone, Resource.Tone, OpmFileProcessing.GetToneValue(resultData));
            if (!FilterInfo[Resource.OPM_MF_Power].Contains(Resource.Tone))
                FilterInfo[Resource.OPM_MF_Power].Insert(FilterInfo[Resource.OPM_MF_Power].IndexOf(Ppms.TestDateTime), Resource.Tone);
            fields.Add(toneField);
        }
        
        private Field BuildMeasurementWindowStatus()
        {
            var result = (OpmResult)(MeasurementReaderObject as OpticalMeasurement)?.Measurement;
            // Status restarts at Pass on every call, so a rebuild after a threshold change can
            // move it from Fail back to Pass. With no result it stays Pass.
            Status = Verdict.Pass;
            if (result != null)
            { 
                // The skip list comes from the first row layout of the first expected connector.
                // It is built from an empty string when no expected connectors exist.
                string expectedConnector = string.Empty;
                if (result.OpmResultData.Connectors.ExpectedConnectors != null)
                {
                    expectedConnector = result.OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0];
                }
                List<int> fibersToSkip = OpmFileProcessing.FibersToSkip(expectedConnector);
                int fiberCount = 0;
                foreach (var measurement in result.OpmResultData.Measurements)
                {
                    // Fibers are numbered 1 to 12 and the numbering cycles, so the 14th
                    // measurement counts as fiber 2. Readings of fibers in the skip list never
                    // change the status.
                    if (fiberCount >= 12)
                        fiberCount = 0;
                    fiberCount++;
                    if (fibersToSkip.Contains(fiberCount))
                        continue;
                    foreach (var reading in measurement.Readings)
                    {
                        // Every reading of a counted fiber is fed to SetFileStatus, so one Fail
                        // anywhere makes the whole measurement Fail.
                        SetFileStatus(OpmFileProcessing.GetVerdict(reading.Status));
                    }
                }
            }
            return new Field("Status", Ppms.Status, OpmFileProcessing.GetStatus(Status));
        }
        /// <summary>
        /// Set the file status
        /// A Fail verdict always becomes the file status.
        /// An Error verdict becomes the file status unless the file has already failed.
        /// A Pass verdict becomes the file status only while the file has neither failed nor errored.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {
            // A verdict other than Fail, Error or Pass matches no branch and leaves Status
            // unchanged.
            if (currentState == Verdict.Fail)
            {
                Status = currentState;
            }
            else if (Status != Verdict.Fail && currentState == Verdict.Error)
            {
                Status = currentState;
            }
            else if (currentState == Verdict.Pass && Status != Verdict.Fail && Status != Verdict.Error)
            {
                Status = currentState;
            }
        }
        public override void UpdateMeasurements(Field field)
        {
            var applicationSettings = ServiceRepository.ApplicationSetting;
            OpticalMeasurement opmMeasurement = MeasurementReaderObject as OpticalMeasurement;
            switch (field.Name)
            {
                case "Direction":
                    if (TestFile.Direction != MeasurementDirection.Bidir | TestFile.Direction != MeasurementDirection.Unknown)
                    {
                        // Rewrites the direction on the measurement window, the file window and
                        // every fiber measurement, then marks the test file as modified.
                        UpdateDirection(field);
                        TestFile.IsModified = true;
                    }
                    break;
                case "Identification":
                    // Runs only while no measurement data has been built yet.
                    if (MeasurementData.Count == 0)
                        OpmIdentificationInformation.GetOpmIdentificationGroupInformation(opmMeasurement, TestFile.FileName, applicationSettings, Direction, MeasurementWindowInfo?.MeasurementId?.Value, false);
                    break;
                case "Power Unit":
                    UpdatePowerUnit();
                    break;
                case "Threshold":
                    // Thresholds are reapplied to the raw result data with the current settings
                    // before anything is rebuilt, so the verdicts read during the rebuild reflect
                    // the new limits.
                    OpmFileProcessing.ApplyThresholds((opmMeasurement?.Measurement as OpmResult)?.OpmResultData, ServiceRepository.ApplicationSetting);
                    BuildMeasurementData();
                    (TestFile as OpmTestFile)?.SetFileWindowStatus();
                    // SetFileWindowStatus recalculates TestFile.Status first; only after that is
                    // the status text for the file window updated.
                    TestFile.FileWindowInfo.Status.Value = OpmFileProcessing.GetStatus(TestFile.Status);
                    MeasurementThresholds = OpmPowerThresholdInformation.BuildThresholdInformation(this);
                    BuildResultInformation();
                    break;
                case "Rowlayout":
                    ((OpmResult)opmMeasurement.Measurement).OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0] = field.Value.ToString();
                    OpmFileProcessing.ApplyThresholds((opmMeasurement?.Measurement as OpmResult)?.OpmResultData, ServiceRepository.ApplicationSetting);
                    BuildMeasurementWindow();
                    (TestFile as OpmTestFile)?.SetFileWindowStatus();
                    TestFile.FileWindowInfo.Status.Value = OpmFileProcessing.GetStatus(TestFile.Status);
                    BuildResultInformation();
                    break;
                default:
                    // Any other field name falls through to the base class handling.
                    base.UpdateMeasurements(field);
                    break;
            }
        }

        private void UpdateDirection(Field field)
        {
            // The field value is unboxed directly, so it must hold a MeasurementDirection.
            TestFile.Direction = (MeasurementDirection)field.Value;
            Direction = (MeasurementDirection)field.Value;
            // Only AB and BA rewrite the window direction texts. Any other direction keeps the
            // previous text.
            switch (Direction)
            {
                case MeasurementDirection.AB:
                    MeasurementWindowInfo.Direction.Value = "A->B";
                    TestFile.FileWindowInfo.Direction.Value = "A->B";
                    break;

                case MeasurementDirection.BA:
                    MeasurementWindowInfo.Direction.Value = "B->A";
                    TestFile.FileWindowInfo.Direction.Value = "B->A";
                    break;
                    
            }
            var opmMeasurement = MeasurementReaderObject as OpticalMeasurement;
            UpdateDirection(((OpmResult)opmMeasurement?.Measurement)?.OpmResultData.Measurements);
            var applicationSettings = ServiceRepository.ApplicationSetting;
            // The identification group is rebuilt with the new direction and then replaces the
            // existing Identification entry, or is added if none exists.
            var identificationGroups = new Groups(Resources.Identification, OpmIdentificationInformation.GetOpmIdentificationGroupInformation(opmMeasurement, TestFile.FileName, applicationSettings, Direction, MeasurementWindowInfo?.MeasurementId?.Value, false));
            FillMeasurementData(identificationGroups);
            // Model and serial number are copied only for the locations present in the rebuilt
            // group. The indexers expect the A_B_ and B_A_ keys to already exist in
            // PlugSpecificFields.
            if (MeasurementData[Resources.Identification].GroupsList[Resources.LocationA] != null)
            {
                MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value = MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationA].Fields["Unit model"].DisplayValue;
                MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value = MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationA].Fields["Unit Serial Number"].DisplayValue;
            }
            if (MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]  != null)
            {
                MeasurementWindowInfo.PlugSpecificFields["B_A_MODEL"].Value = MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationB].Fields["Unit model"].DisplayValue;
                MeasurementWindowInfo.PlugSpecificFields["B_A_SERIAL_NUMBER"].Value = MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationB].Fields["Unit Serial Number"].DisplayValue;
            }
        }
        /// <summary>
        /// Writes the direction in the OPM-MF string form onto each fiber measurement of the
        /// result.
        /// </summary>
        private void UpdateDirection(OpmMeasurement[] measurement)
        {
            foreach (var measurementDetails in measurement)
            {
                measurementDetails.Direction = Utilities.GetDirectionStringForOpmMf(Direction);
            }
        }

        /// <summary>
        /// Function to fill the data collection
        /// </summary>
        /// <param name="identificationGroups">Represents the identification group string collection</param>
        private void FillMeasurementData(Groups identificationGroups)
        {
            // Replaces the Identification entry by key when data already exists; otherwise the
            // group is added as the first entry.
            if (MeasurementData.Count > 0)
                MeasurementData[Resources.Identification] = identificationGroups;
            else
                MeasurementData.Add(identificationGroups);
        }

        /// <summary>
        /// Rebuilds thresholds and the result table for the new unit, then updates the value of
        /// each worst-power window field. It relies on the ids that
        /// BuildMeasurementWindowPowerFields created.
        /// </summary>
        private void UpdatePowerUnit()
        {
            MeasurementThresholds = OpmPowerThresholdInformation.BuildThresholdInformation(this);
            BuildResultInformation();
            var measurement = MeasurementReaderObject as OpticalMeasurement;          
            foreach (var item in OpmFileProcessing.GetWorstPowerReading(measurement))
            {
                var fieldId = "opm power field " + item.Key;
                var fieldValue = OpmPowerFileProcessing.GetPowerValue(item.Value);
                MeasurementWindowInfo.PlugSpecificFields[fieldId].Value = fieldValue;
            }
        }

        /// <summary>
        /// Maps each filter category to its list of column names. The OPM list starts short and
        /// grows as power and tone names are inserted.
        /// </summary>
        private void BuildFilterString()
        {
            FilterInfo = new Dictionary<string, List<string>>
                {
                    { Resource.OPM_MF_Power , BuildOpmFilterString()},
                    { Resource.MeasurementLocation, FilterStrings.BuildLocationFilterString() },
                    { Resource.MeasurementInstruments, FilterStrings.BuildInstrumentsFilterString() },
                    { Resource.MeasurementJob, FilterStrings.BuildJobFilterString() },
                    { Resource.MeasurementOperators , FilterStrings.BuildOperatorsFilterString() }
                };
        }

       /// <summary>
       /// TestDateTime stays last so that it can serve as the insertion point for the power and
       /// tone names.
       /// </summary>
       private static List<string> BuildOpmFilterString()
        {
            return new List<string>
                        {
                         Ppms.Status,
                         Ppms.Identifiers,
                         Ppms.Type,
                         Ppms.Direction,
                         Ppms.TestDateTime
                        };
        }

        protected override void BuildResultInformation()
        {
            // The table is cleared first, so repeated rebuilds leave exactly one power table.
            MeasurementResultData.Clear();

            MeasurementResultData.Add(OpmPowerResultInformation.BuildOpmMfPowerTable(this));
        }
    }
}
