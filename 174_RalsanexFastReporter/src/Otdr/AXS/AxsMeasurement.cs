/*
 * Presents an OLM result read from a test file as an OTDR measurement for reporting, building its
 * identification and summary groups, thresholds and measurement-window columns from the cast
 * `MeasurementReaderObject`. The constructor builds everything once and then snapshots the file's
 * test settings for a later revert. `UpdateMeasurements` is the single entry for user edits: it
 * routes each field name to a rebuild sequence. Each sequence recreates `MeasurementThresholds`
 * before refreshing summary data, window info and pass/fail status. `MeasurementData` groups are
 * replaced in place by key, so their order stays as first built: identification, then summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Results;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Umm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.FastReporter.Otdr.AXS
{
    public sealed class AxsMeasurement : OtdrOlmBaseMeasurement
    {
        /// <summary>
        /// Replaced with a new instance on every `BuildSummaryInformation` call, so it always
        /// reflects the most recent rebuild.
        /// </summary>
        private AxsSummaryInformation summaryInformation;
        /// <summary>
        /// Captured only once, in the constructor, so it holds the test settings as they were when
        /// the measurement was loaded; "RevertFileTestSettings" hands it back to the summary code.
        /// </summary>
        private readonly FileTestSettingsInformation fileTestSettingsInformation;

        internal AxsMeasurement(Olm.OlmMeasurement olmMeasure, ITestFile testFile) : base(olmMeasure, testFile, ServiceRepository.ReportSettings, ServiceRepository.MeasurementSelectionService, ServiceRepository.MatchingService)
        {
            MeasurementType = "OTDR";
            DisplayType = "OTDR";
            // Data and matching identifiers are built before the settings snapshot is taken, and
            // no user edit can have run yet.
            BuildMeasurementData();
            UpdateMatchingIdentifiers();
            AxsSummaryInformation.GetOtdrParametersAndSinglePulseTraces(out var opticalFiberCharacteristics, olmMeasure, out var singlePulseTrace);
            fileTestSettingsInformation = new FileTestSettingsInformation(singlePulseTrace, opticalFiberCharacteristics, olmMeasure.MacrobendDetectionThreshold);
            CustomProperties.Add("TelemetryType", "OTDRx");
        }

        /// <summary>
        /// Returns one entry per link result, each being the identifiers display value, a dash, the
        /// wavelength and " nm". For a DWDM measure the wavelength is taken in metres and scaled to
        /// nanometres with three decimals, e.g. 1.55012e-6 gives "1550.120". Otherwise the shared
        /// formatter is used.
        /// </summary>
        public override List<string> GetIdentifiersForMainMeasurement()
        {
            string identifiersForMeasurement = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            var olmMeasure = (Olm.OlmMeasurement)MeasurementReaderObject;
            var results = new List<string>();
            foreach (Olm.LinkResult res in olmMeasure.LinkResults)
            {
                string wavelength = OtdrOlmSummaryInformation.IsDwdmMeasure(olmMeasure) ? $"{res.Wavelength * Math.Pow(10, 9):F3}" : OtdrFormatter.CurrentFormatter.FormatWavelength(res.Wavelength);
                results.Add(identifiersForMeasurement + "-" + wavelength + " nm");
            }
            return results;
        }

        /// <summary>
        /// The date/time column is added last on purpose: power columns added later are inserted
        /// just before it.
        /// </summary>
        protected override void InitMeasurementSpecificFilterString()
        {
            PlugSpecificFilterString.Add(FastReporter.Common.Properties.Resources.Status);
            PlugSpecificFilterString.Add(FastReporter.Common.Properties.Resources.Identifiers);
            PlugSpecificFilterString.Add(FastReporter.Common.Properties.Resources.Type);
            PlugSpecificFilterString.Add(FastReporter.Common.Properties.Resources.Direction);
            PlugSpecificFilterString.Add(FastReporter.Common.Properties.Resources.LinkLength);
            PlugSpecificFilterString.Add(FastReporter.Common.Properties.Resources.TestDateTime);
        }

        protected override void BuildFilterString()
        {
            // The AxsFilter entry must exist before `AddPowerFields` runs, because that code
            // indexes `filterInfo` by this key directly.
            FilterInfo.Add(FastReporter.Common.Properties.Resources.AxsFilter, PlugSpecificFilterString);
            base.BuildFilterString();
        }

        public override void BuildMeasurementData()
        {
            base.BuildMeasurementData();
            var resultFile = MeasurementReaderObject as Olm.OlmMeasurement;
            SetMultiWavelengthProperty(resultFile);
            // The threshold key joins the measurement id display value and the file name with no
            // separator.
            MeasurementThresholds = new AxsThresholdInformation().BuildThresholdInformation(MeasurementReaderObject as Olm.OlmMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, GetFiberTypes(resultFile), ServiceRepository.ReportSettings);
            BuildResultInformation();
        }

        protected override FieldCollection BuildMeasurementWindowPlugSpecificFields()
        {
            FieldCollection fields = base.BuildMeasurementWindowPlugSpecificFields();
            AxsMeasurementWindowInformation.AddPowerFields((Olm.OlmMeasurement)MeasurementReaderObject, fields, FilterInfo);
            return fields;
        }

        private void SetMultiWavelengthProperty(Olm.OlmMeasurement olmMeasure)
        {
            // When `SinglePulseTraces` is null the lifted comparison is false, so only two or more
            // traces count as multi-wavelength.
            var isMultiWavelength = olmMeasure.SinglePulseTraces?.Count > 1;
            // The first value stored wins; later rebuilds leave the property unchanged.
            if (!CustomProperties.Contains("IsMultiWavelength"))
            {
                CustomProperties.Add("IsMultiWavelength", isMultiWavelength);
            }
        }

        private static FiberTypes GetFiberTypes(Olm.OlmMeasurement olmMeasurement)
        {
            return GetMeasurementFiberTypes(olmMeasurement);
        }

        private static FiberTypes GetMeasurementFiberTypes(Olm.OlmMeasurement olmMeasurement)
        {
            // A null or non-OLM reader object gives `Unknown` instead of being inspected.
            return olmMeasurement == null ? FiberTypes.Unknown : GetMonoModeMultiModeFiberTypes(olmMeasurement);
        }

        protected override void BuildMeasurementDataGroups()
        {
            // Identification goes in first and summary second; the update methods later replace
            // these groups by key.
            MeasurementData.Add(BuildIdentificationGroups(false));
            MeasurementData.Add(BuildSummaryInformation());
        }

        private Groups BuildSummaryInformation()
        {
            var olmMeasurement = MeasurementReaderObject as Olm.OlmMeasurement;
            summaryInformation = new AxsSummaryInformation(olmMeasurement, ServiceRepository.ReportSettings);
            return new Groups(Resource.Summary, summaryInformation.GetSummaryGroups());
        }

        /// <summary>
        /// Returns without calling the base method when the reader object is not an OLM
        /// measurement.
        /// </summary>
        public override void UpdateMeasurements(Field field)
        {
            var resultFile = MeasurementReaderObject as Olm.OlmMeasurement;
            if (resultFile == null)
            {
                return;
            }
            if (field.Name == "DISTANCEUNIT")
            {
                // The distance-unit branch is not exclusive. After it, the field still goes
                // through `UpdateTestSetting` and the chain below.
                SetMeasurementThresholds(resultFile);
                UpdateMeasurementData();
                UpdateMatchingIdentifiers();
                UpdateMeasurementWindowInfo(resultFile);
                UpdateFileWindowInfo();
                BuildResultInformation();
            }

            // `UpdateTestSetting` runs for every field name and recomputes pass/fail each time.
            // The later branches are tried only when it reports no setting change.
            if (UpdateTestSetting(field, MeasurementData, resultFile))
            {
                UpdateSummaryData(resultFile);
            }
            else if (field.Name == "threshold")
            {
                SetMeasurementThresholds(resultFile);
                UpdateMeasurementData();
                UpdateMeasurementWindowInfo(resultFile);
                BuildMeasurementWindow(resultFile);
                UpdateGlobalPassFailStatus();
                BuildResultInformation();
            }
            else if (field.Name == "Status" || field.Name == "ChangeElementType")
            {
                // A status or element-type change needs only new thresholds and a new global
                // verdict; data groups and windows are not rebuilt.
                SetMeasurementThresholds(resultFile);
                UpdateGlobalPassFailStatus();
            }
            else if (field.Name == "SpanChange")
            {
                SetMeasurementThresholds(resultFile);
                UpdateMeasurementData();
                UpdateMeasurementWindowInfo(resultFile);
                BuildMeasurementWindow(resultFile);
                UpdateGlobalPassFailStatus();
                BuildResultInformation();
            }
            base.UpdateMeasurements(field);
        }

        /// <summary>
        /// Thresholds are rebuilt first so the summary, window info and results built next use
        /// them. The file is then flagged as modified.
        /// </summary>
        public void UpdateSummaryData(Olm.OlmMeasurement olmMeasurement)
        {
            SetMeasurementThresholds(olmMeasurement);
            MeasurementData[Resource.Summary] = BuildSummaryInformation();
            UpdateMeasurementWindowInfo(olmMeasurement);
            BuildResultInformation();
            TestFile.IsModified = true;
        }

        private void SetMeasurementThresholds(Olm.OlmMeasurement olmMeasurement)
        {
            // The existing collection is emptied before a new one is assigned, so any holder of
            // the old reference sees it cleared.
            MeasurementThresholds.Clear();
            MeasurementThresholds = new AxsThresholdInformation().BuildThresholdInformation(olmMeasurement, MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName, MeasurementType, GetFiberTypes(olmMeasurement), ServiceRepository.ReportSettings);
        }

        /// <summary>
        /// Field names are matched exactly and case-sensitively. An unknown name changes nothing
        /// and returns false, but pass/fail is still recomputed. The three event-threshold cases
        /// re-run trace analysis after the value is stored.
        /// </summary>
        public bool UpdateTestSetting(Field field, GroupsCollection measurementData, Olm.OlmMeasurement olmMeasurement)
        {
            AxsSummaryInformation.GetOtdrParametersAndSinglePulseTraces(out var opticalFiberCharacteristics, olmMeasurement, out var singlePulseTrace);
            var summaryUpdated = false;
            switch (field.Name)
            {
                case "IOR1550":
                    AxsSummaryInformation.UpdateIor(field, measurementData, olmMeasurement, opticalFiberCharacteristics);
                    UpdateMeasurementWindowInfo(olmMeasurement);
                    summaryUpdated = true;
                    break;
                case "Backscatter1550":
                    AxsSummaryInformation.UpdateBackScatter(field, measurementData, olmMeasurement, opticalFiberCharacteristics);
                    summaryUpdated = true;
                    break;
                case "HelixFactor":
                    AxsSummaryInformation.UpdateHelixFactor(field, measurementData, opticalFiberCharacteristics);
                    UpdateMeasurementWindowInfo(olmMeasurement);
                    summaryUpdated = true;
                    break;
                case "Splice loss threshold":
                    AxsSummaryInformation.UpdateSpliceLossThreshold(field, measurementData, olmMeasurement, singlePulseTrace);
                    ReAnalyzeTrace(singlePulseTrace);
                    summaryUpdated = true;
                    break;
                case "Reflectance threshold":
                    AxsSummaryInformation.UpdateReflectanceThreshold(field, measurementData, olmMeasurement, singlePulseTrace);
                    ReAnalyzeTrace(singlePulseTrace);
                    summaryUpdated = true;
                    break;
                case "End-of-fiber threshold":
                    AxsSummaryInformation.UpdateEndOfFiberThreshold(field, measurementData, singlePulseTrace);
                    ReAnalyzeTrace(singlePulseTrace);
                    summaryUpdated = true;
                    break;
                case "LaunchFiberLength":
                    // Launch and receive fiber lengths are written to the measurement only;
                    // `measurementData` is not passed.
                    AxsSummaryInformation.UpdateLaunchFiberLength(field, olmMeasurement, ServiceRepository.ReportSettings, ServiceRepository.FeatureController);
                    summaryUpdated = true;
                    break;
                case "ReceiveFiberLength":
                    AxsSummaryInformation.UpdateReceiveFiberLength(field, olmMeasurement, ServiceRepository.ReportSettings, ServiceRepository.FeatureController);
                    summaryUpdated = true;
                    break;
                case "MacrobendDetectionThreshold":
                    AxsSummaryInformation.UpdateMacroBendDetectionThreshold(field, olmMeasurement);
                    summaryUpdated = true;
                    break;
                case "RevertFactorySettings":
                    // Passes the current characteristics and trace as a tuple, to be reset to the
                    // default values.
                    AxsSummaryInformation.UpdateTestSettingsToDefaultValues(olmMeasurement, measurementData, (opticalFiberCharacteristics, singlePulseTrace));
                    summaryUpdated = true;
                    break;
                case "RevertFileTestSettings":
                    // Passes the snapshot taken in the constructor, so settings return to the
                    // values present when the file was loaded.
                    AxsSummaryInformation.UpdateTestSettingsToFactorySettings(olmMeasurement, measurementData, fileTestSettingsInformation, (opticalFiberCharacteristics, singlePulseTrace));
                    summaryUpdated = true;
                    break;
            }
            UpdateGlobalPassFailStatus();
            return summaryUpdated;
        }

        /// <summary>
        /// A null trace is skipped silently. Otherwise positions are recalculated before the
        /// event-detection thresholds are reset to defaults.
        /// </summary>
        private void ReAnalyzeTrace(SinglePulseTrace singlePulseTrace)
        {
            if (singlePulseTrace == null)
            {
                return;
            }
            singlePulseTrace.RecalculatePositions();
            OtdrBaseFileProcessing.SetDefaultValuesToEventDetectionThresholds(singlePulseTrace);
        }

        private void UpdateMeasurementData()
        {
            // Replacing by key keeps each group in the position it was first added at.
            MeasurementData[FastReporter.Common.Properties.Resources.Identification] = BuildIdentificationGroups(false);
            MeasurementData[Resource.Summary] = BuildSummaryInformation();
        }
    }
}
