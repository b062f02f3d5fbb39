/*
 * Shows the OTDR thresholds of the selected measurements in a ThresholdGrid, together with two
 * span-inclusion checkboxes and a button that restores their default values. The constructor and
 * UpdateTabPage follow the same sequence. First the controls are enabled or disabled from the plug
 * properties. Then the measurements are filtered through
 * OtdrFileProcessing.GetMeasurementsForThreshold, and the grid rows and checkbox states are
 * rebuilt from what is left. Grid edits, checkbox changes and default resets are written back to
 * the measurements through OtdrFileProcessing. In Basic mode with more than one selected
 * measurement, editing is blocked, and a checkbox click rebuilds the page and shows an activation
 * dialog instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// Class for otdr threshold tab page.
    /// </summary>
#pragma warning disable S101 // Type names should comply with naming conventions
    public partial class OtdrThresholdTabPage : TabPage, ITabPage
#pragma warning restore S101 // Type names should comply with naming conventions
    {
        #region private fields.
        /// <summary>
        /// Instance of otdr thresholds grid.
        /// </summary>
        private ThresholdGrid grdOtdrThresholds;
        /// <summary>
        /// Instance of otdr Plug properties.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        #endregion

        #region class constructor.
        /// <summary>
        /// Constructor for thresholds tab page.
        /// </summary>
        /// <param name="measurements">list of measurements</param>
        public OtdrThresholdTabPage(List<IMeasurement> measurements)
        {
            // Must run first: it creates the grid, checkboxes and button that every following line
            // dereferences, and it applies the resource sizes that the width test below reads.
            InitializeComponent();

            //Changing the Size to match the default Threshold grid size to Attenuator
            grdOtdrThresholds.grdThreshold.Dock = DockStyle.None;
            // The inner grid is undocked so that an explicit Size takes effect. A docked control
            // is sized by its parent instead. When the resource layout gives the grid more than
            // 600 pixels of width, the inner grid is 490x155; otherwise it is 420x155.
            if(grdOtdrThresholds.Size.Width > 600)
            {
                grdOtdrThresholds.grdThreshold.Size = new System.Drawing.Size(490, 155);
            }
            else
            {
            grdOtdrThresholds.grdThreshold.Size = new System.Drawing.Size(420, 155);
            }
            // The minimum section length group is made visible here; the
            // EnableDisableMinimumSectionLength calls made later decide whether it can be used.
            grdOtdrThresholds.grpMinimumSectionLength.Visible = true;
            // The checkbox handlers are attached before the first build. BuildEventCalculationData
            // detaches them while it sets the initial states, so loading the page writes nothing
            // back to the measurements.
            btnEventCalDefaultVal.Click += btnEventCalDefaultVal_Click;
            chkIncludeSpanEndVal.CheckedChanged += chkIncludeSpanEndVal_CheckedChanged;
            chkIncludeSpanStartVal.CheckedChanged += chkIncludeSpanStartVal_CheckedChanged;
            grdOtdrThresholds.ThresholdItemChanged += grdOtdrThresholds_ThresholdItemChanged;
            // The read-only and enabled states are set before the grid is filled, so the rebuild
            // works on a grid whose editability is already decided.
            EnableDisableThresholdsFromFile();
            // The same filtered list feeds both the grid rows and the checkbox states, so the two
            // always describe the same measurements.
            List<IMeasurement> measurementsForThreshold = OtdrFileProcessing.GetMeasurementsForThreshold(measurements);
            BuildThresholdsItemsCollection(measurementsForThreshold);
            BuildEventCalculationData(measurementsForThreshold);
            // DPI scaling runs last, after the inner grid has its fixed size and the controls have
            // their contents.
            SetDpiSettings();
        }
        /// <summary>
        /// Calling the dpi method to set the dpi settings to form and its control.
        /// </summary>
        private void SetDpiSettings()
        {
            // The settings are read from this page and its controls first and then applied back,
            // in that order, on the same instance.
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
            //Setting Height and width for ThresholdGrid Control
            DpiSetter.SetHeightWidthCFlexGridDpi(this.grdOtdrThresholds.grdThreshold);
        }
        #endregion

        #region Private methods.
        /// <summary>
        /// Method for enabling and disabling the thresholds from otdr plug file.
        /// </summary>
        private void EnableDisableThresholdsFromFile()
        {
            // When thresholds from file are not used, the whole page becomes view-only: the note
            // is shown, the grid is read-only, and both checkboxes and the default button are
            // disabled.
            if (otdrProperties.UseCalculationThresholdsFromFile)
            {
                //calling method to enable the controls.
                EnableDisableControls(true);
            }
            else
            {
                //calling method to disable the controls.
                EnableDisableControls(false);
            }
        }

        /// <summary>
        /// Method for enabling and disabling the controls.
        /// </summary>
        /// <param name="isToEnable">True for enabling the controls and false for disabling the controls</param>
        private void EnableDisableControls(bool isToEnable)
        {
            // The note label is visible exactly when editing is off, and the grid's read-only flag
            // matches it.
            lblThresholdNote.Visible = !isToEnable;
            grdOtdrThresholds.IsReadOnly = !isToEnable;
            // This runs after the grid's read-only flag has changed, so the minimum section length
            // state is worked out for the new mode.
            OtdrFileProcessing.EnableDisableMinimumSectionLength(this.grdOtdrThresholds);
            chkIncludeSpanStartVal.Enabled = isToEnable;
            chkIncludeSpanEndVal.Enabled = isToEnable;
            btnEventCalDefaultVal.Enabled = isToEnable;
        }

        /// <summary>
        /// Method for building the collection of the thresholds.
        /// </summary>
        /// <param name="measurements">contract layer measurements</param>
        private void BuildThresholdsItemsCollection(List<IMeasurement> measurements)
        {
            // These flags record which kinds of measurement appear in the list. If both are set,
            // the row-disabling step below leaves every row enabled.
            bool isunidirectionalMeasurement = false;
            bool isbidirectionalMeasurement = false;

            //to enable the minimum thresholds cTrl
            this.grdOtdrThresholds.SetRowEnabled(1);
            // Rows 1 to 4 are first re-enabled, so that rows disabled by an earlier build, for a
            // different selection, do not stay disabled when UpdateTabPage rebuilds the page.
            this.grdOtdrThresholds.SetRowEnabled(2);
            this.grdOtdrThresholds.SetRowEnabled(3);
            this.grdOtdrThresholds.SetRowEnabled(4);

            //to the collection contains initial threshold items
            ContractLayer.ThresholdItemCollection initialThresholdItems = new ContractLayer.ThresholdItemCollection();

            //This is to store initial threshold values for Attenuator
            ContractLayer.ThresholdItemCollection bidirectionalInitialThresholdItems = new ContractLayer.ThresholdItemCollection();

            // Current thresholds of every measurement go to the grid. The initial thresholds of
            // OTDR and bidirectional measurements form the collection that the default button
            // restores from.
            foreach (IMeasurement measurement in measurements)
            {
                foreach (ThresholdItem threshold in measurement.MeasurementThresholds)
                {
                    initialThresholdItems.Add(threshold);
                }

                // The two type tests are separate ifs rather than an else chain, so each test adds
                // its own initial thresholds and sets its own flag.
                if (measurement is OtdrMeasurement)
                {
                    foreach (ThresholdItem item in ((OtdrMeasurement)measurement).InitialMeasurementThresholds)
                    {
                        bidirectionalInitialThresholdItems.Add(item);
                    }
                    isunidirectionalMeasurement = true;
                }
                if (measurement is BidirectionalMeasurement)
                {
                    foreach (ThresholdItem item in ((BidirectionalMeasurement)measurement).InitialMeasurementThresholds)
                    {
                        bidirectionalInitialThresholdItems.Add(item);
                    }
                    isbidirectionalMeasurement = true;
                }
            }

            // The grid receives clones of the built collections, not the collections themselves.
            this.grdOtdrThresholds.ThresholdItems = initialThresholdItems.Clone() as ContractLayer.ThresholdItemCollection;

            //this is to Reset the Default values and is assigned for Attenuator
            this.grdOtdrThresholds.DefaultWavelengthThresholdCollection = bidirectionalInitialThresholdItems.Clone() as ContractLayer.ThresholdItemCollection;

            // Rows are disabled only when the filter removed none of the selected measurements.
            // For example, with 3 selected and 3 left after filtering, all OtdrMeasurement, rows 2
            // and 4 are disabled. With a mix of both kinds, no row is disabled.
            if (OtdrBaseFileProcessing.SelectedMeasurements.Count == measurements.Count)
            {
                if (isunidirectionalMeasurement && !(isbidirectionalMeasurement))
                {
                    this.grdOtdrThresholds.SetRowDisabled(2);
                    this.grdOtdrThresholds.SetRowDisabled(4);
                }
                else if (!(isunidirectionalMeasurement) & isbidirectionalMeasurement)
                {
                    this.grdOtdrThresholds.SetRowDisabled(1);
                    this.grdOtdrThresholds.SetRowDisabled(3);
                }
            }
            // Row enablement has just changed, so the minimum section length state is worked out
            // again against the final rows.
            OtdrFileProcessing.EnableDisableMinimumSectionLength(this.grdOtdrThresholds);
        }

        /// <summary>
        /// method to build Event Calculation Data
        /// </summary>
        /// <param name="measurements">Trace collection</param>
        private void BuildEventCalculationData(List<IMeasurement> measurements)
        {
            // Detached so that setting the states below does not run the span handlers and write
            // to the measurements. They are attached again at the end of the method.
            this.chkIncludeSpanEndVal.CheckedChanged -= this.chkIncludeSpanEndVal_CheckedChanged;
            this.chkIncludeSpanStartVal.CheckedChanged -= this.chkIncludeSpanStartVal_CheckedChanged;

            bool isIncludeSpanStart = false;
            bool isIncludeSpanEnd = false;

            bool isIncludeSpanStartDifferent = false;
            bool isIncludeSpanEndDifferent = false;

            // Both boxes start unchecked, so with an empty list both end unchecked: the flags stay
            // false, and Checked is set to false.
            this.chkIncludeSpanStartVal.CheckState = CheckState.Unchecked;
            this.chkIncludeSpanEndVal.CheckState = CheckState.Unchecked;

            // An empty list gives an empty type, which matches neither OTDR nor BDR. For files of
            // type JOB, the type is taken from the measurement itself.
            string measurementType = measurements.Count > 0 ? measurements[0].TestFile.FileType : string.Empty;
            if (measurementType == "JOB")
            {
                measurementType = measurements[0].MeasurementType;
            }

            // The reference values come only from the first measurement. If its reader object is
            // neither a SinglePulseTrace nor a BidirectionalTrace, both references stay false.
            if (!(measurements.Count <= 0))
            {
               
                //The first wavelength found will isIncludeSpanStart isIncludeSpanEnd values
                if (measurementType == "OTDR" || measurementType == "BDR")
                {
                    // The direct cast requires the reader object to be a Measure or null. Any
                    // other type throws InvalidCastException.
                    Ralsanex.Kernos.Optical.Measure traceObj = (Ralsanex.Kernos.Optical.Measure)measurements[0].MeasurementReaderObject;
                    if (traceObj != null)
                    {
                        if (traceObj is Ralsanex.Otdr.SinglePulseTrace)
                        {
                            isIncludeSpanStart = ((Ralsanex.Otdr.SinglePulseTrace)traceObj).IncludeSpanStart;
                            isIncludeSpanEnd = ((Ralsanex.Otdr.SinglePulseTrace)traceObj).IncludeSpanEnd;
                        }
                        else if (traceObj is Ralsanex.Otdr.BidirectionalTrace)
                        {
                            isIncludeSpanStart = ((Ralsanex.Otdr.BidirectionalTrace)traceObj).IncludeSpanStart;
                            isIncludeSpanEnd = ((Ralsanex.Otdr.BidirectionalTrace)traceObj).IncludeSpanEnd;
                        }
                    }
                }
            }

            // Each OTDR or BDR trace is compared with the reference; the first one matches itself.
            // For example, first trace start=true, end=false, second trace start=false, end=false:
            // only start differs, so the start box becomes Indeterminate and the end box
            // unchecked. The loop ends early once both values differ.
            foreach (IMeasurement measurement in measurements)
            {
                measurementType = measurement.TestFile.FileType;
                if (measurementType == "JOB")
                {
                    measurementType = measurement.MeasurementType;
                }

                if (measurementType == "OTDR" || measurementType == "BDR")
                {
                    Ralsanex.Kernos.Optical.Measure traceObj = (Ralsanex.Kernos.Optical.Measure)measurement.MeasurementReaderObject;
                    if (traceObj != null)
                    {
                        if (traceObj is Ralsanex.Otdr.SinglePulseTrace)
                        {
                            if (((Ralsanex.Otdr.SinglePulseTrace)traceObj).IncludeSpanStart != isIncludeSpanStart)
                            {
                                isIncludeSpanStartDifferent = true;
                            }
                            if (((Ralsanex.Otdr.SinglePulseTrace)traceObj).IncludeSpanEnd != isIncludeSpanEnd)
                            {
                                isIncludeSpanEndDifferent = true;
                            }
                            if (isIncludeSpanStartDifferent & isIncludeSpanEndDifferent)
                            {
                                break;
                            }
                        }
                        else if (traceObj is Ralsanex.Otdr.BidirectionalTrace)
                        {
                            if (((Ralsanex.Otdr.BidirectionalTrace)traceObj).IncludeSpanStart != isIncludeSpanStart)
                            {
                                isIncludeSpanStartDifferent = true;
                            }

                            if (((Ralsanex.Otdr.BidirectionalTrace)traceObj).IncludeSpanEnd != isIncludeSpanEnd)
                            {
                                isIncludeSpanEndDifferent = true;
                            }

                            if (isIncludeSpanStartDifferent & isIncludeSpanEndDifferent)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Mixed values show as Indeterminate. Uniform values set Checked, which moves
            // CheckState to Checked or Unchecked.
            if (isIncludeSpanStartDifferent)
            {
                this.chkIncludeSpanStartVal.CheckState = CheckState.Indeterminate;
            }
            else
            {
                this.chkIncludeSpanStartVal.Checked = isIncludeSpanStart;
            }

            if (isIncludeSpanEndDifferent)
            {
                this.chkIncludeSpanEndVal.CheckState = CheckState.Indeterminate;
            }
            else
            {
                this.chkIncludeSpanEndVal.Checked = isIncludeSpanEnd;
            }

            this.chkIncludeSpanEndVal.CheckedChanged += this.chkIncludeSpanEndVal_CheckedChanged;
            this.chkIncludeSpanStartVal.CheckedChanged += this.chkIncludeSpanStartVal_CheckedChanged;
        }
        #endregion
        #region Threshold Grid events.

        /// <summary>
        /// Event handler for resetting the values to its default.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">a instance containing the event data.</param>
        private void grdOtdrThresholds_DefaultButtonClick(object sender, EventArgs e)
        {
            // The grid values are restored from DefaultWavelengthThresholdCollection, which
            // BuildThresholdsItemsCollection filled with the initial thresholds. The minimum
            // section length state is then worked out again for the restored values.
            this.grdOtdrThresholds.SetToDefault();
            OtdrFileProcessing.EnableDisableMinimumSectionLength(grdOtdrThresholds);
        }

        /// <summary>
        /// Event handler for grid while the cell values are committing.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">A ThresholdItemChangedEventArgs instance containing the event data.</param>
        private void grdOtdrThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // The edited items are checked against the grid before they are written to the
            // measurements. The name test below reads e.ThresholdItems[0], so the event must carry
            // at least one item.
            OtdrFileProcessing.CheckThresholdItems(e, grdOtdrThresholds);
            OtdrFileProcessing.UpdateThresholdInMeasurements(e.ThresholdItems);

            // The grid is redrawn after every edit except an edit to the minimum fiber section
            // length item.
            if (e.ThresholdItems[0].Name != Resource.MinimumFiberSectionLength)
            {
                grdOtdrThresholds.Refresh();
            }
            //Update Graph When Graph View is disabled
            if (!OtdrFileProcessing.OtdrPlugSettings.GraphView)
            {
                // Only when graph view is off. The as cast yields null when the factory's graph is
                // not an IOtdrGraph, and in that case nothing is drawn.
                IOtdrGraph otdrGraph = OtdrGraphFactory.GetInstance().GetGraph(false) as IOtdrGraph;
                if (otdrGraph != null)
                {
                    otdrGraph.DrawGraph(false);
                }
            }
            // These run after the measurements are updated, so the splice/connector loss and
            // minimum section length states follow the values just committed.
            OtdrFileProcessing.DisableForSpliceAndConnectorLoss(this.grdOtdrThresholds);
            OtdrFileProcessing.EnableDisableMinimumSectionLength(e.ThresholdItems, this.grdOtdrThresholds);

        }
        #endregion
        #region ITabPage Members
        /// <summary>
        /// Method that return TabPageId.
        /// </summary>
        public string TabPageId
        {
            get
            {
                // A fixed identifier for this page.
                return "Otdr ThresholdTabPage";
            }
        }

        /// <summary>
        /// Method that gets TabPagePosition.
        /// </summary>
        public int TabPagePosition
        {
            get
            {
                // A fixed position value, 2, reported to whatever arranges the ITabPage instances.
                return 2;
            }
        }

        /// <summary>
        /// Determines whether the table layout for current connector needs to be updated
        /// </summary>
        public bool IsUpdateRequired
        {
            // Starts true, so the page counts as stale until UpdateTabPage has rebuilt it.
            // UpdateTabPage sets it to false.
            get;
            set;
        } = true;

        /// <summary>
        /// Updates the table layout
        /// </summary>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // In Basic mode with more than one selected measurement, grid edits are refused, and
            // the message shown is the feature controller's IstrialExpired value as text.
            // Otherwise editing is allowed again.
            if(ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ModeType.Basic && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                this.grdOtdrThresholds.AllowEdit = false;
                this.grdOtdrThresholds.EditNotAllowedMessage = ServiceRepository.GetService<ProductManagement.FeatureController>().IstrialExpired.ToString();
            }
            else
            {
                this.grdOtdrThresholds.AllowEdit = true;
            }
            List<IMeasurement> measurementsForThreshold = OtdrFileProcessing.GetMeasurementsForThreshold(measurements);
            // The wavelength selection is cleared before the rebuild, and a default wavelength is
            // selected after it, so a wavelength that is no longer present is not left selected.
            grdOtdrThresholds.sortedList.SelectedItems = new List<double>();
            EnableDisableThresholdsFromFile();
            BuildThresholdsItemsCollection(measurementsForThreshold);
            BuildEventCalculationData(measurementsForThreshold);
            grdOtdrThresholds.sortedList.SelectDefaultWavelength();
            // Cleared only after the full rebuild has finished.
            this.IsUpdateRequired = false;
        }

        #endregion

        #region Event handler for Event Calculation
        private void OtdrThresholdTabPage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This method is to handle the operation while changing the checkbox status
        /// Event handler method for set calculate start value
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">a instance containing the event data.</param>
        private void chkIncludeSpanStartVal_CheckedChanged(object sender, EventArgs e)
        {
            // When the Basic mode guard refuses, nothing is written, and the guard has already
            // reverted the box.
            if(this.BasicModeSpanStartSpanEndCheck())
            {
            // CheckBox.Checked is true for both Checked and Indeterminate.
            Field objField = new Field("MesSpan", "SpanStart", chkIncludeSpanStartVal.Checked);
            this.PerformOperationForSpanChange(objField);
            }
        }

        /// <summary>
        /// Method that implements the basic operation allowed only once
        /// </summary>
        private bool BasicModeSpanStartSpanEndCheck()
        {
            // The same Basic mode condition as UpdateTabPage: Basic mode with more than one
            // selected measurement.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ModeType.Basic && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                // Rebuilding from the selection resets the checkbox to the stored measurement
                // values, which undoes the click. BuildEventCalculationData detaches the handlers
                // while it does this, so the handler is not re-entered.
                UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                var weMessageDialog = new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FastReporterHaService.GetService<ProductManagement.FeatureController>().IstrialExpired);
                weMessageDialog.ShowMessage();
                // Returning false tells the calling handler to skip the write-back.
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method is to handle the operation while changing the checkbox status
        /// Event handler method for set calculate End value
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">a instance containing the event data.</param>
        private void chkIncludeSpanEndVal_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the start-checkbox handler, but for the span end value.
            if (this.BasicModeSpanStartSpanEndCheck())
            {
                Field objField = new Field("MesSpan", "SpanEnd", chkIncludeSpanEndVal.Checked);
                this.PerformOperationForSpanChange(objField);
            }
        }

        /// <summary>
        /// Event handler method for setting the calculate  SpanStart and SpanEnd  value to default
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">a instance containing the event data.</param>
        private void btnEventCalDefaultVal_Click(object sender, EventArgs e)
        {
            // Returns without change when BasicModeSettings refuses the operation for the current
            // mode and selection size.
            if(!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
            {
                return;
            }
            // Defaults are built from the full selection, not from the list filtered by
            // GetMeasurementsForThreshold that the rest of the page uses.
            this.BuildDefaultEventCalculationData(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        }

        /// <summary>
        /// Method that calls methods to set the values to measurement and save it
        /// </summary>
        /// <param name="objField">object of the each property to update</param>
        private void PerformOperationForSpanChange(Field objField)
        {
            // A single field is written to the measurements through OtdrFileProcessing, on each
            // checkbox change that passes the Basic mode guard.
            OtdrFileProcessing.UpdatedEventCalculationInMeasurements(objField);
        }

        /// <summary>
        /// method to build Default Event Calculation Data
        /// </summary>
        /// <param name="measurements">Trace collection</param>
        private void BuildDefaultEventCalculationData(List<IMeasurement> measurements)
        {
            bool isIncludeSpanStart = false;
            bool isIncludeSpanEnd = false;

            bool isIncludeSpanStartDifferent = false;
            bool isIncludeSpanEndDifferent = false;

            // Unlike BuildEventCalculationData, this method leaves the CheckedChanged handlers
            // attached, so each checkbox change made here, but the indeterminate state, runs the
            // span handlers and writes the initial values into the measurements.
            this.chkIncludeSpanStartVal.CheckState = CheckState.Unchecked;
            // Example: the end box was checked and every initial end value is true. The reset
            // fires the handler, which writes false, and setting Checked to true below fires it
            // again, which writes true.
            this.chkIncludeSpanEndVal.CheckState = CheckState.Unchecked;

            // The reference values are the first measurement's initial values. Only OTDR or BDR
            // test files of type OtdrMeasurement or BidirectionalMeasurement set them; otherwise
            // they stay false.
            if (!(measurements.Count <= 0))
            {
               
                //The first wavelength found will isIncludeSpanStart isIncludeSpanEnd values
                if (measurements[0].TestFile.FileType == "OTDR" || measurements[0].TestFile.FileType == "BDR")
                {
                    if (measurements[0] is OtdrMeasurement)
                    {
                        isIncludeSpanStart = ((OtdrMeasurement)measurements[0]).InitialIncludeSpanStart;
                        isIncludeSpanEnd = ((OtdrMeasurement)measurements[0]).InitialIncludeSpanEnd;
                    }
                    else if (measurements[0] is BidirectionalMeasurement)
                    {
                        isIncludeSpanStart = ((BidirectionalMeasurement)measurements[0]).InitialIncludeSpanStart;
                        isIncludeSpanEnd = ((BidirectionalMeasurement)measurements[0]).InitialIncludeSpanEnd;
                    }
                }
            }

            // Same early-exit comparison as BuildEventCalculationData, but on the initial span
            // values. The test file type is used as it is, without the JOB lookup.
            foreach (IMeasurement measurement in measurements)
            {


                if (measurement.TestFile.FileType == "OTDR" || measurement.TestFile.FileType == "BDR")
                {
                    if (measurement is OtdrMeasurement)
                    {
                        if (((OtdrMeasurement)measurement).InitialIncludeSpanStart != isIncludeSpanStart)
                        {
                            isIncludeSpanStartDifferent = true;
                        }
                        if (((OtdrMeasurement)measurement).InitialIncludeSpanEnd != isIncludeSpanEnd)
                        {
                            isIncludeSpanEndDifferent = true;
                        }
                        if (isIncludeSpanStartDifferent & isIncludeSpanEndDifferent)
                        {
                            break;
                        }
                    }
                    else if (measurement is BidirectionalMeasurement)
                    {
                        if (((BidirectionalMeasurement)measurement).InitialIncludeSpanStart != isIncludeSpanStart)
                        {
                            isIncludeSpanStartDifferent = true;
                        }

                        if (((BidirectionalMeasurement)measurement).InitialIncludeSpanEnd != isIncludeSpanEnd)
                        {
                            isIncludeSpanEndDifferent = true;
                        }

                        if (isIncludeSpanStartDifferent & isIncludeSpanEndDifferent)
                        {
                            break;
                        }
                    }
                }
            }

            // Indeterminate is set with the handler detached, because the handler would send
            // Checked, which is true in this state, to every measurement.
            if (isIncludeSpanStartDifferent)
            {
                this.chkIncludeSpanStartVal.CheckedChanged -= this.chkIncludeSpanStartVal_CheckedChanged;
                this.chkIncludeSpanStartVal.CheckState = CheckState.Indeterminate;
                this.chkIncludeSpanStartVal.CheckedChanged += this.chkIncludeSpanStartVal_CheckedChanged;
            }
            else
            {
                // For uniform values the handler stays attached, so this assignment writes the
                // shared initial value to the measurements whenever it changes the box state.
                this.chkIncludeSpanStartVal.Checked = isIncludeSpanStart;
            }

            if (isIncludeSpanEndDifferent)
            {
                this.chkIncludeSpanEndVal.CheckedChanged -= this.chkIncludeSpanEndVal_CheckedChanged;
                this.chkIncludeSpanEndVal.CheckState = CheckState.Indeterminate;
                this.chkIncludeSpanEndVal.CheckedChanged += this.chkIncludeSpanEndVal_CheckedChanged;
            }
            else
            {
                this.chkIncludeSpanEndVal.Checked = isIncludeSpanEnd;
            }

            // Where the initial values differ, the box set without its handler writes nothing: each
            // measurement takes back its own, and the pages are refreshed from them.
            if (isIncludeSpanStartDifferent || isIncludeSpanEndDifferent)
            {
                // Both values are restored for each measurement, even if only one of them
                // differed.
                foreach (IMeasurement measurement in measurements)
                {
                    if (measurement is OtdrMeasurement otdrMeasurement)
                    {
                        otdrMeasurement.UpdateMeasurements(new Field("MesSpan", "SpanStart", otdrMeasurement.InitialIncludeSpanStart));
                        otdrMeasurement.UpdateMeasurements(new Field("MesSpan", "SpanEnd", otdrMeasurement.InitialIncludeSpanEnd));
                    }
                    else if (measurement is BidirectionalMeasurement bidirectionalMeasurement)
                    {
                        bidirectionalMeasurement.UpdateMeasurements(new Field("MesSpan", "SpanStart", bidirectionalMeasurement.InitialIncludeSpanStart));
                        bidirectionalMeasurement.UpdateMeasurements(new Field("MesSpan", "SpanEnd", bidirectionalMeasurement.InitialIncludeSpanEnd));
                    }
                }

                // The refresh runs once, after every measurement has been restored, and only in
                // the mixed case.
                OtdrFileProcessing.RefreshOtdrPages(measurements, true, true, false);
            }
        }
        #endregion
    }
}
