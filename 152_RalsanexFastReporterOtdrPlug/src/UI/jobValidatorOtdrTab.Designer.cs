using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator;
using DevComponents.DotNetBar.Controls;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.ContractLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Otdr.UI;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.DataUpdater;
using DevComponents.DotNetBar;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
	partial class JobValidatorOtdrTab : UserControl
	{
		/// <summary>
		/// Update the tab label and field from language file.
		/// </summary>
		private void UpdateCheckBoxLabelText()
		{
		    jvfcDirectionField.CheckBoxLabelControlText = $@"{Common.Properties.Resources.Direction}:";
		    cbCalibrationDate.Text = $@"{Common.Properties.Resources.LastCalibrationDate}:";
		    chbTestParameterWavelength.CheckBoxLabelControlText = ServiceRepository.ResourceManager.GetString("Wavelengths");
		    wavelengths.CheckBoxLabelControlText = $@"{ServiceRepository.ResourceManager.GetString("Wavelengths")}:";
            TestParamDuration.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.Duration}:";
		    TestParamLaunchFiberLength.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.Launchfiberlength}:";
		    TestParamPulse.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.Pulse}:";
		    TestParamRange.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.Range}:";
		    TestParamReceiveFiberLength.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.Receivefiberlength}:";
		    testSettingEndOfFiberDetection.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.End_Of_Fiber_Threshold}:";
		    testSettingSplitterDetection.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.SplitterLossDetection}:";
		    testSettingHelix.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.HelixFactor}:";
		    testSettingIOR.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.IOR}:";
		    testSettingRBS.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.BackScatter}:";
		    testSettingReflectionDetection.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.Reflectance_Threshold}:";
		    testSettingSpliceLossDetection.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.Splice_Loss_Threshold}:";
		    testSettngFiberCore.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.FiberSize}:";
		    chkNumberOfEventsDifferent.CheckBoxLabelControlText = $@"{Otdr.Properties.Resource.NoOfEvent}:";
		    dynamicSpanLossThresholdGrid.OutOfRangeMessage = Common.Properties.Resources.NewComboValueOutofRange;
		    splitterDetectionControl1.OutOfRangeMessage = Common.Properties.Resources.SplitterDetectionOutOfRange;
		}

        /// <summary>
        ///  This function is used to Checked/unchecked the test settings check box
        /// </summary>
		private void FillDefaultTestSettingsCheckBox(OtdrJobValidator otdrJobValidator)
        {
            chbTestSettings.Checked = otdrJobValidator.TestSettings.Validate;
            testSettingIOR.CheckBoxControlChecked = otdrJobValidator.TestSettings.IorValidate;
            testSettingRBS.CheckBoxControlChecked = otdrJobValidator.TestSettings.BackscatterValidate;
            testSettingHelix.CheckBoxControlChecked = otdrJobValidator.TestSettings.HelixFactorValidate;
            testSettngFiberCore.CheckBoxControlChecked = otdrJobValidator.TestSettings.FiberCoreValidate;
            testSettingSpliceLossDetection.CheckBoxControlChecked = otdrJobValidator.TestSettings.SpliceLossDetectionThresholdValidate;
            testSettingReflectionDetection.CheckBoxControlChecked = otdrJobValidator.TestSettings.ReflectanceDetectionThresholdValidate;
            testSettingEndOfFiberDetection.CheckBoxControlChecked = otdrJobValidator.TestSettings.EndFiberDetectionThresholdValidate;
            testSettingSplitterDetection.CheckBoxControlChecked = otdrJobValidator.TestSettings.SplitterDetectionThresholdValidate;
            UpdateEnableDisableStatusOfFiberCoreSize();
        }

        internal SuperTabItem GetSuperTab()
        {
            return stiOTDR;
        }

        internal void ResetTabData()
        {
            OtdrJobValidator = new OtdrJobValidator();
            OtdrJobValidator.UpdateToDefaultValues();
            SetReadOnlyState(false);
            UpdateTab();
        }

	    internal void UpdateTab(bool isChecked = true)
	    {
            stiOTDR.Enabled = isChecked;
	        FillObjectDataToFormControl(OtdrJobValidator, isChecked);
        }

        internal void AddValueChangedHandlers()
        {
            foreach (var jvfc in GetAllJobValidatorFieldControls(superTabControlPanelOTDR))
            {
                jvfc.ValueChanged += jobValidatorField_Modified;
            }
        }

	    private static IEnumerable<JobValidatorFieldControl> GetAllJobValidatorFieldControls(Control control)
	    {
	        var controls = control.Controls.Cast<Control>().ToList();
	        return
	            controls.SelectMany(GetAllJobValidatorFieldControls).Concat(controls)
	                .Where(c => c.GetType() == typeof(JobValidatorFieldControl))
	                .Select(c => (JobValidatorFieldControl) c);
	    }

	    private void jobValidatorField_Modified(object sender, System.EventArgs e)
	    {
	        OnFieldModified(EventArgs.Empty);
	    }

        /// <summary>
        /// Assign all otdr job validator parameter values to form control
        /// </summary>
        /// <param name="otdrJobValidator"></param>
        /// <paramref name="updateCheckBoxState"/> the member specifies to update the state of tab list(tab and contol checkbox)
        private void FillObjectDataToFormControl(OtdrJobValidator otdrJobValidator, bool updateCheckBoxState = false)
        {
            SortedList<double, string> sortedWavelengthList = new SortedList<double, string>();
            ///to sort the wavelength by double value
            foreach (var wavelength in otdrJobValidator.WavelengthsList)
            {
                double value = double.Parse(wavelength.WavelengthValue);
                if (!sortedWavelengthList.ContainsKey(value))
                {
                    sortedWavelengthList.Add(value, wavelength.WavelengthValue);
                }
            }
            
            FillWavelengthsCombobox(otdrJobValidator.WavelengthsList);
            FillDefaultGeneralInformationFormControl(otdrJobValidator);
            FillDefaultTestParamToFormControl(otdrJobValidator);
            FillDefaultTestSettingsField(otdrJobValidator);
            if (otdrJobValidator.SelectedWavelength == Otdr.Properties.Resource.All)
            {
                UpdateWavelengthDependentTestParametersValues(true);
                UpdateWavelengthDependentTestSettingsValues(true);
            }
            else
            {   
                UpdateWavelengthDependentTestParametersValues(false);
                UpdateWavelengthDependentTestSettingsValues(false);
            }

            if (updateCheckBoxState)
            {
                // Assign test settings
                FillDefaultTestSettingsCheckBox(otdrJobValidator);
            }

            BuildThresholdData(otdrJobValidator,updateCheckBoxState);

            if (updateCheckBoxState)
            {
                chkEvent.Checked = otdrJobValidator.EventsInformation.Validate;
                chkEventModifiedByUser.Checked = otdrJobValidator.EventsInformation.EventModified;
                chkNumberOfEventsDifferent.CheckBoxControlChecked = otdrJobValidator.EventsInformation.EventNumberInformation.Validate;
                FillSplitterDetectionGrid();
            }
           
            chkNumberOfEventsDifferent.ComboTextBoxJobValues = otdrJobValidator.EventsInformation.EventNumberInformation.PreDefineList;
            chkNumberOfEventsDifferent.ComboBoxText = otdrJobValidator.EventsInformation.EventNumberInformation.Value;
            chkNumberOfEventsDifferent.ComboBoxMinValue = otdrJobValidator.EventsInformation.EventNumberInformation.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            chkNumberOfEventsDifferent.ComboBoxMaxValue = otdrJobValidator.EventsInformation.EventNumberInformation.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            
            chkVerdict.Checked = otdrJobValidator.PassFailVerdict.Validate;
        }

        private void FillSplitterDetectionGrid()
        {
            splitterDetectionControl1.ThresholdItems = (OtdrJobValidator.EventsInformation.SplitterDetectionThreshold.ThresholdItems).Clone() as ThresholdItemCollection;
        }

        private void FillWavelengthsCombobox(List<Wavelength> wavelengthList)
        {
            var comboBoxJobValuesWavelength = new List<string>();
            
            if (wavelengthList.Count > 1)
                comboBoxJobValuesWavelength.Add(Otdr.Properties.Resource.All);

            StringBuilder textToDisplay = new StringBuilder();
            foreach (var wavelength in wavelengthList)
            {
                comboBoxJobValuesWavelength.Add(wavelength.WavelengthValue);
                textToDisplay.Append(wavelength.WavelengthValue);
                textToDisplay.Append(" ");
                textToDisplay.Append("nm");
                textToDisplay.Append(";");
            }

            string text = textToDisplay.ToString().Trim().Remove(textToDisplay.Length - 1);
            label2.Text = string.Format(Otdr.Properties.Resource.SelectedWavelength, text);
            wavelengths.SelectedIndexChanged -= new System.EventHandler(wavelengths_SelectedIndexChanged);
            wavelengths.ComboTextBoxJobValues = comboBoxJobValuesWavelength;
            wavelengths.SelectedIndexChanged += new System.EventHandler(wavelengths_SelectedIndexChanged);

            if (!string.IsNullOrEmpty(OtdrJobValidator.SelectedWavelength))
            {
                wavelengths.ComboBoxJobSelectedItem = OtdrJobValidator.SelectedWavelength;
            }

            string wavelengthValueToDisplay;

            if (!string.IsNullOrEmpty(OtdrJobValidator.SelectedWavelength))
            {
                if (OtdrJobValidator.SelectedWavelength == Otdr.Properties.Resource.All)
                {
                    wavelengthValueToDisplay = Otdr.Properties.Resource.All;

                }
                else
                {
                    wavelengthValueToDisplay = OtdrJobValidator.SelectedWavelength + " nm";
                }
            }
            else
            {
                wavelengthValueToDisplay = text;
            }

            groupBox1.Text = string.Format(Otdr.Properties.Resource.OTDR_JobCompliance_Wavelenghts_Header, wavelengthValueToDisplay);
            chbTestParameter.Text = string.Format(Otdr.Properties.Resource.OTDR_JobCompliance_TestParameterHeader, wavelengthValueToDisplay);
       }

        private void FillDefaultWavelengthToFormControl(OtdrJobValidator otdrJobValidator)
        {
            FillWavelengthsCombobox(otdrJobValidator.WavelengthsList);
        }

        /// <summary>
        /// Fill the general information of job validator to form control
        /// </summary>
        /// <param name="otdrJobValidator"></param>
        private void FillDefaultGeneralInformationFormControl(OtdrJobValidator otdrJobValidator)
        {
            jvfcDirectionField.CheckBoxControlChecked = otdrJobValidator.TestEquipmentInformation.DirectionValidate;
            jvfcDirectionField.ComboTextBoxJobValues = otdrJobValidator.TestEquipmentInformation.Direction.PreDefineList;
            jvfcDirectionField.ComboBoxJobSelectedItem = otdrJobValidator.TestEquipmentInformation.Direction.Value;
            jvfcDirectionField.ComboBoxText = otdrJobValidator.TestEquipmentInformation.Direction.Value;

            cbCalibrationDate.Checked = otdrJobValidator.TestEquipmentInformation.CalibrationDateValidate;
            if (otdrJobValidator.TestEquipmentInformation.CalibrationDate < dtpCalibrationDateField.MinDate || otdrJobValidator.TestEquipmentInformation.CalibrationDate > dtpCalibrationDateField.MaxDate)
            {
                otdrJobValidator.TestEquipmentInformation.CalibrationDate = System.DateTime.Now;
            }
            dtpCalibrationDateField.Value = otdrJobValidator.TestEquipmentInformation.CalibrationDate;
            dtpCalibrationDateField.Enabled = cbCalibrationDate.Checked;
        }

        /// <summary>
        /// Fill the test parameter of job validator to form control 
        /// </summary>
        /// <param name="otdrJobValidator"></param>
        private void FillDefaultTestParamToFormControl(OtdrJobValidator otdrJobValidator)
        {
            chbTestParameter.Checked = otdrJobValidator.TestParameters.Validate;
            SetEnableDisableControl(chbTestParameter.Checked && chbTestParameter.Enabled);
            chbTestParameterWavelength.CheckBoxControlChecked = otdrJobValidator.TestParameters.WavelengthValidate;
            
            TestParamRange.CheckBoxControlChecked = otdrJobValidator.TestParameters.RangeValidate;
            TestParamRange.ComboTextBoxJobValues = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Range.PreDefineList;
            TestParamRange.ComboBoxJobSelectedItem = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Range.Value;
            TestParamRange.ComboBoxText = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Range.Value;
            TestParamRange.ComboBoxMaxValue = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Range.MaxValue;
            TestParamRange.ComboBoxMinValue = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Range.MinValue;
            TestParamRange.DistanceAndLengthPrecisionValue = "F4";

            TestParamDuration.CheckBoxControlChecked = otdrJobValidator.TestParameters.DurationValidate;
            TestParamDuration.ComboTextBoxJobValues = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Duration.PreDefineList;
            TestParamDuration.ComboBoxJobSelectedItem = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Duration.Value;
            TestParamDuration.ComboBoxText = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Duration.Value;

            TestParamPulse.CheckBoxControlChecked = otdrJobValidator.TestParameters.PulseValidate;
            TestParamPulse.ComboTextBoxJobValues = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Pulse.PreDefineList;
            TestParamPulse.ComboBoxJobSelectedItem = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Pulse.Value;
            TestParamPulse.ComboBoxText = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.Pulse.Value;

            TestParamLaunchFiberLength.CheckBoxControlChecked = otdrJobValidator.TestParameters.LaunchFiberLengthValidate;
            TestParamLaunchFiberLength.ComboTextBoxJobValues = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength.PreDefineList;
            TestParamLaunchFiberTolerance.Text = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength.Tolerance;
            TestParamLaunchFiberLength.ComboBoxMaxValue = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength.MaxValue;
            TestParamLaunchFiberLength.ComboBoxMinValue = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength.MinValue;
            TestParamLaunchFiberLength.DistanceAndLengthPrecisionValue = "F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;


            TestParamReceiveFiberLength.CheckBoxControlChecked = otdrJobValidator.TestParameters.ReceiveFiberLengthValidate;
            TestParamReceiveFiberLength.ComboTextBoxJobValues = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength.PreDefineList;
            TestParamReceiveFiberTolerance.Text = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength.Tolerance;
            TestParamReceiveFiberLength.ComboBoxMaxValue = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength.MaxValue;
            TestParamReceiveFiberLength.ComboBoxMinValue = otdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength.MinValue;
            TestParamReceiveFiberLength.DistanceAndLengthPrecisionValue = "F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue;
            SetUnitTextByProjectSetting();
        }

        /// <summary>
        /// Set min and max value for test parameter
        /// </summary>
        private void SetMinMaxValueForTestParameter()
        {
            chbTestParameter.Checked = true;
            chbTestParameterWavelength.CheckBoxControlChecked = true;
            TestParamRange.ComboBoxMinValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(100), ServiceRepository.ApplicationSetting.DistanceUnit);
            TestParamRange.ComboBoxMaxValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(400000), ServiceRepository.ApplicationSetting.DistanceUnit);

            TestParamDuration.ComboBoxMinValue = 5;
            TestParamDuration.ComboBoxMaxValue = 1000;

            TestParamPulse.ComboBoxMinValue = 1;
            TestParamPulse.ComboBoxMaxValue = 100000;

            TestParamLaunchFiberLength.ComboBoxMinValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(0), ServiceRepository.ApplicationSetting.DistanceUnit);
            TestParamLaunchFiberLength.ComboBoxMaxValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(1000000), ServiceRepository.ApplicationSetting.DistanceUnit);

            TestParamReceiveFiberLength.ComboBoxMinValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(0), ServiceRepository.ApplicationSetting.DistanceUnit);
            TestParamReceiveFiberLength.ComboBoxMaxValue = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(1000000), ServiceRepository.ApplicationSetting.DistanceUnit);
        }

        private void SetMinMaxValueForTestSetting()
        {
            testSettingIOR.ComboBoxMinValue = Ralsanex.Otdr.PhysicalFiberCharacteristics.MinimumIor;
            testSettingIOR.ComboBoxMaxValue = Ralsanex.Otdr.PhysicalFiberCharacteristics.MaximumIor;

            testSettingRBS.ComboBoxMinValue = new Ralsanex.Otdr.PhysicalFiberCharacteristics(1310d, Kernos.Optical.FiberCode.FiberB).GetMinimumRbs(1310d);
            testSettingRBS.ComboBoxMaxValue = new Ralsanex.Otdr.PhysicalFiberCharacteristics(1310d, Kernos.Optical.FiberCode.FiberB).GetMaximumRbs(1310d);

            testSettingHelix.ComboBoxMinValue = Ralsanex.Otdr.PhysicalFiberCharacteristics.MinimumHelixFactor;
            testSettingHelix.ComboBoxMaxValue = Ralsanex.Otdr.PhysicalFiberCharacteristics.MaximumHelixFactor;

            testSettingSpliceLossDetection.ComboBoxMinValue = Ralsanex.Otdr.EventDetectionThresholds.MinimumSpliceLoss;
            testSettingSpliceLossDetection.ComboBoxMaxValue = Ralsanex.Otdr.EventDetectionThresholds.MaximumSpliceLoss;

            testSettingReflectionDetection.ComboBoxMinValue = Ralsanex.Otdr.EventDetectionThresholds.MinimumReflectance;
            testSettingReflectionDetection.ComboBoxMaxValue = Ralsanex.Otdr.EventDetectionThresholds.MaximumReflectance;

            testSettingEndOfFiberDetection.ComboBoxMinValue = Ralsanex.Otdr.EventDetectionThresholds.MinimumEndOfFiber;
            testSettingEndOfFiberDetection.ComboBoxMaxValue = Ralsanex.Otdr.EventDetectionThresholds.MaximumEndOfFiber;
            testSettingSplitterDetection.ComboBoxMinValue = ValueRange.SplitterDetectionThreshold.MinAllowedValue;
            testSettingSplitterDetection.ComboBoxMaxValue = ValueRange.SplitterDetectionThreshold.MaxAllowedValue;
        }

        private void SetUnitTextByProjectSetting()
        {
            TestParamRange.LabelUnitControlText = Convert.ToString(ServiceRepository.ApplicationSetting.DistanceUnit);
            TestParamLaunchFiberLength.LabelUnitControlText = Convert.ToString(ServiceRepository.ApplicationSetting.DistanceUnit);
            TestParamReceiveFiberLength.LabelUnitControlText = Convert.ToString(ServiceRepository.ApplicationSetting.DistanceUnit);
            lblLaunchFiberToleranceUnit.Text = Convert.ToString(ServiceRepository.ApplicationSetting.DistanceUnit);
            lblReceiveFiberToleranceUnit.Text = Convert.ToString(ServiceRepository.ApplicationSetting.DistanceUnit);
        }

        private bool DefaultCheckBoxSelection()
        {
            bool checkBoxSelection = chbTestParameterWavelength.CheckBoxControlChecked || TestParamPulse.CheckBoxControlChecked || TestParamRange.CheckBoxControlChecked || TestParamDuration.CheckBoxControlChecked || TestParamLaunchFiberLength.CheckBoxControlChecked || TestParamReceiveFiberLength.CheckBoxControlChecked;
            if (!checkBoxSelection)
            {
                MessageBox.Show(string.Format(Otdr.Properties.Resource.Message_JobValidatorOTDRTestParameterValidation), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return checkBoxSelection;
        }


        private void SetEnableDisableControl(bool status)
        {
            chbTestParameterWavelength.Enabled = status;
            TestParamPulse.Enabled = status;
            TestParamRange.Enabled = status;
            TestParamDuration.Enabled = status;
            TestParamLaunchFiberLength.Enabled = status;
            TestParamReceiveFiberLength.Enabled = status;
            pnlLaunchTolerance.Enabled = TestParamLaunchFiberLength.CheckBoxControlChecked & (status);
            pnlReceiveTolerance.Enabled = TestParamReceiveFiberLength.CheckBoxControlChecked & (status);
        }




        private void btnWavelengthDefault_Click(object sender, System.EventArgs e)
        {

            OtdrJobValidator.WavelengthsList = OtdrJobValidator.GetDefaultWavelength();
            OtdrJobValidator.SetDefaultTestParameter(false);
            OtdrJobValidator.SetDefaultTestSetting(false, false);
            FillDefaultWavelengthToFormControl(OtdrJobValidator);
            if (OtdrJobValidator.SelectedWavelength == Otdr.Properties.Resource.All)
            {
                UpdateWavelengthDependentTestParametersValues(true);
                UpdateWavelengthDependentTestSettingsValues(true);
            }
            else
            {
                UpdateWavelengthDependentTestParametersValues(false);
                UpdateWavelengthDependentTestSettingsValues(false);
            }
            UpdateEnableDisableStatusOfFiberCoreSize();
            OtdrJobValidator.Thresholds.UpdateThresholds(OtdrJobValidator.WavelengthsList, OtdrJobValidator.TestFile, null, true);
            OtdrJobValidator.Thresholds.ValidateThresholds = chkThresholds.Checked;
            OtdrJobValidator.Thresholds.IncludeSpanStart = chkIncludeSpanStartVal.Checked;
            OtdrJobValidator.Thresholds.IncludeSpanEnd = chkIncludeSpanEndVal.Checked;
            BuildThresholdData(OtdrJobValidator, false);
        }
    }
}
