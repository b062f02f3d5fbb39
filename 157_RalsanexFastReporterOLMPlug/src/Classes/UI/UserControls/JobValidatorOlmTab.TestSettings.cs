/*
 * Binds the test-settings section of the OLM job validator tab to the TestSettings model, filling
 * the controls from it and writing user edits back. FillTestSettingPanel loads the check states,
 * the fiber core size list, the IOR and backscatter values and captions, and then the min/max
 * bounds. Bounds come from the selected core size when the tab's OlmJobValidator has a TestFile,
 * and otherwise from fixed values chosen by the core-size text. The event handlers keep
 * SelectedFiberCoreSize in step with the combo, copy edited display values to every matching list
 * entry, and refuse to uncheck the last checked field. Handlers are detached while values are set
 * in code, so those assignments do not run them.
 */
using System.Windows.Forms;
using System.Linq;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using System;
using Ralsanex.Olm;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.LinkViewData.BackEnd;
using EventHandler = System.EventHandler;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Properties;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    internal partial class JobValidatorOlmTab : UserControl
    {
        #region Method

        #region "private/internal Methods"

        private void CheckUncheckTestSettingValidation(object sender)
        {
            // Runs after a checkbox has already flipped. When TestSettingCheckCount is below one,
            // the message is shown and the sender is forced back to checked with ValueModified
            // cleared, so at least one field stays validated.
            if (TestSettingCheckCount < 1)
            {
                MessageBox.Show(string.Format(Resources.Message_JobValidatorOLMTestSetting), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ((JobValidatorFieldControl)sender).ValueModified = false;
                ((JobValidatorFieldControl)sender).CheckBoxControlChecked = true;
            }
        }

        /// <summary>
        /// Assumes FiberCoreSizeList holds at least one entry, because index 0 is used as the
        /// fallback selection.
        /// </summary>
        private void FillTestSettingPanel(OlmJobValidator jobValidator)
        {
            chkBoxTestSettings.Checked = jobValidator.TestSettings.Validate;

            // The fields follow the master checkbox only while that checkbox is itself enabled.
            EnableTestSetting(chkBoxTestSettings.Checked && chkBoxTestSettings.Enabled);

            // "F6" prints six decimals, so for example 1.4682 becomes "1.468200". "F2" prints two,
            // so -56.3 becomes "-56.30".
            var distanceAndLenghtPrecision = "F" + 6;

            var defaultPowerPrecision = "F" + 2;

            TestSettingsFiberCoreSize.CheckBoxControlChecked = jobValidator.TestSettings.FiberCoreSizeValidate;
            // Detached while the item list is replaced, so filling the combo does not reselect a
            // core size and reset bounds partway through the load.
            TestSettingsFiberCoreSize.SelectedIndexChanged -= TestSettingsFiberCoreSize_SelectedIndexChanged;
            TestSettingsFiberCoreSize.ComboTextBoxJobValues = jobValidator.TestSettings.FiberCoreSizeList.Select(x => x.FiberCoreSizeValue).ToList();
            TestSettingsFiberCoreSize.SelectedIndexChanged += TestSettingsFiberCoreSize_SelectedIndexChanged;
            // With no saved choice, the first list entry becomes the selection and is stored back
            // into the model.
            if (jobValidator.TestSettings.SelectedFiberCoreSize == null)
                jobValidator.TestSettings.SelectedFiberCoreSize = jobValidator.TestSettings.FiberCoreSizeList[0];

            TestSettingsFiberCoreSize.ComboBoxJobSelectedItem = jobValidator.TestSettings.SelectedFiberCoreSize.FiberCoreSizeValue;

            TestSettingsBackScatter.CheckBoxControlChecked = jobValidator.TestSettings.BackscatterValidate;

            TestSettingsIOR.CheckBoxControlChecked = jobValidator.TestSettings.IorValidate;

            TestSettingsIOR.ComboTextBoxJobValues = jobValidator.TestSettings.SelectedFiberCoreSize.Ior.Values;
            TestSettingsIOR.ComboBoxText = jobValidator.TestSettings.SelectedFiberCoreSize.Ior.DisplayValue;

            TestSettingsBackScatter.ComboTextBoxJobValues = jobValidator.TestSettings.SelectedFiberCoreSize.Backscatter.Values;
            TestSettingsBackScatter.ComboBoxText = jobValidator.TestSettings.SelectedFiberCoreSize.Backscatter.DisplayValue;

            // The combo can be changed only when there is more than one core size to pick from.
            TestSettingsFiberCoreSize.IsComboBoxEnabled = jobValidator.TestSettings.FiberCoreSizeList.Count > 1;

            TestSettingsIOR.CheckBoxLabelControlText = jobValidator.TestSettings.SelectedFiberCoreSize.Ior.Caption;
            TestSettingsIOR.DistanceAndLengthPrecisionValue = distanceAndLenghtPrecision;

            TestSettingsBackScatter.CheckBoxLabelControlText = jobValidator.TestSettings.SelectedFiberCoreSize.Backscatter.Caption;
            TestSettingsBackScatter.DistanceAndLengthPrecisionValue = defaultPowerPrecision;

            if (OlmJobValidator.TestFile != null)
            {
                SetMinMaxRefFileValueForTestSetting(jobValidator);
            }
            else
            {
                SetMinMaxValueForTestSetting();
            }

        }

        /// <summary>
        /// Bounds come from the selected core size's own Ior and Backscatter Min/MaxValue,
        /// converted to double and formatted with the same precisions used for display.
        /// </summary>
        private void SetMinMaxRefFileValueForTestSetting(OlmJobValidator jobValidator)
        {
            var distanceAndLenghtPrecision = "F" + 6;
            var defaultPowerPrecision = "F" + 2;
            TestSettingsIOR.ComboBoxMinValue = Convert.ToDouble(jobValidator.TestSettings.SelectedFiberCoreSize.Ior.MinValue).ToString(distanceAndLenghtPrecision);
            TestSettingsIOR.ComboBoxMaxValue = Convert.ToDouble(jobValidator.TestSettings.SelectedFiberCoreSize.Ior.MaxValue).ToString(distanceAndLenghtPrecision);

            TestSettingsBackScatter.ComboBoxMinValue = Convert.ToDouble(jobValidator.TestSettings.SelectedFiberCoreSize.Backscatter.MinValue).ToString(defaultPowerPrecision);
            TestSettingsBackScatter.ComboBoxMaxValue = Convert.ToDouble(jobValidator.TestSettings.SelectedFiberCoreSize.Backscatter.MaxValue).ToString(defaultPowerPrecision);
        }

        /// <summary>
        /// The IOR bounds are fixed at 1 and 2, formatted as "1.000000" and "2.000000".
        /// </summary>
        private void SetMinMaxValueForTestSetting()
        {
            var distanceAndLenghtPrecision = "F" + 6;
            TestSettingsIOR.ComboBoxMinValue = Convert.ToDouble(1.0).ToString(distanceAndLenghtPrecision);
            TestSettingsIOR.ComboBoxMaxValue = Convert.ToDouble(2.0).ToString(distanceAndLenghtPrecision);

            // Backscatter bounds depend on an exact match of the combo's selected text. Any other
            // text, including a different spelling of a size, falls to the default pair. Each pair
            // spans 20, for example -76.3 to -56.3.
            switch (TestSettingsFiberCoreSize.ComboBoxJobSelectedItem.ToString())
            {
                case "50 µm":

                    TestSettingsBackScatter.ComboBoxMinValue = -76.3;
                    TestSettingsBackScatter.ComboBoxMaxValue = -56.3;
                    break;

                case "62.5 µm":

                    TestSettingsBackScatter.ComboBoxMinValue = -73.1;
                    TestSettingsBackScatter.ComboBoxMaxValue = -53.1;
                    break;

                default:
                    TestSettingsBackScatter.ComboBoxMinValue = -91.87;
                    TestSettingsBackScatter.ComboBoxMaxValue = -71.87;
                    break;
            }
        }
        #endregion

        #region "OnControlEvent Methods"

        private void TestSettingsFiberCoreSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FirstOrDefault leaves the selection null when no entry's value equals the combo
            // text. The null-conditional reads below then push nulls into both combos.
            OlmJobValidator.TestSettings.SelectedFiberCoreSize = OlmJobValidator.TestSettings.FiberCoreSizeList.
                FirstOrDefault(x => x.FiberCoreSizeValue == TestSettingsFiberCoreSize.ComboBoxJobSelectedItem.ToString());

            if (OlmJobValidator.TestFile != null)
            {
                SetMinMaxRefFileValueForTestSetting(OlmJobValidator);
            }
            else
            {
                SetMinMaxValueForTestSetting();
            }

            // Both write-back handlers are detached so that assigning the new core size's values
            // does not copy them into the model as user edits.
            TestSettingsBackScatter.Validated -= TestSettingsBackScatter_Validated;
            TestSettingsIOR.Validated -= TestSettingsIOR_Validated;

            TestSettingsIOR.ComboTextBoxJobValues = OlmJobValidator.TestSettings.SelectedFiberCoreSize?.Ior.Values;
            TestSettingsBackScatter.ComboTextBoxJobValues = OlmJobValidator.TestSettings.SelectedFiberCoreSize?.Backscatter.Values;

            TestSettingsBackScatter.ComboBoxText = OlmJobValidator.TestSettings.SelectedFiberCoreSize?.Backscatter.DisplayValue;
            TestSettingsIOR.ComboBoxText = OlmJobValidator.TestSettings.SelectedFiberCoreSize?.Ior.DisplayValue;

            TestSettingsBackScatter.Validated += TestSettingsBackScatter_Validated;
            TestSettingsIOR.Validated += TestSettingsIOR_Validated;
        }

        private void chkBoxTestSettings_CheckedChanged(object sender, EventArgs e)
        {
            EnableTestSetting(chkBoxTestSettings.Checked);
            OlmJobValidator.TestSettings.Validate = chkBoxTestSettings.Checked;

            // Only a change made while the checkbox has focus, meaning a user click, raises
            // FieldModified. The programmatic set in FillTestSettingPanel does not.
            if (chkBoxTestSettings.Focused)
                OnFieldModified(new EventArgs());
        }

        private void EnableTestSetting(bool isEnabled)
        {
            TestSettingsFiberCoreSize.Enabled = isEnabled;
            TestSettingsBackScatter.Enabled = isEnabled;
            TestSettingsIOR.Enabled = isEnabled;
        }

        private void btnDefaultTestSettings_Click(object sender, EventArgs e)
        {
            // The combo text is cleared first, then the model is reset to defaults, then every
            // control is rebuilt from the reset model.
            TestSettingsFiberCoreSize.ComboBoxText = string.Empty;
            OlmJobValidator.SetDefaultTestSetting(true, false);
            FillTestSettingPanel(OlmJobValidator);
        }

        private void TestSettingsFiberCoreSize_CheckedChanged(object sender, EventArgs e)
        {
            // The check runs before the model is written. If an uncheck is refused, the control is
            // already back to checked, so true is what gets stored.
            CheckUncheckTestSettingValidation(sender);
            OlmJobValidator.TestSettings.FiberCoreSizeValidate = TestSettingsFiberCoreSize.CheckBoxControlChecked;
        }

        private void TestSettingsIOR_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckTestSettingValidation(sender);
            OlmJobValidator.TestSettings.IorValidate = TestSettingsIOR.CheckBoxControlChecked;
        }

        private void TestSettingsBackScatter_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckTestSettingValidation(sender);
            OlmJobValidator.TestSettings.BackscatterValidate = TestSettingsBackScatter.CheckBoxControlChecked;
        }

        private void TestSettingsFiberCoreSize_Validated(object sender, EventArgs e)
        {
            // Matches either the typed text or the selected item, so both a typed value and a
            // chosen one resolve to a list entry. It is null if neither matches.
            OlmJobValidator.TestSettings.SelectedFiberCoreSize = OlmJobValidator.TestSettings.FiberCoreSizeList.
                FirstOrDefault(x => x.FiberCoreSizeValue == TestSettingsFiberCoreSize.ComboBoxText || x.FiberCoreSizeValue == TestSettingsFiberCoreSize.ComboBoxJobSelectedItem.ToString());
        }

        private void TestSettingsIOR_Validated(object sender, EventArgs e)
        {
            // Edits are stored only while a core size is selected. The change is then spread to
            // every list entry with the same core-size value.
            if (OlmJobValidator.TestSettings.SelectedFiberCoreSize != null)
            {
                OlmJobValidator.TestSettings.SelectedFiberCoreSize.Ior.DisplayValue = TestSettingsIOR.ComboBoxText;
                UpdateFiberCoreList(OlmJobValidator.TestSettings.SelectedFiberCoreSize);
            }
        }

        private void UpdateFiberCoreList(FiberCoreSize selectedFiberCoreSize)
        {
            // Entries are matched by FiberCoreSizeValue, not by reference. Every entry sharing the
            // value, including the selected object itself, gets both the IOR and the backscatter
            // display values.
            OlmJobValidator.TestSettings.FiberCoreSizeList.Where(x => x.FiberCoreSizeValue == selectedFiberCoreSize.FiberCoreSizeValue).ToList().ForEach(y =>
            {
                y.Ior.DisplayValue = selectedFiberCoreSize.Ior.DisplayValue;
                y.Backscatter.DisplayValue = selectedFiberCoreSize.Backscatter.DisplayValue;
            });
        }

        private void TestSettingsBackScatter_Validated(object sender, EventArgs e)
        {
            // Both the selection and its Backscatter must exist before the typed text is saved and
            // spread across the list.
            if (OlmJobValidator.TestSettings.SelectedFiberCoreSize != null && OlmJobValidator.TestSettings.SelectedFiberCoreSize.Backscatter != null)
            {
                OlmJobValidator.TestSettings.SelectedFiberCoreSize.Backscatter.DisplayValue = TestSettingsBackScatter.ComboBoxText;
                UpdateFiberCoreList(OlmJobValidator.TestSettings.SelectedFiberCoreSize);
            }
        }
        #endregion
        #endregion
    }
}
