using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Ralsanex.FastReporter.CdPlug.UI.Pages;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Services;
using Ralsanex.Seda;
using MathNet.Numerics.Statistics;
using Ralsanex.FastReporter.ContractLayer.Enums;

using Resource = Ralsanex.FastReporter.CdPlug.Properties.Resource;

namespace Ralsanex.FastReporter.CdPlug.Classes
{
    internal sealed class CdXMeasurement:IMeasurement
    {
        #region Public Members
        #region IMeasurement Members
        /// <summary>
        /// Sets or gets measurement type.
        /// </summary>
        public string MeasurementType { get; set; } = "CD";

        /// <summary>
        /// Sets or gets measurementData.
        /// </summary>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();
        
        /// <summary>
        /// Sets or gets Field of application.
        /// </summary>
        public FieldOfApplication FieldOfApplication { get; set; } = FieldOfApplication.SingleMode;

        /// <summary>
        /// Sets or gets filters info.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Sets or gets matching info.
        /// </summary>
        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        /// <summary>
        /// Sets or gets measurement thresholds.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Sets or gets Measurement Result Data.
        /// </summary>
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        /// <summary>
        /// Sets or gets measurement direction
        /// </summary>
        public MeasurementDirection Direction { get; set; } = MeasurementDirection.None;

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CdXMeasurement"/> class.
        /// </summary>
        /// <param name="singleEndedCD">The single ended CD.</param>
        /// <param name="testFile">The test file.</param>
        /// <param name="acquisitionDateTime">The acquisition date time.</param>
        internal CdXMeasurement(SingleEndedCD singleEndedCD, ITestFile testFile, DateTime acquisitionDateTime)
        {
            MeasurementReaderObject = singleEndedCD;
            TestFile = testFile;
            AcquisitionDateTime = acquisitionDateTime;
            BuildMeasurementData();
            CustomProperties.Add("TelemetryType", "CDx");
        }
        #endregion

        #region Private

        /// <summary>
        /// Adds the filter information.
        /// </summary>
        private void AddFilterInfo()
        {
            if (!FilterInfo.ContainsKey("CD"))
            {
                FilterInfo.Add("CD", GetCdFilterString());
            }

            if (!FilterInfo.ContainsKey(Resources.Locations))
            {
                FilterInfo.Add(Resources.Locations, CdPmdFilters.GetLocationFilterString());
            }
            
            if (!FilterInfo.ContainsKey(Resources.MeasurementInstruments))
            {
                FilterInfo.Add(Resources.MeasurementInstruments, CdPmdFilters.GetInstrumentFilterString());
            }

            if (!FilterInfo.ContainsKey(Resources.Operators))
            {
                FilterInfo.Add(Resources.Operators, CdPmdFilters.GetOperatorFilterString());
            }
            
            if (!FilterInfo.ContainsKey(Resources.Job))
            {
                FilterInfo.Add(Resources.Job, CdPmdFilters.GetJobFilterString());
            }
        }

        /// <summary>
        /// Gets CD filter string.
        /// </summary>
        /// <returns></returns>
        private static List<string> GetCdFilterString() => new List<string>
        {
            Resources.Status, // Status
            Resources.Identifiers, // Identifiers
            Resources.Type, // Type
            Resource.Lambda0,
            $"{Resource.Slope}0",
            $"{Resource.Coefficient}0",
            string.Format(Resource.DispersionAtWavelength, 1550),
            string.Format(Resource.CoefficientAtWavelength, 1550),
            Resources.TestDateTime
        };

        /// <summary>
        /// Builds the measurement window information.
        /// </summary>
        private void BuildMeasurementWindowInfo()
        {
            if (MeasurementWindowInfo != null)
            {
                MeasurementWindowInfo.PlugSpecificFields = BuildPlugSpecificFields();
                return;
            }

            MeasurementWindowInfo = CdPmdMeasurementWindowInformation.BuildMeasurementWindowInfo(this,
                CdMeasurementWindowInformation.BuildMeasurementTypeField(),
                BuildPlugSpecificFields());
        }

        private FieldCollection BuildPlugSpecificFields()
        {
            var singleEndedCd = (SedaData) TestFile.DataReaderObject;
            var fields = new FieldCollection();
            fields.Add(BuildLambdaZeroField());
            fields.Add(BuildSlopeZeroField());
            fields.Add(BuildCoefficientZeroField());
            fields.Add(BuildDispersionAt1550Field());
            fields.Add(BuildCoefficientAt1550Field());
            fields.Add(CdPmdMeasurementWindowInformation.BuildMeasurementWindowABModel(singleEndedCd));
            fields.Add(CdPmdMeasurementWindowInformation.BuildMeasurementWindowABSerialNumber(singleEndedCd));
            fields.Add(CdPmdMeasurementWindowInformation.BuildLocationsField(singleEndedCd));
            fields.Add(CdPmdMeasurementWindowInformation.BuildOperatorsField(singleEndedCd));
            return fields;
        }

        /// <summary>
        /// Builds the dispersion at1550 field.
        /// </summary>
        /// <returns>Returns measurement dispersion at1550 field.</returns>
        private Field BuildDispersionAt1550Field()
        {
            return CdMeasurementWindowInformation.ConvertSummaryFieldToMeasurementWindowField(CdXSummaryInformation.BuildDispersionAt1550Nm(
                                                                                                                                  ((SingleEndedCD)
                                                                                                                                   MeasurementReaderObject)
                                                                                                                                  .CDResults
                                                                                                                                  .FirstOrDefault(res => res.Wavelength != null && Math.Round(res.Wavelength.Value * 1.0e9) == 1550.0)));
        }

        /// <summary>
        /// Builds the slope coefficient at1550 field.
        /// </summary>
        /// <returns></returns>
        private Field BuildCoefficientAt1550Field()
        {
            return CdMeasurementWindowInformation.ConvertSummaryFieldToMeasurementWindowField(CdXSummaryInformation.BuildCoefficientAt15550(
                                                                                                     ((SingleEndedCD)MeasurementReaderObject)
                                                                                                     .CDResults
                                                                                                     .FirstOrDefault(res => res.Wavelength != null && Math.Round(res.Wavelength.Value * 1.0e9) == 1550.0)));
        }

        /// <summary>
        /// Builds the slope0 field.
        /// </summary>
        /// <returns>Returns measurement window's slope0 field.</returns>
        private Field BuildSlopeZeroField()
        {
            var singleEndedCd = (SingleEndedCD) MeasurementReaderObject;
            var slopeZeroValue = CdXSummaryInformation.BuildSlopeZeroValue(singleEndedCd);
            var slopeZeroField = new Field("Slope", $"{Ralsanex.FastReporter.CdPlug.Properties.Resource.Slope}0",
                                           slopeZeroValue, string.Empty, 4) {ShowVerditInMeasurementWindow = true};
            slopeZeroField.SetVerdict(CdPmdStatusCalculation.GetVerdict(singleEndedCd.DispersionSlopeAtLambdaZeroState));
            return slopeZeroField;
        }

        /// <summary>
        /// Builds the coefficient0 field.
        /// </summary>
        /// <returns>Returns measurement window's coefficient0 field.</returns>
        private Field BuildCoefficientZeroField()
        {
            var singleEndedCd = (SingleEndedCD)MeasurementReaderObject;
            var coefficientZeroValue = CdXSummaryInformation.BuildCoefficientZeroValue(singleEndedCd);
            var coefficientZeroField = new Field("Coefficient",
                                                 $"{Ralsanex.FastReporter.CdPlug.Properties.Resource.Coefficient}0",
                                                 coefficientZeroValue, string.Empty, 4){ShowVerditInMeasurementWindow = true};
            coefficientZeroField.SetVerdict(CdPmdStatusCalculation.GetVerdict(singleEndedCd.DispersionSlopeCoefficientAtLambdaZeroState));
            return coefficientZeroField;
        }

        /// <summary>
        /// Builds the lambda0 field.
        /// </summary>
        /// <returns>Returns measurement window's lambda0 field.</returns>
        private Field BuildLambdaZeroField()
        {
            var singleEndedCd = (SingleEndedCD) MeasurementReaderObject;
            var lambdaZeroValue = CdXSummaryInformation.BuildLambdaZeroValue(singleEndedCd);
            var lambdaZeroField = new Field("Lambda Zero", Ralsanex.FastReporter.CdPlug.Properties.Resource.Lambda0,
                                             lambdaZeroValue.ToString("F1"), "", 1){ShowVerditInMeasurementWindow = true};
            lambdaZeroField.SetVerdict(CdPmdStatusCalculation.GetVerdict(singleEndedCd.SlopeLambdaZeroState));
            return lambdaZeroField;
        }
        
        private void FillMeasurementData()
        {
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

        /// <summary>
        /// Builds the identification information.
        /// </summary>
        private void BuildIdentificationInformation()
        {
            identificationGroups = CdPmdIdentificationInformation.BuildIdentificationInformation((SedaData)TestFile.DataReaderObject,
                                                                                                TestFile.FileName,
                                                                                                TestFile.FileType,
                                                                                                MeasurementWindowInfo.MeasurementId
                                                                                                                     .MeasurementId);
        }

        #region Summary Information

        /// <summary>
        /// Build the summary group.
        /// </summary>
        private void BuildSummaryInformation()
        {
            summaryGroup = CdXSummaryInformation.BuildSummaryGroups(this, (SingleEndedCD) MeasurementReaderObject);
        }

        #endregion

        #region Result Data Table

        /// <summary>
        /// Builds the cd table.
        /// </summary>
        private void BuildCdTable()
        {
            MeasurementResultData.Clear();
            var singleEndedCd = (SingleEndedCD) MeasurementReaderObject;
            MeasurementResultData.Add(CdXResultTable.BuildCdTable(this, singleEndedCd));
        }
        #endregion

        #region Threshold Information

        /// <summary>
        /// Build the Threshold information.
        /// </summary>
        private void BuildThresholdInformation()
        {
            if (MeasurementThresholds.Count > 0)
            {
                MeasurementThresholds.Clear();
            }
            
            if (Ralsanex.FastReporter.CDPlug.CDProjectSettings.IsApplicationThresholdApplied)
            {
                BuildApplicationThresholds();
                return;
            }
            
            CdXThresholdInformation.BuildCdXThresholds(this);
        }

        /// <summary>
        /// Builds the application thresholds.
        /// </summary>
        /// <returns>Returns measurement thresholds</returns>
        private void BuildApplicationThresholds()
        {
            MeasurementThresholds.Add(Ralsanex.FastReporter.CDPlug.CDProjectSettings.Dispersion);
            MeasurementThresholds.Add(Ralsanex.FastReporter.CDPlug.CDProjectSettings.DispersionAt1550);
            MeasurementThresholds.Add(Ralsanex.FastReporter.CDPlug.CDProjectSettings.DispersionCoefficientAt1550);
            MeasurementThresholds.Add(Ralsanex.FastReporter.CDPlug.CDProjectSettings.DispersionAtSecondaryWavelength);
            MeasurementThresholds.Add(Ralsanex.FastReporter.CDPlug.CDProjectSettings.DispersionCoefficientAtSecondaryWavelength);
            MeasurementThresholds.Add(Ralsanex.FastReporter.CDPlug.CDProjectSettings.LambdaZero);
            MeasurementThresholds.Add(Ralsanex.FastReporter.CDPlug.CDProjectSettings.Slope);
            MeasurementThresholds.Add(Ralsanex.FastReporter.CDPlug.CDProjectSettings.SlopeCoefficient);
        }
        #endregion

        #region Update Measurement Status

        /// <summary>
        /// Updates the Measurement Status i.e Verdict against thresholds.
        /// </summary>
        private void UpdateMeasurementStatus()
        {
            SetMeasurementStatus();
            CdPmdStatusCalculation.SetFileStatus(TestFile);
            TestFile.FileWindowInfo.Status.Value = CdPmdStatusCalculation.GetStatus(TestFile.Status);
            var fileWindowServices = CDPlug.ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>();
            fileWindowServices.UpdateFileWindowInfo(fileWindowServices.SelectedFiles);
            MeasurementWindowInfo.Status.Value = CdPmdStatusCalculation.GetStatus(Status);
        }

        /// <summary>
        /// Sets the Measurement status.
        /// </summary>
        private void SetMeasurementStatus()
        {
            var originalValues = SetTemporaryValuesForStatusCalculation();

            var singleEndedCd = (SingleEndedCD) MeasurementReaderObject;

            try
            {
                singleEndedCd.ComputePassFail();
            }
            catch (Exception)
            {
                // no cd?
            }

            Status = CdPmdStatusCalculation.GetVerdict(singleEndedCd.State);
            
            RestoreOriginalValues(originalValues);
        }

        /// <summary>
        /// Restores the original values of dispersion ranges become any user changed thresholds
        /// because user can change the dispersion ranges from summary info by clicking on thresholds.
        /// </summary>
        /// <param name="originalValues">The original values.</param>
        private void RestoreOriginalValues(OriginalValues originalValues)
        {
            var cdX = (SingleEndedCD)MeasurementReaderObject;
            cdX.MaximumDispersionValue = originalValues.MaxDispersionOverRange;
            cdX.MinimumDispersionValue = originalValues.MinDispersionOverRange;

            if (Ralsanex.FastReporter.CDPlug.CDProjectSettings.IsApplicationThresholdApplied)
            {
                cdX.Thresholds = (CDThresholds)originalValues.Thresholds?.Clone();
            }
        }

        /// <summary>
        /// Sets the temporary running values for status calculation.
        /// </summary>
        /// <returns>Returns original values</returns>
        private OriginalValues SetTemporaryValuesForStatusCalculation()
        {
            var cdX = (SingleEndedCD) MeasurementReaderObject;
            var originalValues = new OriginalValues
                                 {
                                     MaxDispersionOverRange = cdX.MaximumDispersionValue,
                                     MinDispersionOverRange = cdX.MinimumDispersionValue
                                 };

            if (Ralsanex.FastReporter.CDPlug.CDProjectSettings.IsApplicationThresholdApplied)
            {
                originalValues.Thresholds = SetApplicationThresholds(cdX);
            }

            var dispValues = MeasurementResultData["ResultDataTable"].Rows.Cast<DataRow>().Select(dr => (double) dr[Resource.DispersionName]).ToList();
            cdX.MinimumDispersionValue = Statistics.Minimum(dispValues) * 1e-3;
            cdX.MaximumDispersionValue = Statistics.Maximum(dispValues) * 1e-3;
            return originalValues;
        }

        /// <summary>
        /// Sets the application thresholds.
        /// </summary>
        /// <param name="singleEndedCd">The single ended cd.</param>
        /// <returns>Returns applied thresholds</returns>
        private static CDThresholds SetApplicationThresholds(SingleEndedCD singleEndedCd)
        {
            var originalThresholds = (CDThresholds) singleEndedCd.Thresholds?.Clone();
            var applicationThresholds = new ThresholdItemCollection
                                                                {
                                                                    Ralsanex.FastReporter.CDPlug.CDProjectSettings.Dispersion.Clone(),
                                                                    Ralsanex.FastReporter.CDPlug.CDProjectSettings.DispersionAt1550.Clone(),
                                                                    Ralsanex.FastReporter.CDPlug.CDProjectSettings.DispersionCoefficientAt1550.Clone(),
                                                                    Ralsanex.FastReporter.CDPlug.CDProjectSettings.DispersionAtSecondaryWavelength.Clone(),
                                                                    Ralsanex.FastReporter.CDPlug.CDProjectSettings.DispersionCoefficientAtSecondaryWavelength.Clone(),
                                                                    Ralsanex.FastReporter.CDPlug.CDProjectSettings.LambdaZero.Clone(),
                                                                    Ralsanex.FastReporter.CDPlug.CDProjectSettings.Slope.Clone(),
                                                                    Ralsanex.FastReporter.CDPlug.CDProjectSettings.SlopeCoefficient.Clone()
                                                                };
            CdXThresholdInformation.UpdateCdXThresholds(singleEndedCd, applicationThresholds,Ralsanex.FastReporter.CDPlug.CDProjectSettings.ThresholdIdentifier);
            return originalThresholds;
        }

        #endregion


        #endregion

        #region Internal Members
        #region IMeasurement Members

        /// <summary>
        /// Sets or gets the Measurement Type, only for internal use such as Database Changes.
        /// </summary>
        public string DisplayType { get; set; }

        /// <summary>
        /// Flag that can be use to check whether the measurement can be deleted or not.
        /// </summary>
        public bool CanBeDeleted { get; set; }

        /// <summary>
        /// Flag that can be use to check whether the measurement can be merged or not.
        /// </summary>
        public bool CanBeMerged { get; set; }

        /// <summary>
        /// Sets or gets measurement window infomation.
        /// </summary>
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Sets or gets custom thresholds.
        /// </summary>
        public ThresholdItemCollection CustomThresholds { get; set; }

        public List<string> GetIdentifiersForMainMeasurement() => new List<string>();

        #endregion

        #region Measurement specific application members

        /// <summary>
        /// Sets or gets measurement reader object.
        /// </summary>
        public object MeasurementReaderObject { get; set; }
        
        /// <summary>
        /// Sets or gets test file.
        /// </summary>
        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Sets or the status of the measurement.
        /// </summary>
        public Verdict Status { get; set; }

        #region Methods

        /// <summary>
        /// Updates the measurement window, summary window and result data by the field updated by user i.e Thresholds.
        /// </summary>
        /// <param name="field">The field updated by the user.</param>
        public void UpdateMeasurements(Field field)
        {
            if (field.Name == "TIMEFORMAT" || field.Name == "SHOWTIMEDIFFERENCE")
            {
                CdPmdGeneralIdentificationInformation.UpdateTestTimeFormatInGeneralIdentification(this);
                CdPmdMeasurementWindowInformation.UpdateTestDateTimeFormatInMeasurementWindowInfo(this);
                CdPmdIdentificationInformation.UpdateDateModifiedFormatInFileWindowInfo(TestFile);
            }
            else if (field.Name == "DISTANCEUNIT")
            {
                CdPmdIdentificationInformation.UpdateIdentificationInformation(TestFile, field);
                BuildSummaryInformation();
                FillMeasurementData();
            }
            else if (field.Name == "Identifiers0" || field.Name == "Identifiers1" ||
                     field.Name == "Identifiers2" || field.Name == "Identifiers3" ||
                     field.Name == "Identifiers4" || field.Name == "Identifiers5")
            {
                TestFile.UpdateTestFile(new List<Field> { field });
            }
            else if (field.Name == "Threshold")
            {
                if (MeasurementData.Count == 0)
                {
                    BuildMeasurementData();
                }
                BuildThresholdInformation();
                BuildCdTable();
                UpdateMeasurementStatus();
                BuildSummaryInformation();
                BuildMeasurementWindowInfo();
                FillMeasurementData();
            }
            else if (field.Name == "Results from" || field.Name == "Results to" || field.Name == "RGD data fit" || field.Name == "Secondary Wavelength")
            {
                CdXSummaryInformation.UpdateSummaryInformation(field, this);
                if (field.Name != "Secondary Wavelength")
                {
                    BuildCdTable();
                }
                UpdateMeasurementStatus();
                BuildMeasurementWindowInfo();
                BuildSummaryInformation();
                FillMeasurementData();
                CdUiUtilities.UpdateResultTabPage(this);
            }
            else if (field.Caption == Resource.Coefficient)
            {
                UpdateMeasurementStatus();
                BuildSummaryInformation();
                BuildMeasurementWindowInfo();
                FillMeasurementData();
            }
            else if (field.Name == "tableWavelength")
            {
                BuildCdTable();
                BuildSummaryInformation();
                FillMeasurementData();
            }
        }

        /// <summary>
        /// Builds the MeasurementData.
        /// </summary>
        public void BuildMeasurementData()
        {
            MeasurementData.Clear();
            BuildThresholdInformation();
            AddFilterInfo();
            BuildCdTable();
            SetMeasurementStatus();
            BuildSummaryInformation();
            BuildMeasurementWindowInfo();
            BuildIdentificationInformation();
            FillMeasurementData();
            UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// Compares the current measurement with given measurement.
        /// </summary>
        /// <param name="measurementToCompare">The measurement to compare.</param>
        /// <returns>Comparison result.</returns>
        public bool Equals(IMeasurement measurementToCompare)
        {
            if (!(measurementToCompare is CdXMeasurement))
                return false;
            if (measurementToCompare.MeasurementData == null || measurementToCompare.MeasurementData.Count == 0)
            {
                measurementToCompare.BuildMeasurementData();
            }
            return AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                   MeasurementData[Resources.Identification]
                       .GroupsList[Resources.LocationA]
                       .Fields["Unit Serial Number"].Value
                       .ToString() ==
                   measurementToCompare.MeasurementData[Resources.Identification]
                                       .GroupsList[Resources.LocationA]
                                       .Fields["Unit Serial Number"].Value
                                       .ToString();
        }
        #endregion

        /// <summary>
        /// Sets or gets acquisition date time.
        /// </summary>
        public DateTime AcquisitionDateTime { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether Workspace compare mode is on and the measurement file has been selected in the file list.
        /// </summary>
        public bool SelectMeasurementWithFileSelection { get; set; }

        /// <summary>
        /// Indicates whether a measurement can be in the foreground
        /// </summary>
        /// <remarks>XOR - measurements (e.g. RSSG) may require files to "clutch in" , multiple measurements wanting to be clutched in is a clash!</remarks>
        /// <value><c>true</c> if [support main measurement]; otherwise, <c>false</c>.</value>
        public bool SupportMainMeasurement { get; set; } 
        #endregion
        #endregion

        /// <summary>
        /// Updates the matching identifiers.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            MatchingInfo.Clear();
            var group = MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers];
            var matchingIdsList = CDPlug.ServiceRepository.GetService<IMatchingService>().GetMeasurementMatchingIdentifiers(
                group.Fields, true);
            MatchingInfo = matchingIdsList;
            
            // The group holds the identifier fields (Identifiers0 to Identifiers4); their joined values are shown.
            var identifiers = Utilities.GetIdentifiers(this);

            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = identifiers;
            if (TestFile.FileWindowInfo?.PlugSpecificFields?.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = identifiers;
            }
        }

        private Groups identificationGroups;
        private Groups summaryGroup;

        public void ShowDiagnostics()
        {
        }

        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Holds the values that are changed temporarily for the status calculation.
        /// </summary>
        private sealed class OriginalValues
        {
            public double? MaxDispersionOverRange { get; set; }

            public double? MinDispersionOverRange { get; set; }

            public CDThresholds Thresholds { get; set; }
        }
    }
}
