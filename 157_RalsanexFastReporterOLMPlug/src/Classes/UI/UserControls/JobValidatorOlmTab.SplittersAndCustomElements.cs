/*
 * Keeps the link definition's splitter stages and custom elements in step with the validator's
 * threshold lists. GetSplitterRatio turns each stage's combo text into a splitter-loss threshold
 * name. GetUsedSplitters collects those names, and the reflectance and pruning steps check
 * threshold names against them. Edits from the CustomElements dialog go through
 * UpdateCustomElementField. It removes thresholds of deleted elements, rebuilds the caption list,
 * the validator's CustomElementCollection and the per-wavelength thresholds, then reconciles the
 * selected custom elements. The control fields olmCustomElementList, customElementCaptionList and
 * selectedCustomElements are shared with OlmJobValidator's link definition and Thresholds, so
 * several steps must run after the data they read has been refreshed.
 */
#region Using Directives

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Ralsanex.Catalog.Olm.Optical;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug.Main.OlmPlug.Classes.iOLM_Xsd_Mapping;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

#endregion Using Directives

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    internal partial class JobValidatorOlmTab : UserControl
    {
        #region Private Methods

        /// <summary>
		/// Builds SplitterReflectance Threshold
		/// </summary>
		/// <param name="elementThresholds">Current ElementThresholds</param>
		private void BuildSplitterReflectance(ThresholdItemCollection elementThresholds)
        {
            // Any threshold whose name contains the splitter-loss text counts, so both plain and
            // stage-specific loss thresholds lead into the first branch; with none at all, every
            // splitter-reflectance threshold is removed in the else branch.
            var splitterReflectanceThresholds = elementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS));

            if (splitterReflectanceThresholds.Count > 0)
            {
                List<ThresholdItem> splitterReflectanceThresholdsForMaximumSplitterLossSplitterReflectance = elementThresholds.ToList().FindAll(t => t.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE);
                // Reflectance thresholds are matched by exact name; when none exist yet, one is
                // created for each wavelength in WavelengthsList and added to elementThresholds.
                if (splitterReflectanceThresholdsForMaximumSplitterLossSplitterReflectance.Count == 0)
                {
                    foreach (var item in this.OlmJobValidator.WavelengthsList)
                    {
                        this.CreateSplitterReflectance(item.WavelengthValue, true, elementThresholds);
                    }
                }
                else
                {
                    // Loss names followed by ';' are counted only to choose the second case below.
                    var splitterThresholdsWithSplitter = elementThresholds.ToList().FindAll(t => t.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS + ";"));
                    // If at least one stage parses to a positive ratio, the existing reflectance
                    // thresholds get the default fail value in dB; otherwise, if ';'-style loss
                    // thresholds exist, their fail value and unit are blanked. If neither holds,
                    // the reflectance thresholds are left as they are.
                    if (this.GetUsedSplitters().Count > 0)
                    {
                        DefaultValues defaultValues = new DefaultValues();
                        foreach (var spltterReflectance in splitterReflectanceThresholdsForMaximumSplitterLossSplitterReflectance)
                        {
                            spltterReflectance.FailValue.Value = defaultValues.DefaultSplitterReflectance;
                            spltterReflectance.FailValue.Unit = "dB";
                        }
                    }
                    else if (splitterThresholdsWithSplitter.Count > 0)
                    {
                        foreach (var splitterReflectanceThreshold in splitterReflectanceThresholdsForMaximumSplitterLossSplitterReflectance)
                        {
                            splitterReflectanceThreshold.FailValue.Value = string.Empty;
                            splitterReflectanceThreshold.FailValue.Unit = string.Empty;
                        }
                    }
                }
            }
            else
            {
                // The loop walks the list returned by FindAll, not elementThresholds itself, so
                // calling Remove on the collection does not disturb the enumeration.
                foreach (var s in elementThresholds.ToList().FindAll(t => t.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE))
                {
                    elementThresholds.Remove(s);
                }
            }
        }

        /// <summary>
		/// Removes splitter thresholds not found in splitter stages. 
		/// </summary>
		/// <param name="elementThresholds">Current ElementThresholds</param>
		private void RemoveThresholdsNotPresentInSplitterStage(ThresholdItemCollection elementThresholds)
        {
            // Each unused name is matched as a suffix, so every threshold whose name ends with it
            // is dropped, whatever its wavelength.
            foreach (string unusedSplitter in this.GetSplittersNotPresentInStages())
            {
                var splitter = unusedSplitter;
                foreach (var thresholdItem in elementThresholds.ToList().FindAll(item => item.Name.EndsWith(splitter)))
                {
                    elementThresholds.Remove(thresholdItem);
                }
            }
        }

        /// <summary>
        /// Returns list of splitter ratios that are not present in stage 1, stage 2 or stage 3.
        /// </summary>
        private List<string> GetSplittersNotPresentInStages()
        {
            var splitterThresholdsNotPresentInStages = new List<string>();
            var usedSplitters = this.GetUsedSplitters();

            // Candidate names are the loss text, a space and the ratio, built from both the
            // standard and the 2:N ratio tables. A name is reported unused only when it does not
            // exactly equal one of the names from GetUsedSplitters.
            foreach (var splitter in OlmConstants.SplitterRatios)
            {
                var temp = string.Format(Resources.MAXIMUM_SPLITTER_LOSS + " " + splitter);
                if (usedSplitters.Contains(temp) == false)
                {
                    splitterThresholdsNotPresentInStages.Add(temp);
                }
            }

            foreach (var splitter in OlmConstants.TwoBynSplitterRatios)
            {
                var tempNBy = string.Format(Resources.MAXIMUM_SPLITTER_LOSS + " " + splitter);
                if (usedSplitters.Contains(tempNBy) == false)
                {
                    splitterThresholdsNotPresentInStages.Add(tempNBy);
                }
            }

            return splitterThresholdsNotPresentInStages;
        }

        /// <summary>
        /// Returns list of splitter ratios that are present in stage 1, stage 2 or stage 3.
        /// </summary>
        private List<string> GetUsedSplitters()
        {
            // Holds at most three names, one per stage whose combo text yields a positive ratio;
            // two stages with the same ratio give duplicate entries.
            var usedSplitters = new List<string>();
            string stage1SplitterThreshold = string.Empty;
            string stage2SplitterThreshold = string.Empty;
            string stage3SplitterThreshold = string.Empty;

            // Only stage 1 passes isFirstStage as true, so only its name can take the 2:N form.
            if (this.GetSplitterRatio(this.LinkDefinitionSplitterRatio1.ComboBoxText, true, out stage1SplitterThreshold) > 0)
            {
                usedSplitters.Add(stage1SplitterThreshold);
            }

            if (this.GetSplitterRatio(this.LinkDefinitionSplitterRatio2.ComboBoxText, false, out stage2SplitterThreshold) > 0)
            {
                usedSplitters.Add(stage2SplitterThreshold);
            }

            if (this.GetSplitterRatio(this.LinkDefinitionSplitterRatio3.ComboBoxText, false, out stage3SplitterThreshold) > 0)
            {
                usedSplitters.Add(stage3SplitterThreshold);
            }

            return usedSplitters;
        }

        /// <summary>
        /// Parses the number after the first ':' and builds the matching loss threshold name. For
        /// "1:32" the parts are "1" and "32", the ratio is 32 and the name is formatted with
        /// "1:32", or with "2:32" when Use2NSplitter is set and this is the first stage. The
        /// left-hand number is not used. Text without ':' returns -1, and a right-hand part that
        /// does not parse returns 0, because TryParse writes 0 on failure; in both cases
        /// thresholdName stays empty.
        /// </summary>
        private int GetSplitterRatio(string selectedSplitter, bool isFirstStage, out string thresholdName)
        {
            var splitterParts = selectedSplitter.Split(":".ToCharArray());
            thresholdName = string.Empty;
            var splitterRatio = -1;

            if (splitterParts.Length > 1 && int.TryParse(splitterParts[1], out splitterRatio))
            {
                var splitter = "1:" + splitterRatio;
                if (this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.Use2NSplitter & isFirstStage)
                {
                    splitter = "2:" + splitterRatio;
                }

                thresholdName = string.Format(Resources.MAXIMUM_SPLITTER_LOSS_NEW, splitter);
            }

            return splitterRatio;
        }

        /// <summary>
        /// Check to see if thresholds for specified stage has any thresholds, if no thresholds is found then default thresholds is created for specified stages.
        /// </summary>
        /// <param name="thresholdName">Threshold name to look for</param>
        /// <param name="splitterRatio">Splitter ratio of the stage</param>
        /// <param name="isFirstStage">Whether the stage is the first one</param>
        /// <param name="elementThresholds">Current ElementThresholds</param>
        private void BuildThresholdsNotPresentInElementThresholds(string thresholdName, int splitterRatio, bool isFirstStage, ThresholdItemCollection elementThresholds)
        {
            foreach (var wavelength in this.OlmJobValidator.WavelengthsList)
            {
                // The check looks in OlmJobValidator.Thresholds.ElementThresholds, not in the
                // elementThresholds argument, for an item with this exact name and a wavelength
                // equal to the converted value.
                var threshold = this.OlmJobValidator.Thresholds.ElementThresholds.Any(item => item.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue) && thresholdName == item.Name);
                if (threshold == false)
                {
                    // Only wavelengths without a match get a new threshold, added to the argument
                    // collection. The 2:N form is requested only for the first stage with
                    // Use2NSplitter set, matching how GetSplitterRatio names it.
                    this.CreateSplitterThresholdBySplitterRatio(wavelength.WavelengthValue, splitterRatio, true, this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.Use2NSplitter & isFirstStage, elementThresholds);
                }
            }
        }

        private void LinkDefinitionSplitterRatio2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes made while the stage 2 combo is disabled do not cascade to stage
            // 3.
            if (this.LinkDefinitionSplitterRatio2.Enabled)
            {
                this.UpdateSplitterStage2();
            }
        }

        /// <summary>
        /// Updates Splitter Stage2
        /// </summary>
        private void UpdateSplitterStage2()
        {
            if (this.LinkDefinitionSplitterRatio2.Enabled)
            {
                // Stage 3 is usable only after stage 2 is chosen. Picking a ratio enables stage 3
                // and its validation. Choosing None turns validation off, disables the combo and
                // resets it to None, so no stale stage 3 ratio remains.
                if (!this.LinkDefinitionSplitterRatio2.ComboBoxJobSelectedItem.Equals(Resources.None))
                {
                    this.LinkDefinitionSplitterRatio3.Enabled = true;
                    this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage3.Validate = true;
                }
                else
                {
                    this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage3.Validate = false;
                    this.LinkDefinitionSplitterRatio3.Enabled = false;
                    this.LinkDefinitionSplitterRatio3.ComboBoxJobSelectedItem = Resources.None;
                }
            }
        }

        private void LinkDefinitionSplitterParameterChb_EnabledChanged(object sender, EventArgs e)
        {
            // Recomputes the splitter panel's state whenever the splitter checkbox control is
            // enabled or disabled.
            this.UpdateSplitterPanelStatus();
        }

        private void btnDefaultLinkDefinition_Click(object sender, EventArgs e)
        {
            // Update the element thresholds and UI with the default OlmLinkDefinition settings
            this.UpdateElementThresholdsList(this.olmCustomElementList, true);
            // The previous custom elements' thresholds have just been removed with setDefault
            // true, while olmCustomElementList still held them. Only after that are the link
            // definition and the custom element collection reset to defaults.
            this.OlmJobValidator.SetDefaultOlmLinkDefinition(true);
            this.OlmJobValidator.SetDefaultCustomElementCollection();
            // The 2:N flag is cached from the reset definition before the panels are refilled.
            this.twoNSplitter = this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.Use2NSplitter;
            this.FillDefaultTestBoxLinkDefinition();
            this.UpdateCustomElementCaptionList(this.OlmJobValidator.CustomElementCollection);
            this.FillOlmLinkDefinitionICertPanel(this.OlmJobValidator.OlmLinkDefinition.ICertParameter);
            this.FillOlmLinkDefinitionSplitterPanel(this.OlmJobValidator.OlmLinkDefinition.SplitterParameter);
            // Custom element thresholds are rebuilt last, once the caption list and panels reflect
            // the defaults.
            this.UpdateCustomElementsInThresholds(this.OlmJobValidator.WavelengthsList);
        }

        private void FillDefaultTestBoxLinkDefinition()
        {
            // Copies the three Validate flags of the link definition onto their checkboxes.
            this.chkBoxLinkDefinition.Checked = this.OlmJobValidator.OlmLinkDefinition.Validate;
            this.LinkDefinitionSplitterParameterChb.CheckBoxControlChecked = this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.Validate;
            this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked = this.OlmJobValidator.OlmLinkDefinition.ICertParameter.Validate;
        }

        private void LinkDefinitionCustomElementValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The accepted sign is the current culture's negative sign, converted to a single
            // character.
            char chr = Convert.ToChar(Application.CurrentCulture.NumberFormat.NegativeSign);
            // Setting Handled suppresses the key, so anything that is not a control character, a
            // digit or that sign is rejected here.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != chr)
            {
                e.Handled = true;
            }

            // only allow one minus sign
            if ((e.KeyChar == chr) && ((ComboBox)sender).Text.IndexOf(chr) > -1)
            {
                e.Handled = true;
            }

            if (e.KeyChar == chr)
            {
                e.Handled = true;
            }
        }

        private void LinkDefinitionCustomElementButton_Click(object sender, EventArgs e)
        {
            // The dialog gets a new list holding the same element references, so adding or
            // removing entries inside it does not change which elements olmCustomElementList
            // holds.
            List<OlmCustomElement> tempList = new List<OlmCustomElement>();
            foreach (OlmCustomElement item in this.olmCustomElementList)
            {
                tempList.Add(item);
            }

            // The using block disposes the dialog after UpdateCustomElementField has shown it and
            // read its result.
            using (var element = new CustomElements(tempList, true))
            {
                this.UpdateCustomElementField(element);
            }
        }

        /// <summary>
        /// Compares two CustomElementDataCollection's for equality
        /// </summary>
        /// <param name="data1">First CustomElementDataCollection</param>
        /// <param name="data2">Second CustomElementDataCollection</param>
        /// <returns>If both collections are equal</returns>
        private static bool CompareCustomElementData(CustomElementDataCollection data1, CustomElementDataCollection data2)
        {
            // The comparison is positional: entries and their Data arrays must match index by
            // index, so the same data in another order counts as different. For example, if the
            // first entries match but the second Data arrays have lengths 3 and 4, the length
            // check returns false.
            if (data1.Count != data2.Count)
            {
                return false;
            }

            for (int i = 0; i < data1.Count; i++)
            {
                if (data1[i].Data.Length != data2[i].Data.Length)
                {
                    return false;
                }

                for (int j = 0; j < data1[i].Data.Length; j++)
                {
                    // Items are compared with !=, so their type decides whether value or reference
                    // equality applies.
                    if (data1[i].Data[j] != data2[i].Data[j])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void UpdateCustomElementField(CustomElements customElement)
        {
            // Cancelling the dialog leaves every list and threshold untouched.
            if (customElement.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var oLMCustomElements = customElement.GetCustomElement();
            // Elements marked Deleted are dropped from this working list. A second
            // GetCustomElement call below still passes them to UpdateElementThresholdsList, which
            // needs their state to find the thresholds to remove.
            oLMCustomElements = oLMCustomElements.Where(x => x.CustomElementState != CustomElementState.Deleted).ToList();

            var isAllElements = true;
            // The edit counts as no change only when the counts match and every kept element has a
            // current element with the same name, type and positional data. In that case the
            // method returns without raising OnFieldModified or touching thresholds.
            if (oLMCustomElements.Count == this.olmCustomElementList.Count)
            {
                foreach (OlmCustomElement item in oLMCustomElements)
                {
                    if (this.olmCustomElementList.FirstOrDefault(a => a.Name == item.Name && a.Type == item.Type && CompareCustomElementData(a.CustomElementDataCollection, item.CustomElementDataCollection)) == null)
                    {
                        isAllElements = false;
                        break;
                    }
                }
            }
            else
            {
                isAllElements = false;
            }

            if (isAllElements == true)
            {
                return;
            }

            // From here on the edit is treated as a change, so the modified event is raised before
            // thresholds and lists are rebuilt.
            this.OnFieldModified(new EventArgs());
            // Update thresholds list to reflect removed custom element thresholds    
            this.UpdateElementThresholdsList(customElement.GetCustomElement());
            this.olmCustomElementList = new List<OlmCustomElement>(oLMCustomElements);

            this.olmCustomElementList = this.olmCustomElementList.Where(x => x.CustomElementState != CustomElementState.Deleted).ToList();

            // The first caption is kept and the rest are replaced by the new element names in list
            // order. The caption list must hold at least one entry, since RemoveRange throws on a
            // negative count.
            this.customElementCaptionList.RemoveRange(1, (this.customElementCaptionList.Count - 1));
            foreach (OlmCustomElement item in this.olmCustomElementList)
            {
                this.customElementCaptionList.Add(item.Name);
            }

            // When an element is selected and the combo's values lack the iCert caption, its
            // display value is reset to "0". The combo then receives the new list and reselects
            // that caption.
            if (this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem.ToString() != Resources.NoCustomElement)
            {
                if (this.LinkDefinitionCustomElementField.ComboTextBoxJobValues.Contains(OlmJobValidator.OlmLinkDefinition.ICertParameter.CustomElements.Caption) == false)
                {
                    this.OlmJobValidator.OlmLinkDefinition.ICertParameter.CustomElements.DisplayValue = "0";
                }

                this.LinkDefinitionCustomElementField.ComboTextBoxJobValues = this.customElementCaptionList;
                this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem = this.OlmJobValidator.OlmLinkDefinition.ICertParameter.CustomElements.Caption;
            }
            else
            {
                this.LinkDefinitionCustomElementField.ComboTextBoxJobValues = this.customElementCaptionList;
            }

            // Thresholds are rebuilt from olmCustomElementList, which already holds only the kept
            // elements.
            this.UpdateCustomElementsInThresholds(this.OlmJobValidator.WavelengthsList);
            // The custom element combo is editable only while the iCert checkbox control is both
            // checked and enabled.
            this.LinkDefinitionCustomElementField.Enabled = this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked && this.LinkDefinitioniCertCheckBox.Enabled;
            // UpdateCustomElementCollection must run before UpdateSelectedCustomElements, which
            // drops selections whose names are missing from the validator's collection.
            this.UpdateCustomElementCollection();
            this.UpdateSelectedCustomElements();
        }

        private void UpdateSelectedCustomElements()
        {
            if (this.selectedCustomElements != null && this.selectedCustomElements.Count > 0)
            {
                // The applied count is taken before pruning, so a change can be detected
                // afterwards.
                int checkedElementCount = this.selectedCustomElements.Where(x => x.IsApply == true).ToList().Count;
                for (int i = 0; i < this.selectedCustomElements.Count; i++)
                {
                    // Decrementing i after RemoveAt keeps the loop on the item that moved into the
                    // freed slot. With selections A and B and a collection holding only its first
                    // entry and A, B is removed; if both were applied, the count drops from 2 to 1
                    // and the text box is refreshed.
                    if (this.OlmJobValidator.CustomElementCollection.FirstOrDefault(x => x.Name == this.selectedCustomElements[i].ElementName) == null)
                    {
                        this.selectedCustomElements.RemoveAt(i);
                        i--;
                    }
                }

                if (checkedElementCount != this.selectedCustomElements.Where(x => x.IsApply == true).ToList().Count)
                {
                    this.UpdateCustomElementSelectionTextBox();
                }
            }

            // More than one entry means at least one element after the first. With an empty
            // selection label, the element at index 1 becomes the default selection, applied, at
            // position Any.
            if (this.OlmJobValidator.CustomElementCollection.Count > 1)
            {
                if (string.IsNullOrEmpty(this.lblSelectedCustomElement.Text))
                {
                    this.selectedCustomElements = new List<CustomElementInfo>()
                    {
                        new CustomElementInfo()
                        {
                            IsApply = true,
                            ElementName = this.OlmJobValidator.CustomElementCollection[1].Name,
                            Position = Resources.Any,
                        },
                    };

                    if (this.selectedCustomElements.Count > 0)
                    {
                        // If the refreshed label is still empty, the selection control is
                        // unchecked and disabled; otherwise it is checked and enabled only while
                        // chkElement is checked. The validator's validate flag then mirrors the
                        // checkbox.
                        this.UpdateCustomElementSelectionTextBox();

                        if (string.IsNullOrEmpty(this.lblSelectedCustomElement.Text))
                        {
                            this.customElementSelectionControl.CheckBoxControlChecked = false;
                            this.customElementSelectionControl.Enabled = false;
                        }
                        else
                        {
                            this.customElementSelectionControl.CheckBoxControlChecked = true;
                            this.customElementSelectionControl.Enabled = this.chkElement.Checked;
                        }

                        this.OlmJobValidator.ElementInformation.CustomElementInfoValidate = this.customElementSelectionControl.CheckBoxControlChecked;
                    }
                }
            }

            // An empty selection list disables the selection control. If neither the
            // number-of-elements check nor the user-modified flag is set, the flag is set and
            // chkElement is unchecked.
            if (this.selectedCustomElements != null && this.selectedCustomElements.Count == 0)
            {
                if (this.chkBoxNumberOfElements.CheckBoxControlChecked == false && this.chkElementModifiedByUser.Checked == false)
                {
                    this.chkElementModifiedByUser.Checked = true;
                    this.chkElement.Checked = false;
                }

                this.customElementSelectionControl.CheckBoxControlChecked = false;
                this.customElementSelectionControl.Enabled = false;
            }

            if (this.selectedCustomElements != null)
            {
                // The validator receives a new list, so later additions or removals on
                // selectedCustomElements do not alter it; when the field is null, nothing is
                // stored.
                this.OlmJobValidator.ElementInformation.CustomElementInformation = new List<CustomElementInfo>(this.selectedCustomElements);
            }
        }

        private void UpdateCustomElementCollection()
        {
            // First element is always NoCustomElement so update the list starting
            // at the second element
            int index = 0;
            // Iterating an ArrayList copy lets Remove run on the live collection inside the loop;
            // index 0 is skipped, so the first entry survives.
            foreach (CustomElement item in new ArrayList(this.OlmJobValidator.CustomElementCollection))
            {
                if (index > 0)
                {
                    this.OlmJobValidator.CustomElementCollection.Remove(item);
                }

                index++;
            }

            // One CustomElement per entry of olmCustomElementList is then appended, in the same
            // order.
            foreach (OlmCustomElement customElement in this.olmCustomElementList)
            {
                this.OlmJobValidator.CustomElementCollection.Add(new CustomElement
                {
                    Type = customElement.Type,
                    Name = customElement.Name,
                    Datas = customElement.CustomElementDataCollection,
                });
            }
        }

        /// <summary>
        /// Updates custom elements in thresholds
        /// </summary>
        /// <param name="wavelengthList">List of Wavelengths</param>
        /// <param name="resetFiberType">Whether the fiber type is reset when building threshold data</param>
        private void UpdateCustomElementsInThresholds(List<Wavelength> wavelengthList, bool resetFiberType = false)
        {
            // Each element is applied to the selected fiber type's element thresholds and then to
            // every fiber type in CurrentOlmThresholds, all with the same measurement thresholds
            // and wavelengths.
            foreach (OlmCustomElement element in this.olmCustomElementList)
            {
                UpdateCustomElementInfo(element, this.OlmJobValidator.Thresholds.ElementThresholds, this.OlmJobValidator.Thresholds.MeasurementThresholds, wavelengthList, this.OlmJobValidator.Thresholds.SelectedFiberType);

                foreach (var fiberType in this.OlmJobValidator.Thresholds.CurrentOlmThresholds.Keys)
                {
                    UpdateCustomElementInfo(element, this.OlmJobValidator.Thresholds.CurrentOlmThresholds[fiberType].ElementsThresholds, this.OlmJobValidator.Thresholds.MeasurementThresholds, wavelengthList, fiberType);
                }
            }
            // Threshold data is rebuilt and the default wavelengths are reselected even when
            // olmCustomElementList is empty.
            BuildThresholdData(this.OlmJobValidator.Thresholds, resetFiberType);
            this.grdThreshold.SelectDefaultWavelengths();
        }

        /// <summary>
        /// Removes custom elements that has been removed from thresholds list
        /// </summary>
        /// <param name="olmCustomElementList">Custom elements to check</param>
        /// <param name="setDefault">Whether all given custom elements are removed</param>
        private void UpdateElementThresholdsList(List<OlmCustomElement> olmCustomElementList, bool setDefault = false)
        {
            foreach (var customElement in olmCustomElementList)
            {
                // With setDefault, every listed element's thresholds are removed whatever its
                // state. Per-fiber custom element thresholds are pruned by name under the same
                // condition.
                if (customElement.CustomElementState == CustomElementState.Deleted || setDefault)
                {
                    RemoveCustomElement(customElement.Name);
                }

                if ((customElement.CustomElementState == CustomElementState.Deleted || setDefault) && OlmJobValidator.Thresholds?.CustomElementThresholds != null)
                {
                    // Each dictionary value is itself a set of pairs whose Value is a threshold
                    // list. Threshold names are trimmed before the exact, case-sensitive
                    // comparison; the element name is not.
                    foreach (var fiberType in OlmJobValidator.Thresholds.CustomElementThresholds.SelectMany(item => item.Value))
                    {
                        for (int index = 0; index < fiberType.Value.Count; index++)
                        {
                            if (fiberType.Value[index].Name.Trim() == customElement.Name)
                            {
                                // The index-- after removal re-examines the slot the next
                                // threshold moved into, so consecutive matches are all removed.
                                fiberType.Value.Remove(fiberType.Value.ElementAt(index));
                                index--;
                            }
                        }
                    }
                }
            }
        }

        private void RemoveCustomElement(string customElementName)
        {
            // Thresholds for the named element are removed from the selected fiber type's list and
            // from the list of every fiber type in CurrentOlmThresholds.
            RemoveThresholdsForRemovedCustomElements(customElementName, this.OlmJobValidator.Thresholds.ElementThresholds);

            foreach (var currentOlmThreshold in this.OlmJobValidator.Thresholds.CurrentOlmThresholds.Keys)
            {
                RemoveThresholdsForRemovedCustomElements(customElementName, this.OlmJobValidator.Thresholds.CurrentOlmThresholds[currentOlmThreshold].ElementsThresholds);
            }
        }

        #endregion Private Methods
    }
}
