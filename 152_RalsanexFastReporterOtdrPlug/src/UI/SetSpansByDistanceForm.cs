/*
 * Collects one launch fiber length and either a span length or a receive fiber length, and applies
 * them to every selected measurement. The constructor reads each measurement (AXS, OTDR or
 * bidirectional) into a SpanDistanceLogHelper, keeps the smallest values across all entries in
 * fields, and shows each kind of length as a sorted list of distinct rounded values. When the user
 * edits a box, the edit is checked on Leave or on OK, the dependent lengths in every log entry are
 * recalculated, the minima and lists are rebuilt from scratch, and the boxes are rewritten. After
 * OK, StartSpansByDistanceOperation opens a modal activity bar; its Shown event runs the loop that
 * applies each log entry and raises one OK / OK to all / Cancel dialog per failed measurement.
 * Cancel on the activity bar clears continueOperation, and the loop stops before the next
 * measurement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.OtdrOlm.UI;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.ContractLayer.Commands;
using Ralsanex.Olm;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.Common.ManagerModel;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// This Form allows for user selection between span length and receive fiber length
    /// for changing span by distance
    /// </summary>
    public sealed partial class SetSpansByDistanceForm : BaseForm
    {
        #region Fields

        /// <summary>
        /// Bit mask compared with a SinglePulseTrace's Permissions in IsMultipleFileOriginError.
        /// </summary>
        private const int OkToEditPermission = 32;

        /// <summary>
        /// Smallest launch fiber length over all log entries, in the application's distance unit.
        /// It is NaN until SetCommonLocalVariable seeds it from the first entry. SetClassVariables
        /// rounds it, and ValidateReceiveFiberLength falls back to it when the launch length has
        /// not been edited.
        /// </summary>
        private double launchFiberPosition = Double.NaN;

        /// <summary>
        /// Smallest end-of-fiber position over all log entries, seeded from NaN in the same way as
        /// the other minima.
        /// </summary>
        private double endOfFiberPosition = Double.NaN;

        /// <summary>
        /// Smallest span start position over all log entries.
        /// </summary>
        private double spanStartPosition = Double.NaN;

        /// <summary>
        /// Smallest span end position over all log entries.
        /// </summary>
        private double spanEndPosition = Double.NaN;

        /// <summary>
        /// Smallest absolute length over all log entries.
        /// </summary>
        private double absoluteFiberLength = Double.NaN;

        /// <summary>
        /// Smallest total length over all log entries.
        /// </summary>
        private double totalFiberLength = Double.NaN;

        /// <summary>
        /// Smallest value of TotalLength minus LaunchFiberLength over all entries, not the smallest
        /// stored span length. It is computed from the same expression as minimumAllowedSpanLength.
        /// </summary>
        private double spanLength = Double.NaN;

        /// <summary>
        /// Smallest receive fiber length over all log entries.
        /// </summary>
        private double receiveFiberLength = Double.NaN;

        /// <summary>
        /// Upper bound accepted by ValidateSpanLength: the smallest TotalLength minus
        /// LaunchFiberLength. For example, entries with total 12 and launch 1, and total 9 and
        /// launch 0.5, give 11 and 8.5, so the bound is 8.5.
        /// </summary>
        private double minimumAllowedSpanLength = Double.NaN;

        /// <summary>
        /// Upper bound accepted by ValidateReceiveFiberLength. In AddDistanceLogValuesToList it
        /// also caps receive values that exceed it. A NaN here after loading makes the constructor
        /// show the trace-analysis message instead of the form.
        /// </summary>
        private double minimumAllowedRfLength = Double.NaN;

        /// <summary>
        /// Upper bound accepted by ValidateLaunchFiberLength. Like the other two bounds, it is NaN
        /// until the first log entry is folded in.
        /// </summary>
        private double minimumAllowedLfLength = Double.NaN;

        /// <summary>
        /// Becomes true once a launch length passes validation and is copied into every
        /// ChangeSpanByDistanceHelper. activityBarProject_Shown clears it after a run.
        /// </summary>
        private bool isLaunchFiberLengthChanged;

        /// <summary>
        /// Launch length values as built by ListToString. After every four values it holds a line
        /// break; the text box gets the same text without the breaks, and the tooltip shows it with
        /// them. An empty string tells SetValuesForGui to rebuild it.
        /// </summary>
        private string launchFiberPositionForGui;

        /// <summary>
        /// Absolute length values built by ListToString, shown in the read-out box and its tooltip.
        /// </summary>
        private string absoluteFiberLengthForGui;

        /// <summary>
        /// Span length values built by ListToString, used for the span box and its tooltip.
        /// </summary>
        private string spanLengthForGui;

        /// <summary>
        /// Receive length values built by ListToString, used for the receive box and its tooltip.
        /// </summary>
        private string receiveLengthForGui;

        /// <summary>
        /// Supplies the distance precision that becomes significantDigit.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// Model whose SetSpansByDistance applies the new lengths to one measurement and reports
        /// failure through flags on the helper.
        /// </summary>
        private readonly MeasurementManagementModel measurementModel = MeasurementManagementModel.CreateInstance();

        /// <summary>
        /// Measurements passed in by the caller. Their count decides whether dialogs offer OK to
        /// all and Cancel, and the whole list is refreshed after a run.
        /// </summary>
        private List<IMeasurement> measurements;

        /// <summary>
        /// Distinct absolute lengths after rounding to significantDigit. ResetVariables replaces
        /// this list and the next three with new ones.
        /// </summary>
        private List<double> absoluteLengthList = new List<double>();

        /// <summary>
        /// Distinct rounded launch lengths.
        /// </summary>
        private List<double> launchLengthList = new List<double>();

        /// <summary>
        /// Distinct rounded span lengths.
        /// </summary>
        private List<double> spanLengthList = new List<double>();

        /// <summary>
        /// Distinct rounded receive lengths, where any value above the receive bound is replaced by
        /// the bound.
        /// </summary>
        private List<double> receiveLengthList = new List<double>();

        /// <summary>
        /// Graphics created on txtAbsoluteFiberLength in the constructor. It measures the text
        /// width of any of the boxes to decide whether the text is clipped and needs a tooltip.
        /// </summary>
        private readonly Graphics textBoxGraphic;

        /// <summary>
        /// One entry per selected measurement, in the order of measurements. The validators rewrite
        /// these entries in place, and the run loop reads them.
        /// </summary>
        private readonly List<SpanDistanceLogHelper> spanDistancesLog = new List<SpanDistanceLogHelper>();

        /// <summary>
        /// Created by StartSpansByDistanceOperation. It is null before that call, and several paths
        /// close it from inside the loop.
        /// </summary>
        private ActivityBar activityBar;

        /// <summary>
        /// Set true at the start of each run. It is cleared by the activity bar's Cancel button or
        /// by Cancel in ValidateBdrMeasurement, and TakeWhile then ends the loop.
        /// </summary>
        private bool continueOperation;

        /// <summary>
        /// Last location where a tooltip was shown, compared in ShowTooltip.
        /// </summary>
        private Point mouseLocation;

        /// <summary>
        /// One tooltip shared by every box; both mouse-move handlers show and hide it.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Text of the span box at form load. btnOK_Click compares the current text with it to
        /// decide whether anything changed.
        /// </summary>
        private string initialSpanLength;

        /// <summary>
        /// Text of the launch box at form load, used for the same change test.
        /// </summary>
        private string initialLaunchFiberLength;

        /// <summary>
        /// Text of the receive box at form load, used for the same change test.
        /// </summary>
        private string initialReceiveFiberLength;

        /// <summary>
        /// Significant digit value
        /// </summary>
        private readonly ushort significantDigit;

        /// <summary>
        /// Box that last received focus. Its MouseMove handler is detached on Enter and attached
        /// again in txt_Leave.
        /// </summary>
        private TextBox txtBox1;

        /// <summary>
        /// Box most recently under the mouse, set by both mouse-move handlers and used to hide the
        /// tooltip.
        /// </summary>
        private TextBox txtBox;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectedMeasurements">List of measurements, selected in measurement window.</param>
        internal SetSpansByDistanceForm(List<IMeasurement> selectedMeasurements)
        {
            // Must be set before FetchLengthsFromMeasurements, because rounding and list
            // formatting there use it. Being readonly, it can only be assigned in the constructor.
            significantDigit = (ushort)otdrProperties.DistanceAndLengthPrecisionValue;

            // Controls are created here, so the DPI scaling, the Graphics and the text boxes below
            // depend on this line running first.
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            SetDpi(this);
            // Created after InitializeComponent, because the box does not exist before it.
            textBoxGraphic = txtAbsoluteFiberLength.CreateGraphics();
            measurements = selectedMeasurements;
            // Builds the log entries, the minima, the value lists and the GUI strings in one pass.
            FetchLengthsFromMeasurements();

            // If any of the three bounds is still NaN after the lengths were read, no valid range
            // can be offered for that box.
            if (Double.IsNaN(minimumAllowedLfLength) || Double.IsNaN(minimumAllowedRfLength) ||
                Double.IsNaN(minimumAllowedSpanLength))
            {
                // Shown modally over the main form before the dialog itself has appeared.
                using (var alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                           Resource.Message_TraceAnalysisNeeded, Resource.OK, Resource.OK))
                {
                    alertDialog.ShowDialog(ServiceRepository.MainFormService);
                    // The form closes and disposes itself inside its own constructor, and the
                    // boxes are left unfilled.
                    this.Close();
                    this.Dispose();
                }
            }
            else
            {
                // Fills the boxes and their Tag copies from the GUI strings built during loading.
                SetTextBoxText();
                // Stays false unless btnOK_Click accepts the values and sets it to true.
                PlugServices.ChangeSpan = false;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets IsSpanLength
        /// </summary>
        public bool IsSpanLength
        {
            // Set to true in btnOK_Click when the span radio button is checked, and copied into
            // every non-AXS helper during the run.
            get; set;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overridden Method : SetDpi
        /// </summary>
        public override void SetDpi(Form form)
        {
            this.Tag = null;
            // Reads the horizontal DPI from a Graphics of this form into the shared DpiSetter
            // before any scaling is done.
            using (var graphics = CreateGraphics())
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            // The form is scaled first and then each control. A control added to the designer must
            // also be listed below, or it keeps its unscaled size and location.
            DpiSetter.SetSizeAndLocation(this);
            //add here all the controls in the form
            DpiSetter.SetSizeAndLocation(lblAbsoluteFiberLength);
            // Each box is scaled right after its caption label, in the order the dialog lays them
            // out.
            DpiSetter.SetSizeAndLocation(txtAbsoluteFiberLength);
            DpiSetter.SetSizeAndLocation(lblUnit);
            DpiSetter.SetSizeAndLocation(lblLaunchFiberLength);
            DpiSetter.SetSizeAndLocation(txtLaunchFiberLength);
            DpiSetter.SetSizeAndLocation(lblUnit1);
            DpiSetter.SetSizeAndLocation(rdbSpanLength);
            DpiSetter.SetSizeAndLocation(txtSpanLength);
            DpiSetter.SetSizeAndLocation(lblUnit2);
            DpiSetter.SetSizeAndLocation(rdbReceiveFiberLength);
            DpiSetter.SetSizeAndLocation(txtReceiveFiberLength);
            DpiSetter.SetSizeAndLocation(lblUnit3);
            // The buttons are scaled last.
            DpiSetter.SetSizeAndLocation(btnOK);
            DpiSetter.SetSizeAndLocation(btnCancel);
        }
        /// <summary>
        /// This method performs set spans by distance function for selected measuremnts
        /// </summary>
        private void StartSetSpansByDistanceOperation()
        {
            // Reset on each run, so a cancel from an earlier run does not stop this one.
            continueOperation = true;
            activityBar.SetMessage = Resource.OtdrSpansbyDistance;
            // Total used for the percentage shown on the activity bar.
            int numberOfMeasurement = measurements.Count;
            int barCounter = 0;
            // OK to all flags, local to this run. Once one is set, the matching dialog is skipped
            // for every remaining measurement, and the loop moves on.
            bool isSpanLocationOkToAll = false;
            bool isiOlmSorFileOriginErrorOkToAll = false;
            bool isFileOriginOktAll = false;
            bool isSpanStartEndSameLocationOktAll = false;
            bool isTraceAnalysisOktAll = false;
            bool isSetSpanStartErrorOktAll = false;
            bool isSetSpanEndErrorOktAll = false;

            // TakeWhile checks continueOperation before each entry. A cancel lets the current
            // measurement finish and stops before the next one.
            foreach (SpanDistanceLogHelper spanDistanceDetails in
                spanDistancesLog.TakeWhile(_ => continueOperation))
            {
                // AXS entries are written straight into their test settings, with no validation
                // and no error dialogs.
                if (spanDistanceDetails.IsAxsMeasurement == true)
                {
                    SetSpanByDistanceForAxs(spanDistanceDetails);
                    UpdateActivityBar(ref barCounter, numberOfMeasurement);
                    continue;
                }

                // Lengths come from the entry as last recalculated by the validators. The
                // span-or-receive choice and the launch-changed flag are form-wide and are the
                // same for every measurement.
                var spanDistanceHelper = new ChangeSpanByDistanceHelper
                {
                    LaunchFiberLength = spanDistanceDetails.LaunchFiberLength,
                    SpanLength = spanDistanceDetails.SpanLength,
                    ReceiveFiberLength = spanDistanceDetails.ReceiveFiberLength,
                    IsSpanLength = IsSpanLength,
                    Measurement = spanDistanceDetails.Measurement,
                    IsLauchFiberLengthChanged = isLaunchFiberLengthChanged
                };
                // Decides which file-origin message is used if this measurement fails with a
                // file-origin error.
                bool isiOlmSorGenerated = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(spanDistanceDetails.Measurement.TestFile);
                bool result;

                // A bidirectional measurement takes its span tolerance from its own
                // BidirectionalTrace reader object.
                if (spanDistanceDetails.Measurement.MeasurementType == "BDR")
                {
                    var traceTolerance = ((BidirectionalTrace)spanDistanceDetails.Measurement.MeasurementReaderObject).Tolerance;
                    // If the span is shorter than the tolerance, the measurement is not applied.
                    // It still counts toward the progress, and it ends the whole run if the user
                    // chose Cancel in the dialog.
                    if (!ValidateBdrMeasurement(spanDistanceHelper, traceTolerance, ref isSpanStartEndSameLocationOktAll))
                    {
                        if (!continueOperation)
                        {
                            // ValidateBdrMeasurement has already refreshed the pages on Cancel, so
                            // the bar only needs closing here.
                            UpdatActivityBar();
                            return;
                        }

                        UpdateActivityBar(ref barCounter, numberOfMeasurement);
                        continue;
                    }

                    result = measurementModel.SetSpansByDistance(spanDistanceHelper);
                }
                else if (spanDistanceHelper.Measurement.TestFile.Direction == MeasurementDirection.Bidir)
                {
                    var traceTolerance = ((BidirectionalTrace)spanDistanceHelper.Measurement.TestFile.Measurements
                        .Find(a => a.Direction ==
                                   MeasurementDirection.Bidir)
                        .MeasurementReaderObject)
                        .Tolerance;
                    if (!ValidateBdrMeasurement(spanDistanceHelper, traceTolerance, ref isSpanStartEndSameLocationOktAll))
                    {
                        if (!continueOperation)
                        {
                            UpdatActivityBar();
                            return;
                        }

                        UpdateActivityBar(ref barCounter, numberOfMeasurement);
                        continue;
                    }

                    result = measurementModel.SetSpansByDistance(spanDistanceHelper);
                }
                else
                {
                    // Other measurements are applied without the tolerance check.
                    result = measurementModel.SetSpansByDistance(spanDistanceHelper);
                }

                // After a failure, the first matching branch chooses a single dialog, in this
                // order: span location, file origin, span start and end at the same place, trace
                // analysis needed, span start error, span end error. A failure that matches no
                // branch, or whose OK to all is already set, shows no dialog.
                if (!result && !isSpanLocationOkToAll && !spanDistanceHelper.IsFileOriginError &&
                    spanDistanceHelper.IsSpanLocationError)
                {
                    MessageDialog alertDialog;

                    // OK to all and Cancel are offered only when more than one measurement is
                    // being processed.
                    if (measurements.Count > 1)
                    {
                        alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                            Resource.Message_SpanLocationError,
                            Resource.OK, Resource.OK, Resource.OkToAll, Resource.Cancel);
                    }
                    else
                    {
                        alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                            Resource.Message_SpanLocationError,
                            Resource.OK, Resource.OK, Resource.Cancel);
                    }

                    // The dialog is disposed right after its chosen button text has been read.
                    alertDialog?.ShowDialog(this);
                    string selectedButtonText = alertDialog.SelectedButtonText;
                    alertDialog.Dispose();

                    if (selectedButtonText.Equals(Resource.OkToAll))
                    {
                        isSpanLocationOkToAll = true;
                    }

                    // Cancel stops the run. Measurements already changed stay changed, and the
                    // pages are refreshed for all of them.
                    if (selectedButtonText.Equals(Resource.Cancel))
                    {
                        activityBar?.Close();
                        // The return skips the 100 % message and the final refresh at the end of
                        // the method, so the refresh is done here.
                        OtdrFileProcessing.RefreshOtdrPages(measurements, true, true, true);
                        return;
                    }
                }
                else if (!result && spanDistanceHelper.IsFileOriginError)
                {
                    // Only the file name, without its folder, goes into the message.
                    string fileName = Path.GetFileName(spanDistanceDetails.Measurement.TestFile.FileName);
                    bool toShow = false;
                    string errorMessage = string.Empty;
                    // Returns a formatted message and sets toShow only when the OK to all flag for
                    // this file's origin kind is still clear. Otherwise no dialog is shown.
                    errorMessage = GetOperationNotAllowedErrorMessage(isiOlmSorGenerated,
                        isiOlmSorFileOriginErrorOkToAll, errorMessage, fileName,
                        isFileOriginOktAll, ref toShow);

                    if (toShow)
                    {
                        // The iOLM flag comes back as the return value, and the flag for other
                        // files comes back through ref.
                        isiOlmSorFileOriginErrorOkToAll = IsFileOriginOlmSorOktAll(errorMessage, isiOlmSorGenerated,
                            isiOlmSorFileOriginErrorOkToAll, ref isFileOriginOktAll);
                    }
                }
                else if (!result && !spanDistanceHelper.IsFileOriginError && !isSpanStartEndSameLocationOktAll &&
                         spanDistanceHelper.IsSpanStartEndAtSameLocation)
                {
                    // The same-location flag is shared with ValidateBdrMeasurement, so OK to all
                    // in either place suppresses both dialogs.
                    var alertDialog = ShowSetSpanStartOrEndDialog(ref isSpanStartEndSameLocationOktAll);
                    if (alertDialog.SelectedButtonText.Equals(Resource.Cancel))
                    {
                        activityBar?.Close();
                        OtdrFileProcessing.RefreshOtdrPages(measurements, true, true, true);
                        return;
                    }
                }
                else if (!result && spanDistanceHelper.IsTraceAnalysisNeeded && !isTraceAnalysisOktAll)
                {
                    // This helper shows the dialog but does not touch the flag, so the flag is set
                    // just below.
                    var alertDialog = ShowSetAnalysisDialog();

                    if (alertDialog.SelectedButtonText.Equals(Resource.OkToAll))
                    {
                        isTraceAnalysisOktAll = true;
                    }

                    if (alertDialog.SelectedButtonText.Equals(Resource.Cancel))
                    {
                        activityBar?.Close();
                        OtdrFileProcessing.RefreshOtdrPages(measurements, true, true, true);
                        return;
                    }
                }
                else if (!result && spanDistanceHelper.IsSettingSpanStartError && !isSetSpanStartErrorOktAll)
                {
                    // The helper sets the span start flag through ref when OK to all is chosen.
                    // With a single measurement it offers only OK, so the run goes on.
                    var alertDialog = ShowSetSpanStartErrorDialog(ref isSetSpanStartErrorOktAll);
                    if (alertDialog.SelectedButtonText.Equals(Resource.Cancel))
                    {
                        activityBar?.Close();
                        OtdrFileProcessing.RefreshOtdrPages(measurements, true, true, true);
                        return;
                    }
                }
                else if (!result && spanDistanceHelper.IsSettingSpanEndError && !isSetSpanEndErrorOktAll)
                {
                    // Handled the same way as the span start error, with its own flag.
                    var alertDialog = ShowSetSpanEndErrorDialog(ref isSetSpanEndErrorOktAll);
                    if (alertDialog.SelectedButtonText.Equals(Resource.Cancel))
                    {
                        activityBar?.Close();
                        OtdrFileProcessing.RefreshOtdrPages(measurements, true, true, true);
                        return;
                    }
                }

                // Reached by successes and by failures that did not cancel, so the bar advances
                // once per measurement.
                UpdateActivityBar(ref barCounter, numberOfMeasurement);
            }

            // The 100 % message is shown only when the run was not cancelled from the activity
            // bar.
            if (continueOperation)
            {
                activityBar.SetMessage = Resource.OtdrSpansbyDistance + "  100 %";
            }

            // Repaints the bar before it is closed, and then the main form is invalidated to
            // redraw.
            activityBar.Update();
            activityBar?.Close();
            ServiceRepository.HaViewControllerService.MainForm.Invalidate();

            // Local function used by the two bidirectional cancel paths above. Those paths rely on
            // ValidateBdrMeasurement for the page refresh.
            void UpdatActivityBar()
            {
                activityBar?.Close();
            }

            using (var activityBar = new ActivityBar(Resource.ActivityBarMessage))
            {
                activityBar?.Close();
            }

            // Refreshes the OTDR pages of every selected measurement after a run that was not
            // stopped by a dialog's Cancel.
            OtdrFileProcessing.RefreshOtdrPages(measurements, true, true, true);
        }

        /// <summary>
        /// Update Activity Bar
        /// </summary>
        /// <param name="startCount"></param>
        /// <param name="totalCount"></param>
        private void UpdateActivityBar(ref int startCount, int totalCount)
        {
            // Counts the measurement first, so the percentage includes it. With three
            // measurements, integer division gives 33 %, 66 % and 100 %.
            startCount++;
            activityBar.SetMessage = Resource.OtdrSpansbyDistance + "  " + (startCount * 100 / totalCount)
                .ToString() + " %";
            // The bar's maximum is the selected-measurement count given in
            // StartSpansByDistanceOperation, so this value reaches it on the last measurement.
            activityBar.Value = startCount;
            activityBar.Refresh();
        }

        /// <summary>
        /// Show Message dialog for Set Span End Error
        /// </summary>
        /// <param name="isSetSpanEndErrorOkToAll">Flag for all \"file origin error\"</param>
        /// <returns>Message Dialog</returns>
        private MessageDialog ShowSetSpanEndErrorDialog(ref bool isSetSpanEndErrorOkToAll)
        {
            // Shows the span end error message and returns the dialog for the caller to inspect.
            MessageDialog alertDialog;

            // With several measurements the user may choose OK, OK to all or Cancel. With one,
            // only OK is offered, so the caller cannot see Cancel.
            if (measurements.Count > 1)
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    Resource.Message_SettingSpanEndError,
                    Resource.OK, Resource.OK, Resource.OkToAll, Resource.Cancel);
            }
            else
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    Resource.Message_SettingSpanEndError,
                    Resource.OK, Resource.OK);
            }

            alertDialog?.ShowDialog(this);

            // OK to all is reported through the ref flag, and the caller skips this dialog from
            // then on.
            if (alertDialog.SelectedButtonText.Equals(Resource.OkToAll))
            {
                isSetSpanEndErrorOkToAll = true;
            }

            // The dialog is returned without being disposed, so the caller can read
            // SelectedButtonText.
            return alertDialog;
        }

        /// <summary>
        /// Show Message dialog for Set Span Start Error
        /// </summary>
        /// <param name="isSetSpanStartErrorOkToAll">Flag for all \"file origin error\"</param>
        /// <returns>Message Dialog</returns>
        private MessageDialog ShowSetSpanStartErrorDialog(ref bool isSetSpanStartErrorOkToAll)
        {
            // Shows the span start error message; it works exactly like the span end version.
            MessageDialog alertDialog;

            if (measurements.Count > 1)
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    Resource.Message_SettingSpanStartError,
                    Resource.OK, Resource.OK, Resource.OkToAll, Resource.Cancel);
            }
            else
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    Resource.Message_SettingSpanStartError,
                    Resource.OK, Resource.OK);
            }

            alertDialog?.ShowDialog(this);

            if (alertDialog.SelectedButtonText.Equals(Resource.OkToAll))
            {
                // Reports OK to all through ref so the caller skips this dialog for the rest of
                // the run.
                isSetSpanStartErrorOkToAll = true;
            }

            return alertDialog;
        }

        /// <summary>
        /// Show Message dialog for Set Analysis Error
        /// </summary>
        /// <returns>Message Dialog</returns>
        private MessageDialog ShowSetAnalysisDialog()
        {
            // Unlike the other helpers, this one takes no flag. The caller sets the trace-analysis
            // OK to all flag from the returned dialog.
            MessageDialog alertDialog;

            if (measurements.Count > 1)
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    Resource.Message_TraceAnalysisNeeded,
                    Resource.OK, Resource.OK, Resource.OkToAll, Resource.Cancel);
            }
            else
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    Resource.Message_TraceAnalysisNeeded,
                    Resource.OK, Resource.OK);
            }

            // Shown modally over this form, and the dialog is left for the caller to read.
            alertDialog?.ShowDialog(this);

            return alertDialog;
        }

        /// <summary>
        /// Show Message Dialog for Set Span Start and Set Span End at same lcoation
        /// </summary>
        /// <param name="isMeasurementTypeOktAll">Flag for all \"Span Start and Span End at same location\"</param>
        /// <returns>Message Dialog</returns>
        private MessageDialog ShowSetSpanStartOrEndDialog(ref bool isMeasurementTypeOktAll)
        {
            // Same-location dialog used after SetSpansByDistance fails. ValidateBdrMeasurement
            // builds its own copy of this dialog.
            MessageDialog alertDialog;

            if (measurements.Count > 1)
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    Resource.Message_SpanCannotBeSameEvent,
                    Resource.OK, Resource.OK, Resource.OkToAll, Resource.Cancel);
            }
            else
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    Resource.Message_SpanCannotBeSameEvent,
                    Resource.OK, Resource.OK);
            }

            alertDialog?.ShowDialog(this);

            // This is the same flag ValidateBdrMeasurement sets through its own ref parameter.
            if (alertDialog.SelectedButtonText.Equals(Resource.OkToAll))
            {
                isMeasurementTypeOktAll = true;
            }

            return alertDialog;
        }

        /// <summary>
        /// Gets if File origin Oktall for Olm and Sor
        /// </summary>
        /// <param name="errorMessage">Error message</param>
        /// <param name="isiOlmSorGenerated">Bool for ISOrGenerated file</param>
        /// <param name="isFileOriginOlmSorOktAll">Flag for all \"file origin error\"</param>
        /// <param name="isFileOriginOktAll">Flag for all \"file origin error\"</param>
        /// <returns>Bool for oktAll</returns>
        private bool IsFileOriginOlmSorOktAll(string errorMessage, bool isiOlmSorGenerated,
            bool isFileOriginOlmSorOktAll, ref bool isFileOriginOktAll)
        {
            // Shows a file-origin error message and returns the updated OK to all flag for iOLM
            // files.
            MessageDialog alertDialog;

            // OK to all is offered only when IsMultipleFileOriginError finds at least two traces
            // that cannot be edited. There is never a Cancel button here, so a file-origin error
            // never ends the run.
            if (!IsMultipleFileOriginError())
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    errorMessage, Resource.OK, Resource.OK);
            }
            else
            {
                alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                    errorMessage, Resource.OK, Resource.OK, Resource.OkToAll);
            }

            alertDialog?.ShowDialog(this);

            // OK to all sets the flag that matches this file's kind. For example, choosing it for
            // an iOLM file returns true, and later iOLM files that fail are skipped silently.
            if (alertDialog.SelectedButtonText.Equals(Resource.OkToAll))
            {
                if (isiOlmSorGenerated)
                {
                    isFileOriginOlmSorOktAll = true;
                }
                else
                {
                    isFileOriginOktAll = true;
                }
            }

            // The iOLM flag arrives by value, so only this return value carries its new state back
            // to the caller.
            return isFileOriginOlmSorOktAll;
        }

        /// <summary>
        /// Gets error message text for Olm Sor and File origin error type
        /// </summary>
        /// <param name="isiOlmSorGenerated">Bool for ISOrGenerated file</param>
        /// <param name="isFileOriginOlmSorOktAll">Flag for all \"file origin error\"</param>
        /// <param name="errorMessage">Error message</param>
        /// <param name="fileName">File Name of the trace</param>
        /// <param name="isFileOriginOktAll">Flag for all \"file origin error\"</param>
        /// <param name="toShow">Bool to show alert dialog for error</param>
        /// <returns>Error message text</returns>
        private static string GetOperationNotAllowedErrorMessage(bool isiOlmSorGenerated,
            bool isFileOriginOlmSorOktAll, string errorMessage, string fileName, bool isFileOriginOktAll, ref bool toShow)
        {
            // Picks the iOLM message or the general unsupported-operation message, each formatted
            // with the file name.
            if (isiOlmSorGenerated)
            {
                if (!isFileOriginOlmSorOktAll)
                {
                    errorMessage = string.Format(Resource.Message_iOLMSorOperationError, fileName);
                    toShow = true;
                }
            }
            else
            {
                if (!isFileOriginOktAll)
                {
                    toShow = true;
                    errorMessage = string.Format(Resource.Message_OperationNotSupport, fileName);
                }
            }

            // When the matching OK to all flag is already set, the incoming message is returned
            // unchanged and toShow stays false.
            return errorMessage;
        }

        /// <summary>
        /// Set Span by Distance for Axs
        /// </summary>
        /// <param name="spanDistanceHelper">Span Distance details</param>
        private static void SetSpanByDistanceForAxs(SpanDistanceLogHelper spanDistanceHelper)
        {
            // An entry whose measurement is not an AxsMeasurement is left untouched.
            var selectedMeasurement = spanDistanceHelper.Measurement as AxsMeasurement;
            if (selectedMeasurement != null)
            {
                // Writes the receive length into the stored test settings and the OLM reader
                // object. The launch length is written next.
                selectedMeasurement.UpdateTestSetting(new Field("ReceiveFiberLength",
                        spanDistanceHelper.ReceiveFiberLength), selectedMeasurement.MeasurementData,
                    selectedMeasurement.MeasurementReaderObject as OlmMeasurement);
                selectedMeasurement.UpdateTestSetting(new Field("LaunchFiberLength",
                        spanDistanceHelper.LaunchFiberLength), selectedMeasurement.MeasurementData,
                    selectedMeasurement.MeasurementReaderObject as OlmMeasurement);
                // The summary is recalculated only after both settings have been written.
                selectedMeasurement.UpdateSummaryData(selectedMeasurement.MeasurementReaderObject as OlmMeasurement);
            }
        }

        /// <summary>
        /// Validates Bidirectional Measurements
        /// </summary>
        /// <param name="spanDistanceDetails">Span by distance details</param>
        /// <param name="tolerance">Tolerance</param>
        /// <param name="isMeasurementTypeOktAll">Flag for all \"Span Start and Span End at same location\"</param>
        /// <returns>Bool for Validation</returns>
        private bool ValidateBdrMeasurement(ChangeSpanByDistanceHelper spanDistanceDetails, double tolerance,
            ref bool isMeasurementTypeOktAll)
        {
            // Returns true only when the span length, converted from the display unit to meters,
            // is at least the trace tolerance.
            bool result = false;
            if (OtdrBaseFileProcessing.TransformValueToMeters(spanDistanceDetails.SpanLength,
                    ServiceRepository.ApplicationSetting.DistanceUnit) < tolerance)
            {
                // When OK to all is already set, a too-short span returns false without a dialog,
                // so the measurement is skipped silently.
                if (!isMeasurementTypeOktAll)
                {
                    MessageDialog alertDialog;

                    // OK to all and Cancel are offered only when several measurements are
                    // selected.
                    if (measurements.Count > 1)
                        alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                            Resource.Message_SpanCannotBeSameEvent,
                            Resource.OK, Resource.OK, Resource.OkToAll, Resource.Cancel);
                    else
                        alertDialog = new MessageDialog(SystemIcons.Information, Application.ProductName,
                            Resource.Message_SpanCannotBeSameEvent,
                            Resource.OK, Resource.OK);

                    alertDialog?.ShowDialog(this);

                    if (alertDialog.SelectedButtonText.Equals(Resource.OkToAll))
                    {
                        isMeasurementTypeOktAll = true;
                    }

                    if (alertDialog.SelectedButtonText.Equals(Resource.Cancel))
                    {
                        // Cancel ends the whole run: the bar is closed, the pages are refreshed,
                        // and continueOperation is cleared so the caller returns.
                        activityBar?.Close();
                        OtdrFileProcessing.RefreshOtdrPages(measurements, true, true, true);
                        continueOperation = false;
                        return false;
                    }
                }
            }
            else
                result = true;
            // False means the caller skips this measurement.
            return result;
        }

        /// <summary>
        /// Method to fetch lengths from all the selected measurements 
        /// </summary>
        private void FetchLengthsFromMeasurements()
        {
            // Every measurement gets one entry, so spanDistancesLog keeps the order of
            // measurements. A measurement of another type keeps an entry with only Measurement
            // set.
            foreach (IMeasurement selectedMeasurement in measurements)
            {
                var distanceLog = new SpanDistanceLogHelper { Measurement = selectedMeasurement };

                // AXS is recognized by its class and checked first. OTDR and BDR are recognized by
                // their MeasurementType string.
                if (selectedMeasurement is AxsMeasurement)
                {
                    SetDistanceLogForAxs(selectedMeasurement, distanceLog);
                }
                else if (selectedMeasurement.MeasurementType == "OTDR")
                {
                    SetDistanceLogForOtdr(selectedMeasurement, distanceLog);
                }
                else if (selectedMeasurement.MeasurementType == "BDR")
                {
                    SetDistanceLogForOtdrBidir(selectedMeasurement, distanceLog);
                }

                // The entry is stored before folding, and the validators later rewrite this same
                // object.
                spanDistancesLog.Add(distanceLog);
                // AXS entries carry their own launch and receive bounds. OTDR and BDR entries have
                // their bounds derived during folding.
                if (distanceLog.IsAxsMeasurement == true)
                {
                    SetLocalVariablesForAxs(distanceLog);
                }
                else
                {
                    SetLocalVariablesForOtdr(distanceLog);
                }
            }

            // Rounding and the GUI strings are done once, after every entry has been folded in.
            SetClassVariables();
        }

        /// <summary>
        /// Mehtod to fetch lengths from measurement of type AXS
        /// </summary>
        /// <param name="measurement">selected measurement</param>
        /// <param name="distanceLog">New instance of measurement</param>
        private static void SetDistanceLogForAxs(IMeasurement measurement, SpanDistanceLogHelper distanceLog)
        {
            // Lengths are read from the TestSettings group of the Summary data, matched by caption
            // text.
            var axsTestSettingDataFields = measurement.MeasurementData[Resource.Summary].GroupsList
                ["TestSettings"].Fields;

            // If several fields share the caption, the last one wins. A value that fails to parse
            // becomes 0, and the sign is dropped.
            foreach (Field testSettingField in
                axsTestSettingDataFields.Where(testSettingField => testSettingField.Caption.Equals(Resource.Launchfiberlength)))
            {
                double.TryParse(testSettingField.DisplayValue, out double val);
                distanceLog.LaunchFiberLength = Math.Abs(val);
            }

            foreach (Field testSettingField in
                axsTestSettingDataFields.Where(testSettingField => testSettingField.Caption.Equals(Resource.Receivefiberlength)))
            {
                double.TryParse(testSettingField.DisplayValue, out double val);
                distanceLog.ReceiveFiberLength = Math.Abs(val);
            }

            // The span length comes from the first row of the result table. If the table is
            // missing or empty, SpanLength keeps its default.
            DataTable resultTable = measurement.MeasurementResultData["OtdrOlmResultTable"];
            if (resultTable != null && resultTable.Rows.Count > 0)
            {
                double.TryParse(resultTable.Rows[0][Common.Properties.Resources.Length].ToString(), out double val);
                distanceLog.SpanLength = Math.Abs(val);
            }

            // The absolute length is the sum of the three parts. For example, launch 0.5, receive
            // 0.3 and span 10 give 10.8.
            distanceLog.AbsoluteLength = distanceLog.LaunchFiberLength + distanceLog.ReceiveFiberLength +
                distanceLog.SpanLength;
            // With those numbers the receive bound is 10.8 - 0.5 = 10.3, everything past the
            // launch fiber.
            distanceLog.MinimumAllowedReceiveFiberLength = distanceLog.AbsoluteLength - distanceLog.LaunchFiberLength;
            double tempLf = distanceLog.AbsoluteLength - distanceLog.ReceiveFiberLength;
            // tempLf is 10.8 - 0.3 = 10.5, and the launch bound is capped at 5, so it becomes 5.
            distanceLog.MinimumAllowedLaunchFiberLength = Math.Min(tempLf, 5d);
            // AXS has no separate total length, so the absolute length is used as the total.
            distanceLog.TotalLength = distanceLog.AbsoluteLength;
            distanceLog.IsAxsMeasurement = true;
        }

        /// <summary>
        /// Method to fetch lengths from measurment of type Bidirectional
        /// </summary>
        /// <param name="measurement">Selected measurement</param>
        /// <param name="distanceLog">New instance of Measurement</param>
        private static void SetDistanceLogForOtdrBidir(IMeasurement measurement, SpanDistanceLogHelper distanceLog)
        {
            // All positions are taken from the A-to-B trace of the bidirectional pair.
            var selectedMeasurement = (BidirectionalTrace)measurement.MeasurementReaderObject;

            // The bidirectional helper returns the absolute length and also writes the total
            // length through its out parameter.
            distanceLog.AbsoluteLength = ((BidirectionalMeasurement)measurement)
                .GetAbsoluteLengthForBidirectionalFiles((SinglePulseTrace)selectedMeasurement.TraceAB, measurement,
                    out distanceLog.TotalLength);
            // Event positions are converted from meters into the application's distance unit. A
            // missing event leaves that property at its default.
            if (selectedMeasurement.TraceAB.EventTable.LaunchLevelEvent != null)
                distanceLog.LaunchFiberLength = Math.Abs(OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.TraceAB.EventTable.LaunchLevelEvent.Position,
                    ServiceRepository.ApplicationSetting.DistanceUnit));
            // End of fiber is taken from the fiber end event, or from the span end event if there
            // is none.
            if (selectedMeasurement.TraceAB.EventTable.FiberEndEvent != null)
                distanceLog.EndOfFiber = OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.TraceAB.EventTable.FiberEndEvent.Position,
                    ServiceRepository.ApplicationSetting.DistanceUnit);
            else if (selectedMeasurement.TraceAB.EventTable.SpanEndEvent != null)
                distanceLog.EndOfFiber = OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.TraceAB.EventTable.SpanEndEvent.Position,
                    ServiceRepository.ApplicationSetting.DistanceUnit);
            if (selectedMeasurement.TraceAB.EventTable.SpanStartEvent != null)
                distanceLog.SpanStart = Math.Abs(OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.TraceAB.EventTable.SpanStartEvent.Position,
                        ServiceRepository.ApplicationSetting.DistanceUnit));
            if (selectedMeasurement.TraceAB.EventTable.SpanEndEvent != null)
                distanceLog.SpanEnd = OtdrBaseFileProcessing.TransformValueByMeters(
                    selectedMeasurement.TraceAB.EventTable.SpanEndEvent.Position,
                        ServiceRepository.ApplicationSetting.DistanceUnit);

            // Span length is computed by BidirectionalTraceMeasurements, not taken from the event
            // positions.
            var bidirTraceMeasurements = new BidirectionalTraceMeasurements((BidirectionalTrace)measurement.MeasurementReaderObject);
            distanceLog.SpanLength = OtdrBaseFileProcessing.TransformValueByMeters(
                    bidirTraceMeasurements.SpanLength, ServiceRepository.ApplicationSetting.DistanceUnit);
            // Receive length is whatever lies past the span end. For example, end of fiber 12.0
            // and span end 11.2 give 0.8. When end of fiber fell back to the span end, it is 0.
            distanceLog.ReceiveFiberLength = distanceLog.EndOfFiber - distanceLog.SpanEnd;
        }

        /// <summary>
        /// Mehtod to fetch lengths from measurement of type OTDR
        /// </summary>
        /// <param name="measurement">Selected measurement</param>
        /// <param name="distanceLog">New instance of Measurement</param>
        private static void SetDistanceLogForOtdr(IMeasurement measurement, SpanDistanceLogHelper distanceLog)
        {
            // Same reading as the bidirectional version, but for a single trace with its own
            // absolute and total length helpers.
            var selectedMeasurement = (SinglePulseTrace)measurement.MeasurementReaderObject;

            distanceLog.AbsoluteLength = ((OtdrMeasurement)measurement)
                .GetAbsoluteLength(selectedMeasurement);
            distanceLog.TotalLength = ((OtdrMeasurement)measurement)
                .GetTotalLength(selectedMeasurement);
            if (selectedMeasurement.EventTable.LaunchLevelEvent != null)
                distanceLog.LaunchFiberLength = Math.Abs(OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.EventTable.LaunchLevelEvent.Position,
                        ServiceRepository.ApplicationSetting.DistanceUnit));
            if (selectedMeasurement.EventTable.FiberEndEvent != null)
                distanceLog.EndOfFiber = OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.EventTable.FiberEndEvent.Position,
                        ServiceRepository.ApplicationSetting.DistanceUnit);
            else if (selectedMeasurement.EventTable.SpanEndEvent != null)
                distanceLog.EndOfFiber = OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.EventTable.SpanEndEvent.Position,
                        ServiceRepository.ApplicationSetting.DistanceUnit);
            if (selectedMeasurement.EventTable.SpanStartEvent != null)
                distanceLog.SpanStart = Math.Abs(OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.EventTable.SpanStartEvent.Position,
                        ServiceRepository.ApplicationSetting.DistanceUnit));
            if (selectedMeasurement.EventTable.SpanEndEvent != null)
                distanceLog.SpanEnd = OtdrBaseFileProcessing
                    .TransformValueByMeters(selectedMeasurement.EventTable.SpanEndEvent.Position,
                        ServiceRepository.ApplicationSetting.DistanceUnit);
            // Span length is the trace's SpansLength, converted from meters to the display unit.
            distanceLog.SpanLength =
                OtdrBaseFileProcessing.TransformValueByMeters(selectedMeasurement.SpansLength,
                    ServiceRepository.ApplicationSetting.DistanceUnit);
            // Receive length is end of fiber minus span end, as in the bidirectional case.
            distanceLog.ReceiveFiberLength = distanceLog.EndOfFiber - distanceLog.SpanEnd;
        }

        #region Local Variable Calculation
        /// <summary>
        /// Method to assign values to local variables of OTDR
        /// </summary>
        /// <param name="distanceLog">selected measurement log</param>
        private void SetLocalVariablesForOtdr(SpanDistanceLogHelper distanceLog)
        {
            // Updates the minima shared with AXS first, then the two OTDR-specific bounds.
            SetCommonLocalVariable(distanceLog);
            // The receive bound is the smallest absolute length minus launch length. For example,
            // entries 10.8 with 0.5 and 9 with 1 give 10.3 and 8, so the bound is 8.
            if (distanceLog.AbsoluteLength - distanceLog.LaunchFiberLength < minimumAllowedRfLength ||
                Double.IsNaN(minimumAllowedRfLength))
            {
                minimumAllowedRfLength = distanceLog.AbsoluteLength - distanceLog.LaunchFiberLength;
            }

            // The test compares span plus launch with the current bound, but the value stored is
            // the absolute length minus the distance from span end to end of fiber.
            if (distanceLog.SpanLength + distanceLog.LaunchFiberLength < minimumAllowedLfLength ||
                Double.IsNaN(minimumAllowedLfLength))
            {
                minimumAllowedLfLength = distanceLog.AbsoluteLength - (distanceLog.EndOfFiber - distanceLog.SpanEnd);
            }

            // Adds this entry's rounded values to the display lists once the bounds reflect it.
            AddDistanceLogValuesToList(distanceLog);
        }

        /// <summary>
        /// Method to assign values to local variables for axs 
        /// </summary>
        /// <param name="distanceLog">selected measurement log</param>
        private void SetLocalVariablesForAxs(SpanDistanceLogHelper distanceLog)
        {
            // AXS entries already hold their own launch and receive bounds, so only the minimum is
            // taken here.
            SetCommonLocalVariable(distanceLog);

            if (distanceLog.MinimumAllowedReceiveFiberLength < minimumAllowedRfLength ||
                Double.IsNaN(minimumAllowedRfLength))
            {
                minimumAllowedRfLength = distanceLog.MinimumAllowedReceiveFiberLength;
            }

            if (distanceLog.MinimumAllowedLaunchFiberLength < minimumAllowedLfLength ||
                Double.IsNaN(minimumAllowedLfLength))
            {
                minimumAllowedLfLength = distanceLog.MinimumAllowedLaunchFiberLength;
            }

            // Called after the bounds are updated, because the receive list is capped by
            // minimumAllowedRfLength.
            AddDistanceLogValuesToList(distanceLog);
        }

        /// <summary>
        /// Method to assign values to common local variables
        /// </summary>
        /// <param name="distanceLog">Selected measurement log</param>
        private void SetCommonLocalVariable(SpanDistanceLogHelper distanceLog)
        {
            // Each field keeps the smallest value seen. The IsNaN test lets the first entry seed
            // it, since every comparison with NaN is false.
            if (distanceLog.TotalLength < totalFiberLength || Double.IsNaN(totalFiberLength))
            {
                totalFiberLength = distanceLog.TotalLength;
            }

            if (distanceLog.SpanStart < spanStartPosition || Double.IsNaN(spanStartPosition))
            {
                spanStartPosition = distanceLog.SpanStart;
            }

            if (distanceLog.SpanEnd < spanEndPosition || Double.IsNaN(spanEndPosition))
            {
                spanEndPosition = distanceLog.SpanEnd;
            }

            if (distanceLog.EndOfFiber < endOfFiberPosition || Double.IsNaN(endOfFiberPosition))
            {
                endOfFiberPosition = distanceLog.EndOfFiber;
            }

            if (distanceLog.AbsoluteLength < absoluteFiberLength || Double.IsNaN(absoluteFiberLength))
            {
                absoluteFiberLength = distanceLog.AbsoluteLength;
            }

            // The span bound is the smallest total length minus launch length, so every selected
            // measurement can take the chosen span.
            if (distanceLog.TotalLength - distanceLog.LaunchFiberLength < minimumAllowedSpanLength ||
                Double.IsNaN(minimumAllowedSpanLength))
            {
                minimumAllowedSpanLength = distanceLog.TotalLength - distanceLog.LaunchFiberLength;
            }

            if (distanceLog.LaunchFiberLength < launchFiberPosition || Double.IsNaN(launchFiberPosition))
            {
                launchFiberPosition = distanceLog.LaunchFiberLength;
            }

            // spanLength is built from the same expression as the span bound, not from the
            // entries' SpanLength.
            if (distanceLog.TotalLength - distanceLog.LaunchFiberLength < spanLength ||
                Double.IsNaN(spanLength))
            {
                spanLength = distanceLog.TotalLength - distanceLog.LaunchFiberLength;
            }

            // Keeps the shortest receive length over all entries.
            if (distanceLog.ReceiveFiberLength < receiveFiberLength || Double.IsNaN(receiveFiberLength))
            {
                receiveFiberLength = distanceLog.ReceiveFiberLength;
            }

            if (distanceLog.ReceiveFiberLength < receiveFiberLength || Double.IsNaN(receiveFiberLength))
            {
                receiveFiberLength = distanceLog.ReceiveFiberLength;
            }
        }

        /// <summary>
        /// Method to assign values to list
        /// </summary>
        /// <param name="distanceLog">selected measurements log</param>
        private void AddDistanceLogValuesToList(SpanDistanceLogHelper distanceLog)
        {
            // Values are rounded to the displayed precision before the duplicate check. With two
            // digits, 10.304 and 10.296 both become 10.30 and are listed once.
            double value = Math.Round(distanceLog.AbsoluteLength, significantDigit);

            if ((distanceLog.AbsoluteLength != Double.NaN) && (!absoluteLengthList.Contains(value)))
            {
                absoluteLengthList.Add(value);
            }

            // Launch, span and receive values follow the same round-then-dedupe rule.
            value = Math.Round(distanceLog.LaunchFiberLength, significantDigit);

            if ((distanceLog.LaunchFiberLength != Double.NaN) && (!launchLengthList.Contains(value)))
            {
                launchLengthList.Add(value);
            }

            value = Math.Round(distanceLog.SpanLength, significantDigit);
          
            if ((distanceLog.SpanLength != Double.NaN) && (!spanLengthList.Contains(value)))
            {
                spanLengthList.Add(value);
            }

            value = Math.Round(distanceLog.ReceiveFiberLength, significantDigit);

            // A receive value already in the list ends the method, so the cap below is not applied
            // twice.
            if (distanceLog.ReceiveFiberLength == Double.NaN || receiveLengthList.Contains(value))
                return;

            // A receive value above the current bound is replaced by the bound, added once. For
            // example, with a bound of 8 a value of 8.5 adds 8. The bound is not rounded yet at
            // this point.
            if (value > minimumAllowedRfLength)
            {
                if (!receiveLengthList.Contains(minimumAllowedRfLength))
                    receiveLengthList.Add(minimumAllowedRfLength);
            }
            else
            {
                receiveLengthList.Add(value);
            }
        }

        /// <summary>
        /// Method to assign values to class variable
        /// </summary>
        private void SetClassVariables()
        {
            // Rounding happens after all entries are folded in, so the comparisons above work on
            // full-precision values.
            spanStartPosition = Math.Round(spanStartPosition, significantDigit);
            spanEndPosition = Math.Round(spanEndPosition, significantDigit);
            absoluteFiberLength = Math.Round(absoluteFiberLength, significantDigit);
            totalFiberLength = Math.Round(totalFiberLength, significantDigit);
            endOfFiberPosition = Math.Round(endOfFiberPosition, significantDigit);
            launchFiberPosition = Math.Round(launchFiberPosition, significantDigit);
            spanLength = Math.Round(spanLength, significantDigit);
            receiveFiberLength = Math.Round(receiveFiberLength, significantDigit);
            minimumAllowedSpanLength = Math.Round(minimumAllowedSpanLength, significantDigit);
            minimumAllowedRfLength = Math.Round(minimumAllowedRfLength, significantDigit);
            minimumAllowedLfLength = Math.Round(minimumAllowedLfLength, significantDigit);
            // Builds the GUI strings from the lists just filled.
            SetValuesForGui();
        }

        /// <summary>
        /// Method to assign values to values for Gui
        /// </summary>
        private void SetValuesForGui()
        {
            // Only empty strings are rebuilt. They are null at construction and emptied by
            // ResetVariables, which is what makes a validated edit refresh them.
            if (string.IsNullOrEmpty(absoluteFiberLengthForGui))
                absoluteFiberLengthForGui = ListToString(absoluteLengthList);

            if (string.IsNullOrEmpty(launchFiberPositionForGui))
                launchFiberPositionForGui = ListToString(launchLengthList);

            if (string.IsNullOrEmpty(spanLengthForGui))
                spanLengthForGui = ListToString(spanLengthList);

            if (string.IsNullOrEmpty(receiveLengthForGui))
                receiveLengthForGui = ListToString(receiveLengthList);
        }

        /// <summary>
        /// Method to list string
        /// </summary>
        /// <param name="inputList">selected measurement log</param>
        /// <returns>string</returns>
        private string ListToString(List<double> inputList)
        {
            // Sorts the field's own list in place, in ascending order.
            inputList.Sort();
            int itemsPerLine = 4;
            var retString = new StringBuilder();
            // The loop counts from 1, so i % 4 == 0 after every fourth value. The last value never
            // gets a line break.
            for (int i = 1; i <= inputList.Count; i++)
            {
                // Formatted with the current culture and significantDigit decimals, followed by a
                // separator. For example, 3.5 with two digits gives "3.50; ".
                retString.Append(inputList[i - 1].ToString("F" + significantDigit) + "; ");
                if (i % itemsPerLine == 0 && i != inputList.Count)
                {
                    retString.AppendLine();
                }
            }

            // Drops the trailing "; ". For example, values 1 to 5 with one digit give "1.0; 2.0;
            // 3.0; 4.0; ", a line break, then "5.0".
            return retString.ToString(0, retString.Length - 2);
        }

        /// <summary>
        /// Method to set text box value
        /// </summary>
        private void SetTextBoxText()
        {
            // Line breaks are removed for the single-line boxes, while the GUI strings keep them
            // for tooltips. A box holding several values contains semicolons, so it cannot be
            // parsed until the user types one value.
            txtAbsoluteFiberLength.Text = absoluteFiberLengthForGui.Replace("\r\n", string.Empty);
            txtLaunchFiberLength.Text = launchFiberPositionForGui.Replace("\r\n", string.Empty);
            // Tag holds the last accepted text. txt_Leave compares against it to detect edits, and
            // the validators restore it when input is rejected.
            txtLaunchFiberLength.Tag = launchFiberPositionForGui.Replace("\r\n", string.Empty);
            txtSpanLength.Text = spanLengthForGui.Replace("\r\n", string.Empty);
            txtSpanLength.Tag = spanLengthForGui.Replace("\r\n", string.Empty);
            txtReceiveFiberLength.Text = receiveLengthForGui.Replace("\r\n", string.Empty);
            txtReceiveFiberLength.Tag = receiveLengthForGui.Replace("\r\n", string.Empty);
        }
        #endregion
        #region List manipulation
        /// <summary>
        /// Method to get updated value from current list
        /// </summary>
        /// <param name="inputList">selected measurement log</param>
        /// <param name="value">new value</param>
        /// <returns>list</returns>
        private List<double> GetUpdatedList(List<double> inputList, double value)
        {
            // Returns a new list with value subtracted from each element, leaving the input as it
            // is. For example, [10, 12] with 2 gives [8, 10].
            var outputList = new List<double>();
            for (int i = 0; i < inputList.Count; i++)
            {
                outputList.Add((inputList[i] - value));
            }
            return outputList;
        }
        #endregion
        #region Validation Methods
        /// <summary>
        /// Method to check if the entered value is valid by calculating the boundaries
        /// A peak is detected at 0 index in the opened sor file and is considered as start of the fiber(Trace starts from this point)
        /// A Peak (or an event placed in OTDR software at the start of the fiber or marked as a Launch Level Event in Ralsanex)  
        /// at the start of Otdr trace is termed as Launch Fiber
        /// Fiber End in OTDR still is considered as a Peak before which any Valley(or an event marked as a Fiber End) if present, 
        /// is termed as End of Fiber or Fiber End
        /// Any Events between Launch Fiber End and Fiber End in this program are termed as span Events
        /// </summary>
        /// <returns>bool validation condition</returns>
        private bool ValidateReceiveFiberLength()
        {
            bool validationOk = false;
            // The text is parsed with the current culture, the same culture ListToString formats
            // with.
            if (!string.IsNullOrEmpty(txtReceiveFiberLength.Text) &&
                double.TryParse(txtReceiveFiberLength.Text, out double currentValue))
            {
                double val = isLaunchFiberLengthChanged
                    ? double.Parse(txtLaunchFiberLength.Text)
                    : launchFiberPosition;
                // The accepted range is 0 to the receive bound, both included.
                if (currentValue <= minimumAllowedRfLength && currentValue >= 0)
                {
                    // All minima and lists are cleared before the fold, so they come only from the
                    // rewritten entries.
                    ResetVariables();
                    foreach (SpanDistanceLogHelper spanLog in spanDistancesLog)
                    {
                        // Launch length is kept, and span takes up the rest. For example, absolute
                        // 10.8, launch 0.5 and receive 0.3 give a span of 10.0.
                        spanLog.SpanLength = spanLog.AbsoluteLength - currentValue - spanLog.LaunchFiberLength;
                        spanLog.SpanEnd = spanLog.SpanLength;
                        spanLog.ReceiveFiberLength = currentValue;
                        // For AXS the per-entry launch bound depends on the receive length, so it
                        // is recalculated with the same cap of 5 used during loading.
                        if (spanLog.IsAxsMeasurement == true)
                        {
                            double tempLf = spanLog.AbsoluteLength - spanLog.ReceiveFiberLength;
                            spanLog.MinimumAllowedLaunchFiberLength = Math.Min(tempLf, 5d);
                            SetLocalVariablesForAxs(spanLog);
                        }
                        else
                        {
                            SetLocalVariablesForOtdr(spanLog);
                        }
                    }

                    // Rounds the new minima, rebuilds the GUI strings and rewrites the boxes and
                    // their Tags.
                    SetClassVariables();
                    SetTextBoxText();
                    validationOk = true;
                }
                else
                {
                    // Shows the allowed range from 0 to the bound, both at the display precision,
                    // and puts the last accepted text back.
                    MessageBox.Show(string.Format(Resource.InvalidRange_Message, Resource.Receivefiberlength, FormatValue("0"), minimumAllowedRfLength.ToString("F" + significantDigit)),
                        Application.ProductName, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    txtReceiveFiberLength.Text = txtReceiveFiberLength.Tag.ToString();
                }
            }
            else
            {
                // Empty or unparseable text, such as a list of several values, gets a generic
                // message and the previous text back.
                MessageBox.Show(Resource.InvalidValue, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                txtReceiveFiberLength.Text = txtReceiveFiberLength.Tag.ToString();
            }

            return validationOk;
        }

        /// <summary>
        /// Method to check if the entered value is valid for textbox txtSpanLength by calculating the boundaries
        /// A peak is detected at 0 index in the opened sor file and is considered as start of the fiber(Trace starts from this point)
        /// A Peak (or an event placed in OTDR software at the start of the fiber or marked as a Launch Level Event in Ralsanex) 
        /// at the start of Otdr trace is termed as Launch Fiber
        /// Fiber End in OTDR still is considered as a Peak before which any Valley(or an event marked as a Fiber End) if present, 
        /// is termed as End of Fiber or Fiber End
        /// Any Events between Launch Fiber End and Fiber End in this program are termed as span Events
        /// </summary>
        /// <returns>bool validation consition</returns>
        private bool ValidateSpanLength()
        {
            bool validationOk = false;
            if (!string.IsNullOrEmpty(txtSpanLength.Text) && double.TryParse(txtSpanLength.Text, out double currentValue))
            {
                // The accepted range is 0 to the span bound, both included.
                if (currentValue <= minimumAllowedSpanLength && currentValue >= 0)
                {
                    ResetVariables();
                    foreach (SpanDistanceLogHelper spanLog in spanDistancesLog)
                    {
                        // Launch length is kept, and receive takes up the rest, but never below 0.
                        // For example, absolute 10.8, launch 0.5 and span 11 give -0.7, which is
                        // stored as 0.
                        spanLog.ReceiveFiberLength = spanLog.AbsoluteLength - currentValue - spanLog.LaunchFiberLength;
                        if (spanLog.ReceiveFiberLength < 0)
                        {
                            spanLog.ReceiveFiberLength = 0;
                        }
                        spanLog.SpanLength = currentValue;
                        // Unlike the other two validators, this one leaves the per-entry AXS
                        // launch and receive bounds as they are.
                        if (spanLog.IsAxsMeasurement == true)
                        {
                            SetLocalVariablesForAxs(spanLog);
                        }
                        else
                        {
                            SetLocalVariablesForOtdr(spanLog);
                        }
                     }

                    // Rounds the new minima, rebuilds the GUI strings and rewrites the boxes and
                    // their Tags.
                    SetClassVariables();
                    SetTextBoxText();
                    validationOk = true;
                }
                else
                {
                    MessageBox.Show(
                        string.Format(Resource.InvalidRange_Message, Resource.SpanLength, FormatValue("0"),
                        minimumAllowedSpanLength.ToString("F" + significantDigit)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Out-of-range input is reported with the bound and replaced by the last
                    // accepted text.
                    txtSpanLength.Text = txtSpanLength.Tag.ToString();
                }
            }
            else
            {
                MessageBox.Show(Resource.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtSpanLength.Text = txtSpanLength.Tag.ToString();
            }

            return validationOk;
        }

        /// <summary>
        /// Method to check if the entered value is valid for textbox txtLaunchFiberLength by calculating the boundaries
        /// A peak is detected at 0 index in the opened sor file and is considered as start of the fiber(Trace starts from this point)
        /// A Peak (or an event placed in OTDR software at the start of the fiber or marked as a Launch Level Event in Ralsanex) 
        /// at the start of Otdr trace is termed as Launch Fiber
        /// Fiber End in OTDR still is considered as a Peak before which any Valley(or an event marked as a Fiber End) if present, 
        /// is termed as End of Fiber or Fiber End
        /// Any Events between Launch Fiber End and Fiber End in this program are termed as span Events
        /// </summary>
        /// <returns>bool validation condition</returns>
        private bool ValidateLaunchFiberLength()
        {
            bool validationOk = false;
            if (!string.IsNullOrEmpty(txtLaunchFiberLength.Text) &&
                double.TryParse(txtLaunchFiberLength.Text, out double currentValue))
            {
                // The accepted range is 0 to the launch bound, both included.
                if (currentValue <= minimumAllowedLfLength && currentValue >= 0)
                {
                    ResetVariables();
                    foreach (SpanDistanceLogHelper spanLog in spanDistancesLog)
                    {
                        // Receive length is kept, and span becomes the rest, never below 0. For
                        // example, absolute 10.8, receive 0.3 and launch 1 give a span of 9.5.
                        spanLog.LaunchFiberLength = currentValue;
                        spanLog.SpanLength = spanLog.AbsoluteLength - spanLog.ReceiveFiberLength - spanLog.LaunchFiberLength;
                        if (spanLog.SpanLength < 0)
                        {
                            spanLog.SpanLength = 0;
                        }
                        if (spanLog.IsAxsMeasurement == true)
                        {
                            // For AXS the per-entry receive bound is the length past the new
                            // launch fiber, so it is recalculated before folding.
                            spanLog.MinimumAllowedReceiveFiberLength = spanLog.AbsoluteLength - spanLog.LaunchFiberLength;
                            SetLocalVariablesForAxs(spanLog);
                        }
                        else
                        {
                            SetLocalVariablesForOtdr(spanLog);
                        }
                    }

                    SetClassVariables();

                    SetTextBoxText();
                    // Set only after a successful edit. It is carried into every helper, and the
                    // run clears it afterward.
                    isLaunchFiberLengthChanged = true;
                    validationOk = true;
                }
                else
                {
                    // The bound is turned into a current-culture string and then reformatted by
                    // FormatValue to the display precision.
                    MessageBox.Show(string.Format(Resource.InvalidRange_Message, Resource.Launchfiberlength, FormatValue("0"),
                        FormatValue(minimumAllowedLfLength.ToString(CultureInfo.CurrentCulture))), Application.ProductName, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    // The last accepted text is restored in the box.
                    txtLaunchFiberLength.Text = txtLaunchFiberLength.Tag.ToString();
                }
            }
            else
            {
                MessageBox.Show(Resource.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtLaunchFiberLength.Text = txtLaunchFiberLength.Tag.ToString();
            }

            return validationOk;
        }
        #endregion
        /// <summary>
        /// Method to check if more than one file is not editable
        /// </summary>
        /// <returns>bool</returns>
        private bool IsMultipleFileOriginError()
        {
            // Returns true when at least two selected measurements are traces that cannot be
            // edited and were not generated by iOLM.
            bool result = false;
            int count = 0;
            foreach (IMeasurement selectedMeasurement in measurements)
            {
                bool isiOlmSorGenerated = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(selectedMeasurement.TestFile);

                // Once two have been counted, the method returns before examining the next
                // measurement.
                if (count > 1)
                {
                    return true;
                }
                // The permission value is tested as a bit mask, so a trace counts as not editable
                // when any bit of OkToEditPermission is clear. Files generated by iOLM are left
                // out of this count. Only measurements whose reader object is a SinglePulseTrace
                // are tested.
                if (selectedMeasurement.MeasurementReaderObject is SinglePulseTrace singlePulseTrace &&
                    ((int)singlePulseTrace.Permissions & OkToEditPermission) != OkToEditPermission &&
                    isiOlmSorGenerated == false)
                {
                    count++;
                }
            }

            // This covers the case where the second match is the last measurement.
            if (count > 1)
                result = true;

            return result;
        }

        /// <summary>
        /// Method to format value as per actualy Digit value allowed
        /// </summary>
        /// <param name="value">selected measurement log</param>
        /// <returns>string</returns>
        private string FormatValue(string value)
        {
            // Parses the string with the current culture and formats it with significantDigit
            // decimals. For example, "0" with three digits gives "0.000".
            double doubleVal = Convert.ToDouble(value);
            string formatedValue = doubleVal.ToString("F" + significantDigit);
            return formatedValue;
        }

        /// <summary>
        /// Method handles run progress bar to format single trace
        /// </summary>
        internal void StartSpansByDistanceOperation()
        {
            // The bar's maximum comes from the measurement window's current selection, and it is
            // owned by this form.
            activityBar = new ActivityBar(Resource.ActivityBarMessage, 0, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count, this);
            activityBar.Owner = this;
            // The loop starts from Shown, so it runs only once the bar is visible.
            activityBar.Shown += activityBarProject_Shown;
            activityBar.IsCancelSupported = true;
            // Cancel clears continueOperation, which TakeWhile checks before the next measurement.
            activityBar.CancelButtonClick += activityBar_CancelButtonClick;
            activityBar.TopMost = false;
            // Blocks until the loop, or one of its cancel paths, closes the bar.
            activityBar.ShowDialog();
        }

        /// <summary>
        /// Shows the tooltip for the given control
        /// </summary>
        /// <param name="toopTipText">tool tip text</param>
        /// <param name="ctrl">control for which tooltip has to be shown</param>
        /// <param name="location">position for tool tip</param>
        private void ShowTooltip(string toopTipText, IWin32Window ctrl, Point location)
        {
            // The tooltip is shown again only when both coordinates differ from the last location,
            // so repeated mouse events at the same spot do not re-show it.
            if (mouseLocation.X != location.X && mouseLocation.Y != location.Y)
            {
                mouseLocation = location;
                toolTip.Show(toopTipText, ctrl, location);
            }
        }

        /// <summary>
        /// Method to Set Controllers at form load
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">Event param</param>
        private void SetSpansByDistanceForm_Load(object sender, EventArgs e)
        {
            // The tooltip appears without delay, and the reshow delay is 10000 ms.
            toolTip.InitialDelay = 0;
            toolTip.ReshowDelay = 10000;
            string distanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            // Captions come from resources with a colon added, so they follow the current
            // language.
            lblAbsoluteFiberLength.Text = Resource.Absolutefiberlength + @":";
            lblLaunchFiberLength.Text = Resource.Launchfiberlength + @":";
            rdbReceiveFiberLength.Text = Resource.Receivefiberlength + @":";
            rdbSpanLength.Text = Resource.SpanLength + @":";
            // All four unit labels show the application's distance unit.
            lblUnit.Text = distanceUnit;
            lblUnit1.Text = distanceUnit;
            lblUnit2.Text = distanceUnit;
            lblUnit3.Text = distanceUnit;
            // Load runs after the constructor filled the boxes, so these snapshots hold the
            // starting lists.
            initialSpanLength = txtSpanLength.Text;
            initialLaunchFiberLength = txtLaunchFiberLength.Text;
            initialReceiveFiberLength = txtReceiveFiberLength.Text;
        }
        /// <summary>
        /// Method called on Click of radio buttons
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">Event param</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Runs for both radio buttons, on check and on uncheck. Exactly one of the span and
            // receive boxes is editable at a time.
            if (rdbSpanLength.Checked)
            {
                txtSpanLength.Enabled = true;
                txtReceiveFiberLength.Enabled = false;
            }
            else
            {
                txtSpanLength.Enabled = false;
                txtReceiveFiberLength.Enabled = true;
            }
        }
        /// <summary>
        /// Method called on ok button click
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">Event param</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing counts as changed when all three boxes still hold their load-time text.
            if (initialLaunchFiberLength != txtLaunchFiberLength.Text ||
                initialReceiveFiberLength != txtReceiveFiberLength.Text ||
                initialSpanLength != txtSpanLength.Text)
            {
                bool validationResult;

                // Only the box that still has focus is checked here, as when OK is triggered with
                // the Enter key through AcceptButton. A box that lost focus was already checked in
                // txt_Leave.
                if (ActiveControl == txtLaunchFiberLength)
                {
                    validationResult = ValidateLaunchFiberLength();
                }
                else if (ActiveControl == txtSpanLength)
                {
                    validationResult = ValidateSpanLength();
                }
                else if (ActiveControl == txtReceiveFiberLength)
                {
                    validationResult = ValidateReceiveFiberLength();
                }
                else
                {
                    // When no edit box has focus, the values accepted earlier are used as they
                    // are.
                    validationResult = true;
                }

                if (validationResult)
                {
                    if (rdbSpanLength.Checked)
                    {
                        // Only ever set to true here. With the receive radio checked, the property
                        // keeps its current value.
                        IsSpanLength = true;
                    }

                    // Tells the caller that the lengths should be applied.
                    PlugServices.ChangeSpan = true;
                }
                else
                {
                    /*Set the dialog result to ignore button click. Do not remove this even if it is default value as on calling
                     * btnCancel.PerformClick() this value is overwritten*/
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                // Unchanged input closes the dialog as Cancel, so ChangeSpan stays false.
                DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Method to show Activity Bar on load
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">Event param</param>
        private void activityBarProject_Shown(object sender, EventArgs e)
        {
            // Runs the whole apply loop on the UI thread while the modal bar is shown.
            StartSetSpansByDistanceOperation();
            // Cleared after the run, so a later run does not report the launch length as changed
            // unless it is edited again.
            isLaunchFiberLengthChanged = false;
        }
        /// <summary>
        /// Method called on cancel button of the activity bar
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">Event param</param>
        private void activityBar_CancelButtonClick(object sender, EventArgs e)
        {
            // Takes effect before the next measurement, not during the current one.
            continueOperation = false;
        }
        /// <summary>
        /// Method called on the enter of textboxes
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">Event param</param>
        private void txtAbsoluteFiberLength_Enter(object sender, EventArgs e)
        {
            // Shared by the Enter event of every box. The focused box stops showing tooltips until
            // txt_Leave attaches its handler again.
            txtBox1 = (TextBox)sender;
            txtBox1.MouseMove -= textBox_MouseMove;
            toolTip.Hide(this);
        }

        /// <summary>
        /// Method called on the mouse move of textboxes,to show the tootip
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">mouse params</param>
        private void textBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Location is relative to the box, so the tooltip is placed 7 pixels to the right of
            // the pointer.
            var newLocation = e.Location;
            newLocation.Offset(7, 0);
            txtBox = (TextBox)sender;
            string toolTipText = string.Empty;
            bool showTooltip = false;

            if (txtBox.Name == txtLaunchFiberLength.Name)
            {
                // A tooltip is needed only when the measured text is wider than the box, meaning
                // the text is cut off.
                if (textBoxGraphic.MeasureString(txtBox.Text, txtBox.Font).Width > txtBox.Width)
                {
                    showTooltip = true;
                }

                // The tooltip uses the GUI string, which keeps a line break after every four
                // values.
                toolTipText = launchFiberPositionForGui;
            }
            else if (txtBox.Name == txtSpanLength.Name)
            {
                if (textBoxGraphic.MeasureString(txtBox.Text, txtBox.Font).Width > txtBox.Width)
                {
                    showTooltip = true;
                }

                toolTipText = spanLengthForGui;
            }
            else if (txtBox.Name == txtReceiveFiberLength.Name)
            {
                if (textBoxGraphic.MeasureString(txtBox.Text, txtBox.Font).Width > txtBox.Width)
                {
                    showTooltip = true;
                }

                toolTipText = receiveLengthForGui;
            }

            // Shown relative to the box under the mouse.
            if (showTooltip)
                ShowTooltip(toolTipText, txtBox, newLocation);
        }

        /// <summary>
        /// Method called on the mouse move of textboxes,to show the tootip
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">mouse params</param>
        private void SetSpansByDistanceForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Handles mouse moves that reach the form itself, for example over a box disabled by
            // the radio buttons.
            if (GetChildAtPoint(e.Location) is TextBox)
            {
                txtBox = (TextBox)GetChildAtPoint(e.Location);
                var newLocation = e.Location;
                // Location is in form coordinates here, so the offset and the window passed to
                // ShowTooltip are both the form's.
                newLocation.Offset(7, 30);
                string toopTipText = string.Empty;
                bool showTooltip = false;

                // This handler also covers the read-out absolute length box, which
                // textBox_MouseMove has no branch for.
                if (txtBox != null && txtBox.Name == txtAbsoluteFiberLength.Name)
                {
                    if (textBoxGraphic.MeasureString(txtBox.Text, txtBox.Font).Width > txtBox.Width)
                    {
                        showTooltip = true;
                    }

                    toopTipText = absoluteFiberLengthForGui;
                }
                else if (txtBox.Name == txtSpanLength.Name)
                {
                    if (textBoxGraphic.MeasureString(txtBox.Text, txtBox.Font).Width > txtBox.Width)
                    {
                        showTooltip = true;
                    }

                    toopTipText = spanLengthForGui;
                }
                else if (txtBox.Name == txtReceiveFiberLength.Name)
                {
                    if (textBoxGraphic.MeasureString(txtBox.Text, txtBox.Font).Width > txtBox.Width)
                    {
                        showTooltip = true;
                    }

                    toopTipText = receiveLengthForGui;
                }

                // Same clipping test as textBox_MouseMove before anything is shown.
                if (showTooltip)
                    ShowTooltip(toopTipText, this, newLocation);
            }
            else if (txtBox != null && toolTip.Active)
            {
                // Moving off the boxes hides the tooltip of the last box the mouse was over.
                toolTip.Hide(txtBox);
            }
        }

        /// <summary>
        /// Method called when the focus leaves the textboxes
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">Event param</param>
        private void txt_Leave(object sender, EventArgs e)
        {
            // Moving focus to Cancel skips validation, so closing the dialog does not raise error
            // messages.
            if (ActiveControl != btnCancel)
            {
                // A box is checked only when its text differs from the last accepted text kept in
                // Tag.
                if (sender == txtLaunchFiberLength && txtLaunchFiberLength.Text != txtLaunchFiberLength.Tag.ToString())
                {
                    ValidateLaunchFiberLength();
                }
                else if (sender == txtSpanLength && txtSpanLength.Text != txtSpanLength.Tag.ToString())
                {
                    ValidateSpanLength();
                }
                else if (sender == txtReceiveFiberLength && txtReceiveFiberLength.Text != txtReceiveFiberLength.Tag.ToString())
                {
                    ValidateReceiveFiberLength();
                }
            }
            
            // Reattaches the MouseMove handler detached in the Enter handler.
            if (txtBox1 != null)
                txtBox1.MouseMove += textBox_MouseMove;
        }

        /// <summary>
        /// Method to reset all the global variables
        /// </summary>
        private void ResetVariables()
        {
            // NaN lets the next fold seed each minimum from the first entry again.
            launchFiberPosition = Double.NaN;
            endOfFiberPosition = Double.NaN;
            spanStartPosition = Double.NaN;
            spanEndPosition = Double.NaN;
            absoluteFiberLength = Double.NaN;
            totalFiberLength = Double.NaN;
            spanLength = Double.NaN;
            receiveFiberLength = Double.NaN;
            minimumAllowedSpanLength = Double.NaN;
            minimumAllowedRfLength = Double.NaN;
            minimumAllowedLfLength = Double.NaN;
            // New empty lists replace the old ones, so values from before the edit do not carry
            // over.
            absoluteLengthList = new List<double>();
            launchLengthList = new List<double>();
            spanLengthList = new List<double>();
            receiveLengthList = new List<double>();
            // Empty strings make SetValuesForGui rebuild all four strings.
            absoluteFiberLengthForGui = string.Empty;
            launchFiberPositionForGui = string.Empty;
            spanLengthForGui = string.Empty;
            receiveLengthForGui = string.Empty;
        }
        /// <summary>
        /// Method to perform validation for numbers with ignoring characters
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">key event args</param>
        private void txtLaunchFiberLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The separator comes from the current culture, matching the parsing done by the
            // validators.
            char decimalseparator = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            // Only control keys such as Backspace, digits and the decimal separator can be typed.
            // The minus sign is not allowed, so a negative value cannot be typed.
            if ((!char.IsControl(e.KeyChar) && (!char.IsDigit(e.KeyChar)) && e.KeyChar != decimalseparator))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == decimalseparator && ((TextBox)sender).Text.IndexOf(decimalseparator) > -1)
                e.Handled = true;
        }
        /// <summary>
        /// Method called on textbox click
        /// </summary>
        /// <param name="sender">ojbect sender</param>
        /// <param name="e">key event args</param>
        private void textBox_Click(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }
        #endregion
    }
}
