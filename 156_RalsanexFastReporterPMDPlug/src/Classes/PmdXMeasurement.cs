using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.Seda;

namespace Ralsanex.FastReporter.PMDPlug.Classes
{
    internal sealed class PmdXMeasurement : IMeasurement
    {
        private Groups identificationGroups;
        private Groups summaryGroup;

        #region IMeasurement Interface Properties

        /// <summary>
        /// Gets the specific type of measurement object
        /// </summary>
        /// <value>string PMD is the type.</value>
        public string MeasurementType { get; set; } = "PMD";

        /// <summary>
        /// Gets or sets the measurement data of the File.
        /// </summary>
        /// <value>The measurementData collection.</value>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        /// <summary>
        /// Gets or sets the FieldOfApplication of the measurement.
        /// </summary>
        /// <value>The FieldOfApplication of the measurement.</value>
        public FieldOfApplication FieldOfApplication { get; set; } = FieldOfApplication.None;

        public string DisplayType { get; set; }

        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        /// <summary>
        /// Gets or sets the FilterInfo collection of the MeasurementDetails dockwindow.
        /// </summary>
        /// <value>The Key of FilterInfo corresponds to the group Name where as the value corresponds to the list of fieldnames
        /// in that group.</value>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Gets or sets the MatchingInfo collection of the MeasurementDetails dockwindow.
        /// </summary>
        /// <value>The Key of MatchingInfo corresponds to the fieldName where as the value corresponds to the FieldValue.</value>
        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        /// <summary>
        /// Gets or sets the MeasurementWindowInfo Fields of the measurementWindow dockwindow.
        /// </summary>
        /// <value>The MeasurementWindowInfo Fields of the DockWindow.</value>
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets the thresholds  of the File.
        /// </summary>
        /// <value>The thresholds.</value>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Gets or sets the CustomThresholds .
        /// </summary>
        /// <value>The CustomThresholds.</value>
        public ThresholdItemCollection CustomThresholds { get; set; }

        /// <summary>
        /// Gets or sets the direction of the measurement.
        /// </summary>
        public MeasurementDirection Direction { get; set; } = MeasurementDirection.None;

        /// <summary>
        /// Gets the CustomProperties collection of a measurement.
        /// </summary>
        /// <value>The CustomProperties collection of a measurement.</value>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Identifiers that are checked before processing the original measurement
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return new List<string>();
        }

        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        #endregion

        internal PmdXMeasurement(SingleEndedPmd singleEndedPmd, ITestFile testFile, DateTime acquisitionDateTime)
        {
            MeasurementReaderObject = singleEndedPmd;
            TestFile = testFile;
            AcquisitionDateTime = acquisitionDateTime;
            BuildMeasurementData();
            // Added after BuildMeasurementData, so the property is absent while the first build
            // runs.
            CustomProperties.Add("TelemetryType", "PMDx");
        }
        #region Identification Information

        /// <summary>
        /// Adding fields for filtering the measurement.
        /// </summary>
        /// <returns></returns>
        private void AddFilterInfo()
        {
            // Each group is added only once, so repeated builds leave existing filter entries
            // untouched.
            if (!FilterInfo.ContainsKey("PMD"))
                FilterInfo.Add("PMD", GetPmdFilterString());
            if (!FilterInfo.ContainsKey(Resources.Locations))
                FilterInfo.Add(Resources.Locations, CdPmdFilters.GetLocationFilterString());
            if (!FilterInfo.ContainsKey(Resources.MeasurementInstruments))
                FilterInfo.Add(Resources.MeasurementInstruments, CdPmdFilters.GetInstrumentFilterString());
            if (!FilterInfo.ContainsKey(Resources.Operators))
                FilterInfo.Add(Resources.Operators, CdPmdFilters.GetOperatorFilterString());
            if (!FilterInfo.ContainsKey(Resources.Job))
                FilterInfo.Add(Resources.Job, CdPmdFilters.GetJobFilterString());
        }

        /// <summary>
        /// Identification Fields to display
        /// </summary>
        private static List<string> GetPmdFilterString()
        {
            List<string> returnValue = new List<string>
            {
                Resources.Status,
                Resources.Identifiers,
                Resources.Type,
                Resource.pmdvalue,
                Resource.pmdCoefficient,
                Resources.TestDateTime
            };
            return returnValue;
        }

        #region Measurement Window

        /// <summary>
        /// Builds the fields available in Measurement window.
        /// </summary>
        private void BuildMeasurementWindowInfo()
        {
            // On a rebuild only the plug-specific fields are replaced, so the existing window info
            // object and its id and status fields are kept.
            if (MeasurementWindowInfo != null)
            {
                MeasurementWindowInfo.PlugSpecificFields = BuildPlugSpecificFields();
                return;
            }
            var measurementType = new Field("Type", Resources.Type, "PMD");
            MeasurementWindowInfo = CdPmdMeasurementWindowInformation.BuildMeasurementWindowInfo(this, measurementType, BuildPlugSpecificFields());
        }

        /// <summary>
        /// Build Plug specific Fields.
        /// </summary>
        /// <returns></returns>
        private FieldCollection BuildPlugSpecificFields()
        {
            var sedaPmdX = (SedaData)TestFile.DataReaderObject;
            var singleEndedPmd = (SingleEndedPmd)MeasurementReaderObject;

            var pmdValue = PmdXSummaryInformation.BuildPmdValueField(singleEndedPmd);

            // Both result fields show their verdict in the measurement window.
            pmdValue.ShowVerditInMeasurementWindow = true;

            var pmdCoefficient = PmdXSummaryInformation.BuildPmdCoefficientField(singleEndedPmd);
            pmdCoefficient.ShowVerditInMeasurementWindow = true;
            var returnFields = new FieldCollection
            {
                pmdValue,
                pmdCoefficient,
                CdPmdMeasurementWindowInformation.BuildMeasurementWindowABModel(sedaPmdX),
                CdPmdMeasurementWindowInformation.BuildMeasurementWindowABSerialNumber(sedaPmdX),
                CdPmdMeasurementWindowInformation.BuildLocationsField(sedaPmdX),
                CdPmdMeasurementWindowInformation.BuildOperatorsField(sedaPmdX)
            };
            return returnFields;
        }

        #endregion

        #region Identification Groups

        /// <summary>
        /// Builds the Identification part of the measurement.
        /// </summary>
        /// <returns></returns>
        private void BuildIdentificationInformation()
        {
            identificationGroups = CdPmdIdentificationInformation.BuildIdentificationInformation((SedaData)TestFile.DataReaderObject, TestFile.FileName, TestFile.FileType, MeasurementWindowInfo.MeasurementId.MeasurementId);
        }

        #endregion Identification Groups

        #endregion Identification Information

        #region Summary Information

        /// <summary>
        /// Builds the Summary part of the measurement.
        /// </summary>
        /// <returns></returns>
        private void BuildSummaryInformation()
        {
            var sedaPmdX = (SingleEndedPmd)MeasurementReaderObject;
            summaryGroup = PmdXSummaryInformation.BuildSummaryGroups(sedaPmdX);
        }

        #endregion

        #region MeasurementData

        /// <summary>
        /// Builds the measurement data information.
        /// </summary>
        private void FillMeasurementData()
        {
            // Once filled, the groups are replaced by key so a rebuild keeps the collection's
            // existing entries rather than adding duplicates.
            if (MeasurementData.Count > 0)
            {
                MeasurementData[Resources.Identification] = identificationGroups;
                MeasurementData[Resource.Summary] = summaryGroup;
            }
            else
            {
                MeasurementData.Add(identificationGroups);
                MeasurementData.Add(summaryGroup);
            }
        }

        #endregion MeasurementData

        #region Thresholds

        /// <summary>
        /// Building the threshold information of the measurement.
        /// </summary>
        private void BuildThresholdInformation()
        {
            // Cleared so a rebuild never stacks a second set of PMD and coefficient thresholds.
            if (MeasurementThresholds.Count > 0)
                MeasurementThresholds.Clear();
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                // Clones keep the project-wide threshold items from being changed through this
                // measurement.
                MeasurementThresholds.Add(PmdProjectSettings.Pmd.Clone());
                MeasurementThresholds.Add(PmdProjectSettings.PmdCoeff.Clone());
            }
            else
            {
                PmdXThresholdInformation.BuildPmdXThresholds(this);
            }
        }

        /// <summary>
        /// Sets the measurement status.
        /// </summary>
        private void SetMeasurementStatus()
        {
            // When application thresholds are applied they are pushed onto the reader for the
            // verdict and the reader's own thresholds are put back afterwards, so the file keeps
            // its stored limits.
            var originalThreshold = SetApplicationThresholds();
            var sedaPmdX = (SingleEndedPmd)MeasurementReaderObject;
            sedaPmdX.ComputePassFail();
            Status = CdPmdStatusCalculation.GetVerdict(sedaPmdX.State);
            RestoreOriginalThresholds(originalThreshold);
        }

        /// <summary>
        /// Restore the original threshold value from application thresholds .
        /// </summary>
        private void RestoreOriginalThresholds(PmdThresholds originalThresholds)
        {
            if (!PmdProjectSettings.IsApplicationThresholdApplied)
                return;
            var sedaPmdX = (SingleEndedPmd)MeasurementReaderObject;
            // A null original is restored as null, since the clone is skipped on null.
            sedaPmdX.Thresholds = (PmdThresholds)originalThresholds?.Clone();
        }

        /// <summary>
        /// Set the Application threshold value to the measurement.
        /// </summary>
        private PmdThresholds SetApplicationThresholds()
        {
            // Returning null here makes RestoreOriginalThresholds a no-op as well, because both
            // check the same flag.
            if (!PmdProjectSettings.IsApplicationThresholdApplied)
                return null;
            var sedaPmdX = (SingleEndedPmd)MeasurementReaderObject;
            // Cloned before UpdatePmdXThresholds overwrites the reader's thresholds, so the
            // restore has an independent copy.
            var originalThreshold = (PmdThresholds)sedaPmdX.Thresholds?.Clone();
            var currentAppThresholds = new ThresholdItemCollection
            {
                PmdProjectSettings.Pmd.Clone(),
                PmdProjectSettings.PmdCoeff.Clone()
            };
            PmdXThresholdInformation.UpdatePmdXThresholds(sedaPmdX, currentAppThresholds, PmdProjectSettings.ThresholdIdentifier);
            return originalThreshold;
        }

        /// <summary>
        /// Updates the measurement coherent status.
        /// </summary>
        private void UpdateMeasurementStatus()
        {
            SetMeasurementStatus();
            CdPmdStatusCalculation.SetFileStatus(TestFile);
            TestFile.FileWindowInfo.Status.Value = CdPmdStatusCalculation.GetStatus(TestFile.Status);
            var fileWindowServices = ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>();
            // Refreshes the file window for the current selection so the changed file status shows
            // at once.
            fileWindowServices.UpdateFileWindowInfo(((IFilesSelectionService)fileWindowServices).SelectedFiles);
            MeasurementWindowInfo.Status.Value = CdPmdStatusCalculation.GetStatus(Status);
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the Status of the measurement.
        /// </summary>
        /// <value>The summary status of the measurement. This is calculated by
        /// taking a common minimum of the threshold verdicts of all the results</value>
        public Verdict Status { get; set; }

        public bool SelectMeasurementWithFileSelection { get; set; }

        /// <summary>
        /// Gets or sets the AcquisitionDateTime of the File.
        /// </summary>
        /// <value>The acquisitionDateTime.</value>
        public DateTime AcquisitionDateTime { get; set; }

        /// <summary>
        /// Gets or sets availability of main measurement
        /// </summary>
        public bool SupportMainMeasurement { get; set; }

        /// <summary>
        /// Gets the measurement reader object.
        /// </summary>
        /// <value>
        /// The measurement reader object.
        /// </value>
        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// Gets or sets the job file details of the measurement.
        /// </summary>
        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Update Measurements
        /// </summary>
        /// <param name="field"></param>
        public void UpdateMeasurements(Field field)
        {
            if (field.Name == "TIMEFORMAT" || field.Name == "SHOWTIMEDIFFERENCE")
            {
                CdPmdGeneralIdentificationInformation.UpdateTestTimeFormatInGeneralIdentification(this);
                CdPmdMeasurementWindowInformation.UpdateTestDateTimeFormatInMeasurementWindowInfo(this);
                // update test datetime in right unit in file info
                CdPmdIdentificationInformation.UpdateDateModifiedFormatInFileWindowInfo(TestFile);
            }
            else if (field.Name == "DISTANCEUNIT")
            {
                // Summary values depend on the distance unit, so only the summary is rebuilt and
                // put back into MeasurementData.
                BuildSummaryInformation();
                FillMeasurementData();
            }
            else if (field.Name == "Identifiers0" || field.Name == "Identifiers1" || field.Name == "Identifiers2" ||
                     field.Name == "Identifiers3" || field.Name == "Identifiers4" || field.Name == "Identifiers5")
            {
                TestFile.UpdateTestFile(new List<Field> { field });
            }
            else if (field.Name == "Threshold")
            {
                // A threshold change can arrive before any data exists; building first guarantees
                // the groups that the later steps overwrite are present.
                if (MeasurementData.Count == 0)
                    BuildMeasurementData();
                BuildThresholdInformation();
                // Runs before the summary is rebuilt so the new summary fields and window status
                // reflect the recomputed verdict.
                UpdateMeasurementStatus();
                BuildSummaryInformation();
                BuildMeasurementWindowInfo();
                FillMeasurementData();
                BuildPmdXStatisticTable();
            }
            else if (field.Name != Resource.Coefficient)
            {
                CdPmdIdentificationInformation.UpdateIdentificationInformation(TestFile, field);
                BuildPmdXStatisticTable();
            }
        }

        /// <summary>
        /// Builds the Measurement data of the File.
        /// </summary>
        public void BuildMeasurementData()
        {
            // Clearing first makes FillMeasurementData take the Add branch, so the identification
            // and summary groups are appended in that order.
            MeasurementData.Clear();
            BuildThresholdInformation();
            AddFilterInfo();
            // The threshold state is swapped onto the reader only for the pass/fail computation,
            // so it must run after thresholds are built and before the summary, which reads
            // verdicts.
            SetMeasurementStatus();
            BuildSummaryInformation();  
            BuildMeasurementWindowInfo();
            // Identification needs the measurement id from MeasurementWindowInfo, so the window
            // info has to be built first; on the first build MeasurementWindowInfo is null until
            // BuildMeasurementWindowInfo runs.
            BuildIdentificationInformation();
            FillMeasurementData();
            // The statistics row reads the Summary and Identification groups and the window test
            // date, so it is built after all of them.
            BuildPmdXStatisticTable();
            // Reads the Identifiers group from MeasurementData, so it must come after
            // FillMeasurementData.
            UpdateMatchingIdentifiers();
        }


        private void BuildPmdXStatisticTable()
        {
            MeasurementResultData.Clear();
            MeasurementResultData.Add(PmdXStatisticsTable.BuildPmdStatisticsTableStructure(this));
        }

        /// <summary>
        /// Compares the information of the a measurement object based on the Acquisition Date and Time
        /// of this measurement.
        /// </summary>
        /// <param name="measurementToCompare">The Measurement object to compare this measurement to for equality.</param>
        /// <returns>Returns true if the measurement object are equal. </returns>
        public bool Equals(IMeasurement measurementToCompare)
        {
            // The other measurement is built on demand so its Identification group can be read;
            // the type check comes first, so only PMDx measurements are built and indexed.
            if (!(measurementToCompare is PmdXMeasurement))
                return false;
            if (measurementToCompare.MeasurementData == null || measurementToCompare.MeasurementData.Count == 0)
                measurementToCompare.BuildMeasurementData();
            return AcquisitionDateTime == measurementToCompare.AcquisitionDateTime && MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit Serial Number"].Value.ToString() == 
               measurementToCompare.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit Serial Number"].Value.ToString() && measurementToCompare is PmdXMeasurement;
        }

        /// <summary>
        /// Gets or sets the test file associated with this measurement.
        /// </summary>
        /// <value>The test file associated with this measurement.</value>
        public ITestFile TestFile { get; set; }

        #endregion properties

        #region Unrelated methods

        /// <summary>
        /// Show diagnostics - Not supported by PMD plug
        /// </summary>
        public void ShowDiagnostics()
        {
        }

        /// <summary>
        /// Update matching info fields with current identifier values
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            MatchingInfo.Clear();
            var identifiers = MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers];
            var fields = ServiceRepository.GetService<IMatchingService>().GetMeasurementMatchingIdentifiers(identifiers.Fields, true);
            MatchingInfo = fields;
            var idString = Utilities.GetIdentifiers(this);
            // The same identifier string is written to the measurement window and, when it has
            // plug fields, to the file window.
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = idString;
            // The null-conditional count is false when the file window or its fields are missing,
            // which skips the update.
            if (TestFile.FileWindowInfo?.PlugSpecificFields?.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = idString;
            }
        }

        #endregion
    }
}
