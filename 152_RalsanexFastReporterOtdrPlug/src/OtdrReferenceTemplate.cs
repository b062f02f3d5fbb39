/*
 * Copies the analysis of one reference OTDR file onto a set of selected files as a template. The
 * constructor fills the option boxes from TemplateAnalysisObject and selects the wavelength of the
 * reference measurement. StartApplyAsRefTemplate then shows a modal activity bar, and the bar's
 * Shown event runs the whole process. That process writes the options back and picks and checks
 * the reference trace. For each file it checks span-edit permission before ApplyReferenceTemplate
 * copies thresholds, runs the template analysis, copies or restores documentation and, for
 * single-pulse traces, applies markers and zoom; the cancel flag, referenceTrace and OkToAll
 * answers are shared across these calls.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using System.Globalization;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;

#endregion

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// This form apply one otdr file trace template to others
    /// </summary>
    internal sealed partial class OtdrReferenceTemplate : BaseForm
    {
        /// <summary>
        /// Selects which warning text and which OkToAll flag ShowMarkersErrorMessage uses: one set
        /// for marker (cursor) positions, one for the manual zoom window.
        /// </summary>
        private enum ApplyRefOption { ApplyMarkerPosition = 1, ApplyZoomedArea =2};
        #region Fields

        /// <summary>
        /// Files the template is applied to, in the order the run visits them. Their count sets the
        /// progress percentage, and every entry is rebuilt and marked modified once the run ends.
        /// </summary>
        private readonly List<ITestFile> selectedOtdrFiles;
        /// <summary>
        /// File whose traces act as the template. StartApplyReferenceAsTemplateProcess reads its
        /// data and threshold state, and SetReferenceMeasurement replaces it with the files
        /// window's reference file.
        /// </summary>
        private ITestFile referenceFile;
        /// <summary>
        /// Trace taken from the reference file at the start of each run. GetReferenceTrace falls
        /// back to it when no wavelength match is found, and StartApplyReferenceMarkers uses it
        /// directly when the same-wavelength option is on.
        /// </summary>
        private Measure referenceTrace;
        private MessageDialog templateAnalysisDialog;
        /// <summary>
        /// Progress dialog for the current run. It is set in StartApplyAsRefTemplate, owns the
        /// per-file permission and marker dialogs, and is set back to null by CloseActivityBar,
        /// which is why the finally block tests it.
        /// </summary>
        private ActivityBar activityBar;
        /// <summary>
        /// Button text from the last template-error or fiber-mode dialog; once it equals OkToAll,
        /// those dialogs stop appearing. It is a field that no run resets, so the choice also holds
        /// for later runs on the same form instance.
        /// </summary>
        private string templateAnalysisDialogResult = string.Empty;
        private string templateAnalysisDialogMessage = string.Empty;
        /// <summary>
        /// Cleared by the activity bar's cancel button and polled once per file in the run loop.
        /// Application.DoEvents just before the poll lets the click be handled while the run is in
        /// progress.
        /// </summary>
        private bool continueSetAsRefTemplate;
        /// <summary>
        /// Per-run OkToAll answers for marker-position and zoom-area warnings, kept apart so
        /// answering one does not silence the other; both are reset when a run starts.
        /// </summary>
        private bool isRefMarkersCopyOkToAll;
        private bool isRefZoomCopyOkToAll;

        #endregion Fields

        #region Property

        private double ReferenceWavelength
        {
            get { return System.Convert.ToDouble(cmbWavelength.SelectedValue); }
        }

        #endregion Property

        #region Constructor

        /// <summary>
        /// InitializeComponent must come first because InitForm binds and sets the controls it
        /// creates. DPI scaling comes last, so it works on the layout InitForm may have moved when
        /// the Markers setting is off.
        /// </summary>
        internal OtdrReferenceTemplate(List<WavelengthItem> wavelengthList, List<ITestFile> selectedFiles,
            ITestFile referenceOtdrFile)
        {
            this.InitializeComponent();
            this.InitForm(wavelengthList);
            selectedOtdrFiles = selectedFiles;
            referenceFile = referenceOtdrFile;
            SetDpi(this);
        }

        #endregion Constructor

        #region Dpi setter

        /// <summary>
        /// Ignores its argument and scales this form and each listed control; a control not listed
        /// here is left unscaled.
        /// </summary>
        public override void SetDpi(Form form)
        {
            Tag = null;
            // Current DPI is read through a temporary Graphics and stored before the
            // SetSizeAndLocation calls that follow.
            using (var graphics = CreateGraphics())
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            DpiSetter.SetSizeAndLocation(this);
            DpiSetter.SetSizeAndLocation(chkUseSameWavelength);
            DpiSetter.SetSizeAndLocation(cmbWavelength);
            DpiSetter.SetSizeAndLocation(chkRemoveUnmatched);
            DpiSetter.SetSizeAndLocation(chkApplySpan);
            DpiSetter.SetSizeAndLocation(chkApplyMarkers);
            DpiSetter.SetSizeAndLocation(chkApplyRefEvnType);
            DpiSetter.SetSizeAndLocation(chkCopyDocument);
            DpiSetter.SetSizeAndLocation(chkApplyMarkersPosition);
            DpiSetter.SetSizeAndLocation(lblCopyRefNote);
            DpiSetter.SetSizeAndLocation(btnOK);
            DpiSetter.SetSizeAndLocation(btnCancel);
        }

        #endregion Dpi setter

        #region Control Events

        /// <summary>
        /// The wavelength choice is only read when the same-wavelength option is on, so the combo
        /// is enabled only then. The assignment of Checked in InitForm also raises this handler
        /// when it changes the value, because the designer attached it earlier.
        /// </summary>
        private void chkUseSameWavelength_CheckedChanged(object sender, EventArgs e)
        {
            cmbWavelength.Enabled = chkUseSameWavelength.Checked;
        }

        /// <summary>
        /// template process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void activityBarProject_Shown(object sender, EventArgs e)
        {
            // The whole run executes inside this handler while the modal bar is up, so
            // StartApplyAsRefTemplate does not return until it and the bar's closing are done.
            StartApplyReferenceAsTemplateProcess();
        }

        private void activityBar_CancelButtonClick(object sender, EventArgs e)
        {
            // Stops the run only at the next file boundary: traces of the current file finish
            // first, and the end-of-run rebuild and refresh still happen.
            continueSetAsRefTemplate = false;
        }

        private void OTDRReferenceTemplate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the dialog with a Cancel result, the same outcome as the
                // designer's CancelButton.
                Close();
                DialogResult = DialogResult.Cancel;
            }
        }

        #endregion Control Events

        #region Form initialization

        private void InitForm(List<WavelengthItem> wavelengthList)
        {
            // With DisplayMember and ValueMember set, the combo shows each WavelengthItem's
            // Description, while SelectedValue yields its ItemValue for ReferenceWavelength.
            cmbWavelength.DataSource = wavelengthList;
            cmbWavelength.DisplayMember = "Description";
            cmbWavelength.ValueMember = "ItemValue";

            // Options are seeded from TemplateAnalysisObject, and
            // StartApplyReferenceAsTemplateProcess writes them back when a run starts, so a later
            // dialog can start from the last run's choices.
            chkRemoveUnmatched.Checked = TemplateAnalysisObject.RemoveUnmatchedEvents;
            chkApplySpan.Checked = TemplateAnalysisObject.ApplyReferenceSpans;
            chkUseSameWavelength.Checked = TemplateAnalysisObject.UseSameWavelength;            
            chkApplyMarkers.Checked = TemplateAnalysisObject.ApplyReferenceMarkers;
            chkApplyMarkersPosition.Checked = TemplateAnalysisObject.ApplyReferenceMarkersPosition;
            chkCopyDocument.Checked = TemplateAnalysisObject.CopyDocumentation;
            chkApplyRefEvnType.Checked = TemplateAnalysisObject.ApplyReferenceEventType;
            // Brings the note label's enabled state in line with the marker-position value just
            // loaded, since that assignment may not have raised CheckedChanged.
            VisibleCopyRefNoteLabel();
            // When the Markers setting is off, the apply-markers box is hidden and forced off. The
            // boxes below it, the note and both buttons then move up into its space, and the form
            // is made shorter.
            if(OtdrFileProcessing.OtdrPlugSettings.Markers == true)
            {
                //to show marker position and zoom windows
                chkApplyMarkers.Visible = true;
            }
            else
            {
                //to hide marker position and zoom windows
                chkApplyMarkers.Visible = false;
                // Unchecking matters beyond looks: ApplyReferenceTemplate tests
                // chkApplyMarkers.Checked directly. StartApplyReferenceAsTemplateProcess leaves
                // ApplyReferenceMarkers untouched in this mode, so the stored setting keeps its
                // value.
                chkApplyMarkers.Checked = false;
                chkCopyDocument.Location = new Point(11, 111);
                chkApplyMarkersPosition.Location = new Point(11, 134);
                lblCopyRefNote.Location = new Point(31, 154);
                this.Height = 270;
                // Only the Y position of the buttons changes; each keeps its current X.
                int okBtnXpos = btnOK.Location.X;
                int cancelBtnXPos = btnCancel.Location.X;
                btnOK.Location = new Point(okBtnXpos, 205);
                btnCancel.Location = new Point(cancelBtnXPos, 205);
            }
            // Select the report wavelength for template process
            SelectWavelengthAsPerReferenceMeasurementWavelength();
        }

        /// <summary>
        /// select the reference measurement based wavelength as per in the file structure tree
        /// </summary>
        private void SelectWavelengthAsPerReferenceMeasurementWavelength()
        {
            // Runs only when a reference measurement exists and the combo has more than one item.
            // With a single item the binding already selects it, and when no item matches, the
            // loop leaves the current selection unchanged.
            if (OtdrFileProcessing.MeasurementManagementModel != null &&
                OtdrFileProcessing.MeasurementManagementModel.ReferenceMeasurement != null
                && cmbWavelength.Items.Count > 1)
            {
                var refMeasurement = OtdrFileProcessing.MeasurementManagementModel.
                        ReferenceMeasurement.MeasurementData[Resource.Summary].
                        GroupsList[Resource.TestParameter].Fields["Wavelength"];
                // Field value of the reference measurement is turned into an int, so it can be
                // compared with each combo item after scaling.
                int referenceWavelngth = System.Convert.ToInt32(refMeasurement.Value);
                // cmbIndex counts the items walked by the foreach, so it equals the index of the
                // matching item when the loop breaks.
                int  cmbIndex = 0;
                foreach (WavelengthItem waveLength in cmbWavelength.Items)
                {
                    // ItemValue is scaled by 10^9 and rounded to 4 decimals before the int
                    // conversion, so floating-point noise cannot break the equality. For example,
                    // an ItemValue of 1.55E-06 gives about 1550, rounded to 1550.0000, then 1550,
                    // which matches a field value of 1550.
                    if (System.Convert.ToInt32(Math.Round(waveLength.ItemValue * Math.Pow(10, 9), 4)) == referenceWavelngth)
                    {
                        cmbWavelength.SelectedIndex = cmbIndex;
                        break;
                    }
                    cmbIndex++;
                }
            }
        }

        #endregion Form initialization

        /// <summary>
        /// to update all the measurements after the template process is completed for all selectedfiles. 
        /// </summary>
        private void UpdateMeasurementsAfterProcessCompletes()
        {
            // Every selected file is rebuilt and flagged modified, including files skipped for
            // permissions and files left unprocessed after a cancel.
            foreach (var testFile in selectedOtdrFiles)
            {
                foreach (var measurements in testFile.Measurements)
                {
                    // Called once per measurement after all traces have been edited, rather than
                    // after each trace.
                    measurements.BuildMeasurementData();
                }

                testFile.IsModified = true;
            }

            // RetainActiveTab is true only for this Refresh and is set back to false straight
            // after, so later refreshes from elsewhere run with it off.
            ServiceRepository.HaViewControllerService.RetainActiveTab = true;
            ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            ServiceRepository.HaViewControllerService.RetainActiveTab = false;
        }

        #region Apply ref as template

        /// <summary>
        /// Writes the dialog's options into TemplateAnalysisObject, works out whether the reference
        /// has thresholds and picks the reference trace, aborting when a same-wavelength reference
        /// is unusable. It then walks the selected files with progress updates, and finishes by
        /// re-selecting the reference measurement, rebuilding and refreshing.
        /// </summary>
        private void StartApplyReferenceAsTemplateProcess()
        {
            TemplateAnalysisObject.RemoveUnmatchedEvents = chkRemoveUnmatched.Checked;
            TemplateAnalysisObject.ApplyReferenceSpans = chkApplySpan.Checked;
            TemplateAnalysisObject.ApplyReferenceEventType = chkApplyRefEvnType.Checked;
            TemplateAnalysisObject.UseSameWavelength = chkUseSameWavelength.Checked;
            if (OtdrFileProcessing.OtdrPlugSettings.Markers == true)
            {
                TemplateAnalysisObject.ApplyReferenceMarkers = chkApplyMarkers.Checked;
            }
            TemplateAnalysisObject.ApplyReferenceMarkersPosition = chkApplyMarkersPosition.Checked;
            TemplateAnalysisObject.CopyDocumentation = chkCopyDocument.Checked;
            // Marker and zoom OkToAll answers start fresh on each run, unlike
            // templateAnalysisDialogResult.
            isRefMarkersCopyOkToAll = false;
            isRefZoomCopyOkToAll = false;

            // Direct cast: the reference file's DataReaderObject has to be OtdrData, or the cast
            // throws before the try block is reached.
            OtdrData referenceOtdrData = (OtdrData)referenceFile.DataReaderObject;
            // Thresholds count as present for an OTDR file when its first measurement has an
            // initial threshold or the SaveEventAndThresholdsInFile setting is on. For a BDR file
            // its bidirectional measurement must have one; any other FileType leaves the flag
            // false, and ApplyReferenceTemplate then skips threshold copying.
            bool referenceThresholdPresent = false;
            if (referenceFile.FileType == "OTDR")
            {
                if ((((OtdrMeasurement)referenceFile.Measurements[0]).InitialBasicThreshold != null) || OtdrProperties.CreateInstance().SaveEventAndThresholdsInFile)
                {
                    referenceThresholdPresent = true;
                }
            }
            else if (referenceFile.FileType == "BDR")
            {
                if (((BidirectionalMeasurement)referenceFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.Bidir)).InitialBasicThreshold != null)
                {
                    referenceThresholdPresent = true;
                }
            }

            // With the same-wavelength option, the reference must be the single-pulse trace at the
            // combo's wavelength, or else the first bidirectional trace, and needs at least three
            // events plus a span start and end. Otherwise the bar closes and the run stops before
            // any file is touched. Without the option the first trace is taken unchecked, and each
            // pairing is checked later in ApplyReferenceTemplate.
            if (TemplateAnalysisObject.UseSameWavelength)
            {
                if (referenceOtdrData.SinglePulseTraces.Count > 0)
                {
                    referenceTrace = referenceOtdrData.SinglePulseTraces.FindByWavelength(ReferenceWavelength);
                    if (referenceTrace == null || ((SinglePulseTrace)referenceTrace).EventTable == null || ((SinglePulseTrace)referenceTrace).EventTable.Count < 3
                        || ((SinglePulseTrace)referenceTrace).EventTable.SpanStartEvent == null || ((SinglePulseTrace)referenceTrace).EventTable.SpanEndEvent == null)
                    {
                        // Closing the bar ends its modal loop once this handler returns. The
                        // return comes before the try block, so the finally block does not close
                        // the bar a second time.
                        CloseActivityBar();
                        MessageBox.Show(ServiceRepository.MainFormService,
                            FastReporter.Otdr.Properties.Resource.Message_TemplateInvalidReference,
                            Application.ProductName);
                        return;
                    }
                }
                else if (referenceOtdrData.BidirectionalTraces.Count > 0)
                {
                    referenceTrace = referenceOtdrData.BidirectionalTraces[0];
                    if (referenceTrace == null || ((BidirectionalTrace)referenceTrace).EventTable == null || ((BidirectionalTrace)referenceTrace).EventTable.Count < 3
                        || ((BidirectionalTrace)referenceTrace).EventTable.SpanStartEvent == null || ((BidirectionalTrace)referenceTrace).EventTable.SpanEndEvent == null)
                    {
                        CloseActivityBar();
                        MessageBox.Show(ServiceRepository.MainFormService,
                            FastReporter.Otdr.Properties.Resource.Message_TemplateInvalidReference,
                            Application.ProductName);
                        return;
                    }
                }
            }
            else
            {
                if (referenceOtdrData.SinglePulseTraces.Count > 0)
                {
                    referenceTrace = referenceOtdrData.SinglePulseTraces[0];
                }
                else if (referenceOtdrData.BidirectionalTraces.Count > 0)
                {
                    referenceTrace = referenceOtdrData.BidirectionalTraces[0];
                }
            }

            try
            {
                // Set just before the loop, so a cancel from an earlier run does not carry over.
                continueSetAsRefTemplate = true;
                // Divisor for the progress percentage; the loop body never runs when it is 0, so
                // no division by zero can occur.
                int selectedFilesCount = selectedOtdrFiles.Count;
                int step = 0;
                string result = string.Empty;
                
                //foreach file
                foreach (ITestFile testFile in selectedOtdrFiles)
                {
                    // Computed for the file being processed. ApplyReferenceToCurrentTrace lets a
                    // file without EditSpans permission through when this flag is true.
                    bool isReferenceiOlmSorGenerated = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(testFile);
                    // Pumps pending messages, so the activity bar's cancel click can clear
                    // continueSetAsRefTemplate before the check below.
                    Application.DoEvents();
                    if (!continueSetAsRefTemplate) break;
                    // An OTDR file carries one OtdrData; a job file is handled once for each
                    // linked measurement, each with its own data reader object.
                    if (testFile is OtdrFile)
                    {
                        OtdrData currentOtdrData = GetCurrentOtdrData(testFile);

                        if (ApplyReferenceToCurrentTrace(currentOtdrData, referenceOtdrData, isReferenceiOlmSorGenerated,
                            testFile, referenceThresholdPresent, ref result))
                        {
                            // True means this file's data is the reference itself, without the
                            // same-wavelength option. The continue skips the progress update, so
                            // the bar's step does not advance for that file.
                            continue;
                        }
                    }
                    else if (testFile is BaseJobFile)
                    {
                        // The return value is ignored here, so a linked measurement equal to the
                        // reference does not skip the file's progress step. The as cast yields
                        // null for a reader that is not OtdrData, and such a null goes through the
                        // permission check with no permissions.
                        foreach (var measurement in testFile.LinkedMeasurements)
                        {
                            OtdrData currentOtdrData = measurement.Value.FirstOrDefault().JobFileDetails.DataReaderObject as OtdrData;
                            ApplyReferenceToCurrentTrace(currentOtdrData, referenceOtdrData, isReferenceiOlmSorGenerated,
                            testFile, referenceThresholdPresent, ref result);
                        }
                    }
                    step = step + 1;
                    // Integer arithmetic: step 1 of 3 gives 100/3 = 33 %, and step 3 of 3 gives
                    // 100 %.
                    activityBar.SetMessage = Resource.ApplyReferenceAsTemplate_ActivityBar + "  " + ((step * 100 / selectedFilesCount)).ToString() + " %";
                    activityBar.Value = step;
                    activityBar.Refresh();
                }

                // Reads the checkbox rather than TemplateAnalysisObject; both hold the same value,
                // because the option was copied at the start of the run.
                if (chkUseSameWavelength.Checked)
                {
                    SetReferenceMeasurement();
                }

                // Also runs after a cancel; only the forced 100 % finish below depends on
                // continueSetAsRefTemplate.
                UpdateMeasurementsAfterProcessCompletes();
                if (continueSetAsRefTemplate)
                {
                    //get the activity bar 100% hit before close
                    activityBar.ForceFinish();
                    activityBar.SetMessage = FastReporter.Otdr.Properties.Resource.ApplyReferenceAsTemplate_ActivityBar +
                                             "  100 %";
                    activityBar.Update();
                }
            }
            finally
            {
                // CloseActivityBar sets the field to null, and calling it on null would throw, so
                // the close only happens when the bar is still open.
                if (activityBar != null)
                {
                    CloseActivityBar();
                }
                // Runs on success, on cancel and when an exception escapes, so the main form
                // repaints in every case.
                ServiceRepository.HaViewControllerService.MainForm.Invalidate();
            }
        }

        /// <summary>
        /// apply ref as template for current otdr fiber file
        /// </summary>
        /// <param name="currentOtdrData"></param>
        /// <param name="referenceOtdrData"></param>
        /// <param name="isiOlmSorGenerated"></param>
        /// <param name="testFile"></param>
        /// <param name="referenceThresholdPresent"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool ApplyReferenceToCurrentTrace(OtdrData currentOtdrData, OtdrData referenceOtdrData, 
            bool isiOlmSorGenerated, ITestFile testFile, bool referenceThresholdPresent, ref string result)
        {
            // Without the same-wavelength option, the reference data itself is skipped and true is
            // returned. With the option the reference file is still processed, and
            // ApplyReferenceTemplate skips each trace that equals its chosen reference trace.
            if (!TemplateAnalysisObject.UseSameWavelength && currentOtdrData != null && currentOtdrData.Equals(referenceOtdrData))
            {
                return true;
            }

            // Editing requires the EditSpans bit in the first trace's permissions, unless
            // isiOlmSorGenerated is true; otherwise a notice is shown and the file stays
            // unchanged. For example, permissions without EditSpans ANDed with EditSpans give 0,
            // which differs from EditSpans.
            if ((GetTracePermission(currentOtdrData) & TracePermission.EditSpans)
                != TracePermission.EditSpans && !isiOlmSorGenerated)
            {
                var message = string.Format(Resource.Message_OperationNotSupport, Path.GetFileName(testFile.FileName));

                // result is shared across the whole run through ref. Once the user picks OkToAll,
                // later files without permission are skipped without a dialog.
                if (result != Resource.OkToAll)
                {
                    MessageDialog dialog =
                           new MessageDialog(SystemIcons.Information, Application.ProductName, message,
                           Resource.OK, new[] { Resource.OK, Resource.OkToAll });
                    // Owned by the activity bar, so the notice sits above the modal bar.
                    dialog.ShowDialog(activityBar);
                    result = dialog.SelectedButtonText;

                }
            }
            else
            {
                ApplyReferenceTemplate(currentOtdrData, referenceOtdrData, referenceThresholdPresent);
            }
            // False tells the caller to count this file in the progress, whether or not it was
            // edited.
            return false;
        }

        /// <summary>
        /// Returns 0 (no permissions) for null data or data without traces. Otherwise it returns
        /// the first single-pulse trace's permissions, or failing that, the TraceAB permissions of
        /// the first bidirectional trace.
        /// </summary>
        private static TracePermission GetTracePermission(OtdrData currentOtdrData)
        {
            TracePermission tracePermission = 0;
            if (currentOtdrData != null && currentOtdrData.SinglePulseTraces.Count > 0)
            {
                tracePermission = ((Trace)currentOtdrData.SinglePulseTraces[0]).Permissions;
            }
            else if (currentOtdrData != null && currentOtdrData.BidirectionalTraces.Count > 0)
            {
                tracePermission = currentOtdrData.BidirectionalTraces[0].TraceAB.Permissions;
            }
            return tracePermission;
        }

        /// <summary>
        /// get current otdr data
        /// </summary>
        /// <param name="testFile"></param>
        /// <returns></returns>
        private static OtdrData GetCurrentOtdrData(ITestFile testFile)
        {
            // The run loop calls this only for OtdrFile entries. For a BaseJobFile it uses the
            // first measurement whose MeasurementType is "OTDR", and returns null when there is
            // none or its reader is not OtdrData.
            OtdrData currentOtdrData = null;
            if (testFile is OtdrFile)
            {
                currentOtdrData = (OtdrData)testFile.DataReaderObject;
            }
            else if (testFile is BaseJobFile)
            {
                var jobFile = testFile.Measurements.FirstOrDefault(m => m.MeasurementType == "OTDR");
                if (jobFile != null)
                    currentOtdrData = jobFile.JobFileDetails.DataReaderObject as OtdrData;
            }

            return currentOtdrData;
        }

        /// <summary>
        /// apply reference as template for each measure
        /// </summary>
        /// <param name="currentOtdrData"></param>
        /// <param name="referenceOtdrData"></param>
        /// <param name="referenceThresholdPresent"></param>
        private void ApplyReferenceTemplate(OtdrData currentOtdrData, OtdrData referenceOtdrData, bool referenceThresholdPresent)
        {
            // Null data changes nothing. Single-pulse traces are processed whenever any exist;
            // bidirectional traces are used only when there are no single-pulse ones.
            if (currentOtdrData != null)
            {
                Measure currentReferenceTrace;
                JobInformation tempCurrentJobInformation;
                string tempCurrentComment;
                //foreach fiber trace
                if (currentOtdrData.SinglePulseTraces != null && currentOtdrData.SinglePulseTraces.Count > 0)
                {
                    foreach (SinglePulseTrace currentTrace in currentOtdrData.SinglePulseTraces)
                    {
                        //get current reference fiber trace
                        currentReferenceTrace = GetReferenceTrace(referenceOtdrData, currentTrace);
                        // Thresholds are copied, or defaults created, before the template object
                        // is built from the trace. This happens even when the check below then
                        // skips the trace.
                        if (referenceThresholdPresent)
                        {
                            GetCurrentTraceThresholds(referenceOtdrData, currentTrace);
                        }
                        EventCollection eventTable = GetEventTable(currentReferenceTrace);

                        // The template needs a reference with at least three events and both a
                        // span start and a span end, and a trace equal to its own reference is
                        // left alone. For example, a reference event table with 2 events skips
                        // every trace paired with it.
                        if (currentReferenceTrace != null && eventTable != null
                            && eventTable.Count >= 3
                            && eventTable.SpanStartEvent != null && eventTable.SpanEndEvent != null//template have atleast one span
                            && !currentTrace.Equals(currentReferenceTrace))
                        {

                            // The analysis object pairs the reference and current traces. Analyse
                            // runs only inside StartTemplateAnalysis, and only when the fiber
                            // modes agree.
                            global::Ralsanex.Otdr.SignalProcessing.TemplateAnalysis template = new global::Ralsanex.Otdr.SignalProcessing.TemplateAnalysis(currentReferenceTrace, currentTrace);

                            // The reference seen as a single-pulse trace, which is TraceAB for a
                            // bidirectional reference. It is the source of copied documentation
                            // and the reference side of the fiber mode check.
                            var singlePulse = GetSinglePulseTrace(currentReferenceTrace);
                            // Wavelength and identifier strings are built here only for the error
                            // messages.
                            string currentWavelength = GetWavelength(currentTrace);
                            string referenceWavelength = GetWavelength(currentReferenceTrace);
                            string referenceIdentifier = GetIdentifier(referenceOtdrData);

                            // Job information and comment are saved before the analysis so they
                            // can be written back when documentation is not copied. A missing
                            // JobInformation is saved as an empty one.
                            if (currentTrace.JobInformation != null)
                            {
                                tempCurrentJobInformation = currentTrace.JobInformation.Clone() as JobInformation;
                            }
                            else
                            {
                                tempCurrentJobInformation = new JobInformation();
                            }
                            tempCurrentComment = MeasurementIdentificationInformation.GetComment(currentTrace);
                            if (singlePulse != null)
                            {
                                // When fiber modes differ, this trace skips the analysis and shows
                                // a message unless OkToAll was chosen; documentation and markers
                                // are still handled below.
                                if (CheckSingleAndMultiModeOperation(currentTrace, singlePulse) == true)
                                    StartTemplateAnalysis(template, referenceIdentifier, currentTrace.FiberInformation.Id, currentWavelength, referenceWavelength);
                                else
                                    ShowErrorMessageForSingleMultiFibers(referenceIdentifier, referenceWavelength, currentTrace.FiberInformation.Id, currentWavelength);
                            }

                            // With CopyDocumentation on, the reference provides the cable id, the
                            // fiber locations, both operators, the comment, and the job id,
                            // customer and company. Otherwise the saved job information and
                            // comment are written back.
                            if (TemplateAnalysisObject.CopyDocumentation)
                            {
                                if (singlePulse != null)
                                {
                                    currentTrace.CableInformation.Id = singlePulse.CableInformation.Id;
                                    currentTrace.FiberInformation.LocationA = singlePulse.FiberInformation.LocationA;
                                    currentTrace.FiberInformation.LocationB = singlePulse.FiberInformation.LocationB;
                                    // Job fields are copied only when both traces have
                                    // JobInformation; a missing one on the current trace is not
                                    // created.
                                    if (singlePulse.JobInformation != null && currentTrace.JobInformation != null)
                                    {
                                        currentTrace.JobInformation.Id = singlePulse.JobInformation.Id;
                                        currentTrace.JobInformation.CustomerName = singlePulse.JobInformation.CustomerName;
                                        currentTrace.JobInformation.CompanyName = singlePulse.JobInformation.CompanyName;
                                    }
                                    currentTrace.OperatorA = singlePulse.OperatorA;
                                    currentTrace.OperatorB = singlePulse.OperatorB;
                                    currentTrace.Comment = singlePulse.Comment;
                                }
                            }
                            else
                            {
                                currentTrace.JobInformation = tempCurrentJobInformation;
                                SetComment(currentTrace, tempCurrentComment);
                            }

                            // Marker and zoom copying reads the checkbox rather than
                            // TemplateAnalysisObject, and needs the reference to have single-pulse
                            // traces. Bidirectional current traces never reach this step.
                            if (chkApplyMarkers.Checked && referenceOtdrData.SinglePulseTraces.Count > 0)
                            {
                                StartApplyReferenceMarkers(referenceOtdrData, currentTrace);
                            }
                        }
                    }
                }
                else if (currentOtdrData.BidirectionalTraces != null && currentOtdrData.BidirectionalTraces.Count > 0)
                {
                    //foreach fiber trace
                    foreach (BidirectionalTrace currentTrace in currentOtdrData.BidirectionalTraces)
                    {
                        //get current reference fiber trace
                        currentReferenceTrace = GetReferenceTrace(referenceOtdrData, currentTrace);
                        if (referenceThresholdPresent)
                        {
                            GetCurrentTraceThresholds(referenceOtdrData, currentTrace);
                        }
                        EventCollection eventTable = GetEventTable(currentReferenceTrace);

                        // Same reference checks as for single-pulse traces, applied to each
                        // bidirectional trace.
                        if (currentReferenceTrace != null && eventTable != null
                            && eventTable.Count >= 3
                            && eventTable.SpanStartEvent != null && eventTable.SpanEndEvent != null//template have atleast one span
                            && !currentTrace.Equals(currentReferenceTrace))
                        {
                            global::Ralsanex.Otdr.SignalProcessing.TemplateAnalysis template = new global::Ralsanex.Otdr.SignalProcessing.TemplateAnalysis(currentReferenceTrace, currentTrace);

                            var singlePulse = GetSinglePulseTrace(currentReferenceTrace);
                            string currentWavelength = GetWavelength(currentTrace);
                            string referenceWavelength = GetWavelength(currentReferenceTrace);
                            string referenceIdentifier = GetIdentifier(referenceOtdrData);
                            // Each direction gets its own saved job information. Only the TraceAB
                            // comment is saved, which matches SetComment restoring only TraceAB.
                            tempCurrentJobInformation = currentTrace.TraceAB.JobInformation != null ? currentTrace.TraceAB.JobInformation.Clone() as JobInformation : new JobInformation();
                            JobInformation tempCurrentJobInformationBA = currentTrace.TraceBA.JobInformation != null ? currentTrace.TraceBA.JobInformation.Clone() as JobInformation : new JobInformation();
                            tempCurrentComment = MeasurementIdentificationInformation.GetComment(currentTrace.TraceAB);
                            if (singlePulse != null)
                            {
                                string currentId;
                                // The fiber id used in messages prefers the bidirectional trace's
                                // own FiberInformation and falls back to TraceAB's.
                                if (currentTrace.FiberInformation != null)
                                {
                                    currentId = currentTrace.FiberInformation.Id;
                                }
                                else
                                {
                                    currentId = currentTrace.TraceAB.FiberInformation.Id;
                                }
                                // The mode check is passed TraceAB.
                                // CheckSingleAndMultiModeOperation inspects only SinglePulseTrace
                                // instances and returns true for any other type.
                                if (CheckSingleAndMultiModeOperation(currentTrace.TraceAB, singlePulse) == true)
                                    StartTemplateAnalysis(template, referenceIdentifier, currentId, currentWavelength, referenceWavelength);
                                else
                                    ShowErrorMessageForSingleMultiFibers(referenceIdentifier, referenceWavelength, currentId, currentWavelength);
                            }

                            if (TemplateAnalysisObject.CopyDocumentation)
                            {
                                if (singlePulse != null)
                                {
                                    // Both TraceAB and TraceBA receive the same reference
                                    // documentation values.
                                    currentTrace.TraceAB.CableInformation.Id = singlePulse.CableInformation.Id;
                                    currentTrace.TraceAB.FiberInformation.LocationA = singlePulse.FiberInformation.LocationA;
                                    currentTrace.TraceAB.FiberInformation.LocationB = singlePulse.FiberInformation.LocationB;
                                    if (singlePulse.JobInformation != null && currentTrace.TraceAB.JobInformation != null)
                                    {
                                        currentTrace.TraceAB.JobInformation.Id = singlePulse.JobInformation.Id;
                                        currentTrace.TraceAB.JobInformation.CustomerName = singlePulse.JobInformation.CustomerName;
                                        currentTrace.TraceAB.JobInformation.CompanyName = singlePulse.JobInformation.CompanyName;
                                    }
                                    currentTrace.TraceAB.OperatorA = singlePulse.OperatorA;
                                    currentTrace.TraceAB.OperatorB = singlePulse.OperatorB;
                                    currentTrace.TraceAB.Comment = singlePulse.Comment;

                                    currentTrace.TraceBA.CableInformation.Id = singlePulse.CableInformation.Id;
                                    currentTrace.TraceBA.FiberInformation.LocationA = singlePulse.FiberInformation.LocationA;
                                    currentTrace.TraceBA.FiberInformation.LocationB = singlePulse.FiberInformation.LocationB;
                                    if (singlePulse.JobInformation != null && currentTrace.TraceBA.JobInformation != null)
                                    {
                                        currentTrace.TraceBA.JobInformation.Id = singlePulse.JobInformation.Id;
                                        currentTrace.TraceBA.JobInformation.CustomerName = singlePulse.JobInformation.CustomerName;
                                        currentTrace.TraceBA.JobInformation.CompanyName = singlePulse.JobInformation.CompanyName;
                                    }
                                    currentTrace.TraceBA.OperatorA = singlePulse.OperatorA;
                                    currentTrace.TraceBA.OperatorB = singlePulse.OperatorB;
                                    currentTrace.TraceBA.Comment = singlePulse.Comment;
                                }
                            }
                            else
                            {
                                // Restores the saved job information of both directions, each from
                                // its own saved copy.
                                currentTrace.TraceAB.JobInformation = tempCurrentJobInformation;
                                currentTrace.TraceBA.JobInformation = tempCurrentJobInformationBA;

                                SetComment(currentTrace, tempCurrentComment);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A bidirectional reference yields its TraceAB cast to SinglePulseTrace. It is called only
        /// after the null check in ApplyReferenceTemplate.
        /// </summary>
        private static SinglePulseTrace GetSinglePulseTrace(Measure currentReferenceTrace)
        {
            SinglePulseTrace singlePulseTraceObj;
            if (currentReferenceTrace is SinglePulseTrace)
            {
                singlePulseTraceObj = currentReferenceTrace as SinglePulseTrace;
            }
            else
            {
                singlePulseTraceObj = (SinglePulseTrace)((BidirectionalTrace)(currentReferenceTrace)).TraceAB;
            }
            return singlePulseTraceObj;
        }

        /// <summary>
        /// Any Measure that is not a SinglePulseTrace is cast to BidirectionalTrace, so other trace
        /// types throw InvalidCastException.
        /// </summary>
        private static EventCollection GetEventTable(Measure currentReferenceTrace)
        {
            EventCollection eventTable;
            if (currentReferenceTrace is SinglePulseTrace)
            {
                eventTable = ((SinglePulseTrace)(currentReferenceTrace)).EventTable;
            }
            else
            {
                eventTable = ((BidirectionalTrace)(currentReferenceTrace)).EventTable;
            }
            return eventTable;
        }

        /// <summary>
        /// get current SinglePulse or Bidirection traces
        /// </summary>
        /// <param name="referenceOtdrData"></param>
        /// <param name="currentTrace"></param>
        private void GetCurrentTraceThresholds(OtdrData referenceOtdrData, Measure currentTrace)
        {
            // The source collection depends on the reference: its single-pulse traces when it has
            // any, otherwise its bidirectional ones. The source is the trace at the current
            // trace's wavelength; when none matches, default thresholds are created instead.
            if (referenceOtdrData.SinglePulseTraces.Count > 0)
            {
                if (currentTrace is SinglePulseTrace)
                {
                    SinglePulseTrace singlePulseCurrentTrace = (SinglePulseTrace)(currentTrace);
                    SinglePulseTrace singlePulseReferenceTrace = referenceOtdrData.SinglePulseTraces.FindByWavelength(singlePulseCurrentTrace.Wavelength);
                    if (singlePulseReferenceTrace != null)
                    {
                        // The target receives a Clone() result, not the reference's own threshold
                        // object, together with its span start and end flags.
                        singlePulseCurrentTrace.Thresholds = singlePulseReferenceTrace.Thresholds.Clone() as BasicThreshold;
                        singlePulseCurrentTrace.IncludeSpanStart = singlePulseReferenceTrace.IncludeSpanStart;
                        singlePulseCurrentTrace.IncludeSpanEnd = singlePulseReferenceTrace.IncludeSpanEnd;
                    }
                    else if (ReferenceEquals(singlePulseReferenceTrace, null))
                    {
                        OtdrThresholdOperations.CreateDefaultThresholds(singlePulseCurrentTrace);
                    }
                }
                else if (currentTrace is BidirectionalTrace)
                {
                    BidirectionalTrace bidirectionalCurrentTrace = (BidirectionalTrace)(currentTrace);
                    SinglePulseTrace singlePulseReferenceTrace = referenceOtdrData.SinglePulseTraces.FindByWavelength(bidirectionalCurrentTrace.Wavelength);
                    if (singlePulseReferenceTrace != null)
                    {
                        // The composite trace and both direction traces each get a separate
                        // Clone() call and the same span flags, so all three carry matching
                        // thresholds.
                        bidirectionalCurrentTrace.Thresholds = singlePulseReferenceTrace.Thresholds.Clone() as BasicThreshold;
                        bidirectionalCurrentTrace.IncludeSpanStart = singlePulseReferenceTrace.IncludeSpanStart;
                        bidirectionalCurrentTrace.IncludeSpanEnd = singlePulseReferenceTrace.IncludeSpanEnd;

                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceAB).Thresholds = singlePulseReferenceTrace.Thresholds.Clone() as BasicThreshold;
                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceAB).IncludeSpanStart = singlePulseReferenceTrace.IncludeSpanStart;
                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceAB).IncludeSpanEnd = singlePulseReferenceTrace.IncludeSpanEnd;

                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceBA).Thresholds = singlePulseReferenceTrace.Thresholds.Clone() as BasicThreshold;
                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceBA).IncludeSpanStart = singlePulseReferenceTrace.IncludeSpanStart;
                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceBA).IncludeSpanEnd = singlePulseReferenceTrace.IncludeSpanEnd;
                    }
                    else if (ReferenceEquals(singlePulseReferenceTrace, null))
                    {
                        // Without a match, defaults are created for the composite and for both
                        // directions, as when copying.
                        OtdrThresholdOperations.CreateDefaultThresholds(bidirectionalCurrentTrace);
                        OtdrThresholdOperations.CreateDefaultThresholds((SinglePulseTrace)bidirectionalCurrentTrace.TraceAB);
                        OtdrThresholdOperations.CreateDefaultThresholds((SinglePulseTrace)bidirectionalCurrentTrace.TraceBA);
                    }
                }
            }
            else
            {
                if (currentTrace is SinglePulseTrace)
                {
                    SinglePulseTrace singlePulseCurrentTrace = (SinglePulseTrace)(currentTrace);
                    BidirectionalTrace bidirectionalReferenceTrace = referenceOtdrData.BidirectionalTraces.FindByWavelength(singlePulseCurrentTrace.Wavelength);
                    if (bidirectionalReferenceTrace != null)
                    {
                        singlePulseCurrentTrace.Thresholds = bidirectionalReferenceTrace.Thresholds.Clone() as BasicThreshold;
                        singlePulseCurrentTrace.IncludeSpanStart = bidirectionalReferenceTrace.IncludeSpanStart;
                        singlePulseCurrentTrace.IncludeSpanEnd = bidirectionalReferenceTrace.IncludeSpanEnd;
                    }
                    else if (ReferenceEquals(bidirectionalReferenceTrace, null))
                    {
                        OtdrThresholdOperations.CreateDefaultThresholds(singlePulseCurrentTrace);
                    }
                }
                else if (currentTrace is BidirectionalTrace)
                {
                    BidirectionalTrace bidirectionalCurrentTrace = (BidirectionalTrace)(currentTrace);
                    BidirectionalTrace bidirectionalReferenceTrace = referenceOtdrData.BidirectionalTraces.FindByWavelength(bidirectionalCurrentTrace.Wavelength);
                    if (bidirectionalReferenceTrace != null)
                    {
                        bidirectionalCurrentTrace.Thresholds = bidirectionalReferenceTrace.Thresholds.Clone() as BasicThreshold;
                        bidirectionalCurrentTrace.IncludeSpanStart = bidirectionalReferenceTrace.IncludeSpanStart;
                        bidirectionalCurrentTrace.IncludeSpanEnd = bidirectionalReferenceTrace.IncludeSpanEnd;

                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceAB).Thresholds = bidirectionalReferenceTrace.Thresholds.Clone() as BasicThreshold;
                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceAB).IncludeSpanStart = bidirectionalReferenceTrace.IncludeSpanStart;
                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceAB).IncludeSpanEnd = bidirectionalReferenceTrace.IncludeSpanEnd;

                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceBA).Thresholds = bidirectionalReferenceTrace.Thresholds.Clone() as BasicThreshold;
                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceBA).IncludeSpanStart = bidirectionalReferenceTrace.IncludeSpanStart;
                        ((SinglePulseTrace)bidirectionalCurrentTrace.TraceBA).IncludeSpanEnd = bidirectionalReferenceTrace.IncludeSpanEnd;
                    }
                    else if (ReferenceEquals(bidirectionalReferenceTrace, null))
                    {
                        OtdrThresholdOperations.CreateDefaultThresholds(bidirectionalCurrentTrace);
                        OtdrThresholdOperations.CreateDefaultThresholds((SinglePulseTrace)bidirectionalCurrentTrace.TraceAB);
                        OtdrThresholdOperations.CreateDefaultThresholds((SinglePulseTrace)bidirectionalCurrentTrace.TraceBA);
                    }
                }
            }
        }

        /// <summary>
        /// set comment for current trace
        /// </summary>
        /// <param name="currentTrace"></param>
        /// <param name="comment"></param>
        private void SetComment(Measure currentTrace, string comment)
        {
            // A bidirectional trace keeps the comment on TraceAB only; any Measure that is not a
            // SinglePulseTrace is treated as bidirectional.
            if (currentTrace is SinglePulseTrace)
            {
                (currentTrace as SinglePulseTrace).Comment = comment;
            }
            else
            {
                ((BidirectionalTrace)(currentTrace)).TraceAB.Comment = comment;
            }
        }

        /// <summary>
        /// get the reference identifier for error message
        /// </summary>
        /// <param name="referenceOtdrData"></param>
        /// <returns></returns>
        private string GetIdentifier(OtdrData referenceOtdrData)
        {
            // Uses the first reference trace's fiber id whichever trace was matched, and gives an
            // empty string when the reference has no traces.
            string referenceIdentifier = string.Empty;
            if (referenceOtdrData.SinglePulseTraces.Count > 0)
            {
                referenceIdentifier = referenceOtdrData.SinglePulseTraces[0].FiberInformation.Id;
            }
            else if (referenceOtdrData.BidirectionalTraces.Count > 0)
            {
                referenceIdentifier = referenceOtdrData.BidirectionalTraces[0].TraceAB.FiberInformation.Id;
            }
            return referenceIdentifier;
        }

        /// <summary>
        /// get current wavelength for error message
        /// </summary>
        /// <param name="currentTrace"></param>
        /// <returns></returns>
        private static string GetWavelength(Measure currentTrace)
        {
            // Scales by 10^9 and rounds to a whole number, with halves going away from zero:
            // 1.3100000000000001E-06 gives "1310" in the current culture. Measure types other than
            // the two trace kinds give an empty string.
            string currentWavelength = string.Empty;
            if (currentTrace is SinglePulseTrace)
            {
                currentWavelength = (Math.Round(((SinglePulseTrace)currentTrace).Wavelength * (Math.Pow(10, 9)),
                   0, MidpointRounding.AwayFromZero)).ToString(CultureInfo.CurrentCulture);
            }
            else if (currentTrace is BidirectionalTrace)
            {
                currentWavelength = (Math.Round((((SinglePulseTrace)((BidirectionalTrace)currentTrace).TraceAB).Wavelength * (Math.Pow(10, 9))),
                0, MidpointRounding.AwayFromZero)).ToString(CultureInfo.CurrentCulture);
            }
            return currentWavelength;
        }

        /// <summary>
        /// get current measurement reference trace
        /// </summary>
        /// <param name="referenceOtdrData"></param>
        /// <param name="currentTrace"></param>
        /// <returns></returns>
        private Measure GetReferenceTrace(OtdrData referenceOtdrData, Measure currentTrace)
        {
            // For a single-pulse reference without the same-wavelength option, the trace matching
            // the current wavelength (TraceAB's for bidirectional) is taken, with referenceTrace
            // as fallback. With the option, referenceTrace is used every time. A bidirectional
            // reference gives referenceTrace if set, else its first trace, with no wavelength
            // matching.
            Measure currentReferenceTrace = null;

            //find the reference trace from reference file
            if (referenceOtdrData.SinglePulseTraces.Count > 0)
            {
                if (!TemplateAnalysisObject.UseSameWavelength)
                {
                    if (currentTrace is SinglePulseTrace)
                    {
                        currentReferenceTrace =
                       referenceOtdrData.SinglePulseTraces.FindByWavelength(((SinglePulseTrace)currentTrace).Wavelength);
                    }
                    else if (currentTrace is BidirectionalTrace)
                    {
                        currentReferenceTrace =
                            referenceOtdrData.SinglePulseTraces.FindByWavelength(((SinglePulseTrace)((BidirectionalTrace)currentTrace).TraceAB).Wavelength);
                    }

                    if (ReferenceEquals(currentReferenceTrace, null))
                    {
                        currentReferenceTrace = referenceTrace;
                    }
                }
                else
                {
                    currentReferenceTrace = referenceTrace;
                }
            }
            else
            {
                if (referenceTrace != null)
                {
                    currentReferenceTrace = referenceTrace;
                }
                else
                {
                    currentReferenceTrace = referenceOtdrData.BidirectionalTraces[0];
                }
            }
            return currentReferenceTrace;
        }

        /// <summary>
        /// set the reference measurement after the template process
        /// </summary>
        private void SetReferenceMeasurement()
        {
            // Replaces the form's referenceFile with the files window's reference file. Only OTDR
            // files whose first single-pulse trace allows span edits, or whose isiOlmSorGenerated
            // flag is set, are considered.
            referenceFile = ServiceRepository.FilesWindowServices.RefrenceFile;
            if (referenceFile != null && referenceFile.FileType == "OTDR")
            {
                TracePermission tracePermission = ((SinglePulseTrace)(((OtdrData)referenceFile.DataReaderObject).SinglePulseTraces[0])).Permissions;
                bool isiOlmSorGenerated = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(referenceFile);
                if (((tracePermission & TracePermission.EditSpans) == TracePermission.EditSpans) || isiOlmSorGenerated)
                {
                    if (cmbWavelength.SelectedItem != null)
                    {
                        // Wavelengths are compared as strings: the reference measurement's field
                        // text against the selected item scaled to a whole number. For example, a
                        // field of "1310" and a selection of 1.55E-06, giving "1550", differ; the
                        // measurement whose field text is "1550" then becomes the reference. Equal
                        // texts change nothing.
                        string referenceMeasureWavelength = (OtdrFileProcessing.MeasurementManagementModel.
                        ReferenceMeasurement.MeasurementData[Resource.Summary].
                        GroupsList[Resource.TestParameter].Fields["Wavelength"].Value).ToString();
                        int selectedWavelength = System.Convert.ToInt32(Math.Round((((WavelengthItem)cmbWavelength.SelectedItem).
                        ItemValue * Math.Pow(10, 9)), 4));
                        if (referenceMeasureWavelength != selectedWavelength.ToString())
                        {
                            foreach (IMeasurement measurement in ServiceRepository.FilesWindowServices.RefrenceFile.Measurements)
                            {
                                if (measurement.MeasurementData[Resource.Summary].
                                    GroupsList[Resource.TestParameter].Fields["Wavelength"].Value.ToString() == selectedWavelength.ToString())
                                {
                                    // The first measurement with matching text becomes the
                                    // reference; when none matches, the reference measurement
                                    // stays as it was.
                                    OtdrFileProcessing.MeasurementManagementModel.SetReferenceMeasurement(measurement, true);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// apply the template operation
        /// </summary>
        /// <param name="template"></param>
        /// <param name="referenceIdentifier"></param>
        /// <param name="currentIdentifier"></param>
        /// <param name="currentWavelength"></param>
        /// <param name="referenceWavelength"></param>
        private void StartTemplateAnalysis(global::Ralsanex.Otdr.SignalProcessing.TemplateAnalysis template, string referenceIdentifier,
            string currentIdentifier, string currentWavelength, string referenceWavelength)
        {
            // The ApplyReferenceMarkersPosition option is what drives the analysis'
            // ApplyRefMarkers; the spans and event-type options map one to one.
            template.ApplyRefSpans = TemplateAnalysisObject.ApplyReferenceSpans;
            template.ApplyRefTypes = TemplateAnalysisObject.ApplyReferenceEventType;
            template.ApplyRefMarkers = TemplateAnalysisObject.ApplyReferenceMarkersPosition;
            try
            {
                // Tolerance is set inside the try, so a failure while reading it is reported in
                // the same way as an analysis failure.
                template.TolerancePosition = OtdrBaseFileProcessing.EventMatchingTolerance;
                template.Analyse(TemplateAnalysisObject.RemoveUnmatchedEvents, false);
            }
            catch (COMException exception)
            {
                // A COM failure reports the exception message alone, while other exceptions put
                // Message_Failed before it. Both are caught, so the run continues with the next
                // trace.
                if (templateAnalysisDialogResult != Resource.OkToAll)
                {
                    templateAnalysisDialogMessage = string.Format(Resource.Message_TemplateError,
                        referenceIdentifier, referenceWavelength, currentIdentifier, currentWavelength, exception.Message);
                    templateAnalysisDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, templateAnalysisDialogMessage,
                        Resource.OK, new[] { Resource.OK, Resource.OkToAll });
                    // Owned by this form rather than by the activity bar, unlike the permission
                    // and marker dialogs.
                    templateAnalysisDialog.ShowDialog(this);
                    templateAnalysisDialogResult = templateAnalysisDialog.SelectedButtonText;
                }
            }
            catch (Exception exception)
            {
                if (templateAnalysisDialogResult != Resource.OkToAll)
                {
                    templateAnalysisDialogMessage = string.Format(Resource.Message_TemplateError,
                        referenceIdentifier, referenceWavelength, currentIdentifier, currentWavelength, Resource.Message_Failed + " " + exception.Message);
                    templateAnalysisDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, templateAnalysisDialogMessage,
                        Resource.OK, new[] { Resource.OK, Resource.OkToAll });
                    templateAnalysisDialog.ShowDialog(this);
                    templateAnalysisDialogResult = templateAnalysisDialog.SelectedButtonText;
                }
            }
        }

        /// <summary>
        /// Calling this while activityBar is null throws. Callers therefore use it only while a bar
        /// is open, and the finally block checks for null first.
        /// </summary>
        private void CloseActivityBar()
        {
            activityBar.Close();
            activityBar = null;
        }

        #endregion Apply ref as template

        #region Apply ref current meas markers

        /// <summary>
        /// apply reference marker position and zoomed area to current trace
        /// </summary>
        /// <param name="referenceFiber"></param>
        /// <param name="currentTrace"></param>
        private void StartApplyReferenceMarkers(OtdrData referenceFiber, SinglePulseTrace currentTrace)
        {
            // With the same-wavelength option the run's referenceTrace is used. The cast holds
            // because the only caller requires single-pulse reference traces, and in that case the
            // run took referenceTrace from SinglePulseTraces. Otherwise the trace at the current
            // wavelength is used, falling back to the first trace.
            SinglePulseTrace referenceTrace;
            if (TemplateAnalysisObject.UseSameWavelength)
            {
                referenceTrace = (SinglePulseTrace)this.referenceTrace;
            }
            else
            {
                referenceTrace = referenceFiber.SinglePulseTraces.FindByWavelength(currentTrace.Wavelength);
                if (referenceTrace == null)
                {
                    referenceTrace = referenceFiber.SinglePulseTraces[0];
                }
            }

            SoftwareContext currentSoftwareContext = ((Trace)currentTrace).SoftwareContext;

            if (referenceTrace != null)
            {
                TraceMeasurements traceMeasure = new TraceMeasurements();
                traceMeasure.Trace = currentTrace;
                // The current trace's X extent comes from the helpers, converted with the
                // application's distance unit; its Y extent is the raw sample minimum and maximum.
                double currentMaxValue = OtdrBaseFileProcessing.TransformValueToMeters(OtdrBaseFileProcessing.GetMaxValue(currentTrace), ServiceRepository.ApplicationSetting.DistanceUnit);
                double currentMinValue = OtdrBaseFileProcessing.TransformValueToMeters(OtdrMarkerSummaryInfo.GetMinValue(currentTrace), ServiceRepository.ApplicationSetting.DistanceUnit);
                // For an empty Samples array these give Double.MinValue and Double.MaxValue.
                // currentMaxY + 2 then stays at Double.MinValue, so the Y test below rejects the
                // zoom.
                double currentMaxY = GetMax(currentTrace.Samples);
                double currentMinY = GetMin(currentTrace.Samples);
                SoftwareContext referenceSoftwareContext = ((Trace)referenceTrace).SoftwareContext;
                // Nothing is copied when either trace lacks a SoftwareContext.
                if (currentSoftwareContext != null && referenceSoftwareContext != null)
                {
                    string currentWavelength = (Math.Round(currentTrace.Wavelength * (Math.Pow(10, 9)),
                    0, MidpointRounding.AwayFromZero)).ToString(CultureInfo.CurrentCulture);
                    // Cursors are copied together when both reference sub-cursors are set (not
                    // NaN) and lie within 2000 of the current extent. For example, with a current
                    // range of 0 to 20000, SubCursorA -1500 and SubCursorB 21800 pass (-1500 ≥
                    // -2000, 22000 ≥ 21800); SubCursorA -2500 fails and shows the warning.
                    if (!Double.IsNaN(referenceSoftwareContext.SubCursorA) && !Double.IsNaN(referenceSoftwareContext.SubCursorB))
                    {
                        // Only SubCursorA and SubCursorB are range-tested; CursorA and CursorB are
                        // copied along with them unchecked.
                        if (referenceSoftwareContext.SubCursorA >= currentMinValue - 2000 &&
                            currentMaxValue + 2000 >= referenceSoftwareContext.SubCursorB)
                        {
                            currentSoftwareContext.SubCursorA = referenceSoftwareContext.SubCursorA;
                            currentSoftwareContext.CursorA = referenceSoftwareContext.CursorA;
                            currentSoftwareContext.CursorB = referenceSoftwareContext.CursorB;
                            currentSoftwareContext.SubCursorB = referenceSoftwareContext.SubCursorB;
                        }
                        else
                        {
                            // The number of selected measurements in the measurement window
                            // decides whether the warning offers OkToAll.
                            ShowMarkersErrorMessage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count,
                                ApplyRefOption.ApplyMarkerPosition, currentTrace.FiberInformation.Id, currentWavelength);
                        }
                    }

                    // Zoom is handled whatever the cursor outcome, and needs all four bounds set.
                    // The X bounds get the same 2000 margin, and the Y bounds a margin of 2
                    // against the sample range.
                    if (!Double.IsNaN(referenceSoftwareContext.ManualZoomXMin) && !Double.IsNaN(referenceSoftwareContext.ManualZoomXMax) && !Double.IsNaN(referenceSoftwareContext.ManualZoomYMax) && !Double.IsNaN(referenceSoftwareContext.ManualZoomYMin))
                    {
                        // Reference zoom X bounds are converted from Unit.m, whereas the current
                        // extent above was converted with the application's distance unit.
                        double refMaxXMeters = OtdrBaseFileProcessing.TransformValueToMeters(referenceSoftwareContext.ManualZoomXMax, Unit.m);
                        double refMinXMeters = OtdrBaseFileProcessing.TransformValueToMeters(referenceSoftwareContext.ManualZoomXMin, Unit.m);

                        if ((refMinXMeters >= currentMinValue - 2000) && (currentMaxValue + 2000 >= refMaxXMeters) &&
                            (currentMaxY + 2 >= referenceSoftwareContext.ManualZoomYMax) && (referenceSoftwareContext.ManualZoomYMin >= currentMinY - 2))
                        {
                            currentSoftwareContext.ManualZoomXMax = referenceSoftwareContext.ManualZoomXMax;
                            currentSoftwareContext.ManualZoomXMin = referenceSoftwareContext.ManualZoomXMin;
                            currentSoftwareContext.ManualZoomYMax = referenceSoftwareContext.ManualZoomYMax;
                            currentSoftwareContext.ManualZoomYMin = referenceSoftwareContext.ManualZoomYMin;
                            // The return ends the method; no step follows the zoom copy.
                            return;
                        }
                        else
                        {
                            ShowMarkersErrorMessage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count,
                                ApplyRefOption.ApplyZoomedArea, currentTrace.FiberInformation.Id, currentWavelength);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// throwout warning when the reference marker or zoom positions are not in range of current trace
        /// </summary>
        /// <param name="measureCount"></param>
        /// <param name="applyOption"></param>
        /// <param name="strIdentifier"></param>
        /// <param name="wavelength"></param>
        private void ShowMarkersErrorMessage(int measureCount, ApplyRefOption applyOption, string strIdentifier,  string wavelength)
        {
            // Each option has its own OkToAll flag, loaded here and written back at the end; once
            // true, it stays true for the rest of the run.
            bool isCopyOkToAll = false;
            string message = string.Empty;
            if (applyOption.Equals(ApplyRefOption.ApplyMarkerPosition))
            {
                isCopyOkToAll = isRefMarkersCopyOkToAll;
                message = string.Format(Resource.Message_ApplyRefMarkerPositionError, strIdentifier, wavelength);
            }
            else if (applyOption.Equals(ApplyRefOption.ApplyZoomedArea))
            {
                isCopyOkToAll = isRefZoomCopyOkToAll;
                message = string.Format(Resource.Message_ApplyRefZoomedAreaError, strIdentifier, wavelength);
            }

            if (!isCopyOkToAll)
            {
                MessageDialog dialog;
                // OkToAll is offered only when more than one measurement is selected; with one,
                // only OK is offered, so every such warning is shown.
                if (measureCount > 1)
                {
                    dialog = new MessageDialog(SystemIcons.Error, Application.ProductName, message,
                    Resource.OK, new[] { Resource.OK, Resource.OkToAll });
                }
                else
                {
                    dialog = new MessageDialog(SystemIcons.Error, Application.ProductName, message,
                     Resource.OK, new[] { Resource.OK });
                }
                // Owned by the activity bar, so the warning appears above the modal progress
                // dialog.
                dialog.ShowDialog(activityBar);
                if (dialog.SelectedButtonText.Equals(Resource.OkToAll))
                {
                    isCopyOkToAll = true;
                }
            }
            if (applyOption.Equals(ApplyRefOption.ApplyMarkerPosition))
            {
                isRefMarkersCopyOkToAll = isCopyOkToAll;
            }
            else if (applyOption.Equals(ApplyRefOption.ApplyZoomedArea))
            {
                isRefZoomCopyOkToAll = isCopyOkToAll;
            }
        }

        /// <summary>
        /// Linear scan starting from Double.MinValue; NaN samples never win the comparison, so they
        /// are skipped. For example, {-3, 7, 2} gives 7.
        /// </summary>
        private double GetMax(double[] samples)
        {
            double max = Double.MinValue;
            foreach(double data in samples)
            {
                if(max < data)
                    max = data;
            }
            return max;
        }

        /// <summary>
        /// Mirror of GetMax starting from Double.MaxValue: {-3, 7, 2} gives -3, and an empty array
        /// gives Double.MaxValue.
        /// </summary>
        private double GetMin(double[] samples)
        {
            double min = Double.MaxValue;
            foreach (double data in samples)
            {
                if (min > data)
                    min = data;
            }
            return min;
        }
        #endregion

        #region Check SingleMode and MultiMode

        /// <summary>
        /// Returns true when both traces fall on the same side of multimode (MultiMode50 or
        /// MultiMode62_5) versus any other code. For example, a MultiMode50 current trace with a
        /// G652 reference gives true against false, so the result is false. When currentTrace is
        /// not a SinglePulseTrace, both flags stay false and the result is true.
        /// </summary>
        private bool CheckSingleAndMultiModeOperation(Trace currentTrace, SinglePulseTrace referenceTrace)
        {
            bool isSingleAndMultiModeOperation = false;
            SinglePulseTrace singlePulseTrace = null;
            if (currentTrace is SinglePulseTrace)
            {
                singlePulseTrace = (SinglePulseTrace)currentTrace;
            }
            bool bCurrentIsMultiMode = false;
            bool bTargetIsMultiMode = false;
            if (singlePulseTrace != null)
            {
                // Codes that are not listed leave the flag false, the same as the listed
                // single-mode codes.
                switch (((Ralsanex.Otdr.ModuleInformation)singlePulseTrace.UnitA).FiberCode)
                {
                    case FiberCode.MultiMode50:
                    case FiberCode.MultiMode62_5:
                        bCurrentIsMultiMode = true;
                        break;
                    case FiberCode.G652:
                    case FiberCode.SingleMode:
                    case FiberCode.G655:
                    case FiberCode.G657:
                        break;
                }
                switch (((Ralsanex.Otdr.ModuleInformation)referenceTrace.UnitA).FiberCode)
                {
                    case FiberCode.MultiMode50:
                    case FiberCode.MultiMode62_5:
                        bTargetIsMultiMode = true;
                        break;
                    case FiberCode.G652:
                    case FiberCode.SingleMode:
                    case FiberCode.G655:
                    case FiberCode.G657:
                        break;
                }
            }

            if (bCurrentIsMultiMode == bTargetIsMultiMode)
            {
                isSingleAndMultiModeOperation = true;
            }
            return isSingleAndMultiModeOperation;
        }

        private void ShowErrorMessageForSingleMultiFibers(string strRefIdentifier, string strRefWavelength,
            string strCurrentIdentifier, string strCurrentWavelength)
        {
            // Shares templateAnalysisDialogResult with template errors, so choosing OkToAll in
            // either dialog silences both kinds for the rest of the form's life.
            if (templateAnalysisDialogResult != Resource.OkToAll)
            {
                templateAnalysisDialogMessage = string.Format(Resource.Message_TemplateFiberModeError,
                    strRefIdentifier, strRefWavelength, strCurrentIdentifier, strCurrentWavelength);
                templateAnalysisDialog = new MessageDialog(SystemIcons.Information, Application.ProductName, templateAnalysisDialogMessage,
                    Resource.OK, new[] { Resource.OK, Resource.OkToAll });
                templateAnalysisDialog.ShowDialog(this);
                templateAnalysisDialogResult = templateAnalysisDialog.SelectedButtonText;
            }
        }

        #endregion

        #region Apply ref as template on dialog shown

        /// <summary>
        /// Starts a run after the options are chosen. The bar's range is 0 to the files window's
        /// selected file count, and the loop's step drives it.
        /// </summary>
        internal void StartApplyAsRefTemplate()
        {
            // A local copy is kept because CloseActivityBar sets the field to null before
            // ShowDialog returns; the Dispose below goes through this local.
            ActivityBar bar = activityBar = new ActivityBar(Resource.ActivityBarMessage, 0,
                ServiceRepository.FilesWindowServices.SelectedFiles.Count, this);
            activityBar.Owner = this;
            // Handlers are attached to each new bar: processing starts from Shown, and
            // cancellation comes through CancelButtonClick.
            activityBar.Shown += activityBarProject_Shown;
            activityBar.IsCancelSupported = true;
            activityBar.CancelButtonClick += activityBar_CancelButtonClick;
            activityBar.TopMost = false;
            // Processing starts from the bar's Shown event, so the whole run happens inside this
            // modal call and the method returns only after the bar is closed. The bar is disposed once
            // ShowDialog has returned: disposed in its own Shown handler, it ends the modal loop on a disposed form.
            activityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            bar.Dispose();
        }

        #endregion Apply ref as template on dialog shown

        /// <summary>
        /// Keeps the note label in step with the marker-position option whenever the user toggles
        /// it.
        /// </summary>
        private void chkApplyMarkersPosition_CheckedChanged(object sender, EventArgs e)
        {
            VisibleCopyRefNoteLabel();
        }

        private void VisibleCopyRefNoteLabel()
        {
            // Changes Enabled, not Visible: the note stays on screen and is greyed out while
            // marker positions are not applied.
            lblCopyRefNote.Enabled = chkApplyMarkersPosition.Checked;
        }
    }
}
