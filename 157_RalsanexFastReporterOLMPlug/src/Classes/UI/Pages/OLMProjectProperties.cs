/*
 * Runs the OLM project properties dialog, whose tabs cover general options, pass/fail thresholds,
 * element tolerance and smart template settings. The constructor copies stored values from the
 * OlmProperties instance into the controls and into currentOlmThresholds, a cloned working copy of
 * the thresholds keyed by fiber type. Threshold grid events change only that copy and the apply
 * flags, and each one enables btnApply. OK and Apply run one save sequence: general settings,
 * tolerance, change notifications, thresholds cloned back, then smart template settings.
 * btnApply.Enabled also serves as the signal that something changed, and
 * isProjectModifiedEventRaised stops the change notifications from raising the project-modified
 * event more than once.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using Ralsanex.Kernos;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages
{
    /// <summary>
    /// Dialog form that edits a working copy of the OLM settings and writes it back to
    /// iOlmProperties only from btnOK_Click or btnApply_Click, apart from the default-reset
    /// handlers, which write some values directly.
    /// </summary>
    internal class OlmProjectProperties : BaseForm
    {
        #region Private Fields

        /// <summary>
        /// Upper bound for the tolerance text box, taken as meters. ValidateToleranceValue converts
        /// it into the application distance unit before comparing, and the warning message formats
        /// it as a distance.
        /// </summary>
        private const double MaximumTolerance = 2000;

        /// <summary>
        /// Shared store of every OLM setting this dialog reads at load and writes on save.
        /// SaveSettings and SaveTolerance write to it before NotifyGeneralPropertiesChanges
        /// compares it against the original* fields.
        /// </summary>
        private readonly OlmProperties iOlmProperties = OlmProperties.CreateInstance();
        /// <summary>
        /// Stays NaN until ValidateToleranceValue first runs; it then holds the absolute maximum in
        /// the application unit.
        /// </summary>
        private double maximumTolerance = double.NaN;
        /// <summary>
        /// Stored element tolerance in meters, as it was at load or at the last notification. A
        /// difference from iOlmProperties.ElementTolerance triggers OnToleranceModified.
        /// </summary>
        private double originalToleranceValue;
        /// <summary>
        /// Set once any save path raises OnProjectPropertiesModified, so later saves from the same
        /// dialog instance skip it in the notification methods.
        /// </summary>
        private bool isProjectModifiedEventRaised;
        /// <summary>
        /// Matching method at load or at the last notification; compared on save to decide whether
        /// OnElementMatchingMethodModified is raised.
        /// </summary>
        private LinkViewData.LinkViewData.MatchingType originalEventMatchingMethodValue;
        private bool originalEnableFtTxModeValue;
        /// <summary>
        /// Working copy of the thresholds, one cloned OlmThresholds per fiber-type key. Grid
        /// handlers edit these clones, and SaveApplicationThresholds clones them back, so a
        /// cancelled dialog leaves ApplicationThresholds untouched.
        /// </summary>
        private readonly Dictionary<string, OlmThresholds> currentOlmThresholds = new Dictionary<string, OlmThresholds>();
        /// <summary>
        /// StandardKey values of the applied standards. Handlers replace the list instead of
        /// changing it in place, so the list first taken from iOlmProperties is not altered.
        /// </summary>
        private List<string> applicationStandards = new List<string>();
        /// <summary>
        /// These apply* flags mirror the grid check boxes. UpdateThresholdGrids turns them into
        /// CheckStates, and SaveApplicationThresholds writes them back.
        /// </summary>
        private bool applyCustomThresholds;
        private bool applyFixedThresholds;
        private bool applyDynamicThresholds;
        private bool applyElementThresholds;
        private bool applyUnidirBidirThresholds;
        /// <summary>
        /// Read from iOlmProperties and saved back unchanged. Here it only controls, together with
        /// the fiber type, whether the unidir/bidir check box is visible.
        /// </summary>
        private bool advanceBidirThresholdsVisibility;
        private bool applyUnidir;
        private bool ignoreUnidir;
        /// <summary>
        /// Fiber-type keys of ApplicationThresholds. The field is read-only and is passed to the
        /// ThresholdsControl constructor inside InitializeComponent, so the constructor must assign
        /// it before that call.
        /// </summary>
        private readonly List<string> fiberTypes;
        /// <summary>
        /// Passed to BuildPredefinedStandardsInfo when the standards list is built for the grid.
        /// </summary>
        private List<IMeasurement> selectedMeasurements;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Load order matters. Thresholds come first so the grid has a fiber type and data.
        /// LoadToleranceValues runs after LoadGeneralTabSettings and disables Apply again after the
        /// radio-button CheckedChanged handlers have enabled it. LoadOriginalSettings then writes
        /// the final tolerance text and Tag.
        /// </summary>
        public OlmProjectProperties()
        {
            // Stays true while the dialog is open and is reset to false and saved in
            // iOLMProjectProperties_FormClosing.
            OlmPlug.Properties.Settings.Default.AdvanceThresholdsFromSettings = true;
            // Must run before InitializeComponent, because the grid is constructed with this list.
            fiberTypes = iOlmProperties.ApplicationThresholds.Keys.ToList();

            InitializeComponent();

            // The formatter unit is set before any distance is formatted, so tolerance text and
            // range messages use the application unit.
            OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            // Apply starts disabled; any later edit enables it, and a save disables it again.
            btnApply.Enabled = false;
            // Wavelengths, in nm, offered by the grid for fixed loss thresholds.
            var availabewavelengthsForFixedLoss = new List<double> { 850, 1300, 1310, 1490, 1550, 1625 };
            grdThreshold.FixedWavelengths = availabewavelengthsForFixedLoss;
            // The grid handlers are wired only after the loaders run, so grid events raised while
            // the initial data loads do not reach them or enable Apply.
            LoadApplicationThresholdData();
            LoadGeneralTabSettings();
            LoadToleranceValues();
            LoadTabIndex();
            LoadOriginalSettings();
            LoadPartialLoadSetting();

            //Data change events from grid
            grdThreshold.WavelengthDependentThresholdItemChanged += GrdThreshold_WavelengthDependentThresholdItemChanged;
            grdThreshold.WavelengthIndependentThresholdItemChanged += GrdThreshold_WavelengthIndependentThresholdItemChanged;
            grdThreshold.ElementsThresholdItemChanged += GrdThreshold_ElementsThresholdItemChanged;
            grdThreshold.WavelengthDependentThresholdsWavelengthAdded += ThresholdGridWavelengthDependent_ThresholdItemAdded;
            grdThreshold.WavelengthDependentThresholdsWavelengthRemoved += ThresholdGridWavelengthDependent_ThresholdItemRemoved;
            grdThreshold.ElementThresholdsWavelengthAdded += ThresholdGridElements_ThresholdItemAdded;
            grdThreshold.ElementThresholdsWavelengthRemoved += ThresholdGridElements_ThresholdItemRemoved;
            grdThreshold.StandardsAppliedUpdated += GrdThreshold_StandardsAppliedUpdated;
            grdThreshold.FiberTypeChanged += GrdThreshold_FiberTypeChanged;
            grdThreshold.CustomPfThresholdsSelectionChanged += GrdThreshold_CustomPFThresholdsSelectionChanged;
            grdThreshold.FixedLossThresholdsSelectionChanged += GrdThreshold_FixedLossThresholdsSelectionChanged;
            grdThreshold.DynamicLossBudgetSelectionChanged += GrdThreshold_DynamicLossBudgetSelectionChanged;
            grdThreshold.ApplyElementThresholdsSelectionChanged += GrdThreshold_ApplyElementThresholdsSelectionChanged;
            grdThreshold.ApplyUnidirBidirSelectionChanged += GrdThreshold_ApplyUnidirBidirThresholdsSelectionChanged;
            grdThreshold.RevertedToDefaultSettings += GrdThreshold_RevertedToDefaultSettings;
            grdThreshold.AdvanceBidirSettings += GrdThreshold_AdvanceBidirSettings;

            // On a physical FTB1 the form and tab control get fixed smaller sizes, the threshold
            // and tolerance pages scroll, and the three buttons are placed at fixed positions
            // along the bottom row.
            if (PlatformDetectionService.GetInstance().OnPhysicalFtb1)
            {
                tabControlProperties.Size = new Size(780, 360);
                tabPageThresholds.AutoScroll = true;
                tabPageTolerance.AutoScroll = true;
                Size = new Size(810, 450);
                btnOK.Location = new Point(545, 384);
                btncancel.Location = new Point(626, 384);
                btnApply.Location = new Point(707, 384);
            }

            // Fills the smart template control from iOlmProperties and hooks its events. This runs
            // after the Apply reset above, so an event raised here can still enable Apply.
            InitSmartTemplateTabPage();

            SetDpi(this);
            // When the stored setting uses thresholds from file, the grid starts with add, delete
            // and default buttons disabled; rbtnUseThresholdsFromFile_Click applies the same rule.
            if (iOlmProperties.UseThresholdsFromFile)
            {
                grdThreshold.EnableDisableAddDeleteButtons(false, rbtnUseThresholdsFromFile.Checked);
                grdThreshold.EnableDisableDefaultButton(false);
            }
        }

        /// <summary>
        /// Stores the unidir options on every call. The bidir fail-value copy runs only when the
        /// bidir flag actually changes. The grid is then refreshed and Apply is enabled.
        /// </summary>
        private void GrdThreshold_AdvanceBidirSettings(bool applyBidir, bool applyUnidirParameter, bool ignoreUnidirParameter)
        {
            applyUnidir = applyUnidirParameter;
            ignoreUnidir = ignoreUnidirParameter;
            // CopyFailValuesForBidir runs for each element threshold of every fiber type, not only
            // the selected one, so the working copies stay consistent when the user switches type.
            if (applyUnidirBidirThresholds != applyBidir)
            {
                applyUnidirBidirThresholds = applyBidir;
                foreach (var currentThresholds in currentOlmThresholds.Values)
                {
                    foreach (var threshold in currentThresholds.ElementsThresholds)
                    {
                        OlmFileProcessing.CopyFailValuesForBidir(threshold, currentThresholds.ElementsThresholds);
                    }
                }
            }

            // Rebuilds the element list first, because bidir rows are filtered by
            // applyUnidirBidirThresholds, and only then tells the grid the new bidir state.
            UpdateThresholdGrids();
            grdThreshold.ApplyUnidirBidirElementThresholds(applyBidir);
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Shows the current partial-load count; btnApplyPartialLoad_Click compares it against the
        /// same source.
        /// </summary>
        private void LoadPartialLoadSetting()
        {
            partialLoadFileActivationCount.Text = FastReporter.iOLM.Classes.OlmPartialLoadSetting.PartialLoadActivationCount.ToString();
        }

        /// <summary>
        /// Resets fail and apply values to their defaults for every fiber type. Element and
        /// wavelength-dependent items change only for wavelengths selected in the grid;
        /// wavelength-independent items always change. The apply flags are then reset in the fields
        /// and also written directly to iOlmProperties, before any Apply or OK.
        /// </summary>
        private void GrdThreshold_RevertedToDefaultSettings(object sender, EventArgs e)
        {
            foreach (var thresholds in currentOlmThresholds)
            {
                foreach (var elementThreshold in thresholds.Value.ElementsThresholds)
                {
                    // Element items without a wavelength are skipped, because their wavelength is
                    // cast to double for the lookup.
                    if (elementThreshold.WaveLength != null && grdThreshold.SelectedWavelengths.Contains((double)elementThreshold.WaveLength))
                    {
                        elementThreshold.FailValue.Value = elementThreshold.FailValue.DefaultValue;
                        elementThreshold.IsApply.Value = elementThreshold.IsApply.DefaultValue;
                    }
                }

                foreach (var wavelengthIndependentThreshold in thresholds.Value.WavelengthIndependentThresholds)
                {
                    wavelengthIndependentThreshold.FailValue.Value = wavelengthIndependentThreshold.FailValue.DefaultValue;
                    wavelengthIndependentThreshold.IsApply.Value = wavelengthIndependentThreshold.IsApply.DefaultValue;
                }

                foreach (var wavelengthDependentThresholdItemCollection in thresholds.Value.WavelengthDependentThresholds)
                {
                    if (grdThreshold.SelectedWavelengths.Contains(wavelengthDependentThresholdItemCollection.Key))
                    {
                        foreach (var wavelengthDependentThreshold in wavelengthDependentThresholdItemCollection.Value)
                        {
                            wavelengthDependentThreshold.FailValue.Value = wavelengthDependentThreshold.FailValue.DefaultValue;
                            wavelengthDependentThreshold.IsApply.Value = wavelengthDependentThreshold.IsApply.DefaultValue;
                        }
                    }
                }
            }

            // Clearing the list marks no standard as applied on the next refresh, because
            // GetStandardInfoDetails checks membership in it.
            applicationStandards = new List<string>();
            // Must be a key of currentOlmThresholds; UpdateThresholdGrids below looks up this key
            // and parses it as FiberTypes.
            grdThreshold.FiberTypeSelected = "OS1";
            // Chained assignments put the default into both iOlmProperties and the local field in
            // one step.
            applyDynamicThresholds = iOlmProperties.ApplyDynamicThresholds = DefaultValues.DefaultDynamicLinkLossThresholds;
            applyCustomThresholds = iOlmProperties.ApplyCustomThresholds = DefaultValues.DefaultCustomPassFailThresholds;
            applyFixedThresholds = iOlmProperties.ApplyFixedThresholds = DefaultValues.DefaultFixedLinkLossThresholds;
            applyElementThresholds = iOlmProperties.ApplyElementsThresholds = DefaultValues.DefaultApplyThresholdsOnElements;
            applyUnidirBidirThresholds = iOlmProperties.ApplyUnidirBidirThresholds = false;
            applyUnidir = iOlmProperties.ApplyUnidir = false;
            ignoreUnidir = iOlmProperties.IgnoreUnidir = true;
            UpdateThresholdGrids();
        }

        /// <summary>
        /// Sets IsApply on every element threshold of every fiber type to the new state, then tells
        /// the grid.
        /// </summary>
        private void GrdThreshold_ApplyElementThresholdsSelectionChanged(bool isChecked)
        {
            applyElementThresholds = isChecked;

            foreach (var currentThresholds in currentOlmThresholds.Values)
            {
                foreach (var threshold in currentThresholds.ElementsThresholds)
                {
                    threshold.IsApply.Value = isChecked;
                }
            }
            grdThreshold.ApplyElementThresholds(isChecked);
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Copies bidir fail values across all fiber types, refreshes the grid so bidir rows appear
        /// or disappear, then passes the new state to the grid.
        /// </summary>
        private void GrdThreshold_ApplyUnidirBidirThresholdsSelectionChanged(bool isChecked)
        {
            applyUnidirBidirThresholds = isChecked;

            foreach (var currentThresholds in currentOlmThresholds.Values)
            {
                foreach (var threshold in currentThresholds.ElementsThresholds)
                {
                    OlmFileProcessing.CopyFailValuesForBidir(threshold, currentThresholds.ElementsThresholds);
                }
            }

            UpdateThresholdGrids();
            grdThreshold.ApplyUnidirBidirElementThresholds(isChecked);
            btnApply.Enabled = true;
        }

        /// <summary>
        /// After storing the flag, re-runs the element handler with the current
        /// applyElementThresholds, which sets IsApply on every element threshold to that flag
        /// again.
        /// </summary>
        private void GrdThreshold_DynamicLossBudgetSelectionChanged(bool isChecked)
        {
            applyDynamicThresholds = isChecked;
            btnApply.Enabled = true;
            GrdThreshold_ApplyElementThresholdsSelectionChanged(applyElementThresholds);
        }

        private void GrdThreshold_FixedLossThresholdsSelectionChanged(bool isChecked)
        {
            applyFixedThresholds = isChecked;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Any change to the custom pass/fail selection makes the grid disable its fixed-loss check
        /// box.
        /// </summary>
        private void GrdThreshold_CustomPFThresholdsSelectionChanged(bool isChecked)
        {
            applyCustomThresholds = isChecked;
            btnApply.Enabled = true;
            grdThreshold.DisableFixedCheckBox();
        }

        /// <summary>
        /// The grid has already changed FiberTypeSelected; refreshing loads that fiber type's
        /// working copy into the grid.
        /// </summary>
        private void GrdThreshold_FiberTypeChanged(object sender, EventArgs e)
        {
            UpdateThresholdGrids();
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the key list from standards where Applied is true. If none are applied, the
        /// list is empty.
        /// </summary>
        private void GrdThreshold_StandardsAppliedUpdated(List<StandardInfo> standards)
        {
            applicationStandards = new List<string>();
            var selectedStandards = standards.FindAll(c => c.Applied);
            foreach (var selectedStandard in selectedStandards)
            {
                applicationStandards.Add(selectedStandard.StandardKey);
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Gathers the distinct non-null wavelengths of the removed items, then removes those
        /// wavelength keys from the dependent thresholds of every fiber type.
        /// </summary>
        private void ThresholdGridWavelengthDependent_ThresholdItemRemoved(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            foreach (var currentThresholdKey in currentOlmThresholds.Keys)
            {
                var currentThreshold = currentOlmThresholds[currentThresholdKey];
                var wavelengths = new List<double>();
                // Example: removed items at 1310, 1310 and 1550 give wavelengths [1310, 1550], so
                // each key is removed once per fiber type.
                foreach (var thresholdItem in e.ThresholdItemsCollection)
                {
                    if (thresholdItem.WaveLength != null && thresholdItem.WaveLength != null)
                    {
                        if (!wavelengths.Contains((double)thresholdItem.WaveLength))
                        {
                            wavelengths.Add((double)thresholdItem.WaveLength);
                        }
                    }
                }

                foreach (var wavelength in wavelengths)
                {
                    currentThreshold.WavelengthDependentThresholds.Remove(wavelength);
                }
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Same wavelength gathering as the dependent case, then deletes every element threshold
        /// with a matching wavelength in each fiber type's list.
        /// </summary>
        private void ThresholdGridElements_ThresholdItemRemoved(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            foreach (var currentThresholdKey in currentOlmThresholds.Keys)
            {
                var currentThreshold = currentOlmThresholds[currentThresholdKey];
                var wavelengths = new List<double>();
                foreach (var thresholdItem in e.ThresholdItemsCollection)
                {
                    if (thresholdItem.WaveLength != null && thresholdItem.WaveLength != null)
                    {
                        if (!wavelengths.Contains((double)thresholdItem.WaveLength))
                        {
                            wavelengths.Add((double)thresholdItem.WaveLength);
                        }
                    }
                }

                foreach (var wavelength in wavelengths)
                {
                    // Scans by index because items are removed during the scan.
                    for (var i = 0; i < currentThreshold.ElementsThresholds.Count; i++)
                    {
                        if (currentThreshold.ElementsThresholds[i].WaveLength != null && currentThreshold.ElementsThresholds[i].WaveLength != null)
                        {
                            if (currentThreshold.ElementsThresholds[i].WaveLength == wavelength)
                            {
                                currentThreshold.ElementsThresholds.RemoveAt(i);
                                // Steps back after RemoveAt so the item that moved into slot i is
                                // checked too. Example: with [1310, 1310, 1550] and 1310 removed,
                                // i goes 0, -1, 0 and both 1310 items are removed.
                                i--;
                            }
                        }
                    }
                }
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Adds the new wavelength's items only to the OS1 and OS2 working copies, and only when
        /// the wavelength key is absent. The wavelength comes from the first item, so the event
        /// must carry at least one item.
        /// </summary>
        private void ThresholdGridWavelengthDependent_ThresholdItemAdded(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            foreach (var currentThresholdKey in currentOlmThresholds.Keys)
            {
                // Only OS1 and OS2 take added wavelengths; UpdateThresholdGrids enables add and
                // delete only for those two types.
                if (currentThresholdKey != FiberTypes.OS1.ToString() && currentThresholdKey != FiberTypes.OS2.ToString())
                {
                    continue;
                }

                var currentThreshold = currentOlmThresholds[currentThresholdKey];

                // Items with no wavelength are not added, because the dictionary key is the cast
                // wavelength.
                if (e.ThresholdItemsCollection[0].WaveLength != null)
                {
                    var wavelength = (double)e.ThresholdItemsCollection[0].WaveLength;
                    if (!currentThreshold.WavelengthDependentThresholds.ContainsKey(wavelength))
                    {
                        // Each fiber type gets its own clones, so an edit made through one key
                        // does not show under the other.
                        var items = new ThresholdItemCollection();
                        foreach (var item in e.ThresholdItemsCollection)
                        {
                            items.Add(item.Clone());
                        }
                        currentThreshold.WavelengthDependentThresholds.Add(wavelength, items);
                    }
                }
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Adds clones of the new element items to OS1 and OS2 when no existing element has that
        /// wavelength. It then selects the new wavelength and refreshes the grid.
        /// </summary>
        private void ThresholdGridElements_ThresholdItemAdded(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            foreach (var currentThresholdKey in currentOlmThresholds.Keys)
            {
                if (currentThresholdKey != FiberTypes.OS1.ToString() && currentThresholdKey != FiberTypes.OS2.ToString())
                {
                    continue;
                }

                var currentThreshold = currentOlmThresholds[currentThresholdKey];
                if (e.ThresholdItemsCollection[0].WaveLength != null)
                {
                    var wavelength = (double)e.ThresholdItemsCollection[0].WaveLength;
                    // Holds on an empty list. It fails if an existing element has this wavelength,
                    // and also if any existing element has a null wavelength; in either case
                    // nothing is added.
                    if (currentThreshold.ElementsThresholds.All(a => a.WaveLength != null && a.WaveLength != wavelength))
                    {
                        foreach (var item in e.ThresholdItemsCollection)
                        {
                            currentThreshold.ElementsThresholds.Add(item.Clone());
                        }
                    }
                }
            }
            btnApply.Enabled = true;

            ////Need to Update the Grids
            var wavelengthAdded = e.ThresholdItemsCollection.FirstOrDefault()?.WaveLength;
            // The grid selection is narrowed to the added wavelength before the refresh, so the
            // grid shows the new rows.
            if (wavelengthAdded != null)
            {
                grdThreshold.SelectedWavelengths = new List<double> { (double)wavelengthAdded };
            }

            // The refresh rebuilds the grid from the working copy, including the clones just
            // added.
            UpdateThresholdGrids();
        }

        /// <summary>
        /// Copies an edited element row into the working copy of the selected fiber type only,
        /// matching each row by both Name and WaveLength.
        /// </summary>
        private void GrdThreshold_ElementsThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            var currentThreshold = currentOlmThresholds[grdThreshold.FiberTypeSelected];
            foreach (var thresholdItem in e.ThresholdItems)
            {
                foreach (var currentThresholdItem in currentThreshold.ElementsThresholds)
                {
                    if (thresholdItem.Name == currentThresholdItem.Name
                        && thresholdItem.WaveLength == currentThresholdItem.WaveLength)
                    {
                        // FieldChanged selects which part is copied: the fail value or the apply
                        // flag.
                        if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                        {
                            currentThresholdItem.FailValue.Value = thresholdItem.FailValue.Value;
                            // A cleared cell, whose display value is empty, stores the item's
                            // DefaultValue instead of an empty value.
                            currentThresholdItem.FailValue.Value = string.IsNullOrEmpty(thresholdItem.FailValue.DisplayValue)
                                ? thresholdItem.FailValue.DefaultValue
                                : thresholdItem.FailValue.Value;
                        }
                        else if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                        {
                            currentThresholdItem.FailValue.Value = string.IsNullOrEmpty(thresholdItem.FailValue.DisplayValue)
                                ? thresholdItem.FailValue.DefaultValue
                                : thresholdItem.FailValue.Value;
                        }
                        else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                        {
                            // Only the apply flag is copied; the fail value stays as it was.
                            currentThresholdItem.IsApply.Value = thresholdItem.IsApply.Value;
                        }
                    }
                }
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Wavelength-independent rows are matched by Name alone. A fail edit copies both the fail
        /// value and the apply flag.
        /// </summary>
        private void GrdThreshold_WavelengthIndependentThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            var currentThreshold = currentOlmThresholds[grdThreshold.FiberTypeSelected];
            foreach (var thresholdItem in e.ThresholdItems)
            {
                foreach (var currentThresholdItem in currentThreshold.WavelengthIndependentThresholds)
                {
                    if (thresholdItem.Name == currentThresholdItem.Name)
                    {
                        // All working items with the same Name receive the edit.
                        if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                        {
                            currentThresholdItem.FailValue.Value = thresholdItem.FailValue.Value;
                            currentThresholdItem.IsApply.Value = thresholdItem.IsApply.Value;
                        }
                        else if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                        {
                            currentThresholdItem.FailValue.Value = thresholdItem.FailValue.Value;
                        }
                        else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                        {
                            currentThresholdItem.IsApply.Value = thresholdItem.IsApply.Value;
                        }
                    }
                }
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Finds the dependent collection whose key equals the row's wavelength, then matches by
        /// Name and WaveLength within it. A fail edit copies both the fail value and the apply
        /// flag.
        /// </summary>
        private void GrdThreshold_WavelengthDependentThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            var currentThreshold = currentOlmThresholds[grdThreshold.FiberTypeSelected];
            foreach (var thresholdItem in e.ThresholdItems)
            {
                foreach (var currentThresholdItemCollection in currentThreshold.WavelengthDependentThresholds)
                {
                    // The key is compared with Equals against the nullable row wavelength, so a
                    // row without a wavelength matches no collection.
                    if (currentThresholdItemCollection.Key.Equals(thresholdItem.WaveLength))
                    {
                        foreach (var currentThresholdItem in currentThresholdItemCollection.Value)
                        {
                            // The WaveLength check repeats the key match, so only items stored
                            // under that key are touched.
                            if (thresholdItem.Name == currentThresholdItem.Name
                                && thresholdItem.WaveLength == currentThresholdItem.WaveLength)
                            {
                                if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                                {
                                    currentThresholdItem.FailValue.Value = thresholdItem.FailValue.Value;
                                    currentThresholdItem.IsApply.Value = thresholdItem.IsApply.Value;
                                }
                                else if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                                {
                                    currentThresholdItem.FailValue.Value = thresholdItem.FailValue.Value;
                                }
                                else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                                {
                                    currentThresholdItem.IsApply.Value = thresholdItem.IsApply.Value;
                                }
                            }
                        }
                    }
                }
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Loads the bidir dialog check box and FTTx mode, and shows the matching method only when
        /// FeatureController.Mode is 1.
        /// </summary>
        private void LoadGeneralTabSettings()
        {
            chkbox_displayBidirDialog.Checked = OlmPlug.Properties.Settings.Default.DisplayCreateBidirDialog;
            chkEnableFTTxMode.Checked = iOlmProperties.EnableFtTxMode;

            // In any other mode the group is disabled and keeps its designer default, position
            // matching checked. SaveElementMatchingMethodValues then stores ByPosition on save.
            if (ServiceRepository.FeatureController.Mode == 1)
            {
                if (iOlmProperties.ElementMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition)
                {
                    rbtnMatchByPosition.Checked = true;
                }
                else
                {
                    rbtnMatchByNumber.Checked = true;
                }
            }
            else
            {
                // Only the group is disabled; its radio buttons keep their checked state.
                grbEventMatchingMethod.Enabled = false;
            }
        }

        /// <summary>
        /// Change sizes of controls that would use unscaled or high resolution image.
        /// </summary>
        /// <param name="form"></param>
        public override void SetDpi(Form form)
        {
            // Sizes the smart template control first, then DpiSettings reads and reapplies the
            // control settings for the whole form.
            DpiSetter.SetSizeAndLocation(smartTemplateControl);
            DpiSettings dpi = new DpiSettings();
            dpi.GetControlSettings(this);
            dpi.SetControlSettings(this);
        }

        /// <summary>
        /// Reopens the dialog on the tab saved by SetTabIndex when the form last closed.
        /// </summary>
        private void LoadTabIndex()
        {
            tabControlProperties.SelectedIndex = iOlmProperties.OlmProjectPropertiesTabIndex;
        }

        private void chkbox_displayBidirDialog_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// The two radio buttons are set together so exactly one is checked, taken from the stored
        /// flag.
        /// </summary>
        private void SetUseThresholdsFromFileSettings()
        {
            rbtnUseThresholdsFromFile.Checked = iOlmProperties.UseThresholdsFromFile;
            rbtnUseApplicationThresholds.Checked = !iOlmProperties.UseThresholdsFromFile;
        }

        /// <summary>
        /// Loads the stored threshold mode, standards, flags and selected fiber type, clones each
        /// fiber type's thresholds into the working copy, and shows them.
        /// </summary>
        private void LoadApplicationThresholdData()
        {
            SetUseThresholdsFromFileSettings();

            // The list is taken from iOlmProperties as it is; the standards handlers later replace
            // it with a new one.
            applicationStandards = iOlmProperties.ApplicationStandards;
            applyCustomThresholds = iOlmProperties.ApplyCustomThresholds;
            applyFixedThresholds = iOlmProperties.ApplyFixedThresholds;
            applyDynamicThresholds = iOlmProperties.ApplyDynamicThresholds;
            applyElementThresholds = iOlmProperties.ApplyElementsThresholds;
            applyUnidirBidirThresholds = iOlmProperties.ApplyUnidirBidirThresholds;
            advanceBidirThresholdsVisibility = iOlmProperties.AdvanceBidirThresholdsVisible;
            applyUnidir = iOlmProperties.ApplyUnidir;
            ignoreUnidir = iOlmProperties.IgnoreUnidir;

            // Without a stored fiber type, the grid keeps the type it chose itself, and
            // UpdateThresholdGrids looks up that key.
            if (!string.IsNullOrEmpty(iOlmProperties.SelectedFiberType))
            {
                grdThreshold.FiberTypeSelected = iOlmProperties.SelectedFiberType;
            }

            foreach (var keyValuePair in iOlmProperties.ApplicationThresholds)
            {
                // Cloning keeps grid edits out of iOlmProperties.ApplicationThresholds until
                // SaveApplicationThresholds.
                currentOlmThresholds.Add(keyValuePair.Key, keyValuePair.Value.Clone() as OlmThresholds);
            }
            // Runs only after the dictionary is filled; the indexer in UpdateThresholdGrids throws
            // KeyNotFoundException for a fiber type that has no entry.
            UpdateThresholdGrids();
        }

        /// <summary>
        /// Builds the grid contents for the selected fiber type: a flat list of
        /// wavelength-dependent items, a template set at wavelength 0, element rows filtered and
        /// renamed by fiber mode and bidir flag, the standards list, and the check-box states. It
        /// then resets editability and the add/delete buttons.
        /// </summary>
        private void UpdateThresholdGrids()
        {
            // Needs FiberTypeSelected to be a key of the working copy; it also has to parse as a
            // FiberTypes name below.
            var currentOlmThreshold = currentOlmThresholds[grdThreshold.FiberTypeSelected];
            // The dependent items are added as the same objects, not clones, flattened across all
            // wavelength keys.
            ThresholdItemCollection wavelengthDependentThresholds = new ThresholdItemCollection();
            foreach (var item in currentOlmThreshold.WavelengthDependentThresholds)
            {
                foreach (var wavelengthDependentThreshold in item.Value)
                {
                    wavelengthDependentThresholds.Add(wavelengthDependentThreshold);
                }
            }
            var standardInfo = GetStandardInfoDetails();
            // Template items built for wavelength 0 and OS1, whatever the selected type; they go
            // to the grid as the third UpdateControl argument.
            var defaultWavelengthDependentThreshold =
                AppThresholdHelperClass.CreateInstance().CreateNewThresholdForWavelengthDependentThresholds(0, FiberTypes.OS1);

            ThresholdItemCollection defaultWavelengthDependentThresholds = new ThresholdItemCollection();
            foreach (var a in defaultWavelengthDependentThreshold)
            {
                defaultWavelengthDependentThresholds.Add(a);
            }

            // Editability follows the application-thresholds radio button: editable when it is
            // checked, read-only when thresholds come from file.
            grdThreshold.IsEditable(rbtnUseApplicationThresholds.Checked, rbtnUseApplicationThresholds.Checked, false, rbtnUseApplicationThresholds.Checked);
            ThresholdItemCollection elementsThresholds = new ThresholdItemCollection();
            foreach (var elementsThreshold in currentOlmThreshold.ElementsThresholds)
            {
                var element = elementsThreshold;
                // Enum.Parse throws ArgumentException if the selected name is not a FiberTypes
                // member.
                var currentFiberType = (FiberTypes)Enum.Parse(typeof(FiberTypes), grdThreshold.FiberTypeSelected);

                // For multimode types, splitter loss, splitter reflectance and bidir connector and
                // splice rows are never shown.
                if (!currentFiberType.IsSingleMode())
                {
                    if (element.Name.StartsWith(FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLITTER_LOSS, StringComparison.Ordinal)
                        || element.Name.Equals(FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLITTER_REFLECTANCE)
                        || element.Name.StartsWith($"{FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLITTER_LOSS} 2:", StringComparison.Ordinal)
                        || element.Name.Contains(FastReporter.iOLM.Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS)
                        || element.Name.Contains(FastReporter.iOLM.Properties.Resources.MAXIMUM_BIDIR_SPLICE_LOSS))
                    {
                        continue;
                    }
                }
                else
                {
                    // For single-mode types, bidir connector and splice rows are shown only while
                    // applyUnidirBidirThresholds is set.
                    if ((element.Name.Contains(FastReporter.iOLM.Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS)
                         || element.Name.Contains(FastReporter.iOLM.Properties.Resources.MAXIMUM_BIDIR_SPLICE_LOSS))
                        && (!applyUnidirBidirThresholds || !currentFiberType.IsSingleMode()))
                    {
                        continue;
                    }
                }

                // RenameThresholdsInGrid acts on the working-copy item itself, before the clone is
                // taken. Multimode items are always renamed with false.
                if (!currentFiberType.IsSingleMode() && applyUnidirBidirThresholds)
                {
                    OlmFileProcessing.RenameThresholdsInGrid(false, elementsThreshold);
                }
                else
                {
                    OlmFileProcessing.RenameThresholdsInGrid(applyUnidirBidirThresholds, elementsThreshold);
                }

                // The grid receives clones of the element rows, so its element objects are
                // separate from the working copy.
                elementsThresholds.Add(elementsThreshold.Clone());
            }

            var values = new OlmThresholdsCollection
            {
                WavelengthDependentLinkThresholds = wavelengthDependentThresholds,
                WavelengthIndependentLinkThresholds = currentOlmThreshold.WavelengthIndependentThresholds,
                ElementsThresholds = elementsThresholds,
                StandardInfoDetails = standardInfo,
                StandardsPresentInMeasurements = applicationStandards
            };

            // The advanced bidir check box is hidden for OM1 to OM4, and shown for other types
            // only when advanceBidirThresholdsVisibility is set.
            var isAdvancedBidirVisible = !grdThreshold.FiberTypeSelected.Equals("OM1")
                                         & !grdThreshold.FiberTypeSelected.Equals("OM2")
                                         & !grdThreshold.FiberTypeSelected.Equals("OM3")
                                         & !grdThreshold.FiberTypeSelected.Equals("OM4");

            // The unidir/bidir check box is enabled only while element thresholds are applied.
            var thresholdControlState = new ThresholdsControlState
            {
                ApplyCustomState = applyCustomThresholds ? CheckState.Checked : CheckState.Unchecked,
                ApplyFixedState = applyFixedThresholds ? CheckState.Checked : CheckState.Unchecked,
                IsIcert = SelectedFileCertificationType.ICert,
                ApplyDynamicState = applyDynamicThresholds ? CheckState.Checked : CheckState.Unchecked,
                ApplyElementsThresholdsState = applyElementThresholds ? CheckState.Checked : CheckState.Unchecked,
                ApplyUnidirBidirThresholdsCheckboxVisible = advanceBidirThresholdsVisibility && isAdvancedBidirVisible,
                ApplyUnidirBidirCheckboxState = applyUnidirBidirThresholds ? CheckState.Checked : CheckState.Unchecked,
                ApplyUnidirBidirThresholdsCheckboxEnabled = applyElementThresholds,
                ApplyUnidirCheckboxState = applyUnidir ? CheckState.Checked : CheckState.Unchecked,
                IgnoreUnidirCheckboxState = ignoreUnidir ? CheckState.Checked : CheckState.Unchecked
            };

            // Editability is set again after UpdateControl, since the grid reloads its rows there.
            grdThreshold.UpdateControl(values, thresholdControlState, defaultWavelengthDependentThresholds);
            grdThreshold.IsEditable(rbtnUseApplicationThresholds.Checked, rbtnUseApplicationThresholds.Checked, false, rbtnUseApplicationThresholds.Checked);
            var isOs1Os2Selected = grdThreshold.FiberTypeSelected == FiberTypes.OS1.ToString() || grdThreshold.FiberTypeSelected == FiberTypes.OS2.ToString();
            // Add and delete stay enabled only for OS1 and OS2, the only types that the add
            // handlers update.
            grdThreshold.EnableDisableAddDeleteButtons(isOs1Os2Selected, rbtnUseThresholdsFromFile.Checked);
        }

        /// <summary>
        /// Builds the predefined standards list and marks each standard as applied when its
        /// StandardKey is in applicationStandards.
        /// </summary>
        private StandardInfoDetails GetStandardInfoDetails()
        {
            var thresholdOperations = new OlmThresholdOperations();
            var standardsInfo = new StandardInfoDetails();

            // The method fills the two collections owned by standardsInfo instead of returning new
            // ones.
            thresholdOperations.BuildPredefinedStandardsInfo(selectedMeasurements,
                standardsInfo.Standards, standardsInfo.CommitteeExampleSummary);

            foreach (var standardInfo in standardsInfo.Standards)
            {
                // Example: with applicationStandards holding one key, only the standard with that
                // key gets Applied true; all the others get false.
                standardInfo.Applied = applicationStandards.Contains(standardInfo.StandardKey);
            }

            return standardsInfo;
        }

        /// <summary>
        /// Writes the general-tab values: the bidir dialog flag goes to the plug settings, which
        /// are saved, then FTTx mode and the matching method go to iOlmProperties.
        /// </summary>
        private void SaveSettings()
        {
            OlmPlug.Properties.Settings.Default.DisplayCreateBidirDialog = chkbox_displayBidirDialog.Checked;

            iOlmProperties.EnableFtTxMode = chkEnableFTTxMode.Checked;
            // Saves the plug settings file, including the DisplayCreateBidirDialog value set just
            // before.
            OlmPlug.Properties.Settings.Default.Save();
            SaveElementMatchingMethodValues();
        }

        /// <summary>
        /// Whichever radio button is not checked is read as ByNumber.
        /// </summary>
        private void SaveElementMatchingMethodValues()
        {
            iOlmProperties.ElementMatchingMethod = rbtnMatchByPosition.Checked
                ? LinkViewData.LinkViewData.MatchingType.ByPosition
                : LinkViewData.LinkViewData.MatchingType.ByNumber;
        }

        private void SaveTolerance()
        {
            // Relies on txtTolerance_Leave and ValidateToleranceValue having restored valid text;
            // they fall back to Tag whenever the input is rejected.
            var tolerance = System.Convert.ToDouble(txtTolerance.Text);
            var destinationUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            // Converts from the application unit to meters. Example: with kilometers as the unit,
            // 0.005 becomes 5 m.
            var toleranceInMeters = Ralsanex.Kernos.Convert.ToUnit(tolerance, destinationUnit, Unit.m);

            iOlmProperties.ElementTolerance = toleranceInMeters;
            // Selecting the text again leaves the field ready for the next edit.
            txtTolerance.SelectAll();
        }

        #endregion Constructor

        #region EventHandlers

        /// <summary>
        /// Saves in a fixed order. SaveSettings and SaveTolerance update iOlmProperties before
        /// NotifyIfDataModified compares it against the stored originals. Thresholds and smart
        /// template settings follow, and the form then closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveSettings();
            SaveTolerance();
            // Must run while btnApply.Enabled is still true, because
            // NotifySmartTemplateSettingsChanges reads it.
            NotifyIfDataModified();
            SaveApplicationThresholds();
            SetSmartTemplateSettings();
            Close();
        }

        /// <summary>
        /// Closes without saving, discarding the working copy; FormClosing still records the tab
        /// index.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Same save sequence as OK, but the dialog stays open.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveSettings();
            SaveTolerance();
            NotifyIfDataModified();
            SaveApplicationThresholds();
            SetSmartTemplateSettings();
            // Disabled last, because NotifySmartTemplateSettingsChanges reads the enabled state as
            // its change signal.
            btnApply.Enabled = false;
        }

        /// <summary>
        /// Raises the specific change events first, then the fallback project-modified event.
        /// </summary>
        private void NotifyIfDataModified()
        {
            NotifyGeneralPropertiesChanges();

            NotifySmartTemplateSettingsChanges();
        }

        /// <summary>
        /// Raises the project-modified event once if Apply shows pending changes and no
        /// notification has been raised yet.
        /// </summary>
        private void NotifySmartTemplateSettingsChanges()
        {
            if (btnApply.Enabled && !isProjectModifiedEventRaised)
            {
                iOlmProperties.OnProjectPropertiesModified(this, null);
                isProjectModifiedEventRaised = true;
            }
        }

        /// <summary>
        /// Fills the tolerance text from the stored value and disables Apply again, undoing any
        /// enabling caused by earlier loaders.
        /// </summary>
        private void LoadToleranceValues()
        {
            txtTolerance.SelectAll();
            InitTolerance();
            // This reset has to come after LoadGeneralTabSettings, whose radio-button changes fire
            // CheckedChanged handlers that enable Apply.
            btnApply.Enabled = false;
        }

        /// <summary>
        /// Shows the stored tolerance, which is kept in meters, in the application unit and labels
        /// the unit.
        /// </summary>
        private void InitTolerance()
        {
            var unitStr = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
            var tolerance = iOlmProperties.ElementTolerance;
            GetToleranceValue(tolerance);
            lbltoleranceUnit.Text = unitStr;
        }

        /// <summary>
        /// Records the original tolerance, matching method and FTTx mode for change detection, and
        /// rewrites the tolerance text and Tag.
        /// </summary>
        private void LoadOriginalSettings()
        {
            // Converts the stored meters into the application unit for display.
            var tolerance = Ralsanex.Kernos.Convert.ToUnit(OlmProperties.CreateInstance().ElementTolerance, Unit.m,
                ServiceRepository.ApplicationSetting.DistanceUnit);
            //To keep same number of digits after decimal point and display all the significant digits, need to get the number of digits
            var significantDigit = OlmFileProcessing.GetSigificantDigitForLinkLength(tolerance);

            // Kept in meters, the same unit SaveTolerance writes, so the comparison in
            // NotifyGeneralPropertiesChanges needs no conversion.
            originalToleranceValue = OlmProperties.CreateInstance().ElementTolerance;
            originalEventMatchingMethodValue = iOlmProperties.ElementMatchingMethod;
            originalEnableFtTxModeValue = iOlmProperties.EnableFtTxMode;
            // Tag keeps the last accepted text; Leave compares against it and validation restores
            // it when input is rejected.
            txtTolerance.Tag = txtTolerance.Text = tolerance.ToString("F" + significantDigit);
        }

        /// <summary>
        /// Resets the text box to 5 m in the application unit. Example: with kilometers it shows
        /// 0.005. Nothing is stored until Apply or OK.
        /// </summary>
        private void btnEventMatchingDefault_Click(object sender, EventArgs e)
        {
            GetToleranceValue(5);
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Despite its name, it fills the text box and Tag from a distance given in meters rather
        /// than returning a value.
        /// </summary>
        private void GetToleranceValue(double defaultValue)
        {
            OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            var applicationUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            // Example: 5 m with kilometers as the unit gives 0.005, which is then formatted with
            // the digit count computed below.
            var toleranceInApplicationUnit = Ralsanex.Kernos.Convert.ToUnit(defaultValue, Unit.m, applicationUnit);

            //To keep same number of digits after decimal point and display all the significant digits, need to get the number of digits
            var significantDigit = OlmFileProcessing.GetSigificantDigitForLinkLength(toleranceInApplicationUnit);
            // Text and Tag are set together, so the Leave handler sees no change for this value.
            txtTolerance.Tag = txtTolerance.Text = toleranceInApplicationUnit.ToString("F" + significantDigit);
        }

        /// <summary>
        /// Each of the three checks compares a stored original with the value just saved. On a
        /// difference it raises that setting's event, raises project-modified once, and updates the
        /// original, so a second Apply with no new changes raises nothing.
        /// </summary>
        private void NotifyGeneralPropertiesChanges()
        {
            if (originalToleranceValue != iOlmProperties.ElementTolerance)
            {
                iOlmProperties.OnToleranceModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    iOlmProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                // Updating the original here keeps repeated Apply clicks from re-raising the
                // tolerance event.
                originalToleranceValue = iOlmProperties.ElementTolerance;
            }
            if (originalEventMatchingMethodValue != iOlmProperties.ElementMatchingMethod)
            {
                iOlmProperties.OnElementMatchingMethodModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    iOlmProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                originalEventMatchingMethodValue = iOlmProperties.ElementMatchingMethod;
            }

            if (originalEnableFtTxModeValue != iOlmProperties.EnableFtTxMode)
            {
                iOlmProperties.OnFTTxModesModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    iOlmProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                originalEnableFtTxModeValue = iOlmProperties.EnableFtTxMode;
            }
        }

        /// <summary>
        /// Filters each key through the shared digit and decimal-separator check.
        /// </summary>
        private void txtTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            GetValidationForTextBox(sender, e);
        }

        /// <summary>
        /// Validates a changed tolerance when focus leaves the box, and enables Apply; an unchanged
        /// value disables Apply.
        /// </summary>
        private void txtTolerance_Leave(object sender, EventArgs e)
        {
            // Skipped when focus moved to Cancel, so closing the dialog does not bring up
            // validation warnings.
            if (ActiveControl != btncancel)
            {
                // A difference from Tag is the only signal that the user edited the box.
                if (sender == txtTolerance && txtTolerance.Text != txtTolerance.Tag.ToString())
                {
                    ValidateToleranceValue();
                    btnApply.Enabled = true;
                }
                else
                {
                    // Text equal to Tag means nothing new was entered in this box.
                    btnApply.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Accepts tolerances from 0 up to the converted maximum, reformats accepted values and
        /// stores them in Tag. Empty, non-numeric or out-of-range text shows a warning and restores
        /// the Tag text.
        /// </summary>
        private void ValidateToleranceValue()
        {
            // Example: with meters as the unit the bound is 2000, so 2500 is rejected and 1500
            // accepted.
            maximumTolerance = Math.Abs(OlmFileProcessing.TransformValueByMeters(System.Convert.ToDouble(MaximumTolerance), ServiceRepository.ApplicationSetting.DistanceUnit));

            if (!string.IsNullOrEmpty(txtTolerance.Text))
            {
                double tolerance;
                if (double.TryParse(txtTolerance.Text, out tolerance))
                {
                    // Both ends are inclusive, so 0 and the maximum itself pass.
                    if (tolerance <= maximumTolerance && tolerance >= 0)
                    {
                        //To keep same number of digits after decimal point and display all the significant digits, need to get the number of digits
                        var significantDigit = OlmFileProcessing.GetSigificantDigitForLinkLength(tolerance);

                        txtTolerance.Tag = txtTolerance.Text = tolerance.ToString("F" + significantDigit);
                    }
                    else
                    {
                        MessageBox.Show(string.Format(FastReporter.iOLM.Properties.Resources.InvalidRange_Message,
                            FastReporter.iOLM.Properties.Resources.Tolerance, OtdrFormatter.CurrentFormatter.FormatDistance(0),
                            OtdrFormatter.CurrentFormatter.FormatDistance(MaximumTolerance)), Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Restores the last accepted value, which keeps SaveTolerance's parse from
                        // failing.
                        txtTolerance.Text = txtTolerance.Tag.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(FastReporter.iOLM.Properties.Resources.InvalidValue, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtTolerance.Text = txtTolerance.Tag.ToString();
                }
            }
            else
            {
                MessageBox.Show(FastReporter.iOLM.Properties.Resources.ToleranceEmpty_Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtTolerance.Text = txtTolerance.Tag.ToString();
            }
        }

        /// <summary>
        /// Selecting all text on click lets a new value replace the old one in one go.
        /// </summary>
        private void txtTolerance_Click(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Runs on every close path, including Cancel: it clears the advance-thresholds setting,
        /// saves the settings file and remembers the current tab.
        /// </summary>
        private void iOLMProjectProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with the constructor, which set this to true while the dialog is open.
            OlmPlug.Properties.Settings.Default.AdvanceThresholdsFromSettings = false;
            OlmPlug.Properties.Settings.Default.Save();
            SetTabIndex();
        }

        /// <summary>
        /// LoadTabIndex restores this index the next time the dialog opens.
        /// </summary>
        private void SetTabIndex()
        {
            iOlmProperties.OlmProjectPropertiesTabIndex = tabControlProperties.SelectedIndex;
        }

        /// <summary>
        /// Lets through control keys, digits and one decimal separator of the current culture. A
        /// rejected key is swallowed and also disables Apply.
        /// </summary>
        private void GetValidationForTextBox(object sender, KeyPressEventArgs e)
        {
            // Convert.ToChar requires a one-character string, so this needs a single-character
            // decimal separator.
            var decimalSeparator = System.Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            // Example: with "." as separator, "a" and "," are blocked while "5", "." and backspace
            // pass.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != decimalSeparator))
            {
                e.Handled = true;
                btnApply.Enabled = false;
            }
            else if ((e.KeyChar == decimalSeparator) && ((TextBox)sender).Text.IndexOf(decimalSeparator) > -1)
            {
                // A second separator is blocked; the check looks at the whole current text.
                e.Handled = true;
                btnApply.Enabled = false;
            }
            else
            {
                btnApply.Enabled = true;
            }
        }

        /// <summary>
        /// Makes the grid read-only. The add, delete and default buttons are disabled only when the
        /// stored setting already uses file thresholds, since the check reads iOlmProperties rather
        /// than the radio button.
        /// </summary>
        private void rbtnUseThresholdsFromFile_Click(object sender, EventArgs e)
        {
            grdThreshold.IsEditable(rbtnUseApplicationThresholds.Checked, rbtnUseApplicationThresholds.Checked, false, false);
            btnApply.Enabled = true;
            // Reads the saved flag, which changes only after Apply or OK.
            if (iOlmProperties.UseThresholdsFromFile)
            {
                grdThreshold.EnableDisableAddDeleteButtons(false, rbtnUseThresholdsFromFile.Checked);
                grdThreshold.EnableDisableDefaultButton(false);
            }
        }

        /// <summary>
        /// Makes the grid editable again, with add and delete enabled only for OS1 and OS2,
        /// matching UpdateThresholdGrids.
        /// </summary>
        private void rbtnUseApplicationThresholds_Click(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            grdThreshold.IsEditable(rbtnUseApplicationThresholds.Checked, rbtnUseApplicationThresholds.Checked, false, true);

            // Only OS1 and OS2 take added wavelengths, so other types keep add and delete off.
            if (grdThreshold.FiberTypeSelected == FiberTypes.OS1.ToString() || grdThreshold.FiberTypeSelected == FiberTypes.OS2.ToString())
            {
                grdThreshold.EnableDisableAddDeleteButtons(true, rbtnUseThresholdsFromFile.Checked);
            }
            else
            {
                grdThreshold.EnableDisableAddDeleteButtons(false, rbtnUseThresholdsFromFile.Checked);
            }
        }

        /// <summary>
        /// Stores the threshold mode, clones every working-copy fiber type back into
        /// ApplicationThresholds, saves the flags, standards and selected type, then raises
        /// project-modified with no sender and applies the change.
        /// </summary>
        private void SaveApplicationThresholds()
        {
            iOlmProperties.UseThresholdsFromFile = rbtnUseThresholdsFromFile.Checked;
            foreach (var fiberType in currentOlmThresholds.Keys)
            {
                // Cloning again keeps later edits in this open dialog from reaching the stored
                // thresholds before the next save.
                iOlmProperties.ApplicationThresholds[fiberType] = currentOlmThresholds[fiberType].Clone() as OlmThresholds;
            }
            iOlmProperties.ApplicationStandards = applicationStandards;
            iOlmProperties.ApplyCustomThresholds = applyCustomThresholds;
            iOlmProperties.ApplyFixedThresholds = applyFixedThresholds;
            iOlmProperties.ApplyDynamicThresholds = applyDynamicThresholds;
            iOlmProperties.ApplyElementsThresholds = applyElementThresholds;
            iOlmProperties.ApplyUnidirBidirThresholds = applyUnidirBidirThresholds;
            iOlmProperties.AdvanceBidirThresholdsVisible = advanceBidirThresholdsVisibility;
            iOlmProperties.ApplyUnidir = applyUnidir;
            iOlmProperties.IgnoreUnidir = ignoreUnidir;
            iOlmProperties.SelectedFiberType = grdThreshold.FiberTypeSelected;

            // Raised on every save, independent of isProjectModifiedEventRaised.
            iOlmProperties.OnProjectPropertiesModified(null, null);
            // Shares the threshold mode through the shared application settings under this key.
            ServiceRepository.HaViewControllerService.SharedApplicationSettings["UseOLMApplicationThresholds"] = iOlmProperties.UseThresholdsFromFile;
            OlmFileProcessing.PerfromAppThresholdChange();
        }

        /// <summary>
        /// The smart template notice is visible whenever matching is by number.
        /// </summary>
        private void rbtnMatchByPosition_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            smartTemplateDisbaleNotification.Visible = rbtnMatchByNumber.Checked;
        }

        /// <summary>
        /// The smart template controls are enabled only while matching is by number.
        /// </summary>
        private void rbtnMatchByNumber_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            smartTemplateControl.EnableDisableControls(rbtnMatchByNumber.Checked);
        }

        private void chkEnableFTTxMode_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        #endregion EventHandlers

        #region Smart Template

        /// <summary>
        /// Loads the stored smart template into the control before hooking its default and change
        /// events.
        /// </summary>
        private void InitSmartTemplateTabPage()
        {
            smartTemplateControl.SetSmartTemplateSettings(iOlmProperties.SmartTemplate);
            smartTemplateControl.DefaultButtonEvent += SmartTemplateControl_DefaultButtonEvent;
            smartTemplateControl.SmartTemplateEventOccurencesChangedEvent += SmartTemplateControl_SmartTemplateEventOccurrencesChangedEvent;
        }

        private void SmartTemplateControl_SmartTemplateEventOccurrencesChangedEvent(object sender, System.EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void SmartTemplateControl_DefaultButtonEvent(object sender, System.EventArgs e)
        {
            LoadDefaultSmartTemplateSetting();
        }

        /// <summary>
        /// Reads the factory defaults from XML and writes them straight into iOlmProperties, then
        /// reloads the control from SmartTemplate.
        /// </summary>
        private void LoadDefaultSmartTemplateSetting()
        {
            iOlmProperties.DefaultAddEventPercentage = LoadDefaultEventPercentageValue("AddEventPercentage");
            iOlmProperties.DefaultDeleteEventPercenatge = LoadDefaultEventPercentageValue("DeleteEventPercentage");

            iOlmProperties.IsEnableAddEvent = LoadDefaultEnableDisableValue("EnableAddEvent");
            iOlmProperties.IsEnableDeleteEvent = LoadDefaultEnableDisableValue("EnableDeleteEvent");
            iOlmProperties.IsEnableSmartTemplate = LoadDefaultEnableDisableValue("EnableSmartTemplate");

            // The control is refreshed from iOlmProperties, so it shows the defaults just written.
            smartTemplateControl.SetSmartTemplateSettings(iOlmProperties.SmartTemplate);
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Reads an integer from OLM/SmartTemplate/nodeValue under the factory default document
        /// element, trimming whitespace. It returns 0 when the node is missing or the text does not
        /// parse, because int.TryParse sets the out value to 0 on failure.
        /// </summary>
        private int LoadDefaultEventPercentageValue(string nodeValue)
        {
            var value = 0;
            // The null-conditional chain stops at the first missing node, but
            // FactorydefaultProjectSettings itself must not be null.
            var node = iOlmProperties.FactorydefaultProjectSettings.DocumentElement?.SelectSingleNode("OLM")
                      ?.SelectSingleNode("SmartTemplate")
                      ?.SelectSingleNode(nodeValue);
            if (node != null)
            {
                // Example: " 25 " gives 25; "abc" gives 0.
                int.TryParse(node.InnerText.Trim(), out value);
            }
            return value;
        }

        /// <summary>
        /// Same lookup as the percentage reader, but parses true or false; a missing node or any
        /// other text gives false.
        /// </summary>
        private bool LoadDefaultEnableDisableValue(string nodeValue)
        {
            var value = false;
            var node = iOlmProperties.FactorydefaultProjectSettings.DocumentElement?.SelectSingleNode("OLM")
                      ?.SelectSingleNode("SmartTemplate")
                      ?.SelectSingleNode(nodeValue);
            if (node != null)
            {
                bool.TryParse(node.InnerText.Trim(), out value);
            }
            return value;
        }

        #endregion Smart Template

        private void tabControlProperties_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control && e.Shift && e.KeyCode == Keys.I)
            {
                grpBoxPartialLoadSetting.Visible = true;

            }
        }

        /// <summary>
        /// Applies the typed partial-load count immediately, independent of Apply and OK, and
        /// disables its button after a change.
        /// </summary>
        private void btnApplyPartialLoad_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws on empty or out-of-range text; the TextChanged handler leaves
            // the button enabled only for text that parses.
            if (System.Convert.ToInt32(partialLoadFileActivationCount.Text) != FastReporter.iOLM.Classes.OlmPartialLoadSetting.PartialLoadActivationCount)
            {
                FastReporter.iOLM.Classes.OlmPartialLoadSetting.SetPartialLoadCount(System.Convert.ToInt32(partialLoadFileActivationCount.Text));
                btnApplyPartialLoad.Enabled = false;
            }
        }

        /// <summary>
        /// Lets backspace through and swallows any character char.IsNumber rejects.
        /// </summary>
        private void partialLoadFileActivationCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // (char)8 is backspace, so deleting digits always works.
            if (e.KeyChar != (char)8)
            {
                if (!Char.IsNumber(e.KeyChar) || e.KeyChar == 'n')
                {
                    e.Handled = true;
                }
            }
        }

        private void partialLoadFileActivationCount_TextChanged(object sender, EventArgs e)
        {
            // Enabled only for a non-empty count that differs from the current one; a number too
            // large for an int keeps it disabled.
            int count;
            btnApplyPartialLoad.Enabled = int.TryParse(partialLoadFileActivationCount.Text, out count) && count != OlmPartialLoadSetting.PartialLoadActivationCount;
        }

        /// <summary>
        /// Has the control write its values into the SmartTemplate settings, then asks the OLM
        /// ribbon tab to refresh its options.
        /// </summary>
        private void SetSmartTemplateSettings()
        {
            smartTemplateControl.ApplySettings(iOlmProperties.SmartTemplate);
            // If ViewControllerServices is not that ViewControllerServices type, the cast gives
            // null and the ribbon refresh is skipped.
            var service = ServiceRepository.GetService<Ralsanex.FastReporter.OLMPlug.Classes.PlugServices>();
            (service.ViewControllerServices as Ralsanex.FastReporter.OlmPlug.ViewControllerServices)?.OlmRibbonTab.ShowHideOptions();
        }

        #region Designer

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private TabControl tabControlProperties;
        private TabPage tabPageSetting;
        private CheckBox chkbox_displayBidirDialog;
        private Button btnOK;
        private Button btncancel;
        private Button btnApply;
        private TabPage tabPageTolerance;
        private GroupBox groupBox1;
        /// <summary>
        /// Its Tag holds the last accepted tolerance text, set by the loaders and
        /// ValidateToleranceValue.
        /// </summary>
        private TextBox txtTolerance;
        private Label label1;
        private Label lbltoleranceUnit;
        private Button btnEventMatchingDefault;
        private TabPage tabPageThresholds;
        private RadioButton rbtnUseApplicationThresholds;
        private RadioButton rbtnUseThresholdsFromFile;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox grbEventMatchingMethod;
        private RadioButton rbtnMatchByNumber;
        private RadioButton rbtnMatchByPosition;
        private GroupBox grbFTTxMode;
        private Label label2;
        private CheckBox chkEnableFTTxMode;
        /// <summary>
        /// Constructed in InitializeComponent with the fiberTypes list, so that field must be set
        /// before InitializeComponent runs.
        /// </summary>
        private ThresholdsControl grdThreshold;
        private TabPage tabPageSmartTemplate;
        private Common.UI.Controls.SmartTemplateControl.SmartTemplateControl smartTemplateControl;
        private Label smartTemplateDisbaleNotification;
        private GroupBox grpBoxPartialLoadSetting;
        private TextBox partialLoadFileActivationCount;
        private Label lblPartialLoad;
        private Button btnApplyPartialLoad;
        private Label label3;

        /// <summary>
        /// Disposes the component container when it exists, then lets the base form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their events. The designer defaults, such as
        /// file thresholds, position matching and the bidir dialog box checked, are overwritten by
        /// the loaders. Setting those states later fires the handlers wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OlmProjectProperties));
            grdThreshold = new ThresholdsControl(fiberTypes, true, true, true, true, true, ServiceRepository.FastReporterHaService, true);
            tabControlProperties = new TabControl();
            tabPageSetting = new TabPage();
            grpBoxPartialLoadSetting = new GroupBox();
            btnApplyPartialLoad = new Button();
            partialLoadFileActivationCount = new TextBox();
            lblPartialLoad = new Label();
            grbFTTxMode = new GroupBox();
            label2 = new Label();
            chkEnableFTTxMode = new CheckBox();
            grbEventMatchingMethod = new GroupBox();
            rbtnMatchByNumber = new RadioButton();
            rbtnMatchByPosition = new RadioButton();
            chkbox_displayBidirDialog = new CheckBox();
            tabPageThresholds = new TabPage();
            rbtnUseApplicationThresholds = new RadioButton();
            rbtnUseThresholdsFromFile = new RadioButton();
            tabPageTolerance = new TabPage();
            groupBox1 = new GroupBox();
            btnEventMatchingDefault = new Button();
            lbltoleranceUnit = new Label();
            txtTolerance = new TextBox();
            label1 = new Label();
            tabPageSmartTemplate = new TabPage();
            smartTemplateDisbaleNotification = new Label();
            smartTemplateControl = new Common.UI.Controls.SmartTemplateControl.SmartTemplateControl(false);
            tableLayoutPanel1 = new TableLayoutPanel();
            btnOK = new Button();
            btncancel = new Button();
            btnApply = new Button();
            label3 = new Label();
            tabControlProperties.SuspendLayout();
            tabPageSetting.SuspendLayout();
            grpBoxPartialLoadSetting.SuspendLayout();
            grbFTTxMode.SuspendLayout();
            grbEventMatchingMethod.SuspendLayout();
            tabPageThresholds.SuspendLayout();
            tabPageTolerance.SuspendLayout();
            groupBox1.SuspendLayout();
            tabPageSmartTemplate.SuspendLayout();
            SuspendLayout();
            // 
            // grdThreshold
            // 
            resources.ApplyResources(grdThreshold, "grdThreshold");
            grdThreshold.Name = "grdThreshold";
            // 
            // tabControlProperties
            // 
            tabControlProperties.Controls.Add(tabPageSetting);
            tabControlProperties.Controls.Add(tabPageThresholds);
            tabControlProperties.Controls.Add(tabPageTolerance);
            tabControlProperties.Controls.Add(tabPageSmartTemplate);
            resources.ApplyResources(tabControlProperties, "tabControlProperties");
            tabControlProperties.Name = "tabControlProperties";
            tabControlProperties.SelectedIndex = 0;
            tabControlProperties.KeyDown += tabControlProperties_KeyDown;
            // 
            // tabPageSetting
            // 
            tabPageSetting.Controls.Add(grpBoxPartialLoadSetting);
            tabPageSetting.Controls.Add(grbFTTxMode);
            tabPageSetting.Controls.Add(grbEventMatchingMethod);
            tabPageSetting.Controls.Add(chkbox_displayBidirDialog);
            resources.ApplyResources(tabPageSetting, "tabPageSetting");
            tabPageSetting.Name = "tabPageSetting";
            tabPageSetting.UseVisualStyleBackColor = true;
            // 
            // grpBoxPartialLoadSetting
            // 
            grpBoxPartialLoadSetting.Controls.Add(label3);
            grpBoxPartialLoadSetting.Controls.Add(btnApplyPartialLoad);
            grpBoxPartialLoadSetting.Controls.Add(partialLoadFileActivationCount);
            grpBoxPartialLoadSetting.Controls.Add(lblPartialLoad);
            resources.ApplyResources(grpBoxPartialLoadSetting, "grpBoxPartialLoadSetting");
            grpBoxPartialLoadSetting.Name = "grpBoxPartialLoadSetting";
            grpBoxPartialLoadSetting.TabStop = false;
            // 
            // btnApplyPartialLoad
            // 
            resources.ApplyResources(btnApplyPartialLoad, "btnApplyPartialLoad");
            btnApplyPartialLoad.Name = "btnApplyPartialLoad";
            btnApplyPartialLoad.UseVisualStyleBackColor = true;
            btnApplyPartialLoad.Click += btnApplyPartialLoad_Click;
            // 
            // partialLoadFileActivationCount
            // 
            resources.ApplyResources(partialLoadFileActivationCount, "partialLoadFileActivationCount");
            partialLoadFileActivationCount.Name = "partialLoadFileActivationCount";
            partialLoadFileActivationCount.TextChanged += partialLoadFileActivationCount_TextChanged;
            partialLoadFileActivationCount.KeyPress += partialLoadFileActivationCount_KeyPress;
            // 
            // lblPartialLoad
            // 
            resources.ApplyResources(lblPartialLoad, "lblPartialLoad");
            lblPartialLoad.Name = "lblPartialLoad";
            // 
            // grbFTTxMode
            // 
            grbFTTxMode.Controls.Add(label2);
            grbFTTxMode.Controls.Add(chkEnableFTTxMode);
            resources.ApplyResources(grbFTTxMode, "grbFTTxMode");
            grbFTTxMode.Name = "grbFTTxMode";
            grbFTTxMode.TabStop = false;
            // 
            // label2
            // 
            label2.AutoEllipsis = true;
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = Color.Blue;
            label2.Name = "label2";
            // 
            // chkEnableFTTxMode
            // 
            resources.ApplyResources(chkEnableFTTxMode, "chkEnableFTTxMode");
            chkEnableFTTxMode.Name = "chkEnableFTTxMode";
            chkEnableFTTxMode.UseVisualStyleBackColor = true;
            chkEnableFTTxMode.CheckedChanged += chkEnableFTTxMode_CheckedChanged;
            // 
            // grbEventMatchingMethod
            // 
            grbEventMatchingMethod.Controls.Add(rbtnMatchByNumber);
            grbEventMatchingMethod.Controls.Add(rbtnMatchByPosition);
            resources.ApplyResources(grbEventMatchingMethod, "grbEventMatchingMethod");
            grbEventMatchingMethod.Name = "grbEventMatchingMethod";
            grbEventMatchingMethod.TabStop = false;
            // 
            // rbtnMatchByNumber
            // 
            resources.ApplyResources(rbtnMatchByNumber, "rbtnMatchByNumber");
            rbtnMatchByNumber.Name = "rbtnMatchByNumber";
            rbtnMatchByNumber.UseVisualStyleBackColor = true;
            rbtnMatchByNumber.CheckedChanged += rbtnMatchByNumber_CheckedChanged;
            // 
            // rbtnMatchByPosition
            // 
            resources.ApplyResources(rbtnMatchByPosition, "rbtnMatchByPosition");
            rbtnMatchByPosition.Checked = true;
            rbtnMatchByPosition.Name = "rbtnMatchByPosition";
            rbtnMatchByPosition.TabStop = true;
            rbtnMatchByPosition.UseVisualStyleBackColor = true;
            rbtnMatchByPosition.CheckedChanged += rbtnMatchByPosition_CheckedChanged;
            // 
            // chkbox_displayBidirDialog
            // 
            resources.ApplyResources(chkbox_displayBidirDialog, "chkbox_displayBidirDialog");
            chkbox_displayBidirDialog.Checked = true;
            chkbox_displayBidirDialog.CheckState = CheckState.Checked;
            chkbox_displayBidirDialog.Name = "chkbox_displayBidirDialog";
            chkbox_displayBidirDialog.UseVisualStyleBackColor = true;
            chkbox_displayBidirDialog.CheckedChanged += chkbox_displayBidirDialog_CheckedChanged;
            // 
            // tabPageThresholds
            // 
            tabPageThresholds.Controls.Add(grdThreshold);
            tabPageThresholds.Controls.Add(rbtnUseApplicationThresholds);
            tabPageThresholds.Controls.Add(rbtnUseThresholdsFromFile);
            resources.ApplyResources(tabPageThresholds, "tabPageThresholds");
            tabPageThresholds.Name = "tabPageThresholds";
            tabPageThresholds.UseVisualStyleBackColor = true;
            // 
            // rbtnUseApplicationThresholds
            // 
            resources.ApplyResources(rbtnUseApplicationThresholds, "rbtnUseApplicationThresholds");
            rbtnUseApplicationThresholds.Name = "rbtnUseApplicationThresholds";
            rbtnUseApplicationThresholds.UseVisualStyleBackColor = true;
            rbtnUseApplicationThresholds.Click += rbtnUseApplicationThresholds_Click;
            // 
            // rbtnUseThresholdsFromFile
            // 
            resources.ApplyResources(rbtnUseThresholdsFromFile, "rbtnUseThresholdsFromFile");
            rbtnUseThresholdsFromFile.Checked = true;
            rbtnUseThresholdsFromFile.Name = "rbtnUseThresholdsFromFile";
            rbtnUseThresholdsFromFile.TabStop = true;
            rbtnUseThresholdsFromFile.UseVisualStyleBackColor = true;
            rbtnUseThresholdsFromFile.Click += rbtnUseThresholdsFromFile_Click;
            // 
            // tabPageTolerance
            // 
            tabPageTolerance.Controls.Add(groupBox1);
            resources.ApplyResources(tabPageTolerance, "tabPageTolerance");
            tabPageTolerance.Name = "tabPageTolerance";
            tabPageTolerance.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnEventMatchingDefault);
            groupBox1.Controls.Add(lbltoleranceUnit);
            groupBox1.Controls.Add(txtTolerance);
            groupBox1.Controls.Add(label1);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // btnEventMatchingDefault
            // 
            resources.ApplyResources(btnEventMatchingDefault, "btnEventMatchingDefault");
            btnEventMatchingDefault.Name = "btnEventMatchingDefault";
            btnEventMatchingDefault.UseVisualStyleBackColor = true;
            btnEventMatchingDefault.Click += btnEventMatchingDefault_Click;
            // 
            // lbltoleranceUnit
            // 
            resources.ApplyResources(lbltoleranceUnit, "lbltoleranceUnit");
            lbltoleranceUnit.Name = "lbltoleranceUnit";
            // 
            // txtTolerance
            // 
            resources.ApplyResources(txtTolerance, "txtTolerance");
            txtTolerance.Name = "txtTolerance";
            txtTolerance.Click += txtTolerance_Click;
            txtTolerance.KeyPress += txtTolerance_KeyPress;
            txtTolerance.Leave += txtTolerance_Leave;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // tabPageSmartTemplate
            // 
            tabPageSmartTemplate.Controls.Add(smartTemplateDisbaleNotification);
            tabPageSmartTemplate.Controls.Add(smartTemplateControl);
            resources.ApplyResources(tabPageSmartTemplate, "tabPageSmartTemplate");
            tabPageSmartTemplate.Name = "tabPageSmartTemplate";
            tabPageSmartTemplate.UseVisualStyleBackColor = true;
            // 
            // smartTemplateDisbaleNotification
            // 
            resources.ApplyResources(smartTemplateDisbaleNotification, "smartTemplateDisbaleNotification");
            smartTemplateDisbaleNotification.Name = "smartTemplateDisbaleNotification";
            // 
            // smartTemplateControl
            // 
            resources.ApplyResources(smartTemplateControl, "smartTemplateControl");
            smartTemplateControl.Name = "smartTemplateControl";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btncancel
            // 
            btncancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btncancel, "btncancel");
            btncancel.Name = "btncancel";
            btncancel.UseVisualStyleBackColor = true;
            btncancel.Click += btnCancel_Click;
            // 
            // btnApply
            // 
            resources.ApplyResources(btnApply, "btnApply");
            btnApply.Name = "btnApply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // OlmProjectProperties
            // 
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btncancel;
            resources.ApplyResources(this, "$this");
            Controls.Add(btnApply);
            Controls.Add(btncancel);
            Controls.Add(btnOK);
            Controls.Add(tabControlProperties);
            Name = "OlmProjectProperties";
            FormClosing += iOLMProjectProperties_FormClosing;
            tabControlProperties.ResumeLayout(false);
            tabPageSetting.ResumeLayout(false);
            tabPageSetting.PerformLayout();
            grpBoxPartialLoadSetting.ResumeLayout(false);
            grpBoxPartialLoadSetting.PerformLayout();
            grbFTTxMode.ResumeLayout(false);
            grbFTTxMode.PerformLayout();
            grbEventMatchingMethod.ResumeLayout(false);
            grbEventMatchingMethod.PerformLayout();
            tabPageThresholds.ResumeLayout(false);
            tabPageThresholds.PerformLayout();
            tabPageTolerance.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabPageSmartTemplate.ResumeLayout(false);
            tabPageSmartTemplate.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
