/*
 * Lets the user apply a predefined, custom or empty PMD threshold set to the selected measurements
 * and edit its fail values in a grid. UpdateTabPage rebuilds the combo from PmdProjectSettings,
 * caches per-measurement threshold collections keyed by file name plus measurement id, and selects
 * the combo entry shared by all measurements; a "*" suffix marks a predefined set whose values no
 * longer match it. Combo changes and grid edits write threshold items into each selected
 * measurement's MeasurementThresholds and then into its reader object, a PmdMeasure or
 * SingleEndedPmd. UpdateThresholdItem then recalculates statuses, refreshes the measurement and
 * file windows, flags the statistics and summary pages, and rebuilds this page. While application
 * thresholds are applied, the controls are locked and the grid shows the project-wide items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.CdPmd.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PMDPlug.Classes;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Optical;
using Ralsanex.Seda;
using ThresholdType = Ralsanex.FastReporter.ContractLayer.Enums.ThresholdType;
using PmdThresholds = Ralsanex.Kernos.Optical.PmdThresholds;
using FastReporterMode = Ralsanex.FastReporter.ProductManagement.FeatureController.ModeType;
using TrialStateMessageBox = Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using ThresholdItem = Ralsanex.FastReporter.ContractLayer.ThresholdItem;

namespace Ralsanex.FastReporter.PMDPlug
{
    internal sealed class PmdThresholdsTabPage : TabPage, ITabPage
    {
        #region Fields

        /// <summary>
        /// Holds "Custom", "None" or a predefined set name, with "*" appended after a grid edit; it
        /// is written into PmdMeasure thresholds for CDPMD files and passed to the PmdX update.
        /// </summary>
        private string lastPredefinedThreshold = "";
        /// <summary>
        /// Clone of the predefined set last read from project settings; measurements receive
        /// further clones of its items.
        /// </summary>
        private ThresholdItemCollection selectedThresholdItems = new ThresholdItemCollection();
        /// <summary>
        /// Cleared at the end of every UpdateTabPage.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;
        /// <summary>
        /// Combo text last accepted, starred or not; used to ignore reselection, to restore the
        /// combo after the Lite-mode refusal, and by the default-settings button; empty means no
        /// common selection.
        /// </summary>
        private string lastSelectedItem = string.Empty;
        /// <summary>
        /// Keyed by file name followed by the measurement id value; holds a clone of the
        /// measurement's own items when its pmd set is Custom, otherwise factory-default items, so
        /// choosing Custom later can restore them.
        /// </summary>
        private readonly Dictionary<string, ThresholdItemCollection> customThresholdCollection =
            new Dictionary<string, ThresholdItemCollection>();

        #endregion

        #region Constructor

        public PmdThresholdsTabPage()
        {
            InitializeComponent();

            thresholdGridPmd.EditNotAllowedMessage =
                ServiceRepository.FastReporterHaService.GetService<FeatureController>().IstrialExpired.ToString();
            thresholdGridPmd.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            // Attached here and detached by UpdateTabPage around each rebuild, so programmatic
            // combo changes do not re-enter the selection logic.
            cboPredefinedThresholds.SelectedIndexChanged += CboPredefinedThresholds_SelectedIndexChanged;

            // Paired with the SetControlSettings call at the end of every UpdateTabPage.
            var dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
        }

        #endregion


        /// <summary>
        /// Returning the current display location keeps the auto-scroll page where it is instead of
        /// scrolling to a control that gets focus.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }

        /// <summary>
        /// Items must be filled before BuildThresholdsGroups, because the combo-text logic looks
        /// names up in the items and inserts starred entries among them. Grid editing follows the
        /// lite-reporter check.
        /// </summary>
        private void InitTabPage(List<IMeasurement> measurements)
        {
            thresholdGridPmd.AllowEdit = CdPmdFileProcessing.IsLiteReporterApplication();
            FillPredefinedComboThresholdItem();
            BuildThresholdsGroups(measurements);
        }

        /// <summary>
        /// Called from outside and also at the end of UpdateThresholdItem, that is, from inside the
        /// combo and grid handlers. Detaching the handler stops the rebuild's own changes to combo
        /// items, Text and SelectedIndex from writing thresholds back into the measurements.
        /// </summary>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // Repaints pending invalidated regions before the controls are rebuilt.
            Update();
            cboPredefinedThresholds.SelectedIndexChanged -= CboPredefinedThresholds_SelectedIndexChanged;
            InitTabPage(measurements);
            cboPredefinedThresholds.SelectedIndexChanged += CboPredefinedThresholds_SelectedIndexChanged;
            IsUpdateRequired = false;
            // Mono stacks the windows of the page's controls as they were made, which left the empty layout panel that
            // fills the page over the others: each is brought to the front from the last one on, in their order.
            foreach (var control in Controls.Cast<Control>().Reverse().ToList())
            {
                control.BringToFront();
            }

            var dpiSettings = new DpiSettings();

            dpiSettings.SetControlSettings(this);
        }


        #region Private Functions

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PmdThresholdsTabPage));

            lblPmd = new Label();
            lblDescription = new Label();
            lblNote = new Label();
            this.lblPmd.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.AutoScroll = true;
            lblPredefinedThresholds = new Label();
            lblThresholdUpdated = new Label();
            cboPredefinedThresholds = new ComboBox();
            thresholdGridPmd = new ThresholdGrid();
            btnDefaultSettings = new Button();
            tabLayoutPanel = new TableLayoutPanel();
            // btnDefaultSettings
            resources.ApplyResources(btnDefaultSettings, "btnDefaultSettings");
            btnDefaultSettings.Name = "btnDefaultSettings";
            btnDefaultSettings.AutoSize = true;
            btnDefaultSettings.Click += BtnDefaultSettings_Click;

            btnDefaultSettings.Enabled = false;
            // lblPmd
            resources.ApplyResources(lblPmd, "lblPmd");
            lblPmd.Name = "lblPMD";

            // lblPredefinedThresholds
            resources.ApplyResources(lblPredefinedThresholds, "lblPredefinedThresholds");
            lblPredefinedThresholds.Name = "lblPredefinedThresholds";
            lblPredefinedThresholds.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
            lblPredefinedThresholds.AutoSize = true;
            // lblThresholdUpdated
            resources.ApplyResources(lblThresholdUpdated, "lblThresholdUpdated");
            lblThresholdUpdated.Name = "lblThresholdUpdated";
            lblThresholdUpdated.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
            lblThresholdUpdated.AutoSize = true;
            // cboPredefinedThresholds
            cboPredefinedThresholds.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPredefinedThresholds.FormattingEnabled = true;
            resources.ApplyResources(cboPredefinedThresholds, "cboPredefinedThresholds");
            cboPredefinedThresholds.Name = "cboPredefinedThresholds";
            // thresholdGridPmd
            thresholdGridPmd.IsReadOnly = false;
            thresholdGridPmd.MinimumSize = new Size(240, 59);
            resources.ApplyResources(thresholdGridPmd, "thresholdGridPmd");
            thresholdGridPmd.Name = "thresholdGridDispersion";
            thresholdGridPmd.ShowAddButton = false;
            thresholdGridPmd.ShowRemoveButton = false;
            thresholdGridPmd.ThresholdItems = null;
            thresholdGridPmd.ShouldShowDefaultSettingButton = false;
            thresholdGridPmd.ThresholdItemChanged += ThresholdGridPMD_ThresholdItemChanged;

            this.lblNote.AutoSize = true;
            this.lblNote.Visible = true;
            this.lblNote.Location = new System.Drawing.Point(9, 150);
            this.lblNote.Text = Resource.Note;
            // this.lblDescription
            this.lblDescription.AutoSize = true;
            this.lblDescription.Visible = true;
            this.lblDescription.Location = new System.Drawing.Point(9, 150);
            this.lblDescription.Left = this.lblNote.Left + this.lblNote.PreferredWidth;
            this.lblDescription.Top = this.lblNote.Top;
            this.lblDescription.AutoSize = true;
            this.lblDescription.MaximumSize = new System.Drawing.Size(600, 0);


            tabLayoutPanel.AccessibleDescription = null;
            tabLayoutPanel.AccessibleName = null;
            tabLayoutPanel.Dock = DockStyle.Fill;
            resources.ApplyResources(tabLayoutPanel, "tabLayoutPanel");
            tabLayoutPanel.BackgroundImage = null;
            tabLayoutPanel.Font = null;
            tabLayoutPanel.Name = "tabLayoutPanel";
            // this
            resources.ApplyResources(this, "$this");
            UseVisualStyleBackColor = true;
            Controls.Add(lblPmd);
            Controls.Add(lblPredefinedThresholds);
            Controls.Add(cboPredefinedThresholds);
            Controls.Add(lblThresholdUpdated);
            Controls.Add(thresholdGridPmd);
            Controls.Add(btnDefaultSettings);
            Controls.Add(lblNote);
            Controls.Add(this.lblDescription);
            Controls.Add(tabLayoutPanel);
            Name = "Thresholds";
            ResumeLayout(false);
        }
        /// <summary>
        /// Marks a predefined name as changed once: "A" becomes "A*", and a second edit leaves "A*"
        /// because it already contains "*"; "Custom" is never starred. The name must be set before
        /// UpdateThresholdData, which copies it into the reader objects.
        /// </summary>
        private void ThresholdGridPMD_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            if (lastPredefinedThreshold != "Custom" && !lastPredefinedThreshold.Contains("*"))
            {
                lastPredefinedThreshold = lastPredefinedThreshold + "*";
            }

            UpdateThresholdData(e);
            // Redraws the grid with the values just written.
            thresholdGridPmd.Refresh();

            // For Custom, the edited measurement items are copied back into the cache so that
            // reselecting Custom later restores the edits.
            if (cboPredefinedThresholds.Text == Resources.Custom)
            {
                UpdateCustomThresholdCollection();
            }

            // Status recalculation and page rebuild follow every edit.
            UpdateThresholdItem();
        }

        /// <summary>
        /// Only refreshes cache entries that already exist; a selected measurement without an entry
        /// is skipped. Keys are unique, so the Where matches at most one entry.
        /// </summary>
        private void UpdateCustomThresholdCollection()
        {
            var measurements = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements;
            foreach (var measurement in measurements)
            {

                // With file name "a.cdpmd" and an id value of 3, the key is "a.cdpmd3".
                var id = measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value;
                foreach (var collection in customThresholdCollection.Where(thresholdCollection => thresholdCollection.Key == id))
                {
                    // Clones keep the cache separate from the measurement's live items.
                    collection.Value[Resource.pmd] =
                        measurement.MeasurementThresholds[Resource.pmd].Clone();
                    collection.Value[Resource.pmdCoefficient] =
                        measurement.MeasurementThresholds[Resource.pmdCoefficient].Clone();

                }
            }
        }

        /// <summary>
        /// For each edited item and each selected measurement, copies only the fields named by
        /// FieldChanged; any other FieldChanged value copies nothing but still pushes the
        /// measurement's items to its reader object. With two edited items this push runs twice per
        /// measurement.
        /// </summary>
        private void UpdateThresholdData(ThresholdItemChangedEventArgs e)
        {
            foreach (var thresholdItem in e.ThresholdItems)
            {
                foreach (var measurement in ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements)
                {
                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            measurement.MeasurementThresholds[thresholdItem.Name].FailValue.Value =
                                thresholdItem.FailValue.Value;
                            break;
                        case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                            measurement.MeasurementThresholds[thresholdItem.Name].IsApply.Value = thresholdItem.IsApply.Value;
                            break;
                        case ThresholdItemFieldChanged.All:
                            measurement.MeasurementThresholds[thresholdItem.Name].IsApply.Value = thresholdItem.IsApply.Value;
                            measurement.MeasurementThresholds[thresholdItem.Name].FailValue.Value =
                                thresholdItem.FailValue.Value;
                            break;
                    }

                    UpdateMeasureThresholdData(measurement);
                }
            }
        }

        /// <summary>
        /// Does nothing when the basic-mode check refuses it for the current selection size. For
        /// Custom the grid resets its own values; for a starred predefined entry, the plain entry
        /// is put back and reselected so that the predefined values reload.
        /// </summary>
        private void BtnDefaultSettings_Click(object sender, EventArgs e)
        {
            if (! BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
                return;

            if (lastSelectedItem == Resources.Custom)
            {
                thresholdGridPmd.SetToDefault();
                return;
            }

            // The index is taken before Remove, so the plain name takes the starred entry's place:
            // "A*" at 1 becomes "A" at 1.
            var index = cboPredefinedThresholds.Items.IndexOf(lastSelectedItem);
            cboPredefinedThresholds.Items.Remove(lastSelectedItem);
            var strLastSelectedItem =lastSelectedItem.Replace("*", "");
            if (!cboPredefinedThresholds.Items.Contains(strLastSelectedItem))
            {
                cboPredefinedThresholds.Items.Insert(index, strLastSelectedItem);
            }

            // Setting Text selects the matching item and raises SelectedIndexChanged; "A" differs
            // from lastSelectedItem "A*", so the handler reloads set "A".
            cboPredefinedThresholds.Text = strLastSelectedItem;
        }

        /// <summary>
        /// Guards run in order: the Lite-mode refusal, reselection of the same entry, a disabled
        /// combo and no selection; only then is the choice applied.
        /// </summary>
        private void CboPredefinedThresholds_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In Lite mode with several measurements, a change is refused: the page is rebuilt
            // from the unchanged measurements, the previous text is put back and a dialog is
            // shown.
            if (ServiceRepository.FeatureController.Mode == FastReporterMode.Lite &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                cboPredefinedThresholds.Text = lastSelectedItem;

                new TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FastReporterHaService
                    .GetService<FeatureController>().IstrialExpired).ShowMessage();

                return;
            }

            // Picking the entry already in use, ignoring surrounding spaces, changes nothing.
            if (cboPredefinedThresholds.SelectedIndex != -1 && cboPredefinedThresholds.Text.Trim() ==
                lastSelectedItem.Trim())
            {
                return;
            }

            if (!cboPredefinedThresholds.Enabled)
            {
                return;
            }

            // An empty selection has no SelectedItem, so it returns before SelectedItem is read.
            if (cboPredefinedThresholds.SelectedIndex == -1)
            {
                return;
            }
            // The localized Custom and None texts are stored as the fixed tokens "Custom" and
            // "None"; every other name is kept as shown, star included.
            lastPredefinedThreshold = cboPredefinedThresholds.SelectedItem.ToString() == Resources.Custom ? "Custom" :
                cboPredefinedThresholds.SelectedItem.ToString() == Resources.None ? "None" : cboPredefinedThresholds.SelectedItem.ToString();
            lastSelectedItem = cboPredefinedThresholds.SelectedItem.ToString();
            ProcessSelectedThresholdItem();
        }

        /// <summary>
        /// "None" also sets the project identifier and installs empty items; any other entry loads
        /// a predefined set or the cached custom items. Both paths end in UpdateThresholdItem.
        /// </summary>
        private void ProcessSelectedThresholdItem()
        {
            if (cboPredefinedThresholds.SelectedItem.ToString() == Resources.None)
            {
                PmdProjectSettings.ThresholdIdentifier = "None";
                BuildEmptyThresholdItem();
            }
            else
            {
                ReadThresholdData(cboPredefinedThresholds.SelectedItem.ToString());
            }

            UpdateThresholdItem();
        }

        /// <summary>
        /// Order matters: the selection is reset, the cache is rebuilt (which also clears fail
        /// values of None measurements), and only then are the combo text, control states and grid
        /// set from the measurements.
        /// </summary>
        private void BuildThresholdsGroups(List<IMeasurement> measurements)
        {
            if (cboPredefinedThresholds == null)
            {
                return;
            }
            lastSelectedItem = string.Empty;
            SetLabelNotesVisible();
            // Clearing is needed because SaveCustomThresholdItems adds non-Custom entries with
            // Add, which throws on an existing key.
            customThresholdCollection.Clear();
            BuildThresholdFromSelectedMeasurements(measurements);
            AddPredefinedThresholdItems(measurements);

            // Any selected PMD or PMDB file disables the combo, whatever the settings above chose.
            if (ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedFiles.Any(testFile => testFile.FileType == "PMD" || testFile.FileType == "PMDB"))
            {
                cboPredefinedThresholds.Enabled = false;
            }
        }

        /// <summary>
        /// The combo text is set first because ControlSettings and SaveLastPmdThresholdItem both
        /// read it; SetThresholdItem then fills the grid.
        /// </summary>
        private void AddPredefinedThresholdItems(List<IMeasurement> measurements)
        {
            // Application thresholds lock the grid, button and combo;
            // ControlSettingsForCustomThreshold locks them again later in the same rebuild.
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                thresholdGridPmd.IsReadOnly = true;
                btnDefaultSettings.Enabled = false;
                cboPredefinedThresholds.Enabled = false;

            }

            SetPredefinedComboText(measurements);
            ControlSettings(measurements);
            SaveLastPmdThresholdItem();
            SetThresholdItem();
        }

        /// <summary>
        /// While application thresholds are applied the cache is left empty, so choosing Custom
        /// then restores nothing.
        /// </summary>
        private void BuildThresholdFromSelectedMeasurements(List<IMeasurement> measurements)
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                cboPredefinedThresholds.Enabled = false;
                return;
            }

            foreach (var measurement in measurements)
            {
                // A None measurement gets null fail values for both items.
                if (measurement.MeasurementThresholds[Resource.pmd].PredefinedThresholdName == Resources.None)
                {
                    measurement.MeasurementThresholds[Resource.pmd].FailValue.Value = null;
                    measurement.MeasurementThresholds[Resource.pmdCoefficient].FailValue.Value = null;
                }

                SaveCustomThresholdItems(measurement);
            }
        }

        /// <summary>
        /// Leaves one cache entry per measurement: a full clone of its own items when its pmd set
        /// is Custom, otherwise a clone of the items built from the factory default template.
        /// </summary>
        private void SaveCustomThresholdItems(IMeasurement measurement)
        {
            if (measurement.MeasurementThresholds[Resource.pmd].PredefinedThresholdName == Resources.Custom)
            {
                if (customThresholdCollection.ContainsKey(measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value))
                {
                    customThresholdCollection[measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value] = measurement.MeasurementThresholds.Clone() as ThresholdItemCollection;
                }
                else
                {
                    customThresholdCollection.Add(measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value, measurement.MeasurementThresholds.Clone() as ThresholdItemCollection);
                }
            }
            else
            {
                var thresholdItemCollection =
                    PmdProjectSettings.BuildItemsFromPredefinedThresholds(
                        ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().FactoryDefaultTemplate);
                customThresholdCollection.Add(measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value, thresholdItemCollection.Clone() as ThresholdItemCollection);
            }
        }


        /// <summary>
        /// The note and description show only while application thresholds are applied.
        /// </summary>
        private void SetLabelNotesVisible()
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                this.lblNote.Visible = true;
                this.lblDescription.Visible = true;
                SetLabelText();
            }
            else
            {
                this.lblNote.Visible = false;
                this.lblDescription.Visible = false;
            }
        }

        private void SetLabelText()
        {
            var featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();
            // The description text depends on whether the feature controller supports projects.
            if (featureController.SupportProject)
            {
                this.lblDescription.Text = Resource.Message_PMDApplicationThresholdsAppliedStandard;
            }
            else
            {
                this.lblDescription.Text = Resource.Message_PMDApplicationThresholdsAppliedLight;
            }
        }
        /// <summary>
        /// Fills the grid with clones, two items per selected measurement (pmd, then coefficient),
        /// or the project's two items while application thresholds are applied. Grid edits
        /// therefore reach the measurements only through UpdateThresholdData.
        /// </summary>
        private void SetThresholdItem()
        {
            var thresholdCollection = new ThresholdItemCollection();

            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                thresholdCollection.Add(PmdProjectSettings.Pmd.Clone());
                thresholdCollection.Add(PmdProjectSettings.PmdCoeff.Clone());
            }
            else
            {

                foreach (var measurement in ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements)
                {
                    thresholdCollection.Add(measurement.MeasurementThresholds[Resource.pmd].Clone());
                    thresholdCollection.Add(measurement.MeasurementThresholds[Resource.pmdCoefficient].Clone());
                }
            }

            if (thresholdGridPmd != null)
            {
                thresholdGridPmd.ThresholdItems = thresholdCollection;
            }
        }

        /// <summary>
        /// With predefined keys "A" and "B" the items are [Custom, A, B, None]; a key equal to the
        /// Custom text is skipped. None is always last, so an index of Count - 1 used elsewhere
        /// inserts just before None.
        /// </summary>
        private void FillPredefinedComboThresholdItem()
        {
            cboPredefinedThresholds.Items.Clear();
            cboPredefinedThresholds.Items.Add(Resources.Custom);
            foreach (var strKey in PmdProjectSettings.PredefinedThresholdsDictionary.Keys.Where(strKey =>
                !cboPredefinedThresholds.Items.Contains(strKey)))
            {
                cboPredefinedThresholds.Items.Add(strKey);
            }
            cboPredefinedThresholds.Items.Add(Resources.None);
        }

        /// <summary>
        /// Both branches change the measurements first; SetThresholdItem then shows the result in
        /// the grid.
        /// </summary>
        private void ReadThresholdData(string thresholdFileName)
        {
            if (thresholdFileName != Resources.Custom)
            {
                ReadPmdProjectSettings(thresholdFileName);
            }
            else
            {
                ReadCustomThresholds();
            }

            SetThresholdItem();
        }

        /// <summary>
        /// A measurement without a cached entry keeps its current items, but they are still pushed
        /// to its reader object.
        /// </summary>
        private void ReadCustomThresholds()
        {
            foreach (var measurement in ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements)
            {
                var id = measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value;
                foreach (var collection in customThresholdCollection.Where(thresholdCollection => thresholdCollection.Key == id))
                {
                    measurement.MeasurementThresholds[Resource.pmd] =
                        collection.Value[Resource.pmd].Clone();
                    measurement.MeasurementThresholds[Resource.pmdCoefficient] =
                        collection.Value[Resource.pmdCoefficient].Clone();

                }

                UpdateMeasureThresholdData(measurement);
            }
        }

        private void ReadPmdProjectSettings(string thresholdFileName)
        {
            // Cloning keeps later edits from changing the settings' own collection.
            selectedThresholdItems = (ThresholdItemCollection)PmdProjectSettings.ReadThresholdData(thresholdFileName).Clone();


            foreach (var measurement in ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements)
            {
                measurement.MeasurementThresholds[Resource.pmd] = selectedThresholdItems[Resource.pmd].Clone();
                // Like pmd, the coefficient item is cloned, so each selected measurement has its
                // own instance.
                measurement.MeasurementThresholds[Resource.pmdCoefficient] = selectedThresholdItems[Resource.pmdCoefficient].Clone();
                // Each measurement's reader object is updated right after its items are replaced.
                UpdateMeasureThresholdData(measurement);
            }
        }

        /// <summary>
        /// Installs the "None" pmd and coefficient items on every selected measurement, then shows
        /// them in the grid.
        /// </summary>
        private void BuildEmptyThresholdItem()
        {
            BuildEmptyPmdThreshold();
            BuildEmptyPmdCoefficientThreshold();
            SetThresholdItem();
        }

        /// <summary>
        /// The coefficient item is named "None", has a null fail value in ps/km^1/2, takes its
        /// allowed range from ValueRange and its defaults from the project coefficient item. Each
        /// measurement receives its own clone.
        /// </summary>
        private void BuildEmptyPmdCoefficientThreshold()
        {
            var thresholdItem = new ThresholdItem(Resource.pmdCoefficient, "None",
                new Field(string.Empty, false, PmdProjectSettings.PmdCoeff.IsApply.DefaultValue),
                new RangeField(string.Empty, string.Empty, null, "ps/km^1/2", 0,
                    ValueRange.PmdCoefficient.MinAllowedValue, ValueRange.PmdCoefficient.MaxAllowedValue,
                    PmdProjectSettings.PmdCoeff.FailValue.DefaultValue), null, null, ThresholdComparator.GreaterThen,
                ThresholdType.Basic, false);

            foreach (var measurement in ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements)
            {
                measurement.MeasurementThresholds[Resource.pmdCoefficient] = thresholdItem.Clone();
                UpdateMeasureThresholdData(measurement);
            }
        }

        /// <summary>
        /// Same as the coefficient item but for pmd in ps, with the pmd range and defaults.
        /// </summary>
        private void BuildEmptyPmdThreshold()
        {
            var thresholdItem = new ThresholdItem(Resource.pmd, "None",
                new Field(string.Empty, false, PmdProjectSettings.Pmd.IsApply.DefaultValue),
                new RangeField(string.Empty, string.Empty, null, "ps", 0,
                    ValueRange.Pmd.MinAllowedValue, ValueRange.Pmd.MaxAllowedValue,
                    PmdProjectSettings.Pmd.FailValue.DefaultValue), null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic, false);

            foreach (var measurement in ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements)
            {
                measurement.MeasurementThresholds[Resource.pmd] = thresholdItem.Clone();
                UpdateMeasureThresholdData(measurement);
            }
        }

        /// <summary>
        /// Skipped when Custom is chosen while application thresholds are applied. Otherwise it
        /// refreshes each selected measurement's "Threshold" field and marks its file modified,
        /// recalculates file statuses, refreshes the Status column and file window, flags the
        /// statistics and summary pages for update, and finally rebuilds this page.
        /// </summary>
        private void UpdateThresholdItem()
        {
            if (cboPredefinedThresholds.SelectedItem.ToString() == Resources.Custom &&
                PmdProjectSettings.IsApplicationThresholdApplied)
            {
                return;
            }

            var field = new Field("Threshold", "Threshold");

            foreach (var measurement in CdPmdFileProcessing.GetSelectedMeasurements())
            {
                measurement.UpdateMeasurements(field);
                measurement.TestFile.IsModified = true;
            }

            UpdateTestFileStatus();


            var servicesProvider = ServiceRepository.FastReporterHaService;
            var measurementStatus = new Field("Status", Ralsanex.FastReporter.Common.Properties.Resources.Status);
            var keysWhereStatusValueMustChange = new List<Field> { measurementStatus };

            var measurementWindowService = servicesProvider.GetService<IMeasurementWindowServices>();
            measurementWindowService.UpdateMeasurementWindowInfo(measurementWindowService.SelectedMeasurements,
               keysWhereStatusValueMustChange);

            var fileWindowService = servicesProvider.GetService<IFileWindowServices>();
            fileWindowService.UpdateFileWindowInfo(fileWindowService.SelectedFiles);

            var resultTabPageService = ServiceRepository.FastReporterHaService
                .GetService<IResultWindowServices>();
            //mark sum and stat tab pages as outdated
            var statisticTabPage =
                (PmdStatisticsTabPage)resultTabPageService.GetTabPage("PMD StatasticTabPage");
            // The statistics and summary pages may be absent; a null result is skipped.
            if (statisticTabPage != null)
            {
                statisticTabPage.IsUpdateRequired = true;
            }

            var summaryTabPage = (PmdSummaryTabPage)resultTabPageService.GetTabPage("PMD SummaryTabPage");
            if (summaryTabPage != null)
            {
                summaryTabPage.IsUpdateRequired = true;
            }

            UpdateTabPage(ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements);
        }

        /// <summary>
        /// Recalculates the status of each selected file from its current thresholds.
        /// </summary>
        private static void UpdateTestFileStatus()
        {
            var fileWindowService =
                ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>();
            CdPmdStatusCalculation.SetFileStatus(fileWindowService.SelectedFiles);
        }

        /// <summary>
        /// Application thresholds take their name from the project identifier; otherwise it comes
        /// from the measurements.
        /// </summary>
        private void SetPredefinedComboText(List<IMeasurement> measurements)
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                SetPredefinedComboTextForApplicationThreshold();
                return;
            }

            SetPredefinedComboTextForMeasurementThreshold(measurements);
        }

        /// <summary>
        /// The first measurement is the reference, so the list must not be empty. If the
        /// measurements do not share the same threshold, the combo is cleared and lastSelectedItem
        /// is left empty.
        /// </summary>
        private void SetPredefinedComboTextForMeasurementThreshold(List<IMeasurement> measurements)
        {
            var predefinedThresholdName = measurements[0].MeasurementThresholds[Resource.pmd].PredefinedThresholdName;
            var isStand = CdPmdXThresholdInformation.GetIsStandard(measurements[0]);
            var result = CdPmdXThresholdInformation.CheckIsSameThreshold(measurements, Resource.pmd,
                predefinedThresholdName,
                isStand);

            if (!result.Item1 || !result.Item2)
            {
                lastSelectedItem = "";
                cboPredefinedThresholds.SelectedIndex = -1;
                return;
            }

            // A name that is not in the combo, star removed, is shown as Custom.
            if (!cboPredefinedThresholds.Items.Contains(predefinedThresholdName.Replace("*", "")))
            {
                predefinedThresholdName = Resources.Custom;
            }

            // A non-standard set is shown starred in place of its plain entry: with [Custom, A, B,
            // None] and "A", "A*" replaces "A" at index 1; a name not found is inserted before
            // None at Count - 1.
            if (!isStand)
            {
                var index = cboPredefinedThresholds.Items.Count - 1;
                if (cboPredefinedThresholds.Items.Contains(predefinedThresholdName))
                {
                    index = cboPredefinedThresholds.Items.IndexOf(predefinedThresholdName);
                    cboPredefinedThresholds.Items.Remove(predefinedThresholdName);
                }

                predefinedThresholdName += "*";
                if (!cboPredefinedThresholds.Items.Contains(predefinedThresholdName))
                {
                    cboPredefinedThresholds.Items.Insert(index, predefinedThresholdName);
                }
            }

            SetPredefinedComboTextForSamePredefinedThreshold(predefinedThresholdName);
            lastSelectedItem = predefinedThresholdName;
        }

        /// <summary>
        /// Swaps a plain entry for its starred form at the same index when it is still present,
        /// then shows the tokens "Custom" and "None" as their localized texts.
        /// </summary>
        private void SetPredefinedComboTextForSamePredefinedThreshold(string predefinedThresholdName)
        {
            var thresholdName = predefinedThresholdName.Replace("*", "");
            if (predefinedThresholdName.Contains("*") && cboPredefinedThresholds.Items.Contains(thresholdName))
            {
                var index = cboPredefinedThresholds.Items.IndexOf(thresholdName);
                cboPredefinedThresholds.Items.Remove(thresholdName);
                cboPredefinedThresholds.Items.Insert(index, predefinedThresholdName);
            }

            cboPredefinedThresholds.Text =
                predefinedThresholdName == "Custom" ? Resources.Custom :
                (predefinedThresholdName == "None" ? Resources.None : predefinedThresholdName);
        }

        /// <summary>
        /// Same starring rule as for measurements, driven by the project identifier.
        /// </summary>
        private void SetPredefinedComboTextForApplicationThreshold()
        {
            if (PmdProjectSettings.ThresholdIdentifier.Contains("*"))
            {
                var thresholdName = PmdProjectSettings.ThresholdIdentifier.Replace("*", "");
                var index = cboPredefinedThresholds.Items.Count - 1;
                if (cboPredefinedThresholds.Items.Contains(thresholdName))
                {
                    index = cboPredefinedThresholds.Items.IndexOf(thresholdName);
                    cboPredefinedThresholds.Items.Remove(thresholdName);
                }

                if (!cboPredefinedThresholds.Items.Contains(PmdProjectSettings.ThresholdIdentifier))
                {
                    cboPredefinedThresholds.Items.Insert(index, PmdProjectSettings.ThresholdIdentifier);
                }
            }
            cboPredefinedThresholds.Text =
                PmdProjectSettings.ThresholdIdentifier == "Custom" ? Resources.Custom :
                (PmdProjectSettings.ThresholdIdentifier == "None" ? Resources.None : PmdProjectSettings.ThresholdIdentifier);
        }

        /// <summary>
        /// Any PMD or PMDB measurement leaves the feature check untouched and locks the controls.
        /// </summary>
        private void ControlSettings(List<IMeasurement> measurements)
        {
            var isContainPmdFile =
                measurements.Any(measurement => measurement.TestFile.FileType == "PMDB" || measurement.TestFile.FileType == "PMD");
            SetControlAsPerFeatureController(measurements, isContainPmdFile);
            ControlSettingsForCustomThreshold(isContainPmdFile);
        }

        /// <summary>
        /// In the unlocked case an empty or None selection makes the grid read-only and disables
        /// the default button, since there are no values to edit or reset.
        /// </summary>
        private void ControlSettingsForCustomThreshold(bool isContainPmdFile)
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied || isContainPmdFile)
            {
                cboPredefinedThresholds.Enabled = false;
                thresholdGridPmd.IsReadOnly = true;
                btnDefaultSettings.Enabled = false;
            }
            else
            {
                var isNoSettingEnabled = cboPredefinedThresholds.Text == Resources.None ||
                                         string.IsNullOrEmpty(cboPredefinedThresholds.Text);
                cboPredefinedThresholds.Enabled = true;
                thresholdGridPmd.IsReadOnly = isNoSettingEnabled;
                btnDefaultSettings.Enabled = ! isNoSettingEnabled;
            }
        }

        /// <summary>
        /// One measurement always enables the combo. For several, the BatchProcessing entry for the
        /// selected type decides; when the type has no entry, the current state is left unchanged.
        /// </summary>
        private void SetControlAsPerFeatureController(List<IMeasurement> measurements, bool isContainPmdFile)
        {
            if (isContainPmdFile)
            {
                return;
            }
            if (measurements.Count <= 1)
            {
                cboPredefinedThresholds.Enabled = true;
                return;
            }


            var result = ServiceRepository.FastReporterHaService.GetService<FeatureController>().BatchProcessing
                .TryGetValue(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType,
                    out var isEnabled);

            if (result)
            {
                cboPredefinedThresholds.Enabled = isEnabled;
            }
        }

        /// <summary>
        /// Takes the combo text set by SetPredefinedComboText and stores it as a token; the value
        /// is left as it is while application thresholds are applied.
        /// </summary>
        private void SaveLastPmdThresholdItem()
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                return;
            }

            if (cboPredefinedThresholds.Text == Resources.Custom)
            {
                lastPredefinedThreshold = "Custom";
            }
            else if (cboPredefinedThresholds.Text == Resources.None)
            {
                lastPredefinedThreshold = "None";
            }
            else
            {
                lastPredefinedThreshold = cboPredefinedThresholds.Text;
            }
        }

        /// <summary>
        /// Copies threshold items into a PmdMeasure. The name is written only when asked (CDPMD
        /// files), when application thresholds are not applied, when thresholds exist and when a
        /// name is known. A None set with existing thresholds stores NaN values and disables both
        /// checks.
        /// </summary>
        private void UpdateMeasureThresholdData(PmdMeasure pmdMeasure, bool updateThresholdName, ThresholdItemCollection measurementThresholds)
        {
            if (updateThresholdName && !PmdProjectSettings.IsApplicationThresholdApplied && pmdMeasure.Thresholds != null &&
                !string.IsNullOrEmpty(lastPredefinedThreshold))
            {
                pmdMeasure.Thresholds.Name = lastPredefinedThreshold;
            }

            if (measurementThresholds[Resource.pmd].PredefinedThresholdName == "None"
                && pmdMeasure.Thresholds != null)
            {
                pmdMeasure.Thresholds.Pmd = pmdMeasure.Thresholds.PmdCoefficient = double.NaN;
                pmdMeasure.Thresholds.PmdEnabled = pmdMeasure.Thresholds.PmdCoefficientEnabled = false;
            }
            else
            {
                // A fail value that does not parse leaves 0.
                double.TryParse(measurementThresholds[Resource.pmd].FailValue.Value.ToString(), out var pmd);
                double.TryParse(measurementThresholds[Resource.pmdCoefficient].FailValue.Value.ToString(), out var pmdCoeff);
                // Converts ps to seconds, and ps/km^1/2 to s/m^1/2 by also dividing by the square
                // root of 1000: 0.5 ps/km^1/2 becomes 0.5e-12 / 31.62, about 1.58e-14.
                pmd *= 1e-12;
                pmdCoeff = pmdCoeff * 1e-12 / Math.Sqrt(1000);

                // A missing thresholds object is created before the values are set.
                pmdMeasure.Thresholds = pmdMeasure.Thresholds ?? new PmdThresholds();
                pmdMeasure.Thresholds.Pmd = pmd;
                pmdMeasure.Thresholds.PmdCoefficient = pmdCoeff;
                pmdMeasure.Thresholds.PmdEnabled = (bool)measurementThresholds[Resource.pmd].IsApply.Value;
                pmdMeasure.Thresholds.PmdCoefficientEnabled =
                    (bool)measurementThresholds[Resource.pmdCoefficient].IsApply.Value;
            }
        }

        /// <summary>
        /// Pushes a measurement's items into its reader object by type; reader objects of any other
        /// type are left untouched.
        /// </summary>
        private void UpdateMeasureThresholdData(IMeasurement measurement)
        {
            switch (measurement.MeasurementReaderObject)
            {
                case PmdMeasure pmdMeasure:
                    UpdateMeasureThresholdData(pmdMeasure, measurement.TestFile.FileType == "CDPMD",
                        measurement.MeasurementThresholds);
                    // The updated object is assigned back to the measurement.
                    measurement.MeasurementReaderObject = pmdMeasure;
                    break;
                case SingleEndedPmd seda:
                    // The single-ended reader receives the items together with the current set
                    // name.
                    PmdXThresholdInformation.UpdatePmdXThresholds(seda, measurement.MeasurementThresholds, lastPredefinedThreshold);
                    break;
            }
        }

        #endregion


        #region Designer fields
        /// <summary>
        /// Created and configured in InitializeComponent.
        /// </summary>
        private ComboBox cboPredefinedThresholds;
        private Label lblPredefinedThresholds;
        private Label lblPmd;
        private Label lblThresholdUpdated;
        private ThresholdGrid thresholdGridPmd;
        private Label lblNote;
        private Label lblDescription;

        #endregion


        #region ITabPage overrides

        /// <summary>
        /// Docked to fill the page; the front-ordering loop in UpdateTabPage keeps it from covering
        /// the other controls.
        /// </summary>
        private TableLayoutPanel tabLayoutPanel;
        private Button btnDefaultSettings;


        /// <summary>
        /// Looked up through the result window's GetTabPage, in the same way this page looks up the
        /// statistics and summary pages.
        /// </summary>
        public string TabPageId => "PMD ThresholdTabPage";
        public int TabPagePosition => 2;
        #endregion
    }
}
