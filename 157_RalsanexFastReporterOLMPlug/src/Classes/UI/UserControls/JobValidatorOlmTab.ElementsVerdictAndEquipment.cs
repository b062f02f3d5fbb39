/*
 * Handles the element-information, pass/fail verdict, macrobend and test-equipment panels of an
 * OLM job validator tab, copying each control change into the shared OlmJobValidator model and, in
 * most handlers, raising OnFieldModified so the host sees the job as edited. The three element
 * checkboxes guard one another: each CheckedChanged handler refuses a change that would leave all
 * three cleared, shows a message and re-checks the box. Custom element picks live in the
 * selectedCustomElements field, where null means "reload from the model". UpdateCustomElementData
 * lets the user edit that list in a dialog. UpdateCustomElementSelectionTextBox then writes the
 * applied entries to the label and back into the model. The Default buttons reset a model section,
 * from the OlmNode XML where the code reads it, and then refresh the matching controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Interfaces.UI.JobValidator;
using Ralsanex.Catalog.Olm;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Controller.UserControls;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.ContractData.IOLM;
using System.Xml.Serialization;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    internal partial class JobValidatorOlmTab : UserControl
    {
        #region << Methods >>



        /// <summary>
        /// Restores default element information and drops any pending custom element picks.
        /// </summary>
        private void btnDefaultElementInformation_Click(object sender, EventArgs e)
        {
            // undo changes
            selectedCustomElements = null;

            // The model is reset first so that the fill and checkbox-state calls below read the
            // default values.
            OlmJobValidator.SetDefaultOlmElementInformation(true);

            FillOlmElementInformation(OlmJobValidator.ElementInformation);

            SetElementPanelCheckboxState(OlmJobValidator.ElementInformation);
        }

        /// <summary>
        /// Handles the "modified by user" box, one of three element boxes of which at least one
        /// must stay checked.
        /// </summary>
        private void chkElementModifiedByUser_CheckedChanged(object sender, EventArgs e)
        {
            // The check runs after the toggle, so it fails only when this box was the last one
            // checked and the user just cleared it.
            if (CanModifyCheckStateOfElementPanel())
            {
                OlmJobValidator.ElementInformation.ElementModified = chkElementModifiedByUser.Checked;
                OnFieldModified(new EventArgs());
            }
            else
            {
                MessageBox.Show(String.Format(global::Ralsanex.FastReporter.iOLM.Properties.Resources.Message_JobValidatorOLMElementInformation), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Re-checking raises CheckedChanged again. That pass succeeds, stores true in
                // ElementModified and raises OnFieldModified.
                chkElementModifiedByUser.Checked = true;
                
            }
        }

        /// <summary>
        /// Same guard as the modified-by-user box, except that no OnFieldModified is raised when
        /// the flag is stored.
        /// </summary>
        private void chkBoxNumberOfElements_CheckedChanged(object sender, EventArgs e)
        {
            if (CanModifyCheckStateOfElementPanel())
            {
                OlmJobValidator.ElementInformation.ElementNumberInformation.Validate = chkBoxNumberOfElements.CheckBoxControlChecked;
            }
            else
            {
                MessageBox.Show(String.Format(global::Ralsanex.FastReporter.iOLM.Properties.Resources.Message_JobValidatorOLMElementInformation), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // ValueModified is cleared before the forced re-check, the same order used for the
                // custom element control.
                chkBoxNumberOfElements.ValueModified = false;
                chkBoxNumberOfElements.CheckBoxControlChecked = true;
            }
        }

        /// <summary>
        /// Returns true while at least one of the three element boxes is checked. Example: if only
        /// the number box is checked and the user unchecks it, all three read false and the change
        /// is refused.
        /// </summary>
        private bool CanModifyCheckStateOfElementPanel()
        {           
            return chkBoxNumberOfElements.CheckBoxControlChecked || chkElementModifiedByUser.Checked
                    || customElementSelectionControl.CheckBoxControlChecked;
        }

        /// <summary>
        /// A disabled custom element control counts as not validating. The model flag, the
        /// selection label and the selection button all require the box to be both checked and
        /// enabled.
        /// </summary>
        private void customElementSelectionControl_CheckedChanged(object sender, EventArgs e)
        {
            if (CanModifyCheckStateOfElementPanel())
            {
                OlmJobValidator.ElementInformation.CustomElementInfoValidate = customElementSelectionControl.CheckBoxControlChecked
               && customElementSelectionControl.Enabled;
                lblSelectedCustomElement.Enabled = customElementSelectionControl.CheckBoxControlChecked
                  && customElementSelectionControl.Enabled;
                btnCustomElementSelection.Enabled = customElementSelectionControl.CheckBoxControlChecked
                  && customElementSelectionControl.Enabled;

            }
            else
            {
                MessageBox.Show(String.Format(global::Ralsanex.FastReporter.iOLM.Properties.Resources.Message_JobValidatorOLMElementInformation), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                customElementSelectionControl.ValueModified = false;
                customElementSelectionControl.CheckBoxControlChecked = true;                   
            }
               
        }

        /// <summary>
        /// Validated runs once focus leaves the control and validation succeeds, so the display
        /// value takes the combo text as it stood at that moment.
        /// </summary>
        private void chkBoxNumberOfElements_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.ElementInformation.ElementNumberInformation.DisplayValue = chkBoxNumberOfElements.ComboBoxText;
        }

        private void customElementSelectionControl_Validated(object sender, EventArgs e)
        {
            // Unlike the CheckedChanged handler, this ignores Enabled and stores the raw checked
            // state.
            OlmJobValidator.ElementInformation.CustomElementInfoValidate = customElementSelectionControl.CheckBoxControlChecked;
        }

        /// <summary>
        /// Keeps the label and button in step when the control is enabled or disabled, using the
        /// same checked-and-enabled rule as the CheckedChanged handler.
        /// </summary>
        private void customElementSelectionControl_EnabledChanged(object sender, EventArgs e)
        {
            btnCustomElementSelection.Enabled = customElementSelectionControl.CheckBoxControlChecked && customElementSelectionControl.Enabled;
            lblSelectedCustomElement.Enabled = customElementSelectionControl.CheckBoxControlChecked && customElementSelectionControl.Enabled;
        }



   
        #endregion

        private void LinkDefinitionCustomElementValue_Validated(object sender, EventArgs e)
        {
            // Copies the link definition combo text into the custom elements display value of the
            // certification parameters.
            OlmJobValidator.OlmLinkDefinition.ICertParameter.CustomElements.DisplayValue = LinkDefinitionCustomElementValue.ComboBoxText;
        }


        private void btnCustomElementSelection_Click(object sender, EventArgs e)
        {
            UpdateCustomElementData();
        }

        /// <summary>
        /// Builds one entry per custom element in the validator's collection for the dialog. An
        /// entry already in selectedCustomElements is found by name and reused, keeping its IsApply
        /// and Position. A new element gets only its name.
        /// </summary>
        private void UpdateCustomElementData()
        {
            customElementData = new List<CustomElementInfo>();
            foreach (CustomElement customElement in OlmJobValidator.CustomElementCollection)
            {
                // The placeholder entry named by the NoCustomElement resource is never offered in
                // the dialog.
                if (customElement.Name == global::Ralsanex.FastReporter.iOLM.Properties.Resources.NoCustomElement)
                {
                    // do not add no custom element to the collection
                    continue;
                }
                var info = new CustomElementInfo();
                if ((selectedCustomElements != null) && (selectedCustomElements.Count > 0))
                {
                    if (selectedCustomElements.Exists(x => x.ElementName == customElement.Name))
                    {
                        info = selectedCustomElements.FirstOrDefault(x => x.ElementName == customElement.Name);
                    }
                    else
                    {   // new element not available in data collection
                        info.ElementName = customElement.Name;
                    }
                }
                else
                {
                    info.ElementName = customElement.Name;
                }

                if (info != null)
                {
                    customElementData.Add(info);
                }
            }

            // The using block disposes the dialog whether the user confirms, cancels or the
            // selection turns out unchanged.
            using (var customSelection = new CustomElementSelection(customElementData))
            {
                var isExists = true;
                // The dialog is shown modally with the application's main form as owner. A result
                // other than OK leaves every field untouched.
                if (customSelection.ShowDialog(ServiceRepository.HaViewControllerService.MainForm) == DialogResult.OK)
                {
                    // The selection counts as unchanged only if both lists have the same count and
                    // every earlier entry has a match in the dialog result with equal name,
                    // IsApply and Position. Example: if an earlier entry was at position 1 and is
                    // returned at position 2, no match is found and the selection is treated as
                    // changed.
                    if (selectedCustomElements != null
                        && selectedCustomElements.Count == customSelection.CustomElementData.Count)
                    {
                        foreach (var selectedCustomElement in selectedCustomElements)
                        {
                            var customEleme = customSelection.CustomElementData
                                .FirstOrDefault(
                                    a =>
                                    (a.ElementName == selectedCustomElement.ElementName)
                                    && (a.IsApply == selectedCustomElement.IsApply) &&
                                    (a.Position == selectedCustomElement.Position));
                            if (customEleme == null)
                            {
                                isExists = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no earlier selection, or a different count, the result is always
                        // treated as a change.
                        isExists = false;
                    }

                    if (isExists)
                    {
                        // return when the selection is unchanged
                        return;
                    }
                    // The change is reported before the field and label are updated.
                    OnFieldModified(new EventArgs());

                    // A new list is stored, so later changes to the dialog's own list do not add
                    // or remove entries here.
                    selectedCustomElements = new List<CustomElementInfo>(customSelection.CustomElementData);
                    UpdateCustomElementSelectionTextBox();
                }
            }
        }

        /// <summary>
        /// Joins the applied entries as "Name (Position)" separated by "; " into the label, then
        /// stores only the applied entries in the model.
        /// </summary>
        private void UpdateCustomElementSelectionTextBox()
        {
            StringBuilder strCustomElement = new StringBuilder();

            if (selectedCustomElements == null)
            {
                selectedCustomElements = new List<CustomElementInfo>(OlmJobValidator.ElementInformation.CustomElementInformation);
            }

            // An empty list leaves the label blank and stores an empty list in the model.
            if ((selectedCustomElements != null) && (selectedCustomElements.Count > 0))
            {
                // If nothing is applied, the first entry is marked applied and shown alone.
                // Example: for [A at 1, B at 2] with neither applied, A becomes applied, the label
                // reads "A (1)" and the model receives [A].
                if (selectedCustomElements.Count(x  => x.IsApply) == 0)
                {
                    //set top one's applied
                    selectedCustomElements[0].IsApply = true;
                    if (!string.IsNullOrEmpty(strCustomElement.ToString()))
                    {
                        strCustomElement.Append("; ");
                    }

                    strCustomElement.Append(GetString(selectedCustomElements[0]));
                }
                else
                {

                    foreach (var selectedCustomElement in selectedCustomElements)
                    {
                        if (!selectedCustomElement.IsApply)
                        {
                            continue;
                        }

                        if (!string.IsNullOrEmpty(strCustomElement.ToString()))
                        {
                            strCustomElement.Append("; ");
                        }

                        strCustomElement.Append(GetString(selectedCustomElement));
                    }
                }
            }

            lblSelectedCustomElement.Text = (!string.IsNullOrEmpty(strCustomElement.ToString())) ? strCustomElement.ToString() :string.Empty;

            // Unapplied entries stay in selectedCustomElements, so the next dialog still lists
            // them with their positions.
            OlmJobValidator.ElementInformation.CustomElementInformation =
                new List<CustomElementInfo>(selectedCustomElements.Where(x => x.IsApply).ToList());
        }


        #region Private Methods

        /// <summary>
        /// Get formatted string for Custom element information.
        /// </summary>
        /// <param name="customElementInfo"></param>
        /// <returns></returns>
        private string GetString(CustomElementInfo customElementInfo)
        {
            var strCustomElement = new StringBuilder();

            // Produces, for example, "Splice (3)" for name Splice at position 3. A null argument
            // yields an empty string.
            if (customElementInfo != null)
            {
                strCustomElement.AppendFormat("{0} {1}{2}{3}",
                                              customElementInfo.ElementName,
                                              "(",
                                              customElementInfo.Position,
                                              ")");          
            }

            return strCustomElement.ToString();
        }
                                                              
       

        #endregion

        #region " Verdict "
        /// <summary>
        /// event is raised when default button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVerdictDefault_Click(object sender, EventArgs e)
        {
            // Defaults come from the Verdict child of the job's OLM XML node. Without that node or
            // child, verdict validation is switched off.
            if (OlmJobValidator.OlmNode != null)
            {
                // node present take default values from node
                XmlNode verdictNode = OlmJobValidator.OlmNode.SelectSingleNode("Verdict");
                if (verdictNode != null)
                {
                    OlmJobValidator.PassFailVerdict.UpdatePassFailVerdict(verdictNode);
                    // The checkbox mirrors the reloaded Validate value. Setting Checked in code
                    // does not raise Click, so no OnFieldModified is raised here.
                    chkVerdict.Checked = OlmJobValidator.PassFailVerdict.Validate;
                }
                else
                {
                    // node not present so update value to false
                    chkVerdict.Checked = false;
                    OlmJobValidator.PassFailVerdict.Validate = chkVerdict.Checked;
                }
            }
            else
            {
                // node not present so update value to false
                chkVerdict.Checked = false;
                OlmJobValidator.PassFailVerdict.Validate = chkVerdict.Checked;
            }
        }

        /// <summary>
        /// event is raised when validate condition is changed by user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkVerdict_Click(object sender, EventArgs e)
        {
            // The handler stores in Validate the inverse of Checked as read at this point.
            // OnFieldModified fires only when that value differs from the stored one.
            bool oldValue = !chkVerdict.Checked;
            if (OlmJobValidator.PassFailVerdict.Validate != oldValue)
            {
                OnFieldModified(new EventArgs());
            }
            OlmJobValidator.PassFailVerdict.Validate = oldValue;
        }
        #endregion

        #region " Macrobend "
        /// <summary>
        /// event is raised when default button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMacrobendDefault_Click(object sender, EventArgs e)
        {
            // Macrobend defaults are reset from the Macrobend child of the OLM node when a node is
            // present. Otherwise the parameterless reset is used.
            if (OlmJobValidator.OlmNode != null)
            {
                // node present take default values from node
                XmlNode macrobendNode = OlmJobValidator.OlmNode.SelectSingleNode("Macrobend");
                OlmJobValidator.MacrobendValidation.ResetValidates(macrobendNode);
            }
            else
            {
                OlmJobValidator.MacrobendValidation.ResetValidates();
            }
            // The checkbox is refreshed after the reset so it shows the new Validate value.
            chkMacrobendValidation.Checked = OlmJobValidator.MacrobendValidation.Validate;
        }

        /// <summary>
        /// event is raised when validate condition is changed by user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkMacrobendValidation_Click(object sender, EventArgs e)
        {
            // Same inverse-and-compare pattern as the verdict checkbox.
            bool oldValue = !chkMacrobendValidation.Checked;
            if (OlmJobValidator.MacrobendValidation.Validate != oldValue)
            {
                OnFieldModified(new EventArgs());
            }
            OlmJobValidator.MacrobendValidation.Validate = oldValue;

        }

        #endregion

        

        #region << Test Equipment Information Panel >>
        #region << Private Methods >>
        private void jvfcDirectionField_ValueChanged(object sender, EventArgs e)
        {

            // The stored direction is the combo's display text, and every change marks the job as
            // modified.
            OlmJobValidator.TestEquipmentInformation.Direction.DisplayValue = jvfcDirectionField.ComboBoxText;
            OnFieldModified(new EventArgs());
        }

        private void cbCalibrationDate_CheckedChanged(object sender, EventArgs e)
        {
            // The date picker is editable only while calibration-date validation is on.
            dtpCalibrationDate.Enabled = cbCalibrationDate.Checked;
            OlmJobValidator.TestEquipmentInformation.CalibrationDateValidate = cbCalibrationDate.Checked;
            OnFieldModified(new EventArgs());
        }

        private void dtpCalibrationDate_ValueChanged(object sender, EventArgs e)
        {
            // Every change of the picker value is stored and reported, including changes made
            // while the picker is disabled.
            OlmJobValidator.TestEquipmentInformation.CalibrationDateValue = dtpCalibrationDate.Value;
            OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// This event is fired on button click of TestEquipmentInformation default button
        /// Creates the default OlmTestEquipmentInformation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefaultTestEquipmentInformation_Click(object sender, EventArgs e)
        {
            // The model section is reset first, and the whole panel is then refilled from the
            // validator.
            OlmJobValidator.SetDefaultTestEquipmentInformation(true);
            FillTestEquipmentInformationPanel(OlmJobValidator);
        }
        #endregion

        private void JvfcDirectionField_CheckedChanged(object sender, EventArgs e)
        {
            // Only the Validate flag is updated here. No modification event is raised.
            OlmJobValidator.TestEquipmentInformation.Direction.Validate =  jvfcDirectionField.CheckBoxControlChecked;
        }

        #endregion

        #region " Dispose "
        /// <summary>
        /// Follows the designer dispose pattern: the component container is disposed only on an
        /// explicit dispose, then the base control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
