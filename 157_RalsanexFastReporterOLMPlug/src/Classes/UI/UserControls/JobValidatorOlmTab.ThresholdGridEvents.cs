/*
 * Keeps the OLM job validator's threshold model in step with the threshold grid and the tab's
 * other controls. Grid events copy an edited row into every stored copy of that threshold, matched
 * by name and mostly by wavelength. The copies are the selected fiber type's current thresholds,
 * the reference-file list, the default element list, the custom element entries and the link
 * lists. Check-box events set check states on OlmJobValidator.Thresholds and recompute the element
 * IsApply flags. Most handlers then call BuildThresholdData to redraw the grid and OnFieldModified
 * to report the change. The remaining methods fill the form from the validator, hook value-changed
 * events, show tooltips and create splitter loss and reflectance threshold items.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using Ralsanex.FastReporter.iOLM.Parser;
using Ralsanex.Olm.Settings;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System.Linq;
using Ralsanex.FastReporter.Common.Utility;
using Ralsanex.Kernos.Structure.FaultFinding.Measurement;
using Ralsanex.Olm.Structure.Measurement;
using Ralsanex.Olm.Structure.Element;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.OLMPlug.Classes.JobFileManager;
using Ralsanex.FastReporter.iOLM.Display;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.Olm.Structure.Measurement.LinkMeasurementResults;
using Ralsanex.FastReporter.OLMPlug.Classes.ReportManager;
using Ralsanex.FastReporter.iOLM.Classes;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Cursors = System.Windows.Forms.Cursors;
using IolmResources = Ralsanex.FastReporter.iOLM.Properties.Resources;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    internal partial class JobValidatorOlmTab : UserControl
    {
        /// <summary>
        /// Copies each edited element row into the stored element thresholds. When the selected
        /// fiber type has no thresholds, the copy is skipped, but the grid is still rebuilt and the
        /// change still reported.
        /// </summary>
        private void GrdThreshold_ElementsThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Thresholds of the fiber type currently selected in the grid. The later loops also
            // read this.OlmJobValidator.Thresholds, so it must not be null on entry.
            OlmThresholds currentOlmThreshold = this.OlmJobValidator.Thresholds.CurrentOlmThresholds[this.grdThreshold.FiberTypeSelected];
            if (currentOlmThreshold != null)
            {
                foreach (ThresholdItem threshold in e.ThresholdItems)
                {
                    //update element threshold from HMI
                    foreach (ThresholdItem thresholdFromApplication in currentOlmThreshold.ElementsThresholds)
                    {
                        // Name and wavelength must both match, so editing "Splice" at 1310 leaves
                        // "Splice" at 1550 untouched. WaveLength is nullable, and two null
                        // wavelengths compare equal here.
                        if (threshold.Name == thresholdFromApplication.Name && threshold.WaveLength == thresholdFromApplication.WaveLength)
                        {
                            // The helper checks the name again and uses e.FieldChanged to pick
                            // which fields to copy.
                            UpdateWavelengthIndependentThresholds(e, threshold, thresholdFromApplication);
                        }
                    }
                    //update element threshold from reference file
                    foreach (ThresholdItem thresholdFromApplication in elementsThresholdsForReferenceFile)
                    {
                        // The reference-file list is kept in a field of this class. It is updated
                        // with the same name and wavelength rule so that it stays in step with the
                        // per-fiber copy.
                        if (threshold.Name == thresholdFromApplication.Name && thresholdFromApplication.WaveLength == threshold.WaveLength)
                        {
                            UpdateWavelengthIndependentThresholds(e, threshold, thresholdFromApplication);
                        }
                    }
                    //update default element threshold
                    foreach (ThresholdItem thresholdFromApplication in this.OlmJobValidator.Thresholds.ElementThresholds)
                    {
                        // The default element thresholds get the same update, so all three lists
                        // hold the same value for a matched row.
                        if (threshold.Name == thresholdFromApplication.Name && thresholdFromApplication.WaveLength == threshold.WaveLength)
                        {
                            UpdateWavelengthIndependentThresholds(e, threshold, thresholdFromApplication);
                        }
                    }
                    //Update custom element threshold from HMI after changing the values in RIGHT grid.
                    if (this.OlmJobValidator.Thresholds != null && this.OlmJobValidator.Thresholds.CustomElementThresholds != null)
                    {
                        // Custom thresholds are keyed by a value whose string form is compared
                        // with the selected fiber type text. Only that fiber type's entries are
                        // touched.
                        foreach (var customElementThreshold in this.OlmJobValidator.Thresholds.CustomElementThresholds.Where(a => a.Key.ToString() == grdThreshold.FiberTypeSelected))
                        {
                            // Inner entries are keyed by wavelength. A row with no wavelength
                            // matches none of them, so custom thresholds change only for
                            // wavelength-specific rows.
                            foreach (var customElementLossWithCurrentWaveLength in customElementThreshold.Value.Where(w => threshold.WaveLength.HasValue && w.Key == threshold.WaveLength.Value))
                            {
                                foreach (CustomElementThresholdInfo customElementthresholdInfoLocal in customElementLossWithCurrentWaveLength.Value)
                                {
                                    // The row name is matched as a case-insensitive substring,
                                    // while ThresholdType must match exactly. A row named "Max
                                    // splice loss" therefore updates every NamedSpliceLoss entry
                                    // at that wavelength.
                                    if ((threshold.Name.ToLower().Contains("Splice".ToLower())) && customElementthresholdInfoLocal.ThresholdType == "NamedSpliceLoss")
                                    {
                                        // Unlike the list helpers, this copies the fail value
                                        // whichever field changed. A blank text form falls back to
                                        // DefaultValue; any other value is cast to double.
                                        customElementthresholdInfoLocal.FailValue = string.IsNullOrEmpty(threshold.FailValue.Value.ToString().Trim()) ? threshold.FailValue.DefaultValue : (double)threshold.FailValue.Value;
                                    }
                                    else if (threshold.Name.ToLower().Contains("Connector".ToLower()) && customElementthresholdInfoLocal.ThresholdType == "NamedConnectorLoss")
                                    {
                                        //This is use case for ECC-256664 - Once we changed the threshold value from HMI that time date we have stored inside property FailValue so this property itself copying to parameter FailValue.
                                        customElementthresholdInfoLocal.FailValue = string.IsNullOrEmpty(threshold.FailValue.Value.ToString().Trim()) ? threshold.FailValue.DefaultValue : (double)threshold.FailValue.Value;
                                    }
                                    else if (threshold.Name.ToLower().Contains("Reflectance".ToLower()) && customElementthresholdInfoLocal.ThresholdType == "NamedConnectorLoss")
                                    {
                                        //This is use case for ECC-256664 - Once we changed the threshold value from HMI that time date we have stored inside property FailValue so this property itself copying to parameter FailValue.
                                        customElementthresholdInfoLocal.FailValue = string.IsNullOrEmpty(threshold.FailValue.Value.ToString().Trim()) ? threshold.FailValue.DefaultValue : (double)threshold.FailValue.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Refresh thresholds upon the editing on the fly.
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);

            // Reported after the rebuild, so listeners see the refreshed threshold data.
            OnFieldModified(new EventArgs());
        }

        //updates the Element and Link thresholds with the Wavelength independent threshold value
        private void GrdThreshold_WavelengthIndependentThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Updates both the per-fiber and the link wavelength-independent lists. There is no
            // null check on the per-fiber entry in this handler.
            OlmThresholds currentOlmThreshold = this.OlmJobValidator.Thresholds.CurrentOlmThresholds[this.grdThreshold.FiberTypeSelected];
            foreach (ThresholdItem threshold in e.ThresholdItems)
            {
                foreach (ThresholdItem thresholdFromApplication in currentOlmThreshold.WavelengthIndependentThresholds)
                {
                    // Every stored item is passed in, and the helper ignores any whose name
                    // differs. Wavelength is not compared for these rows.
                    UpdateWavelengthIndependentThresholds(e, threshold, thresholdFromApplication);
                }
                foreach (ThresholdItem thresholdFromApplication in this.OlmJobValidator.Thresholds.WaveLengthIndependentLinkThresholds)
                {
                    UpdateWavelengthIndependentThresholds(e, threshold, thresholdFromApplication);
                }
            }

            //Refresh thresholds upon the editing on the fly.
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);
            OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// Copies fields by e.FieldChanged. IsApplyOrIsApplyMin copies the fail value and IsApply,
        /// FailOrFailMin copies only the fail value, WarningOrIsApplyMax copies only IsApply, and
        /// any other value copies nothing. It is also used for element rows, where the callers have
        /// already matched the wavelength.
        /// </summary>
        private static void UpdateWavelengthIndependentThresholds(ThresholdItemChangedEventArgs e, ThresholdItem threshold, ThresholdItem thresholdFromApplication)
        {
            if (threshold.Name == thresholdFromApplication.Name)
            {
                switch (e.FieldChanged)
                {
                    case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                        // A blank DisplayValue means the user cleared the cell, so the default is
                        // stored in place of an empty value. For example, a cleared cell whose
                        // default is 0.5 stores 0.5.
                        thresholdFromApplication.FailValue.Value = string.IsNullOrEmpty(threshold.FailValue.DisplayValue) ? (object)threshold.FailValue.DefaultValue : (object)threshold.FailValue.Value;
                        thresholdFromApplication.IsApply.Value = threshold.IsApply.Value;
                        break;
                    case ThresholdItemFieldChanged.FailOrFailMin:
                        thresholdFromApplication.FailValue.Value = string.IsNullOrEmpty(threshold.FailValue.DisplayValue) ? (object)threshold.FailValue.DefaultValue : (object)threshold.FailValue.Value;
                        break;
                    case ThresholdItemFieldChanged.WarningOrIsApplyMax:
                        thresholdFromApplication.IsApply.Value = threshold.IsApply.Value;
                        break;
                }
            }
        }

        //updates the Element and Link thresholds with the Wavelength dependent threshold value
        private void GrdThreshold_WavelengthDependentThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {            
            // Updates wavelength-dependent thresholds. Unlike the other grid handlers it does not
            // call BuildThresholdData, so the grid is not redrawn after the update.
            OlmThresholds currentOlmThreshold = this.OlmJobValidator.Thresholds.CurrentOlmThresholds[this.grdThreshold.FiberTypeSelected];
            foreach (ThresholdItem threshold in e.ThresholdItems)
            {
                foreach (KeyValuePair<double, ThresholdItemCollection> thresholdDictionary in currentOlmThreshold.WavelengthDependentThresholds)
                {
                    double currentWaveLength = thresholdDictionary.Key;
                    // WaveLength is a nullable double boxed into Equals. A row with wavelength
                    // 1550 matches key 1550, and a row with no wavelength boxes to null and
                    // matches no key.
                    if (currentWaveLength.Equals(threshold.WaveLength))
                    {
                        foreach (ThresholdItem thresholdFromApplication in thresholdDictionary.Value)
                        {
                            UpdateThresholds(e, threshold, thresholdFromApplication);
                        }
                    }
                }
                // All link thresholds are scanned for each edited row. UpdateThresholds keeps only
                // those with the same name and wavelength.
                foreach (ThresholdItem thresholdFromApplication in this.OlmJobValidator.Thresholds.WaveLengthDependentLinkThresholds)
                {
                    UpdateThresholds(e, threshold, thresholdFromApplication);
                }        
            }

            OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// Works like UpdateWavelengthIndependentThresholds, but it also requires equal wavelengths
        /// and copies FailValue.Value as it stands, with no fallback to the default when the cell
        /// is blank.
        /// </summary>
        private static void UpdateThresholds(ThresholdItemChangedEventArgs e, ThresholdItem threshold, ThresholdItem thresholdFromApplication)
        {
            if (threshold.Name == thresholdFromApplication.Name && threshold.WaveLength == thresholdFromApplication.WaveLength)
            {
                if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                {
                    thresholdFromApplication.FailValue.Value = threshold.FailValue.Value;
                    thresholdFromApplication.IsApply.Value = threshold.IsApply.Value;
                }
                else if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                {
                    thresholdFromApplication.FailValue.Value = threshold.FailValue.Value;
                }
                else if (e.FieldChanged == ThresholdItemFieldChanged.WarningOrIsApplyMax)
                {
                    thresholdFromApplication.IsApply.Value = threshold.IsApply.Value;
                }
            }
        }

        /// <summary>
        /// UpdateElementThresholdState must run before the rebuild so that the redrawn grid shows
        /// the new IsApply flags.
        /// </summary>
        private void GrdThreshold_ApplyElementThresholdsSelectionChanged(bool isChecked)
        {
            OlmJobValidator.Thresholds.ApplyElementThresholds = isChecked ? CheckState.Checked : CheckState.Unchecked;
            this.UpdateElementThresholdState();
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);
            OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// Turning bidirectional thresholds on also copies element fail values through
        /// GetValuesForBidirThresholds. Turning them off copies nothing.
        /// </summary>
        private void GrdThreshold_ApplyUnidirBidirThresholdsSelectionChanged(bool isChecked)
        {
            OlmJobValidator.Thresholds.ApplyUnidirBidirThresholdsCheckBoxState = isChecked ? CheckState.Checked : CheckState.Unchecked;
            this.UpdateElementThresholdState();
            if (isChecked)
            {
                GetValuesForBidirThresholds();
            }
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);
            OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// The unidirectional apply and ignore states are always overwritten. The bidirectional
        /// state is written, and fail values copied, only when it differs from the stored state, so
        /// confirming an unchanged setting copies nothing.
        /// </summary>
        private void GrdThreshold_AdvancedBidirSettings(bool applyBidir, bool applyUnidirParameter, bool ignoreUnidirParameter)
        {
            CheckState tempApplyBidir = applyBidir ? CheckState.Checked : CheckState.Unchecked;
            OlmJobValidator.Thresholds.ApplyUnidirCheckState = applyUnidirParameter ? CheckState.Checked : CheckState.Unchecked;
            OlmJobValidator.Thresholds.IgnoreUnidirCheckState = ignoreUnidirParameter ? CheckState.Checked : CheckState.Unchecked;
            this.UpdateElementThresholdState();
            if (tempApplyBidir != OlmJobValidator.Thresholds.ApplyUnidirBidirThresholdsCheckBoxState)
            {
                OlmJobValidator.Thresholds.ApplyUnidirBidirThresholdsCheckBoxState = tempApplyBidir;
                GetValuesForBidirThresholds();
            }
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);
            OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// Restores the three bidirectional and unidirectional states. It does not recompute
        /// IsApply flags, since none of the states that UpdateElementThresholdState reads change
        /// here.
        /// </summary>
        private void GrdThreshold_RevertedToDefaultSettings(object sender, EventArgs e)
        {
            OlmJobValidator.Thresholds.ApplyUnidirBidirThresholdsCheckBoxState = CheckState.Unchecked;
            OlmJobValidator.Thresholds.ApplyUnidirCheckState = CheckState.Unchecked;
            OlmJobValidator.Thresholds.IgnoreUnidirCheckState = CheckState.Checked;
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);
            OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// Each element threshold is passed to OlmFileProcessing.CopyFailValuesForBidir together
        /// with the whole list, so that method can look up related items in the same list.
        /// </summary>
        private void GetValuesForBidirThresholds()
        {
            foreach (ThresholdItem threholdItem in OlmJobValidator.Thresholds.ElementThresholds)
            {
                OlmFileProcessing.CopyFailValuesForBidir(threholdItem, OlmJobValidator.Thresholds.ElementThresholds);
            }
        }

        /// <summary>
        /// Sets IsApply on every element threshold of every fiber type and on the default list.
        /// Maximum configured connector and splice loss items follow "element or dynamic thresholds
        /// checked"; all other items follow the element check box only. For example, with element
        /// unchecked and dynamic checked, only those maximum items stay applied.
        /// </summary>
        private void UpdateElementThresholdState()
        {
            bool isElementThresholdChecked = OlmJobValidator.Thresholds.ApplyElementThresholds == CheckState.Checked;
            bool isLinkPointThresholdChecked = OlmJobValidator.Thresholds.ApplyElementThresholds == CheckState.Checked ||
                                            OlmJobValidator.Thresholds.ApplyDynamicThresholds == CheckState.Checked;
            foreach (var currentOlmThreshold in OlmJobValidator.Thresholds.CurrentOlmThresholds.Values)
            {
                foreach (ThresholdItem item in currentOlmThreshold.ElementsThresholds)
                {
                    if ((item.Name == IolmResources.MAXIMUM_CONFIG_CONNECTOR_LOSS) ||
                        (item.Name == IolmResources.MAXIMUM_CONFIG_SPLICE_LOSS) ||
                        (item.Name == IolmResources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + IolmResources.FIRST_CONNECTOR_LOSS) ||
                        (item.Name == IolmResources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + IolmResources.LAST_CONNECTOR_LOSS))
                    {
                        item.IsApply.Value = isLinkPointThresholdChecked;
                    }
                    else
                    {
                        item.IsApply.Value = isElementThresholdChecked;
                    }
                }
            }

            // The default list gets the same rule, but items with a null IsApply are skipped here.
            // The per-fiber loop above has no such check.
            foreach (ThresholdItem item in OlmJobValidator.Thresholds.ElementThresholds)
            {
                if ((item.Name == IolmResources.MAXIMUM_CONFIG_CONNECTOR_LOSS) ||
                     (item.Name == IolmResources.MAXIMUM_CONFIG_SPLICE_LOSS) ||
                     (item.Name == IolmResources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + IolmResources.FIRST_CONNECTOR_LOSS) ||
                     (item.Name == IolmResources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + IolmResources.LAST_CONNECTOR_LOSS))
                {
                    item.IsApply.Value = isLinkPointThresholdChecked;
                }
                else if (item.IsApply != null)
                {
                    item.IsApply.Value = isElementThresholdChecked;
                }
            }
        }

        private void CreateSplitterReflectance(string wavelength, bool applyValue, ThresholdItemCollection elementThresholds)
        {
            // Parsing the wavelength text with Double.Parse follows the current culture and throws
            // on text that is not a number.
            double defaultReflectance = new DefaultValues().DefaultSplitterReflectance;
            double iWaveLength = Double.Parse(wavelength);

            // The new reflectance item is appended at the end of the list, after any splitter loss
            // items already there.
            ThresholdItem thresholdItem = AppThresholdHelperClass.CreateInstance().GetMaxSplitterReflectance(iWaveLength,
                                                                                                                         defaultReflectance,
                                                                                                                         applyValue);
            thresholdItem.ThresholdsTypeLoss = "Splitter Reflectance";
            elementThresholds.Add(thresholdItem);            
        }

        /// <summary>
        /// Builds a maximum splitter loss threshold for one ratio and wavelength and places it in
        /// the list. The name is "1:N", or "2:N" for 2xN splitters, so ratio 32 with
        /// isTwoByNSplitter gives "2:32". The range and default loss come from the matching ratio
        /// tables.
        /// </summary>
        private void CreateSplitterThresholdBySplitterRatio(string wavelength, int splitterRatio, bool applyValue, bool isTwoByNSplitter, ThresholdItemCollection elementThresholds)
        {
            double dblDefaultLoss;
            OtdrOlmRange nRange;
            string thresholdName;
            if (isTwoByNSplitter)
            {
                nRange = AppThresholdHelperClass.CreateInstance().GetTwoByNMaxMinRange(splitterRatio);
                dblDefaultLoss = AppThresholdHelperClass.CreateInstance().TwoByNSplitterLossDefaultValue[splitterRatio];
                thresholdName = "2" + ":" + splitterRatio.ToString();
            }
            else
            {
                nRange = AppThresholdHelperClass.CreateInstance().GetMaxMinRange(splitterRatio);
                dblDefaultLoss = AppThresholdHelperClass.CreateInstance().SplitterLossDefaultValue[splitterRatio];
                thresholdName = "1" + ":" + splitterRatio.ToString();
            }
            double iWaveLength = Double.Parse(wavelength);

            // The apply field's initial state is applyValue. The fail field starts at the ratio's
            // default loss and is bounded by that ratio's allowed range.
            Field failFieldDefault = new Field(String.Empty, applyValue, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
            RangeField failField = new RangeField(String.Empty, String.Empty, dblDefaultLoss, "dB", (ushort)3, nRange.MinAllowedValue, nRange.MaxAllowedValue, dblDefaultLoss);

            ThresholdItem thresholdItem = AppThresholdHelperClass.CreateInstance().GetThreshold(String.Format(IolmResources.MAXIMUM_SPLITTER_LOSS_NEW, thresholdName),
                                                                                                thresholdName, failFieldDefault, failField, null, iWaveLength, ThresholdComparator.GreaterThen, ThresholdType.SplitterLoss, true);
            thresholdItem.ThresholdsTypeLoss = "Splitter Loss";
            // Finds the generic maximum splitter loss item at the same wavelength so the new item
            // can sit just before it. When the new item has no wavelength nothing matches, and the
            // item is appended.
            ThresholdItem splitterThreshold = elementThresholds.FirstOrDefault(t =>
                                                                    {
                                                                        if (thresholdItem.WaveLength.HasValue)
                                                                        {
                                                                            // && binds tighter than ?:, so the wavelength
                                                                            // comparison runs only for items that have a
                                                                            // wavelength and carry the generic splitter loss
                                                                            // name.
                                                                            return t.WaveLength.HasValue && t.Name == IolmResources.MAXIMUM_SPLITTER_LOSS ? t.WaveLength.Value == thresholdItem.WaveLength.Value : false;
                                                                        }
                                                                        return false;
                                                                    });
            int index = -1;
            if (splitterThreshold != null)
            {
                index = elementThresholds.Indexof(splitterThreshold);
            }
            else
            {
                // When there is no generic splitter loss item, the splitter reflectance item at
                // the same wavelength is used as the insertion point instead.
                splitterThreshold = elementThresholds.FirstOrDefault(t =>
                {
                    if (thresholdItem.WaveLength.HasValue)
                    {
                        return t.WaveLength.HasValue && t.Name == IolmResources.MAXIMUM_SPLITTER_REFLECTANCE ? t.WaveLength.Value == thresholdItem.WaveLength.Value : false;
                    }
                    return false;
                });
                if (splitterThreshold != null)
                {
                    index = elementThresholds.Indexof(splitterThreshold);
                }
            }
            if (index >= 0)
            {
                // Inserting at the found index puts the new item ahead of that entry. Repeated
                // calls for different ratios all land just above it.
                elementThresholds.Insert(index, thresholdItem);
            }
            else
            {
                elementThresholds.Add(thresholdItem);
            }
        }

        private void GrdThreshold_DynamicLossBudgetSelectionChanged(bool isChecked)
        {
            OlmJobValidator.Thresholds.ApplyDynamicThresholds = isChecked ? CheckState.Checked : CheckState.Unchecked;
            this.UpdateElementThresholdState();
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);
            OnFieldModified(new EventArgs());
        }

        private void GrdThreshold_FixedLossThresholdsSelectionChanged(bool isChecked)
        {
            OlmJobValidator.Thresholds.ApplyFixedThresholds = isChecked ? CheckState.Checked : CheckState.Unchecked;
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);
            OnFieldModified(new EventArgs());
        }

        private void GrdThreshold_CustomPFThresholdsSelectionChanged(bool isChecked)
        {
            OlmJobValidator.Thresholds.ApplyCustomThresholds = isChecked ? CheckState.Checked : CheckState.Unchecked;
            BuildThresholdData(this.OlmJobValidator.Thresholds, false);
            OnFieldModified(new EventArgs());
        }

        internal SuperTabItem GetSuperTab()
        {
            return stiOLM;
        }

        /// <summary>
        /// Replaces the validator with one holding default values and makes the tab editable.
        /// UpdateTab then refills every control from the new object.
        /// </summary>
        public void ResetTabData()
        {
            OlmJobValidator = new OlmJobValidator();
            OlmJobValidator.UpdateToDefaultValues();
            SetReadOnlyState(false);
           
            UpdateTab();
        }

        /// <summary>
        /// isChecked enables or disables the OLM tab item. The loading flags are passed on to
        /// control how element check boxes and custom element selection are restored.
        /// </summary>
        public void UpdateTab(bool isChecked = true, bool isTemplateLoading = false, bool isFileLoading = false)
        {
            this.stiOLM.Enabled = isChecked;

            FillObjectDataToFormControl(this.OlmJobValidator, isTemplateLoading, isFileLoading);
        }

        /// <summary>
        /// Hooks every JobValidatorFieldControl under the OLM panel, at any depth, so that an edit
        /// in any of them raises FieldModified.
        /// </summary>
        public void AddValueChangedHandlers()
        {
            foreach (Control control in GetAllJobValidatorFieldControls(superTabControlPanelOLM))
            {
                // The cast cannot fail, because the search keeps only controls whose exact type is
                // JobValidatorFieldControl.
                JobValidatorFieldControl jvField = (JobValidatorFieldControl)control;
                jvField.ValueChanged += jobValidatorField_Modified;
            }
        }

        /// <summary>
        /// Walks the tree recursively, returning descendants before direct children. The exact type
        /// test leaves out subclasses of JobValidatorFieldControl. ToList takes a snapshot of each
        /// Controls collection.
        /// </summary>
        IEnumerable<Control> GetAllJobValidatorFieldControls(Control control)
        {
            IEnumerable<Control> controls = control.Controls.Cast<Control>().ToList();
            return controls
            .SelectMany(c => GetAllJobValidatorFieldControls(c))
            .Concat(controls)
            .Where(c => c.GetType() == typeof(JobValidatorFieldControl));
        }

        private void jobValidatorField_Modified(object sender, EventArgs e)
        {
            OnFieldModified(new EventArgs());
        }

        private void FillObjectDataToFormControl(OlmJobValidator iOlmJobValidator, bool isTemplateLoading = false, bool isFileLoading = false)
        {
            // The custom element captions are refreshed first, then each panel is filled from the
            // validator.
            UpdateCustomElementCaptionList(iOlmJobValidator.CustomElementCollection);

            FillTestEquipmentInformationPanel(iOlmJobValidator);
            FillWavelengthPanel(iOlmJobValidator);
            FillTestParameterPanel(iOlmJobValidator);
            FillTestSettingPanel(iOlmJobValidator);
            // The 2xN splitter flag is stored in the field before the link definition panel is
            // filled.
            twoNSplitter = iOlmJobValidator.OlmLinkDefinition.SplitterParameter.Use2NSplitter;
            FillOlmLinkDefinitionPanel(iOlmJobValidator.OlmLinkDefinition);
            FillOlmElementInformation(iOlmJobValidator.ElementInformation);
            if (!isFileLoading)
            {
                // The element check-box handlers are detached while the check states are set from
                // the data, so these programmatic changes do not run the user-change handlers.
                // They are attached again right after.
                UnRegisterElementPanelEvent();
                SetElementPanelCheckboxState(iOlmJobValidator.ElementInformation);
                RegisterElementPanelEvent();
                // Both dependent check boxes are usable only when chkElement is both enabled and
                // checked.
                chkElementModifiedByUser.Enabled = this.chkElement.Enabled ? this.chkElement.Checked : false;
                chkBoxNumberOfElements.Enabled = this.chkElement.Enabled ? this.chkElement.Checked : false;      
            }
            // Custom element state is settled before the thresholds are updated with the custom
            // elements for the validator's wavelengths.
            UpdateCustomElementSelectionStatus(iOlmJobValidator, isTemplateLoading);
            UpdateCustomElementsInThresholds(iOlmJobValidator.WavelengthsList, true);
            chkVerdict.Checked = iOlmJobValidator.PassFailVerdict.Validate;
            chkMacrobendValidation.Checked = iOlmJobValidator.MacrobendValidation.Validate;
        }

        private void RegisterElementPanelEvent()
        {
            chkElementModifiedByUser.CheckedChanged += new EventHandler(chkElementModifiedByUser_CheckedChanged);
            chkBoxNumberOfElements.CheckedChanged += new EventHandler(chkBoxNumberOfElements_CheckedChanged);
            customElementSelectionControl.CheckedChanged += new EventHandler(customElementSelectionControl_CheckedChanged);
        }

        private void UnRegisterElementPanelEvent()
        {
            chkElementModifiedByUser.CheckedChanged -= new EventHandler(chkElementModifiedByUser_CheckedChanged);
            chkBoxNumberOfElements.CheckedChanged -= new EventHandler(chkBoxNumberOfElements_CheckedChanged);
            customElementSelectionControl.CheckedChanged -= new EventHandler(customElementSelectionControl_CheckedChanged);
        }

        /// <summary>
        /// During template loading the stored check states are applied and nothing else is changed.
        /// Otherwise an enabled selector with no custom data is unchecked and disabled, and a
        /// disabled selector is enabled again only when more than one entry exists. A single entry
        /// leaves it disabled.
        /// </summary>
        private void UpdateCustomElementSelectionStatus(OlmJobValidator iOlmJobValidator, bool isTemplateLoading)
        {
            if (isTemplateLoading)
            {
                SetElementPanelCheckboxState(iOlmJobValidator.ElementInformation);
                return;
            }

            if (customElementSelectionControl.Enabled)
            {
                if (customElementData == null || customElementData.Count == 0)
                {
                    this.customElementSelectionControl.CheckBoxControlChecked = false;
                    this.customElementSelectionControl.Enabled = false;
                }
            }
            else
            {
                if (customElementData != null && customElementData.Count > 1)
                {
                    this.customElementSelectionControl.Enabled = true;
                }
            }
        }

        private void chkThresholds_CheckedChanged(object sender, EventArgs e)
        {
            // The grid is editable only when the box is both checked and enabled. The second
            // argument passes along whether the box itself is disabled.
            this.grdThreshold.EnableDisableControls(chkThresholds.Checked && chkThresholds.Enabled, !chkThresholds.Enabled);
            this.OlmJobValidator.Thresholds.ValidateThresholds = chkThresholds.Checked;

            // The change is reported only when the check box has focus. This keeps programmatic
            // changes, such as those made while filling the form, from marking the job as
            // modified.
            if (chkThresholds.Focused)
            {
                OnFieldModified(new EventArgs());
            }
        }

        private void stiOLM_Click(object sender, EventArgs e)
        {
            // Selecting the tab resets the grid to its default wavelengths and moves focus to the
            // layout panel.
            grdThreshold.SelectDefaultWavelengths();
            tableLayoutPanelOLM.Focus();
        }

        private void lblSelectedCustomElement_MouseHover(object sender, EventArgs e)
        {
            // The tooltip shows the label's full text, which lets the selected custom element list
            // be read when the label is too short to show it all.
            superTooltip1.SetSuperTooltip(lblSelectedCustomElement,
                   new SuperTooltipInfo(String.Empty, String.Empty, this.lblSelectedCustomElement.Text, null, null, eTooltipColor.Lemon));
        }
    }
}
