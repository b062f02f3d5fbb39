/*
 * Shows and edits element pass/fail threshold settings: wavelength, splitter ratio, splice,
 * connector and splitter loss, and connector reflectance. The presenter pushes data elements in
 * through the Set methods. Each one formats the value into its control and stores the element in
 * the control's Tag, so the control and its element stay paired. User edits go back to that
 * element: text boxes on Validating, combo boxes on SelectionChangeCommitted. Both paths call
 * ValidateAndSaveData. If a text box value is rejected, a message is shown, the last stored value
 * is written back and focus returns to the box. The Set methods must therefore run before any user
 * edit, because every handler reads its element from Tag.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Otdr;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using static Ralsanex.Olm.Cuif.ApplicationLayer.OLMAppModel;
using Ralsanex.Olm.Cuif.MvpBase;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;


namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public partial class MeasurementInfoSettingsElementThresholdView : Page, IMvpViewMeasurementInfoElementThreshold
    {
        #region Private Variable
        private const int KEY_CHAR_CTRL_V = 22;
        private const int KEY_CHAR_COMMA = 44;
        private const int KEY_CHAR_F_SLASH = 47;
        private const int KEY_CHAR_MINUS = 45;
        private const int KEY_CHAR_BACKSPACE = 8;
        private const int KEY_CHAR_DOT = 46;
        /// <summary>
        /// Set through MvpPresenter by an "as" cast, so it holds null when the assigned presenter
        /// has a different type. DestroyView checks for that case.
        /// </summary>
        private IMvpPresenterMeasurementInfoElementThrshold presenter;


        #endregion

        #region IMvpViewProperties
        public IMvpPresenter MvpPresenter
        {
            get
            {
                return presenter;
            }
            set
            {
                // A presenter of any other type is stored as null rather than raising an
                // exception.
                presenter = value as IMvpPresenterMeasurementInfoElementThrshold;
            }
        }

        public Control Control
        {
            get
            {
                // The page itself is the control the MVP framework hosts.
                return this;
            }
        }
        #endregion

        #region Constructors
        public MeasurementInfoSettingsElementThresholdView()
        {
            // The controls must exist before setLabels and registerEvents reach them, so
            // InitializeComponent comes first.
            InitializeComponent();
            // The captions are replaced at runtime with resource strings, overriding the text from
            // the designer resources.
            setLabels();
            registerEvents();
        }
        #endregion

        #region TextBox event
        /// <summary>
        /// Reads the element stored by SetConnectorReflectance, so Tag must already hold a
        /// VariableDataElement&lt;double&gt;. When saving fails, the message is shown and the box
        /// is reset from dataElement.Value, which is still the last accepted value. The Validating
        /// event itself is not cancelled; focus is moved back with Focus().
        /// </summary>
        private void xtxtConnectorReflectance_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string message = string.Empty;
            var dataElement = xtxtConnectorReflectance.Tag as VariableDataElement<double>;
            if(!dataElement.ValidateAndSaveData(dataElement, xtxtConnectorReflectance.Text, out message))
            {
               MessageBox.ShowWithKeypadNavigation(message , Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
               // Reflectance is restored with FormatReflectance, passing false as
               // SetConnectorReflectance does, so the restored text matches what the presenter
               // first displayed.
               xtxtConnectorReflectance.Text = OtdrFormatter.CurrentFormatter.FormatReflectance(dataElement.Value, false);
               xtxtConnectorReflectance.Focus();
            }
        }
        /// <summary>
        /// Same validate, save or revert sequence as the reflectance box, but the old value is
        /// restored with FormatLoss.
        /// </summary>
        private void xtxtConnectorLoss_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string message = string.Empty;
            var dataElement = xtxtConnectorLoss.Tag as VariableDataElement<double>;
            if (!dataElement.ValidateAndSaveData(dataElement, xtxtConnectorLoss.Text, out message))
            {
                MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                xtxtConnectorLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(dataElement.Value);
                xtxtConnectorLoss.Focus();
            }
        }
        /// <summary>
        /// Same validate, save or revert sequence, for the element stored by SetSpliceLoss.
        /// </summary>
        private void xtxtSpliceLoss_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string message = string.Empty;
            var dataElement = xtxtSpliceLoss.Tag as VariableDataElement<double>;
            if (!dataElement.ValidateAndSaveData(dataElement, xtxtSpliceLoss.Text, out message))
            {
                MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                xtxtSpliceLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(dataElement.Value);
                xtxtSpliceLoss.Focus();
            }
        }
        /// <summary>
        /// Same validate, save or revert sequence, for the element stored by SetSplitterLoss.
        /// </summary>
        private void xtxtSplitterLoss_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string message = string.Empty;
            var dataElement = xtxtSplitterLoss.Tag as VariableDataElement<double>;
            if (!dataElement.ValidateAndSaveData(dataElement, xtxtSplitterLoss.Text, out message))
            {
                MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                xtxtSplitterLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(dataElement.Value);
                xtxtSplitterLoss.Focus();
            }
        }
        #endregion

        #region Combobox Events

        /// <summary>
        /// SelectionChangeCommitted fires only for user selections, not when SetSplitterRatio
        /// assigns SelectedItem, so loading values from the presenter does not save them back.
        /// </summary>
        private void xcmbSplitterRatio_SelectionChangeCommitted(object sender, EventArgs e)
        {
            validateSplitterRatio(this.xcmbSplitterRatio);
        }



        /// <summary>
        /// After saving the chosen wavelength, the nm unit label is hidden for the "any wavelength"
        /// entry, since that entry is not a number. It is shown again for every other entry.
        /// </summary>
        private void xcmbWavelength_SelectionChangeCommitted(object sender, EventArgs e)
        {
            validateWavelength(this.xcmbWavelength);
            if( xcmbWavelength.Text == Properties.Resources.SC_ANY_WAVELENGTH)
            {
                xlblWavelengthUnit.Visible = false;
            }
            else
            {
                xlblWavelengthUnit.Visible = true;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Each field caption is its resource text plus a colon. All four loss and reflectance unit
        /// labels share the same dB resource string.
        /// </summary>
        private void setLabels()
        {
            this.xchkApplyPassFail.Text               = Properties.Resources.SC_ELEMENT_APPLY_PASS_FAIL_THRESHOLD;

            this.xlblWavelength.Text                  = Properties.Resources.SC_WAVELENGTH + Properties.Resources.SYMBOL_COLON;
            this.xlblSpliceLoss.Text                  = Properties.Resources.SC_SPLICELOSS + Properties.Resources.SYMBOL_COLON;
            this.xlblConnectorLoss.Text               = Properties.Resources.SC_CONNECTOR_LOSS + Properties.Resources.SYMBOL_COLON;
            this.xlblConnectorReflectance.Text        = Properties.Resources.SC_CONNECTORREFLECTENCE + Properties.Resources.SYMBOL_COLON;
            this.xlblSplitterRatio.Text               = Properties.Resources.SC_SPLITTER_RATIO + Properties.Resources.SYMBOL_COLON;
            this.xlblSplitterLoss.Text                = Properties.Resources.SC_SPLITTERLOSS + Properties.Resources.SYMBOL_COLON;

            this.xlblWavelengthUnit.Text              = Properties.Resources.UNIT_NM;
            string unitDB                             = Properties.Resources.UNIT_DB;
            this.xlblSpliceUnit.Text                  = unitDB;
            this.xlblConnectorLossUnit.Text           = unitDB;
            this.xlblConnectorReflectanceUnit.Text    = unitDB;
            this.xlblSplitLossUnit.Text               = unitDB;
        }

        /// <summary>
        /// Static so it works only on the combo passed in. The combo's Tag must be set by
        /// SetSplitterRatio first; if Tag is unset or nothing is selected, nothing is saved and no
        /// message appears. The selected display string is handed to ValidateAndSaveData, which
        /// works out the SplitterRatio. A rejected choice is reported with a warning icon, but the
        /// combo keeps the rejected item.
        /// </summary>
        private static void validateSplitterRatio(XComboBox xcmbSplitterRatio)
        {
            var dataElement = xcmbSplitterRatio.Tag as FixedDataElement<SplitterRatio>;
            string message = null;
            if (dataElement != null && xcmbSplitterRatio.SelectedItem != null)
            {
                string comboBoxValue = xcmbSplitterRatio.SelectedItem.ToString();
                if (!dataElement.ValidateAndSaveData(dataElement, comboBoxValue, out message))
                {
                    MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }


        /// <summary>
        /// Works like validateSplitterRatio. Tag is set only when SetWavelength fills the combo, so
        /// after a single-wavelength load the null check skips saving.
        /// </summary>
        private static void validateWavelength(XComboBox xcmbWavelength)
        {
            var dataElement = xcmbWavelength.Tag as FixedDataElement<string>;
            string message = null;
            if (dataElement != null && xcmbWavelength.SelectedItem != null)
            {
                string comboBoxValue = xcmbWavelength.SelectedItem.ToString();
                if (!dataElement.ValidateAndSaveData(dataElement, comboBoxValue, out message))
                {
                    MessageBox.ShowWithKeypadNavigation(message, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Handlers are attached here in code rather than in the designer file. The constructor
        /// calls this only once; a second call would run every handler twice per event.
        /// </summary>
        private void registerEvents()
        {
            // Combobox Event
            xcmbWavelength.SelectionChangeCommitted += new EventHandler(xcmbWavelength_SelectionChangeCommitted);
            xcmbSplitterRatio.SelectionChangeCommitted += new EventHandler(xcmbSplitterRatio_SelectionChangeCommitted);

            // Textbox Events
            xtxtSplitterLoss.Validating += new System.ComponentModel.CancelEventHandler(this.xtxtSplitterLoss_Validating);
            xtxtSpliceLoss.Validating += new System.ComponentModel.CancelEventHandler(this.xtxtSpliceLoss_Validating);
            xtxtConnectorLoss.Validating += new System.ComponentModel.CancelEventHandler(this.xtxtConnectorLoss_Validating);
            xtxtConnectorReflectance.Validating += new System.ComponentModel.CancelEventHandler(this.xtxtConnectorReflectance_Validating);
        }
        #endregion

        #region IMvpViewMeasurementInfoElementThreshold Methods

        /// <summary>
        /// Sets the editable.
        /// </summary>
        /// <param name="editable">The editable.</param>
        public void SetEditable(bool editable)
        {
            // Both combo boxes are enabled whatever the flag is. Only the check box and the four
            // text boxes follow editable.
            xcmbWavelength.Enabled = true;
            xcmbSplitterRatio.Enabled = true;
            xchkApplyPassFail.Enabled = editable;
            xtxtSplitterLoss.Enabled = editable;
            xtxtSpliceLoss.Enabled = editable;
            xtxtConnectorLoss.Enabled = editable;
            xtxtConnectorReflectance.Enabled = editable;
        }
        
        /// <summary>
        /// Sets the splice loss.
        /// </summary>
        /// <param name="spliceLoss">The splice loss.</param>
        public void SetSpliceLoss(VariableDataElement<double> spliceLoss)
        {
            // Formatted through the current OtdrFormatter, so the text follows its loss
            // formatting. The element goes into Tag for xtxtSpliceLoss_Validating to read.
            xtxtSpliceLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(spliceLoss.Value);
            xtxtSpliceLoss.Tag = spliceLoss;
            // A read-only element disables the box. SetApplyPassFailThreshold and SetEditable also
            // write Enabled, so the final state depends on which of them the presenter calls last.
            if (spliceLoss.DataState == EDataElementState.EDataElementStateReadonly)
            {
                xtxtSpliceLoss.Enabled = false;
            }
            else
            {
                xtxtSpliceLoss.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the connector loss.
        /// </summary>
        /// <param name="connectorLoss">The connector loss.</param>
        public void SetConnectorLoss(VariableDataElement<double> connectorLoss)
        {
            // Same pattern as SetSpliceLoss: format, store in Tag, and enable unless the element
            // is read-only.
            xtxtConnectorLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(connectorLoss.Value);
            xtxtConnectorLoss.Tag = connectorLoss;
            if (connectorLoss.DataState == EDataElementState.EDataElementStateReadonly)
            {
                xtxtConnectorLoss.Enabled = false;
            }
            else
            {
                xtxtConnectorLoss.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the connector reflectance.
        /// </summary>
        /// <param name="connectorReflectance">The connector reflectance.</param>
        public void SetConnectorReflectance(VariableDataElement<double> connectorReflectance)
        {
            // FormatReflectance with false is the same call the Validating handler uses to restore
            // the text.
            xtxtConnectorReflectance.Text = OtdrFormatter.CurrentFormatter.FormatReflectance(connectorReflectance.Value, false);
            xtxtConnectorReflectance.Tag = connectorReflectance;
            if (connectorReflectance.DataState == EDataElementState.EDataElementStateReadonly)
            {
                xtxtConnectorReflectance.Enabled = false;
            }
            else
            {
                xtxtConnectorReflectance.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the splitter loss.
        /// </summary>
        /// <param name="splitterLoss">The splitter loss.</param>
        public void SetSplitterLoss(VariableDataElement<double> splitterLoss)
        {
            // Clearing first means the next assignment always changes the text, even when the
            // formatted value equals what is already shown.
            xtxtSplitterLoss.Text = string.Empty;
            xtxtSplitterLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(splitterLoss.Value);
            xtxtSplitterLoss.Tag = splitterLoss;
            if (splitterLoss.DataState == EDataElementState.EDataElementStateReadonly)
            {
                xtxtSplitterLoss.Enabled = false;
            }
            else
            {
                xtxtSplitterLoss.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the apply pass fail threshold.
        /// </summary>
        /// <param name="applyPassFailThreshold">if set to <c>true</c> [apply pass fail threshold].</param>
        public void SetApplyPassFailThreshold(VariableDataElement<bool> applyPassFailThreshold)
        {
            // A single flag sets the check box and the Enabled state of all four threshold boxes.
            // This overrides the read-only state applied by the individual Set methods if this
            // method runs after them.
            bool enable = applyPassFailThreshold.Value;
            xchkApplyPassFail.Checked = enable;
            xtxtSpliceLoss.Enabled = enable;
            xtxtConnectorLoss.Enabled = enable;
            xtxtConnectorReflectance.Enabled = enable;
            xtxtSplitterLoss.Enabled = enable;
            // The element is kept in Tag. No handler in this class reads it back when the check
            // box changes.
            xchkApplyPassFail.Tag = applyPassFailThreshold;
        }

        /// <summary>
        /// Tells the View to Set the Wavelengths from the Lookup.
        /// The <paramref name="wavelengthsSupported"/> contain all the possible Wavelength that can be selected.
        /// </summary>
        public void SetWavelength(FixedDataElement<string> wavelengthsSupported)
        {
            // With exactly one option there is nothing to choose, so a plain label shows the value
            // plus " nm" and the combo stays hidden. Tag is not set in this branch.
            if (wavelengthsSupported.Options.Count == 1)
            {
                this.xcmbWavelength.Visible = false;
                this.xlblSelectedWavelength.Text = wavelengthsSupported.Value + " " + Properties.Resources.UNIT_NM;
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
                // The selection is looked up by the position of Value in Options. For example,
                // Options of "1310" and "1550" with Value "1550" selects index 1. A Value missing
                // from Options gives index -1.
                this.xcmbWavelength.SelectedItem = wavelengthsSupported.Options[wavelengthsSupported.Options.IndexOf(wavelengthsSupported.Value)];
                this.xcmbWavelength.Tag = wavelengthsSupported;
                // The unit label is shown here regardless of which item is selected, including the
                // "any wavelength" entry.
                this.xlblWavelengthUnit.Visible = true;
                this.xcmbWavelength.Visible = true;
                this.xlblSelectedWavelength.Visible = false;
            }
        }


        /// <summary>
        /// Tells the View to Set the SplitterRatio from the Lookup.
        /// The <paramref name="splitterRatios"/> contain all the possible Split Ratio that can be selected.
        /// </summary>
        public void SetSplitterRatio(FixedDataElement<SplitterRatio> splitterRatios)
        {
            // OptionsWithKeyValue maps each SplitterRatio to its display string. The combo lists
            // only the strings, and the current Value picks its string as the selection.
            this.xcmbSplitterRatio.Items.Clear();
            foreach (string ratio in splitterRatios.OptionsWithKeyValue.Values)
            {
                this.xcmbSplitterRatio.Items.Add(ratio);
            }
            this.xcmbSplitterRatio.SelectedItem = (splitterRatios.OptionsWithKeyValue[splitterRatios.Value]).ToString();
            this.xcmbSplitterRatio.Tag = splitterRatios;
        }

        #endregion

        #region  View Methods

        public override void DestroyView()
        {
            // destroy mvp presenter
            if (presenter != null)
            {
                // The presenter is notified before the base view is torn down.
                presenter.ViewUnloaded();
            }

            // destroy
            base.DestroyView();
        }

        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);
            // Zone priority and the activation manager shared from the dialog's workspace root
            // place this page's navigable zone in the dialog's keypad navigation.
            this.navigableZone.ZonePriority = 2;
            this.navigableZone.ZoneActivationManager = MeasurementInfoSettingsDialog.MeasurementInfoSettingsDialogWorkspaceRoot.ZoneActivationManager;
        }
        #endregion  
    }
}
