/*
 * Lets the user choose whether analysis keeps the span start and span end, and re-runs event
 * analysis over a list of OTDR measurements. The checkboxes load from OtdrAnalysisSetting in the
 * constructor and are written back only when OK is clicked. StartAnalysing opens a modal activity
 * bar; that bar's Shown event runs StartAnalyze on the UI thread. StartAnalyze fills in missing
 * detection thresholds from the constructor values, analyses each trace, and reports failures. It
 * then closes the bar, rebuilds each measurement's data and refreshes the main view. The cancel
 * button clears continueAnalyse, which the loop checks before each trace.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;

namespace Ralsanex.FastReporter.OtdrPlug
{
    public class AnalysisSettingForm : BaseForm
    {
        #region private Members

        /// <summary>
        /// These four thresholds come from the caller and are used only for traces whose own
        /// threshold is zero.
        /// </summary>
        private readonly double spliceLossActual;
        private readonly double reflectanceActual;
        private readonly double endOfFiberActual;
        private readonly double endOfFiberWdmActual;
        /// <summary>
        /// A new bar is created on each StartAnalysing call, and StartAnalyze needs this field to
        /// be set before it runs.
        /// </summary>
        private ActivityBar activityBar;
        /// <summary>
        /// Holds the text of the last button picked in the multi-trace error dialog. Once it equals
        /// the OK-to-all text, no more error dialogs appear for the rest of this form instance's
        /// life.
        /// </summary>
        private string dialogResult = string.Empty;
        /// <summary>
        /// StartAnalyze sets this to true when it starts and the cancel handler clears it. The loop
        /// reads it before each trace.
        /// </summary>
        private bool continueAnalyse;
        /// <summary>
        /// The constructor replaces this empty list with the caller's own list object.
        /// </summary>
        private readonly List<IMeasurement> otdrTraceListActual = new List<IMeasurement>();

        private System.ComponentModel.IContainer components;
        private TextBox txtDescription;
        private Button btnCancel;
        private Button btnOK;
        private CheckBox chkSpanEnd;
        private CheckBox chkSpanStart;
        #endregion

        #region Public Constructor

        public AnalysisSettingForm(double spliceLoss, double reflectance, double endOfFiber, double endOfFiberWdm,
            List<IMeasurement> otdrTraceList)
        {
            // InitializeComponent must run first because InitialAnalysisSetting writes to
            // checkboxes that it creates. The designer checks both boxes, and the stored settings
            // then overwrite them.
            InitializeComponent();
            InitialAnalysisSetting();
            spliceLossActual = spliceLoss;
            reflectanceActual = reflectance;
            endOfFiberActual = endOfFiber;
            endOfFiberWdmActual = endOfFiberWdm;
            otdrTraceListActual = otdrTraceList;
            SetDpi(this);
        }
        #endregion

        #region Private Methods

        private void InitialAnalysisSetting()
        {
            chkSpanStart.Checked = OtdrAnalysisSetting.KeepSpanStart;
            chkSpanEnd.Checked = OtdrAnalysisSetting.KeepSpanEnd;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The method gets triggered when the progress bar gets display
        /// </summary>
        /// <param name="sender">
        /// The object that triggered the event
        /// </param>
        /// <param name="e">
        /// The arguments which consists of required information to handle the event
        /// </param>
        private void activitybarProject_Shown(object sender, EventArgs e)
        {
            // Starting the analysis from Shown means the modal bar is already on screen before the
            // loop begins.
            StartAnalyze();
        }

        private void activityBar_CancelButtonClick(object sender, EventArgs e)
        {
            // The flag is read only between traces, so the trace currently being analysed still
            // finishes.
            continueAnalyse = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Settings are saved only here, so Cancel or Esc leaves OtdrAnalysisSetting unchanged.
            // btnOK's DialogResult closes the form.
            OtdrAnalysisSetting.KeepSpanStart = chkSpanStart.Checked;
            OtdrAnalysisSetting.KeepSpanEnd = chkSpanEnd.Checked;
        }

        #endregion

        #region Internal Method

        internal void StartAnalysing()
        {
            // The bar's range runs from 0 to the number of measurements selected in the
            // measurement window.
            activityBar = new ActivityBar(Resource.ActivityBarMessage, 0, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count, this);
            activityBar.Owner = this;
            activityBar.Shown += activitybarProject_Shown;
            activityBar.IsCancelSupported = true;
            activityBar.CancelButtonClick += activityBar_CancelButtonClick;
            activityBar.TopMost = false;
            // ShowDialog blocks until StartAnalyze closes the bar, so this method returns only
            // after the whole run.
            activityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method analyses the traces one by one, filling in the
        /// default detection thresholds where none are set
        /// </summary>
        private void StartAnalyze()
        {
            var unmatchedEvents = new Dictionary<MeasurementTrace, List<Event>>();
            // A single EventAnalysis instance is reused, and its span flags and Trace are set
            // again for every single-pulse trace.
            var eventAnalysis = new EventAnalysis();
            continueAnalyse = true;
            activityBar.SetMessage = Resource.OtdrAnalysis;

            int totalMeasurements = otdrTraceListActual.Count;
            var count = 0;

            foreach (var fileMeasurement in otdrTraceListActual) {
                SinglePulseTrace singlePulseTrace = null;
                BidirectionalTrace bidirectionalTrace = null;

                // The loop runs on the UI thread, so pumping messages here is what lets a cancel
                // click get through.
                Application.DoEvents();
                if (continueAnalyse == false) {
                    break;
                }

                // If a bidirectional measurement holds a single-pulse reader object, it is
                // converted, and both variables are then set. That means both the single-pulse
                // analysis and the bidirectional analysis run on it.
                if (fileMeasurement.TestFile.Direction == MeasurementDirection.Bidir) {
                    if (fileMeasurement.MeasurementReaderObject is BidirectionalTrace) {
                        bidirectionalTrace = (BidirectionalTrace)fileMeasurement.MeasurementReaderObject;
                    }
                    else {
                        singlePulseTrace = (SinglePulseTrace)fileMeasurement.MeasurementReaderObject;
                        bidirectionalTrace = ((MeasurementManagementModel)MeasurementManagementModel.CreateInstance()).GetBdrTraceFromOtdrTrace(fileMeasurement, singlePulseTrace);
                    }
                }
                else {
                    singlePulseTrace = (SinglePulseTrace)fileMeasurement.MeasurementReaderObject;
                }

                if (singlePulseTrace != null) {
                    // Zero counts as unset. For example, a trace SpliceLoss of 0 with
                    // spliceLossActual 0.05 becomes 0.05, while a trace value of 0.1 stays 0.1.
                    if (singlePulseTrace.EventDetectionThresholds.SpliceLoss == 0) {
                        singlePulseTrace.EventDetectionThresholds.SpliceLoss = spliceLossActual;
                    }
                    if (singlePulseTrace.EventDetectionThresholds.Reflectance == 0) {
                        singlePulseTrace.EventDetectionThresholds.Reflectance = reflectanceActual;
                    }
                    if (singlePulseTrace.EventDetectionThresholds.EndOfFiber == 0) {
                        singlePulseTrace.EventDetectionThresholds.EndOfFiber = endOfFiberActual;
                    }
                    if (singlePulseTrace.EventDetectionThresholds.EndOfFiberWDM == 0) {
                        singlePulseTrace.EventDetectionThresholds.EndOfFiberWDM = endOfFiberWdmActual;
                    }

                    var eventAnalysis2 = (Trace) singlePulseTrace;
                    // The span flags are read from the stored settings for each trace, not taken
                    // from the checkboxes.
                    eventAnalysis.KeepSpanStart = OtdrAnalysisSetting.KeepSpanStart;
                    eventAnalysis.KeepSpanEnd = OtdrAnalysisSetting.KeepSpanEnd;
                    eventAnalysis.Trace = eventAnalysis2;
                }

                try {
                    if (singlePulseTrace != null) {
                        eventAnalysis.Analyse();
                        // The comment is cleared only if it contains the analysis comment text and
                        // IsiOlmGeneratedSorFile accepts the test file.
                        if (singlePulseTrace.Comment.Contains(Resource.OtdrAnalysisComment) && Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(fileMeasurement.TestFile)) {
                            singlePulseTrace.Comment = string.Empty;
                        }
                    }

                    if (bidirectionalTrace != null) {
                        ((MeasurementManagementModel)MeasurementManagementModel.CreateInstance()).BidirAnalyze(bidirectionalTrace);
                    }
                }
                catch (COMException ex) {
                    // With one trace a plain message box is shown. With more than one, the dialog
                    // also offers OK to all.
                    if (otdrTraceListActual.Count <= 1) {
                        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    else {
                        if (dialogResult != Resource.OkToAll) {
                            var dialog = new MessageDialog(SystemIcons.Information, Application.ProductName, ex.Message, Resource.OK, new[] { Resource.OK, Resource.OkToAll });
                            dialog.ShowDialog(this);
                            dialogResult = dialog.SelectedButtonText;
                        }
                    }

                    // A failed trace still advances count, so the progress bar and percentage
                    // keep pace with the processed traces.
                    count++;
                    continue;
                }
                catch (Exception ex) {
                    // Other exceptions are handled the same way as COM errors, and the loop moves
                    // on to the next trace.
                    if (otdrTraceListActual.Count <= 1)
                        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    else {
                        if (dialogResult != Resource.OkToAll) {
                            var dialog = new MessageDialog(SystemIcons.Information, Application.ProductName, ex.Message, Resource.OK, new[] { Resource.OK, Resource.OkToAll });
                            dialog.ShowDialog(this);
                            dialogResult = dialog.SelectedButtonText;
                        }
                    }

                    count++;
                    continue;
                }
                // Events come from the single-pulse table when there is one, and otherwise from
                // the A-to-B table of the bidirectional trace.
                var foundEvents = singlePulseTrace?.EventTable ?? bidirectionalTrace?.TraceAB.EventTable;
                if (foundEvents.Count > 0)
                {
                    // Only single-pulse traces get a formatted wavelength; bidirectional-only
                    // measurements get an empty string.
                    var wavelength = singlePulseTrace != null ? OtdrFileProcessing.FormatWavelength(singlePulseTrace) : string.Empty;
                    var measurementTrace = new MeasurementTrace(fileMeasurement, 0, wavelength);
                    unmatchedEvents.Add(measurementTrace, null);
                }

                count++;
                // Integer division rounds the percentage down. For example, 3 of 8 traces gives
                // 300 / 8 = 37 %.
                activityBar.SetMessage = Resource.OtdrAnalysis + "  " + ((count * 100) / totalMeasurements) + " %";
                activityBar.Value = count;
                activityBar.Refresh();
            }

            // 100 % is shown only when the run was not cancelled.
            if (continueAnalyse == true)
            {
                activityBar.SetMessage = Resource.OtdrAnalysis + "  100 %";
            }

            activityBar.Update();
            // Closing the bar ends its ShowDialog inside StartAnalysing.
            activityBar?.Close();
            ServiceRepository.HaViewControllerService.MainForm.Invalidate();
            string rebuildError = null;
            try
            {
                // The rebuild covers every measurement in the list, including any that were
                // skipped by cancel or failed analysis.
                foreach (var fileMeasurement in otdrTraceListActual)
                {
                    try
                    {
                        fileMeasurement.BuildMeasurementData();
                    }
                    catch (Exception ex)
                    {
                        // The ?? keeps only the first error message, so at most one message box is
                        // shown at the end.
                        rebuildError = rebuildError ?? ex.Message;
                    }
                    // The file is marked modified even if its rebuild threw.
                    fileMeasurement.TestFile.IsModified = true;
                }

                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
            catch (Exception ex)
            {
                rebuildError = rebuildError ?? ex.Message;
            }

            if (rebuildError != null)
            {
                MessageBox.Show(rebuildError, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        #region InitializeComponents
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer code starts both checkboxes checked and maps Enter to OK and Esc to Cancel.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisSettingForm));
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkSpanEnd = new System.Windows.Forms.CheckBox();
            this.chkSpanStart = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.TabStop = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            resources.ApplyResources(this.chkSpanEnd, "chkSpanEnd");
            this.chkSpanEnd.Checked = true;
            this.chkSpanEnd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpanEnd.Name = "chkSpanEnd";
            this.chkSpanEnd.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.chkSpanStart, "chkSpanStart");
            this.chkSpanStart.Checked = true;
            this.chkSpanStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpanStart.Name = "chkSpanStart";
            this.chkSpanStart.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkSpanEnd);
            this.Controls.Add(this.chkSpanStart);
            this.Name = "AnalysisSettingForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion

    }
}
