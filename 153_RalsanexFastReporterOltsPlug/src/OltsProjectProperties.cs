/*
 * Implements a modal WinForms dialog for project-level OLTS settings. The General tab picks the
 * reference power unit, and the Threshold tab chooses between measurement thresholds and
 * application (predefined or custom) thresholds shown in a ThresholdGridExtended. The constructor
 * fills the unit combo and restores the saved window position, and Load configures the threshold
 * grid. Edits to the combo, grid or radio buttons enable Apply. ApplyChanged, shared by Apply and
 * OK, writes the choices into OltsProjectPropertiesSetting and the OltsProperties instance, then
 * records a snapshot that later applies are compared against.
 */
#region usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;
using Resource=Ralsanex.FastReporter.OltsPlug.Properties.Resource;

#endregion

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// OltsProjectProperties
    /// </summary>
    internal class OltsProjectProperties: BaseForm
    {
        #region Private Fields
        /// <summary>
        /// Target of the applied results: ApplyChanged writes the threshold dictionary and the
        /// reference unit into it and raises its modified notification.
        /// </summary>
        private readonly OltsProperties oltsProperties;
        /// <summary>
        /// Set by the grid add, change and remove handlers and cleared when
        /// IsOriginalProjectPropertiesModified consumes it, so grid edits force a threshold save
        /// even when the radio and predefined selection match the snapshot.
        /// </summary>
        private bool isRequiredToSave;
        /// <summary>
        /// Last unit seen in the combo; CmbPowerUnit_SelectedIndexChanged compares against it so
        /// reselecting the same unit is ignored.
        /// </summary>
        private string selectedPowerUnit;
        /// <summary>
        /// False until ApplyChanged has refreshed the OLTS measurements for the current unit, and
        /// reset on every real unit change, so the refresh runs once per change.
        /// </summary>
        private bool hasApplied;
        /// <summary>
        /// Predefined-threshold combo item last acted on;
        /// oltsThresholdGridExtended_SelectedIndexChanged returns early when the selection equals
        /// it.
        /// </summary>
        private string preservedCboItem = string.Empty;
        #endregion   

        #region Constructors
        /// <summary>
        /// OLTS Project Properties
        /// </summary>
        public OltsProjectProperties()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            oltsProperties = OltsProperties.CreateInstance();

            // An empty point means no position has been stored yet, so the dialog keeps the
            // centred start position.
            if (!OltsProjectPropertiesSetting.OltsPropertiesLocation.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = OltsProjectPropertiesSetting.OltsPropertiesLocation;
            }

            // The handler is not wired in InitializeComponent and is attached only at the end, so
            // filling the combo and selecting the stored unit does not enable Apply or clear
            // hasApplied.
            cmbReferenceUnit.SelectedIndexChanged -= CmbPowerUnit_SelectedIndexChanged;
            cmbReferenceUnit.Items.AddRange(new object[]
                                            {
                                                "dB",
                                                "dBm",
                                            });

            selectedPowerUnit = OltsFileProcessing.GetReferenceUnit();
            cmbReferenceUnit.SelectedItem = selectedPowerUnit;
            cmbReferenceUnit.SelectedIndexChanged += CmbPowerUnit_SelectedIndexChanged;           
        }

        /// <summary>
        /// Only a real change counts. For example, if the stored unit is "dB" and the user picks
        /// "dBm", Apply is enabled, selectedPowerUnit becomes "dBm" and hasApplied is cleared.
        /// Picking "dBm" again changes nothing.
        /// </summary>
        private void CmbPowerUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(selectedPowerUnit.Equals(cmbReferenceUnit.SelectedItem.ToString())))
            {
                if (!btnApply.Enabled)
                {
                    btnApply.Enabled = true;
                }
                selectedPowerUnit = cmbReferenceUnit.SelectedItem.ToString();
                hasApplied = false;
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Runtime settings here override the designer values (combo width 180 instead of 165,
        /// label and combo visible, DropDownList style) and limit wavelengths to 600–2000 nm.
        /// </summary>
        private void OltsProjectProperties_Load(object sender, EventArgs e)
        {
            oltsThresholdGridExtended.CboPredefinedThresholdWidth = 180;
            oltsThresholdGridExtended.CboPredefinedThresholdsEnabled = true;
            oltsThresholdGridExtended.LblPredefinedThresholdText = Resource.LblPredefinedThresholdText;
            oltsThresholdGridExtended.Name = "oltsThresholdGridExtended";
            oltsThresholdGridExtended.PredefinedLabelVisible = true;
            oltsThresholdGridExtended.PredefinedComboBoxVisible = true;
            oltsThresholdGridExtended.PredefinedComboBoxStyle = ComboBoxStyle.DropDownList;
            oltsThresholdGridExtended.ThresholdGrid.DefaultSettingsButtonSize = Resource.ThresholdTab_DefaultButtonSize;
            oltsThresholdGridExtended.ThresholdGrid.ShouldShowDefaultSettingButton = true;
            oltsThresholdGridExtended.ThresholdGrid.MaximumWavelength = 2000.0;
            oltsThresholdGridExtended.ThresholdGrid.MinimumWavelength = 600.0;
            oltsThresholdGridExtended.ThresholdGrid.ShowAddButton = true;
            oltsThresholdGridExtended.ThresholdGrid.ShowRemoveButton = true;
            oltsThresholdGridExtended.ThresholdGrid.WavelengthUnit = "nm";
            oltsThresholdGridExtended.ThresholdGrid.ThresholdGridGroupBoxTitle = Resource.ThresholdGridTitle;
            oltsThresholdGridExtended.ThresholdGrid.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            oltsThresholdGridExtended.DefaultSelectedItem = OltsProjectPropertiesSetting.PredefinedThresholdName;
            oltsThresholdGridExtended.ThresholdItems = OltsProjectPropertiesSetting.PredefinedThresholdsDictionary;
            // Widens the sorted wavelength list by 40 pixels relative to its current width.
            oltsThresholdGridExtended.ThresholdGrid.SortedListWidth = oltsThresholdGridExtended.ThresholdGrid.SortedListWidth + 40;
            oltsThresholdGridExtended.ThresholdGrid.DefaultWavelengthThresholdCollection = OltsProjectPropertiesSetting.DefaultThresholds;
            oltsThresholdGridExtended.LblPredefinedThresholdText = Resource.LblPredefinedThresholdText;
            // Setting the application radio unchecks the measurement radio, whose CheckedChanged
            // handler enables Apply. Apply is therefore disabled again afterwards, and
            // SetThresholdGrid is also called directly for the case where no event fires.
            if (OltsProjectPropertiesSetting.IsApplicationThresholdApplied)
            {
                rdbtnOltsApplicationThresholds.Checked = true;
            }
            else
            {
                rdbtnOltsMeasurementThresholds.Checked = true;
            }

            SetThresholdGrid();
            btnApply.Enabled = false;
            // The combo snapshot is taken before the handler is attached, so the first comparison
            // is against the initially shown item.
            preservedCboItem = oltsThresholdGridExtended.CboSelectedItem;
            oltsThresholdGridExtended.SelectedIndexChanged += oltsThresholdGridExtended_SelectedIndexChanged;
            ((Control) oltsThresholdGridExtended.ThresholdGrid.grdThreshold).Dock = DockStyle.None;
            ((Control)oltsThresholdGridExtended.ThresholdGrid.grdThreshold).Size = new Size(400, 75);
            oltsThresholdGridExtended.ThresholdGrid.WaveLengthSortedList.SortedListDataGridView.Select();
            // DPI settings are captured and reapplied for the whole form, and then the threshold
            // grid is sized for DPI. Dock is reset to None between those steps so the grid keeps
            // an explicit size rather than filling its parent.
            DpiSettings dpiSetting = new DpiSettings();
            dpiSetting.GetControlSettings(this);
            dpiSetting.SetControlSettings(this);
            DpiSetter.SetSize(oltsThresholdGridExtended.ThresholdGrid.grdThreshold);
            ((Control)oltsThresholdGridExtended.ThresholdGrid.grdThreshold).Dock = DockStyle.None;
            DpiSetter.SetHeightWidthCFlexGridDpi((C1FlexGrid)oltsThresholdGridExtended.ThresholdGrid.grdThreshold);
        }

        /// <summary>
        /// Only the measurement radio is wired to this handler. Both radios sit on tabPageThreshold
        /// and are mutually exclusive, so toggling either one raises it.
        /// </summary>
        private void rdBtnOltsMeasurementThresholds_CheckedChanged(object sender, EventArgs e)
        {
            SetThresholdGrid();
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Sets the grid to one of four states. Measurement thresholds are fully read-only and use
        /// OK as the Enter key target. With application thresholds, Enter no longer triggers OK.
        /// The "None" item makes the grid read-only; an empty grid allows only Add; a grid with
        /// wavelengths is fully editable.
        /// </summary>
        private void SetThresholdGrid()
        {
            if (rdbtnOltsMeasurementThresholds.Checked)
            {
                oltsThresholdGridExtended.ThresholdGrid.EnableAddButton = false;
                oltsThresholdGridExtended.ThresholdGrid.EnableRemoveButton = false;
                oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = true;
                oltsThresholdGridExtended.CboPredefinedThresholdsEnabled = false;
                AcceptButton = btnOK;
            }
            else
            {
                AcceptButton = null;
                oltsThresholdGridExtended.CboPredefinedThresholdsEnabled = true;

                if (oltsThresholdGridExtended.CboSelectedItem == Resource.NoneThreshold)
                {
                    oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = true;
                    oltsThresholdGridExtended.ThresholdGrid.EnableAddButton = false;
                    oltsThresholdGridExtended.ThresholdGrid.EnableRemoveButton = false;
                }
                else
                {
                    // With no wavelengths yet, Add is the only way to start, and Remove stays
                    // disabled because there is nothing to remove.
                    if (oltsThresholdGridExtended.ThresholdGrid.WavelengthCount <= 0
                        && oltsThresholdGridExtended.CboSelectedItem != Resource.NoneThreshold)
                    {
                        oltsThresholdGridExtended.ThresholdGrid.Enabled = true;
                        oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = true;
                        oltsThresholdGridExtended.ThresholdGrid.EnableAddButton = true;
                        oltsThresholdGridExtended.ThresholdGrid.EnableRemoveButton = false;
                    }
                    else
                    {
                        oltsThresholdGridExtended.ThresholdGrid.EnableAddButton = true;
                        oltsThresholdGridExtended.ThresholdGrid.EnableRemoveButton = true;
                        oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = false;
                    }
                }
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyChanged();
        }

        /// <summary>
        /// Runs three steps in order: record the threshold mode, save thresholds if they differ
        /// from the snapshot, and apply the reference unit. Apply is then disabled and a new
        /// snapshot is taken, so the next comparison is against what was just applied.
        /// </summary>
        private void ApplyChanged()
        {
            List<IMeasurement> selectedMeasurementsList = ServiceRepository.FastReporterHaService.
                GetService<IMeasurementWindowServices>().SelectedMeasurements;

            IResultWindowServices resultWindowService = ServiceRepository.FastReporterHaService
                .GetService<IResultWindowServices>();
            
            // Passed to UpdateMeasurements on each selected measurement whose test file is a
            // BaseOltsFile.
            Field Field = new Field("Unit", "Unit");
            
            // The predefined threshold name is recorded only for application thresholds; with
            // measurement thresholds the previous name is kept.
            if (rdbtnOltsApplicationThresholds.Checked)
            {
                OltsProjectPropertiesSetting.IsApplicationThresholdApplied = true;
                OltsProjectPropertiesSetting.PredefinedThresholdName = oltsThresholdGridExtended.CboSelectedItem;
            }
            else
            {
                OltsProjectPropertiesSetting.IsApplicationThresholdApplied = false;
            }

            // When the mode, selection or grid contents changed, the custom thresholds are
            // regrouped by wavelength into oltsProperties, and both the setting and property
            // notifications are raised.
            if (IsOriginalProjectPropertiesModified())
            {
                oltsProperties.ThresholdsList = GetAppliedThresholdForSave(OltsProjectPropertiesSetting.CustomPredefinedThresholds);
                OltsProjectPropertiesSetting.OnProjectPropertiesApplied(this, null);
                oltsProperties.OnProjectPropertiesModified(this, null);
            }

            // hasApplied starts false, so the first Apply after opening performs this step even if
            // the unit is unchanged. The unit is saved to both oltsProperties and the persisted
            // plug settings.
            if (selectedPowerUnit != string.Empty && !hasApplied)
            {
                List<IMeasurement> oltsMeasurementList = new List<IMeasurement>();
                SelectedMeasurementsType selectedFileType = OltsFileProcessing.
                    GetSelectedMeasurementsType(ServiceRepository.MeasurementWindowService.SelectedMeasurements);

                oltsProperties.ReferenceUnit = OltsFileProcessing.
                    GetSelectedItemForPowerUnitComboBox(cmbReferenceUnit.SelectedItem.ToString());

                OLTSPlugSettings.Default.DisplayReferenceUnit = OltsFileProcessing.
                    GetSelectedItemForPowerUnitComboBox(cmbReferenceUnit.SelectedItem.ToString());

                OLTSPlugSettings.Default.Save();

                // Measurements are refreshed only when the selection is iOLTS, OLTS or OpmFasTest.
                // For any other type hasApplied stays false, and the next Apply repeats the unit
                // step.
                if ((selectedFileType == SelectedMeasurementsType.iOLTS) || 
                    (selectedFileType == SelectedMeasurementsType.OLTS) || 
                    (selectedFileType == SelectedMeasurementsType.OpmFasTest))
                {
                    // Collects the OltsxMeasurement items for the table page from the
                    // IMeasurementWindowServices selection. The update loop below instead reads
                    // ServiceRepository.MeasurementWindowService and filters by test-file type.
                    foreach (IMeasurement selectedMeasurement in selectedMeasurementsList)
                    {
                        if(selectedMeasurement is OltsxMeasurement)
                        {
                            oltsMeasurementList.Add(selectedMeasurement);
                        }
                    }

                    foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowService.SelectedMeasurements)
                    {
                        if(measurement.TestFile is BaseOltsFile)
                        {
                            measurement.UpdateMeasurements(Field);
                        }
                    }

                    iOltsTablePage oltsPage = (iOltsTablePage)resultWindowService.GetTabPage("iOltsTablePage");

                    // The table page is refreshed only if the result window returns one for the
                    // "iOltsTablePage" key.
                    if(oltsPage != null)
                    {
                        oltsPage.UpdateTabPage(oltsMeasurementList);
                    }
                    hasApplied = true;
                }                
            }

            btnApply.Enabled = false;
            SaveOriginalProjectProperties();
        }

        /// <summary>
        /// Snapshot read by IsOriginalProjectPropertiesModified on the next apply.
        /// </summary>
        private void SaveOriginalProjectProperties()
        {
            OltsProjectPropertiesSetting.OriginalPredefinedThreshold = oltsThresholdGridExtended.CboSelectedItem;
            OltsProjectPropertiesSetting.OriginalAppliedThreshold = OltsProjectPropertiesSetting.IsApplicationThresholdApplied;
        }

        /// <summary>
        /// Returns true when the threshold mode differs from the snapshot or the grid was edited
        /// since the last apply, and clears the edit flag. With application thresholds, a different
        /// predefined name also counts. For example, a snapshot of application+"A" against a
        /// current application+"B" gives true. A measurement-mode snapshot against current
        /// measurement mode gives false whatever the combo shows.
        /// </summary>
        private bool IsOriginalProjectPropertiesModified()
        {
            if (OltsProjectPropertiesSetting.OriginalAppliedThreshold != OltsProjectPropertiesSetting.IsApplicationThresholdApplied
                || isRequiredToSave)
            {
                isRequiredToSave = false;
                return true;
            }

            if (OltsProjectPropertiesSetting.IsApplicationThresholdApplied
                && OltsProjectPropertiesSetting.OriginalPredefinedThreshold != oltsThresholdGridExtended.CboSelectedItem)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Groups clones of the items by wavelength. For example, items at 1310, 1550 and 1310 give
        /// {1310: [first, third], 1550: [second]}. Items without a wavelength share the NaN key,
        /// because double equality treats NaN as equal to NaN in dictionary lookups.
        /// </summary>
        private  Dictionary<double, ThresholdItemCollection> GetAppliedThresholdForSave(ThresholdItemCollection thresholdItems)
        {
            Dictionary<double, ThresholdItemCollection> thresholdItemDictionary = new Dictionary<double, ThresholdItemCollection>();

            foreach (ThresholdItem thresholdItem in thresholdItems)
            {
                double waveLength = double.NaN;
                if (thresholdItem.WaveLength.HasValue)
                {
                    // The nullable value is round-tripped through text. If parsing fails, TryParse
                    // leaves waveLength at 0, so such an item is grouped under key 0.
                    double.TryParse(thresholdItem.WaveLength.ToString(), out waveLength);
                }

                ThresholdItemCollection thresholdItemCollection;

                if (thresholdItemDictionary.ContainsKey(waveLength))
                {
                    thresholdItemCollection = thresholdItemDictionary[waveLength];
                    thresholdItemCollection.Add(thresholdItem.Clone());
                }
                else
                {
                    thresholdItemCollection = new ThresholdItemCollection();
                    thresholdItemCollection.Add(thresholdItem.Clone());
                    thresholdItemDictionary.Add(waveLength, thresholdItemCollection);
                }
            }

            return thresholdItemDictionary;
        }

        /// <summary>
        /// Each of the three grid handlers replaces CustomPredefinedThresholds with clones of the
        /// current grid items, then enables Apply and sets the save flag.
        /// </summary>
        private void oltsThresholdGridExtended_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            OltsProjectPropertiesSetting.CustomPredefinedThresholds.Clear();
            foreach (ThresholdItem item in oltsThresholdGridExtended.ThresholdGrid.ThresholdItems)
            {
                OltsProjectPropertiesSetting.CustomPredefinedThresholds.Add(item.Clone());
            }
            // Chained assignment: both the Apply button and isRequiredToSave become true.
            btnApply.Enabled = isRequiredToSave = true;
        }

        private void oltsThresholdGridExtended_ThresholdItemAdded(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            OltsProjectPropertiesSetting.CustomPredefinedThresholds.Clear();
            foreach (ThresholdItem item in oltsThresholdGridExtended.ThresholdGrid.ThresholdItems)
            {
                OltsProjectPropertiesSetting.CustomPredefinedThresholds.Add(item.Clone());
            }
            btnApply.Enabled = isRequiredToSave = true;
            // The first item added takes the grid out of the read-only state used for an empty
            // grid.
            oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = false;
        }

        private void oltsThresholdGridExtended_ThresholdItemRemoved(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            OltsProjectPropertiesSetting.CustomPredefinedThresholds.Clear();
            foreach (ThresholdItem item in oltsThresholdGridExtended.ThresholdGrid.ThresholdItems)
            {
                OltsProjectPropertiesSetting.CustomPredefinedThresholds.Add(item.Clone());
            }
            btnApply.Enabled = isRequiredToSave = true;
            // Removing the last item returns the grid to the empty read-only state that
            // SetThresholdGrid and the combo handler also use.
            if (oltsThresholdGridExtended.ThresholdGrid.ThresholdItems.Count == 0)
            {
                oltsThresholdGridExtended.ThresholdGrid.SetNullThresholdItemCollection();
                oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Handles changes in the predefined threshold combo. An empty grid is reset to a null
        /// collection first. Reselecting the preserved item only tidies the Remove button and does
        /// not enable Apply. Unlike SetThresholdGrid, choosing "None" here disables the whole grid,
        /// not just its buttons.
        /// </summary>
        private void oltsThresholdGridExtended_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (oltsThresholdGridExtended.ThresholdGrid.WavelengthCount == 0)
            {
                oltsThresholdGridExtended.ThresholdGrid.SetNullThresholdItemCollection();
            }
            if (preservedCboItem == oltsThresholdGridExtended.CboSelectedItem)
            {
                if (oltsThresholdGridExtended.ThresholdGrid.WavelengthCount <= 0)
                {
                    //Setting remove button to false for a clean wavelength grid.
                    oltsThresholdGridExtended.ThresholdGrid.EnableRemoveButton = false;
                }
                return;
            }

            preservedCboItem = oltsThresholdGridExtended.CboSelectedItem;
            btnApply.Enabled = true;

            if (oltsThresholdGridExtended.CboSelectedItem == Resource.NoneThreshold)
            {
                oltsThresholdGridExtended.ThresholdGrid.Enabled = false;
                oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = true;
            }
            else
            {
                // An empty grid for a real predefined item stays enabled but read-only, with
                // Remove disabled until an item is added.
                if (oltsThresholdGridExtended.ThresholdGrid.WavelengthCount <= 0 
                    && oltsThresholdGridExtended.CboSelectedItem != Resource.NoneThreshold)
                {
                    oltsThresholdGridExtended.ThresholdGrid.Enabled = true;
                    oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = true;
                    if (oltsThresholdGridExtended.ThresholdGrid.WavelengthCount <= 0)
                    {
                        oltsThresholdGridExtended.ThresholdGrid.EnableRemoveButton = false;
                    }
                }
                else
                {
                    oltsThresholdGridExtended.ThresholdGrid.Enabled = true;
                    oltsThresholdGridExtended.ThresholdGrid.IsReadOnly = false;
                }

            }
        }

        /// <summary>
        /// btnOK has DialogResult.OK in the designer, so the form closes after this runs. The
        /// location saved here is saved again by FormClosing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyChanged();
            OltsProjectPropertiesSetting.OltsPropertiesLocation = Location;
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Backspace is
        /// always consumed here (the method returns), and is forwarded only when the threshold grid
        /// is active.
        /// </summary>
        private void OltsProjectProperties_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Back)
            {
                ThresholdGridExtended thresholdGridExtended = ActiveControl as
                    ThresholdGridExtended;

                if (thresholdGridExtended != null)
                {
                    thresholdGridExtended.Back();
                    e.SuppressKeyPress = true;
                }

                return;
            }

            // Delete does not return, so it also passes the Control check below, where Ctrl+Delete
            // matches no case.
            if (key == Keys.Delete)
            {
                if (ActiveControl is IEditFeatures)
                {
                    IEditFeatures iEditControl = ActiveControl as IEditFeatures;

                    if (iEditControl != null)
                    {
                        iEditControl.Delete();
                        e.SuppressKeyPress = true;
                    }
                }
            }

            // Ctrl+C, Ctrl+V and Ctrl+X are forwarded to an active IEditFeatures control without
            // suppressing the key press.
            if (e.Control)
            {
                key = e.KeyCode;
                switch (key)
                {
                    case Keys.C:
                        {
                            IEditFeatures iEditControl = ActiveControl as IEditFeatures;

                            if (iEditControl != null)
                            {
                                iEditControl.Copy();
                            }
                            break;
                        }

                    case Keys.V:
                        {
                            IEditFeatures iEditControl = ActiveControl as IEditFeatures;

                            if (iEditControl != null)
                            {
                                iEditControl.Paste();
                            }
                            break;
                        }

                    case Keys.X:
                        {
                            IEditFeatures iEditControl = ActiveControl as IEditFeatures;

                            if (iEditControl != null)
                            {
                                iEditControl.Cut();
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// After the base scaling, the tab control and the threshold grid get their size and
        /// location adjusted separately.
        /// </summary>
        public override void SetDpi(Form form)
        {
            base.SetDpi(form);
            DpiSetter.SetSizeAndLocation(tabCtrOltsProperty);
            DpiSetter.SetSizeAndLocation(oltsThresholdGridExtended);
        }
        #endregion

        #region Windows Generated Codes
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OltsProjectProperties));
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabPageThreshold = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.oltsThresholdGridExtended = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGridExtended();
            this.rdbtnOltsMeasurementThresholds = new System.Windows.Forms.RadioButton();
            this.rdbtnOltsApplicationThresholds = new System.Windows.Forms.RadioButton();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.grpUnit = new System.Windows.Forms.GroupBox();
            this.lblReferenceUnitNote = new System.Windows.Forms.Label();
            this.lblReferenceUnit = new System.Windows.Forms.Label();
            this.cmbReferenceUnit = new System.Windows.Forms.ComboBox();
            this.tabCtrOltsProperty = new System.Windows.Forms.TabControl();
            this.tabPageThreshold.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grpUnit.SuspendLayout();
            this.tabCtrOltsProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabPageThreshold
            // 
            resources.ApplyResources(this.tabPageThreshold, "tabPageThreshold");
            this.tabPageThreshold.Controls.Add(this.label1);
            this.tabPageThreshold.Controls.Add(this.oltsThresholdGridExtended);
            this.tabPageThreshold.Controls.Add(this.rdbtnOltsMeasurementThresholds);
            this.tabPageThreshold.Controls.Add(this.rdbtnOltsApplicationThresholds);
            this.tabPageThreshold.Name = "tabPageThreshold";
            this.tabPageThreshold.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.MediumBlue;
            this.label1.Name = "label1";
            // 
            // oltsThresholdGridExtended
            // 
            resources.ApplyResources(this.oltsThresholdGridExtended, "oltsThresholdGridExtended");
            this.oltsThresholdGridExtended.CboPredefinedThresholdWidth = 165;
            this.oltsThresholdGridExtended.CboPredefinedThresholdsEnabled = true;
            this.oltsThresholdGridExtended.DefaultSelectedItem = null;
            this.oltsThresholdGridExtended.LblPredefinedThresholdText = "Predefined thresholds:";
            this.oltsThresholdGridExtended.Name = "oltsThresholdGridExtended";
            this.oltsThresholdGridExtended.PredefinedLabelVisible = false;
            this.oltsThresholdGridExtended.PredefinedComboBoxStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.oltsThresholdGridExtended.PredefinedComboBoxVisible = false;
            this.oltsThresholdGridExtended.ThresholdItems = null;
            this.oltsThresholdGridExtended.DisplayMultipleWavelength = true;
            this.oltsThresholdGridExtended.DisplayAllWavelengthsOption = true;
            this.oltsThresholdGridExtended.ThresholdItemChanged += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemChangedEventHandler(this.oltsThresholdGridExtended_ThresholdItemChanged);
            this.oltsThresholdGridExtended.ThresholdItemRemoved += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemAddedDeletedEventHandler(this.oltsThresholdGridExtended_ThresholdItemRemoved);
            this.oltsThresholdGridExtended.ThresholdItemAdded += new Ralsanex.FastReporter.Common.UI.Controls.ThresholdItemAddedDeletedEventHandler(this.oltsThresholdGridExtended_ThresholdItemAdded);
            // 
            // rdbtnOltsMeasurementThresholds
            // 
            resources.ApplyResources(this.rdbtnOltsMeasurementThresholds, "rdbtnOltsMeasurementThresholds");
            this.rdbtnOltsMeasurementThresholds.Checked = true;
            this.rdbtnOltsMeasurementThresholds.Name = "rdbtnOltsMeasurementThresholds";
            this.rdbtnOltsMeasurementThresholds.TabStop = true;
            this.rdbtnOltsMeasurementThresholds.UseVisualStyleBackColor = true;
            this.rdbtnOltsMeasurementThresholds.CheckedChanged += new System.EventHandler(this.rdBtnOltsMeasurementThresholds_CheckedChanged);
            // 
            // rdbtnOltsApplicationThresholds
            // 
            resources.ApplyResources(this.rdbtnOltsApplicationThresholds, "rdbtnOltsApplicationThresholds");
            this.rdbtnOltsApplicationThresholds.Name = "rdbtnOltsApplicationThresholds";
            this.rdbtnOltsApplicationThresholds.UseVisualStyleBackColor = true;
            // 
            // tabGeneral
            // 
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Controls.Add(this.grpUnit);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // grpUnit
            // 
            resources.ApplyResources(this.grpUnit, "grpUnit");
            this.grpUnit.Controls.Add(this.lblReferenceUnitNote);
            this.grpUnit.Controls.Add(this.lblReferenceUnit);
            this.grpUnit.Controls.Add(this.cmbReferenceUnit);
            this.grpUnit.Name = "grpUnit";
            this.grpUnit.TabStop = false;
            // 
            // lblReferenceUnitNote
            // 
            resources.ApplyResources(this.lblReferenceUnitNote, "lblReferenceUnitNote");
            this.lblReferenceUnitNote.BackColor = System.Drawing.Color.Transparent;
            this.lblReferenceUnitNote.ForeColor = System.Drawing.Color.Blue;
            this.lblReferenceUnitNote.Name = "lblReferenceUnitNote";
            // 
            // lblReferenceUnit
            // 
            resources.ApplyResources(this.lblReferenceUnit, "lblReferenceUnit");
            this.lblReferenceUnit.Name = "lblReferenceUnit";
            // 
            // cmbReferenceUnit
            // 
            resources.ApplyResources(this.cmbReferenceUnit, "cmbReferenceUnit");
            this.cmbReferenceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReferenceUnit.FormattingEnabled = true;
            this.cmbReferenceUnit.Name = "cmbReferenceUnit";
            // 
            // tabCtrOltsProperty
            // 
            resources.ApplyResources(this.tabCtrOltsProperty, "tabCtrOltsProperty");
            this.tabCtrOltsProperty.Controls.Add(this.tabGeneral);
            this.tabCtrOltsProperty.Controls.Add(this.tabPageThreshold);
            this.tabCtrOltsProperty.Name = "tabCtrOltsProperty";
            this.tabCtrOltsProperty.SelectedIndex = 0;
            // 
            // OltsProjectProperties
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabCtrOltsProperty);
            this.KeyPreview = true;
            this.Name = "OltsProjectProperties";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OltsProjectProperties_FormClosing);
            this.Load += new System.EventHandler(this.OltsProjectProperties_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OltsProjectProperties_KeyDown);
            this.tabPageThreshold.ResumeLayout(false);
            this.tabPageThreshold.PerformLayout();
            this.tabGeneral.ResumeLayout(false);
            this.grpUnit.ResumeLayout(false);
            this.grpUnit.PerformLayout();
            this.tabCtrOltsProperty.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Components Declarations

        /// <summary>
        /// Also runs on Cancel, so the position is stored however the dialog closes, and the
        /// constructor restores it next time. The result of ValidateChildren is ignored, so
        /// validation never cancels closing.
        /// </summary>
        private void OltsProjectProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            ValidateChildren();
            OltsProjectPropertiesSetting.OltsPropertiesLocation = Location;
        }

        private IContainer components;
        private Button btnApply;
        private Button btnCancel;
        private Button btnOK;
        private TabPage tabPageThreshold;
        private Label label1;
        private ThresholdGridExtended oltsThresholdGridExtended;
        private RadioButton rdbtnOltsMeasurementThresholds;
        private RadioButton rdbtnOltsApplicationThresholds;
        private TabPage tabGeneral;
        private GroupBox grpUnit;
        private Label lblReferenceUnit;
        private ComboBox cmbReferenceUnit;
        private TabControl tabCtrOltsProperty;
        private Label lblReferenceUnitNote;
        #endregion
    }
}
