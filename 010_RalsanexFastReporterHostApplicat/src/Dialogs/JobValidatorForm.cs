/*
 * Windows Forms dialog for job validator settings; the code here sets up its controls and builds
 * the grid of custom identifier rows. Each row is a CustomIdentifierField in a FieldCollection,
 * which FillCustomIdentifierCollection wraps in a Group inside identificationGroupCollection and
 * hands to customAutoIdentiferGrid as Groups. Rows come from one of three sources: five built-in
 * defaults, the merged Identifiers fields of the measurements in refFileMeasurements, or a loaded
 * template held in identificationNode and JobValidatorInstance. Per-name check states read from
 * template XML are kept in customIdentifierCheckStats and applied when rows are built from
 * measurements.
 */
using DevComponents.Collections;
using DevComponents.Editors;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Configuration;

using Ralsanex.FastReporter.Common.Databaseindependence.Identification;
using Ralsanex.FastReporter.Common.Databaseindependence.Validation;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.CustomDropDown;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using static Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.Common.ValidationScripts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Configuration.JV;
using Ralsanex.FastReporter.ElvoNix;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.FastReporter.Instrument;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.HostApplication.Plugin.UserControls;
using Ralsanex.FastReporter.ContractLayer.FarView.Container;
using Ralsanex.FastReporter.ProductManagement.Enumerations;
using Ralsanex.FastReporter.ProductManagement;
using Newtonsoft.Json;
using Ralsanex.FastReporter.Common.Extensions.Converters;
using Newtonsoft.Json.Linq;
using System.Security.Principal;
using Ralsanex.FastReporter.Common.UI.Controls.Measurement;
using Ralsanex.FastReporter.Common.Databaseindependence.Validation.CustomIdentifierValidationScripts;
using Ralsanex.FastReporter.Common.Helper;
using Ralsanex.FastReporter.ContractLayer.Validation;
using Ralsanex.TestFlow.JobManager.Client;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    internal sealed partial class JobValidatorForm : Common.UI.Controls.BaseForm
    {

        private ITestFile fipReference;
        private ITestFile olmReference;
        /// <summary>
        /// XML identification section of a loaded template; when not null, resetting or restoring
        /// defaults rebuilds the identifiers from the template instead of the built-in defaults.
        /// </summary>
        private XmlNode identificationNode;
        private bool isTemplateLoaded;
        private bool isReadOnlyFlag;
        /// <summary>
        /// Maps an identifier field Name to its checked state; consulted only when a new row is
        /// created from a measurement, and a null dictionary or missing name leaves the row
        /// unchecked.
        /// </summary>
        private Dictionary<string, bool> customIdentifierCheckStats;
        /// <summary>
        /// Backing value for MeasurementTypeCheckCount, which recomputes it from scratch on every
        /// read.
        /// </summary>
        private int measurementTypeCheckCount = 0;
        private bool isModified = false;
        private bool forceClosing;
        private bool isMainFormClosing = false;
        private List<string> defaultMeasurementInfoList = new List<string>();
        private readonly PluginManager plugManager;
        private readonly  OpenFileDialog openFileDialog = new OpenFileDialog();
        private ITestFile otdrReferenceFile;
        private Groups identificationGroups;
        private Groups additionalInfoGroups;
        /// <summary>
        /// Holds the groups shown in the identifier grid; it is recreated by the initialize methods
        /// and then cleared or appended to by FillCustomIdentifierCollection.
        /// </summary>
        private GroupCollection identificationGroupCollection;
        private FieldCollection customIdentifier;
        private Groups customIdentifiersGroups;
        private Group grpCustomIdentifiers;
        /// <summary>
        /// Measurements of the reference file; a non-empty list makes the default button merge
        /// identifiers from these measurements rather than use templates or built-in defaults.
        /// </summary>
        private List<IMeasurement> refFileMeasurements;
        private readonly FastReporterHaServices fastReporterHaServices;
        private readonly MainForm mainForm;

        internal bool IsValidTemplate { get; private set; }

        internal JobValidatorForm()
        {
            InitializeComponent();
            SetFormSize();
            // On a non-physical PC the FIP 500 notice label is moved, and DpiSetter then applies
            // DPI scaling to that new position.
            if (PlatformDetectionService.GetInstance().OnPhysicalPc == false)
            {
                this.lblFip500NotSupported.Location = new System.Drawing.Point(161, 120);
                DpiSetter.SetLocation(this.lblFip500NotSupported);
            }
            jvCommentBox.ComboSelectedIndexChanged += JvCommentBox_ComboSelectedIndexChanged;
            fastReporterHaServices = FastReporterHaServices.CreateInstance();
            mainForm = fastReporterHaServices.GetService<MainForm>();
            plugManager = fastReporterHaServices.GetService<PluginManager>();
            UpdateTextCheckBoxLabelText();
            GetSuperTabItems();
            // Separator choices; the first entry is the localized None text, so SelectedIndex 0
            // below starts the combo on no separator.
            object[] obArray = new object[]{
                Ralsanex.FastReporter.Common.Properties.Resources.None,
                "-",
                Ralsanex.FastReporter.Common.Properties.Resources.Space,
                ";",
                ",",
                "_"
            };
            this.cmbBoxSeparator.Items.AddRange(obArray);
            this.cmbBoxSeparator.SelectedIndex = 0;
            // Reset after the controls are populated, so the form starts out unmodified whatever
            // the setup above changed.
            isModified = false;
            if (PlatformDetectionService.GetInstance().OnPhysicalPc == false)
            {
                btnDefaultGeneralIdentification.Margin = HostApplication.Properties.Resources.btnDefaultGeneralIdentificationMargin;
            }
            SetControlText();
        }

        /// <summary>
        /// Check box labels come from the shared resources with a colon appended, e.g. "Customer"
        /// becomes "Customer:".
        /// </summary>
        private void SetControlText()
        {
            jvcJobID.CheckBoxLabelControlText = Ralsanex.FastReporter.Common.Properties.Resources.JobID + ":";
            jvcCustomer.CheckBoxLabelControlText = Ralsanex.FastReporter.Common.Properties.Resources.Customer + ":";
            jvcCompany.CheckBoxLabelControlText = Ralsanex.FastReporter.Common.Properties.Resources.Company + ":";
            jvcOperatorA.CheckBoxLabelControlText = Ralsanex.FastReporter.Common.Properties.Resources.OperatorA + ":";
            jvcOperatorB.CheckBoxLabelControlText = Ralsanex.FastReporter.Common.Properties.Resources.OperatorB + ":";
            jvCommentsCheckBox.CheckBoxLabelControlText = Ralsanex.FastReporter.Common.Properties.Resources.Comments + ":";
        }

        internal bool IsPlugSupported { get; private set; } = true;
        #region Custom Identifier
        /// <summary>
        /// Sets the and/or initializes the custom identifiers.
        /// </summary>
        private void SetInitializeCustomIdentifiers()
        {
            // Fresh collections are created, and the grid is then filled with the five built-in
            // default identifiers.
            identificationGroupCollection = new GroupCollection();
            customIdentifier = new FieldCollection();
            var jobValidator = new JobValidatorCustomIdentifierField();
            jobValidator.CustomIdentifier = BuildDefaultCustomIdentifierFieldWhenNoRefFileSelected(jobValidator.CustomIdentifier);
            FillCustomIdentifierCollection(jobValidator.CustomIdentifier, true);
        }

        /// <summary>
        /// Initializes the custom identifiers fields.
        /// </summary>
        /// <param name="refFileMeasurements">The reference file measurements.</param>
        private void InitializeCustomIdentifiersFields(List<IMeasurement> refFileMeasurements)
        {
            // Recreating both collections discards earlier rows, so passing false to
            // FillCustomIdentifierCollection below still leaves only the new group.
            identificationGroupCollection = new GroupCollection();
            customIdentifier = new FieldCollection();

            // With an empty list no rows are added, and the grid receives an empty Identifiers
            // group.
            if (refFileMeasurements.Count > 0)
            {
                foreach (var measure in refFileMeasurements)
                {
                    customIdentifier = BuildCustomIdentifierCollectionFromMeasurement(measure, customIdentifier);
                }
                // Pads up to five rows; e.g. three merged fields get Identifiers3 and Identifiers4
                // added with caption None, an empty value and a 30-character limit.
                if (customIdentifier.Count < 5)
                {
                    for (int i = customIdentifier.Count; i < 5; i++)
                    {
                        var name = $"Identifiers{i}";
                        customIdentifier.Add(new CustomIdentifierField(name, "None", string.Empty, false, 1.ToString(), 99.ToString(), 1, true, false)
                        {
                            MaximumSupportedCharacters = 30
                        });
                    }
                }
            }
            FillCustomIdentifierCollection(customIdentifier, false);
        }

        /// <summary>
        /// Adds each field of the measurement's Identification data, Identifiers group, to
        /// customIdentifiers, keyed by Name: an unseen name becomes a new row, a name already
        /// present is merged into that row. The same collection is returned, so calling it once per
        /// measurement accumulates rows across all measurements.
        /// </summary>
        private FieldCollection BuildCustomIdentifierCollectionFromMeasurement
            (IMeasurement measurement, FieldCollection customIdentifiers)
        {
            foreach (var field in measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                .GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields)
            {
                var identifier = customIdentifiers.FirstOrDefault(x => x.Name == field.Name) as CustomIdentifierField;
                if (identifier == null)
                {
                    // Fields whose caption equals the localized Frame text are skipped, but only
                    // when their name is new; a name already in the collection still merges below.
                    if (field.Caption == FastReporterHaServices.CreateInstance().GetService<ResourceManager>().GetString("Frame")) continue;
                    // Finding if the existing custom identifier check box is checked or not
                    var checkStatus = false;
                    if (customIdentifierCheckStats != null && customIdentifierCheckStats.ContainsKey(field.Name))
                    {
                        checkStatus = customIdentifierCheckStats[field.Name];
                    }
                    if (field is CustomIdentifierField eField)
                    {
                        // The character limit comes from the FIP check box of the form instance
                        // registered with the service container: 30 when checked, otherwise 40.
                        var controller = FastReporterHaServices.CreateInstance().GetService<JobValidatorForm>();
                        var maxLength = controller.chkFIP.Checked ? 30 : 40;
                        // Values longer than the limit are cut, e.g. a 45-character value with FIP
                        // unchecked keeps its first 40 characters. Zero start or stop become "1"
                        // and "99", and a step of zero or less becomes 1; the check state is
                        // passed for two of the constructor's flags.
                        customIdentifiers.Add(new CustomIdentifierField(eField.Name, eField.Caption,
                            (field.Value.ToString().Length > maxLength) ? field.Value.ToString().Substring(0, maxLength) : field.Value,
                            eField.AutoIncrement, (eField.Start == 0) ? 1.ToString() : eField.Start.ToString(), (eField.Stop == 0) ? 99.ToString() : eField.Stop.ToString(), (eField.Step <= 0) ? 1 : eField.Step, checkStatus, eField.IsAutoIncrementStartStopStepEditable, checkStatus)
                        { MaximumSupportedCharacters = maxLength });
                        continue;
                    }

                    // A field that is not a CustomIdentifierField gets no auto-increment, the
                    // fixed range 1 to 99 with step 1, and a 25-character limit; its value is not
                    // truncated.
                    customIdentifiers.Add(new CustomIdentifierField(field.Name, field.Caption, field.Value,
                        false, 1.ToString(), 99.ToString(), 1, checkStatus, false, checkStatus) { MaximumSupportedCharacters = 25 });
                    continue;
                }
                // Name already present from an earlier measurement, so the field is merged into
                // the existing row.
                UpdateExistingCustomIdentifiers(field, identifier, customIdentifiers);
            }
            return customIdentifiers;
        }

        /// <summary>
        /// Updates the existing custom identifiers.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="cif">The custom identifier field.</param>
        /// <param name="customIdentifiers">The custom identifiers.</param>
        private void UpdateExistingCustomIdentifiers(Field field, CustomIdentifierField cif,
            FieldCollection customIdentifiers)
        {
            var index = customIdentifiers.Indexof(cif);
            // Differing captions are joined with a pipe, e.g. "Cable" and "Cable ID" give
            // "Cable|Cable ID"; equal captions are left as is.
            if (cif.Caption != field.Caption)
            {
                cif.Caption = $"{cif.Caption}|{field.Caption}";
            }
            // An empty incoming value leaves the row's value untouched.
            if (!string.IsNullOrEmpty(field.Value.ToString()))
            {
                if (!string.IsNullOrEmpty(cif.Value.ToString()))
                {
                    // Values are joined with a pipe, and DefaultValue keeps the value from before
                    // this join; e.g. "A" merged with "B" gives Value "A|B" and DefaultValue "A",
                    // and a third "C" gives "A|B|C" with DefaultValue "A|B".
                    cif.DefaultValue = cif.Value;
                    cif.Value = $"{cif.Value}|{field.Value}";
                }
                else
                {
                    cif.Value = field.Value;
                }
            }
            customIdentifiers[index] = cif;
        }

        /// <summary>
        /// Drops the reference measurements and rebuilds the grid from the loaded template when
        /// there is one, otherwise from the built-in defaults.
        /// </summary>
        private void ClearCustomIdentifier()
        {
            if (refFileMeasurements != null)
            {
                refFileMeasurements.Clear();
            }
            if (identificationNode != null)
            {
                ReadIdentificationInformation(identificationNode);
                // With a template that has no CustomIDList or Validate node the check box ends up
                // checked, since true is passed as the default.
                checkBoxCustomIdentifiers.Checked = GetValidateValueFromNode(identificationNode, true);
                FillCustomIdentifierCollection(JobValidatorInstance.JobValidatorCustomIdentifierField.CustomIdentifier, true);
            }
            else
            {
                var jobValidator = new JobValidatorCustomIdentifierField();
                jobValidator.CustomIdentifier = BuildDefaultCustomIdentifierFieldWhenNoRefFileSelected(
                    jobValidator.CustomIdentifier);
                FillCustomIdentifierCollection(jobValidator.CustomIdentifier, true);
            }
        }

        /// <summary>
        /// Reads the check state and rows straight from JobValidatorInstance, so that property must
        /// be set before this runs.
        /// </summary>
        private void FillCustomIdentifierFields()
        {
            checkBoxCustomIdentifiers.Checked = JobValidatorInstance.JobValidatorCustomIdentifierField.IsApplied;
            FillCustomIdentifierCollection(JobValidatorInstance.JobValidatorCustomIdentifierField.CustomIdentifier, true);
        }

        /// <summary>
        /// Fills the custom identifier collection.
        /// </summary>
        /// <param name="customIdentifier">The custom identifier.</param>
        /// <param name="clearIdentifierGroupCollection">if set to <c>true</c> [clear identifier group collection].</param>
        private void FillCustomIdentifierCollection(FieldCollection customIdentifier, bool clearIdentifierGroupCollection = false)
        {
            // Wraps the rows in a group named with the localized Identifiers text; the grid's
            // read-only state follows the custom identifier check box.
            grpCustomIdentifiers = new Group(FastReporterHaServices.CreateInstance().GetService<ResourceManager>().GetString("Identifiers"), customIdentifier);

            // Without clearing, the new group is appended next to any groups already in the
            // collection.
            if (clearIdentifierGroupCollection)
            {
                identificationGroupCollection.Clear();
            }
            identificationGroupCollection.Add(grpCustomIdentifiers);
            customIdentifiersGroups = new Groups(FastReporterHaServices.CreateInstance().GetService<ResourceManager>().GetString("Identifiers"),
                identificationGroupCollection);
            customAutoIdentiferGrid.SetData(customIdentifiersGroups, true, true);
            customAutoIdentiferGrid.ReadOnlyCustomGrid(checkBoxCustomIdentifiers.Checked);
        }
        /// <summary>
        /// Restores default identifiers. With reference measurements, check states come from the
        /// template XML if one is loaded, otherwise everything is marked checked, and the rows are
        /// then rebuilt from the measurements. Without them, the template's identifiers or the five
        /// built-in defaults are used.
        /// </summary>
        private void btnDefaultCustomIdentifier_Click(object sender, EventArgs e)
        {
            var jobValidator = new JobValidatorCustomIdentifierField();
            if (refFileMeasurements != null && refFileMeasurements.Count > 0)
            {
                if (identificationNode != null)
                {
                    ReadCheckStatusOfCustomIdentifiers(identificationNode);
                }
                else
                {
                    checkBoxCustomIdentifiers.Checked = true;
                    UpdateCustomIdentifierCheckStatDictionary(true, null);
                }
               

                jobValidator.CustomIdentifier = BuildDefaultCustomIdentifierCollectionWhenRefFileSet(refFileMeasurements,
                    jobValidator.CustomIdentifier);

               

                FillCustomIdentifierCollection(jobValidator.CustomIdentifier, true);
            }
            else
            {
                if (identificationNode != null)
                {
                    ReadIdentificationInformation(identificationNode);
                    checkBoxCustomIdentifiers.Checked = GetValidateValueFromNode(identificationNode, true);
                    FillCustomIdentifierCollection(JobValidatorInstance.JobValidatorCustomIdentifierField.CustomIdentifier, true);
                }
                else
                {
                    checkBoxCustomIdentifiers.Checked = true;
                    jobValidator.CustomIdentifier = BuildDefaultCustomIdentifierFieldWhenNoRefFileSelected(jobValidator.CustomIdentifier);
                    FillCustomIdentifierCollection(jobValidator.CustomIdentifier, true);
                }
            }
        }
        /// <summary>
        /// Reads the Validate flag of the CustomIDList node into the check box and passes its
        /// CustomID nodes on to update the per-name check states; a missing list changes nothing.
        /// </summary>
        private void ReadCheckStatusOfCustomIdentifiers(XmlNode identificationNode)
        {
            var customIdentifierListNode = identificationNode.SelectSingleNode("CustomIDList");
            if (customIdentifierListNode != null)
            {
                checkBoxCustomIdentifiers.Checked = GetValidateValue(customIdentifierListNode);
                var nodeList = customIdentifierListNode.SelectNodes("CustomID");
                if (nodeList != null && nodeList.Count > 0)
                {
                    UpdateCustomIdentifierCheckStatDictionary(true, nodeList);
                }
            }
        }

        /// <summary>
        /// Returns false when the Validate child is missing or empty, and also when its text does
        /// not parse, since bool.TryParse sets the out value to false on failure; parsing accepts
        /// "true" or "false" in any letter case.
        /// </summary>
        private static bool GetValidateValue(XmlNode customIdNode)
        {
            bool validateValue = false;
            XmlNode validateNode = customIdNode.SelectSingleNode("Validate");
            if (validateNode != null && !string.IsNullOrEmpty(validateNode.InnerText))
            {
                bool.TryParse(validateNode.InnerText, out validateValue);
                return validateValue;
            }
            return validateValue;
        }
        private bool GetValidateValueFromNode(XmlNode node, bool defaultValue = false)
        {
            // A missing node gives defaultValue; Validate text that does not parse gives false.
            var validateText = node.SelectSingleNode("CustomIDList")?.SelectSingleNode("Validate")?.InnerText;
            if (validateText == null) return defaultValue;
            // An empty Validate element is not null, so it gives false here rather than
            // defaultValue.
            bool.TryParse(validateText, out bool validateValue);
            return validateValue;
        }

        /// <summary>
        /// Every change enables the save button, and the grid is enabled only while the check box
        /// is both checked and enabled.
        /// </summary>
        private void checkBoxCustomIdentifiers_CheckedChanged(object sender, EventArgs e)
        {
            EnableSaveButton();
            customAutoIdentiferGrid.Enabled = checkBoxCustomIdentifiers.Checked && checkBoxCustomIdentifiers.Enabled;
            customAutoIdentiferGrid.ReadOnlyCustomGrid(checkBoxCustomIdentifiers.Checked && checkBoxCustomIdentifiers.Enabled);
        }

        /// <summary>
        /// Builds the default custom identifier collection when reference file set.
        /// </summary>
        /// <param name="lstMeasurements">The list measurements.</param>
        /// <param name="customIdentifiers">The custom identifiers.</param>
        /// <returns></returns>
        private FieldCollection BuildDefaultCustomIdentifierCollectionWhenRefFileSet(List<IMeasurement> lstMeasurements, FieldCollection customIdentifiers)
        {
            foreach (var measure in lstMeasurements)
            {
                customIdentifiers = BuildCustomIdentifierCollectionFromMeasurement(measure, customIdentifiers);

            }
            if (customIdentifiers.Count < 5)
            {
                for (int i = customIdentifiers.Count; i < 5; i++)
                {
                    var name = $"Identifiers{i}";
                    customIdentifiers.Add(new CustomIdentifierField(name, "None", string.Empty, false, 1.ToString(), 99.ToString(), 1, true, false)
                    {
                        MaximumSupportedCharacters = chkFIP.Checked ? 30 : 40
                    });
                }
            }
            return customIdentifiers;
        }
        /// <summary>
        /// Builds the default custom identifier field when no ref file selected.
        /// </summary>
        /// <param name="customIdentifiers">The custom identifiers.</param>
        /// <returns></returns>
        private FieldCollection BuildDefaultCustomIdentifierFieldWhenNoRefFileSelected(FieldCollection customIdentifiers)
        {
            customIdentifiers.Add(new CustomIdentifierField("Identifiers0", "Cable ID", string.Empty, false, 1.ToString(), 99.ToString(), 1, true, true, true) { MaximumSupportedCharacters = chkFIP.Checked ? 30 : 40 });
            customIdentifiers.Add(new CustomIdentifierField("Identifiers1", "Fiber ID", "Fiber", true, 1.ToString(), 99.ToString(), 1, true, true, true) { MaximumSupportedCharacters = chkFIP.Checked ? 30 : 40 });
            customIdentifiers.Add(new CustomIdentifierField("Identifiers2", Ralsanex.FastReporter.Common.Properties.Resources.None, string.Empty, false, 1.ToString(), 99.ToString(), 1, false, false, false) { MaximumSupportedCharacters = chkFIP.Checked ? 30 : 40 });
            customIdentifiers.Add(new CustomIdentifierField("Identifiers3", Ralsanex.FastReporter.Common.Properties.Resources.None, string.Empty, false, 1.ToString(), 99.ToString(), 1, false, false, false) { MaximumSupportedCharacters = chkFIP.Checked ? 30 : 40 });
            customIdentifiers.Add(new CustomIdentifierField("Identifiers4", Ralsanex.FastReporter.Common.Properties.Resources.None, string.Empty, false, 1.ToString(), 99.ToString(), 1, false, false, false) { MaximumSupportedCharacters = chkFIP.Checked ? 30 : 40 });
            return customIdentifiers;
        }

        /// <summary>
        /// Gets the measurement type check count for measurement validation.
        /// </summary>
        /// <value>
        /// The measurement type check count.
        /// </value>
        private int MeasurementTypeCheckCount
        {
            get
            {
                measurementTypeCheckCount = 0;
                measurementTypeCheckCount = chkOTDR.Checked ? measurementTypeCheckCount + 1 : measurementTypeCheckCount;
                measurementTypeCheckCount = chkOLM.Checked ? measurementTypeCheckCount + 1 : measurementTypeCheckCount;
                measurementTypeCheckCount = chkFIP.Checked ? measurementTypeCheckCount + 1 : measurementTypeCheckCount;
                return measurementTypeCheckCount;
            }
        }

        /// <summary>
        /// Source of template-derived custom identifiers (IsApplied and CustomIdentifier); it is
        /// dereferenced whenever the grid is filled from a template.
        /// </summary>
        private JobValidator JobValidatorInstance { get; set; }
        #endregion Custom Identifier
    }
}
