/*
 * Resets the job-validator dialog, loads it from a template file and fills it from measurements. A
 * reset goes through `InitJobValidator`, which creates a fresh `JobValidatorInstance`, and then
 * asks each available plug validator to restore its defaults. Loading a template runs the same
 * reset first, then reads the project XML. Reference files follow one path: a plug validator's
 * `SetReference`, then `DisplayFileName`, which keeps the file per measurement type.
 * Identification values go from measurement groups into `identificationGroups`, are merged into
 * distinct lists on `JobValidatorInstance`, and are pushed to the combo controls by
 * `DisplayGeneralIdentificationFields`.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Components;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Services;
using Microsoft.ApplicationInsights.DataContracts;
using Ralsanex.FastReporter.HostApplication.PreferencesModeAndSettings;
using Ralsanex.FastReporter.HostApplication.Via.Platform;
using Ralsanex.FastReporter.Common.Configuration;
using System.Xml;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.Common.UI;
using Font = System.Drawing.Font;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using DevComponents.WinForms.Drawing;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    partial class JobValidatorForm
    {
        #region Private methods

        /// <summary>
        /// Each label is the localized resource text plus a colon, read at each call, so the labels
        /// follow whatever resource culture is current when this runs.
        /// </summary>
        private void UpdateTextCheckBoxLabelText()
        {
            jvcCompany.CheckBoxLabelControlText = $@"{Resources.Company}:";
            jvcCustomer.CheckBoxLabelControlText = $@"{Resources.Customer}:";
            jvcJobID.CheckBoxLabelControlText = $@"{Resources.JobID}:";
            jvcOperatorA.CheckBoxLabelControlText = $@"{Resources.OperatorA}:";
            jvcOperatorB.CheckBoxLabelControlText = $@"{Resources.OperatorB}:";
            jvCommentsCheckBox.CheckBoxLabelControlText = $@"{Resources.Comments}:";
        }

        /// <summary>
        /// Returns the dialog to a blank state. `InitJobValidator` runs first, then the
        /// general-identification fields are cleared, the option check boxes take their defaults
        /// (general identification and custom identifiers on; file naming, duplicate measurement
        /// and read-only off), and each plug validator that exists is asked to `SetDefault`.
        /// </summary>
        internal void UpdateJobValidator()
        {
            InitJobValidator();

            identificationNode = null;
            UpdateCheckStatusGenIdField();
            ClearGeneralIdentificationFields();

            chkBoxFileNaming.Checked = false;

            chkBoxGeneralIdentification.Checked = true;

            chkDuplicateMeasurement.Checked = false;
            checkBoxCustomIdentifiers.Checked = true;

            chkReadOnly.Checked = false;
            // Called directly because assigning `false` to a check box that is already unchecked
            // raises no `CheckedChanged` event, so the read-only state would otherwise not be
            // reapplied.
            setReadOnly(false);
            // `GetValidator` can return null when no plug serves that measurement type, so each
            // `SetDefault` call is guarded and missing types are skipped.
            IMeasurementJobValidator validatorOtdr = JobValidatorFileProcessing.GetValidator("OTDR");
            if (validatorOtdr != null)
            {
                validatorOtdr.SetDefault();
            }

            IMeasurementJobValidator validatorOlm = JobValidatorFileProcessing.GetValidator("iOLM");
            if (validatorOlm != null)
            {
                validatorOlm.SetDefault();
            }

            IMeasurementJobValidator validatorFip = JobValidatorFileProcessing.GetValidator("FIP");
            if (validatorFip != null)
            {
                validatorFip.SetDefault();
            }

            // Cleared after all the control changes above, so the reset leaves the form
            // unmodified.
            isModified = false;
            isMainFormClosing = false;
        }

        /// <summary>
        /// Shared reset used by both `UpdateJobValidator` overloads. It replaces
        /// `JobValidatorInstance`, sets the OTDR and iOLM check boxes to whether their validators
        /// exist, leaves FIP unchecked, and refreshes the dependent sections. It marks the template
        /// as valid but not loaded, warns when no validator is available at all, and reopens the
        /// first tab.
        /// </summary>
        private void InitJobValidator()
        {
            JobValidatorInstance = new JobValidator();

            // Initialize hidden project name text box
            txtValidatorProjectname.Text = string.Empty;
            // `UpdateJobValidator(string)` collapses this box to width 0 after handing its width
            // to `lblName`, so the width is restored here from the label before the box is used
            // again.
            if (txtValidatorProjectname.Width == 0)
            {
                txtValidatorProjectname.Width = lblName.Width;
            }
            lblName.Visible = false;

            // Checkboxes
            // --> OTDR
            IMeasurementJobValidator validatorOtdr = JobValidatorFileProcessing.GetValidator("OTDR");
            // Checked exactly when a validator for the type exists; for FIP the check box is
            // always cleared, whatever validators exist.
            chkOTDR.Checked = validatorOtdr != null;

            // --> iOLM
            IMeasurementJobValidator validatorOlm = JobValidatorFileProcessing.GetValidator("iOLM");
            chkOLM.Checked = validatorOlm != null;

            // --> FIP
            chkFIP.Checked = false;

            lblName.Visible = false;

            // Set states for checkboxes
            SetOtdrState();
            SetOlMState();
            SetFipState();

            // Runs after the check boxes and their states are set, so each measurement type's info
            // list follows the check state just chosen.
            UpdateMeasurementInfoList(chkOTDR.Checked, "OTDR");
            UpdateMeasurementInfoList(chkOLM.Checked, "iOLM");
            UpdateMeasurementInfoList(chkFIP.Checked, "FIP");

            // Update Custom identifiers (OTDR)
            SetInitializeCustomIdentifiers();

            SetFilenameFieldsState(false);

            SetFileNamingFields();

            SetCommentSection();

            // `UpdateJobValidator(string)` sets `isTemplateLoaded` to true after a load, and sets
            // `IsValidTemplate` to false when the template file is missing.
            IsValidTemplate = true;
            isTemplateLoaded = false;

            IMeasurementJobValidator validatorFip = JobValidatorFileProcessing.GetValidator("FIP");
            // The message appears only when none of the three types has a validator;
            // `IsPlugSupported` is only ever set to false in this method.
            if (validatorOtdr == null && validatorOlm == null && validatorFip == null)
            {
                MessageBox.Show(mainForm, HostApplication.Properties.Resources.Message_RequiredPlugIsNotSupported, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                IsPlugSupported = false;
            }

            // Always open the first tab
            stcJobValidator.SelectedTab = stiGeneral;
            // Removing index 0 until the collection is empty collects the tabs in their existing
            // order, so re-adding them rebuilds the tab strip with the same items in the same
            // sequence.
            List<BaseItem> tabs = new List<BaseItem>();
            while (stcJobValidator.Tabs.Count > 0)
            {
                tabs.Add(stcJobValidator.Tabs[0]);
                stcJobValidator.Tabs.RemoveAt(0);
            }
            foreach (BaseItem tab in tabs)
            {
                stcJobValidator.Tabs.Add(tab);
            }

            forceClosing = false;
            isModified = false;
            isMainFormClosing = false;
        }

        /// <summary>
        /// Ignores senders that are not a `ComboBoxEx`. Otherwise the combo text is stored as the
        /// `Comments` display value and then copied back to the comment box, so the model and the
        /// control show the same text.
        /// </summary>
        private void JvCommentBox_ComboSelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBoxJobValidator = sender as ComboBoxEx;
            if (comboBoxJobValidator == null)
            {
                return;
            }
            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.DisplayValue = comboBoxJobValidator.Text;
            jvCommentBox.DisplayText = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.DisplayValue;
        }

        /// <summary>
        /// Updates the job validator.
        /// </summary>
        /// <param name="templatePath">The template path.</param>
        internal void UpdateJobValidator(string templatePath)
        {
            // Returns before `InitJobValidator`, so a missing template leaves the current form
            // contents untouched and only marks the template invalid.
            if (!File.Exists(templatePath))
            {
                MessageBox.Show(mainForm, HostApplication.Properties.Resources.Message_JobComplianceTemplateNotFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                IsValidTemplate = false;
                return;
            }

            InitJobValidator();

            // Store the last used path
            HostApplication.Properties.Settings.Default.JobValidatorProjectFilePath = Path.GetDirectoryName(templatePath);

            // The name trimming below reads `txtValidatorProjectname.Text` after this load.
            LoadFieldsFromProjectXmlFile(templatePath);
            
            // Assisting if user selected long file name
            var textName = txtValidatorProjectname.Text;
            // Drops one character at a time from the end until the rendered text fits the box
            // width. For example, a name three characters too wide loses three characters. The box
            // width is valid here because `InitJobValidator` just restored it.
            while (TextRenderer.MeasureText(textName, txtValidatorProjectname.Font).Width > txtValidatorProjectname.Width)
            {
                textName = textName.Substring(0, textName.Length - 1);
            }
            // The trimmed name is shown in the label, the full name goes into its tooltip, and the
            // label takes over the box's width while the box collapses to 0.
            lblName.Visible = true;
            lblName.Text = textName;
            lblName.Tooltip = txtValidatorProjectname.Text;
            lblName.Width = txtValidatorProjectname.Width;
            txtValidatorProjectname.Width = 0;

            // Save starts disabled right after a load; edits enable it again through
            // `EnableSaveButton`.
            btnSave.Enabled = false;
            isTemplateLoaded = true;
        }

        /// <summary>
        /// Sets the form size.
        /// </summary>
        private void SetFormSize()
        {
            // Layout changes apply only on a physical PC. Sizes and the Cancel location come from
            // the form's resources, and each is applied only if that resource exists. Save As goes
            // 5 px left of Cancel and Save 5 px left of Save As, both at y = 561. For example,
            // Cancel at X = 600 with Save As 90 wide gives 505; a Save button 75 wide then lands
            // at 425.
            if (PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                ComponentResourceManager rm = new ComponentResourceManager(typeof (JobValidatorForm));

                //Set PC client size
                object clientSize = rm.GetObject("JobValidatorFormPCClientSize");
                if (clientSize != null)
                {
                    ClientSize = (Size) clientSize;
                }

                //Set PC stcJobValidator size
                clientSize = rm.GetObject("stcJobValidatorPCSize");
                if (clientSize != null)
                {
                    stcJobValidator.Size = (Size) clientSize;
                }

                //Set PC btnCancel Location
                object location = rm.GetObject("btnCancelPCLocation");
                if (location != null)
                {
                    btnCancel.Location = (Point) location;
                }

                //Set PC btnSaveAs Location
                int width = btnCancel.Location.X - btnSaveAs.Width - 5;
                btnSaveAs.Location = new Point(width, 561);

                //Set PC btnSave Location
                width = btnSaveAs.Location.X - btnSave.Width - 5;
                btnSave.Location = new Point(width, 561);

                //Set PC stcJobValidator Location
                stcJobValidator.Location = new Point(25, 12);
                // If `comboItem6`'s text is wider than the comments drop-down, the drop-down is
                // widened to that width plus 10 px.
                int textLength = TextRenderer.MeasureText(comboItem6.Text, this.Font).Width;
                if (textLength > jbCommentsComboBox.DropDownWidth)
                {
                    jbCommentsComboBox.DropDownWidth = textLength + 10;
                }
            }
        }

        private void SetCommentSection()
        {
            // Index 0 is the option that `DisplayGeneralIdentificationFields` selects when the
            // comment is not an exact match; index 1 is the exact-match option.
            jbCommentsComboBox.SelectedIndex = 0;
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // The style bit is OR-ed into the base extended style, so all other base styles
                // are kept; with this style, Windows paints the window and its child controls
                // together with double buffering.
                CreateParams creatParams = base.CreateParams;
                //Updating Extended Style with WS_EX_COMPOSITED 
                creatParams.ExStyle |= 0x02000000; // to fix flickering issues with control read/only and JobValidation
                return creatParams;
            }
        }

        /// <summary>
        /// Casts each plug to `IUiPlugService`, so every plug in `plugManager.Plugs` must implement
        /// it or the cast throws. `FieldModified` is subscribed before the null checks, so a tab
        /// with no panel or item still enables Save on edits. A tab is added to the control only
        /// when both its panel and its item are present, and it goes after the existing tabs.
        /// </summary>
        private void GetSuperTabItems()
        {
            foreach (IPlugService service in plugManager.Plugs)
            {
                SuperTabInfo superTabInfo = ((IUiPlugService)service).ViewControllerServices.GetSuperTab();
                if (superTabInfo != null)
                {
                    superTabInfo.FieldModified += Tab_FieldModified;

                    SuperTabItem tabItem = superTabInfo.SuperTabItem;
                    SuperTabControlPanel controlPanel = superTabInfo.SuperTabControlPanel;

                    if (controlPanel == null) continue;
                    controlPanel.TabItem = tabItem;
                    if (tabItem == null) continue;

                    tabItem.AttachedControl = controlPanel;
                    stcJobValidator.Controls.Add(controlPanel);

                    stcJobValidator.Tabs.AddRange(new BaseItem[] { tabItem });
                }
            }
        }

        /// <summary>
        /// Handles the FieldModified event of a plug tab.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Tab_FieldModified(object sender, EventArgs e)
        {
            // Any field edit on a plug tab enables Save.
            EnableSaveButton();
        }

        /// <summary>
        /// Handles the Click event of the btnOTDROpen control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOTDROpen_Click(object sender, EventArgs e)
        {
            // Records the current applied state of each custom identifier before the reference
            // file is loaded (non-default mode).
            UpdateCustomIdentifierCheckStatDictionary(false, null);

            IMeasurementJobValidator validator = JobValidatorFileProcessing.GetValidator("OTDR");
            if (validator != null)
            {
                LoadReferenceFile(validator, "OTDR");
            }
            else
            {
                // The type name fills the format placeholder of the support message.
                MessageBox.Show(mainForm,
                    string.Format(HostApplication.Properties.Resources.Message_JobValidatorSupport, "OTDR"),
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rebuilds the dictionary from scratch on each call. In default mode with an XML list, the
        /// key is "Identifiers" plus the `Level` text, and items without a `Level` or with an empty
        /// one are skipped. Default mode without a list marks the first two fields of the first
        /// group true and the rest false (4 fields give true, true, false, false). Non-default mode
        /// copies `IsApplied` from each `CustomIdentifierField` in the first group. A repeated key
        /// makes `Dictionary.Add` throw.
        /// </summary>
        private void UpdateCustomIdentifierCheckStatDictionary(bool isDefaultCall, XmlNodeList customIdList)
        {
            customIdentifierCheckStats = new Dictionary<string, bool>();
            if (isDefaultCall)
            {
                if (customIdList != null)
                {
                    foreach (XmlNode item in customIdList)
                    {
                        XmlNode node = item.SelectSingleNode("Level");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            string key = "Identifiers" + node.InnerText;
                            bool value = GetValidateValue(item);
                            customIdentifierCheckStats.Add(key, value);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < customIdentifiersGroups.GroupsList[0].Fields.Count; i++)
                    {
                        customIdentifierCheckStats.Add(customIdentifiersGroups.GroupsList[0].Fields[i].Name,
                            (i < 2));
                    }
                }
            }
            else
            {
                foreach (Field item in customIdentifiersGroups.GroupsList[0].Fields)
                {
                    CustomIdentifierField field = item as CustomIdentifierField;
                    if (field != null)
                    {
                        customIdentifierCheckStats.Add(field.Name, field.IsApplied);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the reference file.
        /// </summary>
        /// <param name="validator">The validator.</param>
        /// <param name="measurementType"> Type of the measurement.</param>
        private void LoadReferenceFile(IMeasurementJobValidator validator, string measurementType)
        {
            // `validator.SetReference` supplies the file. When it returns a file, Save is enabled
            // and only the file name, without its path, is displayed. When it returns null, the
            // display and the stored reference for the type are cleared and Save is left as it
            // was. The form's `SetReference` runs in both cases.
            if (validator == null)
            {
                return;
            }
            // Get the testfile
            ITestFile testFile = validator.SetReference();

            if (testFile != null)
            {
                EnableSaveButton();
                string fileName = Path.GetFileName(testFile.FileName);
                DisplayFileName(measurementType, fileName, testFile);
            }
            else
            {
                DisplayFileName(measurementType, string.Empty, null);
            }
            SetReference();
        }

        /// <summary>
        /// Sets the measurement validation.
        /// </summary>
        /// <param name="validator">The validator.</param>
        /// <param name="measurementType">Type of the measurement.</param>
        private void SetMeasurementValidation(IMeasurementJobValidator validator,string measurementType)
        {
            if (validator == null)
            {
                return;
            }
            // Passes the check state matching the measurement type; an unrecognized type changes
            // nothing.
            switch (measurementType)
            {
                case "OTDR":
                    validator.SetMeasurementValidation(chkOTDR.Checked);
                    break;
                case "iOLM":
                    validator.SetMeasurementValidation(chkOLM.Checked);
                    break;
                case "FIP":
                    validator.SetMeasurementValidation(chkFIP.Checked);
                    break;
            }
        }

        /// <summary>
        /// Displays the name of the file.
        /// </summary>
        /// <param name="measurementType">Type of the measurement.</param>
        /// <param name="filename">The filename.</param>
        /// <param name="testFIle">The test file.</param>
        private void DisplayFileName(string measurementType, string filename, ITestFile testFIle)
        {          
            // Each type has its own text box, stored reference field and Clear button; Clear is
            // enabled only while a reference file is stored. An unrecognized type changes nothing.
            switch (measurementType)
            {
                case "OTDR":
                    txtRefFileOTDR.Text = filename;
                    otdrReferenceFile = testFIle;
                    btnOTDRClear.Enabled = (testFIle != null);
                    break;
                case "iOLM":
                    olmReference = testFIle;
                    txtRefFileiOLM.Text = filename;
                    btniOLMClear.Enabled = (testFIle != null);
                    break;
                case "FIP":
                    fipReference = testFIle;
                    txtRefFileFIP.Text = filename;
                    btnFIPClear.Enabled = (testFIle != null);
                    break;               
            }
        }

        #region Fill Custom Identifiers treeview
        /// <summary>
        /// Builds the general identification groups.
        /// </summary>
        private void BuildGeneralIdentificationGroups()
        {
            // Only delegates to `BuildGeneralInformation`.
            BuildGeneralInformation();
        }

        /// <summary>
        /// Builds the general information for JobValidator form.
        /// </summary>
        private void BuildGeneralInformation()
        {
            //General Identification
            FieldCollection generalIdentificationFields = new FieldCollection();

            // The first argument is the lookup key: `SetGeneralIdentificationFields` reads "Job
            // ID", "Customer", "Company", "Operator A" and "Operator B" by these exact strings.
            // The file name, date, time and geolocation fields are read-only; the five keyed ones
            // are editable.
            Field fileNameField = new Field("File name", Resources.NameOfFile, string.Empty)
            {
                IsReadOnly = true
            };
            generalIdentificationFields.Add(fileNameField);

            Field testDateField = new Field("Test date", Resources.TestDate, string.Empty)
            {
                IsReadOnly = true
            };
            generalIdentificationFields.Add(testDateField);

            Field testTimeField = new Field("Test time", Resources.TestTime, string.Empty)
            {
                IsReadOnly = true
            };
            generalIdentificationFields.Add(testTimeField);

            Field geoLocationField = new Field("GeoLocation", Resources.GeoLocation, string.Empty)
            {
                IsReadOnly = true
            };
            generalIdentificationFields.Add(geoLocationField);

            Field jobIdField = new Field("Job ID", Resources.JobID, string.Empty)
            {
                IsReadOnly = false
            };
            generalIdentificationFields.Add(jobIdField);

            Field customerField = new Field("Customer", Resources.Customer, string.Empty)
            {
                IsReadOnly = false
            };
            generalIdentificationFields.Add(customerField);

            Field companyField = new Field("Company", Resources.Company, string.Empty)
            {
                IsReadOnly = false
            };
            generalIdentificationFields.Add(companyField);

            Field operatorAField = new Field("Operator A", Resources.OperatorA, string.Empty)
            {
                IsReadOnly = false
            };
            generalIdentificationFields.Add(operatorAField);

            Field operatorBField = new Field("Operator B", Resources.OperatorB, string.Empty)
            {
                IsReadOnly = false
            };
            generalIdentificationFields.Add(operatorBField);

            // The single group is named `GeneralIdentification`, the name
            // `SetGeneralIdentificationFields` filters on.
            Group generalIdentificationGroup = new Group(Resources.GeneralIdentification, generalIdentificationFields);
            GroupCollection gendnenIdentificationGroupCallection = new GroupCollection();
            gendnenIdentificationGroupCallection.Add(generalIdentificationGroup);
            identificationGroups = new Groups(Resources.GeneralIdentification, gendnenIdentificationGroupCallection);

            //Additional Information
            Groups additionalInformationGroups =
                new Groups(Resources.AdditionalInformation, new GroupCollection());
            // Additional information starts with an empty group collection.
            additionalInfoGroups = additionalInformationGroups;
        }

        /// <summary>
        /// Fills the general identification groups.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        private void FillGeneralIdentificationGroups(List<IMeasurement> measurements)
        {
            // Builds a measurement's data on demand when it is empty. Only measurements with an
            // `Identification` entry contribute their general-identification and
            // additional-information groups. Both form-level group sets are then replaced,
            // including when no measurement contributed.
            GroupCollection generalIdentificationGroups = new GroupCollection();
            GroupCollection additionalInformationGroups = new GroupCollection();

            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementData.Count == 0)
                {
                    measurement.BuildMeasurementData();
                }
                if (measurement.MeasurementData != null && measurement.MeasurementData.Count > 0 && measurement.MeasurementData[Resources.Identification] != null)
                {
                    generalIdentificationGroups.Add(measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]);
                    additionalInformationGroups.Add(measurement.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation]);
                }
            }
            identificationGroups = new Groups(Resources.GeneralIdentification, generalIdentificationGroups);
            additionalInfoGroups = new Groups(Resources.AdditionalInformation, additionalInformationGroups);
        }

        void customAutoIdentifierGrid_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            // Any edit in the custom identifier grid enables Save.
            EnableSaveButton();
        }

        /// <summary>
        /// Sets the general identification fields.
        /// </summary>
        private void SetGeneralIdentificationFields()
        {
            // Clears the fields first, then returns if there are no groups. For each non-null
            // group named `GeneralIdentification`, every non-empty field value not yet listed is
            // appended in first-seen order. A field's display value becomes its first list value
            // while it is still empty. For example, customers "A", "B", "A" give the values [A, B]
            // with "A" shown.
            ClearGeneralIdentificationFields();

            if (identificationGroups == null || identificationGroups.GroupsList == null || identificationGroups.GroupsList.Count <= 0)
            {
                return;
            }
            GroupCollection generalIdentificationGroups = new GroupCollection();
            IEnumerable<Group> generalIdentification = identificationGroups.GroupsList.Where(item => item.Name == Resources.GeneralIdentification);
            foreach (Group generalIdentificationItem in generalIdentification)
            {
                generalIdentificationGroups.Add(generalIdentificationItem);
            }

            foreach (Group item in generalIdentificationGroups)
            {
                if (item == null) continue;
                {
                    string jobIdValue = item.Fields["Job ID"].DisplayValue;
                    if (!string.IsNullOrEmpty(jobIdValue) && !JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Values.Contains(jobIdValue))
                    {
                        JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Values.Add(jobIdValue);
                        if (string.IsNullOrEmpty(JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.DisplayValue))
                        {
                            JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Values[0];
                        }
                    }

                    string customerValue = item.Fields["Customer"].DisplayValue;
                    if (!string.IsNullOrEmpty(customerValue) && !JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Values.Contains(customerValue))
                    {
                        JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Values.Add(customerValue);
                        if (string.IsNullOrEmpty(JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.DisplayValue))
                        {
                            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Values[0];
                        }
                    }

                    string companyValue = item.Fields["Company"].DisplayValue;
                    if (!string.IsNullOrEmpty(companyValue) && !JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Values.Contains(companyValue))
                    {
                        JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Values.Add(companyValue);
                        if (string.IsNullOrEmpty(JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.DisplayValue))
                        {
                            JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Values[0];
                        }
                    }

                    string operatorAValue = item.Fields["Operator A"].DisplayValue;
                    if (!string.IsNullOrEmpty(operatorAValue) && !JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Values.Contains(operatorAValue))
                    {
                        JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Values.Add(operatorAValue);
                        if (string.IsNullOrEmpty(JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.DisplayValue))
                        {
                            JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Values[0];
                        }
                    }

                    string operatorBValue = item.Fields["Operator B"].DisplayValue;
                    if (!string.IsNullOrEmpty(operatorBValue) && !JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Values.Contains(operatorBValue))
                    {
                        JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Values.Add(operatorBValue);
                        if (string.IsNullOrEmpty(JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.DisplayValue))
                        {
                            JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Values[0];
                        }
                    }
                    // Runs once per matching non-null group, inside the loop; when no group
                    // matches, the controls are not refreshed here.
                    DisplayGeneralIdentificationFields();
                }
            }
        }
        #endregion

        /// <summary>
        /// For each of the five fields that exists, binds its value list to the control. When the
        /// list is non-empty, both the control and the model's display value are set to the first
        /// value, replacing any display value set earlier. Comments are skipped when null;
        /// otherwise the combo index follows `ExactMatch` (1 exact, 0 not), then the comment box
        /// gets the display text and the value list.
        /// </summary>
        private void DisplayGeneralIdentificationFields()
        {
            //General Identification
            if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId != null)
            {
                jvcJobID.ComboTextBoxJobValues = JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Values;
                if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Values.Count > 0)
                {
                    jvcJobID.ComboBoxJobDisplayMember = JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.JobId.Values[0];
                }
            }

            if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer != null)
            {
                jvcCustomer.ComboTextBoxJobValues = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Values;
                if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Values.Count > 0)
                {
                    jvcCustomer.ComboBoxJobDisplayMember = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Customer.Values[0];
                }
            }

            if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company != null)
            {
                jvcCompany.ComboTextBoxJobValues = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Values;
                if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Values.Count > 0)
                {
                    jvcCompany.ComboBoxJobDisplayMember = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Company.Values[0];
                }
            }

            if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA != null)
            {
                jvcOperatorA.ComboTextBoxJobValues = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Values;
                if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Values.Count > 0)
                {
                    jvcOperatorA.ComboBoxJobDisplayMember = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorA.Values[0];
                }
            }

            if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB != null)
            {
                jvcOperatorB.ComboTextBoxJobValues = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Values;
                if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Values.Count > 0)
                {
                    jvcOperatorB.ComboBoxJobDisplayMember = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.DisplayValue = JobValidatorInstance.JobValidatorGeneralIdentificationFields.OperatorB.Values[0];
                }
            }

            if (JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments == null)
            {
                return;
            }
            jbCommentsComboBox.SelectedIndex = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.ExactMatch ? 1 : 0;
            jvCommentBox.DisplayText = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.DisplayValue;
            jvCommentBox.ComboBoxValues = JobValidatorInstance.JobValidatorGeneralIdentificationFields.Comments.Values;
        }
        #endregion
    }
}
