/*
 * Builds the measurement window for an OPM loss measurement and keeps it current as fields are
 * edited. It works out an overall verdict from per-fiber readings and polarity, and assembles the
 * loss, length, polarity and fiber type fields. UpdateMeasurements dispatches on the edited
 * field's name. Threshold, polarity and row-layout edits reapply thresholds and rebuild the window
 * through BuildAndRefreshOtherWindows. Both the status builder and the loss builder walk the
 * measurements in repeating groups of twelve positions and skip the positions excluded by the row
 * layout. The shared Status is reset by BuildMeasurementWindowStatus and only escalated by
 * SetFileStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.Optical;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// Measurement window logic for OPM loss results read into an OpticalMeasurement whose
    /// Measurement is an OpmResult; most builders cast to OpmResult without checking.
    /// </summary>
    public class OpmBaseLossMeasurement : BaseOpticalMeasurement
    {
        /// <summary>
        /// Number of fiber positions in one row. The position counter wraps after this, so the 13th
        /// measurement in the list is treated as position 1 again.
        /// </summary>
        private const int FibersPerRow = 12;

        /// <summary>
        /// Adds no state of its own; everything is passed to the base measurement.
        /// </summary>
        public OpmBaseLossMeasurement(ITestFile testFile, IApplicationSetting applicationSetting, IMatchingService matchingService)
            : base(testFile, applicationSetting, matchingService)
        {
        }

        internal OltsMeasurementunit MeasurementReferenceUnit { get; set; } 

        #region Update measurement

        /// <summary>
        /// Updates the measurement.
        /// </summary>
        /// <param name="field">The field.</param>
        public override void UpdateMeasurements(Field field)
        {
            // Yields null when the reader object is not an OpticalMeasurement. The Polarity case
            // checks for this, and BuildAndRefreshOtherWindows passes null through its
            // null-conditional calls.
            var opticalMeasurement = MeasurementReaderObject as OpticalMeasurement;

            switch (field.Name)
            {
                // Merged bidirectional files (Bidir or AB_BA) return early, leaving the direction,
                // labels and modified flag untouched.
                case "Direction":
                    // this will not apply for merged file
                    if (TestFile.Direction == MeasurementDirection.Bidir || TestFile.Direction == MeasurementDirection.AB_BA)
                    {
                        return;
                    }

                    UpdateDirection(field);
                    // Flags the test file as changed after the direction and identification data
                    // have been rewritten.
                    TestFile.IsModified = true;
                    break;
                case "Threshold":
                    // Reapplies thresholds and rebuilds the window first, so that the threshold
                    // and result information built next see the updated verdicts.
                    BuildAndRefreshOtherWindows(opticalMeasurement);
                    BuildThreshold();
                    BuildResultInformation();
                    break;

                // A distance unit change only affects how values are shown, so only the window is
                // rebuilt and no thresholds are reapplied.
                case "DISTANCEUNIT":
                    BuildMeasurementWindow();
                    break;
                case "Polarity":
                    if (opticalMeasurement != null)
                    {
                        ((OpmResult)opticalMeasurement.Measurement).OpmResultData.Connectors.ExpectedConnectors.PolarityType =
                            OpmFileProcessing.ConvertStringToPolarity(field);
                        // The new expected polarity type is set first, so that reapplying the
                        // polarity threshold here compares against it.
                        BuildAndRefreshOtherWindows(opticalMeasurement);
                        BuildResultInformation();
                    }
                    break;
                case "Rowlayout":
                    var result = (OpmResult)opticalMeasurement.Measurement;
                    if (result.OpmResultData.Connectors != null)
                    {
                        // Only the first row layout of the first expected connector is replaced.
                        // This is the same slot the status and loss builders read to decide which
                        // fiber positions to skip.
                        result.OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0] = field.Value.ToString();
                        BuildAndRefreshOtherWindows(opticalMeasurement);
                        BuildResultInformation();
                    }
                    break;
                default:
                    // Any other field name is handled by the base measurement.
                    base.UpdateMeasurements(field);
                    break;
            }
        }

        /// <summary>
        /// Reapplies the configured thresholds and the polarity threshold to the result data,
        /// rebuilds the measurement window, then copies the file's status into the file window.
        /// Thresholds must run before the rebuild so the recomputed verdicts appear in it.
        /// </summary>
        private void BuildAndRefreshOtherWindows(OpticalMeasurement opticalMeasurement)
        {
            OpmFileProcessing.ApplyThresholds(((OpmResult)opticalMeasurement?.Measurement)?.OpmResultData, ServiceRepository.ApplicationSetting);
            OpmLossThresholdInformation.ApplyPolarityThreshold(((OpmResult)opticalMeasurement?.Measurement)?.OpmResultData);

            BuildMeasurementWindow();
            ((OpmTestFile)TestFile)?.SetFileWindowStatus();
            // The file window status text is derived from TestFile.Status after
            // SetFileWindowStatus has run on the OPM test file.
            TestFile.FileWindowInfo.Status.Value = OpmFileProcessing.GetStatus(TestFile.Status);
        }

        /// <summary>
        /// Replaces the entry keyed by the identification resource when MeasurementData already
        /// holds anything; otherwise adds the group as the first entry.
        /// </summary>
        private void FillMeasurementData(Groups identificationGroups)
        {
            if (MeasurementData.Count > 0)
            {
                MeasurementData[Common.Properties.Resources.Identification] = identificationGroups;
            }
            else
            {
                MeasurementData.Add(identificationGroups);
            }
        }

        /// <summary>
        /// Casts field.Value to MeasurementDirection and stores it on both the file and this
        /// measurement. Only AB and BA rewrite the direction labels; other values leave the labels
        /// as they were.
        /// </summary>
        private void UpdateDirection(Field field)
        {
            TestFile.Direction = (MeasurementDirection)field.Value;
            Direction = (MeasurementDirection)field.Value;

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

            // Update Direction logic
            OpticalMeasurement opticalMeasurement = MeasurementReaderObject as OpticalMeasurement;

            // Writes the new direction string into every OPM measurement before the identification
            // group is rebuilt from them.
            UpdateDirection(((OpmResult)opticalMeasurement?.Measurement)?.OpmResultData.Measurements);

            var applicationSetting = ServiceRepository.ApplicationSetting;
            // Identification is regenerated with the new direction so that location A and B data
            // match it, then stored through FillMeasurementData.
            var identificationGroup = new Groups(Common.Properties.Resources.Identification, OpmIdentificationInformation.GetOpmIdentificationGroupInformation(opticalMeasurement, TestFile.FileName, applicationSetting, Direction, MeasurementWindowInfo?.MeasurementId?.Value, false));
            FillMeasurementData(identificationGroup);

            // When a location A group exists, its unit model and serial number are copied into the
            // A_B plug fields; the block that follows does the same for location B into the B_A
            // fields.
            if (MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA] != null)
            {
                MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value = MeasurementData[Common.Properties.Resources.Identification]?.GroupsList[Common.Properties.Resources.LocationA].Fields["Unit model"].DisplayValue;
                MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value = MeasurementData[Common.Properties.Resources.Identification]?.GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].DisplayValue;
            }
            if (MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB] != null)
            {
                MeasurementWindowInfo.PlugSpecificFields["B_A_MODEL"].Value = MeasurementData[Common.Properties.Resources.Identification]?.GroupsList[Common.Properties.Resources.LocationB].Fields["Unit model"].DisplayValue;
                MeasurementWindowInfo.PlugSpecificFields["B_A_SERIAL_NUMBER"].Value = MeasurementData[Common.Properties.Resources.Identification]?.GroupsList[Common.Properties.Resources.LocationB].Fields["Unit Serial Number"].DisplayValue;
            }
        }

        /// <summary>
        /// Every element of the array gets the same direction string, converted from the current
        /// Direction.
        /// </summary>
        private void UpdateDirection(OpmMeasurement[] measurement)
        {
            foreach (OpmMeasurement opmMeasurement in measurement)
            {
                opmMeasurement.Direction = Common.Utilities.GetDirectionStringForOpmMf(Direction);
            }
        }

        #endregion
       

        #region Build Measurement Window
        /// <summary>
        /// Builds the measurement window status.
        /// </summary>
        /// <returns></returns>
        protected Field BuildMeasurementWindowStatus()
        {
            // Resets Status so each rebuild starts from Unknown; SetFileStatus only ever raises it
            // from there.
            Status = Verdict.Unknown;

            var opmResultData = (OpmResult)(MeasurementReaderObject as OpticalMeasurement).Measurement;

            // With no expected connectors the layout stays empty, and that empty string is what
            // FibersToSkip receives.
            var rowLayout = string.Empty;
            if (opmResultData.OpmResultData.Connectors.ExpectedConnectors != null)
            {
                rowLayout = opmResultData.OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0];
            }

            var fibersToSkip = OpmFileProcessing.FibersToSkip(rowLayout);
            var fiberIndex = 0;

            // set the file status according to readings                    
            foreach (OpmMeasurement measurement in opmResultData.OpmResultData.Measurements)
            {
                // Positions run 1 to 12 and then restart. For example, with 24 measurements and
                // position 3 listed to skip, measurements 3 and 15 are both ignored.
                if (fiberIndex >= FibersPerRow)
                {
                    fiberIndex = 0;
                }

                fiberIndex++;

                if (fibersToSkip.Contains(fiberIndex))
                {
                    continue;
                }

                foreach (Reading reading in measurement.Readings)
                {
                    // Every reading of a kept fiber feeds its verdict into the escalation.
                    SetFileStatus(OpmFileProcessing.GetVerdict(reading.Status));
                }

                // The fiber length verdict is counted only when a length was recorded.
                if (measurement.FiberLength != null)
                {
                    SetFileStatus(OpmFileProcessing.GetVerdict(measurement.FiberLength.Status));
                }
            }

            // Polarity is considered only when actual connectors were recorded. A polarity Warning
            // raises an Unknown status to Warning, and a polarity Fail always forces Fail.
            if (opmResultData.OpmResultData.Connectors.ActualConnectors != null)
            {
                if (opmResultData.OpmResultData.Connectors.PolarityStatus == Com.Dorlerex.Models.Core.Verdict.Warning)
                {
                    if (Status == Verdict.Unknown)
                    {
                        Status = Verdict.Warning;
                    }
                }
                else if (opmResultData.OpmResultData.Connectors.PolarityStatus == Com.Dorlerex.Models.Core.Verdict.Fail)
                {
                    Status = Verdict.Fail;
                }
            }

            // Wraps the final verdict in the Status field as display text.
            return new Field("Status", Common.Properties.Resources.Status, OpmFileProcessing.GetStatus(Status));
        }

        /// <summary>
        /// Builds the measurement window loss fields.
        /// </summary>
        /// <returns></returns>
        protected FieldCollection BuildMeasurementWindowLossFields()
        {
            // Stays empty of loss fields when the reader object is not an OpticalMeasurement;
            // identification fields are still added at the end.
            var opmLoss = new FieldCollection();

            if (MeasurementReaderObject is OpticalMeasurement opticalMeasurement)
            {
                var opmResultData = (OpmResult)opticalMeasurement.Measurement;

                // Both tables are filled by reference through MpoTableDictionary, then combined by
                // MpoTable into the key and measurement pairs shown as loss fields.
                var unknownTable = new Dictionary<string, OpmMeasurement>();
                var mpoTable = new Dictionary<string, OpmMeasurement>();

                var rowLayout = string.Empty;
                if (opmResultData.OpmResultData.Connectors.ExpectedConnectors != null)
                {
                    rowLayout = opmResultData.OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0];
                }

                var fibersToSkip = OpmFileProcessing.FibersToSkip(rowLayout);
                var fiberIndex = 0;

                foreach (OpmMeasurement opmMeasurement in opmResultData.OpmResultData.Measurements)
                {
                    if (fiberIndex >= FibersPerRow)
                    {
                        fiberIndex = 0;
                    }

                    fiberIndex++;

                    // Uses the same 12-position wrap and skip rule as
                    // BuildMeasurementWindowStatus, so skipped fibers affect neither the loss
                    // fields nor the status.
                    if (fibersToSkip.Contains(fiberIndex))
                    {
                        continue;
                    }

                    // Only live readings are passed on to the table builder.
                    foreach (Reading reading in opmMeasurement.Readings.Where(opmMeasurementReading => opmMeasurementReading.Kind == ReadingKind.Live))
                    {
                        OpmFileProcessing.MpoTableDictionary(opmMeasurement, reading, ref unknownTable, ref mpoTable);
                    }
                }
                
                // Each pair becomes one field named key plus "Loss". Its display name is the key,
                // with a culture-specific decimal point, followed by the localized loss word.
                foreach (var mpoValues in OpmFileProcessing.MpoTable(opticalMeasurement, unknownTable, mpoTable))
                {
                    var measurement = mpoValues.Value;
                    var displayName = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(mpoValues.Key) + " " + Resource.Loss;
                    // The value and the verdict both come from the measurement's first live
                    // reading.
                    var fieldValue = new Field(mpoValues.Key + "Loss", displayName, OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(measurement.Readings.Where(reading => reading.Kind == ReadingKind.Live).FirstOrDefault().Formatted.Log));

                    fieldValue.SetVerdict(OpmFileProcessing.GetVerdict(measurement.Readings.Where(reading => reading.Kind == ReadingKind.Live).FirstOrDefault().Status));
                    fieldValue.ShowVerditInMeasurementWindow = true;

                    // include this field name in MF filter
                    if (!FilterInfo[Resource.OPM_LOSS_MF].Contains(displayName))
                    {
                        // Inserts just before the test date/time entry, keeping that entry last.
                        // The Contains check stops repeated rebuilds from adding duplicates. The
                        // list must hold the test date/time entry, otherwise IndexOf returns -1
                        // and Insert throws.
                        FilterInfo[Resource.OPM_LOSS_MF].Insert(FilterInfo[Resource.OPM_LOSS_MF].IndexOf(Common.Properties.Resources.TestDateTime), displayName);
                    }

                    // Loss fields are added before length, polarity and fiber type, which fixes
                    // their order in the window.
                    opmLoss.Add(fieldValue);
                }

                // fiber length                
                BuildFiberLengthField(opmResultData.OpmResultData.Measurements[0], opmLoss);
                // Apply polarity threshold
                OpmLossThresholdInformation.ApplyPolarityThreshold(((OpmResult)opticalMeasurement?.Measurement)?.OpmResultData);

                // polarity
                BuildPolarityField(opmResultData, opmLoss);


                // fiber type
                BuildFiberTypeField(opmResultData, opmLoss);
            }

            // Identification fields are appended last, including when no optical measurement was
            // available.
            MeasurementWindowIdentificationInformation.AddIdentificationInfoToMeasurementWindow(opmLoss, this);

            return opmLoss;
        }

        /// <summary>
        /// Shows the fiber type determined from the result data as text, without a verdict.
        /// </summary>
        private void BuildFiberTypeField(OpmResult opticalMeasurementData, FieldCollection fields)
        {
            var type = OpmLossThresholdInformation.GetFiberType(opticalMeasurementData);
            var fiberType = type.ToString();

            var fieldValue = new Field(Common.Properties.Resources.FiberType, Common.Properties.Resources.FiberType, fiberType); 
            // include this field name in MF filter
            if (!FilterInfo[Resource.OPM_LOSS_MF].Contains(Common.Properties.Resources.FiberType))
            {
                // Same insertion before test date/time as for the loss names, guarded against
                // duplicates.
                FilterInfo[Resource.OPM_LOSS_MF].Insert(FilterInfo[Resource.OPM_LOSS_MF].IndexOf(Common.Properties.Resources.TestDateTime), Common.Properties.Resources.FiberType);
            }

            fields.Add(fieldValue);
        }

        /// <summary>
        /// The length field is always added. A verdict is attached only when the formatted length
        /// is non-empty, so a measurement without a length shows a blank field without a verdict.
        /// </summary>
        private void BuildFiberLengthField(OpmMeasurement measurement, FieldCollection fields)
        {
            var applicationSetting = ServiceRepository.ApplicationSetting;
            var fiberLength = OpmFileProcessing.GetFiberLengthValue(measurement, applicationSetting);
            var fieldValue = new Field("FiberLength", Common.Properties.Resources.Length, fiberLength);
            if (!fiberLength.Equals(string.Empty))
            {
                fieldValue.SetVerdict(OpmFileProcessing.GetVerdict(measurement.FiberLength.Status));
                fieldValue.ShowVerditInMeasurementWindow = true;
            }
            // include this field name in MF filter
            if (!FilterInfo[Resource.OPM_LOSS_MF].Contains(Common.Properties.Resources.Length))
            {
                FilterInfo[Resource.OPM_LOSS_MF].Insert(FilterInfo[Resource.OPM_LOSS_MF].IndexOf(Common.Properties.Resources.TestDateTime), Common.Properties.Resources.Length);
            }

            fields.Add(fieldValue);
        }

        /// <summary>
        /// When no actual connectors exist, the value stays empty, but the verdict is still taken
        /// from PolarityStatus.
        /// </summary>
        private void BuildPolarityField(OpmResult opticalMeasurementData, FieldCollection fields)
        {
            var fieldValue = new Field("Polarity", Resource.Polarity, string.Empty);
            if (opticalMeasurementData.OpmResultData.Connectors.ActualConnectors != null)
            {
                var polarity = opticalMeasurementData.OpmResultData.Connectors.ActualConnectors.PolarityType;
                fieldValue.Value = OpmFileProcessing.ConvertPolarityToString(polarity);
            }

            fieldValue.SetVerdict(OpmFileProcessing.GetVerdict(opticalMeasurementData.OpmResultData.Connectors.PolarityStatus));
            fieldValue.ShowVerditInMeasurementWindow = true;
            // include this field name in MF filter
            if (!FilterInfo[Resource.OPM_LOSS_MF].Contains(Resource.Polarity))
            {
                FilterInfo[Resource.OPM_LOSS_MF].Insert(FilterInfo[Resource.OPM_LOSS_MF].IndexOf(Common.Properties.Resources.TestDateTime), Resource.Polarity);
            }

            fields.Add(fieldValue);
        }

        /// <summary>
        /// Sets the file status.
        /// </summary>
        /// <param name="currentState">State of the current.</param>
        private void SetFileStatus(Verdict currentState)
        {
            // when the currentState is equals to Rejected, set the file status to Rejected
            if (currentState == Verdict.Fail)
            {
                Status = currentState;
            }
            // when the Status is not Rejected and currentState is equals to Warning, set the file status to Warning
            else if (Status != Verdict.Fail && currentState == Verdict.Warning)
            {
                Status = currentState;
            }
            // when currentState is equals to NotVerified and the file status is neither Rejected nor Warning, set the file status to NotVerified
            else if (currentState == Verdict.Unknown && Status != Verdict.Fail && Status != Verdict.Warning)
            {
                // No branch handles Pass, so a Pass verdict leaves Status unchanged. Starting from
                // Unknown, Status can only end as Unknown, Warning or Fail. For example, Warning
                // then Unknown stays Warning, and Warning then Fail ends as Fail.
                Status = currentState;
            }
        }
        #endregion

        #region Build Filters

        /// <summary>
        /// Builds the filter string.
        /// </summary>
        internal void BuildFilterString()
        {
            // Replaces FilterInfo as a whole. The loss builders later insert their field names
            // into the OPM loss list, so this must run before they do to give them the list with
            // its test date/time entry.
            FilterInfo = new Dictionary<string, List<string>>
            {
                {Resource.OPM_LOSS_MF, BuildOltsFilterString()},
                {Resource.MeasurementLocation, FilterStrings.BuildLocationFilterString()},
                {Resource.MeasurementInstruments, FilterStrings.BuildInstrumentsFilterString()},
                {Resource.MeasurementJob, FilterStrings.BuildJobFilterString()},
                {Resource.MeasurementOperators, FilterStrings.BuildOperatorsFilterString()}
            };
        }

        /// <summary>
        /// Builds the olts filter string.
        /// </summary>
        /// <returns></returns>
        private static List<string> BuildOltsFilterString()
        {
            // Test date/time is placed last on purpose: the loss builders use its index as the
            // insertion point, so the names they add appear between Direction and it.
            return new List<string> 
            { 
                Common.Properties.Resources.Status, 
                Common.Properties.Resources.Identifiers, 
                Common.Properties.Resources.Type,
                Common.Properties.Resources.Direction,
                Common.Properties.Resources.TestDateTime
            };
        }
        #endregion
    }
}
