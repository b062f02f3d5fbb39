/*
 * Shows and edits the link threshold settings for length, link loss, ORL and wavelength. Each
 * input control keeps its data element in its Tag. The presenter pushes elements in through the
 * public Set* methods, which format the value, store the element in Tag and set whether the
 * control is enabled. User input flows back through key filtering, per-control Validating handlers
 * and SelectionChangeCommitted handlers, which all call ValidateAndSaveData on the tagged element
 * and show an error box when it fails. A page-level Validating handler then runs the presenter's
 * length check and, if that passes, its other check, cancelling the focus change on failure. Every
 * validator first asks the parent dialog through cancelValidation whether it is closing, and
 * Escape restores saved values or detaches the page check.
 */
using Convert = System.Convert;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Otdr;
using Page = Ralsanex.Kernos.UI.Framework.Page;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    ///  AnalysisSetupLinkThresholdView class
    /// </summary>
    /// <remarks>
    /// This class displays the link threshold page of the analysis setup.
    /// </remarks>
    public class AnalysisSetupLinkThresholdView : Ralsanex.Kernos.UI.Framework.Page, IMvpViewAnalysisSetupLinkThreshold
    {
        #region Constants

        /// <summary>
        /// Key character codes compared with KeyPressEventArgs.KeyChar in validateCharacters. 22 is
        /// the control character a text box receives for Ctrl+V, so it is treated as a paste. The
        /// slash, minus and backspace codes take part in the blocking rule.
        /// </summary>
        private const int KEY_CHAR_CTRL_V = (int)22;
        private const int KEY_CHAR_COMMA = (int)44;
        private const int KEY_CHAR_F_SLASH = (int)47;
        private const int KEY_CHAR_MINUS = (int)45;
        private const int KEY_CHAR_BACKSPACE = (int) 08;
        private const int KEY_CHAR_DOT = (int) 46;

        #endregion

        #region Variables

        /// <summary>
        /// Analysis Setup View Presenter
        /// </summary>
        private IMvpPresenterSettingsLinkThresholds presenter;

        /// <summary>
        /// Wavelength Supported list items
        /// </summary>
        private FixedDataElement<string> wavelengthListValues;

        #endregion

        #region Components

        /// <summary>
        /// Owns components created with it, such as the context menu, and is disposed in Dispose
        /// when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NavigableZone navigableZone;
        private XButton xbtnRestoreDefault;
        private XLabel xlblLengthUnit;
        private XLabel xlblWavelength;
        private XLabel xlblLinkOrlUnit;
        private XLabel xlblLnkLossUnit;
        private XLabel xlblMax;
        private XLabel xlblMin;
        private XLabel xlblLinkORL;
        private XLabel xlblLinkLoss;
        private XLabel xlblLength;
        /// <summary>
        /// Each threshold text box holds its VariableDataElement&lt;double&gt; in Tag once the
        /// matching Set* method has run. The validators cast Tag back to that type, so a Set* call
        /// has to come before any user edit.
        /// </summary>
        private KBXTextBox xtxtORLMax;
        private KBXTextBox xtxtMaxLinkLoss;
        private KBXTextBox xtxtLinkLossMin;
        private KBXTextBox xtxtMaxLength;
        private KBXTextBox xtxtMinLength;
        /// <summary>
        /// Each combo box holds its FixedDataElement&lt;string&gt; in Tag after its Set* call, and
        /// the selection handlers save the selected display text into that element.
        /// </summary>
        private XComboBox xcmbLinkORL;
        private XComboBox xcmbLinkLoss;
        private XComboBox xcmbWavelength;
        private XComboBox xcmbLength;
        /// <summary>
        /// Assigned as the context menu of all five threshold text boxes in InitializeComponent.
        /// </summary>
        private ContextMenuStrip cntMenuTest;
        private XLabel xlblWavelengthUnit;
        private XLabel xlblSelectedWavelength;
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public AnalysisSetupLinkThresholdView()
        {
            // Must run first, because setControlLabels and registerEvents both use the controls
            // that InitializeComponent creates.
            InitializeComponent();
            setControlLabels();
            // Attaches every handler except the Restore Default click, which InitializeComponent
            // already wires.
            registerEvents();
            // With CausesValidation off, clicking Restore Default does not raise Validating on the
            // focused text box. Invalid text therefore cannot block the restore or bring up an
            // error box first.
            xbtnRestoreDefault.CausesValidation = false;
        }

        #endregion

        #region Interface Properties

        /// <summary>
        /// IMVpView Interface implementation of MvpPresenter property
        /// </summary>
        /// <value>
        /// The value to set for the presernter property.
        /// </value>
        /// <returns>
        /// object of type IMvcPresenter.
        /// </returns>
        public IMvpPresenter MvpPresenter
        {
            get
            {
                return presenter;
            }
            set
            {
                // The as cast stores null when the assigned presenter does not implement
                // IMvpPresenterSettingsLinkThresholds, and the getter then returns null as well.
                presenter = value as IMvpPresenterSettingsLinkThresholds;
            }
        }
        

        /// <summary>
        /// IMVpView Interface implementation of Control property
        /// </summary>
        /// <value>
        /// None.
        /// </value>
        /// <returns>
        /// object of type control.
        /// </returns>
        public Control Control
        {
            get
            {
                // The page itself is the control that the MVP framework hosts.
                return this;
            }
        }

        #endregion

        #region Window Events

        /// <summary>
        /// Validating Event
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Object of type CancelEventArgs
        /// </param>
        /// 
        /// <remarks>
        /// none
        /// </remarks>
        private void AnalysisSetupLinkThresholdView_Validating(object sender, CancelEventArgs e)
        {
            // Page-level check that runs when focus leaves the page, after the per-box validators
            // have saved their values into the data elements.
            string errMessage = string.Empty;
            string errTitle = string.Empty;
            bool isSecondLevelValidation = true;

            // While the parent dialog reports that it is closing, the page skips both presenter
            // checks so that closing is never blocked.
            if (cancelValidation())
            {
                return;
            }

            // The length check runs first. Its message is shown whenever it is non-empty, whatever
            // the returned result.
            isSecondLevelValidation = presenter.SecondLevelOfValidationForLength(out errMessage, true);

            if (!string.IsNullOrEmpty(errMessage))
            {
                MessageBox.ShowWithKeypadNavigation(errMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The second check runs only when the length check passed, so a length failure cancels
            // at once without also showing the other messages.
            if (isSecondLevelValidation)
            {
                // Cleared before the second call so that a message from the length check cannot be
                // shown twice.
                errMessage = string.Empty;

                isSecondLevelValidation = presenter.SecondLevelOfValidationForOther(out errTitle,out errMessage, true);

                if (!string.IsNullOrEmpty(errMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // On a failed check the presenter moves focus to the offending element, and setting
            // Cancel keeps focus from leaving the page.
            if (!isSecondLevelValidation)
            {
                presenter.SetFocus();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Xcmb link orl_ selection change committed.
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of Type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Event args
        /// </param>
        /// 
        /// <remarks>None</remarks>
        private void xcmbLinkORL_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Saves the chosen ORL activation text into the element held in the combo's Tag.
            validateFilters(xcmbLinkORL);
        }



        /// <summary>
        /// Xcmb wavelength_ selection change committed.
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of Type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Event args
        /// </param>
        /// 
        /// <remarks>None</remarks>
        private void xcmbWavelength_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Saves the selection first, then syncs the unit label to the combo's displayed text.
            validateWavelength(xcmbWavelength);
            // The any-wavelength option has no nanometre value, so the nm unit label is hidden
            // while it is selected and shown for every other choice.
            if(xcmbWavelength.Text == Properties.Resources.SC_ANY_WAVELENGTH)
            {
                xlblWavelengthUnit.Visible = false;
            }
            else
            {
                xlblWavelengthUnit.Visible = true;
            }
        }

        /// <summary>
        /// Maximum Link Length String Text Box Validating Event 
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Object of type CancelEventArgs
        /// </param>
        /// 
        /// <remarks>
        /// none
        /// </remarks>
        private void xtxtMaxLength_Validating(object sender, CancelEventArgs e)
        {
            // The saved element is read from Tag, so SetLinkLengthMax must already have run or the
            // cast yields null.
            string errMessage = string.Empty;
            VariableDataElement<double> maxLength = xtxtMaxLength.Tag as VariableDataElement<double>;

            if (!cancelValidation())
            {
                // ValidateAndSaveData checks the typed text and saves it into the element when it
                // is valid. On failure the element's Value still holds the last saved value.
                if (!maxLength.ValidateAndSaveData(maxLength, xtxtMaxLength.Text, out errMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The formatter is shared, so its auto-format flag and unit are set just
                    // before formatting. This makes the restored text use the presenter's current
                    // distance unit rather than whatever another caller left set.
                    OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                    OtdrFormatter.CurrentFormatter.DistanceUnit = presenter.GetCurrentUnit();
                    xtxtMaxLength.Text = OtdrFormatter.CurrentFormatter.FormatDistance(maxLength.Value);
                    xtxtMaxLength.Focus();
                    // Cancelling keeps focus in the box after its text was reset to the last saved
                    // value.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Minimum Link Length String Text Box Validating Event 
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Object of type CancelEventArgs
        /// </param>
        /// 
        /// <remarks>
        /// none
        /// </remarks>
        private void xtxtMinLength_Validating(object sender, CancelEventArgs e)
        {
            string errMessage = string.Empty;
            // Same flow as the maximum length box, but uses the element that SetLinkLengthMin
            // stored.
            VariableDataElement<double> minLength = xtxtMinLength.Tag as VariableDataElement<double>;
            if (!cancelValidation())
            {
                if (!minLength.ValidateAndSaveData(minLength, xtxtMinLength.Text, out errMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                    OtdrFormatter.CurrentFormatter.DistanceUnit = presenter.GetCurrentUnit();
                    // Puts the last saved minimum, formatted in the presenter's unit, back in
                    // place of the rejected text.
                    xtxtMinLength.Text = OtdrFormatter.CurrentFormatter.FormatDistance(minLength.Value);
                    xtxtMinLength.Focus();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Maximum Link Length Key Press Event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void xtxtMaxLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The clipboard is read on every key press, trimmed, so that a Ctrl+V character can be
            // validated against what would be pasted.
            validateCharacters(xtxtMaxLength, Clipboard.GetText().Trim(), e);
        }

        /// <summary>
        /// Minimum Lenght Key Press Event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void xtxtMinLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filtering as the maximum length box, and the same clipboard read on each key.
            validateCharacters(xtxtMinLength, Clipboard.GetText().Trim(), e);
        }

        /// <summary>
        /// Maximum Link Length Selection Change Committed Event (OLE 1516490)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void xcmbLength_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Tag is only set once SetLinkLengthThreshold has run, and SelectedItem may be null,
            // so both are checked before saving.
            FixedDataElement<string> linkThreshold = xcmbLength.Tag as FixedDataElement<string>;
            string errorMessage = null;
            if (linkThreshold != null && xcmbLength.SelectedItem != null)
            {
                // The item is the display text taken from the options dictionary's values, not its
                // key, and this text is what gets validated and saved.
                string item = xcmbLength.SelectedItem.ToString();
                if (!linkThreshold.ValidateAndSaveData(linkThreshold, item, out errorMessage))
                {
                    // A rejected selection only shows the error. The combo keeps the new selection
                    // on screen.
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Occurs when Restore Default Button is click;  Handled by Sub Presenter
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of Type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Event args
        /// </param>
        /// 
        /// <remarks>None</remarks>
        private void xbtnRestoreDefault_Click(object sender, EventArgs e)
        {
            // Restoring defaults is left entirely to the presenter. This view does not reset any
            // control itself.
            presenter.RestoreDefaults();
        }

        /// <summary>
        /// Occurs when Link Loss Activation Selection Change Committed;  Handled by Sub Presenter
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of Type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Event args
        /// </param>
        /// 
        /// <remarks>None</remarks>
        private void xcmbLinkLoss_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Saves the chosen link loss activation text into the element in Tag.
            validateFilters(xcmbLinkLoss);
        }

        /// <summary>
        /// Minimum Link Loss Key Press Event; Handled by Sub Presenter
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of Type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Event args
        /// </param>
        /// 
        /// <remarks>None</remarks>
        private void xtxtLinkLossMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filtering and paste handling as the length boxes, applied to the minimum
            // loss element.
            validateCharacters(xtxtLinkLossMin, Clipboard.GetText().Trim(), e);
        }

        /// <summary>
        /// Minimum Link Loss Validating Event; Handled by Sub Presenter
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of Type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Event args
        /// </param>
        /// 
        /// <remarks>None</remarks>
        private void xtxtLinkLossMin_Validating(object sender, CancelEventArgs e)
        {
            string errMessage = string.Empty;
            VariableDataElement<double> linkLossMin = xtxtLinkLossMin.Tag as VariableDataElement<double>;
            // Captured before validation so that the error rule can tell an empty box from a
            // rejected value.
            string textBoxValue = xtxtLinkLossMin.Text;

            if (!cancelValidation())
            {
                if (!linkLossMin.ValidateAndSaveData(linkLossMin, xtxtLinkLossMin.Text, out errMessage))
                {
                    // An empty box is tolerated when the stored wavelength is the any-wavelength
                    // option. For example, with that option and empty text, a failed save shows no
                    // message and focus moves on. With any other wavelength, or with text typed,
                    // the error is shown and focus stays.
                    if (getWaveLengthComboItemKey() != Properties.Resources.SC_ANY_WAVELENGTH || !string.IsNullOrEmpty(textBoxValue) )
                    {
                        MessageBox.ShowWithKeypadNavigation(errMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // NaN marks an unset loss threshold, which is shown as an empty box
                        // instead of a formatted number.
                        if(!double.IsNaN(linkLossMin.Value))
                        {
                            xtxtLinkLossMin.Text = OtdrFormatter.CurrentFormatter.FormatLoss(linkLossMin.Value);
                        }
                        else
                        {
                            xtxtLinkLossMin.Text = string.Empty;
                        }
                        xtxtLinkLossMin.Focus();
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the wave length combo item key.
        /// </summary>
        /// <returns></returns>
        private string getWaveLengthComboItemKey()
        {
            // Returns the wavelength element's Value, or an empty string when that value is null
            // or empty. It reads the field set by SetWavelength, so that method must run before
            // any loss or ORL validation.
            string waveLengthVal = string.Empty;            
            if (wavelengthListValues.Value != null && !string.IsNullOrEmpty(wavelengthListValues.Value))
            {
                waveLengthVal = wavelengthListValues.Value;            
            }
            return waveLengthVal;
        }

        /// <summary>
        /// Maximum Link Loss String Text Box KeyPress Event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void xtxtMaxLinkLoss_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters keys for the maximum loss box, including the Ctrl+V paste path.
            validateCharacters(xtxtMaxLinkLoss, Clipboard.GetText().Trim(), e);
        }

        /// <summary>
        /// Occurs when Maximum Link Loss Validating;  Handled by Sub Presenter
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of Type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Cancel event args
        /// </param>
        /// 
        /// <remarks>None</remarks>
        private void xtxtMaxLinkLoss_Validating(object sender, CancelEventArgs e)
        {   
            string errMessage = string.Empty;
            // Mirrors the minimum loss handler, but for the element that SetMaxLinkLoss stored.
            VariableDataElement<double> linkLossMax = xtxtMaxLinkLoss.Tag as VariableDataElement<double>;
            string textBoxValue = xtxtMaxLinkLoss.Text;
            if (!cancelValidation())
            {
                if (!linkLossMax.ValidateAndSaveData(linkLossMax, xtxtMaxLinkLoss.Text, out errMessage))
                {
                    // As with the minimum, an empty box under the any-wavelength option fails
                    // silently and lets focus leave.
                    if (getWaveLengthComboItemKey() != Properties.Resources.SC_ANY_WAVELENGTH || !string.IsNullOrEmpty(textBoxValue))
                    {
                        MessageBox.ShowWithKeypadNavigation(errMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if(!double.IsNaN(linkLossMax.Value))
                        {
                            // FormatLoss renders the last saved value. A NaN value leaves the box
                            // empty instead.
                            xtxtMaxLinkLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(linkLossMax.Value);
                        }
                        else
                        {
                            xtxtMaxLinkLoss.Text = string.Empty;
                        }
                        xtxtMaxLinkLoss.Focus();
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when Maximum Link ORL KeyPress.
        /// </summary>
        /// <param name="sender">
        /// object of type Object
        /// </param>
        /// <param name="e">
        /// object of type KeyPressEventArgs
        /// </param>
        /// <remarks>
        /// none
        /// </remarks>
        private void xtxtORLMax_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters keys for the ORL box, using the same paste and character rules as the other
            // boxes.
            validateCharacters(xtxtORLMax, Clipboard.GetText().Trim(), e);
        }

        /// <summary>
        /// Occurs when Maximum Link ORL Validating;  Handled by Sub Presenter
        /// </summary>
        /// 
        /// <param name="sender">
        /// Object of Type Object
        /// </param>
        /// 
        /// <param name="e">
        /// Cancel event args
        /// </param>
        /// 
        /// <remarks>None</remarks>
        private void xtxtORLMax_Validating(object sender, CancelEventArgs e)
        {
            string errMessage = string.Empty;
            // The element comes from the Tag set by SetLinkOrl.
            VariableDataElement<double> linkOrlMax = xtxtORLMax.Tag as VariableDataElement<double>;
            string textBoxValue = xtxtORLMax.Text;
            // Unlike the loss handlers, the wavelength and empty-text test wraps the whole
            // validation. With the any-wavelength option and an empty box, ValidateAndSaveData is
            // not called at all, so nothing is saved.
            if (getWaveLengthComboItemKey() != Properties.Resources.SC_ANY_WAVELENGTH || !string.IsNullOrEmpty(textBoxValue))
            {
                if (!cancelValidation())
                {
                    if (!linkOrlMax.ValidateAndSaveData(linkOrlMax, xtxtORLMax.Text, out errMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(errMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if(!double.IsNaN(linkOrlMax.Value))
                        {
                            // FormatOrl renders the last saved ORL, and a NaN value clears the
                            // box.
                            xtxtORLMax.Text = OtdrFormatter.CurrentFormatter.FormatOrl(linkOrlMax.Value);
                        }
                        else
                        {
                            xtxtORLMax.Text = string.Empty;
                        }
                        xtxtORLMax.Focus();
                        e.Cancel = true;
                    }
                }
            }
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Register the events.
        /// </summary>
        private void registerEvents()
        {
            // SetLinkLengthThreshold removes and re-adds this same handler. Removal matches by
            // delegate equality, so a new EventHandler for the same method detaches the one added
            // here.
            xcmbLength.SelectionChangeCommitted += new EventHandler(xcmbLength_SelectionChangeCommitted); 
            xtxtMinLength.KeyPress += new KeyPressEventHandler(xtxtMinLength_KeyPress);
            xtxtMaxLength.KeyPress += new KeyPressEventHandler(xtxtMaxLength_KeyPress);
            // Validating fires when focus leaves a box, and each handler cancels that move when
            // the typed text is rejected.
            xtxtMinLength.Validating += new CancelEventHandler(xtxtMinLength_Validating);
            xtxtMaxLength.Validating += new CancelEventHandler(xtxtMaxLength_Validating);
            xtxtORLMax.Validating += new CancelEventHandler(xtxtORLMax_Validating);
            xtxtORLMax.KeyPress += new KeyPressEventHandler(xtxtORLMax_KeyPress);
            xtxtMaxLinkLoss.Validating += new CancelEventHandler(xtxtMaxLinkLoss_Validating);
            xtxtMaxLinkLoss.KeyPress += new KeyPressEventHandler(xtxtMaxLinkLoss_KeyPress);
            xtxtLinkLossMin.Validating += new CancelEventHandler(xtxtLinkLossMin_Validating);
            xtxtLinkLossMin.KeyPress += new KeyPressEventHandler(xtxtLinkLossMin_KeyPress);
            xcmbLinkLoss.SelectionChangeCommitted += new EventHandler(xcmbLinkLoss_SelectionChangeCommitted);
            xcmbLinkORL.SelectionChangeCommitted += new EventHandler(xcmbLinkORL_SelectionChangeCommitted);
            xcmbWavelength.SelectionChangeCommitted += new EventHandler(xcmbWavelength_SelectionChangeCommitted);
            // The page-level handler is attached here and nowhere else, and ProcessCmdKey removes
            // it on Escape when the navigation zone is active.
            this.Validating += new CancelEventHandler(AnalysisSetupLinkThresholdView_Validating);
        }

        /// <summary>
        /// Validates the wavelength.
        /// </summary>
        /// <param name="xcmbWavelength">The XCMB wavelength.</param>
        private static void validateWavelength(XComboBox xcmbWavelength)
        {
            // Tag is only set when SetWavelength fills the combo with more than one option. With a
            // single option the guard skips the save.
            FixedDataElement<string> wavelength = xcmbWavelength.Tag as FixedDataElement<string>;
            string errorMessage = null;
            if (wavelength != null && xcmbWavelength.SelectedItem != null)
            {
                string item = xcmbWavelength.SelectedItem.ToString();
                // The displayed wavelength text is what gets validated and saved.
                if (!wavelength.ValidateAndSaveData(wavelength, item, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Validates the Filters
        /// </summary>
        /// <param name="filterCombo">
        /// Reference to the combo box to be validated.
        /// </param>
        private static void validateFilters(XComboBox filterCombo)
        {
            // Shared by the link loss and ORL activation combos. It does nothing until the combo's
            // Set* method has stored an element in Tag and an item is selected.
            FixedDataElement<string> filterSet = filterCombo.Tag as FixedDataElement<string>;
            string errorMessage = null;
            if (filterSet != null && filterCombo.SelectedItem != null)
            {
                string item = filterCombo.SelectedItem.ToString();
                if (!filterSet.ValidateAndSaveData(filterSet, item, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sets the value for the controls
        /// </summary>
        private void setControlLabels()
        {
            xbtnRestoreDefault.Text = Properties.Resources.BTN_RESTORE_DEFAULT;
            // Section labels are their resource text followed by the colon resource.
            xlblLength.Text = string.Format("{0}{1}", Properties.Resources.SC_LENGTH, Properties.Resources.SYMBOL_COLON);
            xlblMin.Text = Properties.Resources.SC_MIN;
            xlblMax.Text = Properties.Resources.SC_MAX;
            xlblLinkLoss.Text = string.Format("{0}{1}", Properties.Resources.SC_LINKLOSS, Properties.Resources.SYMBOL_COLON);
            xlblLinkORL.Text = string.Format("{0}{1}", Properties.Resources.SC_LINKORL, Properties.Resources.SYMBOL_COLON);
            xlblWavelength.Text = string.Format("{0}{1}", Properties.Resources.SC_WAVELENGTH, Properties.Resources.SYMBOL_COLON);
            // The length unit label comes from the stored DistanceUnit setting converted to text,
            // while formatted values use presenter.GetCurrentUnit().
            xlblLengthUnit.Text = Convert.ToString(Properties.Settings.Default.DistanceUnit);
            xlblWavelengthUnit.Text = Properties.Resources.UNIT_NM;
            // Link loss and ORL both show the dB unit resource.
            xlblLnkLossUnit.Text = Properties.Resources.UNIT_DB;
            xlblLinkOrlUnit.Text = Properties.Resources.UNIT_DB;
        }

        /// <summary>
        /// Validates the value entered in text boxes
        /// </summary>
        /// <param name="xtxtBox">
        /// XTextBox reference for which the input has to be validated.
        /// </param>
        /// <param name="clipBoardText">Clip Board Text</param>
        /// <param name="e">Key Press Event Args</param>
        /// <remarks>None</remarks>
        private void validateCharacters(KBXTextBox xtxtBox, string clipBoardText, KeyPressEventArgs e)
        {
            // Handles each key in one of three ways: a Ctrl+V paste, the culture's decimal
            // separator, or a character that is either blocked or accepted.
            string errMessage = string.Empty;
            // The element comes from the box's Tag, so the box's Set* method must have run before
            // the user types.
            VariableDataElement<double> elements = xtxtBox.Tag as VariableDataElement<double>;
            if (e.KeyChar == KEY_CHAR_CTRL_V)
            {
                // An empty clipboard makes Ctrl+V a no-op, because the key is marked handled and
                // nothing is validated.
                if (!string.IsNullOrEmpty(clipBoardText))
                {
                    presenter.IsKeyPressed = true;
                    // A paste is validated and saved into the element straight from the clipboard
                    // text. On success the box's Text is not changed by this method.
                    if (!elements.ValidateAndSaveData(elements, clipBoardText, out errMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(
                            errMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The element's Name selects the formatter used to put the last saved
                        // value back. These names match the ones used in SetFocusToElement, and
                        // any unknown name leaves the text unchanged.
                        switch (elements.Name)
                        {
                            case "LinkLengthMin":
                            case "LinkLengthMax":
                                // Distance values are formatted in the presenter's current unit,
                                // as in the Validating handlers.
                                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                                OtdrFormatter.CurrentFormatter.DistanceUnit = presenter.GetCurrentUnit();
                                xtxtBox.Text =
                                    OtdrFormatter.CurrentFormatter.FormatDistance(elements.Value);
                                break;
                            case "LinkLossMin":
                            case "LinkLossMax":
                                // NaN means no stored loss value, so the box is cleared.
                                if (!double.IsNaN(elements.Value))
                                {
                                    xtxtBox.Text =
                                        OtdrFormatter.CurrentFormatter.FormatLoss(elements.Value);
                                }
                                else
                                {
                                    xtxtBox.Text = string.Empty;
                                }
                                break;
                            case "LinkOrl":
                                if (!double.IsNaN(elements.Value))
                                {
                                    xtxtBox.Text =
                                        OtdrFormatter.CurrentFormatter.FormatOrl(elements.Value);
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
                        return;
                    }
                    else
                    {
                        // The clipboard is rewritten with the trimmed text, so " 12.5 " becomes
                        // "12.5" after a valid paste.
                        Clipboard.SetText(clipBoardText);
                    }
                    e.Handled = true;
                    return;
                }
                else
                {
                    // Every Ctrl+V ends here with the key marked handled, whether the paste was
                    // accepted, rejected or empty.
                    e.Handled = true;
                    return;
                }
            }

            // The current culture's decimal separator passes through before the punctuation test,
            // so "." under a culture that uses it is accepted even though it counts as
            // punctuation. It returns without setting IsKeyPressed.
            if(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.Contains(e.KeyChar.ToString()))
            {
                return;
            }
            


            // Letters, symbols, punctuation, whitespace, slash and minus are rejected, so a
            // negative sign cannot be typed. Digits and control keys fall through and are
            // accepted.
            if (char.IsLetter(e.KeyChar) || char.IsSymbol(e.KeyChar)
                || char.IsPunctuation(e.KeyChar) || char.IsWhiteSpace(e.KeyChar)
                || e.KeyChar == KEY_CHAR_F_SLASH || e.KeyChar == KEY_CHAR_MINUS)
            {
                // Backspace is exempt from the block, so deleting still works.
                if (e.KeyChar != KEY_CHAR_BACKSPACE)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Reached only by accepted keys, which mark the presenter's IsKeyPressed flag.
            presenter.IsKeyPressed = true;
        }

        /// <summary>
        /// Refreshes the element.
        /// </summary>
        /// <param name="dataElementState">State of the element.</param>
        /// <param name="elementTextBoxControl">The element text box control.</param>
        private static void refreshMinMaxElement(EDataElementState dataElementState, KBXTextBox elementTextBoxControl)
        {
            // Editable and Visible both enable the box, and Readonly disables it. Any other state
            // leaves Enabled unchanged.
            switch (dataElementState)
            {
                case EDataElementState.EDataElementStateEditable:
                    elementTextBoxControl.Enabled = true; break;
                case EDataElementState.EDataElementStateReadonly:
                    elementTextBoxControl.Enabled = false; break;
                case EDataElementState.Visible:
                    elementTextBoxControl.Enabled = true; break;
            }
        }

        /// <summary>
        /// Cancel Validation
        /// </summary>
        /// <returns></returns>
        private bool cancelValidation()
        {
            // Returns true only when the parent form is an AnalysisSetupDialogView that reports
            // closing. With no parent form the result is false.
            bool isClose = false;
            try
            {
                if (this.ParentForm != null)
                {
                    // With a parent of another type, the as cast yields null and the call throws,
                    // which the catch turns into false so validation proceeds.
                    isClose = (this.ParentForm as AnalysisSetupDialogView).CloseForCancelValidation();
                }
            }
            catch
            {
                // do nothing
            }
            return isClose;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// This method is the one that the parent (which could be the application shell if the page is top level
        /// or a page, dialog or MDI application shell itself) calls when it wants the child page to properly
        /// instantiate themselves.
        /// </summary>
        /// <param name="ID">
        /// Provides the given ID that the parent or coordinator gives the child page when asking it to 
        /// create itself. The pages and coordinators hold an array of these...
        /// </param>
        /// <param name="tag">
        /// Provides any extra info the parent/coordinator wishes to provide the child.
        /// </param>
        public override void OnCreateView(ViewID ID, Object tag)
        {
            // Base setup runs before the zone is configured.
            base.OnCreateView(ID, tag);

            // The zone's priority and activation manager come from the dialog's static workspace
            // root, which must exist before this page is created.
            navigableZone.ZonePriority = 2;
            navigableZone.ZoneActivationManager =
                   AnalysisSetupDialogView.analysisSetupDialogWorkspaceRoot.ZoneActivationManager;
        }

        #endregion

        /// <summary>
        /// Method to set the focus to the selected element
        /// </summary>
        /// <param name="element"></param>
        public void SetFocusToElement(string element)
        {
            // Keys are the data element names used by the presenter. Any other name, including
            // LinkOrl, leaves focus where it is.
            switch (element)
            {
                case "LinkLengthMax":
                    xtxtMaxLength.Focus();
                    break;
                case "LinkLossMax":
                    xtxtMaxLinkLoss.Focus();
                    break;
                case "LinkLengthMin":
                    xtxtMinLength.Focus();
                    break;
                case "LinkLossMin":
                    xtxtLinkLossMin.Focus();
                    break;
            }
        }

        /// <summary>
        /// Sets the restore default visibilty.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        public void SetRestoreDefaultVisibilty(bool visible)
        {
            // Only hides or shows the button. Its click handler stays attached.
            xbtnRestoreDefault.Visible = visible;
        }

        /// <summary>
        /// Sets the editable.
        /// </summary>
        /// <param name="editable">if set to <c>true</c> [editable].</param>
        public void SetEditable(bool editable)
        {
            // Every other combo and text box follows the editable flag.
            xcmbWavelength.Enabled = true; // the wavelength selection is always editable
            xcmbLength.Enabled = editable;
            xcmbLinkLoss.Enabled = editable;
            xcmbLinkORL.Enabled = editable;
            xtxtMinLength.Enabled = editable;
            xtxtMaxLength.Enabled = editable;
            xtxtMinLength.Enabled = editable;
            xtxtMaxLength.Enabled = editable;
            xtxtORLMax.Enabled = editable;
            xtxtORLMax.Enabled = editable;
            xtxtMaxLinkLoss.Enabled = editable;
            xtxtMaxLinkLoss.Enabled = editable;
            xtxtLinkLossMin.Enabled = editable;
            xtxtLinkLossMin.Enabled = editable;
        }

        /// <summary>
        /// Updates the UI for Link Length Activation.
        /// </summary>
        /// <param name="linkLengthThreshold">
        /// The link length activated.
        /// </param>
        public void SetLinkLengthThreshold(FixedDataElement<string> linkLengthThreshold)
        {
            // Detached while the list is rebuilt, and re-attached in finally so that the handler
            // comes back even if the dictionary lookup below throws.
            xcmbLength.SelectionChangeCommitted -= new EventHandler(xcmbLength_SelectionChangeCommitted);
            xcmbLength.Items.Clear();
            // Sizing the drop-down to the option count shows every option without scrolling.
            xcmbLength.MaxDropDownItems = ((Dictionary<string, object>)linkLengthThreshold.OptionsWithKeyValue).Count;
            try
            {
                // Items are the dictionary's display values in enumeration order.
                foreach (string keyItem in ((Dictionary<string, object>)linkLengthThreshold.OptionsWithKeyValue).Values)
                {
                    xcmbLength.Items.Add(keyItem);
                }
                // The element's Value is the dictionary key. For options keyed A and B with Value
                // B, B's display text is selected. A Value that is not a key throws before Tag is
                // assigned.
                xcmbLength.SelectedItem = ((Dictionary<string, object>)linkLengthThreshold.OptionsWithKeyValue)[linkLengthThreshold.Value].ToString();
                // Stored last, so xcmbLength_SelectionChangeCommitted only sees an element whose
                // current value is already displayed.
                xcmbLength.Tag = linkLengthThreshold;
            }
            finally
            {
                xcmbLength.SelectionChangeCommitted += new EventHandler(xcmbLength_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Updates the UI for Link Length Min.
        /// </summary>
        /// <param name="linkLengthMin">
        /// link length min.
        /// </param>
        public void SetLinkLengthMin(VariableDataElement<double> linkLengthMin)
        {
            // The shared formatter is configured with the presenter's unit before the stored
            // minimum is formatted for display.
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            OtdrFormatter.CurrentFormatter.DistanceUnit = presenter.GetCurrentUnit();
            string strVal = OtdrFormatter.CurrentFormatter.FormatDistance(linkLengthMin.Value);
            xtxtMinLength.Text = strVal;
            // Enabling follows the element's DataState through refreshMinMaxElement.
            refreshMinMaxElement(linkLengthMin.DataState, xtxtMinLength);
            xtxtMinLength.Tag = linkLengthMin;
            // The character limit depends on the current distance unit, for example 6 characters
            // for metres and 7 for kilometres.
            xtxtMinLength.MaxLength = calculateMaxLength(presenter.GetCurrentUnit());
        }

        /// <summary>
        /// Calculates the length of the max.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        private static int calculateMaxLength(Unit unit)
        {
            // Metres and kilofeet allow 6 characters, miles and kilometres 7. Any other unit
            // returns 0.
            int maxValue = 0;
            switch (unit)
            {
                case Unit.m:
                case Unit.kft:
                    maxValue = 6;
                    break;
                case Unit.mi:
                case Unit.km:
                    maxValue = 7;
                    break;
            }

            return maxValue;
        }

        /// <summary>
        /// Updates the UI for Link Length Max.
        /// </summary>
        /// <param name="linkLengthMax">
        /// The link length max.
        /// </param>
        public void SetLinkLengthMax(VariableDataElement<double> linkLengthMax)
        {
            // Same sequence as SetLinkLengthMin: format in the current unit, apply the data state,
            // store the element, then limit the length.
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            OtdrFormatter.CurrentFormatter.DistanceUnit = presenter.GetCurrentUnit();
            string strVal = OtdrFormatter.CurrentFormatter.FormatDistance(linkLengthMax.Value);
            xtxtMaxLength.Text = strVal;

            refreshMinMaxElement(linkLengthMax.DataState, xtxtMaxLength);
            xtxtMaxLength.Tag = linkLengthMax;
            xtxtMaxLength.MaxLength = calculateMaxLength(presenter.GetCurrentUnit());
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public override void DestroyView()
        {
            // The presenter is told the view is unloading before the base class tears the page
            // down.
            if (presenter != null)
            {
                presenter.ViewUnloaded();
            }
            base.DestroyView();
        }

        /// <summary>
        /// Updates the UI for Link Orl Activation.
        /// </summary>
        /// <param name="linkOrlActivation">
        /// The link Orl activated.
        /// </param>
        public void SetLinkOrlActivated(FixedDataElement<string> linkOrlActivation)
        {
            // Filled from the options dictionary's display values, without detaching the selection
            // handler as SetLinkLengthThreshold does.
            xcmbLinkORL.Items.Clear();
            foreach (string keyItem in ((Dictionary<string, object>)linkOrlActivation.OptionsWithKeyValue).Values)
            {
                xcmbLinkORL.Items.Add(keyItem);
            }
            // Selects the display text mapped to the element's Value key. A missing key throws
            // before Tag is set.
            xcmbLinkORL.SelectedItem = ((Dictionary<string, object>)linkOrlActivation.OptionsWithKeyValue)[linkOrlActivation.Value].ToString();
            xcmbLinkORL.Tag = linkOrlActivation;
        }

        /// <summary>
        /// Updates the UI for Link Orl.
        /// </summary>
        /// <param name="linkOrl">
        /// The link Orl.
        /// </param>
        public void SetLinkOrl(VariableDataElement<double> linkOrl)
        {         
            // Cleared first, then replaced by the formatted value unless the stored ORL is NaN.
            xtxtORLMax.Text = string.Empty;

            if (!double.IsNaN(linkOrl.Value))
            {
                xtxtORLMax.Text = OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl.Value);
            }
            else
            {
                xtxtORLMax.Text = string.Empty;
            }

            // The ORL validator and key filter both read the element back from this Tag.
            xtxtORLMax.Tag = linkOrl;

            // Enabled is changed only when the presenter reports the data as editable. Otherwise
            // it keeps whatever SetEditable last set.
            if (presenter.IsDataEditable)
            {
                if (linkOrl.DataState.Equals(EDataElementState.EDataElementStateEditable))
                {
                    xtxtORLMax.Enabled = true;
                }
                else
                {
                    xtxtORLMax.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Updates the UI for Link Loss Activation.
        /// </summary>
        /// <param name="linkLossActivation">
        /// The link loss activated.
        /// </param>
        public void SetLinkLossActivated(FixedDataElement<string> linkLossActivation)
        {
            // Filled from the options dictionary's display values, the same way as the ORL
            // activation combo.
            xcmbLinkLoss.Items.Clear();
            foreach (string keyItem in ((Dictionary<string, object>)linkLossActivation.OptionsWithKeyValue).Values)
            {
                xcmbLinkLoss.Items.Add(keyItem);
            }
            // Selects the display text for the element's Value key, which must exist in the
            // dictionary.
            xcmbLinkLoss.SelectedItem = ((Dictionary<string, object>)linkLossActivation.OptionsWithKeyValue)[linkLossActivation.Value].ToString();
            xcmbLinkLoss.Tag = linkLossActivation;
        }

        /// <summary>
        /// Updates the UI for Minimum Link Loss.
        /// </summary>
        /// <param name="minLinkLoss">
        /// The Minimum link loss.
        /// </param>
        public void SetMinLinkLoss(VariableDataElement<double> minLinkLoss)
        {
            // A NaN minimum loss is shown as an empty box.
            xtxtLinkLossMin.Text = string.Empty;
            if (!double.IsNaN(minLinkLoss.Value))
            {
                xtxtLinkLossMin.Text =
                    OtdrFormatter.CurrentFormatter.FormatLoss(minLinkLoss.Value);
            }
            else
            {
                xtxtLinkLossMin.Text = string.Empty;
            }

            xtxtLinkLossMin.Tag = minLinkLoss;

            // Only the Editable state enables the box, and only while the presenter allows
            // editing.
            if (presenter.IsDataEditable)
            {
                if (minLinkLoss.DataState.Equals(EDataElementState.EDataElementStateEditable))
                {
                    xtxtLinkLossMin.Enabled = true;
                }
                else
                {
                    xtxtLinkLossMin.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Updates the UI for Maximum Link Loss.
        /// </summary>
        /// <param name="maxLinkLoss">
        /// The Maximum link loss.
        /// </param>
        public void SetMaxLinkLoss(VariableDataElement<double> maxLinkLoss)
        {
            // A NaN maximum loss is shown as an empty box.
            xtxtMaxLinkLoss.Text = string.Empty;
            if (!double.IsNaN(maxLinkLoss.Value))
            {
                xtxtMaxLinkLoss.Text =
                    OtdrFormatter.CurrentFormatter.FormatLoss(maxLinkLoss.Value);
            }
            else
            {
                xtxtMaxLinkLoss.Text = string.Empty;
            }

            xtxtMaxLinkLoss.Tag = maxLinkLoss;

            // Only the Editable state enables the box, and only while the presenter allows
            // editing.
            if (presenter.IsDataEditable)
            {
                if (maxLinkLoss.DataState.Equals(EDataElementState.EDataElementStateEditable))
                {
                    xtxtMaxLinkLoss.Enabled = true;
                }
                else
                {
                    xtxtMaxLinkLoss.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Updates the UI for Wavelength.
        /// </summary>
        /// <param name="wavelengthSupported">
        /// The wavelength supported.
        /// </param>
        public void SetWavelength(FixedDataElement<string> wavelengthSupported)
        {
            // Stored before branching, so getWaveLengthComboItemKey sees the element whichever way
            // the wavelength is shown.
            wavelengthListValues = wavelengthSupported;
            // With a single option the combo is hidden and a label shows the value followed by the
            // nm unit, so a Value X reads "X nm" and the separate unit label is hidden.
            if (wavelengthSupported.Options.Count == 1)
            {
                xcmbWavelength.Visible = false;
                xlblSelectedWavelength.Text = (this.wavelengthListValues.Value + " "  + Properties.Resources.UNIT_NM);
                xlblSelectedWavelength.Visible = true;
                xlblWavelengthUnit.Visible = false;
            }
            else
            {
                xcmbWavelength.Items.Clear();
                foreach (string keyItem in wavelengthSupported.Options)
                {
                    xcmbWavelength.Items.Add(keyItem);
                }
                // The element's Value must be one of Options. Otherwise IndexOf returns -1 and the
                // indexer throws.
                xcmbWavelength.SelectedItem = wavelengthSupported.Options[wavelengthSupported.Options.IndexOf(wavelengthSupported.Value)];
                // Tag is assigned only in this multi-option branch, which is what
                // validateWavelength checks for.
                xcmbWavelength.Tag = wavelengthSupported;
                xlblWavelengthUnit.Visible = true;
                xcmbWavelength.Visible = true;
                xlblSelectedWavelength.Visible = false;
            }
        }

        /// <summary>
        /// Processes a command key.
        /// </summary>
        /// <param name="msg">A <see cref="T:System.Windows.Forms.Message"></see>, passed by reference, that represents the window message to process.</param>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys"></see> values that represents the key to process.</param>
        /// <returns>
        /// true if the character was processed by the control; otherwise, false.
        /// </returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only Escape is intercepted. Every other key goes to the base class.
            if (keyData == Keys.Escape)
            {
                if (ActiveControl == navigableZone)
                {
                    // With the navigation zone active, Escape detaches the page-level validator so
                    // the presenter checks do not run. registerEvents is the only place it is
                    // attached.
                    this.Validating -= new CancelEventHandler(AnalysisSetupLinkThresholdView_Validating);
                }

                else if (ActiveControl is TextBox)
                {
                    TextBox textBox = ActiveControl as TextBox;
                    // The names compared here are the designer Name values of the threshold boxes,
                    // and each box's own Set* method is re-run from its Tag.
                    if (textBox.Name == "xtxtMinLength")
                    {
                        // Re-running the setter overwrites the typed text with the stored value
                        // and refreshes the format, enabled state and length limit.
                        SetLinkLengthMin(textBox.Tag as VariableDataElement<double>);
                    }
                    else if (textBox.Name == "xtxtMaxLength")
                    {
                        SetLinkLengthMax(textBox.Tag as VariableDataElement<double>);
                    }
                    else if (textBox.Name == "xtxtORLMax")
                    {
                        SetLinkOrl(textBox.Tag as VariableDataElement<double>);
                    }
                    else if (textBox.Name == "xtxtLinkLossMin")
                    {
                        SetMinLinkLoss(textBox.Tag as VariableDataElement<double>);
                    }
                    else if (textBox.Name == "xtxtMaxLinkLoss")
                    {
                        SetMaxLinkLoss(textBox.Tag as VariableDataElement<double>);
                    }
                    // Restores the saved value so that no error message box is shown
                    return false;
                }
            }
            // Keys not handled above, including Escape when neither branch matched, go to normal
            // processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }


        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// Value which indicate the resources need to dispose.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only disposes the components container when disposing. The base call then releases
            // the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for component Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisSetupLinkThresholdView));
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xlblSelectedWavelength = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblWavelengthUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblLength = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblMin = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblLinkOrlUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblWavelength = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblLnkLossUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xlblMax = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xcmbLength = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.xtxtMaxLength = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.cntMenuTest = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.xlblLinkORL = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtMinLength = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xtxtORLMax = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xlblLinkLoss = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xtxtMaxLinkLoss = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xbtnRestoreDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xtxtLinkLossMin = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
            this.xlblLengthUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xcmbWavelength = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.xcmbLinkLoss = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.xcmbLinkORL = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.Controls.Add(this.xlblSelectedWavelength);
            this.navigableZone.Controls.Add(this.xlblWavelengthUnit);
            this.navigableZone.Controls.Add(this.xlblLength);
            this.navigableZone.Controls.Add(this.xlblMin);
            this.navigableZone.Controls.Add(this.xlblLinkOrlUnit);
            this.navigableZone.Controls.Add(this.xlblWavelength);
            this.navigableZone.Controls.Add(this.xlblLnkLossUnit);
            this.navigableZone.Controls.Add(this.xlblMax);
            this.navigableZone.Controls.Add(this.xcmbLength);
            this.navigableZone.Controls.Add(this.xtxtMaxLength);
            this.navigableZone.Controls.Add(this.xlblLinkORL);
            this.navigableZone.Controls.Add(this.xtxtMinLength);
            this.navigableZone.Controls.Add(this.xtxtORLMax);
            this.navigableZone.Controls.Add(this.xlblLinkLoss);
            this.navigableZone.Controls.Add(this.xtxtMaxLinkLoss);
            this.navigableZone.Controls.Add(this.xbtnRestoreDefault);
            this.navigableZone.Controls.Add(this.xtxtLinkLossMin);
            this.navigableZone.Controls.Add(this.xlblLengthUnit);
            this.navigableZone.Controls.Add(this.xcmbWavelength);
            this.navigableZone.Controls.Add(this.xcmbLinkLoss);
            this.navigableZone.Controls.Add(this.xcmbLinkORL);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xlblSelectedWavelength
            // 
            this.xlblSelectedWavelength.AccessibleDescription = null;
            this.xlblSelectedWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblSelectedWavelength, "xlblSelectedWavelength");
            this.xlblSelectedWavelength.AvsRegistrationName = null;
            this.xlblSelectedWavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblSelectedWavelength.Font = null;
            this.xlblSelectedWavelength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblSelectedWavelength.Name = "xlblSelectedWavelength";
            // 
            // xlblWavelengthUnit
            // 
            this.xlblWavelengthUnit.AccessibleDescription = null;
            this.xlblWavelengthUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblWavelengthUnit, "xlblWavelengthUnit");
            this.xlblWavelengthUnit.AvsRegistrationName = null;
            this.xlblWavelengthUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblWavelengthUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblWavelengthUnit.Name = "xlblWavelengthUnit";
            // 
            // xlblLength
            // 
            this.xlblLength.AccessibleDescription = null;
            this.xlblLength.AccessibleName = null;
            resources.ApplyResources(this.xlblLength, "xlblLength");
            this.xlblLength.AvsRegistrationName = null;
            this.xlblLength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblLength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblLength.Name = "xlblLength";
            // 
            // xlblMin
            // 
            this.xlblMin.AccessibleDescription = null;
            this.xlblMin.AccessibleName = null;
            resources.ApplyResources(this.xlblMin, "xlblMin");
            this.xlblMin.AvsRegistrationName = null;
            this.xlblMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblMin.Name = "xlblMin";
            // 
            // xlblLinkOrlUnit
            // 
            this.xlblLinkOrlUnit.AccessibleDescription = null;
            this.xlblLinkOrlUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblLinkOrlUnit, "xlblLinkOrlUnit");
            this.xlblLinkOrlUnit.AvsRegistrationName = null;
            this.xlblLinkOrlUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblLinkOrlUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblLinkOrlUnit.Name = "xlblLinkOrlUnit";
            // 
            // xlblWavelength
            // 
            this.xlblWavelength.AccessibleDescription = null;
            this.xlblWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblWavelength, "xlblWavelength");
            this.xlblWavelength.AvsRegistrationName = null;
            this.xlblWavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblWavelength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblWavelength.Name = "xlblWavelength";
            // 
            // xlblLnkLossUnit
            // 
            this.xlblLnkLossUnit.AccessibleDescription = null;
            this.xlblLnkLossUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblLnkLossUnit, "xlblLnkLossUnit");
            this.xlblLnkLossUnit.AvsRegistrationName = null;
            this.xlblLnkLossUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblLnkLossUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblLnkLossUnit.Name = "xlblLnkLossUnit";
            // 
            // xlblMax
            // 
            this.xlblMax.AccessibleDescription = null;
            this.xlblMax.AccessibleName = null;
            resources.ApplyResources(this.xlblMax, "xlblMax");
            this.xlblMax.AvsRegistrationName = null;
            this.xlblMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblMax.Name = "xlblMax";
            // 
            // xcmbLength
            // 
            this.xcmbLength.AccessibleDescription = null;
            this.xcmbLength.AccessibleName = null;
            resources.ApplyResources(this.xcmbLength, "xcmbLength");
            this.xcmbLength.AvsRegistrationName = null;
            this.xcmbLength.BackColor = System.Drawing.Color.White;
            this.xcmbLength.BackgroundImage = null;
            this.xcmbLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcmbLength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xcmbLength.FormattingEnabled = true;
            this.xcmbLength.Items.AddRange(new object[] {
            resources.GetString("xcmbLength.Items"),
            resources.GetString("xcmbLength.Items1"),
            resources.GetString("xcmbLength.Items2")});
            this.xcmbLength.Name = "xcmbLength";
            // 
            // xtxtMaxLength
            // 
            this.xtxtMaxLength.AccessibleDescription = null;
            this.xtxtMaxLength.AccessibleName = null;
            resources.ApplyResources(this.xtxtMaxLength, "xtxtMaxLength");
            this.xtxtMaxLength.AvsRegistrationName = null;
            this.xtxtMaxLength.BackgroundImage = null;
            this.xtxtMaxLength.ContextMenuStrip = this.cntMenuTest;
            this.xtxtMaxLength.IsNumberOnly = false;
            this.xtxtMaxLength.IsSetPositionManual = false;
            this.xtxtMaxLength.Name = "xtxtMaxLength";
            this.xtxtMaxLength.TextInputManager = null;
            this.xtxtMaxLength.XKeyboardPosition = 0;
            this.xtxtMaxLength.YKeyboardPosition = 0;
            // 
            // cntMenuTest
            // 
            this.cntMenuTest.AccessibleDescription = null;
            this.cntMenuTest.AccessibleName = null;
            resources.ApplyResources(this.cntMenuTest, "cntMenuTest");
            this.cntMenuTest.BackgroundImage = null;
            this.cntMenuTest.Font = null;
            this.cntMenuTest.Name = "cntMenuTest";
            // 
            // xlblLinkORL
            // 
            this.xlblLinkORL.AccessibleDescription = null;
            this.xlblLinkORL.AccessibleName = null;
            resources.ApplyResources(this.xlblLinkORL, "xlblLinkORL");
            this.xlblLinkORL.AvsRegistrationName = null;
            this.xlblLinkORL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblLinkORL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblLinkORL.Name = "xlblLinkORL";
            // 
            // xtxtMinLength
            // 
            this.xtxtMinLength.AccessibleDescription = null;
            this.xtxtMinLength.AccessibleName = null;
            resources.ApplyResources(this.xtxtMinLength, "xtxtMinLength");
            this.xtxtMinLength.AvsRegistrationName = null;
            this.xtxtMinLength.BackgroundImage = null;
            this.xtxtMinLength.ContextMenuStrip = this.cntMenuTest;
            this.xtxtMinLength.IsNumberOnly = false;
            this.xtxtMinLength.IsSetPositionManual = false;
            this.xtxtMinLength.Name = "xtxtMinLength";
            this.xtxtMinLength.TextInputManager = null;
            this.xtxtMinLength.XKeyboardPosition = 0;
            this.xtxtMinLength.YKeyboardPosition = 0;
            // 
            // xtxtORLMax
            // 
            this.xtxtORLMax.AccessibleDescription = null;
            this.xtxtORLMax.AccessibleName = null;
            resources.ApplyResources(this.xtxtORLMax, "xtxtORLMax");
            this.xtxtORLMax.AvsRegistrationName = null;
            this.xtxtORLMax.BackgroundImage = null;
            this.xtxtORLMax.ContextMenuStrip = this.cntMenuTest;
            this.xtxtORLMax.IsNumberOnly = false;
            this.xtxtORLMax.IsSetPositionManual = false;
            this.xtxtORLMax.Name = "xtxtORLMax";
            this.xtxtORLMax.TextInputManager = null;
            this.xtxtORLMax.XKeyboardPosition = 0;
            this.xtxtORLMax.YKeyboardPosition = 0;
            // 
            // xlblLinkLoss
            // 
            this.xlblLinkLoss.AccessibleDescription = null;
            this.xlblLinkLoss.AccessibleName = null;
            resources.ApplyResources(this.xlblLinkLoss, "xlblLinkLoss");
            this.xlblLinkLoss.AvsRegistrationName = null;
            this.xlblLinkLoss.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblLinkLoss.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblLinkLoss.Name = "xlblLinkLoss";
            // 
            // xtxtMaxLinkLoss
            // 
            this.xtxtMaxLinkLoss.AccessibleDescription = null;
            this.xtxtMaxLinkLoss.AccessibleName = null;
            resources.ApplyResources(this.xtxtMaxLinkLoss, "xtxtMaxLinkLoss");
            this.xtxtMaxLinkLoss.AvsRegistrationName = null;
            this.xtxtMaxLinkLoss.BackgroundImage = null;
            this.xtxtMaxLinkLoss.ContextMenuStrip = this.cntMenuTest;
            this.xtxtMaxLinkLoss.IsNumberOnly = false;
            this.xtxtMaxLinkLoss.IsSetPositionManual = false;
            this.xtxtMaxLinkLoss.Name = "xtxtMaxLinkLoss";
            this.xtxtMaxLinkLoss.TextInputManager = null;
            this.xtxtMaxLinkLoss.XKeyboardPosition = 0;
            this.xtxtMaxLinkLoss.YKeyboardPosition = 0;
            // 
            // xbtnRestoreDefault
            // 
            this.xbtnRestoreDefault.AccessibleDescription = null;
            this.xbtnRestoreDefault.AccessibleName = null;
            resources.ApplyResources(this.xbtnRestoreDefault, "xbtnRestoreDefault");
            this.xbtnRestoreDefault.AvsRegistrationName = null;
            this.xbtnRestoreDefault.BackgroundImage = null;
            this.xbtnRestoreDefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnRestoreDefault.Name = "xbtnRestoreDefault";
            this.xbtnRestoreDefault.RepeatKeyboardClick = false;
            this.xbtnRestoreDefault.RepeatMouseClick = false;
            this.xbtnRestoreDefault.UseVisualStyleBackColor = true;
            this.xbtnRestoreDefault.Click += new System.EventHandler(this.xbtnRestoreDefault_Click);
            // 
            // xtxtLinkLossMin
            // 
            this.xtxtLinkLossMin.AccessibleDescription = null;
            this.xtxtLinkLossMin.AccessibleName = null;
            resources.ApplyResources(this.xtxtLinkLossMin, "xtxtLinkLossMin");
            this.xtxtLinkLossMin.AvsRegistrationName = null;
            this.xtxtLinkLossMin.BackgroundImage = null;
            this.xtxtLinkLossMin.ContextMenuStrip = this.cntMenuTest;
            this.xtxtLinkLossMin.IsNumberOnly = false;
            this.xtxtLinkLossMin.IsSetPositionManual = false;
            this.xtxtLinkLossMin.Name = "xtxtLinkLossMin";
            this.xtxtLinkLossMin.TextInputManager = null;
            this.xtxtLinkLossMin.XKeyboardPosition = 0;
            this.xtxtLinkLossMin.YKeyboardPosition = 0;
            // 
            // xlblLengthUnit
            // 
            this.xlblLengthUnit.AccessibleDescription = null;
            this.xlblLengthUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblLengthUnit, "xlblLengthUnit");
            this.xlblLengthUnit.AvsRegistrationName = null;
            this.xlblLengthUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblLengthUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblLengthUnit.Name = "xlblLengthUnit";
            // 
            // xcmbWavelength
            // 
            this.xcmbWavelength.AccessibleDescription = null;
            this.xcmbWavelength.AccessibleName = null;
            resources.ApplyResources(this.xcmbWavelength, "xcmbWavelength");
            this.xcmbWavelength.AvsRegistrationName = null;
            this.xcmbWavelength.BackColor = System.Drawing.Color.White;
            this.xcmbWavelength.BackgroundImage = null;
            this.xcmbWavelength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcmbWavelength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xcmbWavelength.FormattingEnabled = true;
            this.xcmbWavelength.Items.AddRange(new object[] {
            resources.GetString("xcmbWavelength.Items"),
            resources.GetString("xcmbWavelength.Items1")});
            this.xcmbWavelength.Name = "xcmbWavelength";
            // 
            // xcmbLinkLoss
            // 
            this.xcmbLinkLoss.AccessibleDescription = null;
            this.xcmbLinkLoss.AccessibleName = null;
            resources.ApplyResources(this.xcmbLinkLoss, "xcmbLinkLoss");
            this.xcmbLinkLoss.AvsRegistrationName = null;
            this.xcmbLinkLoss.BackColor = System.Drawing.Color.White;
            this.xcmbLinkLoss.BackgroundImage = null;
            this.xcmbLinkLoss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcmbLinkLoss.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xcmbLinkLoss.FormattingEnabled = true;
            this.xcmbLinkLoss.Items.AddRange(new object[] {
            resources.GetString("xcmbLinkLoss.Items"),
            resources.GetString("xcmbLinkLoss.Items1"),
            resources.GetString("xcmbLinkLoss.Items2")});
            this.xcmbLinkLoss.Name = "xcmbLinkLoss";
            // 
            // xcmbLinkORL
            // 
            this.xcmbLinkORL.AccessibleDescription = null;
            this.xcmbLinkORL.AccessibleName = null;
            resources.ApplyResources(this.xcmbLinkORL, "xcmbLinkORL");
            this.xcmbLinkORL.AvsRegistrationName = null;
            this.xcmbLinkORL.BackColor = System.Drawing.Color.White;
            this.xcmbLinkORL.BackgroundImage = null;
            this.xcmbLinkORL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xcmbLinkORL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xcmbLinkORL.FormattingEnabled = true;
            this.xcmbLinkORL.Items.AddRange(new object[] {
            resources.GetString("xcmbLinkORL.Items"),
            resources.GetString("xcmbLinkORL.Items1"),
            resources.GetString("xcmbLinkORL.Items2")});
            this.xcmbLinkORL.Name = "xcmbLinkORL";
            // 
            // AnalysisSetupLinkThresholdView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Name = "AnalysisSetupLinkThresholdView";
            this.navigableZone.ResumeLayout(false);
            this.navigableZone.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
