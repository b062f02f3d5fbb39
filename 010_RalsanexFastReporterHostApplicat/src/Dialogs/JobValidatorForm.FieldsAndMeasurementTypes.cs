/*
 * Loads saved job-validator settings into the dialog's controls and writes user edits back into
 * JobValidatorInstance, covering three areas: measurement types (OTDR, iOLM, FIP), filename
 * fields, and general identification fields. The Fill methods copy stored values into checkboxes,
 * list items and combo boxes, while the Click and CheckedChanged handlers update
 * JobValidatorInstance and call EnableSaveButton. Each measurement type follows the same pattern:
 * SetOtdr, SetOlm and SetFip refresh button state, ask JobValidatorFileProcessing for a validator
 * by type name, and uncheck the type when none exists. The identification field checkboxes have
 * genIdentificationField_Clicked detached while they are set in code and reattached afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.Common.UI.Dialogs;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.Instrument;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using ResourcesMeasurements = Ralsanex.FastReporter.Instrument.Properties.ResourcesMeasurements;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    /// <summary>
    /// This is a JobValidatorForm class.
    /// Contains the implementation of the JobValidator form. 
    /// </summary>
    internal sealed partial class JobValidatorForm : BaseForm
    {
        /// <summary>
        /// Applies a stored list of measurement type names to the three checkboxes; measurementInfo
        /// must not be null. First each type missing from the list is unchecked and reset, passing
        /// templateLoading through so a template load suppresses support messages and SetReference.
        /// Then each type in the list is checked and set with templateLoading forced to true, so
        /// present types never show a message or call SetReference. Example: {"OTDR"} unchecks iOLM
        /// and FIP through SetOlm and SetFip(templateLoading), then checks OTDR and calls
        /// SetOtdr(true).
        /// </summary>
        private void FillMeasurementInfo(List<string> measurementInfo, bool templateLoading = false)
        {
            // Names are matched exactly and case-sensitively. When templateLoading is false and no
            // OTDR validator exists, SetOtdr still shows the support message, even though the type
            // is being unchecked.
            if (!measurementInfo.Contains("OTDR"))
            {
                chkOTDR.Checked = false;
                SetOtdr(templateLoading);
            }

            if (!measurementInfo.Contains("iOLM"))
            {
                chkOLM.Checked = false;
                SetOlm(templateLoading);
            }

            if (!measurementInfo.Contains("FIP"))
            {
                chkFIP.Checked = false;
                SetFip(templateLoading);
            }
            foreach (string measureInfo in measurementInfo)
            {
                // Strings other than the three known type names are ignored. A duplicate name only
                // repeats the same assignment.
                switch (measureInfo)
                {
                    case "OTDR":
                        chkOTDR.Checked = true;
                        SetOtdr(true);
                        break;
                    case "iOLM":
                        chkOLM.Checked = true;
                        SetOlm(true);
                        break;
                    case "FIP":
                        chkFIP.Checked = true;
                        SetFip(true);
                        break;
                }
            }
        }

        /// <summary>
        /// SetFileNamingFields runs before the null check, so the list is set up even when no
        /// filename settings exist. Saved fields are then applied in descending Level order, and
        /// each matching list item is moved to index Level. Example: items [A,B,C,D] with A saved
        /// at Level 2 and C at Level 0. A moves first, giving [B,C,A,D]. C then goes to index 0,
        /// giving [C,B,A,D], and A is still at index 2.
        /// </summary>
        private void FillFilenameFields()
        {
            SetFileNamingFields();

            if (JobValidatorInstance == null || JobValidatorInstance.JobValidatorFilenameField == null)
            {
                return;
            }
            chkBoxFileNaming.Checked = JobValidatorInstance.JobValidatorFilenameField.IsApplied;
            SetFilenameFieldsState(chkBoxFileNaming.Checked && chkBoxFileNaming.Enabled);
            //Update the filename field order
            foreach (var item in JobValidatorInstance.JobValidatorFilenameField.FilenameFields.OrderBy(o => o.Level).Reverse())
            {
                // Saved captions are stored unlocalized, but the list shows localized text, so
                // each caption is translated before it is compared with lvItem.Text. The break
                // stops after the first match, so only one item moves per field and the loop does
                // not keep enumerating the collection it has just changed.
                foreach (var listViewItem in from ListViewItem lvItem in listViewDocumentation.Items let itemCaption = GetLocalizeCaption(item.Caption) where lvItem.Text == itemCaption select lvItem)
                {
                    // Only a Selected value of exactly 1 checks the item. Each saved field must be
                    // a FilenameField at runtime, or the cast throws. Level must be a valid index
                    // in the list after the removal, or Insert throws.
                    listViewItem.Checked = ((FilenameField) item).Selected == 1;
                    listViewDocumentation.Items.Remove(listViewItem);
                    listViewDocumentation.Items.Insert(((FilenameField) item).Level, listViewItem);
                    break;
                }
            }
            //Reset Order of filenames fields checkbox state
            var items = new ListViewItem[listViewDocumentation.Items.Count];
            // Copies the items in their new order, empties the ListView, and adds them back.
            // ListView.Clear also removes any columns, not only the items.
            listViewDocumentation.Items.CopyTo(items, 0);
            listViewDocumentation.Clear();
            listViewDocumentation.Items.AddRange(items);

            // Stored "None" and " " are shown as localized text; any other separator is shown as
            // stored.
            cmbBoxSeparator.Text = SetSeparatorText(JobValidatorInstance.JobValidatorFilenameField.Separator);
            txtCustomField.Text = JobValidatorInstance.JobValidatorFilenameField.CustomField;
            chKWavelengthSeparator.Checked = JobValidatorInstance.JobValidatorFilenameField.IncludeWavelengthSeparator; 
        }
        /// <summary>
        /// Maps the fixed English captions used in saved files to the localized strings shown in
        /// the list. Example: "Job ID" returns CommonResources.JobID. Null, empty and unrecognized
        /// captions are returned unchanged.
        /// </summary>
        private static string GetLocalizeCaption(string caption)
        {
            if (string.IsNullOrEmpty(caption))
            {
                return caption;
            }
            switch (caption)
            {
                case "Test date":
                    return CommonResources.TestDate;
                case "Job ID":
                    return CommonResources.JobID;
                case "Customer":
                    return CommonResources.Customer;
                case "Company":
                    return CommonResources.Company;
                case "Operator A":
                    return CommonResources.OperatorA;
                case "Operator B":
                    return CommonResources.OperatorB;
                case "Unit model":
                    return CommonResources.UnitModel;
                default:
                    return caption;
            }
        }
        /// <summary>
        /// Example: " " returns CommonResources.Space, and "-" returns "-". A null separator
        /// matches no case and is returned as null.
        /// </summary>
        private static string SetSeparatorText(string separator)
        {
            switch (separator)
            {
                case "None":
                    return CommonResources.None;
                case " ":
                    return CommonResources.Space;
                default:
                    return separator;
            }
        }

        /// <summary>
        /// Returns without changing anything when there is no instance or no identification data.
        /// Otherwise it assumes JobId, Customer, Company, OperatorA, OperatorB and Comments are all
        /// non-null. The group checkbox is set before the field checkboxes, so the enable rule for
        /// the comment controls below sees the final group state.
        /// </summary>
        private void FillGeneralIdentificationFields()
        {
            if (JobValidatorInstance == null || JobValidatorInstance.JobValidatorGeneralIdentificationFields == null)
            {
                return;
            }

            DisplayGeneralIdentificationFields();

            // If chkBoxGeneralIdentification_CheckedChanged is attached, a change here runs it.
            // That handler writes the same value back to IsApplied and sets the enabled state of
            // every identification control, and the comment controls are then overridden below.
            chkBoxGeneralIdentification.Checked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.IsApplied;

            //Unregistered all the check change event handlers
            unregisteredGeneralIdentification_ClickEvents();

            // The field handlers are detached at this point, so these assignments are not treated
            // as user clicks.
            jvcJobID.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Validate;
            jvcCustomer.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Validate;
            jvcCompany.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Validate;
            jvcOperatorA.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Validate;
            jvcOperatorB.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Validate;
            jvCommentsCheckBox.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.Validate;

            // The comment text box and match combo are usable only when both the comments checkbox
            // and the group checkbox are checked. Example: comments checked but group unchecked
            // gives false, so both controls are disabled.
            bool state = jvCommentsCheckBox.CheckBoxControlChecked && chkBoxGeneralIdentification.Checked;
            jvCommentBox.Enabled = state;
            jbCommentsComboBox.Enabled = state;

            //Registered all the check change event handlers
            registeredGeneralIdentification_ClickEvents();

            // Index 1 stands for ExactMatch being true and index 0 for false. It is set after the
            // handlers are reattached, because it is not wired to genIdentificationField_Clicked.
            jbCommentsComboBox.SelectedIndex = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.ExactMatch ? 1 : 0;
        }

        /// <summary>
        /// Removing a delegate that is not attached does nothing, so an extra call to this method
        /// is harmless.
        /// </summary>
        private void unregisteredGeneralIdentification_ClickEvents()
        {
            jvcJobID.CheckedChanged -= genIdentificationField_Clicked;
            jvcCompany.CheckedChanged -= genIdentificationField_Clicked;
            jvcCustomer.CheckedChanged -= genIdentificationField_Clicked;
            jvcOperatorA.CheckedChanged -= genIdentificationField_Clicked;
            jvcOperatorB.CheckedChanged -= genIdentificationField_Clicked;
            jvCommentsCheckBox.CheckedChanged -= genIdentificationField_Clicked;
        }
        /// <summary>
        /// Each += adds another subscription. Calls must therefore be paired with
        /// unregisteredGeneralIdentification_ClickEvents, or the handler runs more than once per
        /// change.
        /// </summary>
        private void registeredGeneralIdentification_ClickEvents()
        {
            jvcJobID.CheckedChanged += genIdentificationField_Clicked;
            jvcCompany.CheckedChanged += genIdentificationField_Clicked;
            jvcCustomer.CheckedChanged += genIdentificationField_Clicked;
            jvcOperatorA.CheckedChanged += genIdentificationField_Clicked;
            jvcOperatorB.CheckedChanged += genIdentificationField_Clicked;
            jvCommentsCheckBox.CheckedChanged += genIdentificationField_Clicked;
        }

        /// <summary>
        /// JobValidatorInstance must be non-null here, because unlike the other Fill methods this
        /// one does not check it. Read-only mode is on only when ProjectAttribute equals "ReadOnly"
        /// exactly. isReadOnlyFlag is copied from the checkbox after the checkbox has been set.
        /// </summary>
        private void FillGeneralFields()
        {
            chkReadOnly.Checked = JobValidatorInstance.ProjectAttribute == "ReadOnly";
            chkDuplicateMeasurement.Checked = JobValidatorInstance.ToValidateDuplicateMeasurement;

            isReadOnlyFlag = chkReadOnly.Checked;
        }

        /// <summary>
        /// The group checkbox handler is detached for the whole method, so setting
        /// chkBoxGeneralIdentification.Checked below does not write IsApplied or change control
        /// enablement through it. Both exit paths reattach the handler.
        /// </summary>
        private void btnDefaultGeneralIdentification_Click(object sender, EventArgs e)
        {
            chkBoxGeneralIdentification.CheckedChanged -= chkBoxGeneralIdentification_CheckedChanged;

            // Called first and unconditionally, so the save button is enabled on both the
            // project-file path and the built-in default path.
            EnableSaveButton();
            // When a project file was opened, defaults come from that file instead, and the handler
            // is reattached before the method returns.
            if (openFileDialog.FileName != string.Empty)
            {
                LoadFieldsFromProjectXmlFile(openFileDialog.FileName);
                chkBoxGeneralIdentification.CheckedChanged += chkBoxGeneralIdentification_CheckedChanged;
                return;
            }
            else
            {
                // Default path: rebuild the identification groups, fill them from the reference
                // measurements if any exist, work out which fields apply, then check every field
                // checkbox and the group checkbox.
                BuildGeneralIdentificationGroups();

                if (refFileMeasurements != null )
                {
                    FillGeneralIdentificationGroups(refFileMeasurements);
                }

                //if we can determine lists of unique and common fields
                SetGeneralIdentificationFields();

                ChangeGeneralIdentificationFieldsState(true);
                chkBoxGeneralIdentification.Checked = true;

                if (additionalInfoGroups != null )
                {
                    FillCommentSection();
                }
                // Resets the comment match mode to index 0, the non-exact setting according to
                // FillGeneralIdentificationFields.
                jbCommentsComboBox.SelectedIndex = 0;

                // A null reference list and an empty one are treated the same way. Only in that
                // case does ReadGeneralInformation get true and the fields are redisplayed. With
                // reference measurements present, it gets false and the display built above is
                // kept.
                if (refFileMeasurements == null || refFileMeasurements.Count == 0)
                {
                    if (identificationNode != null)
                    {
                        ReadGeneralInformation(identificationNode, true);
                        UpdateCheckStatusGenIdField();
                        DisplayGeneralIdentificationFields();
                    }
                }
                else
                {
                    if (identificationNode != null)
                    {
                        ReadGeneralInformation(identificationNode, false);
                        UpdateCheckStatusGenIdField();
                    }
                }
                // Enables all identification controls when the group checkbox is checked and
                // disables them otherwise.
                EnableGenIdFields();
            }

            chkBoxGeneralIdentification.CheckedChanged += chkBoxGeneralIdentification_CheckedChanged;
        }

        /// <summary>
        /// Copies each field's Validate flag into its checkbox while genIdentificationField_Clicked
        /// is detached, so the copy is not treated as user input.
        /// JobValidatorGeneralIdentificationFields and its six field objects must be non-null.
        /// </summary>
        private void UpdateCheckStatusGenIdField()
        {
            //Unregistered all the check change event handlers
            unregisteredGeneralIdentification_ClickEvents();

            jvcJobID.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Validate;
            jvcCompany.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Validate;
            jvcCustomer.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Validate;
            jvcOperatorA.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Validate;
            jvcOperatorB.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Validate;
            jvCommentsCheckBox.CheckBoxControlChecked = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.Validate;

            //Registered all the check change event handlers
            registeredGeneralIdentification_ClickEvents();
        }

        /// <summary>
        /// Sets the same eight controls as ChangeGeneralIdentificationEnableState, but bases them
        /// only on the group checkbox's Checked state, not on its Enabled state. Unlike
        /// FillGeneralIdentificationFields, it enables the comment controls even when the comments
        /// checkbox is unchecked.
        /// </summary>
        private void EnableGenIdFields()
        {
            jvcCompany.Enabled = chkBoxGeneralIdentification.Checked;
            jvcCustomer.Enabled = chkBoxGeneralIdentification.Checked;
            jvcOperatorA.Enabled = chkBoxGeneralIdentification.Checked;
            jvCommentBox.Enabled = chkBoxGeneralIdentification.Checked;
            jvcJobID.Enabled = chkBoxGeneralIdentification.Checked;
            jvCommentsCheckBox.Enabled = chkBoxGeneralIdentification.Checked;
            jvcOperatorB.Enabled = chkBoxGeneralIdentification.Checked;
            jbCommentsComboBox.Enabled = chkBoxGeneralIdentification.Checked;
        }

        /// <summary>
        /// The chained assignment gives all six field checkboxes the same check state; it does not
        /// change whether they are enabled.
        /// </summary>
        private void ChangeGeneralIdentificationFieldsState(bool state)
        {
            jvcJobID.CheckBoxControlChecked = 
            jvcCustomer.CheckBoxControlChecked =
            jvcCompany.CheckBoxControlChecked =
            jvcOperatorA.CheckBoxControlChecked =
            jvcOperatorB.CheckBoxControlChecked =
            jvCommentsCheckBox.CheckBoxControlChecked = state;
        }

        private void ChangeGeneralIdentificationEnableState(bool state)
        {
            jvcJobID.Enabled =
            jvcCustomer.Enabled =
            jvcCompany.Enabled =
            jvcOperatorA.Enabled =
            jvcOperatorB.Enabled =
            jvCommentsCheckBox.Enabled =
            jvCommentBox.Enabled =
            jbCommentsComboBox.Enabled = state;
        }
        /// <summary>
        /// EnableSaveButton runs only when the checkbox has focus, so changes made in code do not
        /// mark the dialog as modified. IsApplied is updated on every change. Fields are enabled
        /// only when the group checkbox is both checked and enabled; for example, checked but
        /// disabled leaves every field disabled.
        /// </summary>
        private void chkBoxGeneralIdentification_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxGeneralIdentification.Focused)
            {
                EnableSaveButton();
            }
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.IsApplied = chkBoxGeneralIdentification.Checked;

            ChangeGeneralIdentificationEnableState(chkBoxGeneralIdentification.Checked && chkBoxGeneralIdentification.Enabled);
        }

        /// <summary>
        /// Template path: clear all three references, restore the template's measurement types, and
        /// return early. The SetOtdr, SetOlm and SetFip calls inside FillMeasurementInfo already
        /// refresh the buttons there.
        /// </summary>
        private void btnDefault_MeasurementSelection_Click(object sender, EventArgs e)
        {
            if (isTemplateLoaded)
            {
                ClearOtdrReference(false);
                ClearOlmReference(false);
                ClearFipReference(false);
                // When clicked the default button then the measurement type(s) selected as in template file.
                FillMeasurementInfo(defaultMeasurementInfoList, false);
                return;
            }
            else
            {
                // Non-template path: OTDR and iOLM are checked when a validator exists for them;
                // otherwise they are unchecked and a support message is shown.
                if (JobValidatorFileProcessing.GetValidator("OTDR") != null)
                {
                    chkOTDR.Checked = true;
                    ClearOtdrReference(false);
                }
                else
                {
                    chkOTDR.Checked = false;
                    MessageBox.Show(mainForm, string.Format(Resources.Message_JobValidatorSupport, "OTDR"),
                                    System.Windows.Forms.Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (JobValidatorFileProcessing.GetValidator("iOLM") != null)
                {
                    chkOLM.Checked = true;
                    ClearOlmReference(false);
                }
                else
                {
                    chkOLM.Checked = false;
                    MessageBox.Show(mainForm, string.Format(Resources.Message_JobValidatorSupport, "iOLM"),
                                    System.Windows.Forms.Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // FIP is always unchecked by default, and an existing FIP validator is told to
                // stop validating. Because chkFIP was just unchecked, the support message in the
                // else-if branch is not shown.
                chkFIP.Checked = false;
                var fipValidator = JobValidatorFileProcessing.GetValidator("FIP");
                if (fipValidator != null)
                {
                    ClearFipReference(false);
                    fipValidator.SetMeasurementValidation(chkFIP.Checked);
                }
                else if (chkFIP.Checked)
                {
                    MessageBox.Show(mainForm, string.Format(Resources.Message_JobValidatorSupport, "FIP"),
                                    System.Windows.Forms.Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Refreshes the Open and Clear buttons for the non-template path, which skips
            // FillMeasurementInfo.
            SetOtdrState();
            SetFipState();
            SetOlMState();
        }

        /// <summary>
        /// Unlike the focus-gated handlers, this one always enables saving and immediately stores
        /// the flag in JobValidatorInstance.
        /// </summary>
        private void chkDuplicateMeasurement_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            EnableSaveButton();
            JobValidatorInstance.ToValidateDuplicateMeasurement = chkDuplicateMeasurement.Checked;
        }

        /// <summary>
        /// When MeasurementTypeCheckCount is zero, the box is forced back to checked and a message
        /// is shown, and MeasurementInfo is left unchanged. Otherwise SetOtdr applies the change
        /// and the list is updated under the "OTDR" key.
        /// </summary>
        private void chkOTDR_Click(object sender, EventArgs e)
        {
            var otdrSelectPrevious = chkOTDR.Checked;
            if (MeasurementTypeCheckCount > 0)
            {
                SetOtdr();
                UpdateMeasurementInfoList(chkOTDR.Checked, "OTDR");
            }
            else
            {
                chkOTDR.Checked = true;
                MessageBox.Show(mainForm, Resources.Message_JobComplianceMeasurementTypeUncheck, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Saving is enabled only when chkOTDR.Checked still equals its value on entry, meaning
            // SetOtdr did not uncheck it for lack of a validator.
            if (MeasurementTypeCheckCount > 0 && otdrSelectPrevious == chkOTDR.Checked)
            {
                EnableSaveButton();
            }
            // Any change to the OTDR box can change whether the wavelength separator option
            // applies.
            chKWavelengthSeparator.Enabled = IsAllowWavelengthSeparator();
        }

        /// <summary>
        /// The reference text box needs the checkbox to be both checked and enabled.
        /// </summary>
        private void chkOTDR_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            txtRefFileOTDR.Enabled = chkOTDR.Checked && chkOTDR.Enabled;
        }

        /// <summary>
        /// Keeps JobValidatorInstance.MeasurementInfo free of duplicates, and does nothing when the
        /// list is null. Example: {"FIP"} with checkState true and "OTDR" becomes {"FIP","OTDR"}. A
        /// second identical call leaves it unchanged, and removing a missing name does nothing.
        /// </summary>
        private void UpdateMeasurementInfoList(bool checkState, string measurementType)
        {
            var measurementInfo = JobValidatorInstance.MeasurementInfo;
            if (measurementInfo == null)
            {
                return;
            }

            if (checkState)
            {
                if (!measurementInfo.Contains(measurementType))
                {
                    JobValidatorInstance.MeasurementInfo.Add(measurementType);
                }
            }
            else
            {
                if (measurementInfo.Contains(measurementType))
                {
                    JobValidatorInstance.MeasurementInfo.Remove(measurementType);
                }
            }
        }

        /// <summary>
        /// Button state is refreshed first, from the current check state. SetReference runs
        /// whenever a validator exists and no template is loading, whether the box is checked or
        /// unchecked. Without a validator, the type is forced off and both buttons are disabled,
        /// and the message is suppressed during a template load.
        /// </summary>
        private void SetOtdr(bool templateLoading = false)
        {
            SetOtdrState();
            var validator = JobValidatorFileProcessing.GetValidator("OTDR");
            if (validator != null)
            {
                SetMeasurementValidation(validator, "OTDR");
                if (!templateLoading)
                {
                    SetReference();
                }
            }
            else
            {
                chkOTDR.Checked = false;
                btnOTDRClear.Enabled = btnOTDROpen.Enabled = false;
                if (!templateLoading)
                {
                    MessageBox.Show(mainForm, string.Format(Resources.Message_JobValidatorSupport, "OTDR"),
                                    System.Windows.Forms.Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Example: checked with an empty reference path enables Open and disables Clear. Unchecked
        /// disables both buttons, because the else branch assigns false.
        /// </summary>
        private void SetOtdrState()
        {
            btnOTDROpen.Enabled = chkOTDR.Checked;
            if ( chkOTDR.Checked )
            {
                btnOTDRClear.Enabled = !string.IsNullOrEmpty(txtRefFileOTDR.Text) && chkOTDR.Checked;
            }
            else
            {
                btnOTDRClear.Enabled = chkOTDR.Checked;
            }
            
        }

        /// <summary>
        /// Same rule as SetOtdrState in a single expression. This method and SetFipState do not
        /// look at the checkbox's Enabled property; the EnabledChanged handlers do.
        /// </summary>
        private void SetOlMState()
        {
            btniOLMOpen.Enabled = chkOLM.Checked;
            btniOLMClear.Enabled = chkOLM.Checked && !string.IsNullOrEmpty(txtRefFileiOLM.Text);
        }

        /// <summary>
        /// Mirrors chkOTDR_Click. "iOLM" is the key used both in MeasurementInfo and for
        /// GetValidator.
        /// </summary>
        private void chkOLM_Click(object sender, EventArgs e)
        {
            var olmSelectPrevious = chkOLM.Checked;
            if ( MeasurementTypeCheckCount > 0 )
            {
                SetOlm();
                UpdateMeasurementInfoList(chkOLM.Checked, "iOLM");
            }
            else
            {
                chkOLM.Checked = true;
                MessageBox.Show(mainForm,  Resources.Message_JobComplianceMeasurementTypeUncheck, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (MeasurementTypeCheckCount > 0 && olmSelectPrevious == chkOLM.Checked)
            {
                EnableSaveButton();
            }
            chKWavelengthSeparator.Enabled = IsAllowWavelengthSeparator();
        }

        private void chkOLM_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            txtRefFileiOLM.Enabled = chkOLM.Checked && chkOLM.Enabled;
        }

        /// <summary>
        /// Same flow as SetOtdr for iOLM: refresh buttons, look up the validator, and either apply
        /// validation or force the type off.
        /// </summary>
        private void SetOlm(bool templateLoading = false)
        {
            SetOlMState();
            var validator = JobValidatorFileProcessing.GetValidator("iOLM");
            if (validator != null)
            {
                SetMeasurementValidation(validator, "iOLM");
                if( !templateLoading )
                {
                    SetReference();
                }
            }
            else
            {
                chkOLM.Checked = false;
                btniOLMClear.Enabled = btniOLMOpen.Enabled = false;
                if (!templateLoading)
                {
                    MessageBox.Show(mainForm, string.Format(Resources.Message_JobValidatorSupport, "iOLM"),
                                    System.Windows.Forms.Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Mirrors chkOTDR_Click, but does not update the wavelength separator, because
        /// IsAllowWavelengthSeparator depends only on OTDR and iOLM.
        /// </summary>
        private void chkFIP_Click(object sender, EventArgs e)
        {
            var fipSelectPrevious = chkFIP.Checked;
            if (MeasurementTypeCheckCount > 0)
            {
                SetFip();
                UpdateMeasurementInfoList(chkFIP.Checked, "FIP");
            }
            else
            {
                chkFIP.Checked = true;
                MessageBox.Show(mainForm, Resources.Message_JobComplianceMeasurementTypeUncheck, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (MeasurementTypeCheckCount > 0 && fipSelectPrevious == chkFIP.Checked)
            {
                EnableSaveButton();
            }
        }

        private void chkFIP_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            txtRefFileFIP.Enabled = chkFIP.Checked && chkFIP.Enabled;
        }

        /// <summary>
        /// Re-derives the FIP reference controls when enablement changes. Clear additionally needs
        /// a non-empty reference path.
        /// </summary>
        private void chkFIP_EnabledChanged(object sender, EventArgs e)
        {
            txtRefFileFIP.Enabled = chkFIP.Checked && chkFIP.Enabled;
            btnFIPOpen.Enabled = chkFIP.Checked && chkFIP.Enabled;
            btnFIPClear.Enabled = string.IsNullOrEmpty(txtRefFileFIP.Text) ? false : chkFIP.Checked && chkFIP.Enabled;
        }

        /// <summary>
        /// Same rule as chkFIP_EnabledChanged for OTDR. Example: checked and enabled with an empty
        /// path enables the text box and Open, but not Clear.
        /// </summary>
        private void chkOTDR_EnabledChanged(object sender, EventArgs e)
        {
            txtRefFileOTDR.Enabled = chkOTDR.Checked && chkOTDR.Enabled;
            btnOTDROpen.Enabled = chkOTDR.Checked && chkOTDR.Enabled;
            btnOTDRClear.Enabled = string.IsNullOrEmpty(txtRefFileOTDR.Text) ? false : chkOTDR.Checked && chkOTDR.Enabled;
        }

        private void chkOLM_EnabledChanged(object sender, EventArgs e)
        {
            txtRefFileiOLM.Enabled = chkOLM.Checked && chkOLM.Enabled;
            btniOLMOpen.Enabled = chkOLM.Checked && chkOLM.Enabled;
            btniOLMClear.Enabled = string.IsNullOrEmpty(txtRefFileiOLM.Text) ? false : chkOLM.Checked && chkOLM.Enabled;
        }

        /// <summary>
        /// Same flow as SetOtdr for FIP, keyed by "FIP".
        /// </summary>
        private void SetFip(bool templateLoading = false)
        {
            SetFipState();
            var validator = JobValidatorFileProcessing.GetValidator("FIP");
            if (validator != null)
            {
                SetMeasurementValidation(validator, "FIP");
                if (!templateLoading)
                {
                    SetReference();
                }
            }
            else
            {
                chkFIP.Checked = false;
                btnFIPClear.Enabled = btnFIPOpen.Enabled = false;
                if (!templateLoading)
                {
                    MessageBox.Show(mainForm, string.Format(Resources.Message_JobValidatorSupport, "FIP"),
                                    System.Windows.Forms.Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void SetFipState()
        {
            btnFIPOpen.Enabled = chkFIP.Checked;
            btnFIPClear.Enabled = chkFIP.Checked && !string.IsNullOrEmpty(txtRefFileFIP.Text);
        }

        /// <summary>
        /// Items are identified by Name here, not by their localized Text. Only the CustomField and
        /// Wavelengths items affect other controls. SetDefaultFileName runs after every check
        /// change, and the save button is enabled only for changes made while the list has focus.
        /// </summary>
        private void listViewDocumentation_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (listViewDocumentation.Focused)
            {
                EnableSaveButton();
            }
            switch (e.Item.Name)
            {
                case "CustomField":
                    txtCustomField.Enabled = e.Item.Checked;
                    break;

                case "Wavelengths":
                    chKWavelengthSeparator.Enabled = IsAllowWavelengthSeparator();
                    break;
            }
            SetDefaultFileName();
        }

        private void chKWavelengthSeparator_CheckedChanged(object sender, EventArgs e)
        {
            if ( chKWavelengthSeparator.Focused )
            {
                EnableSaveButton();
            }
        }

        /// <summary>
        /// All three conditions must hold: OTDR or iOLM is checked, the Wavelengths item exists and
        /// is checked, and a separator other than empty or Resources.None is chosen. Example: OTDR
        /// checked, Wavelengths checked and separator "-" returns true; the same with no separator
        /// returns false.
        /// </summary>
        private bool IsAllowWavelengthSeparator()
        {
            if ( ! chkOTDR.Checked && ! chkOLM.Checked )
            {
                return false;
            }
            var wavelengthsItem = GetFileNameField(listViewDocumentation.Items, "Wavelengths");
            if ( wavelengthsItem == null || !wavelengthsItem.Checked )
            {
                return false;
            }

            var separator = GetSeparator();
            if ( string.IsNullOrEmpty(separator) || separator.Equals(Resources.None) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first item whose Name matches exactly, or null when no item matches.
        /// </summary>
        private static ListViewItem GetFileNameField(ListView.ListViewItemCollection listViewItems, String nameOfItem)
        {
            return listViewItems.Cast<ListViewItem>().FirstOrDefault(listViewItem => listViewItem.Name == nameOfItem);
        }

    }
}
