/*
 * Manages the test-parameter and test-setting part of an OTDR job-validation tab. Event handlers
 * copy checkbox states into the TestParameters and TestSettings objects held by OtdrJobValidator.
 * Reset buttons restore the validator's defaults and then refresh the controls from it. The
 * wavelength button runs a selection dialog, stores the choice in
 * OtdrPlugSettings.Default.DefaultWavelengths and rebuilds the validator's wavelength list; on a
 * change it reapplies defaults, wavelength-dependent values and thresholds. The test-setting
 * handlers that call CheckUncheckValidation share a running count of checked boxes in
 * testSettingsCheckCount, so the last checked one cannot be cleared. A selected wavelength equal
 * to the "All" resource switches several paths into an aggregate mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OtdrPlug.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class JobValidatorOtdrTab : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Lets the user pick up to four wavelengths, stores that choice as the new defaults and
        /// refreshes every wavelength-dependent part of the tab, but only when the resulting label
        /// text differs from the current one.
        /// </summary>
        private void btnSelectWavelength_Click(object sender, EventArgs e)
        {
            // Collects the numeric values now offered in the wavelength combo. The "All" entry and
            // any text that does not parse after "nm" is stripped are skipped; for example, "1550
            // nm" becomes 1550.
            var wavelengthsList = new List<double>();
            // Captured before the dialog runs so the same wavelength can be selected again after
            // the defaults below have been reapplied.
            var wavelengthSelected = this.OtdrJobValidator.SelectedWavelength;

            foreach (var wavelengthText in wavelengths.ComboTextBoxJobValues)
            {
                if (wavelengthText != Ralsanex.FastReporter.Otdr.Properties.Resource.All && double.TryParse(wavelengthText.Replace("nm", string.Empty).Trim(), out double validValue))
                {
                    wavelengthsList.Add(validValue);
                }
            }

            // The dialog's preselection is the persisted defaults plus any current wavelength not
            // yet among them. Both sides are compared as invariant-culture text, so a stored
            // "1310" matches 1310.0, which is formatted as "1310".
            List<string> defaultSelectedWavelengths = new List<string>();
            foreach (var defaultWavelength in Ralsanex.FastReporter.OtdrPlug.Properties.OtdrPlugSettings.Default.DefaultWavelengths)
            {
                defaultSelectedWavelengths.Add(defaultWavelength);
            }

            foreach (var selectedWavelength in wavelengthsList)
            {
                if (!defaultSelectedWavelengths.Contains(selectedWavelength.ToString(CultureInfo.InvariantCulture)))
                {
                    defaultSelectedWavelengths.Add(selectedWavelength.ToString(CultureInfo.InvariantCulture));
                }
            }

            // The dialog is capped at four selected wavelengths, and its options for deleting all
            // rows and for deleting single-mode or multimode wavelengths are turned off.
            var wavelengthSelection = new JobValidatorSortedListDialog(Ralsanex.FastReporter.Common.Properties.Resources.WavelengthSelection, wavelengthsList, true, defaultSelectedWavelengths, new List<double>(), false) { MaxAllowedSelection = 4, AllowDeletingAllRows = false, AllowSingleModeMultiModeWavelengthDeletion = false };
            var isChanged = false;

            if (wavelengthSelection.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the persisted default list is replaced as a whole with the dialog's
                // WavelengthsList; it is not merged with the old list.
                Ralsanex.FastReporter.OtdrPlug.Properties.OtdrPlugSettings.Default.DefaultWavelengths = new System.Collections.Specialized.StringCollection();

                foreach (var wavelengthItem in wavelengthSelection.WavelengthsList)
                {
                    Ralsanex.FastReporter.OtdrPlug.Properties.OtdrPlugSettings.Default.DefaultWavelengths.Add(wavelengthItem);
                }

                // Each pass prepends a space and appends "<value> nm;". For picks 1310 then 1550
                // this gives " 1310 nm;" and then "  1310 nm;1550 nm;". The Remove/Trim below
                // turns that into "1310 nm;1550 nm".
                var wavelengthSellected = string.Empty;

                // The validator's list is emptied and rebuilt from the distinct selections, so a
                // duplicate pick yields one Wavelength entry.
                this.OtdrJobValidator.WavelengthsList.Clear();
                var wavelengthTextValues = new List<string>();

                foreach (var selectedItem in wavelengthSelection.SelectedWavelengths.Distinct())
                {
                    wavelengthSellected = $" {wavelengthSellected}{selectedItem} nm;";
                    this.OtdrJobValidator.WavelengthsList.Add(new Wavelength(selectedItem.ToString(CultureInfo.InvariantCulture)));
                    wavelengthTextValues.Add(selectedItem.ToString(CultureInfo.InvariantCulture));
                }

                wavelengthSellected = wavelengthSellected.Remove(wavelengthSellected.Length - 1).Trim();

                var lblText = string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.SelectedWavelength, wavelengthSellected);

                // A change is detected only by comparing label text. Choosing the same set again
                // leaves isChanged false and skips the refresh below, although the defaults and
                // the validator list have already been rewritten.
                if (label2.Text != lblText)
                {
                    this.OnFieldModified(EventArgs.Empty);
                    isChanged = true;

                    // "All" is put at the front only when more than one wavelength is chosen, so a
                    // single-wavelength job offers no aggregate entry.
                    if (wavelengthTextValues.Count > 1)
                    {
                        wavelengthTextValues.Insert(0, Ralsanex.FastReporter.Otdr.Properties.Resource.All);
                    }

                    this.wavelengths.ComboTextBoxJobValues = wavelengthTextValues;
                    label2.Text = string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.SelectedWavelength, wavelengthSellected);
                }
            }
            // Disposed on every path, whether the dialog returned OK or not.
            wavelengthSelection.Dispose();

            // The order matters: defaults for settings and parameters are reset first, then the
            // earlier selection is restored if it still exists, then the wavelength-dependent
            // values are refreshed for the current mode, and the thresholds are rebuilt last from
            // the new list.
            if (isChanged)
            {
                // Set Default Settings for the otdr jobvalidator.
                this.OtdrJobValidator.SetDefaultTestSetting(false, true);
                this.OtdrJobValidator.SetDefaultTestParameter(false);

                // Revert to the previously selected wavelength in cases where it still exists.
                if (!string.IsNullOrEmpty(wavelengthSelected) && wavelengthSelected != Ralsanex.FastReporter.Otdr.Properties.Resource.All
                    && this.OtdrJobValidator.WavelengthsList.Exists(x => x.WavelengthValue == wavelengthSelected))
                {
                    this.wavelengths.ComboBoxJobSelectedItem = wavelengthSelected;
                }

                // SelectedWavelength is read again here, after the possible restore above, so the
                // refresh uses whatever selection is now current.
                if (this.OtdrJobValidator.SelectedWavelength == Ralsanex.FastReporter.Otdr.Properties.Resource.All)
                {
                    this.UpdateWavelengthDependentTestParametersValues(true);
                    this.UpdateWavelengthDependentTestSettingsValues(true);
                }
                else
                {
                    this.UpdateWavelengthDependentTestParametersValues(false);
                    this.UpdateWavelengthDependentTestSettingsValues(false);
                }

                // Thresholds are recomputed against the new wavelength list before the grid is
                // rebuilt from them and its default wavelength is selected.
                this.OtdrJobValidator.Thresholds.UpdateThresholds(this.OtdrJobValidator.WavelengthsList, this.OtdrJobValidator.TestFile, null, false);
                this.BuildThresholdData(this.OtdrJobValidator, false);
                this.grdThresholds.sortedList.SelectDefaultWavelength();
            }
        }

        /// <summary>
        /// Resets the validator's equipment information to defaults, then refills the
        /// general-information controls from the validator, so the UI shows the reset values.
        /// </summary>
        private void btnTestEquipmentInformationDefault_Click(object sender, EventArgs e)
        {
            this.OtdrJobValidator.SetDefaultTestEquipmentInformation(true);
            this.FillDefaultGeneralInformationFormControl(this.OtdrJobValidator);
        }

        /// <summary>
        /// Master switch for the test-parameter group: it enables or disables the group's controls
        /// and mirrors the state into TestParameters.Validate. OnFieldModified is raised only when
        /// the checkbox has focus, so a programmatic change such as the one in
        /// UpdateTestParameterCheckBoxes does not mark the tab modified.
        /// </summary>
        private void chbTestParameter_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEnableDisableControl(chbTestParameter.Checked);
            this.OtdrJobValidator.TestParameters.Validate = chbTestParameter.Checked;

            if (chbTestParameter.Focused)
            {
                this.OnFieldModified(EventArgs.Empty);
            }
        }

        private void btnTestParamDefault_Click(object sender, EventArgs e)
        {
            // Validate flags are reset before the values. Default values are then restored for the
            // selected wavelength only, or for every wavelength when the combo text is null or
            // "All".
            this.OtdrJobValidator.TestParameters.ResetValidates();
            if (this.wavelengths.ComboBoxText != null && this.wavelengths.ComboBoxText != Ralsanex.FastReporter.Otdr.Properties.Resource.All)
            {
                this.OtdrJobValidator.TestParameters.SelectedTestParameterWavelength.UpdateDefaultParameterValues();
            }
            else
            {
                foreach (TestParameterWavelength testParameterWavelength in this.OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    testParameterWavelength.UpdateDefaultParameterValues();
                }
            }

            // Checkboxes are refreshed from the model after the reset, then the value fields are
            // refreshed for the current single or "All" mode.
            this.UpdateTestParameterCheckBoxes(this.OtdrJobValidator.TestParameters);

            if (this.OtdrJobValidator.SelectedWavelength == Ralsanex.FastReporter.Otdr.Properties.Resource.All)
            {
                this.UpdateWavelengthDependentTestParametersValues(true);
            }
            else
            {
                this.UpdateWavelengthDependentTestParametersValues(false);
            }
        }

        /// <summary>
        /// Copies each validate flag from the model onto its checkbox; a null model leaves the
        /// controls unchanged.
        /// </summary>
        private void UpdateTestParameterCheckBoxes(TestParameters testParameters)
        {
            if (testParameters != null)
            {
                this.TestParamRange.CheckBoxControlChecked = testParameters.RangeValidate;
                this.TestParamPulse.CheckBoxControlChecked = testParameters.PulseValidate;
                this.TestParamDuration.CheckBoxControlChecked = testParameters.DurationValidate;
                this.TestParamLaunchFiberLength.CheckBoxControlChecked = testParameters.LaunchFiberLengthValidate;
                this.TestParamReceiveFiberLength.CheckBoxControlChecked = testParameters.ReceiveFiberLengthValidate;
                this.chbTestParameterWavelength.CheckBoxControlChecked = testParameters.WavelengthValidate;
                this.chbTestParameter.Checked = testParameters.Validate;
            }
        }

        /// <summary>
        /// When DefaultCheckBoxSelection() returns false, the click is undone: ValueModified is
        /// cleared and the checkbox is flipped back. Whatever state remains is then written to
        /// TestParameters.WavelengthValidate. The handlers below follow the same pattern.
        /// </summary>
        private void ChbTestParameterWavelength_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.DefaultCheckBoxSelection())
            {
                this.chbTestParameterWavelength.ValueModified = false;
                this.chbTestParameterWavelength.CheckBoxControlChecked = !this.chbTestParameterWavelength.CheckBoxControlChecked;
            }

            this.OtdrJobValidator.TestParameters.WavelengthValidate = chbTestParameterWavelength.CheckBoxControlChecked;
        }

        /// <summary>
        /// Besides storing the flag, this enables the launch-tolerance panel only while the
        /// checkbox is both checked and enabled.
        /// </summary>
        private void TestParamLaunchFiberLength_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.DefaultCheckBoxSelection())
            {
                this.TestParamLaunchFiberLength.ValueModified = false;
                this.TestParamLaunchFiberLength.CheckBoxControlChecked = !this.TestParamLaunchFiberLength.CheckBoxControlChecked;
            }

            this.pnlLaunchTolerance.Enabled = this.TestParamLaunchFiberLength.CheckBoxControlChecked && this.TestParamLaunchFiberLength.Enabled;
            this.OtdrJobValidator.TestParameters.LaunchFiberLengthValidate = this.TestParamLaunchFiberLength.CheckBoxControlChecked;
        }

        /// <summary>
        /// Same as the launch handler: the receive-tolerance panel is enabled only while its
        /// checkbox is both checked and enabled.
        /// </summary>
        private void TestParamReceiveFiberLength_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.DefaultCheckBoxSelection())
            {
                this.TestParamReceiveFiberLength.ValueModified = false;
                this.TestParamReceiveFiberLength.CheckBoxControlChecked = !this.TestParamReceiveFiberLength.CheckBoxControlChecked;
            }

            this.pnlReceiveTolerance.Enabled = this.TestParamReceiveFiberLength.CheckBoxControlChecked && this.TestParamReceiveFiberLength.Enabled;
            this.OtdrJobValidator.TestParameters.ReceiveFiberLengthValidate = this.TestParamReceiveFiberLength.CheckBoxControlChecked;
        }

        private void TestParamDuration_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.DefaultCheckBoxSelection())
            {
                this.TestParamDuration.ValueModified = false;
                this.TestParamDuration.CheckBoxControlChecked = !this.TestParamDuration.CheckBoxControlChecked;
            }

            this.OtdrJobValidator.TestParameters.DurationValidate = this.TestParamDuration.CheckBoxControlChecked;
        }

        private void TestParamPulse_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.DefaultCheckBoxSelection())
            {
                this.TestParamPulse.ValueModified = false;
                this.TestParamPulse.CheckBoxControlChecked = !this.TestParamPulse.CheckBoxControlChecked;
            }

            this.OtdrJobValidator.TestParameters.PulseValidate = this.TestParamPulse.CheckBoxControlChecked;
        }

        private void TestParamRange_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.DefaultCheckBoxSelection())
            {
                this.TestParamRange.ValueModified = false;
                this.TestParamRange.CheckBoxControlChecked = !this.TestParamRange.CheckBoxControlChecked;
            }

            this.OtdrJobValidator.TestParameters.RangeValidate = this.TestParamRange.CheckBoxControlChecked;
        }

        /// <summary>
        /// Range-checks the launch tolerance. The bounds 5 and 100000 are passed through
        /// TransformValueByMeters with the current distance unit and compared as decimals. Out of
        /// range, the previous value is restored in the configured precision, the bounds are shown,
        /// and e.Cancel keeps focus in the box. In range, the text is reformatted; with precision
        /// 2, "12.5" becomes "12.50".
        /// </summary>
        private void TestParamLaunchFiberTolerance_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = false;
            try
            {
                Double minDistanceInMeters = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(5d), ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);
                Double maxDistanceInMeters = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(100000d), ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);

                // Convert.ToDecimal throws FormatException on non-numeric text. That exception
                // reaches the general catch below, not the InvalidCastException handler.
                if (Convert.ToDecimal(this.TestParamLaunchFiberTolerance.Text) < Convert.ToDecimal(minDistanceInMeters) ||
                    Convert.ToDecimal(this.TestParamLaunchFiberTolerance.Text) > Convert.ToDecimal(maxDistanceInMeters))
                {
                    e.Cancel = true;

                    this.TestParamLaunchFiberTolerance.Text = Convert.ToDecimal(PreviousLaunchFiberToleranceValue).ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString());
                    MessageBox.Show(string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.FiberToleranceOutOfRange, this.TestParamLaunchFiberTolerance.Tag, minDistanceInMeters.ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString()), maxDistanceInMeters.ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString())), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.TestParamLaunchFiberTolerance.Text = Convert.ToDecimal(this.TestParamLaunchFiberTolerance.Text).ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString());
                }
            }
            catch (InvalidCastException)
            {
                e.Cancel = true;
                this.TestParamLaunchFiberTolerance.Text = PreviousLaunchFiberToleranceValue;
                MessageBox.Show(string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.CastingException, this.TestParamLaunchFiberTolerance.Tag), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception)
            {
                // When the rejected text already equals the previous value, focus is released
                // silently instead of trapping the user with the same message.
                if (PreviousLaunchFiberToleranceValue != this.TestParamLaunchFiberTolerance.Text)
                {
                    e.Cancel = true;
                    this.TestParamLaunchFiberTolerance.Text = PreviousLaunchFiberToleranceValue;
                    MessageBox.Show(string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.TestParameterInValidValue, this.TestParamLaunchFiberTolerance.Tag), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Mirror of the launch-tolerance validation, applied to the receive-tolerance box and
        /// PreviousReceiveFiberToleranceValue, with the same bounds, formatting and fallback.
        /// </summary>
        private void TestParamReceiveFiberTolerance_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = false;

            try
            {
                Double minDistanceInMeters = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(5d), ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);
                Double maxDistanceInMeters = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(100000d), ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);

                if (Convert.ToDecimal(this.TestParamReceiveFiberTolerance.Text) < Convert.ToDecimal(minDistanceInMeters) ||
                    Convert.ToDecimal(this.TestParamReceiveFiberTolerance.Text) > Convert.ToDecimal(maxDistanceInMeters))
                {
                    e.Cancel = true;

                    this.TestParamReceiveFiberTolerance.Text = Convert.ToDecimal(PreviousReceiveFiberToleranceValue).ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString());
                    MessageBox.Show(string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.FiberToleranceOutOfRange, this.TestParamReceiveFiberTolerance.Tag, minDistanceInMeters.ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString()), maxDistanceInMeters.ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString())), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.TestParamReceiveFiberTolerance.Text = Convert.ToDecimal(this.TestParamReceiveFiberTolerance.Text).ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString());
                }
            }
            catch (InvalidCastException)
            {
                e.Cancel = true;
                this.TestParamReceiveFiberTolerance.Text = PreviousReceiveFiberToleranceValue;
                MessageBox.Show(string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.CastingException, this.TestParamReceiveFiberTolerance.Tag), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception)
            {
                if (PreviousReceiveFiberToleranceValue != this.TestParamReceiveFiberTolerance.Text)
                {
                    e.Cancel = true;
                    this.TestParamReceiveFiberTolerance.Text = PreviousReceiveFiberToleranceValue;
                    MessageBox.Show(string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.TestParameterInValidValue, this.TestParamReceiveFiberTolerance.Tag), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Master switch for the test-settings group. It mirrors TestSettings.Validate and raises
        /// OnFieldModified only when the checkbox has focus, so programmatic changes stay silent.
        /// </summary>
        private void chbTestSettings_CheckedChanged(object sender, EventArgs e)
        {
            EnableTestSettings(chbTestSettings.Checked);
            this.OtdrJobValidator.TestSettings.Validate = chbTestSettings.Checked;

            if (chbTestSettings.Focused)
            {
                this.OnFieldModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Enables or disables the eight test-setting controls together, splitter detection
        /// included.
        /// </summary>
        private void EnableTestSettings(bool isEnabled)
        {
            this.testSettingIOR.Enabled = isEnabled;
            this.testSettingRBS.Enabled = isEnabled;
            this.testSettingSpliceLossDetection.Enabled = isEnabled;
            this.testSettingReflectionDetection.Enabled = isEnabled;
            this.testSettingEndOfFiberDetection.Enabled = isEnabled;
            this.testSettingSplitterDetection.Enabled = isEnabled;
            this.testSettingHelix.Enabled = isEnabled;
            this.testSettngFiberCore.Enabled = isEnabled;
        }

        /// <summary>
        /// CheckUncheckValidation may reverse the toggle first, so the flag always takes the
        /// checkbox's final state. The other test-setting handlers here do the same.
        /// </summary>
        private void IOR_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckUncheckValidation(sender);
            this.OtdrJobValidator.TestSettings.IorValidate = this.testSettingIOR.CheckBoxControlChecked;
        }

        private void BackScatter_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckUncheckValidation(sender);
            this.OtdrJobValidator.TestSettings.BackscatterValidate = this.testSettingRBS.CheckBoxControlChecked;
        }

        /// <summary>
        /// Also recomputes whether the fiber-core size combo is editable, because that depends on
        /// both the checkbox and the selected size.
        /// </summary>
        private void FiberCodeSize_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckUncheckValidation(sender);
            this.OtdrJobValidator.TestSettings.FiberCoreValidate = this.testSettngFiberCore.CheckBoxControlChecked;
            this.UpdateEnableDisableStatusOfFiberCoreSize();
        }

        /// <summary>
        /// With a single wavelength selected, the core matching the combo text is looked up in that
        /// wavelength's list, and the seven range fields are refreshed from it. In "All" mode, each
        /// wavelength picks its own matching core, and the distinct IOR and backscatter display
        /// values are joined with ";". For example, "1.4680" and "1.4685" show as "1.4680;1.4685",
        /// while equal values collapse to one.
        /// </summary>
        private void testSettingFiberCore_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.OtdrJobValidator.SelectedWavelength != Ralsanex.FastReporter.Otdr.Properties.Resource.All)
            {
                if (this.testSettngFiberCore.ComboBoxJobSelectedItem != null)
                {
                    this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore = this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.FiberCores.FirstOrDefault(x => x.FiberCoreSizeValue == this.testSettngFiberCore.ComboBoxJobSelectedItem.ToString());
                    this.UpdateTestSettingJobValidatorRangeFields();
                }
            }
            else
            {
                var iorValues = new List<string>();
                var backscatterValues = new List<string>();

                foreach (var wavelength in this.OtdrJobValidator.TestSettings.Wavelengths)
                {
                    // In "All" mode, each wavelength looks up the core in its own list by size
                    // text. A wavelength with no matching core gets null and adds no values.
                    wavelength.SelectedFiberCore = wavelength.FiberCores.FirstOrDefault(x => x.FiberCoreSizeValue == this.testSettngFiberCore.ComboBoxJobSelectedItem.ToString());

                    if (wavelength.SelectedFiberCore != null)
                    {
                        if (!iorValues.Contains(wavelength.SelectedFiberCore.Ior.DisplayValue))
                        {
                            iorValues.Add(wavelength.SelectedFiberCore.Ior.DisplayValue);
                        }

                        if (!backscatterValues.Contains(wavelength.SelectedFiberCore.Backscatter.DisplayValue))
                        {
                            backscatterValues.Add(wavelength.SelectedFiberCore.Backscatter.DisplayValue);
                        }
                    }
                }

                this.testSettingIOR.Enabled = true;
                this.testSettingRBS.Enabled = true;
                this.UpdateFiberDependentControl(this.OtdrJobValidator.TestSettings, string.Join(";", iorValues), string.Join(";", backscatterValues));
            }
        }

        /// <summary>
        /// Pushes the selected core's seven range fields into their controls, each with its own
        /// format: IOR uses 6 decimals, backscatter and helix use 2, reflectance uses the
        /// reflectance precision, and the three loss-type thresholds use the loss precision.
        /// SelectedTestSettingWavelength and its SelectedFiberCore must be non-null.
        /// </summary>
        private void UpdateTestSettingJobValidatorRangeFields()
        {
            this.UpdateJobValidatorRangeFields(this.testSettingIOR, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.Ior, GetPrecisionValue(6));
            this.UpdateJobValidatorRangeFields(this.testSettingRBS, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.Backscatter, GetPrecisionValue(2));
            this.UpdateJobValidatorRangeFields(this.testSettingHelix, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.HelixFactor, GetPrecisionValue(2));
            this.UpdateJobValidatorRangeFields(this.testSettingReflectionDetection, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.ReflectanceDetectionThreshold, GetPrecisionValue(OtdrProperties.CreateInstance().ReflectancePrecisionValue));
            this.UpdateJobValidatorRangeFields(this.testSettingSpliceLossDetection, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.SpliceLossDetectionThrehold, GetPrecisionValue(OtdrProperties.CreateInstance().LossPrecisionValue));
            this.UpdateJobValidatorRangeFields(this.testSettingEndOfFiberDetection, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.EndOfFiberDetectionThreshold, GetPrecisionValue(OtdrProperties.CreateInstance().LossPrecisionValue));
            this.UpdateJobValidatorRangeFields(this.testSettingSplitterDetection, this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.SplitterDetectionThreshold, GetPrecisionValue(OtdrProperties.CreateInstance().LossPrecisionValue));
        }

        /// <summary>
        /// Builds a .NET fixed-point format string; 6 gives "F6", which formats 1.4682 as
        /// "1.468200".
        /// </summary>
        private static string GetPrecisionValue(int noOfDigits)
        {
            return "F" + noOfDigits;
        }

        private void Helix_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckUncheckValidation(sender);
            this.OtdrJobValidator.TestSettings.HelixFactorValidate = this.testSettingHelix.CheckBoxControlChecked;
        }

        /// <summary>
        /// GetCheckCount adjusts the shared counter as a side effect: +1 when the sender became
        /// checked, −1 when it became unchecked. If the result is below 1, a message is shown and
        /// the sender is flipped back. For example, with one box checked (count 1), unchecking it
        /// gives 0, so it is rechecked.
        /// </summary>
        private void CheckUncheckValidation(object sender)
        {
            if (this.GetCheckCount(((JobValidatorFieldControl)sender).CheckBoxControlChecked) < 1)
            {
                MessageBox.Show(
                    string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.Message_JobValidatorOTDRTestSettingValidation), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ((JobValidatorFieldControl)sender).ValueModified = false;
                ((JobValidatorFieldControl)sender).CheckBoxControlChecked = !((JobValidatorFieldControl)sender).CheckBoxControlChecked;
            }
        }

        private void SpliceLossDetectionThreshold_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckUncheckValidation(sender);
            this.OtdrJobValidator.TestSettings.SpliceLossDetectionThresholdValidate = this.testSettingSpliceLossDetection.CheckBoxControlChecked;
        }

        private void ReflectanceDetectionThreshold_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckUncheckValidation(sender);
            this.OtdrJobValidator.TestSettings.ReflectanceDetectionThresholdValidate = this.testSettingReflectionDetection.CheckBoxControlChecked;
        }

        private void EndFiberDetectionThreshold_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckUncheckValidation(sender);
            this.OtdrJobValidator.TestSettings.EndFiberDetectionThresholdValidate = this.testSettingEndOfFiberDetection.CheckBoxControlChecked;
        }

        /// <summary>
        /// Adds one for each of the eight checked setting controls. It adds to the current value
        /// instead of assigning it, so testSettingsCheckCount must hold its intended starting value
        /// before the call.
        /// </summary>
        private void GetInitialCheckCountForTestSettings()
        {
            this.testSettingsCheckCount = this.testSettingIOR.CheckBoxControlChecked ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount;
            this.testSettingsCheckCount = this.testSettingSpliceLossDetection.CheckBoxControlChecked ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount;
            this.testSettingsCheckCount = this.testSettingReflectionDetection.CheckBoxControlChecked ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount;
            this.testSettingsCheckCount = this.testSettngFiberCore.CheckBoxControlChecked ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount;
            this.testSettingsCheckCount = this.testSettingHelix.CheckBoxControlChecked ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount;
            this.testSettingsCheckCount = this.testSettingEndOfFiberDetection.CheckBoxControlChecked ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount;
            this.testSettingsCheckCount = this.testSettingSplitterDetection.CheckBoxControlChecked ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount;
            this.testSettingsCheckCount = this.testSettingRBS.CheckBoxControlChecked ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount;
        }

        /// <summary>
        /// Returns the counter after the adjustment, so callers see the count that includes the
        /// change just made.
        /// </summary>
        private int GetCheckCount(bool status)
        {
            this.testSettingsCheckCount = status ? this.testSettingsCheckCount + 1 : this.testSettingsCheckCount - 1;
            return this.testSettingsCheckCount;
        }

        /// <summary>
        /// Order: the model is reset for the current wavelength list and selection, the checkboxes
        /// are refilled, the values are refreshed for single or "All" mode, and finally the
        /// fiber-core combo's editability is recomputed from the refreshed text.
        /// </summary>
        private void btnTestSettingDefault_Click(object sender, EventArgs e)
        {
            this.OtdrJobValidator.TestSettings.UpdateToDefaultSettingValues(this.OtdrJobValidator.WavelengthsList, this.OtdrJobValidator.SelectedWavelength);

            this.FillDefaultTestSettingsCheckBox(this.OtdrJobValidator);

            if (this.OtdrJobValidator.SelectedWavelength == Ralsanex.FastReporter.Otdr.Properties.Resource.All)
            {
                this.UpdateWavelengthDependentTestSettingsValues(true);
            }
            else
            {
                this.UpdateWavelengthDependentTestSettingsValues(false);
            }

            this.UpdateEnableDisableStatusOfFiberCoreSize();
        }

        /// <summary>
        /// Child controls are enabled only when the master checkbox is both checked and enabled.
        /// SelectedIndexChanged is detached while the fiber-core combo is refilled, so loading the
        /// list does not run the handler and reassign SelectedFiberCore from a half-filled combo.
        /// </summary>
        private void FillDefaultTestSettingsField(OtdrJobValidator otdrJobValidator)
        {
            this.chbTestSettings.Checked = otdrJobValidator.TestSettings.Validate;
            this.EnableTestSettings(this.chbTestSettings.Checked && this.chbTestSettings.Enabled);
            this.UpdateTestSettingJobValidatorRangeFields();

            this.testSettngFiberCore.SelectedIndexChanged -= this.testSettingFiberCore_SelectedIndexChanged;
            this.UpdateFiberCoreSize(otdrJobValidator);
            this.testSettngFiberCore.SelectedIndexChanged += this.testSettingFiberCore_SelectedIndexChanged;
        }

        /// <summary>
        /// Copies one range field into a control: the format string, the value list, the displayed
        /// value and the min/max bounds.
        /// </summary>
        private void UpdateJobValidatorRangeFields(Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl jvfc, Ralsanex.FastReporter.ContractLayer.Classes.JobValidatorRangeFields field, string distanceAndLengthPrecisionValue)
        {
            jvfc.DistanceAndLengthPrecisionValue = distanceAndLengthPrecisionValue;
            jvfc.ComboTextBoxJobValues = field.Values;
            jvfc.ComboBoxText = field.DisplayValue;
            jvfc.ComboBoxMinValue = field.MinValue;
            jvfc.ComboBoxMaxValue = field.MaxValue;
        }

        /// <summary>
        /// Does nothing when no test-setting wavelength is selected. Otherwise it lists that
        /// wavelength's core sizes and shows its selected core, whose SelectedFiberCore must then
        /// be non-null.
        /// </summary>
        private void UpdateFiberCoreSize(OtdrJobValidator otdrJobValidator)
        {
            if (otdrJobValidator.TestSettings.SelectedTestSettingWavelength != null)
            {
                this.testSettngFiberCore.ComboTextBoxJobValues = otdrJobValidator.TestSettings.SelectedTestSettingWavelength.FiberCores.Select(x => x.FiberCoreSizeValue).ToList();
                this.testSettngFiberCore.ComboBoxText = otdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.FiberCoreSizeValue;

                this.UpdateEnableDisableStatusOfFiberCoreSize();
            }
        }

        /// <summary>
        /// For "50 µm" and "62.5 µm" the size combo is editable only while its checkbox is checked.
        /// For "9 µm" it is always locked. Any other text leaves the current enabled state
        /// unchanged.
        /// </summary>
        private void UpdateEnableDisableStatusOfFiberCoreSize()
        {
            if ("50 µm,62.5 µm".Split(new char[] { ',' }).ToList().Contains(this.testSettngFiberCore.ComboBoxText))
            {
                this.testSettngFiberCore.IsComboBoxEnabled = this.testSettngFiberCore.CheckBoxControlChecked;
            }
            else if (this.testSettngFiberCore.ComboBoxText == "9 µm")
            {
                this.testSettngFiberCore.IsComboBoxEnabled = false;
            }
        }
    }
}
