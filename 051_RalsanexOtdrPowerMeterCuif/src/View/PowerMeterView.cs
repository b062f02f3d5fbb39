namespace Ralsanex.Otdr.PowerMeter.Cuif.View
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Plugin;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Otdr.PowerMeter.Cuif.Presenter;
    using Ralsanex.Otdr.PowerMeter.Cuif.Properties;

    /// <summary>
    /// This is the view class which is used to handle the GUI of powermeter
    /// </summary>
    public partial class PowerMeterView : Page, ITabPage, IMvpViewPowerMeter
    {
        #region Fields

        /// <summary>
        /// This is the constant filed for the wavelength unit
        /// </summary>
        private const string WAVELENGTH_UNIT = "nm";

        /// <summary>
        /// It is a constant value for the dropdown wavelength items count
        /// </summary>
        private const int MAX_DROPDOWN_ITEMS = 6;

        /// <summary>
        /// The presenter field
        /// </summary>
        private IMvpPresenterPowerMeter presenter;

        /// <summary>
        /// Used to store the selected wavelength
        /// </summary>
        private string selectedWavelength = string.Empty;

        /// <summary>
        /// A boolean value is used to control the execution of the timer operation
        /// </summary>
        private bool isTimerFirstTick = true;

        /// <summary>
        /// This variable is used to control the update of the threshold ui
        /// </summary>
        private bool isThresholdsUpdated = true;

        /// <summary>
        /// A member class is used to create a timer object which keep on updating the view
        /// </summary>
        private System.Windows.Forms.Timer powerMeterTimer;

        /// <summary>
        /// This is the powermeter instrument adapter class object
        /// </summary>
        private PowerMeterStatusAdapter powermeterAdapter;

        /// <summary>
        /// This is used to store the first measure status bar instance
        /// </summary> 
        private PowerMeterStatusBar statusBarForFirstMeasure;

        /// <summary>
        /// This is used to store the second measure status bar instance
        /// </summary>
        private PowerMeterStatusBar statusBarForSecondMeasure;

        /// <summary>
        /// This is used to store the processing measurement count
        /// </summary>
        private int measurementsCount;

        private IPowerMeterControlsInformation powerMeterUIControlsLocation;

        #endregion

        #region Constructor

        /// <summary>
        /// This is the powermeter view constructor
        /// </summary>
        public PowerMeterView()
        {
            this.InitializeComponent();
            // The layout source must be assigned before initControlsLocation, which reads every
            // size and location from it.
            this.powerMeterUIControlsLocation = PowerMeterViewUIManageFactory.GetPowerMeterControlsFactoryInstance();
            this.initControlsLocation();
            // The timer exists before registerEvents attaches the tick handler and before
            // SetTimerSettings sets its interval.
            this.powerMeterTimer = new System.Windows.Forms.Timer();
            this.registerEvents();
            this.SetControlsFont();
            this.SetTimerSettings();
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method is used to Initialize location of the controls for a particular instance
        /// </summary>
        private void initControlsLocation()
        {
            // Sizes and locations come from the factory instance for this device, so they override
            // the positions set from the designer resources by InitializeComponent.
            this.Size = this.powerMeterUIControlsLocation.PowerMeterViewSize;
            this.btnQuickSave.Location = this.powerMeterUIControlsLocation.QuickSaveButtonLocation;
            this.btnQuickSave.Size = this.powerMeterUIControlsLocation.QuickSaveButtonSize;
            this.cmbWavelengths.Location = this.powerMeterUIControlsLocation.WavelengthsComboLocation;
            this.cmbWavelengths.Size = this.powerMeterUIControlsLocation.WavelengthsComboSize;
            this.lblPowerCaption.Location = this.powerMeterUIControlsLocation.PowerCaptionLabelLocation;
            this.lblPowerCaption.Size = this.powerMeterUIControlsLocation.PowerCaptionLabelSize;
            this.lblIdentifier.Size = this.powerMeterUIControlsLocation.IdentifierLabelSize;
            this.lblPowerValueForFirstWavelength.Font = this.powerMeterUIControlsLocation.FontOfPowerValueForFirstWavelength;
            this.lblPowerValueForSecondWavelength.Font = this.powerMeterUIControlsLocation.FontOfPowerValueForSecondWavelength;
            // Right alignment keeps the power values and their units lined up at the right edge as
            // the number of digits changes.
            this.lblPowerValueForFirstWavelength.TextAlign = ContentAlignment.MiddleRight;
            this.lblPowerValueForSecondWavelength.TextAlign = ContentAlignment.MiddleRight;
            this.lblPowerUnitForFirstWavelength.TextAlign = ContentAlignment.MiddleRight;
            this.lblPowerUnitForSecondWavelength.TextAlign = ContentAlignment.MiddleRight;
        }

        #region Framework virtual function implementation

        /// <summary>
        /// On view create
        /// </summary>
        /// <param name="ID">view id</param>
        /// <param name="tag">View's tag</param>
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            // The zone activation manager comes from the workspace service, so keyboard focus
            // moves between this zone and the rest of the application's zones.
            this.navigableZone.ZonePriority = 2;
            this.navigableZone.ZoneActivationManager = base.WorkContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ZoneActivationManager;
        }

        /// <summary>
        /// On view destroy
        /// </summary>
        public override void DestroyView()
        {
            // The presenter is assigned through MvpPresenter after construction and may still be
            // null if the view is destroyed before that.
            if (this.presenter != null)
            {
                this.presenter.ViewUnloaded();
            }

            base.DestroyView();
        }

        /// <summary>
        /// Call when typs of pages gets displayed
        /// </summary>
        /// <param name="displayInfo">view info</param>
        public override void ShowView(IViewInfo displayInfo)
        {
            base.ShowView(displayInfo);
            // In simulation mode readings come only from the timer, and it is not started while a
            // power meter error notification is pending.
            if (PlugOperations.OpenTraceMode == ETraceMode.EAcquisitionModeTrace && ServiceRepository.PowerMeterErrorNotification == false)
            {
                this.startTimerOperation();
            }
        }

        /// <summary>
        /// Call when end user navigate away from this page
        /// </summary>
        public override void HideView()
        {
            base.HideView();
            // Stopping the timer on hide keeps the presenter from being polled while the page is
            // not visible; outside simulation mode the timer is never started here.
            if (PlugOperations.OpenTraceMode == ETraceMode.EAcquisitionModeTrace)
            {
                this.stopTimerOperation();
            }
        }

        #endregion Framework virtual function implementation

        #region Events

        /// <summary>
        /// This is the function which is called when wavelength values is changed
        /// </summary>
        /// <param name="sender">object of the event source</param>
        /// <param name="e">event data</param>
        private void cmbWavelengths_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ValidateInput();
        }

        /// <summary>
        /// This event is raised when quicksave button is clicked
        /// </summary>
        /// <param name="sender">object of the event source</param>
        /// <param name="e">event data</param>
        private void btnQuickSave_Click(object sender, EventArgs e)
        {
            this.performQuickSaveAction(sender);
        }

        /// <summary>
        /// This function updates the instrument with the selected wavelength on every timer tick
        /// </summary>
        /// <param name="sender">object of the event source</param>
        /// <param name="e">event data</param>
        private void powerMeterTimer_Tick(object sender, EventArgs e)
        {
            if (this.cmbWavelengths.Items != null && this.cmbWavelengths.Items.Count > 0)
            {
                // Each tick re-sends the current selection so the presenter refreshes the
                // readings; with an empty combo there is no wavelength to send and the tick does
                // nothing but clear the first-tick flag.
                this.presenter.UpdateInstrumentAfterWavelengthSelection(this.selectedWavelength);
            }

            // The flag is cleared after the first tick, so UpdatePowerMeterStatus rebuilds the
            // status bars on that first tick and only updates them in place afterwards.
            this.isTimerFirstTick = false;
        }

        #endregion Events

        /// <summary>
        /// This method is used to perform quick save action after stopping the measurements
        /// </summary>
        /// <param name="sender">object of the event source</param>
        private void performQuickSaveAction(object sender)
        {
            // The timer is paused so no tick asks the instrument for a new reading while the
            // quick-save values are collected and the event is raised; it is restarted afterwards
            // only if it was running before.
            bool wasTimerRunning = this.powerMeterTimer.Enabled;
            this.powerMeterTimer.Stop();
            this.presenter.GetQuickSaveMeasurements(this.selectedWavelength);
            // The event carries the measurements held in PlugOperations, so the presenter call
            // above has to run first to fill them for the selected wavelength.
            ServiceRepository.Plugservice.RaiseQuickSaveEvent(sender, new QuickPowerSaveEventArgs(PlugOperations.QuickSaveMeasurements));
            if (wasTimerRunning)
            {
                this.powerMeterTimer.Start();
            }
        }

        /// <summary>
        /// This method is used to set the timer interval settings
        /// </summary>
        private void SetTimerSettings()
        {
            // The interval is set only for simulation mode, where ShowView starts the timer; 250
            // ms gives four refreshes per second.
            if (PlugOperations.OpenTraceMode == ETraceMode.EAcquisitionModeTrace)
            {
                this.powerMeterTimer.Interval = 250;
            }
        }

        /// <summary>
        /// This function returns the final wavelength value
        /// </summary>
        /// <param name="initialvalue">initial naeeslength value</param>
        /// <param name="unit">unit string</param>
        /// <returns>returns the final wavelenth</returns>
        private static string GetWavelengthFinalValue(double initialvalue, string unit)
        {
            string returnValue = string.Empty;
            // The formatter decides the number format; a single space then separates the number
            // and the unit.
            returnValue = ServiceRepository.PMFormatter.FormatWavelength(initialvalue) + ' ' + unit;
            return returnValue;
        }

        /// <summary>
        /// This function returns the final value string as numeric value and unit
        /// </summary>
        /// <param name="initialvalue">initial value</param>
        /// <param name="unit">unit string</param>
        /// <returns>returns the final value string as numeric value and unit</returns>
        private static string GetFinalValue(double initialvalue, string unit)
        {
            string returnValue = string.Empty;

            // Thresholds go through the threshold-power formatter rather than the fixed
            // two-decimal form used by GetFinalPowerValue.
            returnValue = ServiceRepository.PMFormatter.FormatThresholdPower(initialvalue) + ' ' + unit;

            return returnValue;
        }

        /// <summary>
        /// This function returns the final value string as numeric value
        /// </summary>
        /// <param name="initialvalue">initial value</param>
        /// <returns>returns the final value string as numeric value</returns>
        private static string GetFinalPowerValue(double initialvalue)
        {
            string returnValue = string.Empty;

            // NaN gives an empty string instead of the text NaN; other values keep two decimals,
            // so -3.456 becomes "-3.46".
            if (!double.IsNaN(initialvalue))
            {
                returnValue = initialvalue.ToString("F2");
            }

            return returnValue;
        }

        /// <summary>
        /// This function returns the final value string as numeric value and unit
        /// </summary>
        /// <param name="initialvalue">initial string value</param>
        /// <param name="unit">unit string</param>
        /// <returns>returns the final value string as numeric value and unit</returns>
        private static string GetFinalValue(string initialvalue, string unit)
        {
            // The value and unit are joined with one space, so "1310" and "nm" give "1310 nm".
            return initialvalue.ToString() + ' ' + unit;
        }

        /// <summary>
        /// This method is used to register the events to UI controls
        /// </summary>
        private void registerEvents()
        {
            this.cmbWavelengths.SelectionChangeCommitted += new EventHandler(this.cmbWavelengths_SelectionChangeCommitted);
            this.powerMeterTimer.Tick += new EventHandler(this.powerMeterTimer_Tick);
        }

        /// <summary>
        /// This method is used to validate the input.
        /// </summary>
        private void ValidateInput()
        {
            // Tag holds the element set by SetWavelengthList; until that has run, or with no
            // selection, a committed change is ignored.
            FixedDataElement<string> wavelengthList = this.cmbWavelengths.Tag as FixedDataElement<string>;
            if ((null != wavelengthList) && (null != this.cmbWavelengths.SelectedItem))
            {
                string selectedValue = this.cmbWavelengths.SelectedItem.ToString();
                string stringOut = null;
                // On rejection the message returned by the element is shown and neither the stored
                // setting nor the local selection changes, so the timer keeps using the previous
                // wavelength.
                if (!wavelengthList.ValidateAndSaveData(wavelengthList, selectedValue, out stringOut))
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(stringOut, Resources.APPLICATION_TITLE);
                }
                else
                {
                    // The stored setting keeps the option key with the wavelength unit removed,
                    // while the local field keeps the displayed text that the presenter receives.
                    Properties.PowerMeter.Default.LastSelectedWavelength = getSelectedKey(wavelengthList, this.cmbWavelengths.SelectedItem.ToString());
                    Properties.PowerMeter.Default.Save();
                    this.selectedWavelength = this.cmbWavelengths.SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// This function gets the key value pair
        /// </summary>
        /// <param name="data">wavelength fixed data element instance</param>
        /// <param name="selectedValue">selected value</param>
        /// <returns>returns the selected key </returns>
        private static string getSelectedKey(FixedDataElement<string> data, string selectedValue)
        {
            // return the key from selected value
            string returnValue = string.Empty;
            // The key whose option text equals the shown item is returned, so the first match wins
            // if two keys share the same text; with no match the result is an empty string.
            foreach (string key in data.OptionsWithKeyValue.Keys)
            {
                if (data.OptionsWithKeyValue[key].ToString() == selectedValue)
                {
                    // The unit text is stripped from the key, so a key written as a number
                    // followed by the unit is stored as the number alone.
                    returnValue = key.Replace(Resources.nm, string.Empty);
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// This function is used to Update the power unit
        /// </summary>
        /// <param name="processingMeasurementsCount">processing measurements count</param>
        private void SetPowerUnitLabels(int processingMeasurementsCount)
        {
            // Only the counts 1 and 2 touch the unit labels; for any other count they keep their
            // current text, while the caption below is still set from the unit.
            if (processingMeasurementsCount == 1)
            {
                var integerValue = double.NaN;
                this.lblPowerUnitForSecondWavelength.Text = string.Empty;
                var isValueConverted = double.TryParse(this.lblPowerValueForFirstWavelength.Text, out integerValue);
                this.lblPowerUnitForFirstWavelength.Location = this.powerMeterUIControlsLocation.PowerUnitForFirstWavelengthLabelLocation;
                this.lblPowerUnitForFirstWavelength.BringToFront();
                this.lblPowerUnitForFirstWavelength.Text = HelperClass.GetMultilingualText(ServiceRepository.PowermeterInstrumentManager.Unit);
            }
            else if (processingMeasurementsCount == 2)
            {
                this.lblPowerUnitForFirstWavelength.Location = this.powerMeterUIControlsLocation.PowerUnitForFirstWavelengthLabelLocation;
                this.lblPowerUnitForFirstWavelength.Location = this.powerMeterUIControlsLocation.PowerUnitForFirstWavelengthLabelLocation;
                this.lblPowerUnitForFirstWavelength.BringToFront();
                this.lblPowerUnitForSecondWavelength.BringToFront();
                this.lblPowerUnitForSecondWavelength.Text = this.lblPowerUnitForFirstWavelength.Text = HelperClass.GetMultilingualText(ServiceRepository.PowermeterInstrumentManager.Unit);
            }

            // The caption reads as a reference when the unit is dB and as power when it is dBm;
            // for any other unit it keeps its previous text.
            switch (ServiceRepository.PowermeterInstrumentManager.Unit)
            {
                case Unit.dB:
                    this.lblPowerCaption.Text = Resources.Reference;
                    break;
                case Unit.dBm:
                    this.lblPowerCaption.Text = Resources.Power;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A function to initialize labels 
        /// </summary>
        private void ClearLabels()
        {
            this.lblFirstWavelength.Text = string.Empty;
            this.lblSecondWavelength.Text = string.Empty;
            this.lblThresholdCaptionForFirstWavelength.Text = string.Empty;
            this.lblThresholdCaptionForSecondWavelength.Text = string.Empty;
            this.lblPowerValueForFirstWavelength.Text = string.Empty;
            this.lblPowerValueForSecondWavelength.Text = string.Empty;
            this.lblMinimumPowerThresholdForSecondWavelength.Text = string.Empty;
            this.lblMaximumPowerThresholdForSecondWavelength.Text = string.Empty;
            this.lblMaximumPowerThresholdForFirstWavelength.Text = string.Empty;
            this.lblMinimumPowerThresholdForFirstWavelength.Text = string.Empty;
            this.lblPowerUnitForFirstWavelength.Text = string.Empty;
            this.lblPowerUnitForSecondWavelength.Text = string.Empty;
            this.lblPowerCaption.Text = string.Empty;
        }

        /// <summary>
        /// This method is to set the font for the controls in powermeter
        /// </summary>
        private void SetControlsFont()
        {
            // One label font from HelperClass is applied to every label and to the combo, so they
            // all change together.
            this.lblThresholdCaptionForSecondWavelength.Font = this.lblSecondWavelength.Font = this.lblPowerCaption.Font = this.lblPowerUnitForFirstWavelength.Font = 
                this.lblWavelengthCaption.Font = this.lblThresholdCaptionForFirstWavelength.Font = this.lblFirstWavelength.Font = this.lblIdentifier.Font = this.lblMinimumPowerThresholdForSecondWavelength.Font =
                this.lblMaximumPowerThresholdForSecondWavelength.Font = this.lblMaximumPowerThresholdForFirstWavelength.Font = this.lblMinimumPowerThresholdForFirstWavelength.Font =
                this.lblPowerUnitForSecondWavelength.Font = this.cmbWavelengths.Font = HelperClass.GetLabelFont();
        }

        /// <summary>
        /// This method is used to Initialize location which is applicable for second measure
        /// </summary>
        private void setSecondMeasureThresholdLabelsLocation()
        {
            // The location is written only when it differs, because this runs on every UI update
            // and each write to Location makes the control lay itself out again.
            if (this.lblMaximumPowerThresholdForSecondWavelength.Location.X != this.powerMeterUIControlsLocation.MaximumPowerThresholdForSecondWavelengthLabelLocation.X || this.lblMaximumPowerThresholdForSecondWavelength.Location.Y != this.powerMeterUIControlsLocation.MaximumPowerThresholdForSecondWavelengthLabelLocation.Y)
            {
                this.lblMaximumPowerThresholdForSecondWavelength.Location = new Point(this.powerMeterUIControlsLocation.MaximumPowerThresholdForSecondWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.MaximumPowerThresholdForSecondWavelengthLabelLocation.Y);
            }

            if (this.lblMinimumPowerThresholdForSecondWavelength.Location.X != this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.X || this.lblMinimumPowerThresholdForSecondWavelength.Location.Y != this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.Y)
            {
                this.lblMinimumPowerThresholdForSecondWavelength.Location = new Point(this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.Y);
            }
        }

        /// <summary>
        /// This method is used to Initialize location which is applicable for first measure
        /// </summary>
        private void setFirstMeasureThresholdLabelsLocation()
        {
            if (this.lblMaximumPowerThresholdForFirstWavelength.Location.X != this.powerMeterUIControlsLocation.MaximumPowerThresholdForFirstWavelengthLabelLocation.X || this.lblMaximumPowerThresholdForFirstWavelength.Location.Y != this.powerMeterUIControlsLocation.MaximumPowerThresholdForFirstWavelengthLabelLocation.Y)
            {
                this.lblMaximumPowerThresholdForFirstWavelength.Location = new Point(this.powerMeterUIControlsLocation.MaximumPowerThresholdForFirstWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.MaximumPowerThresholdForFirstWavelengthLabelLocation.Y);
            }

            if (this.lblMinimumPowerThresholdForFirstWavelength.Location.X != this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.X || this.lblMinimumPowerThresholdForFirstWavelength.Location.Y != this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.Y)
            {
                this.lblMinimumPowerThresholdForFirstWavelength.Location = new Point(this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.Y);
            }
        }

        /// <summary>
        /// This method is used to Initialize location which is applicable for Status panels
        /// </summary>
        private void updatePowerMeterStatusPanels()
        {
            // With no measurements the panel visibility is left as it is; UpdatePowerMeterPageUI
            // hides both panels for that case before calling this.
            if (PlugOperations.ProcessingMeasurements.Count > 0)
            {
                if (PlugOperations.ProcessingMeasurements.Count == 1)
                {
                    if (this.pnlStatusForFirstMeasure.Location.X != this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureLocation.X || this.pnlStatusForFirstMeasure.Location.Y != this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureLocation.Y)
                    {
                        this.pnlStatusForFirstMeasure.Location = new Point(this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureLocation.X, this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureLocation.Y);
                    }

                    if (this.pnlStatusForFirstMeasure.Width != this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureSize.Width || this.pnlStatusForFirstMeasure.Height != this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureSize.Height)
                    {
                        this.pnlStatusForFirstMeasure.Size = new Size(this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureSize.Width, this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureSize.Height);
                    }

                    // A measurement in the NotTested state has its status panel hidden; with
                    // one measurement the second panel is always hidden.
                    if (PlugOperations.ProcessingMeasurements[0].Status == MeasureState.NotTested)
                    {
                        this.pnlStatusForFirstMeasure.Visible = false;
                        this.pnlStatusForSecondMeasure.Visible = false;
                    }
                    else
                    {
                        this.pnlStatusForFirstMeasure.Visible = true;
                        this.pnlStatusForSecondMeasure.Visible = false;
                    }
                }
                else
                {
                    if (PlugOperations.ProcessingMeasurements.Count == 2)
                    {
                        if (this.pnlStatusForFirstMeasure.Location.X != this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureLocation.X || this.pnlStatusForFirstMeasure.Location.Y != this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureLocation.Y)
                        {
                            this.pnlStatusForFirstMeasure.Location = new Point(this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureLocation.X, this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureLocation.Y);
                        }

                        if (this.pnlStatusForSecondMeasure.Location.X != this.powerMeterUIControlsLocation.StatusPanelForSecondMeasureLocation.X || this.pnlStatusForSecondMeasure.Location.Y != this.powerMeterUIControlsLocation.StatusPanelForSecondMeasureLocation.Y)
                        {
                            this.pnlStatusForSecondMeasure.Location = new Point(this.powerMeterUIControlsLocation.StatusPanelForSecondMeasureLocation.X, this.powerMeterUIControlsLocation.StatusPanelForSecondMeasureLocation.Y);
                        }

                        if (this.pnlStatusForFirstMeasure.Width != this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureSize.Width || this.pnlStatusForFirstMeasure.Height != this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureSize.Height)
                        {
                            this.pnlStatusForFirstMeasure.Size = new Size(this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureSize.Width, this.powerMeterUIControlsLocation.StatusPanelForFirstMeasureSize.Height);
                        }

                        if (this.pnlStatusForSecondMeasure.Width != this.powerMeterUIControlsLocation.StatusPanelForSecondMeasureSize.Width || this.pnlStatusForSecondMeasure.Height != this.powerMeterUIControlsLocation.StatusPanelForSecondMeasureSize.Height)
                        {
                            this.pnlStatusForSecondMeasure.Size = new Size(this.powerMeterUIControlsLocation.StatusPanelForSecondMeasureSize.Width, this.powerMeterUIControlsLocation.StatusPanelForSecondMeasureSize.Height);
                        }

                        // With two measurements each panel is shown only for a measurement that is
                        // not in the NotTested state, giving four visibility combinations.
                        var firstMeasureStatus = PlugOperations.ProcessingMeasurements[0].Status;
                        var secondMeasureStatus = PlugOperations.ProcessingMeasurements[1].Status;

                        if (firstMeasureStatus != MeasureState.NotTested && secondMeasureStatus != MeasureState.NotTested)
                        {
                            this.pnlStatusForFirstMeasure.Visible = true;
                            this.pnlStatusForSecondMeasure.Visible = true;
                        }
                        else if (firstMeasureStatus != MeasureState.NotTested && secondMeasureStatus == MeasureState.NotTested)
                        {
                            this.pnlStatusForFirstMeasure.Visible = true;
                            this.pnlStatusForSecondMeasure.Visible = false;
                        }
                        else if (firstMeasureStatus == MeasureState.NotTested && secondMeasureStatus != MeasureState.NotTested)
                        {
                            this.pnlStatusForFirstMeasure.Visible = false;
                            this.pnlStatusForSecondMeasure.Visible = true;
                        }
                        else
                        {
                            this.pnlStatusForFirstMeasure.Visible = false;
                            this.pnlStatusForSecondMeasure.Visible = false;
                        }
                    }
                    else
                    {
                        this.pnlStatusForFirstMeasure.Visible = false;
                        this.pnlStatusForSecondMeasure.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// This is a function use to create the first & second meassure status bars
        /// </summary>
        private void getFirstAndSecondMeasureStatusBars()
        {
            // The adapter list is expected to hold at least two bars; index 1 is read without a
            // check.
            List<PowerMeterStatusBar> powerMeterStatusControls = new List<PowerMeterStatusBar>();
            powerMeterStatusControls = this.powermeterAdapter.GetPowerMeterStatusControls();
            // Each panel is cleared before its bar is added, so repeated rebuilds never stack
            // several bars in one panel.
            this.pnlStatusForFirstMeasure.Controls.Clear();
            this.pnlStatusForFirstMeasure.Controls.Add(powerMeterStatusControls[0]);
            this.statusBarForFirstMeasure = powerMeterStatusControls[0];
            this.statusBarForFirstMeasure.Refresh();

            this.pnlStatusForSecondMeasure.Controls.Clear();
            this.pnlStatusForSecondMeasure.Controls.Add(powerMeterStatusControls[1]);
            this.statusBarForSecondMeasure = powerMeterStatusControls[1];
            this.statusBarForSecondMeasure.Refresh();
        }

        /// <summary>
        /// This is a function use to create the first powermeter status bar
        /// </summary>
        private void getFirstPowermeterStatusbar()
        {
            List<PowerMeterStatusBar> powerMeterStatusControls = new List<PowerMeterStatusBar>();
            powerMeterStatusControls = this.powermeterAdapter.GetPowerMeterStatusControls();
            // Only the first bar is taken here; the second panel is cleared separately by the
            // caller.
            this.statusBarForFirstMeasure = powerMeterStatusControls[0];
            this.pnlStatusForFirstMeasure.Controls.Clear();
            this.pnlStatusForFirstMeasure.Controls.Add(powerMeterStatusControls[0]);
            this.statusBarForFirstMeasure.Refresh();
        }

        /// <summary>
        /// This is a method used to update thresholds for second measure
        /// when it is updated from the web manager
        /// This method keep mainting the thresholds ui position and location
        /// after the update happened in web manager
        /// </summary>
        private void updateThresholdsUIForSecondMeasure()
        {
            // Both thresholds applicable puts both labels at their normal places; neither
            // applicable blanks both texts and leaves their places alone.
            if (this.presenter.MaximumPowerThresholdForSecondMeasureApplicable && this.presenter.MinimumPowerThresholdForSecondMeasureApplicable)
            {
                this.setSecondMeasureThresholdLabelsLocation();
            }
            else if (!this.presenter.MaximumPowerThresholdForSecondMeasureApplicable && !this.presenter.MinimumPowerThresholdForSecondMeasureApplicable)
            {
                this.lblMaximumPowerThresholdForSecondWavelength.Text = string.Empty;
                this.lblMinimumPowerThresholdForSecondWavelength.Text = string.Empty;
            }
            else if (this.presenter.MaximumPowerThresholdForSecondMeasureApplicable && !this.presenter.MinimumPowerThresholdForSecondMeasureApplicable)
            {
                if (this.lblMaximumPowerThresholdForSecondWavelength.Location.X != this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.X || this.lblMaximumPowerThresholdForSecondWavelength.Location.Y != this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.Y)
                {
                    this.lblMaximumPowerThresholdForSecondWavelength.Location = new Point(this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.Y);
                }

                if (this.lblMinimumPowerThresholdForSecondWavelength.Location.X != this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.X || this.lblMinimumPowerThresholdForSecondWavelength.Location.Y != this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.Y)
                {
                    this.lblMinimumPowerThresholdForSecondWavelength.Location = new Point(this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.MinimumPowerThresholdForSecondWavelengthLabelLocation.Y);
                }

                this.lblMinimumPowerThresholdForSecondWavelength.Text = string.Empty;
            }
            else if (!this.presenter.MaximumPowerThresholdForSecondMeasureApplicable && this.presenter.MinimumPowerThresholdForSecondMeasureApplicable)
            {
                this.setSecondMeasureThresholdLabelsLocation();
                this.lblMaximumPowerThresholdForSecondWavelength.Text = string.Empty;
            }
        }

        /// <summary>
        /// This is a method used to update thresholds for first measure
        /// when it is updated from the web manager
        /// This method keep mainting the thresholds ui position and location
        /// after the update happened in web manager
        /// </summary>
        private void updateThresholdsUIForFirstMeasure()
        {
            // The same four cases as for the second measure: both shown in place, both blanked,
            // only the maximum moved into the minimum label's place, or only the minimum shown.
            if (this.presenter.MaximumPowerThresholdForFirstMeasureApplicable && this.presenter.MinimumPowerThresholdForFirstMeasureApplicable)
            {
                this.setFirstMeasureThresholdLabelsLocation();
            }
            else if (!this.presenter.MaximumPowerThresholdForFirstMeasureApplicable && !this.presenter.MinimumPowerThresholdForFirstMeasureApplicable)
            {
                this.lblMaximumPowerThresholdForFirstWavelength.Text = string.Empty;
                this.lblMinimumPowerThresholdForFirstWavelength.Text = string.Empty;
            }
            else if (this.presenter.MaximumPowerThresholdForFirstMeasureApplicable && !this.presenter.MinimumPowerThresholdForFirstMeasureApplicable)
            {
                if (this.lblMaximumPowerThresholdForFirstWavelength.Location.X != this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.X || this.lblMaximumPowerThresholdForFirstWavelength.Location.Y != this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.Y)
                {
                    this.lblMaximumPowerThresholdForFirstWavelength.Location = new Point(this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.Y);
                }

                if (this.lblMinimumPowerThresholdForFirstWavelength.Location.X != this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.X || this.lblMinimumPowerThresholdForFirstWavelength.Location.Y != this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.Y)
                {
                    this.lblMinimumPowerThresholdForFirstWavelength.Location = new Point(this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.MinimumPowerThresholdForFirstWavelengthLabelLocation.Y);
                }

                this.lblMinimumPowerThresholdForFirstWavelength.Text = string.Empty;
            }
            else if (!this.presenter.MaximumPowerThresholdForFirstMeasureApplicable && this.presenter.MinimumPowerThresholdForFirstMeasureApplicable)
            {
                this.setFirstMeasureThresholdLabelsLocation();
                this.lblMaximumPowerThresholdForFirstWavelength.Text = string.Empty;
            }
        }

        /// <summary>
        /// This method is used to start the power meter timer
        /// </summary>
        private void startTimerOperation()
        {
            this.powerMeterTimer.Start();
        }

        /// <summary>
        /// This method is used to stop the power meter timer
        /// </summary>
        private void stopTimerOperation()
        {
            this.powerMeterTimer.Stop();
        }

        #endregion

        #region ITabPageImplementation

        /// <summary>
        /// Get the Tab page Id.
        /// </summary>
        public string TabPageId
        {
            // This id is the fixed key that identifies this tab page.
            get { return "PowermeterTabPage"; }
        }

        /// <summary>
        /// We can hook to this function in case we want to be notified when the tab page becomes active.
        /// </summary>
        public void UpdateTabPageData()
        {
        }

        #endregion

        #region IMvpViewPowerMeterImplementation

        /// <summary>
        /// Gets or sets the presenter of this powermeter
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            get 
            {
                return this.presenter;
            }

            set 
            {
                // A presenter that does not implement IMvpPresenterPowerMeter is stored as null.
                this.presenter = value as IMvpPresenterPowerMeter;
            }
        }

        /// <summary>
        /// Gets the view in control type
        /// </summary>
        public Control Control
        {
            get 
            {
                return this;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is thresholds updated.
        /// </summary>
        public bool IsThresholdsUpdated
        {
            // The flag is only read here; this view never changes it from its starting value of
            // true.
            get { return this.isThresholdsUpdated; }
        }
       
        /// <summary>
        /// This function is used to Update the power meter status
        /// </summary>
        public void UpdatePowerMeterStatus()
        {
           // The adapter is created lazily on the first status update and then reused for every
           // later update.
           if (this.powermeterAdapter == null)
            {
                this.powermeterAdapter = new PowerMeterStatusAdapter();
            }

            // With one measurement the second panel is emptied so a bar left from an earlier
            // two-measurement run does not stay in it.
            if (PlugOperations.ProcessingMeasurements.Count == 1)
            {
                this.pnlStatusForSecondMeasure.Controls.Clear();
                if (this.isTimerFirstTick)
                {
                    this.getFirstPowermeterStatusbar();
                }
                else
                {
                    // When the number of measurements changed since the last call, the bars are
                    // rebuilt, because the existing ones were made for a different count.
                    if (this.measurementsCount != PlugOperations.ProcessingMeasurements.Count)
                    {
                        this.getFirstPowermeterStatusbar();
                    }
                    else
                    {
                        if (this.statusBarForFirstMeasure != null)
                        {
                            // The bar is passed by ref so the adapter may replace the instance;
                            // the field then always points at whatever the adapter returned.
                            this.powermeterAdapter.UpdateFirstMeasurePowerMeterStatusControl(ref this.statusBarForFirstMeasure);
                            this.statusBarForFirstMeasure.Refresh();
                        }
                    }
                }
            }
            else if (PlugOperations.ProcessingMeasurements.Count == 2)
            {
                if (this.isTimerFirstTick)
                {
                    this.getFirstAndSecondMeasureStatusBars();
                }
                else
                {
                    if (this.measurementsCount != PlugOperations.ProcessingMeasurements.Count)
                    {
                        this.getFirstAndSecondMeasureStatusBars();
                    }
                    else
                    {
                        if (this.statusBarForFirstMeasure != null)
                        {
                            this.powermeterAdapter.UpdateFirstMeasurePowerMeterStatusControl(ref this.statusBarForFirstMeasure);
                            this.statusBarForFirstMeasure.Refresh();
                        }

                        if (this.statusBarForSecondMeasure != null)
                        {
                            this.powermeterAdapter.UpdateSecondMeasurePowerMeterStatusControl(ref this.statusBarForSecondMeasure);
                            this.statusBarForSecondMeasure.Refresh();
                        }
                        else
                        {
                            this.pnlStatusForFirstMeasure.Controls.Clear();
                            this.pnlStatusForFirstMeasure.Controls.Clear();
                            this.getFirstAndSecondMeasureStatusBars();
                        }
                    }
                }
            }

            // The count is remembered for the next call, which compares against it to decide
            // between rebuilding and updating in place.
            this.measurementsCount = PlugOperations.ProcessingMeasurements.Count;
        }
        
        /// <summary>
        /// This method is used to update power meter UI  
        /// </summary>
        public void UpdatePowerMeterPageUI()
        {
            // Labels are first set for the measurement count, then thresholds and status panels
            // are updated, and the threshold captions are set last so they override the captions
            // written earlier.
            if (PlugOperations.ProcessingMeasurements != null)
            {
                if (PlugOperations.ProcessingMeasurements.Count == 1)
                {
                    this.lblPowerValueForFirstWavelength.Location = this.powerMeterUIControlsLocation.PowerValueForFirstWavelengthLabelLocation;
                    this.lblPowerValueForSecondWavelength.Text = string.Empty;
                    this.lblSecondWavelength.Text = string.Empty;
                    this.lblThresholdCaptionForSecondWavelength.Text = string.Empty;
                    this.lblMinimumPowerThresholdForSecondWavelength.Text = string.Empty;
                    this.lblMaximumPowerThresholdForSecondWavelength.Text = string.Empty;
                    this.lblThresholdCaptionForFirstWavelength.Text = Resources.ThresholdsWithColon;
                }
                else if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    if (this.lblPowerValueForFirstWavelength.Location.X != this.powerMeterUIControlsLocation.PowerValueForFirstWavelengthLabelLocation.X || this.lblPowerValueForFirstWavelength.Location.Y != this.powerMeterUIControlsLocation.PowerValueForFirstWavelengthLabelLocation.Y)
                    {
                        this.lblPowerValueForFirstWavelength.Location = new Point(this.powerMeterUIControlsLocation.PowerValueForFirstWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.PowerValueForFirstWavelengthLabelLocation.Y);
                    }

                    if (this.lblPowerValueForSecondWavelength.Location.X != this.powerMeterUIControlsLocation.PowerValueForSecondWavelengthLabelLocation.X || this.lblPowerValueForSecondWavelength.Location.Y != this.powerMeterUIControlsLocation.PowerValueForSecondWavelengthLabelLocation.Y)
                    {
                        this.lblPowerValueForSecondWavelength.Location = new Point(this.powerMeterUIControlsLocation.PowerValueForSecondWavelengthLabelLocation.X, this.powerMeterUIControlsLocation.PowerValueForSecondWavelengthLabelLocation.Y);
                    }

                    this.lblThresholdCaptionForFirstWavelength.Text = Resources.ThresholdsWithColon;
                    this.lblThresholdCaptionForSecondWavelength.Text = Resources.ThresholdsWithColon;
                }
                else if (PlugOperations.ProcessingMeasurements.Count == 0)
                {
                    // With no measurements all labels are blanked and both status panels hidden.
                    this.ClearLabels();
                    this.pnlStatusForFirstMeasure.Visible = false;
                    this.pnlStatusForSecondMeasure.Visible = false;
                }

                this.updateThresholdsUIForFirstMeasure();
                this.updateThresholdsUIForSecondMeasure();
                this.updatePowerMeterStatusPanels();

                // A first measurement in the NotTested state removes both threshold captions
                // whatever the count, overriding the captions set above.
                if (PlugOperations.ProcessingMeasurements.Count > 0 && PlugOperations.ProcessingMeasurements[0].Status == MeasureState.NotTested)
                {
                    this.lblThresholdCaptionForFirstWavelength.Text = string.Empty;
                    this.lblThresholdCaptionForSecondWavelength.Text = string.Empty;
                }
                else if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    this.lblThresholdCaptionForFirstWavelength.Text = Resources.ThresholdsWithColon;
                    this.lblThresholdCaptionForSecondWavelength.Text = Resources.ThresholdsWithColon;
                }
                else if (PlugOperations.ProcessingMeasurements.Count == 1)
                {
                    this.lblThresholdCaptionForFirstWavelength.Text = Resources.ThresholdsWithColon;
                    this.lblThresholdCaptionForSecondWavelength.Text = string.Empty;
                }

                // The unit labels are set after the value labels have been placed, and the
                // second-measure label positions and value label sizes are applied on every call,
                // whatever the count.
                this.SetPowerUnitLabels(PlugOperations.ProcessingMeasurements.Count);
                this.lblPowerUnitForSecondWavelength.Location = this.powerMeterUIControlsLocation.PowerUnitForSecondWavelengthLabelLocation;
                this.lblSecondWavelength.Location = this.powerMeterUIControlsLocation.SecondWavelengthLabelLocation;
                this.lblThresholdCaptionForSecondWavelength.Location = this.powerMeterUIControlsLocation.ThresholdCaptionForSecondWavelengthLabelLocation;
                this.lblPowerValueForFirstWavelength.Size = this.powerMeterUIControlsLocation.PowerValueForFirstWavelengthLabelSize;
                this.lblPowerValueForFirstWavelength.Location = this.powerMeterUIControlsLocation.PowerValueForFirstWavelengthLabelLocation;
                this.lblPowerValueForSecondWavelength.Size = this.powerMeterUIControlsLocation.PowerValueForSecondWavelengthLabelSize;
            }
        }
        
        /// <summary>
        /// This function invalidates the data, clears the labels
        /// </summary>
        public void InvalidataData()
        {
            this.ClearLabels();
            this.pnlStatusForFirstMeasure.Controls.Clear();
            this.pnlStatusForSecondMeasure.Controls.Clear();
            // Resetting the count to zero makes the next status update differ from any real count,
            // so the bars removed here are rebuilt rather than updated.
            this.measurementsCount = 0;
        }
        
        /// <summary>
        /// This is used ot update identifier
        /// </summary>
        /// <param name="identifier">identifier string</param>
        public void SetIdentifier(VariableDataElement<string> identifier)
        {
            this.lblIdentifier.Text = identifier.Value;
        }
        
        /// <summary>
        /// This function is used to Update the wavelength list
        /// </summary>
        /// <param name="wavelengthList">wavelength list</param>
        public void SetWavelengthList(FixedDataElement<string> wavelengthList)
        {
            // The handler is detached while the list is rebuilt, because clearing the items and
            // setting the selection in code would otherwise run ValidateInput and save a selection
            // the user never committed.
            this.cmbWavelengths.SelectionChangeCommitted -= new EventHandler(this.cmbWavelengths_SelectionChangeCommitted);
            this.cmbWavelengths.Items.Clear();
            this.cmbWavelengths.MaxDropDownItems = MAX_DROPDOWN_ITEMS;
            try
            {
                foreach (string value in wavelengthList.OptionsWithKeyValue.Values)
                {
                    this.cmbWavelengths.Items.Add(value);
                }

                // The stored value is selected only when it is one of the offered options;
                // otherwise the first entry is shown so the combo never stays without a selection
                // while items exist.
                if (wavelengthList.OptionsWithKeyValue.ContainsValue(wavelengthList.Value))
                {
                    this.cmbWavelengths.SelectedItem = wavelengthList.Value;  
                }
                else
                {
                    this.cmbWavelengths.SelectedIndex = 0;
                }

                // The local copy and the instrument info are both taken from the combo after
                // selection, so they always match what is shown, whether it came from the stored
                // value or from the fallback to index 0.
                this.selectedWavelength = this.cmbWavelengths.SelectedItem.ToString();
                ServiceRepository.PowermeterInstrumentInfo.SelectedWavelengths = HelperClass.GetWavelngths(this.cmbWavelengths.SelectedItem.ToString());
                // The element is kept in Tag because ValidateInput reads it back from there;
                // before this runs, Tag holds no list and a committed selection is ignored.
                this.cmbWavelengths.Tag = wavelengthList;

                // When the instrument reports the no-wavelength entry, the readings, thresholds
                // and status bars left from a previous wavelength are cleared so they are not
                // shown against it.
                if (wavelengthList.Value == Resources.NoWavelength)
                {
                    this.InvalidataData();
                }
            }
            finally
            {
                // Re-attaching in finally keeps the combo wired to user selection even when
                // filling the list throws, for example when the list ends up empty and
                // SelectedItem is null.
                this.cmbWavelengths.SelectionChangeCommitted += new EventHandler(this.cmbWavelengths_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// This function update the first wavelength
        /// </summary>
        /// <param name="firstWavelength">first wavelength</param>
        public void SetFirstResultWavelength(VariableDataElement<double> firstWavelength)
        {
            // A NaN wavelength leaves the label showing its previous text rather than blanking it.
            if (!double.IsNaN(firstWavelength.Value))
            {
                this.lblFirstWavelength.Text = GetWavelengthFinalValue(firstWavelength.Value, Resources.nm);
            }
        }

        /// <summary>
        /// This function update the second wavelength
        /// </summary>
        /// <param name="secondWavelength">second wavelength</param>
        public void SetSecondResultWavelength(VariableDataElement<double> secondWavelength)
        {
            if (!double.IsNaN(secondWavelength.Value))
            {
                this.lblSecondWavelength.Text = GetWavelengthFinalValue(secondWavelength.Value, Resources.nm);
            }
        }

        /// <summary>
        /// This function update the first threshold maximum
        /// </summary>
        /// <param name="threshold">threshold</param>
        public void SetMaximumPowerThresholdForFirstMeasure(VariableDataElement<double> threshold)
        {
            // The label reads as the max caption, a space, then the formatted threshold and the
            // power unit.
            this.lblMaximumPowerThresholdForFirstWavelength.Text = Resources.MaxWithColon + " " + GetFinalValue(threshold.Value, Constant.POWER_UNIT);
        }

        /// <summary>
        /// This function update the first threshold minimum
        /// </summary>
        /// <param name="threshold">threshold</param>
        public void SetMinimumPowerThresholdForFirstMeasure(VariableDataElement<double> threshold)
        {
            this.lblMinimumPowerThresholdForFirstWavelength.Text = Resources.MinWithColon + " " + GetFinalValue(threshold.Value, Constant.POWER_UNIT);
        }

        /// <summary>
        /// This function update the second threshold maximum
        /// </summary>
        /// <param name="threshold">threshold</param>
        public void SetMaximumPowerThresholdForSecondMeasure(VariableDataElement<double> threshold)
        {
            this.lblMaximumPowerThresholdForSecondWavelength.Text = Resources.MaxWithColon + " " + GetFinalValue(threshold.Value, Constant.POWER_UNIT);
        }

        /// <summary>
        /// This method is used to update second threshold minimum
        /// </summary>
        /// <param name="threshold">threshold</param>
        public void SetMinimumPowerThresholdForSecondMeasure(VariableDataElement<double> threshold)
        {
            this.lblMinimumPowerThresholdForSecondWavelength.Text = Resources.MinWithColon + " " + GetFinalValue(threshold.Value, Constant.POWER_UNIT);
        }

        /// <summary>
        /// This method is used to update the first output power
        /// </summary>
        /// <param name="firstPower">first value</param>
        public void SetFirstResultPower(VariableDataElement<string> firstPower)
        {
            this.lblPowerValueForFirstWavelength.Text = firstPower.Value;
        }

        /// <summary>
        /// This is used to update the second output power
        /// </summary>
        /// <param name="secondPower">second power instance</param>
        public void SetSecondResultPower(VariableDataElement<string> secondPower)
        {
            this.lblPowerValueForSecondWavelength.Text = secondPower.Value;
        }

        /// <summary>
        /// This function is used to stop the podwermeter
        /// </summary>
        public void StopPowerMeter()
        {   
            // Stopping disables the combo and the quick-save button as well as the timer;
            // StopPowerMeterTimer stops only the timer and leaves the controls enabled.
            this.stopTimerOperation();
            this.cmbWavelengths.Enabled = false;
            this.btnQuickSave.Enabled = false;
        }

        /// <summary>
        /// This function stops the power meter timer
        /// </summary>
        public void StopPowerMeterTimer()
        {
            this.stopTimerOperation();
        }

        /// <summary>
        /// This function starts the power meter timer
        /// </summary>
        public void StartPowerMeterTimer()
        {
            this.startTimerOperation();
        }

        /// <summary>
        /// This function is used to update the visibilty and enable the quick save power level button
        /// </summary>
        /// <param name="quickPowerSaveButtonDisplay">display the quick save button</param>
        public void UpdateQuickPowerSaveButtonDisplay(VariableDataElement<bool> quickPowerSaveButtonDisplay)
        {
            // The button is shown whenever the value is true; its enabled state follows the data
            // state, and any state not listed keeps the current enabled state.
            if (quickPowerSaveButtonDisplay.Value)
            {
                this.btnQuickSave.Visible = true;
                switch (quickPowerSaveButtonDisplay.DataState)
                {
                    case EDataElementState.EDataElementStateEditable:
                        this.btnQuickSave.Enabled = true;
                        break;
                    // The instrument-not-ready state and EDataElementStateInformation (a value not ready) keep
                    // the button visible but disabled so a quick save cannot be started before the values are ready.
                    case EDataElementState.InvisibleForInstrumentOrModuleNotReady:
                        this.btnQuickSave.Enabled = false;
                        break;
                    case EDataElementState.EDataElementStateInformation:
                        this.btnQuickSave.Enabled = false;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                this.btnQuickSave.Visible = false;
            }
        }

        /// <summary>
        /// This function is used to update the visibilty and enable the identifier display
        /// </summary>
        /// <param name="identifierDisplay">display the identifier</param>
        public void UpdateIdentifierDisplay(VariableDataElement<bool> identifierDisplay)
        {
            this.lblIdentifier.Visible = identifierDisplay.Value;
        }

        #endregion
    }
}
