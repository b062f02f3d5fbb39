/*
 * Shows and edits the element pass/fail thresholds of an analysis setup as a page driven by a
 * presenter: splice loss, connector loss, connector reflectance, splitter loss, splitter ratio and
 * wavelength. The presenter pushes data elements in through the Set methods. Each Set method
 * formats the value into its control and stores the element in that control's Tag. The event
 * handlers later read the element back from Tag and call its ValidateAndSaveData, so edits go
 * straight into the element and a rejected entry raises a warning box. Key presses are filtered
 * per field and raise presenter.IsKeyPressed, Escape reloads a box from its Tag, and Restore
 * Default is handed to the presenter.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
    using Ralsanex.Olm.Cuif.Windows.Controls;
    using Ralsanex.Otdr;
    using static OLMAppModel;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// Binds four threshold text boxes, two combo boxes and one check box to data elements from the
    /// presenter, each kept in its control's Tag. The text box handlers use Tag without a null
    /// check, so the matching Set method must run before the user can type or leave a box.
    /// </summary>
    public class AnalysisSetupElementThresholdView : Page, IMvpViewAnalysisSetupElementThreshold
    {
        /// <summary>
        /// Character codes compared with KeyPressEventArgs.KeyChar in validateCharacters.
        /// </summary>
        private const int KEY_CHAR_CTRL_V = 22;
        private const int KEY_CHAR_COMMA = 44;
        private const int KEY_CHAR_F_SLASH = 47;
        private const int KEY_CHAR_MINUS = 45;
        private const int KEY_CHAR_BACKSPACE = 8;
        private const int KEY_CHAR_DOT = 46;

        /// <summary>
        /// Assigned through MvpPresenter. The text box and check box Set methods read its
        /// IsDataEditable, and the key filter sets its IsKeyPressed flag.
        /// </summary>
        private IMvpPresenterSettingsElementThrshold presenter;
        /// <summary>
        /// The last wavelength element passed to SetWavelength. getWaveLengthComboItemKey reads its
        /// Value, so SetWavelength must have run before any text box raises Validating.
        /// </summary>
        private FixedDataElement<string> wavelengthListValues;

        /// <summary>
        /// The as cast stores null for a presenter of any other type, and later calls through
        /// presenter would then throw.
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            get { return this.presenter; }
            set { this.presenter = value as IMvpPresenterSettingsElementThrshold; }
        }

        /// <summary>
        /// Returns the page itself as the view's control.
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// setLabels and registerEvents both use the designer fields, so they must follow
        /// InitializeComponent.
        /// </summary>
        public AnalysisSetupElementThresholdView()
        {
            this.InitializeComponent();
            this.setLabels();
            this.registerEvents();

            // With CausesValidation off, clicking Restore Default does not first raise Validating
            // on the focused text box, so a bad entry cannot stop the restore with a warning box.
            this.xbtnRestoreDefault.CausesValidation = false;
        }

        #region Event Handlers

        /// <summary>
        /// Each of the four KeyPress handlers passes its own box and the trimmed clipboard text.
        /// The clipboard is read on every key press, not only on Ctrl+V.
        /// </summary>
        private void xtxtSplitterLoss_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.validateCharacters(this.xtxtSplitterLoss, Clipboard.GetText().Trim(), e);
        }

        private void xtxtConnectorReflectance_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.validateCharacters(this.xtxtConnectorReflectance, Clipboard.GetText().Trim(), e);
        }

        private void xtxtConnectorLoss_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.validateCharacters(this.xtxtConnectorLoss, Clipboard.GetText().Trim(), e);
        }

        private void xtxtSpliceLoss_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.validateCharacters(this.xtxtSpliceLoss, Clipboard.GetText().Trim(), e);
        }

        /// <summary>
        /// Same flow as the three loss handlers below, except that the saved value is shown again
        /// with FormatReflectance instead of FormatLoss.
        /// </summary>
        private void xtxtConnectorReflectance_Validating(object sender, CancelEventArgs e)
        {
            string errorMessage = string.Empty;
            VariableDataElement<double> varaibleDataElement = this.xtxtConnectorReflectance.Tag as VariableDataElement<double>;
            string value = this.xtxtConnectorReflectance.Text;
            // Validation is skipped only when the stored wavelength equals the any-wavelength
            // resource string and the box is empty. With any other wavelength, an empty box is
            // still passed to ValidateAndSaveData.
            if (this.getWaveLengthComboItemKey() != Resources.SC_ANY_WAVELENGTH || !string.IsNullOrEmpty(value))
            {
                // cancelValidation is checked first, so a dialog closing through Cancel neither
                // saves the text nor shows a warning. A failed save returns its reason in
                // errorMessage, which becomes the warning text.
                if (!this.cancelValidation() && !varaibleDataElement.ValidateAndSaveData(varaibleDataElement, this.xtxtConnectorReflectance.Text, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Resources.APPLICATION_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (!double.IsNaN(varaibleDataElement.Value))
                    {
                        this.xtxtConnectorReflectance.Text = OtdrFormatter.CurrentFormatter.FormatReflectance(varaibleDataElement.Value, false);
                    }
                    // Focus is returned to the box by Focus(). e.Cancel is never set, so the event
                    // itself is not cancelled.
                    this.xtxtConnectorReflectance.Focus();
                }
            }
        }

        /// <summary>
        /// Same flow as the reflectance handler, with the saved value reformatted by FormatLoss.
        /// </summary>
        private void xtxtConnectorLoss_Validating(object sender, CancelEventArgs e)
        {
            string errorMessage = string.Empty;
            VariableDataElement<double> varaibleDataElement = this.xtxtConnectorLoss.Tag as VariableDataElement<double>;
            string value = this.xtxtConnectorLoss.Text;
            if (this.getWaveLengthComboItemKey() != Resources.SC_ANY_WAVELENGTH || !string.IsNullOrEmpty(value))
            {
                if (!this.cancelValidation() && !varaibleDataElement.ValidateAndSaveData(varaibleDataElement, this.xtxtConnectorLoss.Text, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Resources.APPLICATION_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (!double.IsNaN(varaibleDataElement.Value))
                    {
                        this.xtxtConnectorLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(varaibleDataElement.Value);
                    }
                    this.xtxtConnectorLoss.Focus();
                }
            }
        }

        private void xtxtSpliceLoss_Validating(object sender, CancelEventArgs e)
        {
            string errorMessage = string.Empty;
            VariableDataElement<double> varaibleDataElement = this.xtxtSpliceLoss.Tag as VariableDataElement<double>;
            string value = this.xtxtSpliceLoss.Text;
            if (this.getWaveLengthComboItemKey() != Resources.SC_ANY_WAVELENGTH || !string.IsNullOrEmpty(value))
            {
                if (!this.cancelValidation() && !varaibleDataElement.ValidateAndSaveData(varaibleDataElement, this.xtxtSpliceLoss.Text, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Resources.APPLICATION_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (!double.IsNaN(varaibleDataElement.Value))
                    {
                        this.xtxtSpliceLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(varaibleDataElement.Value);
                    }
                    this.xtxtSpliceLoss.Focus();
                }
            }
        }

        private void xtxtSplitterLoss_Validating(object sender, CancelEventArgs e)
        {
            string errorMessage = string.Empty;
            VariableDataElement<double> varaibleDataElement = this.xtxtSplitterLoss.Tag as VariableDataElement<double>;
            string value = this.xtxtSplitterLoss.Text;
            if (this.getWaveLengthComboItemKey() != Resources.SC_ANY_WAVELENGTH || !string.IsNullOrEmpty(value))
            {
                if (!this.cancelValidation() && !varaibleDataElement.ValidateAndSaveData(varaibleDataElement, this.xtxtSplitterLoss.Text, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Resources.APPLICATION_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The last saved value is written back to the box after a rejected entry;
                    // as in the other three handlers, a NaN value leaves the rejected text.
                    if (!double.IsNaN(varaibleDataElement.Value))
                    {
                        this.xtxtSplitterLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(varaibleDataElement.Value);
                    }
                    this.xtxtSplitterLoss.Focus();
                }
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires on user selection only, not when SetSplitterRatio sets
        /// SelectedItem, so loading values does not save them back.
        /// </summary>
        private void xcmbSplitterRatio_SelectionChangeCommitted(object sender, EventArgs e)
        {
            validateSplitterRatio(this.xcmbSplitterRatio);
        }

        /// <summary>
        /// Saves the new check state into the element held in the check box's Tag.
        /// </summary>
        private void xchkApplyPassFail_CheckedChanged(object sender, EventArgs e)
        {
            validateFilters(this.xchkApplyPassFail);
        }

        /// <summary>
        /// The selection is saved first. The unit label is then hidden when the chosen text equals
        /// the any-wavelength resource string and shown for every other entry.
        /// </summary>
        private void xcmbWavelength_SelectionChangeCommitted(object sender, EventArgs e)
        {
            validateWavelength(this.xcmbWavelength);
            if (this.xcmbWavelength.Text == Resources.SC_ANY_WAVELENGTH)
            {
                this.xlblWavelengthUnit.Visible = false;
            }
            else
            {
                this.xlblWavelengthUnit.Visible = true;
            }
        }
        #endregion

        #region Public methods

        public void SetRestoreDefaultVisibilty(bool visible)
        {
            this.xbtnRestoreDefault.Visible = visible;
        }

        public void SetEditable(bool editable)
        {
            // set wave length and splitter ratio to always editable
            this.xcmbWavelength.Enabled = true;
            this.xcmbSplitterRatio.Enabled = true;

            // The check box and the four threshold boxes follow the flag.
            // SetApplyPassFailThreshold and the per-field setters may change Enabled again
            // afterwards, so whichever runs last decides.
            this.xchkApplyPassFail.Enabled = editable;
            this.xtxtSplitterLoss.Enabled = editable;
            this.xtxtSpliceLoss.Enabled = editable;
            this.xtxtConnectorLoss.Enabled = editable;
            this.xtxtConnectorReflectance.Enabled = editable;
        }

        /// <summary>
        /// Shows the value with FormatLoss, or an empty box for NaN, and keeps the element in Tag
        /// for the Validating, KeyPress and Escape paths. Enabled is changed only when the
        /// presenter allows editing: an element in the Information state becomes read-only, and any
        /// other state is enabled.
        /// </summary>
        public void SetSpliceLoss(VariableDataElement<double> spliceLoss)
        {
            if (!double.IsNaN(spliceLoss.Value))
            {
                this.xtxtSpliceLoss.Text = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(spliceLoss.Value);
            }
            else
            {
                this.xtxtSpliceLoss.Text = string.Empty;
            }
            this.xtxtSpliceLoss.Tag = spliceLoss;
            if (this.presenter.IsDataEditable)
            {
                if (spliceLoss.DataState == EDataElementState.EDataElementStateInformation)
                {
                    this.xtxtSpliceLoss.Enabled = false;
                }
                else
                {
                    this.xtxtSpliceLoss.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same pattern as SetSpliceLoss, for connector loss.
        /// </summary>
        public void SetConnectorLoss(VariableDataElement<double> connectorLoss)
        {
            if (!double.IsNaN(connectorLoss.Value))
            {
                this.xtxtConnectorLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(connectorLoss.Value);
            }
            else
            {
                this.xtxtConnectorLoss.Text = string.Empty;
            }
            this.xtxtConnectorLoss.Tag = connectorLoss;
            if (this.presenter.IsDataEditable)
            {
                if (connectorLoss.DataState == EDataElementState.EDataElementStateInformation)
                {
                    this.xtxtConnectorLoss.Enabled = false;
                }
                else
                {
                    this.xtxtConnectorLoss.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same pattern as SetSpliceLoss, with the value formatted by FormatReflectance.
        /// </summary>
        public void SetConnectorReflectance(VariableDataElement<double> connectorReflectance)
        {
            if (!double.IsNaN(connectorReflectance.Value))
            {
                this.xtxtConnectorReflectance.Text = OtdrFormatter.CurrentFormatter.FormatReflectance(connectorReflectance.Value, false);
            }
            else
            {
                this.xtxtConnectorReflectance.Text = string.Empty;
            }
            this.xtxtConnectorReflectance.Tag = connectorReflectance;
            if (this.presenter.IsDataEditable)
            {
                if (connectorReflectance.DataState == EDataElementState.EDataElementStateInformation)
                {
                    this.xtxtConnectorReflectance.Enabled = false;
                }
                else
                {
                    this.xtxtConnectorReflectance.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Clears the box first and overwrites it only for a non-NaN value, which gives the same
        /// result as the if/else in the other setters.
        /// </summary>
        public void SetSplitterLoss(VariableDataElement<double> splitterLoss)
        {
            this.xtxtSplitterLoss.Text = string.Empty;
            if (!double.IsNaN(splitterLoss.Value))
            {
                this.xtxtSplitterLoss.Text = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(splitterLoss.Value);
            }
            this.xtxtSplitterLoss.Tag = splitterLoss;
            if (this.presenter.IsDataEditable)
            {
                if (splitterLoss.DataState == EDataElementState.EDataElementStateInformation)
                {
                    this.xtxtSplitterLoss.Enabled = false;
                }
                else
                {
                    this.xtxtSplitterLoss.Enabled = true;
                }
            }
        }

        /// <summary>
        /// When editing is allowed, all four threshold boxes are enabled or disabled together to
        /// match the check state, without looking at each element's Information state. Running this
        /// after the per-field setters can therefore re-enable a box they disabled.
        /// </summary>
        public void SetApplyPassFailThreshold(VariableDataElement<bool> applyPassFailThreshold)
        {
            bool checkState = applyPassFailThreshold.Value;
            // Checked is set before Tag, so any CheckedChanged this raises saves into the previous
            // element in Tag. On the first load Tag is still null, and validateFilters skips it.
            this.xchkApplyPassFail.Checked = checkState;
            if (this.presenter.IsDataEditable)
            {
                bool enableState = checkState;
                this.xtxtSpliceLoss.Enabled = enableState;
                this.xtxtConnectorLoss.Enabled = enableState;
                this.xtxtConnectorReflectance.Enabled = enableState;
                this.xtxtSplitterLoss.Enabled = enableState;
            }
            this.xchkApplyPassFail.Tag = applyPassFailThreshold;
        }

        /// <summary>
        /// With one supported wavelength, the combo is hidden and a label shows the value followed
        /// by the nm unit, with the separate unit label hidden. With several, the combo is refilled
        /// and shown instead.
        /// </summary>
        public void SetWavelength(FixedDataElement<string> wavelengthsSupported)
        {
            wavelengthListValues = wavelengthsSupported;
            if (wavelengthsSupported.Options.Count == 1)
            {
                this.xcmbWavelength.Visible = false;
                this.xlblSelectedWavelength.Text = wavelengthsSupported.Value + " " + Resources.UNIT_NM;
                this.xlblSelectedWavelength.Visible = true; 
                this.xlblWavelengthUnit.Visible = false;
            }
            else
            {
                this.xcmbWavelength.Items.Clear();
                foreach (string wavelength in wavelengthsSupported.Options)
                {
                    this.xcmbWavelength.Items.Add(wavelength);
                }

                // Value must be one of Options. Otherwise IndexOf returns -1 and the list indexer
                // throws.
                this.xcmbWavelength.SelectedItem = wavelengthsSupported.Options[wavelengthsSupported.Options.IndexOf(wavelengthsSupported.Value)];
                this.xcmbWavelength.Tag = wavelengthsSupported;
                this.xlblWavelengthUnit.Visible = true;
                this.xcmbWavelength.Visible = true;
                this.xlblSelectedWavelength.Visible = false;
            }
        }
        

        /// <summary>
        /// The combo items are the display strings from OptionsWithKeyValue, and the current Value
        /// is used as the key to pick the one to select.
        /// </summary>
        public void SetSplitterRatio(FixedDataElement<SplitterRatio> splitterRatios)
        {
            this.xcmbSplitterRatio.Items.Clear();
            foreach (string splittterRatio in splitterRatios.OptionsWithKeyValue.Values)
            {
                this.xcmbSplitterRatio.Items.Add(splittterRatio);
            }

            this.xcmbSplitterRatio.SelectedItem = splitterRatios.OptionsWithKeyValue[splitterRatios.Value].ToString();
            this.xcmbSplitterRatio.Tag = splitterRatios;
        }

        #endregion

        #region Public Overrides

        /// <summary>
        /// The presenter is told the view is unloading before the base teardown runs. A null
        /// presenter is skipped.
        /// </summary>
        public override void DestroyView()
        {
            if (this.presenter != null)
            {
                this.presenter.ViewUnloaded();
            }

            base.DestroyView();
        }

        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            // Contributes to the tab key navigation support
            this.navigableZone.ZonePriority = 2;

            // set the parent zone activation manager for the new view
            this.navigableZone.ZoneActivationManager = AnalysisSetupDialogView.analysisSetupDialogWorkspaceRoot.ZoneActivationManager;
        }

        // Restores the stored value of the active text box when Escape is pressed
        protected override bool ProcessCmdKey(ref  Message msg, Keys keyData)
        {
            // Only Escape pressed while a text box is active is intercepted. The box's element
            // from Tag goes back through its own setter, which rewrites the text from the saved
            // value and drops the unsaved typing.
            if (keyData == Keys.Escape && this.ActiveControl is TextBox)
            {
                TextBox activeTextBox = this.ActiveControl as TextBox;
                // Boxes are matched by their designer Name strings, which must stay in step with
                // the names set in InitializeComponent.
                if (activeTextBox.Name == "xtxtSpliceLoss")
                {
                    this.SetSpliceLoss(activeTextBox.Tag as VariableDataElement<double>);
                }
                else if (activeTextBox.Name == "xtxtConnectorLoss")
                {
                    this.SetConnectorLoss(activeTextBox.Tag as VariableDataElement<double>);
                }
                else if (activeTextBox.Name == "xtxtConnectorReflectance")
                {
                    this.SetConnectorReflectance(activeTextBox.Tag as VariableDataElement<double>);
                }
                else if (activeTextBox.Name == "xtxtSplitterLoss")
                {
                    this.SetSplitterLoss(activeTextBox.Tag as VariableDataElement<double>);
                }
                // base is not called, so Escape in a text box is not passed on to the rest of
                // command-key processing. Returning false leaves the message unmarked as handled.
                return false;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
     
        #endregion

        #region Private Methods

        /// <summary>
        /// Hands the restore to the presenter; nothing here changes the controls directly.
        /// </summary>
        private void xbtnRestoreDefault_Click(object sender, EventArgs e)
        {
            this.presenter.RestoreDefaults();
        }

        /// <summary>
        /// Each caption is the resource string followed by the colon resource. All four threshold
        /// unit labels use the same dB resource.
        /// </summary>
        private void setLabels()
        {
            this.xchkApplyPassFail.Text = Resources.SC_ELEMENT_APPLY_PASS_FAIL_THRESHOLD;
            this.xlblWavelength.Text = string.Format("{0}{1}", Resources.SC_WAVELENGTH, Resources.SYMBOL_COLON);
            this.xlblSpliceLoss.Text = string.Format("{0}{1}", Resources.SC_SPLICELOSS, Resources.SYMBOL_COLON);
            this.xlblConnectorLoss.Text = string.Format("{0}{1}", Resources.SC_CONNECTOR_LOSS, Resources.SYMBOL_COLON);
            this.xlblConnectorReflectance.Text = string.Format("{0}{1}", Resources.SC_CONNECTORREFLECTENCE, Resources.SYMBOL_COLON);
            this.xlblSplitterRatio.Text = string.Format("{0}{1}", Resources.SC_SPLITTER_RATIO, Resources.SYMBOL_COLON);
            this.xlblSplitterLoss.Text = string.Format("{0}{1}", Resources.SC_SPLITTERLOSS, Resources.SYMBOL_COLON);
            this.xbtnRestoreDefault.Text = Resources.BTN_RESTORE_DEFAULT;
            // Set units
            this.xlblWavelengthUnit.Text = Resources.UNIT_NM;
            string unitToDisplay = Resources.UNIT_DB;
            this.xlblSpliceUnit.Text = unitToDisplay;
            this.xlblConnectorLossUnit.Text = unitToDisplay;
            this.xlblConnectorReflectanceUnit.Text = unitToDisplay;
            this.xlblSplitLossUnit.Text = unitToDisplay;
        }

        /// <summary>
        /// Filters one key press for a threshold box. Ctrl+V is treated as a validated paste, other
        /// keys are accepted or suppressed by character class, and each accepted key sets
        /// presenter.IsKeyPressed.
        /// </summary>
        private void validateCharacters(KBXTextBox xtxtBox, string clipBoardText, KeyPressEventArgs e)
        {
            //////////////// Paste functionality ///////////////////
            string errorMessage = string.Empty;
            VariableDataElement<double> varaibleDataElement = xtxtBox.Tag as VariableDataElement<double>;
            // For Ctrl+V, a non-empty trimmed clipboard text is validated and saved into the
            // element at once. If it fails, the box is reset to the saved value (empty for NaN) in
            // the field's own format. If it passes, the trimmed text is written back to the
            // clipboard. In both cases, and for an empty clipboard, the key is marked handled and
            // the method returns.
            if (e.KeyChar == KEY_CHAR_CTRL_V)
            {
                if (!string.IsNullOrEmpty(clipBoardText))
                {
                    this.presenter.IsKeyPressed = true;
                    if (!varaibleDataElement.ValidateAndSaveData(varaibleDataElement, clipBoardText, out errorMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(errorMessage, Resources.APPLICATION_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // The element's Name string selects the reflectance formatter; every other
                        // element is formatted as a loss.
                        if (varaibleDataElement.Name == "Connector Reflectance")
                        {
                            if (!double.IsNaN(varaibleDataElement.Value))
                            {
                                xtxtBox.Text = OtdrFormatter.CurrentFormatter.FormatReflectance(varaibleDataElement.Value, false);
                            }
                            else
                            {
                                xtxtBox.Text = string.Empty;
                            }
                        }
                        else
                        {
                            if (!double.IsNaN(varaibleDataElement.Value))
                            {
                                xtxtBox.Text = OtdrFormatter.CurrentFormatter.FormatLoss(varaibleDataElement.Value);
                            }
                            else
                            {
                                xtxtBox.Text = string.Empty;
                            }
                        }
                        xtxtBox.Focus();
                        e.Handled = true;
                    }
                    else
                    {
                        Clipboard.SetText(clipBoardText);
                        e.Handled = true;
                    }
                    return;
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }

            //////////////// Validation functionality ///////////////////
            if (varaibleDataElement.Name == "Connector Reflectance")
            {
                // The culture's decimal separator is tested first, so with a comma separator ','
                // is accepted even though it is punctuation. Letters, symbols, punctuation, white
                // space and '/' are suppressed, except '-', which counts as punctuation and is let
                // through so a sign can be typed. Digits and control keys reach the last branch
                // and are accepted.
                if (Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.Contains(e.KeyChar.ToString()))
                {
                    this.presenter.IsKeyPressed = true;
                }
                else if (char.IsLetter(e.KeyChar)
                    || char.IsSymbol(e.KeyChar)
                    || char.IsPunctuation(e.KeyChar)
                    || char.IsWhiteSpace(e.KeyChar)
                    || e.KeyChar == KEY_CHAR_F_SLASH)
                {
                    if (e.KeyChar != KEY_CHAR_BACKSPACE && e.KeyChar != KEY_CHAR_MINUS)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        this.presenter.IsKeyPressed = true;
                    }
                }
                else
                {
                    this.presenter.IsKeyPressed = true;
                }
            }
            else      //Splice and Connectors loss
            {
                // Loss boxes use the same order, but '-' is suppressed too. For example, with a
                // '.' separator, '7', '.' and Backspace are accepted, while ',' and '-' are
                // dropped.
                if (Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.Contains(e.KeyChar.ToString()))
                {
                    this.presenter.IsKeyPressed = true;
                }
                else if (char.IsLetter(e.KeyChar)
                   || char.IsSymbol(e.KeyChar)
                   || char.IsPunctuation(e.KeyChar)
                   || char.IsWhiteSpace(e.KeyChar)
                   || e.KeyChar == KEY_CHAR_F_SLASH
                   || e.KeyChar == KEY_CHAR_MINUS)
                {
                    if (e.KeyChar != KEY_CHAR_BACKSPACE)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        this.presenter.IsKeyPressed = true;
                    }
                }
                else
                {
                    this.presenter.IsKeyPressed = true;
                }
            }
        }

        /// <summary>
        /// A null Tag, before SetApplyPassFailThreshold has run, is skipped. A failed save only
        /// shows a warning and leaves the check box as it is.
        /// </summary>
        private static void validateFilters(XCheckBox applyThreshold)
        {
            VariableDataElement<bool> applyPassFailThresholdValue = applyThreshold.Tag as VariableDataElement<bool>;
            string errorMessage = null;
            if (applyPassFailThresholdValue != null && !applyPassFailThresholdValue.ValidateAndSaveData(applyPassFailThresholdValue, applyThreshold.Checked, out errorMessage))
            {
                MessageBox.ShowWithKeypadNavigation(errorMessage, Resources.APPLICATION_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Passes the selected display string, not a key, to ValidateAndSaveData. A missing Tag or
        /// no selection skips it.
        /// </summary>
        private static void validateSplitterRatio(XComboBox xcmbSplitterRatio)
        {
            FixedDataElement<SplitterRatio> splitterRatios = xcmbSplitterRatio.Tag as FixedDataElement<SplitterRatio>;
            string errorMessage = null;
            if (splitterRatios != null && xcmbSplitterRatio.SelectedItem != null)
            {
                string selectedSplitterRatio = xcmbSplitterRatio.SelectedItem.ToString();
                if (!splitterRatios.ValidateAndSaveData(splitterRatios, selectedSplitterRatio, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Resources.APPLICATION_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Saves the selected wavelength string into the element from Tag. With a single supported
        /// wavelength SetWavelength never sets Tag, so this does nothing.
        /// </summary>
        private static void validateWavelength(XComboBox xcmbWavelength)
        {
            FixedDataElement<string> wavelengthsSupported = xcmbWavelength.Tag as FixedDataElement<string>;
            string errorMessage = null;
            if (wavelengthsSupported != null && xcmbWavelength.SelectedItem != null)
            {
                string selectedWavelength = xcmbWavelength.SelectedItem.ToString();
                if (!wavelengthsSupported.ValidateAndSaveData(wavelengthsSupported, selectedWavelength, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Resources.APPLICATION_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Wires the value-change handlers. The Restore Default click is wired in
        /// InitializeComponent instead.
        /// </summary>
        private void registerEvents()
        {
            this.xcmbWavelength.SelectionChangeCommitted += new EventHandler(this.xcmbWavelength_SelectionChangeCommitted);
            this.xcmbSplitterRatio.SelectionChangeCommitted += new EventHandler(this.xcmbSplitterRatio_SelectionChangeCommitted);

            this.xtxtSplitterLoss.Validating += new CancelEventHandler(this.xtxtSplitterLoss_Validating);
            this.xtxtSpliceLoss.Validating += new CancelEventHandler(this.xtxtSpliceLoss_Validating);
            this.xtxtConnectorLoss.Validating += new CancelEventHandler(this.xtxtConnectorLoss_Validating);
            this.xtxtConnectorReflectance.Validating += new CancelEventHandler(this.xtxtConnectorReflectance_Validating);

            this.xtxtSpliceLoss.KeyPress += new KeyPressEventHandler(this.xtxtSpliceLoss_KeyPress);
            this.xtxtConnectorLoss.KeyPress += new KeyPressEventHandler(this.xtxtConnectorLoss_KeyPress);
            this.xtxtConnectorReflectance.KeyPress += new KeyPressEventHandler(this.xtxtConnectorReflectance_KeyPress);
            this.xtxtSplitterLoss.KeyPress += new KeyPressEventHandler(this.xtxtSplitterLoss_KeyPress);
            
            this.xchkApplyPassFail.CheckedChanged += new EventHandler(this.xchkApplyPassFail_CheckedChanged);
        }

        /// <summary>
        /// Returns the Value of the element passed to SetWavelength, not the combo's text, or an
        /// empty string when that Value is null or empty.
        /// </summary>
        private string getWaveLengthComboItemKey()
        {
            string selectedWavelength = string.Empty;
            if (wavelengthListValues.Value != null && !string.IsNullOrEmpty(wavelengthListValues.Value))
            {
                selectedWavelength = wavelengthListValues.Value;
            }

            return selectedWavelength;
        }

        /// <summary>
        /// Asks the parent AnalysisSetupDialogView whether it is closing through cancel. Any
        /// exception, including the one raised when the cast yields null, leaves the result false.
        /// </summary>
        private bool cancelValidation()
        {
            bool cancelled = false;
            try
            {
                if (this.ParentForm != null)
                {
                    AnalysisSetupDialogView parentForm = this.ParentForm as AnalysisSetupDialogView;
                    cancelled = parentForm.CloseForCancelValidation();
                }
            }
            catch
            {
                // The parent form may not be an analysis setup dialog.
              
            }
            return cancelled;
        }
                
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Controls created by InitializeComponent. The text boxes, combos and check box carry
        /// their data elements in Tag once the Set methods have run.
        /// </summary>
        private IContainer components;
        private XButton xbtnRestoreDefault;
        private NavigableZone navigableZone;
        private ContextMenuStrip cntMenu;
        private XGroupBox groupBoxElementThreshold;
        private XCheckBox xchkApplyPassFail;
        private XLabel xlblWavelengthUnit;
        private XComboBox xcmbWavelength;
        private XLabel xlblSelectedWavelength;
        private XComboBox xcmbSplitterRatio;
        private XLabel xlblSplitLossUnit;
        private KBXTextBox xtxtSpliceLoss;
        private XLabel xlblConnectorReflectanceUnit;
        private KBXTextBox xtxtConnectorLoss;
        private XLabel xlblConnectorLossUnit;
        private KBXTextBox xtxtConnectorReflectance;
        private XLabel xlblSpliceUnit;
        private KBXTextBox xtxtSplitterLoss;
        private XLabel xlblWavelength;
        private XLabel xlblSpliceLoss;
        private XLabel xlblSplitterLoss;
        private XLabel xlblConnectorLoss;
        private XLabel xlblSplitterRatio;
        private XLabel xlblConnectorReflectance;

        /// <summary>
        /// Disposes the components container, which owns the context menu, before the base class
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the navigable zone holds the check box, the group box and the
        /// Restore Default button, and the group box holds every label, combo and text box.
        /// Positions and sizes come from the resource file through ApplyResources. Both combos are
        /// drop-down lists, so only listed values can be chosen, and all four text boxes share the
        /// context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalysisSetupElementThresholdView));
            this.cntMenu = new ContextMenuStrip(this.components);
            this.xbtnRestoreDefault = new XButton();
            this.navigableZone = new NavigableZone();
            this.xchkApplyPassFail = new XCheckBox();
            this.groupBoxElementThreshold = new XGroupBox();
            this.xlblWavelengthUnit = new XLabel();
            this.xlblSelectedWavelength = new XLabel();
            this.xcmbSplitterRatio = new XComboBox();
            this.xlblSplitLossUnit = new XLabel();
            this.xtxtSpliceLoss = new KBXTextBox();
            this.xlblConnectorReflectanceUnit = new XLabel();
            this.xtxtConnectorLoss = new KBXTextBox();
            this.xlblConnectorLossUnit = new XLabel();
            this.xtxtConnectorReflectance = new KBXTextBox();
            this.xlblSpliceUnit = new XLabel();
            this.xtxtSplitterLoss = new KBXTextBox();
            this.xlblWavelength = new XLabel();
            this.xlblSpliceLoss = new XLabel();
            this.xlblSplitterLoss = new XLabel();
            this.xlblConnectorLoss = new XLabel();
            this.xlblSplitterRatio = new XLabel();
            this.xlblConnectorReflectance = new XLabel();
            this.xcmbWavelength = new XComboBox();
            this.navigableZone.SuspendLayout();
            this.groupBoxElementThreshold.SuspendLayout();
            this.SuspendLayout();
            // 
            // cntMenu
            // 
            this.cntMenu.AccessibleDescription = null;
            this.cntMenu.AccessibleName = null;
            resources.ApplyResources(this.cntMenu, "cntMenu");
            this.cntMenu.BackgroundImage = null;
            this.cntMenu.Font = null;
            this.cntMenu.Name = "cntMenu";
            // 
            // xbtnRestoreDefault
            // 
            this.xbtnRestoreDefault.AccessibleDescription = null;
            this.xbtnRestoreDefault.AccessibleName = null;
            resources.ApplyResources(this.xbtnRestoreDefault, "xbtnRestoreDefault");
            this.xbtnRestoreDefault.AvsRegistrationName = null;
            this.xbtnRestoreDefault.BackgroundImage = null;
            this.xbtnRestoreDefault.ForeColor = Color.FromArgb(0, 0, 0);
            this.xbtnRestoreDefault.Name = "xbtnRestoreDefault";
            this.xbtnRestoreDefault.RepeatKeyboardClick = false;
            this.xbtnRestoreDefault.RepeatMouseClick = false;
            this.xbtnRestoreDefault.UseVisualStyleBackColor = true;
            this.xbtnRestoreDefault.Click += new EventHandler(this.xbtnRestoreDefault_Click);
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.ContextMenuStrip = this.cntMenu;
            this.navigableZone.Controls.Add(this.xchkApplyPassFail);
            this.navigableZone.Controls.Add(this.groupBoxElementThreshold);
            this.navigableZone.Controls.Add(this.xbtnRestoreDefault);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Font = null;
            this.navigableZone.HighlightColor = Color.FromArgb(255, 211, 147);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xchkApplyPassFail
            // 
            this.xchkApplyPassFail.AccessibleDescription = null;
            this.xchkApplyPassFail.AccessibleName = null;
            resources.ApplyResources(this.xchkApplyPassFail, "xchkApplyPassFail");
            this.xchkApplyPassFail.AvsRegistrationName = null;
            this.xchkApplyPassFail.BackColor = Color.FromArgb(242, 242, 242);
            this.xchkApplyPassFail.BackgroundImage = null;
            this.xchkApplyPassFail.Checked = true;
            this.xchkApplyPassFail.CheckState = CheckState.Checked;
            this.xchkApplyPassFail.ForeColor = Color.FromArgb(0, 0, 0);
            this.xchkApplyPassFail.Name = "xchkApplyPassFail";
            this.xchkApplyPassFail.PaintSelection = false;
            this.xchkApplyPassFail.UseVisualStyleBackColor = true;
            // 
            // groupBoxElementThreshold
            // 
            this.groupBoxElementThreshold.AccessibleDescription = null;
            this.groupBoxElementThreshold.AccessibleName = null;
            resources.ApplyResources(this.groupBoxElementThreshold, "groupBoxElementThreshold");
            this.groupBoxElementThreshold.AvsRegistrationName = null;
            this.groupBoxElementThreshold.BackgroundImage = null;
            this.groupBoxElementThreshold.Controls.Add(this.xlblWavelengthUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSelectedWavelength);
            this.groupBoxElementThreshold.Controls.Add(this.xcmbSplitterRatio);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSplitLossUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xtxtSpliceLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblConnectorReflectanceUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xtxtConnectorLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblConnectorLossUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xtxtConnectorReflectance);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSpliceUnit);
            this.groupBoxElementThreshold.Controls.Add(this.xtxtSplitterLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblWavelength);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSpliceLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSplitterLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblConnectorLoss);
            this.groupBoxElementThreshold.Controls.Add(this.xlblSplitterRatio);
            this.groupBoxElementThreshold.Controls.Add(this.xlblConnectorReflectance);
            this.groupBoxElementThreshold.Controls.Add(this.xcmbWavelength);
            this.groupBoxElementThreshold.Font = null;
            this.groupBoxElementThreshold.Name = "groupBoxElementThreshold";
            this.groupBoxElementThreshold.TabStop = false;
            // 
            // xlblWavelengthUnit
            // 
            this.xlblWavelengthUnit.AccessibleDescription = null;
            this.xlblWavelengthUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblWavelengthUnit, "xlblWavelengthUnit");
            this.xlblWavelengthUnit.AvsRegistrationName = null;
            this.xlblWavelengthUnit.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblWavelengthUnit.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblWavelengthUnit.Name = "xlblWavelengthUnit";
            // 
            // xlblSelectedWavelength
            // 
            this.xlblSelectedWavelength.AccessibleDescription = null;
            this.xlblSelectedWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblSelectedWavelength, "xlblSelectedWavelength");
            this.xlblSelectedWavelength.AvsRegistrationName = null;
            this.xlblSelectedWavelength.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblSelectedWavelength.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblSelectedWavelength.Name = "xlblSelectedWavelength";
            // 
            // xcmbSplitterRatio
            // 
            this.xcmbSplitterRatio.AccessibleDescription = null;
            this.xcmbSplitterRatio.AccessibleName = null;
            resources.ApplyResources(this.xcmbSplitterRatio, "xcmbSplitterRatio");
            this.xcmbSplitterRatio.AvsRegistrationName = null;
            this.xcmbSplitterRatio.BackColor = Color.White;
            this.xcmbSplitterRatio.BackgroundImage = null;
            this.xcmbSplitterRatio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.xcmbSplitterRatio.ForeColor = Color.FromArgb(0, 0, 0);
            this.xcmbSplitterRatio.FormattingEnabled = true;
            this.xcmbSplitterRatio.Name = "xcmbSplitterRatio";
            // 
            // xlblSplitLossUnit
            // 
            this.xlblSplitLossUnit.AccessibleDescription = null;
            this.xlblSplitLossUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblSplitLossUnit, "xlblSplitLossUnit");
            this.xlblSplitLossUnit.AvsRegistrationName = null;
            this.xlblSplitLossUnit.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblSplitLossUnit.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblSplitLossUnit.Name = "xlblSplitLossUnit";
            // 
            // xtxtSpliceLoss
            // 
            this.xtxtSpliceLoss.AccessibleDescription = null;
            this.xtxtSpliceLoss.AccessibleName = null;
            resources.ApplyResources(this.xtxtSpliceLoss, "xtxtSpliceLoss");
            this.xtxtSpliceLoss.AvsRegistrationName = null;
            this.xtxtSpliceLoss.BackgroundImage = null;
            this.xtxtSpliceLoss.ContextMenuStrip = this.cntMenu;
            this.xtxtSpliceLoss.IsNumberOnly = false;
            this.xtxtSpliceLoss.IsSetPositionManual = false;
            this.xtxtSpliceLoss.Name = "xtxtSpliceLoss";
            this.xtxtSpliceLoss.TextInputManager = null;
            this.xtxtSpliceLoss.XKeyboardPosition = 0;
            this.xtxtSpliceLoss.YKeyboardPosition = 0;
            // 
            // xlblConnectorReflectanceUnit
            // 
            this.xlblConnectorReflectanceUnit.AccessibleDescription = null;
            this.xlblConnectorReflectanceUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblConnectorReflectanceUnit, "xlblConnectorReflectanceUnit");
            this.xlblConnectorReflectanceUnit.AvsRegistrationName = null;
            this.xlblConnectorReflectanceUnit.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblConnectorReflectanceUnit.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblConnectorReflectanceUnit.Name = "xlblConnectorReflectanceUnit";
            // 
            // xtxtConnectorLoss
            // 
            this.xtxtConnectorLoss.AccessibleDescription = null;
            this.xtxtConnectorLoss.AccessibleName = null;
            resources.ApplyResources(this.xtxtConnectorLoss, "xtxtConnectorLoss");
            this.xtxtConnectorLoss.AvsRegistrationName = null;
            this.xtxtConnectorLoss.BackgroundImage = null;
            this.xtxtConnectorLoss.ContextMenuStrip = this.cntMenu;
            this.xtxtConnectorLoss.IsNumberOnly = false;
            this.xtxtConnectorLoss.IsSetPositionManual = false;
            this.xtxtConnectorLoss.Name = "xtxtConnectorLoss";
            this.xtxtConnectorLoss.TextInputManager = null;
            this.xtxtConnectorLoss.XKeyboardPosition = 0;
            this.xtxtConnectorLoss.YKeyboardPosition = 0;
            // 
            // xlblConnectorLossUnit
            // 
            this.xlblConnectorLossUnit.AccessibleDescription = null;
            this.xlblConnectorLossUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblConnectorLossUnit, "xlblConnectorLossUnit");
            this.xlblConnectorLossUnit.AvsRegistrationName = null;
            this.xlblConnectorLossUnit.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblConnectorLossUnit.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblConnectorLossUnit.Name = "xlblConnectorLossUnit";
            // 
            // xtxtConnectorReflectance
            // 
            this.xtxtConnectorReflectance.AccessibleDescription = null;
            this.xtxtConnectorReflectance.AccessibleName = null;
            resources.ApplyResources(this.xtxtConnectorReflectance, "xtxtConnectorReflectance");
            this.xtxtConnectorReflectance.AvsRegistrationName = null;
            this.xtxtConnectorReflectance.BackgroundImage = null;
            this.xtxtConnectorReflectance.ContextMenuStrip = this.cntMenu;
            this.xtxtConnectorReflectance.IsNumberOnly = false;
            this.xtxtConnectorReflectance.IsSetPositionManual = false;
            this.xtxtConnectorReflectance.Name = "xtxtConnectorReflectance";
            this.xtxtConnectorReflectance.TextInputManager = null;
            this.xtxtConnectorReflectance.XKeyboardPosition = 0;
            this.xtxtConnectorReflectance.YKeyboardPosition = 0;
            // 
            // xlblSpliceUnit
            // 
            this.xlblSpliceUnit.AccessibleDescription = null;
            this.xlblSpliceUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblSpliceUnit, "xlblSpliceUnit");
            this.xlblSpliceUnit.AvsRegistrationName = null;
            this.xlblSpliceUnit.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblSpliceUnit.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblSpliceUnit.Name = "xlblSpliceUnit";
            // 
            // xtxtSplitterLoss
            // 
            this.xtxtSplitterLoss.AccessibleDescription = null;
            this.xtxtSplitterLoss.AccessibleName = null;
            resources.ApplyResources(this.xtxtSplitterLoss, "xtxtSplitterLoss");
            this.xtxtSplitterLoss.AvsRegistrationName = null;
            this.xtxtSplitterLoss.BackgroundImage = null;
            this.xtxtSplitterLoss.ContextMenuStrip = this.cntMenu;
            this.xtxtSplitterLoss.IsNumberOnly = false;
            this.xtxtSplitterLoss.IsSetPositionManual = false;
            this.xtxtSplitterLoss.Name = "xtxtSplitterLoss";
            this.xtxtSplitterLoss.TextInputManager = null;
            this.xtxtSplitterLoss.XKeyboardPosition = 0;
            this.xtxtSplitterLoss.YKeyboardPosition = 0;
            // 
            // xlblWavelength
            // 
            this.xlblWavelength.AccessibleDescription = null;
            this.xlblWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblWavelength, "xlblWavelength");
            this.xlblWavelength.AvsRegistrationName = null;
            this.xlblWavelength.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblWavelength.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblWavelength.Name = "xlblWavelength";
            // 
            // xlblSpliceLoss
            // 
            this.xlblSpliceLoss.AccessibleDescription = null;
            this.xlblSpliceLoss.AccessibleName = null;
            resources.ApplyResources(this.xlblSpliceLoss, "xlblSpliceLoss");
            this.xlblSpliceLoss.AvsRegistrationName = null;
            this.xlblSpliceLoss.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblSpliceLoss.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblSpliceLoss.Name = "xlblSpliceLoss";
            // 
            // xlblSplitterLoss
            // 
            this.xlblSplitterLoss.AccessibleDescription = null;
            this.xlblSplitterLoss.AccessibleName = null;
            resources.ApplyResources(this.xlblSplitterLoss, "xlblSplitterLoss");
            this.xlblSplitterLoss.AvsRegistrationName = null;
            this.xlblSplitterLoss.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblSplitterLoss.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblSplitterLoss.Name = "xlblSplitterLoss";
            // 
            // xlblConnectorLoss
            // 
            this.xlblConnectorLoss.AccessibleDescription = null;
            this.xlblConnectorLoss.AccessibleName = null;
            resources.ApplyResources(this.xlblConnectorLoss, "xlblConnectorLoss");
            this.xlblConnectorLoss.AvsRegistrationName = null;
            this.xlblConnectorLoss.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblConnectorLoss.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblConnectorLoss.Name = "xlblConnectorLoss";
            // 
            // xlblSplitterRatio
            // 
            this.xlblSplitterRatio.AccessibleDescription = null;
            this.xlblSplitterRatio.AccessibleName = null;
            resources.ApplyResources(this.xlblSplitterRatio, "xlblSplitterRatio");
            this.xlblSplitterRatio.AvsRegistrationName = null;
            this.xlblSplitterRatio.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblSplitterRatio.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblSplitterRatio.Name = "xlblSplitterRatio";
            // 
            // xlblConnectorReflectance
            // 
            this.xlblConnectorReflectance.AccessibleDescription = null;
            this.xlblConnectorReflectance.AccessibleName = null;
            resources.ApplyResources(this.xlblConnectorReflectance, "xlblConnectorReflectance");
            this.xlblConnectorReflectance.AvsRegistrationName = null;
            this.xlblConnectorReflectance.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblConnectorReflectance.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblConnectorReflectance.Name = "xlblConnectorReflectance";
            // 
            // xcmbWavelength
            // 
            this.xcmbWavelength.AccessibleDescription = null;
            this.xcmbWavelength.AccessibleName = null;
            resources.ApplyResources(this.xcmbWavelength, "xcmbWavelength");
            this.xcmbWavelength.AvsRegistrationName = null;
            this.xcmbWavelength.BackColor = Color.White;
            this.xcmbWavelength.BackgroundImage = null;
            this.xcmbWavelength.DropDownStyle = ComboBoxStyle.DropDownList;
            this.xcmbWavelength.ForeColor = Color.FromArgb(0, 0, 0);
            this.xcmbWavelength.FormattingEnabled = true;
            this.xcmbWavelength.Name = "xcmbWavelength";
            // 
            // AnalysisSetupElementThresholdView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Name = "AnalysisSetupElementThresholdView";
            this.navigableZone.ResumeLayout(false);
            this.groupBoxElementThreshold.ResumeLayout(false);
            this.groupBoxElementThreshold.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
