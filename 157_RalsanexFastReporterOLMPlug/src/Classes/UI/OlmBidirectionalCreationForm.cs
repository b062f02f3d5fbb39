/*
 * Options dialog and driver for turning matched AB/BA measurement pairs into bidirectional files.
 * The constructor loads the last-used options from the shared OlmBiDirectionalFileCreatorObject
 * into the controls, and the OK handler checks the inputs and the output folder.
 * DoBidirectionalCreation copies the options back and opens a modal ActivityBar whose Shown event
 * runs the loop: each pair goes through CreateBdrFile, then StartBiDirectionalAnalysis, then
 * CreateVirtualBdr with SaveFile as the save callback, and AddOrRemoveFiles updates the files
 * window. CreateBiDirectionalFiles(list) runs the same loop without the dialog and splices the
 * results into a caller's list. The runs share the result list, the cancel flag and the remembered
 * overwrite and error-dialog answers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using Ralsanex.Olm;
using Settings = Ralsanex.FastReporter.OlmPlug.Properties.Settings;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    /// <summary>
    /// Needs its matched pairs at construction; other code calls DoBidirectionalCreation or
    /// CreateBiDirectionalFiles(list) after the form is built.
    /// </summary>
    public sealed class OlmBidirectionalCreationForm : Form
    {
        /// <summary>
        /// The overwrite prompt is built again for each existing file; its answer is kept in
        /// wantToOverwriteDialogResult below.
        /// </summary>
        MessageDialog wantToOverwriteDialog;
        string wantToOverwriteDialogMessage = string.Empty;
        /// <summary>
        /// Holds the last overwrite answer across files, so a "Yes to All" or "No to All" answer
        /// stops SaveFile from prompting again; only DoBidirectionalCreation resets it, to No.
        /// </summary>
        string wantToOverwriteDialogResult = string.Empty;
        /// <summary>
        /// Gets one entry from CreateBdrFile for every pair that produced at least one file; it is
        /// null until the first run and cleared at the start of each run.
        /// </summary>
        private List<MatchedFilePair> createdBidirectionalMatchFilesPair;
        /// <summary>
        /// A new bar is created for each run; SaveFile uses it as the owner of the overwrite prompt
        /// and picks the error-box owner by whether it exists.
        /// </summary>
        public ActivityBar ActivityBar;
        /// <summary>
        /// The parameterless constructor supplies an empty list; EnlistIdentifier only derives a
        /// prefix when this holds exactly one pair.
        /// </summary>
        private readonly List<MatchedFilePair> matchedFiles;
        /// <summary>
        /// Holds the separator currently written into the identifier prefix. It starts as "-",
        /// which matches combo index 0, and the separator handler uses it to find what to replace.
        /// </summary>
        private string changedIdentifier = "-";
        /// <summary>
        /// Inside a character class \b means backspace, so this matches any character other than a
        /// digit or backspace.
        /// </summary>
        private readonly string patternToMatch = @"[^0-9\b]";
        /// <summary>
        /// Keystrokes matching any of / \ " : * ? &lt; &gt; | are dropped from the prefix box.
        /// </summary>
        private readonly string patternToMatchForPrefix = @"[/\\\"":*?<>|]";

        /// <summary>
        /// Set true when a loop starts and false by the bar's Cancel button; it is checked before
        /// each pair, so the current pair always finishes.
        /// </summary>
        private bool continueBiDirectionalFilesCreation;
        /// <summary>
        /// Holds the last parsed suffix number, shared by the suffix Enter and Leave handlers.
        /// </summary>
        private int suffixCount;
        /// <summary>
        /// Set by "OK to All" in the multi-pair error dialog; nothing in this form resets it, so
        /// later errors stay silent for the form's lifetime.
        /// </summary>
        bool isOkToAll = false;
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because SetDefaultText and EnlistIdentifier read and
        /// write the controls it creates.
        /// </summary>
        public OlmBidirectionalCreationForm(List<MatchedFilePair> matchedFileList)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            matchedFiles = matchedFileList;
            SetDefaultText();
            // Checking a radio in SetDefaultText already raises fileNameOption_CheckedChanged;
            // this second call runs after the saved prefix was written, so identifier mode shows a
            // derived prefix (one pair) or cleared boxes (other counts).
            if(rdb_Identifier.Checked)
            {
                EnlistIdentifier();
            }
        }

        public OlmBidirectionalCreationForm()
        {
            InitializeComponent();
            matchedFiles = new List<MatchedFilePair>();
            SetDefaultText();
            if (rdb_Identifier.Checked)
            {
                EnlistIdentifier();
            }
        }

        #endregion

        /// <summary>
        /// Restores the controls from the shared creator object. FileNameType "" and "ABName"
        /// select A-to-B, "BAName" selects B-to-A, "Identifier" selects identifier naming, and any
        /// other value selects auto naming.
        /// </summary>
        private void SetDefaultText()
        {
            // The checkbox is the inverse of the setting. Assigning it can raise
            // chkBoxDoNotDisplayDialog_CheckedChanged, which saves the same value back.
            chkBoxDonotdisplaydialog.Checked = !Settings.Default.DisplayCreateBidirDialog;
            // The separator items must exist before the identifier branch below selects the saved
            // separator.
            ComboBoxList();
            if (OlmBiDirectionalFileCreatorObject.FileDirectory == string.Empty)
            {
                // With no saved folder, both the shared object and the box get the user's
                // Documents folder.
                OlmBiDirectionalFileCreatorObject.FileDirectory =
                    txtFilePath.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
                
            else
            {
                txtFilePath.Text = OlmBiDirectionalFileCreatorObject.FileDirectory;
            }

            // Falls back to the resource extension when none was saved; the label text is what
            // later becomes FileExtension.
            lbl_extension.Text = OlmBiDirectionalFileCreatorObject.FileExtension == string.Empty
                ? Resources.iOLMBdr
                : OlmBiDirectionalFileCreatorObject.FileExtension;
            if (OlmBiDirectionalFileCreatorObject.FileNameType == string.Empty)
            {
                rbtnAToBFileName.Checked = true;
                txtPrefix.Text = Resources.ABFileName;
            }
            else if (OlmBiDirectionalFileCreatorObject.FileNameType == "ABName")
            {
                txtPrefix.Text = Resources.ABFileName;
                rbtnAToBFileName.Checked = true;
                txtPrefix.Enabled = false;
                txtSuffix.Enabled = false;
            }
            else if (OlmBiDirectionalFileCreatorObject.FileNameType == "BAName")
            {
                txtPrefix.Text = Resources.BAFileName;
                rbtnBToAFileName.Checked = true;
                txtPrefix.Enabled = false;
                txtSuffix.Enabled = false;
            }
            else if (OlmBiDirectionalFileCreatorObject.FileNameType == "Identifier")
            {
                rdb_Identifier.Checked = true;
                txtPrefix.Text = OlmBiDirectionalFileCreatorObject.AutoNamePrefix;
                txtSuffix.Text = OlmBiDirectionalFileCreatorObject.AutoNameSuffix;
                txtPrefix.Enabled = false;
                txtSuffix.Enabled = false;
                cmbBox_Separatingcharacter.SelectedItem = OlmBiDirectionalFileCreatorObject.IdentifierSeparator;
            }
            else
            {
                txtSuffix.Text = OlmBiDirectionalFileCreatorObject.AutoNameSuffix;
                txtPrefix.Enabled = true;
                txtSuffix.Enabled = true;
                rbtnAutoNaming.Checked = true;
                txtPrefix.Text = OlmBiDirectionalFileCreatorObject.AutoNamePrefix;
                
            }

            // Any value other than the A-to-B tag selects B-to-A, so an empty or unknown value
            // also selects B-to-A; the threshold group below follows the same rule.
            if (OlmBiDirectionalFileCreatorObject.DocumentationTypeSupported == "atobdocumentationsupported")
            {
                rbtnCopyAToBDocumentation.Checked = true;
            }
            else
            {
                rbtnCopyBToADocumentation.Checked = true;
            }

            if (OlmBiDirectionalFileCreatorObject.ThresholdTypeSupported == "atobthresholdsupported")
            {
                rbtnCopyAToBThresholds.Checked = true;
            }
            else
            {
                rbtnCopyBToAThesholds.Checked = true;
            }

            chkboxKeepOriginal.Checked = OlmBiDirectionalFileCreatorObject.KeepOriginalFilesInProject;
        }

        /// <summary>
        /// Called once per construction through SetDefaultText, so the four items are not
        /// duplicated; the separator handler compares against these same strings.
        /// </summary>
        private void ComboBoxList()
        {
            cmbBox_Separatingcharacter.Items.Add(@"-");
            cmbBox_Separatingcharacter.Items.Add(CommonResources.Space);
            cmbBox_Separatingcharacter.Items.Add(@";");
            cmbBox_Separatingcharacter.Items.Add(@",");
            cmbBox_Separatingcharacter.SelectedIndex = 0;
            // The separator only matters for identifier naming; fileNameOption_CheckedChanged and
            // EnlistIdentifier toggle it later.
            cmbBox_Separatingcharacter.Enabled = rdb_Identifier.Checked;
        }

        #region control Events

        /// <summary>
        /// The path box is read-only, so this browser is the only way to change the folder; a
        /// cancelled browse keeps the old path.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog browseSaveFolder = new FolderBrowserDialog();
            browseSaveFolder.ShowNewFolderButton = true;
            browseSaveFolder.SelectedPath = txtFilePath.Text; 
            if (browseSaveFolder.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
            {
                string folderPath = browseSaveFolder.SelectedPath;
                txtFilePath.Text = folderPath;
            }
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel, which the form takes on before this Click handler
        /// runs, so the check passes on a normal click.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
            {
                Close();
            }
        }

        /// <summary>
        /// Saves at once, so the choice sticks even if the dialog is then cancelled.
        /// </summary>
        private void chkBoxDoNotDisplayDialog_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxDonotdisplaydialog.Checked)
            {
                Settings.Default.DisplayCreateBidirDialog = false;
                Settings.Default.Save();
                return;
            }
            Settings.Default.DisplayCreateBidirDialog = true;
            Settings.Default.Save();
        }

        /// <summary>
        /// btnOk carries DialogResult.OK, so every failed check sets None to keep the dialog open.
        /// ExistEmptyInput returns true when the inputs are complete.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (!ExistEmptyInput())
            {
                // Only prefix and suffix get a message; if both are filled and the path or
                // extension is blank, the dialog stays open without one.
                if(txtPrefix.Text == string.Empty)
                {
                    MessageBox.Show(ServiceRepository.MainformService, Resources.Enter_Prefix, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if(txtSuffix.Text == string.Empty)
                {
                    MessageBox.Show(ServiceRepository.MainformService, Resources.Enter_Suffix, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
              
                DialogResult = DialogResult.None;
                return;
            }

            // ValidateDirectory may create the folder and also stores the normalised folder in the
            // shared object.
            if (!ValidateDirectory())
            {
                MessageBox.Show(ServiceRepository.MainformService, Resources.Message_DirectoryInvalid, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A path needs a root: "C:\Reports" has root "C:\", while the relative "Reports" has none
        /// and fails with no prompt. A missing folder is valid only if the user agrees to create it
        /// and Create does not throw.
        /// </summary>
        private bool ValidateDirectory()
        {
            bool isValidPath = false;
            DirectoryInfo outPutDicectory = new DirectoryInfo(txtFilePath.Text);
            if (!String.IsNullOrEmpty(Path.GetPathRoot(txtFilePath.Text)))
            {
                if (!(outPutDicectory.Exists))
                {
                    if (MessageBox.Show(ServiceRepository.MainformService, Resources.Message_DirectoryCreate, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        try
                        {
                            outPutDicectory.Create();
                            isValidPath = true;
                        }
                        catch (Exception)
                        {
                            isValidPath = false;
                        }
                    }
                }
                else
                {
                    isValidPath = true;
                }
            }

            if (isValidPath)
            {
                // Normalises to a trailing backslash, e.g. "C:\Reports" becomes "C:\Reports\"; an
                // existing trailing backslash is left alone.
                OlmBiDirectionalFileCreatorObject.FileDirectory = outPutDicectory.ToString();
                if (!OlmBiDirectionalFileCreatorObject.FileDirectory.EndsWith("\\"))
                    OlmBiDirectionalFileCreatorObject.FileDirectory += "\\";
            }
            return isValidPath;
        }

        /// <summary>
        /// Returns true when every required field is non-blank. Prefix and suffix are required only
        /// for auto naming; the null checks come before Trim, so Trim never runs on null.
        /// </summary>
        private bool ExistEmptyInput()
        {
            bool insertSuccess = false;

            string path = txtFilePath.Text;
            bool isAuto = rbtnAutoNaming.Checked;
            string prefix = txtPrefix.Text;
            string suffix = txtSuffix.Text;
            string extension = lbl_extension.Text;

            if (path != null && (isAuto == false || prefix != null) && (isAuto == false || suffix != null) && extension != null)
            {
                // Whitespace counts as empty: in auto mode a prefix of "  " trims to "" and the
                // method returns false.
                if (path.Trim() != String.Empty && 
                    (isAuto == false || prefix.Trim() != String.Empty)
                    && (isAuto == false || suffix.Trim() !=  String.Empty)
                    && extension.Trim() != String.Empty )
                {
                    insertSuccess = true;
                }
            }
            return insertSuccess;
        }

        /// <summary>
        /// All four naming radios share this handler, so it fires for both the button being
        /// unchecked and the one being checked. Each pass resets to a locked, empty prefix before
        /// applying the checked option.
        /// </summary>
        private void fileNameOption_CheckedChanged(object sender, EventArgs e)
        {
            cmbBox_Separatingcharacter.Enabled = false;
            txtPrefix.Enabled = false;
            txtPrefix.Text = string.Empty;
            txtSuffix.Enabled = false;
            if (rbtnAToBFileName.Checked)
            {
                txtPrefix.Text = Resources.ABFileName;
            }
            else if (rbtnBToAFileName.Checked)
            {
                txtPrefix.Text = Resources.BAFileName;
            }
            else if (rdb_Identifier.Checked)
            {
                EnlistIdentifier();
            }
            else if (rbtnAutoNaming.Checked)
            {
                // Auto naming clears and unlocks the prefix but keeps the suffix text, which
                // txtSuffix_Leave keeps five-digit padded.
                txtPrefix.Enabled = true;
                txtPrefix.Text = string.Empty;
                txtSuffix.Enabled = true;
            }
        }

        /// <summary>
        /// Derives a prefix from the first selected measurement's identifiers when exactly one pair
        /// is matched; otherwise clears both boxes.
        /// </summary>
        private void EnlistIdentifier()
        {
            if (matchedFiles.Count == 1)
            {
                int i = 1;
                var faService = ServiceRepository.FastReporterHaService;
                var matchingService = faService.GetService<IMatchedWindow>();
                ResourceManager rm = faService.GetService<ResourceManager>();
                cmbBox_Separatingcharacter.Enabled = true;
                // Assumes at least one selected measurement, since the prefix is read from element
                // 0.
                List<IMeasurement> selectedList = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
                foreach (DataRow matchedFileName in matchingService.MatchedMeasurements.Rows)
                {

                    // i stays 1, so a single-row table exits at once and keeps the current prefix;
                    // with more rows the loop runs until a row's identifier differs from the
                    // prefix.
                    if (i == matchingService.MatchedMeasurements.Rows.Count)
                    {
                        break;
                    }
                    // The column name comes from the resource manager, while the measurement field
                    // below uses the literal key "Identifiers".
                    string oldFileName = matchedFileName[rm.GetString("Identifiers")].ToString();
                    if(txtPrefix.Text != oldFileName)
                    {
                        txtPrefix.Text = selectedList[0].MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                        // Spaces are removed before ";" becomes the current separator: "Fiber
                        // 1;Port 2" becomes "Fiber1;Port2" and then "Fiber1-Port2".
                        txtPrefix.Text = txtPrefix.Text.Replace(" ", string.Empty);
                        txtPrefix.Text = txtPrefix.Text.Replace(";", changedIdentifier);
                        break;
                    }
                }
            }
            else
            {
                txtPrefix.Text = string.Empty;
                txtSuffix.Text = string.Empty;
                cmbBox_Separatingcharacter.Enabled = true;
            }
        }

        #endregion

        #region Bi-Directional File creation

        /// <summary>
        /// Public entry after the dialog returns OK. ShowDialog below blocks until the bar closes,
        /// and the work runs from the bar's Shown event, so the bar is on screen before the first
        /// pair starts.
        /// </summary>
        public void DoBidirectionalCreation()
        {
            SetBiDirectionalFileCreatorObjectProperties();
            // Resetting to plain No means the first existing file prompts again rather than
            // reusing a "to all" answer from an earlier run.
            wantToOverwriteDialogResult = Resources.No;

            if (createdBidirectionalMatchFilesPair == null)
            {
                createdBidirectionalMatchFilesPair = new List<MatchedFilePair>();
            }
            else
            {
                createdBidirectionalMatchFilesPair.Clear();
            }
            this.DialogResult = DialogResult.OK;
            // The bar is shown modally on the main form, and CreateBiDirectionalFiles advances its
            // Value by one for each processed pair.
            ActivityBar = new ActivityBar(Resources.ActivityBarMessage,0, matchedFiles.Count, ServiceRepository.MainformService);
            ActivityBar.Owner = ServiceRepository.MainformService;
            ActivityBar.Shown += activityBarProject_Shown; 
            ActivityBar.IsCancelSupported = true;
            ActivityBar.CancelButtonClick += activityBar_CancelButtonClick;
            ActivityBar.TopMost = false;
            ActivityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

        /// <summary>
        /// Copies control state into the shared creator object, so SetDefaultText restores these
        /// choices the next time the form opens.
        /// </summary>
        private void SetBiDirectionalFileCreatorObjectProperties()
        {
            OlmBiDirectionalFileCreatorObject.FileExtension = lbl_extension.Text;
            if (chkBoxDonotdisplaydialog.Checked == Settings.Default.DisplayCreateBidirDialog)
            {
                Settings.Default.DisplayCreateBidirDialog = chkBoxDonotdisplaydialog.Checked;
                Settings.Default.Save();
            }
            if (rbtnAToBFileName.Checked)
            {
                OlmBiDirectionalFileCreatorObject.FileNameType = "ABName";
            }
            else if (rbtnBToAFileName.Checked)
            {
                OlmBiDirectionalFileCreatorObject.FileNameType = "BAName";
            }
            else if (rdb_Identifier.Checked)
            {
                OlmBiDirectionalFileCreatorObject.FileNameType = "Identifier";
                OlmBiDirectionalFileCreatorObject.AutoNamePrefix = txtPrefix.Text;
                OlmBiDirectionalFileCreatorObject.AutoNameSuffix = txtSuffix.Text;
                // The combo uses DropDownList style and ComboBoxList selects index 0, so
                // SelectedItem is set here.
                OlmBiDirectionalFileCreatorObject.IdentifierSeparator = cmbBox_Separatingcharacter.SelectedItem.ToString();
            }
            else
            {
                OlmBiDirectionalFileCreatorObject.FileNameType = "AutoName";
                OlmBiDirectionalFileCreatorObject.AutoNamePrefix = txtPrefix.Text;
                OlmBiDirectionalFileCreatorObject.AutoNameSuffix = txtSuffix.Text;
            }

            if (rbtnCopyAToBDocumentation.Checked)
            {
                OlmBiDirectionalFileCreatorObject.DocumentationTypeSupported = "atobdocumentationsupported";
            }
            else if (rbtnCopyBToADocumentation.Checked)
            {
                OlmBiDirectionalFileCreatorObject.DocumentationTypeSupported = "btoadocumentationsupported";
            }
            if (rbtnCopyAToBThresholds.Checked)
            {
                OlmBiDirectionalFileCreatorObject.ThresholdTypeSupported = "atobthresholdsupported";
            }
            else if (rbtnCopyBToAThesholds.Checked)
            {
                OlmBiDirectionalFileCreatorObject.ThresholdTypeSupported = "btoadocumentationsupported";
            }
            OlmBiDirectionalFileCreatorObject.KeepOriginalFilesInProject = chkboxKeepOriginal.Checked;
        }

        /// <summary>
        /// Only clears the flag; the loops stop before their next pair, and the results made so far
        /// are still applied.
        /// </summary>
        private void activityBar_CancelButtonClick(object sender, EventArgs e)
        {
            continueBiDirectionalFilesCreation = false;
        }

        /// <summary>
        /// Runs the file loop once the bar is visible; awaiting keeps the bar's message loop
        /// responsive between awaited steps.
        /// </summary>
        private async void activityBarProject_Shown(object sender, EventArgs e)
        {
            await CreateBiDirectionalFiles();
        }

        private async void activityBarProjectVirtualBidir_Shown(object sender, EventArgs e)
        {
            await CreateVirtualBdrList();
        }

        /// <summary>
        /// The options form closes first; the bar is owned by the main form and stays up. With auto
        /// naming the suffix seeds the counter ("00007" gives 7, unparsable text gives 0); other
        /// modes pass -1.
        /// </summary>
        private async Task CreateBiDirectionalFiles()
        {
            Close();
            int fileSuffix = -1;
            if (rbtnAutoNaming.Checked)
            {
                int.TryParse(OlmBiDirectionalFileCreatorObject.AutoNameSuffix, out fileSuffix);
            }
            int currentFileCount = 0;
            ActivityBar.SetMessage = Resources.iOLMBidirectionalFileCreation;
            continueBiDirectionalFilesCreation = true;
            foreach (MatchedFilePair matchFile in matchedFiles)
            {
                // Pairs missing a side are skipped and do not move the progress bar.
                if (matchFile.DataAbMeasurement != null && matchFile.DataBaMeasurement != null)
                {
                    string outputBidirectionalFile = CreateBidirectionalMeasurements.CreateBiDirectionalFilePathUsingOption(fileSuffix, matchFile.DataAbMeasurement, matchFile.DataBaMeasurement, rbtnAToBFileName.Checked, rbtnBToAFileName.Checked, rdb_Identifier.Checked);
                    if (!continueBiDirectionalFilesCreation)
                    {
                        break;
                    }
                    // The returned counter goes up only when a file was produced, so a failed pair
                    // does not use up a suffix number.
                    fileSuffix = await CreateBdrFile(fileSuffix, matchFile, outputBidirectionalFile, BdrFileMessage.CreateBidirMenu);
                    // DoEvents lets the bar repaint and handle Cancel clicks between pairs.
                    Application.DoEvents();
                    ActivityBar.Value = ++currentFileCount;
                    ActivityBar.Update();
                    Application.DoEvents();
                }
            }
            // Results are applied even after a cancel, and then the bar is closed.
            AddOrRemoveFiles();
            CloseActivityBar();
        }

        /// <summary>
        /// ForceFinish before Close finishes the bar even when skipped pairs left it short of its
        /// maximum.
        /// </summary>
        private void CloseActivityBar()
        {
            if(ActivityBar != null)
            {
                ActivityBar.ForceFinish();
                ActivityBar.Close();
            }
        }

        /// <summary>
        /// Creates files for the current options without the dialog and replaces each source pair
        /// in the caller's list with the new measurements; the same list instance is changed and
        /// returned.
        /// </summary>
        internal List<IMeasurement> CreateBiDirectionalFiles(List<IMeasurement> selectedMeasurements)
        {
            ActivityBar = new ActivityBar(Resources.Create_BidirectionFile_ActivityBar_Line1);
            ActivityBar.ProgressBarStyle = BaseProgressBarStyle.Marquee;
            ActivityBar.IsCancelSupported = false;
            ActivityBar.Text = Resources.Create_BidirectionFile_ActivityBar;
            ActivityBar.Owner = ServiceRepository.MainformService;
            ActivityBar.Shown += activityBarProjectVirtualBidir_Shown;
            // On the UI thread the work runs from the modal marquee bar's Shown event; otherwise
            // the calling thread blocks on CreateVirtualBdrList directly.
            if (!ServiceRepository.HaViewControllerService.MainForm.InvokeRequired)
            {
                ActivityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            }
            else
            {

                CreateVirtualBdrList().GetAwaiter().GetResult();
            }
            // Example: [A, B, X] where pair (A, B) produced file F: F's first measurement goes in
            // at A's index to give [F, A, B, X], then A and B are removed to give [F, X].
            foreach (MatchedFilePair matchedFilePair in createdBidirectionalMatchFilesPair)
            {
                IMeasurement abResultToRemove = matchedFilePair.DataAbMeasurement;
                int indexToInsert = selectedMeasurements.IndexOf(abResultToRemove);
                Application.DoEvents();

                // Several files for one pair are each inserted at the same index, so they end up
                // in reverse order; if A is not in the list, nothing is inserted but the removals
                // still run.
                if (indexToInsert >= 0)
                {
                    foreach (ITestFile testFile in matchedFilePair.BiDirectionalFileList)
                    {
                        selectedMeasurements.Insert(indexToInsert, testFile.Measurements[0]);
                    }
                }
                selectedMeasurements.Remove(abResultToRemove);
                IMeasurement baResultToRemove = matchedFilePair.DataBaMeasurement;
                selectedMeasurements.Remove(baResultToRemove);
            }
            return selectedMeasurements;
        }

        /// <summary>
        /// Same loop as CreateBiDirectionalFiles but tagged SaveAsMenu, with no progress updates
        /// and no AddOrRemoveFiles; results stay in createdBidirectionalMatchFilesPair for the
        /// caller to splice in.
        /// </summary>
        private async Task CreateVirtualBdrList()
        {
            
                continueBiDirectionalFilesCreation = true;
                // This path does not pass through DoBidirectionalCreation, so it copies the
                // control options itself before building any path.
                SetBiDirectionalFileCreatorObjectProperties();

                if (createdBidirectionalMatchFilesPair == null)
                {
                    createdBidirectionalMatchFilesPair = new List<MatchedFilePair>();
                }
                else
                {
                    createdBidirectionalMatchFilesPair.Clear();
                }
                int fileSuffix = -1;
                if (rbtnAutoNaming.Checked)
                {
                    int.TryParse(OlmBiDirectionalFileCreatorObject.AutoNameSuffix, out fileSuffix);
                }
                foreach (MatchedFilePair matchFile in matchedFiles)
                {
                    if (matchFile.DataAbMeasurement != null && matchFile.DataBaMeasurement != null)
                    {
                        Application.DoEvents();
                        if (!continueBiDirectionalFilesCreation)
                        {
                            break;
                        }
                        string outputBidirectionalFile = CreateBidirectionalMeasurements.CreateBiDirectionalFilePathUsingOption(fileSuffix, matchFile.DataAbMeasurement, matchFile.DataBaMeasurement, rbtnAToBFileName.Checked, rbtnBToAFileName.Checked, rdb_Identifier.Checked);

                        fileSuffix = await CreateBdrFile(fileSuffix, matchFile, outputBidirectionalFile, BdrFileMessage.SaveAsMenu);
                    }
                }
                CloseActivityBar();
        }

        /// <summary>
        /// Example: counter 7, pair fails, returns 7; next pair succeeds, it is recorded and 8 is
        /// returned.
        /// </summary>
        private async Task<int> CreateBdrFile(int fileCount, MatchedFilePair matchedFile, string biDirectionalFilePath, BdrFileMessage bdrFileMessage)
        {
            List<ITestFile> biDirectionalFileList = await StartBiDirectionalAnalysis(matchedFile, biDirectionalFilePath, bdrFileMessage);
            // An empty list means the creation threw, returned null, or produced nothing, so the
            // pair is left out of the results.
            if (biDirectionalFileList.Count <= 0)
            {
                return fileCount;
            }
            MatchedFilePair matchedFilePair = new MatchedFilePair();
            matchedFilePair.DataAbMeasurement = matchedFile.DataAbMeasurement;
            matchedFilePair.DataBaMeasurement = matchedFile.DataBaMeasurement;
            matchedFilePair.BiDirectionalFileList = biDirectionalFileList;
            createdBidirectionalMatchFilesPair.Add(matchedFilePair);
            fileCount++;

            return fileCount;
        }

        /// <summary>
        /// Queues the source files for removal unless originals are kept, and adds every new file.
        /// Every recorded pair has at least one file, so testFiles is empty only when nothing was
        /// created, and then filesToRemove is empty too.
        /// </summary>
        private void AddOrRemoveFiles()
        {
            List<string> filesToRemove = new List<string>();
            List<ITestFile> testFiles = new List<ITestFile>();
            foreach (MatchedFilePair createdMatchedFilePair in createdBidirectionalMatchFilesPair)
            {
                if (!OlmBiDirectionalFileCreatorObject.KeepOriginalFilesInProject)
                {
                    // Partially loaded source files are unlocked before their names are queued for
                    // removal from the files window.
                    if (createdMatchedFilePair.DataAbMeasurement.TestFile is IPartialLoad)
                        ((IPartialLoad)createdMatchedFilePair.DataAbMeasurement.TestFile).FileUnlock();

                    if (createdMatchedFilePair.DataBaMeasurement.TestFile is IPartialLoad)
                        ((IPartialLoad)createdMatchedFilePair.DataBaMeasurement.TestFile).FileUnlock();

                    filesToRemove.Add(createdMatchedFilePair.DataAbMeasurement.TestFile.FileName);
                    filesToRemove.Add(createdMatchedFilePair.DataBaMeasurement.TestFile.FileName);
                }
                // A pair may also name an in-memory file to drop; it is removed even when
                // originals are kept.
                if (createdMatchedFilePair.InMemoryBdrToRemoveList != null)
                {
                    filesToRemove.Add(createdMatchedFilePair.InMemoryBdrToRemoveList.FileName);
                }
                testFiles.AddRange(createdMatchedFilePair.BiDirectionalFileList);
            }

            if (testFiles.Count > 0)
            {
                // One call removes and adds everything together; with nothing created, the view is
                // only refreshed for the current selection.
                ServiceRepository.FilesWindowServices.UpdateFileWindowData(filesToRemove, testFiles, true, true);
            }
            else
            {
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
        }

        /// <summary>
        /// Any exception is turned into an empty list plus at most one dialog, so one bad pair does
        /// not stop the loop.
        /// </summary>
        private async Task<List<ITestFile>> StartBiDirectionalAnalysis(MatchedFilePair matchFile, string outputBidirectionalFile, BdrFileMessage bdrFileMessage)
        {
            List<ITestFile> biDirectionalFileList = new List<ITestFile>();
            try
            {
                // SaveFile is passed in as the save callback, so overwrite prompts and save errors
                // come from this form.
                ITestFile result = await CreateBidirectionalMeasurements.CreateVirtualBdr(outputBidirectionalFile, matchFile.DataAbMeasurement, matchFile.DataBaMeasurement, bdrFileMessage, rbtnCopyAToBDocumentation.Checked, SaveFile);
                if (result != null)
                    biDirectionalFileList.Add(result);
            }
            catch (Exception ex)
            {
                // With several pairs the dialog offers "OK to All"; it is skipped once isOkToAll
                // is set or while OlmFileProcessing.IsVirtualBdrMsgDisplay is true, and that flag
                // is reset to false after showing.
                if (matchedFiles.Count > 1)
                {
                    if (!isOkToAll && !OlmFileProcessing.IsVirtualBdrMsgDisplay)
                    {
                        string errorMessageForVBDR = GetErrorMessage(matchFile, ex.Message);

                        string msgboxTitle = GetMessageBoxTitle(bdrFileMessage);

                        var result = new MessageDialog(System.Drawing.SystemIcons.Information, msgboxTitle, errorMessageForVBDR, CommonResources.Ok, new[] { CommonResources.Ok, CommonResources.OkToAll});
                        result.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        OlmFileProcessing.IsVirtualBdrMsgDisplay = false;
                        if (result.SelectedButtonText.Equals(CommonResources.OkToAll))
                        {
                            this.isOkToAll = true;
                        }
                    }
                }
                else
                {
                    string errorMessageForVBDR = GetErrorMessage(matchFile, ex.Message);

                    string msgboxTitle = GetMessageBoxTitle(bdrFileMessage);
                    if (!OlmFileProcessing.IsVirtualBdrMsgDisplay)
                    {
                        var result = new MessageDialog(System.Drawing.SystemIcons.Information, msgboxTitle, errorMessageForVBDR, CommonResources.Ok, new[] { CommonResources.Ok });
                        result.ShowDialog();
                        OlmFileProcessing.IsVirtualBdrMsgDisplay = false;
                    }
                }
            }
            return biDirectionalFileList;
        }

        /// <summary>
        /// SaveAsMenu (the list path) gets the virtual-file title; every other value gets the
        /// bidirectional-creation title.
        /// </summary>
        private string GetMessageBoxTitle(BdrFileMessage bdrFileMessage)
        {
            if (bdrFileMessage == BdrFileMessage.SaveAsMenu)
            {
                return CommonResources.VirtualFileCreationError;
            }
            return CommonResources.BidirectionalCreationError;
        }

        /// <summary>
        /// The format arguments fill {0} to {4} in order: A file name, A identifier, B file name, B
        /// identifier, exception message. The identifiers use the raw Value, not DisplayValue.
        /// </summary>
        private string GetErrorMessage(MatchedFilePair matchFile, string message)
        {
            string fileNameA;
            string fileNameB;
            string labelA;
            string labelB;

            fileNameA = Path.GetFileName(matchFile.DataAbMeasurement.TestFile.FileName);
            fileNameB = Path.GetFileName(Path.GetFileName(matchFile.DataBaMeasurement.TestFile.FileName));
            labelA = matchFile.DataAbMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();
            labelB = matchFile.DataBaMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();

            string error = string.Format(CommonResources.VirtualBdrError_Message, fileNameA, labelA, fileNameB, labelB, message);
            return error;
        }

        /// <summary>
        /// The save callback returns true only when SaveAs reports Successful. A new file always
        /// saves; an existing file saves only on Yes or Yes to All, and No or No to All returns
        /// false without writing.
        /// </summary>
        private bool SaveFile(string fileOut, OlmData olmData)
        {
            bool isSaveSuccess = false;

            bool doesFileExists = false;
            if (File.Exists(fileOut))
            {
                string outFileName = Path.GetFileName(fileOut);

                doesFileExists = true;
                // After a "to all" answer no more prompts appear: answering No to All on the first
                // of three existing files skips all three silently.
                if (wantToOverwriteDialogResult != Resources.YesToAll && wantToOverwriteDialogResult != Resources.NoToAll)
                {
                    wantToOverwriteDialogMessage = string.Format(Resources.Message_SaveAsFileExist, outFileName);
                    wantToOverwriteDialog = new MessageDialog(System.Drawing.SystemIcons.Information, Resources.ConfirmFileReplacement, wantToOverwriteDialogMessage, Resources.No, new[] { Resources.Yes, Resources.YesToAll, Resources.No, Resources.NoToAll });
                    if (ActivityBar != null)
                    {
                        // Owning the prompt by the bar keeps it above the bar while the loop waits
                        // on it.
                        wantToOverwriteDialog.Owner = ActivityBar;
                    }
                    wantToOverwriteDialog.ShowDialog();
                    wantToOverwriteDialogResult = wantToOverwriteDialog.SelectedButtonText;
                }
            }

            if (wantToOverwriteDialogResult == Resources.Yes || wantToOverwriteDialogResult == Resources.YesToAll || doesFileExists == false)
            {
                try
                {
                    string errorMessage;
                    if ((OlmFileProcessing.SaveAs(olmData, fileOut, out errorMessage)) == FileSaveStatus.Successful)
                    {
                        isSaveSuccess = true;
                    }
                    else if (!string.IsNullOrEmpty(errorMessage))
                    {
                        MessageBox.Show(ServiceRepository.MainformService, errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    if (ActivityBar != null) 
                    {
                        MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(ServiceRepository.MainformService, ex.Message);
                    }
                    isSaveSuccess = false;
                }
            }

            return isSaveSuccess;
        }

        #endregion

        /// <summary>
        /// In identifier mode every occurrence of the previous separator in the prefix becomes the
        /// new one, e.g. "Fiber1-Port2" becomes "Fiber1,Port2" when "," is chosen. The replacement
        /// is plain text, so any other occurrence of the old separator changes too.
        /// </summary>
        private void cmbBox_SeparatingCharacter_SelectedValueChanged(object sender, EventArgs e)
        {
            if (rdb_Identifier.Checked)
            {
                if (cmbBox_Separatingcharacter.SelectedItem.ToString() == "-")
                {
                    txtPrefix.Text = txtPrefix.Text.Replace(changedIdentifier, "-");
                    changedIdentifier = "-";
                }
                else if (cmbBox_Separatingcharacter.SelectedItem.ToString() == CommonResources.Space)
                {
                    txtPrefix.Text = txtPrefix.Text.Replace(changedIdentifier, " ");
                    changedIdentifier = " ";
                }
                else if (cmbBox_Separatingcharacter.SelectedItem.ToString() == ",")
                {
                    txtPrefix.Text = txtPrefix.Text.Replace(changedIdentifier, ",");
                    changedIdentifier = ",";
                }
                else if (cmbBox_Separatingcharacter.SelectedItem.ToString() == ";")
                {
                    txtPrefix.Text = txtPrefix.Text.Replace(changedIdentifier, ";");
                    changedIdentifier = ";";
                }
                else
                {
                    txtPrefix.Text = txtPrefix.Text;
                }
            }
        }

        /// <summary>
        /// Setting Handled drops the character before it reaches the box; text pasted in is not
        /// filtered here and is checked by txtPrefix_Leave.
        /// </summary>
        private void txtPrefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch(e.KeyChar.ToString(), patternToMatchForPrefix))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only digits and backspace get through; other control characters such as Ctrl+C's also
        /// match the pattern and are dropped.
        /// </summary>
        private void txtSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch(e.KeyChar.ToString(), patternToMatch))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Removes the padding for editing: "00042" becomes "42", and unparsable text becomes "0".
        /// </summary>
        private void txtSuffix_Enter(object sender, EventArgs e)
        {
            int.TryParse(this.txtSuffix.Text, out suffixCount);
            this.txtSuffix.Text = suffixCount.ToString();
        }
        /// <summary>
        /// Pads to five digits: "42" becomes "00042", while "123456" stays as it is. Empty or
        /// out-of-range text becomes "00000", so the suffix is never blank once focus leaves the
        /// box.
        /// </summary>
        private void txtSuffix_Leave(object sender, EventArgs e)
        {
            if (int.TryParse(this.txtSuffix.Text, out suffixCount))
            {
                this.txtSuffix.Text = suffixCount.ToString("D5");
            }
            else
            {
                suffixCount = 0;
                this.txtSuffix.Text = suffixCount.ToString("D5");
            }

        }

        /// <summary>
        /// Only wired to txtPrefix, so the cast is to that box. An empty value is allowed here;
        /// ExistEmptyInput decides whether empty is acceptable.
        /// </summary>
        private void txtPrefix_Leave(object sender, EventArgs e)
        {
            string userInput = ((TextBox)sender).Text;
            if (userInput != string.Empty)
            {
                if (!IsValidFilename(userInput))
                {
                    MessageDialog messageDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, Resources.InvalidValue,
                        Resources.Ok, new string[] { Resources.Ok });
                    messageDialog.ShowDialog(this);
                    this.txtPrefix.Text = string.Empty;
                    return;
                }
            }
        }

        /// <summary>
        /// Rejects the characters " ? * / &lt; &gt; and allows anything else, including the empty
        /// string.
        /// </summary>
        private bool IsValidFilename(string testName)
        {
            if (testName.Contains("\"") || testName.Contains("?") || testName.Contains("*") ||  testName.Contains("/") || testName.Contains("\"") || testName.Contains("<") || testName.Contains(">"))
            {
                return false;
            }

            return true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Stays null in this form, so Dispose only runs the base cleanup.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Holds the auto-naming start number, which txtSuffix_Leave keeps zero-padded.
        /// </summary>
        private System.Windows.Forms.TextBox txtSuffix;
        /// <summary>
        /// Shows the fixed A-to-B or B-to-A name, the identifier-derived prefix, or the user's
        /// auto-name prefix, depending on the checked naming radio.
        /// </summary>
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_Suffix;
        private System.Windows.Forms.Label lbl_Prefix;
        private System.Windows.Forms.RadioButton rbtnAutoNaming;
        private System.Windows.Forms.RadioButton rdb_Identifier;
        private System.Windows.Forms.RadioButton rbtnBToAFileName;
        private System.Windows.Forms.RadioButton rbtnAToBFileName;
        /// <summary>
        /// A label, so the extension cannot be edited here; its text is stored as FileExtension.
        /// </summary>
        private System.Windows.Forms.Label lbl_extension;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// DropDownList style keeps SelectedItem to one of the four separators added by
        /// ComboBoxList.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBox_Separatingcharacter;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtnCopyBToADocumentation;
        private System.Windows.Forms.RadioButton rbtnCopyAToBDocumentation;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbtnCopyBToAThesholds;
        public System.Windows.Forms.RadioButton rbtnCopyAToBThresholds;
        private System.Windows.Forms.CheckBox chkboxKeepOriginal;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Its checked state is the inverse of the DisplayCreateBidirDialog setting.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBoxDonotdisplaydialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resources via ApplyResources. AcceptButton and
        /// CancelButton map Enter and Esc to OK and Cancel, and the four naming radios share one
        /// CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OlmBidirectionalCreationForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbBox_Separatingcharacter = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rbtnAutoNaming = new System.Windows.Forms.RadioButton();
            this.rdb_Identifier = new System.Windows.Forms.RadioButton();
            this.rbtnBToAFileName = new System.Windows.Forms.RadioButton();
            this.rbtnAToBFileName = new System.Windows.Forms.RadioButton();
            this.lbl_extension = new System.Windows.Forms.Label();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_Suffix = new System.Windows.Forms.Label();
            this.lbl_Prefix = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtnCopyBToADocumentation = new System.Windows.Forms.RadioButton();
            this.rbtnCopyAToBDocumentation = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbtnCopyBToAThesholds = new System.Windows.Forms.RadioButton();
            this.rbtnCopyAToBThresholds = new System.Windows.Forms.RadioButton();
            this.chkboxKeepOriginal = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkBoxDonotdisplaydialog = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFilePath
            // 
            this.txtFilePath.AccessibleDescription = null;
            this.txtFilePath.AccessibleName = null;
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.BackgroundImage = null;
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.AccessibleDescription = null;
            this.btnSelectFolder.AccessibleName = null;
            resources.ApplyResources(this.btnSelectFolder, "btnSelectFolder");
            this.btnSelectFolder.BackgroundImage = null;
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.cmbBox_Separatingcharacter);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.rbtnAutoNaming);
            this.groupBox1.Controls.Add(this.rdb_Identifier);
            this.groupBox1.Controls.Add(this.rbtnBToAFileName);
            this.groupBox1.Controls.Add(this.rbtnAToBFileName);
            this.groupBox1.Controls.Add(this.lbl_extension);
            this.groupBox1.Controls.Add(this.txtSuffix);
            this.groupBox1.Controls.Add(this.txtPrefix);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lbl_Suffix);
            this.groupBox1.Controls.Add(this.lbl_Prefix);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbBox_Separatingcharacter
            // 
            this.cmbBox_Separatingcharacter.AccessibleDescription = null;
            this.cmbBox_Separatingcharacter.AccessibleName = null;
            resources.ApplyResources(this.cmbBox_Separatingcharacter, "cmbBox_Separatingcharacter");
            this.cmbBox_Separatingcharacter.BackgroundImage = null;
            this.cmbBox_Separatingcharacter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_Separatingcharacter.FormattingEnabled = true;
            this.cmbBox_Separatingcharacter.Name = "cmbBox_Separatingcharacter";
            this.cmbBox_Separatingcharacter.SelectedValueChanged += new System.EventHandler(this.cmbBox_SeparatingCharacter_SelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // rbtnAutoNaming
            // 
            this.rbtnAutoNaming.AccessibleDescription = null;
            this.rbtnAutoNaming.AccessibleName = null;
            resources.ApplyResources(this.rbtnAutoNaming, "rbtnAutoNaming");
            this.rbtnAutoNaming.BackgroundImage = null;
            this.rbtnAutoNaming.Name = "rbtnAutoNaming";
            this.rbtnAutoNaming.TabStop = true;
            this.rbtnAutoNaming.UseVisualStyleBackColor = true;
            this.rbtnAutoNaming.CheckedChanged += new System.EventHandler(this.fileNameOption_CheckedChanged);
            // 
            // rdb_Identifier
            // 
            this.rdb_Identifier.AccessibleDescription = null;
            this.rdb_Identifier.AccessibleName = null;
            resources.ApplyResources(this.rdb_Identifier, "rdb_Identifier");
            this.rdb_Identifier.BackgroundImage = null;
            this.rdb_Identifier.Name = "rdb_Identifier";
            this.rdb_Identifier.TabStop = true;
            this.rdb_Identifier.UseVisualStyleBackColor = true;
            this.rdb_Identifier.CheckedChanged += new System.EventHandler(this.fileNameOption_CheckedChanged);
            // 
            // rbtnBToAFileName
            // 
            this.rbtnBToAFileName.AccessibleDescription = null;
            this.rbtnBToAFileName.AccessibleName = null;
            resources.ApplyResources(this.rbtnBToAFileName, "rbtnBToAFileName");
            this.rbtnBToAFileName.BackgroundImage = null;
            this.rbtnBToAFileName.Name = "rbtnBToAFileName";
            this.rbtnBToAFileName.TabStop = true;
            this.rbtnBToAFileName.UseVisualStyleBackColor = true;
            this.rbtnBToAFileName.CheckedChanged += new System.EventHandler(this.fileNameOption_CheckedChanged);
            // 
            // rbtnAToBFileName
            // 
            this.rbtnAToBFileName.AccessibleDescription = null;
            this.rbtnAToBFileName.AccessibleName = null;
            resources.ApplyResources(this.rbtnAToBFileName, "rbtnAToBFileName");
            this.rbtnAToBFileName.BackgroundImage = null;
            this.rbtnAToBFileName.Name = "rbtnAToBFileName";
            this.rbtnAToBFileName.TabStop = true;
            this.rbtnAToBFileName.UseVisualStyleBackColor = true;
            this.rbtnAToBFileName.CheckedChanged += new System.EventHandler(this.fileNameOption_CheckedChanged);
            // 
            // lbl_extension
            // 
            this.lbl_extension.AccessibleDescription = null;
            this.lbl_extension.AccessibleName = null;
            resources.ApplyResources(this.lbl_extension, "lbl_extension");
            this.lbl_extension.Name = "lbl_extension";
            // 
            // txtSuffix
            // 
            this.txtSuffix.AccessibleDescription = null;
            this.txtSuffix.AccessibleName = null;
            resources.ApplyResources(this.txtSuffix, "txtSuffix");
            this.txtSuffix.BackgroundImage = null;
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Leave += new System.EventHandler(this.txtSuffix_Leave);
            this.txtSuffix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuffix_KeyPress);
            this.txtSuffix.Enter += new System.EventHandler(this.txtSuffix_Enter);
            // 
            // txtPrefix
            // 
            this.txtPrefix.AccessibleDescription = null;
            this.txtPrefix.AccessibleName = null;
            resources.ApplyResources(this.txtPrefix, "txtPrefix");
            this.txtPrefix.BackgroundImage = null;
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Leave += new System.EventHandler(this.txtPrefix_Leave);
            this.txtPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrefix_KeyPress);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lbl_Suffix
            // 
            this.lbl_Suffix.AccessibleDescription = null;
            this.lbl_Suffix.AccessibleName = null;
            resources.ApplyResources(this.lbl_Suffix, "lbl_Suffix");
            this.lbl_Suffix.Name = "lbl_Suffix";
            // 
            // lbl_Prefix
            // 
            this.lbl_Prefix.AccessibleDescription = null;
            this.lbl_Prefix.AccessibleName = null;
            resources.ApplyResources(this.lbl_Prefix, "lbl_Prefix");
            this.lbl_Prefix.Name = "lbl_Prefix";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.rbtnCopyBToADocumentation);
            this.groupBox2.Controls.Add(this.rbtnCopyAToBDocumentation);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbtnCopyBToADocumentation
            // 
            this.rbtnCopyBToADocumentation.AccessibleDescription = null;
            this.rbtnCopyBToADocumentation.AccessibleName = null;
            resources.ApplyResources(this.rbtnCopyBToADocumentation, "rbtnCopyBToADocumentation");
            this.rbtnCopyBToADocumentation.BackgroundImage = null;
            this.rbtnCopyBToADocumentation.Name = "rbtnCopyBToADocumentation";
            this.rbtnCopyBToADocumentation.TabStop = true;
            this.rbtnCopyBToADocumentation.UseVisualStyleBackColor = true;
            // 
            // rbtnCopyAToBDocumentation
            // 
            this.rbtnCopyAToBDocumentation.AccessibleDescription = null;
            this.rbtnCopyAToBDocumentation.AccessibleName = null;
            resources.ApplyResources(this.rbtnCopyAToBDocumentation, "rbtnCopyAToBDocumentation");
            this.rbtnCopyAToBDocumentation.BackgroundImage = null;
            this.rbtnCopyAToBDocumentation.Name = "rbtnCopyAToBDocumentation";
            this.rbtnCopyAToBDocumentation.TabStop = true;
            this.rbtnCopyAToBDocumentation.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.rbtnCopyBToAThesholds);
            this.groupBox3.Controls.Add(this.rbtnCopyAToBThresholds);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbtnCopyBToAThesholds
            // 
            this.rbtnCopyBToAThesholds.AccessibleDescription = null;
            this.rbtnCopyBToAThesholds.AccessibleName = null;
            resources.ApplyResources(this.rbtnCopyBToAThesholds, "rbtnCopyBToAThesholds");
            this.rbtnCopyBToAThesholds.BackgroundImage = null;
            this.rbtnCopyBToAThesholds.Name = "rbtnCopyBToAThesholds";
            this.rbtnCopyBToAThesholds.TabStop = true;
            this.rbtnCopyBToAThesholds.UseVisualStyleBackColor = true;
            // 
            // rbtnCopyAToBThresholds
            // 
            this.rbtnCopyAToBThresholds.AccessibleDescription = null;
            this.rbtnCopyAToBThresholds.AccessibleName = null;
            resources.ApplyResources(this.rbtnCopyAToBThresholds, "rbtnCopyAToBThresholds");
            this.rbtnCopyAToBThresholds.BackgroundImage = null;
            this.rbtnCopyAToBThresholds.Name = "rbtnCopyAToBThresholds";
            this.rbtnCopyAToBThresholds.TabStop = true;
            this.rbtnCopyAToBThresholds.UseVisualStyleBackColor = true;
            // 
            // chkboxKeepOriginal
            // 
            this.chkboxKeepOriginal.AccessibleDescription = null;
            this.chkboxKeepOriginal.AccessibleName = null;
            resources.ApplyResources(this.chkboxKeepOriginal, "chkboxKeepOriginal");
            this.chkboxKeepOriginal.BackgroundImage = null;
            this.chkboxKeepOriginal.Name = "chkboxKeepOriginal";
            this.chkboxKeepOriginal.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // chkBoxDonotdisplaydialog
            // 
            this.chkBoxDonotdisplaydialog.AccessibleDescription = null;
            this.chkBoxDonotdisplaydialog.AccessibleName = null;
            resources.ApplyResources(this.chkBoxDonotdisplaydialog, "chkBoxDonotdisplaydialog");
            this.chkBoxDonotdisplaydialog.BackgroundImage = null;
            this.chkBoxDonotdisplaydialog.Name = "chkBoxDonotdisplaydialog";
            this.chkBoxDonotdisplaydialog.UseVisualStyleBackColor = true;
            this.chkBoxDonotdisplaydialog.CheckedChanged += new System.EventHandler(this.chkBoxDoNotDisplayDialog_CheckedChanged);
            // 
            // OlmBidirectionalCreationForm
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkBoxDonotdisplaydialog);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkboxKeepOriginal);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OlmBidirectionalCreationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
