/*
 * Runs the file-naming and general-identification parts of the job validator dialog, plus its
 * save, save-as and close handling. Checked list items, the separator combo and the custom text
 * are joined into a preview label, and file-naming settings are read from the XML held in
 * identificationNode into JobValidatorInstance. Edit handlers call EnableSaveButton, which sets
 * the shared isModified flag. On close, the field controls of the selected tab are validated and
 * their FieldModified flags replace isModified. The user is then asked to save, the flags are
 * reset, and the OTDR, OLM and FIP references are cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Ext;
using Ralsanex.FastReporter.Common.IDFileOps;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.Extensions;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.UI.Dialogs;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.CorePlugin;
using Ralsanex.FastReporter.Common.JobValidator;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    internal sealed partial class JobValidatorForm : BaseForm
    {
        /// <summary>
        /// Creates the end part for the identifier string
        /// </summary>
        void SetDefaultFileName()
        {
            // Builds the preview in the list's checked order, adding the separator after every
            // part and then cutting the trailing one. With "Job ID" and "Customer" checked and "_"
            // selected, the text grows to "Job ID_Customer_" and ends as "Job ID_Customer". If
            // nothing is checked, the label is cleared.
            var separator = GetSeparator();
            var stringBuilder = string.Empty;
            foreach (ListViewItem fileNamingItem in listViewDocumentation.CheckedItems)
            {
                // The custom-field item adds the trimmed text box value instead of its own
                // caption, and adds nothing at all (not even a separator) while that box is blank.
                if (fileNamingItem.Name == "CustomField")
                {
                    if (!string.IsNullOrEmpty(txtCustomField.Text.Trim()))
                        stringBuilder = stringBuilder + txtCustomField.Text.Trim() + separator;
                }
                else
                {
                    stringBuilder = stringBuilder + fileNamingItem.Text + separator;
                }
            }

            // With the None separator, nothing is appended between parts, so there is nothing to
            // cut and the parts are simply run together.
            if (!string.IsNullOrEmpty(stringBuilder))
                if (stringBuilder.Contains(separator) && separator != string.Empty)
                {
                    // Every part is followed by the separator, so its last occurrence is always
                    // the trailing one; separators inside custom text stay untouched.
                    stringBuilder = stringBuilder.Substring(0, stringBuilder.LastIndexOf(separator, StringComparison.Ordinal));
                }
            lblSampleFileName.Text = stringBuilder;
        }

        /// <summary>
        /// Move required item up in the ListView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnUp_Click(object sender, EventArgs e)
        {
            // Marks the dialog modified before reordering, since item order decides the order of
            // parts in the generated name.
            EnableSaveButton();
            CommonMethods.MoveListViewItems(listViewDocumentation, CommonMethods.MoveDirection.Up);
        }

        /// <summary>
        /// Move required item down in the ListView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDown_Click(object sender, EventArgs e)
        {
            EnableSaveButton();
            CommonMethods.MoveListViewItems(listViewDocumentation, CommonMethods.MoveDirection.Down);
        }

        /// <summary>
        /// Get Separator in IDFile Identification
        /// </summary>
        /// <returns></returns>
        string GetSeparator()
        {
            // SelectedItem must be set, or ToString throws. The localized "None" and "Space"
            // entries are turned into the empty string and a single space; any other item is used
            // literally as the separator.
            string separator = cmbBoxSeparator.SelectedItem.ToString();
            if (separator == Resources.None)
            {
                separator = String.Empty;
            }
            else if (separator == Resources.Space)
            {
                separator = " ";
            }
            return separator;
        }

        /// <summary>
        /// Handle Change in Separator's SelectedIndex and Change IDFile Identification Field
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBoxSeparator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new separator changes the preview and may change whether the wavelength separator
            // option can be used, so both are refreshed.
            EnableSaveButton();
            SetDefaultFileName();
            chKWavelengthSeparator.Enabled = IsAllowWavelengthSeparator();
        }

        /// <summary>
        /// The defaults button builds default values for the job validator.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDefaultFileNaming_Click(object sender, EventArgs e)
        {
            // Unchecking the file-naming box comes first; after that, the fields are rebuilt from
            // scratch when no identification XML is loaded, and otherwise re-read from that XML
            // and pushed back into the controls.
            chkBoxFileNaming.Checked = false;
            if (identificationNode == null)
            {
                SetFileNamingFields();
            }
            else
            {
                ReadFileNamingInformation();
                FillFilenameFields();
            }
        }


        /// <summary>
        /// Reads the file naming information from the identification XML node into the job validator.
        /// </summary>
        void ReadFileNamingInformation()
        {
            // Without an identification node, the model is left exactly as it was.
            if (identificationNode == null)
                return;

            // Every lookup goes through the child "FileNaming" element, and the null-conditional
            // call turns a missing element into a null result instead of an exception.
            var tempTag = identificationNode
                .SelectSingleNode(@"FileNaming")?.SelectSingleNode(@"Validate");

            if (tempTag != null)
            {
                // An empty Validate tag counts as true. Otherwise Convert.ToBoolean accepts only
                // "True" or "False" (any case) and throws on any other text.
                JobValidatorInstance.JobValidatorFilenameField.IsApplied = string.IsNullOrEmpty(tempTag.InnerText)
                                                            || Convert.ToBoolean(tempTag.InnerText);
            }

            var nodeList = identificationNode
                .SelectSingleNode(@"FileNaming")?.SelectNodes(@"Identifier");

            // If FileNaming is missing, nodeList is null here, and the filename fields are left
            // as they are.
            if (nodeList != null)
                ReadFilenameNodes(nodeList);

            // CustomField and Separator are copied only when their tags exist, so a missing tag
            // keeps the model's current value.
            tempTag = identificationNode
                .SelectSingleNode(@"FileNaming")?.SelectSingleNode(@"CustomField");
            if (tempTag != null)
                JobValidatorInstance.JobValidatorFilenameField.CustomField = tempTag.InnerText;

            tempTag = identificationNode
                .SelectSingleNode(@"FileNaming")?.SelectSingleNode(@"Separator");
            if (tempTag != null)
                JobValidatorInstance.JobValidatorFilenameField.Separator = tempTag.InnerText;

            // Unlike the settings above, a missing or unparsable wavelength-separator tag resets
            // the flag to false instead of keeping the previous value.
            tempTag = identificationNode
                .SelectSingleNode(@"FileNaming")?.SelectSingleNode(@"IncludeWavelegthSeparator");

            if (tempTag != null && bool.TryParse(tempTag.InnerText, out var includeWavelengthSeparator))
            {
                JobValidatorInstance.JobValidatorFilenameField.IncludeWavelengthSeparator = includeWavelengthSeparator;
            }
            else
            {
                JobValidatorInstance.JobValidatorFilenameField.IncludeWavelengthSeparator = false;
            }
        }

        /// <summary>
        /// Replaces the model's whole filename field collection with one built from the given
        /// Identifier nodes, in document order; an empty list leaves the model with an empty
        /// collection.
        /// </summary>
        void ReadFilenameNodes(XmlNodeList identifierNode)
        {
            var filenameFields = new FieldCollection();

            foreach (XmlNode node in identifierNode)
            {
                filenameFields.Add(GetFilenameFieldFromXmlNode(node));
            }

            JobValidatorInstance.JobValidatorFilenameField.FilenameFields = filenameFields;
        }

        /// <summary>
        /// Each Identifier node must have Name, Level and Selected child elements; a missing one
        /// makes the indexer return null and the InnerText access throw. Unparsable Level or
        /// Selected text becomes 0. Note that the selected value is passed to the constructor
        /// before the level.
        /// </summary>
        Field GetFilenameFieldFromXmlNode(XmlNode node)
        {
            var name = node["Name"].InnerText;
            int.TryParse(node["Level"].InnerText, out var level);
            int.TryParse(node["Selected"].InnerText, out var selectedLevel);
            return new FilenameField(name, GetName(name), selectedLevel, level);
        }

        /// <summary>
        /// Get Particular Name of the Field
        /// </summary>
        /// <param name="name">the name</param>
        /// <returns>particular name of the field</returns>
        string GetName(string name)
        {
            // Unknown names fall through the switch and are returned unchanged, so "Foo" yields
            // "Foo" while "TestDate" yields "Test date".
            var tempKey = name;
            var resourceManager = fastReporterHaServices.GetService<ResourceManager>();

            switch (name)
            {
                // The stored names "Identifiers1" to "Identifiers5" are looked up under the
                // singular keys "Identifier1" to "Identifier5"; ResourceManager.GetString returns
                // null when a key is absent.
                case @"Identifiers1":
                    tempKey = resourceManager.GetString(@"Identifier1");
                    break;
                case @"Identifiers2":
                    tempKey = resourceManager.GetString(@"Identifier2");
                    break;
                case @"Identifiers3":
                    tempKey = resourceManager.GetString(@"Identifier3");
                    break;
                case @"Identifiers4":
                    tempKey = resourceManager.GetString(@"Identifier4");
                    break;
                case @"Identifiers5":
                    tempKey = resourceManager.GetString(@"Identifier5");
                    break;
                    case @"JobID":
                        tempKey = @"Job ID";
                        break;
                case @"TestDate":
                    tempKey = @"Test date";
                    break;
                case @"Customer":
                    tempKey = @"Customer";
                    break;
                case @"Company":
                    tempKey = @"Company";
                    break;
                case @"OperatorA":
                    tempKey = @"Operator A";
                    break;
                case @"OperatorB":
                    tempKey = @"Operator B";
                    break;
                case @"UnitModel":
                    tempKey = @"Unit model";
                    break;
                case @"CustomField":
                    tempKey = Ralsanex.FastReporter.HostApplication.Properties.Resources.CustomField;
                    break;
                case @"Wavelengths":
                    tempKey = resourceManager.GetString(@"Wavelengths");
                    break;
            }
            return tempKey;
        }

        /// <summary>
        /// Set The Identification Options to there default values
        /// </summary>
        void DefaultSettingsForFileRename()
        {
            // Handlers are detached so the programmatic resets below do not each mark the dialog
            // modified or rebuild the preview. They are re-attached afterwards, so a handler
            // attached once before stays attached once.
            txtCustomField.KeyPress -= txtCustomField_KeyPress;
            txtCustomField.TextChanged -= txtCustomField_TextChanged;
            cmbBoxSeparator.SelectedIndexChanged -= cmbBoxSeparator_SelectedIndexChanged;
            listViewDocumentation.ItemChecked -= listViewDocumentation_ItemChecked;
            chKWavelengthSeparator.CheckedChanged -= chKWavelengthSeparator_CheckedChanged;

            if (listViewDocumentation.Items.Count > 0)
            {
                foreach (var listItem in listViewDocumentation.Items)
                {
                    ((ListViewItem)listItem).Checked = false;
                }
                
                // With a single item, that item stays unchecked; only lists of two or more get
                // their first two entries checked and the first one selected.
                if (listViewDocumentation.Items.Count >= 2)
                {
                    //To check first 2 fields by default
                    listViewDocumentation.Items[0].Checked = listViewDocumentation.Items[1].Checked = true;
                    listViewDocumentation.Items[0].Selected = true;
                }
            }

            txtCustomField.Text = String.Empty;
            txtCustomField.Enabled = false;
            cmbBoxSeparator.SelectedItem = Resources.None;
            chKWavelengthSeparator.Checked = false; //reset field wavelength separator

            txtCustomField.KeyPress += txtCustomField_KeyPress;
            txtCustomField.TextChanged += txtCustomField_TextChanged;
            cmbBoxSeparator.SelectedIndexChanged += cmbBoxSeparator_SelectedIndexChanged;
            listViewDocumentation.ItemChecked += listViewDocumentation_ItemChecked;
            chKWavelengthSeparator.CheckedChanged += chKWavelengthSeparator_CheckedChanged;

            // Called once after the handlers are back, because the detached handlers did not
            // refresh the preview during the reset.
            SetDefaultFileName();
        }

        void chkBoxFileNaming_CheckedChanged(object sender, EventArgs e)
        {
            EnableSaveButton();
            // The fields are enabled only while the box is both checked and enabled itself, so a
            // disabled but checked box still keeps them disabled.
            SetFilenameFieldsState(chkBoxFileNaming.Checked && chkBoxFileNaming.Enabled);
        }

        void SetFilenameFieldsState(bool state)
        {
            // The chained assignment gives all seven controls the same enabled state.
            pnlWavelengthSeparator.Enabled = groupPanelFilenamePreview.Enabled = pnlCustomField.Enabled = pnlUseSeparator.Enabled = btnFileNamingUp.Enabled = btnFileNamingDown.Enabled = listViewDocumentation.Enabled = state;
        }

        void lblSampleFileName_MouseHover(object sender, EventArgs e)
        {
            // Shows the current preview text as the tooltip body, under the resource title for the
            // file name preview.
            superTooltip1.SetSuperTooltip(lblSampleFileName, new SuperTooltipInfo(Ralsanex.FastReporter.HostApplication.Properties.Resources.FileNamePreview, "", lblSampleFileName.Text, null, null, eTooltipColor.System));
        }

        /// <summary>
        /// A key is swallowed only when it fails the identifier special-character check and is also
        /// in the platform's invalid path or file name character lists. A character that fails only
        /// the first check is still accepted. The lists come from Path and differ between
        /// platforms.
        /// </summary>
        void txtCustomField_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Validate if the your string have special character.
            if (!Utilities.ValidateSpecialCharactersForIdentifiers(e.KeyChar.ToString()))
            {
                //check for invalid file name chars
                if (Path.GetInvalidPathChars().Contains(e.KeyChar) || Path.GetInvalidFileNameChars().Contains(e.KeyChar))
                {
                    //invalid chars, no need to include this to the filename.
                    e.Handled = true;
                }
            }
        }

        void txtCustomField_TextChanged(object sender, EventArgs e)
        {
            // Each text change refreshes the preview, because the custom text is part of the
            // generated name.
            EnableSaveButton();
            SetDefaultFileName();
        }

        void genIdentificationField_Clicked(object sender, EventArgs e)
        {
            // Despite its name, uncheckCount counts how many of the six identification boxes are
            // checked.
            EnableSaveButton();
            //validation for the general identification
            int uncheckCount = 0;

            if (sender is JobValidatorFieldControl jvfc)
            {
                if (jvcJobID.CheckBoxControlChecked)
                    uncheckCount++;

                if (jvcCustomer.CheckBoxControlChecked)
                    uncheckCount++;

                if (jvcCompany.CheckBoxControlChecked)
                    uncheckCount++;

                if (jvcOperatorA.CheckBoxControlChecked)
                    uncheckCount++;

                if (jvcOperatorB.CheckBoxControlChecked)
                    uncheckCount++;

                if (jvCommentsCheckBox.CheckBoxControlChecked)
                    uncheckCount++;

                // If the click left all six unchecked, the clicked control is checked again and a
                // message is shown, so at least one identification field always stays selected
                // after a click.
                if (uncheckCount == 0 && !jvfc.CheckBoxControlChecked)
                {
                    jvfc.CheckBoxControlChecked = true;

                    MessageBox.Show(mainForm, Ralsanex.FastReporter.HostApplication.Properties.Resources.Message_JobValidatorGenIdentificationValidation, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // The six checkbox states are copied into the model on every call, even when the
            // sender is not a field control.
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Validate = jvcJobID.CheckBoxControlChecked;
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Validate = jvcCustomer.CheckBoxControlChecked;
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Validate = jvcCompany.CheckBoxControlChecked;
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Validate = jvcOperatorA.CheckBoxControlChecked;
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Validate = jvcOperatorB.CheckBoxControlChecked;
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.Validate = jvCommentsCheckBox.CheckBoxControlChecked;
            // The comments box and its match-mode combo are usable only while comments validation
            // is checked.
            jbCommentsComboBox.Enabled = jvCommentBox.Enabled = jvCommentsCheckBox.CheckBoxControlChecked;
        }

        void JobValidatorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every CloseReason value is handled. Shutdown and Task Manager closes are forced, and
            // all other reasons go through the save prompt.
            switch (e.CloseReason)
            {
                case CloseReason.None:
                case CloseReason.MdiFormClosing:
                case CloseReason.UserClosing:
                case CloseReason.FormOwnerClosing:
                case CloseReason.ApplicationExitCall:
                    JobFormClosing(e, false);
                    break;
                case CloseReason.WindowsShutDown:
                case CloseReason.TaskManagerClosing:
                    JobFormClosing(e, true);
                    break;
            }
        }

        /// <summary>
        /// Handles closing of the Job Validator: asks to save unsaved changes and clears the references.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="forceFormClosing"></param>
        void JobFormClosing(FormClosingEventArgs e, bool forceFormClosing)
        {
            // A forced close returns at once, with no validation, no prompt, no flag reset and no
            // clearing of references.
            if (forceFormClosing)
            {
                return;
            }
            if (!forceClosing)
            {
                // An invalid field control on the selected tab cancels the close. After that,
                // isModified is replaced by whether any field control on that tab reports
                // FieldModified, provided a tab control is found.
                if (!ValidateFields())
                {
                    e.Cancel = true;
                    return;
                }
                GetFieldModifiedStatus();
            }

            var shouldReferenceBeCleared = true;

            // A form that has just saved itself (forceClosing) is not asked again: Mono validates the field controls
            // while the form closes, and their Validated handlers mark it modified once more.
            if (isModified && !forceClosing)
            {
                // The message will be performed only if the entered data is not saved.
                switch (MessageBox.Show(this, Ralsanex.FastReporter.HostApplication.Properties.Resources.Message_JCTemplateSave, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    // Cancel is the only answer that keeps the references; it also stops the
                    // close.
                    case DialogResult.Cancel:
                        shouldReferenceBeCleared = false;
                        e.Cancel = true;
                        break;

                    case DialogResult.Yes:
                        // Saving requires the custom auto-identifier grid to be free of errors;
                        // otherwise an error message is shown and the close is cancelled.
                        if (customAutoIdentiferGrid.ValidateForErrors())
                        {
                            // The flag is set only around this save attempt and cleared again at
                            // the end of the Yes branch.
                            isMainFormClosing = true;

                            if (!string.IsNullOrWhiteSpace(txtValidatorProjectname.Text))
                            {
                                // An editable project name may point to an existing file, so the
                                // user confirms an overwrite first; declining focuses the name and
                                // cancels the close. A disabled name box saves without asking.
                                if (txtValidatorProjectname.Enabled)
                                {
                                    var filename = GetFileName();

                                    if (File.Exists(filename))
                                    {
                                        if (MessageBox.Show(mainForm, string.Format(Ralsanex.FastReporter.HostApplication.Properties.Resources.Message_FileExistOverWrite, filename), Application.ProductName, MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Asterisk) == DialogResult.No)
                                        {
                                            txtValidatorProjectname.Select();
                                            e.Cancel = true;
                                        }
                                        else
                                        {
                                            SaveXml(true);
                                        }
                                    }
                                    else
                                    {
                                        SaveXml(true);
                                    }
                                }
                                else
                                {
                                    SaveXml(true);
                                }
                            }
                            else if (txtValidatorProjectname.Text.Trim() == string.Empty)
                            {
                                stcJobValidator.SelectedTabIndex = 0;
                                txtValidatorProjectname.Select();
                                MessageBox.Show(mainForm, Ralsanex.FastReporter.HostApplication.Properties.Resources.JobValidator_Blank_ProjectName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Cancel = true;
                            }
                            isMainFormClosing = false;
                        }
                        else
                        {
                            MessageBox.Show(this, Ralsanex.FastReporter.HostApplication.Properties.Resources.Sequence_Error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }

                        break;
                }                
            }

            // Runs on every non-forced path, including cancelled ones, so field flags are cleared
            // even when the form stays open.
            ResetFieldModifiedStatus();

            if (!shouldReferenceBeCleared)
            {
                return;
            }

            // Also reached when the Yes branch cancelled the close, because only the Cancel answer
            // clears shouldReferenceBeCleared.
            ClearOtdrReference(true);
            ClearOlmReference(true);
            ClearFipReference(true);
        }

        #region Validated Event Handling
        void jvcJobID_Validated(object sender, EventArgs e)
        {
            EnableSaveButton();
            // Each Validated handler marks the dialog modified and copies the control's current
            // text into the matching model field.
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.DisplayValue = jvcJobID.ComboBoxText;
        }

        void jvcOperatorA_Validated(object sender, EventArgs e)
        {
            EnableSaveButton();
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.DisplayValue = jvcOperatorA.ComboBoxText;
        }

        void jvcOperatorB_Validated(object sender, EventArgs e)
        {
            EnableSaveButton();
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.DisplayValue = jvcOperatorB.ComboBoxText;
        }

        void jvcCustomer_Validated(object sender, EventArgs e)
        {
            EnableSaveButton();
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.DisplayValue = jvcCustomer.ComboBoxText;
        }

        void jvcCompany_Validated(object sender, EventArgs e)
        {
            EnableSaveButton();
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.DisplayValue = jvcCompany.ComboBoxText;
        }

        void jvCommentBox_Validated(object sender, EventArgs e)
        {
            EnableSaveButton();
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.DisplayValue = jvCommentBox.DisplayText;
        }

        void jbCommentsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ExactMatch is true only when the combo's text equals comboItem6's text. A selection
            // change updates the model without marking the dialog modified; the Validated handler
            // below does both.
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.ExactMatch = jbCommentsComboBox.Text == comboItem6.Text;
        }

        void jbCommentsComboBox_Validated(object sender, EventArgs e)
        {
            EnableSaveButton();
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.ExactMatch = jbCommentsComboBox.Text == comboItem6.Text;
        }
        #endregion

        /// <summary>
        /// This method makes sure that Save button is enable whenever any field is updated in any of main screen's tab page.
        /// </summary>
        void EnableSaveButton()
        {
            // Sets the shared flag that the closing logic reads, and enables Save only if it is
            // still disabled.
            isModified = true;

            if (!btnSave.Enabled)
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Recursively gathers descendants: for each level, those deeper down come before the
        /// direct children. The root itself is never included, and the exact type check skips
        /// subclasses of JobValidatorFieldControl.
        /// </summary>
        private static IEnumerable<Control> GetAllJobValidatorFieldControls(Control control)
        {
            var allControls = control.Controls.Cast<Control>().ToList();

            return allControls.SelectMany(GetAllJobValidatorFieldControls)
                .Concat(allControls)
                .Where(c => c.GetType() == typeof(JobValidatorFieldControl));
        }

        /// <summary>
        /// This method makes sure that modified status for JobValidatorFieldControl fields are read.
        /// </summary>
        void GetFieldModifiedStatus()
        {
            try
            {
                // Only a direct child of the form whose type is exactly SuperTabControl is used,
                // and only its selected panel is searched, so field controls on other tabs are
                // ignored.
                if (!(Controls.Cast<Control>().FirstOrDefault(c => c.GetType() == typeof(SuperTabControl)) is SuperTabControl mainFormTabControl))
                    return;

                // Any exception, such as a null selected panel, is swallowed and leaves isModified
                // unchanged.
                isModified = GetAllJobValidatorFieldControls(mainFormTabControl.SelectedPanel).Any(control =>
                    ((JobValidatorFieldControl)control).FieldModified);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Validates the JobValidatorFieldControl fields of the selected tab page.
        /// </summary>
        /// <returns></returns>
        bool ValidateFields()
        {
            try
            {
                if (Controls.Cast<Control>().FirstOrDefault(c => c.GetType() == typeof(SuperTabControl)) is SuperTabControl
                    mainFormTabControl)
                {
                    // Any stops at the first failing control, so later controls are not validated
                    // once one fails.
                    if (GetAllJobValidatorFieldControls(mainFormTabControl.SelectedPanel).Cast<JobValidatorFieldControl>()
                        .Any(jvfc => !jvfc.Validate()))
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Also returned when no tab control exists or an exception was swallowed, which lets
            // the close go ahead.
            return true;
        }

        /// <summary>
        /// This method makes sure that modified status for JobValidatorFieldControl fields are reset.
        /// </summary>
        void ResetFieldModifiedStatus()
        {
            try
            {
                if (!(Controls.Cast<Control>().FirstOrDefault(c => c.GetType() == typeof(SuperTabControl)) is SuperTabControl mainFormTabControl))
                    return;

                // Clears FieldModified only on field controls of the selected tab.
                foreach (JobValidatorFieldControl control in GetAllJobValidatorFieldControls(mainFormTabControl.SelectedPanel)
                    .Cast<JobValidatorFieldControl>().Where(jvfc => jvfc.FieldModified))
                {
                    control.FieldModified = false;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Handles the Save As button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSaveAs_Click(object sender, EventArgs e)
        {
            // Save As needs at least one measurement type checked and an error-free sequence grid;
            // each failure shows its own message and saves nothing.
            if (MeasurementTypeCheckCount > 0)
            {
                if (customAutoIdentiferGrid.ValidateForErrors())
                {
                    var jobComplianceSaveAsJobComplianceTemplate = new JobComplianceSaveAs(
                        fastReporterHaServices.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath,
                        txtValidatorProjectname.Text);

                    // A cancelled dialog or an empty chosen name leaves the project name and files
                    // untouched.
                    if (jobComplianceSaveAsJobComplianceTemplate.ShowDialog(fastReporterHaServices.GetService<MainForm>()) != DialogResult.OK
                        || string.IsNullOrEmpty(jobComplianceSaveAsJobComplianceTemplate.FileName))
                    {
                        return;
                    }

                    // The chosen name replaces the project name before saving, so SaveXml sees the
                    // new name.
                    txtValidatorProjectname.Text = jobComplianceSaveAsJobComplianceTemplate.FileName;
                    SaveXml(true);
                }
                else
                {
                    MessageBox.Show(this, Ralsanex.FastReporter.HostApplication.Properties.Resources.Sequence_Error, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, Ralsanex.FastReporter.HostApplication.Properties.Resources.Message_JobComplianceMeasurementTypeUncheck,
                    Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        void txtValidatorProjectName_Validating(object sender, CancelEventArgs e)
        {
            // MaxLength limits only typed input, so text set in code can be longer. Here that
            // triggers a message, and cancelling keeps focus in the box.
            if (txtValidatorProjectname.TextLength > txtValidatorProjectname.MaxLength)
            {
                MessageBox.Show(this, Ralsanex.FastReporter.HostApplication.Properties.Resources.JobValidatorFileNameMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }
        #region Component Designer generated code
        /// <summary>
        /// Clean up all used resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on explicit disposal; the base
            // class then releases the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
