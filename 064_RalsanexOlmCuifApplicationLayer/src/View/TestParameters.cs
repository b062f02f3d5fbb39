/*
 * Shows the OLM test parameters page: a port selector, a wavelength selector, launch and receive
 * fiber length check boxes with their length text boxes, and a button that opens the calibration
 * dialog. The presenter fills the page through the public set and update callbacks. Each callback
 * stores the presenter's data element in the matching control's Tag, and later user input is
 * validated and saved against that stored element with ValidateAndSaveData. While a callback
 * writes a value, it detaches the control's change handler so the write does not loop back to the
 * presenter. Controls are registered with the IUIManager as acquisition controls in OnLoad and
 * removed in DestroyView, and check box changes add or remove the matching text box between those
 * two points.
 */
using System;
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
using Ralsanex.Kernos.UI.Framework.Controls;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// Page that implements the MVP view contract for test parameters. Its presenter is injected
    /// through MvpPresenter and must be set before any user event or presenter callback runs,
    /// because almost every handler calls testParametersPresenter.
    /// </summary>
    public class TestParameters : Page, IMvpViewTestParameters
    {
        #region Private Member Variables

        /// <summary>
        /// KeyPress reports Ctrl+V as control character 22. validateCharacters uses this to choose
        /// the paste path.
        /// </summary>
        private const int KEY_CHAR_CTRL_V = 22;
        private const int KEY_CHAR_COMMA = 44;
        /// <summary>
        /// The slash and minus constants are rejected explicitly in the keypad path of
        /// validateCharacters, next to the general letter, symbol, punctuation and whitespace
        /// checks.
        /// </summary>
        private const int KEY_CHAR_F_SLASH = 47;
        private const int KEY_CHAR_MINUS = 45;
        /// <summary>
        /// Backspace is exempt from the final rejection in validateCharacters, so it is never
        /// marked as handled there.
        /// </summary>
        private const int KEY_CHAR_BACKSPACE = 8;
        private const int KEY_CHAR_DOT = 46;
        /// <summary>
        /// Holds the presenter after the as cast in MvpPresenter. An object that does not implement
        /// IMvpPresenterTestParameters leaves this field null.
        /// </summary>
        private IMvpPresenterTestParameters testParametersPresenter;
        #endregion
        #region Constructors
        /// <summary>
        /// InitializeComponent must run first, because setLabels, setCheckBoxesText and the handler
        /// wiring all use the controls it creates. The designer checks xchkLaunchFiberLen before
        /// the CheckedChanged handler is attached, so construction never calls into the
        /// still-missing presenter.
        /// </summary>
        public TestParameters()
        {
            InitializeComponent();
            setLabels();
            setCheckBoxesText();
            
         
           
            #region Control Visibility

            // Only visibility is fixed here. setMeasureButtonState decides whether the button is
            // enabled and registered.
            xbtnCalibrateFiber.Visible = true;
             
            #endregion

            #region Event Handler Initialization

            // SelectionChangeCommitted is raised only when the user commits a choice, not when
            // code sets SelectedItem. The presenter callbacks can therefore fill the combos
            // without triggering a save.
            xcmbPort.SelectionChangeCommitted += new EventHandler(xcmbPort_SelectionChangeCommitted);
            xcmbOlmWavelength.SelectionChangeCommitted += new EventHandler(xcmbOlmWavelength_SelectionChangeCommitted);

            // Check box changes push the activation state to the presenter and add or remove the
            // matching text box from the UI manager.
            xchkLaunchFiberLen.CheckedChanged += new System.EventHandler(xchkLaunchFiberLen_CheckedChanged);
            xchkReceiveFiberLen.CheckedChanged += new System.EventHandler(xchkReceiveFiberLen_CheckedChanged);

            // KeyPress filters single keystrokes and paste. Validating checks the whole text when
            // focus leaves the box.
            this.xtxtReceiveFiberLen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(xtxtReceiveFiberLen_KeyPress);
            xtxtReceiveFiberLen.Validating += new System.ComponentModel.CancelEventHandler(xtxtReceiveFiberLen_Validating); 
            this.xtxtLaunchFiberLen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(xtxtLaunchFiberLen_KeyPress);
            xtxtLaunchFiberLen.Validating += new System.ComponentModel.CancelEventHandler(xtxtLaunchFiberLen_Validating);                             
            #endregion

            //With the current look and feel removing this label will usually result in the others
            //labels being set to a shorter length which doesn't look the best, would need to re-work the labels layout to fix it at wont
            //look presentable like that.
            xlblWavelength.Visible = false;  
            // Fills the host container so the page takes the whole area it is placed in.
            Dock = DockStyle.Fill;
        }
        #endregion

        #region IMvpView Members

        /// <summary>
        /// Returns the page itself as the control that the MVP framework hosts.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public IMvpPresenter MvpPresenter
        {
            // The setter casts with as, so a presenter of the wrong type is stored as null rather
            // than causing an exception here.
            set { this.testParametersPresenter = value as IMvpPresenterTestParameters; }
            get { return testParametersPresenter; }
        }

        #endregion

        #region Event Handlers - Validating
        /// <summary>
        /// Validating Handler for the LaunchFiberLength text box.
        /// </summary>        
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtxtLaunchFiberLen_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage = string.Empty;
            // The Tag is set only by SetLaunchFiberValue, so that callback must run before the box
            // can validate.
            VariableDataElement<double> dataElementtoValidate = xtxtLaunchFiberLen.Tag as VariableDataElement<double>;
            
            // Validate and save the data entered by the user.
            if (dataElementtoValidate.ValidateAndSaveData(dataElementtoValidate, xtxtLaunchFiberLen.Text, out errorMessage) != true)
            {                
                // Show the User the Validation error.
                MessageBox.ShowWithKeypadNavigation(errorMessage, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // On failure, the text is rebuilt from the element's saved Value in the
                // presenter's current unit. This discards the rejected input. The settings are
                // written on the shared OtdrFormatter.CurrentFormatter, so they also affect any
                // other formatting done through it afterwards.
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                OtdrFormatter.CurrentFormatter.DistanceUnit = testParametersPresenter.GetCurrentUnit();
                xtxtLaunchFiberLen.Text = OtdrFormatter.CurrentFormatter.FormatDistance(dataElementtoValidate.Value);
                xtxtLaunchFiberLen.Focus();
                // Cancelling keeps focus in the box, so the user cannot leave until the text
                // validates or is reset.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Validating Handler for the ReceiveFiberLength text box.
        /// </summary>        
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtxtReceiveFiberLen_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage = string.Empty;
            // Works the same way as the launch handler, but the element comes from the Tag that
            // SetRecieveFiberValue stores.
            VariableDataElement<double> dataElementtoValidate = xtxtReceiveFiberLen.Tag as VariableDataElement<double>;
                                  
            // Validate and save the data entered by the user.
            if (dataElementtoValidate.ValidateAndSaveData(dataElementtoValidate, xtxtReceiveFiberLen.Text, out errorMessage) != true)
            {             
                // Show the User the Validation error.
                MessageBox.ShowWithKeypadNavigation(errorMessage, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);            
                //Reset the Text to the current value.
          
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                // Uses the same unit as the display label, so the reset text matches what
                // SetRecieveFiberValue would show.
                OtdrFormatter.CurrentFormatter.DistanceUnit = testParametersPresenter.GetCurrentUnit();
                xtxtReceiveFiberLen.Text = OtdrFormatter.CurrentFormatter.FormatDistance(dataElementtoValidate.Value);
                xtxtReceiveFiberLen.Focus();
                // Cancelling holds focus in the receive box after its text has been restored.
                e.Cancel = true;
               
            }
        }
        #endregion
        #region Event Handlers - KeyPress
        /// <summary>
        /// The clipboard is read and trimmed on every keystroke, not only on Ctrl+V, because
        /// validateCharacters takes the text as an argument. Clipboard.GetText returns an empty
        /// string when the clipboard holds no text.
        /// </summary>
        private void xtxtLaunchFiberLen_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            validateCharacters(xtxtLaunchFiberLen, Clipboard.GetText().Trim(), e);
            
        }
        /// <summary>
        /// Shares the same character filter as the launch box, applied against the receive box's
        /// Tag element.
        /// </summary>
        private void xtxtReceiveFiberLen_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            validateCharacters(xtxtReceiveFiberLen, Clipboard.GetText().Trim(), e);
        }
        #endregion

        #region Event Handlers - CheckChanged
        /// <summary>
        /// Handler for the Checked State change evetn for the check box used for Receive Fiber.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xchkReceiveFiberLen_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter is told first. Registration and the measure button state then follow
            // the new Checked value.
            testParametersPresenter.UpdateRecieveFiberActivationState(xchkReceiveFiberLen.Checked);

            if (xchkReceiveFiberLen.Checked)
            {
                // A text box is registered only while its check box is checked, which keeps the
                // rule used by registerDeregisterControlsFromUIManager.
                WorkContext.Services.GetService<IUIManager>().RegisterAcquisitionControls(xtxtReceiveFiberLen);
            }
            else
            {
                WorkContext.Services.GetService<IUIManager>().DeRegisterAcquisitionControls(xtxtReceiveFiberLen);                
            }
            // With both check boxes cleared, this disables and deregisters the calibrate button.
            setMeasureButtonState();
        }

        /// <summary>
        /// Handler for the Checked State change evetn for the check box used for Launch Fiber.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xchkLaunchFiberLen_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the receive handler for the launch fiber: update the presenter, then
            // registration, then the button state.
            testParametersPresenter.UpdateLaunchFiberActivationState(xchkLaunchFiberLen.Checked);

            if (xchkLaunchFiberLen.Checked)
            {
                WorkContext.Services.GetService<IUIManager>().RegisterAcquisitionControls(xtxtLaunchFiberLen);
            }
            else
            {
                WorkContext.Services.GetService<IUIManager>().DeRegisterAcquisitionControls(xtxtLaunchFiberLen);                
            }
            // Turning the launch box back on re-enables the calibrate button even if the receive
            // box is cleared.
            setMeasureButtonState();
            
        }
        #endregion

        #region Event Handlers - SelectionChangeCommitted
        /// <summary>
        /// Event handler for Wavelength selection change.
        /// </summary>        
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xcmbOlmWavelength_SelectionChangeCommitted(object sender,System. EventArgs e)
        {
            // The Tag is set by setOlmWavelengthFilter only when the combo is in use. Until then
            // the null check makes this handler do nothing.
            FixedDataElement<string> _wavelengthFilter = xcmbOlmWavelength.Tag as FixedDataElement<string>;
            string errorMessage = null;
            
            if (_wavelengthFilter != null && xcmbOlmWavelength.SelectedItem!=null)
            {
                // The cast to string holds because the combo is filled only with strings from the
                // filter's Options.
                string selectedWavelength=(string)xcmbOlmWavelength.SelectedItem;

                // Validate &  Save the selected wavelength.
                if (_wavelengthFilter.ValidateAndSaveData(_wavelengthFilter, selectedWavelength, out errorMessage) != true)
                {
                    // Show the error to the user.
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);                    
                }
            }
        }
        /// <summary>
        /// Event handler for Port selection change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xcmbPort_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // The port element is stored in the Tag only when setPortFilter found more than one
            // option.
            FixedDataElement<OLMTestParameters.EPort> _portFilter = xcmbPort.Tag as FixedDataElement<OLMTestParameters.EPort>;
            string errorMessage = null;
            
            if (_portFilter != null && xcmbPort.SelectedItem!=null)
            {
                // The selected item is the display string from OptionsWithKeyValue.Values, and
                // ValidateAndSaveData receives it as text.
                string selectedPort=(string)xcmbPort.SelectedItem;

                // Validate &  Save the selected port
                if (_portFilter.ValidateAndSaveData(_portFilter, selectedPort, out errorMessage) != true)
                {
                    // Show the error to the user.
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);                    
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handles two cases. For Ctrl+V, the whole trimmed clipboard text is validated as a value.
        /// For any other key, single characters are filtered. On the paste path every outcome sets
        /// Handled, including an empty clipboard, a failed validation and a successful one. On
        /// success the value has already been saved by ValidateAndSaveData, and the trimmed text is
        /// written back to the clipboard.
        /// </summary>
        private void validateCharacters(XTextBox xtxtBox,string clipBoardText, System.Windows.Forms.KeyPressEventArgs e)
        {
            string errorMessage = string.Empty;
            // Uses the element stored in the box's Tag by SetLaunchFiberValue or
            // SetRecieveFiberValue.
            VariableDataElement<double> dataElementtoValidate = xtxtBox.Tag as VariableDataElement<double>;

            //Handle paste: If a user pastes data from the clipboard, then we need to validate the clipboard data.
            //The following check is to confirm we are working with clipboard.
            if ((e.KeyChar == KEY_CHAR_CTRL_V))
            {
                // An empty or missing clipboard text skips validation, and the key is swallowed.
                if (!string.IsNullOrEmpty(clipBoardText))
                {
                    //Allow only nubmertic to pass through the check.
                    if (dataElementtoValidate.ValidateAndSaveData(dataElementtoValidate, clipBoardText, out errorMessage) != true)
                    {
                        // Show the User the Validation error.
                        MessageBox.ShowWithKeypadNavigation(errorMessage, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    
                        //Reset the Text to the current value.
                        switch (dataElementtoValidate.Name)
                        {
                            // Only data elements with these two Name values get their text reset
                            // after a failed paste. Elements with any other name keep their
                            // current text.
                            case "Launchfiberlength":
                            case "Recievefiberlength":
                                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                                OtdrFormatter.CurrentFormatter.DistanceUnit = testParametersPresenter.GetCurrentUnit();                               
                                xtxtBox.Text = OtdrFormatter.CurrentFormatter.FormatDistance(dataElementtoValidate.Value);
                                break;
                        }

                        // Focus returns to the box after the warning dialog closes, and the key is
                        // marked handled.
                        xtxtBox.Focus();
                        e.Handled = true;
                    }
                    else
                    {
                        //Incoming data is valid. Allow it.
                        Clipboard.SetText(clipBoardText);
                        // On the valid path the key is also marked handled, after the trimmed text
                        // has been written back to the clipboard.
                        e.Handled = true;
                    }
                }
                else
                {
                    //To Avoid any exception while pasting blank data.
                    e.Handled = true;
                }
            }
                //To handle normal entry using keypad. It will ensure that user can not add some 
                //other charcaters rather than numerics.
            else
            {
                //To ensure that decimal place entry will not be passed
                if (Application.CurrentCulture.NumberFormat.NumberDecimalSeparator.Contains(e.KeyChar.ToString()))
                {
                    // Any character contained in the culture's decimal separator is let through
                    // before the punctuation test, which would otherwise reject it. For example,
                    // with a comma separator a comma passes, while a dot falls through and is
                    // rejected as punctuation.
                    return;
                }

                // Digits and control characters match none of these tests, so they reach the box
                // unchanged. Letters, symbols, punctuation, whitespace, slash and minus are
                // rejected.
                if ((char.IsLetter(e.KeyChar) || char.IsSymbol(e.KeyChar) ||
                      char.IsPunctuation(e.KeyChar) || char.IsWhiteSpace(e.KeyChar) ||
                      (e.KeyChar == KEY_CHAR_F_SLASH) || (e.KeyChar == KEY_CHAR_MINUS)))
                {
                    {
                        // Backspace is the one explicit exemption from rejection.
                        if (e.KeyChar != KEY_CHAR_BACKSPACE)
                        {
                            // Setting Handled stops the character from reaching the text box.
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds each label from a resource string followed by the colon resource. The port
        /// caption goes to both xlblOlmPort and xlblPort, and setPortFilter later overwrites
        /// xlblOlmPort when only one port exists.
        /// </summary>
        private void setLabels()
        {
            xlblOlmWavelength.Text = string.Format("{0}{1}", Properties.Resources.SC_OLM_WAVELENGTHS, Properties.Resources.SYMBOL_COLON); 
            xlblOlmPort.Text = string.Format("{0}{1}", Properties.Resources.SC_PORTS, Properties.Resources.SYMBOL_COLON);
            xlblPort.Text = string.Format("{0}{1}", Properties.Resources.SC_PORTS, Properties.Resources.SYMBOL_COLON);
            // The button caption ends with the three-dots resource.
            xbtnCalibrateFiber.Text = string.Format("{0}{1}", Properties.Resources.TC_MEASURE, Properties.Resources.SYMBOL_THREE_DOTS); 
        }

        private void setCheckBoxesText()
        {
            // The check box captions use the same text-then-colon pattern as setLabels.
            xchkLaunchFiberLen.Text = string.Format("{0}{1}", Properties.Resources.Launchfiberlength, Properties.Resources.SYMBOL_COLON); 
            xchkReceiveFiberLen.Text = string.Format("{0}{1}", Properties.Resources.Receivefiberlength,Properties.Resources.SYMBOL_COLON); 
        }

        /// <summary>
        /// Registers (depending on 'Registered' parameter) the appropriate controls for all un-checked activation checkboxes in this view.
        /// Controls required for perfroming OLM measurements
        /// Some controls are dependent on activation checkbox selection state. If the checkbox is checked, the respective control
        /// is registred for AVS control; else de-registered.
        /// </summary>
        private void registerDeregisterControlsFromUIManager(bool register)
        {
            // Register adds each text box only if its check box is checked, and always adds both
            // combos and both check boxes. Deregister removes text boxes according to the current
            // check state, because an unchecked box was already removed by its CheckedChanged
            // handler. The calibrate button is handled separately by setMeasureButtonState and
            // DestroyView.
            IUIManager uiManager = WorkContext.Services.GetService<IUIManager>();
            if (register)
            {
                
                if (xchkLaunchFiberLen.Checked)
                {
                    uiManager.RegisterAcquisitionControls(xtxtLaunchFiberLen);
                }
                if (xchkReceiveFiberLen.Checked)
                {
                    uiManager.RegisterAcquisitionControls(xtxtReceiveFiberLen);
                }
                uiManager.RegisterAcquisitionControls(xcmbOlmWavelength);
                uiManager.RegisterAcquisitionControls(xcmbPort);
                uiManager.RegisterAcquisitionControls(xchkLaunchFiberLen);
                uiManager.RegisterAcquisitionControls(xchkReceiveFiberLen);
            }
            else
            {
                if (xchkLaunchFiberLen.Checked)
                {
                    uiManager.DeRegisterAcquisitionControls(xtxtLaunchFiberLen);
                }
                if (xchkReceiveFiberLen.Checked)
                {
                    uiManager.DeRegisterAcquisitionControls(xtxtReceiveFiberLen);
                }
                uiManager.DeRegisterAcquisitionControls(xcmbOlmWavelength);
                uiManager.DeRegisterAcquisitionControls(xcmbPort);
                uiManager.DeRegisterAcquisitionControls(xchkLaunchFiberLen);
                uiManager.DeRegisterAcquisitionControls(xchkReceiveFiberLen);
            }
        }
        
        /// <summary>
        /// This method will set the text box ON or OFF depending upon the state of teh 
        /// the check box associated with the text box.
        /// </summary>
        /// <param name="dataElementState">Enum value to indicate the state of the Data Element.</param>
        /// <param name="xTextBoxControl">Refenrece the Text Box control which needs to be updated.</param>
        private static void refreshFiberLengthElement(EDataElementState dataElementState, XTextBox xTextBoxControl)
        {
            // Editable enables the text box, while Readonly and Filtered both disable it. Any
            // other state leaves Enabled as it was.
            switch (dataElementState)
            {
                case EDataElementState.EDataElementStateEditable:
                    {
                        xTextBoxControl.Enabled = true;
                        break;
                    }
                case EDataElementState.EDataElementStateReadonly:
                    {
                        xTextBoxControl.Enabled = false;
                        break;
                    }
                case EDataElementState.Filtered:
                    {
                        xTextBoxControl.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Overloaded method to update the Text Box state based upon the extent used for 
        /// launch and receive fiber.
        /// </summary>
        /// <param name="fiberlengthTextBoxState">Boolean value for the corresponding check box which indicates its state.</param>
        /// <param name="xTextBoxControl">Referencce to the Fiber text boxes.</param>
        private static void refreshFiberLengthElement(bool fiberlengthTextBoxState, XTextBox xTextBoxControl)
        {
            // The Boolean overload makes Enabled follow the check box value exactly.
            if (fiberlengthTextBoxState)
                xTextBoxControl.Enabled = true;
            else
                xTextBoxControl.Enabled = false;
        }

        /// <summary>
        /// On-Demand Max Length Determination for Fiber Length based upon UNIT
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        private static int calculateMaxLength(Unit unit)
        {
            // Returns 6 characters for ft, m and mi, and 7 for kft and km. Any other unit falls
            // through and returns 0.
            int maxLength = 0;
            switch (unit)
            {
                case Unit.ft:
                case Unit.m:
                case Unit.mi:
                    maxLength = 6;
                    break;
                case Unit.kft:
                case Unit.km:
                    maxLength = 7;
                    break;
            }

            // The result is used only as MaxLength for the two fiber length text boxes.
            return maxLength;

        }
        #endregion

        #region Presenter Callback Implementation

        #region CreateView & DestroyView
        /// <summary>
        /// The base view is created first. The zone then gets priority 4 and the workspace's shared
        /// activation manager for keypad navigation between zones.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);
            navigableZone.ZonePriority = 4;
            navigableZone.ZoneActivationManager = WorkContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ZoneActivationManager;
        }
        #endregion

        #region Public Method Implementations - Presenter Callbacks

        /// <summary>
        /// With more than one option, the combo replaces the label, and its handler is detached
        /// while the items are rebuilt. The finally block reattaches the handler even if the lookup
        /// of the current value throws. With one option, only the label shows that option's text,
        /// and the combo's Tag is left as it was.
        /// </summary>
        public void setPortFilter(FixedDataElement<OLMTestParameters.EPort> portFilter)
        {
            if (portFilter.OptionsWithKeyValue.Count > 1)
            {
                xlblOlmPort.Visible = false;
                xcmbPort.Visible = true;

                // Remove the event handler.
                xcmbPort.SelectionChangeCommitted -= xcmbPort_SelectionChangeCommitted;
                
                // Remove any existing items.
                xcmbPort.Items.Clear();
                // Matching MaxDropDownItems to the option count shows every port without
                // scrolling.
                xcmbPort.MaxDropDownItems = portFilter.OptionsWithKeyValue.Count;
                try
                {
                    foreach (string _item in portFilter.OptionsWithKeyValue.Values)
                    {
                        xcmbPort.Items.Add(_item);
                    }
                    // The current value is a key into OptionsWithKeyValue, and its display string
                    // selects the matching item just added.
                    xcmbPort.SelectedItem = portFilter.OptionsWithKeyValue[portFilter.Value].ToString();
                    // The Tag is set after the items and selection, so
                    // xcmbPort_SelectionChangeCommitted always finds the element that matches the
                    // current list.
                    xcmbPort.Tag = portFilter;
                }
                finally
                {
                    // Re-Register the event handler.
                    xcmbPort.SelectionChangeCommitted += xcmbPort_SelectionChangeCommitted;
                }
            }
            else
            {
                xlblOlmPort.Visible = true;
                xcmbPort.Visible = false;

                // In the single-port case, the label shows the display string for the current key.
                xlblOlmPort.Text = portFilter.OptionsWithKeyValue[portFilter.Value].ToString();
            }
          
        }

        /// <summary>
        /// When livePort is true, the wavelength is shown read-only in xlblWavelength, the label
        /// the constructor hid. Otherwise the combo is rebuilt from Options with its handler
        /// detached, the current value is selected, and the element is stored in the Tag.
        /// </summary>
        public void setOlmWavelengthFilter(FixedDataElement<string> olmWavelengthFilter, bool livePort)
        {
            if (livePort)
            {
                xcmbOlmWavelength.Visible = false;
                xlblWavelength.Visible = true;

                // Options[IndexOf(Value)] gives the option that equals the current value, shown as
                // text.
                xlblWavelength.Text = olmWavelengthFilter.Options[olmWavelengthFilter.Options.IndexOf(olmWavelengthFilter.Value)].ToString();            
            }
            else
            {
                xlblWavelength.Visible = false;
                xcmbOlmWavelength.Visible = true;

                // Remove the event handler.
                xcmbOlmWavelength.SelectionChangeCommitted -= xcmbOlmWavelength_SelectionChangeCommitted;

                // Remove any existing items.
                xcmbOlmWavelength.Items.Clear();
                // Shows all wavelength options in the drop-down without a scroll bar.
                xcmbOlmWavelength.MaxDropDownItems = olmWavelengthFilter.Options.Count;
                try
                {
                    foreach (string _item in olmWavelengthFilter.Options)
                    {
                        xcmbOlmWavelength.Items.Add(_item);
                    }

                    // Selects the entry equal to the element's current Value among the items just
                    // added.
                    xcmbOlmWavelength.SelectedItem = olmWavelengthFilter.Options[olmWavelengthFilter.Options.IndexOf(olmWavelengthFilter.Value)].ToString();
                    // Storing the element here enables the null-guarded save in
                    // xcmbOlmWavelength_SelectionChangeCommitted.
                    xcmbOlmWavelength.Tag = olmWavelengthFilter;
                }
                finally
                {
                    // Re-Register the event handler.
                    xcmbOlmWavelength.SelectionChangeCommitted += xcmbOlmWavelength_SelectionChangeCommitted;
                }
            }
        }

        /// <summary>
        /// The handler is detached so that setting Checked does not call back into the presenter or
        /// change registration. As a result, this callback updates only the check box and the text
        /// box's Enabled state, not UI manager registration or the calibrate button.
        /// </summary>
        public void SetLaunchFiberActivationState(VariableDataElement<bool> launchFiberState)
        {
            xchkLaunchFiberLen.CheckedChanged -= xchkLaunchFiberLen_CheckedChanged;
            xchkLaunchFiberLen.Checked = launchFiberState.Value;
            refreshFiberLengthElement(launchFiberState.Value, xtxtLaunchFiberLen);
            xchkLaunchFiberLen.CheckedChanged += xchkLaunchFiberLen_CheckedChanged;
            
        }

        /// <summary>
        /// Uses the same detach, set and reattach sequence for the receive fiber check box.
        /// </summary>
        public void SetRecieveFiberActivationState(VariableDataElement<bool> recieveFiberState)
        {          
            xchkReceiveFiberLen.CheckedChanged -= xchkReceiveFiberLen_CheckedChanged;
            xchkReceiveFiberLen.Checked = recieveFiberState.Value;
            refreshFiberLengthElement(recieveFiberState.Value, xtxtReceiveFiberLen);
            xchkReceiveFiberLen.CheckedChanged += xchkReceiveFiberLen_CheckedChanged;
        }

        /// <summary>
        /// Formats the value in the presenter's current unit through the shared formatter and sets
        /// the box's enabled state from DataState. It stores the element in the Tag for the
        /// Validating, KeyPress and Escape handlers, and limits MaxLength by unit. ProcessCmdKey
        /// also calls this to restore the saved value.
        /// </summary>
        public void SetLaunchFiberValue(VariableDataElement<double> launchFiberValue)
        {
            
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            OtdrFormatter.CurrentFormatter.DistanceUnit = testParametersPresenter.GetCurrentUnit();

            string fiberlen = OtdrFormatter.CurrentFormatter.FormatDistance(launchFiberValue.Value);

            xtxtLaunchFiberLen.Text = fiberlen;
            refreshFiberLengthElement(launchFiberValue.DataState, xtxtLaunchFiberLen);
            xtxtLaunchFiberLen.Tag = launchFiberValue;
            // The presenter is asked for the unit again here. For km the limit is 7 characters,
            // and for m it is 6.
            xtxtLaunchFiberLen.MaxLength = calculateMaxLength(testParametersPresenter.GetCurrentUnit()); //to enforce the Max length restriction.
        }

        /// <summary>
        /// Uses the same steps as SetLaunchFiberValue for the receive box. Its Tag is read by the
        /// receive Validating handler and by the Escape key path.
        /// </summary>
        public void SetRecieveFiberValue(VariableDataElement<double> recieveFiberValue)
        {
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            OtdrFormatter.CurrentFormatter.DistanceUnit = testParametersPresenter.GetCurrentUnit();
           
            string fiberlen = OtdrFormatter.CurrentFormatter.FormatDistance(recieveFiberValue.Value);
            xtxtReceiveFiberLen.Text = fiberlen;
            refreshFiberLengthElement(recieveFiberValue.DataState, xtxtReceiveFiberLen);
            xtxtReceiveFiberLen.Tag = recieveFiberValue;
            // The length limit follows the current unit through calculateMaxLength.
            xtxtReceiveFiberLen.MaxLength = calculateMaxLength(testParametersPresenter.GetCurrentUnit()); //to enforce the Max length restriction.
        }
        /// <summary>
        /// Lets the presenter change only the launch box's enabled state without reformatting its
        /// text.
        /// </summary>
        public void updateLaunchFiberLengthTextBoxState(EDataElementState dataElementState)
        {
            refreshFiberLengthElement(dataElementState, xtxtLaunchFiberLen);
        }
        /// <summary>
        /// Gives the receive box the same state-only update.
        /// </summary>
        public void updateRecieveFiberLengthTextBoxState(EDataElementState dataElementState)
        {
            refreshFiberLengthElement(dataElementState, xtxtReceiveFiberLen);
        }
       
        #endregion

        #region Public Method Implementations

        public void SetDistanceUnit()
        {
            // Both unit labels show the enum name of the current unit, so Unit.km appears as km.
            xlblLaunchFiberLengthUnit.Text = xlblRecieveFiberLengthUnit.Text = testParametersPresenter.GetCurrentUnit().ToString();
        }
        #endregion

        #endregion Presenter Callback Implementation

        #region Base Class Event Overrides
     
     
        /// <summary>
        /// Teardown order is: deregister the fields, then the calibrate button, then tell the
        /// presenter the view is gone, then destroy the base view.
        /// </summary>
        public override void DestroyView()
        {
            // Fiber text boxes are removed according to the current check state, matching what
            // OnLoad and the CheckedChanged handlers registered.
            registerDeregisterControlsFromUIManager(false);
            WorkContext.Services.GetService<IUIManager>().DeRegisterAcquisitionControls(xbtnCalibrateFiber);
            testParametersPresenter.ViewUnloaded();
            base.DestroyView();
        }
        #endregion

        #region Event Handlers Overrides

        /// <summary>
        /// Registration runs after base.OnLoad. It then syncs the calibrate button with the initial
        /// check box states.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            registerDeregisterControlsFromUIManager(true);
            setMeasureButtonState();
        }

        /// <summary>
        /// The button is enabled and registered when at least one fiber check box is checked.
        /// Otherwise it is disabled and deregistered. This runs on load and after every check box
        /// change.
        /// </summary>
        private void setMeasureButtonState()
        {
            // if no inputs (launch or receive fiber) are seleted, disable calibration
            if ((xchkLaunchFiberLen.Checked == false) && (xchkReceiveFiberLen.Checked == false))
            {
                xbtnCalibrateFiber.Enabled = false;                
                WorkContext.Services.GetService<IUIManager>().DeRegisterAcquisitionControls(xbtnCalibrateFiber);

            }
            else
            {
                xbtnCalibrateFiber.Enabled = true;
                WorkContext.Services.GetService<IUIManager>().RegisterAcquisitionControls(xbtnCalibrateFiber);
            }
        }
        /// <summary>
        /// Escape in one of the two fiber length boxes, identified by control Name, rebuilds that
        /// box from its stored data element, which throws away unsaved typing. The message is then
        /// passed to the base class either way.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keyData)
        {
  
            if ((keyData == Keys.Escape) &&
                (ActiveControl is TextBox))
            {

                TextBox tb = ActiveControl as TextBox;
                if (tb.Name == "xtxtLaunchFiberLen")
                {
                    // SetLaunchFiberValue also reapplies the Tag, the enabled state and MaxLength.
                    SetLaunchFiberValue(tb.Tag as VariableDataElement<double>);
                }
                else
                    if (tb.Name == "xtxtReceiveFiberLen")
                    {
                        // Restores the receive text from the element stored in its Tag.
                        SetRecieveFiberValue(tb.Tag as VariableDataElement<double>);
                    }
            }
            // Chaining to the base keeps normal key handling for Escape and for all other keys.
            return base.ProcessCmdKey(ref msg, keyData); /* chain the message */
        }


        #endregion Presenter Callback Implementation

        #region Event Handlers - Calibration

        /// <summary>
        /// Opens the calibration deck workspace as a modal dialog owned by the main form and
        /// disposes it when it closes. It then repaints the main form and restores the default
        /// cursor.
        /// </summary>
        private void xbtnCalibrateFiber_Click(object sender, EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // The workspace is identified by the DeckWorkspace type and the CalibrateDeckWS
            // context, and the builder is created from that identity.
            ViewID workspaceViewID = new ViewID(typeof(DeckWorkspace), new ViewContext("CalibrateDeckWS"));
            DeckWorkspaceBuilder builder = new DeckWorkspaceBuilder(workspaceViewID);
            using (CalibrateDialogView dlg = new CalibrateDialogView(WorkContext, builder))
            {
                // Enable navigation in the deck as it is part of a different work space
                dlg.WorkspaceRoot.ZoneActivationManager.Enabled = true;
                dlg.Text = Properties.Resources.TC_CALIBRATION_DLG_TITLE;
                dlg.ShowInTaskbar = false;
                // ShowDialog blocks until the dialog closes, so the refresh below runs only after
                // calibration ends.
                dlg.ShowDialog(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
               
            }

            //Refresh main window after a calibration has occured.
            WorkContext.Services.GetService<IMainFormService>().GetMainForm().Refresh();

            // Resets the wait cursor that was set at the start of the click handler.
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        #endregion

        #region Component Designer

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Container that holds every input control and gives them arrow-key navigation.
        /// OnCreateView sets its priority and activation manager.
        /// </summary>
        private NavigableZone navigableZone;
        private XLabel xlblOlmWavelength;
        private XComboBox xcmbOlmWavelength;
        private XButton xbtnCalibrateFiber;
        /// <summary>
        /// Receive fiber length input. Its Tag holds the data element set by SetRecieveFiberValue.
        /// </summary>
        private KBXTextBox xtxtReceiveFiberLen;
        private XCheckBox xchkReceiveFiberLen;
        private XLabel xlblPort;
        private XComboBox xcmbPort;
        /// <summary>
        /// Launch fiber length input. Its Tag holds the data element set by SetLaunchFiberValue.
        /// </summary>
        private KBXTextBox xtxtLaunchFiberLen;
        private XCheckBox xchkLaunchFiberLen;
        private XLabel xlblWavelength;
        private System.Windows.Forms.Label xlblOlmPort;
        private XLabel xlblRecieveFiberLengthUnit;
        private XLabel xlblLaunchFiberLengthUnit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose that has one, then
            // always lets the base class release its resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Resources are applied to each control, and all controls are placed in
        /// navigableZone. xchkLaunchFiberLen starts checked and the receive box does not. Combo
        /// items loaded here from resources are cleared and refilled by setPortFilter and
        /// setOlmWavelengthFilter.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestParameters));
            this.navigableZone = new NavigableZone();
            this.xcmbPort = new XComboBox();
            this.xlblOlmPort = new System.Windows.Forms.Label();
            this.xlblWavelength = new XLabel();
            this.xlblOlmWavelength = new XLabel();
            this.xcmbOlmWavelength = new XComboBox();
            this.xbtnCalibrateFiber = new XButton();
            this.xtxtReceiveFiberLen = new KBXTextBox();
            this.xchkReceiveFiberLen = new XCheckBox();
            this.xlblPort = new XLabel();
            this.xtxtLaunchFiberLen = new KBXTextBox();
            this.xchkLaunchFiberLen = new XCheckBox();
            this.xlblRecieveFiberLengthUnit = new XLabel();
            this.xlblLaunchFiberLengthUnit = new XLabel();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.Controls.Add(this.xcmbPort);
            this.navigableZone.Controls.Add(this.xlblOlmPort);
            this.navigableZone.Controls.Add(this.xlblWavelength);
            this.navigableZone.Controls.Add(this.xlblOlmWavelength);
            this.navigableZone.Controls.Add(this.xcmbOlmWavelength);
            this.navigableZone.Controls.Add(this.xbtnCalibrateFiber);
            this.navigableZone.Controls.Add(this.xtxtReceiveFiberLen);
            this.navigableZone.Controls.Add(this.xchkReceiveFiberLen);
            this.navigableZone.Controls.Add(this.xlblPort);
            this.navigableZone.Controls.Add(this.xtxtLaunchFiberLen);
            this.navigableZone.Controls.Add(this.xchkLaunchFiberLen);
            this.navigableZone.Controls.Add(this.xlblRecieveFiberLengthUnit);
            this.navigableZone.Controls.Add(this.xlblLaunchFiberLengthUnit);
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
            // xcmbPort
            // 
            this.xcmbPort.AccessibleDescription = null;
            this.xcmbPort.AccessibleName = null;
            resources.ApplyResources(this.xcmbPort, "xcmbPort");
            this.xcmbPort.AvsRegistrationName = null;
            this.xcmbPort.BackgroundImage = null;
            this.xcmbPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.xcmbPort.ForeColor = Color.FromArgb(0, 0, 0);
            this.xcmbPort.FormattingEnabled = true;
            this.xcmbPort.Items.AddRange(new object[] {
            resources.GetString("xcmbPort.Items"),
            resources.GetString("xcmbPort.Items1")});
            this.xcmbPort.Name = "xcmbPort";
            // 
            // xlblOlmPort
            // 
            this.xlblOlmPort.AccessibleDescription = null;
            this.xlblOlmPort.AccessibleName = null;
            resources.ApplyResources(this.xlblOlmPort, "xlblOlmPort");
            this.xlblOlmPort.Name = "xlblOlmPort";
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
            // xlblOlmWavelength
            // 
            this.xlblOlmWavelength.AccessibleDescription = null;
            this.xlblOlmWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblOlmWavelength, "xlblOlmWavelength");
            this.xlblOlmWavelength.AvsRegistrationName = null;
            this.xlblOlmWavelength.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblOlmWavelength.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblOlmWavelength.Name = "xlblOlmWavelength";
            // 
            // xcmbOlmWavelength
            // 
            this.xcmbOlmWavelength.AccessibleDescription = null;
            this.xcmbOlmWavelength.AccessibleName = null;
            resources.ApplyResources(this.xcmbOlmWavelength, "xcmbOlmWavelength");
            this.xcmbOlmWavelength.AvsRegistrationName = null;
            this.xcmbOlmWavelength.BackgroundImage = null;
            this.xcmbOlmWavelength.DropDownStyle = ComboBoxStyle.DropDownList;
            this.xcmbOlmWavelength.ForeColor = Color.FromArgb(0, 0, 0);
            this.xcmbOlmWavelength.FormattingEnabled = true;
            this.xcmbOlmWavelength.Items.AddRange(new object[] {
            resources.GetString("xcmbOlmWavelength.Items")});
            this.xcmbOlmWavelength.Name = "xcmbOlmWavelength";
            // 
            // xbtnCalibrateFiber
            // 
            this.xbtnCalibrateFiber.AccessibleDescription = null;
            this.xbtnCalibrateFiber.AccessibleName = null;
            resources.ApplyResources(this.xbtnCalibrateFiber, "xbtnCalibrateFiber");
            this.xbtnCalibrateFiber.AvsRegistrationName = null;
            this.xbtnCalibrateFiber.BackgroundImage = null;
            this.xbtnCalibrateFiber.ForeColor = Color.FromArgb(0, 0, 0);
            this.xbtnCalibrateFiber.Name = "xbtnCalibrateFiber";
            this.xbtnCalibrateFiber.RepeatKeyboardClick = false;
            this.xbtnCalibrateFiber.RepeatMouseClick = false;
            this.xbtnCalibrateFiber.UseVisualStyleBackColor = true;
            this.xbtnCalibrateFiber.Click += new System.EventHandler(this.xbtnCalibrateFiber_Click);
            // 
            // xtxtReceiveFiberLen
            // 
            this.xtxtReceiveFiberLen.AccessibleDescription = null;
            this.xtxtReceiveFiberLen.AccessibleName = null;
            resources.ApplyResources(this.xtxtReceiveFiberLen, "xtxtReceiveFiberLen");
            this.xtxtReceiveFiberLen.AvsRegistrationName = null;
            this.xtxtReceiveFiberLen.BackgroundImage = null;
            this.xtxtReceiveFiberLen.IsNumberOnly = false;
            this.xtxtReceiveFiberLen.IsSetPositionManual = false;
            this.xtxtReceiveFiberLen.Name = "xtxtReceiveFiberLen";
            this.xtxtReceiveFiberLen.TextInputManager = null;
            this.xtxtReceiveFiberLen.XKeyboardPosition = 0;
            this.xtxtReceiveFiberLen.YKeyboardPosition = 0;
            // 
            // xchkReceiveFiberLen
            // 
            this.xchkReceiveFiberLen.AccessibleDescription = null;
            this.xchkReceiveFiberLen.AccessibleName = null;
            resources.ApplyResources(this.xchkReceiveFiberLen, "xchkReceiveFiberLen");
            this.xchkReceiveFiberLen.AvsRegistrationName = null;
            this.xchkReceiveFiberLen.BackColor = Color.FromArgb(242, 242, 242);
            this.xchkReceiveFiberLen.BackgroundImage = null;
            this.xchkReceiveFiberLen.ForeColor = Color.FromArgb(0, 0, 0);
            this.xchkReceiveFiberLen.Name = "xchkReceiveFiberLen";
            this.xchkReceiveFiberLen.PaintSelection = false;
            this.xchkReceiveFiberLen.UseVisualStyleBackColor = true;
            // 
            // xlblPort
            // 
            this.xlblPort.AccessibleDescription = null;
            this.xlblPort.AccessibleName = null;
            resources.ApplyResources(this.xlblPort, "xlblPort");
            this.xlblPort.AvsRegistrationName = null;
            this.xlblPort.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblPort.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblPort.Name = "xlblPort";
            // 
            // xtxtLaunchFiberLen
            // 
            this.xtxtLaunchFiberLen.AccessibleDescription = null;
            this.xtxtLaunchFiberLen.AccessibleName = null;
            resources.ApplyResources(this.xtxtLaunchFiberLen, "xtxtLaunchFiberLen");
            this.xtxtLaunchFiberLen.AvsRegistrationName = null;
            this.xtxtLaunchFiberLen.BackgroundImage = null;
            this.xtxtLaunchFiberLen.IsNumberOnly = false;
            this.xtxtLaunchFiberLen.IsSetPositionManual = false;
            this.xtxtLaunchFiberLen.Name = "xtxtLaunchFiberLen";
            this.xtxtLaunchFiberLen.TextInputManager = null;
            this.xtxtLaunchFiberLen.XKeyboardPosition = 0;
            this.xtxtLaunchFiberLen.YKeyboardPosition = 0;
            // 
            // xchkLaunchFiberLen
            // 
            this.xchkLaunchFiberLen.AccessibleDescription = null;
            this.xchkLaunchFiberLen.AccessibleName = null;
            resources.ApplyResources(this.xchkLaunchFiberLen, "xchkLaunchFiberLen");
            this.xchkLaunchFiberLen.AvsRegistrationName = null;
            this.xchkLaunchFiberLen.BackColor = Color.FromArgb(242, 242, 242);
            this.xchkLaunchFiberLen.BackgroundImage = null;
            this.xchkLaunchFiberLen.Checked = true;
            this.xchkLaunchFiberLen.CheckState = CheckState.Checked;
            this.xchkLaunchFiberLen.ForeColor = Color.FromArgb(0, 0, 0);
            this.xchkLaunchFiberLen.Name = "xchkLaunchFiberLen";
            this.xchkLaunchFiberLen.PaintSelection = false;
            this.xchkLaunchFiberLen.UseVisualStyleBackColor = true;
            // 
            // xlblRecieveFiberLengthUnit
            // 
            this.xlblRecieveFiberLengthUnit.AccessibleDescription = null;
            this.xlblRecieveFiberLengthUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblRecieveFiberLengthUnit, "xlblRecieveFiberLengthUnit");
            this.xlblRecieveFiberLengthUnit.AvsRegistrationName = null;
            this.xlblRecieveFiberLengthUnit.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblRecieveFiberLengthUnit.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblRecieveFiberLengthUnit.Name = "xlblRecieveFiberLengthUnit";
            // 
            // xlblLaunchFiberLengthUnit
            // 
            this.xlblLaunchFiberLengthUnit.AccessibleDescription = null;
            this.xlblLaunchFiberLengthUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblLaunchFiberLengthUnit, "xlblLaunchFiberLengthUnit");
            this.xlblLaunchFiberLengthUnit.AvsRegistrationName = null;
            this.xlblLaunchFiberLengthUnit.BackColor = Color.FromArgb(242, 242, 242);
            this.xlblLaunchFiberLengthUnit.ForeColor = Color.FromArgb(0, 0, 0);
            this.xlblLaunchFiberLengthUnit.Name = "xlblLaunchFiberLengthUnit";
            // 
            // TestParameters
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Name = "TestParameters";
            this.navigableZone.ResumeLayout(false);
            this.navigableZone.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
