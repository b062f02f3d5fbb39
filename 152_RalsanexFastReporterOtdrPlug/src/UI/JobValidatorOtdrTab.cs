/*
 * A WinForms tab edits an OTDR job validator. Its checkboxes and fields choose which test
 * parameters, test settings, thresholds, events and test equipment details a job is checked
 * against, and the values those must match. The OtdrJobValidator field is the model that the
 * controls are filled from and that handlers write edits back into. The constructor resets that
 * model to defaults, fills the controls from it, and only then subscribes the change handlers.
 * Validated handlers copy edited text either to the selected wavelength or, when the selection is
 * the All resource string, to every wavelength. SetReadOnlyState cascades enabled state from four
 * section checkboxes down to the fields they own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.DynamicSpanLossThresholdGrid;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.Common.UI.Forms.FormRelated.Entities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using SkiaSharp;
using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class JobValidatorOtdrTab : UserControl
    {
        #region Events

        /// <summary>
        /// Raised only through OnFieldModified, with this control as sender, when the calibration
        /// date check, a splitter detection threshold edit or a fiber tolerance change is seen. It
        /// carries no data, so subscribers must read the new state from OtdrJobValidator.
        /// </summary>
        public event EventHandler FieldModified;

        #endregion

        #region Properties

        private string PreviousLaunchFiberToleranceValue { get; set; }

        private string PreviousReceiveFiberToleranceValue { get; set; }

        #endregion

        #region Members

        /// <summary>
        /// The model behind the tab's controls; handlers write edits into it directly. It is
        /// created at construction so the constructor can reset it with UpdateToDefaultValues
        /// before any control is filled from it.
        /// </summary>
        internal OtdrJobValidator OtdrJobValidator = new OtdrJobValidator();
        private int testSettingsCheckCount;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.SuperTabControl stcJobValidator;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem7;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem3;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        public DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanelOTDR;
        private DevComponents.DotNetBar.ItemPanel panelEx1;
        private DevComponents.DotNetBar.SuperTabItem stiOTDR;
        private System.Windows.Forms.TableLayoutPanel tableLayoutOTDRMainPanel;
        private System.Windows.Forms.TableLayoutPanel tablePanelTestParameter;
        private System.Windows.Forms.TableLayoutPanel testParamFieldsPanel;
        private System.Windows.Forms.TableLayoutPanel pnlReceiveTolerance;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX lblReceiveFiberToleranceUnit;
        private System.Windows.Forms.TextBox TestParamReceiveFiberTolerance;
        private JobValidatorFieldControl TestParamReceiveFiberLength;
        private System.Windows.Forms.TableLayoutPanel pnlLaunchTolerance;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX lblLaunchFiberToleranceUnit;
        private System.Windows.Forms.TextBox TestParamLaunchFiberTolerance;
        private JobValidatorFieldControl chbTestParameterWavelength;
        private JobValidatorFieldControl TestParamRange;
        private JobValidatorFieldControl TestParamLaunchFiberLength;
        private JobValidatorFieldControl TestParamPulse;
        private JobValidatorFieldControl TestParamDuration;
        private System.Windows.Forms.CheckBox chbTestParameter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.ButtonX btnSelectWavelength;
        private JobValidatorFieldControl wavelengths;
        private DevComponents.DotNetBar.ButtonX btnWavelengthDefault;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private JobValidatorFieldControl testSettingIOR;
        private JobValidatorFieldControl testSettingRBS;
        private JobValidatorFieldControl testSettngFiberCore;
        private JobValidatorFieldControl testSettingHelix;
        private JobValidatorFieldControl testSettingSpliceLossDetection;
        private JobValidatorFieldControl testSettingReflectionDetection;
        private JobValidatorFieldControl testSettingEndOfFiberDetection;
        private DevComponents.DotNetBar.ButtonX btnTestSettingDefault;
        private System.Windows.Forms.CheckBox chbTestSettings;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.ItemPanel itemPanelThresholds;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelThresholds;
        private DevComponents.DotNetBar.ButtonX btnDefaultEventCalculation;
        private System.Windows.Forms.CheckBox chkThresholds;
        private ThresholdGrid grdThresholds;
        private DevComponents.DotNetBar.ItemPanel itemPanelEvent;
        private System.Windows.Forms.CheckBox chkEvent;
        private DevComponents.DotNetBar.ButtonX btntestParamDefault;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private DevComponents.DotNetBar.ButtonX btnDefaultThresholds;
        private System.Windows.Forms.GroupBox grbEventCalculationValues;
        private System.Windows.Forms.CheckBox chkIncludeSpanEndVal;
        private System.Windows.Forms.CheckBox chkIncludeSpanStartVal;
        private JobValidatorFieldControl chkNumberOfEventsDifferent;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkEventModifiedByUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkVerdict;
        private DevComponents.DotNetBar.ButtonX btnVerdictDefault;
        private System.Windows.Forms.TableLayoutPanel tlpTestEquipmentInformation;
        private System.Windows.Forms.Label lblTestEquipmentInformation;
        private System.Windows.Forms.TableLayoutPanel tlpTestEquipmentInformationFields;
        private JobValidatorFieldControl jvfcDirectionField;
        private System.Windows.Forms.TableLayoutPanel tlpCalibrationDate;
        private System.Windows.Forms.CheckBox cbCalibrationDate;
        private System.Windows.Forms.DateTimePicker dtpCalibrationDateField;
        private DevComponents.DotNetBar.ButtonX btnTestEquipmentInformationDefault;
        private System.Windows.Forms.Panel pnlDynamicSpanLossThreshold;
        private System.Windows.Forms.GroupBox gbDynamicSpanLossThreshold;
        private System.Windows.Forms.CheckBox cbDynamicSpanLossThreshold;
        private Common.UI.Controls.DynamicSpanLossThresholdGrid.DynamicSpanLossThresholdGrid dynamicSpanLossThresholdGrid;
        private System.Windows.Forms.Label lblDynamicSpanLossThreshold1;
        private System.Windows.Forms.Label lblDynamicSpanLossThreshold2;
        private JobValidatorFieldControl testSettingSplitterDetection;
        private System.Windows.Forms.TableLayoutPanel tlpEvents;
        private System.Windows.Forms.GroupBox gbSplitterDetection;
        private SplitterDetectionControl splitterDetectionControl1;

        #endregion

        #region Constructors

        internal JobValidatorOtdrTab()
        {
            InitializeComponent();

            grdThresholds.ThresholdTitle = Common.Properties.Resources.Description;

            UpdateCheckBoxLabelText();

            grdThresholds.ThresholdTitle = Common.Properties.Resources.Description;

            grdThresholds.ThresholdGridGroupBoxTitle = Resource.ThresholdsFor;

            // Off a physical PC, label widths, the wavelength field size, one label location and a
            // group box row span are taken from resource values, and DpiSetter adjusts the listed
            // field controls. On a physical PC the designer layout is kept.
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                testSettingHelix.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize1;
                testSettingSpliceLossDetection.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize1;
                testSettingReflectionDetection.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize1;
                testSettingEndOfFiberDetection.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize1;
                testSettingSplitterDetection.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize1;
                testSettngFiberCore.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize2;
                testSettingIOR.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize2;
                testSettingRBS.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize2;

                TestParamRange.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize2;
                TestParamLaunchFiberLength.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize2;
                TestParamReceiveFiberLength.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize2;
                chbTestParameterWavelength.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize2;

                chkNumberOfEventsDifferent.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorControlCheckBoxLabelSize3;

                wavelengths.Size = OtdrPlug.Properties.Resources.JobValidatorWavelengthSize;
                wavelengths.CheckBoxLabelControlSize = OtdrPlug.Properties.Resources.JobValidatorWavelengthCheckBoxLabelControlSize;

                lblDynamicSpanLossThreshold1.Location = OtdrPlug.Properties.Resources.lblDynamicSpanLossThreshold1Location;

                tableLayoutPanel3.SetRowSpan(groupBox1, 5);

                Common.UI.Controls.DpiSetter.SetSizeAndLocation(testSettingEndOfFiberDetection);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(testSettingSplitterDetection);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(testSettingHelix);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(testSettingIOR);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(testSettingRBS);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(testSettingSpliceLossDetection);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(testSettngFiberCore);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(TestParamDuration);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(TestParamLaunchFiberLength);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(TestParamLaunchFiberTolerance);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(TestParamPulse);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(TestParamRange);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(TestParamReceiveFiberLength);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(TestParamReceiveFiberTolerance);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(wavelengths);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(btnWavelengthDefault);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(btnSelectWavelength);
                Common.UI.Controls.DpiSetter.SetSizeAndLocation(jvfcDirectionField);
            }

            // The threshold grid is DPI-adjusted on every platform, outside the branch above.
            DpiSetter.SetHeightWidthCFlexGridDpi(grdThresholds.grdThreshold);

            // Tags are set before any value is filled. The controls are filled from the model only
            // after UpdateToDefaultValues, so they show default values rather than whatever the
            // new model held. Limits, unit text and the initial check count for test settings are
            // applied after the fill.
            SetTagsForValidation();
            OtdrJobValidator.UpdateToDefaultValues();
            FillDefaultTestSettingsCheckBox(OtdrJobValidator);
            FillObjectDataToFormControl(OtdrJobValidator, true);
            SetMinMaxValueForTestParameter();
            SetMinMaxValueForTestSetting();
            SetUnitTextByProjectSetting();
            GetInitialCheckCountForTestSettings();

            // These handlers are subscribed only after the initial fill, so the programmatic
            // changes made while filling do not run them.
            jvfcDirectionField.CheckedChanged += JvfcDirectionField_CheckedChanged;
            cbCalibrationDate.CheckedChanged += cbCalibrationDate_CheckedChanged;
            chbTestParameterWavelength.CheckedChanged += ChbTestParameterWavelength_CheckedChanged;
            TestParamRange.CheckedChanged += TestParamRange_CheckedChanged;
            TestParamPulse.CheckedChanged += TestParamPulse_CheckedChanged;
            TestParamDuration.CheckedChanged += TestParamDuration_CheckedChanged;
            TestParamReceiveFiberLength.CheckedChanged += TestParamReceiveFiberLength_CheckedChanged;
            TestParamLaunchFiberLength.CheckedChanged += TestParamLaunchFiberLength_CheckedChanged;
            TestParamPulse.ComboLeave += TestParamPulse_ComboLeave;
            // The embedded threshold grid's own default button and minimum section length grid are
            // hidden. The tab supplies its own default buttons for the thresholds section.
            grdThresholds.ShouldShowDefaultSettingButton = false;
            grdThresholds.ShowMinimumSectionLengthGrid = false;

            chkIncludeSpanEndVal.CheckedChanged += chkIncludeSpanEndVal_CheckedChanged;
            chkIncludeSpanStartVal.CheckedChanged += chkIncludeSpanStartVal_CheckedChanged;
            grdThresholds.ThresholdItemChanged += grdOtdrThresholds_ThresholdItemChanged;
            splitterDetectionControl1.ThresholdItemChanged += SplitterDetectionControl1_ThresholdItemChanged;
        }

        /// <summary>
        /// CheckUncheckEventValidation chooses the path. When it returns true, the edited items go
        /// into the model's splitter thresholds, the grid is refilled from the model and
        /// FieldModified is raised. Otherwise, an apply or fail toggle has every edited item's
        /// IsApply forced back to true before the same model update and refill, and no
        /// FieldModified is raised.
        /// </summary>
        private void SplitterDetectionControl1_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            if (CheckUncheckEventValidation(sender))
            {
                // The null-conditional chain skips the update when the validator, its events
                // information or the splitter threshold is null. The grid is still refilled on the
                // next line.
                OtdrJobValidator?.EventsInformation?.SplitterDetectionThreshold?.ModifySplitterDetectionThresholds(e.ThresholdItems);
                FillSplitterDetectionGrid();
                OnFieldModified(EventArgs.Empty);
            }
            else
            {
                foreach (var threshold in e.ThresholdItems)
                {
                    // The test reads only e.FieldChanged, so it gives the same answer for every
                    // item in the loop. Either all edited items are forced to IsApply true or none
                    // are. An apply or fail change forces all of them; any other field change
                    // leaves them as edited.
                    if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin || e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                    {
                        threshold.IsApply.Value = true;
                    }
                }
                OtdrJobValidator?.EventsInformation?.SplitterDetectionThreshold?.ModifySplitterDetectionThresholds(e.ThresholdItems);
                FillSplitterDetectionGrid();
            }
        }

        #endregion

        /// <summary>
        /// Enables or disables both wavelength buttons, the four section checkboxes, the verdict
        /// checkbox and its default button, then scrolls the main panel to the top. The fields
        /// inside each section follow their checkbox through the EnabledChanged handlers below.
        /// </summary>
        internal void SetReadOnlyState(bool isReadOnly)
        {
            btnSelectWavelength.Enabled = !isReadOnly;
            btnWavelengthDefault.Enabled = !isReadOnly;

            // Removing each handler before adding it keeps exactly one subscription per checkbox
            // however often this method runs. Without the removal, repeated calls would stack
            // handlers, and each cascade would run several times per change.
            chbTestParameter.EnabledChanged -= chbTestParameter_EnabledChanged;
            chbTestSettings.EnabledChanged -= chbTestSettings_EnabledChanged;
            chkThresholds.EnabledChanged -= chkThresholds_EnabledChanged;
            chkEvent.EnabledChanged -= chkEvent_EnabledChanged;
            chbTestParameter.EnabledChanged += chbTestParameter_EnabledChanged;
            chbTestSettings.EnabledChanged += chbTestSettings_EnabledChanged;
            chkThresholds.EnabledChanged += chkThresholds_EnabledChanged;
            chkEvent.EnabledChanged += chkEvent_EnabledChanged;

            // EnabledChanged fires only when the value actually changes. A second call with the
            // same flag therefore runs no cascade, and the section fields keep the state they
            // already had.
            chbTestParameter.Enabled = !isReadOnly;
            chbTestSettings.Enabled = !isReadOnly;
            chkThresholds.Enabled = !isReadOnly;
            chkEvent.Enabled = !isReadOnly;
            chkVerdict.Enabled = !isReadOnly;
            btnVerdictDefault.Enabled = !isReadOnly;

            // Returns the main panel's scroll position to the top after the state change.
            tableLayoutOTDRMainPanel.VerticalScroll.Value = 0;
        }

        /// <summary>
        /// Copies the test parameter checkbox's enabled state onto every test parameter field, both
        /// tolerance text boxes and the section's default button. It follows Enabled, not Checked.
        /// </summary>
        private void chbTestParameter_EnabledChanged(object sender, EventArgs e)
        {
            TestParamDuration.Enabled = chbTestParameter.Enabled;
            TestParamLaunchFiberLength.Enabled = chbTestParameter.Enabled;
            TestParamLaunchFiberTolerance.Enabled = chbTestParameter.Enabled;
            TestParamPulse.Enabled = chbTestParameter.Enabled;
            TestParamRange.Enabled = chbTestParameter.Enabled;
            TestParamReceiveFiberLength.Enabled = chbTestParameter.Enabled;
            TestParamReceiveFiberTolerance.Enabled = chbTestParameter.Enabled;
            chbTestParameterWavelength.Enabled = chbTestParameter.Enabled;
            btntestParamDefault.Enabled = chbTestParameter.Enabled;
        }
        /// <summary>
        /// Copies the test settings checkbox's enabled state onto all eight detection and fiber
        /// setting fields and the section's default button.
        /// </summary>
        private void chbTestSettings_EnabledChanged(object sender, EventArgs e)
        {
            testSettingSplitterDetection.Enabled = chbTestSettings.Enabled;
            testSettingEndOfFiberDetection.Enabled = chbTestSettings.Enabled;
            testSettingSpliceLossDetection.Enabled = chbTestSettings.Enabled;
            testSettngFiberCore.Enabled = chbTestSettings.Enabled;
            testSettingIOR.Enabled = chbTestSettings.Enabled;
            testSettingRBS.Enabled = chbTestSettings.Enabled;
            testSettingReflectionDetection.Enabled = chbTestSettings.Enabled;
            testSettingHelix.Enabled = chbTestSettings.Enabled;
            btnTestSettingDefault.Enabled = chbTestSettings.Enabled;
        }
        /// <summary>
        /// The event calculation group and the default button follow Enabled. The threshold grid is
        /// switched through IsReadOnly instead, set to the inverse of the checkbox's enabled state.
        /// </summary>
        private void chkThresholds_EnabledChanged(object sender, EventArgs e)
        {
            grbEventCalculationValues.Enabled = chkThresholds.Enabled;
            grdThresholds.IsReadOnly = !chkThresholds.Enabled;
            btnDefaultThresholds.Enabled = chkThresholds.Enabled;
        }
        /// <summary>
        /// Only the user-modified check, the event count field and btnDefaultEventCalculation
        /// follow the event checkbox here.
        /// </summary>
        private void chkEvent_EnabledChanged(object sender, EventArgs e)
        {
            chkEventModifiedByUser.Enabled = chkEvent.Enabled;
            chkNumberOfEventsDifferent.Enabled = chkEvent.Enabled;
            btnDefaultEventCalculation.Enabled = chkEvent.Enabled;
        }

        #region Private Methods

        /// <summary>
        /// The single place FieldModified is raised. The null-conditional invoke does nothing when
        /// there are no subscribers.
        /// </summary>
        private void OnFieldModified(EventArgs eventArgs)
        {
            FieldModified?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Stores in each tagged field's Tag a resource string naming that field. The fiber core
        /// and IOR fields, the tolerance boxes and the wavelength fields get no tag here.
        /// </summary>
        private void SetTagsForValidation()
        {
            TestParamRange.Tag = Resource.Range;
            TestParamLaunchFiberLength.Tag = Resource.Launchfiberlength;
            TestParamReceiveFiberLength.Tag = Resource.Receivefiberlength;
            TestParamDuration.Tag = Resource.Duration;
            TestParamPulse.Tag = Resource.Pulse;
            testSettingRBS.Tag = Resource.BackScatter;
            testSettingHelix.Tag = Resource.HelixFactor;
            testSettingReflectionDetection.Tag = Resource.Reflectance_Threshold;
            testSettingSpliceLossDetection.Tag = Resource.Splice_Loss_Threshold;
            testSettingEndOfFiberDetection.Tag = Resource.End_Of_Fiber_Threshold;
            testSettingSplitterDetection.Tag = Resource.SplitterLossDetection;
        }

        #endregion

        /// <summary>
        /// Enables the date picker only while the checkbox is checked, records the flag in the
        /// model's test equipment information and raises FieldModified. The picker's date value is
        /// not written to the model here.
        /// </summary>
        private void cbCalibrationDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpCalibrationDateField.Enabled = cbCalibrationDate.Checked;
            OtdrJobValidator.TestEquipmentInformation.CalibrationDateValidate = cbCalibrationDate.Checked;
            OnFieldModified(EventArgs.Empty);
        }

        /// <summary>
        /// Stores only the checkbox state of the direction field in the model's DirectionValidate.
        /// </summary>
        private void JvfcDirectionField_CheckedChanged(object sender, EventArgs e)
        {
            OtdrJobValidator.TestEquipmentInformation.DirectionValidate = jvfcDirectionField.CheckBoxControlChecked;
        }

        /// <summary>
        /// Writes the range combo text back to the model. With a specific wavelength selected, only
        /// that wavelength's Range changes. With All selected, the text goes to every wavelength
        /// unless it contains a semicolon, in which case none changes. For example, All with "30"
        /// sets each Range to "30", while All with "30;60" leaves every Range untouched.
        /// </summary>
        private void TestParamRange_Validated(object sender, EventArgs e)
        {
            // A plain string inequality against the All resource text, so any other selection
            // takes the single-wavelength path and returns early.
            if (OtdrJobValidator.SelectedWavelength != Resource.All)
            {
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.Range.Value = TestParamRange.ComboBoxText;
                return;
            }
            if (!TestParamRange.ComboBoxText.Contains(";"))
            {
                foreach (TestParameterWavelength wavelength in OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    wavelength.Range.Value = TestParamRange.ComboBoxText;
                }
            }
        }

        /// <summary>
        /// Same rule as the range handler, applied to LaunchFiberLength.Value. It writes to the
        /// selected wavelength, or to all wavelengths for All when there is no semicolon. It raises
        /// no FieldModified itself.
        /// </summary>
        private void TestParamLaunchFiberLength_Validated(object sender, EventArgs e)
        {
            if (OtdrJobValidator.SelectedWavelength != Resource.All)
            {
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength.Value = TestParamLaunchFiberLength.ComboBoxText;
                return;
            }
            if (!TestParamLaunchFiberLength.ComboBoxText.Contains(";"))
            {
                foreach (TestParameterWavelength wavelength in OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    wavelength.LaunchFiberLength.Value = TestParamLaunchFiberLength.ComboBoxText;
                }
            }
        }

        /// <summary>
        /// Same rule as the range handler, applied to ReceiveFiberLength.Value. Text containing a
        /// semicolon under All is not stored anywhere.
        /// </summary>
        private void TestParamReceiveFiberLength_Validated(object sender, EventArgs e)
        {
            if (OtdrJobValidator.SelectedWavelength != Resource.All)
            {
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength.Value = TestParamReceiveFiberLength.ComboBoxText;
                return;
            }
            if (!TestParamReceiveFiberLength.ComboBoxText.Contains(";"))
            {
                foreach (TestParameterWavelength wavelength in OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    wavelength.ReceiveFiberLength.Value = TestParamReceiveFiberLength.ComboBoxText;
                }
            }
        }

        /// <summary>
        /// Same rule as the range handler, applied to Pulse.Value. The pulse combo also has a
        /// ComboLeave handler subscribed in the constructor.
        /// </summary>
        private void TestParamPulse_Validated(object sender, EventArgs e)
        {
            if (OtdrJobValidator.SelectedWavelength != Resource.All)
            {
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.Pulse.Value = TestParamPulse.ComboBoxText;
                return;
            }
            if (!TestParamPulse.ComboBoxText.Contains(";"))
            {
                foreach (TestParameterWavelength wavelength in OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    wavelength.Pulse.Value = TestParamPulse.ComboBoxText;
                }
            }
        }

        /// <summary>
        /// Same rule as the range handler, applied to Duration.Value. Under All, every wavelength
        /// in Wavelenghts receives the identical text.
        /// </summary>
        private void TestParamDuration_Validated(object sender, EventArgs e)
        {
            if (OtdrJobValidator.SelectedWavelength != Resource.All)
            {
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.Duration.Value = TestParamDuration.ComboBoxText;
                return;
            }
            if (!TestParamDuration.ComboBoxText.Contains(";"))
            {
                foreach (TestParameterWavelength wavelength in OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    wavelength.Duration.Value = TestParamDuration.ComboBoxText;
                }
            }
        }

        /// <summary>
        /// First raises FieldModified if the text differs from the selected wavelength's launch
        /// tolerance, then stores it like the length handlers. For example, a stored "5" and typed
        /// "5" raise nothing, while typed "7" raises the event and is then stored.
        /// </summary>
        private void TestParamLaunchFiberTolerance_Validated(object sender, EventArgs e)
        {
            // The change test always compares against SelectedTestParameterWavelength, whichever
            // wavelength selection is active.
            if (OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength.Tolerance != TestParamLaunchFiberTolerance.Text)
            {
                OnFieldModified(new EventArgs());
            }
            if (OtdrJobValidator.SelectedWavelength != Resource.All)
            {
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength.Tolerance = TestParamLaunchFiberTolerance.Text;
                return;
            }
            // Under All, a semicolon in the text leaves every wavelength's tolerance as it was.
            if (!TestParamLaunchFiberTolerance.Text.Contains(";"))
            {
                foreach (TestParameterWavelength wavelength in OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    wavelength.LaunchFiberLength.Tolerance = TestParamLaunchFiberTolerance.Text;
                }
            }

        }

        /// <summary>
        /// Same steps as the launch tolerance handler, for the receive fiber tolerance. The change
        /// is detected against the selected wavelength before storing, and the value goes to one
        /// wavelength or, for All without a semicolon, to every one.
        /// </summary>
        private void TestParamReceiveFiberTolerance_Validated(object sender, EventArgs e)
        {
            if (OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength.Tolerance != TestParamReceiveFiberTolerance.Text)
            {
                OnFieldModified(new EventArgs());
            }
            if (OtdrJobValidator.SelectedWavelength != Resource.All)
            {
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength.Tolerance = TestParamReceiveFiberTolerance.Text;
                return;
            }
            if (!TestParamReceiveFiberTolerance.Text.Contains(";"))
            {
                foreach (TestParameterWavelength wavelength in OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    wavelength.ReceiveFiberLength.Tolerance = TestParamReceiveFiberTolerance.Text;
                }
            }
        }

    }
}
