/*
 * Builds a fiber end-face inspection report by writing named blocks and fields into the inherited
 * Reporter. Visit is the only entry point and runs every section in a fixed order inside one
 * "Measure" block. It writes localized labels first, then the title, the overall verdict, optional
 * sections chosen by metaData flags, per-fiber images and zone results, and optional power meter
 * readings. Data with an exact CmaxV2MultiMeasures type takes the multi-fiber path, and any other
 * data takes the single-fiber path. Image paths come from externFiles, and the shared pmFormatter
 * has its power unit reset before each power value is formatted.
 */
namespace Ralsanex.Report.Module.Fip
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Ralsanex.Fip.Extensions;
    using Ralsanex.Fip.Models;
    using Ralsanex.Fip.Reporting;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Report.Module.Common.Metadata;
    using Ralsanex.Umm.Visitors;
    using MeasureState = Ralsanex.Kernos.MeasureState;

    /// <summary>
    /// FipReport Visitor.
    /// </summary>
    public class FipReportVisitor : ReportVisitor
    {
        /// <summary>
        /// Written as the "Filename" field of the general information block.
        /// </summary>
        private readonly string measureFileName;
        /// <summary>
        /// Supplies the relative image folder, the header, signature, pass and fail image names,
        /// and per-measure capture and result image names looked up by the measure identifier.
        /// </summary>
        private readonly FipReportExternFiles externFiles;
        /// <summary>
        /// Shared formatter for power, loss and threshold text. Its PowerUnit is overwritten by
        /// ProcessMinPower, ProcessMaxPower and ProcessPower before they format, so each value uses
        /// the unit chosen just before it.
        /// </summary>
        private readonly PMFormatter pmFormatter;
        /// <summary>
        /// Report-level settings: the Include flags that pick sections, plus the time zone offset
        /// and date format used for the report date.
        /// </summary>
        private readonly MetaData metaData;
        /// <summary>
        /// Measure-level display settings: the power unit override read by GetUnit, and the time
        /// zone, date format and time format used by FormatDate and FormatTime.
        /// </summary>
        private readonly FipMetadata fipMetadata;
        /// <summary>
        /// The measured data. Its runtime type decides between the single-fiber and multi-fiber
        /// layouts.
        /// </summary>
        private readonly OpticalData fipData;

        /// <summary>
        /// Initializes a new instance of the <see cref="FipReportVisitor" /> class.
        /// </summary>
        /// <param name="fipData">FipMeasures.</param>
        /// <param name="fipMetadata">Fip Metadata.</param>
        /// <param name="metaData">Metadata.</param>
        /// <param name="measureFileName">Measure file name.</param>
        /// <param name="externFiles">The external images information for the report generation.</param>
        public FipReportVisitor(OpticalData fipData, FipMetadata fipMetadata, MetaData metaData, string measureFileName, FipReportExternFiles externFiles)
        {
            // References are stored without any checks. A null fipData is only detected when Visit
            // runs.
            this.fipData = fipData;
            // The formatter is taken once, when the visitor is built, and is reused for every
            // power value in the report.
            this.pmFormatter = PMFormatter.CurrentFormatter;
            this.fipMetadata = fipMetadata;
            this.metaData = metaData;
            this.measureFileName = measureFileName;
            this.externFiles = externFiles;
        }

        /// <summary>
        /// Visits the specified measure.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">The measure is null.</exception>
        /// <exception cref="System.ArgumentException">No element in the measures.</exception>
        public void Visit()
        {
            // Input checks come before any output, so a rejected input leaves the reporter
            // untouched.
            if (this.fipData == null)
            {
                throw new ArgumentNullException("measures"); // $NON-NLS-1
            }

            // A null or empty Measures collection is rejected with an exception, not skipped.
            if (this.fipData.Measures == null || this.fipData.Measures.Count == 0)
            {
                throw new ArgumentException("MeasureCollection is empty"); // $NON-NLS-1
            }

            // Only CmaxV2 measures are reported. If there are none, Visit returns without writing
            // anything, not even the "Measure" block.
            List<CmaxV2Measure> fipMeasures = this.fipData.GetAllCmaxV2();

            if ((fipMeasures == null) || (fipMeasures.Count == 0))
            {
                return;
            }

            // The first measure alone supplies locations, probe information, identifiers, job
            // information and test parameters, and in single-fiber mode it is the only fiber
            // shown.
            CmaxV2Measure measure = fipMeasures[0];
            // Every later block and field goes inside this block, which is closed as the last
            // step.
            this.Reporter.BlockOpen("Measure"); // $NON-NLS-1

            // Labels are written before any data, so every label key exists whichever optional
            // sections follow.
            this.ProcessStrings();
            this.ProcessReportTitle();
            // The overall verdict and the pass and fail image paths are written whatever the
            // metaData flags say.
            this.ProcessGlobalPassFail(fipMeasures);
            if (this.metaData.IncludeGeneralInfo)
            {
                this.ProcessGeneralInformation(fipMeasures);
            }
            // One flag controls both the A and B location block and the probe information block.
            if (this.metaData.IncludeLocations)
            {
                this.ProcessLocations(measure);
                this.ProcessFipInfo(measure);
            }

            if (this.metaData.IncludeIdentifiers)
            {
                this.ProcessIdentifiers(measure);
            }

            if (this.metaData.IncludeParameters)
            {
                this.ProcessTestParameters(fipMeasures);
            }

            if (this.IsMultiMeasures)
            {
                // Process Fiber Summary results
                this.Reporter.BlockOpen("FibersSummaryResults"); // $NON-NLS-1
                // IsMultiMeasures checks for this exact type, so the cast gives a non-null value
                // here.
                var multiMeasDatas = this.fipData as CmaxV2MultiMeasures;
                // fipMeasures[i] is paired with MeasuresInfo[i] by position. This relies on
                // MeasuresInfo having an entry for each measure, in the same order.
                for (int i = 0; i < fipMeasures.Count; i++)
                {
                    this.ProcessMultiFiberSummaryResults(fipMeasures[i], multiMeasDatas.MeasuresInfo[i].Identifier);
                }

                this.Reporter.BlockClose("FibersSummaryResults"); // $NON-NLS-1

                // Process Fiber Detailed results
                if (this.metaData.IncludeVariableResults && ResultsData.HaveAtLeastOneValidResult(fipMeasures))
                {
                    // This block is opened only when variable results are wanted and the helper
                    // finds at least one measure with a valid result.
                    this.Reporter.BlockOpen("FibersDetailedResults"); // $NON-NLS-1

                    for (int i = 0; i < fipMeasures.Count; i++)
                    {
                        CmaxV2Measure fipMeasure = fipMeasures[i];
                        // Fibers without a valid result are skipped, but the shared index still
                        // picks the identifier, so each remaining fiber keeps its own name.
                        if (fipMeasure.HasValidResult())
                        {
                            this.ProcessMultiFiberDetailedResults(fipMeasure, multiMeasDatas.MeasuresInfo[i].Identifier);
                        }
                    }

                    this.Reporter.BlockClose("FibersDetailedResults"); // $NON-NLS-1
                }
            }
            else
            {
                // Single-fiber mode always writes the images block. The detailed zone results also
                // need a valid result and the variable-results flag.
                this.ProcessSingleFiberImages(measure);

                if (measure.HasValidResult() && this.metaData.IncludeVariableResults)
                {
                    this.ProcessSingleFiberResults(measure);
                }
            }

            // Header and signature images are written only when their file names are non-empty.
            this.ProcessImageField(this.externFiles.HeaderImageFileName, "Icon");
            this.ProcessImageField(this.externFiles.SignatureImageFileName, "CompanyIcon");
            this.ProcessReportDate();

            // The power meter section is also skipped inside ProcessPowerMeterResults when there
            // are no power meter measures, so setting this flag alone does not add an empty
            // section.
            if (this.metaData.IncludeSecondVariableResults)
            {
                // Process OPM fibers part if needed (not true with MF)
                this.ProcessPowerMeterResults();
            }

            this.Reporter.BlockClose("Measure"); // $NON-NLS-1
        }

        /// <summary>
        /// Writes one label per key into the "Strings" block, each key paired with a localized
        /// resource. Some resources appear under two keys: scratch and defect labels under both the
        /// status key and the plain key, RESULTS_CRITERIA under Criterion and Criteria, and
        /// RESULTS_THRESHOLDS and RESULTS_TITLE under a general key and a power meter key.
        /// </summary>
        private void ProcessStrings()
        {
            this.Reporter.BlockOpen("Strings"); // $NON-NLS-1
            this.Reporter.FieldValue("Pass", Properties.Resources.Pass); // $NON-NLS-1
            this.Reporter.FieldValue("Fail", Properties.Resources.Fail); // $NON-NLS-1
            this.Reporter.FieldValue("NotAvailable", Properties.Resources.NotAvailable); // $NON-NLS-1
            this.Reporter.FieldValue("DisabledCount", Properties.Resources.DisabledCount); // $NON-NLS-1
            this.Reporter.FieldValue("Identification", Properties.Resources.reportIdentification); // $NON-NLS-1
            this.Reporter.FieldValue("Images", Properties.Resources.IMAGE_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("TestTime", Properties.Resources.reportTestTime); // $NON-NLS-1
            this.Reporter.FieldValue("Filename", Properties.Resources.reportFilename); // $NON-NLS-1
            this.Reporter.FieldValue("Frame", Properties.Resources.FRAME_FIELD); // $NON-NLS-1
            this.Reporter.FieldValue("AnalysisDate", Properties.Resources.ANALYSIS_DATE_FIELD); // $NON-NLS-1
            this.Reporter.FieldValue("InspectionDate", Properties.Resources.INSPECTION_DATE_FIELD); // $NON-NLS-1
            this.Reporter.FieldValue("TestDate", Properties.Resources.reportTestDate); // $NON-NLS-1
            this.Reporter.FieldValue("PlatformSN", Properties.Resources.reportPlatformSN); // $NON-NLS-1
            this.Reporter.FieldValue("Configuration", Properties.Resources.PARAM_CONFIGURATION); // $NON-NLS-1
            this.Reporter.FieldValue("ConnectorType", Properties.Resources.PARAM_CONNECTORTYPE); // $NON-NLS-1
            this.Reporter.FieldValue("NumberOfFibers", Properties.Resources.reportNumberOfFibers); // $NON-NLS-1
            this.Reporter.FieldValue("FiberType", Properties.Resources.PARAM_FIBERTYPE); // $NON-NLS-1
            this.Reporter.FieldValue("RatioFailSuccess", Properties.Resources.reportRatioFailSuccess); // $NON-NLS-1
            this.Reporter.FieldValue("AnalysisVersion", Properties.Resources.reportAnalysisVersion); // $NON-NLS-1
            this.Reporter.FieldValue("Signature", Properties.Resources.reportSignature); // $NON-NLS-1
            this.Reporter.FieldValue("PolishingType", Properties.Resources.PARAM_POLISHINGTYPE); // $NON-NLS-1
            this.Reporter.FieldValue("JobID", Properties.Resources.reportJobID); // $NON-NLS-1
            this.Reporter.FieldValue("Location", Properties.Resources.reportLocation); // $NON-NLS-1
            this.Reporter.FieldValue("CableID", Properties.Resources.reportCableID); // $NON-NLS-1
            this.Reporter.FieldValue("Company", Properties.Resources.reportCompany); // $NON-NLS-1
            this.Reporter.FieldValue("FiberID", Properties.Resources.reportFiberID); // $NON-NLS-1
            this.Reporter.FieldValue("Customer", Properties.Resources.reportCustomer); // $NON-NLS-1
            this.Reporter.FieldValue("ConnectorID", Properties.Resources.reportConnectorID); // $NON-NLS-1
            this.Reporter.FieldValue("Operator", Properties.Resources.reportOperator); // $NON-NLS-1
            this.Reporter.FieldValue("Comments", Properties.Resources.reportComments); // $NON-NLS-1
            this.Reporter.FieldValue("FocusLevel", Properties.Resources.reportFocus); // $NON-NLS-1
            this.Reporter.FieldValue("ResultsTitle", Properties.Resources.RESULTS_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("ResultsSummaryTitle", Properties.Resources.RESULTS_SUMMARY_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("ScratchStatus", Properties.Resources.RESULTS_SCRATCHES); // $NON-NLS-1
            this.Reporter.FieldValue("DefectStatus", Properties.Resources.RESULTS_DEFECTS); // $NON-NLS-1
            this.Reporter.FieldValue("Scratches", Properties.Resources.RESULTS_SCRATCHES); // $NON-NLS-1
            this.Reporter.FieldValue("Defects", Properties.Resources.RESULTS_DEFECTS); // $NON-NLS-1
            this.Reporter.FieldValue("Criterion", Properties.Resources.RESULTS_CRITERIA); // $NON-NLS-1
            this.Reporter.FieldValue("Threshold", Properties.Resources.RESULTS_THRESHOLDS); // $NON-NLS-1
            this.Reporter.FieldValue("Count", Properties.Resources.RESULTS_COUNT); // $NON-NLS-1
            this.Reporter.FieldValue("Status", Properties.Resources.RESULTS_STATUS); // $NON-NLS-1
            this.Reporter.FieldValue("GeneralInformation", Properties.Resources.reportGeneralInformation); // $NON-NLS-1
            this.Reporter.FieldValue("TestParameters", Properties.Resources.PARAM_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("CladdingDiameter", Properties.Resources.PARAM_CLADDING_DIAMETER); // $NON-NLS-1
            this.Reporter.FieldValue("Criteria", Properties.Resources.RESULTS_CRITERIA); // $NON-NLS-1
            this.Reporter.FieldValue("AnalysisSensitivityMode", Properties.Resources.PARAM_ANALYSIS_MODE); // $NON-NLS-1
            this.Reporter.FieldValue("ConnectorImage", Properties.Resources.GRAPHIC_IMAGE); // $NON-NLS-1
            this.Reporter.FieldValue("ImageOverlay", Properties.Resources.GRAPHIC_OVERLAY); // $NON-NLS-1
            this.Reporter.FieldValue("FipInfo", Properties.Resources.FIPINFO_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("Locations", Properties.Resources.LOCATIONS_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("LocationA", Properties.Resources.LOCATION_A_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("LocationB", Properties.Resources.LOCATION_B_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("FipInfoTitle", Properties.Resources.FIPINFO_INFO_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("FipInfoValue", Properties.Resources.FIPINFO_VALUE_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("FipInfoModel", Properties.Resources.FIPINFO_MODEL); // $NON-NLS-1
            this.Reporter.FieldValue("FipInfoSN", Properties.Resources.FIPINFO_SN); // $NON-NLS-1
            this.Reporter.FieldValue("FipInfoFirmware", Properties.Resources.FIPINFO_FIRMWARE); // $NON-NLS-1
            // The diameter unit text comes from the unit converter, not from the resources.
            this.Reporter.FieldValue("DiameterUnit", Ralsanex.Kernos.Convert.ToString(Unit.um)); // $NON-NLS-1
            this.Reporter.FieldValue("Zones", Properties.Resources.RESULTS_ZONE); // $NON-NLS-1
            this.Reporter.FieldValue("ZonesDiameter", Properties.Resources.RESULTS_ZONEDIAMETER); // $NON-NLS-1
            this.Reporter.FieldValue("PowerMeterTitle", Properties.Resources.OPM_RESULTS_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("PowerMeterSN", Properties.Resources.OPM_SN); // $NON-NLS-1
            this.Reporter.FieldValue("PowerMeterModel", Properties.Resources.OPM_MODEL); // $NON-NLS-1
            this.Reporter.FieldValue("PowerMeterWavelength", Properties.Resources.OPM_RESULTS_WAVELENGTH); // $NON-NLS-1
            this.Reporter.FieldValue("PowerMeterThresholds", Properties.Resources.RESULTS_THRESHOLDS); // $NON-NLS-1
            this.Reporter.FieldValue("PowerMeterResults", Properties.Resources.RESULTS_TITLE); // $NON-NLS-1
            this.Reporter.FieldValue("ReportDate", Properties.Resources.REPORT_DATE); // $NON-NLS-1
            this.Reporter.FieldValue("Identifiers", Properties.Resources.IDENTIFIERS_HEADER); // $NON-NLS-1
            this.Reporter.FieldValue("MinPowerHeader", Properties.Resources.OPM_RESULTS_THRESHOLDS_MIN_POWER); // $NON-NLS-1
            this.Reporter.FieldValue("MaxPowerHeader", Properties.Resources.OPM_RESULTS_THRESHOLDS_MAX_POWER); // $NON-NLS-1
            this.Reporter.FieldValue("MeasurementHeader", Properties.Resources.OPM_RESULTS_RESULTS_MEASUREMENT); // $NON-NLS-1
            this.Reporter.FieldValue("ReferenceHeader", Properties.Resources.OPM_RESULTS_RESULTS_REFERENCE); // $NON-NLS-1
            this.Reporter.FieldValue("WavelengthUnit", Properties.Resources.NM); // $NON-NLS-1
            // The enum name is wrapped in parentheses, so this field holds "(dBm)".
            this.Reporter.FieldValue("ReferenceUnit", string.Format("({0})", Unit.dBm.ToString())); // $NON-NLS-1
            this.Reporter.BlockClose("Strings"); // $NON-NLS-1
        }

        /// <summary>
        /// The combined inspection and power meter title is used as soon as any power meter measure
        /// exists. Otherwise the plain title is used.
        /// </summary>
        private void ProcessReportTitle()
        {
            string title = Properties.Resources.reportTitle;
            if (this.fipData.PMMeasures != null && this.fipData.PMMeasures.Count > 0)
            {
                title = Properties.Resources.reportTitleFipOpm;
            }

            this.Reporter.FieldValue("Title", title); // $NON-NLS-1
        }

        private void ProcessGlobalPassFail(IList<CmaxV2Measure> measures)
        {
            this.ProcessImageField(this.externFiles.PassImageFileName, "PassImage"); // $NON-NLS-1
            this.ProcessImageField(this.externFiles.FailImageFileName, "FailImage"); // $NON-NLS-1

            // The helper returns a string. Only "True" and "False" map to PASS and FAIL; any other
            // value, null included, gives "N/A".
            switch (ResultsData.GetGlobalPassFail(measures[0], this.fipData))
            {
                case "True":
                    this.Reporter.FieldValue("Result", "PASS"); // $NON-NLS-1
                    break;
                case "False":
                    this.Reporter.FieldValue("Result", "FAIL"); // $NON-NLS-1
                    break;
                default:
                    this.Reporter.FieldValue("Result", "N/A"); // $NON-NLS-1
                    break;
            }
        }

        /// <summary>
        /// The field is left out, not written blank, when no file name is given. The path joins the
        /// shared relative folder with the file name.
        /// </summary>
        private void ProcessImageField(string fileName, string fieldName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                this.Reporter.FieldValue(fieldName, Path.Combine(this.externFiles.RelativeFolder, fileName));
            }
        }

        private void ProcessGeneralInformation(ICollection<CmaxV2Measure> measures)
        {
            if (measures == null || measures.Count == 0)
            {
                return;
            }

            // The cast works only for a List, and Visit always passes one. Job information,
            // comments and frame come from this first measure only.
            var measure = (measures as List<CmaxV2Measure>)[0];
            this.Reporter.BlockOpen("GeneralInformation"); // $NON-NLS-1

            // Filename
            this.Reporter.FieldValue("Filename", this.measureFileName); // $NON-NLS-1

            // Process test date
            DateTime latestInspecDate = ResultsData.GetLatestInspectionDate(measures);
            // The date and time parts are formatted separately, each with fipMetadata's time zone
            // offset and formats, then joined with a space.
            string testDate = this.FormatDate(latestInspecDate) + " " + this.FormatTime(latestInspecDate);
            this.Reporter.FieldValue("InspectionDate", testDate); // $NON-NLS-1

            // Process version & latest analysing date
            CmaxV2Measure measureValidResult = ResultsData.GetFirstMeasureWithValidResult(measures);
            // Analysis version and analysis date are written only when some measure has a valid
            // result; otherwise both fields are left out. The version comes from the first measure
            // with a valid result, and the date is the latest analysis date across all measures.
            if (measureValidResult != null)
            {
                // Process analysis version
                string analysisVersion = string.Empty;
                analysisVersion = measureValidResult.AnalysisSoftwareVersion;
                this.Reporter.FieldValue("AnalysisVersion", analysisVersion); // $NON-NLS-1

                // Process test date
                DateTime latestAnalysisDate = ResultsData.GetLatestAnalysisDate(measures);
                testDate = this.FormatDate(latestAnalysisDate) + " " + this.FormatTime(latestAnalysisDate);
                this.Reporter.FieldValue("AnalysisDate", testDate); // $NON-NLS-1
            }

            // Process job information
            JobInformation jobInfo = measure.JobInformation;
            this.Reporter.FieldValue("JobID", jobInfo.Id); // $NON-NLS-1
            this.Reporter.FieldValue("Customer", jobInfo.CustomerName); // $NON-NLS-1
            this.Reporter.FieldValue("Company", jobInfo.CompanyName); // $NON-NLS-1

            // In multi-fiber reports each fiber's comment goes into its own summary block, so no
            // single comment is written here.
            if (!this.IsMultiMeasures)
            {
                this.Reporter.FieldValue("Comments", measure.Comment); // $NON-NLS-1
            }

            // Process Frame
            this.Reporter.FieldValue("Frame", TestInfoData.GetFrame(measure.Frame, this.fipData, Properties.Resources.fiberIdMFFormat)); // $NON-NLS-1

            this.Reporter.BlockClose("GeneralInformation"); // $NON-NLS-1
        }

        private void ProcessLocations(CmaxV2Measure measure)
        {
            // Operator names of locations A and B are written as Operator0 and Operator1, and the
            // platform serial number is placed under the matching index.
            this.Reporter.BlockOpen("Locations"); // $NON-NLS-1

            // Location A name
            this.Reporter.FieldValue("Operator0", measure.OperatorA); // $NON-NLS-1

            // Location B name
            this.Reporter.FieldValue("Operator1", measure.OperatorB); // $NON-NLS-1

            // platform SN
            string platformSN0 = string.Empty;
            string platformSN1 = string.Empty;
            // Only unit A's serial number is used, with NUL characters removed. AToB places it in
            // slot 0, BToA in slot 1, and any other direction leaves both slots empty. Both fields
            // are always written.
            if (measure.UnitA != null)
            {
                string fipSerialNumber = measure.UnitA.SerialNumber.Replace("\0", string.Empty); // $NON-NLS-1
                if (measure.FiberInformation.LocationsDirection == LocationsDirection.AToB)
                {
                    platformSN0 = fipSerialNumber;
                }
                else if (measure.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                {
                    platformSN1 = fipSerialNumber;
                }
            }

            this.Reporter.FieldValue("PlatformSN0", platformSN0); // $NON-NLS-1
            this.Reporter.FieldValue("PlatformSN1", platformSN1); // $NON-NLS-1

            this.Reporter.BlockClose("Locations"); // $NON-NLS-1
        }

        private void ProcessFipInfo(CmaxV2Measure measure)
        {
            // Probe model, serial number and firmware come from the measure's probe information
            // and are written as given.
            this.Reporter.BlockOpen("FipInfo"); // $NON-NLS-1

            // model
            string fipModel = measure.UnitInformationProbe.ProbeName;

            // serial number
            string fipSN = measure.UnitInformationProbe.ProbeSerialNumber;

            // firmware
            string fipVersion = measure.UnitInformationProbe.ProbeFirmwareVersion;

            this.Reporter.FieldValue("Model", fipModel); // $NON-NLS-1
            this.Reporter.FieldValue("SerialNumber", fipSN); // $NON-NLS-1
            this.Reporter.FieldValue("Firmware", fipVersion); // $NON-NLS-1

            this.Reporter.BlockClose("FipInfo"); // $NON-NLS-1
        }

        private void ProcessIdentifiers(CmaxV2Measure measure)
        {
            this.Reporter.BlockOpen("Identifiers"); // $NON-NLS-1
            // Multi-fiber data shows a range from the first to the last fiber identifier, so
            // MeasuresInfo must hold at least one entry.
            var multiMeasDatas = this.fipData as CmaxV2MultiMeasures;
            if (multiMeasDatas != null)
            {
                var firstIdentifier = multiMeasDatas.MeasuresInfo[0].Identifier;
                var lastIdentifier = multiMeasDatas.MeasuresInfo[multiMeasDatas.MeasuresInfo.Count - 1].Identifier;

                // Find if specific custom ID has been set if Identifiers is not default.
                int indexRange = -1;
                // Finds the first probe custom ID whose original field is the field used to
                // identify fibers. Its position becomes indexRange, or stays -1 when there is no
                // match.
                for (int i = 0; i < measure.FipCustomIDList.Count; i++)
                {
                    if (measure.FipCustomIDList[i].OriginalField == multiMeasDatas.IdentifierFieldID)
                    {
                        indexRange = i;
                        break;
                    }
                }

                this.BuildIdentifiersForMF(measure, indexRange, firstIdentifier, lastIdentifier);
            }
            else
            {
                this.BuildIdentifiers(measure);
            }

            this.Reporter.BlockClose("Identifiers"); // $NON-NLS-1
        }

        /// <summary>
        /// CustomIDList takes precedence. The configuration list is used only when that list is
        /// null or empty. Entries without a name are skipped in both cases.
        /// </summary>
        private void BuildIdentifiers(CmaxV2Measure measure)
        {
            if (measure.CustomIDList != null && measure.CustomIDList.Count > 0)
            {
                foreach (var customID in measure.CustomIDList)
                {
                    if (!string.IsNullOrEmpty(customID.Name))
                    {
                        this.AddCustomIdentifier(customID.Name, customID.Value);
                    }
                }
            }
            else if (measure.CustomIDConfigurationList != null && measure.CustomIDConfigurationList.Count > 0)
            {
                foreach (var customID in measure.CustomIDConfigurationList)
                {
                    if (!string.IsNullOrEmpty(customID.Name))
                    {
                        this.AddCustomIdentifier(customID.Name, customID.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Same list choice as BuildIdentifiers, except one entry shows the identifier range
        /// instead of its own value. counter counts only named entries, starting at 1, so with
        /// indexCustomIDRange 2 the third named entry gets the range. With -1, every entry keeps
        /// its own value.
        /// </summary>
        private void BuildIdentifiersForMF(CmaxV2Measure measure, int indexCustomIDRange, string firstValue, string lastValue)
        {
            int counter = 1;
            if (measure.CustomIDList != null && measure.CustomIDList.Count > 0)
            {
                foreach (var customID in measure.CustomIDList)
                {
                    if (!string.IsNullOrEmpty(customID.Name))
                    {
                        // The match is by position among named entries of this list, not by
                        // comparing the field itself.
                        if (indexCustomIDRange != -1 && counter == indexCustomIDRange + 1)
                        {
                            this.AddCustomIdentifier(customID.Name, firstValue, lastValue);
                        }
                        else
                        {
                            this.AddCustomIdentifier(customID.Name, customID.Value);
                        }

                        counter++;
                    }
                }
            }
            else if (measure.CustomIDConfigurationList != null && measure.CustomIDConfigurationList.Count > 0)
            {
                foreach (var customID in measure.CustomIDConfigurationList)
                {
                    if (!string.IsNullOrEmpty(customID.Name))
                    {
                        if (indexCustomIDRange != -1 && counter == indexCustomIDRange + 1)
                        {
                            this.AddCustomIdentifier(customID.Name, firstValue, lastValue);
                        }
                        else
                        {
                            this.AddCustomIdentifier(customID.Name, customID.Value);
                        }

                        counter++;
                    }
                }
            }
        }

        private void ProcessTestParameters(ICollection<CmaxV2Measure> measures)
        {
            if (measures == null || measures.Count == 0)
            {
                return;
            }

            var fibersCount = measures.Count;
            // The cast works only for a List, and Visit always passes one. All parameters come
            // from the first measure.
            var measure = (measures as List<CmaxV2Measure>)[0];
            bool bHasValidResult = measure.HasValidResult();
            this.Reporter.BlockOpen("TestParameters"); // $NON-NLS-1

            // With a valid result, configuration, fiber type, polishing type and sensitivity mode
            // are written. Without one, only the fiber count or the focus level is written.
            if (bHasValidResult)
            {
                string configType = string.Empty;
                string name = string.Empty;

                // Process test configuration name
                configType = measure.AnalysisSetup.IsCustom ? Properties.Resources.PARAM_CONFIGURATION_CUSTOM : Properties.Resources.PARAM_CONFIGURATION_STANDARD;
                // The setup name and a custom or standard label are joined with a space. WrapText
                // then splits any word longer than 50 characters.
                name = string.Format("{0} {1}", measure.AnalysisSetup.Name, configType);
                this.Reporter.FieldValue("TestConfigurationName", WrapText(name, 50)); // $NON-NLS-1

                // Process fiber type
                string oATProfileDesc = string.Empty;
                oATProfileDesc = Resources.GetDescription(measure.AnalysisSetup.FiberType);
                this.Reporter.FieldValue("FiberType", oATProfileDesc); // $NON-NLS-1

                // Process Polishing type
                string oPolishingTypeDesc = string.Empty;
                oPolishingTypeDesc = Resources.GetDescription(measure.AnalysisSetup.PolishingType);
                this.Reporter.FieldValue("PolishingType", oPolishingTypeDesc); // $NON-NLS-1

                // Process Analysis Sensitivity Mode
                string analysisSensitivityMode = string.Empty;
                if (bHasValidResult)
                {
                    analysisSensitivityMode = Resources.GetDescription(measure.AnalysisSetup.AnalysisSensitivityMode);
                }

                this.Reporter.FieldValue("AnalysisSensitivityMode", analysisSensitivityMode); // $NON-NLS-1

                // Process Number of Fibers
                if (this.IsMultiMeasures)
                {
                    this.Reporter.FieldValue("NumberOfFibers", fibersCount); // $NON-NLS-1
                }
                else
                {
                    this.Reporter.FieldValue("FocusLikeliness", this.GetFocus(measure.FocusLikeliness)); // $NON-NLS-1
                }
            }
            else
            {
                if (this.IsMultiMeasures)
                {
                    this.Reporter.FieldValue("NumberOfFibers", fibersCount); // $NON-NLS-1
                }
                else
                {
                    this.Reporter.FieldValue("FocusLikeliness", this.GetFocus(measure.FocusLikeliness)); // $NON-NLS-1
                }
            }

            // Connector type and cladding diameter do not need a valid result, only a non-null
            // base setup.
            if (measure.AnalysisSetupBase != null)
            {
                // Process fiber cladding connector type
                string cladDiam = string.Empty;
                // The cladding size is followed by the micrometre unit text, for example a size of
                // 125 gives "125" plus that text.
                cladDiam = string.Format("{0} {1}", measure.AnalysisSetupBase.CladdingSize, Ralsanex.Kernos.Convert.ToString(Unit.um));   // $NON-NLS-1

                this.Reporter.FieldValue("ConnectorType", Resources.GetDescription(measure.AnalysisSetupBase.ConnectorType)); // $NON-NLS-1
                this.Reporter.FieldValue("CladdingDiameterValue", cladDiam); // $NON-NLS-1
            }

            this.Reporter.BlockClose("TestParameters"); // $NON-NLS-1
        }

        private void ProcessFiberStatus(CmaxV2Measure measure)
        {
            if (measure.HasValidResult())
            {
                if (measure.AnalysisSetup.Result.AnalysisError == AnalysisError.NoError)
                {
                    this.Reporter.FieldValue("Status", measure.AnalysisSetup.Result.Pass ? "PASS" : "FAIL"); // $NON-NLS-1
                }
                else
                {
                    this.Reporter.FieldValue("Status", "N/A"); // $NON-NLS-1
                }
            }
        }

        /// <summary>
        /// Nominal and Marginal get their own labels. Every other value falls through to the
        /// insufficient label.
        /// </summary>
        private string GetFocus(FocusLikeliness focusLikeliness)
        {
            string focus = Properties.Resources.PARAM_FOCUSLEVEL_INSUFFICIENT;

            if (focusLikeliness == FocusLikeliness.Nominal)
            {
                focus = Properties.Resources.PARAM_FOCUSLEVEL_NOMINAL;
            }
            else if (focusLikeliness == FocusLikeliness.Marginal)
            {
                focus = Properties.Resources.PARAM_FOCUSLEVEL_MARGINAL;
            }

            return focus;
        }

        /// <summary>
        /// Uses the captioned form, with name, focus and comment.
        /// </summary>
        private void ProcessCapturedImage(CmaxV2Measure measure, string measureId)
        {
            this.ProcessCapturedImage(measure, measureId, true);
        }

        /// <summary>
        /// Nothing is written without a captured image. The image file name is looked up in
        /// externFiles by the same identifier written as the caption name.
        /// </summary>
        private void ProcessCapturedImage(CmaxV2Measure measure, string measureId, bool withCaption)
        {
            if (measure.HasCapturedImage())
            {
                this.Reporter.FieldValue("CapturedImage", Path.Combine(this.externFiles.RelativeFolder, this.externFiles[measureId].CaptureImageFileName)); // $NON-NLS-1

                if (withCaption)
                {
                    this.Reporter.FieldValue("Name", measureId); // $NON-NLS-1
                    this.Reporter.FieldValue("Focus", this.GetFocus(measure.FocusLikeliness)); // $NON-NLS-1

                    if (!string.IsNullOrEmpty(measure.Comment))
                    {
                        string comment = measure.Comment;
                        // Comments longer than 75 characters are cut to 75 and end with "...". An
                        // 80-character comment becomes 78 characters.
                        if (comment.Length > 75)
                        {
                            comment = comment.Substring(0, 75) + "...";
                        }

                        this.Reporter.FieldValue("Comments", string.Format("{0} {1}", Properties.Resources.reportComments, comment)); // $NON-NLS-1
                    }
                }
            }
        }

        /// <summary>
        /// A result image is written only when the measure has both a valid result and a result
        /// image.
        /// </summary>
        private void ProcessResultImage(CmaxV2Measure measure, string measureId)
        {
            if (measure.HasValidResult() && measure.HasResultImage())
            {
                this.Reporter.FieldValue("ResultImage", Path.Combine(this.externFiles.RelativeFolder, this.externFiles[measureId].ResultImageFileName)); // $NON-NLS-1
            }
        }

        /// <summary>
        /// Writes one Zone block per shown zone, each holding its scratch and defect criteria, then
        /// the total row count across those zones.
        /// </summary>
        private void ProcessAnalysisResults(CmaxV2Measure measure)
        {
            if (!measure.HasValidResult())
            {
                return;
            }

            int totalRowCount = 0;

            // Zone
            int zoneCount = 0;
            foreach (Zone currentZone in measure.AnalysisSetup.Zones)
            {
                // Zones without a name, and zones not marked visible, are never shown and do not
                // count toward the zone limit.
                if (string.IsNullOrEmpty(currentZone.Name))
                {
                    continue;
                }

                if (!currentZone.IsVisible)
                {
                    continue;
                }

                // Only display the first 2 zones if it is a multiple mode
                if (this.IsMultiMeasures && zoneCount > 1)
                {
                    continue;
                }

                this.Reporter.BlockOpen("Zone"); // $NON-NLS-1

                // Zone Diameter
                string zonediameter = string.Format("{0} - {1}", this.ConvertFiberDiameter(currentZone.InternalDiameter), this.ConvertFiberDiameter(currentZone.ExternalDiameter));

                // ZoneCount is the zero-based position of this zone among the zones shown.
                this.Reporter.FieldValue("ZoneCount", zoneCount); // $NON-NLS-1
                this.Reporter.FieldValue("ZoneName", currentZone.Name); // $NON-NLS-1
                this.Reporter.FieldValue("ZoneDiameterValue", zonediameter); // $NON-NLS-1

                // Process rowSpan at zone level because of limitation of Aspose.Words 8.5 (supporting only only the first child in a block of type zone)
                int rowSpan = 1;

                // The span stays 1 when neither analysis is active. It can be 0 when the active
                // analyses have no criteria.
                if (currentZone.IsDefectsAnalysisActive || currentZone.IsScratchesAnalysisActive)
                {
                    // A zone's row span is the larger of its two criterion lists. Example: 3
                    // scratch criteria and 2 defect criteria give 3 rows. Only the criteria of
                    // active analyses are counted.
                    rowSpan = Math.Max(currentZone.IsScratchesAnalysisActive ? currentZone.ScratchesCriteria.Count : 0, currentZone.IsDefectsAnalysisActive ? currentZone.DefectsCriteria.Count : 0);
                }

                this.Reporter.FieldValue("Count", rowSpan); // $NON-NLS-1
                // The running sum of the spans written for each zone. It is emitted after the loop
                // as TotalRowCount.
                totalRowCount += rowSpan;

                // Scratches
                int scratchCounter = 1;
                // Scratch and defect criteria keep separate indexes, each starting at 1 in every
                // zone.
                if (currentZone.IsScratchesAnalysisActive)
                {
                    foreach (Criterion<Scratch> crit in currentZone.ScratchesCriteria)
                    {
                        this.Reporter.BlockOpen("ScratchCriterion"); // $NON-NLS-1
                        this.Reporter.FieldValue("Index", scratchCounter.ToString(CultureInfo.InvariantCulture)); // $NON-NLS-1
                        this.Reporter.FieldValue("Criterion", GetSize(crit)); // $NON-NLS-1

                        int scratchThreshold = crit.ToleranceCount;
                        // A tolerance of Int32.MaxValue is shown as the "any" threshold label, not
                        // as a number.
                        this.Reporter.FieldValue("Threshold", scratchThreshold == Int32.MaxValue ? Properties.Resources.RESULTS_THRESHOLDS_ANY : scratchThreshold.ToString()); // $NON-NLS-1

                        // Count and status are shown only when the zone's analysis completed.
                        // Otherwise they show the disabled label and "N/A".
                        if (currentZone.Result.AnalysisCompleted)
                        {
                            this.Reporter.FieldValue("Count", crit.Results.Imperfections.Count); // $NON-NLS-1
                            this.Reporter.FieldValue("Status", crit.Results.Pass ? "PASS" : "FAIL"); // $NON-NLS-1
                        }
                        else
                        {
                            this.Reporter.FieldValue("Count", Properties.Resources.DisabledCount); // $NON-NLS-1
                            this.Reporter.FieldValue("Status", "N/A"); // $NON-NLS-1
                        }

                        this.Reporter.BlockClose("ScratchCriterion"); // $NON-NLS-1

                        scratchCounter++;
                    }
                }

                // Defects
                int defectCounter = 1;
                // Same layout as the scratch criteria, using the defect criteria list.
                if (currentZone.IsDefectsAnalysisActive)
                {
                    foreach (Criterion<Defect> crit in currentZone.DefectsCriteria)
                    {
                        this.Reporter.BlockOpen("DefectCriterion"); // $NON-NLS-1
                        this.Reporter.FieldValue("Index", defectCounter.ToString(CultureInfo.InvariantCulture)); // $NON-NLS-1
                        this.Reporter.FieldValue("Criterion", GetSize(crit)); // $NON-NLS-1
                        int defectThreshold = crit.ToleranceCount;
                        this.Reporter.FieldValue("Threshold", defectThreshold == Int32.MaxValue ? Properties.Resources.RESULTS_THRESHOLDS_ANY : defectThreshold.ToString()); // $NON-NLS-1

                        if (currentZone.Result.AnalysisCompleted)
                        {
                            this.Reporter.FieldValue("Count", crit.Results.Imperfections.Count); // $NON-NLS-1
                            this.Reporter.FieldValue("Status", crit.Results.Pass ? "PASS" : "FAIL"); // $NON-NLS-1
                        }
                        else
                        {
                            this.Reporter.FieldValue("Count", Properties.Resources.DisabledCount); // $NON-NLS-1
                            this.Reporter.FieldValue("Status", "N/A"); // $NON-NLS-1
                        }

                        this.Reporter.BlockClose("DefectCriterion"); // $NON-NLS-1

                        defectCounter++;
                    }
                }

                zoneCount++;

                this.Reporter.BlockClose("Zone"); // $NON-NLS-1
            }

            this.Reporter.FieldValue("TotalRowCount", totalRowCount); // $NON-NLS-1
        }

        /// <summary>
        /// Writes nothing unless power meter measures exist. First the meter's model and serial
        /// number, then the readings, grouped by fiber when fiber measures are present.
        /// </summary>
        private void ProcessPowerMeterResults()
        {
            if (this.fipData != null && this.fipData.PMMeasures != null && this.fipData.PMMeasures.Count > 0)
            {
                List<CmaxV2Measure> fipMeasures = this.fipData.GetAllCmaxV2();
                // Stays null for single-fiber data. That null later selects the whole power meter
                // collection for each fiber instead of per-fiber association.
                CmaxV2MultiMeasures multiMeasDatas = null;
                if (this.IsMultiMeasures)
                {
                    multiMeasDatas = this.fipData as CmaxV2MultiMeasures;
                }

                this.Reporter.BlockOpen("PowerMeterResults"); // $NON-NLS-1

                // General information
                this.Reporter.BlockOpen("PowerMeterInfo");

                // OPM serial number
                string opmSerialNumber = string.Empty;
                string opmModel = string.Empty;

                // For power meter which are remote, use Detector information (normally platform A)
                if (this.fipData.PMMeasures[0].UnitA != null)
                {
                    opmSerialNumber = this.fipData.PMMeasures[0].UnitA.SerialNumber.Replace("\0", string.Empty);
                    opmModel = this.fipData.PMMeasures[0].UnitA.ModelName;
                }
                else if (this.fipData.PMMeasures[0].UnitB != null)
                {
                    opmSerialNumber = this.fipData.PMMeasures[0].UnitB.SerialNumber.Replace("\0", string.Empty);
                    opmModel = this.fipData.PMMeasures[0].UnitB.ModelName;
                }

                this.Reporter.FieldValue("Model", opmModel);   // $NON-NLS-1
                this.Reporter.FieldValue("SerialNumber", opmSerialNumber);     // $NON-NLS-1

                this.Reporter.BlockClose("PowerMeterInfo"); // $NON-NLS-1

                // Results
                if (fipMeasures != null)
                {
                    // Column header from GetFiberColumnName. It is empty for single-fiber data.
                    this.Reporter.FieldValue("FiberName", this.GetFiberColumnName(fipMeasures[0])); // $NON-NLS-1

                    int counter = 0;
                    foreach (CmaxV2Measure measure in fipMeasures)
                    {
                        PMMeasureCollection relatedPMMeasures;
                        string fiberName;
                        // Multi-fiber data gets each fiber's associated readings and its
                        // MeasuresInfo identifier. Single-fiber data gives the full collection to
                        // each fiber, named by its fiber Id.
                        if (multiMeasDatas != null)
                        {
                            relatedPMMeasures = measure.GetAssociatedPowerMeterMeasure(this.fipData);
                            fiberName = multiMeasDatas.MeasuresInfo[counter].Identifier;
                        }
                        else
                        {
                            relatedPMMeasures = this.fipData.PMMeasures;
                            fiberName = measure.FiberInformation.Id;
                        }

                        // Fibers with no readings get no block, but counter still advances, so
                        // FiberId keeps the fiber's zero-based position. With readings only for
                        // fibers 0 and 2, the ids written are 0 and 2.
                        if (relatedPMMeasures != null && relatedPMMeasures.Count > 0)
                        {
                            this.Reporter.BlockOpen("Fiber"); // $NON-NLS-1
                            this.Reporter.FieldValue("FiberId", counter); // $NON-NLS-1
                            this.Reporter.FieldValue("FiberName", fiberName); // $NON-NLS-1
                            this.ProcessMultiplePowerMeterResults(relatedPMMeasures);
                            this.Reporter.BlockClose("Fiber"); // $NON-NLS-1
                        }

                        counter++;
                    }
                }
                else
                {
                    this.ProcessMultiplePowerMeterResults(this.fipData.PMMeasures);
                }

                this.Reporter.BlockClose("PowerMeterResults"); // $NON-NLS-1
            }
        }

        /// <summary>
        /// measurementId restarts at 0 for each power meter measure. Two measures with two readings
        /// each give ids 0, 1, 0, 1.
        /// </summary>
        private void ProcessMultiplePowerMeterResults(IEnumerable<PMMeasure> pmMeasures)
        {
            foreach (PMMeasure pmMeasure in pmMeasures)
            {
                int counter = 0;
                foreach (PMMeasureData pmdata in pmMeasure.Measures)
                {
                    this.ProcessSinglePowerMeterResult(pmMeasure, pmdata, counter++);
                }
            }
        }

        private void ProcessSinglePowerMeterResult(PMMeasure pmMeasure, PMMeasureData pmData, int measurementId)
        {
            // One block per reading, with fields written in a fixed order: wavelength, minimum and
            // maximum threshold, measured value with status, then reference.
            this.Reporter.BlockOpen("PowerMeterMeasurement"); // $NON-NLS-1
            this.Reporter.FieldValue("MeasurementId", measurementId); // $NON-NLS-1

            // Wavelength
            this.Reporter.FieldValue("Wavelength", this.GetFormattedWavelength(pmData.Wavelength)); // $NON-NLS-1

            // Min Power
            this.ProcessMinPower(pmMeasure, pmData);

            // Max Power
            this.ProcessMaxPower(pmMeasure, pmData);

            // Power
            this.ProcessPower(pmMeasure, pmData);

            // Reference
            this.ProcessReference(pmMeasure, pmData);

            this.Reporter.BlockClose("PowerMeterMeasurement"); // $NON-NLS-1
        }

        /// <summary>
        /// Gives the column header for the identifier field. Default identifier fields use the
        /// Frame name, and a custom field uses its custom ID name. Single-fiber data gives an
        /// empty string.
        /// </summary>
        private string GetFiberColumnName(CmaxV2Measure fipMeasure)
        {
            var multiMeasDatas = this.fipData as CmaxV2MultiMeasures;
            string value = string.Empty;
            if (multiMeasDatas != null)
            {
                if (TestInfoData.IsEqualIdentifiersFieldId(multiMeasDatas.IdentifierFieldID))
                {
                    value = FipAutoNamingField.Frame.ToString();
                }
                else
                {
                    // The first custom ID whose original field matches is used. If none matches,
                    // the header stays empty.
                    foreach (var customID in fipMeasure.FipCustomIDList)
                    {
                        if (customID.OriginalField == multiMeasDatas.IdentifierFieldID)
                        {
                            value = customID.Name;
                            break;
                        }
                    }
                }
            }

            return value;
        }

        private void ProcessReportDate()
        {
            string reportDateValue = string.Empty;
            // Current UTC time shifted by the metadata offset. With an offset of minus five hours,
            // 14:00 UTC is shown as 09:00.
            DateTime reportDate = DateTime.UtcNow;
            reportDate = reportDate.Add(this.metaData.TimeZone);

            if (this.metaData.IncludeDate)
            {
                reportDateValue = reportDate.ToString(this.metaData.DateFormat);
            }

            // The field is always written and is empty when the date is not included.
            this.Reporter.FieldValue("ReportDateValue", reportDateValue); // $NON-NLS-1
        }

        private void ProcessMinPower(PMMeasure pmMeasure, PMMeasureData pmData)
        {
            // The unit is reset from the reading before each value, because the shared formatter
            // keeps whatever unit was set last.
            this.pmFormatter.PowerUnit = this.GetUnit(pmData.MeasurementUnit);

            string minThres;
            Unit minThresUnit = this.pmFormatter.PowerUnit;
            // Starts from the formatter's unit. The helper replaces it with the scaled unit in
            // absolute-power mode, or with dB otherwise, and leaves it unchanged when no threshold
            // matches.
            string minPowThreshold = this.GetMinPowerThreshold(pmMeasure.Thresholds, pmData.Wavelength, pmData.MeasurementMode == PMMeasurementMode.AbsolutePower, ref minThresUnit);
            if (string.IsNullOrEmpty(minPowThreshold))
            {
                minThres = Properties.Resources.DisabledCount;
            }
            else
            {
                // Add header if unit is not in the same place
                string headerMinThreshold = Ralsanex.Kernos.Convert.UnitToString((int)minThresUnit, true);
                // The value is followed by the unit text of the unit the helper reported, and the
                // disabled label replaces both when no threshold exists.
                minThres = string.Format("{0} {1}", minPowThreshold, headerMinThreshold);
            }

            this.Reporter.FieldValue("MinPower", minThres); // $NON-NLS-1
        }

        private void ProcessMaxPower(PMMeasure pmMeasure, PMMeasureData pmData)
        {
            // Mirrors ProcessMinPower, using the maximum power or loss threshold.
            this.pmFormatter.PowerUnit = this.GetUnit(pmData.MeasurementUnit);

            string maxThres;
            Unit maxThresUnit = this.pmFormatter.PowerUnit;
            string maxPowThreshold = this.GetMaxPowerThreshold(pmMeasure.Thresholds, pmData.Wavelength, pmData.MeasurementMode == PMMeasurementMode.AbsolutePower, ref maxThresUnit);
            if (string.IsNullOrEmpty(maxPowThreshold))
            {
                maxThres = Properties.Resources.DisabledCount;
            }
            else
            {
                string headerMaxThreshold = Ralsanex.Kernos.Convert.UnitToString((int)maxThresUnit, true);
                maxThres = string.Format("{0} {1}", maxPowThreshold, headerMaxThreshold);
            }

            this.Reporter.FieldValue("MaxPower", maxThres); // $NON-NLS-1
        }

        private void ProcessPower(PMMeasure pmMeasure, PMMeasureData pmData)
        {
            this.pmFormatter.PowerUnit = this.GetUnit(pmData.MeasurementUnit);

            string val;
            Unit valUnit;
            // Absolute power is formatted with the unit the formatter chooses. Relative readings
            // are formatted as a loss in dB.
            string valueString = this.GetFormattedPower(pmData, pmMeasure.DetectorType, out valUnit);
            if (string.IsNullOrEmpty(valueString))
            {
                val = Properties.Resources.DisabledCount;
            }
            else
            {
                // Add header if unit is not in the same place
                string headerValue = Ralsanex.Kernos.Convert.UnitToString((int)valUnit, true);
                val = string.Format("{0} {1}", valueString, headerValue);
            }

            // The pass or fail status goes with the measured value. It is empty for any state
            // other than Pass or Fail.
            this.Reporter.FieldValue("MeasurementStatus", this.GetPowerStatus(pmData)); // $NON-NLS-1
            this.Reporter.FieldValue("Measurement", val); // $NON-NLS-1
        }

        private void ProcessReference(PMMeasure pmMeasure, PMMeasureData pmData)
        {
            // A reference exists only for relative readings with a reference power. Otherwise the
            // disabled label is shown.
            string reference = this.GetFormattedReferencePower(pmData, pmMeasure.DetectorType);
            if (string.IsNullOrEmpty(reference))
            {
                reference = Properties.Resources.DisabledCount;
            }

            this.Reporter.FieldValue("Reference", reference); // $NON-NLS-1
        }

        private void AddCustomIdentifier(string name, string identifier)
        {
            // Writes one CustomIdentifier block holding a header name and a single value.
            this.Reporter.BlockOpen("CustomIdentifier"); // $NON-NLS-1
            this.Reporter.FieldValue("Header", name); // $NON-NLS-1
            this.Reporter.FieldValue("Identifier", identifier); // $NON-NLS-1
            this.Reporter.BlockClose("CustomIdentifier"); // $NON-NLS-1
        }

        private void AddCustomIdentifier(string name, string firstValue, string lastValue)
        {
            this.Reporter.BlockOpen("CustomIdentifier"); // $NON-NLS-1
            this.Reporter.FieldValue("Header", name); // $NON-NLS-1
            // The first and last identifiers fill the multi-fiber range format from the resources.
            this.Reporter.FieldValue("Identifier", string.Format(Properties.Resources.fiberIdMFFormat, firstValue, lastValue)); // $NON-NLS-1
            this.Reporter.BlockClose("CustomIdentifier"); // $NON-NLS-1
        }

        private bool HasCustomIdentifiers(CmaxV2Measure measure)
        {
            if (measure == null || measure.CustomIDList == null || measure.CustomIDList.Count == 0)
            {
                return false;
            }

            foreach (CustomID customID in measure.CustomIDList)
            {
                if (!string.IsNullOrEmpty(customID.Value))
                {
                    return true;
                }
            }

            return false;
        }

        private void ProcessSingleFiberImages(CmaxV2Measure measure)
        {
            // A single Images block with one Image. Both images use the fiber Id as their key in
            // externFiles.
            this.Reporter.BlockOpen("Images"); // $NON-NLS-1
            this.Reporter.BlockOpen("Image"); // $NON-NLS-1

            // Process main image (PRC Capture Details)
            this.ProcessCapturedImage(measure, measure.FiberInformation.Id);

            // Process Result Image (connector overlay)
            this.ProcessResultImage(measure, measure.FiberInformation.Id);

            this.Reporter.BlockClose("Image"); // $NON-NLS-1
            this.Reporter.BlockClose("Images"); // $NON-NLS-1
        }

        /// <summary>
        /// Picks the display unit in order of priority: the metadata override when it is not None,
        /// then the reading's own unit, except that a dB reading is shown in dBm.
        /// </summary>
        private Unit GetUnit(Unit measurementUnit)
        {
            if (this.fipMetadata.PowerUnit != Unit.None)
            {
                return this.fipMetadata.PowerUnit;
            }

            if (measurementUnit != Unit.dB)
            {
                return measurementUnit;
            }

            return Unit.dBm;
        }

        /// <summary>
        /// Returns the minimum threshold of the first element whose wavelength matches the reading
        /// within 1e-18, in the same unit as the stored wavelengths. Absolute mode formats
        /// MinimumPower.Fail and reports its scaled unit. Other modes set dB and format
        /// MinimumLoss.Fail. A missing threshold or no matching wavelength gives an empty string.
        /// </summary>
        private string GetMinPowerThreshold(BasicPMThresholdGroup thresholds, double wavelength, bool isAbsolutePower, ref Unit scaledUnit)
        {
            if (thresholds != null && thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold threshold in thresholds.Elements)
                {
                    if (Math.Abs(threshold.Wavelength - wavelength) < 0.000000000000000001d)
                    {
                        if (isAbsolutePower)
                        {
                            return threshold.MinimumPower != null ? this.GetFormattedThresholdPower(threshold.MinimumPower.Fail, out scaledUnit) : string.Empty;
                        }
                        else
                        {
                            scaledUnit = Unit.dB;
                            return threshold.MinimumLoss != null ? this.GetFormattedThresholdLoss(threshold.MinimumLoss.Fail) : string.Empty;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same matching as GetMinPowerThreshold, returning the maximum power or maximum loss fail
        /// value.
        /// </summary>
        private string GetMaxPowerThreshold(BasicPMThresholdGroup thresholds, double wavelength, bool isAbsolutePower, ref Unit scaledUnit)
        {
            if (thresholds != null && thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold threshold in thresholds.Elements)
                {
                    if (Math.Abs(threshold.Wavelength - wavelength) < 0.000000000000000001d)
                    {
                        if (isAbsolutePower)
                        {
                            return threshold.MaximumPower != null ? this.GetFormattedThresholdPower(threshold.MaximumPower.Fail, out scaledUnit) : string.Empty;
                        }
                        else
                        {
                            scaledUnit = Unit.dB;
                            return threshold.MaximumLoss != null ? this.GetFormattedThresholdLoss(threshold.MaximumLoss.Fail) : string.Empty;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Absolute readings report the scaled unit chosen by the formatter. Loss readings are
        /// computed from Power and ReferencePower and always report dB.
        /// </summary>
        private string GetFormattedPower(PMMeasureData opm, DetectorType detectorType, out Unit scaledUnit)
        {
            if (opm.MeasurementMode == PMMeasurementMode.AbsolutePower)
            {
                return this.pmFormatter.FormatPower(opm.Power, detectorType, false, Unit.None, out scaledUnit);
            }
            else
            {
                scaledUnit = Unit.dB;
                return this.pmFormatter.FormatLoss(opm.Power, opm.ReferencePower, detectorType, false);
            }
        }

        /// <summary>
        /// Absolute-power readings, and readings without a reference power, give an empty string,
        /// which the caller replaces with the disabled label.
        /// </summary>
        private string GetFormattedReferencePower(PMMeasureData opm, DetectorType detectorType)
        {
            if (opm.MeasurementMode != PMMeasurementMode.AbsolutePower && opm.ReferencePower != null)
            {
                return this.pmFormatter.FormatLoss(opm.ReferencePower, detectorType);
            }
            else
            {
                return string.Empty;
            }
        }

        private string GetFormattedThresholdPower(double powerValue, out Unit scaledUnit)
        {
            return this.pmFormatter.FormatThresholdPower(powerValue, false, out scaledUnit);
        }

        private string GetFormattedThresholdLoss(double lossValue)
        {
            return this.pmFormatter.FormatThresholdLoss(lossValue);
        }

        /// <summary>
        /// Wavelengths are stored in metres and shown in whole nanometres, cut down rather than
        /// rounded: a value that converts to 1550.7 nm shows as 1550.
        /// </summary>
        private string GetFormattedWavelength(double wavelength)
        {
            return ((int)Ralsanex.Kernos.Convert.ToUnit(wavelength, Unit.m, Unit.nm)).ToString(CultureInfo.InvariantCulture);
        }

        private string GetPowerStatus(PMMeasureData opm)
        {
            // A null reading is treated as having no state, so it gives an empty status.
            MeasureState status = opm != null ? opm.MeasureState : MeasureState.None;
            string result = string.Empty;

            switch (status)
            {
                case MeasureState.Pass:
                    result = "PASS"; // $NON-NLS-1
                    break;
                case MeasureState.Fail:
                    result = "FAIL"; // $NON-NLS-1
                    break;
                default:
                    break;
            }

            return result;
        }

        private bool IsPowerStatusPass(PMMeasureData opm)
        {
            return opm != null && opm.MeasureState == MeasureState.Pass;
        }

        private bool IsUnitInHeader(Unit unit)
        {
            if (unit == Unit.dB || unit == Unit.dBm)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds "minimum ≤ size label &lt; maximum" in whole micrometres, cut down rather than
        /// rounded, so 2.7 micrometres shows as 2. An infinite maximum shows the infinity symbol
        /// from the resources.
        /// </summary>
        private static string GetSize(Criterion<Defect> crit)
        {
            int int1Value = (int)Ralsanex.Kernos.Convert.ToUnit(crit.MinimumSize, Unit.m, Unit.um);
            string int2Value = string.Empty;

            StringBuilder stringb = new StringBuilder();

            stringb.Append(int1Value);

            // If criterion, maxSize is infinity
            int2Value = double.IsInfinity(crit.MaximumSize) ? Properties.Resources.SYMBOL_INFINITY :
                ((int)Ralsanex.Kernos.Convert.ToUnit(crit.MaximumSize, Unit.m, Unit.um)).ToString();
            stringb.Append(" ≤ "); // $NON-NLS-1
            stringb.Append(Properties.Resources.size);
            stringb.Append(" < "); // $NON-NLS-1
            stringb.Append(int2Value);

            return stringb.ToString();
        }

        /// <summary>
        /// Same text as the defect form, for scratch criteria.
        /// </summary>
        private static string GetSize(Criterion<Scratch> crit)
        {
            int int1Value = (int)Ralsanex.Kernos.Convert.ToUnit(crit.MinimumSize, Unit.m, Unit.um);
            string int2Value = string.Empty;
            StringBuilder stringb = new StringBuilder();

            stringb.Append(int1Value);

            // If criterion, maxSize is infinity
            if (!double.IsInfinity(crit.MaximumSize))
            {
                int2Value = ((int)Ralsanex.Kernos.Convert.ToUnit(crit.MaximumSize, Unit.m, Unit.um)).ToString();
            }
            else
            {
                int2Value = Properties.Resources.SYMBOL_INFINITY;
            }

            stringb.Append(" ≤ "); // $NON-NLS-1
            stringb.Append(Properties.Resources.size);
            stringb.Append(" < "); // $NON-NLS-1
            stringb.Append(int2Value);

            return stringb.ToString();
        }

        /// <summary>
        /// Text no longer than maxWordLen, and null or empty text, is returned unchanged. Longer
        /// text is split on spaces, empty pieces are dropped, each word is cut into chunks of at
        /// most maxWordLen, and all chunks are joined with single spaces. With 50, a 120-character
        /// word becomes chunks of 50, 50 and 20.
        /// </summary>
        private static string WrapText(string text, int maxWordLen)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= maxWordLen)
            {
                return text;
            }

            StringBuilder result = new StringBuilder();
            string[] words = text.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            foreach (string word in words)
            {
                for (int i = 0; word.Length - i > 0; i += maxWordLen)
                {
                    if (result.Length > 0)
                    {
                        result.Append(" ");
                    }

                    result.Append(word.Substring(i, Math.Min(maxWordLen, word.Length - i)));
                }
            }

            return result.ToString();
        }

        private bool IsMultiMeasures
        {
            get
            {
                // The check is an exact type match, so a type derived from CmaxV2MultiMeasures
                // takes the single-fiber path.
                return this.fipData != null && this.fipData.GetType() == typeof(CmaxV2MultiMeasures);
            }
        }

        /// <summary>
        /// NaN gives an empty string. A finite value is converted from metres to micrometres with
        /// full precision. Infinity is not converted and gives the invariant culture's infinity
        /// text.
        /// </summary>
        private string ConvertFiberDiameter(double diameter)
        {
            if (double.IsNaN(diameter))
            {
                return string.Empty;
            }

            if (!double.IsInfinity(diameter))
            {
                return Ralsanex.Kernos.Convert.ToUnit(diameter, Unit.m, Unit.um).ToString(CultureInfo.InvariantCulture);
            }

            return diameter.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds the metadata time zone offset, then formats with "HH:mm:ss" or the configured time
        /// format. Any exception, such as a bad format string or a shifted time outside DateTime's
        /// range, gives an empty string.
        /// </summary>
        private string FormatTime(DateTime dateTime)
        {
            try
            {
                dateTime = dateTime.Add(new TimeSpan(this.fipMetadata.TimeZone.Ticks));

                string timeFormat = string.IsNullOrEmpty(this.fipMetadata.TimeFormat) ?
                        "{0:HH:mm:ss}" :
                        "{0:" + this.fipMetadata.TimeFormat + "}";

                return string.Format(timeFormat, dateTime);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A default DateTime, or any date in year 1, gives an empty string, and so does missing
        /// metadata. Otherwise the offset is added and the date is formatted with "yyyy/MM/dd" or
        /// the configured format. In .NET the "/" is replaced by the current culture's date
        /// separator. Exceptions give an empty string.
        /// </summary>
        private string FormatDate(DateTime dateTime)
        {
            try
            {
                // If we are not initialized, Ticks==0
                if (dateTime.Year == 1)
                {
                    return string.Empty;
                }

                if (this.fipMetadata != null)
                {
                    dateTime = dateTime.Add(new TimeSpan(this.fipMetadata.TimeZone.Ticks));

                    if (string.IsNullOrEmpty(this.fipMetadata.DateFormat))
                    {
                        return string.Format("{0:yyyy/MM/dd}", dateTime);
                    }
                    else
                    {
                        return string.Format("{0:" + this.fipMetadata.DateFormat + "}", dateTime);
                    }
                }

                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns before opening the block when there is no valid result, so no empty detailed
        /// block is written.
        /// </summary>
        private void ProcessSingleFiberResults(CmaxV2Measure measure)
        {
            if (!measure.HasValidResult())
            {
                return;
            }

            // Detailed results (only for one-fiber measurement or no valid result)
            this.Reporter.BlockOpen("FiberDetailedResults"); // $NON-NLS-1

            // Analysis Results Information
            this.ProcessAnalysisResults(measure);

            this.Reporter.BlockClose("FiberDetailedResults"); // $NON-NLS-1
        }

        private void ProcessMultiFiberImages(bool withCaptions)
        {
            if (this.fipData == null || this.fipData.GetType() != typeof(CmaxV2MultiMeasures))
            {
                return;
            }

            List<CmaxV2Measure> fipMeasures = this.fipData.GetAllCmaxV2();
            var multiMeasDatas = this.fipData as CmaxV2MultiMeasures;
            this.Reporter.BlockOpen("Images"); // $NON-NLS-1
            int counter = 0;
            foreach (CmaxV2Measure measure in fipMeasures)
            {
                string id = multiMeasDatas.MeasuresInfo[counter].Identifier;
                this.Reporter.BlockOpen("Image"); // $NON-NLS-1
                this.ProcessCapturedImage(measure, id, withCaptions);
                this.ProcessResultImage(measure, id);
                this.Reporter.BlockClose("Image"); // $NON-NLS-1
                counter++;
            }

            this.Reporter.BlockClose("Images"); // $NON-NLS-1
        }

        /// <summary>
        /// Writes one fiber's summary: images, identifier, focus, the full untruncated comment,
        /// and, when the result is valid, a status plus pass or fail for at most two zones.
        /// </summary>
        private void ProcessMultiFiberSummaryResults(CmaxV2Measure measure, string measureId)
        {
            if (measure == null)
            {
                return;
            }

            this.Reporter.BlockOpen("FiberSummaryResults"); // $NON-NLS-1

            this.Reporter.BlockOpen("Images"); // $NON-NLS-1
            // Captions are turned off because identifier, focus and comment are written as
            // separate fields of this block.
            this.ProcessCapturedImage(measure, measureId, false);
            if (measure.HasValidResult())
            {
                this.ProcessResultImage(measure, measureId);
            }

            this.Reporter.BlockClose("Images"); // $NON-NLS-1
            this.Reporter.FieldValue("FiberID", measureId); // $NON-NLS-1
            this.Reporter.FieldValue("FocusLikeliness", this.GetFocus(measure.FocusLikeliness)); // $NON-NLS-1
            this.Reporter.FieldValue("Comments", measure.Comment); // $NON-NLS-1

            if (measure.HasValidResult())
            {
                // Global Pass/fail status
                string status = string.Empty;
                // An analysis error gives "N/A" instead of the pass flag.
                if (measure.AnalysisSetup.Result.AnalysisError == AnalysisError.NoError)
                {
                    status = measure.AnalysisSetup.Result.Pass ? "PASS" : "FAIL"; // $NON-NLS-1
                }
                else
                {
                    status = "N/A"; // $NON-NLS-1
                }

                this.Reporter.FieldValue("Status", status); // $NON-NLS-1

                // Zones results
                this.Reporter.BlockOpen("SummaryZoneResults"); // $NON-NLS-1
                int zoneCount = 0;
                foreach (Zone zone in measure.AnalysisSetup.Zones)
                {
                    if (string.IsNullOrEmpty(zone.Name))
                    {
                        continue;
                    }

                    if (!zone.IsVisible)
                    {
                        continue;
                    }

                    // Only the first two named, visible zones are written. The loop still runs
                    // over the rest without writing anything.
                    if (zoneCount <= 1)
                    {
                        this.Reporter.BlockOpen("Zone"); // $NON-NLS-1
                        this.Reporter.FieldValue("ZoneName", zone.Name); // $NON-NLS-1

                        // Zone Diameter
                        string zonediameter = string.Format("{0} - {1}", this.ConvertFiberDiameter(zone.InternalDiameter), this.ConvertFiberDiameter(zone.ExternalDiameter));
                        this.Reporter.FieldValue("ZoneDiameterValue", zonediameter); // $NON-NLS-1

                        string oZoneScratchStatus = string.Empty;
                        string oZoneDefectStatus = string.Empty;

                        // A zone's scratch or defect status stays empty when that analysis is not
                        // active.
                        if (zone.IsScratchesAnalysisActive)
                        {
                            oZoneScratchStatus = zone.IsScratchPass() ? "PASS" : "FAIL"; // $NON-NLS-1
                        }

                        if (zone.IsDefectsAnalysisActive)
                        {
                            oZoneDefectStatus = zone.IsDefectPass() ? "PASS" : "FAIL"; // $NON-NLS-1
                        }

                        this.Reporter.FieldValue("ScratchStatus", oZoneScratchStatus); // $NON-NLS-1
                        this.Reporter.FieldValue("DefectStatus", oZoneDefectStatus); // $NON-NLS-1

                        this.Reporter.BlockClose("Zone"); // $NON-NLS-1
                        zoneCount++;
                    }
                }

                this.Reporter.BlockClose("SummaryZoneResults"); // $NON-NLS-1
            }

            this.Reporter.BlockClose("FiberSummaryResults"); // $NON-NLS-1
        }

        private void ProcessMultiFiberDetailedResults(CmaxV2Measure measure, string measureId)
        {
            if (measure == null)
            {
                return;
            }

            // Writes the fiber's identifier and focus, then its zone criteria through
            // ProcessAnalysisResults, which writes no zones for a measure without a valid result.
            this.Reporter.BlockOpen("FiberDetailedResults"); // $NON-NLS-1
            this.Reporter.FieldValue("FiberID", measureId); // $NON-NLS-1
            this.Reporter.FieldValue("FocusLikeliness", this.GetFocus(measure.FocusLikeliness)); // $NON-NLS-1
            this.ProcessAnalysisResults(measure);
            this.Reporter.BlockClose("FiberDetailedResults"); // $NON-NLS-1
        }
    }
}
