/*
 * Runs a dialog that fills identification data into the selected test files in two optional steps.
 * The first copies fields chosen in a checklist from the reference file. The second assigns
 * identifiers, either as a generated fiber ID (prefix, zero-padded counter, increment) or through
 * a sequence grid seeded from one chosen file. The constructor fills the checklist and the grid,
 * then restores saved settings into the controls, and the checkbox and radio handlers keep panel
 * enablement and the OK button in step. On OK, settings are saved and changes applied, with old
 * and new values collected into FieldDetails so undo and redo can write them back onto the opened
 * measurements.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.AutoDocumentation.Settings;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Properties;
using Resources = Ralsanex.FastReporter.HostApplication.Properties.Resources;
using Ralsanex.FastReporter.HostApplication.AutoDocumentation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.AutoDocumentation.UI
{
    using AutoDocumentation = Ralsanex.FastReporter.HostApplication.AutoDocumentation.Settings.AutoDocumentation;
    using Settings = Ralsanex.FastReporter.HostApplication.Properties.Settings;

    /// <summary>
    /// This form does the job of identifing the record(s) and allows user select the type of identification
    /// </summary>

    internal sealed class AutoDocumentationForm : BaseForm, IUndoOperations
    {
        #region Fields

        /// <summary>
        /// To store the list of common fields which are to be copied from reference to other files
        /// </summary>
        private ArrayList commonFieldList;

        /// <summary>
        /// Set to true by GetFormControlStatus when a selected measurement has an identifier whose
        /// caption matches the fiber ID text, ignoring case. It decides whether the fiber ID radio
        /// button and the prefix/suffix panel may be enabled. Nothing in this form sets it back to
        /// false.
        /// </summary>
        private bool containFiberId;

        /// <summary>
        /// To store the suffix value for Fiber Id.
        /// </summary>
        private int suffix = 1;

        /// <summary>
        /// auto doc setting
        /// </summary>
        private readonly AutoDocumentation autoDoc = new AutoDocumentation();

        /// <summary>
        /// Resolved once when the form is built. Its SelectedMeasurements list drives the
        /// constructor, the fiber ID scan and the character limit, and its MeasurementsToRefresh
        /// list is cleared and refilled by the OK handler.
        /// </summary>
        private readonly IMeasurementWindowServices iMeasurementWindowServices =
            FastReporterServices.FastReporterHaServices.CreateInstance()
                .GetService<IMeasurementWindowServices>();

        /// <summary>
        /// Service lookup used to reach the file window, result window, identifier window, plug
        /// manager and telemetry client.
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaServices =
            FastReporterServices.FastReporterHaServices.CreateInstance();

        /// <summary>
        /// Disposed with the form in Dispose, but only when it has been assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        ///
        internal AutoDocumentationForm()
        {
            // The controls must exist before any of the loading steps below read or set them.
            InitializeComponent();

            // Manual placement leaves positioning to SetFormLocation, which restores the saved
            // location or centers the form on the primary screen.
            StartPosition = FormStartPosition.Manual;
            // Detached while GetFormControlStatus restores the saved digit count. Otherwise
            // setting that value would run the handler, which rewrites the suffix text from the
            // field's initial suffix of 1 before the saved suffix has been read.
            numericUpDownDigitsNumber.ValueChanged -= numericUpDownDigitsNumber_ValueChanged;
            // The reference-file checklist is filled first and does not depend on the identifier
            // controls.
            LoadIdentificationTabList();
            // The grid is filled before the saved radio choice is restored.
            // SetAutoIdentifiersPanel, run from GetFormControlStatus, only switches the grid's
            // modes and refills it for the identifier-values option alone.
            FillCustomIdentifierData();
            GetFormControlStatus();
            // Keeps the reference-file panel above the other controls inside its group box.
            pnlReferanceFileInfo.BringToFront();
            // Reattached only after the saved digit count and suffix are in place, so later user
            // changes reformat the suffix.
            numericUpDownDigitsNumber.ValueChanged += numericUpDownDigitsNumber_ValueChanged;
            // Run last so the DPI scaling works on controls that already hold their restored
            // state.
            SetDpi();

            // When every selected measurement is neither Power_MF nor Loss_MF, and also when none
            // is selected, the constructor ends here. If even one is of those two types, the fiber
            // ID option is turned off, the all-identifiers mode is forced, and the grid gets a
            // caption list without the "Fiber ID" entry it starts with.
            if (iMeasurementWindowServices.SelectedMeasurements.All(m => m.MeasurementType != Common.Properties.Resources.Power_MF &&
                                                                              m.MeasurementType != Common.Properties.Resources.Loss_MF)) return;
            rbtnFiberId.Enabled = false;
            // Checking the button raises the shared radio handler only when its state changes. The
            // explicit call below refreshes the panels in either case.
            rbtnAllIdentifers.Checked = true;
            SetAutoIdentifiersPanel();
            customAutoIdentiferGrid.CustomIdentifiersList = new[] { "None", "OLT", "ONT", "FDH", "Drop Terminal", "Splitter", "Cable ID", "Location" };
            
        }

        /// <summary>
        /// Stores the horizontal DPI of this form's drawing surface in DpiSetter.CurrentDpi, then
        /// hands the form and each listed control to DpiSetter to be resized and moved.
        /// </summary>
        private void SetDpi()
        {
            // The Graphics object is only needed to read DpiX and is disposed by the using block.
            using (Graphics graphics = CreateGraphics())
            {
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            }
            DpiSetter.SetSize(this);
            DpiSetter.SetSizeAndLocation(pnlButtonContainer);
            DpiSetter.SetSizeAndLocation(pnlFiberIDDetails);
            DpiSetter.SetSizeAndLocation(pnlReferanceFileInfo);
            DpiSetter.SetSizeAndLocation(lblNoOfDigits);
            DpiSetter.SetSizeAndLocation(numericUpDownDigitsNumber);
            DpiSetter.SetSizeAndLocation(btnOK);
            DpiSetter.SetSizeAndLocation(btnCancel);
            DpiSetter.SetSizeAndLocation(lblFTTxAutoDocument);
            DpiSetter.SetSizeAndLocation(userCntlDocumentationItemList);
            DpiSetter.SetSizeAndLocation(lblPrefix);
            DpiSetter.SetSizeAndLocation(lblSuffix);
            DpiSetter.SetSizeAndLocation(txtmaskedSuffix);
            DpiSetter.SetSizeAndLocation(label4);
            DpiSetter.SetSizeAndLocation(numericUpDownIncrement);
            DpiSetter.SetSizeAndLocation(txtPrefix);
            DpiSetter.SetSizeAndLocation(chkAssignFiberID);
            DpiSetter.SetSizeAndLocation(grbIdentifers);
            DpiSetter.SetSizeAndLocation(rbtnFiberId);
            DpiSetter.SetSizeAndLocation(rbtnAllIdentifers);
            DpiSetter.SetSizeAndLocation(pnlFiberIDDetails);
            DpiSetter.SetSizeAndLocation(pnlGrid);
            DpiSetter.SetSizeAndLocation(customAutoIdentiferGrid);
            DpiSetter.SetSizeAndLocation(grbRefrence);
            DpiSetter.SetSizeAndLocation(chkCopyRefFileInfo);
        }

        #endregion Constructor

        /// <summary>
        /// Gets or sets whether undo supported by this container class
        /// </summary>
        public bool IsUndoSupported { get; set; } = true;

        #region Form Events

        /// <summary>
        /// Shared by all three identifier radio buttons. It runs for the button being unchecked as
        /// well as for the one being checked.
        /// </summary>
        private void IdentifiersRadioButton_CheckChanged(object sender, EventArgs e)
        {
            SetAutoIdentifiersPanel();
        }

        /// <summary>
        /// Applies the current mode to the grid and panels. Fiber ID mode disables the grid panel,
        /// makes the grid read-only, and enables the prefix/suffix panel only when containFiberId
        /// is true. Identifier-values mode reloads the grid, shows its select column and locks the
        /// captions. All-identifiers mode hides the select column and unlocks the captions. With
        /// the assign checkbox cleared, every identifier control is disabled. The OK button is then
        /// evaluated again in all cases.
        /// </summary>
        private void SetAutoIdentifiersPanel()
        {
            if (chkAssignFiberID.Checked)
            {
                // Reloading rebuilds the grid from the selected files' current identifiers each
                // time this mode is applied.
                if (rbtnIdentifersValues.Checked)
                    FillCustomIdentifierData();
                pnlGrid.Enabled = !rbtnFiberId.Checked;
                pnlFiberIDDetails.Enabled = containFiberId && rbtnFiberId.Checked;

                customAutoIdentiferGrid.ShowOrHideSelectColumn(rbtnIdentifersValues.Checked);
                if (rbtnIdentifersValues.Checked)
                    customAutoIdentiferGrid.MakeCaptionsReadonly();
                else if (rbtnAllIdentifers.Checked)
                    customAutoIdentiferGrid.MakeCaptionsEditable();
                customAutoIdentiferGrid.MakeReadOnly(rbtnFiberId.Checked);
            }
            else
            {
                // Chained assignment: the grid panel, all three radio buttons and the
                // prefix/suffix panel all receive false.
                pnlGrid.Enabled =
                    rbtnIdentifersValues.Enabled =
                        rbtnAllIdentifers.Enabled = rbtnFiberId.Enabled = pnlFiberIDDetails.Enabled = false;
                customAutoIdentiferGrid.MakeReadOnly(true);
            }
            // Runs last because the OK rule depends on the enablement and check states set above.
            EnableDisableOkButton();
        }

        /// <summary>
        /// Returns true as soon as SelectColumnEdited puts at least one field into the empty list
        /// it is handed. One marked row is enough, and an empty result gives false.
        /// </summary>
        private bool IsAllIdentifierSelected()
        {
            bool anySelected = false;
            List<Field> selectedList = new List<Field>();
            customAutoIdentiferGrid.SelectColumnEdited(selectedList);
            if (selectedList.Count > 0)
            {
                anySelected = true;
            }

            return anySelected;
        }

        /// <summary>
        /// Copying can enable OK alone, but only when at least one checklist item is checked.
        /// Otherwise identifier assignment decides. Example: copy checked with 0 items checked,
        /// assign checked and fiber ID mode selected; the first test fails, the second branch runs,
        /// and OK is enabled.
        /// </summary>
        private void EnableDisableOkButton()
        {
            bool okButtonEnabled = false;

            if (chkCopyRefFileInfo.Enabled && chkCopyRefFileInfo.Checked && userCntlDocumentationItemList.CheckedItemsCount > 0) okButtonEnabled = true;
            else if (chkAssignFiberID.Enabled && chkAssignFiberID.Checked) 
            {
                okButtonEnabled = ShouldEnableOkButtonForAssignFiberId();
            }

            btnOK.Enabled = okButtonEnabled;
        }

    

        /// <summary>
        /// Fiber ID mode needs no further input. Both grid modes need at least one row reported by
        /// the grid's select column, and every mode requires its radio button to be enabled as well
        /// as checked.
        /// </summary>
        private bool ShouldEnableOkButtonForAssignFiberId()
        {
            if (rbtnFiberId.Enabled && rbtnFiberId.Checked) return true;

            if (rbtnAllIdentifers.Enabled && rbtnAllIdentifers.Checked && IsAllIdentifierSelected())
                return true;
            
            if (rbtnIdentifersValues.Enabled && rbtnIdentifersValues.Checked && IsAllIdentifierSelected())
                return true;
            return false;
        }

        /// <summary>
        /// Chooses the file whose identifiers seed the grid. A PPM/OPM reference file is chosen
        /// whenever one exists. Otherwise a selected PPM/OPM file comes next, then a reference of
        /// any other non-iOLM/FIP type, then the first selected file of another type. Only when no
        /// such file exists does an iOLM/FIP reference or selected file qualify. Example: selected
        /// files of types iOLM and X with a FIP reference gives the selected X file.
        /// </summary>
        private ITestFile SelectedFileForIdentifierGrid(ITestFile ppnOpmTestFile, ITestFile iOlmFipTestFile, ITestFile otherTestFile)
        {
            ITestFile selectedFileForIdentifierGrid;
            // May be null when no reference file is set. Each branch below tests it before reading
            // FileType.
            ITestFile refFile =
                fastReporterHaServices.GetService<IFileWindowServices>().RefrenceFile;
            if (ppnOpmTestFile != null)
            {
                if (refFile != null &&
                    IsPpmOpmFileType(refFile.FileType))
                {
                    selectedFileForIdentifierGrid = refFile;
                }
                else
                {
                    selectedFileForIdentifierGrid = ppnOpmTestFile;
                }
            }
            else if (otherTestFile != null)
            {
                if (refFile != null &&
                    IsPpmOpmFileType(refFile.FileType))
                {
                    selectedFileForIdentifierGrid = refFile;
                }
                else if (refFile != null &&
                         !IsiOlmFipFileType(refFile.FileType) &&
                         !IsPpmOpmFileType(refFile.FileType))
                {
                    selectedFileForIdentifierGrid = refFile;
                }
                else
                {
                    selectedFileForIdentifierGrid = otherTestFile;
                }
            }
            else
            {
                if (refFile != null &&
                    IsPpmOpmFileType(refFile.FileType))
                {
                    selectedFileForIdentifierGrid = refFile;
                }
                else if (refFile != null &&
                         !IsiOlmFipFileType(refFile.FileType) &&
                         !IsPpmOpmFileType(refFile.FileType))
                {
                    selectedFileForIdentifierGrid = refFile;
                }
                else if (refFile != null &&
                         IsiOlmFipFileType(refFile.FileType))
                {
                    selectedFileForIdentifierGrid = refFile;
                }
                else
                {
                    // This is null when no iOLM/FIP file was selected either.
                    // FillCustomIdentifierData returns early in that case.
                    selectedFileForIdentifierGrid = iOlmFipTestFile;
                }
            }

            return selectedFileForIdentifierGrid;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against the three type strings, so "opm" does not
        /// match.
        /// </summary>
        private static bool IsPpmOpmFileType(string strFileType)
        {
            return strFileType == "OPM" || strFileType == "PPM" || strFileType == "OPMPPM";
        }

        /// <summary>
        /// Exact, case-sensitive comparison. Types matching neither helper count as "other" in
        /// FillCustomIdentifierData.
        /// </summary>
        private static bool IsiOlmFipFileType(string strFileType)
        {
            return strFileType == "iOLM" || strFileType == "FIP" || strFileType == "OLTS" || strFileType == "OFM";
        }
        

      
        

        /// <summary>
        /// loads the fields supported in the reference file.
        /// </summary>
        private void LoadIdentificationTabList()
        {
            // Maps each field name the reference file can supply to its checked state. A field
            // starts checked unless a saved list exists, and then it is checked only if that list
            // contains it. Operator B is read from the PPM list, Frame from the FIP list, and all
            // others from the common list.
            var refFile = fastReporterHaServices.GetService<IFileWindowServices>().RefrenceFile;
            Dictionary<string, bool> dictInfo = new Dictionary<string, bool>();
            // Defaults to checked, so on first use, with no saved lists, every offered field is
            // selected.
            bool isMarked = true;

            if (refFile != null && refFile.Measurements != null && refFile.Measurements.Count > 0 &&
                refFile.Measurements[0].MeasurementData != null &&
                refFile.Measurements[0].MeasurementData.Count > 0)
            {
                // GetExtension keeps the leading dot. The Contains tests below compare
                // case-sensitively against lowercase extensions.
                string extension = System.IO.Path.GetExtension(refFile.FileName);

                if (Settings.Default.CommonFieldList != null)
                {
                    isMarked = Settings.Default.CommonFieldList.Contains(Common.Properties.Resources.JobID);
                }
                // The dictionary is still empty here, so JobID is added without a duplicate check.
                // The later ContainsKey tests only matter if two resource strings share the same
                // text.
                dictInfo.Add(Common.Properties.Resources.JobID, isMarked);

                isMarked = true;
                if (Settings.Default.CommonFieldList != null)
                {
                    isMarked = Settings.Default.CommonFieldList.Contains(Common.Properties.Resources.Customer);
                }
                if (!dictInfo.ContainsKey(Common.Properties.Resources.Customer))
                    dictInfo.Add(Common.Properties.Resources.Customer, isMarked);

                isMarked = true;
                if (Settings.Default.CommonFieldList != null)
                {
                    isMarked = Settings.Default.CommonFieldList.Contains(Common.Properties.Resources.Company);
                }
                if (!dictInfo.ContainsKey(Common.Properties.Resources.Company))
                    dictInfo.Add(Common.Properties.Resources.Company, isMarked);

                isMarked = true;
                if (Settings.Default.CommonFieldList != null)
                {
                    isMarked = Settings.Default.CommonFieldList.Contains((Common.Properties.Resources.Operator + " A"));
                }
                if (!dictInfo.ContainsKey(Common.Properties.Resources.Operator + " A"))
                    dictInfo.Add(Common.Properties.Resources.Operator + " A", isMarked);

                // Operator B is not offered when the reference file's extension contains ".ppm".
                // SetFormControlStatus applies the same test before saving the PPM list.
                if (extension != null && !extension.Contains(".ppm"))
                {
                    isMarked = true;
                    if (Settings.Default.PPMFieldList != null)
                    {
                        isMarked = Settings.Default.PPMFieldList.Contains((Common.Properties.Resources.Operator + " B"));
                    }
                    if (!dictInfo.ContainsKey(Common.Properties.Resources.Operator + " B"))
                        dictInfo.Add(Common.Properties.Resources.Operator + " B", isMarked);
                }

                isMarked = true;
                if (Settings.Default.CommonFieldList != null)
                {
                    isMarked = Settings.Default.CommonFieldList.Contains(Common.Properties.Resources.Comments);
                }
                if (!dictInfo.ContainsKey(Common.Properties.Resources.Comments)) dictInfo.Add(Common.Properties.Resources.Comments, isMarked);

                // Frame is offered only for ".cmax2" reference files, and its saved state lives in
                // its own FIP list.
                if (extension != null && extension.Contains(".cmax2"))
                {
                    isMarked = true;
                    if (Settings.Default.FIPFieldList != null)
                    {
                        isMarked = Settings.Default.FIPFieldList.Contains(Common.Properties.Resources.Frame);
                    }
                    if (!dictInfo.ContainsKey(Common.Properties.Resources.Frame)) dictInfo.Add(Common.Properties.Resources.Frame, isMarked);
                }
                
            }

            // Called even when the reference file has no measurement data. The checklist then
            // receives an empty dictionary.
            userCntlDocumentationItemList.FillList(dictInfo);
        }

        /// <summary>
        /// Stores the fiber id prefix and suffix number.
        /// </summary>
        private void SetFormControlStatus()
        {
            // Persists the dialog's choices. The identifier mode is stored as the checked radio
            // button's control Name, which GetFormControlStatus compares again on the next
            // opening. When neither grid mode is checked, fiber ID mode is stored.
            Settings.Default.AssignFiberIDAutomatically = chkAssignFiberID.Checked;
            if (rbtnIdentifersValues.Checked)
            {
                Settings.Default.AutoDocIdentifiersBy = rbtnIdentifersValues.Name;
            }
            else if (rbtnAllIdentifers.Checked)
            {
                Settings.Default.AutoDocIdentifiersBy = rbtnAllIdentifers.Name;
            }
            else
            {
                Settings.Default.AutoDocIdentifiersBy = rbtnFiberId.Name;
            }
            if (chkAssignFiberID.Checked)
            {
                // Only the saved value falls back to Resources.Fiber when the prefix is empty. The
                // text box itself is unchanged, and its text is what btnOK_Click passes to
                // AssignFiberId.
                Settings.Default.FiberIDPrefix = txtPrefix.Text != String.Empty
                    ? txtPrefix.Text
                    : Resources.Fiber;
                // Saved as the masked box's Text, which this box's format sets to include prompt
                // characters and literals.
                Settings.Default.FiberIDSuffix = txtmaskedSuffix.Text;
                // NumericUpDown values are decimals and are converted to int here.
                // GetFormControlStatus writes them back into the same controls.
                Settings.Default.NumberOfDigits = Convert.ToInt32(numericUpDownDigitsNumber.Value);
                Settings.Default.Increment = Convert.ToInt32(numericUpDownIncrement.Value);
            }

            if (chkCopyRefFileInfo.Checked)
            {
               
                // Rebuilt on every OK from the checklist's current states. Only checked entries
                // are kept, Operator B goes to the PPM list, Frame to the FIP list and all other
                // names to the common list, and Contains keeps each name once.
                commonFieldList = new ArrayList();
                ArrayList ppmFieldList = new ArrayList();
                ArrayList fipFieldList = new ArrayList();
                foreach (KeyValuePair<string, bool> keyValuePair in userCntlDocumentationItemList.TempDictionary)
                {
                    if (keyValuePair.Value == true)
                    {
                        string fieldName = keyValuePair.Key;

                        if (fieldName.Equals(Common.Properties.Resources.Operator + " B"))
                        {
                            if (!ppmFieldList.Contains(fieldName))
                            {
                                ppmFieldList.Add(fieldName);
                            }
                        }
                        else if (fieldName.Equals(Common.Properties.Resources.Frame))
                        {
                            if (!fipFieldList.Contains(fieldName))
                            {
                                fipFieldList.Add(fieldName);
                            }
                        }
                        else
                        {
                            if (!commonFieldList.Contains(fieldName))
                            {
                                commonFieldList.Add(fieldName);
                            }
                        }
                    }
                }

                // The PPM and FIP lists are saved under the same extension tests that decided
                // whether LoadIdentificationTabList offered those fields. A file that never showed
                // a field therefore does not overwrite its saved state.
                string extension =
                    System.IO.Path.GetExtension(fastReporterHaServices.GetService<IFileWindowServices>().RefrenceFile.FileName);
                Settings.Default.CommonFieldList = commonFieldList;
                if (extension != null)
                {
                    if (!extension.Contains(".ppm"))
                    {
                        Settings.Default.PPMFieldList = ppmFieldList;
                    }
                    if (extension.Contains(".cmax2"))
                    {
                        Settings.Default.FIPFieldList = fipFieldList;
                    }
                }
            }

            // Writes all settings changed above, and any location stored by an earlier close, to
            // the user's settings store.
            Settings.Default.Save();
        }

        /// <summary>
        /// Sets the status of the controls shown on the user interface.
        /// </summary>
        private void GetFormControlStatus()
        {
            // The copy checkbox and checklist follow whether the data pool holds a reference file:
            // both are enabled and checked when it does, and disabled and unchecked when it does
            // not.
            if (global::FastReporter.BL.Repository.DataPool.ReferenceFile == null)
            {
                chkCopyRefFileInfo.Checked = false;
                chkCopyRefFileInfo.Enabled = false;
                userCntlDocumentationItemList.Enabled = false;
            }
            else
            {
                chkCopyRefFileInfo.Checked = true;
                chkCopyRefFileInfo.Enabled = true;
                userCntlDocumentationItemList.Enabled = true;
            }

            // Scans the identifier fields of each selected measurement that has data. The caption
            // tests all reduce to equality with the fiber ID resource text, or with "fiber id",
            // ignoring case. The loop body runs once at most, because the first match sets the
            // flag and breaks.
            foreach (
                var strings in
                    from measurement in fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements
                    where measurement.MeasurementData != null && measurement.MeasurementData.Count > 0
                    select measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers]
                    into gr
                    from customIdentifier in gr.Fields.Select(p => new { customIdentifier = p, tempString = Common.Properties.Resources.FiberId })
                    where (customIdentifier.customIdentifier.Caption == customIdentifier.tempString) || (customIdentifier.customIdentifier.Caption.ToLower().Equals(customIdentifier.tempString.ToLower()))
                                                                                                        || Common.Properties.Resources.FiberId.ToLower().Equals(customIdentifier.customIdentifier.Caption.ToLower()) 
                                                                                                        || (customIdentifier.customIdentifier.Caption.ToLower()=="fiber id")
                    select customIdentifier.customIdentifier)
            {
                containFiberId = true;
                break;
            }
            chkAssignFiberID.Enabled = true;
            // Setting Checked raises chkAssignFiberID_CheckedChanged only if the saved value
            // differs from the current state.
            chkAssignFiberID.Checked = Settings.Default.AssignFiberIDAutomatically;
            // An empty saved prefix is shown as the default Resources.Fiber text.
            txtPrefix.Text = Settings.Default.FiberIDPrefix == String.Empty
                ? Resources.Fiber
                : Settings.Default.FiberIDPrefix;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, so
            // the saved digit count must lie within 1 to 5. The saved increment must lie within
            // -99 to 99, as the designer sets those limits.
            numericUpDownDigitsNumber.Value = Settings.Default.NumberOfDigits;
            numericUpDownIncrement.Value = Settings.Default.Increment;
            // Detached so that setting the mask and text does not run txtMaskedSuffix_TextChanged,
            // which could reset the suffix or clear the box before the saved value is parsed.
            txtmaskedSuffix.TextChanged -= txtMaskedSuffix_TextChanged;
            // The mask must match the restored digit count before the saved text is put in.
            SetMaskedSuffix();
            txtmaskedSuffix.Text = Settings.Default.FiberIDSuffix;
            // Blank positions in the saved suffix count as zeros. Text that still fails to parse
            // gives a suffix of 0.
            int.TryParse((Settings.Default.FiberIDSuffix ?? string.Empty).Replace(' ', '0'), out suffix);
            txtmaskedSuffix.TextChanged += txtMaskedSuffix_TextChanged;

            // Exactly one button is checked when the stored name matches one of the three names.
            // If it matches none, all three end up unchecked, and the fiber ID branch of
            // SetFormControlStatus is what saves that state later.
            rbtnIdentifersValues.Checked = Settings.Default.AutoDocIdentifiersBy.Equals(rbtnIdentifersValues.Name);
            rbtnAllIdentifers.Checked = Settings.Default.AutoDocIdentifiersBy.Equals(rbtnAllIdentifers.Name);
            rbtnFiberId.Checked = Settings.Default.AutoDocIdentifiersBy.Equals(rbtnFiberId.Name);
            SetAutoIdentifiersPanel();

            //Show Fber Id Radio button if FiberId is supported in selected file and
            //User has checked the 'Assign Fiber Id Automatically' option
            bool enabled = false;

            if (chkAssignFiberID.Checked && containFiberId)
            {
                enabled = true;
            }

            // Applied after SetAutoIdentifiersPanel, so the fiber ID option stays available only
            // when assignment is on and a fiber ID identifier was found.
            rbtnFiberId.Enabled = enabled;

            // The FTTx label is hidden in every case.
            lblFTTxAutoDocument.Visible = false;

            SetFormLocation();
        }

        /// <summary>
        /// Each '0' in a MaskedTextBox mask is a required digit. Example: a digit count of 4 gives
        /// the mask "0000".
        /// </summary>
        private void SetMaskedSuffix()
        {
            string strMask = String.Empty;

            for (int i = (int)numericUpDownDigitsNumber.Value; i > 0; i--)
            {
                strMask += "0";
            }
            txtmaskedSuffix.Mask = strMask;
        }

        /// <summary>
        /// A saved location of (0, 0) means no position has been stored. The form is then centered
        /// on the primary screen, for example (1920 - 600) / 2 = 660 for a form 600 pixels wide.
        /// </summary>
        private void SetFormLocation()
        {
            if (Settings.Default.AutoDocumentationTool_Location != new Point(0, 0))
            {
                Location = Settings.Default.AutoDocumentationTool_Location;
                return;
            }
            //place form in the center of desktop view
            int a = (Screen.PrimaryScreen.Bounds.Width - Width) / 2;
            int b = (Screen.PrimaryScreen.Bounds.Height - Height) / 2;
            Location = new Point(a, b);
        }

        /// <summary>
        /// called from the main window on file selection change
        /// </summary>
        internal void UpdateForm()
        {
            // When no reference file is present the copy checkbox stays disabled, and the OK state
            // is left as it is.
            if (chkCopyRefFileInfo.Enabled)
            {
                EnableDisableOkButton();
            }
        }

        /// <summary>
        /// The checklist can only be edited while copying is turned on.
        /// </summary>
        private void CopyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            userCntlDocumentationItemList.Enabled = chkCopyRefFileInfo.Checked;
            EnableDisableOkButton();
        }
        
        /// <summary>
        /// Turning assignment on enables both grid modes, and the fiber ID mode only when
        /// containFiberId is true, then reapplies the panel rules. Turning it off disables every
        /// identifier control. OK is then forced off when copying cannot apply or the checklist has
        /// no selected items, and otherwise keeps its current state.
        /// </summary>
        private void chkAssignFiberID_CheckedChanged(object sender, EventArgs e)
        {
            if ((chkAssignFiberID.Checked))
            {
                rbtnIdentifersValues.Enabled = true;
                rbtnAllIdentifers.Enabled = true;
                if (containFiberId)
                {
                    rbtnFiberId.Enabled = true;
                }
                SetAutoIdentifiersPanel();
            }
            else
            {
                
                if ((!chkAssignFiberID.Checked && (!chkCopyRefFileInfo.Checked ||
                        !chkCopyRefFileInfo.Enabled)) || userCntlDocumentationItemList.SelectedItems.Count==0)
                {
                    btnOK.Enabled = false;
                }
                pnlGrid.Enabled =
                    rbtnIdentifersValues.Enabled =
                        rbtnAllIdentifers.Enabled = rbtnFiberId.Enabled = pnlFiberIDDetails.Enabled = false;
                customAutoIdentiferGrid.MakeReadOnly(true);
            }
        }

        /// <summary>
        /// Grid modes with a flagged sequence error stop here. Setting DialogResult to None cancels
        /// the OK button's automatic close, so the user can correct the grid.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //handle the validation for maually defined
            if (chkAssignFiberID.Checked)
            {
                if ((rbtnAllIdentifers.Checked || rbtnIdentifersValues.Checked))
                {
                    if (customAutoIdentiferGrid.ErrorSequence.ContainsValue(true))
                    {
                        DialogResult = DialogResult.None;
                        MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), Resources.SequenceErrorMessage, Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }


            // The data pool's reference file is the source for the copy step.
            var refFile = global::FastReporter.BL.Repository.DataPool.ReferenceFile;

            // Cleared before the copy step. If it is still empty when identifiers are assigned,
            // all selected measurements are added to it.
            iMeasurementWindowServices.MeasurementsToRefresh.Clear();
            // Collects the old and new value of each changed field. It becomes the undo operation
            // at the end, and nothing is recorded if it stays empty.
            List<FieldDetails> fieldDetails = new List<FieldDetails>();

            ActivityBar activityBar = null;
            // The activity bar is shown only for more than 100 selected measurements and is closed
            // at the end of the handler.
            if (iMeasurementWindowServices.SelectedMeasurements.Count > 100)
            {
                activityBar = new ActivityBar(Resources.ActivityBarMessage);
            }

            // Settings are saved before any change is applied, so the next opening restores these
            // choices.
            SetFormControlStatus();

            List<ITestFile> selectedFileCollection =
                FastReporterServices.FastReporterHaServices.CreateInstance().GetService<FilesWindow>()
                    .SelectedFiles;

            // Copying requires the checkbox to be both checked and enabled, and passes on whether
            // identifiers will be assigned afterwards.
            if (chkCopyRefFileInfo.Checked && chkCopyRefFileInfo.Enabled)
            {
                //copy fields from reference file. That include common and vendor specific[for BROADBAND]
                autoDoc.
                    CopyReferenceFileDataToSelectedFiles
                    (refFile, userCntlDocumentationItemList.SelectedItems, chkAssignFiberID.Checked, fieldDetails);
            }

            if (chkAssignFiberID.Checked)
            {
                //copy Fiber Id from selected measurements.
                if (iMeasurementWindowServices.MeasurementsToRefresh.Count <= 0)
                {
                    iMeasurementWindowServices.MeasurementsToRefresh.AddRange(iMeasurementWindowServices.
                        SelectedMeasurements);
                }

                // Fiber ID mode hands over the prefix text, the parsed starting suffix, the digit
                // width and the increment for every selected file.
                if (rbtnFiberId.Checked)
                    AutoDocumentation.AssignFiberId
                    (selectedFileCollection, txtPrefix.Text, suffix, (int)numericUpDownDigitsNumber.Value,
                        (int)numericUpDownIncrement.Value, fieldDetails);
                else
                {
                    // Both grid modes use the grid's sequence, and the flag tells the helper
                    // whether only values (true) or captions too are applied. An empty sequence
                    // skips the step.
                    Dictionary<Field, string> autoIdentifiersSequence = customAutoIdentiferGrid.GetAutoIdentifiersSequence();
                    if (autoIdentifiersSequence.Count > 0)
                        AutoDocumentation.BuildIdentifiersSequence(selectedFileCollection, autoIdentifiersSequence, fieldDetails, rbtnIdentifersValues.Checked);
                }

                // The measurement window, file window and match window are refreshed after the
                // identifiers change.
                iMeasurementWindowServices.UpdateMeasurementWindowInfo(iMeasurementWindowServices.MeasurementsToRefresh, null);

                var fileWindowService = fastReporterHaServices.GetService<IFileWindowServices>();
                fileWindowService.UpdateFileWindowInfo(fileWindowService.OpenedFileList);

                CommonMethods.UpdateMatchWindow();

                // Set only around the tab update so that the active tab is kept while result pages
                // are rebuilt, then cleared again.
                fastReporterHaServices.GetService<IHaViewControllerServices>().RetainActiveTab = true;
               
                UpdateTabPagesForChangedFiberId();
                fastReporterHaServices.GetService<IHaViewControllerServices>().RetainActiveTab = false; ;
                //Clear the measurements from the left navigaiton panel and show the identifiers tab.
                fastReporterHaServices.GetService<IdentifierWindow>().ClearMeasurementsView(true);
            }
            else
            {
                //Update Ui
                iMeasurementWindowServices.UpdateMeasurementWindowInfo(iMeasurementWindowServices.MeasurementsToRefresh, null); 
                

                var fileWindowService = fastReporterHaServices.GetService<IFileWindowServices>();
                fileWindowService.UpdateFileWindowInfo(fileWindowService.OpenedFileList);

                // The match window is refreshed in the copy-only path only when a copied field is
                // one of the reference file's identifier captions.
                bool showMatchWindow = false;
                //Clear the measurements from left navigation panel and show Identifiers tab.

                fastReporterHaServices.GetService<IdentifierWindow>().ClearMeasurementsView(false);

                ITestFile refrenceFile =
                    fastReporterHaServices.GetService<IFileWindowServices>().RefrenceFile;

                // Each link in this chain is tested before the identifier fields are read, so a
                // reference file without measurement data gives false.
                if (refrenceFile != null &&
                    refrenceFile.Measurements != null && refrenceFile.Measurements.Count > 0 &&
                    refrenceFile.Measurements[0].MeasurementData != null &&
                    refrenceFile.Measurements[0].MeasurementData.Count > 0 &&
                    refrenceFile.Measurements[0].MeasurementData[Common.Properties.Resources.Identification] != null &&
                    refrenceFile.Measurements[0].MeasurementData[Common.Properties.Resources.Identification]
                        .GroupsList[Common.Properties.Resources.Identifiers].Fields.Any(
                        customIdentifierField => userCntlDocumentationItemList.SelectedItems.Contains(customIdentifierField.Caption)))
                {
                    showMatchWindow = true;
                }
                if (showMatchWindow)
                {
                    CommonMethods.UpdateMatchWindow();
                }

                // Copying the fiber ID field also needs the tab pages and plug views refreshed.
                // The comparison ignores case and surrounding spaces.
                if (userCntlDocumentationItemList.SelectedItems.Any(selectedItems => selectedItems.ToLower().Trim() == Common.Properties.Resources.FiberId.ToLower().Trim()))
                {
                    UpdateTabPagesForChangedFiberId();
                }
        }
            // Registered after either branch, so one undo step covers both the copied fields and
            // the assigned identifiers.
            CreateAndAddUndoOperation(fieldDetails);

            fastReporterHaServices.GetService<ResultWindow>().FillIdentificationGroups
                    (
                    iMeasurementWindowServices.SelectedMeasurements, true,
                    string.Empty);

            // Emptied again so the list carries no measurements into the next operation.
            iMeasurementWindowServices.MeasurementsToRefresh.Clear();

            AutoDocTelemetryOperation(selectedFileCollection);

            if (activityBar != null)
            {
                CloseActivityBar(activityBar);
            }
        }

        /// <summary>
        /// Reports which steps ran. Example: copy checked and assignment in identifier-values mode
        /// gives {"Copy Reference": "true", "Assign Identifiers": "Identifier Values"}, and neither
        /// checked gives an empty dictionary.
        /// </summary>
        private void AutoDocTelemetryOperation(List<ITestFile> selectedFileCollection)
        {
            var customDictionary = new Dictionary<string, string>();
            if (chkCopyRefFileInfo.Checked)
            {
                customDictionary.Add("Copy Reference", "true");
            }
            if (chkAssignFiberID.Checked)
            {
                customDictionary.Add("Assign Identifiers",
                    rbtnAllIdentifers.Checked ? "All Identifiers" : rbtnIdentifersValues.Checked ? "Identifier Values" : "Fiber ID");
            }
            AutoDocumentationOperationsTelemetry("Auto Documentation", selectedFileCollection, customDictionary);
        }

        /// <summary>
        /// Counts files and measurements per kind with the shared utility and sends them with the
        /// event name and custom properties.
        /// </summary>
        private void AutoDocumentationOperationsTelemetry(string eventName,
            List<ITestFile> listTestFiles, Dictionary<string, string> customDictionary)
        {
            Dictionary<string, double> fileCountDictionary;
            Dictionary<string, double> measurementCountDictionary;

            Common.Utilities.GetFileAndMeasurementCounts(listTestFiles, out fileCountDictionary,
                out measurementCountDictionary);

            fastReporterHaServices.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement(eventName,
                fileCountDictionary, measurementCountDictionary, customDictionary, null);
        }

        /// <summary>
        /// The bar is closed, then disposed, so its window is gone before its resources are
        /// released.
        /// </summary>
        private void CloseActivityBar(ActivityBar activityBar)
        {
            activityBar.Close();
            activityBar.Dispose();
        }

        /// <summary>
        /// A placeholder field captioned "Fiber ID" asks the plug for the current measurement type
        /// to rebuild its result pages. That step is skipped when no type is loaded in the result
        /// window. The graph and every plug's ribbon controls and identifier views are refreshed in
        /// all cases.
        /// </summary>
        private void UpdateTabPagesForChangedFiberId()
        {
            Field tempField = new Field("Fiber ID", Common.Properties.Resources.FiberId);
            //Add identifiers to results window if the measurement type
            //present in the selected files has been already loaded once in the result window.
            if (iMeasurementWindowServices.SelectedType != string.Empty)
            {
                var plugService =
                    (IUiPlugService)
                    global::FastReporter.BL.PlugOperations.PlugOperationServices.GetPlugBySupportedMeasurementCombination(
                        iMeasurementWindowServices.SelectedType);
                if (plugService != null)
                    fastReporterHaServices.GetService<ResultWindow>().AddPages(plugService.ViewControllerServices.UpdateResultData(tempField));
            }
            fastReporterHaServices.GetService<IHaViewControllerServices>().UpdateGraph(true);

            var toolStripContainerItemList = fastReporterHaServices.GetService<IHaViewControllerServices>().ToolStripContainerItemList;

            // Every loaded plug is refreshed, not only the one for the selected type, because the
            // ribbon reflects all selected measurements.
            foreach (IUiPlugService plugService in fastReporterHaServices.GetService<PluginManager>().Plugs)
            {
                plugService.ViewControllerServices.UpdateMainFormRibbonControls(toolStripContainerItemList,
                    iMeasurementWindowServices.SelectedMeasurements);
                plugService.ViewControllerServices.RefreshAfterIdentifiersUpdated();
            }
        }

        /// <summary>
        /// Rebuilds the mask for the new width and writes the current counter padded with zeros,
        /// then parses it back. Example: suffix 7 and 3 digits give mask "000", text "007" and
        /// suffix 7. TextChanged is detached meanwhile so the parse there does not run as well.
        /// </summary>
        private void numericUpDownDigitsNumber_ValueChanged(object sender, EventArgs e)
        {
            string strMask = "";

            for (int i = (int)numericUpDownDigitsNumber.Value; i > 0; i--)
            {
                strMask += "0";
            }
            txtmaskedSuffix.TextChanged -= txtMaskedSuffix_TextChanged;

            txtmaskedSuffix.Mask = strMask;
            // The "D" format pads with leading zeros to the digit count.
            txtmaskedSuffix.Text = suffix.ToString("D" + numericUpDownDigitsNumber.Value);
            suffix = Convert.ToInt32(txtmaskedSuffix.Text);

            // The suffix is written to settings here only when the form's DialogResult is already
            // OK.
            if (DialogResult == DialogResult.OK)
            {
                Settings.Default.FiberIDSuffix = txtmaskedSuffix.Text;
            }
            txtmaskedSuffix.TextChanged += txtMaskedSuffix_TextChanged;

            // The suffix width has changed, so the room left for the prefix is computed again.
            SetMaximumLengthForPrefix();
        }

        /// <summary>
        /// Blank mask positions are read as zeros. Example: "0 5" becomes "005", so suffix is 5.
        /// Text that still fails to parse sets suffix to 0 and clears the box.
        /// </summary>
        private void txtMaskedSuffix_TextChanged(object sender, EventArgs e)
        {
            if (int.TryParse(txtmaskedSuffix.Text.Replace(' ', '0'), out suffix))
            {
                return;
            }

            suffix = 0;
            txtmaskedSuffix.ResetText();
        }

        /// <summary>
        /// Stored in the settings object only. It reaches disk at the next Settings.Default.Save.
        /// </summary>
        private void AutoDocumentationFormBroadband_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.AutoDocumentationTool_Location = Location;
        }

        /// <summary>
        /// An increment of 10 or more, either way, needs at least two digits. Raising Minimum above
        /// the current Value moves Value up to it, for example from 1 to 2 digits, which reformats
        /// the suffix through its handler. Smaller increments lower the minimum back to 1 without
        /// changing the value.
        /// </summary>
        private void numericUpDownIncrement_ValueChanged(object sender, EventArgs e)
        {
            if ((numericUpDownIncrement.Value >= 10) || (numericUpDownIncrement.Value <= -10))
            {
                if (numericUpDownDigitsNumber.Minimum < 2) numericUpDownDigitsNumber.Minimum = 2;
            }
            else
            {
                numericUpDownDigitsNumber.Minimum = 1;
            }
        }

        private void txtPrefix_GotFocus(object sender, EventArgs e)
        {
            SetMaximumLengthForPrefix();
        }

        /// <summary>
        /// The prefix may use whatever the smallest identifier limit leaves after the suffix text.
        /// Example: a limit of 25 and suffix "0001" give 21. MaxLength only limits typing, so
        /// longer existing text is cut to that length here.
        /// </summary>
        private void SetMaximumLengthForPrefix()
        {
            txtPrefix.MaxLength = MaximumCharactersSupported() - txtmaskedSuffix.Text.Length;

            if (txtPrefix.Text.Trim() == string.Empty) return;
            if (txtPrefix.Text.Trim().Length > txtPrefix.MaxLength)
            {
                txtPrefix.Text = txtPrefix.Text.Substring(0, txtPrefix.MaxLength);
            }
        }

        #endregion Form Events

        #region Private Helper Methods

        /// <summary>
        /// Scans the selected files to decide whether grid captions may be edited, keeps the first
        /// file of each type group, and totals the fiber counts for the sequence range. It then
        /// loads the identifiers of the seed file into the grid. Example: files with 12 and 24
        /// fibers give a range of 1 to 36 with step 1.
        /// </summary>
        private void FillCustomIdentifierData()
        {
            GroupCollection idenificationGroupCollection = new GroupCollection();
            FieldCollection customIdentifier = new FieldCollection();
            var refFile = fastReporterHaServices.GetService<IFileWindowServices>().RefrenceFile;
            bool isAllCustomIdentifiers = true;
            ITestFile ppmOpmFile = null;
            ITestFile ilomFipFile = null;
            ITestFile otherFile = null;

            foreach (ITestFile testFile in fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles)
            {
                // The reference file, and files without measurements, are left out of the
                // editability check. They are still sorted into the type groups below.
                if (!testFile.Equals(refFile) && testFile.Measurements.Count>0)
                {
                    Group measurementIdentificationGroupCollection = testFile.Measurements[0].MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers];
                    if (measurementIdentificationGroupCollection != null)
                    {
                        FieldCollection measurementCustomIdentifier = measurementIdentificationGroupCollection.Fields;
                        if (measurementCustomIdentifier != null &&
                            measurementCustomIdentifier.Count > 0)
                        {
                            // Only the first identifier field is checked. If it is not an
                            // editable-caption custom identifier, every row built later is locked.
                            CustomIdentifierField customIdentifierField = (measurementIdentificationGroupCollection.Fields[0] as CustomIdentifierField);
                            if (customIdentifierField == null || !customIdentifierField.IsCaptionEditable)
                            {
                                isAllCustomIdentifiers = false;
                            }
                        }
                    }
                }

                // Only the first file of each type group is kept as a candidate seed.
                if (IsPpmOpmFileType(testFile.FileType))
                {
                    if (ppmOpmFile == null) ppmOpmFile = testFile;
                }
                else if (IsiOlmFipFileType(testFile.FileType))
                {
                    if (ilomFipFile == null) ilomFipFile = testFile;
                }
                else
                {
                    if (otherFile == null) otherFile = testFile;
                }
            }

            int numberOfFibers = 0;
            foreach (ITestFile file in fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles)
            {
                numberOfFibers += file.FiberCount;
            }

            customAutoIdentiferGrid.FilesCount = numberOfFibers;

            string start = "1";
            // With no fibers counted, the range still ends at 1.
            string stop = numberOfFibers > 0 ? numberOfFibers.ToString() : "1";
            int step = 1;

            ITestFile selectedFile = SelectedFileForIdentifierGrid(ppmOpmFile, ilomFipFile, otherFile);

            // Without a usable seed file the grid keeps whatever it showed before.
            if (selectedFile == null || selectedFile.Measurements == null || selectedFile.Measurements.Count <= 0) return;
            var groupCustomIdentifiers = selectedFile.Measurements[0].MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers];
            FillCustomerIdentifyGridData(idenificationGroupCollection, customIdentifier, ref start, ref stop, ref step, groupCustomIdentifiers, isAllCustomIdentifiers, MaximumCharactersSupported());
        }

        /// <summary>
        /// Takes the MaximumSupportedCharacters of the first identifier field of each selected
        /// measurement. The HashSet keeps distinct values only. Example: limits 25, 20 and 25 give
        /// {25, 20}, so 20 is returned.
        /// </summary>
        private int MaximumCharactersSupported()
        {
            HashSet<int> maxCharacterSupportSet = new HashSet<int>();
            foreach (var allFieldsCollection in
                 from selectedMeasurement in iMeasurementWindowServices.SelectedMeasurements
                 select selectedMeasurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields
                     into identifierFields
                 where identifierFields.Count > 0
                 select identifierFields)
            {
                maxCharacterSupportSet.Add(allFieldsCollection[0].MaximumSupportedCharacters);
            }

            // Without any identifier fields, the 25-character limit of the None rows applies. The
            // smallest limit wins, so the value fits every selected measurement.
            return maxCharacterSupportSet.Count > 0 ? maxCharacterSupportSet.Min() : 25;
        }

        /// <summary>
        /// Builds one grid row per identifier field of the seed group. A null field becomes a
        /// locked "None" row limited to 25 characters, and Frame is left out. Other fields keep
        /// their caption and value and take the shared character limit. A group without fields gets
        /// five editable "None" rows instead. The rows are wrapped into the Groups kept for the
        /// grid and handed to it.
        /// </summary>
        private void FillCustomerIdentifyGridData(GroupCollection identificationGroupCollection, FieldCollection customIdentifier, ref string start, ref string stop, ref int step, Group groupCustomIdentifiers, bool isAllCustomIdentifiers,int maxCharacterSupport)
        {
            // A missing group leaves the grid unchanged.
            if (groupCustomIdentifiers == null) return;
            FieldCollection measurementCustomIdentifier = groupCustomIdentifiers.Fields;
            if (measurementCustomIdentifier != null &&
                measurementCustomIdentifier.Count > 0)
            {
                for (int i = 0; i < measurementCustomIdentifier.Count; i++)
                {
                    if (measurementCustomIdentifier[i] == null)
                    {
                        CustomIdentifierField customIdentifierTemp = new CustomIdentifierField("Identifiers" + i,
                            Resources.None, string.Empty, true, start,
                            stop, step, false, true)
                        {
                            IsReadOnly = true,
                            MaximumSupportedCharacters = 25
                        };
                        customIdentifier.Add(customIdentifierTemp);
                        continue;
                    }
                    // Skipping Frame does not shift the index. Row names and auto-increment levels
                    // keep the field's original position, so with Frame at index 1 the next row is
                    // "Identifiers2" at level 3.
                    if (measurementCustomIdentifier[i].Caption == Common.Properties.Resources.Frame) continue;
                    CustomIdentifierField customIdentifierField = new CustomIdentifierField("Identifiers" + i,
                        measurementCustomIdentifier[i].Caption,
                        measurementCustomIdentifier[i].Value, true, start,
                        stop, step, false, true) { AutoIncrementLevel = (i + 1), MaximumSupportedCharacters = maxCharacterSupport };

                    // A row is editable only when its field is a custom identifier and every other
                    // selected file allows caption edits. Otherwise both its value and caption are
                    // locked.
                    if (!(measurementCustomIdentifier[i] is CustomIdentifierField && isAllCustomIdentifiers))
                    {
                        customIdentifierField.IsReadOnly = true;
                        customIdentifierField.IsCaptionEditable = false;
                    }
                    else
                    {
                        customIdentifierField.IsReadOnly = false;
                        customIdentifierField.IsCaptionEditable = true;
                    }
                    customIdentifier.Add(customIdentifierField);
                }
            }
            else
            {
                // Five placeholder rows let the user define identifiers for files that have none.
                for (int i = 0; i < 5; i++)
                {
                    CustomIdentifierField customIdentifierField = new CustomIdentifierField("Identifiers" + i,
                        Resources.None, string.Empty, true,
                        start, stop,
                        step, true, true) { IsReadOnly = false, MaximumSupportedCharacters = 25 };
                    customIdentifier.Add(customIdentifierField);
                }
            }
            Group idenificationGroup = new Group(Common.Properties.Resources.Identifiers, customIdentifier);
            identificationGroupCollection.Add(idenificationGroup);
            // Stored in the field so the grid's data and the form refer to the same Groups.
            customIdentifiersGroups = new Groups(Common.Properties.Resources.Identifiers,
                identificationGroupCollection);
            //display activated Custom Identifiers on the custom grid.
            customAutoIdentiferGrid.SetData(customIdentifiersGroups, true, false);
        }
        #endregion Private Helper Methods
        #region Undo

        //Undo/Redo Vars.
        private Groups customIdentifiersGroups;
        public event EventHandler<UndoRedoOperationEventArgs> UndoRedoOperationEvent;

        /// <summary>
        /// Undo the changes that have been done
        /// </summary>
        /// <param name="operation">Last operation that need to be undone</param>
        public void PerformUndo(UndoableOperation operation)
        {
            // Applies the recorded old values.
            PerformUndoRedoOperation(operation, UndoRedoOperation.Undo);
        }

        /// <summary>
        /// Redoes last undone changes
        /// </summary>
        /// <param name="operation">Last undone operation</param>
        public void PerformRedo(UndoableOperation operation)
        {
            // Applies the recorded new values.
            PerformUndoRedoOperation(operation, UndoRedoOperation.Redo);
        }

        /// <summary>
        /// To perform undo redo operation
        /// </summary>
        /// <param name="operation">Last undone operation</param>
        /// <param name="operationType">Operation Type</param>
        private void PerformUndoRedoOperation(UndoableOperation operation, UndoRedoOperation operationType)
        {
            // Matches opened measurements to the operation's details by a key built from file name
            // and measurement id. Details named "Identifiers…" or "FiberID" become per-measurement
            // identifier fields, and the rest become file-level fields. Undo takes OldValue and
            // redo takes NewValue. The affected measurements are then selected and updated, and
            // the windows refreshed.
            List<IMeasurement> undoMeasurementsList = new List<IMeasurement>();
            MeasurementsWindow measurementWindow = fastReporterHaServices.GetService<MeasurementsWindow>();
            FilesWindow fileWindow = fastReporterHaServices.GetService<FilesWindow>();

            Dictionary<IMeasurement, List<Field>> measurementsFieldsDictionary =
                new Dictionary<IMeasurement, List<Field>>();
            Dictionary<IMeasurement, List<Field>> measurementCustomIdentifierFieldsDictionary =
                new Dictionary<IMeasurement, List<Field>>();
            foreach (IMeasurement measurement in measurementWindow.OpenedMeasurements)
            {
                // Example key: file "a" with measurement id 3 gives "a<3>". It has to equal the
                // MeasurementId stored in each FieldDetails for the measurement to be matched.
                string measurementId =
                    $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
                // Opened measurements with no recorded detail are left out and stay unselected.
                if (!operation.Details.Any(detail =>
                    detail.MeasurementId.Equals(measurementId)))
                    continue;

                undoMeasurementsList.Add(measurement);

                List<Field> customIdentifierfields =
                    new List<Field>();
                List<Field> commonFields =
                    new List<Field>();
                IEnumerable<FieldDetails> detailsCollection =
                    operation.Details.Where(
                        detail =>
                            detail.MeasurementId.Equals(measurementId));

                foreach (FieldDetails details in detailsCollection)
                {
                    // Ordinal comparison, so the prefix match is exact and case-sensitive.
                    if (
                        details.FieldName.StartsWith("Identifiers", StringComparison.Ordinal))
                    {
                        customIdentifierfields.Add(new Field(details.FieldName, details.FieldCaption,
                            operationType == UndoRedoOperation.Undo
                                ? details.OldValue
                                : details.NewValue));
                    }
                    else if (details.FieldName == "FiberID")
                    {
                        customIdentifierfields.Add(new Field(details.FieldName, details.FieldCaption)
                        {
                            Value = operationType == UndoRedoOperation.Undo ? details.OldValue : details.NewValue
                        });
                    }
                    else
                    {
                        commonFields.Add(new Field(details.FieldName, details.FieldCaption)
                        {
                            Value = operationType == UndoRedoOperation.Undo ? details.OldValue : details.NewValue
                        });
                    }
                }
                measurementsFieldsDictionary.Add(measurement,
                    commonFields);
                measurementCustomIdentifierFieldsDictionary.Add(measurement,
                    customIdentifierfields);
            }

            measurementWindow.SetSelectedMeasurements(undoMeasurementsList);
            List<string> fileNameCollection = new List<string>();
            //Update test file.
            foreach (KeyValuePair<IMeasurement, List<Field>> keyValuePair in measurementsFieldsDictionary)
            {
                ITestFile testFile = keyValuePair.Key.TestFile;
                // Each test file is updated once, with the file-level fields gathered for the
                // first of its measurements met.
                if (!fileNameCollection.Contains(testFile.FileName))
                {
                    testFile.UpdateTestFile(keyValuePair.Value);
                    fileNameCollection.Add(testFile.FileName);
                }
            }
            //Update measurements.
            foreach (
                var keyValuePair in
                    measurementCustomIdentifierFieldsDictionary.SelectMany(
                        pair=> pair.Value,
                        (kvp, f) => new { kvp.Key, Field = f })
                )
            {
                // The identifier pairs are flattened so that each measurement receives one update
                // call per field.
                keyValuePair.Key.UpdateMeasurements(keyValuePair.Field);
            }

            // Only the measurements that were touched are refreshed, while the file window
            // refreshes every selected file.
            measurementWindow.UpdateMeasurementWindowInfo(undoMeasurementsList, (List<Field>)null);
            fileWindow.UpdateFileWindowInfo(fileWindow.SelectedFiles);
            fastReporterHaServices.GetService<ResultWindow>().FillIdentificationGroups(
                iMeasurementWindowServices.SelectedMeasurements, true, string.Empty);
        }

        /// <summary>
        /// Adds the undo redo operation to undo history
        /// </summary>
        /// <param name="fieldDetails">List containing old and new field details</param>
        private void CreateAndAddUndoOperation(List<FieldDetails> fieldDetails)
        {
            // Nothing is added to the history when undo is turned off or no field changed.
            if (!IsUndoSupported || fieldDetails.Count == 0) return; 
            // UndoControl points back to this form, so undo and redo requests from the history
            // reach PerformUndo and PerformRedo.
            UndoableOperation operation = new UndoableOperation
            {
                Details = fieldDetails,
                UndoControl = this,
            };
            UndoHistory.Instance.AddOperation(operation);
        }

        #endregion

        /// <summary>
        /// The designer container is released before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoDocumentationForm));
            pnlFiberIDDetails = new System.Windows.Forms.Panel();
            lblSuffix = new System.Windows.Forms.Label();
            lblPrefix = new System.Windows.Forms.Label();
            numericUpDownIncrement = new System.Windows.Forms.NumericUpDown();
            numericUpDownDigitsNumber = new System.Windows.Forms.NumericUpDown();
            lblNoOfDigits = new System.Windows.Forms.Label();
            txtmaskedSuffix = new System.Windows.Forms.MaskedTextBox();
            label4 = new System.Windows.Forms.Label();
            txtPrefix = new System.Windows.Forms.TextBox();
            chkAssignFiberID = new System.Windows.Forms.CheckBox();
            grbIdentifers = new System.Windows.Forms.GroupBox();
            rbtnIdentifersValues = new System.Windows.Forms.RadioButton();
            rbtnAllIdentifers = new System.Windows.Forms.RadioButton();
            rbtnFiberId = new System.Windows.Forms.RadioButton();
            pnlGrid = new System.Windows.Forms.Panel();
            customAutoIdentiferGrid = new Common.UI.Controls.CustomIdentifierGrid.CustomAutoIdentifierGrid();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            chkCopyRefFileInfo = new System.Windows.Forms.CheckBox();
            pnlReferanceFileInfo = new System.Windows.Forms.Panel();
            userCntlDocumentationItemList = new DocumentationItemList();
            lblFTTxAutoDocument = new System.Windows.Forms.Label();
            pnlButtonContainer = new System.Windows.Forms.Panel();
            grbRefrence = new System.Windows.Forms.GroupBox();
            pnlFiberIDDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownIncrement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownDigitsNumber)).BeginInit();
            grbIdentifers.SuspendLayout();
            pnlGrid.SuspendLayout();
            pnlReferanceFileInfo.SuspendLayout();
            pnlButtonContainer.SuspendLayout();
            grbRefrence.SuspendLayout();
            SuspendLayout();
            // 
            // pnlFiberIDDetails
            // 
            resources.ApplyResources(pnlFiberIDDetails, "pnlFiberIDDetails");
            pnlFiberIDDetails.Controls.Add(lblSuffix);
            pnlFiberIDDetails.Controls.Add(lblPrefix);
            pnlFiberIDDetails.Controls.Add(numericUpDownIncrement);
            pnlFiberIDDetails.Controls.Add(numericUpDownDigitsNumber);
            pnlFiberIDDetails.Controls.Add(lblNoOfDigits);
            pnlFiberIDDetails.Controls.Add(txtmaskedSuffix);
            pnlFiberIDDetails.Controls.Add(label4);
            pnlFiberIDDetails.Controls.Add(txtPrefix);
            pnlFiberIDDetails.Name = "pnlFiberIDDetails";
            // 
            // lblSuffix
            // 
            resources.ApplyResources(lblSuffix, "lblSuffix");
            lblSuffix.Name = "lblSuffix";
            // 
            // lblPrefix
            // 
            resources.ApplyResources(lblPrefix, "lblPrefix");
            lblPrefix.Name = "lblPrefix";
            // 
            // numericUpDownIncrement
            // 
            resources.ApplyResources(numericUpDownIncrement, "numericUpDownIncrement");
            numericUpDownIncrement.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            numericUpDownIncrement.Minimum = new decimal(new int[] { 99, 0, 0, -2147483648 });
            numericUpDownIncrement.Name = "numericUpDownIncrement";
            numericUpDownIncrement.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownIncrement.ValueChanged += numericUpDownIncrement_ValueChanged;
            // 
            // numericUpDownDigitsNumber
            // 
            resources.ApplyResources(numericUpDownDigitsNumber, "numericUpDownDigitsNumber");
            numericUpDownDigitsNumber.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            numericUpDownDigitsNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownDigitsNumber.Name = "numericUpDownDigitsNumber";
            numericUpDownDigitsNumber.Value = new decimal(new int[] { 4, 0, 0, 0 });
            numericUpDownDigitsNumber.ValueChanged += numericUpDownDigitsNumber_ValueChanged;
            // 
            // lblNoOfDigits
            // 
            resources.ApplyResources(lblNoOfDigits, "lblNoOfDigits");
            lblNoOfDigits.Name = "lblNoOfDigits";
            // 
            // txtmaskedSuffix
            // 
            resources.ApplyResources(txtmaskedSuffix, "txtmaskedSuffix");
            txtmaskedSuffix.AllowPromptAsInput = false;
            txtmaskedSuffix.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            txtmaskedSuffix.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            txtmaskedSuffix.Name = "txtmaskedSuffix";
            txtmaskedSuffix.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // txtPrefix
            // 
            resources.ApplyResources(txtPrefix, "txtPrefix");
            txtPrefix.Name = "txtPrefix";
            txtPrefix.GotFocus += txtPrefix_GotFocus;
            // 
            // chkAssignFiberID
            // 
            resources.ApplyResources(chkAssignFiberID, "chkAssignFiberID");
            chkAssignFiberID.Name = "chkAssignFiberID";
            chkAssignFiberID.UseVisualStyleBackColor = true;
            chkAssignFiberID.CheckedChanged += chkAssignFiberID_CheckedChanged;
            // 
            // grbIdentifers
            // 
            resources.ApplyResources(grbIdentifers, "grbIdentifers");
            grbIdentifers.Controls.Add(rbtnIdentifersValues);
            grbIdentifers.Controls.Add(rbtnAllIdentifers);
            grbIdentifers.Controls.Add(rbtnFiberId);
            grbIdentifers.Controls.Add(chkAssignFiberID);
            grbIdentifers.Controls.Add(pnlGrid);
            grbIdentifers.Controls.Add(pnlFiberIDDetails);
            grbIdentifers.Name = "grbIdentifers";
            grbIdentifers.TabStop = false;
            // 
            // rbtnAllIdentifers
            // 
            resources.ApplyResources(rbtnAllIdentifers, "rbtnAllIdentifers");
            rbtnAllIdentifers.Name = "rbtnAllIdentifers";
            rbtnAllIdentifers.TabStop = true;
            rbtnAllIdentifers.UseVisualStyleBackColor = true;
            rbtnAllIdentifers.CheckedChanged += IdentifiersRadioButton_CheckChanged;
            // 
            // rbtnIdentifersValues
            // 
            resources.ApplyResources(rbtnIdentifersValues, "rbtnIdentifersValues");
            rbtnIdentifersValues.Name = "rbtnIdentifersValues";
            rbtnIdentifersValues.TabStop = true;
            rbtnIdentifersValues.UseVisualStyleBackColor = true;
            rbtnIdentifersValues.CheckedChanged += IdentifiersRadioButton_CheckChanged;
            // 
            // rbtnFiberId
            // 
            resources.ApplyResources(rbtnFiberId, "rbtnFiberId");
            rbtnFiberId.Name = "rbtnFiberId";
            rbtnFiberId.TabStop = true;
            rbtnFiberId.UseVisualStyleBackColor = true;
            rbtnFiberId.CheckedChanged += IdentifiersRadioButton_CheckChanged;
            // 
            // pnlGrid
            // 
            resources.ApplyResources(pnlGrid, "pnlGrid");
            pnlGrid.Controls.Add(customAutoIdentiferGrid);
            pnlGrid.Name = "pnlGrid";
            // 
            // customAutoIdentiferGrid
            // 
            resources.ApplyResources(customAutoIdentiferGrid, "customAutoIdentiferGrid");
            customAutoIdentiferGrid.AllowedMeasurementEdit = 1;
            customAutoIdentiferGrid.CustomIdentifiersList = new[] { "None", "OLT", "ONT", "FDH", "Drop Terminal", "Splitter", "Fiber ID", "Cable ID", "Location" };
            customAutoIdentiferGrid.EditNotAllowedMessage = null;
            customAutoIdentiferGrid.FilesCount = 0;
            customAutoIdentiferGrid.Name = "customAutoIdentiferGrid";
            customAutoIdentiferGrid.ShowNotAllowedMessage = true;
            customAutoIdentiferGrid.FieldEdited += new UpdatedFieldsEventHandler(customAutoIdentiferGrid_FieldEdited);
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // chkCopyRefFileInfo
            // 
            resources.ApplyResources(chkCopyRefFileInfo, "chkCopyRefFileInfo");
            chkCopyRefFileInfo.Checked = true;
            chkCopyRefFileInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            chkCopyRefFileInfo.Name = "chkCopyRefFileInfo";
            chkCopyRefFileInfo.UseVisualStyleBackColor = true;
            chkCopyRefFileInfo.CheckedChanged += new EventHandler(CopyCheckBox_CheckedChanged);
            // 
            // pnlReferanceFileInfo
            // 
            resources.ApplyResources(pnlReferanceFileInfo, "pnlReferanceFileInfo");
            pnlReferanceFileInfo.Controls.Add(userCntlDocumentationItemList);
            pnlReferanceFileInfo.Controls.Add(lblFTTxAutoDocument);
            pnlReferanceFileInfo.Name = "pnlReferanceFileInfo";
            // 
            // userCntlDocumentationItemList
            // 
            resources.ApplyResources(userCntlDocumentationItemList, "userCntlDocumentationItemList");
            userCntlDocumentationItemList.Name = "userCntlDocumentationItemList";
            // 
            // lblFTTxAutoDocument
            // 
            resources.ApplyResources(lblFTTxAutoDocument, "lblFTTxAutoDocument");
            lblFTTxAutoDocument.Name = "lblFTTxAutoDocument";
            // 
            // pnlButtonContainer
            // 
            resources.ApplyResources(pnlButtonContainer, "pnlButtonContainer");
            pnlButtonContainer.Controls.Add(btnOK);
            pnlButtonContainer.Controls.Add(btnCancel);
            pnlButtonContainer.Name = "pnlButtonContainer";
            // 
            // grbRefrence
            // 
            resources.ApplyResources(grbRefrence, "grbRefrence");
            grbRefrence.Controls.Add(pnlReferanceFileInfo);
            grbRefrence.Controls.Add(chkCopyRefFileInfo);
            grbRefrence.Name = "grbRefrence";
            grbRefrence.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = btnCancel;
            Controls.Add(grbRefrence);
            Controls.Add(pnlButtonContainer);
            Controls.Add(grbIdentifers);
            Name = "AutoDocumentationForm";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(AutoDocumentationFormBroadband_FormClosing);
            pnlFiberIDDetails.ResumeLayout(false);
            pnlFiberIDDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownIncrement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownDigitsNumber)).EndInit();
            grbIdentifers.ResumeLayout(false);
            grbIdentifers.PerformLayout();
            pnlGrid.ResumeLayout(false);
            pnlReferanceFileInfo.ResumeLayout(false);
            pnlButtonContainer.ResumeLayout(false);
            grbRefrence.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlFiberIDDetails;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkCopyRefFileInfo;
        private System.Windows.Forms.Panel pnlReferanceFileInfo;
        private System.Windows.Forms.Panel pnlButtonContainer;
        private System.Windows.Forms.Label lblFTTxAutoDocument;
        private DocumentationItemList userCntlDocumentationItemList;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.MaskedTextBox txtmaskedSuffix;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownIncrement;
        private System.Windows.Forms.Label lblNoOfDigits;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.NumericUpDown numericUpDownDigitsNumber;
        private System.Windows.Forms.Label lblSuffix;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can reach this checkbox.
        /// </summary>
        public System.Windows.Forms.CheckBox chkAssignFiberID;
        private System.Windows.Forms.GroupBox grbIdentifers;
        private CustomAutoIdentifierGrid customAutoIdentiferGrid;
        private Panel pnlGrid;
        private RadioButton rbtnFiberId;
        private RadioButton rbtnAllIdentifers;
        private RadioButton rbtnIdentifersValues;
        private System.Windows.Forms.GroupBox grbRefrence;
        #endregion

        /// <summary>
        /// A grid edit decides OK by itself: enabled when the edit reports changed fields or
        /// copying is usable. Example: an edit with no fields while copying is unchecked disables
        /// OK, even in fiber ID mode.
        /// </summary>
        private void customAutoIdentiferGrid_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            bool enableOK = false;

            if ((e.Fields != null && e.Fields.Count > 0) || (chkCopyRefFileInfo.Enabled && chkCopyRefFileInfo.Checked))
            {
                enableOK = true;
            }

            btnOK.Enabled = enableOK;
        }
    }
}
