/*
 * Fills the OTDR job validator tab's controls and carries user edits back into OtdrJobValidator.
 * Test parameter combo boxes get a predefined list merged with job values, sorted by number or by
 * pulse duration. Test setting controls show either the selected wavelength's fiber core values or
 * the distinct values found across all wavelengths. Handlers for the verdict, direction,
 * calibration date and dynamic span loss threshold controls write to the model, and most of them
 * raise OnFieldModified. The fiber core SelectedIndexChanged handler is detached around each
 * programmatic refresh, so that refresh does not run the user-change handler.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.DynamicSpanLossThresholdGrid;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Classes.Settings;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrOlm.UIPlugIns.DynamicSpanLossThreshold;
using Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class JobValidatorOtdrTab : UserControl
    {

        /// <summary>
        /// Removing a delegate that was never added is a no-op, so calling this more than once is
        /// harmless. Until the handlers are added again, validating these five fields runs none of
        /// their handlers.
        /// </summary>
        private void UnRegisteredTestParameterValidateEvents()
        {
            this.TestParamRange.Validated -= new EventHandler(this.TestParamRange_Validated);
            this.TestParamPulse.Validated -= new EventHandler(this.TestParamPulse_Validated);
            this.TestParamDuration.Validated -= new EventHandler(this.TestParamDuration_Validated);
            this.TestParamLaunchFiberLength.Validated -= new EventHandler(this.TestParamLaunchFiberLength_Validated);
            this.TestParamReceiveFiberLength.Validated -= new EventHandler(this.TestParamReceiveFiberLength_Validated);
        }

        /// <summary>
        /// Predefined values come first in their list order, and job values not already present are
        /// appended after them. The duplicate check is an exact string match, so "10" and "10.0000"
        /// are both kept. An empty preList gives only the job values.
        /// </summary>
        private void UpdateComboBoxValues(JobValidatorFieldControl control, List<string> list, string preList = "")
        {
            List<string> preDefineList = !string.IsNullOrEmpty(preList) ? GetPredefinedList(preList) : new List<string>();

            foreach (string value in list)
            {
                if (!preDefineList.Contains(value))
                {
                    preDefineList.Add(value);
                }
            }

            control.ComboTextBoxJobValues = preList == "Pulse" ? new List<string>(preDefineList.OrderBy(SortPulseValue).ToList()).ToList() : new List<string>(preDefineList.OrderBy(Convert.ToDouble).ToList()).ToList();
        }

        /// <summary>
        /// Turns "number unit" into seconds for sorting: "275 ns" becomes 2.75e-7 and "2.5 µs"
        /// becomes 2.5e-6. An unrecognised unit leaves 0, so that entry sorts first. A string with
        /// no space, or a number that fails to convert, throws and yields 1, so it sorts after
        /// every listed pulse.
        /// </summary>
        private static double SortPulseValue(string x)
        {
            double value = 0;

            try
            {
                var valueArray = x.Split(' ');

                switch (valueArray[1])
                {
                    case "ns":
                        value = Convert.ToDouble(valueArray[0]) * Math.Pow(10, -9);
                        break;
                    case "µs":
                        value = Convert.ToDouble(valueArray[0]) * Math.Pow(10, -6);
                        break;
                }
            }
            catch
            {
                value = 1;
            }

            return value;
        }

        /// <summary>
        /// Builds the fixed choices for one field type. Split(',') leaves leading spaces on the
        /// items, so every branch trims. An unknown type gives an empty list.
        /// </summary>
        private static List<string> GetPredefinedList(string type)
        {
            List<string> predefinedList = new List<string>();
            switch (type)
            {
                case "Range":
                    var rangeValues = "1250, 2500, 5000, 10000, 20000, 40000, 80000, 160000".Split(',').ToList();
                    foreach (var range in rangeValues)
                    {
                        // Range choices are given in meters and converted to the application's
                        // distance unit. "F4" then writes four decimals with the current culture's
                        // separator: 1250 stays "1250.0000" when the unit is meters.
                        double value = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(range.Trim()), ServiceRepository.ApplicationSetting.DistanceUnit);
                        var valueString = value.ToString("F4");
                        predefinedList.Add(Convert.ToString(valueString).Trim());
                    }
                    break;
                case "Pulse":
                    var pulseValues = "3 ns, 5 ns, 10 ns, 20 ns, 30 ns, 50 ns, 100 ns, 275 ns, 500 ns, 1.0 µs, 2.5 µs, 4.0 µs, 5.0 µs, 10.0 µs, 20.0 µs".Split(',').ToList();
                    foreach (var pulse in pulseValues)
                    {
                        // Each pulse text is passed through GetLocalizedString before trimming.
                        // The stored form can therefore differ from the literal, which matters to
                        // SortPulseValue's unit match.
                        var pulseValue = OtdrFileProcessing.GetLocalizedString(pulse);
                        predefinedList.Add(pulseValue.Trim());
                    }
                    break;
                case "Duration":
                    var durationValues = " 5, 10,15, 30, 45, 60, 90, 120, 180".Split(',').ToList();
                    foreach (var duration in durationValues)
                    {
                        // Trim('s') runs before the whitespace Trim, so it only strips an 's' at
                        // either edge of the untrimmed text. " 5" still becomes "5" through the
                        // second Trim.
                        predefinedList.Add(duration.Trim(new[] { 's' }).Trim());
                    }
                    break;
                default:
                    predefinedList = new List<string>();
                    break;
            }

            return predefinedList;
        }

        /// <summary>
        /// Reads the selected test parameter wavelength directly, so that wavelength must be set
        /// before this runs. Launch and receive fiber lengths also push their tolerance into the
        /// matching text box.
        /// </summary>
        private void UpdateTestParameterJobValidatorRangeFields()
        {
            this.UpdateJobValidatorTestParameterFields(this.TestParamRange, OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.Range);
            this.UpdateJobValidatorTestParameterFields(this.TestParamPulse, OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.Pulse);
            this.UpdateJobValidatorTestParameterFields(this.TestParamDuration, OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.Duration);
            this.UpdateJobValidatorTestParameterFields(this.TestParamLaunchFiberLength, OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength);
            UpdateJobValidatorToleranceFields(this.TestParamLaunchFiberTolerance, OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.LaunchFiberLength.Tolerance);
            this.UpdateJobValidatorTestParameterFields(this.TestParamReceiveFiberLength, OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength);
            UpdateJobValidatorToleranceFields(this.TestParamReceiveFiberTolerance, OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.ReceiveFiberLength.Tolerance);
        }

        /// <summary>
        /// The control gets a copy of PreDefineList, so later edits to the control's list do not
        /// change the model's list. Nothing happens if either argument is null.
        /// </summary>
        private void UpdateJobValidatorTestParameterFields(JobValidatorFieldControl control, OtdrCommon commonField)
        {
            if (control != null && commonField != null)
            {
                control.ComboTextBoxJobValues = new List<string>(commonField.PreDefineList);
                control.ComboBoxText = commonField.Value;
            }
        }

        /// <summary>
        /// A null text box is skipped. A null tolerance simply clears the text.
        /// </summary>
        private static void UpdateJobValidatorToleranceFields(TextBox control, string tolerance)
        {
            if (control != null)
            {
                control.Text = tolerance;
            }
        }

        /// <summary>
        /// In single mode the selected wavelength drives the controls. IOR and RBS are editable
        /// only when the test settings checkbox is both checked and enabled. In all-wavelengths
        /// mode, the distinct fiber core sizes, IOR and backscatter values are collected in
        /// first-seen order and joined with ";".
        /// </summary>
        private void UpdateWavelengthDependentTestSettingsValues(bool isAllSelected = false)
        {
            if (isAllSelected == false)
            {
                if (this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength != null)
                {
                    this.testSettingIOR.Enabled = this.chbTestSettings.Checked && this.chbTestSettings.Enabled;
                    this.testSettingRBS.Enabled = this.chbTestSettings.Checked && this.chbTestSettings.Enabled;

                    // Detaching first means UpdateFiberCoreSize's changes to the selection do not
                    // run testSettingFiberCore_SelectedIndexChanged. Reattaching afterwards
                    // restores the handler for user picks.
                    this.testSettngFiberCore.SelectedIndexChanged -= this.testSettingFiberCore_SelectedIndexChanged;
                    this.UpdateFiberCoreSize(OtdrJobValidator);
                    this.testSettngFiberCore.SelectedIndexChanged += this.testSettingFiberCore_SelectedIndexChanged;

                    this.UpdateTestSettingJobValidatorRangeFields();
                }
            }
            else
            {
                List<string> iorList = new List<string>();
                List<string> rbsList = new List<string>();
                List<string> fiberCoreSize = new List<string>();
                foreach (TestSettingWavelength testSettingWavelength in this.OtdrJobValidator.TestSettings.Wavelengths)
                {
                    if (!fiberCoreSize.Contains(testSettingWavelength.SelectedFiberCore.FiberCoreSizeValue))
                    {
                        fiberCoreSize.Add(testSettingWavelength.SelectedFiberCore.FiberCoreSizeValue);
                    }

                    if (!iorList.Contains(testSettingWavelength.SelectedFiberCore.Ior.DisplayValue))
                    {
                        iorList.Add(testSettingWavelength.SelectedFiberCore.Ior.DisplayValue);
                    }

                    if (!rbsList.Contains(testSettingWavelength.SelectedFiberCore.Backscatter.DisplayValue))
                    {
                        rbsList.Add(testSettingWavelength.SelectedFiberCore.Backscatter.DisplayValue);
                    }
                }

                this.testSettngFiberCore.SelectedIndexChanged -= this.testSettingFiberCore_SelectedIndexChanged;
                this.UpdateFiberCoreSize(OtdrJobValidator);
                this.testSettngFiberCore.SelectedIndexChanged += this.testSettingFiberCore_SelectedIndexChanged;
                this.testSettngFiberCore.ComboBoxText = string.Join(";", fiberCoreSize);
                // With more than one core size there is no single IOR or backscatter value to
                // edit, so both are disabled. Otherwise their enabled state follows
                // chbTestSettings.Enabled only and ignores whether it is checked, unlike single
                // mode.
                if (fiberCoreSize.Count > 1)
                {
                    this.testSettingIOR.Enabled = false;
                    this.testSettingRBS.Enabled = false;
                }
                else
                {
                    this.testSettingIOR.Enabled = this.chbTestSettings.Enabled;
                    this.testSettingRBS.Enabled = this.chbTestSettings.Enabled;
                }

                // The joined texts, such as "A;B" when two wavelengths differ, become the
                // displayed text. UpdateFiberDependentControl rebuilds the dropdown items on its
                // own.
                this.UpdateFiberDependentControl(this.OtdrJobValidator.TestSettings, string.Join(";", iorList), string.Join(";", rbsList));

                // The detection thresholds and helix factor always come from the selected
                // wavelength, even in all-wavelengths mode. Helix uses two decimals; the other
                // fields take their precision from OtdrProperties.
                if (this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength != null)
                {
                    this.UpdateJobValidatorRangeFields(this.testSettingHelix, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.HelixFactor, GetPrecisionValue(2));
                    this.UpdateJobValidatorRangeFields(this.testSettingReflectionDetection, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.ReflectanceDetectionThreshold, GetPrecisionValue(OtdrProperties.CreateInstance().ReflectancePrecisionValue));
                    this.UpdateJobValidatorRangeFields(this.testSettingSpliceLossDetection, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.SpliceLossDetectionThrehold, GetPrecisionValue(OtdrProperties.CreateInstance().LossPrecisionValue));
                    this.UpdateJobValidatorRangeFields(this.testSettingEndOfFiberDetection, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.EndOfFiberDetectionThreshold, GetPrecisionValue(OtdrProperties.CreateInstance().LossPrecisionValue));
                    this.UpdateJobValidatorRangeFields(this.testSettingSplitterDetection, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.SplitterDetectionThreshold, GetPrecisionValue(OtdrProperties.CreateInstance().LossPrecisionValue));
                }
            }
        }

        /// <summary>
        /// Rebuilds the IOR and RBS dropdown items from the distinct values across wavelengths.
        /// With null settings the lists stay empty and the existing items are left in place.
        /// </summary>
        private void UpdateFiberDependentControl(TestSettings testSettings, string iorText, string rbsText)
        {
            List<string> iorList = new List<string>();
            List<string> rbsList = new List<string>();
            if (testSettings != null)
            {
                foreach (TestSettingWavelength testSettingWavelength in testSettings.Wavelengths)
                {
                    if (!iorList.Contains(testSettingWavelength.SelectedFiberCore.Ior.DisplayValue))
                    {
                        iorList.Add(testSettingWavelength.SelectedFiberCore.Ior.DisplayValue);
                    }

                    if (!rbsList.Contains(testSettingWavelength.SelectedFiberCore.Backscatter.DisplayValue))
                    {
                        rbsList.Add(testSettingWavelength.SelectedFiberCore.Backscatter.DisplayValue);
                    }
                }
            }

            if (iorList.Count > 0)
            {
                this.testSettingIOR.ComboTextBoxJobValues = new List<string>(iorList);
                // When several values exist, the selected item is cleared so that no single value
                // looks chosen. Any non-empty text passed in is written after this and overrides
                // what is shown.
                if (iorList.Count > 1)
                {
                    this.testSettingIOR.ComboBoxJobSelectedItem = null;
                }
            }

            if (!string.IsNullOrEmpty(iorText))
            {
                this.testSettingIOR.ComboBoxText = iorText;
            }

            if (rbsList.Count > 0)
            {
                this.testSettingRBS.ComboTextBoxJobValues = new List<string>(rbsList);
                if (rbsList.Count > 1)
                {
                    this.testSettingRBS.ComboBoxJobSelectedItem = null;
                }
            }

            if (!string.IsNullOrEmpty(rbsText))
            {
                this.testSettingRBS.ComboBoxText = rbsText;
            }
        }

        /// <summary>
        /// Restores the verdict from the "Verdict" child of OtdrNode through UpdatePassFailVerdict.
        /// With no such node, or no node at all, validation is turned off. Setting Checked in code
        /// does not raise the checkbox's Click event, so chkVerdict_Click does not run here.
        /// </summary>
        private void btnVerdictDefault_Click(object sender, EventArgs e)
        {
            if (OtdrJobValidator.OtdrNode != null)
            {
                System.Xml.XmlNode verdictNode = OtdrJobValidator.OtdrNode.SelectSingleNode("Verdict");
                if (verdictNode != null)
                {
                    OtdrJobValidator.PassFailVerdict.UpdatePassFailVerdict(verdictNode);
                    this.chkVerdict.Checked = OtdrJobValidator.PassFailVerdict.Validate;
                }
                else
                {
                    this.chkVerdict.Checked = false;
                    OtdrJobValidator.PassFailVerdict.Validate = this.chkVerdict.Checked;
                }
            }
            else
            {
                this.chkVerdict.Checked = false;
                OtdrJobValidator.PassFailVerdict.Validate = this.chkVerdict.Checked;
            }
        }

        /// <summary>
        /// Click is raised after the check state toggles, so Checked already holds the new state.
        /// The comparison must come before the assignment below, or the two values would always
        /// match and no modification would be reported.
        /// </summary>
        private void chkVerdict_Click(object sender, EventArgs e)
        {
            bool enable = this.chkVerdict.Checked;
            if (OtdrJobValidator.PassFailVerdict.Validate != enable)
            {
                this.OnFieldModified(EventArgs.Empty);
            }

            OtdrJobValidator.PassFailVerdict.Validate = enable;
        }

        private void jvfcDirectionField_ValueChanged(object sender, EventArgs e)
        {
            this.OtdrJobValidator.TestEquipmentInformation.Direction.Value = this.jvfcDirectionField.ComboBoxText;
        }

        /// <summary>
        /// Unlike the direction handler, this one also raises OnFieldModified after storing the
        /// date.
        /// </summary>
        private void dtpCalibrationDateField_ValueChanged(object sender, EventArgs e)
        {
            this.OtdrJobValidator.TestEquipmentInformation.CalibrationDate = this.dtpCalibrationDateField.Value;
            this.OnFieldModified(EventArgs.Empty);
        }

        /// <summary>
        /// Each stored threshold whose Name and WaveLength both match an incoming item takes that
        /// item's fail and warning values. Incoming items with no match are ignored. The grid is
        /// then rebuilt from the updated model, and OnFieldModified is raised even when no
        /// thresholds exist.
        /// </summary>
        private void dynamicSpanLossThresholdGrid_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            if (this.OtdrJobValidator.Thresholds != null && this.OtdrJobValidator.Thresholds.DynamicSpanLossThreshold != null)
            {
                if (this.OtdrJobValidator.Thresholds.DynamicSpanLossThreshold.DynamicSpanLossThresholdCollection.Count > 0)
                {
                    foreach (ThresholdItem dynamicSpanLossThreshold in this.OtdrJobValidator.Thresholds.DynamicSpanLossThreshold.DynamicSpanLossThresholdCollection)
                    {
                        foreach (ThresholdItem changedThreshold in e.ThresholdItems)
                        {
                            if (dynamicSpanLossThreshold.Name == changedThreshold.Name && dynamicSpanLossThreshold.WaveLength == changedThreshold.WaveLength)
                            {
                                dynamicSpanLossThreshold.FailValue = changedThreshold.FailValue;
                                dynamicSpanLossThreshold.WarningValue = changedThreshold.WarningValue;
                            }
                        }
                    }
                }

                this.OtdrJobValidator.Thresholds.DynamicSpanLossThreshold.UpdateReadOnly();
                this.BuildDynamicSpanLossThreshold(this.OtdrJobValidator.Thresholds.DynamicSpanLossThreshold);
            }

            this.OnFieldModified(EventArgs.Empty);
        }

        private void cbDynamicSpanLossThreshold_CheckedChanged(object sender, EventArgs e)
        {
            this.OtdrJobValidator.Thresholds.DynamicSpanLossThreshold.Validate = this.cbDynamicSpanLossThreshold.Checked;
            // The grid is editable only while dynamic span loss validation is on.
            this.dynamicSpanLossThresholdGrid.IsReadOnly = !this.cbDynamicSpanLossThreshold.Checked;
            this.OnFieldModified(EventArgs.Empty);
        }

        /// <summary>
        /// SequenceEqual compares order as well as values, so the same wavelengths in a different
        /// order count as a change. The grid's selection is stored before the event is forwarded to
        /// it.
        /// </summary>
        private void grdThresholds_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
        {
            // If the wavelengths from the parent are empty, no change is required.
            if (e.Wavelengths.Count > 0 && !this.dynamicSpanLossThresholdGrid.SelectedWavelengths.SequenceEqual(e.Wavelengths))
            {
                this.dynamicSpanLossThresholdGrid.SelectedWavelengths = e.Wavelengths;
                this.dynamicSpanLossThresholdGrid.HandleWavelengthChangedEvent(sender, e);
                this.UpdateDynamicSpanLossCheckboxText();
            }
        }

        private void UpdateDynamicSpanLossCheckboxText()
        {
            // Invariant culture keeps the numbers free of culture-specific formatting, giving text
            // such as "1310;1550" for the checkbox label in every UI culture.
            string formattedWavelengths = string.Join(";", this.dynamicSpanLossThresholdGrid.SelectedWavelengths.Select(w => w.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            this.cbDynamicSpanLossThreshold.Text = string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.DynamicSpanLossThreshold, formattedWavelengths);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
