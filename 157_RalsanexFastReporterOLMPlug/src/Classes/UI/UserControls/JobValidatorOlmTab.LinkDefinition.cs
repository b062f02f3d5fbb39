/*
 * Keeps the Link Definition and element sections of the OLM job validator tab in step with the
 * OlmJobValidator model. The Fill methods copy model values into the controls. The CheckedChanged
 * and SelectedIndexChanged handlers write the user's choices back to the model and recompute which
 * controls are enabled. Enabling is chained: the link definition checkbox gates the iCert and
 * splitter checkboxes, those gate their own fields, and splitter stage 1 gates stages 2 and 3.
 * When an 850 or 1300 wavelength is in the job, splitter validation is blocked and the fiber type
 * list is filtered. Several methods detach handlers while they set controls from code, so that
 * those changes do not run the handler logic, and then reattach them.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.iOLM.Classes;
    using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
    using Ralsanex.FastReporter.OLMPlug.Classes.UI.Forms;
    using ElementInformation = Ralsanex.FastReporter.iOLM.Classes.ElementInformation;

    partial class JobValidatorOlmTab : UserControl
    {
        /// <summary>
        /// Event Handler for ElementInformation Validate CheckBox CheckChanged Event 
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void chkElement_CheckedChanged(object sender, EventArgs e)
        {
            // The element sub-options follow the main element checkbox, so unchecking it greys out
            // the count and the modified-by-user options in one step.
            this.chkBoxNumberOfElements.Enabled = this.chkElement.Checked;
            this.chkElementModifiedByUser.Enabled = this.chkElement.Checked;
            // The custom element selector needs more than one entry in the collection. With a
            // count of 1 it stays disabled even while the element box is checked.
            this.customElementSelectionControl.Enabled = this.chkElement.Checked && this.OlmJobValidator.CustomElementCollection.Count > 1;
            this.OlmJobValidator.ElementInformation.Validate = this.chkElement.Checked;

            // Only a change made while the box has focus, which is normally a user click, raises
            // FieldModified. Setting Checked from code, as SetElementPanelCheckboxState does,
            // changes the model here without flagging the job as modified.
            if (this.chkElement.Focused)
            {
                this.OnFieldModified(new EventArgs());
            }
        }

        private void LinkDefinition2NSplitterChb_Click(object sender, EventArgs e)
        {
            // Any click on the 2N checkbox rebuilds element thresholds from the current stage 1
            // ratio text, which is treated as the first splitter stage.
            this.BuildSplitterThresholds(this.LinkDefinitionSplitterRatio1.ComboBoxText, true);
        }

        /// <summary>
        /// Filling Link Definition Panel
        /// </summary>
        /// <param name="olmLinkDefinition">OlmLinkDefinition object</param>
        private void FillOlmLinkDefinitionPanel(OlmLinkDefinition olmLinkDefinition)
        {
            // Assigning Checked runs chkBoxLinkDefinition_CheckedChanged only if the value
            // actually changes, so the next line applies the enable state explicitly either way.
            this.chkBoxLinkDefinition.Checked = olmLinkDefinition.Validate;
            // This uses the checkbox's own Enabled as well, so a disabled link definition box
            // keeps the iCert and splitter checkboxes disabled even when its model Validate is
            // true.
            this.LinkDefinitionEnabled(this.chkBoxLinkDefinition.Checked && this.chkBoxLinkDefinition.Enabled);

            this.jvcUnbalancedSplitter.CheckBoxLabelControlText = Ralsanex.FastReporter.iOLM.Properties.Resources.UnbalancedSplitter + ":";
            // The iCert panel is filled before the splitter panel. The splitter fill ends with the
            // multimode override, which must be applied last.
            this.FillOlmLinkDefinitionICertPanel(olmLinkDefinition.ICertParameter);
            this.FillOlmLinkDefinitionSplitterPanel(olmLinkDefinition.SplitterParameter);
        }

        /// <summary>
        /// Populate Element Information in ComboBox
        /// </summary>
        /// <param name="elementInformation"></param>
        private void FillOlmElementInformation(ElementInformation elementInformation)
        {
            // The allowed values and min/max bounds come from the model's element count
            // information. The visible text is then copied from the selected item.
            this.chkBoxNumberOfElements.ComboTextBoxJobValues = elementInformation.ElementNumberInformation.Values;
            this.chkBoxNumberOfElements.ComboBoxJobSelectedItem = elementInformation.ElementNumberInformation.DisplayValue;
            this.chkBoxNumberOfElements.ComboBoxMaxValue = elementInformation.ElementNumberInformation.MaxValue;
            this.chkBoxNumberOfElements.ComboBoxMinValue = elementInformation.ElementNumberInformation.MinValue;
            this.chkBoxNumberOfElements.ComboBoxText = this.chkBoxNumberOfElements.ComboBoxJobSelectedItem.ToString();

            // customElementData is kept in a field because SetElementPanelCheckboxState reads it
            // later. If that method runs first, the field is still unset and the custom element
            // box is shown unchecked.
            this.customElementData = elementInformation.CustomElementInformation;
            // With no stored custom elements the label is cleared rather than left showing an
            // earlier job's selection.
            if (this.customElementData.Count > 0)
            {
                this.UpdateCustomElementSelectionTextBox();
            }
            else
            {
                this.lblSelectedCustomElement.Text = string.Empty;
            }
        }

        /// <summary>
        /// Sets the check box states of the element panel
        /// </summary>
        /// <param name="elementInformation">element Information</param>
        private void SetElementPanelCheckboxState(ElementInformation elementInformation)
        {
            this.chkElement.Checked = elementInformation.Validate;
            this.chkElementModifiedByUser.Checked = elementInformation.ElementModified;
            this.chkBoxNumberOfElements.CheckBoxControlChecked = elementInformation.ElementNumberInformation.Validate;
            // The custom element box can only show as checked when element data exists. For
            // example, CustomElementInfoValidate true with an empty list still gives an unchecked
            // box.
            this.customElementSelectionControl.CheckBoxControlChecked = this.customElementData != null && this.customElementData.Count > 0 && elementInformation.CustomElementInfoValidate;
            // This rule ignores the collection count used in chkElement_CheckedChanged. It depends
            // only on the element checkbox being checked and enabled.
            this.customElementSelectionControl.Enabled = this.chkElement.Checked && this.chkElement.Enabled;
            // The selection button and label need the custom element box both checked and enabled.
            this.btnCustomElementSelection.Enabled = this.customElementSelectionControl.CheckBoxControlChecked && this.customElementSelectionControl.Enabled;
            this.lblSelectedCustomElement.Enabled = this.customElementSelectionControl.CheckBoxControlChecked && this.customElementSelectionControl.Enabled;
        }

        /// <summary>
        /// Setting up ICert parameter information
        /// </summary>
        /// <param name="iCertParameterData">iCert parameter information</param>
        private void FillOlmLinkDefinitionICertPanel(OlmLinkDefinitioniCertParameter iCertParameterData)
        {
            this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked = iCertParameterData.Validate;

            this.LinkDefinitionFiberType.ComboBoxText = iCertParameterData.FiberType.DisplayValue;
            // The fiber type list is filtered by wavelength in GetFiberTypeList, so it depends on
            // the job's current wavelengths and not only on the stored list.
            this.LinkDefinitionFiberType.ComboTextBoxJobValues = this.GetFiberTypeList();
            this.LinkDefinitionFiberType.ComboBoxJobSelectedItem = iCertParameterData.FiberType.DisplayValue;
            this.LinkDefinitionConnections.ComboBoxText = iCertParameterData.Connections.DisplayValue;
            this.LinkDefinitionConnections.ComboTextBoxJobValues = iCertParameterData.Connections.Values;
            this.LinkDefinitionConnections.ComboBoxMinValue = iCertParameterData.Connections.MinValue;
            this.LinkDefinitionConnections.ComboBoxMaxValue = iCertParameterData.Connections.MaxValue;
            this.LinkDefinitionSplices.ComboBoxText = iCertParameterData.Splices.DisplayValue;
            this.LinkDefinitionSplices.ComboTextBoxJobValues = iCertParameterData.Splices.Values;
            this.LinkDefinitionSplices.ComboBoxMinValue = iCertParameterData.Splices.MinValue;
            this.LinkDefinitionSplices.ComboBoxMaxValue = iCertParameterData.Splices.MaxValue;
            this.LinkDefinitionCustomElementValue.ComboTextBoxJobValues = iCertParameterData.CustomElements.Values;
            this.LinkDefinitionCustomElementValue.ComboBoxJobSelectedItem = iCertParameterData.CustomElements.DisplayValue;

            this.LinkDefinitionCustomElementField.SelectedIndexChanged -= this.LinkDefinitionCustomElementField_SelectedIndexChanged;
            this.LinkDefinitionCustomElementField.ComboTextBoxJobValues = this.customElementCaptionList;

            //This condition is to check if there is no value selected for Not found custom elements which caused plug crash
            if (!string.IsNullOrEmpty(iCertParameterData.CustomElements.Caption))
            {
                this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem = iCertParameterData.CustomElements.Caption;

            }

            // if there is no custom element the ComboBoxJobSelectedItem can be null.
            if (this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem == null || string.IsNullOrEmpty(this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem.ToString()) || this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem.ToString() == Ralsanex.FastReporter.iOLM.Properties.Resources.NoCustomElement)
            {
                // With no usable custom element, the count is shown as 0 and locked. The model's
                // DisplayValue is left as it is.
                this.LinkDefinitionCustomElementValue.ComboBoxText = '0'.ToString();
                this.LinkDefinitionCustomElementValue.Enabled = false;
            }
            else
            {
                this.LinkDefinitionCustomElementValue.ComboBoxText = iCertParameterData.CustomElements.DisplayValue;
                // The value field also needs the iCert box checked and enabled, and a real custom
                // element selected.
                this.LinkDefinitionCustomElementValue.Enabled = this.UpdateLinkDefinitionValueStatus();
            }
            this.LinkDefinitionCustomElementField.SelectedIndexChanged += this.LinkDefinitionCustomElementField_SelectedIndexChanged;
            // The bounds are set after the text and enable state. They are not affected by the
            // NoCustomElement branch.
            this.LinkDefinitionCustomElementValue.ComboBoxMinValue = iCertParameterData.CustomElements.MinValue;
            this.LinkDefinitionCustomElementValue.ComboBoxMaxValue = iCertParameterData.CustomElements.MaxValue;
        }

        /// <summary>
        /// Setting up Splitter parameter information
        /// </summary>
        /// <param name="splitterParameterData">Splitter parameter information</param>
        private void FillOlmLinkDefinitionSplitterPanel(OlmLinkDefinitionSplitterParameter splitterParameterData)
        {
            // This must come before the stage lines, because SplitterRatioStageValue reads this
            // checkbox's checked and enabled state.
            this.LinkDefinitionSplitterParameterChb.CheckBoxControlChecked = splitterParameterData.Validate;
            this.LinkDefinition2NSplitterChb.CheckBoxControlChecked = splitterParameterData.Use2NSplitter;
            // Stage 1 receives a selected item, while stages 2 and 3 below receive plain text.
            // Each stage is enabled only when its own Validate flag and the splitter checkbox both
            // allow it.
            this.LinkDefinitionSplitterRatio1.Enabled = this.SplitterRatioStageValue(splitterParameterData.SplitterRatioStage1.Validate);
            this.LinkDefinitionSplitterRatio1.ComboTextBoxJobValues = splitterParameterData.SplitterRatioStage1.Values;
            this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem = splitterParameterData.SplitterRatioStage1.DisplayValue;
            this.LinkDefinitionSplitterRatio2.Enabled = this.SplitterRatioStageValue(splitterParameterData.SplitterRatioStage2.Validate);
            this.LinkDefinitionSplitterRatio2.ComboTextBoxJobValues = splitterParameterData.SplitterRatioStage2.Values;
            this.LinkDefinitionSplitterRatio2.ComboBoxText = splitterParameterData.SplitterRatioStage2.DisplayValue;
            this.LinkDefinitionSplitterRatio3.Enabled = this.SplitterRatioStageValue(splitterParameterData.SplitterRatioStage3.Validate);
            this.LinkDefinitionSplitterRatio3.ComboTextBoxJobValues = splitterParameterData.SplitterRatioStage3.Values;
            this.LinkDefinitionSplitterRatio3.ComboBoxText = splitterParameterData.SplitterRatioStage3.DisplayValue;


            this.jvcUnbalancedSplitter.Enabled = this.SplitterRatioStageValue(splitterParameterData.UnbalancedSplitter.Validate);
            // The 2N option is offered only when splitter validation is on and no unbalanced
            // splitter is validated. This reads the model's Validate, not the checkbox's enabled
            // state.
            this.LinkDefinition2NSplitterChb.Enabled = !splitterParameterData.UnbalancedSplitter.Validate && splitterParameterData.Validate;
            // The unbalanced splitter combo gets a one-item list holding only the stored display
            // value.
            this.jvcUnbalancedSplitter.ComboTextBoxJobValues = new List<string>() { splitterParameterData.UnbalancedSplitter.DisplayValue };
            this.jvcUnbalancedSplitter.ComboBoxText = splitterParameterData.UnbalancedSplitter.DisplayValue;

            // This runs last, so for multimode jobs it overrides the stage and 2N enable states
            // set above.
            UpdateSplitterSectionByWavelengthMode();
        }

        /// <summary>
        /// Setting up splitter ratio stages
        /// </summary>
        /// <param name="status">Splitter ratio stages status</param>
        /// <returns>true if status true and splitter parameter chb checked and enabled else false</returns>
        private bool SplitterRatioStageValue(bool status)
        {
            // For example, status true with the splitter box checked but disabled, because link
            // definition is off, returns false.
            return status && this.LinkDefinitionSplitterParameterChb.CheckBoxControlChecked && this.LinkDefinitionSplitterParameterChb.Enabled;
        }

        /// <summary>
        /// Get Fiber Type List
        /// </summary>
        /// <returns>Fiber Type List</returns>
        private List<string> GetFiberTypeList()
        {
            // This is the same 850/1300 test as IsMultiModeWavelengthSelected, comparing whole
            // strings such as "850". A multimode job drops every entry containing "OS". Any other
            // job drops every entry containing "OM".
            if (this.OlmJobValidator.WavelengthsList.Any(x => x.WavelengthValue == 850.ToString() || x.WavelengthValue == 1300.ToString()))
            {
                return new List<string>(this.OlmJobValidator.OlmLinkDefinition.ICertParameter.FiberTypeList.Where(x => !x.Contains("OS")));
            }
            else
            {
                return new List<string>(this.OlmJobValidator.OlmLinkDefinition.ICertParameter.FiberTypeList.Where(x => !x.Contains("OM")));
            }
        }

        /// <summary>
        /// Event Handler for LinkDefinitionCheckBox CheckedChanged event.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void chkBoxLinkDefinition_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling only changes the Enabled state of the iCert and splitter checkboxes. Their
            // fields go grey because UpdateICertPanelStatus and SplitterRatioStageValue read that
            // Enabled state.
            this.LinkDefinitionEnabled(this.chkBoxLinkDefinition.Checked);
            this.OlmJobValidator.OlmLinkDefinition.Validate = this.chkBoxLinkDefinition.Checked;

            // As with the element box, only a focused, user-driven change raises FieldModified.
            if (this.chkBoxLinkDefinition.Focused)
            {
                this.OnFieldModified(new EventArgs());
            }
        }

        /// <summary>
        /// Enabling LinkDefinition Page
        /// </summary>
        /// <param name="isEnabled">status</param>
        private void LinkDefinitionEnabled(bool isEnabled)
        {
            this.LinkDefinitioniCertCheckBox.Enabled = isEnabled;
            this.LinkDefinitionSplitterParameterChb.Enabled = isEnabled;
        }

        /// <summary>
        /// Event Handler for LinkDefinitionICertCheckBox CheckedChanged
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void LinkDefinitionICertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The fields are refreshed from the checkbox first, and then the model flag is
            // written.
            this.UpdateICertPanelStatus();
            this.OlmJobValidator.OlmLinkDefinition.ICertParameter.Validate = this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked;
        }

        /// <summary>
        /// Event Handler for LinkDefinitionICertCheckBox 
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void LinkDefinitionICertCheckBox_EnabledChanged(object sender, EventArgs e)
        {
            // The iCert fields require the box to be enabled as well as checked, so an enable
            // change needs the same refresh as a check change.
            this.UpdateICertPanelStatus();
        }

        /// <summary>
        /// Event Handler for SelectedIndex are changed on LinkDefinitionCustomElementField
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        private void LinkDefinitionCustomElementField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the NoCustomElement entry locks the value at 0. The caption is still
            // stored, so the model records that no custom element was chosen.
            if (this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem != null && this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem.ToString() == Ralsanex.FastReporter.iOLM.Properties.Resources.NoCustomElement)
            {
                this.LinkDefinitionCustomElementValue.Enabled = false;
                this.LinkDefinitionCustomElementValue.ComboBoxText = '0'.ToString();
                this.OlmJobValidator.OlmLinkDefinition.ICertParameter.CustomElements.Caption = this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem.ToString();

            }
            else
            {
                // For a real element, the value field's enabled state is decided by the iCert box
                // and the selection.
                this.LinkDefinitionCustomElementValue.Enabled = this.UpdateLinkDefinitionValueStatus();
                if (this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem != null)
                {
                    this.OlmJobValidator.OlmLinkDefinition.ICertParameter.CustomElements.Caption = this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem.ToString();
                }

                if (this.LinkDefinitionCustomElementValue.ComboBoxText == '0'.ToString() || string.IsNullOrEmpty(this.LinkDefinitionCustomElementValue.ComboBoxText))
                {
                    this.LinkDefinitionCustomElementValue.ComboBoxText = this.OlmJobValidator.OlmLinkDefinition.ICertParameter.CustomElements.DisplayValue;
                }
            }
        }

        /// <summary>
        /// Updating Icert check box controls(Enabling and Disabling )
        /// </summary>
        private void UpdateICertPanelStatus()
        {
            // Fiber type, connections and splices all follow the iCert box being both checked and
            // enabled.
            this.LinkDefinitionFiberType.Enabled = this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked && this.LinkDefinitioniCertCheckBox.Enabled;
            this.LinkDefinitionCustomElementField.Enabled = this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked && this.LinkDefinitioniCertCheckBox.Enabled;
            // The value field has the extra requirement that a real custom element is selected, so
            // it goes through UpdateLinkDefinitionValueStatus.
            this.LinkDefinitionCustomElementValue.Enabled = this.UpdateLinkDefinitionValueStatus();

            this.LinkDefinitionConnections.Enabled = this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked && this.LinkDefinitioniCertCheckBox.Enabled;
            this.LinkDefinitionSplices.Enabled = this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked && this.LinkDefinitioniCertCheckBox.Enabled;
        }

        /// <summary>
        /// Updating CustomElementCaption List on LinkDefinition panel
        /// </summary>
        /// <param name="customElementCollection">CustomElement Collection</param>
        private void UpdateCustomElementCaptionList(Ralsanex.Olm.CustomElementCollection customElementCollection)
        {
            // Both lists are emptied and rebuilt from scratch, so elements from an earlier
            // collection do not remain.
            this.olmCustomElementList.Clear();
            this.customElementCaptionList.Clear();

            // The NoCustomElement entry is skipped, so olmCustomElementList holds only real
            // elements, built from the collection passed in.
            foreach (var customElement in customElementCollection.Where(item => item.Name != Ralsanex.FastReporter.iOLM.Properties.Resources.NoCustomElement))
            {
                this.olmCustomElementList.Add(new OlmCustomElement(customElement.Name, customElement.Type, customElement.Datas, string.Empty));
            }

            // The caption list is built from OlmJobValidator.CustomElementCollection, not from the
            // parameter, and is not filtered. It can therefore contain the NoCustomElement entry
            // that the iCert combo uses for "none".
            this.customElementCaptionList = this.OlmJobValidator.CustomElementCollection.Select(x => x.Name).ToList();
            // A new list is created so that adding or removing selections does not change the
            // model's own list.
            this.selectedCustomElements = new List<CustomElementInfo>(this.OlmJobValidator.ElementInformation.CustomElementInformation);
        }

        /// <summary>
        /// Updating LinkDefinition Value Status
        /// </summary>
        /// <returns>True if iCert is checked and enabled and a custom element is selected else false</returns>
        private bool UpdateLinkDefinitionValueStatus()
        {
            // All three conditions must hold. The third compares the selected caption's text with
            // the NoCustomElement resource.
            return this.LinkDefinitioniCertCheckBox.CheckBoxControlChecked && this.LinkDefinitioniCertCheckBox.Enabled && this.LinkDefinitionCustomElementField.ComboBoxJobSelectedItem.ToString() != Ralsanex.FastReporter.iOLM.Properties.Resources.NoCustomElement;
        }

        /// <summary>
        /// Update Splitter Panel Status
        /// </summary>
        private void UpdateSplitterPanelStatus()
        {
            // Unlike the fill method, this reads each stage's Validate flag from the model again
            // and combines it with the splitter checkbox state.
            this.LinkDefinitionSplitterRatio1.Enabled = this.SplitterRatioStageValue(this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage1.Validate);
            this.LinkDefinitionSplitterRatio2.Enabled = this.SplitterRatioStageValue(this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage2.Validate);
            this.LinkDefinitionSplitterRatio3.Enabled = this.SplitterRatioStageValue(this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage3.Validate);
            this.jvcUnbalancedSplitter.Enabled = this.SplitterRatioStageValue(this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.UnbalancedSplitter.Validate);
            // The 2N checkbox needs the splitter box checked and enabled, and no unbalanced
            // splitter validated.
            this.LinkDefinition2NSplitterChb.Enabled = this.LinkDefinitionSplitterParameterChb.CheckBoxControlChecked && this.LinkDefinitionSplitterParameterChb.Enabled
                    && !this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.UnbalancedSplitter.Validate;
        }

        /// <summary>
        /// Update Splitter Section By Wavelength mode selection.
        /// </summary>
        private void UpdateSplitterSectionByWavelengthMode()
        {
            // For jobs without 850 or 1300, the enable states set by the caller are left as they
            // are.
            if (!this.IsMultiModeWavelengthSelected())
            {
                return;
            }

            // The handler is detached so that forcing 2N off does not run
            // LinkDefinition2NSplitterChb_CheckedChanged, which would rewrite the stage 1 list and
            // recalculate thresholds. The model's Use2NSplitter is not changed here.
            this.LinkDefinition2NSplitterChb.CheckedChanged -= this.LinkDefinition2NSplitterChb_CheckedChanged;
            this.LinkDefinition2NSplitterChb.CheckBoxControlChecked = false;
            this.LinkDefinition2NSplitterChb.Enabled = false;
            this.LinkDefinitionSplitterRatio1.Enabled = false;
            this.LinkDefinitionSplitterRatio2.Enabled = false;
            this.LinkDefinitionSplitterRatio3.Enabled = false;
            this.LinkDefinition2NSplitterChb.CheckedChanged += this.LinkDefinition2NSplitterChb_CheckedChanged;
        }

        /// <summary>
        /// LinkDefinition Splitter Checkbox checked change validation.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void LinkDefinitionSplitterParameterChb_CheckedChanged(object sender, EventArgs e)
        {
            // In a multimode job, splitter validation cannot be turned on.
            if (this.IsMultiModeWavelengthSelected())
            {
                // Unchecking in a multimode job returns here without touching the model or the
                // stage controls.
                if (!this.LinkDefinitionSplitterParameterChb.CheckBoxControlChecked)
                {
                    return;
                }

                // The handler is detached so that reverting the checkbox does not run this handler
                // again. The model flag is cleared before the message is shown.
                this.LinkDefinitionSplitterParameterChb.CheckedChanged -= this.LinkDefinitionSplitterParameterChb_CheckedChanged;
                this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.Validate = false;
                this.LinkDefinitionSplitterParameterChb.CheckBoxControlChecked = false;
                MessageBox.Show(string.Format(Ralsanex.FastReporter.iOLM.Properties.Resources.MultiMode_Splitter_Validation), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.LinkDefinitionSplitterParameterChb.CheckedChanged += this.LinkDefinitionSplitterParameterChb_CheckedChanged;
                return;
            }

            // Stage enable states are recalculated from the new checkbox state first, and then the
            // model's Validate is written.
            this.UpdateSplitterPanelStatus();
            this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.Validate = this.LinkDefinitionSplitterParameterChb.CheckBoxControlChecked;
        }

        /// <summary>
        /// Check if the multimode wavelength selected.
        /// </summary>
        /// <returns>Result of multimode wavelength selection.</returns>
        private bool IsMultiModeWavelengthSelected()
        {
            return this.OlmJobValidator.WavelengthsList.Any(item => item.WavelengthValue == 850.ToString() || item.WavelengthValue == 1300.ToString());
        }

        /// <summary>
        /// 2N Splitter validation event
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void LinkDefinition2NSplitterChb_CheckedChanged(object sender, EventArgs e)
        {
            // The stage 1 ratio list is rewritten for the new 2N state before the model flag is
            // stored.
            this.UpdateLinkDefinitionSplitter1(this.LinkDefinition2NSplitterChb.CheckBoxControlChecked);
            this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.Use2NSplitter = this.LinkDefinition2NSplitterChb.CheckBoxControlChecked;

            // If the rewritten stage 1 selection is None or empty, this closes and clears stages 2
            // and 3.
            this.UpdateSplitterStage1();

            // The model keeps the converted ratio and the new list only when stage 1 has a
            // selection.
            if (this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem != null)
            {
                this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage1.DisplayValue = this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem.ToString();
                this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage1.Values = this.LinkDefinitionSplitterRatio1.ComboTextBoxJobValues;
            }

            // The thresholds take over the 2N flag before they are recalculated for the job's
            // wavelengths. The custom element thresholds are updated after that.
            this.OlmJobValidator.Thresholds.Use2NSplitter = this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.Use2NSplitter;
            this.OlmJobValidator.Thresholds.UpdateThresholdsForFiberType(this.OlmJobValidator.WavelengthsList, false);
            this.UpdateCustomElementThresholds();
        }

        /// <summary>
        /// Updating LinkDefinitionSplitter
        /// </summary>
        /// <param name="checkBoxControlChecked">Splitter controlStatus</param>
        private void UpdateLinkDefinitionSplitter1(bool checkBoxControlChecked)
        {
            // Both ratio handlers are detached while the lists are swapped, so the swap does not
            // run the stage logic. They are reattached at the end.
            this.LinkDefinitionSplitterRatio1.SelectedIndexChanged -= this.LinkDefinitionSplitterRatio1_SelectedIndexChanged;
            this.LinkDefinitionSplitterRatio2.SelectedIndexChanged -= this.LinkDefinitionSplitterRatio2_SelectedIndexChanged;
            if (checkBoxControlChecked)
            {
                string comboBoxValue = string.Empty;
                string comboSplitterRatioValue = this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage1.DisplayValue;
                // The split count is kept and only the first number changes. For example, "1:32"
                // becomes "2:32". A value without ":" leaves comboBoxValue empty, so no selection
                // is set.
                if (comboSplitterRatioValue.Contains(":"))
                {
                    comboBoxValue = 2 + ":" + comboSplitterRatioValue.Split(':')[1];
                }

                this.LinkDefinitionSplitterRatio1.ComboTextBoxJobValues = OlmConstants.TwoBynSplitterRatios.ToList();

                if (!string.IsNullOrEmpty(comboBoxValue))
                {
                    this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem = comboBoxValue;
                }
            }
            else
            {
                // In 1:N mode the list is the default ratios plus a final None entry.
                List<string> defaultRatios = new List<string>(OlmConstants.SplitterRatiosWithUnknown.ToList())
                {
                    Ralsanex.FastReporter.iOLM.Properties.Resources.None
                };

                // When twoNSplitter is false, stage 1 is reset to None. When it is true, the
                // current 2:N selection is converted back, so "2:32" becomes "1:32", and None is
                // kept as it is.
                if (!this.twoNSplitter)
                {
                    this.LinkDefinitionSplitterRatio1.ComboTextBoxJobValues = defaultRatios;
                    this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem = Ralsanex.FastReporter.iOLM.Properties.Resources.None;
                }
                else
                {
                    var selectedVal = this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem;
                    string comboBoxValue = selectedVal.ToString();
                    if (comboBoxValue != "None")
                    {
                        comboBoxValue = 1 + ":" + selectedVal.ToString().Split(':')[1];
                    }
                    this.LinkDefinitionSplitterRatio1.ComboTextBoxJobValues = defaultRatios;
                    this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem = comboBoxValue;
                }
                // The twoNSplitter flag is used once and then cleared, so the next switch back to
                // 1:N resets to None.
                this.twoNSplitter = false;
            }

            this.LinkDefinitionSplitterRatio1.SelectedIndexChanged += this.LinkDefinitionSplitterRatio1_SelectedIndexChanged;
            this.LinkDefinitionSplitterRatio2.SelectedIndexChanged += this.LinkDefinitionSplitterRatio2_SelectedIndexChanged;
        }

        /// <summary>
        /// Selected index change events of link definition splitter ratio1 combo box
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void LinkDefinitionSplitterRatio1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateSplitterStage1();
        }

        /// <summary>
        /// Updating Splitter Stage1
        /// </summary>
        private void UpdateSplitterStage1()
        {
            // When stage 1 is disabled, stages 2 and 3 are left untouched.
            if (this.LinkDefinitionSplitterRatio1.Enabled)
            {
                // Stage 1 set to None closes and clears both later stages, so the job never
                // validates stage 2 or stage 3 without stage 1. No selection is treated like
                // None.
                if (this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem != null && !this.LinkDefinitionSplitterRatio1.ComboBoxJobSelectedItem.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.None))
                {
                    // Only stage 2 is opened here. Stage 3 keeps whatever state it had.
                    this.LinkDefinitionSplitterRatio2.Enabled = true;
                    this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage2.Validate = true;
                }
                else
                {
                    this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage2.Validate = false;
                    this.LinkDefinitionSplitterRatio2.Enabled = false;
                    this.LinkDefinitionSplitterRatio2.ComboBoxJobSelectedItem = Ralsanex.FastReporter.iOLM.Properties.Resources.None;
                    this.OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage3.Validate = false;
                    this.LinkDefinitionSplitterRatio3.Enabled = false;
                    this.LinkDefinitionSplitterRatio3.ComboBoxJobSelectedItem = Ralsanex.FastReporter.iOLM.Properties.Resources.None;
                }
            }
        }

        /// <summary>
        /// Building splitter thresholds.
        /// </summary>
        /// <param name="splitterStage">splitter stage</param>
        /// <param name="isFirstStage">is first stage, else false</param>
        private void BuildSplitterThresholds(string splitterStage, bool isFirstStage)
        {
            string thresholdName;
            // GetSplitterRatio returns the ratio and also the threshold name through the out
            // parameter.
            int splitterRatio = this.GetSplitterRatio(splitterStage, isFirstStage, out thresholdName);

            // The splitter changes are applied to the element thresholds of every current
            // threshold set, then to the shared element thresholds, and the threshold display is
            // rebuilt last.
            foreach (string stage in this.OlmJobValidator.Thresholds.CurrentOlmThresholds.Keys)
            {
                UpdateElementThresholdsForSplitters(isFirstStage, splitterRatio, thresholdName, this.OlmJobValidator.Thresholds.CurrentOlmThresholds[stage].ElementsThresholds);
            }

            UpdateElementThresholdsForSplitters(isFirstStage, splitterRatio, thresholdName, this.OlmJobValidator.Thresholds.ElementThresholds);

            this.BuildThresholdData(this.OlmJobValidator.Thresholds, true);
        }

        /// <summary>
        /// Updates element thresholds based on splitter options
        /// </summary>
        /// <param name="isFirstStage">is first stage of splitter checked</param>
        /// <param name="splitterRatio">splitter ratio</param>
        /// <param name="thresholdName">threshold name</param>
        /// <param name="elementThresholds">element threshold collection</param>
        private void UpdateElementThresholdsForSplitters(bool isFirstStage, int splitterRatio, string thresholdName, ThresholdItemCollection elementThresholds)
        {
            // A ratio of 0 or below adds no new splitter thresholds. Removing stale entries and
            // rebuilding reflectance still happen.
            if (splitterRatio > 0)
            {
                this.BuildThresholdsNotPresentInElementThresholds(thresholdName, splitterRatio, isFirstStage, elementThresholds);
            }

            // Entries that no longer match the splitter stages are removed before reflectance is
            // rebuilt from what remains.
            this.RemoveThresholdsNotPresentInSplitterStage(elementThresholds);
            this.BuildSplitterReflectance(elementThresholds);
        }
    }
}
