/*
 * Event handlers for the OTDR job validator tab: they normalise and filter what the user types
 * into test-parameter fields, copy edited values from the controls into the OtdrJobValidator's
 * test settings, thresholds and event information, and rebuild the threshold grids from that
 * model. Setting handlers write either to the selected fiber core of the selected wavelength or
 * across every wavelength; in All mode a ';' in a field means it still shows several joined
 * per-wavelength values, and such text is not written back. Checkbox handlers copy their state
 * into the model but raise OnFieldModified only when the box has focus, and
 * BuildEventCalculationData detaches handlers while it loads values.
 * wavelengths_SelectedIndexChanged sets the selected wavelength objects that the other handlers
 * later read and write.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OtdrPlug.JobValidators;
using System;
using System.Linq;
using System.Windows.Forms;
using static Ralsanex.FastReporter.Common.UI.Controls.CommonConstants;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class JobValidatorOtdrTab
    {
        /// <summary>
        /// Runs on Enter, before any keystroke, so the stored text is the value from before this
        /// edit session began.
        /// </summary>
        private void TestParamLaunchFiberTolerance_Enter(object sender, EventArgs e)
        {
            this.PreviousLaunchFiberToleranceValue = this.TestParamLaunchFiberTolerance.Text;
        }

        /// <summary>
        /// Same snapshot as for the launch tolerance, taken when the receive tolerance box gains
        /// focus.
        /// </summary>
        private void TestParamReceiveFiberTolerance_Enter(object sender, EventArgs e)
        {
            this.PreviousReceiveFiberToleranceValue = this.TestParamReceiveFiberTolerance.Text;
        }

        /// <summary>
        /// Normalises the pulse text when focus leaves the combo: microsecond values get one
        /// decimal and the " µs" suffix, nanosecond and bare numbers get " ns". Empty text is left
        /// as it is.
        /// </summary>
        private void TestParamPulse_ComboLeave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TestParamPulse.ComboBoxText))
            {
                var culture = System.Globalization.CultureInfo.CurrentCulture;
                // The microsecond test comes first, so text holding "us" anywhere is never treated
                // as nanoseconds.
                if (TestParamPulse.ComboBoxText.Contains("us") || TestParamPulse.ComboBoxText.Contains("µs"))
                {
                    double pulse;
                    // Strips the last two characters as the unit ("us" or "µs") and parses the
                    // rest in the current culture, e.g. "10us" becomes "10.0 µs". The unit is
                    // assumed to be at the end; if it sits elsewhere the parse fails and the else
                    // branch runs.
                    if (double.TryParse(TestParamPulse.ComboBoxText.Substring(0, TestParamPulse.ComboBoxText.Length - 2), System.Globalization.NumberStyles.Number, culture, out pulse))
                    {
                        // F1 always gives exactly one decimal, e.g. 2.25 becomes "2.3 µs" (the
                        // decimal mark comes from the current culture).
                        TestParamPulse.ComboBoxText = pulse.ToString("F1") + " µs";
                    }
                    else
                    {
                        // Fallback when the number does not parse: only the unit spelling is
                        // changed, e.g. "abc us" becomes "abc µs".
                        TestParamPulse.ComboBoxText = TestParamPulse.ComboBoxText.Replace("us", "µs");
                    }
                }
                else if (TestParamPulse.ComboBoxText.Contains("ns"))
                {
                    double pulse;
                    // Drops the last two characters as "ns"; NumberStyles.Number allows the
                    // trailing space, so "100 ns" parses as 100 and stays "100 ns". If parsing
                    // fails, the text is left unchanged.
                    if (double.TryParse(TestParamPulse.ComboBoxText.Substring(0, TestParamPulse.ComboBoxText.Length - 2), System.Globalization.NumberStyles.Number, culture, out pulse))
                    {
                        // Plain ToString keeps no fixed decimals, so 100 stays "100" and 12.5
                        // stays "12.5", in contrast to the F1 format of the µs branch.
                        TestParamPulse.ComboBoxText = pulse.ToString() + " ns";
                    }
                }
                else
                {
                    double pulse;
                    // No unit at all: a bare number is taken as nanoseconds, e.g. "30" becomes "30
                    // ns".
                    if (double.TryParse(TestParamPulse.ComboBoxText, System.Globalization.NumberStyles.Number, culture, out pulse))
                    {
                        TestParamPulse.ComboBoxText = pulse.ToString() + " ns";
                    }
                    else
                    {
                        // Text that is not a number still gets " ns" appended, e.g. "x" becomes "x
                        // ns".
                        TestParamPulse.ComboBoxText = TestParamPulse.ComboBoxText + " ns";
                    }
                }
            }
        }

        private void TestParamLaunchFiberTolerance_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Selects all text in whichever tolerance box has focus, so typing after a click replaces
        /// the whole value. If neither box has focus, nothing is selected.
        /// </summary>
        private void TestParamReceiveFiberTolerance_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.TestParamReceiveFiberTolerance.Focused)
            {
                this.TestParamReceiveFiberTolerance.SelectAll();
            }
            else if (this.TestParamLaunchFiberTolerance.Focused)
            {
                this.TestParamLaunchFiberTolerance.SelectAll();
            }
        }

        private void TestParamReceiveFiberTolerance_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is rebuilt on each hover from the current text, so it follows edits and,
            // in All mode, shows the full ';'-joined list of tolerances.
            this.superTooltip1.SetSuperTooltip(this.TestParamReceiveFiberTolerance, new SuperTooltipInfo(string.Empty, string.Empty, this.TestParamReceiveFiberTolerance.Text, null, null, eTooltipColor.Office2003));
        }

        /// <summary>
        /// Same hover tooltip as for the receive tolerance, built from the launch tolerance text.
        /// </summary>
        private void TestParamLaunchFiberTolerance_MouseHover(object sender, EventArgs e)
        {
            this.superTooltip1.SetSuperTooltip(this.TestParamLaunchFiberTolerance, new SuperTooltipInfo(string.Empty, string.Empty, this.TestParamLaunchFiberTolerance.Text, null, null, eTooltipColor.Office2003));
        }

        private void TestParamReceiveFiberTolerance_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void TestParamLaunchFiberTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The separator comes from the application culture, e.g. '.' for en-US or ',' for
            // de-DE, so the accepted key follows the user's locale.
            char decimalSymbol = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // Anything other than a control key (such as Backspace), a digit or the separator is
            // swallowed; '-', letters and ';' cannot be typed.
            if (!char.IsControl(e.KeyChar)
            && !char.IsDigit(e.KeyChar)
            && e.KeyChar != decimalSymbol)
            {
                e.Handled = true;
            }

            // only allow one decimal point 
            if (e.KeyChar == decimalSymbol
            && ((TextBox)sender).Text.IndexOf(decimalSymbol) > -1)
            {
                // IndexOf checks the whole text, so a second separator is refused even when the
                // existing one is selected and would be overwritten.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter as the launch tolerance box: digits, control keys and at most one
        /// culture decimal separator.
        /// </summary>
        private void TestParamReceiveFiberTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            char decimalSymbol = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (!char.IsControl(e.KeyChar)
            && !char.IsDigit(e.KeyChar)
            && e.KeyChar != decimalSymbol)
            {
                e.Handled = true;
            }

            // only allow one decimal point 
            if (e.KeyChar == decimalSymbol
            && ((TextBox)sender).Text.IndexOf(decimalSymbol) > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the refractive-index text into the model when the field passes validation. The
        /// target depends on whether a single wavelength or All is selected.
        /// </summary>
        private void IOR_Validated(object sender, EventArgs e)
        {
            if (OtdrJobValidator.SelectedWavelength != Otdr.Properties.Resource.All)
            {
                // With one wavelength selected, only that wavelength's selected fiber core is
                // updated.
                this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.Ior.DisplayValue = this.testSettingIOR.ComboBoxText;
            }
            else
            {
                // In All mode, a ';' means the box still shows the joined values of several
                // wavelengths, so nothing is written and each wavelength keeps its own value;
                // plain text is pushed to every wavelength.
                if (!this.testSettingIOR.ComboBoxText.Contains(";"))
                {
                    foreach (TestSettingWavelength wavelenght in OtdrJobValidator.TestSettings.Wavelengths)
                    {
                        wavelenght.SelectedFiberCore.Ior.DisplayValue = this.testSettingIOR.ComboBoxText;
                    }
                }
            }
        }

        private void FiberCodeSize_Validated(object sender, EventArgs e)
        {
            // Chooses the core whose FiberCoreSizeValue equals the selected item's text; if no
            // core matches, FirstOrDefault gives null and SelectedFiberCore becomes null.
            OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore = OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.FiberCores.FirstOrDefault(x => x.FiberCoreSizeValue == this.testSettngFiberCore.ComboBoxJobSelectedItem.ToString());
        }

        private void TestSettingSplitterDetection_CheckedChanged(object sender, EventArgs e)
        {
            // CheckUncheckValidation runs first, so the checkbox state copied on the next line is
            // read after it returns.
            this.CheckUncheckValidation(sender);
            this.OtdrJobValidator.TestSettings.SplitterDetectionThresholdValidate = this.testSettingSplitterDetection.CheckBoxControlChecked;
        }

        private void TestSettingSplitterDetection_Validated(object sender, EventArgs e)
        {
            // Unlike IOR and backscatter, the splitter threshold is written to every wavelength
            // regardless of the wavelength selection.
            foreach (TestSettingWavelength wavelength in this.OtdrJobValidator.TestSettings.Wavelengths)
            {
                wavelength.SelectedFiberCore.SplitterDetectionThreshold.DisplayValue = this.testSettingSplitterDetection.ComboBoxText;
                // With two or more cores, every core is written as well (the selected core again);
                // with one core, only the selected core line above applies.
                if (wavelength.FiberCores.Count > 1)
                {
                    foreach (FiberCoreSize coreSize in wavelength.FiberCores)
                    {
                        coreSize.SplitterDetectionThreshold.DisplayValue = this.testSettingSplitterDetection.ComboBoxText;
                    }
                }
            }
        }

        private void EndFiberDetectionThreshold_Validated(object sender, EventArgs e)
        {
            // Same all-wavelength, all-core copy as the splitter threshold, for the end-of-fiber
            // detection threshold.
            foreach (TestSettingWavelength wavelength in this.OtdrJobValidator.TestSettings.Wavelengths)
            {
                wavelength.SelectedFiberCore.EndOfFiberDetectionThreshold.DisplayValue = this.testSettingEndOfFiberDetection.ComboBoxText;
                if (wavelength.FiberCores.Count > 1)
                {
                    foreach (FiberCoreSize coreSize in wavelength.FiberCores)
                    {
                        coreSize.EndOfFiberDetectionThreshold.DisplayValue = this.testSettingEndOfFiberDetection.ComboBoxText;
                    }
                }
            }
        }

        private void ReflectanceDetectionThreshold_Validated(object sender, EventArgs e)
        {
            // Same all-wavelength, all-core copy, for the reflectance detection threshold.
            foreach (TestSettingWavelength wavelength in this.OtdrJobValidator.TestSettings.Wavelengths)
            {
                wavelength.SelectedFiberCore.ReflectanceDetectionThreshold.DisplayValue = this.testSettingReflectionDetection.ComboBoxText;
                if (wavelength.FiberCores.Count > 1)
                {
                    foreach (FiberCoreSize coreSize in wavelength.FiberCores)
                    {
                        coreSize.ReflectanceDetectionThreshold.DisplayValue = this.testSettingReflectionDetection.ComboBoxText;
                    }
                }
            }
        }

        private void SpliceLossDetectionThreshold_Validated(object sender, EventArgs e)
        {
            // Same all-wavelength, all-core copy, for the splice loss detection threshold.
            foreach (TestSettingWavelength wavelength in this.OtdrJobValidator.TestSettings.Wavelengths)
            {
                wavelength.SelectedFiberCore.SpliceLossDetectionThrehold.DisplayValue = this.testSettingSpliceLossDetection.ComboBoxText;
                if (wavelength.FiberCores.Count > 1)
                {
                    foreach (FiberCoreSize coreSize in wavelength.FiberCores)
                    {
                        coreSize.SpliceLossDetectionThrehold.DisplayValue = this.testSettingSpliceLossDetection.ComboBoxText;
                    }
                }
            }
        }

        private void Helix_Validated(object sender, EventArgs e)
        {
            // Same all-wavelength, all-core copy, for the helix factor.
            foreach (TestSettingWavelength wavelength in this.OtdrJobValidator.TestSettings.Wavelengths)
            {
                wavelength.SelectedFiberCore.HelixFactor.DisplayValue = this.testSettingHelix.ComboBoxText;
                if (wavelength.FiberCores.Count > 1)
                {
                    foreach (FiberCoreSize coreSize in wavelength.FiberCores)
                    {
                        coreSize.HelixFactor.DisplayValue = this.testSettingHelix.ComboBoxText;
                    }
                }
            }
        }

        /// <summary>
        /// Backscatter follows the IOR rule: one wavelength gets the text directly; in All mode the
        /// text goes to every wavelength only when it holds no ';'.
        /// </summary>
        private void BackScatter_Validated(object sender, EventArgs e)
        {
            if (OtdrJobValidator.SelectedWavelength != Otdr.Properties.Resource.All)
            {
                this.OtdrJobValidator.TestSettings.SelectedTestSettingWavelength.SelectedFiberCore.Backscatter.DisplayValue = this.testSettingRBS.ComboBoxText;
            }
            else
            {
                if (!this.testSettingRBS.ComboBoxText.Contains(";"))
                {
                    foreach (TestSettingWavelength wavelenght in OtdrJobValidator.TestSettings.Wavelengths)
                    {
                        wavelenght.SelectedFiberCore.Backscatter.DisplayValue = this.testSettingRBS.ComboBoxText;
                    }
                }
            }
        }

        /// <summary>
        /// Labels click event.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// EventArgs event parameter.
        /// </param>
        private void stiOTDR_Click(object sender, EventArgs e)
        {
            // Moving focus to the main panel takes it from the control being edited, which in
            // WinForms raises that control's Leave and Validated events, so pending edits are
            // committed.
            this.grdThresholds.sortedList.SelectDefaultWavelength();
            tableLayoutOTDRMainPanel.Focus();
        }

        private void chkThresholds_CheckedChanged(object sender, EventArgs e)
        {
            // Enablement is refreshed before the flag is stored, so the grids follow the box even
            // when Thresholds is null and nothing is stored.
            this.EnabledThresholds();
            if (this.OtdrJobValidator.Thresholds != null)
            {
                this.OtdrJobValidator.Thresholds.ValidateThresholds = this.chkThresholds.Checked;
            }

            // Only a box with focus counts as a user change; assignments such as those in
            // btnDefaultThresholds_Click or BuildThresholdData, made while another control has
            // focus, do not raise OnFieldModified.
            if (this.chkThresholds.Focused)
            {
                this.OnFieldModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Derives enablement of every threshold control from chkThresholds and
        /// cbDynamicSpanLossThreshold. Call it after any change to these two boxes.
        /// </summary>
        private void EnabledThresholds()
        {
            // Both conditions are needed: a checked but disabled chkThresholds still locks the
            // group box.
            this.grbEventCalculationValues.Enabled = this.chkThresholds.Enabled && this.chkThresholds.Checked;
            this.grdThresholds.IsReadOnly = !this.chkThresholds.Enabled || !this.chkThresholds.Checked;

            this.cbDynamicSpanLossThreshold.Enabled = this.chkThresholds.Enabled && this.chkThresholds.Checked;
            // Reads cbDynamicSpanLossThreshold.Enabled as set on the line above, so that
            // assignment must come first. E.g. chkThresholds enabled and checked, cbDynamic
            // unchecked: the grid is read-only.
            this.dynamicSpanLossThresholdGrid.IsReadOnly = !this.chkThresholds.Enabled || !this.chkThresholds.Checked || !this.cbDynamicSpanLossThreshold.Enabled || !this.cbDynamicSpanLossThreshold.Checked;
        }

        /// <summary>
        /// Refreshes the threshold grid, the span start/end boxes and the dynamic span-loss grid
        /// from the job's Thresholds. With updateCheckBoxState false, chkThresholds is left to the
        /// caller, and the span boxes are still set through BuildEventCalculationData.
        /// </summary>
        private void BuildThresholdData(OtdrJobValidator jobValidator, bool updateCheckBoxState = false)
        {
            this.BuildThresholdsItemsCollection(jobValidator.Thresholds.ThresholdCollection);
            // Sets the span boxes with their handlers detached, so loading does not write them
            // back to Thresholds.
            this.BuildEventCalculationData(jobValidator.Thresholds.IncludeSpanStart, jobValidator.Thresholds.IncludeSpanEnd);
            if (updateCheckBoxState)
            {
                this.chkThresholds.Checked = jobValidator.Thresholds.ValidateThresholds;
                this.chkIncludeSpanEndVal.Checked = jobValidator.Thresholds.IncludeSpanEnd;
                this.chkIncludeSpanStartVal.Checked = jobValidator.Thresholds.IncludeSpanStart;
                // Called after chkThresholds changes so grid read-only states match the loaded
                // flag.
                this.EnabledThresholds();
            }

            // Runs last; it reads the wavelength selection from grdThresholds.
            BuildDynamicSpanLossThreshold(jobValidator.Thresholds.DynamicSpanLossThreshold);
        }

        private void BuildDynamicSpanLossThreshold(DynamicSpanLossThreshold dynamicSpanLossThreshold)
        {
            // The wavelength selection comes from the sorted list when grdThresholds shows it,
            // otherwise from the grid's own SelectedWavelengths, so both grids work on the same
            // wavelengths.
            this.dynamicSpanLossThresholdGrid.SelectedWavelengths = this.grdThresholds.ShowSortedList ? this.grdThresholds.WaveLengthSortedList.SelectedItems : this.grdThresholds.SelectedWavelengths;
            this.cbDynamicSpanLossThreshold.Checked = dynamicSpanLossThreshold.Validate;
            // Called after Checked is set, so the checkbox text is built from the new state.
            this.UpdateDynamicSpanLossCheckboxText();
            this.dynamicSpanLossThresholdGrid.ThresholdItems = dynamicSpanLossThreshold.DynamicSpanLossThresholdCollection.Clone() as ThresholdItemCollection;
        }

        private void BuildThresholdsItemsCollection(ThresholdItemCollection dataSourceCollection)
        {
            // An empty job collection is replaced by a clone of the default thresholds. Only the
            // local parameter changes; jobValidator.Thresholds.ThresholdCollection itself stays
            // empty.
            if (dataSourceCollection.Count == 0)
            {
                dataSourceCollection = (OtdrProperties.CreateInstance().DefaultThresholdCollection.Clone() as ThresholdItemCollection);
            }

            // These four rows are re-enabled on every rebuild, before the items are assigned.
            this.grdThresholds.SetRowEnabled(OTDRPropertyItem.MaximumSpanLoss);
            this.grdThresholds.SetRowEnabled(OTDRPropertyItem.MinimumFiberSectionLength);
            this.grdThresholds.SetRowEnabled(OTDRPropertyItem.LinkSpanReflectance);
            this.grdThresholds.SetRowEnabled(OTDRPropertyItem.LinkAverageReflectance);

            // Guards the case where the 'as' cast of the default clone yielded null; the grid then
            // keeps its previous items.
            if (dataSourceCollection != null)
            {
                this.grdThresholds.ThresholdItems = dataSourceCollection.Clone() as ThresholdItemCollection;
            }

            // Cleared on each rebuild, so the grid holds no default-wavelength collection after
            // data is loaded from the job.
            this.grdThresholds.DefaultWavelengthThresholdCollection = null;
        }

        private void BuildEventCalculationData(bool includeSpanStart, bool includeSpanEnd)
        {
            // remove the check changed event for setting the control values from the job file
            this.chkIncludeSpanEndVal.CheckedChanged -= new EventHandler(chkIncludeSpanEndVal_CheckedChanged);
            // Removing a delegate that is not subscribed does nothing, so this is safe on the
            // first call as well.
            this.chkIncludeSpanStartVal.CheckedChanged -= new EventHandler(chkIncludeSpanStartVal_CheckedChanged);

            // Both assignments run with no handler attached, so IncludeSpanStart/IncludeSpanEnd
            // are not rewritten and OnFieldModified is not reached.
            this.chkIncludeSpanStartVal.Checked = includeSpanStart;
            this.chkIncludeSpanEndVal.Checked = includeSpanEnd;

            // add the check changed event
            this.chkIncludeSpanEndVal.CheckedChanged += new EventHandler(chkIncludeSpanEndVal_CheckedChanged);
            // After the remove/add pair, a handler subscribed once stays subscribed once, and one
            // that was not subscribed becomes subscribed.
            this.chkIncludeSpanStartVal.CheckedChanged += new EventHandler(chkIncludeSpanStartVal_CheckedChanged);
        }

        private void grdOtdrThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Checks the changed items against the grid before any refresh.
            OtdrFileProcessing.CheckThresholdItems(e, grdThresholds);

            // Only the first changed item's name decides: a change led by Minimum fiber section
            // length skips the Refresh, and any other name redraws the grid.
            if (e.ThresholdItems[0].Name != Otdr.Properties.Resource.MinimumFiberSectionLength)
            {
                this.grdThresholds.Refresh();
            }
        }

        private void chkIncludeSpanStartVal_CheckedChanged(object sender, EventArgs e)
        {
            // The model is updated on every change, including programmatic ones made while the
            // handler is attached; only the modified notification depends on focus.
            this.OtdrJobValidator.Thresholds.IncludeSpanStart = this.chkIncludeSpanStartVal.Checked;
            if (this.chkIncludeSpanStartVal.Focused)
            {
                this.OnFieldModified(EventArgs.Empty);
            }
        }

        private void chkIncludeSpanEndVal_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the span-start box: always stored, reported as modified only when the box
            // has focus.
            this.OtdrJobValidator.Thresholds.IncludeSpanEnd = this.chkIncludeSpanEndVal.Checked;
            if (this.chkIncludeSpanEndVal.Focused)
            {
                this.OnFieldModified(EventArgs.Empty);
            }
        }

        private void btnDefaultThresholds_Click(object sender, EventArgs e)
        {
            // With no OtdrNode, threshold validation is switched on before the defaults are
            // loaded.
            if (this.OtdrJobValidator.OtdrNode == null)
            {
                this.OtdrJobValidator.Thresholds.ValidateThresholds = true;
            }

            // The last argument is passed as true; the wavelengths come from the sorted list's
            // current selection.
            this.OtdrJobValidator.Thresholds.UpdateThresholds(this.OtdrJobValidator.WavelengthsList, this.OtdrJobValidator.TestFile, this.grdThresholds.WaveLengthSortedList.SelectedItems ,true);
            // The checkboxes are set here from the refreshed model, so BuildThresholdData is
            // called below without updateCheckBoxState.
            this.chkThresholds.Checked = this.OtdrJobValidator.Thresholds.ValidateThresholds;
            this.chkIncludeSpanEndVal.Checked = this.OtdrJobValidator.Thresholds.IncludeSpanEnd;
            this.chkIncludeSpanStartVal.Checked = this.OtdrJobValidator.Thresholds.IncludeSpanStart;
            this.BuildThresholdData(this.OtdrJobValidator);
        }

        private void btnDefaultEventCalculation_Click(object sender, EventArgs e)
        {
            // Resets the event information in the model first; the controls below are then filled
            // from the reset values.
            this.OtdrJobValidator.SetDefaultEventInformation(true);
            this.chkEvent.Checked = this.OtdrJobValidator.EventsInformation.Validate;
            this.chkEventModifiedByUser.Checked = this.OtdrJobValidator.EventsInformation.EventModified;
            this.chkNumberOfEventsDifferent.CheckBoxControlChecked = this.OtdrJobValidator.EventsInformation.EventNumberInformation.Validate;
            this.chkNumberOfEventsDifferent.ComboBoxText = this.OtdrJobValidator.EventsInformation.EventNumberInformation.Value;
            // The splitter grid is refilled last, after the event checkboxes reflect the defaults.
            this.FillSplitterDetectionGrid();
        }

        private void chkEvent_CheckedChanged(object sender, EventArgs e)
        {
            // The dependent event controls follow the main event box: unchecking it disables them
            // and makes the splitter grid read-only.
            this.chkEventModifiedByUser.Enabled = this.chkEvent.Checked;
            this.chkNumberOfEventsDifferent.Enabled = this.chkEvent.Checked;
            this.splitterDetectionControl1.IsReadOnly = !this.chkEvent.Checked;
            this.OtdrJobValidator.EventsInformation.Validate = this.chkEvent.Checked;
            if (this.chkEvent.Focused)
            {
                this.OnFieldModified(EventArgs.Empty);
            }
        }

        private void chkEventModifiedByUser_CheckedChanged(object sender, EventArgs e)
        {
            // Runs before the flag is stored; if it re-checks the box, the next line stores the
            // re-checked state.
            this.CheckUncheckEventValidation(sender);
            this.OtdrJobValidator.EventsInformation.EventModified = this.chkEventModifiedByUser.Checked;
            if (this.chkEventModifiedByUser.Focused)
            {
                this.OnFieldModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true when at least one event check is active: the number-of-events box, the
        /// modified-by-user box, or a splitter item whose IsApply is true. Otherwise it shows a
        /// message and re-checks the control that raised the event.
        /// </summary>
        private bool CheckUncheckEventValidation(object sender)
        {
            int validationFields = 0;
            if (this.chkNumberOfEventsDifferent.CheckBoxControlChecked)
            {
                validationFields++;
            }

            if (this.chkEventModifiedByUser.Checked)
            {
                validationFields++;
            }

            foreach (ThresholdItem item in this.splitterDetectionControl1.ThresholdItems)
            {
                // IsApply.DisplayValue must parse as a bool ("True"/"False", any case); other text
                // makes bool.Parse throw.
                if (bool.Parse(item.IsApply.DisplayValue))
                {
                    validationFields++;
                }
            }

            // E.g. number-of-events unchecked, modified-by-user unchecked and two splitter items
            // with IsApply "False" gives 0, so the last uncheck is refused.
            if (validationFields < 1)
            {
                MessageBox.Show(
                    string.Format(Properties.Resources.Message_JobValidatorOTDREventModifiedValidation),
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                var chkBox = sender as CheckBoxX;
                if (chkBox != null)
                {
                    // Setting Checked raises CheckedChanged again when a handler is attached; the
                    // recount then finds this box checked and returns true.
                    chkBox.Checked = true;
                }
                else
                {
                    var jobCtrl = sender as JobValidatorFieldControl;
                    if (jobCtrl != null)
                    {
                        // ValueModified is cleared before the box is re-checked, so the forced
                        // re-check is not left marked as a user edit.
                        jobCtrl.ValueModified = false;
                        jobCtrl.CheckBoxControlChecked = true;
                    }
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies edited fail, warning and apply values from the grid into the job's thresholds,
        /// then rebuilds the grid from the model.
        /// </summary>
        private void grdThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            OtdrFileProcessing.CheckThresholdItems(e, grdThresholds);

            if (this.OtdrJobValidator.Thresholds != null)
            {
                if (this.OtdrJobValidator.Thresholds.ThresholdCollection.Count > 0)
                {
                    foreach (ThresholdItem thresholdItem in this.OtdrJobValidator.Thresholds.ThresholdCollection)
                    {
                        foreach (ThresholdItem thresholds in e.ThresholdItems)
                        {
                            // Items match on name and wavelength together, e.g. the same threshold
                            // at 1310 and 1550 are separate entries.
                            if (thresholdItem.Name == thresholds.Name && thresholdItem.WaveLength == thresholds.WaveLength)
                            {
                                thresholdItem.FailValue = thresholds.FailValue;
                                thresholdItem.WarningValue = thresholds.WarningValue;
                                thresholdItem.IsApply = thresholds.IsApply;
                            }
                        }
                    }
                }

                // The rebuild runs even when the job collection is empty;
                // BuildThresholdsItemsCollection then shows the default thresholds.
                this.BuildThresholdData(this.OtdrJobValidator);
            }

            this.grdThresholds.SetColumnWidth(Common.Properties.Resources.Description, 500);
            // Raised on every grid change, without the focus check used by the checkbox handlers.
            this.OnFieldModified(EventArgs.Empty);
        }

        private void chkNumberOfEventsDifferent_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as the modified-by-user box; unlike it, this handler does not raise
            // OnFieldModified.
            this.CheckUncheckEventValidation(sender);
            this.OtdrJobValidator.EventsInformation.EventNumberInformation.Validate = this.chkNumberOfEventsDifferent.CheckBoxControlChecked;
        }

        private void chkNumberOfEventsDifferent_Validated(object sender, EventArgs e)
        {
            // The count text is copied into the model only when the field passes validation, not
            // on every keystroke.
            this.OtdrJobValidator.EventsInformation.EventNumberInformation.Value = this.chkNumberOfEventsDifferent.ComboBoxText;
        }

        private void wavelengths_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A concrete wavelength: headers get the value with " nm", and the matching parameter
            // and setting entries become the selected ones.
            if (this.wavelengths.ComboBoxJobSelectedItem.ToString() != Otdr.Properties.Resource.All)
            {
                this.groupBox1.Text = string.Format(Otdr.Properties.Resource.OTDR_JobCompliance_Wavelenghts_Header, this.wavelengths.ComboBoxJobSelectedItem?.ToString() + " nm");
                this.chbTestParameter.Text = string.Format(Otdr.Properties.Resource.OTDR_JobCompliance_TestParameterHeader, this.wavelengths.ComboBoxJobSelectedItem?.ToString() + " nm");
                OtdrJobValidator.SelectedWavelength = this.wavelengths.ComboBoxJobSelectedItem.ToString();
                // List.Find returns null when no entry has this wavelength;
                // UpdateWavelengthDependentTestParametersValues skips its update in that case.
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength = OtdrJobValidator.TestParameters.Wavelenghts.Find(x => x.WavelengthValue == OtdrJobValidator.SelectedWavelength);
                OtdrJobValidator.TestSettings.SelectedTestSettingWavelength = OtdrJobValidator.TestSettings.Wavelengths.Find(x => x.WavelengthValue == OtdrJobValidator.SelectedWavelength);
                this.UpdateWavelengthDependentTestParametersValues(false);
                this.UpdateWavelengthDependentTestSettingsValues(false);
            }
            else
            {
                this.groupBox1.Text = string.Format(Otdr.Properties.Resource.OTDR_JobCompliance_Wavelenghts_Header, Otdr.Properties.Resource.All);
                this.chbTestParameter.Text = string.Format(Otdr.Properties.Resource.OTDR_JobCompliance_TestParameterHeader, Otdr.Properties.Resource.All);
                OtdrJobValidator.SelectedWavelength = Otdr.Properties.Resource.All;
                // In All mode the entry at index 1 of ComboTextBoxJobValues becomes the selected
                // wavelength, so handlers that write to the selected wavelength act on that one.
                OtdrJobValidator.TestParameters.SelectedTestParameterWavelength = OtdrJobValidator.TestParameters.Wavelenghts.Find(x => x.WavelengthValue == this.wavelengths.ComboTextBoxJobValues[1]);
                OtdrJobValidator.TestSettings.SelectedTestSettingWavelength = OtdrJobValidator.TestSettings.Wavelengths.Find(x => x.WavelengthValue == this.wavelengths.ComboTextBoxJobValues[1]);
                this.UpdateWavelengthDependentTestParametersValues(true);
                this.UpdateWavelengthDependentTestSettingsValues(true);
            }
        }

        /// <summary>
        /// Fills the test-parameter fields for the selected wavelength, or with ';'-joined values
        /// in All mode. The Validated handlers are re-attached only at the end, after the fields
        /// are written.
        /// </summary>
        private void UpdateWavelengthDependentTestParametersValues(bool isAllSelected = false)
        {
            UnRegisteredTestParameterValidateEvents();

            if (!isAllSelected)
            {
                if (OtdrJobValidator.TestParameters.SelectedTestParameterWavelength != null)
                {
                    UpdateTestParameterJobValidatorRangeFields();
                }
            }
            else
            {
                // This is called when user select the ALL mode in wavelength selection.
                var rangeList = new System.Collections.Generic.List<string>();
                // Each list gets one entry per wavelength, in the order of
                // TestParameters.Wavelenghts.
                var pulseList = new System.Collections.Generic.List<string>();
                var durationList = new System.Collections.Generic.List<string>();
                var lfrList = new System.Collections.Generic.List<string>();
                var lfrToleranceList = new System.Collections.Generic.List<string>();
                var rfrList = new System.Collections.Generic.List<string>();
                var rfrToleranceList = new System.Collections.Generic.List<string>();
                foreach (TestParameterWavelength wavelength in OtdrJobValidator.TestParameters.Wavelenghts)
                {
                    rangeList.Add(wavelength.Range.Value);
                    pulseList.Add(wavelength.Pulse.Value);
                    durationList.Add(wavelength.Duration.Value);
                    lfrList.Add(wavelength.LaunchFiberLength.Value);
                    lfrToleranceList.Add(wavelength.LaunchFiberLength.Tolerance);
                    rfrList.Add(wavelength.ReceiveFiberLength.Value);
                    rfrToleranceList.Add(wavelength.ReceiveFiberLength.Tolerance);
                }

                // The combo boxes receive the full lists, duplicates included; the tolerance boxes
                // are plain text and are not given lists.
                this.UpdateComboBoxValues(this.TestParamRange, rangeList, "Range");
                this.UpdateComboBoxValues(this.TestParamPulse, pulseList, "Pulse");
                this.UpdateComboBoxValues(this.TestParamDuration, durationList, "Duration");
                this.UpdateComboBoxValues(this.TestParamLaunchFiberLength, lfrList, "LaunchFiberLength");
                this.UpdateComboBoxValues(this.TestParamReceiveFiberLength, rfrList, "ReceiveFiberLength");

                // Distinct keeps the first occurrence, e.g. "10 km", "10 km", "20 km" gives "10
                // km;20 km"; when all wavelengths agree, the text holds one value and no ';'.
                this.TestParamRange.ComboBoxText = string.Join(";", rangeList.Distinct());
                this.TestParamPulse.ComboBoxText = string.Join(";", pulseList.Distinct());
                this.TestParamDuration.ComboBoxText = string.Join(";", durationList.Distinct());
                this.TestParamLaunchFiberLength.ComboBoxText = string.Join(";", lfrList.Distinct());
                // Tolerances are joined the same way, e.g. "0.5", "1" gives "0.5;1".
                this.TestParamLaunchFiberTolerance.Text = string.Join(";", lfrToleranceList.Distinct());
                this.TestParamReceiveFiberLength.ComboBoxText = string.Join(";", rfrList.Distinct());
                this.TestParamReceiveFiberTolerance.Text = string.Join(";", rfrToleranceList.Distinct());
            }

            this.RegisteredTestParameterValidateEvents();
        }

        /// <summary>
        /// Registered Test Parameter Events.
        /// </summary>
        private void RegisteredTestParameterValidateEvents()
        {
            // Each call adds one more subscription per event, so calls need to be paired with the
            // matching unregister, or a handler runs several times per validation.
            this.TestParamRange.Validated += new EventHandler(this.TestParamRange_Validated);
            this.TestParamPulse.Validated += new EventHandler(this.TestParamPulse_Validated);
            this.TestParamDuration.Validated += new EventHandler(this.TestParamDuration_Validated);
            this.TestParamLaunchFiberLength.Validated += new EventHandler(this.TestParamLaunchFiberLength_Validated);
            this.TestParamReceiveFiberLength.Validated += new EventHandler(this.TestParamReceiveFiberLength_Validated);
        }

    }
}
