/*
 * Runs the fiber-test screen, where the user picks CD and PMD measurements, a threshold set and
 * the fiber name parts, then saves or discards the current fiber's acquisitions. The text boxes
 * and check boxes write straight into the shared AppModel setup and application state. Application
 * state changes raised by AppModel come back through a handler that enables or disables the
 * buttons and check boxes. All result drawing runs in fiberTestPanel's Paint handler, which places
 * text and pass/fail highlights at positions held in resultsInfo. A one-second timer redraws only
 * the remaining-time strip through an off-screen bitmap. Saving goes through AddToCable, or for a
 * redo fiber straight to that fiber's existing file, and a successful save resets the fiber.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Media;
using Ralsanex.Otdr.Seda.AppModel;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Otdr.MiniSeda
{
    public partial class MainFormFiberTest : UserControl
    {
        /// <summary>
        /// These localized format strings are read once in InitializeCommon. Each is later used as
        /// a string.Format pattern whose only argument is a formatted number or the "---"
        /// placeholder.
        /// </summary>
        private String mainFormFiberTestLabelDispersionValue;
        private String mainFormFiberTestLabelSlopeValue;
        private String mainFormFiberTestLabelMaxDispersionValue;
        private String mainFormFiberTestLabelCoefficientCdValue;
        /// <summary>
        /// This text is painted beside the red or green measurement highlight in FillCd and
        /// FillPmd.
        /// </summary>
        private String mainFormFiberTestFail;
        private String mainFormFiberTestPass;
        /// <summary>
        /// These patterns take the remaining acquisition time, with its hours part removed, while
        /// CD or PMD is acquiring.
        /// </summary>
        private String mainFormFiberTestCDEstimatedTime;
        private String mainFormFiberTestPMDEstimatedTime;
        /// <summary>
        /// FillPmd chooses between these two coefficient labels by the acquisition's fiber coupling
        /// type.
        /// </summary>
        private String mainFormFiberTestLabelCoefficientPmdValue;
        private String mainFormFiberTestLabelCoefficientPmdValuePMFiber;
        private String mainFormFiberTestEvaluatingFiber;
        private String mainFormFiberTestLabelPmdValue;
        private String mainFormFiberTestLabelPmdCoefficientValue;

        /// <summary>
        /// These are fixed captions for the results panel: the section title, the length row, and
        /// the CD and PMD row labels drawn by the PaintXxxResults methods.
        /// </summary>
        private String mainFormResultResults;
        private String mainFormResultLength;
        private String mainFormResultCdMeasurement;
        private String mainFormResultDispersion1550;
        private String mainFormResultDispersionSlope;
        private String mainFormResultCoefficient1550;
        private String mainFormResultMaxDispersion;
        private String mainFormResultPmdMeasurement;
        private String mainFormResultPmd;
        private String mainFormResultPmd2ndOrder;
        private String mainFormResultCoefficient;

        /// <summary>
        /// One player is reused for every Beep and is released in Dispose.
        /// </summary>
        private SoundPlayer soundPlayer = new SoundPlayer();
        /// <summary>
        /// resultFont is the panel's own font. resultFontBold is derived from it, or is a 10-point
        /// regular font for a Chinese UI. timeRemainingFont is the same object as resultFont.
        /// </summary>
        private Font resultFont;
        private Font resultFontBold;
        private Font timeRemainingFont;

        /// <summary>
        /// This holds the pixel positions and sizes for every painted item.
        /// CDPMDControlsDisplayValidation replaces it when the instrument has no CD module, which
        /// moves where every later paint draws.
        /// </summary>
        public ResultsDisplayInformation resultsInfo = new ResultsDisplayInformation();

        #region Initialization and Destruction

        /// <summary>
        /// The order matters. InitializeComponent creates the controls. InitializeCommon then reads
        /// fiberTestPanel.Font and fills the threshold list. ShowInformations fills the text boxes
        /// last; their TextChanged handlers are already wired, so the values flow back into
        /// AppModel.
        /// </summary>
        public MainFormFiberTest()
        {
            InitializeComponent();
            InitializeCommon();
            ShowInformations();

            // One shared handler reports whichever of the three name text boxes lost focus to the
            // hosting MainForm.
            EventHandler txtLostFocus = new EventHandler(Control_LostFocus);
            txtFiberSuffix.LostFocus += txtLostFocus;
            txtFiberPrefix.LostFocus += txtLostFocus;
            txtCableID.LostFocus += txtLostFocus;
        }

        /// <summary>
        /// The as-cast yields null for any parent that is not a MainForm, so this control has to
        /// sit directly inside one for the assignment to succeed.
        /// </summary>
        private void Control_LostFocus(object sender, EventArgs e)
        {
            (this.Parent as MainForm).LastControlLostFocus = (Control)sender;
        }

        /// <summary>
        /// This returns true only while AcquistionState is AcquistionStart.
        /// RefreshEstimatedTime(Graphics) uses it to choose between drawing the countdown and
        /// blanking it together with the progress bar.
        /// </summary>
        public bool IsEstimatedTimeIsVisible()
        {
            if (AppModel.ApplicationState.AcquistionState == AcquisitionState.AcquistionStart)
                return true;

            return false;
        }

        /// <summary>
        /// This supplies the file-type filter for the save dialog in AddToCable.
        /// </summary>
        private string GetCdPmdFilter()
        {
            return Properties.Resources.MainFormSaveAsCdPmdFilter;
        }

        /// <summary>
        /// Rebuilds the threshold list from setup and reselects the stored index. When the
        /// assignment changes the index it raises SelectedIndexChanged, which pushes the choice
        /// back into setup and onto the current fiber. An index outside -1 to Count-1 makes the
        /// assignment throw ArgumentOutOfRangeException.
        /// </summary>
        public void UpdateThresholds()
        {
            // Clearing first keeps repeated calls from stacking duplicate entries.
            comboBoxThresholds.Items.Clear();

            foreach (SetupThreshold threshold in AppModel.Setup.SetupThresholds.SetupListOfThresholds)
            {
                comboBoxThresholds.Items.Add(threshold);
            }

            comboBoxThresholds.SelectedIndex = AppModel.Setup.SetupThresholds.SelectedIndex;
        }

        /// <summary>
        /// Empty text returns false with no message. Non-empty text goes to LimitCheck against
        /// NumberMin..NumberMax, which shows its own error box on failure.
        /// </summary>
        private bool TextBoxValidation(TextBox txt)
        {
            bool valid = true;

            if (String.IsNullOrEmpty(txt.Text))
            {
                valid = false;
            }
            else if (!LimitCheck(txt, AppModel.SetupInfo.NumberMin, AppModel.SetupInfo.NumberMax))
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Validates and normalizes the fiber suffix before a save. The text is parsed as a double
        /// in the current culture, rounded to an int by Convert.ToInt32 (halves round to even) and
        /// written back zero-padded to three digits, then range-checked. For example, "7" becomes
        /// "007", "12.6" becomes "013" and "2.5" becomes "002". Each failure path shows one message
        /// and returns false.
        /// </summary>
        public bool FormValidation()
        {
            bool valid = true;
            // min and max are only filled in for the error text in the catch blocks.
            int number, min, max;
            number = 0;
            min = 0;
            max = 0;

            // Empty text is stopped before parsing. The text box Tag supplies the caption of the
            // warning.
            if (String.IsNullOrEmpty(txtFiberSuffix.Text))
            {
                Ralsanex.Otdr.Seda.AppModel.MessageForms.ShowExclamation(txtFiberSuffix.Tag.ToString(), Properties.Resources.MainFormFiberTestFiberSuffixIsEmpty);
                return false;
            }

            try
            {
                double tempSuffix = Convert.ToDouble(txtFiberSuffix.Text);
                number = Convert.ToInt32(tempSuffix);
                string strNumber = string.Format("{0:D3}", number);
                // Rewriting Text raises TextChanged, so the normalized suffix also reaches
                // FiberNameManager.UserInterfaceSuffix and SetupPreferences.Number. A negative
                // value is padded after its sign, so -5 becomes "-005".
                txtFiberSuffix.Text = strNumber;

                // This check runs on the rewritten text, so LimitCheck's int.Parse sees the padded
                // integer.
                if (!TextBoxValidation(txtFiberSuffix))
                {
                    valid = false;
                }
            }
            catch (FormatException)
            {
                // Non-numeric text such as "abc" lands here. The message states the allowed range
                // rather than the parse failure.
                min = AppModel.SetupInfo.NumberMin;
                max = AppModel.SetupInfo.NumberMax;

                MessageForms.ShowError(Parent.Text,
                    string.Format(Properties.Resources.ErrorBadValueRange, min, max));
                valid = false;
            }
            catch (OverflowException)
            {
                // This is reached when the parsed double lies outside the Int32 range, for example
                // "1e12", because Convert.ToInt32 throws OverflowException. It is reported the
                // same way as a bad format.
                min = AppModel.SetupInfo.NumberMin;
                max = AppModel.SetupInfo.NumberMax;

                MessageForms.ShowError(Parent.Text,
                    string.Format(Properties.Resources.ErrorBadValueRange, min, max));
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// InitializeCommon calls this once. Each further call would add another subscription to
        /// the same event.
        /// </summary>
        private void InitializeFiberNameChanged()
        {
            AppModel.FiberNameManager.FiberNameChanged += new EventHandler(FiberNameManager_FiberNameChanged);
        }

        public void Beep()
        {
            //Beep
            if (AppModel.Setup.SetupApplication.UseSoundSignal)
            {
                using (Stream resourceStream = new MemoryStream(Properties.Resources.SoundSignal))
                {
                    soundPlayer.Stream = resourceStream;
                    // The sound is read while the stream is open; Play may load it later, on another thread.
                    soundPlayer.Load();
                    soundPlayer.Play();
                }
            }
        }

        /// <summary>
        /// Every repaint of the results panel, whether full or for an invalidated region, redraws
        /// all result blocks through RefreshPanelResults.
        /// </summary>
        private void fiberTestPanel_Paint(object sender, PaintEventArgs e)
        {
            RefreshPanelResults(e);
        }

        /// <summary>
        /// Opens the measurement details dialog modally for AppModel.CurrentFiber and disposes it
        /// on close. Any exception is reported with the parent cast to Form as owner, so the parent
        /// must be a Form.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            try
            {
                using (MeasureDetailsForm measureDetailsForm = new MeasureDetailsForm(Ralsanex.Otdr.Seda.AppModel.AppModel.CurrentFiber))
                {
                    measureDetailsForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Program.ShowException((Form)Parent, ex);
            }
        }

        /// <summary>
        /// Makes the chosen threshold set the current one. The index is written to setup, IsDefault
        /// is cleared on every entry and set on the chosen one alone, and that entry's limits are
        /// copied onto the current fiber's acquisitions. With SelectedIndex -1 no entry stays
        /// default and no limits change. The panel is then repainted so the pass/fail marks follow
        /// the new limits.
        /// </summary>
        private void comboBoxThresholds_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppModel.Setup.SetupThresholds.SelectedIndex = comboBoxThresholds.SelectedIndex;

            for (int i = 0; i < AppModel.Setup.SetupThresholds.SetupListOfThresholds.Count; i++)
            {
                AppModel.Setup.SetupThresholds.SetupListOfThresholds[i].IsDefault = false;
                if (i == AppModel.Setup.SetupThresholds.SelectedIndex)
                {
                    AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].IsDefault = true;
                    UpdateCurrentThreshold(AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex]);
                }
            }

            fiberTestPanel.Invalidate();
        }

        /// <summary>
        /// Copies the setup values into the three text boxes. Setting Text fires their TextChanged
        /// handlers, which write the same values back into FiberNameManager and setup. The suffix
        /// uses the "000" format, so 7 shows as "007".
        /// </summary>
        public void ShowInformations()
        {
            txtFiberPrefix.Text = AppModel.Setup.SetupPreferences.Prefix;
            txtCableID.Text = AppModel.Setup.SetupPreferences.CableId;
            txtFiberSuffix.Text = AppModel.FiberNameManager.Suffix.ToString("000");
            // This is set explicitly because TextChanged does not fire when the box already holds
            // the same string, which would otherwise leave UserInterfaceSuffix unchanged.
            AppModel.FiberNameManager.UserInterfaceSuffix = AppModel.FiberNameManager.Suffix.ToString("000");
        }

        /// <summary>
        /// The designer sets this to fire every 1000 ms. Each tick redraws only the time-remaining
        /// strip.
        /// </summary>
        private void timerEstimatedTime_Tick(object sender, EventArgs e)
        {
            RefreshEstimatedTime();
        }

        /// <summary>
        /// Saves the current fiber's CD and PMD acquisitions to one file and advances the fiber
        /// name. It returns false when validation fails, the dialog is cancelled or the save
        /// throws, and true otherwise. In automatic mode no dialog appears and the path is built
        /// from the data directory, the composed name and a timestamp. In manual mode the user
        /// confirms the name in a save dialog.
        /// </summary>
        public bool AddToCable()
        {
            // This starts as true, and each failure path sets it to false.
            bool added = true;

            if (FormValidation())
            {
                // Preset to OK so that the automatic path, which never calls ShowDialog, goes on
                // to save.
                DialogResult dialogResult = DialogResult.OK;
                using (SaveFileDialog saveDialog = new SaveFileDialog())
                {
                    saveDialog.Filter = GetCdPmdFilter();
                    saveDialog.AddExtension = true;
                    if (AppModel.Setup.SetupApplication.AutomaticAcquisition)
                    {
                        // Automatic mode uses the data path itself as the directory, because the
                        // full file path is later built from InitialDirectory.
                        saveDialog.InitialDirectory = AppModel.GetDataPath();
                    }
                    else
                    {
                        //Define SaveAs directory
                        try
                        {
                            // Manual mode opens at the directory part of the data path; for
                            // "D:\Data" this is "D:\". If GetDirectoryName throws, the data path
                            // is used as it is.
                            saveDialog.InitialDirectory = Path.GetDirectoryName(AppModel.GetDataPath());
                        }
                        catch (Exception)
                        {
                            saveDialog.InitialDirectory = AppModel.GetDataPath();
                        }
                    }

                    // The default name joins the enabled parts with single spaces, but the suffix
                    // is appended with no separator. With cable "C1", locations "A" and "B",
                    // prefix "F" and suffix "007" the name is "C1 A B F007". With only the cable
                    // name and the suffix enabled it is "C1007".
                    string fileName = string.Empty;

                    if (AppModel.Setup.SetupPreferences.UseCableName)
                    {
                        fileName = AppModel.Setup.SetupPreferences.CableId;
                    }
                    if (AppModel.Setup.SetupPreferences.UseLocationALoacationB)
                    {
                        if (fileName.Length > 0)
                        {
                            fileName += " ";
                        }
                        fileName += AppModel.Setup.SetupPreferences.LocationA + " " + AppModel.Setup.SetupPreferences.LocationB;
                    }
                    if (AppModel.Setup.SetupPreferences.UseFiberPrefix)
                    {
                        if (fileName.Length > 0)
                        {
                            fileName += " ";
                        }

                        // While UserInterfacePrefix is null, the stored setup prefix is used
                        // instead.
                        if (AppModel.FiberNameManager.UserInterfacePrefix == null)
                        {
                            fileName += AppModel.Setup.SetupPreferences.Prefix;
                        }
                        else
                        {
                            fileName += AppModel.FiberNameManager.UserInterfacePrefix;
                        }
                    }

                    fileName += AppModel.FiberNameManager.UserInterfaceSuffix;

                    if (AppModel.Setup.SetupPreferences.AppendDateTime)
                    {
                        if (fileName.Length > 0)
                        {
                            fileName += " ";
                        }
                        // The time part uses dashes instead of colons, because Windows file names
                        // cannot contain a colon.
                        fileName += string.Format("{0:yyyy-MM-dd HH-mm-ss}", DateTime.Now);
                    }

                    saveDialog.FileName = fileName;

                    try
                    {
                        // Only manual mode shows the dialog, and a Cancel from it is handled in
                        // the else branch below.
                        if (!AppModel.Setup.SetupApplication.AutomaticAcquisition)
                        {
                            dialogResult = saveDialog.ShowDialog();
                        }

                        if (dialogResult == DialogResult.OK)
                        {
                            // Each acquisition that exists is stamped with the final fiber name
                            // and given its overall pass/fail state from the current thresholds
                            // before the file is written. A missing acquisition is skipped.
                            if (AppModel.CurrentFiber.AcquisitionCd != null)
                            {
                                AppModel.CurrentFiber.AcquisitionCd.FiberInformation.Id = AppModel.FiberNameManager.FiberName;
                                AppModel.CurrentFiber.AcquisitionCd.State = ComputeThreshold.ValidGlobalChromaticDispersion(AppModel.CurrentFiber.AcquisitionCd);
                            }
                            if (AppModel.CurrentFiber.AcquisitionPmd != null)
                            {
                                AppModel.CurrentFiber.AcquisitionPmd.FiberInformation.Id = AppModel.FiberNameManager.FiberName; //Fiber name
                                AppModel.CurrentFiber.AcquisitionPmd.State = ComputeThreshold.ValidGlobalPmd(AppModel.CurrentFiber.AcquisitionPmd);
                            }
                            // savedPath and existed let the IOException handler delete only a file
                            // that this call created. A file that was already on disk before the
                            // save is left in place.
                            string savedPath = null;
                            bool existed = false;
                            try
                            {
                                if (AppModel.Setup.SetupApplication.AutomaticAcquisition)
                                {
                                    // Automatic saves add a parenthesized day-first timestamp, so
                                    // repeated saves under the same composed name get separate
                                    // files, distinct down to the second.
                                    string sTimeStamp = string.Format("({0:dd-MM-yyyy HH-mm-ss})", DateTime.Now);

                                    // When more than two fibers are open, the first one in the
                                    // list is closed before saving.
                                    if (AppModel.FileManager.Fibers.Count > 2)
                                        AppModel.FileManager.CloseFiber(AppModel.FileManager.Fibers[0]);

                                    // The path is the directory, a backslash, the composed name,
                                    // the timestamp and the acquisition extension, for example "C1
                                    // A B F007(dd-MM-yyyy HH-mm-ss)" plus the extension. FileName
                                    // holds just the composed name here, because the dialog was
                                    // never shown.
                                    savedPath = saveDialog.InitialDirectory + "\\" + saveDialog.FileName + sTimeStamp + Properties.Resources.AcquisitionExtension;
                                    existed = File.Exists(savedPath);
                                    AppModel.SaveAs(AppModel.CurrentFiber, savedPath);
                                }
                                else
                                {
                                    // Manual mode saves to whatever full path the dialog returned.
                                    savedPath = saveDialog.FileName;
                                    existed = File.Exists(savedPath);
                                    AppModel.SaveAs(AppModel.CurrentFiber, savedPath);
                                }

                                // The name manager advances and the state becomes saved only after
                                // a successful save. A throw from SaveAs skips both.
                                AppModel.FiberNameManager.Next();
                                AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopSaved;
                            }
                            catch (IOException)
                            {
                                // An I/O failure marks the fiber as not saved, which keeps Add and
                                // Discard available. It also removes a partly written file that
                                // did not exist before the attempt.
                                MessageForms.ShowError(Parent.Text, Properties.Resources.SavingError);
                                AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                                if (savedPath != null && !existed)
                                {
                                    File.Delete(savedPath);
                                }
                                added = false;
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                // An access failure reports the system message and deletes no
                                // file.
                                MessageForms.ShowError(Parent.Text, ex.Message);
                                AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                                added = false;
                            }
                        }
                        else
                        {
                            // Cancel leaves the measurement unsaved, so the state handler keeps
                            // the action buttons enabled for another attempt.
                            if (dialogResult == DialogResult.Cancel)
                            {
                                AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                                added = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other exception, including one from ShowDialog or from the threshold
                        // evaluation, is reported generically and counts as not added.
                        Program.ShowException(ex);
                        added = false;
                    }
                }
                // This refreshes the text boxes from setup, so after a successful save the suffix
                // shows the name manager's next number. It also runs after a failed or cancelled
                // save.
                ShowInformations();
            }
            else
            {
                added = false;
            }

            return added;
        }

        /// <summary>
        /// Turns the one-second timer back on; the designer already creates it enabled.
        /// </summary>
        public void StartEstimatedTimeTimer()
        {
            timerEstimatedTime.Enabled = true;
        }

        /// <summary>
        /// Releases the sound player and the designer components on an explicit dispose. With
        /// disposing false, only the base class cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (soundPlayer != null)
                {
                    soundPlayer.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Form Implementation

        /// <summary>
        /// Caches the localized strings, builds the fonts, subscribes to AppModel events, and syncs
        /// the check boxes and the threshold list. It must run after InitializeComponent, because
        /// it reads fiberTestPanel.Font and fills comboBoxThresholds.
        /// </summary>
        private void InitializeCommon()
        {
            //Resources
            mainFormFiberTestLabelDispersionValue = Properties.Resources.MainFormFiberTestLabelDispersionValue;
            mainFormFiberTestLabelSlopeValue = Properties.Resources.MainFormFiberTestLabelSlopeValue;
            mainFormFiberTestLabelMaxDispersionValue = Properties.Resources.MainFormFiberTestLabelMaxDispersionValue;
            mainFormFiberTestLabelCoefficientCdValue = Properties.Resources.MainFormFiberTestLabelCoefficientCdValue;
            mainFormFiberTestFail = Properties.Resources.MainFormFiberTestFail;
            mainFormFiberTestPass = Properties.Resources.MainFormFiberTestPass;
            mainFormFiberTestCDEstimatedTime = Properties.Resources.MainFormFiberTestCDEstimatedTime;
            mainFormFiberTestPMDEstimatedTime = Properties.Resources.MainFormFiberTestPMDEstimatedTime;
            mainFormFiberTestLabelCoefficientPmdValue = Properties.Resources.MainFormFiberTestLabelCoefficientPmdValue;
            mainFormFiberTestLabelCoefficientPmdValuePMFiber = Properties.Resources.MainFormFiberTestLabelCoefficientPmdValuePMFiber;
            mainFormFiberTestEvaluatingFiber = Properties.Resources.MainFormFiberTestEvaluatingFiber;
            mainFormFiberTestLabelPmdValue = Properties.Resources.MainFormFiberTestLabelPmdValue;
            mainFormFiberTestLabelPmdCoefficientValue = Properties.Resources.MainFormFiberTestLabelPmdCoefficientValue;


            mainFormResultResults = Properties.Resources.MainFormResultResults;
            mainFormResultLength = Properties.Resources.MainFormResultLength;
            mainFormResultCdMeasurement = Properties.Resources.MainFormResultCdMeasurement;
            mainFormResultDispersion1550 = Properties.Resources.MainFormResultDispersion1550;
            mainFormResultDispersionSlope = Properties.Resources.MainFormResultDispersionSlope;
            mainFormResultCoefficient1550 = Properties.Resources.MainFormResultCoefficient1550;
            mainFormResultMaxDispersion = Properties.Resources.MainFormResultMaxDispersion;
            mainFormResultPmdMeasurement = Properties.Resources.MainFormResultPmdMeasurement;
            mainFormResultPmd = Properties.Resources.MainFormResultPmd;
            mainFormResultPmd2ndOrder = Properties.Resources.MainFormResultPmd2ndOrder;
            mainFormResultCoefficient = Properties.Resources.MainFormResultCoefficient;
            
            resultFont = fiberTestPanel.Font;
            // This bold copy of the panel font, at the same size, is used for section titles and
            // for the Pass/Fail text.
            resultFontBold = new Font(resultFont.Name, resultFont.Size, resultFont.Style | FontStyle.Bold);


            // For a Chinese UI culture the bold font is replaced by a regular-style 10-point font
            // of the same family, so titles then differ from values only by size.
            if (IsChineseLanguage())
            {
                float sizeInPoints = 10;
                resultFontBold = new Font(resultFont.Name, sizeInPoints, resultFont.Style);
            }

            // This is the same Font instance as resultFont, not a copy.
            timeRemainingFont = resultFont;

            InitializeFiberNameChanged();
            AppModel.CableInformation.CableInformationChanged += new EventHandler(CableInformation_CableInformationChanged);
            // The state handler below uses InvokeRequired, so this event can be raised from a
            // thread other than the UI thread.
            AppModel.ApplicationState.ApplicationStateChanged += new EventHandler(ApplicationState_ApplicationStateChanged);

            // UpdateMeasurment sets the check boxes from ApplicationState, and any resulting
            // CheckStateChanged writes the same value back. UpdateThresholds then fills the combo
            // box, which can fire SelectedIndexChanged and push limits onto the current fiber.
            UpdateMeasurment();
            UpdateCableInfo();
            UpdateThresholds();
        }

        /// <summary>
        /// Only the two-letter language code is tested, so every Chinese culture, such as zh-CN or
        /// zh-TW, matches.
        /// </summary>
        private bool IsChineseLanguage()
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adapts the screen to the instrument's modules and does nothing while AppModel.Instrument
        /// is null. A missing CD module switches to the alternate results layout, hides the
        /// measurement group and turns CD off. A missing PMD module turns PMD off.
        /// </summary>
        public void CDPMDControlsDisplayValidation()
        {
            //Display accordingly if Optical instrument is using PMD module and/or CD module.
            if (AppModel.Instrument != null)
            {
                if (!AppModel.Instrument.HasCD)
                {
                    resultsInfo = new ResultsDisplayInformation(true);
                    ShowMeasureObjects(false);
                    checkBoxMeasurementCd.Checked = false;
                    // The handler is called directly because CheckStateChanged fires only on a
                    // change. This way, even a box that was already unchecked still writes Cd =
                    // false into ApplicationState and repaints.
                    checkBoxMeasurementCd_CheckStateChanged(this, EventArgs.Empty);
                }

                if (!AppModel.Instrument.HasPmd)
                {
                    // The group is hidden here only if the CD branch above did not already hide
                    // it, because every ShowMeasureObjects(false) call widens the
                    // fiber-information group again.
                    if (AppModel.Instrument.HasCD)
                    {
                        ShowMeasureObjects(false);
                    }
                    checkBoxMeasurementPmd.Checked = false;
                    checkBoxMeasurementPmd_CheckStateChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Hiding the measurement group lets the fiber-information group take its place: it moves
        /// to the measurement group's location and grows by that group's width plus a 5-pixel gap.
        /// For example, widths of 300 and 150 give 455. Showing the group again does not undo the
        /// resize.
        /// </summary>
        private void ShowMeasureObjects(bool enabled)
        {
            groupBoxMeasurement.Visible = enabled;

            if (!enabled)
            {
                groupBoxFiberInformation.Size = new Size(groupBoxFiberInformation.Size.Width + groupBoxMeasurement.Size.Width + 5, groupBoxFiberInformation.Size.Height);
                groupBoxFiberInformation.Location = groupBoxMeasurement.Location;
            }
        }

        /// <summary>
        /// When called off the UI thread, Invoke re-enters this handler synchronously on the UI
        /// thread with the same arguments before any control is touched.
        /// </summary>
        private void ApplicationState_ApplicationStateChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(ApplicationState_ApplicationStateChanged), sender, e);
            }
            else
            {
                switch (AppModel.ApplicationState.AcquistionState)
                {
                    // During acquisition nothing can be saved, inspected or discarded, and the
                    // measurement choice is locked.
                    case AcquisitionState.AcquistionStart:
                        btnAddToCable.Enabled = false;
                        btnDetails.Enabled = false;
                        btnDiscard.Enabled = false;
                        checkBoxMeasurementCd.Enabled = false;
                        checkBoxMeasurementPmd.Enabled = false;
                        break;
                    // After a save or a discard there is no pending result, so the action buttons
                    // turn off while the check boxes become available again.
                    case AcquisitionState.AcquistionStopSaved:
                    case AcquisitionState.AcquistionStopDiscard:
                        btnAddToCable.Enabled = false;
                        btnDetails.Enabled = false;
                        btnDiscard.Enabled = false;
                        checkBoxMeasurementCd.Enabled = true;
                        checkBoxMeasurementPmd.Enabled = true;
                        break;
                    // An unsaved result enables Add and Discard when at least one acquisition
                    // exists. Details is enabled only when a CD acquisition exists.
                    case AcquisitionState.AcquistionStopNotSaved:
                        if (AppModel.CurrentFiber.AcquisitionCd != null || AppModel.CurrentFiber.AcquisitionPmd != null)
                        {
                            btnAddToCable.Enabled = true;
                            if (AppModel.CurrentFiber.AcquisitionCd != null)
                                btnDetails.Enabled = true;
                            btnDiscard.Enabled = true;
                        }
                        else
                        {
                            btnAddToCable.Enabled = false;
                            btnDetails.Enabled = false;
                            btnDiscard.Enabled = false;
                        }
                        checkBoxMeasurementCd.Enabled = true;
                        checkBoxMeasurementPmd.Enabled = true;
                        break;
                    // Any other state only resyncs the check boxes from ApplicationState.
                    default:
                        UpdateMeasurment();
                        break;
                }
            }
        }

        private void FiberNameManager_FiberNameChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
                Invoke(new EventHandler(FiberNameManager_FiberNameChanged), sender, e);
        }

        private void txtFiberInfoName_TextChanged(object sender, EventArgs e)
        {
            AppModel.FiberNameManager.UserInterfacePrefix = txtFiberPrefix.Text;
            AppModel.Setup.SetupPreferences.Prefix = txtFiberPrefix.Text;
            AppModel.Setup.SetupPreferences.CableId = ((Control)sender).Text;
        }

        private void txtFiberInfoNumber_TextChanged(object sender, EventArgs e)
        {
            AppModel.FiberNameManager.UserInterfaceSuffix = txtFiberSuffix.Text;
        }

        /// <summary>
        /// Writes the check box into ApplicationState.Cd, which decides whether PaintCdResults
        /// draws the CD labels and values, then repaints.
        /// </summary>
        private void checkBoxMeasurementCd_CheckStateChanged(object sender, EventArgs e)
        {
            AppModel.ApplicationState.Cd = checkBoxMeasurementCd.Checked;
            fiberTestPanel.Invalidate();
        }

        /// <summary>
        /// Writes the check box into ApplicationState.Pmd, which decides whether PaintPmdResults
        /// draws the PMD block, then repaints.
        /// </summary>
        private void checkBoxMeasurementPmd_CheckStateChanged(object sender, EventArgs e)
        {
            AppModel.ApplicationState.Pmd = checkBoxMeasurementPmd.Checked;
            fiberTestPanel.Invalidate();
        }
        #endregion

        /// <summary>
        /// Copies the state into the check boxes. A change fires CheckStateChanged, which writes
        /// the same value back and repaints.
        /// </summary>
        private void UpdateMeasurment()
        {
            checkBoxMeasurementCd.Checked = AppModel.ApplicationState.Cd;
            checkBoxMeasurementPmd.Checked = AppModel.ApplicationState.Pmd;
        }

        private void CableInformation_CableInformationChanged(object sender, EventArgs e)
        {
            UpdateCableInfo();
        }

        private void UpdateCableInfo()
        {
            
        }

        /// <summary>
        /// There are two save paths. Without a redo fiber, AddToCable validates, names and writes a
        /// new file, and on failure this returns early with the measurement kept. With a redo
        /// fiber, the current measurement overwrites that fiber's file with no dialog and no name
        /// advance. The result tab switch, fiber reset and repaint happen only after a successful
        /// save.
        /// </summary>
        private void btnAddToCable_Click(object sender, EventArgs e)
        {
            bool added = true;

            if (AppModel.RedoFiber == null)
            {
                if (!AddToCable())
                {
                    return;
                }
            }
            else
            {
                // Only the pass/fail states are recomputed from the current thresholds on this
                // path.
                if (AppModel.CurrentFiber.AcquisitionCd != null)
                {
                    AppModel.CurrentFiber.AcquisitionCd.State = ComputeThreshold.ValidGlobalChromaticDispersion(AppModel.CurrentFiber.AcquisitionCd);
                }
                if (AppModel.CurrentFiber.AcquisitionPmd != null)
                {
                    AppModel.CurrentFiber.AcquisitionPmd.State = ComputeThreshold.ValidGlobalPmd(AppModel.CurrentFiber.AcquisitionPmd);
                }
                // The new measurement takes over the redo fiber's file name, so the save
                // overwrites that file.
                AppModel.CurrentFiber.FileName = AppModel.RedoFiber.FileName;
                // This is checked before writing, so the IOException handler deletes the file only
                // when this save created it.
                bool existed = File.Exists(AppModel.CurrentFiber.FileName);
                try
                {
                    AppModel.SaveAs(AppModel.CurrentFiber, AppModel.CurrentFiber.FileName);
                    AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopSaved;
                    // Copies the text boxes back into setup after the state change.
                    UpdateInformations();
                }
                catch (IOException ex)
                {
                    // The message caption comes from the control three levels up the parent chain.
                    MessageForms.ShowError(Parent.Parent.Parent.Text, ex.Message);
                    AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                    if (!existed)
                    {
                        File.Delete(AppModel.CurrentFiber.FileName);
                    }
                    added = false;
                }
                catch (UnauthorizedAccessException Ex)
                {
                    MessageForms.ShowError(Parent.Parent.Parent.Text, Ex.Message);
                    AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                    added = false;
                }
            }

            // Both failure handlers clear added, so a failed redo save keeps the measurement on
            // screen.
            if (added)
            {
                AppModel.ApplicationState.SetResultTab();
                AppModel.ResetFiber();
                InvalidateDisplay();
            }
        }

        /// <summary>
        /// Pushes the three text boxes into setup. If assigning Number throws, the exception text
        /// is shown with this control's Name as the caption, and the prefix is still stored
        /// afterwards.
        /// </summary>
        public void UpdateInformations()
        {
            AppModel.Setup.SetupPreferences.CableId = txtCableID.Text;
            try
            {
                AppModel.Setup.SetupPreferences.Number = txtFiberSuffix.Text;
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            AppModel.Setup.SetupPreferences.Prefix = txtFiberPrefix.Text;
        }
        /// <summary>
        /// Asks for confirmation with No as the default button. On Yes, it marks the fiber as
        /// discarded, clears all four completion flags so the panel falls back to placeholders,
        /// resets the fiber and repaints.
        /// </summary>
        private void btnDiscard_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.MainFormFiberTestDiscardConfirmation, btnDiscard.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopDiscard;
                AppModel.ApplicationState.IsCdCompleted = false;
                AppModel.ApplicationState.IsPmdCompleted = false;
                AppModel.ApplicationState.IsLengthCompleted = false;
                AppModel.ApplicationState.IsFiberCheckCompleted = false;
                AppModel.ResetFiber();
                InvalidateDisplay();
            }
        }

        /// <summary>
        /// Selects the result row that the progress bar lines up with.
        /// </summary>
        public enum ProgressBarLocation
        {
            Pmd,
            CD,
            Length
        }

        /// <summary>
        /// Keeps the bar's X position and moves it to the row's Y: the PMD or CD title row from
        /// resultsInfo, or a fixed Y of 37 for length.
        /// </summary>
        public void MoveProgressBar(ProgressBarLocation location)
        {
            switch(location)
            {
                case ProgressBarLocation.Pmd:
                    MoveProgressBar(new Point(progressBarMeasurement.Location.X, resultsInfo.PmdMeasurementLocation.Y));
                    break;
                case ProgressBarLocation.CD:
                    MoveProgressBar(new Point(progressBarMeasurement.Location.X, resultsInfo.CdMeasurementLocation.Y));
                    break;
                case ProgressBarLocation.Length:
                    MoveProgressBar(new Point(progressBarMeasurement.Location.X, 37));
                    break;
            }
        }

        /// <summary>
        /// Assigns only when the location differs, which avoids a layout change on every call.
        /// </summary>
        private void MoveProgressBar(Point location)
        {
            if (progressBarMeasurement.Location != location)
            {
                progressBarMeasurement.Location = location;
            }
        }

        /// <summary>
        /// Changes visibility only when it actually differs. Each time the bar is shown, its Value
        /// restarts at 0.
        /// </summary>
        public void ProgressBarVisible(bool visible)
        {
            if (progressBarMeasurement.Visible != visible)
            {
                progressBarMeasurement.Visible = visible;
                if (visible)
                {
                    progressBarMeasurement.Value = 0;
                }
            }
        }

        /// <summary>
        /// Sizes the bar in whole seconds, with Maximum as elapsed plus remaining and Value as
        /// elapsed, both truncated. For example, 30.8 s elapsed and 89.5 s remaining give Maximum
        /// 120 and Value 30. Nothing happens unless the application state reports the instrument as
        /// acquiring.
        /// </summary>
        private void RefreshProgressBar(TimeSpan elapse, TimeSpan remaining)
        {
            if (AppModel.ApplicationState.InstrumentState == Kernos.Instrument.State.Acquiring)
            {
                TimeSpan totalTimeSpan = elapse + remaining;
                progressBarMeasurement.Maximum = (int)totalTimeSpan.TotalSeconds;
                progressBarMeasurement.Value = (int)elapse.TotalSeconds;
            }
        }

        /// <summary>
        /// Uses the length display-unit string as the format pattern, with "---" in its only
        /// argument slot.
        /// </summary>
        private void FillEmptyLength(Graphics graphics)
        {
            PaintTextResult(resultsInfo.LengthLocationResult, string.Format(
                    UnitConverterTools.GetLengthDisplayUnit(),
                    "---"), StringAlignment.Far, graphics);
        }

        /// <summary>
        /// Converts the stored length to the display unit and formats it with a fixed number of
        /// decimals chosen by unit: feet, meters, or a default count for any other unit. The result
        /// is then wrapped in the unit pattern. For example, with 2 decimals a converted 1234.567
        /// prints as 1234.57, in the notation of AppModel.FormatProvider.
        /// </summary>
        private void FillLength(double val, Graphics graphics)
        {
            string finalTxt = string.Empty;

            switch (AppModel.Setup.SetupApplication.LengthUnit)
            {
                case SetupApplication.LengthUnits.feet:
                    finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.LengthFeets + "}", UnitConverterTools.ConvertToLengthDisplayUnit(val));
                    break;

                case SetupApplication.LengthUnits.meter:
                    finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.lengthMeters + "}", UnitConverterTools.ConvertToLengthDisplayUnit(val));
                    break;

                default:
                    finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Length + "}", UnitConverterTools.ConvertToLengthDisplayUnit(val));
                    break;
            }

            PaintTextResult(resultsInfo.LengthLocationResult, string.Format(
                    UnitConverterTools.GetLengthDisplayUnit(),
                    finalTxt), StringAlignment.Far, graphics);
        }

        /// <summary>
        /// Draws a 16x16 Fail or Pass icon with its top-left at location. Any state other than the
        /// four listed, such as NotApplicable, draws nothing.
        /// </summary>
        private void PaintMesureStateIcon(Point location, Kernos.MeasureState state, bool isMeasurementTitle, Graphics graphics)
        {
            Bitmap icon = null;

            switch(state)
            {
                case Kernos.MeasureState.FailUpperThresh:
                case Kernos.MeasureState.Fail:
                    icon = Properties.Resources.Fail;
                    break;
                case Kernos.MeasureState.PassLowerThresh:
                case Kernos.MeasureState.Pass:
                    icon = Properties.Resources.Pass;
                    break;
            }

            if (icon != null)
            {
                // The bitmap taken from the resource property is disposed once it has been drawn.
                using (icon)
                {
                    graphics.DrawImage(icon, new Rectangle(location.X, location.Y, 16, 16));
                }
            }
        }

        /// <summary>
        /// Fills the four CD value rows with the "---" placeholder when no completed CD acquisition
        /// is available.
        /// </summary>
        private void FillEmptyCd(Graphics graphics)
        {
            string finalTxt = "---";

            PaintTextResult(resultsInfo.DispersionLocationResult, string.Format(mainFormFiberTestLabelDispersionValue,
                finalTxt), StringAlignment.Far, graphics);

            PaintTextResult(resultsInfo.SlopeLocationResult, string.Format(mainFormFiberTestLabelSlopeValue,
                finalTxt), StringAlignment.Far, graphics);

            PaintTextResult(resultsInfo.MaxDispersionLocationResult, string.Format(mainFormFiberTestLabelMaxDispersionValue,
                finalTxt), StringAlignment.Far, graphics);

            PaintTextResult(resultsInfo.CdCoefficientLocationResult, string.Format(mainFormFiberTestLabelCoefficientCdValue,
                finalTxt), StringAlignment.Far, graphics);
        }

        /// <summary>
        /// Paints the CD verdict, values and state icons. PaintCdResults calls it only when a CD
        /// acquisition exists and CD is marked completed.
        /// </summary>
        private void FillCd(Graphics graphics)
        {
            // Each paint rebuilds the acquisition's CD thresholds from the selected setup entry,
            // copying every limit value even when its Active flag is off. The selected index must
            // be valid at this point, or the list indexer throws.
            if (AppModel.ApplicationState.IsCdCompleted && AppModel.CurrentFiber.AcquisitionCd != null)
            {
                AppModel.CurrentFiber.AcquisitionCd.Thresholds = new Kernos.Optical.CDThresholds();
                AppModel.CurrentFiber.AcquisitionCd.Thresholds.Coefficient = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].CdCoefficient1550;
                AppModel.CurrentFiber.AcquisitionCd.Thresholds.Dispersion = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].Dispersion1550;
                AppModel.CurrentFiber.AcquisitionCd.Thresholds.MaximumDispersion = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].DispersionMax;
                AppModel.CurrentFiber.AcquisitionCd.Thresholds.CoefficientEnabled = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].CdCoefficient1550Active;
                AppModel.CurrentFiber.AcquisitionCd.Thresholds.DispersionEnabled = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].Dispersion1550Active;
                AppModel.CurrentFiber.AcquisitionCd.Thresholds.MaximumDispersionEnabled = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].DispersionMaxActive;
                AppModel.CurrentFiber.AcquisitionCd.Thresholds.Name = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].Name;
            }

            // Any state other than Pass, PassLowerThresh or NotApplicable counts as a failure and
            // gets the red highlight. NotApplicable gets no highlight at all.
            Kernos.MeasureState validCD = ComputeThreshold.ValidGlobalChromaticDispersion(AppModel.CurrentFiber.AcquisitionCd);
            if (validCD != Kernos.MeasureState.PassLowerThresh && validCD != Kernos.MeasureState.Pass && validCD != Kernos.MeasureState.NotApplicable)
            {
                // The highlight starts one pixel above the CD title row and is one pixel taller
                // than HighlightZone.
                HighLightMesurement(new Rectangle(resultsInfo.CdMeasurementLocation.X,
                    resultsInfo.CdMeasurementLocation.Y - 1,
                    resultsInfo.HighlightZone.Width,
                    resultsInfo.HighlightZone.Height + 1), Color.Red, graphics);
                PaintText(resultFontBold, resultsInfo.HighlightZoneTextLocationCd, Color.Red, mainFormFiberTestFail, graphics);
            }
            else if (validCD != Kernos.MeasureState.NotApplicable)
            {
                HighLightMesurement(new Rectangle(resultsInfo.CdMeasurementLocation.X,
                    resultsInfo.CdMeasurementLocation.Y - 1,
                    resultsInfo.HighlightZone.Width,
                    resultsInfo.HighlightZone.Height + 1), Color.Green, graphics);
                PaintText(resultFontBold, resultsInfo.HighlightZoneTextLocationCd, Color.Green, mainFormFiberTestPass, graphics);
            }

            // Each value row follows the same steps: convert from the stored unit, format with
            // that quantity's decimal count under AppModel.FormatProvider, put the number into the
            // localized label, then right-align it in the result rectangle.
            string finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion + "}",
                UnitConverterTools.ConvertToPsByNm(AppModel.CurrentFiber.AcquisitionCd.Dispersion.Value));
            PaintTextResult(resultsInfo.DispersionLocationResult, string.Format(
                mainFormFiberTestLabelDispersionValue,
                finalTxt), StringAlignment.Far, graphics);

            // The slope conversion also takes the fiber length, so the displayed slope depends on
            // both values.
            finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Slope + "}",
                UnitConverterTools.ConvertToSlopeDisplayUnit(AppModel.CurrentFiber.AcquisitionCd.DispersionSlope.Value, AppModel.CurrentFiber.AcquisitionCd.FiberLength.Value));
            PaintTextResult(resultsInfo.SlopeLocationResult, string.Format(
                mainFormFiberTestLabelSlopeValue,
                finalTxt), StringAlignment.Far, graphics);

            finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.MaxDispersion + "}",
                UnitConverterTools.ConvertToPsByNm(AppModel.CurrentFiber.AcquisitionCd.MaximumDispersion.Value));
            PaintTextResult(resultsInfo.MaxDispersionLocationResult, string.Format(
                mainFormFiberTestLabelMaxDispersionValue,
                finalTxt), StringAlignment.Far, graphics);

            finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientCd + "}",
                UnitConverterTools.ConvertToPsByNmKm(AppModel.CurrentFiber.AcquisitionCd.Coefficient.Value));
            PaintTextResult(resultsInfo.CdCoefficientLocationResult, string.Format(
                mainFormFiberTestLabelCoefficientCdValue,
                finalTxt), StringAlignment.Far, graphics);

            // The title icon shows the overall verdict. The dispersion, maximum dispersion and
            // coefficient rows show their own checks, and the slope row has no icon.
            PaintMesureStateIcon(resultsInfo.CdMeasurementStateIconLocation, validCD, true, graphics);
            PaintMesureStateIcon(resultsInfo.DispersionStateIconLocation, ComputeThreshold.ValidDispersion1550(AppModel.CurrentFiber.AcquisitionCd), false, graphics);
            PaintMesureStateIcon(resultsInfo.MaxDispersionStateIconLocation, ComputeThreshold.ValidMaximumDispersion(AppModel.CurrentFiber.AcquisitionCd), false, graphics);
            PaintMesureStateIcon(resultsInfo.CdCoefficientStateIconLocation, ComputeThreshold.ValidCoefficient(AppModel.CurrentFiber.AcquisitionCd), false, graphics);
        }

        /// <summary>
        /// Clears the time strip first. Then, only if an instrument exists and is acquiring, it
        /// updates the progress bar and prints one of three messages. While the CD or PMD result is
        /// still missing, that measurement is enabled and the fiber check has completed, the
        /// remaining time is shown for it, with CD checked first. Otherwise the evaluating message
        /// is shown.
        /// </summary>
        private void FillEstimatedTime(Graphics graphics)
        {
            HideEstimatedTime(graphics);

            if (AppModel.Instrument != null)
            {
                if (AppModel.Instrument.InstrumentState == Kernos.Instrument.State.Acquiring)
                {
                    TimeSpan elapsedTime = AppModel.Instrument.AcquisitionTimeElapsed;
                    TimeSpan remainingTime = AppModel.Instrument.AcquisitionTimeRemaining;
                    RefreshProgressBar(elapsedTime, remainingTime);

                    if (AppModel.CurrentFiber.AcquisitionCd == null && AppModel.ApplicationState.Cd && AppModel.ApplicationState.IsFiberCheckCompleted)
                    {
                        // TimeSpan.ToString() gives hh:mm:ss for spans under a day, and
                        // Substring(3) drops the hours, so 00:04:27 shows as 04:27 and 01:04:27
                        // also shows as 04:27. Fractional seconds, when present, stay attached.
                        PaintText(timeRemainingFont, resultsInfo.TimeRemainingLocation, Color.Black,
                            string.Format(mainFormFiberTestCDEstimatedTime,
                            AppModel.Instrument.AcquisitionTimeRemaining.ToString().Substring(3)), graphics);
                    }
                    else if (AppModel.CurrentFiber.AcquisitionPmd == null && AppModel.ApplicationState.Pmd && AppModel.ApplicationState.IsFiberCheckCompleted)
                    {
                        PaintText(timeRemainingFont, resultsInfo.TimeRemainingLocation, Color.Black,
                            string.Format(mainFormFiberTestPMDEstimatedTime,
                            AppModel.Instrument.AcquisitionTimeRemaining.ToString().Substring(3)), graphics);
                    } 
                    else
                    {
                        // string.Format with no arguments returns the text unchanged, apart from
                        // turning doubled braces into single ones.
                        PaintText(timeRemainingFont, resultsInfo.TimeRemainingLocation, Color.Black,
                            string.Format(mainFormFiberTestEvaluatingFiber), graphics);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the PMD rows with placeholders. The PMD value row would show a formatted number
        /// only when pmdValue is a non-zero number and the instrument is acquiring; in every other
        /// case it prints "---".
        /// </summary>
        private void FillEmptyPmd(Graphics graphics)
        {
            bool drawPmd = true;
            if (drawPmd)
            {
                string finalTxt = "---";

                PaintTextResult(resultsInfo.PmdCoefficientLocationResult, string.Format(
                    mainFormFiberTestLabelCoefficientPmdValue,
                    finalTxt), StringAlignment.Far, graphics);

                double pmdValue = double.NaN;

                if (AppModel.Instrument != null)
                {
                    if (AppModel.Instrument.InstrumentState == Kernos.Instrument.State.Acquiring)
                    {
                        if (!double.IsNaN(pmdValue) && (pmdValue != 0))
                        {
                            finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Pmd + "}",
                            UnitConverterTools.ConvertToPs(pmdValue));
                        }
                        else
                        {
                            finalTxt = "---";
                        }
                    }
                    else
                    {
                        finalTxt = "---";
                    }
                }
                else
                {
                    finalTxt = "---";
                }

                PaintTextResult(resultsInfo.PmdLocationResult, string.Format(mainFormFiberTestLabelPmdValue,
                    finalTxt), StringAlignment.Far, graphics);

                finalTxt = "---";
                PaintTextResult(resultsInfo.Pmd2ndorderLocationResult, string.Format(
                    mainFormFiberTestLabelPmdCoefficientValue,
                    finalTxt), StringAlignment.Far, graphics);
            }
        }

        /// <summary>
        /// Paints the PMD verdict, values and icons with the thresholds already on the acquisition.
        /// Unlike FillCd, it does not rebuild them from setup.
        /// </summary>
        private void FillPmd(Graphics graphics)
        {
            Kernos.MeasureState validPMD = ComputeThreshold.ValidGlobalPmd(AppModel.CurrentFiber.AcquisitionPmd);
            // The same verdict rule as CD applies: anything other than Pass, PassLowerThresh or
            // NotApplicable is drawn as a red failure.
            if (validPMD != Kernos.MeasureState.PassLowerThresh && validPMD != Kernos.MeasureState.Pass && validPMD != Kernos.MeasureState.NotApplicable)
            {
                HighLightMesurement(new Rectangle(
                    resultsInfo.PmdMeasurementLocation.X,
                    resultsInfo.PmdMeasurementLocation.Y - 1,
                    resultsInfo.HighlightZone.Width,
                    resultsInfo.HighlightZone.Height + 1), Color.Red, graphics);
                PaintText(resultFontBold, resultsInfo.HighlightZoneTextLocationPmd, Color.Red, mainFormFiberTestFail, graphics);
            }
            else if (validPMD != Kernos.MeasureState.NotApplicable)
            {
                HighLightMesurement(new Rectangle(
                    resultsInfo.PmdMeasurementLocation.X,
                    resultsInfo.PmdMeasurementLocation.Y - 1,
                    resultsInfo.HighlightZone.Width,
                    resultsInfo.HighlightZone.Height + 1), Color.Green, graphics);
                PaintText(resultFontBold, resultsInfo.HighlightZoneTextLocationPmd, Color.Green, mainFormFiberTestPass, graphics);
            }

            string finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientPmd + "}",
                UnitConverterTools.ConvertToPmdCoefficientDisplayUnit(AppModel.CurrentFiber.AcquisitionPmd.Coefficient.Value, AppModel.CurrentFiber.AcquisitionPmd.FiberCouplingType));
            // Telecom coupling uses the standard coefficient label and every other coupling type
            // uses the PM-fiber label. The number itself is converted according to the coupling
            // type.
            if(AppModel.CurrentFiber.AcquisitionPmd.FiberCouplingType == Kernos.Optical.FiberCouplingType.Telecom)
            PaintTextResult(resultsInfo.PmdCoefficientLocationResult, string.Format(
                mainFormFiberTestLabelCoefficientPmdValue,
                finalTxt), StringAlignment.Far, graphics);
            else
            PaintTextResult(resultsInfo.PmdCoefficientLocationResult, string.Format(
                mainFormFiberTestLabelCoefficientPmdValuePMFiber,
                finalTxt), StringAlignment.Far, graphics);
            finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Pmd + "}",
                UnitConverterTools.ConvertToPs(AppModel.CurrentFiber.AcquisitionPmd.Pmd.Value));
            PaintTextResult(resultsInfo.PmdLocationResult, string.Format(mainFormFiberTestLabelPmdValue,
                finalTxt), StringAlignment.Far, graphics);

            // The second-order value uses the same ConvertToPsByNm conversion as the CD dispersion
            // rows.
            finalTxt = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.PmdSecondOrder + "}",
                UnitConverterTools.ConvertToPsByNm(AppModel.CurrentFiber.AcquisitionPmd.PmdSecondOrder.Value));
            PaintTextResult(resultsInfo.Pmd2ndorderLocationResult, string.Format(
                mainFormFiberTestLabelPmdCoefficientValue,
                finalTxt), StringAlignment.Far, graphics);

            // The title shows the overall PMD verdict, followed by separate checks for the PMD
            // value and the coefficient. The second-order row has no icon.
            PaintMesureStateIcon(resultsInfo.PmdMeasurementStateIconLocation, validPMD, true, graphics);
            PaintMesureStateIcon(resultsInfo.PmdStateIconLocation, ComputeThreshold.ValidPmd(AppModel.CurrentFiber.AcquisitionPmd), false, graphics);
            PaintMesureStateIcon(resultsInfo.PmdCoefficientStateIconLocation, ComputeThreshold.ValidCoefficientPmd(AppModel.CurrentFiber.AcquisitionPmd), false, graphics);
        }

        public enum RefreshResultsMode
        {
            All,
            Cd,
            Pmd,
            Clear,
            Length,
            EstimatedTime
        }

        /// <summary>
        /// The timer path for the countdown draws the time strip into an off-screen bitmap the size
        /// of the panel, then copies only that strip onto the panel, so the rest of the panel is
        /// not redrawn every second. It is skipped for a zero-sized panel, because a Bitmap needs
        /// positive dimensions. This path does not check IsEstimatedTimeIsVisible;
        /// FillEstimatedTime's own instrument-state check decides what appears.
        /// </summary>
        public void RefreshEstimatedTime()
        {
            if (fiberTestPanel.Width > 0 && fiberTestPanel.Height > 0)
            {
                using (Graphics graphics = fiberTestPanel.CreateGraphics())
                {
                    using (Image fiberTestPanelImage = new Bitmap(fiberTestPanel.Width, fiberTestPanel.Height))
                    {
                        using (Graphics bitMapGraphics = Graphics.FromImage(fiberTestPanelImage))
                        {
                            FillEstimatedTime(bitMapGraphics);
                            Rectangle clippedRec = new Rectangle(resultsInfo.TimeRemainingLocation.X, resultsInfo.TimeRemainingLocation.Y,
                                resultsInfo.TimeRemainingSize.Width, resultsInfo.TimeRemainingSize.Height);

                            // The source and destination rectangles are the same, so the strip
                            // lands exactly where it was drawn in the bitmap.
                            graphics.DrawImage(fiberTestPanelImage, clippedRec, clippedRec, GraphicsUnit.Pixel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The paint order is the time strip, then the results title and length, then the CD block,
        /// then the PMD block. Every position comes from resultsInfo.
        /// </summary>
        private void RefreshPanelResults(PaintEventArgs args)
        {
            RefreshEstimatedTime(args.Graphics);
            PaintUnknownResults(resultsInfo.UnknownStartPoint, args.Graphics);
            PaintCdResults(resultsInfo.CdStartPoint, args.Graphics);
            PaintPmdResults(resultsInfo.PmdStartPoint, args.Graphics);
        }

        /// <summary>
        /// Inside a paint, the countdown shows only in AcquistionStart. In any other state the
        /// progress bar is hidden and the strip is blanked.
        /// </summary>
        private void RefreshEstimatedTime(Graphics graphics)
        {
            if (IsEstimatedTimeIsVisible())
            {
                FillEstimatedTime(graphics);
            }
            else
            {
                ProgressBarVisible(false);
                HideEstimatedTime(graphics);
            }
        }

        /// <summary>
        /// Draws the text without alignment, with its top-left corner at location.
        /// </summary>
        private void PaintText(Font drawFont, Point location, Color color, string drawString, Graphics graphics)
        {
            using (SolidBrush drawBrush = new SolidBrush(color))
            {
                graphics.DrawString(drawString, drawFont, drawBrush, location.X, location.Y);
            }
        }

        /// <summary>
        /// Draws at a point with a default StringFormat, so no layout rectangle or alignment
        /// applies.
        /// </summary>
        private void PaintTextResult(Point location, string result, Graphics graphics)
        {
            using (SolidBrush drawBrush = new SolidBrush(Color.Black))
            {
                using (StringFormat strFormat = new StringFormat())
                {
                    graphics.DrawString(result, resultFont, drawBrush, location.X, location.Y, strFormat);
                }
            }
        }

        /// <summary>
        /// Lays the text out in a rectangle of ResultValuesLayout size whose top-left is location.
        /// StringAlignment.Far pushes left-to-right text to the rectangle's right edge, so the
        /// values line up on the right.
        /// </summary>
        private void PaintTextResult(Point location, string result, StringAlignment alignment, Graphics graphics)
        {
            using (SolidBrush drawBrush = new SolidBrush(Color.Black))
            {
                RectangleF rectResult = new RectangleF(location.X, location.Y, resultsInfo.ResultValuesLayout.Width, resultsInfo.ResultValuesLayout.Height);
                using (StringFormat strFormat = new StringFormat())
                {
                    strFormat.Alignment = alignment;
                    graphics.DrawString(result, resultFont, drawBrush, rectResult, strFormat);
                }
            }
        }

        /// <summary>
        /// Erases the time strip by painting white over it, matching the panel's BackColor from the
        /// designer, rather than invalidating it.
        /// </summary>
        private void HideEstimatedTime(Graphics graphics)
        {
            using (SolidBrush drawBrush = new SolidBrush(Color.White))
            {
                Rectangle rectResult = new Rectangle(resultsInfo.TimeRemainingLocation.X, resultsInfo.TimeRemainingLocation.Y,
                    resultsInfo.TimeRemainingSize.Width, resultsInfo.TimeRemainingSize.Height);
                graphics.FillRectangle(drawBrush, rectResult);
            }
        }
        /// <summary>
        /// Each keystroke updates both the name manager's live prefix and the stored setup prefix.
        /// </summary>
        private void txtFiberPrefix_TextChanged(object sender, EventArgs e)
        {
            AppModel.FiberNameManager.UserInterfacePrefix = txtFiberPrefix.Text;
            AppModel.Setup.SetupPreferences.Prefix = txtFiberPrefix.Text;
        }

        /// <summary>
        /// Stores the cable ID on every text change.
        /// </summary>
        private void txtCableID_TextChanged(object sender, EventArgs e)
        {
            AppModel.Setup.SetupPreferences.CableId = ((Control)sender).Text;
        }

        /// <summary>
        /// Stores the raw suffix text, without validation, in both the name manager and setup.
        /// FormValidation normalizes it later.
        /// </summary>
        private void txtFiberSuffix_TextChanged(object sender, EventArgs e)
        {
            string sNumber = ((Control)sender).Text;
            AppModel.FiberNameManager.UserInterfaceSuffix = sNumber;
            AppModel.Setup.SetupPreferences.Number = sNumber;
        }

        /// <summary>
        /// Draws the Results title and the length row. The length value appears only when it is a
        /// number and the length step has completed; otherwise "---" is shown.
        /// </summary>
        private void PaintUnknownResults(Point startPoint, Graphics graphics)
        {
            PaintText(resultFontBold, startPoint, Color.Black, mainFormResultResults, graphics);
            PaintText(resultFont, resultsInfo.LengthLocation, Color.Black, mainFormResultLength, graphics);
            if (!double.IsNaN(AppModel.CurrentLength) && AppModel.ApplicationState.IsLengthCompleted)
            {
                FillLength(AppModel.CurrentLength, graphics);
            }
            else
            {
                FillEmptyLength(graphics);
            }
        }

        /// <summary>
        /// The labels appear whenever CD is enabled. The values come from FillCd only when a CD
        /// acquisition exists and CD is completed, and are placeholders otherwise. With CD
        /// disabled, nothing is drawn.
        /// </summary>
        private void PaintCdResults(Point startPoint, Graphics graphics)
        {
            if (AppModel.ApplicationState.Cd)
            {
                PaintText(resultFontBold, resultsInfo.CdMeasurementLocation, Color.Black, mainFormResultCdMeasurement, graphics);
                PaintText(resultFont, resultsInfo.DispersionLocation, Color.Black, mainFormResultDispersion1550, graphics);
                PaintText(resultFont, resultsInfo.SlopeLocation, Color.Black, mainFormResultDispersionSlope, graphics);
                PaintText(resultFont, resultsInfo.CdCoefficientLocation, Color.Black, mainFormResultCoefficient1550, graphics);
                PaintText(resultFont, resultsInfo.MaxDispersionLocation, Color.Black, mainFormResultMaxDispersion, graphics);

            }

            if (AppModel.CurrentFiber.AcquisitionCd != null && AppModel.ApplicationState.Cd && AppModel.ApplicationState.IsCdCompleted)
            {
                FillCd(graphics);
            }
            else if(AppModel.ApplicationState.Cd)
            {
                FillEmptyCd(graphics);
            }
        }

        /// <summary>
        /// The PMD block follows the same rule as CD: labels when PMD is enabled, and real values
        /// only when a PMD acquisition exists and PMD is completed.
        /// </summary>
        private void PaintPmdResults(Point startPoint, Graphics graphics)
        {
            if (AppModel.ApplicationState.Pmd)
            {
                PaintText(resultFontBold, resultsInfo.PmdMeasurementLocation, Color.Black, mainFormResultPmdMeasurement, graphics);
                PaintText(resultFont, resultsInfo.PmdLocation, Color.Black, mainFormResultPmd, graphics);
                PaintText(resultFont, resultsInfo.Pmd2ndorderLocation, Color.Black, mainFormResultPmd2ndOrder, graphics);
                PaintText(resultFont, resultsInfo.PmdCoefficientLocation, Color.Black, mainFormResultCoefficient, graphics);
            }

            if (AppModel.CurrentFiber.AcquisitionPmd != null && AppModel.ApplicationState.Pmd && AppModel.ApplicationState.IsPmdCompleted)
            {
                FillPmd(graphics);
            }
            else if(AppModel.ApplicationState.Pmd)
            {
                FillEmptyPmd(graphics);
            }
        }

        /// <summary>
        /// Fills the zone with the color at alpha 40 of 255 and outlines it at full strength.
        /// Because the fill covers the bold title text, each enabled section title, CD and PMD, is
        /// then redrawn in black.
        /// </summary>
        private void HighLightMesurement(Rectangle zone, Color color, Graphics graphics)
        {
            using (Pen borderPen = new Pen(color))
            {
                using (SolidBrush backColorBrush = new SolidBrush(Color.FromArgb(40, color)))
                {
                    graphics.FillRectangle(backColorBrush, zone);
                    graphics.DrawRectangle(borderPen, zone);

                    if (AppModel.ApplicationState.Cd)
                    {
                        PaintText(resultFontBold, resultsInfo.CdMeasurementLocation, Color.Black, mainFormResultCdMeasurement, graphics);
                    }

                    if (AppModel.ApplicationState.Pmd)
                    {
                        PaintText(resultFontBold, resultsInfo.PmdMeasurementLocation, Color.Black, mainFormResultPmdMeasurement, graphics);
                    }
                }
            }
        }

        /// <summary>
        /// Parses the text as an integer and checks it against [min, max] inclusive. An
        /// out-of-range value shows the range message, titled with the number label minus its last
        /// character. Unparsable text, such as "12.5" or a number beyond Int32, shows the
        /// integer-type message instead. For example, with a range of 1 to 999, "000" fails and
        /// "042" passes.
        /// </summary>
        private bool LimitCheck(TextBox txt, double min, double max)
        {
            bool valid = true;

            try
            {
                int n = int.Parse(txt.Text);
                if (n < min || n > max)
                {
                    MessageForms.ShowError(labelFiberInfoNumber.Text.Remove(labelFiberInfoNumber.Text.Length - 1, 1),
                        string.Format(Properties.Resources.ErrorBadValueRange, min, max));
                    valid = false;
                }
            }
            catch
            {
                MessageForms.ShowError(Text, Properties.Resources.ErrorIntegerValueType);
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Queues a full repaint of the results panel; the drawing itself happens in the Paint
        /// handler.
        /// </summary>
        public void InvalidateDisplay()
        {
            fiberTestPanel.Invalidate();
        }

        /// <summary>
        /// Queues a repaint of the given rectangle only. The Paint handler still runs all its
        /// drawing, clipped to that area.
        /// </summary>
        public void InvalidateDisplay(Rectangle rectangle)
        {
            fiberTestPanel.Invalidate(rectangle);
        }

        /// <summary>
        /// Applies a threshold set to the acquisitions already on the current fiber, editing their
        /// threshold objects in place. A limit value is copied only when it is active, but each
        /// enabled flag is always overwritten, so a disabled limit keeps its previous number. It
        /// assumes each acquisition present already has a Thresholds object.
        /// </summary>
        public void UpdateCurrentThreshold(SetupThreshold setupThreshold)
        {
            if (AppModel.CurrentFiber.AcquisitionCd != null)
            {
                var currentThresholds = AppModel.CurrentFiber.AcquisitionCd.Thresholds;
                currentThresholds.Name = setupThreshold.Name;
                if (setupThreshold.CdCoefficient1550Active)
                {
                    currentThresholds.Coefficient = setupThreshold.CdCoefficient1550;
                }
                currentThresholds.CoefficientEnabled = setupThreshold.CdCoefficient1550Active;

                if (setupThreshold.Dispersion1550Active)
                {
                    currentThresholds.Dispersion = setupThreshold.Dispersion1550;
                }

                currentThresholds.DispersionEnabled = setupThreshold.Dispersion1550Active;

                if (setupThreshold.DispersionMaxActive)
                {
                    currentThresholds.MaximumDispersion = setupThreshold.DispersionMax;
                }

                currentThresholds.MaximumDispersionEnabled = setupThreshold.DispersionMaxActive;

            }

            if (AppModel.CurrentFiber.AcquisitionPmd != null)
            {
                var currentThresholds = AppModel.CurrentFiber.AcquisitionPmd.Thresholds;
                currentThresholds.Name = setupThreshold.Name;
                if (setupThreshold.PmdActive)
                {
                    currentThresholds.Pmd = setupThreshold.Pmd;
                }
                currentThresholds.PmdEnabled = setupThreshold.PmdActive;

                if (setupThreshold.PmdCoefficientActive)
                {
                    currentThresholds.PmdCoefficient = setupThreshold.PmdCoefficient;

                }
                currentThresholds.PmdCoefficientEnabled = setupThreshold.PmdCoefficientActive;
            }


            // This invalidates the control itself. The combo box handler separately invalidates
            // fiberTestPanel.
            Invalidate();
        }
    }
}
