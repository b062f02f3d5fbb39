/*
 * Collects options for naming, documentation copying and the output folder. For each matched AB/BA
 * measurement pair it builds one bidirectional trace per shared wavelength, saves the traces as
 * files and swaps them into the project's file window. DoBidirectionalCreation writes the options
 * into BiDirectionalFileCreatorObject, resets the per-run state and shows a modal activity bar.
 * The bar's Shown event runs CreateBiDirectionalFiles, which names each output and calls
 * StartBiDirectionalAnalysis, then SaveFile or SaveFileAsSingleWavelength, then CreateFiles.
 * errorMessageType and wantToOverwriteDialogResult remember "to all" answers for the rest of a
 * run. continueBiDirectionalFilesCreation is cleared by the bar's cancel button.
 */
#region Referenced Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.Otdr;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.Exceptions;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

#endregion

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// BiDirectionalFileCreatorFOrm Window
    /// </summary>
    internal sealed class BiDirectionalFileCreatorForm : BaseForm
    {
        #region "Fields"

        /// <summary>
        /// Pattern to match
        /// </summary>
        private const string PATTERN_TO_MATCH = @"[/\\"":*?<>|]";

        /// <summary>
        /// Suffix count
        /// </summary>
        private int suffixCount;

        /// <summary>
        /// Container that holds the matched files pairs that are to be used to create bidirectional files
        /// </summary>
        private readonly List<MatchedFilePair> matchedFiles;
        /// <summary>
        /// Dialog used to show errors of the bidirectional creation
        /// </summary>
        private MessageDialog errorMessageToShow;
        /// <summary>
        /// Activity Bar For Project
        /// </summary>
        private ActivityBar activityBar;
        /// <summary>
        /// Otdr Properties instance
        /// </summary>
        private static OtdrProperties otdrProperties;
        /// <summary>
        /// Bool indicates to continue the processing in case of multiple file adding into project
        /// </summary>
        private bool continueBiDirectionalFilesCreation;

        /// <summary>
        /// The result of "want to overwrite file" dialog
        /// </summary>
        private string wantToOverwriteDialogResult = string.Empty;
        /// <summary>
        /// The "want to overwrite file" dialog
        /// </summary>
        private MessageDialog wantToOverwriteDialog;

        /// <summary>
        /// The 'want to overwrite file' dialog message
        /// </summary>
        private string wantToOverwriteDialogMessage = string.Empty;

        #endregion
        #region debug

        /// <summary>
        /// The message type of error message
        /// </summary>
        private string errorMessageType = string.Empty;

        /// <summary>
        /// The message of error message
        /// </summary>
        private string errorMessage = string.Empty;

        #endregion

        /// <summary>
        /// List of matched files pair see <see cref="MatchedFilePair"/>
        /// </summary>
        private List<MatchedFilePair> createdBidirectionalMatchFilesPair;

        #region Controls

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Designer controls. The three naming radio buttons and the three documentation radio
        /// buttons each sit in their own group box, so exactly one of each set is checked; the code
        /// relies on this when it uses a plain else branch for the last option.
        /// </summary>
        private Button btnOk;
        private Button btnCancel;
        private GroupBox grbDocumentation;
        private RadioButton rbtnCopyBToADocumentation;
        private RadioButton rbtnCopyAToBDocumentation;
        private RadioButton rbtnCurrentDocumentation;
        private GroupBox grbFileNamingOptions;
        private RadioButton rbtnAutoNaming;
        private RadioButton rbtnBToAFileName;
        private RadioButton rbtnAToBFileName;
        private Label lblExtension;
        private TextBox txtExtension;
        private Label lblDot;
        private TextBox txtPrefix;
        private Label lblSuffix;
        private Label lblPrefix;
        /// <summary>
        /// Read-only in the designer, so its text changes only through SetDefaultText and the
        /// folder browser opened by btnSelectFolder_Click.
        /// </summary>
        private TextBox txtFilePath;
        private Label lblSaveIn;
        /// <summary>
        /// Holds the auto-name start number; the Enter and Leave handlers switch it between plain
        /// digits and a five-digit padded form.
        /// </summary>
        private TextBox txtSuffix;
        private Button btnSelectFolder;
        private System.Windows.Forms.CheckBox chkboxKeepOriginal;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="BiDirectionalFileCreatorForm"/> class
        /// </summary>
        /// <param name="matchedFileList">List of matched files pair, see <see cref="MatchedFilePair"/></param>
        internal BiDirectionalFileCreatorForm(List<MatchedFilePair> matchedFileList)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Centers over the owner window when shown as a dialog.
            this.StartPosition = FormStartPosition.CenterParent;
            // Must run after InitializeComponent because it writes into the controls; it restores
            // the options saved in BiDirectionalFileCreatorObject by an earlier run.
            this.SetDefaultText();

            // The caller's list is kept by reference and is only enumerated later, inside
            // CreateBiDirectionalFiles.
            this.matchedFiles = matchedFileList;

            // otdrProperties is static, so every new form replaces the instance that
            // CalculateTolerance reads.
            otdrProperties = OtdrProperties.CreateInstance();
            // Applies DPI scaling to this form and its controls.
            this.SetDpi(this);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Method that starts the Bidirectional creation
        /// </summary>
        public void DoBidirectionalCreation()
        {
            // Copies the control states into BiDirectionalFileCreatorObject first, because
            // CreateBiDirectionalFiles and StartBiDirectionalAnalysis read the directory,
            // extension and auto-name values from there.
            SetBiDirectionalFileCreatorObjectProperties();
            // Resets the remembered error choice, so a previous run's "OK to all" does not silence
            // this run's error dialogs.
            errorMessageType = Resource.OK;
            // Any value other than YesToAll or NoToAll makes SaveFile ask again, so the first
            // existing file of this run is always prompted for.
            wantToOverwriteDialogResult = Resource.No;
            // create new list of matchfilepair for storing created bidirectional files
            if (createdBidirectionalMatchFilesPair == null)
            {
                // The list is created once per form and reused by later calls.
                createdBidirectionalMatchFilesPair = new List<MatchedFilePair>();
            }
            else
            {
                // Cleared so that CreateFiles only loads and unloads files from the current run.
                createdBidirectionalMatchFilesPair.Clear();
            }
            // Marks the options dialog as accepted before the work starts.
            DialogResult = DialogResult.OK;

            //Progress Bar
            this.activityBar = new ActivityBar(Resource.ActivityBarMessage, 0, this.matchedFiles.Count, ServiceRepository.MainFormService);
            this.activityBar.Owner = ServiceRepository.MainFormService;
            // All processing happens in this Shown handler, so it runs while the modal activity
            // bar is on screen, and ShowDialog below returns only after CreateBiDirectionalFiles
            // closes the bar.
            this.activityBar.Shown += this.activityBarProject_Shown;
            this.activityBar.IsCancelSupported = true; // Cancel Support is enabled
            // The cancel click only clears continueBiDirectionalFilesCreation; the loop checks
            // that flag before each pair.
            this.activityBar.CancelButtonClick += this.activityBar_CancelButtonClick;
            this.activityBar.TopMost = false; 
            // Blocks until the activity bar closes at the end of CreateBiDirectionalFiles.
            this.activityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

        /// <summary>
        /// Create Bidirectional Files
        /// </summary>
        private void CreateBiDirectionalFiles()
        {
            // Closes this options form so that only the activity bar remains visible during
            // processing.
            Close();
            // Starts at -1, but the value is used only in auto-naming mode, where TryParse
            // overwrites it; an unparsable suffix becomes 0.
            int suffixvalue = -1;
            if (rbtnAutoNaming.Checked)
            {
                Int32.TryParse(BiDirectionalFileCreatorObject.AutoNameSuffix, out suffixvalue);
            }
            int progressValue = 0;
            this.activityBar.SetMessage = Resource.OtdrBidirectionalFileCreation;
            this.continueBiDirectionalFilesCreation = true;
            // A pair is skipped entirely, without advancing the progress bar, when either side is
            // null, empty or fails CheckBiDirectionalFileCreationPermission; ForceFinish below
            // completes the bar anyway.
            foreach (MatchedFilePair matchFilesPair in this.matchedFiles)
            {
                if (matchFilesPair.OtdrDataAbFile != null && CheckBiDirectionalFileCreationPermission(matchFilesPair.OtdrDataAbFile)
                    && matchFilesPair.OtdrDataBaFile != null && CheckBiDirectionalFileCreationPermission(matchFilesPair.OtdrDataBaFile))
                {
                    string fileOut;
                    if (rbtnAToBFileName.Checked)
                    {
                        // FileDirectory always ends in a backslash after ValidateDirectory, so
                        // "C:\Out\" plus an AB file named "fiber12.sor" gives "C:\Out\fiber12";
                        // the extension is appended later.
                        fileOut = BiDirectionalFileCreatorObject.FileDirectory + Path.GetFileNameWithoutExtension(matchFilesPair.OtdrDataAbFile[0].TestFile.FileName);
                    }
                    else if (rbtnBToAFileName.Checked)
                    {
                        // Same as the A-to-B naming, but the name comes from the first BA
                        // measurement's file.
                        fileOut = BiDirectionalFileCreatorObject.FileDirectory + Path.GetFileNameWithoutExtension(matchFilesPair.OtdrDataBaFile[0].TestFile.FileName);
                    }
                    else
                    {
                        // Example: prefix "Link" and suffix 7 give "C:\Out\Link00007"; D5 pads to
                        // at least five digits and never truncates, so 123456 stays "123456".
                        fileOut = BiDirectionalFileCreatorObject.FileDirectory + BiDirectionalFileCreatorObject.AutoNamePrefix + suffixvalue.ToString("D5");
                    }
                    // The cancel flag is checked only here, between pairs, so a pair that is
                    // already being analyzed finishes before the loop stops.
                    if (!this.continueBiDirectionalFilesCreation)
                    {
                        break;
                    }
                    // Returns the paths actually written for this pair, which may be several when
                    // the pair has more than one wavelength; the list is empty if nothing was
                    // saved.
                    List<string> bidirectionFileNameList = this.StartBiDirectionalAnalysis(matchFilesPair, fileOut);
                    if (bidirectionFileNameList.Count > 0)
                    {
                        MatchedFilePair bidirectionalMatchFilesPair = new MatchedFilePair();
                        bidirectionalMatchFilesPair.OtdrDataAbFile = matchFilesPair.OtdrDataAbFile;
                        bidirectionalMatchFilesPair.OtdrDataBaFile = matchFilesPair.OtdrDataBaFile;
                        bidirectionalMatchFilesPair.BiDirectionalFileNameList = bidirectionFileNameList;
                        this.createdBidirectionalMatchFilesPair.Add(bidirectionalMatchFilesPair);
                        // The auto-name number advances only when this pair produced a file, so
                        // failed or declined pairs do not use up numbers.
                        suffixvalue++;
                    }

                    progressValue++;
                    // The loop runs on the UI thread; DoEvents lets the activity bar repaint and
                    // lets a cancel click reach activityBar_CancelButtonClick.
                    System.Windows.Forms.Application.DoEvents();
                    this.activityBar.Value = progressValue;
                    this.activityBar.Update();
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            // Runs even after a cancel, so files written before the cancel are still loaded into
            // the project.
            this.CreateFiles();

            if (this.activityBar != null)
            {
                // Forces the bar to completion because skipped pairs never advance its value, then
                // closes it, which lets ShowDialog in DoBidirectionalCreation return.
                this.activityBar.ForceFinish();
                this.activityBar.Close();
            }
        }

        /// <summary>
        /// Set bidirectional file creator object properties
        /// </summary>
        private void SetBiDirectionalFileCreatorObjectProperties()
        {
            // Stored untrimmed, exactly as typed.
            BiDirectionalFileCreatorObject.FileExtension = txtExtension.Text;
            //File naming options
            if (rbtnAToBFileName.Checked)
            {
                // These tokens must match the strings that SetDefaultText compares against when it
                // restores the form.
                BiDirectionalFileCreatorObject.FileNameType = "ABName";
            }
            else if (rbtnBToAFileName.Checked)
            {
                BiDirectionalFileCreatorObject.FileNameType = "BAName";
            }
            else
            {
                BiDirectionalFileCreatorObject.FileNameType = "AutoName";
                // Prefix and suffix are stored only in auto-naming mode, so the saved auto values
                // survive runs made with the other naming modes.
                BiDirectionalFileCreatorObject.AutoNamePrefix = txtPrefix.Text;
                BiDirectionalFileCreatorObject.AutoNameSuffix = txtSuffix.Text;
            }
            //Documentation Options
            if (rbtnCopyAToBDocumentation.Checked)
            {
                // These tokens must match the ones SetDefaultText compares against; any other
                // value is restored there as B-to-A copying.
                BiDirectionalFileCreatorObject.DocumentationTypeSupported = "atobdocumentationsupported";
            }
            else if (rbtnCopyBToADocumentation.Checked)
            {
                BiDirectionalFileCreatorObject.DocumentationTypeSupported = "btoadocumentationsupported";
            }
            else
            {
                BiDirectionalFileCreatorObject.DocumentationTypeSupported = "currentdocumentationsupported";
            }
            // Keep original file in project
            BiDirectionalFileCreatorObject.KeepOriginalFilesInProject = chkboxKeepOriginal.Checked;
        }

        /// <summary>
        /// Method that creates the files used for opening trace
        /// </summary>
        private void CreateFiles()
        {
            // Names of the original files to remove from the project, filled only when the
            // keep-original option is off.
            List<string> fileToUnload = new List<string>();
            List<ITestFile> biDirectionalTestFiles = new List<ITestFile>();
            List<string> biDirectionalFileNameList = new List<string>();

            foreach (MatchedFilePair bidirectionalMatchFilesPair in this.createdBidirectionalMatchFilesPair)
            {
                //unload the original file in the .fpr file
                if (!BiDirectionalFileCreatorObject.KeepOriginalFilesInProject)
                {
                    // The AB name is added without a duplicate check; the BA name is added only if
                    // it is not already in the list.
                    fileToUnload.Add(bidirectionalMatchFilesPair.OtdrDataAbFile[0].TestFile.FileName);
                    if (!fileToUnload.Contains(bidirectionalMatchFilesPair.OtdrDataBaFile[0].TestFile.FileName))
                    {
                        fileToUnload.Add(bidirectionalMatchFilesPair.OtdrDataBaFile[0].TestFile.FileName);
                    }
                }

                // Flattens the per-pair output names into one list, keeping the pair order.
                foreach (string biDirectionalFileName in bidirectionalMatchFilesPair.BiDirectionalFileNameList)
                {
                    biDirectionalFileNameList.Add(biDirectionalFileName);
                }
            }

            if (biDirectionalFileNameList.Count > 0)
            {
                // Element 0 of createdBidirectionalMatchFilesPair is read only inside this branch,
                // and a name can exist only if at least one pair was recorded.
                foreach (string biDirectionalFileName in biDirectionalFileNameList)
                {
                    ITestFile biDirectionalTestFile = null;
                    // Every output file is loaded through the file services and direction of the
                    // first recorded pair's AB measurement, whichever pair produced it.
                    createdBidirectionalMatchFilesPair[0].OtdrDataAbFile[0].TestFile.Service[0].FileServices.LoadFile(biDirectionalFileName, createdBidirectionalMatchFilesPair[0].OtdrDataAbFile[0].TestFile.Direction, ref biDirectionalTestFile);
                    // A file that does not load leaves the reference null and is skipped.
                    if (biDirectionalTestFile != null)
                    {
                        // Gives the new test file the same service list as the first pair's AB
                        // file.
                        biDirectionalTestFile.Service = createdBidirectionalMatchFilesPair[0].OtdrDataAbFile[0].TestFile.Service;
                        biDirectionalTestFiles.Add(biDirectionalTestFile);
                    }
                }
            }

            // unload the original file in the .fpr file
            // load the created bidirectional file in the .fpr file
            if (biDirectionalTestFiles.Count > 0)
            {
                // Swaps the originals out and the new files in; when nothing loaded, this call is
                // skipped and the originals stay in the project even if unloading was requested.
                ServiceRepository.FilesWindowServices.UpdateFileWindowData(fileToUnload, biDirectionalTestFiles, true, false);
            }
        }

        /// <summary>
        /// This method sets the default text to be shown in the form's fields
        /// </summary>
        private void SetDefaultText()
        {
            //FilePath
            if (BiDirectionalFileCreatorObject.FileDirectory == string.Empty)
            {
                // With no saved directory, the default is the user's Personal (documents) folder.
                txtFilePath.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            else
            {
                txtFilePath.Text = BiDirectionalFileCreatorObject.FileDirectory;
            }

            //File Extenstions
            if (BiDirectionalFileCreatorObject.FileExtension == string.Empty)
            {
                // With no saved extension, the default comes from Resource.Bdr.
                txtExtension.Text = Resource.Bdr;
            }
            else
            {
                txtExtension.Text = BiDirectionalFileCreatorObject.FileExtension;
            }

            //File naming option text
            if (BiDirectionalFileCreatorObject.FileNameType == string.Empty)
            {
                // With no saved naming mode, the A-to-B radio button that the designer checks
                // stays selected, and the prefix box shows its label text.
                txtPrefix.Text = Resource.ABFilename;
            }
            else if (BiDirectionalFileCreatorObject.FileNameType == "ABName")
            {
                txtPrefix.Text = Resource.ABFilename;
                txtPrefix.Enabled = false;
                txtSuffix.Enabled = false;
            }
            else if (BiDirectionalFileCreatorObject.FileNameType == "BAName")
            {
                txtPrefix.Text = Resource.BAFilename;
                // Checking B-to-A also raises rBtnBToAFileName_CheckedChanged, which sets the same
                // prefix text and disabled state.
                rbtnBToAFileName.Checked = true;
                txtPrefix.Enabled = false;
                txtSuffix.Enabled = false;
            }
            else
            {
                txtPrefix.Text = BiDirectionalFileCreatorObject.AutoNamePrefix;
                txtSuffix.Text = BiDirectionalFileCreatorObject.AutoNameSuffix;
                // Seeds suffixCount so that txtSuffix_Enter shows the saved number; an unparsable
                // value leaves it at 0.
                Int32.TryParse(BiDirectionalFileCreatorObject.AutoNameSuffix, out suffixCount);
                txtPrefix.Enabled = true;
                txtSuffix.Enabled = true;
                // The handler is detached while auto naming is checked, because
                // rBtnAutoNaming_CheckedChanged would otherwise clear the prefix that was just
                // restored; it is attached again right after.
                rbtnAutoNaming.CheckedChanged -= rBtnAutoNaming_CheckedChanged;
                rbtnAutoNaming.Checked = true;
                rbtnAutoNaming.CheckedChanged += rBtnAutoNaming_CheckedChanged;
            }

            //Documentation Options
            if (BiDirectionalFileCreatorObject.DocumentationTypeSupported == string.Empty)
            {
                // With no saved documentation option, current documentation is used, matching the
                // designer default.
                rbtnCurrentDocumentation.Checked = true;
            }
            else if (BiDirectionalFileCreatorObject.DocumentationTypeSupported == "currentdocumentationsupported")
            {
                rbtnCurrentDocumentation.Checked = true;
            }
            else if (BiDirectionalFileCreatorObject.DocumentationTypeSupported == "atobdocumentationsupported")
            {
                rbtnCopyAToBDocumentation.Checked = true;
            }
            else
            {
                // Any value that is not empty, "currentdocumentationsupported" or
                // "atobdocumentationsupported" selects B-to-A copying.
                rbtnCopyBToADocumentation.Checked = true;
            }
            // Restores the keep-original choice that CreateFiles later reads from
            // BiDirectionalFileCreatorObject.
            chkboxKeepOriginal.Checked = BiDirectionalFileCreatorObject.KeepOriginalFilesInProject;
        }

        /// <summary>
        /// This method checks if the file pair is to be used to create bidirectional file or not.
        /// </summary>
        /// <param name="measurements">the measurements</param>
        /// <returns>true or false</returns>
        private bool CheckBiDirectionalFileCreationPermission(List<IMeasurement> measurements)
        {
            bool check = false;
            // An empty list yields false, so the whole pair is skipped.
            if (measurements.Count > 0)
            {
                // Only the first measurement is checked. Its reader is cast directly to
                // SinglePulseTrace, which throws if it is another type. A trace passes if it has
                // the Analyse permission or if OtdrFileProcessing identifies it as an
                // iOLM-generated SOR file.
                if (((SinglePulseTrace)measurements[0].MeasurementReaderObject).Permissions.HasFlag(TracePermission.Analyse)
                    || OtdrFileProcessing.IsiOlmGeneratedSorFile(measurements[0]))
                {
                    check = true;
                }
            }

            return check;
        }

        /// <summary>
        /// CopyDocumentation
        /// </summary>
        /// <param name="traceAb">SinglePulseTrace instance of traceAb</param>
        /// <param name="traceBa">SinglePulseTrace instance of traceBa</param>
        private void CopyDocumentation(SinglePulseTrace traceAb, SinglePulseTrace traceBa)
        {
            // Both traces are cast to Measure to reach their job information.
            JobInformation jobInfoAb = ((Measure)traceAb).JobInformation;
            JobInformation jobInfoBa = ((Measure)traceBa).JobInformation;

            // Nothing is copied unless both traces carry job information.
            if (jobInfoAb != null && jobInfoBa != null)
            {
                if (this.rbtnCopyAToBDocumentation.Checked)
                {
                    // Only the id, customer name, company name and the two operators are copied;
                    // all other documentation keeps its own values. The change is made on the
                    // in-memory trace objects.
                    jobInfoBa.Id = jobInfoAb.Id;
                    jobInfoBa.CustomerName = jobInfoAb.CustomerName;
                    jobInfoBa.CompanyName = jobInfoAb.CompanyName;
                    traceBa.OperatorA = traceAb.OperatorA;
                    traceBa.OperatorB = traceAb.OperatorB;
                }
                else if (this.rbtnCopyBToADocumentation.Checked)
                {
                    // The mirror case: the BA values overwrite the AB trace's fields.
                    jobInfoAb.Id = jobInfoBa.Id;
                    jobInfoAb.CustomerName = jobInfoBa.CustomerName;
                    jobInfoAb.CompanyName = jobInfoBa.CompanyName;
                    traceAb.OperatorA = traceBa.OperatorA;
                    traceAb.OperatorB = traceBa.OperatorB;
                }
            }
        }

        #region CalculateTolerance

        /// <summary>
        /// CalculateTolerance
        /// </summary>
        /// <param name="traceAb">SinglePulseTrace instance of traceAb</param>
        /// <param name="traceBa">SinglePulseTrace instance of traceBa</param>
        private void CalculateTolerance(SinglePulseTrace traceAb, SinglePulseTrace traceBa)
        {
            if (traceAb != null && traceBa != null)
            {
                // Pulse widths are rounded to 15 decimals and formatted with the invariant
                // culture, so the lookup keys do not depend on the user's locale.
                double wAb = Math.Round(traceAb.Pulse, 15, MidpointRounding.AwayFromZero);
                double wBa = Math.Round(traceBa.Pulse, 15, MidpointRounding.AwayFromZero);

                // check if triplets intances not equal to null
                if (otdrProperties.EventMatchingTolerances != null)
                {
                    // check if key is already added into Triplets, if not compute default tolerance
                    if (!otdrProperties.EventMatchingTolerances.ContainsKey(wAb.ToString(CultureInfo.InvariantCulture)))
                    {
                        // compute default tolerance
                        EventMatching.ComputeDefaultTolerance(traceAb);
                    }

                    // The BA trace is checked on its own, so it gets a default even when the AB
                    // width was found.
                    if (!otdrProperties.EventMatchingTolerances.ContainsKey(wBa.ToString(CultureInfo.InvariantCulture)))
                    {
                        // compute default tolerance
                        EventMatching.ComputeDefaultTolerance(traceBa);
                    }
                }
                else
                {
                    //compute Default tolerance
                    EventMatching.ComputeDefaultTolerance(traceAb);
                    // Without a tolerance table, defaults are computed for both traces
                    // unconditionally.
                    EventMatching.ComputeDefaultTolerance(traceBa);
                }
            }
        }
        #endregion CalculateTolerance

        #region StartBiDirectionalAnalysis

        /// <summary>
        /// This method starts the bidirectional analysis for files given in OtdrData container
        /// </summary>
        /// <param name="matchFile">Represents the match files pair AB trace and BA trace</param>
        /// <param name="outputBidirectionalFile">Represents the output Bidirectional file</param>
        /// <returns>list of created bidirectional files (in case of multiple wavelength files)</returns>
        private List<string> StartBiDirectionalAnalysis(MatchedFilePair matchFile, string outputBidirectionalFile)
        {
            // Get uniqueIdentifiers
            string uniqueidentifiersAb = matchFile.OtdrDataAbFile[0].MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue;
            // The identifier strings are read through resource-named keys and are used only in the
            // error messages below.
            string uniqueIdentifiersBa = matchFile.OtdrDataBaFile[0].MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue;

            List<string> biDirectionalFileNameList = new List<string>();

            // One container collects the traces for all wavelengths of this pair; it is split into
            // per-wavelength files later if needed.
            OtdrData otdrDataOut = new OtdrData();
            // Each AB measurement is paired with the BA measurement of the same wavelength; BA
            // measurements with no AB counterpart are never visited.
            for (int measurementAbIndex = 0, measurementAbCount = matchFile.OtdrDataAbFile.Count; measurementAbIndex < measurementAbCount; measurementAbIndex++)
            {
                BidirectionalTrace bidirectional = null;

                // Entries that are not OtdrMeasurement, or whose reader is not a SinglePulseTrace,
                // are skipped without any message.
                OtdrMeasurement measurementAb = matchFile.OtdrDataAbFile[measurementAbIndex] as OtdrMeasurement;

                if (measurementAb != null)
                {
                    SinglePulseTrace traceAb = measurementAb.MeasurementReaderObject as SinglePulseTrace;

                    if (traceAb != null)
                    {
                        // The wavelength is scaled by 10^9 and rounded for display, e.g. 1.31E-06
                        // gives "1310"; this text is used only in messages.
                        string wavelengthAb = Math.Round(traceAb.Wavelength * Math.Pow(10, 9), 0, MidpointRounding.AwayFromZero).ToString(CultureInfo.CurrentCulture);
                        // Find returns the first BA entry with an equal MeasurementWavelength; the
                        // lambda casts every BA entry it visits to OtdrMeasurement.
                        OtdrMeasurement measurementBa = matchFile.OtdrDataBaFile.Find(m => ((OtdrMeasurement)m).MeasurementWavelength == measurementAb.MeasurementWavelength) as OtdrMeasurement;

                        if (measurementBa != null && measurementBa.MeasurementReaderObject is SinglePulseTrace)
                        {
                            SinglePulseTrace traceBa = (SinglePulseTrace)measurementBa.MeasurementReaderObject;

                            // Documentation is copied before the analysis, so the copied values
                            // are already on both traces when they are analyzed.
                            if (!this.rbtnCurrentDocumentation.Checked)
                            {
                                this.CopyDocumentation(traceAb, traceBa);
                            }

                            // Makes sure default event-matching tolerances exist for both pulse
                            // widths before the bidirectional build.
                            this.CalculateTolerance(traceAb, traceBa);

                            if (traceBa != null)
                            {
                                string wavelengthBa = Math.Round(traceBa.Wavelength * Math.Pow(10, 9), 0, MidpointRounding.AwayFromZero).ToString(CultureInfo.CurrentCulture);

                                // create the biderectional traces
                                try
                                {
                                    // AnalyzeBiDirectionalTrace throws on build errors. In that
                                    // case bidirectional stays null, nothing is added for this
                                    // wavelength, and the threshold and date steps are skipped.
                                    bidirectional = AnalyzeBiDirectionalTrace(traceAb, traceBa);
                                    OtdrThresholdOperations.CopyThresholds(traceBa, traceAb, bidirectional);
                                    // The trace is stamped with the current UTC time.
                                    bidirectional.Date = DateTime.UtcNow;
                                }
                                catch (Exception ex)
                                {
                                    // Once the user clicks "OK to all", errorMessageType holds
                                    // that button's text and later errors in the run are dropped
                                    // silently.
                                    if (this.errorMessageType != Resource.OkToAll)
                                    {
                                        this.errorMessage = string.Format(CultureInfo.CurrentCulture, Resource.Message_BidirectionalCreationError, uniqueidentifiersAb, wavelengthAb, uniqueIdentifiersBa, wavelengthBa, ex.Message.Trim());
                                        this.errorMessageToShow = new MessageDialog(SystemIcons.Information, Application.ProductName, this.errorMessage, Resource.OK, new string[] { Resource.OK, Resource.OkToAll });
                                        this.errorMessageToShow.Text = Application.ProductName;

                                        if (this.activityBar != null)
                                        {
                                            // The dialog is owned by the main form service while
                                            // the activity bar exists.
                                            this.errorMessageToShow.Owner = ServiceRepository.MainFormService;
                                        }

                                        this.errorMessageToShow.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                        // Remembers which button was clicked, which decides
                                        // whether the next error is shown.
                                        this.errorMessageType = this.errorMessageToShow.SelectedButtonText;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached when no BA measurement has the same wavelength; the same "OK
                            // to all" suppression applies.
                            if (this.errorMessageType != Resource.OkToAll)
                            {
                                this.errorMessage = string.Format(CultureInfo.CurrentCulture, Resource.Message_NoMatchingTrace, uniqueidentifiersAb, wavelengthAb);
                                this.errorMessageToShow = new MessageDialog(SystemIcons.Information, Application.ProductName, this.errorMessage, Resource.OK, new string[] { Resource.OK, Resource.OkToAll });
                                this.errorMessageToShow.Text = Application.ProductName;

                                if (this.activityBar != null)
                                {
                                    this.errorMessageToShow.Owner = ServiceRepository.MainFormService;
                                }

                                this.errorMessageToShow.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                this.errorMessageType = this.errorMessageToShow.SelectedButtonText;
                            }
                        }
                    }
                }

                // Only successfully built traces are collected; a wavelength that failed simply
                // leaves a gap.
                if (bidirectional != null)
                {
                    otdrDataOut.BidirectionalTraces.Add(bidirectional);
                }
            }

            if (otdrDataOut.BidirectionalTraces != null && otdrDataOut.BidirectionalTraces.Count > 0)
            {
                // With two or more traces, each one goes to its own file with a wavelength suffix;
                // a single trace is saved under the plain name plus the extension.
                if (otdrDataOut.BidirectionalTraces.Count > 1)
                {
                    // multiple wavelengths, for each wavelength create seperate file
                    this.SaveFileAsSingleWavelength(outputBidirectionalFile, otdrDataOut, biDirectionalFileNameList);
                }
                else
                {
                    // need to create an output file and exit!
                    this.SaveFile(outputBidirectionalFile + "." + BiDirectionalFileCreatorObject.FileExtension, otdrDataOut, biDirectionalFileNameList);
                }
            }

            // Empty when nothing was built, saving failed or the user declined to overwrite.
            return biDirectionalFileNameList;
        }

        /// <summary>
        /// This method save the file as single wavelength, if the data has multiple wabelength in single object
        /// </summary>
        /// <param name="fileOut">Represents the output file name</param>
        /// <param name="biDirectionalOtdrData">Represents the data which has bidirectioanl traces in it</param>
        /// <param name="biDirectionalFileNameList">reference to the list which will hold the file names that are created with the help of this method</param>
        private void SaveFileAsSingleWavelength(string fileOut, OtdrData biDirectionalOtdrData, List<string> biDirectionalFileNameList)
        {
            // A null container or a missing or empty trace list writes nothing and leaves the name
            // list unchanged.
            if (biDirectionalOtdrData == null)
            {
                return;
            }

            if (biDirectionalOtdrData.BidirectionalTraces == null || biDirectionalOtdrData.BidirectionalTraces.Count <= 0)
            {
                return;
            }

            string finalizedFileName;
            // Each trace is wrapped in its own OtdrData so that every file holds exactly one
            // wavelength.
            for (int ii = 0; ii < biDirectionalOtdrData.BidirectionalTraces.Count; ii++)
            {
                BidirectionalTrace bidirectionalTrace = biDirectionalOtdrData.BidirectionalTraces[ii];
                OtdrData otdrDataOut = new OtdrData();
                otdrDataOut.BidirectionalTraces.Add(bidirectionalTrace);

                if (otdrDataOut.BidirectionalTraces.Count > 0)
                {
                    // "F0" uses the current culture and rounds to a whole number of nanometres,
                    // e.g. 1.55E-06 gives "1550", so with extension "ext" the file becomes
                    // "C:\Out\fiber12_1550.ext".
                    string wavelengthAb = (System.Convert.ToDouble(((SinglePulseTrace)otdrDataOut.BidirectionalTraces[0].TraceAB).Wavelength * Math.Pow(10, 9))).ToString("F0");
                    finalizedFileName = fileOut + "_" + wavelengthAb + "." + BiDirectionalFileCreatorObject.FileExtension;
                    this.SaveFile(finalizedFileName, otdrDataOut, biDirectionalFileNameList);
                }
            }
        }

        /// <summary>
        /// This method saves the file bidirectional file of manner chossen by user
        /// </summary>
        /// <param name="fileOut">Represents the output file name</param>
        /// <param name="otdrData">Represents the data which has to be saved as a bidirectional or .bdr file</param>
        /// <param name="biDirectionalFileNameList">reference to the list which will hold the file names that are created with the help of this method</param>
        private void SaveFile(string fileOut, OtdrData otdrData, List<string> biDirectionalFileNameList)
        {
            bool isFileExist = false;
            // The overwrite prompt appears only when the target already exists.
            if (File.Exists(fileOut))
            {
                string fileName = Path.GetFileName(fileOut);
                isFileExist = true;
                // After YesToAll or NoToAll, no more prompts are shown for the rest of the run;
                // DoBidirectionalCreation resets the choice for each new run.
                if (this.wantToOverwriteDialogResult != Resource.YesToAll && this.wantToOverwriteDialogResult != Resource.NoToAll)
                {
                    this.wantToOverwriteDialogMessage = string.Format(CultureInfo.CurrentCulture, Resource.Message_FileExistOverWrite, fileName);
                    // The dialog's default button is No, so dismissing it does not overwrite.
                    this.wantToOverwriteDialog = new MessageDialog(SystemIcons.Information, Resource.ConfirmFileReplacement, this.wantToOverwriteDialogMessage, Resource.No, new string[] { Resource.Yes, Resource.YesToAll, Resource.No, Resource.NoToAll });

                    if (this.activityBar != null)
                    {
                        // Owned by the activity bar so that it appears above the modal bar.
                        this.wantToOverwriteDialog.Owner = this.activityBar;
                    }

                    this.wantToOverwriteDialog.ShowDialog();
                    this.wantToOverwriteDialogResult = this.wantToOverwriteDialog.SelectedButtonText;
                }
            }

            // The file is written when it is new or when the answer is Yes or YesToAll; No and
            // NoToAll skip it and leave its name out of the list.
            if (this.wantToOverwriteDialogResult == Resource.Yes || this.wantToOverwriteDialogResult == Resource.YesToAll || !isFileExist)
            {
                try
                {
                    FileConverter fileConverter = new FileConverter();
                    // Writes the data in the Dorlerex file format.
                    fileConverter.Save(otdrData, fileOut, FileFormat.Dorlerex, true);
                    // The name is recorded only after Save returns, so a failed write is never
                    // loaded by CreateFiles.
                    biDirectionalFileNameList.Add(fileOut);
                }
                catch (COMException ex)
                {
                    // COM errors are reported with the main form as owner, and processing
                    // continues with the next file.
                    MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, ex.Message, Application.ProductName, MessageBoxButtons.OK);
                }
                catch (Exception ex)
                {
                    // Other errors are reported too; the owner window depends on whether the
                    // activity bar exists.
                    if (this.activityBar != null)
                    {
                        MessageBox.Show(ServiceRepository.HaViewControllerService.MainForm, ex.Message, Application.ProductName, MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show(ServiceRepository.MainFormService, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// This method analyzes the bidirectional trace
        /// </summary>
        /// <param name="traceAb">SinglePulseTrace of trace AB</param>
        /// <param name="traceBa">SinglePulseTrace of trace BA</param>
        /// <returns>bidirectional trace</returns>
        private BidirectionalTrace AnalyzeBiDirectionalTrace(SinglePulseTrace traceAb, SinglePulseTrace traceBa)
        {
            BidirectionalAnalysis bidirAnalysis = new BidirectionalAnalysis();
            // Enables the CheckCompatiblePulse and CheckDifferentIorHelixRbs checks, and makes
            // build errors throw so StartBiDirectionalAnalysis can report them with the pair's
            // identifiers.
            bidirAnalysis.CheckCompatiblePulse = true;
            bidirAnalysis.CheckDifferentIorHelixRbs = true;
            bidirAnalysis.ThrowOnBuildError = true;
            // The matching tolerance is taken from BidirCreationService for this specific pair of
            // traces.
            bidirAnalysis.Tolerance = BidirCreationService.GetBdrTolerance(traceAb, traceBa);
            BidirectionalTrace biDirectionalTrace = bidirAnalysis.BuildBidirectionalTrace(traceAb, traceBa);
            return biDirectionalTrace;
        }
        #endregion StartBiDirectionalAnalysis
        #endregion

        #region Event handlers

        /// <summary>
        /// Handle the check changed event of rbtnAToBFileName
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void rBtnAToBFileName_CheckedChanged(object sender, EventArgs e)
        {
            // In A-to-B mode the prefix box only shows fixed label text and both boxes are
            // disabled; output names come from the AB source file instead.
            if (rbtnAToBFileName.Checked)
            {
                txtPrefix.Enabled = false;
                txtPrefix.Text = Resource.ABFilename;
                txtSuffix.Enabled = false;
            }
        }

        /// <summary>
        /// Handle the check changed event of rbtnBToAFileName
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void rBtnBToAFileName_CheckedChanged(object sender, EventArgs e)
        {
            // Same behavior for B-to-A mode, with the B-to-A label text.
            if (rbtnBToAFileName.Checked)
            {
                txtPrefix.Enabled = false;
                txtPrefix.Text = Resource.BAFilename;
                txtSuffix.Enabled = false;
            }
        }

        /// <summary>
        /// Handle the check changed event of rbtnAutonaming
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void rBtnAutoNaming_CheckedChanged(object sender, EventArgs e)
        {
            // Auto naming clears the prefix so that the user must type one; the suffix keeps its
            // current value.
            if (rbtnAutoNaming.Checked)
            {
                txtPrefix.Enabled = true;
                txtPrefix.Text = string.Empty;
                txtSuffix.Enabled = true;
            }
        }

        /// <summary>
        /// Txt Suffix Leave event handler
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void txtSuffix_Leave(object sender, EventArgs e)
        {
            // Normalizes the suffix to five digits, e.g. "42" becomes "00042"; anything
            // unparsable, such as an empty box, becomes "00000".
            if (Int32.TryParse(txtSuffix.Text, out suffixCount))
            {
                txtSuffix.Text = suffixCount.ToString("D5", CultureInfo.CurrentCulture);
            }
            else
            {
                suffixCount = 0;
                txtSuffix.Text = suffixCount.ToString("D5", CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Txt Suffix Enter event handler
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void txtSuffix_Enter(object sender, EventArgs e)
        {
            // Shows the unpadded number while editing, e.g. "00042" becomes "42".
            txtSuffix.Text = suffixCount.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// This handler validates the character that is given as input in Suffix text box
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void txtSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Inside a character class, \b matches backspace, so only digit and backspace keys get
            // through.
            string regexPattern = @"[^0-9\b]"; //to filter out anything that is not a digit or allow backspace
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(regexPattern);
            bool wasMatch = regex.IsMatch(e.KeyChar.ToString(CultureInfo.CurrentCulture));
            if (wasMatch)
            {
                // Setting Handled keeps the rejected character out of the text box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// This handler validates the character that is given as input in File Extension text box
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void txtExtension_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects the characters / \ " : * ? < > | as they are typed.
            bool wasMatch = Regex.IsMatch(e.KeyChar.ToString(CultureInfo.CurrentCulture), PATTERN_TO_MATCH);
            if (wasMatch)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This handler validates the character that is given as input in Prefix text box
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void txtPrefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The prefix becomes part of a file name, so the same path characters are rejected
            // here.
            bool wasMatch = Regex.IsMatch(e.KeyChar.ToString(CultureInfo.CurrentCulture), PATTERN_TO_MATCH);
            if (wasMatch)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This handler closes the window when Escape chanracter is given
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void BiDirectionalFileCreatorForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches this handler even when a child control has
            // focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Handle the click event of btnSelectFolder
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event argument</param>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            // Opens at the current path and can create new folders; the choice is validated later,
            // in ValidateDirectory.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.SelectedPath = txtFilePath.Text;
            if (folderBrowserDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
            {
                string path = folderBrowserDialog.SelectedPath;
                txtFilePath.Text = path;
            }
        }

        /// <summary>
        /// Event handles the shown of Activity Bar for Project
        /// </summary>
        /// <param name="sender">sender as Object</param>
        /// <param name="e">event arguments as EventArgs</param>
        private void activityBarProject_Shown(object sender, EventArgs e)
        {
            // Starts the whole creation run as soon as the activity bar is visible.
            this.CreateBiDirectionalFiles();
        }

        /// <summary>
        /// Event handles the click of cancel button of Activity Bar for Project
        /// </summary>
        /// <param name="sender">sender as Object</param>
        /// <param name="e">event arguments as EventArgs</param>
        private void activityBar_CancelButtonClick(object sender, EventArgs e)
        {
            // Takes effect at the next pair in CreateBiDirectionalFiles, not in the middle of a
            // pair.
            this.continueBiDirectionalFilesCreation = false;
        }

        /// <summary>
        /// This method handles the Ok button
        /// </summary>
        /// <param name="sender">sender as Object</param>
        /// <param name="e">event arguments as EventArgs</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // ExistEmptyInput returns true when every required field is filled, so this branch
            // handles missing input.
            if (!ExistEmptyInput())
            {
                // Shows a message for the first empty field in the order prefix, suffix,
                // extension; this check uses the untrimmed text, so a field that holds only spaces
                // gets no message but still keeps the form open.
                if (txtPrefix.Text == string.Empty)
                {
                    MessageBox.Show(ServiceRepository.MainFormService, Resource.Enter_Prefix, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (txtSuffix.Text == string.Empty)
                {
                    MessageBox.Show(ServiceRepository.MainFormService, Resource.Enter_Suffix, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (txtExtension.Text == string.Empty)
                {
                    MessageBox.Show(ServiceRepository.MainFormService, Resource.Enter_Extension, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // None keeps the dialog open so that the user can correct the input.
                DialogResult = DialogResult.None;
            }
            else if (!this.ValidateDirectory())
            {
                // Reached when the folder is missing and the user declined to create it, or
                // creating it failed.
                MessageBox.Show(this, Resource.Message_DirectoryInvalid);
                this.DialogResult = DialogResult.None;
            }
            else
            {
                // Only this branch closes the dialog as accepted.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// This method checks if any text box is empty
        /// </summary>
        /// <returns>true or false</returns>
        private bool ExistEmptyInput()
        {
            // Returns true only when the path and extension are non-blank; prefix and suffix must
            // also be non-blank, but only in auto-naming mode.
            bool allFieldsNotEmpty = false;
            string file = txtFilePath.Text;
            bool isAutoName = rbtnAutoNaming.Checked;
            string prefix = txtPrefix.Text;
            string suffix = txtSuffix.Text;
            string ext = txtExtension.Text;
            // The null checks come before Trim so that a null text cannot throw.
            if (((file != null) && (!isAutoName || prefix != null) && (!isAutoName || suffix != null) && (ext != null)) &&
                 ((file.Trim() != string.Empty) && (!isAutoName || prefix.Trim() != string.Empty) && (!isAutoName || suffix.Trim() != string.Empty) && ext.Trim() != string.Empty))
            {
                allFieldsNotEmpty = true;
            }
            return allFieldsNotEmpty;
        }

        /// <summary>
        /// This method validates the directory whether the target directory to save exists or not if not exist ask for permission to create it
        /// </summary>
        /// <returns>true if directory exist otherwisefalse</returns>
        private bool ValidateDirectory()
        {
            bool check = false;
            // Uses the read-only path box, which holds either the restored path or a folder picked
            // in the browser.
            DirectoryInfo targetDirectory = new DirectoryInfo(txtFilePath.Text);

            if (!targetDirectory.Exists)
            {
                // A missing folder is created only after the user confirms; Cancel returns false.
                DialogResult result = MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_DirectoryCreate, Application.ProductName, MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    try
                    {
                        targetDirectory.Create();
                        check = true;
                    }
                    catch (Exception)
                    {
                        // Any failure while creating the folder counts as invalid.
                        check = false;
                    }
                }
            }
            else
            {
                check = true;
            }

            if (check)
            {
                // The validated path is stored with a trailing backslash so that plain string
                // concatenation in CreateBiDirectionalFiles forms a full path, e.g. "C:\Out"
                // becomes "C:\Out\".
                BiDirectionalFileCreatorObject.FileDirectory = targetDirectory.ToString();
                if (!BiDirectionalFileCreatorObject.FileDirectory.EndsWith("\\"))
                {
                    BiDirectionalFileCreatorObject.FileDirectory += @"\";
                }
            }

            return check;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only during explicit disposal, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Initialize the BiDirectionalFileCreator Form controls
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BiDirectionalFileCreatorForm));
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.grbDocumentation = new GroupBox();
            this.rbtnCopyBToADocumentation = new RadioButton();
            this.rbtnCopyAToBDocumentation = new RadioButton();
            this.rbtnCurrentDocumentation = new RadioButton();
            this.grbFileNamingOptions = new GroupBox();
            this.txtExtension = new TextBox();
            this.txtSuffix = new TextBox();
            this.rbtnAutoNaming = new RadioButton();
            this.rbtnBToAFileName = new RadioButton();
            this.rbtnAToBFileName = new RadioButton();
            this.lblExtension = new Label();
            this.lblDot = new Label();
            this.txtPrefix = new TextBox();
            this.lblSuffix = new Label();
            this.lblPrefix = new Label();
            this.txtFilePath = new TextBox();
            this.lblSaveIn = new Label();
            this.btnSelectFolder = new Button();
            this.chkboxKeepOriginal = new System.Windows.Forms.CheckBox();
            this.grbDocumentation.SuspendLayout();
            this.grbFileNamingOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grbDocumentation
            // 
            this.grbDocumentation.AccessibleDescription = null;
            this.grbDocumentation.AccessibleName = null;
            resources.ApplyResources(this.grbDocumentation, "grbDocumentation");
            this.grbDocumentation.BackgroundImage = null;
            this.grbDocumentation.Controls.Add(this.rbtnCopyBToADocumentation);
            this.grbDocumentation.Controls.Add(this.rbtnCopyAToBDocumentation);
            this.grbDocumentation.Controls.Add(this.rbtnCurrentDocumentation);
            this.grbDocumentation.Name = "grbDocumentation";
            this.grbDocumentation.TabStop = false;
            // 
            // rbtnCopyBToADocumentation
            // 
            this.rbtnCopyBToADocumentation.AccessibleDescription = null;
            this.rbtnCopyBToADocumentation.AccessibleName = null;
            resources.ApplyResources(this.rbtnCopyBToADocumentation, "rbtnCopyBToADocumentation");
            this.rbtnCopyBToADocumentation.BackgroundImage = null;
            this.rbtnCopyBToADocumentation.Name = "rbtnCopyBToADocumentation";
            this.rbtnCopyBToADocumentation.UseVisualStyleBackColor = true;
            // 
            // rbtnCopyAToBDocumentation
            // 
            this.rbtnCopyAToBDocumentation.AccessibleDescription = null;
            this.rbtnCopyAToBDocumentation.AccessibleName = null;
            resources.ApplyResources(this.rbtnCopyAToBDocumentation, "rbtnCopyAToBDocumentation");
            this.rbtnCopyAToBDocumentation.BackgroundImage = null;
            this.rbtnCopyAToBDocumentation.Name = "rbtnCopyAToBDocumentation";
            this.rbtnCopyAToBDocumentation.UseVisualStyleBackColor = true;
            // 
            // rbtnCurrentDocumentation
            // 
            this.rbtnCurrentDocumentation.AccessibleDescription = null;
            this.rbtnCurrentDocumentation.AccessibleName = null;
            resources.ApplyResources(this.rbtnCurrentDocumentation, "rbtnCurrentDocumentation");
            this.rbtnCurrentDocumentation.BackgroundImage = null;
            this.rbtnCurrentDocumentation.Checked = true;
            this.rbtnCurrentDocumentation.Name = "rbtnCurrentDocumentation";
            this.rbtnCurrentDocumentation.TabStop = true;
            this.rbtnCurrentDocumentation.UseVisualStyleBackColor = true;
            // 
            // grbFileNamingOptions
            // 
            this.grbFileNamingOptions.AccessibleDescription = null;
            this.grbFileNamingOptions.AccessibleName = null;
            resources.ApplyResources(this.grbFileNamingOptions, "grbFileNamingOptions");
            this.grbFileNamingOptions.BackgroundImage = null;
            this.grbFileNamingOptions.Controls.Add(this.txtExtension);
            this.grbFileNamingOptions.Controls.Add(this.txtSuffix);
            this.grbFileNamingOptions.Controls.Add(this.rbtnAutoNaming);
            this.grbFileNamingOptions.Controls.Add(this.rbtnBToAFileName);
            this.grbFileNamingOptions.Controls.Add(this.rbtnAToBFileName);
            this.grbFileNamingOptions.Controls.Add(this.lblExtension);
            this.grbFileNamingOptions.Controls.Add(this.lblDot);
            this.grbFileNamingOptions.Controls.Add(this.txtPrefix);
            this.grbFileNamingOptions.Controls.Add(this.lblSuffix);
            this.grbFileNamingOptions.Controls.Add(this.lblPrefix);
            this.grbFileNamingOptions.Name = "grbFileNamingOptions";
            this.grbFileNamingOptions.TabStop = false;
            // 
            // txtExtension
            // 
            this.txtExtension.AccessibleDescription = null;
            this.txtExtension.AccessibleName = null;
            resources.ApplyResources(this.txtExtension, "txtExtension");
            this.txtExtension.BackgroundImage = null;
            this.txtExtension.Name = "txtExtension";
            this.txtExtension.KeyPress += new KeyPressEventHandler(this.txtExtension_KeyPress);
            // 
            // txtSuffix
            // 
            this.txtSuffix.AccessibleDescription = null;
            this.txtSuffix.AccessibleName = null;
            resources.ApplyResources(this.txtSuffix, "txtSuffix");
            this.txtSuffix.BackgroundImage = null;
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Leave += new EventHandler(this.txtSuffix_Leave);
            this.txtSuffix.KeyPress += new KeyPressEventHandler(this.txtSuffix_KeyPress);
            this.txtSuffix.Enter += new EventHandler(this.txtSuffix_Enter);
            // 
            // rbtnAutoNaming
            // 
            this.rbtnAutoNaming.AccessibleDescription = null;
            this.rbtnAutoNaming.AccessibleName = null;
            resources.ApplyResources(this.rbtnAutoNaming, "rbtnAutoNaming");
            this.rbtnAutoNaming.BackgroundImage = null;
            this.rbtnAutoNaming.Name = "rbtnAutoNaming";
            this.rbtnAutoNaming.UseVisualStyleBackColor = true;
            this.rbtnAutoNaming.CheckedChanged += new EventHandler(this.rBtnAutoNaming_CheckedChanged);
            // 
            // rbtnBToAFileName
            // 
            this.rbtnBToAFileName.AccessibleDescription = null;
            this.rbtnBToAFileName.AccessibleName = null;
            resources.ApplyResources(this.rbtnBToAFileName, "rbtnBToAFileName");
            this.rbtnBToAFileName.BackgroundImage = null;
            this.rbtnBToAFileName.Font = null;
            this.rbtnBToAFileName.Name = "rbtnBToAFileName";
            this.rbtnBToAFileName.UseVisualStyleBackColor = true;
            this.rbtnBToAFileName.CheckedChanged += new EventHandler(this.rBtnBToAFileName_CheckedChanged);
            // 
            // rbtnAToBFileName
            // 
            this.rbtnAToBFileName.AccessibleDescription = null;
            this.rbtnAToBFileName.AccessibleName = null;
            resources.ApplyResources(this.rbtnAToBFileName, "rbtnAToBFileName");
            this.rbtnAToBFileName.BackgroundImage = null;
            this.rbtnAToBFileName.Checked = true;
            this.rbtnAToBFileName.Name = "rbtnAToBFileName";
            this.rbtnAToBFileName.TabStop = true;
            this.rbtnAToBFileName.UseVisualStyleBackColor = true;
            this.rbtnAToBFileName.CheckedChanged += new EventHandler(this.rBtnAToBFileName_CheckedChanged);
            // 
            // lblExtension
            // 
            this.lblExtension.AccessibleDescription = null;
            this.lblExtension.AccessibleName = null;
            resources.ApplyResources(this.lblExtension, "lblExtension");
            this.lblExtension.Name = "lblExtension";
            // 
            // lblDot
            // 
            this.lblDot.AccessibleDescription = null;
            this.lblDot.AccessibleName = null;
            resources.ApplyResources(this.lblDot, "lblDot");
            this.lblDot.Name = "lblDot";
            // 
            // txtPrefix
            // 
            this.txtPrefix.AccessibleDescription = null;
            this.txtPrefix.AccessibleName = null;
            resources.ApplyResources(this.txtPrefix, "txtPrefix");
            this.txtPrefix.BackgroundImage = null;
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.KeyPress += new KeyPressEventHandler(this.txtPrefix_KeyPress);
            // 
            // lblSuffix
            // 
            this.lblSuffix.AccessibleDescription = null;
            this.lblSuffix.AccessibleName = null;
            resources.ApplyResources(this.lblSuffix, "lblSuffix");
            this.lblSuffix.Name = "lblSuffix";
            // 
            // lblPrefix
            // 
            this.lblPrefix.AccessibleDescription = null;
            this.lblPrefix.AccessibleName = null;
            resources.ApplyResources(this.lblPrefix, "lblPrefix");
            this.lblPrefix.Name = "lblPrefix";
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
            // lblSaveIn
            // 
            this.lblSaveIn.AccessibleDescription = null;
            this.lblSaveIn.AccessibleName = null;
            resources.ApplyResources(this.lblSaveIn, "lblSaveIn");
            this.lblSaveIn.Name = "lblSaveIn";
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.AccessibleDescription = null;
            this.btnSelectFolder.AccessibleName = null;
            resources.ApplyResources(this.btnSelectFolder, "btnSelectFolder");
            this.btnSelectFolder.BackgroundImage = null;
            this.btnSelectFolder.Font = null;
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new EventHandler(this.btnSelectFolder_Click);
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
            // BiDirectionalFileCreatorForm
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkboxKeepOriginal);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grbDocumentation);
            this.Controls.Add(this.grbFileNamingOptions);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.lblSaveIn);
            this.Icon = null;
            this.KeyPreview = true;
            this.Name = "BiDirectionalFileCreatorForm";
            this.ShowIcon = true;
            this.KeyDown += new KeyEventHandler(this.BiDirectionalFileCreatorForm_KeyDown);
            this.grbDocumentation.ResumeLayout(false);
            this.grbDocumentation.PerformLayout();
            this.grbFileNamingOptions.ResumeLayout(false);
            this.grbFileNamingOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
