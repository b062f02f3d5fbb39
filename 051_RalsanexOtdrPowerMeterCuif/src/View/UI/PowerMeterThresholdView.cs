using System;
using System.Windows.Forms;
using System.ComponentModel;
using Ralsanex.Otdr.PowerMeter.Cuif.Presenter.Interface;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr.PowerMeter.Cuif.View.Interface;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Otdr.PowerMeter.Cuif.Properties;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Otdr.PowerMeter.Cuif.View.UI
{
    /// <summary>
    /// Power Meter Threshold View Interface.
    /// </summary>
    public partial class PowerMeterThresholdView : Page, ITabPage, IMvpViewPowerMeterThreshold
    {
        /// <summary>
        /// At most six entries show in an open drop-down before it scrolls. Both combo boxes use
        /// this limit.
        /// </summary>
        private const int MAX_DROPDOWN_ITEMS = 6;
        /// <summary>
        /// Six characters fit a value such as "-45.50" but not "-100.25". Pasted text bypasses this
        /// limit because Ctrl+V is validated from the clipboard instead.
        /// </summary>
        private const int POWER_BOX_MAX_LENGTH = 6;
        /// <summary>
        /// Character codes as they arrive in KeyPress. 22 is the control character sent for Ctrl+V,
        /// and 8 is Backspace.
        /// </summary>
        private const int KEY_CHAR_CTRL_V = 22;
        private const int KEY_CHAR_COMMA = 44;
        private const int KEY_CHAR_F_SLASH = 47;
        private const int KEY_CHAR_MINUS = 45;
        private const int KEY_CHAR_BACKSPACE = 8;
        private const int KEY_CHAR_DOT = 46;
        /// <summary>
        /// This is null if the assigned presenter does not implement
        /// IMvpPresenterPowerMeterThreshold, because the setter uses an "as" cast.
        /// </summary>
        private IMvpPresenterPowerMeterThreshold presenter;
        /// <summary>
        /// This starts true. SetEditable can only clear it, so once the page is made read-only it
        /// stays read-only for the life of the view.
        /// </summary>
        private bool isEditable = true;
        private FixedDataElement<string> wavelengthListValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerMeterThresholdView" /> class.
        /// </summary>
        public PowerMeterThresholdView()
        {
            // Labels, styles and handlers are applied after InitializeComponent, so they override
            // anything the designer resources set.
            this.InitializeComponent();
            this.setControlLabels();
            this.setControlStyles();
            this.registerEvents();
        }

        /// <summary>
        /// Gets TabPage Name of the View
        /// </summary>
        public string TabPageId
        {
            get { return "PowermeterThresholdTabpage"; }
        }

        /// <summary>
        /// Updates the tab page data in the tab page.
        /// </summary>
        public void UpdateTabPageData()
        {
        }

        /// <summary>
        /// Gets or sets the MVP presenter.
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            get
            {
                return this.presenter;
            }

            set
            {
                // An "as" cast, so a presenter of another type silently leaves this field null.
                // Later calls such as RestoreDefaults then dereference null.
                this.presenter = value as IMvpPresenterPowerMeterThreshold;
            }
        }

        /// <summary>
        /// Gets the control of the view
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Sets RestoreDefault button visibility
        /// </summary>
        /// <param name="visible">True if button should be shown, False otherwise.</param>
        public void SetRestoreDefaultVisibilty(bool visible)
        {
        }

        /// <summary>
        /// Sets the wavelength.
        /// </summary>
        /// <param name="wavelengthList">The wavelength list.</param>
        public void SetWavelength(FixedDataElement<string> wavelengthList)
        {
            // The element is kept so getWaveLengthComboItemKey can read the stored key later. With
            // zero options, nothing else on the page is updated.
            this.wavelengthListValues = wavelengthList;
            // With exactly one wavelength, a read-only label is shown instead of filling the combo
            // box.
            if (wavelengthList.OptionsWithKeyValue.Count == 1)
            {
                this.setSingleWaveLength(wavelengthList);
            }
            else if (wavelengthList.OptionsWithKeyValue.Count > 1)
            {
                this.setWavelengthList(wavelengthList);
            }
        }

        /// <summary>
        /// Sets the power meter MIN max.
        /// </summary>
        /// <param name="thresholds">The thresholds.</param>
        public void SetPowerMeterMinMax(FixedDataElement<string> thresholds)
        {
            // The handler is detached while items are rebuilt and selected from code, so none of
            // this counts as a user commit that would call validateFilters and save. The finally
            // block reattaches it even if filling throws. Detaching first also keeps the handler
            // from being subscribed twice.
            this.xcmbPowerMeterThreshold.SelectionChangeCommitted -= this.xcmbPowerMeterThreshold_SelectionChangeCommitted;
            this.xcmbPowerMeterThreshold.Items.Clear();
            this.xcmbPowerMeterThreshold.MaxDropDownItems = MAX_DROPDOWN_ITEMS;

            try
            {
                foreach (string thresholdKey in thresholds.OptionsWithKeyValue.Keys)
                {
                    // Items hold display values, not keys. validateFilters later passes the
                    // selected display text to ValidateAndSaveData.
                    this.xcmbPowerMeterThreshold.Items.Add(thresholds.OptionsWithKeyValue[thresholdKey]);
                }

                // Value is a key, so the display text for that key is looked up before selecting
                // it.
                if (thresholds.OptionsWithKeyValue.ContainsKey(thresholds.Value))
                {
                    this.xcmbPowerMeterThreshold.SelectedItem = Convert.ToString(thresholds.OptionsWithKeyValue[thresholds.Value]);
                }
                else
                {
                    // Select first item if there is no match.
                    this.xcmbPowerMeterThreshold.SelectedIndex = 0;
                }

                // The element rides on Tag so the static validateFilters can reach it from the
                // combo box alone.
                this.xcmbPowerMeterThreshold.Tag = thresholds;
            }
            finally
            {
                this.xcmbPowerMeterThreshold.SelectionChangeCommitted += new EventHandler(this.xcmbPowerMeterThreshold_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Sets the editable state.
        /// </summary>
        /// <param name="editable">True if editable, false otherwise.</param>
        public void SetEditable(bool editable)
        {
            // Only the false case does anything. Passing true never re-enables the controls or
            // brings back the restore button.
            if (!editable)
            {
                this.isEditable = editable;
                this.xcmbPowerMeterThreshold.Enabled = editable;
                this.xtxtMinPower.Enabled = editable;
                this.xtxtMaxPower.Enabled = editable;
                this.xbtnRestoreDefault.Visible = editable;
            }
        }

        /// <summary>
        /// Focus to Element.
        /// </summary>
        /// <param name="element">Name of element to set focus.</param>
        public void SetFocusToElement(string element)
        {
            switch (element)
            {
                case "POWER_METER_MIN":
                    this.xtxtMinPower.Focus();
                    break;
                case "POWER_METER_MAX":
                    this.xtxtMaxPower.Focus();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the power MIN.
        /// </summary>
        /// <param name="minPower">The power MIN.</param>
        public void SetMinPower(VariableDataElement<double> minPower)
        {
            // The text is cleared before the NaN check, so a NaN value leaves the box empty
            // instead of showing old text.
            this.xtxtMinPower.Text = string.Empty;
            // Tag is the source for validation, Escape-revert and paste handling, so it must be
            // set on every update.
            this.xtxtMinPower.Tag = minPower;
            if (!double.IsNaN(minPower.Value))
            {
                this.xtxtMinPower.Text = getFormattedPower(minPower.Value).Trim();
            }

            // The enabled state follows DataState only while the page is editable. A read-only
            // page keeps the boxes disabled whatever the state.
            if (this.isEditable)
            {
                if (minPower.DataState == EDataElementState.EDataElementStateEditable)
                {
                    this.xtxtMinPower.Enabled = true;
                }
                else
                {
                    this.xtxtMinPower.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Sets the power MAX.
        /// </summary>
        /// <param name="maxPower">The max power.</param>
        public void SetMaxPower(VariableDataElement<double> maxPower)
        {
            // This mirrors SetMinPower. NaN leaves the box empty, and Tag feeds validation and
            // Escape-revert.
            this.xtxtMaxPower.Text = string.Empty;
            this.xtxtMaxPower.Tag = maxPower;
            if (!double.IsNaN(maxPower.Value))
            {
                this.xtxtMaxPower.Text = getFormattedPower(maxPower.Value).Trim();
            }

            if (this.isEditable)
            {
                if (maxPower.DataState == EDataElementState.EDataElementStateEditable)
                {
                    this.xtxtMaxPower.Enabled = true;
                }
                else
                {
                    this.xtxtMaxPower.Enabled = false;
                }
            }
        }

        /// <summary>
        /// OnCreateView gets called when the view is created. Serves as an extended form of constructor.
        /// </summary>
        /// <param name="ID">ID is the ViewID of this current view.</param>
        /// <param name="tag">tag is any further object that may be required.</param>
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);
            // This zone gets priority 1 for keypad zone activation, and the plugin's zone manager
            // drives it.
            this.navigableZone.ZonePriority = 1;
            this.navigableZone.ZoneActivationManager = PlugOperations.PowerMeterThresholdZoneManager;
        }

        /// <summary>
        /// Destroys the view
        /// </summary>
        public override void DestroyView()
        {
            // The presenter may never have been assigned, or may have been of the wrong type.
            if (this.presenter != null)
            {
                this.presenter.ViewUnloaded();
            }

            base.DestroyView();
        }

        /// <summary>
        /// Process dialog key command.
        /// </summary>
        /// <param name="msg">Key message to be processed.</param>
        /// <param name="keyData">Key command to be processed.</param>
        /// <returns>True if key command is handled, false otherwise.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape while the navigable zone is active unhooks the page-level range check, so
            // leaving the page does not raise the min/max warning. Any other key subscribes it
            // again.
            if (keyData == Keys.Escape && this.ActiveControl == this.navigableZone)
            {
                this.Validating -= this.PowerMeterThresholdView_Validating;
            }
            else if (keyData == Keys.Escape && this.ActiveControl is TextBox)
            {
                // Escape inside a power box reverts the text to the last stored element value,
                // discarding the unsaved edit.
                TextBox txtbox = this.ActiveControl as TextBox;
                if (txtbox.Name == "xtxtMinPower")
                {
                    this.SetMinPower(this.xtxtMinPower.Tag as VariableDataElement<double>);
                }
                else if (txtbox.Name == "xtxtMaxPower")
                {
                    this.SetMaxPower(this.xtxtMaxPower.Tag as VariableDataElement<double>);
                }

                // Returning false lets the Escape key continue through normal processing after the
                // revert.
                return false;
            }
            else if (keyData != Keys.Escape)
            {
                this.Validating -= this.PowerMeterThresholdView_Validating;
                this.Validating += new CancelEventHandler(this.PowerMeterThresholdView_Validating);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Called when power meter threshold selection is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void xcmbPowerMeterThreshold_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This is a static helper. It works only from the combo box's Tag and selected item.
            validateFilters(this.xcmbPowerMeterThreshold);
        }

        /// <summary>
        /// Called when Power Meter Wavelength is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void xcmbPowerMeterWavelength_SelectionChangeCommitted(object sender, EventArgs e)
        {
            validateWavelength(this.xcmbPowerMeterWavelength);
        }

        /// <summary>
        /// Called when Power Meter MIN is being validated.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void xtxtMinPower_Validating(object sender, CancelEventArgs e)
        {
            // The emptiness test uses trimmed text, while ValidateAndSaveData receives the
            // untrimmed text.
            string warningMessage = string.Empty;
            VariableDataElement<double> powerMeterMinValue = this.xtxtMinPower.Tag as VariableDataElement<double>;
            string currentTextBoxValue = xtxtMinPower.Text.Trim();

            // The cancel check runs first, so nothing is validated or saved while the plugin's
            // close button has focus. A true result from ValidateAndSaveData means the value has
            // already been stored.
            if (!this.isValidationCanceled() && !powerMeterMinValue.ValidateAndSaveData(powerMeterMinValue, xtxtMinPower.Text, out warningMessage))
            {
                // An empty box is accepted without a warning only when the stored wavelength key
                // is "Any". Any other wavelength, or non-empty text, warns.
                if (this.getWaveLengthComboItemKey() != "Any" || !string.IsNullOrEmpty(currentTextBoxValue))
                {
                    MessageBox.ShowWithKeypadNavigation(warningMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After a rejection, the box shows the element's current stored value, or
                    // stays empty if that value is NaN.
                    if (double.IsNaN(powerMeterMinValue.Value))
                    {
                        this.xtxtMinPower.Text = string.Empty;
                    }
                    else
                    {
                        this.xtxtMinPower.Text = getFormattedPower(powerMeterMinValue.Value);
                    }

                    this.xtxtMinPower.Focus();
                    // Cancelling keeps focus in this box until a valid value is entered or the
                    // close button is focused.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Called when Power Meter MAX is being validated.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void xtxtMaxPower_Validating(object sender, CancelEventArgs e)
        {
            string warningMessage = string.Empty;
            VariableDataElement<double> PowerMeterMaxValue = this.xtxtMaxPower.Tag as VariableDataElement<double>;
            string currentTextBoxValue = xtxtMaxPower.Text.Trim();

            // Same rules as the minimum box, applied to the maximum element.
            if (!this.isValidationCanceled() && !PowerMeterMaxValue.ValidateAndSaveData(PowerMeterMaxValue, xtxtMaxPower.Text, out warningMessage))
            {
                if (this.getWaveLengthComboItemKey() != "Any" || !string.IsNullOrEmpty(currentTextBoxValue))
                {
                    MessageBox.ShowWithKeypadNavigation(warningMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (double.IsNaN(PowerMeterMaxValue.Value))
                    {
                        this.xtxtMaxPower.Text = string.Empty;
                    }
                    else
                    {
                        this.xtxtMaxPower.Text = getFormattedPower(PowerMeterMaxValue.Value);
                    }

                    this.xtxtMaxPower.Focus();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Called when xtxtMinPower textbox key is pressed.
        /// </summary>
        /// <param name="sender">sender whose text changed</param>
        /// <param name="e">argument containing information about keyevent</param>
        private void xtxtMinPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The clipboard is read on every key press, but its text is used only when the key is
            // Ctrl+V.
            validateCharacters(this.xtxtMinPower, Clipboard.GetText().Trim(), e);
        }

        /// <summary>
        /// Called when xtxtMaxPower textbox key is pressed.
        /// </summary>
        /// <param name="sender">sender whose text changed</param>
        /// <param name="e">argument containing information about keyevent</param>
        private void xtxtMaxPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            validateCharacters(this.xtxtMaxPower, Clipboard.GetText().Trim(), e);
        }

        /// <summary>
        /// Called when Restore Default button is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void xbtnRestoreDefault_Click(object sender, EventArgs e)
        {
            // This assumes a presenter of the threshold type was assigned. The button does not
            // cause validation, so invalid text in a box does not block it.
            this.presenter.RestoreDefaults();
        }

        /// <summary>
        /// Called when PowerMeterThresholdView is being validated.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void PowerMeterThresholdView_Validating(object sender, CancelEventArgs e)
        {
            // Only the minimum message is shown. The maximum message from the presenter is
            // received but not displayed here.
            string powerMeterMinValue = string.Empty;
            string powerMeterMaxValue = string.Empty;
            bool isRangeValid = true;

            if (!this.isValidationCanceled())
            {
                // The out parameters come in max, min order, which is the reverse of the local
                // declaration order.
                isRangeValid = this.presenter.ValidatePowerMeterRange(out powerMeterMaxValue, out powerMeterMinValue);
                if (!string.IsNullOrEmpty(powerMeterMinValue))
                {
                    MessageBox.ShowWithKeypadNavigation(powerMeterMinValue, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (!isRangeValid)
                {
                    // Focus is moved through the presenter, which decides which box gets it.
                    this.presenter.SetFocus();
                }
            }
        }

        /// <summary>
        /// Set labels for controls.
        /// </summary>
        private void setControlLabels()
        {
            this.xlblPowerMeterWavelength.Text = Convert.ToString(Properties.Resources.SC_LBLPowerMeterWavelength).Trim() + Properties.Resources.SYMBOL_COLON;
            this.xlblWavelengthUnit.Text = Convert.ToString(Properties.Resources.nm);
            this.xlblPower.Text = Convert.ToString(Properties.Resources.SC_LBLPower).Trim() + Properties.Resources.SYMBOL_COLON;
            this.xlblPowerMin.Text = Convert.ToString(Properties.Resources.SC_LBLPowerMeterMin);
            this.xlblPowerMax.Text = Convert.ToString(Properties.Resources.SC_LBLPowerMeterMax);
            this.xlblPowerUnit.Text = Convert.ToString(Properties.Resources.dBm);
            this.xbtnRestoreDefault.Text = Convert.ToString(Properties.Resources.RestoreFactorySettings);
        }

        /// <summary>
        /// Set UI styles for controls.
        /// </summary>
        private void setControlStyles()
        {
            this.xtxtMinPower.TextAlign = HorizontalAlignment.Right;
            this.xtxtMaxPower.TextAlign = HorizontalAlignment.Right;
            this.xtxtMinPower.MaxLength = POWER_BOX_MAX_LENGTH;
            this.xtxtMaxPower.MaxLength = POWER_BOX_MAX_LENGTH;
            // With CausesValidation off, clicking Restore Default does not fire the text boxes'
            // Validating handlers, so defaults can replace invalid input.
            this.xbtnRestoreDefault.CausesValidation = false;
        }

        /// <summary>
        /// Register events.
        /// </summary>
        private void registerEvents()
        {
            // Handlers are wired once, here. The two setters detach and reattach the combo box
            // handlers around repopulation.
            this.xcmbPowerMeterWavelength.SelectionChangeCommitted += new EventHandler(xcmbPowerMeterWavelength_SelectionChangeCommitted);
            this.xcmbPowerMeterThreshold.SelectionChangeCommitted += new EventHandler(xcmbPowerMeterThreshold_SelectionChangeCommitted);
            this.xbtnRestoreDefault.Click += new EventHandler(xbtnRestoreDefault_Click);
            this.xtxtMinPower.KeyPress += new KeyPressEventHandler(xtxtMinPower_KeyPress);
            this.xtxtMaxPower.KeyPress += new KeyPressEventHandler(xtxtMaxPower_KeyPress);
            this.xtxtMinPower.Validating += new CancelEventHandler(xtxtMinPower_Validating);
            this.xtxtMaxPower.Validating += new CancelEventHandler(xtxtMaxPower_Validating);
            this.Validating += new CancelEventHandler(PowerMeterThresholdView_Validating);
        }

        /// <summary>
        /// Sets the single wave length.
        /// </summary>
        /// <param name="wavelengthList">The wavelength list.</param>
        private void setSingleWaveLength(FixedDataElement<string> wavelengthList)
        {
            // The label is shown even when Value matches no option. In that case its text stays
            // unchanged.
            this.xlblSelectedWavelength.Visible = true;
            if (wavelengthList.OptionsWithKeyValue.ContainsKey(wavelengthList.Value))
            {
                object wavelengthKeyValue = null;
                if (wavelengthList.OptionsWithKeyValue.TryGetValue(wavelengthList.Value, out wavelengthKeyValue))
                {
                    this.xlblSelectedWavelength.Text = Convert.ToString(wavelengthKeyValue);
                }
            }
        }

        /// <summary>
        /// Sets the wavelength list.
        /// </summary>
        /// <param name="wavelengthList">The wavelength list.</param>
        private void setWavelengthList(FixedDataElement<string> wavelengthList)
        {
            // Same detach, fill and reattach pattern as SetPowerMeterMinMax, so programmatic
            // selection is not saved.
            this.xcmbPowerMeterWavelength.SelectionChangeCommitted -= this.xcmbPowerMeterWavelength_SelectionChangeCommitted;
            this.xcmbPowerMeterWavelength.Items.Clear();
            this.xcmbPowerMeterWavelength.MaxDropDownItems = MAX_DROPDOWN_ITEMS;

            try
            {
                foreach (string wave in wavelengthList.OptionsWithKeyValue.Values)
                {
                    this.xcmbPowerMeterWavelength.Items.Add(wave);
                }

                if (wavelengthList.OptionsWithKeyValue.ContainsKey(wavelengthList.Value))
                {
                    object wavelengthKeyValue = null;
                    if (wavelengthList.OptionsWithKeyValue.TryGetValue(wavelengthList.Value, out wavelengthKeyValue))
                    {
                        this.xcmbPowerMeterWavelength.SelectedItem = Convert.ToString(wavelengthKeyValue);
                        // "Any" is compared against the key, not the display text. It hides the nm
                        // unit label, because no single wavelength applies.
                        if (wavelengthList.Value == "Any")
                        {
                            waveLengthUnitVisibility(false);
                        }
                        else
                        {
                            waveLengthUnitVisibility(true);
                        }
                    }
                }
                else
                {
                    // Select first item if there is no match.
                    this.xcmbPowerMeterWavelength.SelectedIndex = 0;
                }

                this.xcmbPowerMeterWavelength.Tag = wavelengthList;
            }
            finally
            {
                this.xcmbPowerMeterWavelength.SelectionChangeCommitted += new EventHandler(xcmbPowerMeterWavelength_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Validates the wavelength.
        /// </summary>
        /// <param name="xcmbPowerMeterWavelength">The XCMB power meter wavelength.</param>
        private static void validateWavelength(XComboBox xcmbPowerMeterWavelength)
        {
            // The Tag is null until setWavelengthList runs. In that case a commit does nothing.
            FixedDataElement<string> powerMeterWaveLength = xcmbPowerMeterWavelength.Tag as FixedDataElement<string>;
            string warningMessage = null;
            if (powerMeterWaveLength != null && xcmbPowerMeterWavelength.SelectedItem != null)
            {
                string newValue = xcmbPowerMeterWavelength.SelectedItem.ToString();
                if (!powerMeterWaveLength.ValidateAndSaveData(powerMeterWaveLength, newValue, out warningMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(warningMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Validates the selected threshold filter.
        /// </summary>
        /// <param name="filterCombo">The threshold filter combo box.</param>
        private static void validateFilters(XComboBox filterCombo)
        {
            FixedDataElement<string> powerMeterFilter = filterCombo.Tag as FixedDataElement<string>;
            string warningMessage = null;
            if (powerMeterFilter != null && filterCombo.SelectedItem != null)
            {
                string newValue = filterCombo.SelectedItem.ToString();
                if (!powerMeterFilter.ValidateAndSaveData(powerMeterFilter, newValue, out warningMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(warningMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// gets the formatted power value.
        /// </summary>
        /// <param name="powerinWatt">powerinWatt</param>
        /// <returns>formatted power value.</returns>
        private static string getFormattedPower(double powerinWatt)
        {
            // Formatting is delegated to the shared power-meter formatter service, so decimals and
            // spacing follow that service.
            return ServiceRepository.PMFormatter.FormatThresholdPower(powerinWatt);
        }

        /// <summary>
        /// validates the key press character is number or  dot or ctrl+V .
        /// </summary>
        /// <param name="xtxtBox">xtxtBox</param>
        /// <param name="clipBoardText">clipBoardText</param>
        /// <param name="e">KeyPressEventArgs</param>
        private static void validateCharacters(KBXTextBox xtxtBox, string clipBoardText, KeyPressEventArgs e)
        {
            string warningMessage = string.Empty;
            // The element is taken from whichever box raised the key press. The name is used for
            // both minimum and maximum boxes.
            VariableDataElement<double> powerMeterMinValue = xtxtBox.Tag as VariableDataElement<double>;

            // For Ctrl+V, the clipboard text is validated and saved directly. The key press is
            // marked handled in every branch, so the box's own paste does not also run.
            if (e.KeyChar == KEY_CHAR_CTRL_V)
            {
                if (!string.IsNullOrEmpty(clipBoardText))
                {
                    if (!powerMeterMinValue.ValidateAndSaveData(powerMeterMinValue, clipBoardText, out warningMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(warningMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Only the two power elements are reformatted after a rejected paste. Any
                        // other element leaves the box text as it is.
                        switch (powerMeterMinValue.Name)
                        {
                            case "POWER_METER_MIN":
                            case "POWER_METER_MAX":
                                if (!double.IsNaN(powerMeterMinValue.Value))
                                {
                                    xtxtBox.Text = getFormattedPower(powerMeterMinValue.Value);
                                }
                                else
                                {
                                    xtxtBox.Text = string.Empty;
                                }

                                break;
                            default:
                                break;
                        }

                        xtxtBox.Focus();
                        e.Handled = true;
                    }
                    else
                    {
                        // The trimmed text is written back to the clipboard after a successful
                        // paste.
                        Clipboard.SetText(clipBoardText);
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                // The current culture's decimal separator is accepted before the punctuation test,
                // which would otherwise block it. For example, "," is accepted under a culture
                // that uses a decimal comma.
                if (Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.Contains(e.KeyChar.ToString()))
                {
                    return;
                }
                // Digits pass, because they are not letters, symbols, punctuation or white space.
                // Minus is punctuation and is let through explicitly so negative dBm values can be
                // typed.
                if (char.IsLetter(e.KeyChar) || char.IsSymbol(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsWhiteSpace(e.KeyChar) || e.KeyChar == KEY_CHAR_F_SLASH)
                {
                    // For Backspace and dash allow to have default behaviour.

                    if (e.KeyChar != KEY_CHAR_BACKSPACE && e.KeyChar != KEY_CHAR_MINUS)
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Check for validation Cancelation.
        /// </summary>
        /// <returns>bool returns cancel bool value</returns>
        private bool isValidationCanceled()
        {
            bool cancel = false;
            // Validation is skipped while the plugin's close button has focus, so closing the page
            // is never blocked by a warning. A null close button means validation proceeds.
            if (((IThresholdService)this.WorkContext.Services.GetService<IPluginManagerService>().SupportedPlugService).CloseButton != null &&
                ((IThresholdService)this.WorkContext.Services.GetService<IPluginManagerService>().SupportedPlugService).CloseButton.Focused)
            {
                cancel = true;
            }

            return cancel;
        }

        /// <summary>
        /// sets the visibility of the wavelength unit
        /// </summary>
        /// <param name="visibility">sets the visibility of the wavelength unit</param>
        private void waveLengthUnitVisibility(bool visibility)
        {
            this.xlblWavelengthUnit.Visible = visibility;
        }

        /// <summary>
        ///  gets the wavelenth Combobox's SelectedItem key
        /// </summary>
        /// <returns> returns the seelcted key value</returns>
        private string getWaveLengthComboItemKey()
        {
            string key = string.Empty;
            // The key comes from the stored element value, not the combo box's display text. It is
            // empty when that value is null or empty.
            if (!string.IsNullOrEmpty(this.wavelengthListValues.Value))
            {
                key = this.wavelengthListValues.Value;
            }

            return key;
        }
    }
}
