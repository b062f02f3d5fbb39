/*
 * Provides the FIP probe plug-in: it declares which files and measurement types the host may open,
 * checks loaded measurements for compliance and auto-corrects them, turns imported images into
 * .cmax2 files, and supplies a report button. The constructor builds the helper services and the
 * supported-type tables, and InitPlug then registers the plug with the host's service repository
 * and events. Compliance results move between the two public validator methods as a DataTable. Its
 * column 1 holds "FIP", which AutoCorrectComplianceErrors uses to pick its own rows back out.
 * Image import shares the listOfFileToOpen, fileToOpen, replacedFiles and continueFileOpening
 * fields. ImportImage fills them before it opens the modal activity bar, and the bar's Shown
 * handler does the per-file work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1FlexGrid;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Probe;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Serialization;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProbePlug.BL;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.Classes.JobValidator;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Fip.SignalProcessing;
using Ralsanex.Kernos.Optical;
using DevComponents.DotNetBar;
using Bitmap = System.Drawing.Bitmap;
using FileServices = Ralsanex.FastReporter.ProbePlug.BL.FileServices;
using System.Drawing;
using Image = System.Drawing.Image;
using MessageDialog = Ralsanex.FastReporter.Common.UI.Controls.MessageDialog;
using OpticalData = Ralsanex.Kernos.Optical.OpticalData;
using ProbePlugSetting = Ralsanex.FastReporter.ProbePlug.Properties.ProbePlugSetting;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    public sealed class PlugServices : IUiPlugService
    {
        #region External Variable
        /// <summary>
        /// Cleared by the activity bar's cancel button and checked before each file in
        /// ActivityBar_Shown, so a cancel stops processing at the next file, not in the middle of
        /// one. ImportImage resets it to true before each import.
        /// </summary>
        private bool continueFileOpening = true;
        /// <summary>
        /// Paths picked in ImportImage and read by ActivityBar_Shown. SaveImageAsCMax also reads
        /// its length to choose between the single-file and multi-file save paths.
        /// </summary>
        private string[] listOfFileToOpen = { };
        private ButtonItem btnProbeGenerateOnlineReport;
        /// <summary>
        /// Reset by ActivityBar_Shown and passed with fileToOpen to the file window once the
        /// activity bar closes.
        /// </summary>
        private List<string> replacedFiles = new List<string>();
        /// <summary>
        /// Collects each generated .cmax2 file that loaded successfully during one import.
        /// ImportImage replaces it before every import.
        /// </summary>
        private List<ITestFile> fileToOpen = new List<ITestFile>();
        #endregion
        public List<string> SupportedMeasurementCombination { get; } = new List<string>();
        public List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo { get; } = new List<SupportedMeasurementTypeInfo>();
        /// <summary>
        /// Order matters only in that the supported-type lists are filled before the settings
        /// handler can fire. The handler is attached to a shared settings object, so this instance
        /// receives its changes from then on.
        /// </summary>
        public PlugServices()
        {
            InitPlugServices();
            InitSupportedMeasurementCombination();
            InitSupportedMeasurementInfo();
            ProbeFileProcessing.ProbePlugSetting.PropertyChanged += ProbePlugSetting_PropertyChanged;
        }
        #region IUiPlugService
        

       
        private void InitPlugServices()
        {
            InitHelperProperties();
        }
        /// <summary>
        /// The same ReportingServices instance serves as both the Excel and the general reporting
        /// service. The same FileServices instance serves as both the file service and the save
        /// service, so state kept in one is seen through the other.
        /// </summary>
        private void InitHelperProperties()
        {
            var reportingServices = new ReportingServices();
            var fileServices = new FileServices(this);
            FileServices = fileServices;
            SaveFileServices = fileServices;
            FileMatchingInformation = new FileMatchingInformation();
            ProjectPropertiesServices = new ProjectPropertiesServices();
            ExcelReportingServices = reportingServices;
            ReportingServices = reportingServices;
            ViewControllerServices = new ViewControllerServices();
        }

        public IFileServices FileServices { get; private set; }
        public IProjectPropertiesServices ProjectPropertiesServices { get; private set; }
        public IFileMatchingInformation FileMatchingInformation { get; private set; }
        public IExcelReportingServices ExcelReportingServices { get; private set; }
        public ISaveFile SaveFileServices { get; private set; }
        public IReportingServices ReportingServices { get; private set; }
        public IViewControllerServices ViewControllerServices { get; private set; }

        /// <summary>
        /// The extension is ignored: every file type gets a new copy of the same probe bitmap.
        /// </summary>
        public Bitmap GetPlugIcon(string fileExtension)
        {
            return new Bitmap(Resources.ProbeImage);
        }

        /// <summary>
        /// The casts give null if the properties hold other implementations. InitHelperProperties
        /// always sets the concrete types, so here they succeed.
        /// </summary>
        public IMeasurementJobValidator GetValidatorInfo()
        {
            return ProbeMeasurementJobValidator.GetObject(FileServices as FileServices,
                ViewControllerServices as ViewControllerServices);
        }

        /// <summary>
        /// The column order here is what GetValidatorResultsList reads back: 0 problem/file, 1
        /// source tag "FIP", 2 failed topic, 3 parameter, 4 actual, 5 expected, 6 auto-correct
        /// status. The Type field of ValidatorResults is not stored.
        /// </summary>
        private static ComplianceValidatorResults GetComplianceDataTable(List<ValidatorResults> results)
        {
            var complianceDataTable = new ComplianceValidatorResults();
            foreach (var result in results)
            {
                var drow = complianceDataTable.NewRow();
                drow[0] = result.Problem;
                drow[1] = "FIP";
                drow[2] = result.FailedTopic;
                drow[3] = result.Parameter;
                drow[4] = result.ActualValue;
                drow[5] = result.ExpectedValue;
                drow[6] = result.AutoCorrectStatus;

                complianceDataTable.Rows.Add(drow);
            }
            return complianceDataTable;
        }

        /// <summary>
        /// Builds the compliance table in three passes. Unsupported files are flagged first. Then
        /// each FIP measurement is validated on its own. Then all collected optical data is
        /// validated together, with a duplicate-name check only when more than one measurement was
        /// collected.
        /// </summary>
        public ComplianceValidatorResults ComplianceResultTable(List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            var olmDataList = new List<OpticalData>();
            var dictionaryProbe = new Dictionary<string, OpticalData>();
            var dictionaryBackup = new Dictionary<Guid, string>();
            var probeCompliance = new ProbeJobCompliance(jobValidatorTemplate);
            // Flags non-job files whose measurements are all Fip500Measurement as non-supported,
            // using the short file name as the problem. All() is true for an empty list, so a file
            // with no measurements is also flagged.
            var results = testFiles
                .Where(file => !(file is BaseLocalJobFile) && file.Measurements.All(m => m is Fip500Measurement))
                .Select(item => new ValidatorResults
                {
                    Problem = Path.GetFileName(item.FileName),
                    Type = item.FileType,
                    FailedTopic = Ralsanex.FastReporter.Common.Properties.Resources.Measurement_Selection,
                    Parameter = Ralsanex.FastReporter.Common.Properties.Resources.Non_Supported_File,
                    ActualValue = "---",
                    ExpectedValue = "---",
                    AutoCorrectStatus = string.Empty,
                })
                .ToList();

            // Files whose measurements are all Fip500Measurement, including files with none, are
            // skipped here. They get no per-file validation and add nothing to the lists.
            foreach (var file in testFiles)
            {
                if (file.Measurements.All(m => m is Fip500Measurement))
                    continue;

                var fileName = file.FileName;
                var fipFileType = file.FileType;
                switch (fipFileType)
                {
                    case "JOB":
                        foreach (var measurement in file.Measurements)
                        {
                            // Inside a job, each measurement is reported under its test identifier
                            // rather than the job's file name, so duplicates are detected per
                            // identifier.
                            fileName = measurement.JobFileDetails.TestIdentifierName;
                            // Only measurements of type "FIP" or "MF FIP" get through, as in
                            // AutoCorrectComplianceErrors.
                            if (measurement.MeasurementType != "FIP" &&
                                measurement.MeasurementType != "MF FIP")
                                continue;
                            var opticalData = measurement.JobFileDetails.DataReaderObject as OpticalData;
                            ValidateFile(olmDataList, results, probeCompliance, fileName, opticalData);
                            HandleSameFileNameIssue(dictionaryProbe, dictionaryBackup, fileName, opticalData);
                        }
                        break;
                    // Standalone FIP files are keyed by their full FileName, while job entries use
                    // the test identifier.
                    case "FIP":
                    case "MF FIP":
                        {
                            var opticalData = file.DataReaderObject as OpticalData;
                            ValidateFile(olmDataList, results, probeCompliance, fileName, opticalData);
                            HandleSameFileNameIssue(dictionaryProbe, dictionaryBackup, fileName, opticalData);
                            break;
                        }
                }
            }
            // ValidateMeasurement runs once over every non-null optical data gathered above, so
            // checks that span measurements see all of them together.
            if (olmDataList.Any())
            {
                results.AddRange(probeCompliance.ValidateMeasurement(olmDataList));
            }
            // With zero or one entry there can be no duplicate, so that check is skipped.
            if (dictionaryProbe.Count <= 1)
                return GetComplianceDataTable(results);
            results.AddRange(probeCompliance.ValidateDuplicateMeasurement(dictionaryProbe, dictionaryBackup));
            return GetComplianceDataTable(results);
        }

        /// <summary>
        /// Keeps every measurement even when names repeat. The first one is keyed by its name, and
        /// each later one is keyed by a new Guid string whose original name goes into
        /// dictionaryBackup. Example: two entries named "a.cmax2" give dictionaryProbe {"a.cmax2":
        /// d1, "&lt;guid&gt;": d2} and dictionaryBackup {&lt;guid&gt;: "a.cmax2"}.
        /// </summary>
        private static void HandleSameFileNameIssue(Dictionary<string, OpticalData> dictionaryProbe,
            Dictionary<Guid, string> dictionaryBackup, string fileName, OpticalData opticalData)
        {
            if (dictionaryProbe.ContainsKey(fileName))
            {
                var identifier = Guid.NewGuid();
                dictionaryBackup.Add(identifier, fileName);
                dictionaryProbe.Add(identifier.ToString(), opticalData);
            }
            else
            {
                dictionaryProbe.Add(fileName, opticalData);
            }
        }

        /// <summary>
        /// A null optical data, for example when the reader object is not OpticalData, adds neither
        /// results nor data for the combined check.
        /// </summary>
        private static void ValidateFile(List<OpticalData> olmDataList, List<ValidatorResults> results,
            ProbeJobCompliance probeCompliance, string fileName, OpticalData opticalData)
        {
            if (opticalData == null) return;
            olmDataList.Add(opticalData);
            // Threshold configurations are looked up in "Configuration Files\FIP" beside the
            // folder that holds the predefined thresholds path, using the .cmax2cfg extension.
            // ApplyConfigurationAfterAutoCorrect uses the same folder.
            var path =
                $"{Directory.GetParent(ServiceRepository.ApplicationSetting.PredefinedThresholdsPath)?.ToString()}\\Configuration Files\\FIP";
            var result = probeCompliance.Validate(opticalData, fileName, "FIP",
                ServiceRepository.ApplicationSetting.DistanceUnit, path, ".cmax2cfg");
            results.AddRange(result);
        }

        /// <summary>
        /// Rebuilds the result list from the table's FIP rows, corrects each FIP file or job
        /// measurement, re-applies its analysis configuration and rebuilds its measurement data.
        /// Other file types are left untouched.
        /// </summary>
        public ComplianceValidatorResults AutoCorrectComplianceErrors(ComplianceValidatorResults complianceValidatorResults, List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            var results = GetValidatorResultsList(complianceValidatorResults);
            var probeCompliance = new ProbeJobCompliance(jobValidatorTemplate);
            foreach (var file in testFiles)
            {
                if (file.Measurements.All(m => m is Fip500Measurement))
                    continue;

                var fileName = file.FileName;
                // IndexOf gives the file's position in testFiles, and AutoCorrect receives it as
                // the file index. With equal entries it returns the first match.
                var fileArrayNumber = testFiles.IndexOf(file);
                var fipFileType = file.FileType;
                switch (fipFileType)
                {
                    case "FIP":
                    case "MF FIP":
                        {
                            var fileData = file.DataReaderObject as OpticalData;
                            // For standalone files only the results whose problem equals this
                            // file's short name are passed. Job measurements below receive the
                            // whole list.
                            AutoCorrectFile(results.Where(r => r.Problem == Path.GetFileName(fileName)).ToList(), probeCompliance, fileData, fileArrayNumber);
                            ApplyConfigurationAfterAutoCorrect(fileData, fileName);
                            break;
                        }
                    case "JOB":
                        foreach (var measurement in file.Measurements)
                        {
                            fileName = measurement.JobFileDetails.TestIdentifierName;
                            if (measurement.MeasurementType != "FIP" &&
                                measurement.MeasurementType != "MF FIP")
                                continue;
                            var fileData = measurement.JobFileDetails.DataReaderObject as OpticalData;
                            AutoCorrectFile(results, probeCompliance, fileData, fileArrayNumber);
                            ApplyConfigurationAfterAutoCorrect(fileData, fileName);
                            measurement.BuildMeasurementData();
                            file.IsModified = true;
                        }
                        // Job files skip the shared tail below: each measurement was rebuilt and
                        // the file marked modified inside the loop, and UpdateFileDirection is not
                        // called for them.
                        continue;
                    default:
                        continue;
                }
                // Only the FIP and MF FIP cases reach here through break.
                file.UpdateFileDirection();
                file.Measurements.ForEach(m => m.BuildMeasurementData());
                file.IsModified = true;
            }
            return GetComplianceDataTable(results);
        }

        /// <summary>
        /// Re-analyzes each CmaxV2Measure with the first setup in "&lt;AnalysisSetup
        /// name&gt;.cmax2cfg" from the FIP configuration folder. A measure is skipped when it has
        /// no setup name, the file is missing or it contains no setups. Any error message from the
        /// analysis is discarded.
        /// </summary>
        private static void ApplyConfigurationAfterAutoCorrect(OpticalData fileData, string fileName)
        {
            if (fileData == null) return;
            foreach (var measure in fileData.Measures)
            {
                if (!(measure is CmaxV2Measure cmaxMeasure)) continue;
                var analysisSetup = cmaxMeasure.AnalysisSetup?.Name;
                if (string.IsNullOrEmpty(analysisSetup)) continue;
                var path = Path.Combine(Directory.GetParent(ServiceRepository.ApplicationSetting.PredefinedThresholdsPath)
                                            ?.ToString() + "\\Configuration Files\\FIP",
                    analysisSetup + ".cmax2cfg");
                if (!File.Exists(path)) continue;
                var analysisSetupList = ProbeFileProcessing.GetAnalysisSetup(path);
                if (analysisSetupList.Count <= 0) continue;
                var analyzeCmax = new AnalyzeCMax2();
                var errorMessage = string.Empty;
                analyzeCmax.AnalyzeCMax(cmaxMeasure, analysisSetupList[0], ref errorMessage, fileName);
            }
        }

        /// <summary>
        /// Reverses GetComplianceDataTable using the same column indices, and keeps only rows whose
        /// column 1 is "FIP", so rows added by other sources are not auto-corrected here.
        /// </summary>
        private static List<ValidatorResults> GetValidatorResultsList(ComplianceValidatorResults complianceValidatorResults)
        {
            var results = new List<ValidatorResults>();

            foreach (DataRow row in complianceValidatorResults.Rows)
            {
                if (row[1].ToString() == "FIP")
                {
                    results.Add(new ValidatorResults
                    {
                        Problem = row[0].ToString(),
                        FailedTopic = row[2].ToString(),
                        Parameter = row[3].ToString(),
                        ActualValue = row[4].ToString(),
                        ExpectedValue = row[5].ToString(),
                        AutoCorrectStatus = row[6].ToString(),
                    });
                }
            }

            return results;
        }

        /// <summary>
        /// A null fileData is ignored, so a file whose reader object is not OpticalData gets no
        /// correction. The caller still rebuilds it and marks it modified.
        /// </summary>
        private static void AutoCorrectFile(List<ValidatorResults> results, ProbeJobCompliance probeCompliance, OpticalData fileData, int fileIndex)
        {
            if (fileData != null)
            {
                probeCompliance.AutoCorrect(results, fileData, fileIndex);
            }
        }

        /// <summary>
        /// Each call creates a new button and stores it in the field, so
        /// UpdateOnlineReportButtonStatus acts only on the most recently created one. The button
        /// starts disabled, and clicking it generates the standard report.
        /// </summary>
        public ButtonItem GetGenerateOnlineReportButton()
        {
            // Button for Generate Online Report
            btnProbeGenerateOnlineReport = new ButtonItem
            {
                Name = "btnProbeGenerateOnlineReport",
                ButtonStyle = eButtonStyle.ImageAndText,
                ImagePosition = eImagePosition.Top,
                Text = Resources.FIP,
                Enabled = false,
                CanCustomize = true,
                Category = Ralsanex.FastReporter.Common.Properties.Resources.Category_ReportTab
            };
            btnProbeGenerateOnlineReport.Click += CreateOnlineReport_Click;
            IconManager.UpdateImages(btnProbeGenerateOnlineReport, "Generate FIP Application Report.png", IconManager.IconSize.SIZE16x16);

            var superTooltip = new SuperTooltip();
            superTooltip.SetSuperTooltip(btnProbeGenerateOnlineReport, new SuperTooltipInfo(Resources.Fip_Report, "", Resources.Fip_Report, null, null, eTooltipColor.Blue));

            return btnProbeGenerateOnlineReport;
        }

        #endregion

        #region ISupportSaveFile
       /// <summary>
       /// Declares one Probe measurement type. The A→B filter accepts .cmax, .cmax2, .json,
       /// .json.gz and .fip, while the B→A filter accepts only .cmax and .cmax2. Both map to the
       /// "FIP" type for the WDM components and amplifier fields of application.
       /// </summary>
       private void InitSupportedMeasurementInfo()
		{
			Ralsanex.FastReporter.ContractLayer.SupportedMeasurementTypeInfo supportedMeasurementTypeInfo = new Ralsanex.FastReporter.ContractLayer.SupportedMeasurementTypeInfo
			{
				Name = Ralsanex.FastReporter.ProbePlug.Properties.Resources.Probe
			};
			supportedMeasurementTypeInfo.SupportedExtensions.Add(".cmax");
			supportedMeasurementTypeInfo.SupportedExtensions.Add(".cmax2");
			supportedMeasurementTypeInfo.SupportedExtensions.Add(".json");
			// ".gz" is listed as a plain extension, so ".json.gz" files match by their last
			// extension.
			supportedMeasurementTypeInfo.SupportedExtensions.Add(".gz");
			supportedMeasurementTypeInfo.SupportedExtensions.Add(".fip");
			supportedMeasurementTypeInfo.SupportedFilterIndex.Add(Ralsanex.FastReporter.ProbePlug.Properties.Resources.ProbeABFiles + " (*.cmax;*.cmax2;*.json;*.json.gz;*.fip)|*.cmax;*.cmax2;*.json;*.json.gz;*.fip", Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB);
			supportedMeasurementTypeInfo.SupportedFilterIndex.Add(Ralsanex.FastReporter.ProbePlug.Properties.Resources.ProbeBAFiles + " (*.cmax;*.cmax2)|*.cmax;*.cmax2", Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.BA);
			supportedMeasurementTypeInfo.SupportedMeasurementType = "FIP";
			var items = new System.Collections.Generic.List<Ralsanex.FastReporter.ContractLayer.Enums.FieldOfApplication>
			{
				Ralsanex.FastReporter.ContractLayer.Enums.FieldOfApplication.Wdm_Components,
				Ralsanex.FastReporter.ContractLayer.Enums.FieldOfApplication.Amplifier
			};
			supportedMeasurementTypeInfo.SupportedFoa = new System.Collections.Generic.List<Ralsanex.FastReporter.ContractLayer.Enums.FieldOfApplication>(items);
			SupportedMeasurementInfo.Add(supportedMeasurementTypeInfo);
		}

        private void InitSupportedMeasurementCombination()
        {
            SupportedMeasurementCombination.Add("FIP");
        }
       
        #endregion

        #region PlugIn Initializiation
        /// <summary>
        /// Maps FipMeasurementBase to type ID "FIP" in the measurement registry, which links
        /// serialized measurements to that type.
        /// </summary>
        private static void RegisterKnownTypes()
        {
            //register known types in file object model registry
            var entry = new RegistryEntry { TypeID = "FIP" };
            MeasurementRegistry.Register(typeof(FipMeasurementBase), entry);
        }

        /// <summary>
        /// FastReporterHaServiceProvider must be set before this runs, because it is copied into
        /// the repository first and then used at once to register this instance. The setting events
        /// are wired only when application settings are present.
        /// </summary>
        public void InitPlug()
        {
            ServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
            ServiceRepository.FastReporterHaService.AddService(this, typeof(PlugServices));
            ServiceRepository.FastReporterHaService.GetService<IFileServicesExtended>();
            var applicationSetting = ServiceRepository.ApplicationSetting;

            if (applicationSetting != null)
            {
                applicationSetting.TimeFormatChanged += ProbeFileProcessing.applicationSetting_TimeFormatChanged;
                applicationSetting.ShowTimeDifferenceChanged += ProbeFileProcessing.applicationSetting_ShowTimeDifferenceChanged;
                applicationSetting.FileMatchingIdentifiersChanged += ProbeFileProcessing.ApplicationSetting_FileMatchingIdentifiersChanged;
            }

            ServiceRepository.HaViewControllerService.MainMeasurementSelectionChanged += HaViewControllerService_MainMeasurementSelectionChanged;
         
            RegisterKnownTypes();
        }

        /// <summary>
        /// Runs only when the sender is a ComboBoxItem with a selection and the current window type
        /// is "FIP". The selected index picks a row of the main-measurement table, whose column 1
        /// holds the file name and column 2 the measurement id. The first selected measurement
        /// matching both becomes the main measurement.
        /// </summary>
        internal void HaViewControllerService_MainMeasurementSelectionChanged(object sender, EventArgs e)
        {
            var lastSelectedIndex = sender as ComboBoxItem;
            if (lastSelectedIndex == null) return;
            var index = lastSelectedIndex.SelectedIndex;
            if (index < 0 ||ServiceRepository.MeasurementWindowServices.SelectedType != "FIP") return;
            foreach (var measurement in MainMeasurementManagement.GetInstance().SelectedMeasurements)
            {
                if (measurement.TestFile.FileName != Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows[index][1].ToString() ||
                    measurement.MeasurementWindowInfo.MeasurementId.Value.ToString() !=
                    Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows[index][2].ToString()) continue;
                MainMeasurementManagement.GetInstance().MainMeasurement = measurement;
                    
                break;
            }
        }

        public IFastReporterServicesProvider FastReporterHaServiceProvider { get; set; }

        public int Priority { get { return 3; } }

        #endregion

        #region Import Image

        /// <summary>
        /// Entry point used from outside the class. It only forwards to ImportImage.
        /// </summary>
        internal void Import()
        {
            ImportImage();
        }
        /// <summary>
        /// Shows a multi-select dialog for JPEG and BMP images and remembers the folder of the
        /// first chosen file. It then opens a modal activity bar whose Shown handler converts each
        /// file, and finally hands the loaded results to the file window.
        /// </summary>
        private void ImportImage()
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                // The first filter entry combines all accepted image patterns. The later entries
                // each offer one format.
                var importFileFilter = string.Format(Resources.AllTestFiles, "*.jpg;*.jpeg;*.bmp", "*.jpg;*.jpeg;*.bmp") + "|";
                openFileDialog.Filter = importFileFilter + "JPEG Files (*.jpeg)|*.jpeg|JPG Files (*.jpg)|*.jpg|BMP Files (*.bmp)|*.bmp" ;
                openFileDialog.Multiselect = true;
                
                
                //Default file save location "My Document" folder  

                if (string.IsNullOrEmpty(ProbePlugSetting.Default.ImportFilePath))
                {
                    ProbePlugSetting.Default.ImportFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    openFileDialog.InitialDirectory = ProbePlugSetting.Default.ImportFilePath;
                }
                else
                {
                    openFileDialog.InitialDirectory = ProbePlugSetting.Default.ImportFilePath;
                }
                if (openFileDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) != DialogResult.OK)
                    return;
                var fileNames = openFileDialog.FileNames;
                ProbePlugSetting.Default.ImportFilePath = Path.GetDirectoryName(fileNames[0]);
                ProbePlugSetting.Default.Save();
                // Only in Starter mode does the file window get to check the selection; it may
                // change fileNames through the ref, and a false result ends the import.
                if (FastReporterHaServiceProvider.GetService<FeatureController>().Mode == Ralsanex.FastReporter.ContractLayer.Enums.ProductVersion.Starter 
                    && !ServiceRepository.FilesWindowServices.ImportFiles(ref fileNames))
                    return;
                fileToOpen = new List<ITestFile>();
                // The progress range runs from 0 to the last file index, matching the index++
                // values that ActivityBar_Shown sets after each file.
                var activityBar = new ActivityBar(Resources.ActivityBarMessage, 0, fileNames.Length - 1, ServiceRepository.MainFormService)
                {
                    Owner = ServiceRepository.MainFormService
                };

                continueFileOpening = true;
                activityBar.Shown += ActivityBar_Shown;
                activityBar.IsCancelSupported = true;
                activityBar.CancelButtonClick += ActivityBar_CancelButtonClick;

                // Must be assigned before ShowDialog, because the Shown handler reads it as soon
                // as the bar appears.
                listOfFileToOpen = fileNames;
                activityBar.TopMost = false;
                Application.DoEvents();
                activityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                // The file window is updated only when at least one generated file loaded.
                if (fileToOpen.Count > 0)
                {
                    ServiceRepository.FilesWindowServices.UpdateFileWindowData(replacedFiles, fileToOpen, false, false);
                }
            }
        }

        /// <summary>
        /// Finds a free name in the same folder by appending " (n)". Because index starts at 1 and
        /// is pre-incremented, the first candidate is n = 2. Example: if "img.cmax2" exists it
        /// tries "img (2).cmax2", then "img (3).cmax2", and returns the first that does not exist.
        /// </summary>
        private static string GetNextFileName(string baseFileName)
        {
            var testFileName = baseFileName;
            var nameInString = Path.GetFileNameWithoutExtension(baseFileName);
            var nameExtension = Path.GetExtension(baseFileName);
            int index = 1;
            while (File.Exists(testFileName))
                testFileName = Path.Combine(Path.GetDirectoryName(testFileName), $"{nameInString} ({++index}){nameExtension}");
                   
            return testFileName;
        }

      

        /// <summary>
        /// Only sets the flag. The loop in ActivityBar_Shown sees it after Application.DoEvents
        /// lets the click be handled.
        /// </summary>
        private void ActivityBar_CancelButtonClick(object sender, EventArgs e)
        {
           
            continueFileOpening = false;
        }

        /// <summary>
        /// Does the whole import while the modal bar is shown. For each path it pumps messages,
        /// stops if cancelled, converts JPG, JPEG and BMP files, and reports any other extension as
        /// unrecognized. It then advances the bar and closes it, which returns control to
        /// ImportImage.
        /// </summary>
        private void ActivityBar_Shown(object sender, EventArgs e)
        {
            var message = string.Empty;
            var retry = string.Empty;
            var isMultipleFileOpen = false;
            var activityBar = sender as ActivityBar;
            // The first file name is shown before the loop starts, so the bar has a message from
            // the moment it appears.
            activityBar.SetMessage = Resources.Message_ProcessingOpenFile + Path.GetFileName(listOfFileToOpen[0]);
            activityBar.Update();

            var index = 0;
            replacedFiles = new List<string>();
            if (listOfFileToOpen != null && listOfFileToOpen.Length > 0)
            {
                foreach (var path in listOfFileToOpen)
                {
                    Application.DoEvents();
                    if (!continueFileOpening)
                    {
                        break;
                    }
                    // The comparison upper-cases the extension, so ".jpg" and ".JPG" both count as
                    // images.
                    var isImageFile = Path.GetExtension(path).ToUpper() == ".JPG" ||
                                      Path.GetExtension(path).ToUpper() == ".BMP" ||
                                      Path.GetExtension(path).ToUpper() == ".JPEG";
                    if (isImageFile)
                    {
                        if (message == Resources.Cancel || retry == Resources.Cancel) break;
                        if (path != null)
                        {
                            // The stream is opened read-only. SaveImageAsCMax may close it early,
                            // and the using block disposes it again afterwards.
                            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                            {
                                SaveImageAsCMax(stream, ref isMultipleFileOpen, activityBar, path);
                            }
                        }
                    }
                    else
                    {
                        // The dialog's answer is not read, so every button just moves on to the
                        // next file.
                        var unRecognizedFileDialog = new MessageDialog(SystemIcons.Error, Application.ProductName,
                            string.Format(Resources.Message_UnRecongnizedFile, Path.GetFileName(path)),
                            Resources.Cancel , new[] {Resources.OK, Resources.OKtoAll, Resources.Cancel});
                        unRecognizedFileDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    }
                    activityBar.Value = index++;
                    activityBar.Update();
                }
            }
            activityBar.Close();
        }

        /// <summary>
        /// Tries first to read the stream as existing optical data. If that fails or gives nothing,
        /// it builds a new measure from the image itself. The result is written as a .cmax2 file
        /// beside the source with the same base name, then loaded. IO errors show their own
        /// message, and any other error shows a generic cannot-access message for the path.
        /// </summary>
        private void SaveImageAsCMax(FileStream stream, ref bool isMultipleFileOpen, ActivityBar activityBar, string filePath)
        {
            try
            {
                var extension = Path.GetExtension(filePath).ToUpper();
                OpticalData probeOptFile = null;
                try
                {
                    // Reader failures are swallowed so that a plain image, which no reader
                    // understands, falls through to the image path below.
                    var reader = FileFactory.CreateReader(stream);
                    if (reader != null)
                        probeOptFile = reader.Read();
                       

                }
                catch (Exception)
                {
                    // ignored
                }
                var pathWithExtension = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + ".cmax2");
                activityBar.SetMessage = Resources.Message_ProcessingOpenFile + Path.GetFileName(filePath);
                // The stream is closed first so the source file is no longer held open by it
                // before its creation time is changed and Image.FromFile opens it again.
                if (probeOptFile == null)
                {
                    stream.Close();
                    stream.Dispose();
                    File.SetCreationTime(filePath,DateTime.Now);
                    // The new measure gets fiber suffix "0" and an extension-based comment from
                    // SetCommentForImageMes.
                    var cmaxV2Measure = new CmaxV2Measure(Image.FromFile(filePath), true);
                    cmaxV2Measure.FiberSuffix = "0";
                    ProbeOperations.SetCommentForImageMes(extension, cmaxV2Measure);
                    probeOptFile = new OpticalData();
                    probeOptFile.Measures.Add(cmaxV2Measure);
                }
                else
                {
                    // Every measure read from the file is cast to CmaxV2Measure. A measure of
                    // another type throws, and the generic catch reports it as a path-access
                    // failure.
                    foreach (var cmaxMeasure in probeOptFile.Measures)
                    {
                        var cmaxV2Measure = (CmaxV2Measure)cmaxMeasure;
                        cmaxV2Measure.ConnectorId = string.Empty;
                        ProbeOperations.SetCommentForImageMes(extension, cmaxMeasure);
                    }
                }

                // With several files selected the save goes through MultipleFipFile only while
                // isMultipleFileOpen is false. A single selection always uses SingleFipFile.
                if (listOfFileToOpen.Length > 1)
                {
                    if (!isMultipleFileOpen)
                    {
                        MultipleFipFile(pathWithExtension, probeOptFile);
                    }
                }
                else
                {
                    SingleFipFile(pathWithExtension, probeOptFile);
                }

            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(Resources.Message_FailToAccessPath, filePath), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Never overwrites: an existing target is replaced by the next free numbered name before
        /// writing.
        /// </summary>
        private void SingleFipFile(string fullPath, OpticalData probeOptFile)
        {
            if (File.Exists((fullPath)))
            {
                fullPath = GetNextFileName(fullPath);
            }
            CreateOpticalFile(fullPath, probeOptFile);
        }

        private void CreateOpticalFile(string fullPath, OpticalData  probeOptFile)
        {          
                // The writer saves at fullPath, which is then loaded. Only a file that loads is
                // added to the list shown after import.
                FileFactory.CreateWriter(probeOptFile).Save(fullPath);
                // LoadFile fills file through the ref parameter and leaves it null when loading
                // fails.
                var path = fullPath;
                ITestFile file = null;
                FileServices.LoadFile(path, MeasurementDirection.AB, ref file);
                if (file != null)
                    fileToOpen.Add(file);

        }

        /// <summary>
        /// Same steps as SingleFipFile: pick a free name, write it, then load it.
        /// </summary>
        private void MultipleFipFile(string fullPath, OpticalData probeOptFile)
        {
            if (File.Exists(fullPath))
            {
                fullPath = GetNextFileName(fullPath);
            }
            CreateOpticalFile(fullPath, probeOptFile);
        }
        #endregion

        #region Generate Online Report

        private static void CreateOnlineReport_Click(object sender, EventArgs e)
        {
            StandardReport.GenerateReport();
        }

        /// <summary>
        /// Does nothing until GetGenerateOnlineReportButton has created the button.
        /// </summary>
        internal void UpdateOnlineReportButtonStatus(bool status)
        {
            if (btnProbeGenerateOnlineReport != null)
                btnProbeGenerateOnlineReport.Enabled = status;
        }

        #endregion

        private readonly ToolStripItem mainMenuImage;
        private readonly ToolStripItem mainMenuZoneStatus;
        /// <summary>
        /// Keeps menu check marks in step with the shared probe settings. A ShowImage change sets
        /// the main and context image items from ShowOverlay and then refreshes the copy menu item.
        /// A ShowZoneStatus change sets the main zone-status item. Items that are null are skipped.
        /// </summary>
        private void ProbePlugSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ProbePlugSetting.ShowImage):
                    if (mainMenuImage != null)
                    {
                        ((ToolStripMenuItem)mainMenuImage).Checked = ProbeFileProcessing.ProbePlugSetting.ShowOverlay;
                    }
                    // The cast assumes ViewControllerServices still holds the concrete instance
                    // created in InitHelperProperties.
                    if (((ViewControllerServices)ViewControllerServices).ContextMenuImage != null)
                    {
                        ((ToolStripMenuItem)((ViewControllerServices)ViewControllerServices).ContextMenuImage).Checked =    ProbeFileProcessing.ProbePlugSetting.ShowOverlay;
                    }
                    ((ViewControllerServices)ViewControllerServices).MangeCopyMenuItem();
                    break;
                case nameof(ProbePlugSetting.ShowZoneStatus):
                    if (mainMenuZoneStatus != null)
                    {
                        ((ToolStripMenuItem)mainMenuZoneStatus).Checked = ProbeFileProcessing.ProbePlugSetting.ShowZoneStatus;
                    }
                    break;
            }
        }
      
    }
}
