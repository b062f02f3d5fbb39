/*
 * Drives a Windows Forms tab page that shows and edits power thresholds for either OPM or PPM
 * measurements in one ThresholdGrid, with a combo box for choosing a threshold set. UpdateTabPage
 * calls InitFttxThresholdTabPage, which picks the OPM or PPM layout and then has
 * BuildThresholdsGroups group each measurement's thresholds by predefined name and fill the grid
 * from the working list. A combo choice or a grid edit writes values, converted to dBm, into each
 * measurement's Measure thresholds and refreshes the measurement window, the file window and a
 * result table page. The combo, grid and several collections and flags are static, so every
 * instance shares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Resource = Ralsanex.FastReporter.PPMPlug350.Properties.Resource;
using Convert = System.Convert;
using Ralsanex.Kernos;
using Ralsanex.PPM350C.DataStorageReader;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// Implements ITabPage so the host can read TabPageId, TabPagePosition and IsUpdateRequired and
    /// reload the page through UpdateTabPage.
    /// </summary>
    internal sealed class PpmThresholdTabPage : TabPage, ITabPage
    {
        #region Private Fields

        /// <summary>
        /// Static, so every instance of the page shares this one combo, and static helpers such as
        /// SetPredefinedComboText and AddThresholdItemFromFile work on it directly. Its items are
        /// rebuilt on each load: Custom from file first, named sets sorted, None last.
        /// </summary>
        private static ComboBox cmbPredefinedThresholds;
        /// <summary>
        /// Predefined threshold sets keyed by name, taken from
        /// PpmProjectSettings.PredefinedThresholdsDictionary when the PPM view is set up;
        /// SetGridDataSourceForPredefinedThresholdItemSelection looks the chosen name up here.
        /// </summary>
        private Dictionary<string, ThresholdItemCollection> ppmList = new Dictionary<string, ThresholdItemCollection>();
        /// <summary>
        /// Names copied from ppmList into the combo. A selection found here counts as a predefined
        /// set, which makes updateThresholdOnSelectionChange apply every grid row to every
        /// measurement; SetPageViewForOpm removes these names from the combo again.
        /// </summary>
        private readonly List<string> predefinedListNames = new List<string>();
        private Label lblPredefinedThresholds;
        private Label lblPpm;
        /// <summary>
        /// Static like the combo; InitializeComponent creates it and wires its WavelengthChanged
        /// and ThresholdItemChanged events to the instance being built.
        /// </summary>
        private static ThresholdGrid grdPpmThresholds;
        private static TableLayoutPanel tabLayoutPanel;
        /// <summary>
        /// Thresholds read from the loaded measurements, grouped by the predefined threshold name
        /// stored in each measurement. It is cleared at the start of each InitFttxThresholdTabPage
        /// run that has measurements and refilled by SaveOriginalPpmThresholdItem.
        /// </summary>
        private static readonly Dictionary<string, ThresholdItemCollection> OpmPpmOriginalThresholdItemCollection = new Dictionary<string, ThresholdItemCollection>();
        /// <summary>
        /// Working list the grid is filled from. BuildThresholdInfo may reassign it rather than
        /// clear it, and the grid is given clones of it instead of the list itself.
        /// </summary>
        private static ThresholdItemCollection measurementThresholdsList = new ThresholdItemCollection();
        /// <summary>
        /// Clones of the thresholds of the measurement processed last by
        /// SaveOriginalPpmThresholdItem; with one selected measurement that is its own set, reused
        /// when Custom from file is chosen.
        /// </summary>
        private readonly ThresholdItemCollection originalPpmThresholdItemList = new ThresholdItemCollection();

        /// <summary>
        /// Measurements shown on the page, replaced on each load with measurements; every
        /// write-back loop walks this list.
        /// </summary>
        private readonly List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
        /// <summary>
        /// OPM measurements grouped by integer wavelength; SortedDictionary keeps the keys
        /// ascending, so groups are visited from the shortest wavelength up when the OPM grid is
        /// built.
        /// </summary>
        private readonly SortedDictionary<int, List<IMeasurement>> wavelengthSpecificMeasurements = new SortedDictionary<int, List<IMeasurement>>();
        /// <summary>
        /// Snapshot of the grid taken after each user edit; shown again when Custom from file is
        /// chosen while isCustomThresholdModified is true.
        /// </summary>
        private static readonly ThresholdItemCollection CustomThresholdItemList = new ThresholdItemCollection();

        /// <summary>
        /// Resource text used as the item name of maximum-power rows; BuildEmptyPpmThresholdItems,
        /// CreatePpmDefaultThresholdItems and the write-back code compare item names with it.
        /// </summary>
        private readonly string maxRelativePower = Resource.MaximumPower;
        /// <summary>
        /// Resource text used as the item name of the OPM minimum relative power row; in OPM view
        /// BuildThresholdInfo reads each measurement's predefined name from the item with this
        /// name.
        /// </summary>
        private readonly string minRelativePower = Resource.MinimumRelativePower;

        /// <summary>
        /// True while the page shows PPM measurements and false for OPM; the builders branch on it
        /// for grid width, the warning column and which Measure threshold fields are written.
        /// </summary>
        private bool onlyPpm = false;
        /// <summary>
        /// Set by grdPpmThresholds_ThresholdItemChanged and set back to false at the end of
        /// InitFttxThresholdTabPage; while true, choosing Custom from file shows
        /// CustomThresholdItemList instead of rereading thresholds.
        /// </summary>
        private static bool isCustomThresholdModified = false;
        /// <summary>
        /// Overwritten for each measurement in BuildThresholdInfo, so it ends up true only when the
        /// last processed measurement's predefined name is the literal Custom from file.
        /// </summary>
        private bool isPredefinedThresholdNameCustomFromFile;
        /// <summary>
        /// Reset to false by EnableDisableOpmThresholdItems; grdPpmThresholds_ThresholdItemChanged
        /// reads this pair to choose which OPM rows to enable or disable after an edit.
        /// </summary>
        private bool isOpmMinimumPowerRowToBeDisabled;
        private bool isOpmMinimumRelativePowerRowToBeDisabled;

        /// <summary>
        /// Resolved once in the constructor; UpdateStatus and UpdateThresholdItem call these
        /// services directly, so they must be registered with the service provider.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices;
        private readonly IFileWindowServices fileWindowServices;
        private readonly IResultWindowServices resultWindowServices;
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters here: InitializeComponent creates the static combo and grid before the
        /// selection handler is attached and before the grid properties below are set, and
        /// InitThresholdGrid needs the grid already in place.
        /// </summary>
        public PpmThresholdTabPage()
        {
            this.InitializeComponent();

            // Attached here instead of in InitializeComponent; BuildThresholdsGroups detaches and
            // reattaches this same handler around each rebuild so that programmatic combo changes
            // are not handled as user choices.
            cmbPredefinedThresholds.SelectedIndexChanged += this.cmbPredefinedThresholds_SelectedIndexChanged;
            
            // Works together with the WS_EX_COMPOSITED style added in CreateParams to cut flicker
            // while the grid and combo are rebuilt.
            this.DoubleBuffered = true;

            IFastReporterServicesProvider serviceProvider = ServiceRepository.FastReporterHaService;
            // Replaces the Lite edit message set in InitializeComponent with the text form of the
            // feature controller's IstrialExpired value.
            grdPpmThresholds.EditNotAllowedMessage = serviceProvider.GetService<FeatureController>().IstrialExpired.ToString();
            grdPpmThresholds.DisplayAllWavelengthsOption = true;
            grdPpmThresholds.DisplayMultipleWavelength = true;

            measurementWindowServices = serviceProvider.GetService<IMeasurementWindowServices>() as IMeasurementWindowServices;
            fileWindowServices = serviceProvider.GetService<IFileWindowServices>() as IFileWindowServices;
            resultWindowServices = serviceProvider.GetService<IResultWindowServices>() as IResultWindowServices;

            // Puts a two-row placeholder into the grid until UpdateTabPage loads real
            // measurements.
            this.InitThresholdGrid();

            // Reads the DPI-related control settings once every control exists;
            // InitFttxThresholdTabPage applies them again with SetControlSettings after each load.
            new DpiSettings().GetControlSettings(this);
        }

        /// <summary>
        /// Returning the current display location keeps this auto-scrolling page from jumping to a
        /// child control when that control is focused, for example when a grid cell is clicked.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return this.DisplayRectangle.Location;
        }

        /// <summary>
        /// Seeds the grid with a minimum-power item without a default value and a
        /// minimum-relative-power item in dB with default -45.0 and apply defaulting to true, both
        /// at wavelength 0.0. Only the minimum-power item goes into measurementThresholdsList; the
        /// grid receives both through a separate collection.
        /// </summary>
        private void InitThresholdGrid()
        {
            var measurementsThreshold = new ThresholdItemCollection();
            if (measurementThresholdsList.Count > 0)
            {
                measurementThresholdsList.Clear();
            }

            var ppmMinPowerThreshold = this.CreateMinimumPowerThresholdItem(Resource.MinimumPower, "",
                    double.NaN, double.NaN, false, false, string.Empty, 0.0, double.NaN);
            measurementThresholdsList.Add(ppmMinPowerThreshold);

            var opmMinRelativePowerThreshold = this.CreateMinimumPowerThresholdItem(this.minRelativePower, "",
                   double.NaN, double.NaN, false, true, PowerUnit.dB.ToString(), 0.0, -45.0);
            measurementsThreshold.Add(ppmMinPowerThreshold);
            measurementsThreshold.Add(opmMinRelativePowerThreshold);

            grdPpmThresholds.ThresholdItems = measurementsThreshold;
        }

        /// <summary>
        /// Builds an item whose fail and warning RangeFields share the limits of
        /// ValueRange.PpmMinimumPower; only the fail field gets defaultValue, the warning default
        /// is NaN. The Is Apply field carries isApply as its value and defaultIsApply as its
        /// default, the comparator is LessThen and the wavelength is labelled in nm.
        /// </summary>
        private ThresholdItem CreateMinimumPowerThresholdItem(string thresholdName, string preDefinedThresholdName,
            double failValue, double warningValue, bool isApply, bool defaultIsApply, string unit, double wavelength, double defaultValue)
        {
            RangeField faildBmValue = new RangeField("OPM Fail Minimum Power", failValue,
                unit, 3, ValueRange.PpmMinimumPower.MinAllowedValue,
                ValueRange.PpmMinimumPower.MaxAllowedValue, defaultValue);

            RangeField warningdBmValue = new RangeField("OPM Warning Minimum Power",
                warningValue, unit, 3, ValueRange.PpmMinimumPower.MinAllowedValue,
                ValueRange.PpmMinimumPower.MaxAllowedValue, double.NaN);

            Field IsApply = new Field("Is Apply", isApply, defaultIsApply);

            return new ThresholdItem(thresholdName, preDefinedThresholdName, IsApply
                , faildBmValue, warningdBmValue, wavelength, ThresholdComparator.LessThen,
                ThresholdType.Basic, false, "nm");
        }

        /// <summary>
        /// Appends one empty item to measurementThresholdsList for each input item: items named
        /// maxRelativePower go to the maximum builder and every other name to the minimum builder.
        /// It does not clear the list, so the caller must do so first, as BuildEmptyThresholdItems
        /// does.
        /// </summary>
        private void BuildEmptyPpmThresholdItems(ThresholdItemCollection forDefaultThresholdItemsList)
        {
            foreach (var threshold in forDefaultThresholdItemsList)
            {
                if (threshold.Name == this.maxRelativePower)
                {
                    this.BuildEmptyMaximumPowerThresholdItem(threshold);
                }
                else
                {
                    this.BuildEmptyMinimumPowerThresholdItem(threshold);
                }
            }
        }

        /// <summary>
        /// Only wavelengths whose integer part is 1310, 1490 or 1550 produce an item, with the
        /// upstream, downstream or video suffix; a missing or other wavelength adds nothing.
        /// Example: 1490.0 casts to 1490 and yields a downstream item, while 1310.9 truncates to
        /// 1310 and yields an upstream one.
        /// </summary>
        private void BuildEmptyMinimumPowerThresholdItem(ThresholdItem threshold)
        {
            if (threshold.WaveLength.HasValue)
            {
                var discovedWavelength = (int)threshold.WaveLength.Value;
                switch (discovedWavelength)
                {
                    case 1310:
                        this.CreateEmptyUpstreamMinimumPowerThresholdItem(discovedWavelength);
                        break;
                    case 1490:
                        this.CreateEmptyDownstreamMinimumPowerThresholdItem(discovedWavelength);
                        break;
                    case 1550:
                        this.CreateEmptyVideoMinimumPowerThresholdItem(discovedWavelength);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The empty builders share one shape: fail and warning fields with null values, NaN limits
        /// and NaN defaults, Is Apply false, predefined name Resource.None and comparator None.
        /// They differ only in item name and suffix; this one adds a minimum-power item with the
        /// video suffix.
        /// </summary>
        private void CreateEmptyVideoMinimumPowerThresholdItem(int wavelength)
        {
            RangeField failPowerInVideo = new RangeField("FailMinPower", null,
                   string.Empty, 3, double.NaN, double.NaN, double.NaN);
            RangeField warningPowerInVideo = new RangeField("WarningMinPower", null,
                string.Empty, 3, double.NaN, double.NaN, double.NaN);
            
            Field IsApply = new Field("Is Apply",false, false);

            ThresholdItem videoMinimumPowerThreshold = new ThresholdItem(Resource.MinimumPower, Resource.None, IsApply
                , failPowerInVideo, warningPowerInVideo, Convert.ToDouble(wavelength),
                ThresholdComparator.None, ThresholdType.Basic, false, Resource.VideoSuffix);
            measurementThresholdsList.Add(videoMinimumPowerThreshold);
        }

        /// <summary>
        /// Empty minimum-power item with the downstream suffix, used for 1490.
        /// </summary>
        private void CreateEmptyDownstreamMinimumPowerThresholdItem(int wavelength)
        {
            RangeField failPowerInDownstream = new RangeField("FailMinPower", null,
                   string.Empty, 3, double.NaN, double.NaN, double.NaN);
            RangeField warningPowerInDownstream = new RangeField("WarningMinPower", null,
                string.Empty, 3, double.NaN, double.NaN, double.NaN);

            Field IsApply = new Field("Is Apply", false, false);

            ThresholdItem downstreamMinimumPowerThreshold = new ThresholdItem(Resource.MinimumPower, Resource.None, IsApply
                , failPowerInDownstream, warningPowerInDownstream, Convert.ToDouble(wavelength),
                ThresholdComparator.None, ThresholdType.Basic, false, Resource.DownstreamSuffix);
            measurementThresholdsList.Add(downstreamMinimumPowerThreshold);
        }

        /// <summary>
        /// Empty minimum-power item with the upstream suffix, used for 1310.
        /// </summary>
        private void CreateEmptyUpstreamMinimumPowerThresholdItem(int wavelength)
        {
            RangeField failPowerInUpstream = new RangeField("FailMinPower", null,
                string.Empty, 3, double.NaN, double.NaN, double.NaN);
            RangeField warningPowerInUpstream = new RangeField("WarningMinPower", null,
                string.Empty, 3, double.NaN, double.NaN, double.NaN);

            Field IsApply = new Field("Is Apply", false, false);

            ThresholdItem upstreamMinimumPowerThreshold = new ThresholdItem(Resource.MinimumPower, Resource.None, IsApply
                , failPowerInUpstream, warningPowerInUpstream, Convert.ToDouble(wavelength),
                ThresholdComparator.None, ThresholdType.Basic, false, Resource.UpstreamSuffix);
            measurementThresholdsList.Add(upstreamMinimumPowerThreshold);
        }

        /// <summary>
        /// Same wavelength dispatch as BuildEmptyMinimumPowerThresholdItem, but the items it
        /// produces are maximum-power items named maxRelativePower.
        /// </summary>
        private void BuildEmptyMaximumPowerThresholdItem(ThresholdItem threshold)
        {
            if (threshold.WaveLength.HasValue)
            {
                var discovedWavelength = (int)threshold.WaveLength.Value;
                switch (discovedWavelength)
                {
                    case 1310:
                        this.CreateEmptyUpstreamMaximumPowerThresholdItem(discovedWavelength);
                        break;
                    case 1490:
                        this.CreateEmptyDownstreamMaximumPowerThresholdItem(discovedWavelength);
                        break;
                    case 1550:
                        this.CreateEmptyVideoMaximumPowerThresholdItem(discovedWavelength);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Empty maximum-power item with the video suffix, used for 1550.
        /// </summary>
        private void CreateEmptyVideoMaximumPowerThresholdItem(int wavelength)
        {
            RangeField failPowerInVideo = new RangeField("FailMaxPower",null,
               string.Empty, 3, double.NaN, double.NaN, double.NaN);
            RangeField warningPowerInVideo = new RangeField("WarningMaxPower", null,
                string.Empty, 3, double.NaN, double.NaN, double.NaN);

            Field IsApply = new Field("Is Apply",false, false);

            ThresholdItem videoMaximumPowerThreshold = new ThresholdItem(this.maxRelativePower, Resource.None, IsApply
                , failPowerInVideo, warningPowerInVideo, Convert.ToDouble(wavelength),
                ThresholdComparator.None, ThresholdType.Basic, false, Resource.VideoSuffix);
            measurementThresholdsList.Add(videoMaximumPowerThreshold);
        }

        /// <summary>
        /// Empty maximum-power item with the downstream suffix, used for 1490.
        /// </summary>
        private void CreateEmptyDownstreamMaximumPowerThresholdItem(int wavelength)
        {
            RangeField failPowerInDownstream = new RangeField("FailMaxPower", null,
                           string.Empty, 3, double.NaN, double.NaN, double.NaN);
            RangeField warningPowerInDownstream = new RangeField("WarningMaxPower",null,
                string.Empty, 3, double.NaN, double.NaN, double.NaN);

            Field IsApply = new Field("Is Apply", false, false);

            ThresholdItem downstreamMaximumPowerThreshold = new ThresholdItem(this.maxRelativePower, Resource.None, IsApply
                , failPowerInDownstream, warningPowerInDownstream, Convert.ToDouble(wavelength),
                ThresholdComparator.None, ThresholdType.Basic, false, Resource.DownstreamSuffix);
            measurementThresholdsList.Add(downstreamMaximumPowerThreshold);
        }

        /// <summary>
        /// Empty maximum-power item with the upstream suffix, used for 1310.
        /// </summary>
        private void CreateEmptyUpstreamMaximumPowerThresholdItem(int wavelength)
        {
            RangeField failPowerInUpstream = new RangeField("FailMaxPower", null,
                           string.Empty, 3, double.NaN, double.NaN, double.NaN);
            RangeField warningPowerInUpstream = new RangeField("WarningMaxPower", null,
                string.Empty, 3, double.NaN, double.NaN, double.NaN);

            Field IsApply = new Field("Is Apply", false, false);

            ThresholdItem upstreamMaximumPowerThreshold = new ThresholdItem(this.maxRelativePower, Resource.None, IsApply
                , failPowerInUpstream, warningPowerInUpstream, Convert.ToDouble(wavelength),
                ThresholdComparator.None, ThresholdType.Basic, false, Resource.UpstreamSuffix);
            measurementThresholdsList.Add(upstreamMaximumPowerThreshold);
        }

        /// <summary>
        /// Unlike the PPM variant this clears measurementThresholdsList first, then adds one empty
        /// OPM item per input: items named Resource.MinimumPower become empty minimum-power items
        /// and every other name an empty relative-power item, each keeping the input's wavelength.
        /// Example: inputs MinimumPower at 1310 and another name at 1550 give an empty
        /// minimum-power item at 1310 and an empty relative one at 1550.
        /// </summary>
        private void BuildEmptyOpmThresholdItems(ThresholdItemCollection forDefaultThresholdItemsList)
        {
            if (measurementThresholdsList.Count > 0)
            {
                measurementThresholdsList.Clear();
            }

            foreach (ThresholdItem threshold in forDefaultThresholdItemsList)
            {
                if (threshold.Name == Resource.MinimumPower)
                {
                    BuildEmptyOpmMinimumPowerThresholdItem(threshold);
                }
                else
                {
                    BuildEmptyOpmMinimumRelativePowerThresholdItem(threshold);
                }
            }
        }

        /// <summary>
        /// OPM items are built with a null warning field, which fits the hidden warning column of
        /// the OPM view.
        /// </summary>
        private void BuildEmptyOpmMinimumRelativePowerThresholdItem(ThresholdItem threshold)
        {
            RangeField opmMinimumRelativePowerValue = new RangeField("FailMaxPower", null,
                         string.Empty, 3, double.NaN, double.NaN, double.NaN);
            Field IsApply = new Field("Is Apply", false, false);

            ThresholdItem opmThreshold = new ThresholdItem(this.minRelativePower, Resource.None, IsApply
                , opmMinimumRelativePowerValue, null, threshold.WaveLength,
                ThresholdComparator.None, ThresholdType.Basic, false, "nm");
            measurementThresholdsList.Add(opmThreshold);
        }

        /// <summary>
        /// Same empty shape as the relative item, but named Resource.MinimumPower and keeping the
        /// input's wavelength.
        /// </summary>
        private void BuildEmptyOpmMinimumPowerThresholdItem(ThresholdItem threshold)
        {
            RangeField opmMinimumPowerValue = new RangeField("OPM Fail Minimum Power", null,
                 string.Empty, 3, double.NaN, double.NaN, double.NaN);
            Field IsApply = new Field("Is Apply", false, false);

            ThresholdItem opmThreshold = new ThresholdItem(Resource.MinimumPower, Resource.None, IsApply
                , opmMinimumPowerValue, null, threshold.WaveLength,
                ThresholdComparator.None, ThresholdType.Basic, false, "nm");
            measurementThresholdsList.Add(opmThreshold);
        }

        /// <summary>
        /// Used when None is chosen: it flattens clones of every stored group into one list and
        /// turns each entry into an empty item of the same kind and wavelength, so the grid keeps
        /// its rows but shows no values. PPM shows the warning column, OPM hides it.
        /// </summary>
        private void BuildEmptyThresholdItems()
        {
            if (measurementThresholdsList.Count > 0)
            {
                measurementThresholdsList.Clear();
            }

            var defaultThresholdsForOpmPpmMeasurements = new ThresholdItemCollection();

            foreach (KeyValuePair<string, ThresholdItemCollection> thresholdKeyValue in OpmPpmOriginalThresholdItemCollection)
            {
                ThresholdItemCollection value;
                // Looks up the key the loop already holds, so value is the same collection as
                // thresholdKeyValue.Value.
                OpmPpmOriginalThresholdItemCollection.TryGetValue(thresholdKeyValue.Key, out value);

                if (value != null)
                {
                    var clonedValue = (ThresholdItemCollection)value.Clone();
                    if (clonedValue != null && clonedValue.Count > 0)
                    {
                        foreach (ThresholdItem thresholdItem in clonedValue)
                        {
                            defaultThresholdsForOpmPpmMeasurements.Add(thresholdItem);
                        }
                    }
                }
            }

            // PPM returns here so the OPM builder below, which treats item names differently, does
            // not run as well.
            if (this.onlyPpm)
            {
                this.BuildEmptyPpmThresholdItems(defaultThresholdsForOpmPpmMeasurements);
                grdPpmThresholds.ShowWarningColumn = true;
                grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
                return;
            }

            BuildEmptyOpmThresholdItems(defaultThresholdsForOpmPpmMeasurements);
            grdPpmThresholds.ShowWarningColumn = false;
            grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts true so the page is loaded on first use; UpdateTabPage sets it false once the
        /// reload is done.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;

        /// <summary>
        /// Reloads the page for a new measurement set while keeping the user's wavelength choice:
        /// the selected wavelengths are copied before InitFttxThresholdTabPage rebuilds the grid
        /// and written back afterwards, then the sorted list selects its default wavelength.
        /// </summary>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // Control.Update repaints any invalidated area now, before the slower rebuild starts.
            this.Update();

            var numbers = new List<double>();
            if (grdPpmThresholds.WaveLengthSortedList != null)
            {
                if (grdPpmThresholds.WaveLengthSortedList.SelectedItems.Count > 0)
                {
                    // ToArray copies the selected values, so the saved list is kept when the grid
                    // is reloaded.
                    numbers.AddRange(grdPpmThresholds.WaveLengthSortedList.SelectedItems.ToArray());
                }
            }

            InitFttxThresholdTabPage(measurements);

            // Restored only when something was selected before; an empty selection is left to
            // SelectDefaultWavelength.
            if (numbers.Count > 0)
            {
                if (grdPpmThresholds.WaveLengthSortedList != null)
                {
                    grdPpmThresholds.WaveLengthSortedList.SelectedItems = numbers;
                }
            }

            grdPpmThresholds.sortedList.SelectDefaultWavelength();
            this.IsUpdateRequired = false;
        }

        /// <summary>
        /// Main loading path. Lite mode with more than one selected measurement makes the grid
        /// non-editable. With measurements present it stores them, clears the grouped originals,
        /// resets the combo to Custom from file and, unless reloading after a grid edit, sets the
        /// OPM or PPM layout from the selected type before BuildThresholdsGroups. A mixed OPM and
        /// PPM selection returns early without building groups and without the resets at the end.
        /// </summary>
        private void InitFttxThresholdTabPage(List<IMeasurement> measurements, bool isDefaultButtonClick = false)
        {
            if (ServiceRepository.FastReporterHaService.GetService<FeatureController>().Mode == ApplicationMode.Lite &&
              ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
            {
                grdPpmThresholds.AllowEdit = false;
            }
            else
            {
                grdPpmThresholds.AllowEdit = true;
            }

            if (measurements.Count > 0)
            {
                selectedMeasurements.Clear();
                selectedMeasurements.AddRange(measurements);
                OpmPpmOriginalThresholdItemCollection.Clear();

                cmbPredefinedThresholds.Items.Clear();
                cmbPredefinedThresholds.Items.Add(Resource.Customfromfile);

                // isDefaultButtonClick is true when grdPpmThresholds_ThresholdItemChanged reloads
                // the page; the layout is then kept and only the groups are rebuilt.
                if (!isDefaultButtonClick)
                {
                    // A returned string that matches no case leaves the layout as it is and the
                    // groups are built with it.
                    switch (OpmPpmFileProcessing.GetSelectedMeasurementsType())
                    {
                        case "OPM":
                            this.SetPageViewForOpm();
                            break;
                        case "PPM":
                            this.SetPageViewForPpm();
                            break;
                        case "OPM,PPM":
                        case "PPM,OPM":
                            return;
                    }
                }

                this.BuildThresholdsGroups(measurements);
            }

            // Clearing the saved name lets the next combo choice pass the repeat check in the
            // combo handler, and clearing the flag makes Custom from file reread thresholds
            // instead of the last edit.
            LastPreDefinedThreshold = string.Empty;
            isCustomThresholdModified = false;
            new DpiSettings().SetControlSettings(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the static label, combo, grid and layout panel and applies resources; each call
        /// replaces the static controls shared by all instances. The combo starts with only Custom
        /// from file, selected at index 0; the grid starts with no items, no add or remove buttons,
        /// a visible wavelength list and a default-settings button. WavelengthChanged and
        /// ThresholdItemChanged are wired here, while the combo handler is attached by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PpmThresholdTabPage));
            lblPpm = new Label();
            lblPpm.Location = new Point(9, 5);
            Font globalFontPpm = new Font("Tahoma", 8F, FontStyle.Bold);
            lblPpm.Font = globalFontPpm;
            tabLayoutPanel = new TableLayoutPanel();

            this.AutoScroll = true;
            lblPredefinedThresholds = new Label();
            lblPredefinedThresholds.Location = new Point(9, 35);
            lblPredefinedThresholds.Text = Resource.PredefinedThresholdsLabel;

            cmbPredefinedThresholds = new ComboBox();
            cmbPredefinedThresholds.Location = Resource.cboPredefinedThresholdsLocation;

            grdPpmThresholds = new ThresholdGrid();
            grdPpmThresholds.Location = new Point(8, 65);
            grdPpmThresholds.ThresholdItemChanged += this.grdPpmThresholds_ThresholdItemChanged;

            resources.ApplyResources(lblPpm, "lblPpm");
            lblPpm.Name = "lblPPM";
            lblPpm.Margin = new Padding(-1, 3, 0, 3);

            // 
            // lblPredefinedThresholds
            // 
            resources.ApplyResources(lblPredefinedThresholds, "lblPredefinedThresholds");
            lblPredefinedThresholds.Name = "lblPredefinedThresholds";
            lblPredefinedThresholds.AutoSize = true;

            // 
            // cmbPredefinedThresholds
            // 
            cmbPredefinedThresholds.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPredefinedThresholds.FormattingEnabled = true;
            resources.ApplyResources(cmbPredefinedThresholds, "cmbPredefinedThresholds");
            cmbPredefinedThresholds.Name = "cmbPredefinedThresholds";
            cmbPredefinedThresholds.Width = 150;
            cmbPredefinedThresholds.Items.Add(Resource.Customfromfile);
            cmbPredefinedThresholds.SelectedIndex = 0;
            // 
            // grdPpmThresholds
            // 
            grdPpmThresholds.Enabled = true;
            grdPpmThresholds.IsReadOnly = false;
            grdPpmThresholds.grdThreshold.Dock = DockStyle.None;
            resources.ApplyResources(grdPpmThresholds, "grdPpmThresholds");
            grdPpmThresholds.MinimumSize = new System.Drawing.Size(200, 50);
            grdPpmThresholds.Size = new System.Drawing.Size(658, 187);
            grdPpmThresholds.Name = "grdPpmThresholds";
            grdPpmThresholds.ShowAddButton = false;
            grdPpmThresholds.ShowRemoveButton = false;
            grdPpmThresholds.ThresholdItems = null;
            grdPpmThresholds.ShowSortedList = true;
            grdPpmThresholds.SortedListWidth = 170;
            grdPpmThresholds.ShouldShowDefaultSettingButton = true;
            grdPpmThresholds.EditNotAllowedMessage = Resource.LiteReporterEditOLM;
            grdPpmThresholds.WaveLengthSortedList.Size = new System.Drawing.Size(151, 250);
            grdPpmThresholds.grdThreshold.Size = new System.Drawing.Size(498, 56);
            grdPpmThresholds.DefaultSettingsButtonSize = Resource.ThresholdTab_DefaultButtonSize;
            grdPpmThresholds.WavelengthChanged += this.grdPpmThresholds_WavelengthChanged;

            //
            // tabLayoutPanel
            //
            tabLayoutPanel.AccessibleDescription = null;
            tabLayoutPanel.AccessibleName = null;
            tabLayoutPanel.Dock = DockStyle.Fill;
            resources.ApplyResources(tabLayoutPanel, "tabLayoutPanel");
            tabLayoutPanel.BackgroundImage = null;
            tabLayoutPanel.Name = "tabLayoutPanel";

            // PPMThresholdTabPage
            // 
            resources.ApplyResources(this, "$this");
            this.UseVisualStyleBackColor = true;
            this.Controls.Add(lblPpm);
            this.Controls.Add(lblPredefinedThresholds);
            this.Controls.Add(cmbPredefinedThresholds);
            this.Controls.Add(grdPpmThresholds);
            this.Controls.Add(tabLayoutPanel);
            this.Name = "Thresholds";
            this.Text = Resource.Threshold;
            this.Padding = new Padding(0, 0, 0, 0);
            this.Margin = new Padding(3, 3, 3, 3);
            this.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            this.Enter += new System.EventHandler(this.PPMThresholdTabPage_Enter);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds each predefined set name from project settings to the combo and to
        /// predefinedListNames unless already there, so repeated PPM loads do not duplicate
        /// entries. ppmList takes whatever the settings return.
        /// </summary>
        private void SetDataSourceForPredefinedCombo()
        {
            ppmList = PpmProjectSettings.PredefinedThresholdsDictionary;

            if (ppmList != null)
            {
                if (ppmList.Count > 0)
                {
                    foreach (KeyValuePair<string, ThresholdItemCollection> pair in ppmList)
                    {
                        if (!cmbPredefinedThresholds.Items.Contains(pair.Key))
                        {
                            cmbPredefinedThresholds.Items.Add(pair.Key);
                        }

                        if (!predefinedListNames.Contains(pair.Key))
                        {
                            predefinedListNames.Add(pair.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the grouped originals, the OPM wavelength groups and the combo from the
        /// measurements, then decides the working list. Each measurement's predefined name is read
        /// from its maxRelativePower item in PPM or its minRelativePower item in OPM, so that item
        /// must exist. Afterwards any combo text other than None merges clones of all groups into
        /// measurementThresholdsList, blanking fail and warning values of items whose predefined
        /// name is None; text None builds empty items instead.
        /// </summary>
        private void BuildThresholdInfo(List<IMeasurement> measurements)
        {
            if (measurementThresholdsList.Count > 0)
            {
                measurementThresholdsList.Clear();
            }

            if (this.wavelengthSpecificMeasurements.Count > 0)
            {
                this.wavelengthSpecificMeasurements.Clear();
            }

            foreach (IMeasurement measurement in measurements)
            {
                string thresholdName;

                if (this.onlyPpm)
                {
                    AddThresholdItemFromFile(measurement.MeasurementThresholds[this.maxRelativePower].PredefinedThresholdName);
                    thresholdName = measurement.MeasurementThresholds[this.maxRelativePower].PredefinedThresholdName;
                }
                else
                {
                    AddThresholdItemFromFile(measurement.MeasurementThresholds[this.minRelativePower].PredefinedThresholdName);
                    thresholdName = measurement.MeasurementThresholds[this.minRelativePower].PredefinedThresholdName;
                }


                // Overwritten on each pass, so the flag ends up describing the last measurement
                // only.
                if (thresholdName == "Custom from file")
                {
                    isPredefinedThresholdNameCustomFromFile = true;
                }
                else
                {
                    isPredefinedThresholdNameCustomFromFile = false;
                }

                // The name read above chooses the group this measurement's thresholds join.
                SaveOriginalPpmThresholdItem(measurement, thresholdName);

                if (!onlyPpm)
                {
                    // The wavelength key is the first result table's first row, column 1,
                    // converted to int. Example: OPM measurements at 1310, 1550 and 1310 give the
                    // groups 1310 with the first and third and 1550 with the second.
                    if (!wavelengthSpecificMeasurements.ContainsKey(Convert.ToInt32(measurement.MeasurementResultData[0].Rows[0][1])))
                    {
                        var wavelengthList = new List<IMeasurement>();
                        wavelengthList.Add(measurement);
                        wavelengthSpecificMeasurements.Add(Convert.ToInt32(measurement.MeasurementResultData[0].Rows[0][1]), wavelengthList);
                    }
                    else
                    {
                        wavelengthSpecificMeasurements[Convert.ToInt32(measurement.MeasurementResultData[0].Rows[0][1])].Add(measurement);
                    }
                }

            }

            // Runs after every name has been added, so the combo is rebuilt and sorted once for
            // the whole set.
            SetPredefinedComboText(measurements);
            EnableDisableControls();

            if (!cmbPredefinedThresholds.Items.Contains(Resource.None))
            {
                cmbPredefinedThresholds.Items.Add(Resource.None);
            }

            if (cmbPredefinedThresholds.Text == string.Empty || cmbPredefinedThresholds.Text != Resource.None)
            {
                var defaultThresholdItemsListWithoutKnownPredefinedThreshold = new ThresholdItemCollection();

                foreach (KeyValuePair<string, ThresholdItemCollection> keyValue in OpmPpmOriginalThresholdItemCollection)
                {
                    ThresholdItemCollection value;
                    OpmPpmOriginalThresholdItemCollection.TryGetValue(keyValue.Key, out value);

                    if (value != null)
                    {

                        var clonedValue = (ThresholdItemCollection)value.Clone();
                        if (clonedValue != null && clonedValue.Count > 0)
                        {
                            foreach (var item in clonedValue)
                            {
                                // Items stored under None keep their rows but lose their values,
                                // so the grid shows them empty.
                                if (item.PredefinedThresholdName == "None")
                                {
                                    item.FailValue.Value = null;
                                    if (item.WarningValue != null)
                                    {
                                        item.WarningValue.Value = null;
                                    }
                                }
                                defaultThresholdItemsListWithoutKnownPredefinedThreshold.Add(item);
                            }
                        }
                    }
                }

                // A merge with no items leaves the previous working list in place instead of
                // replacing it with an empty one.
                if (defaultThresholdItemsListWithoutKnownPredefinedThreshold.Count > 0)
                {
                    measurementThresholdsList = (ThresholdItemCollection)defaultThresholdItemsListWithoutKnownPredefinedThreshold.Clone();
                }

            }
            else if (cmbPredefinedThresholds.Text == Resource.None)
            {
                this.BuildEmptyThresholdItems();
            }
        }

        /// <summary>
        /// Loads the stored group for thresholdFileName into measurementThresholdsList and shows
        /// it. When that name is not a key but two or more groups exist, all groups are
        /// concatenated and measurementsContainsDifferentThresholds is set. Example: groups A with
        /// one item and B with two, asked for Custom from file, give three items and the flag. The
        /// outer loop repeats the same lookup once per group and each result replaces the list, so
        /// the outcome matches a single pass.
        /// </summary>
        private void ReadThresholdDataFromOriginalOpmPpmCollection(string thresholdFileName)
        {
            var measurementsContainsDifferentThresholds = false;

            if (OpmPpmOriginalThresholdItemCollection.Count > 0)
            {
                foreach (KeyValuePair<string, ThresholdItemCollection> item in OpmPpmOriginalThresholdItemCollection)
                {
                    ThresholdItemCollection thresholds = new ThresholdItemCollection();
                    if (!thresholdFileName.Equals("Unknown") && thresholdFileName.Equals(string.Empty))
                    {
                        OpmPpmOriginalThresholdItemCollection.TryGetValue(thresholdFileName, out thresholds);
                    }
                    else if (OpmPpmOriginalThresholdItemCollection.ContainsKey(thresholdFileName))
                    {
                        OpmPpmOriginalThresholdItemCollection.TryGetValue(thresholdFileName, out thresholds);
                    }
                    else if (OpmPpmOriginalThresholdItemCollection.Count > 1)
                    {
                        foreach (KeyValuePair<string, ThresholdItemCollection> tempValue in OpmPpmOriginalThresholdItemCollection)
                        {
                            if (tempValue.Value != null && tempValue.Value.Count > 0)
                            {
                                foreach (ThresholdItem thresholdItem in tempValue.Value)
                                {
                                    thresholds.Add(thresholdItem);
                                }
                            }
                        }
                        measurementsContainsDifferentThresholds = true;
                    }
                    else
                    {
                        OpmPpmOriginalThresholdItemCollection.TryGetValue(thresholdFileName, out thresholds);
                    }

                    // A missing key leaves thresholds null through TryGetValue and an empty group
                    // is skipped, so in both cases measurementThresholdsList keeps its previous
                    // items.
                    if (thresholds != null)
                    {
                        if (thresholds.Count > 0)
                        {
                            measurementThresholdsList.Clear();
                            foreach (ThresholdItem threshold in thresholds)
                            {
                                measurementThresholdsList.Add(threshold.Clone());
                            }
                        }
                    }
                }
            }

            // Under Custom from file, differing thresholds across measurements make OPM rebuild
            // from the measurements with defaults and make PPM apply
            // CreatePpmDefaultThresholdItems to the merged list; otherwise the list is shown as
            // read.
            if (cmbPredefinedThresholds.Text == Resource.Customfromfile)
            {
                if (!onlyPpm)
                {
                    EnableDisableOpmThresholdItems(measurementsContainsDifferentThresholds);
                }
                else
                {
                    if (measurementsContainsDifferentThresholds)
                    {
                        this.CreatePpmDefaultThresholdItems(measurementThresholdsList);
                    }
                    else
                    {
                        grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
                    }
                }
            }
            else
            {
                grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
            }

            // The OPM view has no warning column, whichever branch ran above.
            if (!onlyPpm)
            {
                grdPpmThresholds.ShowWarningColumn = false;
            }
        }

        /// <summary>
        /// Only the Custom from file entry leaves the grid editable; named sets and None make it
        /// read-only.
        /// </summary>
        private void EnableDisableControls()
        {
            grdPpmThresholds.IsReadOnly = cmbPredefinedThresholds.Text != Resource.Customfromfile;
            cmbPredefinedThresholds.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the combo items in a fixed order: Custom from file first, the other names
        /// sorted with duplicates and None dropped, None last. Example: Custom from file, Zeta,
        /// None, Alpha become Custom from file, Alpha, Zeta, None. It then selects the predefined
        /// name of the first threshold item when all measurements agree, mapping the stored English
        /// None and Custom from file to their resource text; otherwise it clears the selection and
        /// disables the combo. measurements must not be empty.
        /// </summary>
        private static void SetPredefinedComboText(List<IMeasurement> measurements)
        {
            var tempList = new List<string>();

            foreach (string item in cmbPredefinedThresholds.Items)
            {
                tempList.Add(item);
            }

            cmbPredefinedThresholds.Items.Clear();
            cmbPredefinedThresholds.Items.Add(Resource.Customfromfile);

            tempList.Remove(Resource.None);
            tempList.Sort();

            foreach (string item in tempList)
            {
                if (!cmbPredefinedThresholds.Items.Contains(item))
                {
                    cmbPredefinedThresholds.Items.Add(item);
                }
            }

            tempList.Add(Resource.None);
            cmbPredefinedThresholds.Items.Add(Resource.None);

            var predefinedThreshold = measurements[0].MeasurementThresholds[0].PredefinedThresholdName;

            var isMeasurementsContainsSameThreshold = true;
            foreach (var measurement in measurements)
            {
                if (predefinedThreshold != measurement.MeasurementThresholds[0].PredefinedThresholdName)
                {
                    isMeasurementsContainsSameThreshold = false;
                    break;
                }
            }

            if (isMeasurementsContainsSameThreshold)
            {
                if (predefinedThreshold == "None")
                {
                    cmbPredefinedThresholds.Text = Resource.None;
                }
                else if (predefinedThreshold == "Custom from file")
                {
                    cmbPredefinedThresholds.Text = Resource.Customfromfile;
                }
                else
                {
                    cmbPredefinedThresholds.Text = predefinedThreshold;
                }
            }
            else
            {
                // Index -1 also makes the combo handler return at once if it is attached.
                cmbPredefinedThresholds.SelectedIndex = -1;
                cmbPredefinedThresholds.Enabled = false;
            }

        }

        /// <summary>
        /// Clones the measurement's thresholds into originalPpmThresholdItemList, drops repeats
        /// using the collection's Contains, and adds the result under preDefinedThresholdNameToAdd,
        /// appending to an existing group. Measurements sharing a name pile into one group without
        /// checks across them: two measurements with two items each under Custom from file make a
        /// group of four.
        /// </summary>
        private void SaveOriginalPpmThresholdItem(IMeasurement measurement, string preDefinedThresholdNameToAdd)
        {
            // Cleared per call, so after a load the list holds only the last measurement's
            // thresholds.
            originalPpmThresholdItemList.Clear();

            if (measurement.MeasurementThresholds.Count > 0)
            {
                foreach (ThresholdItem threshold in measurement.MeasurementThresholds)
                {
                    originalPpmThresholdItemList.Add((ThresholdItem)threshold.Clone());
                }
            }

            var newThresholdCollection = new ThresholdItemCollection();

            foreach (ThresholdItem threshold in originalPpmThresholdItemList)
            {
                if (!newThresholdCollection.Contains(threshold))
                {
                    newThresholdCollection.Add(threshold.Clone());
                }
            }

            if (!OpmPpmOriginalThresholdItemCollection.ContainsKey(preDefinedThresholdNameToAdd))
            {
                OpmPpmOriginalThresholdItemCollection.Add(preDefinedThresholdNameToAdd, newThresholdCollection);
            }
            else
            {
                foreach (ThresholdItem thresholdItem in newThresholdCollection)
                {
                    OpmPpmOriginalThresholdItemCollection[preDefinedThresholdNameToAdd].Add(thresholdItem.Clone());
                }
            }
        }

        /// <summary>
        /// Makes sure a measurement's predefined name is in the combo. With existing items, a
        /// missing name goes through AddThresholdItemNameToThresholdsCombo, which maps the custom
        /// and none spellings to resource entries; with an empty combo the raw name is added. The
        /// English name None then selects the resource None entry.
        /// </summary>
        private static void AddThresholdItemFromFile(string thresholdFromFile)
        {
            if (cmbPredefinedThresholds.Items.Count > 0)
            {
                if (!cmbPredefinedThresholds.Items.Contains(thresholdFromFile))
                {
                    AddThresholdItemNameToThresholdsCombo(thresholdFromFile);
                }
            }
            else
            {
                cmbPredefinedThresholds.Items.Add(thresholdFromFile);
            }

            if (thresholdFromFile != string.Empty)
            {
                if (thresholdFromFile == "None")
                {
                    cmbPredefinedThresholds.SelectedItem = Resource.None;
                }
            }
        }

        /// <summary>
        /// Maps spellings to single entries: the resource text, Custom and Custom from file all
        /// become Resource.Customfromfile, which is also selected; the resource and English None
        /// become one Resource.None entry, added only when neither spelling is present; any other
        /// name is added as it is.
        /// </summary>
        private static void AddThresholdItemNameToThresholdsCombo(string thresholdFromFile)
        {
            if (thresholdFromFile == Resource.Customfromfile || thresholdFromFile == "Custom" ||
                thresholdFromFile == "Custom from file")
            {
                if (!cmbPredefinedThresholds.Items.Contains(Resource.Customfromfile))
                {
                    cmbPredefinedThresholds.Items.Add(Resource.Customfromfile);
                }

                cmbPredefinedThresholds.SelectedItem = Resource.Customfromfile;
            }
            else if (thresholdFromFile == Resource.None || thresholdFromFile == "None")
            {
                if (!cmbPredefinedThresholds.Items.Contains(Resource.None) && !cmbPredefinedThresholds.Items.Contains("None"))
                {
                    cmbPredefinedThresholds.Items.Add(Resource.None);
                }
            }
            else
            {
                cmbPredefinedThresholds.Items.Add(thresholdFromFile);
            }
        }

        /// <summary>
        /// Writes the grid's values into the selected measurements after a combo choice, then
        /// refreshes dependent windows through UpdateStatus. SaveLastPpmThresholdItem runs first so
        /// that choosing the same entry again is ignored by the combo handler. gridEdit becomes the
        /// grid's read-only state in the PPM and None paths; the OPM path for other choices leaves
        /// it unchanged.
        /// </summary>
        private void updateThresholdOnSelectionChange(bool gridEdit)
        {
            SaveLastPpmThresholdItem();

            // The Threshold field tells UpdateMeasurements which part of a measurement changed.
            Field field = new Field("Threshold", "Threshold");
            if (cmbPredefinedThresholds.SelectedItem.ToString() != Resource.None)
            {
                if (!onlyPpm)
                {
                    foreach (IMeasurement opmMeasurement in selectedMeasurements)
                    {
                        bool measurementUpdated = false;
                        var opmMeasurementData = opmMeasurement.MeasurementReaderObject as Measurement;

                        // A grid row belongs to a measurement when its Identifier string equals
                        // the measurement id display value followed by the test file name.
                        // Example: DisplayValue 12 and FileName Trace give 12Trace.
                        var displayedThresholds = grdPpmThresholds.ThresholdItems.Where(threshold => threshold.Identifier != null && ((string)threshold.Identifier).Equals(
                               opmMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue + opmMeasurement.TestFile.FileName));

                        foreach (var threshold in displayedThresholds)
                        {
                            // Only the first Measure is written in OPM. A relative-power row
                            // writes its raw value to a dB measurement; any other row is converted
                            // to dBm and written only to a dBm measurement; both also need the
                            // wavelength in nm to match.
                            if (threshold.Name == this.minRelativePower)
                            {
                                if (opmMeasurementData.MeasureList[0].PowerUnit == PowerUnit.dB)
                                {
                                    if (threshold.WaveLength == OpmPpmFileProcessing.WavelengthToNanoMeters(opmMeasurementData.MeasureList[0].WavelengthDouble))
                                    {
                                        opmMeasurementData.MeasureList[0].Threshold.FailMinPower = Convert.ToSingle(threshold.FailValue.Value);
                                        // The double cast unboxes IsApply.Value, which must hold a
                                        // bool or the cast throws InvalidCastException.
                                        opmMeasurementData.MeasureList[0].Threshold.ActiveMinPower = (bool)(object)threshold.IsApply.Value;
                                    }
                                }
                            }
                            else
                            {
                                if (opmMeasurementData.MeasureList[0].PowerUnit == PowerUnit.dBm)
                                {
                                    if (threshold.WaveLength == OpmPpmFileProcessing.WavelengthToNanoMeters(opmMeasurementData.MeasureList[0].WavelengthDouble))
                                    {
                                        opmMeasurementData.MeasureList[0].Threshold.FailMinPower = GetFailValueIndBm(threshold);
                                        opmMeasurementData.MeasureList[0].Threshold.ActiveMinPower = (bool)(object)threshold.IsApply.Value;
                                    }
                                }
                            }
                            // Set for every row that matched by identifier, even when unit or
                            // wavelength did not match, so UpdateMeasurements can run with no
                            // value written.
                            measurementUpdated = true;
                        }

                        if (measurementUpdated)
                        {
                            opmMeasurement.UpdateMeasurements(field);
                        }
                    }
                }
                else
                {
                    foreach (IMeasurement measurement in selectedMeasurements)
                    {
                        bool measurementUpdated = false;
                        var measurementData = measurement.MeasurementReaderObject as Measurement;

                        // Besides identifier matches, every grid row passes when the chosen combo
                        // entry is a predefined set name, so a predefined set is applied to every
                        // selected measurement.
                        var orderedThresholds = grdPpmThresholds.ThresholdItems.Where(threshold => threshold.Identifier != null && ((string)threshold.Identifier).Equals(
                               measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName) || predefinedListNames.Contains(cmbPredefinedThresholds.SelectedItem.ToString()));

                        foreach (var threshold in orderedThresholds)
                        {
                            // PPM measurements can hold several Measure entries; each row updates
                            // every entry at its wavelength: maximum-power rows set fail and
                            // active maximum, other rows set fail, active and warning minimum.
                            foreach (var meas in measurementData.MeasureList)
                            {
                                if (threshold.Name == this.maxRelativePower)
                                {
                                    var orderedMeasurementWavelength = OpmPpmFileProcessing.WavelengthToNanoMeters(meas.WavelengthDouble);
                                    if (orderedMeasurementWavelength == threshold.WaveLength)
                                    {
                                        meas.Threshold.FailMaxPower = GetFailValueIndBm(threshold);
                                        meas.Threshold.ActiveMaxPower = (bool)(object)threshold.IsApply.Value;
                                    }
                                }
                                else
                                {
                                    var orderedMeasurementWavelength = OpmPpmFileProcessing.WavelengthToNanoMeters(meas.WavelengthDouble);
                                    if (orderedMeasurementWavelength == threshold.WaveLength)
                                    {
                                        meas.Threshold.FailMinPower = GetFailValueIndBm(threshold);
                                        meas.Threshold.ActiveMinPower = (bool)(object)threshold.IsApply.Value;
                                        meas.Threshold.WarningMinPower = GetWarningValueIndBm(threshold);
                                    }
                                }
                            }
                            measurementUpdated = true;
                        }

                        if (measurementUpdated)
                        {
                            measurement.UpdateMeasurements(field);
                        }
                    }
                    grdPpmThresholds.IsReadOnly = gridEdit;
                }
            }
            else
            {
                grdPpmThresholds.IsReadOnly = gridEdit;
                if (!onlyPpm)
                {
                    foreach (IMeasurement opmMeasurement in selectedMeasurements)
                    {
                        foreach (var threshold in opmMeasurement.MeasurementThresholds)
                        {
                            // None clears the measurement's own threshold items rather than its
                            // Measure fields: fail NaN and not applied; the PPM branch also sets
                            // the warning to NaN.
                            threshold.FailValue.Value = Double.NaN;
                            threshold.IsApply.Value = (object)false;
                        }
                        opmMeasurement.UpdateMeasurements(field);
                    }

                }
                else
                {
                    foreach (IMeasurement measurement in selectedMeasurements)
                    {
                        foreach (var threshold in measurement.MeasurementThresholds)
                        {
                            threshold.FailValue.Value = Double.NaN;
                            threshold.WarningValue.Value = Double.NaN;
                            threshold.IsApply.Value = (object)false;
                        }
                        measurement.UpdateMeasurements(field);
                    }
                }
            }

            UpdateStatus();
        }

        /// <summary>
        /// PPM gets every stored threshold with default values; OPM rebuilds the grid from the
        /// measurements with default settings and row states.
        /// </summary>
        private void SetDefaultThresholdItems()
        {
            var defaultThresholdItemsListWithKnownPredefinedThresholds = this.CreateFttxDefaultThresholdItems();

            if (onlyPpm)
            {
                this.CreatePpmDefaultThresholdItems(defaultThresholdItemsListWithKnownPredefinedThresholds);
            }
            else
            {
                this.EnableDisableOpmThresholdItems(true);
            }
        }

        /// <summary>
        /// Flattens clones of every stored group in dictionary order into one collection; an empty
        /// dictionary gives an empty collection.
        /// </summary>
        private ThresholdItemCollection CreateFttxDefaultThresholdItems()
        {
            var defaultThresholdItemsListWithKnownPredefinedThresholds = new ThresholdItemCollection();

            if (OpmPpmOriginalThresholdItemCollection.Count > 0)
            {
                foreach (ThresholdItemCollection thresholdCollection in OpmPpmOriginalThresholdItemCollection.Values)
                {
                    foreach (ThresholdItem threshold in thresholdCollection)
                    {
                        defaultThresholdItemsListWithKnownPredefinedThresholds.Add(threshold.Clone());
                    }
                }
            }
            return defaultThresholdItemsListWithKnownPredefinedThresholds;
        }

        /// <summary>
        /// Records the combo text, passed through GetPredefinedThresholdNameInEnglish, as
        /// LastPreDefinedThreshold and, when the working list has items, adds the grid's current
        /// items without cloning them here. The combo handler compares its selection with the
        /// stored name to skip repeats.
        /// </summary>
        private static void SaveLastPpmThresholdItem()
        {
            if (LastThresholdItemList.Count > 0)
            {
                LastThresholdItemList.Clear();
            }

            LastPreDefinedThreshold = OpmPpmFileProcessing.GetPredefinedThresholdNameInEnglish(cmbPredefinedThresholds.Text);

            if (measurementThresholdsList.Count > 0)
            {
                foreach (ThresholdItem threshold in grdPpmThresholds.ThresholdItems)
                {
                    LastThresholdItemList.Add(threshold);
                }
            }
        }

        /// <summary>
        /// Detaches the combo handler while BuildThresholdInfo changes combo items and selection,
        /// and reattaches it on both exits. Then it fills the grid for the current mode: PPM shows
        /// warnings, enables rows 1 and 2 and is editable only under Custom from file; OPM hides
        /// warnings and, under Custom from file, builds rows from the measurements' own thresholds
        /// through EnableDisableOpmThresholdItems.
        /// </summary>
        private void BuildThresholdsGroups(List<IMeasurement> measurements)
        {
            cmbPredefinedThresholds.SelectedIndexChanged -= this.cmbPredefinedThresholds_SelectedIndexChanged;
            this.BuildThresholdInfo(measurements);

            // An empty working list leaves the grid as it was.
            if (measurementThresholdsList.Count <= 0 || grdPpmThresholds == null)
            {
                cmbPredefinedThresholds.SelectedIndexChanged += this.cmbPredefinedThresholds_SelectedIndexChanged;
                return;
            }
            if (onlyPpm)
            {       
                grdPpmThresholds.ShowWarningColumn = true;
                grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
                grdPpmThresholds.SetRowEnabled(1);
                grdPpmThresholds.SetRowEnabled(2);

                if (cmbPredefinedThresholds.Text == Resource.Customfromfile)
                {
                    grdPpmThresholds.IsReadOnly = false;
                }
                else
                {
                    grdPpmThresholds.IsReadOnly = true;
                }
            }
            else
            {
                grdPpmThresholds.ShowWarningColumn = false;
                if (cmbPredefinedThresholds.Text == Resource.Customfromfile)
                {
                    EnableDisableOpmThresholdItems(false);
                }
                else
                {
                    grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
                }
            }

            // The dash cell is set after the grid items were assigned above, so it lands on the
            // rows now shown.
            if (cmbPredefinedThresholds.Text != Resource.None)
            {
                if (onlyPpm)
                {
                    this.SetWarningMaxPowerTextForPpmMeasurement();

                }
            }
            cmbPredefinedThresholds.SelectedIndexChanged += this.cmbPredefinedThresholds_SelectedIndexChanged;
        }

        /// <summary>
        /// Refreshes the measurement and file windows, then sets IsUpdateRequired on the result
        /// table page of the selected type; types other than PPM and OPM set nothing.
        /// </summary>
        private void UpdateStatus()
        {
            measurementWindowServices.UpdateMeasurementWindowInfo(selectedMeasurements, null);
            fileWindowServices.UpdateFileWindowInfo(fileWindowServices.SelectedFiles);

            if (measurementWindowServices.SelectedType == "PPM")
            {
                var resultTablePage = resultWindowServices.GetTabPage("PPM Result Table Tab Page") as ITabPage;
                resultTablePage.IsUpdateRequired = true;
            }
            else if (measurementWindowServices.SelectedType == "OPM")
            {
                var resultTablePage = resultWindowServices.GetTabPage("OPM Result Table Tab Page") as ITabPage;
                resultTablePage.IsUpdateRequired = true;
            }
        }

        /// <summary>
        /// Same refresh as UpdateStatus, preceded by telling each selected measurement that its
        /// Threshold field changed; the edit handler calls it after writing Measure values
        /// directly.
        /// </summary>
        public void UpdateThresholdItem()
        {
            var field = new Field("Threshold", "Threshold");
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                measurement.UpdateMeasurements(field);
            }
            measurementWindowServices.UpdateMeasurementWindowInfo(selectedMeasurements, null);
            fileWindowServices.UpdateFileWindowInfo(fileWindowServices.SelectedFiles);

            if (measurementWindowServices.SelectedType == "PPM")
            {
                var resultTablePage = resultWindowServices.GetTabPage("PPM Result Table Tab Page") as ITabPage;
                resultTablePage.IsUpdateRequired = true;
            }
            else if (measurementWindowServices.SelectedType == "OPM")
            {
                var resultTablePage = resultWindowServices.GetTabPage("OPM Result Table Tab Page") as ITabPage;
                resultTablePage.IsUpdateRequired = true;
            }
        }

        /// <summary>
        /// Switches to PPM: sets onlyPpm, labels the page, removes None, which BuildThresholdInfo
        /// adds back at the end, adds the project's predefined names and sets the wider grid sizes
        /// used in this view.
        /// </summary>
        private void SetPageViewForPpm()
        {
            onlyPpm = true;
            lblPpm.Text = Resource.PPMFTTx;
            if (cmbPredefinedThresholds.Items.Contains(Resource.None))
            {
                cmbPredefinedThresholds.Items.Remove(Resource.None);
            }

            this.SetDataSourceForPredefinedCombo();

            grdPpmThresholds.Width = 580;
            grdPpmThresholds.grdThreshold.Size = new System.Drawing.Size(420, 56);
            grdPpmThresholds.ThresholdGridGroupBoxTitle = "PPM " + Resource.ThresholdsFor;
            grdPpmThresholds.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
        }

        /// <summary>
        /// When the measurements came from Custom from file, more than one measurement reads the
        /// Custom from file group, merging all groups if that key is absent; one measurement reuses
        /// its own cloned thresholds, and with none stored the grid is left as it is. Otherwise the
        /// stored thresholds get default values.
        /// </summary>
        private void SetPpmThresholdDataSourceIfCustomFromFileSelected()
        {
            if (isPredefinedThresholdNameCustomFromFile)
            {
                if (selectedMeasurements.Count > 1)
                {
                    ReadThresholdDataFromOriginalOpmPpmCollection("Custom from file");
                }
                else
                {
                    if (originalPpmThresholdItemList.Count > 0)
                    {
                        if (measurementThresholdsList.Count > 0)
                        {
                            measurementThresholdsList.Clear();
                        }
                        foreach (ThresholdItem item in originalPpmThresholdItemList)
                        {
                            measurementThresholdsList.Add(item);
                        }
                        grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
                    }
                }
            }
            else
            {
                SetDefaultThresholdItems();
            }
        }

        /// <summary>
        /// Replaces the working list with clones of the named set from ppmList, each converted to
        /// the display power unit, and shows it. The list is refilled only when it already had
        /// items; an unknown name leaves it empty and the grid then shows an empty clone.
        /// </summary>
        private void SetGridDataSourceForPredefinedThresholdItemSelection(string thresholdFileName)
        {
            ThresholdItemCollection collection;

            ppmList.TryGetValue(thresholdFileName, out collection);

            if (measurementThresholdsList.Count > 0)
            {
                measurementThresholdsList.Clear();

                if (collection != null)
                {
                    foreach (ThresholdItem item in collection)
                    {
                        var itemClone = item.Clone();
                        this.ModifyUnitValueInProjectPropertyPowerUnit(itemClone);
                        measurementThresholdsList.Add(itemClone);
                    }
                }
            }

            grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
            SetWarningMaxPowerTextForPpmMeasurement();
        }

        /// <summary>
        /// Converts both fail and warning values; each helper changes nothing unless the unit is
        /// dBm and the display setting is 1.
        /// </summary>
        private void ModifyUnitValueInProjectPropertyPowerUnit(ThresholdItem threshold)
        {
            ModifyFaildBmValueInProjectPropertyPowerUnit(threshold);
            ModifyWarningValueInProjectPropertyPowerUnit(threshold);
        }

        /// <summary>
        /// Writes --- into the grid cell at row 1, column 3 and disables that cell; callers run it
        /// after setting PPM grid items.
        /// </summary>
        private void SetWarningMaxPowerTextForPpmMeasurement()
        {
            GridCellRange cell = new GridCellRange(1, 3, 1, 3);
            GridCellRange[] range = new GridCellRange[1] { cell };
            grdPpmThresholds.SetCellText(cell, "---");
            grdPpmThresholds.SetCellDisabled(range);
        }

        /// <summary>
        /// Writes defaults into the given items in place, then shows a clone. Items at 1310, 1490
        /// or 1550 get defaults: maximum-power items apply with fail 15.0 and no warning; other
        /// items apply with fail -45.0 and warning -1.0. Items at another wavelength or none keep
        /// their values. Example: a minimum item at 1550.0 becomes applied with -45.0 and -1.0.
        /// </summary>
        private void CreatePpmDefaultThresholdItems(ThresholdItemCollection forDefaultThresholdItemsList)
        {
            if ((forDefaultThresholdItemsList != null) && (forDefaultThresholdItemsList.Count > 0))
            {
                foreach (ThresholdItem threshold in forDefaultThresholdItemsList)
                {
                    if (threshold.Name == this.maxRelativePower)
                    {
                        if (threshold.WaveLength.HasValue)
                        {
                            var wavelength = (int)threshold.WaveLength.Value;
                            switch (wavelength)
                            {
                                case 1310:
                                    CreateMaximumPowerDefaultThresholdItem(threshold);
                                    break;
                                case 1490:
                                    CreateMaximumPowerDefaultThresholdItem(threshold);
                                    break;
                                case 1550:
                                    CreateMaximumPowerDefaultThresholdItem(threshold);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (threshold.WaveLength.HasValue)
                        {
                            var wavelength = (int)threshold.WaveLength.Value;
                            switch (wavelength)
                            {
                                case 1310:
                                    CreateMinimumPowerDefaultThresholdItem(threshold);
                                    break;
                                case 1490:
                                    CreateMinimumPowerDefaultThresholdItem(threshold);
                                    break;
                                case 1550:
                                    CreateMinimumPowerDefaultThresholdItem(threshold);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // A null list leaves the grid items as they were, but the dash cell is still set.
            if (forDefaultThresholdItemsList != null)
                grdPpmThresholds.ThresholdItems = forDefaultThresholdItemsList.Clone() as ThresholdItemCollection;
            SetWarningMaxPowerTextForPpmMeasurement();
        }

        /// <summary>
        /// WarningValue is dereferenced, so items given here must have a warning field.
        /// </summary>
        private void CreateMinimumPowerDefaultThresholdItem(ThresholdItem threshold)
        {
            threshold.IsApply.Value = (object)true;
            threshold.FailValue.Value = -45.0;
            threshold.WarningValue.Value = -1.0;
        }

        /// <summary>
        /// Clearing the warning unit leaves the warning cell of a maximum-power row with neither
        /// value nor unit.
        /// </summary>
        private void CreateMaximumPowerDefaultThresholdItem(ThresholdItem threshold)
        {
            threshold.IsApply.Value = (object)true;
            threshold.FailValue.Value = 15.0;
            threshold.WarningValue.Value = double.NaN;
            threshold.WarningValue.Unit = string.Empty;
        }

        /// <summary>
        /// Handles a PPM combo choice. A predefined set is loaded from ppmList and written back
        /// with the grid read-only. Custom from file shows the last edited values when
        /// isCustomThresholdModified is true, otherwise rereads file values or the measurements'
        /// custom thresholds, falling back to defaults, and writes back with the grid editable. Any
        /// other entry only sets the dash cell.
        /// </summary>
        private void SetPpmThresholdGridDataSourceAfterComboSelection()
        {
            if (predefinedListNames.Contains(((string)cmbPredefinedThresholds.SelectedItem)))
            {
                SetGridDataSourceForPredefinedThresholdItemSelection((string)cmbPredefinedThresholds.SelectedItem);
                updateThresholdOnSelectionChange(true);
            }
            else if ((string)cmbPredefinedThresholds.SelectedItem == Resource.Customfromfile)
            {
                if (isPredefinedThresholdNameCustomFromFile)
                {
                    if (isCustomThresholdModified)
                    {
                        grdPpmThresholds.ThresholdItems = CustomThresholdItemList.Clone() as ThresholdItemCollection;
                    }
                    else
                    {
                        SetPpmThresholdDataSourceIfCustomFromFileSelected();
                    }
                }
                else
                {
                    if (isCustomThresholdModified)
                    {
                        grdPpmThresholds.ThresholdItems = CustomThresholdItemList.Clone() as ThresholdItemCollection;
                    }
                    else
                    {
                        SetCustomThresholdsForSelectedMeasurements();
                    }
                }
                updateThresholdOnSelectionChange(false);
            }

            SetWarningMaxPowerTextForPpmMeasurement();
        }

        /// <summary>
        /// Reads measurementWindowServices.SelectedMeasurements, not the page's own list. If any of
        /// them has custom thresholds, clones of all their custom thresholds are combined and
        /// shown, through the row-state logic for OPM and directly for PPM; if none has any,
        /// defaults are used.
        /// </summary>
        private void SetCustomThresholdsForSelectedMeasurements()
        {
            var hasCustomThresholds = false;
            foreach (var measurement in measurementWindowServices.SelectedMeasurements)
            {
                if (measurement.CustomThresholds.Count > 0)
                {
                    hasCustomThresholds = true;
                    break;
                }
            }

            if (hasCustomThresholds)
            {
                var customThresholdCollection = new ThresholdItemCollection();
                foreach (var measurement in measurementWindowServices.SelectedMeasurements)
                {
                    foreach (var customThreshold in measurement.CustomThresholds)
                    {
                        customThresholdCollection.Add(customThreshold.Clone());
                    }
                }

                if (!onlyPpm)
                {
                    SetOpmThresholdGridDataSourceForCustomFromFile(customThresholdCollection);
                }
                else
                {
                    grdPpmThresholds.ThresholdItems = customThresholdCollection;
                }
            }
            else
            {
                SetDefaultThresholdItems();
            }
        }

        /// <summary>
        /// Switches to OPM: clears onlyPpm, narrows the grid and removes the predefined set names
        /// and None from the combo; BuildThresholdInfo adds None back at the end.
        /// </summary>
        private void SetPageViewForOpm()
        {
            onlyPpm = false;
            lblPpm.Text = Resource.OPMFTTx;

            grdPpmThresholds.Width = 490;
            grdPpmThresholds.grdThreshold.Size = new System.Drawing.Size(310, 56);
            grdPpmThresholds.ThresholdGridGroupBoxTitle = "OPM " + Resource.ThresholdsFor;
            grdPpmThresholds.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;

            foreach (string item in predefinedListNames)
            {
                if (cmbPredefinedThresholds.Items.Contains(item))
                {
                    cmbPredefinedThresholds.Items.Remove(item);
                }
            }

            if (cmbPredefinedThresholds.Items.Contains(Resource.None))
            {
                cmbPredefinedThresholds.Items.Remove(Resource.None);
            }
        }

        /// <summary>
        /// Sets both flags false, then has the five-argument overload raise them and append the
        /// group's OPM settings to finalCollection.
        /// </summary>
        private void FindWhichThresholdItemActiveByWavelengths(out bool isMinimumPowerActive, out bool isMinimumRelativePowerActive,
             ref ThresholdItemCollection finalCollection, bool forDefaultItems, List<IMeasurement> currentKeyMeasurements)
        {
            isMinimumPowerActive = false;
            isMinimumRelativePowerActive = false;

            this.setThresholdItemsStateBasedOnSelectedWavelength(ref isMinimumPowerActive, ref isMinimumRelativePowerActive, currentKeyMeasurements, ref finalCollection, forDefaultItems);
        }

        /// <summary>
        /// Sets isMinimumRelativePowerActive when a measurement's first Measure is in dB and
        /// isMinimumPowerActive for any other unit, stopping once both are true. Flags are only
        /// raised here, so callers set them false first. Example: units dBm, dBm, dB set both after
        /// the third.
        /// </summary>
        private void setThresholdItemsStateBasedOnSelectedWavelength(ref bool isMinimumPowerActive, ref bool isMinimumRelativePowerActive, List<IMeasurement> selectedWavelengthMeasurements)
        {
            foreach (var measurement in selectedWavelengthMeasurements)
            {
                var measurementValue = measurement.MeasurementReaderObject as Measurement;

                if (measurementValue.MeasureList[0].PowerUnit == PowerUnit.dB)
                {
                    isMinimumRelativePowerActive = true;
                }
                else
                {
                    isMinimumPowerActive = true;
                }
                if (isMinimumPowerActive && isMinimumRelativePowerActive)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same unit scan, then every measurement's thresholds go through MakeOpmThresholdSettings
        /// into finalCollection; the scan's early stop does not shorten this second loop.
        /// </summary>
        private void setThresholdItemsStateBasedOnSelectedWavelength(ref bool isMinimumPowerActive, ref bool isMinimumRelativePowerActive, List<IMeasurement> selectedWavelengthMeasurements, 
            ref ThresholdItemCollection finalCollection, bool forDefault)
        {
            foreach (var measurement in selectedWavelengthMeasurements)
            {
                var measurementValue = measurement.MeasurementReaderObject as Measurement;

                if (measurementValue.MeasureList[0].PowerUnit == PowerUnit.dB)
                {
                    isMinimumRelativePowerActive = true;
                }
                else
                {
                    isMinimumPowerActive = true;
                }
                if (isMinimumPowerActive && isMinimumRelativePowerActive)
                {
                    break;
                }
            }

            foreach (var measurement in selectedWavelengthMeasurements)
            {
                MakeOpmThresholdSettings(measurement.MeasurementThresholds, forDefault, ref finalCollection);
            }
        }

        /// <summary>
        /// Picks the selected measurements whose wavelength cell, read as double, is among the
        /// chosen wavelengths and scans their units. No chosen wavelengths means no measurements
        /// and both flags false. Example: choosing 1310 when the only 1310 measurement is in dB
        /// sets just the relative flag.
        /// </summary>
        private void FindWhichThresholdItemActiveByWavelengths(List<double> selectedWavelengths, out bool isMinimumPowerActive, out bool isMinimumRelativePowerActive)
        {
            isMinimumPowerActive = false;
            isMinimumRelativePowerActive = false;
            var selectedWavelengthMeasurements = new List<IMeasurement>();

            if (selectedWavelengths.Count > 0)
            {
                foreach (var measurement in selectedMeasurements)
                {
                    if (selectedWavelengths.Contains(Convert.ToDouble(measurement.MeasurementResultData[0].Rows[0][1])))
                    {
                        selectedWavelengthMeasurements.Add(measurement);
                    }
                }
            }

            this.setThresholdItemsStateBasedOnSelectedWavelength(ref isMinimumPowerActive, ref isMinimumRelativePowerActive, selectedWavelengthMeasurements);
        }

        /// <summary>
        /// Builds the OPM grid from all wavelength groups, keeping finalCollection and discarding
        /// the per-group flags. Row states then follow the wavelength group of
        /// selectedMeasurements[0], which must exist: row 1 (minimum power) and row 2 (relative
        /// power) are enabled only when that group has a matching unit. Example: first measurement
        /// at 1550 with a group of two dB measurements enables row 2 and disables row 1; a missing
        /// group leaves both disabled.
        /// </summary>
        private void EnableDisableOpmThresholdItems(bool forDefaultItems)
        {
            isOpmMinimumRelativePowerRowToBeDisabled = false;
            isOpmMinimumPowerRowToBeDisabled = false;
            bool tempIsMinimumPowerActive, tempIsMinimumRelativePowerActive;
            var finalCollection = new ThresholdItemCollection();

            if (wavelengthSpecificMeasurements.Count > 0)
            {
                foreach (KeyValuePair<int, List<IMeasurement>> item in wavelengthSpecificMeasurements)
                {
                    FindWhichThresholdItemActiveByWavelengths(out tempIsMinimumPowerActive, out tempIsMinimumRelativePowerActive
                        , ref finalCollection, forDefaultItems, item.Value);
                }
            }

            tempIsMinimumPowerActive = false;
            tempIsMinimumRelativePowerActive = false;
            var wavelength = Convert.ToInt32(selectedMeasurements[0].MeasurementResultData[0].Rows[0][1]);
            if (wavelengthSpecificMeasurements.ContainsKey(wavelength))
            {
                var forMeasurement = wavelengthSpecificMeasurements[wavelength];
                if (forMeasurement != null && forMeasurement.Count > 0)
                {
                    this.setThresholdItemsStateBasedOnSelectedWavelength(ref tempIsMinimumPowerActive, ref tempIsMinimumRelativePowerActive, forMeasurement);
                }
            }

            grdPpmThresholds.ThresholdItems = finalCollection.Clone() as ThresholdItemCollection;
            grdPpmThresholds.ShowWarningColumn = false;

            grdPpmThresholds.SetRowDisabled(1);
            grdPpmThresholds.SetRowDisabled(2);

            if (tempIsMinimumPowerActive && tempIsMinimumRelativePowerActive)
            {
                grdPpmThresholds.SetRowEnabled(2);
                grdPpmThresholds.SetRowEnabled(1);
            }
            else if (tempIsMinimumRelativePowerActive && !tempIsMinimumPowerActive)
            {
                grdPpmThresholds.SetRowEnabled(2);
                grdPpmThresholds.SetRowDisabled(1);
            }
            else if (tempIsMinimumPowerActive && !tempIsMinimumRelativePowerActive)
            {
                grdPpmThresholds.SetRowEnabled(1);
                grdPpmThresholds.SetRowDisabled(2);
            }
        }

        /// <summary>
        /// Appends a clone of each item to finalCollection with its warning field removed, since
        /// the OPM grid hides warnings. For default items the minimum-power item is applied at
        /// -45.0; its unit is set to dBm before the conversion so the conversion's dBm check
        /// passes.
        /// </summary>
        private void MakeOpmThresholdSettings(ThresholdItemCollection currentCollection, bool forDefaultItems, 
            ref ThresholdItemCollection finalCollection)
        {
            foreach (var currentItem in currentCollection)
            {
                var finalValue = currentItem.Clone();

                if (forDefaultItems && finalValue.Name == Resource.MinimumPower)
                {
                    finalValue.IsApply.Value = (object)true;
                    finalValue.FailValue.Value = -45.0;
                    finalValue.FailValue.Unit = "dBm";
                    this.ModifyFaildBmValueInProjectPropertyPowerUnit(finalValue);
                }

                finalValue.WarningValue = null;
                finalCollection.Add(finalValue);
            }
        }

        /// <summary>
        /// Converts the fail value in place only when the field exists, its unit parses as dBm and
        /// Settings.DisplayPowerUnit is 1; the value passes through GetPowerWithUnit and then
        /// GetPowerAndUnit, which also gives the new unit text. In any other case the item is not
        /// touched.
        /// </summary>
        private void ModifyFaildBmValueInProjectPropertyPowerUnit(ThresholdItem defaultOpmThresholdItem)
        {
            if (defaultOpmThresholdItem.FailValue != null)
            {
                if (OpmPpmFileProcessing.GetPowerUnitEnumValue(defaultOpmThresholdItem.FailValue.Unit) == Unit.dBm)
                {
                    if (Properties.Settings.Default.DisplayPowerUnit == 1)
                    {
                        var outUnitText = string.Empty;
                        var outUnitValue = OpmPpmFileProcessing.GetPowerAndUnit(OpmPpmFileProcessing.GetPowerWithUnit((double)defaultOpmThresholdItem.FailValue.Value), out outUnitText);
                        defaultOpmThresholdItem.FailValue.Value = outUnitValue;
                        defaultOpmThresholdItem.FailValue.Unit = outUnitText;
                    }
                }
            }
        }

        /// <summary>
        /// Same conversion for the warning value; items without a warning field are skipped.
        /// </summary>
        private void ModifyWarningValueInProjectPropertyPowerUnit(ThresholdItem defaultOpmThresholdItem)
        {
            if (defaultOpmThresholdItem.WarningValue != null)
            {
                if (OpmPpmFileProcessing.GetPowerUnitEnumValue(defaultOpmThresholdItem.WarningValue.Unit) == Unit.dBm)
                {
                    if (Properties.Settings.Default.DisplayPowerUnit == 1)
                    {
                        var outUnitText = string.Empty;
                        var outUnitValue = OpmPpmFileProcessing.GetPowerAndUnit(OpmPpmFileProcessing.GetPowerWithUnit((double)defaultOpmThresholdItem.WarningValue.Value), out outUnitText);
                        defaultOpmThresholdItem.WarningValue.Value = outUnitValue;
                        defaultOpmThresholdItem.WarningValue.Unit = outUnitText;
                    }
                }
            }
        }

        /// <summary>
        /// Handles an OPM combo choice other than None with the grid editable. After a user edit
        /// the stored CustomThresholdItemList is shown, with warning units cleared on the stored
        /// items themselves. Otherwise measurements from Custom from file show that stored group,
        /// which is null when the key is absent, and others show their custom thresholds or
        /// defaults. Values are then written back to the measurements.
        /// </summary>
        private void SetOpmThresholdGridDataSourceAfterComboSelection()
        {
            grdPpmThresholds.IsReadOnly = false;
            if (isPredefinedThresholdNameCustomFromFile)
            {
                if (isCustomThresholdModified)
                {
                    foreach (ThresholdItem item in CustomThresholdItemList)
                    {
                        if (item.WarningValue != null)
                        {
                            item.WarningValue.Unit = string.Empty;
                        }
                    }

                    grdPpmThresholds.ThresholdItems = CustomThresholdItemList.Clone() as ThresholdItemCollection;
                }
                else
                {
                    ThresholdItemCollection opmCustomFromFileCollection;
                    OpmPpmOriginalThresholdItemCollection.TryGetValue("Custom from file", out opmCustomFromFileCollection);

                    SetOpmThresholdGridDataSourceForCustomFromFile(opmCustomFromFileCollection);
                }
            }
            else
            {
                if (isCustomThresholdModified)
                {
                    foreach (ThresholdItem item in CustomThresholdItemList)
                    {
                        if (item.WarningValue != null)
                        {
                            item.WarningValue.Unit = string.Empty;
                        }
                    }

                    grdPpmThresholds.ThresholdItems = CustomThresholdItemList.Clone() as ThresholdItemCollection;
                }
                else
                {
                    SetCustomThresholdsForSelectedMeasurements();
                }
            }

            updateThresholdOnSelectionChange(false);
            grdPpmThresholds.ShowWarningColumn = false;
        }

        /// <summary>
        /// Row states come from the units of all selected measurements, not one wavelength, and the
        /// collection is assigned to the grid without cloning.
        /// </summary>
        private void SetOpmThresholdGridDataSourceForCustomFromFile(ThresholdItemCollection customFromFileCollection)
        {
            var isMinimumPowerActive = false;
            var isMinimumRelativePowerActive = false;

            this.setThresholdItemsStateBasedOnSelectedWavelength(ref isMinimumPowerActive, ref isMinimumRelativePowerActive, selectedMeasurements);

            grdPpmThresholds.ThresholdItems = customFromFileCollection;

            SetOpmThresholdGridRowsState(isMinimumPowerActive, isMinimumRelativePowerActive);
        }

        /// <summary>
        /// Disables both rows, then enables row 1 for minimum power and row 2 for relative power as
        /// the flags allow; with neither flag both stay disabled.
        /// </summary>
        private void SetOpmThresholdGridRowsState(bool isMinimumPowerActive, bool isMinimumRelativePowerActive)
        {
            grdPpmThresholds.ShowWarningColumn = false;
            grdPpmThresholds.SetRowDisabled(1);
            grdPpmThresholds.SetRowDisabled(2);

            if (isMinimumPowerActive && isMinimumRelativePowerActive)
            {
                grdPpmThresholds.SetRowEnabled(2);
                grdPpmThresholds.SetRowEnabled(1);
            }
            else if (isMinimumRelativePowerActive && !isMinimumPowerActive)
            {
                grdPpmThresholds.SetRowEnabled(2);
                grdPpmThresholds.SetRowDisabled(1);
            }
            else if (isMinimumPowerActive && !isMinimumRelativePowerActive)
            {
                grdPpmThresholds.SetRowEnabled(1);
                grdPpmThresholds.SetRowDisabled(2);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// In OPM view, recomputes row states from the measurements at the newly chosen
        /// wavelengths. Both rows are enabled first, then one is disabled when only one kind is
        /// present; the last else also covers neither kind, leaving row 2 enabled and row 1
        /// disabled. PPM view ignores the event.
        /// </summary>
        private void grdPpmThresholds_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
        {
            if (!onlyPpm)
            {
                bool isMinimumPowerActive, isMinimumRelativePowerActive;
                FindWhichThresholdItemActiveByWavelengths(e.Wavelengths, out isMinimumPowerActive, out isMinimumRelativePowerActive);

                grdPpmThresholds.SetRowEnabled(1);
                grdPpmThresholds.SetRowEnabled(2);

                if (isMinimumPowerActive && isMinimumRelativePowerActive)
                {
                    grdPpmThresholds.SetRowEnabled(1);
                    grdPpmThresholds.SetRowEnabled(2);
                }
                else if (isMinimumPowerActive && !isMinimumRelativePowerActive)
                {
                    grdPpmThresholds.SetRowEnabled(1);
                    grdPpmThresholds.SetRowDisabled(2);
                }
                else
                {
                    grdPpmThresholds.SetRowEnabled(2);
                    grdPpmThresholds.SetRowDisabled(1);
                }
            }
        }

        /// <summary>
        /// Moves focus to the page itself when it is entered.
        /// </summary>
        private void PPMThresholdTabPage_Enter(object sender, EventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// Lite mode with several selected measurements reloads the page and shows the activation
        /// message, and processing still continues below. Then cleared selections and repeats of
        /// LastPreDefinedThreshold are ignored, None builds empty items and writes them back, and
        /// other entries go to the PPM or OPM path.
        /// </summary>
        private void cmbPredefinedThresholds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((ServiceRepository.FeatureController.Mode == ApplicationMode.Lite &&
              (ServiceRepository.MeasurementWindowService as IMeasurementWindowServices).SelectedMeasurements.Count > 1))
            {

                UpdateTabPage((ServiceRepository.MeasurementWindowService as IMeasurementWindowServices).SelectedMeasurements);
                new ActivateFeaturesMessageDialog(ServiceRepository.FastReporterHaService.GetService<FeatureController>().IstrialExpired).ShowMessage();
            }

            if (cmbPredefinedThresholds.SelectedIndex == -1)
            {
                return;
            }

            // LastPreDefinedThreshold is emptied on each load, so the first choice after a load
            // passes this check unless it is an empty string.
            if (cmbPredefinedThresholds.SelectedItem.ToString() == LastPreDefinedThreshold)
            {
                return;
            }

            if (cmbPredefinedThresholds.SelectedItem.ToString() != Resource.None)
            {
                if (this.onlyPpm)
                {
                    this.SetPpmThresholdGridDataSourceAfterComboSelection();
                }
                else
                {
                    grdPpmThresholds.ShowWarningColumn = false;
                    this.SetOpmThresholdGridDataSourceAfterComboSelection();
                }
            }
            else
            {
                this.BuildEmptyThresholdItems();
                // true leaves the grid read-only after its values were cleared.
                updateThresholdOnSelectionChange(true);
            }
        }

        /// <summary>
        /// Runs after a grid edit. It snapshots the grid into CustomThresholdItemList, writes the
        /// changed items into every matching Measure of each selected measurement, refreshes
        /// dependent windows, then reloads the page with isDefaultButtonClick true and reselects
        /// the edited wavelengths. More than 60 selected measurements show an activity bar, closed
        /// in finally even when an exception escapes.
        /// </summary>
        private void grdPpmThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            ActivityBar bar = null;
            if (selectedMeasurements.Count > 60)
            {
                bar = new ActivityBar(Resource.ActivityBarMessage);
            }

            try
            {
                var listOfWavelengths = new List<double>();

                // The reload at the end of this handler runs InitFttxThresholdTabPage, which sets
                // this flag back to false.
                isCustomThresholdModified = true;
                CustomThresholdItemList.Clear();
                foreach (ThresholdItem threshold in grdPpmThresholds.ThresholdItems)
                {
                    CustomThresholdItemList.Add(threshold.Clone());
                }
                grdPpmThresholds.Refresh();

                if (onlyPpm)
                {
                    foreach (IMeasurement measurement in selectedMeasurements)
                    {
                        var measurementValue = measurement.MeasurementReaderObject as Measurement;
                        foreach (ThresholdItem item in e.ThresholdItems)
                        {
                            foreach (Measure measureList in measurementValue.MeasureList)
                            {
                                // Each edited wavelength is recorded once so the same wavelengths
                                // can be selected again after the reload.
                                if (!listOfWavelengths.Contains(item.WaveLength.Value))
                                {
                                    listOfWavelengths.Add(item.WaveLength.Value);
                                }

                                var opmMeasurementWavelength = OpmPpmFileProcessing.WavelengthToNanoMeters(measureList.WavelengthDouble);

                                // Edits reach only Measure entries whose wavelength in nm equals
                                // the item's wavelength.
                                if (opmMeasurementWavelength == item.WaveLength)
                                {
                                    if (item.Name == this.maxRelativePower)
                                    {
                                        // For maximum-power rows a fail edit updates only the fail
                                        // maximum; an apply or All change updates both fail value
                                        // and active flag.
                                        if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                                        {
                                            measureList.Threshold.FailMaxPower = GetFailValueIndBm(item);
                                        }
                                        else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin || e.FieldChanged == ThresholdItemFieldChanged.All)
                                        {
                                            measureList.Threshold.FailMaxPower = GetFailValueIndBm(item);
                                            measureList.Threshold.ActiveMaxPower = (bool)(object)item.IsApply.Value;
                                        }
                                    }
                                    else
                                    {
                                        // For other rows a fail or warning edit updates fail and
                                        // warning minimum; an apply or All change also updates the
                                        // active flag.
                                        if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin ||
                                            e.FieldChanged == ThresholdItemFieldChanged.WarningOrIsApplyMax)
                                        {
                                            measureList.Threshold.FailMinPower = GetFailValueIndBm(item);
                                            measureList.Threshold.WarningMinPower = GetWarningValueIndBm(item);
                                        }
                                        else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin || e.FieldChanged == ThresholdItemFieldChanged.All)
                                        {
                                            measureList.Threshold.FailMinPower = GetFailValueIndBm(item);
                                            measureList.Threshold.ActiveMinPower = (bool)(object)item.IsApply.Value;
                                            measureList.Threshold.WarningMinPower = GetWarningValueIndBm(item);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    SaveLastPpmThresholdItem();
                    this.SetWarningMaxPowerTextForPpmMeasurement();
                    UpdateThresholdItem();
                }
                else
                {
                    foreach (IMeasurement measurement in selectedMeasurements)
                    {
                        var measurementValue = measurement.MeasurementReaderObject as Measurement;

                        // An All change sets each Measure at an edited wavelength to an applied
                        // fail minimum of -45.0, whatever its power unit.
                        if (e.FieldChanged == ThresholdItemFieldChanged.All)
                        {
                            foreach (Measure measureList in measurementValue.MeasureList)
                            {
                                foreach (ThresholdItem item in e.ThresholdItems)
                                {
                                    if (!listOfWavelengths.Contains(item.WaveLength.Value))
                                    {
                                        listOfWavelengths.Add(item.WaveLength.Value);
                                    }

                                    var opmMeasurementWavelength = OpmPpmFileProcessing.WavelengthToNanoMeters(measureList.WavelengthDouble);

                                    if (opmMeasurementWavelength == item.WaveLength)
                                    {
                                        measureList.Threshold.FailMinPower = Convert.ToSingle(-45.0);
                                        measureList.Threshold.ActiveMinPower = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (ThresholdItem relativeItem in e.ThresholdItems)
                            {
                                foreach (Measure measureList in measurementValue.MeasureList)
                                {
                                    if (!listOfWavelengths.Contains(relativeItem.WaveLength.Value))
                                    {
                                        listOfWavelengths.Add(relativeItem.WaveLength.Value);
                                    }

                                    var opmMeasurementWavelength = OpmPpmFileProcessing.WavelengthToNanoMeters(measureList.WavelengthDouble);

                                    if (opmMeasurementWavelength == relativeItem.WaveLength)
                                    {
                                        // Minimum-power rows touch only dBm Measures and convert
                                        // the value to dBm; turning apply on also fills a NaN fail
                                        // minimum from the row.
                                        if (relativeItem.Name == Resource.MinimumPower)
                                        {
                                            if (measureList.PowerUnit == PowerUnit.dBm)
                                            {
                                                if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                                                {
                                                    measureList.Threshold.FailMinPower = GetFailValueIndBm(relativeItem);
                                                }
                                                else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                                                {
                                                    measureList.Threshold.ActiveMinPower = (bool)(object)relativeItem.IsApply.Value;

                                                    if (measureList.Threshold.FailMinPower.Equals(float.NaN))
                                                    {
                                                        measureList.Threshold.FailMinPower = GetFailValueIndBm(relativeItem);
                                                    }
                                                }
                                            }
                                        }
                                        else // When Relative min Power is selected
                                        {
                                            // Relative rows touch only dB Measures and write the
                                            // raw value. A fail edit also turns the threshold on;
                                            // turning apply on while the fail minimum is NaN first
                                            // sets the row and the Measure to -45.0.
                                            if (measureList.PowerUnit == PowerUnit.dB)
                                            {
                                                if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                                                {
                                                    measureList.Threshold.FailMinPower = Convert.ToSingle(relativeItem.FailValue.Value);
                                                    measureList.Threshold.ActiveMinPower = true;
                                                }
                                                else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                                                {
                                                    if (measureList.Threshold.FailMinPower.Equals(float.NaN))
                                                    {
                                                        relativeItem.FailValue.Value = -45.0;
                                                        measureList.Threshold.FailMinPower = Convert.ToSingle(relativeItem.FailValue.Value);
                                                    }
                                                    measureList.Threshold.ActiveMinPower = (bool)(object)relativeItem.IsApply.Value;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // These flags are set false by EnableDisableOpmThresholdItems; this block
                    // adjusts rows 1 and 2 according to their combination.
                    if (isOpmMinimumRelativePowerRowToBeDisabled && isOpmMinimumPowerRowToBeDisabled)
                    {
                        grdPpmThresholds.SetRowEnabled(2);
                        grdPpmThresholds.SetRowEnabled(1);
                    }
                    else if (isOpmMinimumRelativePowerRowToBeDisabled && !isOpmMinimumPowerRowToBeDisabled)
                    {
                        grdPpmThresholds.SetRowDisabled(2);
                    }
                    else if (isOpmMinimumPowerRowToBeDisabled && !isOpmMinimumRelativePowerRowToBeDisabled)
                    {
                        grdPpmThresholds.SetRowDisabled(1);
                    }

                    SaveLastPpmThresholdItem();
                    UpdateThresholdItem();
                }

                var measurementsList = new List<IMeasurement>();
                foreach (IMeasurement measurement in selectedMeasurements)
                {
                    measurementsList.Add(measurement);
                }

                // The grid is emptied before the reload rebuilds it from the updated measurements.
                grdPpmThresholds.ThresholdItems = null;
                this.InitFttxThresholdTabPage(measurementsList, true);
                // Selects the wavelengths collected above; with no edited items the list is empty.
                grdPpmThresholds.WaveLengthSortedList.SelectedItems = listOfWavelengths;
            }
            finally
            {
                if (bar != null)
                {
                    bar.Close();
                    bar.Dispose();
                }
            }
        }

        /// <summary>
        /// Converts the fail value from the unit named by its Unit text to dBm with Kernos
        /// Convert.ToUnit and narrows it to float. A missing fail field or a NaN or infinite value
        /// gives float.NaN, which is then written to the Measure. The Value must be a boxed double
        /// for the casts.
        /// </summary>
        private float GetFailValueIndBm(ThresholdItem threshold)
        {
            var failValueInCerrentSelectedUnit = float.NaN;

            if (threshold.FailValue != null && !Double.IsNaN((double)threshold.FailValue.Value)
                                            && !Double.IsInfinity((double)threshold.FailValue.Value))
            {
                failValueInCerrentSelectedUnit = Convert.ToSingle(Ralsanex.Kernos.Convert.ToUnit((double)threshold.FailValue.Value, OpmPpmFileProcessing.GetPowerUnitEnumValue(threshold.FailValue.Unit), Unit.dBm));
            }

            return failValueInCerrentSelectedUnit;
        }

        /// <summary>
        /// Same conversion for the warning value; a missing warning field or a NaN or infinite
        /// value gives float.NaN.
        /// </summary>
        private float GetWarningValueIndBm(ThresholdItem threshold)
        {
            var warningValueInCerrentSelectedUnit = float.NaN;

            if (threshold.WarningValue != null && !Double.IsNaN((double)threshold.WarningValue.Value)
                                               && !Double.IsInfinity((double)threshold.WarningValue.Value))
            {
                warningValueInCerrentSelectedUnit = Convert.ToSingle(Ralsanex.Kernos.Convert.ToUnit((double)threshold.WarningValue.Value, OpmPpmFileProcessing.GetPowerUnitEnumValue(threshold.WarningValue.Unit), Unit.dBm));
            }

            return warningValueInCerrentSelectedUnit;
        }
        #endregion

        #region ITabPage Implementation

        /// <summary>
        /// Identifier and tab position reported to the host through ITabPage.
        /// </summary>
        public string TabPageId => "PPMThresholds";

        public int TabPagePosition => 2;

        #endregion
        
        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the page and its child controls bottom to top in
        /// one double-buffered pass, which reduces flicker while grid cells repaint.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        #region Public Static Properties
        /// <summary>
        /// Static, so the last chosen name is shared by all instances and survives reloads until
        /// InitFttxThresholdTabPage empties it.
        /// </summary>
        public static string LastPreDefinedThreshold { get; set; } = string.Empty;
        /// <summary>
        /// Filled by SaveLastPpmThresholdItem with the grid's items at the time of the last combo
        /// choice or edit; cleared at the start of each such call.
        /// </summary>
        public static ThresholdItemCollection LastThresholdItemList { get; } = new ThresholdItemCollection();

        #endregion
    }
}
