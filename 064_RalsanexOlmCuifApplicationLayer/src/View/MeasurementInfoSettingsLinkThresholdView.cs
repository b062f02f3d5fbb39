namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    using Convert = System.Convert;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Ralsanex.Kernos;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Otdr;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Olm.Cuif.Windows.Controls;

    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// This view class contains the settings Link Threshold controls for measurement information.
    /// </summary>
    public class MeasurementInfoSettingsLinkThresholdView : Page, IMvpViewMeasurementInfoSettingsLinkThreshold
    {
        #region Member Variable

        #region Constant Member Variable

        /// <summary>
        /// Const variable for Keyboard Data Ctrl V.
        /// </summary>
        private const int KEY_CHAR_CTRL_V = 22;

        /// <summary>
        /// Const variable for Keyboard Data Comma.
        /// </summary>
        private const int KEY_CHAR_COMMA = 44;

        /// <summary>
        /// Const variable for Keyboard Data FSlash.
        /// </summary>
        private const int KEY_CHAR_F_SLASH = 47;

        /// <summary>
        /// Const variable for Keyboard Data Minus.
        /// </summary>
        private const int KEY_CHAR_MINUS = 45;

        /// <summary>
        /// Const variable for Keyboard Data Backspace.
        /// </summary>
        private const int KEY_CHAR_BACKSPACE = 8;

        /// <summary>
        /// Const variable for Keyboard Data Fullstop.
        /// </summary>
        private const int KEY_CHAR_DOT = 46;

        #endregion

        #region Member Variable

        /// <summary>
        /// Link Threshold presenter instance
        /// </summary>
        private IMvpPresenterMeasurementInfoLinkThreshold presenter;

        /// <summary>
        /// System.ComponentModel.Container instance.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Kernos.Windows.Controls.NavigableZone Instance.
        /// </summary>
        private NavigableZone navigableZone;

        /// <summary>
        /// Shown in place of the wavelength combo box when only one wavelength is supported.
        /// </summary>
        private XLabel xlblSelectedWavelength;

        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblWavelengthUnit;

        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblLengthUnit;
    
        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblMin;
    
        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblLinkOrlUnit;

        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblWavelength;
    
        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblLnkLossUnit;
    
        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblMax;

        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblLinkORL;
    
        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblLinkLoss;
    
        /// <summary>
        /// Kernos.Windows.Controls.XLabel instance.
        /// </summary>
        private XLabel xlblLength;

        /// <summary>
        /// Instance of Kernos.Windows.Controls.XTextBox.
        /// </summary>
        private KBXTextBox xtxtORLMax;

        /// <summary>
        /// Instance of Kernos.Windows.Controls.XTextBox.
        /// </summary>
        private KBXTextBox xtxtMaxLinkLoss;

        /// <summary>
        /// Instance of Kernos.Windows.Controls.XTextBox.
        /// </summary>
        private KBXTextBox xtxtLinkLossMin;

        /// <summary>
        /// Instance of Kernos.Windows.Controls.XTextBox.
        /// </summary>
        private KBXTextBox xtxtMaxLength;

        /// <summary>
        /// Instance of Kernos.Windows.Controls.XTextBox.
        /// </summary>
        private KBXTextBox xtxtMinLength;

        /// <summary>
        /// instance of Kernos.Windows.Controls.XComboBox.
        /// </summary>
        private XComboBox xcmbLinkORL;

        /// <summary>
        /// instance of Kernos.Windows.Controls.XComboBox.
        /// </summary>
        private XComboBox xcmbLinkLoss;
        
        /// <summary>
        /// Kernos.Windows.Controls.XComboBox instance.
        /// </summary>
        private XComboBox xcmbWavelength;

        /// <summary>
        /// Kernos.Windows.Controls.XComboBox instance.
        /// </summary>
        private XComboBox xcmbLength;

        /// <summary>
        /// System.Windows.Forms.ContextMenuStrip instance.
        /// </summary>
        private ContextMenuStrip cntMenuTest;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        public MeasurementInfoSettingsLinkThresholdView()
        {
            // Initializes above components.
            InitializeComponent();

            // Setting Lables for controls.
            this.setControlLabels();
            
            // Handlers are attached only after InitializeComponent, because the controls do not
            // exist before then.
            this.registerEvents();
        }

        #endregion

        #region Property
        
        /// <summary>
        /// This property represents the presenter of the current view.
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            get { return this.presenter; }
            // A presenter of any other type is stored as null through the "as" cast, and the
            // setters that call GetCurrentUnit would then fail.
            set { this.presenter = value as IMvpPresenterMeasurementInfoLinkThreshold; }
        }

        /// <summary>
        /// Gets the control of this view.
        /// </summary>
        public Control Control
        {
            // The view is itself the control that the framework places on screen.
            get { return this; }
        }
        
        #endregion

        #region Event Handler

        /// <summary>
        /// MeasurementInfoSettingsLinkThresholdView Wavelength OnSelectionChangeCommitted Method
        ///  Event Handler.
        /// </summary>
        /// <param name="sender">Object instance.</param> 
        /// <param name="e">System.EventArgs instance.</param>
        private void xcmbWavelength_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Validate wavelength combobox
            MeasurementInfoSettingsLinkThresholdView.validateWavelength(this.xcmbWavelength);

            // The "any wavelength" option has no numeric value, so the nm unit label is hidden for
            // it and shown for every real wavelength.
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

        #region Single-Purpose Handler

        /// <summary>
        /// This method is used to register events for this class.
        /// </summary>
        private void registerEvents()
        {
            // SelectionChangeCommitted fires only when the user commits a choice, not when
            // SetWavelength sets SelectedItem in code, so loading the page does not trigger
            // validation.
            this.xcmbWavelength.SelectionChangeCommitted += xcmbWavelength_SelectionChangeCommitted;
        }

        /// <summary>
        /// This method is used to validate wavelength combobox.
        /// </summary>
        /// <param name="xcmbWavelength">Wavelength combobox</param>
        private static void validateWavelength(XComboBox xcmbWavelength)
        {
            // verify wavelength combobox
            FixedDataElement<string> fixedDataElement = xcmbWavelength.Tag as FixedDataElement<string>;
            // Nothing is validated until SetWavelength has stored the model element in the Tag and
            // an item is selected, so a commit before the page is populated does nothing.
            if (fixedDataElement != null && xcmbWavelength.SelectedItem != null)
            {
                // The model receives the display text of the selected item, so the combo box items
                // must be the same strings as the element's options.
                string text = xcmbWavelength.SelectedItem.ToString();
                string errorMessage;

                // The selected text is checked and written back to the model through the element
                // held in the Tag. When it is rejected, the user only sees the message; nothing in
                // this method changes the combo box selection.
                if (!fixedDataElement.ValidateAndSaveData(fixedDataElement, text, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage,
                        Resources.APPLICATION_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// This method is used to set the control labels.
        /// </summary>
        private void setControlLabels()
        {
            // set label for control info
            this.xlblLength.Text = Resources.SC_LENGTH +
                                   Resources.SYMBOL_COLON;
            // The Min and Max headings sit over the paired columns, so they carry no colon, unlike
            // the row labels.
            this.xlblMin.Text = Resources.SC_MIN;
            this.xlblMax.Text = Resources.SC_MAX;
            this.xlblLinkLoss.Text = Resources.SC_LINKLOSS +
                                     Resources.SYMBOL_COLON;
            this.xlblLinkORL.Text = Resources.SC_LINKORL +
                                    Resources.SYMBOL_COLON;
            this.xlblWavelength.Text = Resources.SC_WAVELENGTH +
                                       Resources.SYMBOL_COLON;
            // This label takes its unit from the saved settings when the page is built, while the
            // length boxes format with the presenter's current unit, so the two must agree for the
            // label to match the values.
            this.xlblLengthUnit.Text = Convert.ToString(Settings.Default.DistanceUnit);
            // The wavelength is always shown in nanometres, whatever distance unit is set.
            this.xlblWavelengthUnit.Text = Resources.UNIT_NM;
            // Loss and return-loss limits are both shown in dB, whatever distance unit is set.
            this.xlblLnkLossUnit.Text = Resources.UNIT_DB;
            this.xlblLinkOrlUnit.Text = Resources.UNIT_DB;
        }

        /// <summary>
        /// A method is used to refresh on the Min and Max elements.
        /// </summary>
        /// <param name="dataElementState">Instance of EDataElementState.</param>
        /// <param name="elementTextBoxControl">Instance of System.Windows.Forms.TextBox.</param>
        private static void refreshMinMaxElement(EDataElementState dataElementState, KBXTextBox elementTextBoxControl)
        {
            // Only ReadOnly disables the box. Editable and any other state leave it enabled.
            switch (dataElementState)
            {
                case EDataElementState.EDataElementStateEditable:
                    {
                        elementTextBoxControl.Enabled = true;
                        break;
                    }

                case EDataElementState.EDataElementStateReadonly:
                    {
                        elementTextBoxControl.Enabled = false;
                        break;
                    }

                // Unknown states are treated as editable.
                default:
                    {
                        elementTextBoxControl.Enabled = true;
                        break;
                    }
            }
        }

        #endregion 

        #region IMvpView Members

        /// <summary>
        /// This method is used to calculate the maximum length that allow to key in base on 
        /// current distance unit.
        /// </summary>
        /// <param name="unit">Current distance unit.</param>
        /// <returns>The maximum length allowed.</returns>
        private static int calculateMaxLength(Unit unit)
        {
            // Units not listed keep 0. For a WinForms text box, a MaxLength of 0 means no limit of
            // its own rather than an empty field.
            int maxLength = 0;
            switch (unit)
            {
                case Unit.km:
                case Unit.kft:
                case Unit.mi:
                    {
                        // Kilometre, kilofoot and mile values use larger units and so need fewer
                        // characters than metre or foot values. Six characters includes any
                        // decimal separator.
                        maxLength = 6;
                        break;
                    }

                case Unit.m:
                case Unit.ft:
                    {
                        // Metre and foot values get one more character than the larger units.
                        maxLength = 7;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            // The returned value is applied directly as the text box MaxLength.
            return maxLength;
        }

        /// <summary>
        /// This method is used to set the current focus on particular element.
        /// </summary>
        /// <param name="element">The name of the particular element.</param>
        public void SetFocusToElement(string element)
        {
            switch (element)
            {
                // These keys are compared as exact strings, so the presenter must pass the same
                // names. Any other name leaves focus where it is.
                case "LinkLengthMax":
                    {
                        this.xtxtMaxLength.Focus();

                        break;
                    }
                                
                case "LinkLengthMin":
                    {
                        this.xtxtMinLength.Focus();

                        break;
                    }

                // The ORL box has no case here, so it cannot be focused through this method.
                case "LinkLossMax":
                    {
                        this.xtxtMaxLinkLoss.Focus();

                        break;
                    }

                case "LinkLossMin":
                    {
                        this.xtxtLinkLossMin.Focus();
                        
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// This method is used to store the Editable state of the page.
        /// </summary>
        /// <param name="editable">Enable or disable all the controls.</param>
        public void SetEditable(bool editable)
        {
            // The wavelength box stays enabled even when the page is read-only, so the wavelength
            // can still be chosen while every threshold control follows the editable flag.
            this.xcmbWavelength.Enabled = true;
            this.xcmbLength.Enabled = editable;
            this.xcmbLinkLoss.Enabled = editable;
            this.xcmbLinkORL.Enabled = editable;
            this.xtxtMinLength.Enabled = editable;
            this.xtxtMaxLength.Enabled = editable;
            this.xtxtMinLength.Enabled = editable;
            this.xtxtMaxLength.Enabled = editable;
            this.xtxtORLMax.Enabled = editable;
            this.xtxtORLMax.Enabled = editable;
            this.xtxtMaxLinkLoss.Enabled = editable;
            this.xtxtMaxLinkLoss.Enabled = editable;
            this.xtxtLinkLossMin.Enabled = editable;
            this.xtxtLinkLossMin.Enabled = editable;
        }
        
        /// <summary> 
        /// This method is used to populate options into Link Length combo box. 
        /// </summary> 
        /// <param name="linkLengthThreshold">It carry the Link Length options</param>
        public void SetLinkLengthThreshold(FixedDataElement<string> linkLengthThreshold)
        {
            // Clearing first replaces the placeholder items loaded from the designer resources, so
            // only the model's options are listed.
            this.xcmbLength.Items.Clear();
            // The drop-down is sized to list every option without scrolling.
            this.xcmbLength.MaxDropDownItems = linkLengthThreshold.OptionsWithKeyValue.Count;
                       
            foreach (string option in linkLengthThreshold.OptionsWithKeyValue.Values)
            {
                // Add all available options to xcmbLinkLength combo box
                this.xcmbLength.Items.Add(option);                                                                                                       
            }
            
            // Select the current Link Length Threshold
            this.xcmbLength.SelectedItem = linkLengthThreshold.OptionsWithKeyValue[linkLengthThreshold.Value].ToString();
            
            // set tag property with model data object
            this.xcmbLength.Tag = linkLengthThreshold;
        }

        /// <summary> 
        /// This method is used to set Minimum Length value in Distance text box. 
        /// </summary>
        /// <param name="linkLengthMin">It carry the Min Link length value.</param>
        public void SetLinkLengthMin(VariableDataElement<double> linkLengthMin)
        {
            // The formatter is shared, so its unit is set just before formatting. This keeps the
            // text in the same unit as the limit on typed length applied below.
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            OtdrFormatter.CurrentFormatter.DistanceUnit = this.presenter.GetCurrentUnit();

            // Get formatted minimum linklength
            string distanceValue =
                OtdrFormatter.CurrentFormatter.FormatDistance(linkLengthMin.Value);
            // Text is set before the Tag and MaxLength. MaxLength only limits typing, so a longer
            // formatted value still appears in full.
            this.xtxtMinLength.Text = distanceValue;

            // Refresh Min Length edit box
            MeasurementInfoSettingsLinkThresholdView.refreshMinMaxElement(linkLengthMin.DataState, this.xtxtMinLength);

            // store linkLengthMin in Min edit box
            this.xtxtMinLength.Tag = linkLengthMin;

            // Set the maximum allow length of the distance.
            this.xtxtMinLength.MaxLength = calculateMaxLength(this.presenter.GetCurrentUnit());
        }

        /// <summary> 
        /// This method is used to set Maximum Length value in Distance text box. 
        /// </summary>
        /// <param name="linkLengthMax">It carry the Max Link length value.</param>
        public void SetLinkLengthMax(VariableDataElement<double> linkLengthMax)
        {
            // This is the same preparation of the shared formatter as for the minimum length.
            // Another view may have left it in a different unit.
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            OtdrFormatter.CurrentFormatter.DistanceUnit = this.presenter.GetCurrentUnit();

            // Get formatted maximum linklength
            string distanceValue =
                OtdrFormatter.CurrentFormatter.FormatDistance(linkLengthMax.Value);
            this.xtxtMaxLength.Text = distanceValue;

            // Refresh Max Length edit box
            MeasurementInfoSettingsLinkThresholdView.refreshMinMaxElement(linkLengthMax.DataState, this.xtxtMaxLength);

            // Store linkLengthMax in Max edit box
            this.xtxtMaxLength.Tag = linkLengthMax;

            // Set the maximum allow length of the distance.
            this.xtxtMaxLength.MaxLength = calculateMaxLength(this.presenter.GetCurrentUnit());
        }

        /// <summary>
        /// This method is used to release all unused resources 
        /// after MeasurementInfoSettingsView Control are being Destroyed.
        /// </summary>       
        public override void DestroyView()
        {
            // Notify presenter that the view is being unloaded.
            if (this.presenter != null)
            {
                // The presenter is told about unloading before the base teardown runs, while the
                // controls still exist.
                this.presenter.ViewUnloaded();
            }

            base.DestroyView();
        }

        /// <summary> 
        /// This method is used to populate options into LinkOrl combo box. 
        /// </summary> 
        /// <param name="linkOrlActivation">It carry the Activiation option of Link Orl</param>
        public void SetLinkOrlActivated(FixedDataElement<string> linkOrlActivation)
        {
            // clear the list 
            this.xcmbLinkORL.Items.Clear();

            // populate 
            foreach (string option in linkOrlActivation.OptionsWithKeyValue.Values)
            {
                // Add all available options to xcmbLinkORL combo box
                this.xcmbLinkORL.Items.Add(option);
            }
            
            // Select the current Activation of Link Link Orl
            this.xcmbLinkORL.SelectedItem = linkOrlActivation.OptionsWithKeyValue[linkOrlActivation.Value].ToString();
                       
            // set tag property with model data object 
            this.xcmbLinkORL.Tag = linkOrlActivation;
        }

        /// <summary> 
        /// This method is used to set the value for Maximum allow Link Orl to Keypad text box. 
        /// </summary> 
        /// <param name="linkOrl">It carry the maximum Link Orl value.</param>
        public void SetLinkOrl(VariableDataElement<double> linkOrl)
        {
            // clear the text box                        
            this.xtxtORLMax.Text = string.Empty;

            // Get LinkORL value from model and format it
            this.xtxtORLMax.Text = OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl.Value);
                                                               
            // store linkOrl in Maximum edit box
            this.xtxtORLMax.Tag = linkOrl;

            // sets the state for this element.
            if (linkOrl.DataState == EDataElementState.EDataElementStateEditable)
            {
                // Unlike the length boxes, any state other than Editable disables this box.
                this.xtxtORLMax.Enabled = true;
            }
            else
            {
                this.xtxtORLMax.Enabled = false;
            }
        }

        /// <summary> 
        /// This method is used to populate options into LinkLoss combo box. 
        /// </summary> 
        /// <param name="linkLossActivation">It carry the Activiation option of Link Loss</param>
        public void SetLinkLossActivated(FixedDataElement<string> linkLossActivation)
        {
            // clear the list 
            this.xcmbLinkLoss.Items.Clear();

            // populate 
            foreach (string option in linkLossActivation.OptionsWithKeyValue.Values)
            {
                // Add all available options to xcmbLinkLoss combo box
                this.xcmbLinkLoss.Items.Add(option);
            }

            // Select the current Activation of Link Link Loss
            this.xcmbLinkLoss.SelectedItem = linkLossActivation.OptionsWithKeyValue[linkLossActivation.Value].ToString();

            // set tag property with model data object 
            this.xcmbLinkLoss.Tag = linkLossActivation;
        }

        /// <summary> 
        /// This method is used to set the value for Minimum allow Link Loss to Keypad text box. 
        /// </summary> 
        /// <param name="minLinkLoss">It carry the minimum Link Loss value.</param>
        public void SetMinLinkLoss(VariableDataElement<double> minLinkLoss)
        {
            // clear the text box                        
            this.xtxtLinkLossMin.Text = string.Empty;

            // Get LinkLoss value from model and format it
            this.xtxtLinkLossMin.Text = OtdrFormatter.CurrentFormatter.FormatLoss(minLinkLoss.Value);

            // store Min link Loss in Minimum edit box
            this.xtxtLinkLossMin.Tag = minLinkLoss;

            // sets the state for this element.
            if (minLinkLoss.DataState == EDataElementState.EDataElementStateEditable)
            {
                // Any state other than Editable disables the minimum loss box.
                this.xtxtLinkLossMin.Enabled = true;
            }
            else
            {
                this.xtxtLinkLossMin.Enabled = false;
            }
        }

        /// <summary> 
        /// This method is used to set the value for Maximum allow Link Loss to Keypad text box. 
        /// </summary> 
        /// <param name="maxLinkLoss">It carry the maximum Link Loss value.</param>
        public void SetMaxLinkLoss(VariableDataElement<double> maxLinkLoss)
        {
            // clear the text box                        
            this.xtxtMaxLinkLoss.Text = string.Empty;

            // Get LinkLoss value from model and format it
            this.xtxtMaxLinkLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(maxLinkLoss.Value);
                                  
            // store linkloss in maximum edit box
            this.xtxtMaxLinkLoss.Tag = maxLinkLoss;

            // sets the state for this element.
            if (maxLinkLoss.DataState == EDataElementState.EDataElementStateEditable)
            {
                // Any state other than Editable disables the maximum loss box.
                this.xtxtMaxLinkLoss.Enabled = true;
            }
            else
            {
                this.xtxtMaxLinkLoss.Enabled = false;
            }
        }

        /// <summary> 
        /// This method is used to populate options into Wavelength combo box. 
        /// </summary> 
        /// <param name="wavelengthSupported">It carry the Wavelength options</param>
        public void SetWavelength(FixedDataElement<string> wavelengthSupported)
        {
            // With a single supported wavelength there is nothing to choose, so the combo box is
            // hidden and a plain label shows the value with its unit instead.
            if (wavelengthSupported.Options.Count == 1)
            {
                // Only the combo box is hidden; its Tag is not set in this case, so wavelength
                // validation does nothing while the label is shown.
                this.xcmbWavelength.Visible = false;
                // The unit is built into this label's text, so the separate unit label is hidden
                // below to avoid showing "nm" twice.
                this.xlblSelectedWavelength.Text = wavelengthSupported.Value + " " + Resources.UNIT_NM;
                this.xlblSelectedWavelength.Visible = true;
                this.xlblWavelengthUnit.Visible = false;
            }
            else
            {
                // Get wavelength combo box
                this.xcmbWavelength.Items.Clear();

                // Add all available options to xcmbWavelength combo box
                foreach (string wavelength in wavelengthSupported.Options)
                {
                    this.xcmbWavelength.Items.Add(wavelength);
                }

                // Select the current wavelength
                this.xcmbWavelength.SelectedItem =
                    wavelengthSupported.Options[wavelengthSupported.Options.IndexOf(wavelengthSupported.Value)];

                 // set tag property with model data object
                this.xcmbWavelength.Tag = wavelengthSupported;
                // The unit label is shown again here because an earlier single-option call may
                // have hidden it.
                this.xlblWavelengthUnit.Visible = true;
                this.xcmbWavelength.Visible = true;
                this.xlblSelectedWavelength.Visible = false;
            }
        }


        #endregion

        #region IMvpView Members

        /// <summary> 
        /// This method is override to set the state information
        /// this takes place after all controls are created AC#729169
        /// </summary> 
        /// <param name="ID">It carry the current ID of the view.</param>
        /// <param name="tag">It carry the tag object of current view.</param>
        public override void OnCreateView(ViewID ID, object tag)
        {
            // Base creation runs first so the view is fully set up before its zone is configured.
            base.OnCreateView(ID, tag);

            // Setting Zone Priority for the Controls.
            this.navigableZone.ZonePriority = 2;

            // Navigation for this zone is handled by the dialog's shared activation manager. This
            // is assigned after the base view creation so that all controls already exist.
            this.navigableZone.ZoneActivationManager = MeasurementInfoSettingsDialog.MeasurementInfoSettingsDialogWorkspaceRoot.ZoneActivationManager;
        }
        #endregion


        #region From VS Generated code: Do Not modify

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu, so it is disposed here only on an
            // explicit dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class disposes the child controls after the container is released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementInfoSettingsLinkThresholdView));
            this.navigableZone = new NavigableZone();
            this.xlblSelectedWavelength = new XLabel();
            this.xlblWavelengthUnit = new XLabel();
            this.xlblLength = new XLabel();
            this.xlblMin = new XLabel();
            this.xlblLinkOrlUnit = new XLabel();
            this.xlblWavelength = new XLabel();
            this.xlblLnkLossUnit = new XLabel();
            this.xlblMax = new XLabel();
            this.xcmbLength = new XComboBox();
            this.xtxtMaxLength = new KBXTextBox();
            this.cntMenuTest = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.xlblLinkORL = new XLabel();
            this.xtxtMinLength = new KBXTextBox();
            this.xtxtORLMax = new KBXTextBox();
            this.xlblLinkLoss = new XLabel();
            this.xtxtMaxLinkLoss = new KBXTextBox();
            this.xtxtLinkLossMin = new KBXTextBox();
            this.xlblLengthUnit = new XLabel();
            this.xcmbWavelength = new XComboBox();
            this.xcmbLinkLoss = new XComboBox();
            this.xcmbLinkORL = new XComboBox();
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
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Name = "MeasurementInfoSettingsLinkThresholdView";
            this.navigableZone.ResumeLayout(false);
            this.navigableZone.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
