/*
 * Saves the job validator dialog to a template file, loads a template's XML into the form, and
 * manages the OTDR, iOLM and FIP reference files that seed the identification fields. A save
 * starts in btnSave_Click, passes through SaveXml and GetFileName, and reaches WriteDataToXml,
 * which copies the form's state into JobValidatorInstance and hands it to JobValidatorFileHandler.
 * Loading goes the other way: LoadFieldsFromProjectXmlFile reads the file, keeps its
 * identification XML node in identificationNode, fills the form and applies the read-only state.
 * Clearing a reference nulls its field and calls SetReference. SetReference rebuilds the
 * identification fields from the measurements of the checked references, or falls back to
 * identificationNode when none is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Logger;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Customizations;
using Ralsanex.FastReporter.P2PTestSetup;
using Ralsanex.FastReporter.Common.UI.Dialogs;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Tests;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Calc;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.General;
using Ralsanex.FastReporter.HostApplication.Job_Validator;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.TemplateDisplay;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.ContractLayer.Results;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using System.IO;
using System.Xml;
using HostApplicationResources = Ralsanex.FastReporter.HostApplication.Properties.Resources;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    internal sealed partial class JobValidatorForm : BaseForm
    {

        /// <summary>
        /// Full path of the template last loaded successfully; set only after a valid load, and
        /// compared in SaveXml so that saving back to that same file skips the overwrite prompt.
        /// </summary>
        private string loadedTemplatePath;

        /// <summary>
        /// Two gates must pass before anything is written: at least one measurement type must be
        /// checked, and the custom identifier grid must report no errors. The modified flags are
        /// reset only after SaveXml returns, whatever its outcome.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (MeasurementTypeCheckCount > 0)
            {
                if (customAutoIdentiferGrid.ValidateForErrors())
                {
                    SaveXml();
                    ResetFieldModifiedStatus();
                }
                else
                {
                    MessageBox.Show(this, HostApplicationResources.Sequence_Error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
                MessageBox.Show(this, HostApplicationResources.Message_JobComplianceMeasurementTypeUncheck, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// saves job validator
        /// </summary>
        private void SaveXml(bool isOverride = false)
        {
            // A blank or whitespace-only name is refused before any path is built: the first tab
            // is brought forward and the name box is focused so the user can fix it.
            if (txtValidatorProjectname.Text.Trim() == string.Empty)
            {
                stcJobValidator.SelectedTabIndex = 0;
                txtValidatorProjectname.Select();
                MessageBox.Show(mainForm, HostApplicationResources.JobValidator_Blank_ProjectName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Builds the target path from the trimmed name and creates the template folder if it
            // does not exist yet.
            string fileName = GetFileName();

            // The overwrite prompt is skipped for override saves and for a loaded template saved
            // back to its own file, since that is expected. A "No" answer aborts the
            // save and returns focus to the name box.
            if (!isOverride && !(isTemplateLoaded && string.Equals(fileName, loadedTemplatePath, StringComparison.OrdinalIgnoreCase)) && File.Exists(fileName) && MessageBox.Show(mainForm, String.Format(HostApplicationResources.Message_FileExistOverWrite, fileName), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
            {
                txtValidatorProjectname.Select();
                return;
            }
            // The form's settings are copied into JobValidatorInstance only after the name check
            // and the overwrite prompt have passed, so a cancelled save leaves the instance
            // untouched.
            JobValidatorInstance.ProjectName = txtValidatorProjectname.Text.Trim();
            // Checked gives "ReadOnly", unchecked "ReadWrite", as the template file and its readers
            // have it.
            JobValidatorInstance.ProjectAttribute = (chkReadOnly.Checked) ? "ReadOnly" : "ReadWrite";

            // An override save never marks the file read-only, whatever the checkbox shows;
            // otherwise the checkbox decides.
            isReadOnlyFlag = !isOverride && chkReadOnly.Checked;

            bool isCompleted = WriteDataToXml(fileName);

            // On success the dialog closes, unless the main form is already closing. In both cases
            // the file is added to the recent list and remembered as the last selected template,
            // and the main form's recent menu is refreshed. On failure the dialog stays open with
            // focus on the name box.
            if (isCompleted)
            {
                if (!isMainFormClosing)
                {
                    isModified = false;
                    forceClosing = true;
                    Close();
                }
                fastReporterHaServices.GetService<MruManager>().AddRecentJobValidatorTemplateList(fileName);
                Settings.Default.RecentSelectedJobComplianceTemplate = fileName;
                fastReporterHaServices.GetService<MainForm>().UpdateRecentJobComplianceTemplates();
            }
            else
            {
                txtValidatorProjectname.Select();
            }

        }


        /// <summary>
        /// Joins the configured template folder and the trimmed project name. Example: "Job1"
        /// becomes "&lt;folder&gt;/Job1.JCTmpl". A name already ending in ".jctmpl", in any case,
        /// is kept as typed and gets no second extension.
        /// </summary>
        private string GetFileName()
        {
            string fileTemplatePath = fastReporterHaServices.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath;
            if (!Directory.Exists(fileTemplatePath))
            {
                Directory.CreateDirectory(fileTemplatePath);
            }
            // The trimmed project name becomes the file name in the template folder. The extension
            // check ignores case.
            string fileName = fileTemplatePath + Path.DirectorySeparatorChar + txtValidatorProjectname.Text.Trim();

            if (!fileName.EndsWith(".JCTmpl", StringComparison.OrdinalIgnoreCase))
            {
                fileName += ".JCTmpl";
            }

            return fileName;
        }


        /// <summary>
        /// Write all modified data into the XML file
        /// </summary>
        /// <param name="fileName"> name of the xml file</param>
        private bool WriteDataToXml(string fileName)
        {
            // The handler is created first. The two Load calls then copy the custom identifier and
            // file naming settings from the controls into JobValidatorInstance before the save
            // call writes it out.
            try
            {
                var jobValidatorFileHandler = new JobValidatorFileHandler(JobValidatorInstance, chkFIP.Checked);

                LoadCustomIdentifierFields();
                LoadFilenameFields();

                // The second argument is passed as false, and the third is the read-only flag that
                // SaveXml set just before.
                return jobValidatorFileHandler.SaveJobValidatorProjectFile(fileName, false, isReadOnlyFlag);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // File system and access errors show the exception's own message. Any other
                // failure shows the corrupted-template message. Both return false, so SaveXml
                // keeps the dialog open.
                MessageBox.Show(mainForm, ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            catch
            {
                MessageBox.Show(mainForm, HostApplicationResources.Msg_JobValidatorTemplateCorrupted, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }


        /// <summary>
        /// Load all filename fields into the collection used to save XML file
        /// </summary>
        private void LoadFilenameFields()
        {
            // Rebuilds the file naming collection from scratch on every save, so entries removed
            // from the list view do not survive in the instance.
            JobValidatorInstance.JobValidatorFilenameField.IsApplied = chkBoxFileNaming.Checked;

            JobValidatorInstance.JobValidatorFilenameField.FilenameFields = new FieldCollection();

            // Each list view row becomes one FilenameField holding the row key, the shown text, a
            // 1 or 0 check flag and the row position. Example: a checked third row gives (key,
            // text, 1, 2). The saved order therefore follows the order shown in the list.
            foreach (ListViewItem item in listViewDocumentation.Items)
            {
                var name = item.Text;
                var index = item.Index;
                var isChecked = item.Checked == true ? 1 : 0;
                var filenameField = new FilenameField(item.Name, name, isChecked, index);
                JobValidatorInstance.JobValidatorFilenameField.FilenameFields.Add(filenameField);
            }

            JobValidatorInstance.JobValidatorFilenameField.CustomField = txtCustomField.Text.Trim();
            // The separator is stored in a language-neutral form, converted from the combo box
            // text shown in the user's language.
            JobValidatorInstance.JobValidatorFilenameField.Separator = SaveSeparatorInEnglish(cmbBoxSeparator.Text);
            JobValidatorInstance.JobValidatorFilenameField.IncludeWavelengthSeparator = chKWavelengthSeparator.Checked;
        }

        /// <summary>
        /// To save the language as english for other language to special character
        /// </summary>
        /// <param name="text">selected text</param>
        /// <returns>converted text</returns>
        private static string SaveSeparatorInEnglish(string text)
        {
            // The localized "None" entry is stored as the literal "None" and the localized "Space"
            // entry as a single space character. Any other text, such as "-", is stored unchanged.
            if (text.Equals(Resources.None))
            {
                return "None";
            }
            return text.Equals(Resources.Space) ? " " : text;
        }

        /// <summary>
        /// Load all custom identifier fields into the collection used to save XML file
        /// </summary> 
        private void LoadCustomIdentifierFields()
        {
            // Only the first group of the custom identifier groups is saved, so GroupsList must
            // hold at least one group when this runs.
            JobValidatorInstance.JobValidatorCustomIdentifierField.IsApplied =
                checkBoxCustomIdentifiers.Checked;

            JobValidatorInstance.JobValidatorCustomIdentifierField.CustomIdentifier =
                customIdentifiersGroups.GroupsList[0].Fields;

        }

        /// <summary>
        /// close the form
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///   set read only option
        /// </summary>
        private void chkReadOnly_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            // Save is enabled only when the change happens while the pointer is over the checkbox.
            // Changes made from code, such as while a template is loading, therefore do not mark
            // the form as changed.
            if (chkReadOnly.IsMouseOver)
            {
                EnableSaveButton();
            }
        }

        /// <summary>
        /// To open template
        /// </summary>
        private void btnOlmOpen_Click(object sender, EventArgs e)
        {
            // The identifier check-state update runs first, before the validator lookup and the
            // file load. The validator is looked up by its type key, and a missing validator means
            // this measurement type is not supported, so the user is told instead.
            UpdateCustomIdentifierCheckStatDictionary(false, null);
            IMeasurementJobValidator olmValidator = JobValidatorFileProcessing.GetValidator("iOLM");
            if (olmValidator != null)
            {
                LoadReferenceFile(olmValidator, "iOLM");
            }
            else
            {
                MessageBox.Show(mainForm, string.Format(HostApplicationResources.Message_JobValidatorSupport, "iOLM"), Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// clears reference file
        /// </summary>
        private void btnOlmClear_Click(object sender, EventArgs e)
        {
            // Save is enabled, the reference is cleared, and focus returns to the now empty path
            // box.
            EnableSaveButton();
            ClearOlmReference();
            txtRefFileiOLM.Select();
        }

        /// <summary>
        /// The stored reference is dropped even when no validator exists. The button and text box
        /// are reset only when one does. During form closing the unsupported-type message is
        /// suppressed, and the closing flag is passed on to the validator.
        /// </summary>
        private void ClearOlmReference(bool isFormClosing = false)
        {
            IMeasurementJobValidator olmValidator = JobValidatorFileProcessing.GetValidator("iOLM");
            olmReference = null;
            if (olmValidator != null)
            {
                ClearReference(olmValidator, isFormClosing);
                btniOLMClear.Enabled = false;
                txtRefFileiOLM.Clear();
            }
            else
            {
                if (!isFormClosing)
                {
                    MessageBox.Show(mainForm, String.Format(HostApplicationResources.Message_JobValidatorSupport, "iOLM"), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Clears data in a specific reference 
        /// </summary>
        private void ClearReference(IMeasurementJobValidator validator, bool isFormClosing = false)
        {
            // Tolerates a null validator. SetReference then recomputes the identification fields
            // from whichever references remain checked and loaded.
            validator?.ClearReference(isFormClosing);
            SetReference();
        }

        private void txtValidatorProjectName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Save is enabled on every key press, including keys that are then rejected.
            EnableSaveButton();

            // validating special characters for identifiers 
            if (!Utilities.ValidateSpecialCharactersForIdentifiers(e.KeyChar.ToString()))
            {
                // validating for illegal characters in file naming
                if (Path.GetInvalidPathChars().Contains(e.KeyChar) ||
                    Path.GetInvalidFileNameChars().Contains(e.KeyChar))
                {
                    e.Handled = true;
                }
            }

        }

        private void txtValidatorProjectName_MouseHover(object sender, EventArgs e)
        {
            // Shows the whole project name as a tooltip, which helps when the name is longer than
            // the box.
            superTooltip1.SetSuperTooltip(txtValidatorProjectname, new DevComponents.DotNetBar.SuperTooltipInfo(null, null, txtValidatorProjectname.Text, null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
        }

        /// <summary>
        /// Project name test-box text changed 
        /// removes invalid chatacters to clipboard copy
        /// </summary>
        private void txtValidatorProjectName_TextChanged(object sender, EventArgs e)
        {
            // The stripping runs only while the clipboard holds text, which covers pasted input
            // that key filtering never sees. With an empty or non-text clipboard the typed text is
            // left as is.
            var iData = Clipboard.GetDataObject();
            if (iData == null || !iData.GetDataPresent(DataFormats.Text) || !Clipboard.ContainsText())
            {
                return;
            }
            // The listed characters are / \ " : * ? < > | .
            var invalidList = "/\\\\\":*?<>|".ToCharArray();
            // The name is replaced with the cleaned text, with the listed characters removed.
            txtValidatorProjectname.Text = Utilities.RemoveInvalidCharactersFromString(txtValidatorProjectname.Text, invalidList);
        }

        /// <summary>
        /// clears reference file
        /// </summary>
        private void btnOTDRClear_Click(object sender, EventArgs e)
        {
            // Same steps as the iOLM clear: enable Save, clear the OTDR reference, and refocus its
            // path box.
            EnableSaveButton();
            ClearOtdrReference();
            txtRefFileOTDR.Select();
        }

        private void ClearOtdrReference(bool isFormClosing = false)
        {
            // Follows the same pattern as ClearOlmReference, using the "OTDR" validator key and
            // the OTDR reference field and controls.
            IMeasurementJobValidator otdrValidator = JobValidatorFileProcessing.GetValidator("OTDR");
            otdrReferenceFile = null;
            if (otdrValidator != null)
            {
                ClearReference(otdrValidator, isFormClosing);
                btnOTDRClear.Enabled = false;
                txtRefFileOTDR.Clear();
            }
            else
            {
                if (!isFormClosing)
                {
                    MessageBox.Show(mainForm, string.Format(HostApplicationResources.Message_JobValidatorSupport, "OTDR"), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// clears reference file
        /// </summary>
        private void btnFIPClear_Click(object sender, EventArgs e)
        {
            // Same steps as the other clear buttons, applied to the FIP reference.
            EnableSaveButton();
            ClearFipReference();
            txtRefFileFIP.Select();
        }

        /// <summary>
        /// clears FIP reference file
        /// </summary>
        private void ClearFipReference(bool isFormClosing = false)
        {
            // Follows the same pattern as ClearOlmReference, using the "FIP" validator key and the
            // FIP reference field and controls.
            IMeasurementJobValidator fipValidator = JobValidatorFileProcessing.GetValidator("FIP");
            fipReference = null;
            if (fipValidator != null)
            {
                ClearReference(fipValidator, isFormClosing);
                btnFIPClear.Enabled = false;
                txtRefFileFIP.Clear();
            }
            else
            {
                if (!isFormClosing)
                {
                    MessageBox.Show(mainForm, string.Format(HostApplicationResources.Message_JobValidatorSupport, "FIP"), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// To open template
        /// </summary>
        private void btnFIPOpen_Click(object sender, EventArgs e)
        {
            // Mirrors btnOlmOpen_Click for the "FIP" validator key.
            UpdateCustomIdentifierCheckStatDictionary(false, null);
            IMeasurementJobValidator fipValidator = JobValidatorFileProcessing.GetValidator("FIP");
            if (fipValidator != null)
            {
                LoadReferenceFile(fipValidator, "FIP");
            }
            else
            {
                MessageBox.Show(mainForm, string.Format(HostApplicationResources.Message_JobValidatorSupport, "FIP"), Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Function for setting reference
        /// </summary>
        private void SetReference()
        {
            // A reference counts only when its type is checked and its file is loaded. Example: an
            // OTDR file that is loaded while chkOTDR is unchecked does not count.
            if ((chkOTDR.Checked && otdrReferenceFile != null) ||
                (chkOLM.Checked && olmReference != null) ||
                (chkFIP.Checked && fipReference != null))
            {
                GetListOfReferenceFilesAndMeasurements();
                // When measurements are found, the custom identifiers and the general
                // identification groups are rebuilt from them, and the comments are merged in
                // last. When none are found, both sections are cleared.
                if (refFileMeasurements.Count > 0)
                {
                    InitializeCustomIdentifiersFields(refFileMeasurements);
                    BuildGeneralIdentificationGroups();
                    FillGeneralIdentificationGroups(refFileMeasurements);
                    SetGeneralIdentificationFields();
                    FillCommentSection();
                }
                else
                {
                    ClearGeneralIdentificationFields();
                    ClearCustomIdentifier();
                }
            }
            else
            {
                // if no reference file is present
                ClearGeneralIdentificationFields();
                // With no usable reference, the fields are cleared and then refilled from the
                // identification XML kept from the loaded template, if there is one. Without a
                // template the fields stay empty.
                ClearCustomIdentifier();
                if (identificationNode != null)
                {
                    ReadIdentificationNode();
                    DisplayGeneralIdentificationFields();
                    FillCustomIdentifierCollection(JobValidatorInstance.JobValidatorCustomIdentifierField.CustomIdentifier, true);
                }
            }
        }

        /// <summary>
        /// Reads the general fields first, then the custom identifier list, both from the node
        /// stored at load time.
        /// </summary>
        private void ReadIdentificationNode()
        {
            ReadGeneralInformation(identificationNode);
            ReadIdentificationInformation(identificationNode);
        }

        /// <summary>
        /// Reading identification information
        /// </summary>
        /// <param name="parentNode"> Parent node to be read</param>
        private void ReadIdentificationInformation(XmlNode parentNode)
        {
            // When the template has no CustomIDList element, the current identifiers are left
            // untouched. Otherwise they are cleared before being read again.
            var identificationNode = parentNode.SelectSingleNode("CustomIDList");

            if (identificationNode == null)
            {
                return;
            }

            JobValidatorInstance.JobValidatorCustomIdentifierField.CustomIdentifier.Clear();

            ReadCustomIdentifier(identificationNode);
        }

        /// <summary>
        /// Reading custom identifier 
        /// </summary>
        /// <param name="parentNode">Parent node to be read</param>
        private void ReadCustomIdentifier(XmlNode parentNode)
        {
            var customNodes = parentNode.SelectNodes("CustomID");

            if (customNodes != null)
            {
                ReadCustomIdentifierNodes(customNodes);
            }
        }

        /// <summary>
        /// Appends one field per CustomID node, then pads the list up to five entries with disabled
        /// placeholders named by their position. Example: three nodes read give placeholders
        /// "Identifiers3" and "Identifiers4". Each placeholder has value "None", range 1 to 99 and
        /// step 1. The padded list then becomes the instance's identifier list.
        /// </summary>
        private void ReadCustomIdentifierNodes(XmlNodeList customIdentifierNode)
        {
            foreach (XmlNode node in customIdentifierNode)
            {
                customIdentifier.Add(GetCustomIdentifierFieldFromXmlNode(node));
            }

            if (customIdentifier.Count < 5)
            {
                for (var i = customIdentifier.Count; i < 5; i++)
                {
                    string identifierName = "Identifiers" + i;

                    var cusIdentifier = new CustomIdentifierField(identifierName, "None", string.Empty, false, 1, 99, 1, true, false)
                    {
                        MaximumSupportedCharacters = 25
                    };
                    customIdentifier.Add(cusIdentifier);
                }
            }
            JobValidatorInstance.JobValidatorCustomIdentifierField.CustomIdentifier = customIdentifier;
        }
        
        /// <summary>
        /// Get the custom identifier field for an xml node
        /// </summary>
        /// <param name="node">Xml node to be read</param>
        /// <returns>Corresponding field object</returns>
        private static Field GetCustomIdentifierFieldFromXmlNode(XmlNode node)
        {
            // Each child element read here must be present: indexing a missing element returns
            // null, and reading its text then throws. The Validate, AutoIncrement and
            // IncrementStep texts must also parse, or the Convert calls throw. The field is named
            // from the Level text, so level "2" gives "Identifiers2".
            var identifierStatus = Convert.ToBoolean(node["Validate"].InnerText);
            var identifierName = "Identifiers" + node["Level"].InnerText;
            var customField = node["Name"].InnerText;
            var fieldValue = node["Value"].InnerText;
            var autoIncrement = Convert.ToBoolean(node["AutoIncrement"].InnerText);
            var incrementStart = node["IncrementStart"].InnerText;
            var incrementStop = node["IncrementStop"].InnerText;
            var incrementStep = Convert.ToInt32(node["IncrementStep"].InnerText);
            
            // The Validate flag and the AutoIncrement flag are each passed twice to the
            // constructor, and every read field gets the same 25-character limit as the
            // placeholders.
            var field = new CustomIdentifierField(identifierName, customField, fieldValue, autoIncrement, incrementStart, incrementStop, incrementStep, identifierStatus, autoIncrement, identifierStatus)
                {
                    MaximumSupportedCharacters = 25
                };
            return field;
        }

        /// <summary>
        /// Reading genaral field information
        /// </summary>
        /// <param name="parentNode"> Parent node to be read</param>
        /// /// <param name="readAll">Flag to say if all fields are to be read</param>
        private void ReadGeneralInformation(XmlNode parentNode, bool readAll = true)
        {
            var generalNode = parentNode.SelectSingleNode("GeneralInformation");
            if (generalNode == null)
            {
                return;
            }

            // This test passes whenever a Validate node exists. TryParse then accepts "true" or
            // "false" in any case and leaves the checkbox unchanged for any other text.
            var validationFlagNode = generalNode.SelectSingleNode("Validate");
            if (validationFlagNode?.InnerText.Trim() != null)
            {
                if (bool.TryParse(validationFlagNode.InnerText.Trim(), out var validationFlagStatus))
                {
                    chkBoxGeneralIdentification.Checked = validationFlagStatus;
                }
            }

            // Each of the five general fields is filled only if its element exists, so a template
            // missing, for example, OperatorB keeps the current OperatorB field.
            var jobIdNode = generalNode.SelectSingleNode("JobID");
            if (jobIdNode != null)
            {
                FillGeneralIdentificationByNode(jobIdNode, JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId, readAll);
            }

            var customerNode = generalNode.SelectSingleNode("Customer");
            if (customerNode != null)
            {
                FillGeneralIdentificationByNode(customerNode, JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer, readAll);
            }

            var companyNode = generalNode.SelectSingleNode("Company");
            if (companyNode != null)
            {
                FillGeneralIdentificationByNode(companyNode, JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company, readAll);
            }

            var operatorANode = generalNode.SelectSingleNode("OperatorA");
            if (operatorANode != null)
            {
                FillGeneralIdentificationByNode(operatorANode, JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA, readAll);
            }

            var operatorBNode = generalNode.SelectSingleNode("OperatorB");
            if (operatorBNode != null)
            {
                FillGeneralIdentificationByNode(operatorBNode, JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB, readAll);
            }

            // Without a Comments element the method returns here and ExactMatch keeps its previous
            // value. With one, ExactMatch is true only for the text "true" in any case; a missing
            // or other IsExactMatch value makes it false.
            var comments = generalNode.SelectSingleNode("Comments");
            if (comments == null)
            {
                return;
            }

            var commentExactMatch = comments.SelectSingleNode("IsExactMatch");
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.ExactMatch = (commentExactMatch?.InnerText.Trim().ToLower()) == "true";
            FillGeneralIdentificationByNode(comments, JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments, readAll);
        }


        /// <summary>
        /// With readAll false only the Validate flag is read, and the stored values are kept. With
        /// readAll true, a non-blank Value replaces the value list with that single trimmed entry
        /// and makes it the display value. A blank or missing Value keeps the old values.
        /// </summary>
        private static void FillGeneralIdentificationByNode(XmlNode fieldNode, JobValidatorField field, bool readAll)
        {
            if (readAll)
            {
                var valueNode = fieldNode.SelectSingleNode("Value");
                if (valueNode != null && valueNode.InnerText.Trim() != string.Empty)
                {
                    field.Values.Clear();
                    field.Values.Add(valueNode.InnerText.Trim());
                    field.DisplayValue = valueNode.InnerText.Trim();
                }
            }

            // A missing, blank or unparsable Validate leaves the field's current flag unchanged.
            var validationFlagNode = fieldNode.SelectSingleNode("Validate");
            if (validationFlagNode == null || validationFlagNode.InnerText.Trim() == string.Empty)
            {
                return;
            }

            if (bool.TryParse(validationFlagNode.InnerText.Trim(), out var flag))
            {
                field.Validate = flag;
            }
        }

        /// <summary>
        /// Collects the additional-information groups and adds each non-empty comment to the
        /// comment values once, skipping duplicates. The first stored value becomes the display
        /// value if none is set yet.
        /// </summary>
        private void FillCommentSection()
        {
            var groups = new GroupCollection();

            foreach (var item in additionalInfoGroups.GroupsList.Where(item => item.Name == Resources.AdditionalInformation))
            {
                groups.Add(item);
            }

            foreach (var group in groups)
            {
                if (group != null)
                {
                    var value = group.Fields["Comments"].DisplayValue;

                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!(JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.Values.Contains(value)))
                        {
                            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.Values.Add(value);
                            if (string.IsNullOrEmpty(JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.DisplayValue))
                            {
                                JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.DisplayValue =
                                    JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.Values[0];
                            }
                        }
                    }
                }
                // The comment box is refreshed after each group. When no group matches, it is not
                // refreshed at all.
                DisplayCommentField();
            }
        }

        /// <summary>
        /// Display comments field at the end
        /// </summary>
        private void DisplayCommentField()
        {
            // Pushes both the value list and the display text to the comment box.
            if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments == null)
            {
                return;
            }
            jvCommentBox.ComboBoxValues = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.Values;
            jvCommentBox.DisplayText = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.DisplayValue;
        }

        /// <summary>
        /// Read information only for checked referenece files
        /// </summary>
        private void GetListOfReferenceFilesAndMeasurements()
        {
            // Builds a fresh list with at most one measurement per checked and loaded reference,
            // in the order OTDR, iOLM, FIP.
            refFileMeasurements = new List<IMeasurement>();
            if (otdrReferenceFile != null && chkOTDR.Checked)
            {
                var measurement =
                    otdrReferenceFile.Measurements.Find(
                        measure => measure.Direction == MeasurementDirection.Bidir);

                // if no average measurement is found, use the first measurement as the default measurement
                if (measurement == null)
                {
                    // Each reference used here must hold at least one measurement, since index 0
                    // is read without a count check.
                    measurement = otdrReferenceFile.Measurements[0];
                }
                refFileMeasurements.Add(measurement);
            }
            if (olmReference != null && chkOLM.Checked)
            {
                refFileMeasurements.Add(olmReference.Measurements[0]);
            }

            if (fipReference != null && chkFIP.Checked)
            {
                refFileMeasurements.Add(fipReference.Measurements[0]);
            }
        }

        /// <summary>
        /// Set file naming fields to add into the filename layout when reference has been form
        /// </summary>
        private void SetFileNamingFields()
        {
            // Refreshes the reference measurement list first, then refills the naming list view
            // with its defaults and applies the default rename settings.
            GetListOfReferenceFilesAndMeasurements();
            listViewDocumentation.Items.Clear();
            CommonMethods.FillFileNamingListboxForJobValidator(listViewDocumentation);
            DefaultSettingsForFileRename();
        }

        /// <summary>
        /// Clear General Identification Fields
        /// </summary>
        private void ClearGeneralIdentificationFields()
        {
            // Empties the five general identification combo boxes and the comment box, then gives
            // the instance a new empty field for each.
            jvcJobID.ComboTextBoxJobValues = new List<string>();
            jvcCustomer.ComboTextBoxJobValues = new List<string>();
            jvcCompany.ComboTextBoxJobValues = new List<string>();
            jvcOperatorA.ComboTextBoxJobValues = new List<string>();
            jvcOperatorB.ComboTextBoxJobValues = new List<string>();

            // For Comments
            jvCommentBox.ComboBoxValues = new List<string>();
            jvCommentBox.DisplayText = string.Empty;

            // The exact-match choice is kept across the reset, so clearing values does not change
            // how comments are matched. The new comment field starts with validation on.
            var commentExactMatchFlag = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.ExactMatch;

            var jobIdField = new JobValidatorField();

            JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId = jobIdField;

            var customerField = new JobValidatorField();

            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer = customerField;

            var companyField = new JobValidatorField();

            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company = companyField;

            var operatorAField = new JobValidatorField();

            JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA = operatorAField;

            var operatorBField = new JobValidatorField();

            JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB = operatorBField;

            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments = new JobValidatorCommentFields
            {
                Values = new List<string>(),
                Validate = true,
                ExactMatch = commentExactMatchFlag
            };
        }

        /// <summary>
        /// Loading data from the xml to the groups
        /// </summary>
        /// <param name="path">File path of the job validator</param>
        private void LoadFieldsFromProjectXmlFile(string path)
        {
            // The identification node and the measurement type list are taken from the handler
            // even when the template proves invalid. Only the form filling below is skipped in
            // that case.
            var jobValidatorFileHandler = new JobValidatorFileHandler(JobValidatorInstance, chkFIP.Checked);

            IsValidTemplate = jobValidatorFileHandler.LoadProjectFile(path);
            identificationNode = jobValidatorFileHandler.GetIdentificationNode();
            defaultMeasurementInfoList = new List<string>(jobValidatorFileHandler.GetMeasurementTypeList());

            if (!IsValidTemplate)
            {
                return;
            }

            // The project name box shows the file name without its extension, for example "Job1"
            // for "Job1.JCTmpl".
            string fileName = Path.GetFileNameWithoutExtension(path);
            txtValidatorProjectname.Text = fileName;
            // Recorded here so that SaveXml treats a save back to this file as expected and does
            // not prompt.
            loadedTemplatePath = path;

            // The sections are filled in tab order. Read-only is applied last, so it also covers
            // the controls that the fills above have just set.
            FillGeneralFields();

            FillGeneralIdentificationFields();

            FillCustomIdentifierFields();

            FillFilenameFields();

            FillMeasurementInfo(JobValidatorInstance.MeasurementInfo, true);

            setReadOnly(isReadOnlyFlag);
        }

        /// <summary>
        /// Applies read-only by disabling the section checkboxes, the default buttons, the
        /// measurement type checkboxes and the read-only checkbox itself.
        /// </summary>
        private void setReadOnly(bool isReadOnly)
        {
            // These handlers are removed before being added, so each stays subscribed once
            // however often this is called.
            chkBoxGeneralIdentification.EnabledChanged -= chkBoxGeneralIdentification_CheckedChanged;
            checkBoxCustomIdentifiers.EnabledChanged -= checkBoxCustomIdentifiers_CheckedChanged;
            chkBoxFileNaming.EnabledChanged -= chkBoxFileNaming_CheckedChanged;
            chkOTDR.EnabledChanged -= chkOTDR_EnabledChanged;
            chkOLM.EnabledChanged -= chkOLM_EnabledChanged;
            chkFIP.EnabledChanged -= chkFIP_EnabledChanged;
            chkBoxGeneralIdentification.EnabledChanged += chkBoxGeneralIdentification_CheckedChanged;
            checkBoxCustomIdentifiers.EnabledChanged += checkBoxCustomIdentifiers_CheckedChanged;
            chkBoxFileNaming.EnabledChanged += chkBoxFileNaming_CheckedChanged;
            chkOTDR.EnabledChanged += chkOTDR_EnabledChanged;
            chkOLM.EnabledChanged += chkOLM_EnabledChanged;
            chkFIP.EnabledChanged += chkFIP_EnabledChanged;

            chkBoxGeneralIdentification.Enabled = !isReadOnly;
            checkBoxCustomIdentifiers.Enabled = !isReadOnly;
            chkBoxFileNaming.Enabled = !isReadOnly;
            // The general identification controls are enabled only when their checkbox is both
            // checked and enabled, so read-only turns them off even if the section is checked.
            ChangeGeneralIdentificationEnableState(chkBoxGeneralIdentification.Checked && chkBoxGeneralIdentification.Enabled);

            btndefaultCustomIdentifiers.Enabled = !isReadOnly;
            btnDefaultGeneralIdentification.Enabled = !isReadOnly;
            btnDefaultFileNaming.Enabled = !isReadOnly;
            btnDefault_MeasurementSelection.Enabled = !isReadOnly;
            chkReadOnly.Enabled = !isReadOnly;
            chkFIP.Enabled = !isReadOnly;
            chkOTDR.Enabled = !isReadOnly;
            chkOLM.Enabled = !isReadOnly;
            chkDuplicateMeasurement.Enabled = !isReadOnly;

            // Scrolls the panel back to the top, and enables and edits the custom identifier grid
            // only when its section is both checked and enabled.
            tableLayoutPanel2.VerticalScroll.Value = 0;
            customAutoIdentiferGrid.Enabled = checkBoxCustomIdentifiers.Checked && checkBoxCustomIdentifiers.Enabled;
            customAutoIdentiferGrid.ReadOnlyCustomGrid(checkBoxCustomIdentifiers.Checked && checkBoxCustomIdentifiers.Enabled);

            // Open buttons are changed only for checked measurement types. Buttons of unchecked
            // types keep whatever state they already had.
            if (chkOTDR.Checked)
            {
                btnOTDROpen.Enabled = !isReadOnly;
            }
            if (chkOLM.Checked)
            {
                btniOLMOpen.Enabled = !isReadOnly;
            }
            if (chkFIP.Checked)
            {
                btnFIPOpen.Enabled = !isReadOnly;
            }

            // Cleared last, after every state change above, so the dialog starts out as
            // unmodified.
            isModified = false;
        }
    }
}
