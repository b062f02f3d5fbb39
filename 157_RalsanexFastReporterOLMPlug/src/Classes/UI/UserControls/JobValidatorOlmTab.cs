/*
 * Builds and drives the job-validation tab for OLM records, presenting one shared OlmJobValidator
 * through panels of field controls, a calibration date picker and a threshold grid. The
 * constructor sets the check-box captions, applies fixed sizes and DPI scaling only when not on a
 * physical PC, and sets tags and distance-unit labels from application settings. It then resets
 * the validator to defaults and runs the fill steps, which all read from that same object, so the
 * reset has to come first. The threshold grid's ApplyDefaultValues event is routed to a handler
 * that rewrites the validator's Thresholds and refreshes custom-element data. Edits are reported
 * outward through FieldModified.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Constants;
using Ralsanex.FastReporter.ContractLayer.Contracts;
using Ralsanex.FastReporter.ContractLayer.Settings;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Enums;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    /// <summary>
    /// Job Validator for the Olm Record
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    internal partial class JobValidatorOlmTab : UserControl
    {
        #region Public Variables
        /// <summary>
        /// The olm job validator.
        /// </summary>
        public OlmJobValidator OlmJobValidator = new OlmJobValidator();

        /// <summary>
        /// Event for Field Modified
        /// </summary>
        public event EventHandler FieldModified;

        /// <summary>
        /// Called when [field modified].
        /// </summary>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnFieldModified(EventArgs eventArgs)
        {
            // Copying the delegate to a local first means a subscriber that detaches between the
            // null check and the call cannot cause a NullReferenceException; with no subscribers
            // the event is simply not raised.
            EventHandler handler = FieldModified;
            handler?.Invoke(this, eventArgs);
        }


        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="JobValidatorOlmTab"/> class.
        /// </summary>
        public JobValidatorOlmTab()
        {
            // Must run before anything else, because every designer field used below is created
            // here and would otherwise still be null.
            InitializeComponent();

            // Captions are assigned before any resizing so the label controls already hold their
            // final text when their sizes are set.
            UpdateCheckBoxLabelText();

            // The whole layout adjustment block, including the button margins and the DPI calls,
            // runs only when the platform service reports this is not a physical PC; otherwise the
            // designer layout stays as it is.
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
	            // Fixed pixel sizes for the check-box label parts. For example, the launch and
	            // receive fiber labels get 180 by 23, while fiber core size gets 216 so its longer
	            // caption fits.
	            TestParameterConfigurationName.CheckBoxLabelControlSize =
		            new Size(180, 23);

				TestSettingsLaunchFiberLength.CheckBoxLabelControlSize = new Size(180, 23);
				TestSettingsReceiveFiberLength.CheckBoxLabelControlSize = new Size(180, 23);
				TestSettingsFiberCoreSize.CheckBoxLabelControlSize = new Size(216, 23);
				TestSettingsBackScatter.CheckBoxLabelControlSize = new Size(190, 23);
				TestSettingsIOR.CheckBoxLabelControlSize = new Size(190, 23);

				// Link Definition
				LinkDefinitionFiberType.CheckBoxLabelControlSize = new Size(180, 23);
				LinkDefinitionConnections.CheckBoxLabelControlSize = new Size(180, 23);
				// The combo part is 150 wide inside a control 215 wide, which leaves the rest for
				// the check-box label.
				LinkDefinitionCustomElementField.ComboTextBoxJobSize = new Size(150, 23);
				LinkDefinitionCustomElementField.Size = new Size(215, 30);
                LinkDefinitionSplices.CheckBoxLabelControlSize = new Size(180, 23);
				// The three link-definition fields are widened to 330 so their 180-wide labels
				// still leave room for the value part.
				LinkDefinitionFiberType.Size = new Size(330, 30);
				LinkDefinitionConnections.Size =new Size(330, 30);
				LinkDefinitionSplices.Size = new Size(330, 30);
                // Sizes and positions for the custom element selector and the element count field,
                // which share the link-definition area.
                customElementSelectionControl.ComboTextBoxJobSize = new Size(190, 23);
                chkBoxNumberOfElements.CheckBoxLabelControlSize = new Size(150, 23);
                chkBoxNumberOfElements.Size = new Size(320, 34);
                customElementSelectionControl.CheckBoxLabelControlSize = new Size(190, 23);
                customElementSelectionControl.Location = new Point(4, 50);
                // These sizes and locations come from the plug-in's resource properties instead of
                // literals.
                lblSelectedCustomElement.Location = OlmPlug.Properties.Resource.lblSelectedCustomElementLocation;
                btnCustomElementSelection.Location = OlmPlug.Properties.Resource.btnCustomElementSelectionLocation;
                // Replaces the 190 by 23 label size assigned a few lines above, so the resource
                // value is the one that applies.
                customElementSelectionControl.CheckBoxLabelControlSize = OlmPlug.Properties.Resource.customElementSelectionControlCheckBoxLabelControlSize;
                wavelengths.Size = OlmPlug.Properties.Resource.JobValidatorWavelengthSize;
                wavelengths.CheckBoxLabelControlSize =
	                OlmPlug.Properties.Resource.JobValidatorWavelengthCheckBoxLabelControlSize;
				// The existing column styles are removed and three AutoSize columns are added, so
				// each column of this wavelength row takes the width of its content.
				tableLayoutPanel9.ColumnStyles.Clear();
                tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

                // Link Definition
                LinkDefinitionCustomElementField.Location = new Point(40, 3);
                // Puts the custom element value control next to the custom element field, which is
                // placed at x 40 on the same row.
                LinkDefinitionCustomElementValue.Location = new Point(210, 3);
                // The certification check box gets the same 180-wide label as the other
                // link-definition fields.
                LinkDefinitioniCertCheckBox.CheckBoxLabelControlSize = new Size(180, 23);

            // Margins for the four panel default buttons come from resource properties.
            btnDefaultTestEquipmentInformation.Margin = OlmPlug.Properties.Resource.btnDefaultTestEquipmentInformationMargin;
            btnWavelengthDefault.Margin = OlmPlug.Properties.Resource.btnWavelengthDefaultMargin;
            btnDefaultTestSettings.Margin = OlmPlug.Properties.Resource.btnDefaultTestSettingsMargin;
            btnDefaultLinkDefinition.Margin = OlmPlug.Properties.Resource.btnDefaultLinkDefinitionMargin;

                //DPI calculation for UI controls           

                // Test Parameter Panel
                DpiSetter.SetSizeAndLocation(TestParameterConfigurationName);

                //Test Settings Panel
                DpiSetter.SetSizeAndLocation(TestSettingsLaunchFiberLength);
                // Every SetSizeAndLocation call comes after the explicit sizes and locations
                // above, so each control passed in already carries those assigned values.
                DpiSetter.SetSizeAndLocation(TestSettingsReceiveFiberLength);
                DpiSetter.SetSizeAndLocation(TestSettingsFiberCoreSize);
                DpiSetter.SetSizeAndLocation(TestSettingsBackScatter);
                DpiSetter.SetSizeAndLocation(TestSettingsIOR);
                
                //Link Definition Panel
                DpiSetter.SetSizeAndLocation(LinkDefinitionFiberType);
                DpiSetter.SetSizeAndLocation(LinkDefinitionConnections);
                DpiSetter.SetSizeAndLocation(LinkDefinitionCustomElementField);
                DpiSetter.SetSizeAndLocation(LinkDefinitionSplices);
                DpiSetter.SetSizeAndLocation(customElementSelectionControl);
                DpiSetter.SetSizeAndLocation(chkBoxNumberOfElements);
                DpiSetter.SetSizeAndLocation(wavelengths);
                DpiSetter.SetSizeAndLocation(btnSelectWavelength);
                DpiSetter.SetSizeAndLocation(btnWavelengthDefault);
                // Runs after the panel's column styles have been rebuilt as AutoSize.
                DpiSetter.SetSizeAndLocation(tableLayoutPanel9);
                DpiSetter.SetSizeAndLocation(LinkDefinitionCustomElementValue);

                // Other Elements Panel
                DpiSetter.SetSizeAndLocation(LinkDefinitioniCertCheckBox);

                // Test Equipment Information Panel
                DpiSetter.SetSizeAndLocation(jvfcDirectionField);
            }

            // Tags hold display captions for the launch fiber, receive fiber and backscatter
            // fields; the configuration name field gets its tag in UpdateCheckBoxLabelText.
            TestSettingsLaunchFiberLength.Tag = Common.Properties.Resources.LaunchFiber;
            TestSettingsReceiveFiberLength.Tag = Common.Properties.Resources.ReceiveFiber;
            TestSettingsBackScatter.Tag = iOLM.Properties.Resources.Backscatter_Caption;
            // The distance unit is read from the application settings once, here, and the same
            // text goes to both tolerance unit labels and both fiber length unit labels.
            lblLaunchFiberToleranceUnit.Text = OLMPlug.ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            lblReceiveFiberToleranceUnit.Text = OLMPlug.ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            // The custom element value and field controls share one caption resource.
            LinkDefinitionCustomElementValue.CheckBoxLabelControlText = iOLM.Properties.Resources.CustomElementCheckBoxLabelControlText;
            TestSettingsLaunchFiberLength.LabelUnitControlText =
				OLMPlug.ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            TestSettingsReceiveFiberLength.LabelUnitControlText =
				OLMPlug.ServiceRepository.ApplicationSetting.DistanceUnit.ToString();

            LinkDefinitionCustomElementField.CheckBoxLabelControlText = iOLM.Properties.Resources.CustomElementCheckBoxLabelControlText;

            // Resets the validator before any fill step, because each fill step below reads its
            // values from this object.
            OlmJobValidator.UpdateToDefaultValues();

            // The custom element caption list is built from the validator's collection before the
            // link-definition panels are filled.
            UpdateCustomElementCaptionList(OlmJobValidator.CustomElementCollection);

			FillTestEquipmentInformationPanel(OlmJobValidator);
			FillWavelengthPanel(OlmJobValidator);
            FillTestParameterPanel(OlmJobValidator);
            FillTestSettingPanel(OlmJobValidator);
            // Called after FillTestSettingPanel, so the limits are applied once the test-setting
            // fields hold their values.
            SetMinMaxValueForTestSetting();
            FillDefaultTestBoxLinkDefinition();
            FillOlmLinkDefinitionPanel(OlmJobValidator.OlmLinkDefinition);
			// The element panel check-box state is set from ElementInformation before the same
			// object fills the element fields.
			SetElementPanelCheckboxState(OlmJobValidator.ElementInformation);
            FillOlmElementInformation(OlmJobValidator.ElementInformation);

            // The grid is made editable before the threshold rows are built.
            grdThreshold.IsEditable(true, true);
            BuildThresholdData(this.OlmJobValidator.Thresholds, true);            
            // Subscribed last, so the default handler is connected only after the initial
            // threshold data has been built.
            grdThreshold.ApplyDefaultValues += GrdThreshold_ApplyDefaultValues;
        }

        /// <summary>
        /// Fills the test equipment information panel.
        /// </summary>
        /// <param name="olmJobValidator">The olm job validator.</param>
        private void FillTestEquipmentInformationPanel(OlmJobValidator olmJobValidator)
        {
	        // The Direction entry supplies three things: its Validate flag ticks the check box,
	        // its Values become the choices, and its DisplayValue is the shown text.
	        jvfcDirectionField.CheckBoxControlChecked = olmJobValidator.TestEquipmentInformation.Direction.Validate;
			jvfcDirectionField.ComboTextBoxJobValues = olmJobValidator.TestEquipmentInformation.Direction.Values;
			jvfcDirectionField.ComboBoxText = olmJobValidator.TestEquipmentInformation.Direction.DisplayValue;

			cbCalibrationDate.Checked = olmJobValidator.TestEquipmentInformation.CalibrationDateValidate;

			// DateTimePicker throws ArgumentOutOfRangeException for values outside MinDate to
			// MaxDate. An unset DateTime.MinValue is below the picker's minimum, so in that case
			// the current time is shown instead.
			if (olmJobValidator.TestEquipmentInformation.CalibrationDateValue < dtpCalibrationDate.MinDate
			    || olmJobValidator.TestEquipmentInformation.CalibrationDateValue > dtpCalibrationDate.MaxDate)
			{
				dtpCalibrationDate.Value = DateTime.Now;
            }
            else
			{
				dtpCalibrationDate.Value = olmJobValidator.TestEquipmentInformation.CalibrationDateValue;
			}

            // Keeps the picker disabled unless calibration-date validation is ticked, in step with
            // the check box state loaded above.
            dtpCalibrationDate.Enabled = cbCalibrationDate.Checked;
        }

        /// <summary>
        /// Updates the check box label text.
        /// </summary>
        private void UpdateCheckBoxLabelText()
        {
            // Test Equipment Information
            jvfcDirectionField.CheckBoxLabelControlText = $@"{OLMPlug.ServiceRepository.CommonResourceManager.GetString("Direction")}:";
            cbCalibrationDate.Text = $@"{Common.Properties.Resources.LastCalibrationDate}:";

            // Wavelengths
            wavelengths.CheckBoxLabelControlText = $@"{OLMPlug.ServiceRepository.CommonResourceManager.GetString("Wavelengths")}:";

            // Test Setting
            TestSettingsFiberCoreSize.CheckBoxLabelControlText = $@"{iOLM.Properties.Resources.FiberSize}:";

            // Test Parameter
            TestParameterWavelengths.CheckBoxLabelControlText = OLMPlug.ServiceRepository.CommonResourceManager.GetString("Wavelengths");
            TestParameterConfigurationName.CheckBoxLabelControlText = $@"{iOLM.Properties.Resources.ConfigurationName}:";
            TestParameterConfigurationName.Tag = iOLM.Properties.Resources.ConfigurationName;
            // The configuration name field is set so that an empty value is not allowed.
            TestParameterConfigurationName.AllowEmptyValue = false;
            TestParameterOptimode.CheckBoxLabelControlText = $@"{iOLM.Properties.Resources.OptiMode}:";
            TestParameterOptimode.CheckBoxLabelControlText = $@"{iOLM.Properties.Resources.OptiMode}:";
            TestParameteriCert.CheckBoxLabelControlText = $@"{OLMPlug.ServiceRepository.CommonResourceManager.GetString("Certification")}:";

            // Link Definition Panel
            LinkDefinition2NSplitterChb.CheckBoxLabelControlText = $@"{iOLM.Properties.Resources.CheckBox2_N_Text}:";
            LinkDefinitionFiberType.CheckBoxLabelControlText = $@"{OLMPlug.ServiceRepository.CommonResourceManager.GetString("FiberType")}:";
            LinkDefinitionConnections.CheckBoxLabelControlText = $@"{OLMPlug.ServiceRepository.CommonResourceManager.GetString("NumberOfConnections")}:";
            LinkDefinitionSplices.CheckBoxLabelControlText = $@"{OLMPlug.ServiceRepository.CommonResourceManager.GetString("NumberOfSplice")}:";
            // The same format resource is reused for each splitter stage, with "1", "2" and "3"
            // substituted, so three distinct stage captions come from one string.
            LinkDefinitionSplitterRatio1.CheckBoxLabelControlText = $@"{string.Format(iOLM.Properties.Resources.Splitter_Ratio_Stage_NEW, "1")}:";
            LinkDefinitionSplitterRatio2.CheckBoxLabelControlText = $@"{string.Format(iOLM.Properties.Resources.Splitter_Ratio_Stage_NEW, "2")}:";
            LinkDefinitionSplitterRatio3.CheckBoxLabelControlText = $@"{string.Format(iOLM.Properties.Resources.Splitter_Ratio_Stage_NEW, "3")}:";
            chkBoxNumberOfElements.CheckBoxLabelControlText = $@"{iOLM.Properties.Resources.NoOfEvent}:";
            customElementSelectionControl.CheckBoxLabelControlText = $@"{iOLM.Properties.Resources.Custom_Elements_On_Link}:";
        }

        #endregion

        #region Events

        /// <summary>
        /// Applies the default values.
        /// </summary>
        private void GrdThreshold_ApplyDefaultValues()
        {
            // Each of the four threshold switches takes its plug-in default. A true default
            // becomes CheckState.Checked and a false one becomes Unchecked.
            OlmJobValidator.Thresholds.ApplyCustomThresholds = Ralsanex.Olm.Settings.DefaultValues.DefaultCustomPassFailThresholds
                ? CheckState.Checked
                : CheckState.Unchecked;

            OlmJobValidator.Thresholds.ApplyElementThresholds = Ralsanex.Olm.Settings.DefaultValues.DefaultApplyThresholdsOnElements
                ? CheckState.Checked
                : CheckState.Unchecked;

            OlmJobValidator.Thresholds.ApplyFixedThresholds = Ralsanex.Olm.Settings.DefaultValues.DefaultFixedLinkLossThresholds
                ? CheckState.Checked
                : CheckState.Unchecked;

            OlmJobValidator.Thresholds.ApplyDynamicThresholds = Ralsanex.Olm.Settings.DefaultValues.DefaultDynamicLinkLossThresholds
                ? CheckState.Checked
                : CheckState.Unchecked;

            // The unidirectional and bidirectional states ignore the plug-in defaults and are
            // always reset to the same fixed pattern: both apply states unchecked, ignore checked.
            OlmJobValidator.Thresholds.ApplyUnidirBidirThresholdsCheckBoxState = CheckState.Unchecked;
            OlmJobValidator.Thresholds.ApplyUnidirCheckState = CheckState.Unchecked;
            OlmJobValidator.Thresholds.IgnoreUnidirCheckState = CheckState.Checked;
            // Application standards are emptied so that no standard selection survives the reset.
            OlmJobValidator.Thresholds.ApplicationStandards.Clear();
            // Set the standards to null even when template is not loaded because values shouldn't be carried over when none of 
            // wavelengths exist in the template
            OlmJobValidator.Thresholds.StandardsPresentInMeasurements = null;

            // With no OLM node attached, threshold validation is forced on.
            if (this.OlmJobValidator.OlmNode == null)
            {
                this.OlmJobValidator.Thresholds.ValidateThresholds = true;
            }

            // Thresholds are only recomputed from the wavelength list and test file when a
            // template is loaded or a test file exists. Otherwise they keep the reset values set
            // above.
            if (this.OlmJobValidator.IsTemplateLoaded || this.OlmJobValidator.TestFile != null)
            {
                this.OlmJobValidator.Thresholds.UpdateThresholds(this.OlmJobValidator.WavelengthsList, this.OlmJobValidator.TestFile, true);
            }

            // Custom element thresholds are refreshed after the main thresholds, so they build on
            // the updated values.
            UpdateCustomElementThresholds();

            // Copies the fiber type the thresholds now hold back into the grid, so the two stay in
            // sync after a reset.
            grdThreshold.FiberTypeSelected = OlmJobValidator.Thresholds.SelectedFiberType;

            // Custom elements are pushed into the thresholds for the current wavelengths, with
            // false passed as the second argument.
            UpdateCustomElementsInThresholds(OlmJobValidator.WavelengthsList, false);
        }

		#endregion

		#region Private Variables

		/// <summary>
		/// Starts as null, unlike the list fields below, which are created empty when the control
		/// is constructed.
		/// </summary>
		private List<CustomElementInfo> customElementData;
		private bool twoNSplitter;
		private int testParameterCheckCount;
		private int testSettingCheckCount;
		private List<CustomElementInfo> selectedCustomElements = new List<CustomElementInfo>();
		private ThresholdItemCollection elementsThresholdsForReferenceFile = new ThresholdItemCollection();
		private List<OlmCustomElement> olmCustomElementList = new List<OlmCustomElement>();
		private List<string> customElementCaptionList = new List<string>();
		/// <summary>
		/// Readonly fixes only the list reference; its contents can still be changed.
		/// </summary>
		private readonly List<double> fixedWavelengths = new List<double>();

		#endregion

		#region " Component Designer generated code "

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private SuperTabControl stcJobValidator;
		/// <summary>
		/// Internal rather than private, so other code in this assembly can reach the OLM tab
		/// panel.
		/// </summary>
		internal SuperTabControlPanel superTabControlPanelOLM;
		private ItemPanel tabIdentificationPanel;
		private SuperTabItem stiOLM;
		private TableLayoutPanel tableLayoutPanelOLM;
		private Label label2;
		private ItemPanel itemPanelTestParam;
		private TableLayoutPanel tableLayoutPanelTestParameters;
		private CheckBox chkBoxTestParameters;
		private TableLayoutPanel tableLayoutPanel4;
		private ButtonX btnDefaultTestParameters;
		private ItemPanel itemPanel3;
		private TableLayoutPanel tableLayoutPanel6;
		private CheckBox chkBoxLinkDefinition;
		private ItemPanel itemPanel2;
		private TableLayoutPanel tableLayoutPanel1;
		private CheckBox chkBoxTestSettings;
		private TableLayoutPanel tableLayoutPanelWavelength;
		private TableLayoutPanel tableLayoutPanel9;
		private ButtonX btnSelectWavelength;
		private JobValidatorFieldControl wavelengths;
		private ButtonX btnWavelengthDefault;
		private Label label1;
		private JobValidatorFieldControl TestParameterWavelengths;
		private JobValidatorFieldControl TestParameterConfigurationName;
		private JobValidatorFieldControl TestParameteriCert;
		private JobValidatorFieldControl TestParameterOptimode;
		private TableLayoutPanel tableLayoutPanel7;
		private JobValidatorFieldControl LinkDefinitionSplitterRatio1;
		private JobValidatorFieldControl LinkDefinitionFiberType;
		private JobValidatorFieldControl LinkDefinitionSplitterRatio2;
		private JobValidatorFieldControl LinkDefinitionConnections;
		private JobValidatorFieldControl LinkDefinitionSplices;
		private JobValidatorFieldControl LinkDefinitionSplitterRatio3;
		private ButtonX btnDefaultLinkDefinition;
		private Panel panel1;
		private ItemPanel itemPanelEvent;
		private Panel panel2;
		private CheckBoxX chkElementModifiedByUser;
		private CheckBox chkElement;
		private ItemPanel itemPanel4;
		private TableLayoutPanel tableLayoutPanel10;
		/// <summary>
		/// Threshold grid. It is made editable and populated in the constructor, and its
		/// ApplyDefaultValues event drives GrdThreshold_ApplyDefaultValues.
		/// </summary>
		private ThresholdsControl grdThreshold;
		private CheckBox chkThresholds;
		private ButtonX btnDefaultElementInformation;
		private JobValidatorFieldControl chkBoxNumberOfElements;
		private JobValidatorFieldControl LinkDefinition2NSplitterChb;
		private ButtonX LinkDefinitionCustomElementButton;
		private JobValidatorFieldControl LinkDefinitioniCertCheckBox;
		private JobValidatorFieldControl LinkDefinitionSplitterParameterChb;
		private JobValidatorFieldControl LinkDefinitionCustomElementValue;
		private JobValidatorFieldControl LinkDefinitionCustomElementField;
		private TableLayoutPanel tableLayoutPanel5;
		private JobValidatorFieldControl TestSettingsFiberCoreSize;
		private TableLayoutPanel pnlReceiveTolerance;
		private LabelX labelX2;
		private LabelX lblReceiveFiberToleranceUnit;
		private TextBox TestSettingsReceiveFiberTolerance;
		private JobValidatorFieldControl TestSettingsBackScatter;
		private JobValidatorFieldControl TestSettingsIOR;
		private ButtonX btnDefaultTestSettings;
		private TableLayoutPanel pnlLaunchTolerance;
		private LabelX labelX11;
		private LabelX lblLaunchFiberToleranceUnit;
		private TextBox TestSettingsLaunchFiberTolerance;
		private JobValidatorFieldControl TestSettingsReceiveFiberLength;
		private JobValidatorFieldControl TestSettingsLaunchFiberLength;
		private TableLayoutPanel tableLayoutPanel2;
		private ButtonX btnCustomElementSelection;
		private JobValidatorFieldControl customElementSelectionControl;
		private LabelX lblSelectedCustomElement;
		private SuperTooltip superTooltip1;
		private TableLayoutPanel tableLayoutPanel3;
		private Label label4;
		private TableLayoutPanel tableLayoutPanel8;
		private ButtonX btnVerdictDefault;
		private CheckBoxX chkVerdict;
		private TableLayoutPanel tableLayoutPanel11;
		private TableLayoutPanel tableLayoutPanel12;
		private ButtonX btnMacrobendDefault;
		private CheckBoxX chkMacrobendValidation;
		private Label label3;
		private TableLayoutPanel tlpTestEquipmentInformation;
		private Label lblTestEquipmentInformation;
		private TableLayoutPanel tlpTestEquipmentInformationFields;
		/// <summary>
		/// Direction field of the test equipment panel. Its check state, choices and text come from
		/// TestEquipmentInformation.Direction.
		/// </summary>
		private JobValidatorFieldControl jvfcDirectionField;
		private TableLayoutPanel tlpCalibrationDateField;
		private CheckBox cbCalibrationDate;
		/// <summary>
		/// Calibration date picker. It is only enabled when cbCalibrationDate is ticked, and it
		/// falls back to the current time when the stored date is outside its range.
		/// </summary>
		private DateTimePicker dtpCalibrationDate;
		private ButtonX btnDefaultTestEquipmentInformation;
		private JobValidatorFieldControl jvcUnbalancedSplitter;

		#endregion
	}
}
