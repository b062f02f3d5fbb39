/*
 * Provides the OTDR plug's UI services. It registers with the service repository, wires ribbon,
 * context-menu and measurement-selection events, and keeps the main and reference measurement
 * combo boxes in step with two static DataTables whose rows line up with combo items by index.
 * Compliance checking validates OTDR, BDR and job measurements with each file's own span settings,
 * restores the application settings afterwards, and turns the results into a seven-column table
 * that auto-correction reads back. The IOR range code evaluates span end positions at both ends of
 * each trace's allowed IOR range and narrows shared bounds on OtdrFileProcessing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OTDR;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.BL;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrPlug.BL;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OtdrPlug.Classes.Loopback;
using Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses;
using Ralsanex.FastReporter.OtdrPlug.OlmSelectionUI;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable;
using Ralsanex.FastReporter.OtdrPlug.UI.MeasurementTable;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using MeasurementColumnsVisibility = Ralsanex.FastReporter.OtdrPlug.Classes.Events.ColumnsVisible;
using OtdrBaseFileProcessing = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing;
using Application = System.Windows.Forms.Application;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.Common.Classes;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Plug in project created for friendly reader otdr files
    /// </summary>
    public sealed class PlugServices : OtdrPlugServices, IUiPlugService
    {
        /// <summary>
        /// boolean variable to maintain the save in gloal setting of plug in
        /// </summary>
        internal static bool ChangeSpan = false;

        /// <summary>
        /// boolean variable to maintain original spans by distance
        /// </summary>
        private static bool fix;

        /// <summary>
        /// boolean variable to display message
        /// </summary>
        private static bool showMessage = true;

        /// <summary>
        /// Instance of OtdrProperties
        /// </summary>
        private OtdrProperties otdrProperties;

        /// <summary>
        /// ReportTab  button.
        /// </summary>
        private ButtonItem btnOtdrGenerateOnlineReport;

        /// <summary>
        /// Interface provides data and coordination services within the MeasurementManager docking window
        /// </summary>
        private IMeasurementWindowServices measurementWindowService;

        /// <summary>
        /// Gets plug instance icon image
        /// </summary>
        /// <param name="fileExtension">>Extension of the file for which thumb nail image has to be generated</param>
        /// <returns>Returns plug icon image</returns>
        public Bitmap GetPlugIcon(string fileExtension)
        {
            // A new Bitmap is built from the resource image on every call, whatever the extension
            // passed in, so each caller gets its own copy to use and dispose.
            return new Bitmap(Properties.Resources.OTDRImage);
        }
        /// <summary>
        /// Gets the job validator of the plug
        /// </summary>
        /// <returns>Returns the measurement job validator</returns>
        public IMeasurementJobValidator GetValidatorInfo()
        {
            // Both services are cast with as, so if either property holds a different
            // implementation the validator receives null for that argument.
            return OtdrMeasurementJobValidator.GetObject(ViewControllerServices as ViewControllerServices, FileServices as FileServices);
        }
        /// <summary>
        /// Gets complianceResult table
        /// </summary>
        /// <param name="testFiles">>Test files list</param>
        /// <param name="jobValidatorTemplate">Job validator template</param>
        /// <returns>Returns complianceResult table</returns>
        public ComplianceValidatorResults ComplianceResultTable(List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            // otdrDataList collects every readable trace set for the cross-file checks.
            // otdrDataDictionary keys each one by display name for the duplicate check.
            // dictionaryBackup remembers the real name behind any Guid key used to avoid a name
            // clash.
            List<OtdrData> otdrDataList = new List<OtdrData>();
            Dictionary<string, OtdrData> otdrDataDictionary = new Dictionary<string, OtdrData>() { };
            Dictionary<Guid, string> dictionaryBackup = new Dictionary<Guid, string>();
            List<ValidatorResults> results = new List<ValidatorResults>();
            try
            {
                // The span start and end stored with each selected measurement are applied to its
                // trace before validation. The finally block puts the application values back even
                // when validation throws.
                SetFileThresholds();
                OtdrJobCompliance otdrCompliance = new OtdrJobCompliance(jobValidatorTemplate);

                foreach (ITestFile testFile in testFiles)
                {
                    string fileName = testFile.FileName;
                    // Single-file OTDR entries qualify only when they are not AXS test files,
                    // while BDR files always qualify. A file that is neither of these nor a job is
                    // skipped.
                    if ((testFile.FileType == "OTDR" && (!(testFile is AxsTestFile))) || testFile.FileType == "BDR")
                    {
                        OtdrData otdrData = testFile.DataReaderObject as OtdrData;
                        ValidateFile(otdrDataList, results, otdrCompliance, fileName, otdrData);
                        HandleSameFileNameIssue(otdrDataDictionary, dictionaryBackup, fileName, otdrData);
                    }
                    else if (testFile.FileType == "JOB")
                    {
                        foreach (IMeasurement measurement in testFile.Measurements)
                        {
                            // Job measurements have no file name of their own, so a label is built
                            // from the test identifier and the measurement id display value. For
                            // example, identifier "Fiber1" with id "3" gives "Fiber1(3)".
                            fileName = measurement.JobFileDetails.TestIdentifierName + "(" + measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + ")";
                            // Only OTDR and BDR measurements inside a job are validated; other
                            // measurement types in the same job are passed over.
                            if (measurement.MeasurementType == "OTDR" || measurement.MeasurementType == "BDR")
                            {
                                OtdrData otdrData = measurement.JobFileDetails.DataReaderObject as OtdrData;
                                ValidateFile(otdrDataList, results, otdrCompliance, fileName, otdrData);
                                HandleSameFileNameIssue(otdrDataDictionary, dictionaryBackup, fileName, otdrData);
                            }

                        }
                    }
                }
                // Cross-measurement validation runs only when at least one entry yielded OtdrData.
                // The per-file results from ValidateFile are already in results at this point.
                if (otdrDataList.Any())
                {
                    foreach (ValidatorResults results1 in otdrCompliance.ValidateMeasurement(otdrDataList))
                    {
                        results.Add(results1);
                    }
                }
                // Duplicate checking needs at least two entries to compare, so a single file skips
                // it.
                if (otdrDataDictionary.Count > 1)
                {
                    foreach (ValidatorResults results2 in otdrCompliance.ValidateDuplicateMeasurement(otdrDataDictionary, dictionaryBackup))
                    {
                        results.Add(results2);
                    }
                }

                // Because this return sits inside try, the finally block restores the application
                // thresholds before the caller sees the table.
                return FillComplianceDataTable(results);
            }
            finally
            {
                SetApplicationThresholds();
            }
        }

        /// <summary>
        /// This method handles the same file name issue
        /// </summary>
        /// <param name="otdrDataDictionary">otdr Data Dictionary</param>
        /// <param name="dictionaryBackup">dictionary Backup</param>
        /// <param name="fileName">file Name</param>
        /// <param name="otdrData">otdr Data</param>
        private static void HandleSameFileNameIssue(Dictionary<string, OtdrData> otdrDataDictionary, Dictionary<Guid, string> dictionaryBackup, string fileName, OtdrData otdrData)
        {
            // A repeated name is stored under a fresh Guid string instead, and the Guid maps back
            // to the name in dictionaryBackup. Example: two files both named "a.sor" give the keys
            // "a.sor" and a Guid string, with the backup holding that Guid → "a.sor". A third
            // "a.sor" would get another Guid.
            if (otdrDataDictionary.ContainsKey(fileName))
            {
                Guid guid = Guid.NewGuid();
                dictionaryBackup.Add(guid, fileName);
                otdrDataDictionary.Add(guid.ToString(), otdrData);
            }
            else
            {
                // The first occurrence of a name is stored under the name itself, with no backup
                // entry.
                otdrDataDictionary.Add(fileName, otdrData);
            }
        }

        /// <summary>
        /// This method converts IEnumerable<ValidatorResults> into Data table
        /// </summary>
        /// <param name="results">results</param>
        /// <returns>Returns Data table</returns>
        private static ComplianceValidatorResults FillComplianceDataTable(IEnumerable<ValidatorResults> results)
        {
            // Columns are written by position: 0 problem (file or measurement name), 1 the fixed
            // type "OTDR", 2 failed topic, 3 parameter, 4 actual value, 5 expected value, 6
            // auto-correct status. GetValidatorResultsList reads the same positions back, so the
            // two methods must change together.
            ComplianceValidatorResults complianceResultTable = new ComplianceValidatorResults();
            foreach (ValidatorResults r in results)
            {
                DataRow dataRow = complianceResultTable.NewRow();
                dataRow[0] = r.Problem;
                dataRow[1] = "OTDR";
                dataRow[2] = r.FailedTopic;
                dataRow[3] = r.Parameter;
                dataRow[4] = r.ActualValue;
                dataRow[5] = r.ExpectedValue;
                dataRow[6] = r.AutoCorrectStatus;
                complianceResultTable.Rows.Add(dataRow);
            }
            return complianceResultTable;
        }

        /// <summary>
        /// This method converts Data table into IEnumerable<ValidatorResults>
        /// </summary>
        /// <param name="complianceValidatorResults">compliance Validator Results</param>
        /// <returns>Returns IEnumerable<ValidatorResults></returns>
        private static List<ValidatorResults> GetValidatorResultsList(ComplianceValidatorResults complianceValidatorResults)
        {
            List<ValidatorResults> results = new List<ValidatorResults>();
            foreach (DataRow row in complianceValidatorResults.Rows)
            {
                // Only rows tagged "OTDR" in column 1 become ValidatorResults again; rows of other
                // types in a shared table are skipped.
                if (row[1].ToString() == "OTDR")
                {
                    results.Add(new ValidatorResults { Problem = row[0].ToString(), FailedTopic = row[2].ToString(), Parameter = row[3].ToString(), ActualValue = row[4].ToString(), ExpectedValue = row[5].ToString(), AutoCorrectStatus = row[6].ToString() });
                }
            }
            return results;
        }

        /// <summary>
        /// This method validate file for incorrect values and add in results and otdrData to otdrDataList
        /// </summary>
        /// <param name="otdrDataList">otdrData List</param>
        /// <param name="results">IEnumerable<ValidatorResults> results</param>
        /// <param name="otdrCompliance">otdr compliance</param>
        /// <param name="fileName">file name</param>
        /// <param name="otdrData">OTDRData</param>
        private static void ValidateFile(List<OtdrData> otdrDataList, List<ValidatorResults> results, OtdrJobCompliance otdrCompliance, string fileName, OtdrData otdrData)
        {
            // A test file or job measurement whose reader object is not OtdrData arrives here as
            // null and is left out of both lists without any result row.
            if (otdrData != null)
            {
                otdrDataList.Add(otdrData);
                // Results are gathered using the application's current distance unit, so distance
                // values in the table follow that setting.
                foreach (ValidatorResults validatorResult in otdrCompliance.Validate(otdrData, fileName, "OTDR", ServiceRepository.ApplicationSetting.DistanceUnit))
                {
                    results.Add(validatorResult);
                }
            }
        }

        /// <summary>
        /// This method auto correct OTDR file
        /// </summary>
        /// <param name="results">IEnumerable<ValidatorResults> results</param>
        /// <param name="otdrComplianceAutoCorrect">OtdrCompliance Auto Correct</param>
        /// <param name="otdrData">OTDRData</param>
        /// <param name="fileIndex">file index</param>
        private void AutoCorrectFile(List<ValidatorResults> results, OtdrJobCompliance otdrComplianceAutoCorrect, OtdrData otdrData, int fileIndex)
        {
            // Null reader data is skipped, matching ValidateFile, so entries without OtdrData get
            // no correction.
            if (otdrData != null)
            {
                otdrComplianceAutoCorrect.AutoCorrect(results, otdrData, fileIndex);
            }
        }

        /// <summary>
        /// Gets AutoCorrect ComplianceResult table
        /// </summary>
        /// <param name="complianceValidatorResults">Compliance validator results</param>
        /// <param name="testFiles">>Test files list</param>
        /// <param name="jobValidatorTemplate">Job validator template</param>
        /// <returns>Returns AutoCorrect ComplianceResult table</returns>
        public ComplianceValidatorResults AutoCorrectComplianceErrors(ComplianceValidatorResults complianceValidatorResults, List<ITestFile> testFiles, XmlDocument jobValidatorTemplate)
        {
            // The table from ComplianceResultTable is turned back into ValidatorResults objects.
            // These same objects are filtered per file below and are all returned in the final
            // table.
            List<ValidatorResults> results = GetValidatorResultsList(complianceValidatorResults);

            // A fresh compliance object is built from the same template to carry out the
            // corrections.
            OtdrJobCompliance otdrComplianceAutoCorrect = new OtdrJobCompliance(jobValidatorTemplate);

            foreach (ITestFile testFile in testFiles)
            {
                string fileName = testFile.FileName;
                // IndexOf gives the file's position in the list passed in. For a job file, every
                // contained measurement is corrected with the job's index.
                int fileIndex = testFiles.IndexOf(testFile);
                if ((testFile.FileType == "OTDR" && (!(testFile is AxsTestFile))) || testFile.FileType == "BDR")
                {

                    OtdrData otdrData = testFile.DataReaderObject as OtdrData;
                    // Single files take only rows whose Problem equals the file name without its
                    // directory and whose status contains the Correctable resource text.
                    IEnumerable<ValidatorResults> validatorResultsList = results.Where(r => r.Problem == Path.GetFileName(fileName) && r.AutoCorrectStatus.Contains(Ralsanex.FastReporter.Common.Properties.Resources.Correctable)).ToList();

                    AutoCorrectFile(validatorResultsList.ToList(), otdrComplianceAutoCorrect, otdrData, fileIndex);

                    // After correction the file direction is recomputed, each measurement's
                    // identifiers are updated and its display data rebuilt. The file is then
                    // flagged modified so the change can be saved.
                    testFile.UpdateFileDirection();
                    testFile.Measurements.ForEach((IMeasurement m) =>
                    {
                        OtdrCustomIdentifiers.UpdateLegacyIdentifiers(m.MeasurementReaderObject as Measure);
                        m.BuildMeasurementData();
                    });
                    testFile.IsModified = true;

                }
                else if (testFile.FileType == "JOB")
                {
                    foreach (IMeasurement measurement in testFile.Measurements)
                    {
                        // This is the same label as in ComplianceResultTable, so Problem values
                        // from that table match here.
                        fileName = measurement.JobFileDetails.TestIdentifierName + "(" + measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + ")";
                        if (measurement.MeasurementType == "OTDR" || measurement.MeasurementType == "BDR")
                        {
                            OtdrData otdrData = measurement.JobFileDetails.DataReaderObject as OtdrData;
                            // Job measurements are matched on the label alone; the Correctable
                            // status filter used for single files is not applied on this path.
                            IEnumerable<ValidatorResults> validatorResultsList = results.Where(r => r.Problem == Path.GetFileName(fileName)).ToList();
                            AutoCorrectFile(validatorResultsList.ToList(), otdrComplianceAutoCorrect, otdrData, fileIndex);
                            OtdrCustomIdentifiers.UpdateLegacyIdentifiers(measurement.MeasurementReaderObject as Measure);
                            measurement.BuildMeasurementData();
                            testFile.IsModified = true;
                        }
                    }
                }
            }
            // All rows read at the start are returned, not only those for files corrected here.
            return FillComplianceDataTable(results);
        }

        /// <summary>
        /// Enables or disables the online report button
        /// </summary>
        /// <param name="status">true to enable the button</param>
        internal void UpdateOnlineReportButtonStatus(bool status)
        {
            // Before GetGenerateOnlineReportButton has built the button, the call does nothing.
            if (btnOtdrGenerateOnlineReport != null)
            {
                btnOtdrGenerateOnlineReport.Enabled = status;
            }
        }

        /// <summary>
        /// Applies the application span start and end settings to the selected OTDR and BDR measurements
        /// </summary>
        private void SetApplicationThresholds()
        {
            // Runs only when the setting to use calculation thresholds from file is off. In that
            // case each selected OTDR or BDR measurement gets the span start and end flags held in
            // OtdrProperties.
            if (!OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile)
            {
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    if (measurement.TestFile.FileType == "OTDR" || measurement.TestFile.FileType == "BDR")
                    {
                        // Directions ordered below None are handled as single-direction
                        // measurements, and their reader object is cast directly to
                        // SinglePulseTrace. A Bidir measurement is changed only when its reader
                        // object is a BidirectionalTrace.
                        if (measurement.Direction < MeasurementDirection.None)
                        {
                            SinglePulseTrace singlePulseTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                            singlePulseTrace.IncludeSpanStart = otdrProperties.IncludeSpanStartValues;
                            singlePulseTrace.IncludeSpanEnd = otdrProperties.IncludeSpanEndValues;
                        }
                        else if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            if (measurement.MeasurementReaderObject is BidirectionalTrace bidirectionalTrace)
                            {
                                bidirectionalTrace.IncludeSpanStart = otdrProperties.IncludeSpanStartValues;
                                bidirectionalTrace.IncludeSpanEnd = otdrProperties.IncludeSpanEndValues;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the span start and end settings stored with each selected OTDR and BDR measurement
        /// </summary>
        private static void SetFileThresholds()
        {
            // Uses the same selection and filtering as SetApplicationThresholds, but the values
            // come from each measurement's own span start and end. ComplianceResultTable calls the
            // two as a pair around validation.
            if (!OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile)
            {
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    if (measurement.TestFile.FileType == "OTDR" || measurement.TestFile.FileType == "BDR")
                    {
                        if (measurement.Direction < MeasurementDirection.None)
                        {
                            SinglePulseTrace singlePulseTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                            // The casts assume OtdrMeasurement for single-direction measurements
                            // and BidirectionalMeasurement for Bidir ones in OTDR and BDR files.
                            singlePulseTrace.IncludeSpanStart = ((OtdrMeasurement)measurement).MeasurementSpanStart;
                            singlePulseTrace.IncludeSpanEnd = ((OtdrMeasurement)measurement).MeasurementSpanEnd;
                        }
                        else if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            if (measurement.MeasurementReaderObject is BidirectionalTrace bidirectionalTrace)
                            {
                                bidirectionalTrace.IncludeSpanStart = ((BidirectionalMeasurement)measurement).MeasurementSpanStart;
                                bidirectionalTrace.IncludeSpanEnd = ((BidirectionalMeasurement)measurement).MeasurementSpanEnd;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets Report button
        /// </summary>
        /// <returns>Returns Report button </returns>
        public ButtonItem GetGenerateOnlineReportButton()
        {
            // A new button is created on every call and replaces the stored one, so
            // UpdateOnlineReportButtonStatus only affects the most recent button. It starts
            // disabled until enabled through that method.
            btnOtdrGenerateOnlineReport = new ButtonItem
            {
                Name = "btnOtdrGenerateOnlineReport",
                ButtonStyle = eButtonStyle.ImageAndText,
                ImagePosition = eImagePosition.Top,
                Text = Resource.OTDR,
                CanCustomize = true,
                Category = Ralsanex.FastReporter.Common.Properties.Resources.Category_ReportTab,
                Enabled = false,
            };
            // Clicking runs createOnLineReport_Click, which does nothing while an AXS measurement
            // is selected.
            btnOtdrGenerateOnlineReport.Click += new EventHandler(createOnLineReport_Click);
            IconManager.UpdateImages(btnOtdrGenerateOnlineReport, "Generate OTDR Application.png", IconManager.IconSize.SIZE24x24);
            SuperTooltip sTT = new SuperTooltip();
            // The tooltip uses the same resource text for both its header and its body.
            sTT.SetSuperTooltip(this.btnOtdrGenerateOnlineReport, new SuperTooltipInfo(Resource.OTDR_REPORT, "", Resource.OTDR_REPORT, null, null, eTooltipColor.Blue));
            return btnOtdrGenerateOnlineReport;
        }
        /// <summary>
        /// Interface member to IUiPlugService
        /// </summary>
        IReportingServices IUiPlugService.ReportingServices
        {
            get
            {
                // This explicit interface member returns the ReportingServices object created in
                // InitHelperProperties, which is set only once InitPlug has run.
                return ReportingServices;
            }
        }

        /// <summary>
        /// Gets menu item of Add Event Along With Marker A
        /// </summary>
        public ToolStripMenuItem MenuAddEventWithMarkerA { get; } = new ToolStripMenuItem(Resource.Menu_Text_AddEventwithMarkerA);

        /// <summary>
        /// Gets menu item of Add Event Along With Marker A and B
        /// </summary>
        public ToolStripMenuItem MenuAddEventWithAllMarker { get; } = new ToolStripMenuItem(Resource.Menu_Text_AddEventwithAllMarker);

        /// <summary>
        /// Instance of MeasurementManagementModel in element table in RightGraphSide
        /// </summary>
        private readonly MeasurementManagementModel measurementModel = MeasurementManagementModel.CreateInstance();

        /// <summary>
        /// Shared instance of MeasurementManagementModel used by the static members
        /// </summary>
        private static readonly MeasurementManagementModel MeasurementManagementModel = MeasurementManagementModel.CreateInstance();

        /// <summary>
        /// Instance of RibbonTabOtdr
        /// </summary>
        private readonly RibbonTabOtdr otdrRibbonTab = new RibbonTabOtdr();

        /// <summary>
        /// Otdr ribbon property.
        /// </summary>
        public static RibbonTabOtdr OtdrRibbon { get; set; }

        /// <summary>
        /// Initializes a new instance of the PlugServices
        /// </summary>
        public PlugServices()
        {
            // The ini file next to the executable is read before anything else, so later setup can
            // see its values.
            INIFileReader.ReadFromFile(Path.GetDirectoryName(Application.ExecutablePath) + @"\FastReporter3.ini");
            // Only the properties and temp tables are prepared here; services and event wiring
            // wait for InitPlug.
            InitializePlugServices();
        }

        /// <summary>
        /// Member of IPlugUiService
        /// </summary>
        public IViewControllerServices ViewControllerServices
        {
            get;
            private set;
        }

        /// <summary>
        /// Member of IPlugUiService
        /// </summary>
        public ISaveFile SaveFileServices
        {
            get;
            private set;
        }

        /// <summary>
        /// Intititalizes a plug service instance
        /// </summary>
        private void InitializePlugServices()
        {
            // Cached OtdrProperties instance; SetApplicationThresholds reads its span values.
            otdrProperties = OtdrProperties.CreateInstance();
            // The main measurement table gets four unnamed columns. The code here reads column 1
            // as file name, 2 as measurement id and 3 as wavelength, and indexes rows by their
            // position in the main combo box.
            Classes.ViewControllerServices.MainMeasurementTempDataTable = new DataTable();
            Classes.ViewControllerServices.MainMeasurementTempDataTable.Columns.Add();
            Classes.ViewControllerServices.MainMeasurementTempDataTable.Columns.Add();
            Classes.ViewControllerServices.MainMeasurementTempDataTable.Columns.Add();
            Classes.ViewControllerServices.MainMeasurementTempDataTable.Columns.Add();
            // The reference table has three columns written by UpdateReferenceMeasurements: 0
            // combo index, 1 file name, 2 measurement id. Its row order must follow the reference
            // combo items, because the selected index is used as a row index.
            Classes.ViewControllerServices.ReferenceMeasurementTempDataTable = new DataTable();
            Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.Columns.Add();
            Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.Columns.Add();
            Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.Columns.Add();
        }

        /// <summary>
        /// Sets File Matching Information's Current Matching Rule based on the OtdrProperties.AutomaticFileMatchingRule Value
        /// </summary>
        internal void SetMatchingRule()
        {
            // Nothing happens when FileMatchingInformation is not the concrete
            // FileMatchingInformation type.
            if (!(FileMatchingInformation is FileMatchingInformation fileMatchingInformation))
            {
                return;
            }

            // A setting of 0 selects matching by information in the file, 1 selects matching by
            // file name, and any other value turns matching off.
            fileMatchingInformation.CurrentMatchingRule = OtdrProperties.CreateInstance().AutomaticFileMatchingRule switch
            {
                0 => FileMatchingRule.ByInformationPresentInFile,
                1 => FileMatchingRule.ByFileName,
                _ => FileMatchingRule.None,
            };
        }

        /// <summary>
        /// Intialize the properties and attach to helper service provider.
        /// </summary>
        private void InitHelperProperties()
        {
            // These helpers are created in InitPlug after base.InitPlug. SaveFileServices keeps a
            // reference back to this instance.
            ReportingServices = new OtdrReportingServices();
            ViewControllerServices = new ViewControllerServices();
            SaveFileServices = new SaveFileServices(this);
        }

        /// <summary>
        /// update combobox of main measurement and combobox of reference measurement with measurements
        /// </summary>
        private void PlugServices_ReferenceFileChanged(object sender, EventArgs e)
        {
            // A reference file of AXS type bypasses the ribbon combo entirely. The element and
            // section model takes that file's first measurement (null if it has none) as
            // reference, and nothing else is updated.
            if (ServiceRepository.FilesWindowServices?.RefrenceFile is AxsTestFile refFile)
            {
                ElementSectionManagementModel.CreateInstance().ReferenceMeasurement = refFile.Measurements.FirstOrDefault();
                return;
            }

            string selectedMeasurement = string.Empty;
            DevComponents.DotNetBar.ComboBoxItem refrenceComboBox = null;
            // measurementWindowService is stored in InitPlug, so this handler relies on InitPlug
            // having run first.
            bool isOnlyOtdrOrBdr = IsOnlyOtdrOrBdrType(measurementWindowService.SelectedType);
            // The reference combo box is found by its Tag text among the tool strip container
            // items. The search stops at the first match, after updating that combo's enabled
            // state.
            foreach (object o in ServiceRepository.HaViewControllerService.ToolStripContainerItemList)
            {
                if (o is ComboBoxItem comboBox)
                {
                    if (comboBox.Tag.ToString() == "toolStripMeasurementRef")
                    {
                        EnableToolStripItems(((ComboBoxItem)comboBox));
                        refrenceComboBox = comboBox;
                        break;
                    }
                }
            }

            if (refrenceComboBox != null && refrenceComboBox.Tag.ToString() == "toolStripMeasurementRef")
            {
                // selectedMeasurement is still empty here. FillRibbonReferenceMeasurement rebuilds
                // both the item list and the reference temp table together.
                FillRibbonReferenceMeasurement(refrenceComboBox, selectedMeasurement, isOnlyOtdrOrBdr);
                ComboBox.ObjectCollection comboBoxItems = refrenceComboBox.Items;
                if (comboBoxItems != null && comboBoxItems.Count > 0)
                {
                    // With no reference measurement chosen, the first item's text is shown.
                    // Otherwise the first item is selected and the text rebuilt from the current
                    // reference measurement, which FillRibbonReferenceMeasurement places first in
                    // the list.
                    refrenceComboBox.Text = "";
                    if (measurementModel.ReferenceMeasurement == null)
                    {
                        refrenceComboBox.Text = refrenceComboBox.Items[0].ToString();
                    }
                    else
                    {
                        try
                        {
                            refrenceComboBox.SelectedItem = refrenceComboBox.Items[0] as ComboItem;
                        }
                        catch (Exception exe)
                        {
                            Debug.WriteLine(exe);
                        }

                        refrenceComboBox.SelectedItem = refrenceComboBox.Items[0] as ComboItem;
                        // The text is built from the "Identifiers1" field in the Identifiers group
                        // of the Identification section, looked up through resource strings,
                        // followed by a space and the measurement type.
                        refrenceComboBox.Text = measurementModel.ReferenceMeasurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value?.ToString() + " " +
                                              measurementModel.ReferenceMeasurement.MeasurementWindowInfo.Type.Value;
                    }
                    // The reference suffix is appended only when it is missing, so repeated calls
                    // do not stack it.
                    if (!refrenceComboBox.Text.Contains(Resource.Reference))
                    {
                        refrenceComboBox.Text = refrenceComboBox.Text + " " + Resource.Reference;
                    }
                }
            }

            // The tools panel state is refreshed on every path except the early AXS return.
            otdrRibbonTab.EnableDisableToolsPanel();
        }

        /// <summary>
        /// Fills ribbon reference measurement
        /// </summary>
        /// <param name="toolStripToUpdate">tool strip combo box for reference measurement</param>
        /// <param name="selectedMeasurement">selected tool prefixed measurement</param>
        /// <param name="isOnlyOtdrOrBdr">is Otdr or Bdr Measurement Sleeted</param>
        private static void FillRibbonReferenceMeasurement(ComboBoxItem toolStripToUpdate, string selectedMeasurement, bool isOnlyOtdrOrBdr)
        {
            // Only measurements of the reference file that are also in the selected measurements
            // are listed, and only when the selection is purely OTDR or BDR.
            List<IMeasurement> refMeasurements = new List<IMeasurement>();
            // The temp table and the combo items are cleared together so that row indexes keep
            // matching item indexes.
            Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.Clear();
            toolStripToUpdate.Items.Clear();
            if ((ServiceRepository.FilesWindowServices.RefrenceFile != null) && (isOnlyOtdrOrBdr))
            {
                foreach (var selectedMeasurement1 in ServiceRepository.FilesWindowServices.RefrenceFile.Measurements.Where(measurement => OtdrBaseFileProcessing.SelectedMeasurements.Contains(measurement)))
                {

                    // The current reference measurement, matched by measurement id text, is
                    // inserted at the front so it becomes item 0; the others keep their order
                    // after it. Example: selected ids 1, 2, 3 with reference id 2 give the order
                    // 2, 1, 3.
                    if (MeasurementManagementModel != null && MeasurementManagementModel.ReferenceMeasurement != null)
                    {
                        if (selectedMeasurement1.MeasurementWindowInfo.MeasurementId.Value.ToString() == MeasurementManagementModel.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString())
                        {
                            refMeasurements.Insert(0, selectedMeasurement1);
                        }
                        else
                        {
                            refMeasurements.Add(selectedMeasurement1);
                        }
                    }
                    else
                    {
                        refMeasurements.Add(selectedMeasurement1);
                    }
                }
            }

            foreach (IMeasurement refMeasurement in refMeasurements)
            {
                selectedMeasurement = UpdateReferenceMeasurements(toolStripToUpdate, selectedMeasurement, refMeasurement);
            }

            // When nothing was listed, the current reference measurement is still shown on its
            // own, so the combo is not left empty while a reference exists.
            if (toolStripToUpdate.Items.Count <= 0)
            {
                if (MeasurementManagementModel != null && MeasurementManagementModel.ReferenceMeasurement != null)
                {
                    UpdateReferenceMeasurements(toolStripToUpdate, selectedMeasurement, MeasurementManagementModel.ReferenceMeasurement);
                }
            }
        }

        /// <summary>
        /// This method updates the otherTraces list with the selected Measurement Collection.
        /// </summary>
        /// <param name="toolStripToUpdate">ToolStripComboBox to update</param>
        /// <param name="selectedMeasurement">Selected Measurement.</param>
        /// <param name="measurement">Corresponding measurement</param>
        private static string UpdateReferenceMeasurements(ComboBoxItem toolStripToUpdate, string selectedMeasurement, IMeasurement measurement)
        {
            DataRow refrenceRow;
            // A combo item is added for measurements of OTDR files and for bidirectional
            // measurements. Other measurements get only a table row.
            if (measurement.TestFile.FileType == "OTDR")
            {
                selectedMeasurement = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value?.ToString() + " " +
                                      measurement.MeasurementWindowInfo.Type.Value;
                ComboItem item = new ComboItem { Text = selectedMeasurement };
                toolStripToUpdate.Items.Add(item);
            }
            else if (measurement.Direction == MeasurementDirection.Bidir)
            {
                selectedMeasurement = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value?.ToString() + " " +
                                      measurement.MeasurementWindowInfo.Type.Value;
                ComboItem item = new ComboItem { Text = selectedMeasurement };
                toolStripToUpdate.Items.Add(item);
            }
            // The row is added in every case, with column 0 set to the index of the last combo
            // item at that moment. For example, it is 0 right after the first item is added.
            refrenceRow = Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.NewRow();
            refrenceRow[0] = toolStripToUpdate.Items.Count - 1;
            refrenceRow[1] = measurement.TestFile.FileName;
            refrenceRow[2] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.Rows.Add(refrenceRow);
            // Returns the label just built, or the incoming value unchanged when no item was
            // added, so the caller can pass it on to the next call.
            return selectedMeasurement;
        }

        /// <summary>
        /// Inits the Plug
        /// </summary>
        public override void InitPlug()
        {
            // The service provider is published to the repository before base.InitPlug, which may
            // use it. The helper services are created only after the base setup.
            ServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
            base.InitPlug();
            InitHelperProperties();
            var applicationSetting = ServiceRepository.ApplicationSetting;
            if (applicationSetting != null)
            {
                // Application setting changes are forwarded to OtdrFileProcessing handlers. These
                // subscriptions are added again on each InitPlug call.
                applicationSetting.ShowTimeDifferenceChanged += OtdrFileProcessing.ApplicationSetting_ShowTimeDifferenceChanged;
                applicationSetting.TimeFormatChanged += OtdrFileProcessing.ApplicationSetting_TimeFormatChanged;
                applicationSetting.DistanceUnitChanged += OtdrFileProcessing.ApplicationSetting_DistanceUnitChanged;
                applicationSetting.ShowVisualClueChanged += OtdrFileProcessing.applicationSetting_ShowVisualClueChanged;
                applicationSetting.FileMatchingIdentifiersChanged += OtdrFileProcessing.ApplicationSetting_FileMatchingIdentifiersChanged;
            }
            ServiceRepository.HaViewControllerService.ReferenceFileChanged += new EventHandler(PlugServices_ReferenceFileChanged);
            // This instance is registered under its own type so that other code can fetch it from
            // the repository.
            ServiceRepository.AddService(this, typeof(PlugServices));
            //Attach events
            ServiceRepository.HaViewControllerService.GraphContextMenu.Opening += GraphContextMenu_Opening;
            ServiceRepository.HaViewControllerService.GraphContextMenu.Closing += GraphContextMenu_Closing;
            // The measurement window service is stored for the context menu and reference combo
            // handlers, which read its SelectedType.
            measurementWindowService = ServiceRepository.MeasurementWindowServices;

            ((IMeasurementToolbarService)ServiceRepository.HaViewControllerService).MainMeasurementSelectionChanged += HaViewControllerService_MainMeasurementSelectionChanged;
            ((IMeasurementToolbarService)ServiceRepository.HaViewControllerService).ReferenceMeasurementSelectionChanged += HaViewControllerService_ReferenceMeasurementSelectionChanged;
            ServiceRepository.AddService<IMeasurementManagementModel>(MeasurementManagementModel.CreateInstance());
            // An existing columns-visibility service is removed first, so the repository holds
            // this plug's instance.
            ServiceRepository.FastReporterHaService.RemoveService<IColumnsVisibility>();
            ServiceRepository.AddService<IColumnsVisibility>(new ColumnsVisible());
            ServiceRepository.AddService<MeasurementColumnsVisibility>(new MeasurementColumnsVisibility());
            // The plug settings service is seeded with the saved DisplayVirtualBDR and OutsideSpan
            // values.
            ServiceRepository.GetService<IOtdrPlugSetting>().DisplayVirtualBdr = OtdrPlugSettings.Default.DisplayVirtualBDR;
            ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan = OtdrPlugSettings.Default.OutsideSpan;
        }

        /// <summary>
        /// Implementation of Graph context menu closing event
        /// </summary>
        private void GraphContextMenu_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only acts when the selection is purely OTDR or BDR, as in the opening handler.
            if (!IsOnlyOtdrOrBdrType(measurementWindowService.SelectedType))
                return;

            //If the the right graph foucs is not in element table graph then the graphs drawn is OtdrAxsFiberView so the ContextMenuClosed need to be called to unregister events
            (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrAxsFiberView)?.OnGraphContextMenuClosed();
        }

        /// <summary>
        /// Implementation of Graph context menu opening event
        /// </summary>
        private void GraphContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!IsOnlyOtdrOrBdrType(measurementWindowService.SelectedType))
                return;
            // When the graph implements IOtdrGraph, it builds its own context menu items and the
            // AXS view is not touched. Otherwise an AXS fiber view, if present, is told that the
            // menu opened.
            IOtdrGraph otdrGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as IOtdrGraph;
            if (otdrGraph != null)
            {
                otdrGraph.GetContextMenuItems();
                return;
            }
            OtdrAxsFiberView otdrAxsFiberView = OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrAxsFiberView;
            otdrAxsFiberView?.OnGraphContextMenuOpened();
        }

        /// <summary>
        /// It load file after save as operation
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="fileDirection">File direction</param>
        /// <param name="testFile">object of testfile</param>
        internal void LoadFileAfterSavesAs(string fileName, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            "Load OTDR Files".Trace();
            ((FileServices)FileServices)?.LoadOtdrFile(fileName, fileDirection, ref testFile);
        }

        /// <summary>
        /// This method displays message  for opening sor200
        /// </summary>
        /// <param name="otdrData">Otdr Data.</param>
        internal static void DisplayMessageForSor200(OtdrData otdrData)
        {
            // Files without single pulse traces are skipped. Only the first trace is checked for
            // cursors that need correcting.
            if (otdrData.SinglePulseTraces == null || otdrData.SinglePulseTraces.Count <= 0)
                return;
            var _eventAnalysis = new EventAnalysis(otdrData.SinglePulseTraces[0]);
            if (!_eventAnalysis.IsFixCursorsNeeded)
                return;
            // The fix and showMessage flags are static. After Yes to all or No to all, the dialog
            // is not shown again for the rest of the process and the last choice is reused.
            // Example: Yes to all sets fix true and showMessage false, so every later file that
            // needs it has its cursors corrected without asking.
            if (showMessage)
            {
                string message = Resource.Message_Sor200Fix;
                MessageDialog messageDialog = new MessageDialog(SystemIcons.Question, Application.ProductName, message, Resource.No, Resource.Yes, Resource.YesToAll, Resource.No, Resource.NoToAll);
                messageDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                // If the dialog closes with text matching none of the four buttons, the fix flag
                // keeps its previous value.
                string selectedValue = messageDialog.SelectedButtonText;
                if (selectedValue == Resource.No)
                {
                    fix = false;
                }
                if (selectedValue == Resource.NoToAll)
                {
                    fix = false;
                    showMessage = false;
                }
                if (selectedValue == Resource.Yes)
                {
                    fix = true;
                }
                if (selectedValue == Resource.YesToAll)
                {
                    fix = true;
                    showMessage = false;
                }
            }
            // This check runs whether or not the dialog was shown this time, so a remembered
            // choice still applies.
            if (fix)
            {
                _eventAnalysis.FixCursors();
            }
        }
     

        /// <summary>
        /// check file type
        /// </summary>
        /// <param name="testFile">testfile object</param>
        /// <param name="otdrData">otdr data</param>
        /// <param name="fileDirection">direction of file</param>
        /// <param name="filePath">file path</param>
        /// <param name="fileFormat">file format</param>
        internal static void CheckFileType(out ITestFile testFile, OtdrData otdrData, MeasurementDirection fileDirection, string filePath, FileFormat fileFormat)
        {
            // testFile stays null unless one of the two OemId branches builds a file that has
            // measurements. Any other OemId value gives null.
            testFile = null;
            // With OemId 0 every format is accepted, and a file with no measurements becomes null.
            if (ServiceRepository.FeatureController.OemId == 0)
            {
                testFile = new OtdrFile(otdrData, fileDirection, filePath, false, fileFormat);
                if (testFile.Measurements.Count == 0)
                {
                    testFile = null;
                    return;
                }
            }

            if (ServiceRepository.FeatureController.OemId == 1)
            {
                // With OemId 1, Bellcore200 format, alone or combined with the Competitor flag, is
                // refused before a file object is made.
                if (fileFormat == FileFormat.Bellcore200 || fileFormat == (FileFormat.Bellcore200 | FileFormat.Competitor)) //SOR200 file not allowed for this edition
                {
                    testFile = null;
                    return;
                }

                testFile = new OtdrFile(otdrData, fileDirection, filePath, false, fileFormat);
                if (testFile.Measurements.Count == 0)
                {
                    testFile = null;
                }
            }
        }
        /// <summary>
        /// This method creates LoopBack unidirectional dialog
        /// </summary>
        internal void createLoopBackUniDirFile_Click()
        {
            // The loopback action needs the option keyed "FR2-FC". Without it, the
            // activate-features dialog is shown instead.
            if (FastReporterHaServiceProvider.GetService<IOptionServices>().GetOption("FR2-FC").IsOptionActivated)
            {
                // Only matching by position is allowed. Other event matching methods show a
                // message, and nothing is created.
                if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition)
                {
                    List<ITestFile> selectedFiles = ServiceRepository.FilesWindowServices.SelectedFiles;

                    Dictionary<IMeasurement, List<string>> mesurementCollection = new Dictionary<IMeasurement, List<string>>();
                    bool isAlreadyProcessed = false;
                    foreach (ITestFile file in selectedFiles)
                    {
                        switch (file.FileType)
                        {
                            case "OTDR":
                                {
                                    List<string> wavelength = new List<string>();
                                    // The wavelength list covers every single pulse trace of the
                                    // file and is shared by whichever measurement is chosen for
                                    // that file.
                                    GetWavelengths(file.Measurements, wavelength);
                                    foreach (IMeasurement measure in file.Measurements)
                                    {
                                        // For each file, only the first OtdrMeasurement whose
                                        // trace is not already a loopback extract is taken; the
                                        // break leaves the inner loop.
                                        if (measure is OtdrMeasurement)
                                        {
                                            if (measure.MeasurementReaderObject is SinglePulseTrace singlePulseTrace && !singlePulseTrace.LoopbackExtract)
                                            {
                                                mesurementCollection.Add(measure, wavelength);
                                                break;
                                            }
                                        }
                                    }

                                    break;
                                }
                            case "JOB":
                                {

                                    // For job files, each linked group contributes at most one
                                    // measurement, and only measurements also selected in the
                                    // measurement window count.
                                    foreach (KeyValuePair<int, List<IMeasurement>> testIdentifierName in file.LinkedMeasurements)
                                    {
                                        List<string> wavelength = new List<string>();
                                        GetWavelengths(testIdentifierName.Value, wavelength);
                                        List<IMeasurement> selectedMeasurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
                                        foreach (IMeasurement measure in testIdentifierName.Value)
                                        {
                                            if (selectedMeasurements.Contains(measure) && measure is OtdrMeasurement)
                                            {
                                                if (measure.MeasurementReaderObject is SinglePulseTrace singlePulseTrace && !singlePulseTrace.LoopbackExtract)
                                                {
                                                    mesurementCollection.Add(measure, wavelength);
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    break;
                                }
                        }
                    }

                    // The documentation mode depends on the loopback-extract flag of the first
                    // collected trace. If the flag is set, documentation is read from the file; if
                    // it is clear, new documentation is used.
                    if (mesurementCollection.Count > 0 && ((SinglePulseTrace)mesurementCollection.Keys.First().MeasurementReaderObject).LoopbackExtract)
                        isAlreadyProcessed = true;

                    // With nothing collected, the method returns without starting the process or
                    // logging telemetry.
                    if (mesurementCollection.Count <= 0) return;

                    // Maps each creation type to the output file extension the process uses.
                    Dictionary<LoopbackCreationType, string> extensionPerTraceType = new Dictionary<LoopbackCreationType, string> { { LoopbackCreationType.Bidirectional, ".bdr" }, { LoopbackCreationType.Unidirectional, ".trc" } };

                    var process = new AutomaticLoopbackProcess<SinglePulseTraceCollection>(ServiceRepository.ResourceManager, LoopbackCreationType.Unidirectional, extensionPerTraceType);
                    process.CommonData.CreationType = LoopbackCreationType.Unidirectional;
                    process.CommonData.KeepOriginalFilesInCurrentProject = OtdrProperties.CreateInstance().KeepOriginalFilesInProject;
                    process.CommonData.AutoDocumentationData.Identifier5.IsSupported = true;
                    var identifier1 = process.CommonData.AutoDocumentationData.Identifier1;
                    var identifier2 = process.CommonData.AutoDocumentationData.Identifier2;
                    // The chained assignment makes the captions of identifiers 1 to 4 editable;
                    // identifier 5 is marked supported just above.
                    process.CommonData.AutoDocumentationData.Identifier3.IsCaptionEditable = process.CommonData.AutoDocumentationData.Identifier4.IsCaptionEditable = identifier2.IsCaptionEditable = identifier1.IsCaptionEditable = true;
                    process.CommonData.AutoDocumentationData.ApplyNewDocumentation = isAlreadyProcessed ? DocumentationType.FromFile : DocumentationType.New;
                    process.PlugSpecificData.CommonData = process.CommonData;
                    process.CommonData.MeasurementCollection = mesurementCollection;
                    // The common data gets clones of the measurements, each keyed to the same
                    // wavelength list, while StartProcess receives the original collection.
                    Dictionary<IMeasurement, List<string>> auidit = new Dictionary<IMeasurement, List<string>>();
                    foreach (KeyValuePair<IMeasurement, List<string>> element in mesurementCollection)
                    {
                        auidit.Add(LoopbackUtilities.CreateClone(element.Key), element.Value);
                    }
                    process.CommonData.MeasurementCollection = auidit;
                    process.StartProcess(mesurementCollection);
                    // Telemetry is sent only after StartProcess returns.
                    LogLoopbackTelemetry("OTDR unidirectional loopback");
                }
                else
                {
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
            }
        }

        /// <summary>
        /// log track for loopback
        /// </summary>
        /// <param name="eventName">event name</param>
        private static void LogLoopbackTelemetry(string eventName)
        {
            // Counts the files and measurements of the current file selection and sends them with
            // the event name.
            Utilities.GetFileAndMeasurementCounts(ServiceRepository.FilesWindowServices.SelectedFiles, out Dictionary<string, double> fileCounts, out Dictionary<string, double> measurementCounts);
            ITelemetryClient telemetryClient = ServiceRepository.GetService<ITelemetryClient>();
            telemetryClient.TrackEventByFileAndMeasurement(eventName, fileCounts, measurementCounts);
        }

        /// <summary>
        /// get wavelength of measurement
        /// </summary>
        /// <param name="measurements">measurement list</param>
        /// <param name="wavelength">wave length value</param>
        private void GetWavelengths(List<IMeasurement> measurements, List<string> wavelength)
        {
            foreach (IMeasurement measure in measurements)
            {
                // Measurements without a single pulse trace add nothing, so the list can be
                // shorter than the measurement list.
                if (!(measure.MeasurementReaderObject is SinglePulseTrace singlePulseTrace))
                {
                    continue;
                }

                // The wavelength is multiplied by 10^9 and written with the invariant culture, so
                // any decimal separator is a period whatever the user's locale.
                wavelength.Add(Convert.ToString((singlePulseTrace.Wavelength * Math.Pow(10, 9)), CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// This method does operations based on selection
        /// </summary>
        /// <param name="sender">Sender of this Operation</param>
        internal static void Marker_Manual_Measurement_SelectionChanged(object sender)
        {
            // Only acts in graph view; otherwise the menu click changes nothing.
            if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                ToolStripMenuItem selectedItem = (ToolStripMenuItem)sender;
                // An unchecked item becomes checked. A checked item is unchecked only if more than
                // one item is checked, so at least one marker measurement always stays on.
                switch (selectedItem.CheckState)
                {
                    case CheckState.Unchecked:
                        selectedItem.CheckState = CheckState.Checked;
                        selectedItem.Checked = true;
                        break;
                    case CheckState.Checked:
                        if (OtdrFileProcessing.GetCheckedItemCount() > 1)
                        {
                            selectedItem.CheckState = CheckState.Unchecked;
                            selectedItem.Checked = false;
                        }
                        break;
                }

                // The item name picks which setting and which ribbon check box follow the new
                // state. An unknown name changes only the item itself.
                if (selectedItem.Name == "A_B_LSA_Attenuation")
                {
                    OtdrFileProcessing.OtdrPlugSettings.ABlsaAtt = ((ToolStripMenuItem)sender).Checked;
                    OtdrRibbon.chbABLSAAttenutation.Checked = OtdrFileProcessing.OtdrPlugSettings.ABlsaAtt;

                }
                else if (selectedItem.Name == "A_B_LSA_Loss")
                {
                    OtdrFileProcessing.OtdrPlugSettings.ABlsaloss = ((ToolStripMenuItem)sender).Checked;
                    OtdrRibbon.chbABLSALoss.Checked = OtdrFileProcessing.OtdrPlugSettings.ABlsaloss;

                }
                else if (selectedItem.Name == "A_B_ORL")
                {
                    OtdrFileProcessing.OtdrPlugSettings.ABOrl = ((ToolStripMenuItem)sender).Checked;
                    OtdrRibbon.chbABORL.Checked = OtdrFileProcessing.OtdrPlugSettings.ABOrl;

                }
                else if (selectedItem.Name == "Two_Point_Section_Attenuation")
                {
                    OtdrFileProcessing.OtdrPlugSettings.TwoptSectAtt = ((ToolStripMenuItem)sender).Checked;
                    OtdrRibbon.chb2POintSectionAttenuation.Checked = OtdrFileProcessing.OtdrPlugSettings.TwoptSectAtt;

                }
                else if (selectedItem.Name == "Three_Point_Reflectance")
                {
                    OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl = ((ToolStripMenuItem)sender).Checked;
                    OtdrRibbon.chb3PointReflectance.Checked = OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl;

                }
                else if (selectedItem.Name == "Three_Point_Maximum_Reflectance")
                {
                    OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl = ((ToolStripMenuItem)sender).Checked;
                    OtdrRibbon.chb3PointmaxReflectance.Checked = OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl;
                }
                else if (selectedItem.Name == "Four_Point_Event_Loss")
                {
                    OtdrFileProcessing.OtdrPlugSettings.Fourpt = ((ToolStripMenuItem)sender).Checked;
                    OtdrRibbon.chb4PointEventLoss.Checked = OtdrFileProcessing.OtdrPlugSettings.Fourpt;
                }

                // In graph view, the settings are saved and the graph markers refreshed on every
                // call. The current graph is cast to OtdrSingleDirectionGraph for this.
                OtdrFileProcessing.OtdrPlugSettings.Save();
                ((OtdrSingleDirectionGraph)OtdrGraphFactory.GetInstance().GetGraph(false)).SetMarkersState();

            }
        }
        /// <summary>
        /// sets span by distance to current selection..
        /// </summary>
        public static void SetSpansByDistanceOperation()
        {
            // In Mode 0 this is allowed only for a single selected measurement. With more, the
            // activate-features dialog appears and nothing else happens.
            if ((ServiceRepository.FeatureController.Mode == 0) && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }
            SetSpansByDistanceForm frmSetSpan = new SetSpansByDistanceForm(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            // The form can already be disposed before showing, in which case no dialog appears.
            if (!frmSetSpan.IsDisposed)
            {
                frmSetSpan.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                // ChangeSpan is a static flag set elsewhere. The span operation runs only when the
                // flag is true after the dialog closes.
                if (ChangeSpan)
                {
                    frmSetSpan.StartSpansByDistanceOperation();
                }
            }
        }

        /// <summary>
        /// Adds the current display of file to other measurements.
        /// </summary>
        internal static void MenuRibbonAddToOtherMeasurement()
        {
            // Same single-measurement limit in Mode 0 as in SetSpansByDistanceOperation.
            if ((ServiceRepository.FeatureController.Mode == 0) && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }
            MeasurementManagementModel.CreateInstance().AddToOtherMeasurements();
        }

        /// <summary>
        /// Start the report generation. If any unsaved changes will prompt to user to save the file before
        /// generating online summary.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        internal static void createOnLineReport_Click(object sender, EventArgs e)
        {
            // No report is generated while an AXS measurement is selected.
            if (AxsFileValidation.IsAxsMeasurementSelected())
            {
                return;
            }
            StandardReport.GenerateReport();
        }

        /// <summary>
        /// This method creates LoopBack Bidirectional dialog
        /// </summary>
        internal void createLoopBackBidirFile_Click()
        {
            // Same option and matching-method checks as createLoopBackUniDirFile_Click.
            if (FastReporterHaServiceProvider.GetService<IOptionServices>().GetOption("FR2-FC").IsOptionActivated)
            {
                if (OtdrProperties.CreateInstance().EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition)
                {
                    List<ITestFile> selectedFiles = ServiceRepository.FilesWindowServices.SelectedFiles;
                    Dictionary<IMeasurement, List<string>> mesurementCollection = new Dictionary<IMeasurement, List<string>>();
                    bool isAlreadyProcessed = false;
                    foreach (ITestFile file in selectedFiles)
                    {
                        if (file.FileType == "OTDR")
                        {
                            List<string> wavelength = new List<string>();
                            GetWavelengths(file.Measurements, wavelength);
                            foreach (IMeasurement measure in file.Measurements)
                            {
                                // For OTDR files, the first measurement whose trace is not a
                                // loopback extract is taken. Its reader object is cast to
                                // SinglePulseTrace directly.
                                if (!((SinglePulseTrace)measure.MeasurementReaderObject).LoopbackExtract)
                                {
                                    mesurementCollection.Add(measure, wavelength);
                                    break;
                                }
                            }
                        }
                        else if (file.FileType == "JOB")
                        {
                            // Job files contribute at most one selected OtdrMeasurement per linked
                            // group, as in the unidirectional path.
                            foreach (KeyValuePair<int, List<IMeasurement>> testIdentifierName in file.LinkedMeasurements)
                            {
                                List<string> wavelength = new List<string>();
                                GetWavelengths(testIdentifierName.Value, wavelength);
                                List<IMeasurement> selectedMeasurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
                                foreach (IMeasurement measure in testIdentifierName.Value)
                                {
                                    if (selectedMeasurements.Contains(measure) && measure is OtdrMeasurement)
                                    {
                                        SinglePulseTrace singlePulseTrace = measure.MeasurementReaderObject as SinglePulseTrace;
                                        if (singlePulseTrace != null && !singlePulseTrace.LoopbackExtract)
                                        {
                                            mesurementCollection.Add(measure, wavelength);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Same documentation choice as the unidirectional path: the first collected
                    // trace's loopback-extract flag selects documentation from file or new
                    // documentation.
                    if (mesurementCollection.Count > 0 && ((SinglePulseTrace)(mesurementCollection.Keys.First().MeasurementReaderObject)).LoopbackExtract)
                        isAlreadyProcessed = true;

                    if (mesurementCollection.Count <= 0) return;

                    Dictionary<LoopbackCreationType, string> extensionPerTraceType = new Dictionary<LoopbackCreationType, string>() { { LoopbackCreationType.Bidirectional, ".bdr" }, { LoopbackCreationType.Unidirectional, ".trc" } };
                    var process = new AutomaticLoopbackProcess<SinglePulseTraceCollection>(ServiceRepository.ResourceManager, LoopbackCreationType.Bidirectional, extensionPerTraceType);
                    // This path differs from the unidirectional one in three ways: the wavelength
                    // checkbox is shown in auto naming, results are sorted by wavelength, and the
                    // original measurements are passed without cloning.
                    process.CommonData.AutoNamingData.DisplayWavelengthCheckbox = true;
                    process.PlugSpecificData.CommonData = process.CommonData;

                    process.CommonData.AutoDocumentationData.Identifier5.IsSupported = true;
                    var identifier1 = process.CommonData.AutoDocumentationData.Identifier1;
                    var identifier2 = process.CommonData.AutoDocumentationData.Identifier2;
                    process.CommonData.AutoDocumentationData.Identifier3.IsCaptionEditable = process.CommonData.AutoDocumentationData.Identifier4.IsCaptionEditable = identifier2.IsCaptionEditable = identifier1.IsCaptionEditable = true;
                    process.CommonData.AutoDocumentationData.ApplyNewDocumentation = isAlreadyProcessed ? DocumentationType.FromFile : DocumentationType.New;
                    process.CommonData.KeepOriginalFilesInCurrentProject = OtdrProperties.CreateInstance().KeepOriginalFilesInProject;
                    process.CommonData.AutoSortByWavelength = true;
                    process.CommonData.MeasurementCollection = mesurementCollection;
                    process.StartProcess(mesurementCollection);
                    LogLoopbackTelemetry("OTDR bidirectional loopback");
                }
                else
                {
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, Resource.Meesage_OperationNotAllowedforMatchByNumber, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
            }
        }

        /// <summary>
        /// set reference measurement based on selecting from Refrence measurement ribbon combobox or Indicator and select survey
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void HaViewControllerService_ReferenceMeasurementSelectionChanged(object sender, EventArgs e)
        {
            // The reference is updated from the combo first, and then the graph is redrawn.
            toolStripMeasurementRef_SelectedIndexChanged(sender);
            (OtdrGraphFactory.GetInstance().GetGraph(false) as IOtdrGraph)?.DrawGraph(false);
        }

        /// <summary>
        /// Update main measurement based on selecting from Main measurement ribbon combobox or Indicator and select survey
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void HaViewControllerService_MainMeasurementSelectionChanged(object sender, EventArgs e)
        {
            // Forwards to the main combo handler. Unlike the reference handler, no redraw is
            // requested here.
            toolStripMainMeasurementList_SelectedIndexChanged(sender);
        }

        /// <summary>
        /// Handles the OnSelectedItemxChanged event of main measurement tool strip.
        /// </summary>
        /// <param name="sender">Sender of event</param>
        private void toolStripMeasurementRef_SelectedIndexChanged(object sender)
        {
            // Nothing happens when no reference rows exist, when no item is selected (index -1),
            // or when there is no reference file.
            if (Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.Rows.Count > 0 && ((ComboBoxItem)sender).SelectedIndex != -1)
            {
                // The combo index is used directly as a row index in the reference table, relying
                // on both being built in the same order.
                int selectedItemIndex = ((ComboBoxItem)sender).SelectedIndex;
                if (ServiceRepository.FilesWindowServices.RefrenceFile == null)
                {
                    return;
                }

                foreach (IMeasurement measure in ServiceRepository.FilesWindowServices.RefrenceFile.Measurements)
                {
                    // A measurement matches when both its file name and its measurement id text
                    // equal the row's columns 1 and 2.
                    if (measure.TestFile.FileName == Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.Rows[selectedItemIndex][1].ToString() &&
                        measure.MeasurementWindowInfo.MeasurementId.Value.ToString() == Classes.ViewControllerServices.ReferenceMeasurementTempDataTable.Rows[selectedItemIndex][2].ToString())
                    {
                        measurementModel.SetReferenceMeasurement(measure, true);
                        // If the new reference also appears in the main table, matched by file
                        // name and id, it becomes the main measurement too, in the AB direction.
                        foreach (DataRow dataRow in Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows)
                        {
                            if ((dataRow[1].ToString() == measurementModel.ReferenceMeasurement.TestFile.FileName) && (dataRow[2].ToString() == measurementModel.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString()))
                            {
                                measurementModel.SetMainMeasurement(measurementModel.ReferenceMeasurement, MeasurementDirection.AB, true);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the OnSelectedItemChanged of main measurement tool strip.
        /// Which fill data in Combotool.
        /// </summary>
        /// <param name="sender">Sender of event</param>
        private void toolStripMainMeasurementList_SelectedIndexChanged(object sender)
        {
            // Same guard as the reference handler: there must be rows, and an item must be
            // selected.
            if (Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows.Count > 0 && ((ComboBoxItem)sender).SelectedIndex != -1)
            {
                int selectedItemIndex = ((ComboBoxItem)sender).SelectedIndex;
                foreach (IMeasurement measure in OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    if (measure.TestFile.FileName == Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows[selectedItemIndex][1].ToString() &&
                        measure.MeasurementWindowInfo.MeasurementId.Value.ToString() ==
                        Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows[selectedItemIndex][2].ToString())
                    {
                        // With no main measurement yet, the first selected measurement becomes
                        // main in the AB direction, and the chosen row is ignored.
                        if ((measurementModel.MainMeasurement == null) && measurementWindowService.SelectedMeasurements.Count > 0)
                        {
                            measurementModel.SetMainMeasurement(OtdrBaseFileProcessing.SelectedMeasurements[0], MeasurementDirection.AB, true);
                            return;
                        }
                        MeasurementTrace mainMeasurement = measurementModel.MainMeasurement;
                        // Column 3 holds the wavelength, which lets one measurement appear on
                        // several rows.
                        string wavelength = Classes.ViewControllerServices.MainMeasurementTempDataTable.Rows[selectedItemIndex][3].ToString();
                        // The main measurement changes only when the file name, measurement id or
                        // wavelength differs from the current one. Choosing the current entry
                        // again does nothing.
                        if (mainMeasurement != null && !(measure.MeasurementWindowInfo.FullFileName.DisplayValue == (mainMeasurement.TraceMeasurement.MeasurementWindowInfo.FullFileName.DisplayValue) && measure.MeasurementWindowInfo.MeasurementId.DisplayValue == (mainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue) && (mainMeasurement.Wavelength == wavelength)))
                        {
                            measurementModel.SetMainMeasurement(measure, measure.Direction, wavelength, true);
                            // Selected events are announced again when present. Otherwise, in
                            // graph view, the single-direction graph zoom is reapplied when the
                            // event table supports revert BA.
                            if (measurementModel.SelectedEvents != null)
                            {
                                measurementModel.OnSelectedEventChanged();
                            }
                            else
                            {
                                if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
                                {
                                    if ((EventGrid.CreateInstance().DataSource as Classes.Events.EventTable)?.RevertBaSupported == true)
                                        (OtdrGraphFactory.GetInstance().GetGraph(false) as OtdrSingleDirectionGraph)?.ApplyZoom();
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Implementation of checking file is otdr or bdr file
        /// </summary>
        /// <param name="selectedType">selected file</param>
        /// <returns>Returns file is otdr or bdr</returns>
        private static bool IsOnlyOtdrOrBdrType(string selectedType)
        {
            // Only these exact strings count; a selection type that includes any other measurement
            // type returns false.
            if (selectedType == "BDR" || selectedType == "OTDR" || selectedType == "OTDR,BDR" || selectedType == "BDR,OTDR")
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Implementation of enable or disable tool strip item.
        /// </summary>
        /// <param name="toolStripToUpdate">The tool strip to update.</param>
        private void EnableToolStripItems(ComboBoxItem toolStripToUpdate)
        {

            // When the selection is purely OTDR or BDR, the main combo is disabled with a tooltip.
            // The reference combo is enabled only in the single case handled further down.
            if (IsOnlyOtdrOrBdrType(measurementWindowService.SelectedType))
            {
                if (toolStripToUpdate.Tag.ToString() == "toolStripMainMeasurement")
                {
                    toolStripToUpdate.Enabled = false;
                    toolStripToUpdate.Tooltip = Resource.SelectMeasurementWaveLength;
                }
                if (ServiceRepository.FilesWindowServices.RefrenceFile != null)
                {
                    if (ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "OTDR" || ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "BDR")
                    {
                        // With more than one file selected, the reference combo is disabled.
                        if (ServiceRepository.FilesWindowServices.SelectedFiles.Count > 1)
                        {
                            if (toolStripToUpdate.Tag.ToString() == "toolStripMeasurementRef")
                            {
                                toolStripToUpdate.Enabled = false;
                                return;
                            }
                        }
                        else
                        {
                            // With at most one selected file, the reference combo can stay enabled
                            // only when that file has the same name as the reference file.
                            bool isTestFileMatch = false;
                            foreach (ITestFile file in ServiceRepository.FilesWindowServices.SelectedFiles)
                            {
                                if (ServiceRepository.FilesWindowServices.RefrenceFile.FileName == file.FileName)
                                {
                                    isTestFileMatch = true;
                                    break;
                                }
                            }

                            if (isTestFileMatch)
                            {
                                TracePermission permission;
                                // Permissions come from the first single pulse trace for OTDR
                                // files, and from the AB trace of the first bidirectional trace
                                // otherwise.
                                if (ServiceRepository.FilesWindowServices.RefrenceFile.FileType.Equals("OTDR"))
                                {
                                    permission = ((OtdrData)ServiceRepository.FilesWindowServices.RefrenceFile.DataReaderObject).SinglePulseTraces[0].Permissions;
                                }
                                else
                                {
                                    permission = ((OtdrData)ServiceRepository.FilesWindowServices.RefrenceFile.DataReaderObject).BidirectionalTraces[0].TraceAB.Permissions;
                                }
                                bool isOlmSorGeneratedFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(ServiceRepository.FilesWindowServices.RefrenceFile);
                                // The combo is enabled when the trace grants Analyse permission or
                                // the file is OLM-generated; otherwise it is disabled.
                                if ((permission & TracePermission.Analyse) != TracePermission.Analyse && !isOlmSorGeneratedFile)
                                {
                                    if (toolStripToUpdate.Tag.ToString() == "toolStripMeasurementRef")
                                    {
                                        toolStripToUpdate.Enabled = false;
                                        return;
                                    }
                                }
                                else if (toolStripToUpdate.Tag.ToString() == "toolStripMeasurementRef")
                                {
                                    toolStripToUpdate.Enabled = true;
                                    return;
                                }
                            }
                            else
                            {
                                if (toolStripToUpdate.Tag.ToString() == "toolStripMeasurementRef")
                                {
                                    toolStripToUpdate.Enabled = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (toolStripToUpdate.Tag.ToString() == "toolStripMeasurementRef")
                        {
                            toolStripToUpdate.Enabled = false;
                        }
                    }
                }
                else
                {
                    // With no reference file, the reference combo is disabled and its text and
                    // items are cleared.
                    if (toolStripToUpdate.Tag.ToString() == "toolStripMeasurementRef")
                    {
                        toolStripToUpdate.Enabled = false;
                        toolStripToUpdate.Text = string.Empty;
                        toolStripToUpdate.Items.Clear();
                    }
                }
            }
            else
            {
                // For a mixed or non-OTDR selection, both combos lose their text, the reference
                // combo is disabled, and the main measurement is cleared.
                if (toolStripToUpdate.Tag.ToString() == "toolStripMainMeasurement")
                    toolStripToUpdate.Text = string.Empty;
                if (toolStripToUpdate.Tag.ToString() == "toolStripMeasurementRef")
                {
                    toolStripToUpdate.Enabled = false;
                    toolStripToUpdate.Text = string.Empty;

                }
                MeasurementManagementModel.CreateInstance().SetMainMeasurement(null, MeasurementDirection.None, false);
                // When a reference file exists, the reference measurement is cleared as well.
                if (ServiceRepository.FilesWindowServices.RefrenceFile != null)
                {
                    if (ServiceRepository.FilesWindowServices.RefrenceFile.FileType != "OTDR" || ServiceRepository.FilesWindowServices.RefrenceFile.FileType != "BDR")
                    {
                        MeasurementManagementModel.CreateInstance().SetReferenceMeasurement(null, true);
                    }
                }
            }
        }

        /// <summary>
        /// This method calculate min and max ior based on all select Measurement and open form for span by distance (set min and max distance )  
        /// </summary>
        internal static void CalculateMinMaxIor()
        {
            // All four results start as NaN so that the first measurement's values are taken as
            // they are. The out-of-range list is emptied for the new run.
            OtdrFileProcessing.MaximumIorDistance = Double.NaN;
            OtdrFileProcessing.MinimumIorDistance = Double.NaN;
            OtdrFileProcessing.MinimumIor = Double.NaN;
            OtdrFileProcessing.MaximumIor = Double.NaN;
            OtdrFileProcessing.OutOfRangeFilesList.Clear();
            // One TraceMeasurements object is shared by all OTDR measurements; its Trace is
            // reassigned for each one.
            TraceMeasurements traceMeasurement = new TraceMeasurements();
            foreach (IMeasurement measure in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                // OLM-based measurements go to the AXS path, which uses link length; all others go
                // to the trace-based path.
                if (measure.MeasurementReaderObject is OlmMeasurement)
                {
                    SetMinMaxIorForAxsMeasurement(measure);
                }
                else
                {
                    SetMinMaxIorForOtdrAndOtdrBidirectionalMeasurement(measure, traceMeasurement);
                }
            }
        }

        /// <summary>
        /// This method set the minimum and maximum Ior value for Otdr and Otdr bidirectional
        /// </summary>
        /// <param name="measure">measurement</param>
        /// <param name="traceMeasurement">trace measurement</param>
        private static void SetMinMaxIorForOtdrAndOtdrBidirectionalMeasurement(IMeasurement measure, TraceMeasurements traceMeasurement)
        {
            ITestFile testFile = measure.TestFile;
            // Measurements without a test file, or outside OTDR and BDR files, are ignored. So are
            // files that fail ValidateFileType unless they are OLM-generated.
            if (testFile == null || (testFile.FileType != "OTDR" && testFile.FileType != "BDR"))
                return;
            if (!OtdrFileProcessing.ValidateFileType((OtdrData)testFile.DataReaderObject) && !OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(testFile))
                return;
            // The value -1 marks that no span end was found. Files that keep it are listed as out
            // of range.
            int spanEndEvent = -1;

            if (measure.Direction < MeasurementDirection.None && measure.MeasurementType == "OTDR")
            {
                SinglePulseTrace singlePulseTrace = (SinglePulseTrace)measure.MeasurementReaderObject;
                // The span end index is used only when both span start and span end events exist.
                if (singlePulseTrace.EventTable.SpanStartEvent != null && singlePulseTrace.EventTable.SpanEndEvent != null)
                {
                    spanEndEvent = singlePulseTrace.EventTable.SpanEndEvent.CursorAIndex;
                }
                if (spanEndEvent == -1)
                {
                    OtdrFileProcessing.OutOfRangeFilesList.Add(Path.GetFileName(measure.TestFile.FileName));
                    return;
                }
                SetMinMaxSpanLengthForOtdr(singlePulseTrace, traceMeasurement, spanEndEvent);
            }
            else if (measure.MeasurementType == "BDR")
            {
                BidirectionalTrace bidirectionalTrace = (BidirectionalTrace)measure.MeasurementReaderObject;
                if (bidirectionalTrace.TraceAB.EventTable.SpanStartEvent != null && bidirectionalTrace.TraceAB.EventTable.SpanEndEvent != null)
                {
                    spanEndEvent = bidirectionalTrace.TraceAB.EventTable.SpanEndEvent.CursorAIndex;
                }
                if (spanEndEvent == -1)
                {
                    OtdrFileProcessing.OutOfRangeFilesList.Add(Path.GetFileName(measure.TestFile.FileName));
                    return;
                }
                // BDR measurements use the AB trace, with the steps of SetMinMaxSpanLengthForOtdr
                // written inline. Unlike that path, equal start and end events do not force a zero
                // length.
                SinglePulseTrace singlePulseTrace = (SinglePulseTrace)bidirectionalTrace.TraceAB;
                List<double> iorRangeValues = OtdrBaseFileProcessing.GetTestSettingsRangeValues(bidirectionalTrace.TraceAB);
                double minIorValue = iorRangeValues[0];
                double maxIorValue = iorRangeValues[1];

                // The original IOR is saved so it can be put back after the two conversions.
                double currentIor = singlePulseTrace.PhysicalFiberCharacteristics[0].Ior;
                singlePulseTrace.PhysicalFiberCharacteristics[0].Ior = minIorValue;
                traceMeasurement.Trace = singlePulseTrace;
                double maxSpanLength = singlePulseTrace.ConvertSampleIndexToPosition(spanEndEvent);
                // The code keeps the smallest maximum distance and the smallest maximum IOR, and
                // the largest minimum distance and minimum IOR, so the results are the range all
                // measurements share. Example: IOR ranges 1.40–1.50 and 1.45–1.55 give MinimumIor
                // 1.45 and MaximumIor 1.50.
                if (double.IsNaN(OtdrFileProcessing.MaximumIorDistance) || maxSpanLength < OtdrFileProcessing.MaximumIorDistance)
                {
                    OtdrFileProcessing.MaximumIorDistance = maxSpanLength;
                }

                if (double.IsNaN(OtdrFileProcessing.MaximumIor) || maxIorValue < OtdrFileProcessing.MaximumIor)
                {
                    OtdrFileProcessing.MaximumIor = maxIorValue;
                }
                singlePulseTrace.PhysicalFiberCharacteristics[0].Ior = maxIorValue;
                traceMeasurement.Trace = singlePulseTrace;
                double minSpanLength = singlePulseTrace.ConvertSampleIndexToPosition(spanEndEvent);
                if (double.IsNaN(OtdrFileProcessing.MinimumIorDistance) || minSpanLength > OtdrFileProcessing.MinimumIorDistance)
                {
                    OtdrFileProcessing.MinimumIorDistance = minSpanLength;
                }
                if (double.IsNaN(OtdrFileProcessing.MinimumIor) || minIorValue > OtdrFileProcessing.MinimumIor)
                {
                    OtdrFileProcessing.MinimumIor = minIorValue;
                }
                // Restoring the saved IOR leaves the trace with the value it had before.
                singlePulseTrace.PhysicalFiberCharacteristics[0].Ior = currentIor;
            }
        }

        /// <summary>
        /// This method set the minimum and maximum Ior value for Axs
        /// </summary>
        /// <param name="measure">measurement</param>
        private static void SetMinMaxIorForAxsMeasurement(IMeasurement measure)
        {
            OlmMeasurement olmMeasurement = measure.MeasurementReaderObject as OlmMeasurement;
            // A NaN link length puts the file on the out-of-range list.
            if (double.IsNaN(olmMeasurement.LinkLength))
            {
                OtdrFileProcessing.OutOfRangeFilesList.Add(Path.GetFileName(measure.TestFile.FileName));
                return;
            }
            // The IOR comes from the AXS summary, or is NaN when none is found. A NaN IOR makes
            // both computed lengths NaN.
            double iorValue = AxsSummaryInformation.GetPhysicalFiberCharacteristics(olmMeasurement)?.Ior ?? Double.NaN;
            // The first single pulse trace of the OLM measurement supplies the allowed IOR range.
            SinglePulseTrace singlePulseTrace = olmMeasurement.SinglePulseTraces[0];
            SetMinMaxSpanLengthForAxs(iorValue, singlePulseTrace, olmMeasurement.LinkLength);
        }

        /// <summary>
        /// This method returns the end value of the span for Axs measurement
        /// </summary>
        /// <param name="linkElement">link element </param>
        /// <returns>Returns return span end value</returns>
        private static int GetSpanEndValue(LinkElement linkElement)
        {

            // A leaf element gives the cursor A index of its first physical event when it is
            // visible and has the LinkEnd status bit; otherwise the result is -1.
            if (linkElement.SubLinkElements == null || linkElement.SubLinkElements.Count == 0)
            {
                if (!linkElement.Hidden && (((linkElement.Status & Olm.LinkElementStatus.LinkEnd) == Olm.LinkElementStatus.LinkEnd) || ((linkElement.Status & (Olm.LinkElementStatus.LinkStart | Olm.LinkElementStatus.LinkEnd)) == (Olm.LinkElementStatus.LinkStart | Olm.LinkElementStatus.LinkEnd))))
                {
                    return linkElement.PhysicalEvents[0].PhysicalEvent.CursorAIndex;
                }
            }
            else
            {
                // With sub-elements, the first visible one with the LinkEnd bit wins; the parent's
                // own status is not checked.
                foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements.Where(subElement => !subElement.Hidden).Where(subElement => ((subElement.Status & Olm.LinkElementStatus.LinkEnd) == Olm.LinkElementStatus.LinkEnd) || ((subElement.Status & (Olm.LinkElementStatus.LinkStart | Olm.LinkElementStatus.LinkEnd)) == (Olm.LinkElementStatus.LinkStart | Olm.LinkElementStatus.LinkEnd))))
                {
                    return subLinkElement.PhysicalEvents[0].PhysicalEvent.CursorAIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// This method set the minimum and maximum values for Otdr and Otdr bidirectional measurement
        /// </summary>
        /// <param name="singlePulseTrace">single pulse trace</param>
        /// <param name="traceMeasurement">trace measurement</param>
        /// <param name="spanEndEvent">span end event</param>
        private static void SetMinMaxSpanLengthForOtdr(SinglePulseTrace singlePulseTrace, TraceMeasurements traceMeasurement, int spanEndEvent)
        {
            // The range values are read as minimum IOR at index 0 and maximum IOR at index 1.
            List<double> iorRangeValues = OtdrBaseFileProcessing.GetTestSettingsRangeValues(singlePulseTrace);
            double minIorValue = iorRangeValues[0];
            double maxIorValue = iorRangeValues[1];

            // The trace's IOR is changed twice and then restored, so the trace ends with its
            // original value. Distances are derived at each bound in between.
            double currentIor = singlePulseTrace.PhysicalFiberCharacteristics[0].Ior;
            singlePulseTrace.PhysicalFiberCharacteristics[0].Ior = minIorValue;
            traceMeasurement.Trace = singlePulseTrace;
            // From the same sample index, a lower IOR gives a larger distance. So the minimum IOR
            // feeds the maximum span length, and the maximum IOR feeds the minimum.
            SetMaxSpanLengthForOtdr(traceMeasurement, singlePulseTrace, spanEndEvent, minIorValue);
            singlePulseTrace.PhysicalFiberCharacteristics[0].Ior = maxIorValue;
            traceMeasurement.Trace = singlePulseTrace;
            SetMinSpanLengthForOtdr(traceMeasurement, singlePulseTrace, spanEndEvent, maxIorValue);
            singlePulseTrace.PhysicalFiberCharacteristics[0].Ior = currentIor;
        }

        /// <summary>
        /// This method set the minimum and maximum values for Axs measurement
        /// </summary>
        /// <param name="tempIor">IOR of the measurement</param>
        /// <param name="singlePulseTrace">singlePulseTrace</param>
        /// <param name="linkLength">link length</param>
        private static void SetMinMaxSpanLengthForAxs(double tempIor, SinglePulseTrace singlePulseTrace, double linkLength)
        {
            List<double> iorRangeValues = OtdrBaseFileProcessing.GetTestSettingsRangeValues(singlePulseTrace);
            double minIorValue = iorRangeValues[0];
            double maxIorValue = iorRangeValues[1];

            // For AXS, the link length is rescaled by the IOR ratio: length × current IOR ÷ bound.
            // Example: current IOR 1.47, link 1000, range 1.40–1.50 gives 1050 for the minimum IOR
            // and 980 for the maximum.
            SetMinSpanLengthForAxs(tempIor, linkLength, maxIorValue);
            SetMaxSpanLengthForAxs(tempIor, linkLength, minIorValue);
        }

        /// <summary>
        /// This method sets the maximum values for Otdr measurement
        /// </summary>
        /// <param name="traceMeasurement">trace measurement</param>
        /// <param name="singlePulseTrace">single pulse trace</param>
        /// <param name="spanEndEvent">span end event value</param>
        /// <param name="minIorValue">minimum IOR value</param>
        private static void SetMaxSpanLengthForOtdr(TraceMeasurements traceMeasurement, SinglePulseTrace singlePulseTrace, int spanEndEvent, double minIorValue)
        {
            double maxSpanLength;
            // When span start and span end are the same event object, the span has length 0.
            if (ReferenceEquals(traceMeasurement.Trace.EventTable.SpanStartEvent, traceMeasurement.Trace.EventTable.SpanEndEvent))
            {
                maxSpanLength = 0;
            }
            else
            {
                maxSpanLength = singlePulseTrace.ConvertSampleIndexToPosition(spanEndEvent);
            }

            // SetMinIorParameters may lower MaximumIorDistance and raise MinimumIor with these
            // values.
            SetMinIorParameters(minIorValue, maxSpanLength);
        }

        /// <summary>
        /// This method sets the maximum values for Axs measurement
        /// </summary>
        /// <param name="currentIor">current IOR</param>
        /// <param name="linkLength">link length</param>
        /// <param name="minIorValue">minimum IOR value</param>
        private static void SetMaxSpanLengthForAxs(double currentIor, double linkLength, double minIorValue)
        {
            // Dividing by the smaller IOR gives the longer length.
            double maxSpanLength = currentIor / minIorValue * linkLength;
            SetMinIorParameters(minIorValue, maxSpanLength);
        }

        /// <summary>
        /// This method sets the maximum Ior and minimum span length based on the min Ior value and max span length
        /// </summary>
        /// <param name="maxIorValue">maximum IOR value</param>
        /// <param name="minSpanLength">minimum span length</param>
        private static void SetMaxIorParameters(double maxIorValue, double minSpanLength)
        {
            // Keeps the largest minimum distance and the smallest maximum IOR seen so far; NaN
            // means nothing has been recorded yet. Example: minimum distances 980 then 995 leave
            // 995.
            if (double.IsNaN(OtdrFileProcessing.MinimumIorDistance) || minSpanLength > OtdrFileProcessing.MinimumIorDistance)
            {
                OtdrFileProcessing.MinimumIorDistance = minSpanLength;
            }
            if (double.IsNaN(OtdrFileProcessing.MaximumIor) || maxIorValue < OtdrFileProcessing.MaximumIor)
            {
                OtdrFileProcessing.MaximumIor = maxIorValue;
            }
        }

        /// <summary>
        /// This method sets the minimum values for Otdr measurement
        /// </summary>
        /// <param name="traceMeasurement">trace measurement</param>
        /// <param name="singlePulseTrace">single pulse trace</param>
        /// <param name="spanEndEvent">span end event</param>/// <param name="maxIorValue">maximum IOR value</param>
        private static void SetMinSpanLengthForOtdr(TraceMeasurements traceMeasurement, SinglePulseTrace singlePulseTrace, int spanEndEvent, double maxIorValue)
        {
            double minSpanLength;
            // Same zero-length rule as SetMaxSpanLengthForOtdr, when start and end are one event.
            if (ReferenceEquals(traceMeasurement.Trace.EventTable.SpanStartEvent, traceMeasurement.Trace.EventTable.SpanEndEvent))
            {
                minSpanLength = 0;
            }
            else
            {
                minSpanLength = singlePulseTrace.ConvertSampleIndexToPosition(spanEndEvent);
            }

            SetMaxIorParameters(maxIorValue, minSpanLength);
        }

        /// <summary>
        /// This method sets the minimum values for Axs measurement
        /// </summary>
        /// <param name="currentIor">current IOR</param>
        /// <param name="linkLength">link length</param>
        /// <param name="maxIorValue">maximum IOR value</param>
        private static void SetMinSpanLengthForAxs(double currentIor, double linkLength, double maxIorValue)
        {
            // Dividing by the larger IOR gives the shorter length.
            double minSpanLength = currentIor / maxIorValue * linkLength;
            SetMaxIorParameters(maxIorValue, minSpanLength);
        }

        /// <summary>
        /// This method sets the minimum Ior and maximum span length based on the min Ior value and max span length
        /// </summary>
        /// <param name="minIorValue">minimum IOR value</param>
        /// <param name="maxSpanLength">maximum span length</param>
        private static void SetMinIorParameters(double minIorValue, double maxSpanLength)
        {
            // Keeps the smallest maximum distance and the largest minimum IOR. Because comparisons
            // with NaN are false, a NaN candidate is stored only while the stored value is still
            // NaN. Example: 1050 then 1030 leaves 1030.
            if (double.IsNaN(OtdrFileProcessing.MaximumIorDistance) || maxSpanLength < OtdrFileProcessing.MaximumIorDistance)
            {
                OtdrFileProcessing.MaximumIorDistance = maxSpanLength;
            }

            if (double.IsNaN(OtdrFileProcessing.MinimumIor) || minIorValue > OtdrFileProcessing.MinimumIor)
            {
                OtdrFileProcessing.MinimumIor = minIorValue;
            }
        }

        /// <summary>
        /// Shows the event properties, or changes the element type when an AXS measurement is selected.
        /// </summary>
        internal static void MenuEventProperties()
        {
            // Any AXS measurement in the selection switches this action to changing the element
            // type, with no Mode check.
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement))
            {
                OtdrAxsElementGridMenuItems.GetInstance().ChangeElementType();
            }
            else
            {
                // Otherwise the same single-measurement limit in Mode 0 applies before the
                // properties are shown.
                if ((ServiceRepository.FeatureController.Mode == 0) && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
                {
                    new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                    return;
                }
                MeasurementManagementModel.CreateInstance().ShowProperties();
            }
        }

        /// <summary>
        /// set  Ior by distance  to current selection..
        /// </summary>
        internal static void SetIoRbyDistanceOperation()
        {
            if ((ServiceRepository.FeatureController.Mode == 0) && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }
            // The IOR form is shown modally over the main window, and no result is read back here.
            SetIorByDistance frmSetIOR = new SetIorByDistance();
            frmSetIOR.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

    }
}
