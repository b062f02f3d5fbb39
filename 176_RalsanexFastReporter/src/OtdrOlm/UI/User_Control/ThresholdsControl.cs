using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OlmPlug.Classes.UI.UserControls;
using static Ralsanex.FastReporter.OLMPlug.Enums;

namespace Ralsanex.FastReporter.OtdrOlm.UI.User_Control
{
    /// <summary>
    /// The OLM thresholds editor shared by the iOLM thresholds tab page, the OLM project
    /// properties, the standard details dialog and the OLM job validator: a fiber type choice,
    /// the pass/fail option check boxes, the standards and default buttons, and one threshold
    /// grid each for wavelength-independent link, wavelength-dependent link, element and power
    /// thresholds. Edits are raised as events; the owner writes them to its thresholds and calls
    /// UpdateControl again.
    /// </summary>
    public class ThresholdsControl : UserControl
    {
        private readonly bool allowAddRemoveWavelengths;
        private readonly bool isApplicationThresholds;
        private readonly ComboBox cboFiberType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private readonly Label lblFiberType = new Label { Text = Resources.FiberType, AutoSize = true };
        private readonly CheckBox chkCustomPassFail = NewCheckBox(Resources.CustomPassFailThresholds);
        private readonly CheckBox chkFixed = NewCheckBox(Resources.CustomFixed);
        private readonly CheckBox chkDynamic = NewCheckBox(Resources.CustomDynamic);
        private readonly CheckBox chkApplyElements = NewCheckBox(Resources.Element);
        private readonly CheckBox chkUnidirBidir = NewCheckBox(Resources.ApplyUnidirBidirThresholds);
        private readonly Button btnAdvancedBidir = new Button { Text = Resources.AdvancedBidirSettings, AutoSize = true };
        private readonly Button btnSelectStandards = new Button { Text = Resources.Standard, AutoSize = true };
        private readonly Button btnDefault = new Button { Text = "Default", AutoSize = true };
        private readonly ListBox lstStandards = new ListBox { Height = 45, Width = 220 };
        private readonly ThresholdGrid gridIndependent = NewGrid(false);
        private readonly ThresholdGrid gridDependent = NewGrid(true);
        private readonly ThresholdGrid gridElements = NewGrid(true);
        private readonly ThresholdGrid gridPower = NewGrid(true);
        private string fiberTypeSelected;
        private List<double> selectedWavelengths = new List<double>();
        private List<double> selectedPowerWavelengths = new List<double>();
        private bool updating;
        private ThresholdsControlState state = new ThresholdsControlState();
        private OlmThresholdsCollection thresholds = new OlmThresholdsCollection();

        public ThresholdsControl(IFastReporterServicesProvider fastReporterServicesProvider)
            : this(null, false, true, true, true, true, fastReporterServicesProvider)
        {
        }

        /// <summary>
        /// fiberTypes fills the fiber type choice (its first item is selected); the flags show
        /// the wavelength add and remove buttons, the link grids, the option check boxes, the
        /// standards and default buttons and the element grid; application thresholds have no
        /// power grid.
        /// </summary>
        public ThresholdsControl(List<string> fiberTypes, bool allowAddRemoveWavelengths, bool showLinkThresholds, bool showCheckBoxes,
            bool showButtons, bool showElementThresholds, IFastReporterServicesProvider fastReporterServicesProvider, bool isApplicationThresholds = false)
        {
            this.allowAddRemoveWavelengths = allowAddRemoveWavelengths;
            this.isApplicationThresholds = isApplicationThresholds;
            SetFiberTypes(fiberTypes);
            fiberTypeSelected = fiberTypes?.FirstOrDefault();
            SyncFiberTypeCombo();

            var options = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true };
            options.Controls.AddRange(new Control[] { lblFiberType, cboFiberType, chkCustomPassFail, chkFixed, chkDynamic, chkApplyElements, chkUnidirBidir, btnAdvancedBidir, btnSelectStandards, lstStandards, btnDefault });
            foreach (var checkBox in new[] { chkCustomPassFail, chkFixed, chkDynamic, chkApplyElements, chkUnidirBidir })
            {
                checkBox.Visible = showCheckBoxes;
            }

            btnAdvancedBidir.Visible = chkUnidirBidir.Visible = false;
            btnSelectStandards.Visible = lstStandards.Visible = btnDefault.Visible = showButtons;
            gridIndependent.Visible = gridDependent.Visible = showLinkThresholds;
            gridElements.Visible = showElementThresholds;
            gridPower.Visible = !isApplicationThresholds;
            foreach (var grid in new[] { gridDependent, gridElements })
            {
                grid.ShowAddButton = grid.ShowRemoveButton = allowAddRemoveWavelengths;
            }

            var grids = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoScroll = true };
            foreach (var grid in new[] { gridIndependent, gridDependent, gridElements, gridPower })
            {
                grid.Dock = DockStyle.Top;
                grid.Height = 150;
                grids.Controls.Add(grid);
            }

            Controls.Add(grids);
            Controls.Add(options);
            Size = new System.Drawing.Size(800, 420);

            cboFiberType.SelectedIndexChanged += (s, e) => { if (!updating) FiberTypeSelected = cboFiberType.SelectedItem as string; };
            chkCustomPassFail.CheckedChanged += (s, e) => Raise(CustomPfThresholdsSelectionChanged, chkCustomPassFail.Checked);
            chkFixed.CheckedChanged += (s, e) => Raise(FixedLossThresholdsSelectionChanged, chkFixed.Checked);
            chkDynamic.CheckedChanged += (s, e) => Raise(DynamicLossBudgetSelectionChanged, chkDynamic.Checked);
            chkApplyElements.CheckedChanged += (s, e) =>
            {
                chkUnidirBidir.Enabled = btnAdvancedBidir.Enabled = chkApplyElements.Checked && state.ApplyUnidirBidirThresholdsCheckboxEnabled;
                Raise(ApplyElementThresholdsSelectionChanged, chkApplyElements.Checked);
            };
            chkUnidirBidir.CheckedChanged += (s, e) => Raise(ApplyUnidirBidirSelectionChanged, chkUnidirBidir.Checked);
            btnAdvancedBidir.Click += BtnAdvancedBidir_Click;
            btnSelectStandards.Click += BtnSelectStandards_Click;
            btnDefault.Click += (s, e) =>
            {
                RevertedToDefaultSettings?.Invoke(this, EventArgs.Empty);
                ApplyDefaultValues?.Invoke();
            };
            gridIndependent.ThresholdItemChanged += (s, e) => WavelengthIndependentThresholdItemChanged?.Invoke(this, e);
            gridDependent.ThresholdItemChanged += (s, e) => WavelengthDependentThresholdItemChanged?.Invoke(this, e);
            gridElements.ThresholdItemChanged += (s, e) => ElementsThresholdItemChanged?.Invoke(this, e);
            gridPower.ThresholdItemChanged += (s, e) => PowerThresholdItemChanged?.Invoke(this, e);
            gridDependent.ThresholdItemAdded += (s, e) => WavelengthDependentThresholdsWavelengthAdded?.Invoke(this, e);
            gridDependent.ThresholdItemRemoved += (s, e) => WavelengthDependentThresholdsWavelengthRemoved?.Invoke(this, e);
            gridElements.ThresholdItemAdded += (s, e) => ElementThresholdsWavelengthAdded?.Invoke(this, e);
            gridElements.ThresholdItemRemoved += (s, e) => ElementThresholdsWavelengthRemoved?.Invoke(this, e);
            gridDependent.WavelengthChanged += (s, e) => OnWavelengthSelectionChanged(gridDependent, SelectedWavelengths, gridElements);
            gridElements.WavelengthChanged += (s, e) => OnWavelengthSelectionChanged(gridElements, SelectedWavelengths, gridDependent);
            gridPower.WavelengthChanged += (s, e) => OnWavelengthSelectionChanged(gridPower, SelectedPowerWavelengths, null);
        }

        #region Events
        public event EventHandler FiberTypeChanged;
        public event EventHandler RevertedToDefaultSettings;
        public event Action ApplyDefaultValues;
        public event Action WavelengthSelectionChanged;
        public event ThresholdItemChangedEventHandler WavelengthDependentThresholdItemChanged;
        public event ThresholdItemChangedEventHandler WavelengthIndependentThresholdItemChanged;
        public event ThresholdItemChangedEventHandler ElementsThresholdItemChanged;
        public event ThresholdItemChangedEventHandler PowerThresholdItemChanged;
        public event ThresholdItemAddedDeletedEventHandler WavelengthDependentThresholdsWavelengthAdded;
        public event ThresholdItemAddedDeletedEventHandler WavelengthDependentThresholdsWavelengthRemoved;
        public event ThresholdItemAddedDeletedEventHandler ElementThresholdsWavelengthAdded;
        public event ThresholdItemAddedDeletedEventHandler ElementThresholdsWavelengthRemoved;
        public event StandardsAppliedUpdatedEventHandler StandardsAppliedUpdated;
        public event CheckedChangedEventHandler CustomPfThresholdsSelectionChanged;
        public event CheckedChangedEventHandler FixedLossThresholdsSelectionChanged;
        public event CheckedChangedEventHandler DynamicLossBudgetSelectionChanged;
        public event CheckedChangedEventHandler ApplyElementThresholdsSelectionChanged;
        public event CheckedChangedEventHandler ApplyUnidirBidirSelectionChanged;
        public event CheckedChangedEventHandlerThresholds AdvanceBidirSettings;
        #endregion Events

        #region Properties
        /// <summary>
        /// The fiber type shown; setting another value selects it and raises FiberTypeChanged.
        /// </summary>
        public string FiberTypeSelected
        {
            get => fiberTypeSelected;
            set
            {
                if (fiberTypeSelected == value)
                {
                    return;
                }

                fiberTypeSelected = value;
                SyncFiberTypeCombo();
                FiberTypeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Wavelengths selected in the wavelength-dependent and element grids (never null).</summary>
        public List<double> SelectedWavelengths
        {
            get => selectedWavelengths;
            set => selectedWavelengths = value ?? new List<double>();
        }

        /// <summary>Wavelengths selected in the power grid (never null).</summary>
        public List<double> SelectedPowerWavelengths
        {
            get => selectedPowerWavelengths;
            set => selectedPowerWavelengths = value ?? new List<double>();
        }

        /// <summary>Wavelengths that cannot be removed from the grids.</summary>
        public List<double> FixedWavelengths
        {
            get => gridDependent.FixedWavelengths;
            set
            {
                if (value == null)
                {
                    return;
                }

                gridDependent.FixedWavelengths = value;
                gridElements.FixedWavelengths = value;
            }
        }

        public bool SetNewSelectStandardsVisibleState
        {
            get => btnSelectStandards.Visible;
            set => btnSelectStandards.Visible = lstStandards.Visible = value;
        }

        public bool SetNewDefaultButtonVisibleState
        {
            get => btnDefault.Visible;
            set => btnDefault.Visible = value;
        }
        #endregion Properties

        #region UpdateControl
        /// <summary>Shows new rows, keeping the check-box states.</summary>
        public void UpdateControl(OlmThresholdsCollection values, bool resetWavelengthSelection)
        {
            UpdateControl(values, state, null, fiberTypeSelected, false, false, null, resetWavelengthSelection);
        }

        public void UpdateControl(OlmThresholdsCollection values, ThresholdsControlState controlState, bool resetWavelengthSelection)
        {
            UpdateControl(values, controlState, null, fiberTypeSelected, false, false, null, resetWavelengthSelection);
        }

        /// <summary>The default rows are those a wavelength added to the dependent grid gets.</summary>
        public void UpdateControl(OlmThresholdsCollection values, ThresholdsControlState controlState, ThresholdItemCollection defaultWavelengthDependentThresholds)
        {
            UpdateControl(values, controlState, null, fiberTypeSelected, false, false, defaultWavelengthDependentThresholds, false);
        }

        /// <summary>fiberTypes, when not empty, replaces the fiber type choice.</summary>
        public void UpdateControl(OlmThresholdsCollection values, ThresholdsControlState controlState, List<string> fiberTypes, bool resetWavelengthSelection)
        {
            UpdateControl(values, controlState, fiberTypes, fiberTypeSelected, false, false, null, resetWavelengthSelection);
        }

        /// <summary>setFiberType selects selectedFiberType (without raising FiberTypeChanged).</summary>
        public void UpdateControl(OlmThresholdsCollection values, ThresholdsControlState controlState, List<string> fiberTypes, string selectedFiberType, bool setFiberType, bool isTemplateLoaded)
        {
            UpdateControl(values, controlState, fiberTypes, selectedFiberType, setFiberType, isTemplateLoaded, null, isTemplateLoaded);
        }

        private void UpdateControl(OlmThresholdsCollection values, ThresholdsControlState controlState, List<string> fiberTypes, string selectedFiberType,
            bool setFiberType, bool isTemplateLoaded, ThresholdItemCollection defaultWavelengthDependentThresholds, bool resetWavelengthSelection)
        {
            updating = true;
            try
            {
                thresholds = values ?? new OlmThresholdsCollection();
                state = controlState ?? new ThresholdsControlState();
                if (fiberTypes != null && fiberTypes.Count > 0)
                {
                    SetFiberTypes(fiberTypes);
                }

                if (setFiberType)
                {
                    fiberTypeSelected = selectedFiberType;
                }

                SyncFiberTypeCombo();
                ApplyState();
                if (defaultWavelengthDependentThresholds != null)
                {
                    gridDependent.DefaultWavelengthThresholdCollection = defaultWavelengthDependentThresholds;
                }

                var wavelengths = Wavelengths(thresholds.WavelengthDependentLinkThresholds, thresholds.ElementsThresholds);
                SelectedWavelengths = resetWavelengthSelection
                    ? wavelengths
                    : SelectedWavelengths.Where(wavelengths.Contains).ToList();
                if (SelectedWavelengths.Count == 0)
                {
                    SelectedWavelengths = wavelengths;
                }

                var powerWavelengths = Wavelengths(thresholds.PowerThresholds);
                if (SelectedPowerWavelengths.Count == 0 || resetWavelengthSelection)
                {
                    SelectedPowerWavelengths = powerWavelengths;
                }

                FillGrids();
            }
            finally
            {
                updating = false;
            }
        }

        /// <summary>Selects every wavelength the rows hold and shows them.</summary>
        public void SelectDefaultWavelengths()
        {
            SelectedWavelengths = Wavelengths(thresholds.WavelengthDependentLinkThresholds, thresholds.ElementsThresholds);
            SelectedPowerWavelengths = Wavelengths(thresholds.PowerThresholds);
            FillGrids();
        }

        /// <summary>Marks no standard applied and lists the ones present in the measurements.</summary>
        public void ClearStandardsApplied(StandardInfoDetails standardInfoDetails, List<string> standardsPresentInMeasurements)
        {
            foreach (var standard in standardInfoDetails.Standards)
            {
                standard.Applied = false;
            }

            thresholds.StandardInfoDetails = standardInfoDetails;
            thresholds.StandardsPresentInMeasurements = standardsPresentInMeasurements ?? new List<string>();
            FillStandards();
        }
        #endregion UpdateControl

        #region Enabling
        /// <summary>
        /// Makes the link and element grids and the option check boxes editable or read-only;
        /// the fiber type choice, the power grid and the wavelength-independent grid have their
        /// own flags.
        /// </summary>
        public void IsEditable(bool isEditable, bool isFiberTypeEditable)
        {
            IsEditable(isEditable, isFiberTypeEditable, isEditable, isEditable);
        }

        public void IsEditable(bool isEditable, bool isFiberTypeEditable, bool isPowerEditable, bool isWavelengthIndependentEditable)
        {
            gridDependent.IsReadOnly = gridElements.IsReadOnly = !isEditable;
            gridPower.IsReadOnly = !isPowerEditable;
            gridIndependent.IsReadOnly = !isWavelengthIndependentEditable;
            cboFiberType.Enabled = isFiberTypeEditable;
            chkCustomPassFail.Enabled = chkDynamic.Enabled = chkApplyElements.Enabled = isEditable;
            chkFixed.Enabled = isEditable && chkCustomPassFail.Checked;
            btnSelectStandards.Enabled = isEditable && state.IsStandardsApplicable;
        }

        /// <summary>Enables the whole editor, or greys it out when the thresholds are not validated.</summary>
        public void EnableDisableControls(bool enable, bool isThresholdsCheckBoxDisabled)
        {
            foreach (Control control in Controls)
            {
                control.Enabled = enable || (!isThresholdsCheckBoxDisabled && control is TableLayoutPanel);
            }

            foreach (var grid in new[] { gridIndependent, gridDependent, gridElements, gridPower })
            {
                grid.IsReadOnly = !enable;
            }
        }

        /// <summary>Add and remove wavelength buttons; thresholds read from the files cannot get new wavelengths.</summary>
        public void EnableDisableAddDeleteButtons(bool enable, bool useThresholdsFromFile)
        {
            foreach (var grid in new[] { gridDependent, gridElements })
            {
                grid.EnableAddButton = grid.EnableRemoveButton = allowAddRemoveWavelengths && enable && !useThresholdsFromFile;
            }
        }

        public void EnableDisableDefaultButton(bool enable)
        {
            btnDefault.Enabled = enable;
        }

        /// <summary>Fixed link loss thresholds apply only with the custom pass/fail thresholds.</summary>
        public void DisableFixedCheckBox()
        {
            chkFixed.Enabled = chkCustomPassFail.Checked && chkCustomPassFail.Enabled;
        }

        public void ApplyElementThresholds(bool isChecked)
        {
            SetSilently(chkApplyElements, isChecked ? CheckState.Checked : CheckState.Unchecked);
            gridElements.IsReadOnly = !isChecked;
            chkUnidirBidir.Enabled = btnAdvancedBidir.Enabled = isChecked;
        }

        public void ApplyUnidirBidirElementThresholds(bool isChecked)
        {
            SetSilently(chkUnidirBidir, isChecked ? CheckState.Checked : CheckState.Unchecked);
            state.ApplyUnidirBidirCheckboxState = chkUnidirBidir.CheckState;
        }

        public void HideBidirThresholdCheckBox()
        {
            chkUnidirBidir.Visible = btnAdvancedBidir.Visible = false;
        }

        /// <summary>Multimode fibers have no bidirectional element thresholds.</summary>
        public void MultimodeFiberSelected()
        {
            HideBidirThresholdCheckBox();
        }

        public void SingleFiberSelected()
        {
            chkUnidirBidir.Visible = btnAdvancedBidir.Visible = state.ApplyUnidirBidirThresholdsCheckboxVisible;
        }
        #endregion Enabling

        #region Private
        private static CheckBox NewCheckBox(string text)
        {
            return new CheckBox { Text = text, AutoSize = true, ThreeState = false };
        }

        private static ThresholdGrid NewGrid(bool showWavelengths)
        {
            return new ThresholdGrid
            {
                ShowSortedList = showWavelengths,
                DisplayMultipleWavelength = showWavelengths,
                ShowWarningColumn = false,
                ShowAddButton = false,
                ShowRemoveButton = false,
                ShowMinimumSectionLengthGrid = false,
                ShouldShowDefaultSettingButton = false,
            };
        }

        private static List<double> Wavelengths(params ThresholdItemCollection[] collections)
        {
            return collections.Where(c => c != null).SelectMany(c => c)
                .Where(item => item.WaveLength.HasValue).Select(item => item.WaveLength.Value)
                .Distinct().OrderBy(w => w).ToList();
        }

        private void SetFiberTypes(List<string> fiberTypes)
        {
            cboFiberType.Items.Clear();
            if (fiberTypes != null)
            {
                cboFiberType.Items.AddRange(fiberTypes.Cast<object>().ToArray());
            }

            lblFiberType.Visible = cboFiberType.Visible = cboFiberType.Items.Count > 0;
        }

        private void SyncFiberTypeCombo()
        {
            var wasUpdating = updating;
            updating = true;
            cboFiberType.SelectedIndex = string.IsNullOrEmpty(fiberTypeSelected) ? -1 : cboFiberType.Items.IndexOf(fiberTypeSelected);
            updating = wasUpdating;
        }

        private void ApplyState()
        {
            SetSilently(chkCustomPassFail, state.ApplyCustomState);
            SetSilently(chkFixed, state.ApplyFixedState);
            SetSilently(chkDynamic, state.ApplyDynamicState);
            SetSilently(chkApplyElements, state.ApplyElementsThresholdsState);
            SetSilently(chkUnidirBidir, state.ApplyUnidirBidirCheckboxState);
            // Custom pass/fail thresholds are a setting of iCert files (and of application
            // thresholds); a selection of other files only cannot switch them.
            chkCustomPassFail.Enabled = state.IsIcert == 0 || (state.IsIcert & SelectedFileCertificationType.ICert) != 0;
            chkFixed.Enabled = chkCustomPassFail.Checked;
            chkUnidirBidir.Visible = btnAdvancedBidir.Visible = state.ApplyUnidirBidirThresholdsCheckboxVisible;
            chkUnidirBidir.Enabled = btnAdvancedBidir.Enabled = state.ApplyUnidirBidirThresholdsCheckboxEnabled && chkApplyElements.CheckState != CheckState.Unchecked;
            btnSelectStandards.Enabled = state.IsStandardsApplicable;
            FillStandards();
        }

        private void SetSilently(CheckBox checkBox, CheckState checkState)
        {
            var wasUpdating = updating;
            updating = true;
            checkBox.ThreeState = checkState == CheckState.Indeterminate;
            checkBox.CheckState = checkState;
            updating = wasUpdating;
        }

        private void Raise(CheckedChangedEventHandler handler, bool isChecked)
        {
            if (!updating)
            {
                handler?.Invoke(isChecked);
            }
        }

        private void FillStandards()
        {
            lstStandards.Items.Clear();
            // The job validator sets no list (null) when no measurement brought standards.
            lstStandards.Items.AddRange((thresholds.StandardsPresentInMeasurements ?? new List<string>()).Cast<object>().ToArray());
        }

        private void FillGrids()
        {
            var wasUpdating = updating;
            updating = true;
            FillGrid(gridIndependent, thresholds.WavelengthIndependentLinkThresholds, new List<double>());
            FillGrid(gridDependent, thresholds.WavelengthDependentLinkThresholds, SelectedWavelengths);
            FillGrid(gridElements, thresholds.ElementsThresholds, SelectedWavelengths);
            FillGrid(gridPower, thresholds.PowerThresholds, SelectedPowerWavelengths);
            gridPower.Visible = !isApplicationThresholds && thresholds.PowerThresholds.Count > 0;
            updating = wasUpdating;
        }

        private static void FillGrid(ThresholdGrid grid, ThresholdItemCollection items, List<double> selectedWavelengths)
        {
            grid.SelectedWavelengths = selectedWavelengths.ToList();
            grid.WaveLengthSortedList.SelectedItems = selectedWavelengths.ToList();
            grid.ThresholdItems = items ?? new ThresholdItemCollection();
        }

        private void OnWavelengthSelectionChanged(ThresholdGrid grid, List<double> selection, ThresholdGrid linkedGrid)
        {
            if (updating)
            {
                return;
            }

            selection.Clear();
            selection.AddRange(grid.WaveLengthSortedList.SelectedItems ?? new List<double>());
            if (linkedGrid != null)
            {
                updating = true;
                FillGrid(linkedGrid, linkedGrid == gridElements ? thresholds.ElementsThresholds : thresholds.WavelengthDependentLinkThresholds, selection);
                updating = false;
            }

            WavelengthSelectionChanged?.Invoke();
        }

        private void BtnAdvancedBidir_Click(object sender, EventArgs e)
        {
            using (var dialog = new AdvancedBidirThresholds(chkUnidirBidir.CheckState, state.ApplyUnidirCheckboxState, state.IgnoreUnidirCheckboxState))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                state.ApplyUnidirCheckboxState = dialog.ApplyUnidir ? CheckState.Checked : CheckState.Unchecked;
                state.IgnoreUnidirCheckboxState = dialog.IgnoreUnidir ? CheckState.Checked : CheckState.Unchecked;
                SetSilently(chkUnidirBidir, dialog.DisplayBidirThresholds ? CheckState.Checked : CheckState.Unchecked);
                AdvanceBidirSettings?.Invoke(dialog.DisplayBidirThresholds, dialog.ApplyUnidir, dialog.IgnoreUnidir);
            }
        }

        private void BtnSelectStandards_Click(object sender, EventArgs e)
        {
            using (var dialog = new PredifinedThresholdsDialog(thresholds.StandardInfoDetails, true))
            {
                dialog.ApplyThreshold += (standards, isOkButtonClicked) =>
                {
                    thresholds.StandardsPresentInMeasurements = standards.Where(s => s.Applied).Select(s => s.StandardKey).ToList();
                    FillStandards();
                    StandardsAppliedUpdated?.Invoke(standards);
                };
                dialog.ShowDialog(this);
            }
        }
        #endregion Private
    }
}
