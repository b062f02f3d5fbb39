/*
 * Serves as the iOLM plug-in: it creates the helper services, registers the supported file types,
 * checks compliance and auto-corrects iOLM data, reacts to settings and view events, builds the
 * online report button and starts loopback file creation. Compliance checking reads standalone
 * iOLM, iOLM BDR and config files, plus the iOLM measurements inside JOB files, and turns the
 * engine's findings into a seven-column table. Auto-correction reads that table back, matches rows
 * to files by file name and rebuilds the affected measurements. Every validation or correction
 * pass swaps thresholds before the engine runs and swaps them back in a finally block. The
 * reference measurement model and the report button field are state shared between event handlers
 * and later calls.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using Ralsanex.Compliance.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.Loopback;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using IOlmGraph = Ralsanex.FastReporter.OLMPlug.Classes.UI.IOlmGraph;
using OlmCommonViewContextMenu = Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmCommonViewContextMenu;
using OlmFiberView = Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmFiberView;
using OlmGraphFactory = Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmGraphFactory;
using Properties = Ralsanex.FastReporter.iOLM.Properties;
using Resource = Ralsanex.FastReporter.OlmPlug.Properties.Resource;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using Ralsanex.Compliance.OLM;
using Ralsanex.FastReporter.Common;

#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Plugin services for OLM
    /// </summary>
    public sealed class PlugServices : OlmPlugService, IUiPlugService
    {
        /// <summary>
        /// Filled by InitSupportedFileExtensions with the three iOLM extensions; empty until that
        /// method runs.
        /// </summary>
        private readonly List<string> supportedFileExtensions = new List<string>();
        /// <summary>
        /// Holds the reference measurement; the reference selection handler clears it and then sets
        /// it to the first OLM measurement of the reference file.
        /// </summary>
        private readonly ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
        /// <summary>
        /// Obtained once when the plug is constructed; InitPlug asks it to assign its menu texts.
        /// </summary>
        private readonly OlmCommonViewContextMenu contextMenu = OlmCommonViewContextMenu.GetOlmGraphInstance();
        /// <summary>
        /// Stays null until GetGenerateOnlineReportButton creates it, which is why
        /// UpdateOnlineReportButtonStatus checks for null first.
        /// </summary>
        private ButtonItem btnOlmGenerateOnlineReport;

        /// <summary>
        /// Assigned in InitHelperProperties; the private setter keeps other code from replacing it.
        /// </summary>
        public ISaveFile SaveFileServices { get; private set; }

        /// <summary>
        /// Assigned in InitHelperProperties to the OLM reporting implementation.
        /// </summary>
        public IReportingServices ReportingServices { get; private set; }

        /// <summary>
        /// Gets the view controller services.
        /// </summary>        
        public IViewControllerServices ViewControllerServices { get; private set; }

        /// <summary>
        /// Gets the icon for the OLM type.
        /// </summary>
        /// <param name="fileExtension">the file extension.</param>
        /// <returns>the icon for the OLM type.</returns>
        public Bitmap GetPlugIcon(string fileExtension)
        {
            // The extension is not consulted, so every iOLM type gets the same icon; each call
            // builds a new Bitmap copy of the resource image.
            return new Bitmap(Resource.iOLMImage);
        }

		/// <summary>
        /// Initializes the helper properties of the OLM plugin.
        /// </summary>
        protected override void InitHelperProperties()
        {
            // The file services receive this plug instance, so they can call back into it.
            this.FileServices = new OlmPlug.BL.FileServices(this);
            this.FileMatchingInformation = new OlmPlug.BL.FileMatchingInformation();
            this.ProjectPropertiesServices = new OlmPlug.BL.OlmPlugProjectPropertyServices();
            this.ExcelReportingServices = new OLMPlug.BL.ReportingServices();
            // ViewControllerServices, SaveFileServices and ReportingServices are the properties
            // declared in this class; the other assignments set properties the class does not
            // declare.
            this.ViewControllerServices = new OlmPlug.ViewControllerServices();
            this.SaveFileServices = new OLMPlug.BL.SaveFileServices();
            this.ReportingServices = new OlmPlug.BL.OlmReportingServices();
        }

        /// <summary>
        /// Gets the MeasurementJobValidator for OLM.
        /// </summary>
        /// <returns>Instance of IMeasurementJobValidator.</returns>
        public IMeasurementJobValidator GetValidatorInfo()
        {
            // The validator is looked up by passing this plug instance to
            // OlmMeasurementJobValidator.GetObject.
            return OlmMeasurementJobValidator.GetObject(this);
        }

        /// <summary>
        /// Returns the Autocorrect validator result data.
        /// </summary>
        /// <param name="testFiles">All the test files.</param>
        /// <param name="jobValidatorTemplate">The validator template for OLM.</param>
        /// <returns></returns>
        public ComplianceValidatorResults ComplianceResultTable(List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            // Keyed by file name; a second file with an already-used name is stored under a new
            // GUID string, and backupDictionary maps that GUID back to the real name.
            Dictionary<string, OlmData> olmDictionary = new Dictionary<string, OlmData>();
            Dictionary<Guid, string> backupDictionary = new Dictionary<Guid, string>();
            // Collects every non-null OlmData, so the engine can check all of them together after
            // the per-file loop.
            List<OlmData> olmDataList = new List<OlmData>();
            List<ValidatorResults> results = new List<ValidatorResults>();
            List<ImageValidatorResults> imageResults = new List<ImageValidatorResults>();

            // One engine, built from the template, serves every file in this call.
            OlmJobCompliance olmCompliance = new OlmJobCompliance(jobValidatorTemplate);

            // JOB files are opened up measurement by measurement, while standalone iOLM files are
            // validated as a whole; any other file type is skipped.
            foreach (ITestFile item in testFiles)
            {
                if (item.FileType == "JOB")
                {
                    foreach (IMeasurement measurement in item.Measurements)
                    {
                        // Inside a job, results are filed under the test identifier name rather
                        // than the job file's own name.
                        string fileName = measurement.JobFileDetails.TestIdentifierName;
                        string measurementType = measurement.MeasurementType;

                        // Only iOLM and iOLM BDR measurements in a job are validated; other
                        // measurement types in the job are ignored.
                        if (measurementType == "iOLM" || measurementType == "iOLM BDR")
                        {
                            // Thresholds of all the job's measurements are swapped before
                            // validation; the matching swap in finally restores them even when
                            // validation throws.
                            OlmFileProcessing.SwapOriginalAndApplicationSettingsThresholds(item.Measurements);
                            try
                            {
                                // The as-cast gives null for data that is not OlmData, and
                                // ValidateData then adds nothing.
                                ValidateData(olmDataList, results, imageResults, olmCompliance, fileName, measurement.JobFileDetails.DataReaderObject as OlmData, measurement.MeasurementType);

                                /// To handle file with same name
                                HandleSameFileNameIssue(olmDictionary, backupDictionary, fileName, measurement.JobFileDetails.DataReaderObject as OlmData);
                            }
                            finally
                            {
                                // Runs on success and on exception, so the job's thresholds do not
                                // stay swapped after this pass.
                                OlmFileProcessing.SwapOriginalAndApplicationSettingsThresholds(item.Measurements);
                            }
                        }
                    }
                }
                else if (item.FileType == "iOLM" || item.FileType == "iOLM BDR" || item.FileType == FastReporter.Common.Properties.Resources.MeasurementTypeIOLM_Config)
                {
                    // Same swap-and-restore pairing as for job measurements, applied to the
                    // standalone file's measurements.
                    OlmFileProcessing.SwapOriginalAndApplicationSettingsThresholds(item.Measurements);
                    try
                    {
                        // The file's own name and type are used, so config files reach the engine
                        // with the config measurement type.
                        ValidateData(olmDataList, results, imageResults, olmCompliance, item.FileName, item.DataReaderObject as OlmData, item.FileType);

                        /// To handle file with same name
                        HandleSameFileNameIssue(olmDictionary, backupDictionary, item.FileName, item.DataReaderObject as OlmData);
                    }
                    finally
                    {
                        OlmFileProcessing.SwapOriginalAndApplicationSettingsThresholds(item.Measurements);
                    }
                }
            }

            // The combined check runs only when at least one file produced OLM data.
            if (olmDataList.Any())
            {
                List<ValidatorResults> bidirectionalValidatorResults = olmCompliance.ValidateMeasurement(olmDataList);
                results.AddRange(bidirectionalValidatorResults);
            }

            // With zero or one entry no duplicate can exist. For example, one iOLM file gives a
            // count of 1, and the table is built without the duplicate check.
            if (olmDictionary.Count <= 1)
            {
                return FillComplianceDataTable(results, imageResults);
            }

            // Both dictionaries are passed, so entries stored under GUID keys can be traced back
            // to their real file names.
            List<ValidatorResults> duplicateValidatorResults = olmCompliance.ValidateDuplicateMeasurement(olmDictionary, backupDictionary);
            results.AddRange(duplicateValidatorResults);

            return FillComplianceDataTable(results, imageResults);
        }

        /// <summary>
        /// AutoCorrect errors.
        /// </summary>
        /// <param name="complianceValidatorResults">Compliance validator results.</param>
        /// <param name="testFiles">testFiles.</param>
        /// <param name="jobValidatorTemplate">jobValidatorTemplate.</param>
        /// <returns>The validation results.</returns>
        public ComplianceValidatorResults AutoCorrectComplianceErrors(ComplianceValidatorResults complianceValidatorResults, List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            List<ImageValidatorResults> imageResults;
            // Rebuilds the result objects from the table: rows holding images become image results
            // and the other rows become text results, limited to rows tagged iOLM.
            List<ValidatorResults> results = GetValidatorResultsList(complianceValidatorResults, out imageResults);

            OlmJobCompliance olmCompliance = new OlmJobCompliance(jobValidatorTemplate);

            foreach (ITestFile file in testFiles)
            {
                string fileName = file.FileName;
                // IndexOf gives the position of the first equal entry; this index is passed to the
                // engine for every correction made in this file or job.
                int index = testFiles.IndexOf(file);

                // Standalone iOLM, iOLM BDR and config files are corrected as one unit; JOB files
                // are handled per measurement below.
                if (file.FileType == "iOLM" || file.FileType == "iOLM BDR" || file.FileType == FastReporter.Common.Properties.Resources.MeasurementTypeIOLM_Config)
                {
                    OlmFileProcessing.SwapOriginalAndApplicationSettingsThresholds(file.Measurements);
                    try
                    {
                        OlmData data = file.DataReaderObject as OlmData;
                        // Rows are matched by the file name without its folder, because Problem
                        // holds the name used during validation. For example, C:\data\f.iolm
                        // matches rows whose Problem is f.iolm.
                        List<ValidatorResults> controlResults = results.Where(r => r.Problem == Path.GetFileName(fileName)).ToList();
                        List<ImageValidatorResults> controlImageResults = imageResults.Where(r => r.Problem == Path.GetFileName(fileName)).ToList();

                        // AutoCorrectFile does nothing when the cast above gave null.
                        this.AutoCorrectFile(controlResults, controlImageResults, olmCompliance, data, index);
                    }
                    finally
                    {
                        // Restores the thresholds before the file's direction and measurement data
                        // are rebuilt below.
                        OlmFileProcessing.SwapOriginalAndApplicationSettingsThresholds(file.Measurements);
                    }

                    // Runs after the thresholds are restored, so direction, threshold data and
                    // measurement data are rebuilt from the restored state; the file is marked
                    // modified even if no row applied to it.
                    file.UpdateFileDirection();
                    UpdateMeasurementData(file);
                    file.IsModified = true;
                }
                else if (file.FileType == "JOB")
                {
                    foreach (IMeasurement measurement in file.Measurements)
                    {
                        // Reassigned for each measurement; the filters below call ToList at once,
                        // so each one reads the current name.
                        fileName = measurement.JobFileDetails.TestIdentifierName;
                        if (measurement.MeasurementType == "iOLM" || measurement.MeasurementType == "iOLM BDR")
                        {
                            // All of the job's measurements are swapped around the correction of
                            // each single iOLM measurement, then restored in finally.
                            OlmFileProcessing.SwapOriginalAndApplicationSettingsThresholds(file.Measurements);
                            try
                            {
                                OlmData data = measurement.JobFileDetails.DataReaderObject as OlmData;
                                List<ValidatorResults> controlResults = results.Where(r => r.Problem == Path.GetFileName(fileName)).ToList();
                                List<ImageValidatorResults> controlImageResults = imageResults.Where(r => r.Problem == Path.GetFileName(fileName)).ToList();
                                // Every measurement of the job passes the same file index.
                                this.AutoCorrectFile(controlResults, controlImageResults, olmCompliance, data, index);
                            }
                            finally
                            {
                                OlmFileProcessing.SwapOriginalAndApplicationSettingsThresholds(file.Measurements);
                            }

                            // Only the corrected measurement is rebuilt, but the whole job file is
                            // marked modified.
                            UpdateMeasurementData(measurement);
                            file.IsModified = true;
                        }
                    }
                }
            }

            // The returned table holds only the iOLM rows read at the start; rows tagged with
            // other types are not carried over.
            return FillComplianceDataTable(results, imageResults);
        }
        
		/// <summary>
        /// Fill compliance validator results.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="imageResults">The image results.</param>
        /// <returns>The compliance validator results.</returns>
        private static ComplianceValidatorResults FillComplianceDataTable(List<ValidatorResults> results, List<ImageValidatorResults> imageResults)
        {
            // Column layout: 0 file name, 1 type tag, 2 failed topic, 3 parameter, 4 actual value,
            // 5 expected value, 6 auto-correct status; GetValidatorResultsList reads the same
            // indexes back.
            ComplianceValidatorResults complianceValidatorResults = new ComplianceValidatorResults();

            foreach (ValidatorResults validatorResult in results)
            {
                DataRow newRow = complianceValidatorResults.NewRow();
                newRow[0] = validatorResult.Problem;
                // The constant tag is what GetValidatorResultsList filters on when the table is
                // read back.
                newRow[1] = "iOLM";
                newRow[2] = validatorResult.FailedTopic;
                newRow[3] = validatorResult.Parameter;
                newRow[4] = validatorResult.ActualValue;
                newRow[5] = validatorResult.ExpectedValue;
                newRow[6] = validatorResult.AutoCorrectStatus;
                complianceValidatorResults.Rows.Add(newRow);
            }

            // Image results are appended after all text results, with the images stored directly
            // in the actual and expected columns.
            foreach (ImageValidatorResults validatorResult in imageResults)
            {
                DataRow newRow = complianceValidatorResults.NewRow();
                newRow[0] = validatorResult.Problem;
                newRow[1] = "iOLM";
                newRow[2] = validatorResult.FailedTopic;
                newRow[3] = validatorResult.Parameter;
                newRow[4] = validatorResult.ActualValue;
                newRow[5] = validatorResult.ExpectedValue;
                newRow[6] = validatorResult.AutoCorrectStatus;
                complianceValidatorResults.Rows.Add(newRow);
            }

            return complianceValidatorResults;
        }

        /// <summary>
        /// Update measurement data.
        /// </summary>
        /// <param name="item">File.</param>
        private static void UpdateMeasurementData(ITestFile item)
        {
            // Each measurement of the file is rebuilt through the single-measurement overload.
            foreach (IMeasurement measurement in item.Measurements)
            {
                UpdateMeasurementData(measurement);
            }
        }

        private static void UpdateMeasurementData(IMeasurement measurement)
        {
            // Only the two OLM measurement classes get their thresholds data reset; every
            // measurement, of any type, still has its data rebuilt.
            if (measurement as OlmMeasurment != null)
            {
                (measurement as OlmMeasurment).SetThresholdsData(true);
            }
            else if (measurement as OlmBdrMeasurement != null)
            {
                (measurement as OlmBdrMeasurement).SetThresholdsData(true);
            }

            measurement.BuildMeasurementData();
        }

        /// <summary>
        /// GetValidatorResultsList.
        /// </summary>
        /// <param name="complianceValidatorResults">complianceValidatorResults.</param>
        /// <param name="imageResults">imageResults.</param>
        /// <returns>The validator result list.</returns>
        private static List<ValidatorResults> GetValidatorResultsList(ComplianceValidatorResults complianceValidatorResults, out List<ImageValidatorResults> imageResults)
        {
            List<ValidatorResults> results = new List<ValidatorResults>();
            imageResults = new List<ImageValidatorResults>();

            // Rows whose type column is not iOLM are dropped.
            foreach (DataRow row in complianceValidatorResults.Rows.Cast<DataRow>().Where(row => row[1].ToString() == "iOLM"))
            {
                // A row is an image result only if both the actual and the expected column hold an
                // Image; if only one does, the row becomes a text result and both values are read
                // as strings.
                if (row[4] is Image && row[5] is Image)
                {
                    imageResults.Add(new ImageValidatorResults
                    {
                        Problem = row[0].ToString(),
                        FailedTopic = row[2].ToString(),
                        Parameter = row[3].ToString(),
                        ActualValue = row[4] as Image,
                        ExpectedValue = row[5] as Image,
                        AutoCorrectStatus = row[6].ToString()
                    });
                }
                else
                {
                    results.Add(new ValidatorResults
                    {
                        Problem = row[0].ToString(),
                        FailedTopic = row[2].ToString(),
                        Parameter = row[3].ToString(),
                        ActualValue = row[4].ToString(),
                        ExpectedValue = row[5].ToString(),
                        AutoCorrectStatus = row[6].ToString()
                    });
                }
            }

            return results;
        }

        /// <summary>
        /// Auto correct file.
        /// </summary>
        /// <param name="results">Validator results.</param>
        /// <param name="imageResults">imageResults.</param>
        /// <param name="olmCompliance">OlmJobCompliance Engine.</param>
        /// <param name="olmData">Olm data.</param>
        /// <param name="fileIndex">File index.</param>
        private void AutoCorrectFile(List<ValidatorResults> results, List<ImageValidatorResults> imageResults, OlmJobCompliance olmCompliance, OlmData olmData, int fileIndex)
        {
            // Data that is not OLM data is skipped without an error.
            if (olmData != null)
            {
                olmCompliance.AutoCorrect(results, imageResults, olmData, fileIndex);
            }
        }

        /// <summary>
        /// Validate OLM data.
        /// </summary>
        /// <param name="olmDataList">OlmDataList.</param>
        /// <param name="results">results.</param>
        /// <param name="imageResults">imageResults.</param>
        /// <param name="olmCompliance">olmCompliance.</param>
        /// <param name="fileName">Fine name.</param>
        /// <param name="olmData">OlmData.</param>
        /// <param name="measurementType">measurementType.</param>
        private static void ValidateData(List<OlmData> olmDataList, List<ValidatorResults> results, List<ImageValidatorResults> imageResults, OlmJobCompliance olmCompliance, string fileName, OlmData olmData, string measurementType)
        {
            // Null data, from a failed cast, is neither collected nor validated.
            if (olmData != null)
            {
                // Added before validation, so it joins the later combined check whatever this
                // file's results are.
                olmDataList.Add(olmData);
                // Distance unit and twelve-hour time format come from the current application
                // settings; the image results list is handed to the engine with the text results.
                List<ValidatorResults> controlResults = olmCompliance.Validate(olmData, fileName, "iOLM", ServiceRepository.ApplicationSetting.DistanceUnit, ServiceRepository.ApplicationSetting.TimeFormat == TimeFormat.TwelveHour, imageResults, measurementType);
                results.AddRange(controlResults);
            }
        }

        /// <summary>
        /// Handle Same file name issue, update file name in dictionary by appending GUID.
        /// </summary>
        /// <param name="dictionaryOlm">olm dictionary holds all olm data (key as file name)</param>
        /// <param name="dictionaryBackup">holds GUID instance and appended file name</param>
        /// <param name="fileName">actual file name</param>
        /// <param name="olmData">parsed refelctometer data</param>
        private static void HandleSameFileNameIssue(Dictionary<string, OlmData> dictionaryOlm, Dictionary<Guid, string> dictionaryBackup, string fileName, OlmData olmData)
        {
            // The first file with a name keeps that name as key; each later file with the same
            // name gets its own GUID key. For example, two files named f.iolm give the keys f.iolm
            // and a GUID string, and the backup maps that GUID to f.iolm.
            if (dictionaryOlm.ContainsKey(fileName))
            {
                Guid key = Guid.NewGuid();
                dictionaryBackup.Add(key, fileName);
                // The data is stored even when it is null.
                dictionaryOlm.Add(key.ToString(), olmData);
            }
            else
            {
                dictionaryOlm.Add(fileName, olmData);
            }
        }

        /// <summary>
        /// Update online report button visibility status
        /// </summary>
        /// <param name="status">decides button visibility status</param>
        internal void UpdateOnlineReportButtonStatus(bool status)
        {
            // Calls made before the button exists are ignored.
            if (btnOlmGenerateOnlineReport != null)
            {
                btnOlmGenerateOnlineReport.Enabled = status;
            }
        }

		/// <summary>
        /// Sets the supported measurement combinations.
        /// </summary>
        private void InitSupportedMeasurementCombination()
        {
            // Both orders of the mixed combination are listed, so a selection of iOLM with iOLM
            // BDR matches whichever type comes first.
            base.SupportedMeasurementCombination.Add("iOLM");
            base.SupportedMeasurementCombination.Add("iOLM BDR");
            base.SupportedMeasurementCombination.Add("iOLM,iOLM BDR");
            base.SupportedMeasurementCombination.Add("iOLM BDR,iOLM");
            base.SupportedMeasurementCombination.Add(Properties.Resources.MeasurementTypeIOLM_Config);
        }

        /// <summary>
        /// Sets the supported measurement info.
        /// </summary>
        private void InitSupportedMeasurementInfo()
        {
            // Describes the iOLM type to the base plug: display name, extensions, open-dialog
            // filter, measurement type and fields of application.
            SupportedMeasurementTypeInfo info = new SupportedMeasurementTypeInfo
            {
                Name = Properties.Resources.Olm
            };

            info.SupportedExtensions.Add(".iolm");
            info.SupportedExtensions.Add(".iolmbdr");
            info.SupportedExtensions.Add(".iolmcfg");

            // The filter string is stored with no measurement direction.
            info.SupportedFilterIndex.Add(InitFilterString(), MeasurementDirection.None);

            info.SupportedMeasurementType = "iOLM";

            // Only the Wireline and FTA fields of application are supported; a new list is built
            // from these two values.
            List<FieldOfApplication> supportedFoa = new List<FieldOfApplication>() { FieldOfApplication.Wireline, FieldOfApplication.FTA };
            info.SupportedFoa = new List<FieldOfApplication>(supportedFoa);
            base.SupportedMeasurementInfo.Add(info);
        }

        /// <summary>
        /// Initializes the filter string.
        /// </summary>
        /// <returns>the string.</returns>
        private static string InitFilterString()
        {
            // Builds a two-part dialog filter, description then pattern. For example: <OlmFiles
            // text> (*.iolm;*.iolmbdr;*.iolmcfg)|*.iolm;*.iolmbdr;*.iolmcfg.
            StringBuilder builder = new StringBuilder();
            builder.Append(Properties.Resources.OlmFiles);
            builder.Append(" ");

            // Filter Format is [NAME] "(" "*.EXT" [";" "*.EXT"] ")" ["|" "*.EXT" [";" "*.EXT"]]    
            builder.Append("(");
            builder.Append("*.iolm");
            builder.Append(";");
            builder.Append("*.iolmbdr");
            builder.Append(";");
            builder.Append("*.iolmcfg");
            builder.Append(")");
            // The pipe separates the visible description from the pattern list the dialog actually
            // matches.
            builder.Append("|");
            builder.Append("*.iolm");
            builder.Append(";");
            builder.Append("*.iolmbdr");
            builder.Append(";");
            builder.Append("*.iolmcfg");

            return builder.ToString();
        }

        /// <summary>
        /// Sets the supported file extensions.
        /// </summary>
        private void InitSupportedFileExtensions()
        {
            // The same three extensions as the measurement info, in a different order.
            this.supportedFileExtensions.Add(".iolm");
            this.supportedFileExtensions.Add(".iolmcfg");
            this.supportedFileExtensions.Add(".iolmbdr");
        }
        
        /// <summary>
        /// Initialize the service.
        /// </summary>
        public override void InitPlug()
        {
            // The provider is stored in the repository before base initialization and the
            // registration below run.
            ServiceRepository.FastReporterHaService = this.FastReporterHaServiceProvider;

            base.InitPlug();

            // Registers this instance under the PlugServices type.
            ServiceRepository.FastReporterHaService.AddService(this, typeof(PlugServices));

            var applicationSettings = ServiceRepository.ApplicationSetting;
            // The formatter takes its distance unit from the report settings, not from the
            // application settings read above.
            OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ReportSettings.DistanceUnit;
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;

            // Event handlers are attached only when application settings exist; all but the visual
            // clue handler are static members of OlmFileProcessing.
            if (applicationSettings != null)
            {
                applicationSettings.TimeFormatChanged += OlmFileProcessing.applicationSetting_TimeFormatChanged;
                applicationSettings.ShowTimeDifferenceChanged += OlmFileProcessing.applicationSetting_ShowTimeDiffrenceChanged;
                applicationSettings.DistanceUnitChanged += OlmFileProcessing.ApplicationSetting_DistanceUnitChanged;
                applicationSettings.ShowVisualClueChanged += ApplicationSetting_ShowVisualClueChanged;
                applicationSettings.FileMatchingIdentifiersChanged += OlmFileProcessing.ApplicationSetting_FileMatchingIdentifiersChanged;
            }

            // Reference selection and measurement order events are wired only when the view
            // controller service is present.
            if (ServiceRepository.HaViewControllerService != null)
            {
                ServiceRepository.HaViewControllerService.ReferenceMeasurementSelectionChanged += this.HaViewControllerService_ReferenceMeasurementSelectionChanged;
                ServiceRepository.HaViewControllerService.MeasurementsOrderChanged += HaViewControllerService_MeasurementsOrderChanged;
            }
            
            contextMenu.AssignTextToContextMenus();
        }

        /// <summary>
        /// Refresh the graph when measurements order is changed in Clean up -> Arrange dialog
        /// </summary>
        /// <param name="sender">event origin object.</param>
        /// <param name="e">caontains event information.</param>
        private static void HaViewControllerService_MeasurementsOrderChanged(object sender, EventArgs e)
        {
            // The ordered selection is refreshed first; with no selected OLM measurements there is
            // nothing to redraw.
            OlmBaseFileProcessing.GetOrderedMeasurements();
            if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count <= 0)
            {
                return;
            }

            // The graph may not be an IOlmGraph, hence the null-conditional calls below.
            IOlmGraph graph = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;
            try
            {
                // A 64-bit build redraws any number of measurements; any other build redraws up to
                // 600 and shows a message instead. For example, 601 measurements on such a build
                // show the message.
                if (ServiceRepository.FeatureController.IsFr64Bit)
                {
                    graph?.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements);
                }
                else if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count <= 600)
                {
                    graph?.UpdateLinkView(OlmBaseFileProcessing.SelectedOlmMeasurements);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Message_Errorfor600orMorefiles, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // On any error the message is shown and the element and section tab page is
                // removed by its name.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ServiceRepository.ResultWindowServices.RemoveTabPage("New OLM ElemetAndSectionTabPage");
            }
        }

        /// <summary>
        /// Updates the ShowVisualClue Diaplay in Aggregate Fiber tab.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">event argument.</param>
        private static void ApplicationSetting_ShowVisualClueChanged(object sender, ContractLayer.ApplicationSettingEventArgs.ShowVisualClueChangedEventArgs e)
        {
            // The table is refreshed only when the selected type is iOLM and exactly one
            // measurement is selected.
            if (ServiceRepository.MeasurementWindowServices.SelectedType != "iOLM" || ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count != 1)
            {
                return;
            }

            // CreateTabPage may return null, and then nothing is updated.
            var elementAndSectionTabPage = ElementAndSectionTabManager.GetInstance().CreateTabPage();

            if (elementAndSectionTabPage == null)
            {
                return;
            }

            elementAndSectionTabPage.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        }

        /// <summary>
        /// Changed Even Handler for ReferenceMeasurementSelectionChanged.
        /// </summary>
        /// <param name="sender">event origin object.</param>
        /// <param name="e">contains event information.</param>
        private void HaViewControllerService_ReferenceMeasurementSelectionChanged(object sender, EventArgs e)
        {
            // Cleared first, so a cleared combo box or a missing reference file leaves no stale
            // reference.
            this.elementSectionManagementModel.ReferenceMeasurement = null;
            // The sender must be a ComboBoxItem; the direct cast throws for any other sender.
            if (((ComboBoxItem)sender).SelectedIndex == -1 || ServiceRepository.FilesWindowServices.RefrenceFile == null)
            {
                return;
            }

            // Only the first plain or BDR OLM measurement of the reference file becomes the
            // reference.
            foreach (IMeasurement measurement in ServiceRepository.FilesWindowServices.RefrenceFile.Measurements.Where(measurement => measurement is OlmMeasurment || measurement is OlmBdrMeasurement))
            {
                this.elementSectionManagementModel.ReferenceMeasurement = measurement;
                break;
            }
        }
		
        /// <summary>
        /// Gets the priority.
        /// </summary>
        public int Priority
        {
            get
            {
                // Constant priority of 1.
                return 1;
            }
        }
        
        /// <summary>
        /// Gets the generate report button.
        /// </summary>
        /// <returns>generate report button.</returns>
        public ButtonItem GetGenerateOnlineReportButton()
        {
            // Each call builds a new, disabled button and replaces the stored field;
            // UpdateOnlineReportButtonStatus later enables it.
            btnOlmGenerateOnlineReport = new ButtonItem
            {
                Name = "btnOlmGenerateOnlineReport",
                ButtonStyle = eButtonStyle.ImageAndText,
                ImagePosition = eImagePosition.Top,
                Text = Properties.Resources.OLMHeader,
                Enabled = false,
                CanCustomize = true,
                Category = FastReporter.Common.Properties.Resources.Category_ReportTab
            };
            // Clicking hands off to the static handler, which generates the standard report.
            btnOlmGenerateOnlineReport.Click += CreateOnlineReport_Click;
            SuperTooltip onlineReportToolTip = new SuperTooltip();
            onlineReportToolTip.SetSuperTooltip(
                btnOlmGenerateOnlineReport,
                new SuperTooltipInfo(
                    Properties.Resources.iOLM_Report,
                    string.Empty,
                    Properties.Resources.iOLM_Report,
                    null,
                    null,
                    eTooltipColor.Blue));
            // The icon is loaded by file name at 16x16.
            IconManager.UpdateImages(btnOlmGenerateOnlineReport, "Generate iOLM Application Report.png", IconManager.IconSize.SIZE16x16);
            return btnOlmGenerateOnlineReport;
        }

        /// <summary>
        /// CreateOnlineReport_Click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private static void CreateOnlineReport_Click(object sender, EventArgs e)
        {
            // The report is generated with no input from the button or event.
            StandardReport.GenerateReport();
        }

        /// <summary>
        /// On create loop back uni file click event.
        /// </summary>
        internal void CreateLoopBackUniDirFile_Click()
        {
	        // Guard order: job files are refused, raw data must be present, option FR2-FC must be
	        // active, and elements must be matched by position; each failure ends the action.
	        if (ServiceRepository.FilesWindowServices.SelectedFiles.Any(x => x is BaseJobFile))
	        {
		        MessageBox.Show((IWin32Window)ServiceRepository.MainformService, Properties.Resources.Message_OperationNotAllowedForJob, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		        return;
	        }

	        if (!OlmFileProcessing.IsRawDataPresentInFile(false))
	        {
		        MessageBox.Show((IWin32Window)ServiceRepository.MainformService, Properties.Resources.Message_RawDataNotPresent, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		        return;
	        }

	        // Without this option, the activation dialog is shown and no loopback is created.
	        IOption loopbackOption = this.FastReporterHaServiceProvider.GetService<IOptionServices>().GetOption("FR2-FC");
	        bool applyNewDocumentation = false;
	        if (!loopbackOption.IsOptionActivated)
	        {
		        // The dialog is told whether the trial period has expired.
		        ActivateFeaturesMessageDialog activateFeaturesDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
		        activateFeaturesDialog.ShowMessage();
		        return;
	        }

	        // Loopback creation is refused unless element matching is by position.
	        if (OlmProperties.CreateInstance().ElementMatchingMethod != LinkViewData.LinkViewData.MatchingType.ByPosition)
	        {
		        MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Properties.Resources.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		        return;
	        }

	        List<ITestFile> selectedFiles = ServiceRepository.FilesWindowServices.SelectedFiles;
	        Dictionary<IMeasurement, List<string>> measurementCollection = new Dictionary<IMeasurement, List<string>>();
	        // The query is deferred: ContainsMeasurement runs while the loop below adds keys, so
	        // it also sees measurements added earlier in the same loop. Only plain OLM
	        // measurements from iOLM files are taken.
	        IEnumerable<IMeasurement> measurements = from file in selectedFiles
	                                                 where file.FileType == "iOLM"
	                                                 from measure in file.Measurements
	                                                 where measure is OlmMeasurment && !ContainsMeasurement(measurementCollection, measure)
	                                                 select measure;
	        foreach (IMeasurement measurement in measurements)
	        {
		        measurementCollection.Add(measurement, new List<string>());
	        }

	        // No matching measurement ends the action without a message.
	        if (measurementCollection.Count <= 0)
	        {
		        return;
	        }

	        // The first collected measurement decides the documentation: New when it is a loopback
	        // extract, FromFile otherwise.
	        if ((measurementCollection.Keys.First().MeasurementReaderObject as OlmMeasurement).LoopbackExtract)
	        {
		        applyNewDocumentation = true;
	        }

	        // The fibers view is cleared before the loopback process starts.
	        ClearAndRemoveFibersView();
	        // Maps each loopback kind to the extension of the file it produces.
	        Dictionary<LoopbackCreationType, string> extensions = new Dictionary<LoopbackCreationType, string>
	        {
		        { LoopbackCreationType.Bidirectional, ".iolmbdr" },
		        { LoopbackCreationType.Unidirectional, ".iolm" }
	        };
	        // Unidirectional process over OlmMeasurementCollection.
	        ManualLoopbackProcess<OlmMeasurementCollection> loopbackProcess = new ManualLoopbackProcess<OlmMeasurementCollection>(ServiceRepository.CommonResourceManager, LoopbackCreationType.Unidirectional, extensions);
	        ProcessBase<OlmMeasurementCollection> process = loopbackProcess;
	        // Whether the original files stay in the current project is taken from the OLM
	        // properties.
	        process.CommonData.KeepOriginalFilesInCurrentProject = OlmProperties.CreateInstance().KeepOriginalFilesInProject;
	        process.CommonData.AutoDocumentationData.ApplyNewDocumentation = applyNewDocumentation ? DocumentationType.New : DocumentationType.FromFile;
	        // The plug data and the process share one CommonData instance, so settings made on
	        // either are seen by both.
	        loopbackProcess.PlugSpecificData.CommonData = process.CommonData;
	        loopbackProcess.CommonData.AutoDocumentationData.IsPairedValueSupported = true;
	        // The common data gets clones of the measurements, each with a new empty list, while
	        // StartProcess receives the original dictionary.
	        Dictionary<IMeasurement, List<string>> clonedCollection = measurementCollection.ToDictionary(keyValuePair => LoopbackUtilities.CreateClone(keyValuePair.Key), keyValuePair => new List<string>());
	        process.CommonData.MeasurementCollection = clonedCollection;
	        process.StartProcess(measurementCollection);
	        // Telemetry is sent after StartProcess returns, using the current file selection for
	        // its counts.
	        LogLoopbackTelemetry("iOLM unidirectional loopback");
        }

        /// <summary>
        /// Sends the loopback telemetry event with the selected file and measurement counts.
        /// </summary>
        /// <param name="eventName">The event name.</param>
        private static void LogLoopbackTelemetry(string eventName)
        {
	        Dictionary<string, double> fileCounts;
	        Dictionary<string, double> measurementCounts;
	        // Counts come back as dictionaries and are passed as-is to the telemetry event.
	        Utilities.GetFileAndMeasurementCounts(ServiceRepository.FilesWindowServices.SelectedFiles, out fileCounts, out measurementCounts);
	        ServiceRepository.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement(eventName, fileCounts, measurementCounts, null, null);
        }

        /// <summary>
        /// On create loop back bi file click event.
        /// </summary>
        internal void CreateLoopBackBidirFile_Click()
        {
	        // Same guard sequence as unidirectional creation: job files, raw data, option FR2-FC,
	        // then matching by position.
	        if (ServiceRepository.FilesWindowServices.SelectedFiles.Any(x => x is BaseJobFile))
	        {
		        MessageBox.Show((IWin32Window)ServiceRepository.MainformService, Properties.Resources.Message_OperationNotAllowedForJob, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		        return;
	        }

	        if (!OlmFileProcessing.IsRawDataPresentInFile(false))
	        {
		        MessageBox.Show((IWin32Window)ServiceRepository.MainformService, Properties.Resources.Message_RawDataNotPresent, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		        return;
	        }

	        if (!this.FastReporterHaServiceProvider.GetService<IOptionServices>().GetOption("FR2-FC").IsOptionActivated)
	        {
		        ActivateFeaturesMessageDialog activateFeaturesDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
		        activateFeaturesDialog.ShowMessage();
		        return;
	        }

	        if (OlmProperties.CreateInstance().ElementMatchingMethod != LinkViewData.LinkViewData.MatchingType.ByPosition)
	        {
		        MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Properties.Resources.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		        return;
	        }

	        bool applyNewDocumentation = false;
	        List<ITestFile> selectedFiles = ServiceRepository.FilesWindowServices.SelectedFiles;
	        Dictionary<IMeasurement, List<string>> measurementCollection = new Dictionary<IMeasurement, List<string>>();
	        // Unlike unidirectional creation, measurements marked as loopback extracts are left
	        // out.
	        IEnumerable<IMeasurement> measurements = from file in selectedFiles
	                                                 where file.FileType == "iOLM"
	                                                 from measure in file.Measurements
	                                                 where measure is OlmMeasurment && !(measure.MeasurementReaderObject as OlmMeasurement).LoopbackExtract && !ContainsMeasurement(measurementCollection, measure)
	                                                 select measure;
	        foreach (IMeasurement measurement in measurements)
	        {
		        measurementCollection.Add(measurement, new List<string>());
	        }

	        if (measurementCollection.Count <= 0)
	        {
		        return;
	        }

	        if ((measurementCollection.Keys.First().MeasurementReaderObject as OlmMeasurement).LoopbackExtract)
	        {
		        applyNewDocumentation = true;
	        }

	        ClearAndRemoveFibersView();
	        Dictionary<LoopbackCreationType, string> extensions = new Dictionary<LoopbackCreationType, string>
	        {
		        { LoopbackCreationType.Bidirectional, ".iolmbdr" },
		        { LoopbackCreationType.Unidirectional, ".iolm" }
	        };
	        // Bidirectional process over OlmBidirectionalMeasurementCollection; the extension map
	        // is the same as for unidirectional creation.
	        ManualLoopbackProcess<OlmBidirectionalMeasurementCollection> loopbackProcess = new ManualLoopbackProcess<OlmBidirectionalMeasurementCollection>(ServiceRepository.CommonResourceManager, LoopbackCreationType.Bidirectional, extensions);
	        ProcessBase<OlmBidirectionalMeasurementCollection> process = loopbackProcess;
	        process.CommonData.KeepOriginalFilesInCurrentProject = OlmProperties.CreateInstance().KeepOriginalFilesInProject;
	        process.CommonData.AutoDocumentationData.ApplyNewDocumentation = applyNewDocumentation ? DocumentationType.New : DocumentationType.FromFile;
	        loopbackProcess.PlugSpecificData.CommonData = process.CommonData;
	        // The same dictionary, without clones, is both the common collection and the process
	        // input.
	        process.CommonData.MeasurementCollection = measurementCollection;
	        process.StartProcess(measurementCollection);
	        // Telemetry is sent under its own event name after the process call.
	        LogLoopbackTelemetry("iOLM bidirectional loopback");
        }

        /// <summary>
        /// The contains measurement.
        /// </summary>
        /// <param name="measurementCollection">The measurement collection.</param>
        /// <param name="measure">The measure.</param>
        /// <returns>The contains measuremernt.</returns>
        private static bool ContainsMeasurement(Dictionary<IMeasurement, List<string>> measurementCollection, IMeasurement measure)
        {
            // Only loopback-extract OLM measurements can count as already present; others always
            // return false, so they are never dropped as duplicates.
            object measurementReaderObject = measure.MeasurementReaderObject;
            OlmMeasurement toBeCompared = measurementReaderObject as OlmMeasurement;
            if (toBeCompared == null || toBeCompared.LoopbackExtract == false)
            {
                return false;
            }

            // A match needs the same date and time, the same unit A model name and the same unit A
            // serial number. For example, two extracts with the same timestamp and model but
            // different serial numbers are both kept.
            return measurementCollection.Keys.Any(item =>
                {
                    OlmMeasurement olmMeasurement = item.MeasurementReaderObject as OlmMeasurement;
                    if (olmMeasurement != null)
                    {
                        if (olmMeasurement.DateTime.Equals(toBeCompared.DateTime) && olmMeasurement.UnitA.ModelName == toBeCompared.UnitA.ModelName)
                        {
                            return olmMeasurement.UnitA.SerialNumber == toBeCompared.UnitA.SerialNumber;
                        }
                    }

                    return false;
                });
        }

        /// <summary>
        /// The clear and remove fibers view.
        /// </summary>
        private static void ClearAndRemoveFibersView()
        {
            // When the current graph is not a fiber view, the cast gives null and nothing is
            // removed.
            OlmFiberView olmFiberView = OlmGraphFactory.GetInstance().GetGraph() as OlmFiberView;
            olmFiberView?.RemoveFibersView();
        }
    }
}
