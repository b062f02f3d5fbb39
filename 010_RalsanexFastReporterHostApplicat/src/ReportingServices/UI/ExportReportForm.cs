/*
 * Shows a dialog where the user picks a report template from a file tree, an output folder, a file
 * name and an output format, and then produces Excel or PDF reports for the selected measurements.
 * The constructor restores persisted choices from application settings and fills a shared
 * ReportSettings object fetched from the service locator; the checkbox, radio, text and
 * tree-selection handlers keep that object and the Generate button's enabled state in step. When
 * the form closes with OK, the filled settings drive either PerformExportOperation, which calls
 * StartExport to write one combined report or one report per identifier, or
 * GenerateReportUsingFilenamePattern, which groups test files by file-name pattern;
 * IsUseFileNamePattern reports which of the two the chosen options call for. Import and export of
 * template files from the tree go through ImportExportReportsOperation, reached from buttons or
 * context menus.
 */
namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Linq;
    using System.Windows.Forms;
    using static Common.Constants;
    using Common.UI.Controls;
    using Common.UI.Controls.FolderExplorer;
    using Common.UI.Controls.Services;
    using ContractLayer;
    using ContractLayer.Classes;
    using ContractLayer.Enums;
    using CrystalDecisions.Shared;
    using Common;
    using DockContent;
    using global::FastReporter.BL.ReportingService;
    using Project_Control;
    using global::FastReporter.BL.Repository;
    using Ralsanex.FastReporter.Common.Interfaces;
    using Ralsanex.FastReporter.Contracts.Interfaces;
    using Ralsanex.FastReporter.Contracts.Struct;
    using FastReporterServices;
    using Settings;


    internal sealed partial class ExportReportForm : Form
    {
        #region Constants, Fields & Delegates

        /// <summary>
        /// Separate resource reader for this form's .resx; its "cmbTypeBox.Items" and
        /// "cmbTypeBox.Items3" strings are compared against the combo's selected item to tell the
        /// Excel entry from the PDF entry, so the combo items must come from these same resource
        /// keys.
        /// </summary>
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportReportForm));

        private readonly string initialString = string.Empty;
        /// <summary>
        /// Filled from the service locator in the constructor and updated by the handlers;
        /// SetReportSettings writes template, folder, type and file name into it before the form
        /// closes.
        /// </summary>
        private readonly ReportSettings reportSett;
        private readonly FastReporterHaServices fastReporterHaService;


        /// <summary>
        /// Both default names are computed only once, in the constructor, and only when files are
        /// selected; otherwise they stay empty. They are copied back into txtFileName whenever a
        /// naming radio is chosen or individual-report mode is switched off.
        /// </summary>
        private readonly string fileNameByIdentifier = string.Empty;
        private readonly string fileNameByMeasurement = string.Empty;

        /// <summary>
        /// Selected node status to handle ok button state
        /// </summary>
        private bool isNodeSelected;

        /// <summary>
        /// To store the exact cursor position during text entry..
        /// </summary>
        private int cursorPosition;

        /// <summary>
        /// File Export path
        /// </summary>
        private string exportFilePath = string.Empty;

        /// <summary>
        /// Template Type
        /// </summary>
        private string extension = string.Empty;
        /// <summary>
        /// Set per matched row inside StartExport and read by GetFileName, which prefixes the
        /// NoIdentifier resource text when the row had no identifier.
        /// </summary>
        private bool isNoIdentifier = false;

        private readonly bool isExcelReportType;
        /// <summary>
        /// The measurements the report covers; GetMeasurementsForIdentifier keeps only linked
        /// measurements that are also in this list.
        /// </summary>
        private readonly List<IMeasurement> selectedMeasurements;

        /// <summary>
        /// Built lazily by FillMatchIdListTable on first use and then reused; its count decides
        /// whether per-file overwrite prompts are simple Yes/No boxes (one test file) or the
        /// multi-button dialog.
        /// </summary>
        private Dictionary<string, List<IMeasurement>> measurementCollectionAccordingToMatchId;

        /// <summary>
        /// Built once on the first call to GenerateReportUsingFilenamePattern and reused
        /// afterwards; the dictionary maps the first pattern of each group of equal patterns to the
        /// later patterns equal to it.
        /// </summary>
        private List<ReportFileNamePattern> reportFileNamePatternList;
        private Dictionary<ReportFileNamePattern, List<ReportFileNamePattern>> mainAndChildFileNamePatternList;

        private ImportExportReportsOperation importExportReportsOperation;

        private FilesWindow filesWindow;
        #endregion

        #region Properties
        /// <summary>
        /// Set to true only by PrepareSettings and PrepareSettingsForRecentTemplates when the
        /// template file exists; nothing in this class sets it back to false.
        /// </summary>
        public bool IsExportSettingsProper { get; set; }

        /// <summary>
        /// The purpose for this is to enable the control from the caller Form IsUseFileNamePattern..
        /// </summary>
        public bool IsUseFileNamePattern { get; set; }

        #endregion
        
        #region Constructors

        /// <summary>
        /// The flags set the initial format, individual-report mode, viewer launch, naming by
        /// identifiers and whether the dialog runs in the reduced export-only layout.
        /// </summary>
        public ExportReportForm(List<IMeasurement> measurements, bool isExcelReportType, bool isGenerateIndividual, bool isStartReportViewer, bool isExportCall, bool isIdentifiers)
        {
            this.isExcelReportType = isExcelReportType;
            this.selectedMeasurements = measurements;

            // The service instance is needed before the filesWindow and reportSett lookups below;
            // InitializeComponent builds the designer controls, including the dataset taken from
            // the report dataset singleton.
            this.fastReporterHaService = FastReporterHaServices.CreateInstance();
            this.InitializeComponent();
            
            this.chkRememberReportSettings.Checked = Properties.Settings.Default.RememberReportSettings;
            this.chkRememberReportSettings.Text = Properties.Resources.MsgChkBox_RememberReportSettings;

            // A stored size of 0 by 0 means no size has been saved yet by
            // ExportReportForm_ResizeEnd, so the designer size stays in effect.
            if (Properties.Settings.Default.ReportBrowserSize != new System.Drawing.Size(0, 0))
            {
                this.Size = Properties.Settings.Default.ReportBrowserSize;
            }

            this.StartPosition = FormStartPosition.CenterParent;

            this.filesWindow = this.fastReporterHaService.GetService<FilesWindow>();
            this.reportSett = this.fastReporterHaService.GetService<ReportSettings>();

            // Default names depend on the first selected file and first selected measurement, so
            // with no selection both stay empty.
            if (this.filesWindow.SelectedFiles.Count > 0)
            {
                this.fileNameByIdentifier = this.GetFileNameByIdentifier();
                this.fileNameByMeasurement = this.GetFileNameByMeasurement();
            }

            // The format flag is applied to the settings object first; ApplySetting may later move
            // the combo selection when a previous file name exists.
            this.reportSett.ExportFileType = this.isExcelReportType ? ExportFormatType.Excel : ExportFormatType.PortableDocFormat;

            // Index 0 is the "cmbTypeBox.Items" entry (Excel) and index 1 the "cmbTypeBox.Items3"
            // entry (PDF), matching the two items the designer adds.
            this.cmbTypeBox.SelectedIndex = this.isExcelReportType ? 0 : 1;
            this.reportSett.TemplateFilePath = Properties.Settings.Default.ReportTemplate;
            // The handler is attached before Checked is set, so setting one radio runs
            // rdb_CrystalR_CheckedChanged, which fixes the extension, rebuilds the combo and loads
            // or filters the template tree.
            if (Properties.Settings.Default.ShowTemplateType)
            {
                this.rdb_CrystalR.CheckedChanged += this.rdb_CrystalR_CheckedChanged;
                this.rdb_Excel.CheckedChanged += this.rdb_CrystalR_CheckedChanged;
                if (Properties.Settings.Default.TemplateType == "*.rpt")
                {
                    this.rdb_CrystalR.Checked = true;
                }
                else
                {
                    this.rdb_Excel.Checked = true;
                }
            }
            else
            {
                // With the template-type radios hidden the tree is always filtered to Excel
                // templates: either just the filter is set, or SetTemplateNode loads the tree and
                // preselects the remembered template.
                this.rdb_CrystalR.Visible = false;
                this.rdb_Excel.Visible = false;

                this.extension = "*.xls";
                if (string.IsNullOrEmpty(this.reportSett.TemplateFilePath))
                {
                    this.uctlSpecializedSelectFile.ExtendSupportedTemplates = this.extension;
                }
                else
                {
                    this.SetTemplateNode();
                }
            }
            
            this.SetMenuToTemplateNode();
            this.LoadExportFolderPath();

            // Double-clicking a tree node runs the same preparation as Generate and closes the
            // dialog only when the chosen template file exists.
            this.uctlSpecializedSelectFile.DoubleClickedNode += (a, b) =>
                {
                    this.performExportOperationWhenDoubleClickedOnNode();
                };
            chkLaunchviewer.Checked = isStartReportViewer;
            // The multiple-report handler is detached while the initial states are set so that it
            // cannot overwrite chkLaunchviewer with the saved viewer state or clear the name; the
            // radio handlers still run and may set txtFileName.
            this.RegisterMultipleReportCheckedChangedEvent(false);
            this.generateMultipleRprt.Checked = isGenerateIndividual;
            this.radio_byIdentifier.Checked = isIdentifiers;
            this.radio_byFilename.Checked = !isIdentifiers;
            this.RegisterMultipleReportCheckedChangedEvent(true);
            // Applies the handler's effect by hand, except that chkLaunchviewer keeps the value
            // passed in rather than being forced off.
            if (this.generateMultipleRprt.Checked)
            {
                this.chkLaunchviewer.Enabled = false;
                this.txtFileName.Text = string.Empty;
                this.txtFileName.Enabled = false;
            }
            else
            {
                this.txtFileName.Text = radio_byIdentifier.Checked ? fileNameByIdentifier : fileNameByMeasurement;
                this.txtFileName.Enabled = true;
            }

            // Without opened files Generate stays disabled, and EnableOkButton leaves it untouched
            // in that case.
            this.btnGenerate.Enabled = this.filesWindow.OpenedFileList.Count > 0;
            this.importExportReportsOperation = new ImportExportReportsOperation();

            // ApplySetting acts only when a previous file name is stored, and then lets the
            // current text box value win over it.
            this.ApplySetting();
            // Replaces the text-length-based group box size chosen in InitializeComponent with a
            // fixed 260 by 65, and widens both radios by 30 pixels.
            this.grpBox_Reportmode.Size = new Size(260, 65);
            this.radio_byIdentifier.Size = new Size(this.radio_byIdentifier.Size.Width + 30, this.radio_byIdentifier.Size.Height);
            this.radio_byFilename.Size = new Size(this.radio_byFilename.Size.Width + 30, this.radio_byFilename.Size.Height);

            // Export-only mode hides all report-generation controls and shrinks the window by 110
            // pixels; anchors are set to Top and Left during the shrink so those controls keep
            // their coordinates, then restored so later user resizing stretches the tree and moves
            // the buttons.
            if (isExportCall)
            {
                this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left);
                this.uctlSpecializedSelectFile.Anchor = (System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left);
                this.btnExport.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                this.btnGenerate.Visible = false;
                // Cancel is moved onto the Export button's row and relabelled as a close button.
                this.btnCancel.Location = new Point(btnCancel.Location.X, btnExport.Location.Y);
                this.btnCancel.Text = Properties.Resources.Close;
                this.generateMultipleRprt.Visible = false;
                this.txtFileName.Visible = false;
                this.lblFileName.Visible = false;
                this.cmbTypeBox.Visible = false;
                this.lblFileType.Visible = false;
                this.chkLaunchviewer.Visible = false;
                this.grpBox_Reportmode.Visible = false;

                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - 110);
                // The minimum height is lowered to match the shorter layout, otherwise the 440
                // minimum from the designer would block the 110 pixel shrink.
                this.MinimumSize = new System.Drawing.Size(561, 295);
                this.Text = Properties.Resources.Export;
                this.uctlSpecializedSelectFile.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                this.btnExport.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            }
            else
            {
                this.btnExport.Visible = false;
            }
            // Run after the radio texts are final; SetDpi comes last so scaling applies to the
            // sizes set above.
            SetControlsWidth(radio_byFilename);
            SetControlsWidth(radio_byIdentifier);
            this.SetDpi();
        }
        /// <summary>
        /// Widens a radio only when its rendered text is wider than the control, adding 30 pixels;
        /// for example text measuring 150 pixels in a 134 pixel control gives width 180, while text
        /// of 120 pixels leaves it unchanged.
        /// </summary>
        private static void SetControlsWidth(RadioButton rb)
        {
            var textSize = TextRenderer.MeasureText(rb.Text, rb.Font);
            int width = textSize.Width;
            if (width > rb.Size.Width)
            {
                rb.Size = new Size(width + 30, rb.Size.Height);
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Default name for "by file name": a job file yields its JobName, any other selected file
        /// its file name without folder or extension, so a file named run7.dat yields run7.
        /// </summary>
        private string GetFileNameByMeasurement()
        {
            //report default name
            if (this.filesWindow.SelectedFiles != null && this.filesWindow.SelectedFiles.Count > 0)
            {
                var typeTemp = this.filesWindow.SelectedFiles[0] as BaseLocalJobFile;
                if (typeTemp != null)
                {
                    return typeTemp.JobName;
                }
                // Assumes the first selected file is an ITestFile when it is not a
                // BaseLocalJobFile.
                return Path.GetFileNameWithoutExtension((this.filesWindow.SelectedFiles[0] as ITestFile).FileName);
            }

            return string.Empty;
        }

        /// <summary>
        /// Default name for "by identifier": the identifier text of the first selected measurement
        /// in display order, or the NoIdentifier text with a timestamp when that text is empty;
        /// with no selected measurement the result is empty.
        /// </summary>
        private string GetFileNameByIdentifier()
        {
            //report default name          
            var reportModeString = string.Empty;
            var firstSelectedMeasurement = this.fastReporterHaService.GetService<MeasurementsWindow>().OrderedSelectedMeasurements.FirstOrDefault();
            if (firstSelectedMeasurement != null)
            {
                reportModeString = Utilities.GetIdentifiers(firstSelectedMeasurement);
                reportModeString = string.IsNullOrEmpty(reportModeString) ? this.GetNoIdentifierText() : reportModeString;
            }
            return reportModeString;
        }
        /// <summary>
        /// The timestamp uses two-digit day, abbreviated month and two-digit year, then 12-hour
        /// time with dots instead of colons and an AM or PM designator, joined after the resource
        /// text by an underscore; the dots and dashes keep the result usable as a file name.
        /// </summary>
        private string GetNoIdentifierText()
        {
            var tempString = new StringBuilder();
            tempString.Append(Properties.Resources.NoIdentifier);
            tempString.Append("_");
            tempString.Append(DateTime.Now.ToString("dd-MMM-yy;hh.mm.ss tt"));
            return tempString.ToString();
        }
        /// <summary>
        /// Shared by both template-type radios: the Crystal choice offers only the first combo
        /// entry, the Excel choice offers both, and the choice is written to the TemplateType
        /// setting, which is persisted on the next settings Save.
        /// </summary>
        private void rdb_CrystalR_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_CrystalR.Checked)
            {
                extension = "*.rpt";
                //Template Type
                cmbTypeBox.Items.Clear();
                cmbTypeBox.Items.AddRange(new object[] { this.resources.GetString("cmbTypeBox.Items") });
                // With a single item the saved index is used only if it is 0; a saved index of 1
                // falls back to 0.
                cmbTypeBox.SelectedIndex = Properties.Settings.Default.ExportFilterIndex < cmbTypeBox.Items.Count ? Properties.Settings.Default.ExportFilterIndex : 0;
                Properties.Settings.Default.TemplateType = "*.rpt";
            }
            else
            {
                extension = "*.xls"  ;
                cmbTypeBox.Items.Clear();
                cmbTypeBox.Items.AddRange(new object[] { this.resources.GetString("cmbTypeBox.Items"), this.resources.GetString("cmbTypeBox.Items3") });
                cmbTypeBox.SelectedIndex = 0;
                Properties.Settings.Default.TemplateType = "*.xls";
            }
            // With no template remembered only the tree filter changes; otherwise the tree is
            // reloaded with the new extension and the remembered template preselected.
            if (string.IsNullOrEmpty(this.reportSett.TemplateFilePath))
            {
                this.uctlSpecializedSelectFile.ExtendSupportedTemplates = extension;
            }
            else
            {
                this.SetTemplateNode();
            }
        }
        /// <summary>
        /// Lets the constructor set the checkbox without running
        /// generateMultipleReport_CheckedChanged.
        /// </summary>
        private void RegisterMultipleReportCheckedChangedEvent(bool register)
        {
            if (register)
            {
                this.generateMultipleRprt.CheckedChanged += this.generateMultipleReport_CheckedChanged;
            }
            else
            {
                this.generateMultipleRprt.CheckedChanged -= this.generateMultipleReport_CheckedChanged;
            }
        }
        /// <summary>
        /// Set above UI controls according to DPI.
        /// </summary>
        private void SetDpi()
        {
            // The horizontal DPI is stored in the static DpiSetter before SetSize scales this
            // form's controls with it.
            using (Graphics graphics = CreateGraphics())
            {
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            }
            DpiSetter.SetSize(this);
        }

        /// <summary>
        /// Runs only when a previous file name is stored: it reselects the matching combo entry,
        /// then replaces the stored name with the text box value and strips a known report
        /// extension for display.
        /// </summary>
        private void ApplySetting()
        {
            if (!string.IsNullOrEmpty(this.reportSett.FileName))
            {
                switch (this.reportSett.ExportFileType)
                {
                    case ExportFormatType.Excel:
                        this.cmbTypeBox.SelectedItem = this.resources.GetString("cmbTypeBox.Items");
                        break;
                    case ExportFormatType.PortableDocFormat:
                        // For PDF output the PDF entry is selected only when the template type is
                        // Excel; otherwise the combo keeps the selection made in the constructor.
                        if (this.reportSett.TemplateType == ExportReportType.Excel)
                        {
                            this.cmbTypeBox.SelectedItem = this.resources.GetString("cmbTypeBox.Items3");
                        }
                        break;
                    default:
                        break;
                }

                // The text box wins: the stored name is overwritten with the current box text
                // before the extension check below.
                if (!this.txtFileName.Text.Equals(this.reportSett.FileName))
                {
                    this.reportSett.FileName = this.txtFileName.Text;
                }
                // Only .xlsx, .xls, .xlsm and .pdf are stripped, exactly as written; run7.pdf
                // shows as run7, while a.b.c keeps its .c because it is not in the list.
                if (Path.HasExtension(this.reportSett.FileName))
                {
                    string ext = Path.GetExtension(this.reportSett.FileName);
                    if (ext == ".xlsx" || ext == ".xls"||ext==".xlsm"||ext==".pdf") 
                        this.txtFileName.Text = Path.GetFileNameWithoutExtension(this.reportSett.FileName);
                    else
                    this.txtFileName.Text = this.reportSett.FileName;
                }
                else {
                    this.txtFileName.Text = this.reportSett.FileName;
                }
                this.uctlSpecializedSelectFile.TabIndex = 0;
            }
        }

        /// <summary>
        /// Loads the tree rooted at the application's report template folder, filtered by the
        /// current extension, and selects the remembered template path.
        /// </summary>
        private void SetTemplateNode()
        {
            if (!string.IsNullOrEmpty(this.reportSett.TemplateFilePath))
            {
                var appSetting = this.fastReporterHaService.GetService<IApplicationSetting>();
                this.uctlSpecializedSelectFile.SetData(appSetting.ReportTemplatePath, this.extension, false, this.reportSett.TemplateFilePath);
                this.uctlSpecializedSelectFile.TabIndex = 0;
            }
        }

        /// <summary>
        /// File nodes get an Export item and folder nodes an Import item, which call the same
        /// operations as the Export and Import buttons.
        /// </summary>
        private void SetMenuToTemplateNode()
        {
            this.uctlSpecializedSelectFile.ShowMenuStrip = true;

            ContextMenuStrip tContextMenuStrip = new ContextMenuStrip()
            {
                Name = "FileContextMenuStrip",
            };

            ToolStripMenuItem tMenuItem = new ToolStripMenuItem()
            {
                Name = "ExportMenuItem",
                Text = Properties.Resources.Export + "...",
            };
            tMenuItem.Click += this.exportFileMenuItem_Click;
            tContextMenuStrip.Items.Add(tMenuItem);

            this.uctlSpecializedSelectFile.FileNodeContextMenuStrip = tContextMenuStrip;

            ContextMenuStrip folderContextMenuStrip = new ContextMenuStrip()
            {
                Name = "FolderContextMenuStrip",
            };

            ToolStripMenuItem importMenuItem = new ToolStripMenuItem()
            {
                Name = "ImportMenuItem",
                Text = Properties.Resources.Import + "...",
            };
            importMenuItem.Click += this.importFileMenuItem_Click;
            folderContextMenuStrip.Items.Add(importMenuItem);

            this.uctlSpecializedSelectFile.FolderNodeContextMenuStrip = folderContextMenuStrip;
        }

        /// <summary>
        /// Copies the user's choices into reportSett and appends the extension for the chosen
        /// format when the typed name lacks it.
        /// </summary>
        private void SetReportSettings()
        {
            this.reportSett.TemplateFilePath = this.uctlSpecializedSelectFile.SelectedPath;
            this.reportSett.ExportFilePath = this.txtExportPath.Text;
            this.reportSett.TemplateType = this.GetTemplateType(this.reportSett.TemplateFilePath);

            if (this.cmbTypeBox.SelectedItem.ToString() == this.resources.GetString("cmbTypeBox.Items"))
            {
                this.reportSett.ExportFileType = ExportFormatType.Excel;
                // Excel output takes the template's own extension for Excel templates, otherwise
                // .xls; for a template T.xlsm a name run7 becomes run7.xlsm, and run7.xlsm stays
                // as is.
                string ext = this.reportSett.TemplateType == ExportReportType.Excel ? Path.GetExtension(this.reportSett.TemplateFilePath) : ".xls";
                if (Path.GetExtension(this.txtFileName.Text.Trim()) == ext)
                {
                    this.reportSett.FileName = this.txtFileName.Text.Trim();
                }
                else
                {
                    this.reportSett.FileName = this.txtFileName.Text.Trim() + ext;
                }
            }
            else if (this.cmbTypeBox.SelectedItem.ToString() == this.resources.GetString("cmbTypeBox.Items3"))
            {
                this.reportSett.ExportFileType = ExportFormatType.PortableDocFormat;
                // For PDF output run7 becomes run7.pdf, and a name already ending in .pdf is kept.
                if (Path.GetExtension(this.txtFileName.Text.Trim()) == ".pdf")
                {
                    this.reportSett.FileName = this.txtFileName.Text.Trim();
                }
                else
                {
                    this.reportSett.FileName = this.txtFileName.Text.Trim() + ".pdf";
                }
            }
        }

        /// <summary>
        /// To get the Template type based upon template
        /// </summary>
        /// <param name="templatePath">File Template Path</param>
        /// <returns>ExportReportType</returns>
        private ExportReportType GetTemplateType(string templatePath)
        {
            // Any extension other than .xls, .xlsx or .xlsm, compared in lower case, counts as an
            // Rpt template.
            ExportReportType templateType = ExportReportType.Rpt;
            string ext = Path.GetExtension(templatePath).ToLower();
            if (ext.ToLower().Equals(".xls") || ext.Equals(".xlsx") || ext.Equals(".xlsm"))
            {
                templateType = ExportReportType.Excel;
            }

            return templateType;
        }

        private void LoadExportFolderPath()
        {
            // Uses the saved export folder, or the user's Documents folder when none is saved.
            this.txtExportPath.Text = !string.IsNullOrEmpty(Properties.Settings.Default.ExportFilePath) ? Properties.Settings.Default.ExportFilePath : Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Succeeds only when the tree selection is a path to an existing file; a selected folder
        /// or no selection returns false and leaves TemplateFilePath unchanged.
        /// </summary>
        private bool SetReportTemplate()
        {
            bool isReportPathAvailable = true;
            if (!string.IsNullOrEmpty(this.uctlSpecializedSelectFile.SelectedPath))
            {
                if (File.Exists(this.uctlSpecializedSelectFile.SelectedPath))
                {
                    this.reportSett.TemplateFilePath = this.uctlSpecializedSelectFile.SelectedPath;
                }
                else
                {
                    isReportPathAvailable = false;
                }
            }
            else
            {
                isReportPathAvailable = false;
            }
            return isReportPathAvailable;
        }

        /// <summary>
        /// Set Report Templates from Recent Template Call
        /// </summary>
        /// <param name="reportPath">Path Of report</param>
        /// <returns>True if report template file exist else false</returns>
        private bool SetReportTemplateFromRecentTemplateCall(string reportPath)
        {
            bool isReportPathAvailable = true;
            if (!string.IsNullOrEmpty(reportPath))
            {
                if (File.Exists(reportPath))
                {
                    this.reportSett.TemplateFilePath = reportPath;
                }
                else
                {
                    isReportPathAvailable = false;
                }
            }
            else
            {
                isReportPathAvailable = false;
            }
            return isReportPathAvailable;
        }

        /// <summary>
        /// To star the Export File operation
        /// </summary>
        /// <param name="exportPath">Export File Path</param>
        private void StartExport(string exportPath)
        {
            // Starts as Yes so that, when the target file does not exist, export proceeds without
            // a prompt.
            DialogResult exportResult = DialogResult.Yes;
            ReportSettings repSett = this.fastReporterHaService.GetService<ReportSettings>();
            ResourceManager resxManager = this.fastReporterHaService.GetService<ResourceManager>();

            // A non-empty path replaces the export folder stored on reportSett; otherwise the
            // folder set by SetReportSettings is kept.
            if (!string.IsNullOrEmpty(exportPath))
            {
                this.reportSett.ExportFilePath = exportPath;
            }

            // Joins folder and name with exactly one backslash: D:\out with r.pdf and D:\out\ with
            // r.pdf both give D:\out\r.pdf.
            string reportPath = repSett.ExportFilePath.EndsWith(@"\") ? repSett.ExportFilePath + repSett.FileName : repSett.ExportFilePath + @"\" + repSett.FileName;


            var launchViewer = chkLaunchviewer.Checked;
            var generateMultipleReport = this.generateMultipleRprt.Checked;

            // This prompt covers the combined-report path; its default button is No, and answering
            // No skips the whole export.
            if (File.Exists(reportPath))
            {
                //// Display MessageBox
                string msg = string.Format(Properties.Resources.FileAlreadyExists, reportPath);
                exportResult = MessageBox.Show( this.fastReporterHaService.GetService<MainForm>(), msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            }

            if (exportResult == DialogResult.Yes)
            {
                bool isBackwardCompatibility = false;
                // The current culture is captured so the finally block can put it back whatever
                // the export steps leave on the thread.
                CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
                try
                {
                    // Excel templates must pass ValidateReportTemplate, which also yields the
                    // backward-compatibility flag passed to the exporter; other templates skip
                    // validation.
                    if (repSett.TemplateType == ExportReportType.Excel ? ExportExcelReport.ValidateReportTemplate(repSett.TemplateFilePath, out isBackwardCompatibility) : true)
                    {
                        if (generateMultipleReport)
                        {
                            // Individual mode here only serves naming by identifiers; individual
                            // mode by file name is reported through IsUseFileNamePattern and
                            // served by GenerateReportUsingFilenamePattern.
                            if (!this.radio_byIdentifier.Checked)
                            {
                                return;
                            }

                            string fileName = string.Empty, tempIdentifiers = string.Empty;
                            string subFile = string.Empty;
                            var countFile = 1;
                            var fileOverwriteRes = string.Empty;
                            var errorMessageRes = string.Empty;
                            var matchedMeasurement = this.fastReporterHaService.GetService<IMatchedWindow>();
                            var tempList = new List<string>();
                            var measurementIdentifiers = new List<string>();
                            
                            DialogResult digResult = DialogResult.Yes;
                            // These persisted counters are reset before every individual-report
                            // run, with FileExistedCount set to one less than the number of
                            // matched rows.
                            Properties.Settings.Default.CountFile = 1;
                            Properties.Settings.Default.CountTimeFile = 1;
                            Properties.Settings.Default.FileExistedCount = matchedMeasurement.MatchedMeasurements.Rows.Count - 1;

                            if (this.measurementCollectionAccordingToMatchId == null)
                            {
                                this.measurementCollectionAccordingToMatchId = this.FillMatchIdListTable(this.selectedMeasurements);
                            }

                            foreach (DataRow dataRow in matchedMeasurement.MatchedMeasurements.Rows)
                            {
                                // The identifier column is found by the localized "Identifiers"
                                // resource name, so the column header must match that string.
                                tempIdentifiers = dataRow[resxManager.GetString("Identifiers")].ToString();
                                bool subFileOccurrence = false;

                                // Rows whose cells point to no selected file or measurement yield
                                // an empty list and are skipped below.
                                List<IMeasurement> measurementIdentifier = this.GetMeasurementsForIdentifier(dataRow);

                                // Repeated identifiers get numbered suffixes: rows A, A, A produce
                                // A, then A_1, then A_2, because the first occurrence resets the
                                // counter to 1 and each repeat uses and then increments it. Empty
                                // identifiers are never recorded, so they get no suffix.
                                if ((!tempList.Contains(tempIdentifiers)) && tempIdentifiers != string.Empty && measurementIdentifier.Count != 0)
                                {
                                    tempList.Add(tempIdentifiers);
                                    countFile = 1;
                                }
                                else if (tempList.Contains(tempIdentifiers))
                                {
                                    subFile = "_" + countFile;
                                    countFile++;
                                    subFileOccurrence = true;
                                }
                                if (!measurementIdentifiers.Contains(tempIdentifiers) && tempIdentifiers == "")
                                {
                                    measurementIdentifiers.Add(tempIdentifiers);
                                }
                                if (measurementIdentifier.Count > 0)
                                {
                                    // No File names
                                    if (!string.IsNullOrEmpty(tempIdentifiers))
                                    {
                                        fileName = tempIdentifiers;
                                        this.isNoIdentifier = false;
                                    }
                                    else
                                    {
                                        // Rows without an identifier are named from a millisecond
                                        // timestamp, which GetFileName then prefixes with the
                                        // NoIdentifier text.
                                        fileName = GetFileNameWithDatTime(fileName);
                                        this.isNoIdentifier = true;
                                    }

                                    // The extension comes from repSett.FileName, so every
                                    // per-identifier file shares the format chosen in the dialog.
                                    string exportFile = this.GetFileName(repSett, subFileOccurrence, subFile, fileName);
                                    // Until Cancel is chosen, the answer is recomputed for each
                                    // row: No for an existing file after NoToAll, Yes otherwise.
                                    if (fileOverwriteRes != Properties.Resources.Cancel)
                                    {
                                        digResult = File.Exists(exportFile) && fileOverwriteRes == Properties.Resources.NoToAll ? DialogResult.No : DialogResult.Yes;
                                    }
                                    //Show the Overwrite messagebox when attempting to export a single measurement file..
                                    if (this.measurementCollectionAccordingToMatchId.Count == 1)
                                    {
                                        if (File.Exists(exportFile))
                                        {
                                            string msg = string.Format(Properties.Resources.FileAlreadyExists, exportFile);
                                            digResult = MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                        }
                                    }
                                    else if (File.Exists(exportFile) && fileOverwriteRes != Properties.Resources.YesToAll && fileOverwriteRes != Properties.Resources.NoToAll && fileOverwriteRes != Properties.Resources.Cancel)
                                    {
                                        string msg = string.Format(Properties.Resources.FileAlreadyExists, exportFile);
                                        var oMessageDialog = new MessageDialog(SystemIcons.Question,
                                                                                       Application.ProductName,
                                                                                       msg,
                                                                                       Properties.Resources.Cancel,
                                                                                       Properties.Resources.Yes, Properties.Resources.YesToAll, Properties.Resources.No, Properties.Resources.NoToAll, Properties.Resources.Cancel);
                                        digResult = oMessageDialog.ShowDialog(this.fastReporterHaService.GetService<MainForm>());
                                        fileOverwriteRes = oMessageDialog.SelectedButtonText;
                                        oMessageDialog.Dispose();
                                        
                                        Properties.Settings.Default.Save();
                                    }

                                    // A file is written on Yes, or when the remembered button text
                                    // is Yes or YesToAll.
                                    if (digResult == DialogResult.Yes || fileOverwriteRes == Properties.Resources.YesToAll || fileOverwriteRes == Properties.Resources.Yes)
                                    {
                                        try
                                        {
                                            if (repSett.TemplateType == ExportReportType.Excel)
                                            {
                                                this.fastReporterHaService.GetService<MruManager>().AddRecentTemplateTypeList(repSett.TemplateFilePath);

                                                // Pending window messages are processed before the
                                                // activity bar is shown; the exporter receives
                                                // exportFile by reference and may change it.
                                                Application.DoEvents();
                                                var tempActivityBar = new ActivityBar(Properties.Resources.ActivityBarMessage);
                                                tempActivityBar.Owner = this.fastReporterHaService.GetService<MainForm>();
                                                ExportExcelReport.Export(repSett.TemplateFilePath, ref exportFile, measurementIdentifier, isBackwardCompatibility, tempActivityBar, ReportDataService.ShowReplaceFileMessage);
                                            }
                                            else
                                            {
                                                var reportGenerator = this.fastReporterHaService.GetService<ReportGenerator>();
                                                // The generator's previous table list is cleared
                                                // before each file so one report's tables do not
                                                // carry into the next.
                                                reportGenerator.PreviousTableList.Clear();
                                                reportGenerator.GenerateReport(repSett.TemplateFilePath, measurementIdentifier, exportFile);
                                            }

                                            // Telemetry is sent once per file written
                                            // successfully.
                                            this.ReportTelemetryOperations(@"Report", repSett);
                                        }
                                        catch (Exception exeption)
                                        {
                                            //It is not require to show The export helping message MessageBox if report generate for only 1 file..
                                            if (this.measurementCollectionAccordingToMatchId.Count == 1)
                                            {
                                                MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), exeption.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                            else if (errorMessageRes != Properties.Resources.OKtoAll)
                                            {
                                                var oHelpfulMessageDialog = new MessageDialog(SystemIcons.Information,
                                                                                       Application.ProductName,
                                                                                       exeption.Message,
                                                                                       Properties.Resources.OK,
                                                                                       Properties.Resources.OKtoAll, Properties.Resources.Cancel);
                                                oHelpfulMessageDialog.ShowDialog(this.fastReporterHaService.GetService<MainForm>());
                                                errorMessageRes = oHelpfulMessageDialog.SelectedButtonText;
                                                oHelpfulMessageDialog.Dispose();
                                            }
                                        }
                                    }
                                    else if (fileOverwriteRes == Properties.Resources.YesToAll)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Combined mode writes one report at reportPath containing all
                            // selected measurements.
                            try
                            {
                                if (repSett.TemplateType == ExportReportType.Excel)
                                {
                                    this.fastReporterHaService.GetService<MruManager>().AddRecentTemplateTypeList(repSett.TemplateFilePath);
                                    var tempActivityBar = new ActivityBar(Properties.Resources.ActivityBarMessage);
                                    tempActivityBar.Owner = this.fastReporterHaService.GetService<MainForm>();
                                    ExportExcelReport.Export(repSett.TemplateFilePath, ref reportPath, this.selectedMeasurements, isBackwardCompatibility, tempActivityBar, ReportDataService.ShowReplaceFileMessage);
                                }
                                else
                                {
                                    var reportGenerator = this.fastReporterHaService.GetService<ReportGenerator>();
                                    reportGenerator.PreviousTableList.Clear();
                                    // A false result empties reportPath so that the viewer is not
                                    // started for a report that was not written.
                                    if(!reportGenerator.GenerateReport(repSett.TemplateFilePath, this.selectedMeasurements, reportPath))
                                    {
                                        reportPath = string.Empty;
                                    }
                                }

                                if (launchViewer && !string.IsNullOrEmpty(reportPath))
                                {
                                    try
                                    {
                                        // When the file is missing, an .html target is retried as
                                        // .htm, so r.html becomes r.htm.
                                        if (!File.Exists(reportPath))
                                        {
                                            reportPath = reportPath.Replace(".html", ".htm");
                                        }

                                        // Opens the file with the program associated with its
                                        // type; any failure is reported as no application
                                        // installed. In combined mode telemetry is sent only here,
                                        // after the viewer starts.
                                        Process.Start(reportPath); //start to show the Exported File //
                                        ReportTelemetryOperations(@"Report", repSett);
                                    }
                                    catch (Exception)
                                    {
                                        MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), Properties.Resources.Message_NoapplicationInstall, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                    }
                    else
                    {
                        // Shown when an Excel template fails ValidateReportTemplate; nothing is
                        // written.
                        MessageBox.Show(Properties.Resources.Invalid_ExcelTemplate, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), exception.Message, Application.ProductName);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                }
            }
        }
        private void ReportTelemetryOperations(string eventName, ReportSettings reportSettings)
        {
            // Event properties describe the template name without extension, the format label and
            // the dialog options, with file and measurement counts computed from the current file
            // selection.
            Dictionary<string, string> reportDictionary = new Dictionary<string, string> { { "Template Name", Path.GetFileNameWithoutExtension(reportSettings.TemplateFilePath) },
                { "Report Format", GetReportExportFormatTypeString(reportSettings.ExportFileType) },
                { "Start Report Viewer", this.chkLaunchviewer.Checked.ToString() },
                { "Individual Report File", this.generateMultipleRprt.Checked.ToString() },
                { "Set File By Name", this.radio_byFilename.Checked ? "Original Measurement File Name" : "Identifiers" }
            };

            Dictionary<string, double> countOfFilesSelected;
            Dictionary<string, double> countOfMeasurementSelected;
            Utilities.GetFileAndMeasurementCounts(this.fastReporterHaService.GetService<FilesWindow>().SelectedFiles, out countOfFilesSelected, out countOfMeasurementSelected);
            this.fastReporterHaService.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement(eventName, countOfFilesSelected, countOfMeasurementSelected, reportDictionary);
        }

        /// <summary>
        /// PDF output is labelled "PDF"; other formats use the enum name, so Excel gives "Excel".
        /// </summary>
        private static string GetReportExportFormatTypeString(ExportFormatType exportFileType)
        {
            if (exportFileType == ExportFormatType.PortableDocFormat)
            {
                return "PDF";
            }
            return exportFileType.ToString();
        }

        /// <summary>
        /// Keys by test file name and stores that file's full Measurements list, not only the
        /// selected ones; the first measurement seen for a file adds its entry, so three
        /// measurements from two files give two entries.
        /// </summary>
        private Dictionary<string, List<IMeasurement>> FillMatchIdListTable(List<IMeasurement> measurements)
        {
            var measurementCollectionAccordingToMatchId = new Dictionary<string, List<IMeasurement>>();
            //To store Match id's 
            foreach (var iMeasurement in measurements)
            {
                if (!measurementCollectionAccordingToMatchId.ContainsKey(iMeasurement.TestFile.FileName))
                {
                    measurementCollectionAccordingToMatchId.Add(iMeasurement.TestFile.FileName, iMeasurement.TestFile.Measurements);
                }
            }
            return measurementCollectionAccordingToMatchId;
        }

        /// <summary>
        /// Returns the input unchanged when no current format info exists; otherwise builds short
        /// date plus ";" plus the long time with milliseconds, with slashes turned into dashes and
        /// colons into dots.
        /// </summary>
        private static string GetFileNameWithDatTime(string tempIdentifiers)
        {
            var dateTime = DateTime.Now;
            if (DateTimeFormatInfo.CurrentInfo != null)
            {
                //Get the *exact* format for parsing the DateTime to a string..
                var timeFormat = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                // inject seconds fractions to the text, because ":ss" and ":s" not specify milliseconds.
                timeFormat = Regex.Replace(timeFormat, "(:ss|:s)", "$1.fff");
                var currentDate = dateTime.ToShortDateString();
                var currentTime = dateTime.ToString(timeFormat);
                var dateReplace = currentDate.Replace('/', '-');
                currentTime = currentTime.Replace(':', '.');
                tempIdentifiers = dateReplace + ";" + currentTime;
            }
            return tempIdentifiers;
        }
        /// <summary>
        /// Builds folder, separator, name, optional suffix and extension, and also stores the
        /// result in exportFilePath, which PerformExportOperation uses when no path is passed;
        /// folder D:\out, name A, suffix _1 and .pdf give D:\out\A_1.pdf.
        /// </summary>
        private string GetFileName(ReportSettings reportSettings, bool isSubFile, string subFile, string tempIdentifiers)
        {
            string tempName;
            string extension = Path.GetExtension(reportSettings.FileName);

            if (this.isNoIdentifier)
            {
                tempName = Properties.Resources.NoIdentifier + "_" + tempIdentifiers;
            }
            else
            {
                tempName = tempIdentifiers;
            }
            if (isSubFile)
            {
                this.exportFilePath = reportSettings.ExportFilePath + Path.DirectorySeparatorChar + tempName + subFile + extension;
            }
            else
            {
                this.exportFilePath = reportSettings.ExportFilePath + Path.DirectorySeparatorChar + tempName + extension;
            }
            return this.exportFilePath;
        }
        /// <summary>
        /// Collects, for one matched row, the linked measurements from every cell that names an
        /// opened file, provided that file is selected in the file grid and the measurement is
        /// selected too.
        /// </summary>
        private List<IMeasurement> GetMeasurementsForIdentifier(DataRow matchedMeasurementRow)
        {
            var fastReporterServices = FastReporterHaServices.CreateInstance();
            var oFileWindowServices = fastReporterServices.GetService<IFileWindowServices>();
            var oMatchedWindow = fastReporterServices.GetService<IMatchedWindow>();
            var oLinkedMeasurement = new List<IMeasurement>();
            foreach (DataColumn matchedDataColumn in oMatchedWindow.MatchedMeasurements.Columns)
            {
                if (matchedMeasurementRow[matchedDataColumn].ToString() != "")
                {
                    string matchName = matchedMeasurementRow[matchedDataColumn].ToString();
                    int index;
                    // A cell such as run7<2> is split into the file key run7 and index 2, and the
                    // linked measurements are then read under key 3; a cell without angle brackets
                    // gives index -1 and key 0.
                    matchName = this.GetMatchFilename(matchName, out index);
                    if (DataPool.OpenedFileList.ContainsKey(matchName))
                    {
                        ITestFile testFile = DataPool.OpenedFileList[matchName];
                        //check if file has been selected in file grid..
                        if (oFileWindowServices.SelectedFiles.Contains(testFile))
                        {
                            //get the measurements from iTestFiles that are linked..
                            foreach (IMeasurement oMeasurement in testFile.LinkedMeasurements[index + 1])
                            {
                                //check if measurement is selected in measurement grid..
                                if (this.selectedMeasurements.Contains(oMeasurement))
                                {
                                    oLinkedMeasurement.Add(oMeasurement);
                                }
                            }
                        }
                    }
                }
            }
            return oLinkedMeasurement;
        }

        /// <summary>
        /// Cuts everything from the first "&lt;" and parses the remainder without brackets as the
        /// index: run7.dat&lt;2&gt; returns run7.dat with index 2. Text that does not parse sets
        /// the index to 0, and no "&lt;" leaves it at -1.
        /// </summary>
        private string GetMatchFilename(string matchFileName, out int index)
        {
            index = -1;
            if (matchFileName.Contains("<"))
            {
                int indexOfStart = matchFileName.IndexOf('<');
                string fileDetail = matchFileName.Substring(indexOfStart);
                int.TryParse(fileDetail.Replace("<", string.Empty).Replace(">", string.Empty), out index);
                int count = fileDetail.Length;
                matchFileName = matchFileName.Remove(indexOfStart, count);
            }
            return matchFileName;
        }
        /// <summary>
        /// Does nothing without opened files; otherwise Generate needs a selected file node and
        /// either individual mode or a non-blank file name.
        /// </summary>
        private void EnableOkButton()
        {
            if (this.filesWindow.OpenedFileList.Count > 0)
            {
                if (this.isNodeSelected)
                {
                    if (this.generateMultipleRprt.Checked || this.txtFileName.Text.Trim() != string.Empty)
                    {
                        this.btnGenerate.Enabled = true;
                    }
                    else
                    {
                        this.btnGenerate.Enabled = false;
                    }
                }
                else
                {
                    this.btnGenerate.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Import is meant for folder nodes and Export for file nodes, so exactly one of the two
        /// buttons is enabled.
        /// </summary>
        private void EnableImportExportButton(bool isFileNodeSelect)
        {
            this.btnImport.Enabled = !isFileNodeSelect;
            this.btnExport.Enabled = isFileNodeSelect;
        }

        /// <summary>
        /// Fills the settings only when the tree selection is an existing file and Generate is
        /// enabled, so a closing dialog with a folder selected leaves IsExportSettingsProper
        /// unchanged.
        /// </summary>
        private void PrepareSettings()
        {
            if (this.SetReportTemplate() && this.btnGenerate.Enabled)
            {
                this.IsExportSettingsProper = true;
                this.SetReportSettings();
            }
        }

        /// <summary>
        /// To Prepare Settings from Recent Templates
        /// </summary>
        /// <param name="reportPath">Path Of Report</param>
        private void PrepareSettingsForRecentTemplates(string reportPath)
        {
            if (this.SetReportTemplateFromRecentTemplateCall(reportPath))
            {
                this.IsExportSettingsProper = true;
                this.SetReportSettingsForRecentTemplateCall();
            }
        }

        /// <summary>
        /// To Set Report Setting for Recent Template call
        /// </summary>
        private void SetReportSettingsForRecentTemplateCall()
        {
            this.reportSett.ExportFilePath = this.txtExportPath.Text;
            this.reportSett.TemplateType = this.GetTemplateType(this.reportSett.TemplateFilePath);
            var extensionType = this.isExcelReportType ? ".xls" : ".pdf";
            this.reportSett.FileName = this.txtFileName.Text.Trim() + extensionType;
        }

        /// <summary>
        /// Closes the dialog with OK and saves settings only when the preparation succeeded.
        /// </summary>
        private void performExportOperationWhenDoubleClickedOnNode()
        {
            this.PrepareSettings();

            if (this.IsExportSettingsProper)
            {
                this.DialogResult = DialogResult.OK;
                this.SaveReportSettings();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Perform export operation by calling start Export function
        /// </summary>
        /// <param name="exportPath">Template Type</param>
        public void PerformExportOperation(string exportPath = "")
        {
            // With no argument the path last built by GetFileName is used; while that is still
            // empty StartExport keeps the folder already stored in the settings.
            this.StartExport(!string.IsNullOrEmpty(exportPath) ? exportPath : this.exportFilePath);
        }
        #endregion

        #region Event Handlers

        #region Static Functions

        /// <summary>
        /// Linear search of the array for the character.
        /// </summary>
        private static bool CharExistsInArray(char stringToSearch, char[] sourceArray)
        {
            Predicate<char> match = (targetToMatch) =>
            {
                return targetToMatch == stringToSearch;
            };
            return Array.Exists(sourceArray, match);
        }
        #endregion
        /// <summary>
        /// Runs after every text change: if the box holds a forbidden file-name character while the
        /// clipboard has text, those characters are removed and the caret is placed after the
        /// cleaned pasted text. Setting Text here raises TextChanged again, but the second pass
        /// finds no forbidden character and stops.
        /// </summary>
        private void CheckText()
        {
            IDataObject iData = Clipboard.GetDataObject();
            if (iData != null)
            {
                if (iData.GetDataPresent(DataFormats.Text))
                {
                    if (Clipboard.ContainsText() && this.txtFileName.Text.IndexOfAny("/\\\":*?<>|".ToCharArray()) >= 0)
                    {
                        // The same characters are refused in TxtFileName_KeyPress. Removal runs only
                        // while the clipboard holds text and the box holds one of them.
                        char[] illegal = "/\\\\\":*?<>|".ToCharArray();
                        this.txtFileName.Text = ExportReportForm.RemoveInvalidCharactersFromString(this.txtFileName.Text, illegal);
                        string clipString = ExportReportForm.RemoveInvalidCharactersFromString(Clipboard.GetText(), illegal);
                        this.SetCursorInTextBox(clipString);
                    }
                }
            }
        }

        /// <summary>
        /// To Set Cursor in Text Box
        /// </summary>
        /// <param name="clipString">Clipboard string</param>
        private void SetCursorInTextBox(string clipString)
        {
            int indexOfClipBoardString = this.txtFileName.Text.IndexOf(clipString, StringComparison.Ordinal);
            if (this.txtFileName.Text.Contains(clipString))
            {
                if (indexOfClipBoardString >= 0)
                {
                    if (cursorPosition < indexOfClipBoardString + clipString.Length)
                    {
                        this.txtFileName.SelectionStart = indexOfClipBoardString + clipString.Length;
                    }
                    else
                    {
                        this.txtFileName.SelectionStart = cursorPosition + clipString.Length;
                    }
                }
            }
            else
            {
                this.txtFileName.SelectionStart = cursorPosition + 1;
            }
        }

        /// <summary>
        /// To Remove invalid Characters of file from string 
        /// </summary>
        /// <param name="originalString">Original String</param>
        /// <param name="invalidChar">Illegal characters</param>
        private static string RemoveInvalidCharactersFromString(string originalString, char[] invalidChar)
        {
            var tempString = new StringBuilder(originalString);
            var cha = originalString.ToCharArray();

            for (var lo = 0; lo < originalString.Length; lo++)
            {
                if (CharExistsInArray(cha[lo], invalidChar))
                {
                    tempString.Replace(cha[lo].ToString(), string.Empty);
                }
            }
            return tempString.ToString();
        }

        /// <summary>
        /// To start Report Import Operation
        /// </summary>
        /// <param name="sender">Object of current class</param>
        private void StartReportImportOperation(object sender)
        {
            // After the import the tree filter is reset to Excel templates and the selection
            // handler is called by hand with the current node's path, so button states and the
            // template path follow the new node.
            this.importExportReportsOperation.SelectedReportPath = this.uctlSpecializedSelectFile.SelectedPath;
            this.importExportReportsOperation.StartImportReportOperation(true);
            string tempPath = this.uctlSpecializedSelectFile.CurrentNode.Tag.ToString();
            var repSett = this.fastReporterHaService.GetService<ReportSettings>();
            repSett.TemplateFilePath = tempPath;
            this.uctlSpecializedSelectFile.ExtendSupportedTemplates = "*.xls";
            this.specializedSelectFile1_SelectedNodeChanged(sender, new SelectedNodeChangedEventArgs(tempPath, !Directory.Exists(tempPath)));
        }

        /// <summary>
        /// To start Report Export Operation
        /// </summary>
        private void StartReportExportOperation()
        {
            this.importExportReportsOperation.SelectedReportPath = this.uctlSpecializedSelectFile.SelectedPath;
            this.importExportReportsOperation.StartExportReportOperation();
          
        }

        /// <summary>
        /// Generate's DialogResult is OK, so the form closes after this handler; settings are
        /// prepared and saved first, and file-name-pattern mode is flagged when individual reports
        /// are named by file name.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            this.PrepareSettings();
            this.SaveReportSettings();
            this.IsUseFileNamePattern = this.radio_byFilename.Checked && this.generateMultipleRprt.Checked;
        }
        /// <summary>
        /// Report choices are persisted only when "remember" is ticked, but the remember flag
        /// itself and the Save call always run.
        /// </summary>
        private void SaveReportSettings()
        {
            if (this.chkRememberReportSettings.Checked)
            {
                Properties.Settings.Default.ExportFilterIndex = this.cmbTypeBox.SelectedIndex;
                Properties.Settings.Default.ReportTemplate = this.reportSett.TemplateFilePath;
                Properties.Settings.Default.checkByIdentifiers = this.radio_byIdentifier.Checked;
                Properties.Settings.Default.checkByFileName = this.radio_byFilename.Checked;
                Properties.Settings.Default.ChkViewerState = this.chkLaunchviewer.Checked;
                Properties.Settings.Default.AllowSeparateReportGeneration = this.generateMultipleRprt.Checked;
                Properties.Settings.Default.ExportFilePath = this.txtExportPath.Text;
            }

            Properties.Settings.Default.RememberReportSettings = this.chkRememberReportSettings.Checked;
            Properties.Settings.Default.Save();
        }
        
        /// <summary>
        /// The tooltip is set only when the text is wider than the box, showing the full name.
        /// </summary>
        private void txtFileName_MouseHover(object sender, EventArgs e)
        {
            var width = TextRenderer.MeasureText(this.txtFileName.Text, this.txtFileName.Font).Width;
            if (width > this.txtFileName.Width)
            {
                this.toolTip1.SetToolTip(this.txtFileName, this.txtFileName.Text);
            }
        }

        /// <summary>
        /// Generate Report From Recent Template Call
        /// </summary>
        /// <param name="isStarterReport">Is Starter Report or Not</param>
        internal void GenerateReportFromRecentTemplateCall(bool isStarterReport)
        {
            this.PrepareSettingsForRecentTemplates(this.reportSett.TemplateFilePath);
            if (!isStarterReport)
            {
                this.SaveReportSettings();
                this.IsUseFileNamePattern = Properties.Settings.Default.checkByFileName && Properties.Settings.Default.AllowSeparateReportGeneration;
            }
            else
            {
                this.IsUseFileNamePattern = this.radio_byFilename.Checked && this.generateMultipleRprt.Checked;
            }
        }
        /// <summary>
        /// Generate's state is updated before the clipboard check cleans the text.
        /// </summary>
        private void TxtFileName_TextChanged(object sender, EventArgs e)
        {
            this.EnableOkButton();
            this.CheckText();
        }

        /// <summary>
        /// The caret is recorded before the key acts, minus 2 for Backspace and minus 1 for Delete;
        /// SetCursorInTextBox uses this value after a paste.
        /// </summary>
        private void TxtFileName_KeyDown(object sender, KeyEventArgs e)
        {
            //To get the exact current position in the textbox..               
            this.cursorPosition = e.KeyCode == Keys.Back ? this.txtFileName.SelectionStart - 2 : (e.KeyCode == Keys.Delete ? this.txtFileName.SelectionStart - 1 : this.txtFileName.SelectionStart);
        }


        /// <summary>
        /// Refuses typed file-name characters that Windows does not allow; pasted text bypasses
        /// KeyPress and is cleaned in CheckText instead.
        /// </summary>
        private void TxtFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch((e.KeyChar).ToString(CultureInfo.InvariantCulture), "[/\\\\\":*?<>|]"))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Wired to both MouseClick and MouseDown in the designer so the caret is known before a
        /// paste by mouse.
        /// </summary>
        private void txtFileName_MouseDown(object sender, MouseEventArgs e)
        {
            //To get the exact current position in the textbox..
            this.cursorPosition = this.txtFileName.SelectionStart;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                // The dialog opens at the current folder, and the text box changes only on OK.
                folderBrowserDialog.SelectedPath = this.txtExportPath.Text;
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtExportPath.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Choosing a folder clears the template path and disables Generate before the general
        /// enable rules run; the import and export buttons follow the node type.
        /// </summary>
        private void specializedSelectFile1_SelectedNodeChanged(object sender, SelectedNodeChangedEventArgs e)
        {
            this.isNodeSelected = e.IsFileNodeSelected;
            
            if (Directory.Exists(e.SelectedNodePath))
            {
                this.reportSett.TemplateFilePath = string.Empty;
                this.btnGenerate.Enabled = false;
            }
            this.EnableOkButton();
            this.EnableImportExportButton(e.IsFileNodeSelected);
        }

        /// <summary>
        /// Choosing file-name naming restores the measurement-based default name unless individual
        /// mode is on.
        /// </summary>
        private void radio_byFilename_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_byFilename.Checked)
            {
                this.EnableOkButton();
                if (!generateMultipleRprt.Checked)
                {
                    this.txtFileName.Text = this.fileNameByMeasurement;
                    this.txtFileName.Enabled = true;
                }
            }
            else
            {
                this.EnableOkButton();
            }
        }



        /// <summary>
        /// Choosing identifier naming restores the identifier-based default name unless individual
        /// mode is on.
        /// </summary>
        private void radio_byIdentifier_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_byIdentifier.Checked)
            {
                this.EnableOkButton();
                if (!generateMultipleRprt.Checked)
                {
                    this.txtFileName.Text = this.fileNameByIdentifier;
                    this.txtFileName.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Produces reports named after the measurement file names, grouping test files whose
        /// file-name patterns are equal, and returns the non-empty status texts from
        /// single-measurement exports.
        /// </summary>
        internal List<string> GenerateReportUsingFilenamePattern(bool isStarterReport = false, string exportPath = "")
        {
            List<string> status = new List<string>();
            ReportSettings repSett = this.fastReporterHaService.GetService<ReportSettings>();

            if (this.measurementCollectionAccordingToMatchId == null)
            {
                this.measurementCollectionAccordingToMatchId = this.FillMatchIdListTable(selectedMeasurements);
            }

            if (this.reportFileNamePatternList == null)
            {
                reportFileNamePatternList = new List<ReportFileNamePattern>();
                this.mainAndChildFileNamePatternList = new Dictionary<ReportFileNamePattern, List<ReportFileNamePattern>>();

                // Each test file's measurements form one pattern; a pattern equal to an existing
                // key is appended to that key's list, otherwise it becomes a new key. Files F1,
                // F2, F3 where F1 and F3 are equal give F1 with F3, and F2 alone.
                foreach (var tempList in this.measurementCollectionAccordingToMatchId)
                {
                    var reportFileNamePattern = new ReportFileNamePattern(tempList.Value);
                    reportFileNamePattern.CreateReportFileNamePattern();

                    this.reportFileNamePatternList.Add(reportFileNamePattern);
                    if (this.mainAndChildFileNamePatternList.Count < 1)
                    {
                        this.mainAndChildFileNamePatternList.Add(reportFileNamePattern, new List<ReportFileNamePattern>());
                    }
                    else
                    {
                        var tempListOfRepFileNamePattern = new List<ReportFileNamePattern>(this.mainAndChildFileNamePatternList.Keys);
                        bool isAdd = false;
                        foreach (var tempRepFileNamePattern in tempListOfRepFileNamePattern)
                        {
                            if (tempRepFileNamePattern.Equals(reportFileNamePattern))
                            {
                                isAdd = true;
                                List<ReportFileNamePattern> tempRepFileNamePatternList;
                                this.mainAndChildFileNamePatternList.TryGetValue(tempRepFileNamePattern, out tempRepFileNamePatternList);
                                if (tempRepFileNamePatternList != null)
                                {
                                    tempRepFileNamePatternList.Add(reportFileNamePattern);
                                }

                                break;
                            }
                        }
                        if (!isAdd)
                        {
                            this.mainAndChildFileNamePatternList.Add(reportFileNamePattern, new List<ReportFileNamePattern>());
                        }
                    }
                }
            }

            if (this.mainAndChildFileNamePatternList.Count > 0)
            {
                // The application-wide replace-file answer is reset so each run starts with fresh
                // overwrite prompts.
                ApplicationReport.FileReplaceResponseSet = false;
                foreach (var mainRepFileNamePatternAndList in this.mainAndChildFileNamePatternList)
                {
                    ReportFileNameSelection reportFileNameSelection;
                    //For single measurement in the report file no need to show the report file name the selection box..
                    if (mainRepFileNamePatternAndList.Key.FileNames.Count == 1)
                    {
                        reportFileNameSelection = new ReportFileNameSelection(mainRepFileNamePatternAndList);
                        if (isStarterReport)
                        {
                            reportFileNameSelection.ExportFilePath = exportPath;
                        }
                        List<ReportFileNamePattern> tempReportFileNamePatternList = new List<ReportFileNamePattern>();
                        tempReportFileNamePatternList.Add(mainRepFileNamePatternAndList.Key);
                        tempReportFileNamePatternList.AddRange(mainRepFileNamePatternAndList.Value);

                        foreach (var tempReportFileNamePattern in tempReportFileNamePatternList)
                        {
                            string stat = reportFileNameSelection.StartExport(tempReportFileNamePattern, Path.GetFileNameWithoutExtension(tempReportFileNamePattern.FileNames[0].Name));
                            if (!string.IsNullOrEmpty(stat))
                            {
                                status.Add(stat);
                            }
                            // CancelAll here ends only the current group; the outer loop goes on
                            // with the next group.
                            if (reportFileNameSelection.CancelAll)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        //In-case-of two or more measurement (in a single report file) the User would be asked to select a common report file..
                        reportFileNameSelection = new ReportFileNameSelection(mainRepFileNamePatternAndList);
                        // Groups with several files show the selection dialog so one common report
                        // name can be chosen; the report is generated only on OK, and CancelAll
                        // stops all remaining groups.
                        if (reportFileNameSelection.ShowDialog(Form.ActiveForm) == DialogResult.OK)
                        {
                            if (repSett.TemplateType == ExportReportType.Excel)
                            {
                                this.fastReporterHaService.GetService<MruManager>().AddRecentTemplateTypeList(repSett.TemplateFilePath);
                            }
                            Application.DoEvents();
                            reportFileNameSelection.GenerateReport();
                        }
                        bool isCancelAll = reportFileNameSelection.CancelAll;
                        reportFileNameSelection.Dispose();
                        if (isCancelAll)
                        {
                            break;
                        }
                    }
                }

                // Telemetry is sent once per run, and only when a single-file export returned a
                // status.
                if (status.Count > 0)
                {
                    this.ReportTelemetryOperations(@"Report", repSett);
                }

            }
            return status;
        }
        /// <summary>
        /// Individual mode forces the viewer off and clears and disables the name, because each
        /// report gets its own name; leaving it restores the saved viewer state and the default
        /// name for the chosen naming radio.
        /// </summary>
        private void generateMultipleReport_CheckedChanged(object sender, EventArgs e)
        {
            if (this.generateMultipleRprt.Checked)
            {
                chkLaunchviewer.Checked = false;
                this.chkLaunchviewer.Enabled = false;
                this.txtFileName.Enabled = false;
                this.txtFileName.Text = string.Empty;
                this.EnableOkButton();
            }
            else
            {
                this.chkLaunchviewer.Enabled = true;
                chkLaunchviewer.Checked = Properties.Settings.Default.ChkViewerState;
                this.txtFileName.Text = radio_byIdentifier.Checked ? fileNameByIdentifier : fileNameByMeasurement;
                this.txtFileName.Enabled = true;
                this.EnableOkButton();
            }
        }


        private void importFileMenuItem_Click(object sender, EventArgs e)
        {
            this.StartReportImportOperation(sender);
        }

        private void exportFileMenuItem_Click(object sender, EventArgs e)
        {
            this.StartReportExportOperation();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.StartReportImportOperation(sender);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            this.StartReportExportOperation();
        }

        /// <summary>
        /// Persists the size after each user resize; the constructor restores it on the next
        /// opening.
        /// </summary>
        private void ExportReportForm_ResizeEnd(object sender, EventArgs e)
        {
            Properties.Settings.Default.ReportBrowserSize = this.Size;
            Properties.Settings.Default.Save();
        }
        #endregion
    }
}
