/*
 * Handles the test-parameter part of the OLM job validator tab: it copies wavelengths and test
 * parameter values from an OlmJobValidator into the panel controls, and writes user edits back
 * into that validator through CheckedChanged, Validating and Validated handlers. SetReadOnlyState
 * sets off a cascade in which each section check box's EnabledChanged handler enables or disables
 * the controls of its section. Choosing wavelengths through the dialog rewrites the saved default
 * wavelength list and then refreshes test settings, link definition, thresholds and custom
 * elements in a fixed order. The fiber tolerance boxes filter keystrokes, remember their text on
 * Enter and roll back to it when Validating rejects the new text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes.Catalog.OLM;
using Ralsanex.FastReporter.OLMPlug.Classes.Catalog.OLM.LinkDefinitionValidation;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OLMPlug.Classes.OLM;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Forms.JobEditor;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls.Threshold;
using Ralsanex.FastReporter.OLMPlug.Interfaces.Threshold;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.Types.Enumerations;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Forms.JobValidatorSettings;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls.Threshold.MacroBend;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    internal partial class JobValidatorOlmTab : UserControl
    {
        #region Function

        /// <summary>
        /// Switches the editable controls of the tab on or off together, with isReadOnly true
        /// meaning all of them are disabled.
        /// </summary>
        internal void SetReadOnlyState(bool isReadOnly)
        {
            // The EnabledChanged handlers are attached before the Enabled values below are set, so
            // a change of a section check box's Enabled value also enables or disables the
            // controls inside that section. WinForms raises EnabledChanged only when the value
            // actually changes.
            chkBoxTestParameters.EnabledChanged += new EventHandler(chkBoxTestParameters_EnabledChanged);
            chkBoxTestSettings.EnabledChanged += new EventHandler(chkBoxTestSettings_EnabledChanged);
            chkBoxLinkDefinition.EnabledChanged += new EventHandler(chkBoxLinkDefinition_EnabledChanged);
            chkThresholds.EnabledChanged += new EventHandler(chkThresholds_EnabledChanged);
            chkElement.EnabledChanged += new EventHandler(chkElement_EnabledChanged);

            btnSelectWavelength.Enabled = !isReadOnly;
            btnWavelengthDefault.Enabled = !isReadOnly;
            chkBoxTestParameters.Enabled = !isReadOnly;
            chkBoxTestSettings.Enabled = !isReadOnly;
            chkBoxLinkDefinition.Enabled = !isReadOnly;
            chkThresholds.Enabled = !isReadOnly;
            chkElement.Enabled = !isReadOnly;
            chkVerdict.Enabled = !isReadOnly;
            btnVerdictDefault.Enabled = !isReadOnly;
            chkMacrobendValidation.Enabled = !isReadOnly;
            btnMacrobendDefault.Enabled = !isReadOnly;

            // Scrolls the layout panel back to its top after the states change.
            tableLayoutPanelOLM.VerticalScroll.Value = 0;
        }

        /// <summary>
        /// Mirrors the Enabled state of the test parameter section box onto every field and the
        /// default button in that section.
        /// </summary>
        private void chkBoxTestParameters_EnabledChanged(object sender, EventArgs e)
        {
            btnDefaultTestParameters.Enabled = chkBoxTestParameters.Enabled;
            TestParameterConfigurationName.Enabled = chkBoxTestParameters.Enabled;
            TestParameteriCert.Enabled = chkBoxTestParameters.Enabled;
            TestParameterOptimode.Enabled = chkBoxTestParameters.Enabled;
            TestSettingsLaunchFiberLength.Enabled = chkBoxTestParameters.Enabled;
            TestSettingsLaunchFiberTolerance.Enabled = chkBoxTestParameters.Enabled;
            TestSettingsReceiveFiberLength.Enabled = chkBoxTestParameters.Enabled;
            TestSettingsReceiveFiberTolerance.Enabled = chkBoxTestParameters.Enabled;
            TestParameterWavelengths.Enabled = chkBoxTestParameters.Enabled;
        }

        private void chkBoxTestSettings_EnabledChanged(object sender, EventArgs e)
        {
            btnDefaultTestSettings.Enabled = chkBoxTestSettings.Enabled;
            TestSettingsIOR.Enabled = chkBoxTestSettings.Enabled;
            TestSettingsFiberCoreSize.Enabled = chkBoxTestSettings.Enabled;
            TestSettingsBackScatter.Enabled = chkBoxTestSettings.Enabled;
        }

        private void chkBoxLinkDefinition_EnabledChanged(object sender, EventArgs e)
        {
            btnDefaultLinkDefinition.Enabled = chkBoxLinkDefinition.Enabled;
            LinkDefinitioniCertCheckBox.Enabled = chkBoxLinkDefinition.Enabled;
            LinkDefinitionSplitterParameterChb.Enabled = chkBoxLinkDefinition.Enabled;
            LinkDefinitionCustomElementButton.Enabled = chkBoxLinkDefinition.Enabled;
        }

        /// <summary>
        /// The threshold grid stays editable only while its section box is both enabled and
        /// checked, so an unchecked section remains locked even in editable mode.
        /// </summary>
        private void chkThresholds_EnabledChanged(object sender, EventArgs e)
        {
            grdThreshold.EnableDisableControls(chkThresholds.Enabled && chkThresholds.Checked, true);
        }

        private void chkElement_EnabledChanged(object sender, EventArgs e)
        {
            chkElementModifiedByUser.Enabled = chkElement.Enabled;
            chkBoxNumberOfElements.Enabled = chkElement.Enabled;
            customElementSelectionControl.Enabled = chkElement.Enabled;
            btnDefaultElementInformation.Enabled = chkElement.Enabled;
        }

        /// <summary>
        /// Joins the validator's wavelength values with semicolons and no trailing separator; for
        /// example 1310 and 1550 give "1310;1550", and an empty list leaves the text empty.
        /// </summary>
        private void FillWavelengthPanel(OlmJobValidator olmJobValidator)
        {
            string wList = string.Empty;

            foreach (Wavelength wavelength in olmJobValidator.WavelengthsList)
            {
                if (string.IsNullOrEmpty(wList))
                {
                    wList = wavelength.WavelengthValue;
                }
                else
                {
                    wList = wList + ";" + wavelength.WavelengthValue;
                }
            }

            wavelengths.ComboBoxText = wList;
        }

        /// <summary>
        /// Copies the validator's test parameter model into the controls: the section flag, the
        /// per-field validate flags, the value lists and the displayed values.
        /// </summary>
        private void FillTestParameterPanel(OlmJobValidator olmJobValidator)
        {
            chkBoxTestParameters.Checked = olmJobValidator.TestParameters.Validate;
            // Passes both Enabled and Checked, so in read-only mode the child fields stay disabled
            // even when the section is checked.
            SetTestParameterEnable(chkBoxTestParameters.Enabled && chkBoxTestParameters.Checked);
            TestParameterWavelengths.CheckBoxControlChecked = olmJobValidator.TestParameters.WavelengthData.Validate;
            TestParameterConfigurationName.CheckBoxControlChecked = olmJobValidator.TestParameters.ConfigurationNameData.Validate;
            TestParameteriCert.CheckBoxControlChecked = olmJobValidator.TestParameters.ICertData.Validate;
            TestParameterOptimode.CheckBoxControlChecked = olmJobValidator.TestParameters.OptiModeData.Validate;

            TestParameterOptimode.ComboBoxJobDataSource = olmJobValidator.TestParameters.OptiModeData.Values;
            TestParameterOptimode.ComboBoxText = olmJobValidator.TestParameters.OptiModeData.DisplayValue;

            TestParameteriCert.ComboBoxJobDataSource = olmJobValidator.TestParameters.ICertData.Values;
            TestParameteriCert.ComboBoxText = olmJobValidator.TestParameters.ICertData.DisplayValue;

            TestParameterConfigurationName.ComboBoxJobDataSource = olmJobValidator.TestParameters.ConfigurationNameData.Values;
            TestParameterConfigurationName.ComboBoxText = olmJobValidator.TestParameters.ConfigurationNameData.DisplayValue;

            TestSettingsLaunchFiberLength.CheckBoxControlChecked = olmJobValidator.TestParameters.LaunchFiberLength.Validate;
            TestSettingsLaunchFiberLength.ComboTextBoxJobValues = olmJobValidator.TestParameters.LaunchFiberLength.Values;
            TestSettingsLaunchFiberLength.ComboBoxText = olmJobValidator.TestParameters.LaunchFiberLength.DisplayValue;

            TestSettingsLaunchFiberTolerance.Text = olmJobValidator.TestParameters.LaunchFiberLength.Tolerance;
            // The launch and receive length limits of 0 and 1000000 are passed through
            // TransformValueByMeters with the application's distance unit, and values are shown
            // with four decimals ("F4").
            TestSettingsLaunchFiberLength.ComboBoxMinValue = OlmFileProcessing.TransformValueByMeters(Convert.ToDouble(0), ServiceRepository.ApplicationSetting.DistanceUnit);
            TestSettingsLaunchFiberLength.ComboBoxMaxValue = OlmFileProcessing.TransformValueByMeters(Convert.ToDouble(1000000), ServiceRepository.ApplicationSetting.DistanceUnit);
            TestSettingsLaunchFiberLength.DistanceAndLengthPrecisionValue = "F4";
            TestSettingsLaunchFiberLength.LabelUnitControlText = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            TestSettingsReceiveFiberLength.LabelUnitControlText = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            lblLaunchFiberToleranceUnit.Text = Convert.ToString(ServiceRepository.ApplicationSetting.DistanceUnit);
            lblReceiveFiberToleranceUnit.Text = Convert.ToString(ServiceRepository.ApplicationSetting.DistanceUnit);

            TestSettingsReceiveFiberLength.CheckBoxControlChecked = olmJobValidator.TestParameters.ReceiveFiberLength.Validate;
            TestSettingsReceiveFiberLength.ComboTextBoxJobValues = olmJobValidator.TestParameters.ReceiveFiberLength.Values;
            TestSettingsReceiveFiberLength.ComboBoxText = olmJobValidator.TestParameters.ReceiveFiberLength.DisplayValue;
            TestSettingsReceiveFiberTolerance.Text = olmJobValidator.TestParameters.ReceiveFiberLength.Tolerance;
            TestSettingsReceiveFiberLength.ComboBoxMinValue = OlmFileProcessing.TransformValueByMeters(Convert.ToDouble(0), ServiceRepository.ApplicationSetting.DistanceUnit);
            TestSettingsReceiveFiberLength.ComboBoxMaxValue = OlmFileProcessing.TransformValueByMeters(Convert.ToDouble(1000000), ServiceRepository.ApplicationSetting.DistanceUnit);
            TestSettingsReceiveFiberLength.DistanceAndLengthPrecisionValue = "F4";
        }

        /// <summary>
        /// Each per-field handler first lets CheckUncheckValidation re-check the box if needed and
        /// only then copies the box state into the model, so the model gets the corrected state.
        /// </summary>
        private void TestParameterWavelengths_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            OlmJobValidator.TestParameters.WavelengthData.Validate = TestParameterWavelengths.CheckBoxControlChecked;
        }

        private void TestParameterOptiMode_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            OlmJobValidator.TestParameters.OptiModeData.Validate = TestParameterOptimode.CheckBoxControlChecked;
        }

        private void TestParameterICert_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            OlmJobValidator.TestParameters.ICertData.Validate = TestParameteriCert.CheckBoxControlChecked;
        }

        /// <summary>
        /// When TestParameterCheckCount is below 1, shows a message, clears ValueModified on the
        /// sender and checks the sender's box again.
        /// </summary>
        private void CheckUncheckValidation(object sender)
        {
            if (TestParameterCheckCount < 1)
            {
                MessageBox.Show(string.Format(Resources.Message_JobValidatorOLMTestParameter), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ((JobValidatorFieldControl)sender).ValueModified = false;
                ((JobValidatorFieldControl)sender).CheckBoxControlChecked = true;
            }
        }

        private void TestParameterConfigurationName_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            OlmJobValidator.TestParameters.ConfigurationNameData.Validate = TestParameterConfigurationName.CheckBoxControlChecked;
        }

        /// <summary>
        /// Opens the wavelength selection dialog and, if the selection changed, updates every part
        /// of the job that depends on wavelengths. The whole dialog path is inside the non-empty
        /// check below, so when the wavelength text is empty nothing happens.
        /// </summary>
        private void btnSelectWavelength_Click(object sender, EventArgs e)
        {
            List<double> alreadyAssignedWavelengthList = new List<double>();
            // Adds the fixed wavelengths to the fixedWavelengths field, which the dialog receives
            // to know which entries are fixed.
            OlmConstants.FixedWavelengthlist.ForEach(x => fixedWavelengths.Add(Convert.ToDouble(x)));
            if (!string.IsNullOrEmpty(wavelengths.ComboBoxText))
            {
                // Splits the current text on ';' and keeps only the parts that double.TryParse
                // accepts under the current culture; for example "1310;abc;1550" yields 1310 and
                // 1550.
                string[] assignedWavelengths = wavelengths.ComboBoxText.Split(";".ToCharArray());
                foreach (string assignedWavelength in assignedWavelengths)
                {
                    if (double.TryParse(assignedWavelength, out double doubleWavelength))
                    {
                        alreadyAssignedWavelengthList.Add(doubleWavelength);
                    }
                }

                // temporary list used as the initial source of the dialog
                List<string> wavelengthsList = new List<string>();
                foreach (string wavelength in OlmPlug.Properties.Settings.Default.DefaultWavelengths)
                {
                    wavelengthsList.Add(wavelength);
                }
                // Adds each assigned wavelength that is missing from the saved defaults, written
                // in invariant culture, so the dialog always lists the current selection.
                foreach (double wavelength in alreadyAssignedWavelengthList)
                {
                    if (!wavelengthsList.Contains(wavelength.ToString(CultureInfo.InvariantCulture)))
                    {
                        wavelengthsList.Add(wavelength.ToString(CultureInfo.InvariantCulture));
                    }
                }

                // The dialog allows at most 4 selections and rejects deleting all rows or deleting
                // single-mode and multimode wavelengths.
                using (JobValidatorSortedListDialog jobValidatorSortedListDialog = new JobValidatorSortedListDialog(Common.Properties.Resources.WavelengthSelection, alreadyAssignedWavelengthList, true, wavelengthsList, fixedWavelengths, false)
                {
                    MaxAllowedSelection = 4,
                    AllowDeletingAllRows = false,
                    AllowSingleModeMultiModeWavelengthDeletion = false
                })
                if (jobValidatorSortedListDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // On OK the saved default wavelength list is replaced by the dialog's full
                    // list, whether or not the selection changed.
                    OlmPlug.Properties.Settings.Default.DefaultWavelengths = new System.Collections.Specialized.StringCollection();
                    foreach (string strWavelength in jobValidatorSortedListDialog.WavelengthsList)
                    {
                        OlmPlug.Properties.Settings.Default.DefaultWavelengths.Add(strWavelength);
                    }

                    string strValue = string.Empty;
                    OlmJobValidator.WavelengthsList.Clear();
                    // Distinct drops repeated selections before the model list is rebuilt;
                    // strValue collects each value followed by ';' and the trailing ';' is trimmed
                    // before comparing.
                    foreach (double selectedWavelength in jobValidatorSortedListDialog.SelectedWavelengths.Distinct())
                    {
                        strValue += selectedWavelength.ToString() + ";";
                        OlmJobValidator.WavelengthsList.Add(new Wavelength(Convert.ToString(selectedWavelength, CultureInfo.InvariantCulture)));
                    }

                    // The dependent updates run only when the joined selection differs from the
                    // text shown, for example "1310;1550" replaced by "850;1310".
                    if (wavelengths.ComboBoxText != strValue.TrimEnd(";".ToCharArray()))
                    {
                        OnFieldModified(EventArgs.Empty);
                        wavelengths.ComboBoxText = strValue.TrimEnd(";".ToCharArray());
                        if (LinkDefinitionSplitterParameterChb.CheckBoxControlChecked && IsMultiModeWavelengthSelected())
                        {
                            // The handler is detached while the splitter box is cleared, so
                            // LinkDefinitionSplitterParameterChb_CheckedChanged does not run for
                            // this change, then reattached.
                            LinkDefinitionSplitterParameterChb.CheckedChanged -= LinkDefinitionSplitterParameterChb_CheckedChanged;
                            LinkDefinitionSplitterParameterChb.CheckBoxControlChecked = false;
                            LinkDefinitionSplitterParameterChb.CheckedChanged += LinkDefinitionSplitterParameterChb_CheckedChanged;
                        }

                        // Rebuilds the fiber type choices for the new wavelengths and then syncs
                        // the link definition's fiber type to the combo text.
                        LinkDefinitionFiberType.ComboTextBoxJobValues = GetFiberTypeList();
                        SetLinkDefinitionFiberType();

                        // Resets the test settings through SetDefaultTestSetting before the test
                        // setting panel is refilled.
                        OlmJobValidator.SetDefaultTestSetting(false, true);
                        FillTestSettingPanel(OlmJobValidator);

                        // Counts the occurrences of "850" or "1300" in the selected wavelengths.
                        // Any match turns splitter validation off before the link definition panel
                        // is refilled.
                        if ("850,1300".Split(',').Sum(item => OlmJobValidator.WavelengthsList.Count(o => o.WavelengthValue == item)) > 0)
                        {
                            // With 850 and 1300 selected the sum is 2 and the flag is cleared;
                            // with 1310 and 1550 it is 0 and the flag keeps its value.
                            OlmJobValidator.OlmLinkDefinition.SplitterParameter.Validate = false;
                        }

                        FillOlmLinkDefinitionPanel(OlmJobValidator.OlmLinkDefinition);

                        // The need for a grid reset is checked before UpdateThresholdsForFiberType
                        // runs, so it is based on the thresholds as they were before the update.
                        bool updateGridRequired = OlmJobValidator.Thresholds.CheckIfFiberTypeUpdateRequired(OlmJobValidator.WavelengthsList);

                        OlmJobValidator.Thresholds.UpdateThresholdsForFiberType(OlmJobValidator.WavelengthsList, false);

                        if (updateGridRequired)
                        {
                            grdThreshold.ClearStandardsApplied(OlmJobValidator.Thresholds.StandardInfoDetails, OlmJobValidator.Thresholds.StandardsPresentInMeasurements);
                        }

                        UpdateCustomElementsInThresholds(OlmJobValidator.WavelengthsList, true);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the combo's fiber type into the link definition only when it differs; any
        /// exception from this is discarded and the previous value stays.
        /// </summary>
        private void SetLinkDefinitionFiberType()
        {
            try
            {
                if (OlmJobValidator.OlmLinkDefinition.ICertParameter.FiberType.DisplayValue != LinkDefinitionFiberType.ComboBoxText)
                {
                    OlmJobValidator.OlmLinkDefinition.ICertParameter.FiberType.DisplayValue = LinkDefinitionFiberType.ComboBoxText;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Restores default test parameters in the model and then refills both the wavelength text
        /// and the parameter panel from it.
        /// </summary>
        private void btnDefaultTestParameters_Click(object sender, EventArgs e)
        {
            OlmJobValidator.SetDefaultTestParameter(true);
            FillWavelengthPanel(OlmJobValidator);
            FillTestParameterPanel(OlmJobValidator);
        }

        private void chkBoxTestParameters_CheckedChanged(object sender, EventArgs e)
        {
            SetTestParameterEnable(chkBoxTestParameters.Checked);
            OlmJobValidator.TestParameters.Validate = chkBoxTestParameters.Checked;

            // Only a change made by the user, with the box focused, raises FieldModified; changes
            // made in code, such as from FillTestParameterPanel, do not.
            if (chkBoxTestParameters.Focused)
            {
                OnFieldModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Enables or disables the test parameter fields, leaving the section box and its default
        /// button unchanged.
        /// </summary>
        private void SetTestParameterEnable(bool isEnabled)
        {
            TestParameterWavelengths.Enabled = isEnabled;
            TestParameterConfigurationName.Enabled = isEnabled;
            TestParameteriCert.Enabled = isEnabled;
            TestParameterOptimode.Enabled = isEnabled;
            TestSettingsLaunchFiberLength.Enabled = isEnabled;
            TestSettingsReceiveFiberLength.Enabled = isEnabled;
            TestSettingsLaunchFiberTolerance.Enabled = isEnabled;
            TestSettingsReceiveFiberTolerance.Enabled = isEnabled;
        }

        /// <summary>
        /// Also enables the launch tolerance panel only while launch fiber length validation is
        /// checked, and stores the same flag in the model.
        /// </summary>
        private void TestSettingsLaunchFiberLength_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            if (TestSettingsLaunchFiberLength.CheckBoxControlChecked)
            {
                pnlLaunchTolerance.Enabled = true;
                OlmJobValidator.TestParameters.LaunchFiberLength.Validate = true;
            }
            else
            {
                pnlLaunchTolerance.Enabled = false;
                OlmJobValidator.TestParameters.LaunchFiberLength.Validate = false;
            }
        }

        private void TestSettingsReceiveFiberLength_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            if (TestSettingsReceiveFiberLength.CheckBoxControlChecked)
            {
                OlmJobValidator.TestParameters.ReceiveFiberLength.Validate = true;
                pnlReceiveTolerance.Enabled = true;
            }
            else
            {
                OlmJobValidator.TestParameters.ReceiveFiberLength.Validate = false;
                pnlReceiveTolerance.Enabled = false;
            }
        }

        /// <summary>
        /// Text of the launch tolerance box as it was on Enter, used to restore the box when
        /// Validating rejects a value.
        /// </summary>
        private string PreviousLaunchFiberToleranceValue { get; set; }

        private string PreviousReceiveFiberToleranceValue { get; set; }

        /// <summary>
        /// Accepts a tolerance between the converted 5 and the converted 100000; here the variable
        /// max holds the lower bound and min holds the upper bound. An accepted value is rewritten
        /// with four decimals, for example "2.5" becomes "2.5000".
        /// </summary>
        private void TestSettingsReceiveFiberTolerance_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = false;
            try
            {
                double max = OlmFileProcessing.TransformValueByMeters(Convert.ToDouble(5d), ServiceRepository.ApplicationSetting.DistanceUnit);
                double min = OlmFileProcessing.TransformValueByMeters(Convert.ToDouble(100000d), ServiceRepository.ApplicationSetting.DistanceUnit);

                if (Convert.ToDecimal(TestSettingsReceiveFiberTolerance.Text) < Convert.ToDecimal(max) || Convert.ToDecimal(TestSettingsReceiveFiberTolerance.Text) > Convert.ToDecimal(min))
                {
                    e.Cancel = true;
                    // On an out-of-range value the previous text is restored in F4 format and
                    // e.Cancel keeps focus in the box.
                    TestSettingsReceiveFiberTolerance.Text = Convert.ToDecimal(PreviousReceiveFiberToleranceValue).ToString("F4");
                    MessageBox.Show(String.Format(Resources.FiberToleranceOutOfRange, TestSettingsReceiveFiberTolerance.Tag, max.ToString("F4") + " " + ServiceRepository.ApplicationSetting.DistanceUnit.ToString(), min.ToString("F4") + " " + ServiceRepository.ApplicationSetting.DistanceUnit.ToString()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    TestSettingsReceiveFiberTolerance.Text = Convert.ToDecimal(TestSettingsReceiveFiberTolerance.Text).ToString("F4");
                }
            }
            catch (InvalidCastException)
            {
                e.Cancel = true;
                TestSettingsReceiveFiberTolerance.Text = PreviousReceiveFiberToleranceValue;
                MessageBox.Show(String.Format(Resources.CastingException, TestSettingsReceiveFiberTolerance.Tag), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception)
            {
                e.Cancel = true;
                TestSettingsReceiveFiberTolerance.Text = PreviousReceiveFiberToleranceValue;
                MessageBox.Show(String.Format(Resources.TestParameterInValidValue, TestSettingsReceiveFiberTolerance.Tag), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same range check and rollback as the receive tolerance, applied to the launch tolerance
        /// box and its own saved previous value.
        /// </summary>
        private void TestSettingsLaunchFiberTolerance_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = false;
            try
            {
                double max = OlmFileProcessing.TransformValueByMeters(Convert.ToDouble(5d), ServiceRepository.ApplicationSetting.DistanceUnit);
                double min = OlmFileProcessing.TransformValueByMeters(Convert.ToDouble(100000d), ServiceRepository.ApplicationSetting.DistanceUnit);
                if (Convert.ToDecimal(TestSettingsLaunchFiberTolerance.Text) < Convert.ToDecimal(max) || Convert.ToDecimal(TestSettingsLaunchFiberTolerance.Text) > Convert.ToDecimal(min))
                {
                    e.Cancel = true;
                    TestSettingsLaunchFiberTolerance.Text = Convert.ToDecimal(PreviousLaunchFiberToleranceValue).ToString("F4");
                    MessageBox.Show(String.Format(Resources.FiberToleranceOutOfRange, TestSettingsLaunchFiberTolerance.Tag, max.ToString("F4") + " " + ServiceRepository.ApplicationSetting.DistanceUnit.ToString(), min.ToString("F4") + " " + ServiceRepository.ApplicationSetting.DistanceUnit.ToString()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    TestSettingsLaunchFiberTolerance.Text = Convert.ToDecimal(TestSettingsLaunchFiberTolerance.Text).ToString("F4");
                }
            }
            catch (InvalidCastException)
            {
                e.Cancel = true;
                TestSettingsLaunchFiberTolerance.Text = PreviousLaunchFiberToleranceValue;
                MessageBox.Show(String.Format(Resources.CastingException, TestSettingsLaunchFiberTolerance.Tag), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception)
            {
                e.Cancel = true;
                TestSettingsLaunchFiberTolerance.Text = PreviousLaunchFiberToleranceValue;
                MessageBox.Show(String.Format(Resources.TestParameterInValidValue, TestSettingsLaunchFiberTolerance.Tag), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Saves the text on entry so a rejected edit can be rolled back to it.
        /// </summary>
        private void TestSettingsLaunchFiberTolerance_Enter(object sender, EventArgs e)
        {
            PreviousLaunchFiberToleranceValue = TestSettingsLaunchFiberTolerance.Text;
        }

        private void TestSettingsReceiveFiberTolerance_Enter(object sender, EventArgs e)
        {
            PreviousReceiveFiberToleranceValue = TestSettingsReceiveFiberTolerance.Text;
        }

        /// <summary>
        /// Lets through control keys, digits and the current culture's decimal separator, and
        /// rejects a second separator once the text already holds one; for example typing '.' into
        /// "1.5" is ignored when '.' is the separator.
        /// </summary>
        private void TestSettingsLaunchFiberTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            char decimalSeparator = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != decimalSeparator)
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == decimalSeparator && ((TextBox)sender).Text.IndexOf(decimalSeparator) > -1)
            {
                e.Handled = true;
            }
        }

        private void TestSettingsReceiveFiberTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            char decimalSeparator = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != decimalSeparator)
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == decimalSeparator && ((TextBox)sender).Text.IndexOf(decimalSeparator) > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The getter recounts the checked boxes on every read: fiber core size, IOR and
        /// backscatter, giving 0 to 3. The setter's value is overwritten by the next read.
        /// </summary>
        private int TestSettingCheckCount
        {
            get
            {
                testSettingCheckCount = 0;
                testSettingCheckCount = TestSettingsFiberCoreSize.CheckBoxControlChecked ? testSettingCheckCount + 1 : testSettingCheckCount;
                testSettingCheckCount = TestSettingsIOR.CheckBoxControlChecked ? testSettingCheckCount + 1 : testSettingCheckCount;
                testSettingCheckCount = TestSettingsBackScatter.CheckBoxControlChecked ? testSettingCheckCount + 1 : testSettingCheckCount;
                return testSettingCheckCount;
            }

            set
            {
                testSettingCheckCount = value;
            }
        }
        #endregion

        #region Event

        private void TestParameterICert_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Validated handlers copy the text the user settled on into the model's DisplayValue
        /// once the control has passed validation.
        /// </summary>
        private void TestParameterOptiMode_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.TestParameters.OptiModeData.DisplayValue = TestParameterOptimode.ComboBoxText;
        }

        private void TestParameterICert_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.TestParameters.ICertData.DisplayValue = TestParameteriCert.ComboBoxText;
        }

        private void TestParameterConfigurationName_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.TestParameters.ConfigurationNameData.DisplayValue = TestParameterConfigurationName.ComboBoxText;
        }

        private void TestSettingsLaunchFiberLength_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.TestParameters.LaunchFiberLength.DisplayValue = TestSettingsLaunchFiberLength.ComboBoxText;
        }

        private void TestSettingsReceiveFiberLength_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.TestParameters.ReceiveFiberLength.DisplayValue = TestSettingsReceiveFiberLength.ComboBoxText;
        }

        /// <summary>
        /// Raises FieldModified only when the validated text differs from the stored tolerance,
        /// then stores the text, so tabbing through unchanged does not mark the job modified.
        /// </summary>
        private void TestSettingsReceiveFiberTolerance_Validated(object sender, EventArgs e)
        {
            if (OlmJobValidator.TestParameters.ReceiveFiberLength.Tolerance != TestSettingsReceiveFiberTolerance.Text)
            {
                OnFieldModified(new EventArgs());
            }

            OlmJobValidator.TestParameters.ReceiveFiberLength.Tolerance = TestSettingsReceiveFiberTolerance.Text;
        }

        private void TestSettingsLaunchFiberTolerance_Validated(object sender, EventArgs e)
        {
            if (OlmJobValidator.TestParameters.LaunchFiberLength.Tolerance != TestSettingsLaunchFiberTolerance.Text)
            {
                OnFieldModified(new EventArgs());
            }

            OlmJobValidator.TestParameters.LaunchFiberLength.Tolerance = TestSettingsLaunchFiberTolerance.Text;
        }
        #endregion
    }
}
