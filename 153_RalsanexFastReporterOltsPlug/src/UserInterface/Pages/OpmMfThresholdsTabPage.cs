/*
 * Shows and edits the threshold settings and cabling options (polarity and fiber row layout) for
 * the measurements chosen in the measurement window. UpdateTabPage is the entry point. It stores
 * the measurements, clones their threshold items into two grids split by wavelength, checks the
 * radio button that matches the threshold kind found in every measurement's ThresholdSet, and then
 * sets which panels are visible. A radio button click rewrites each measurement's ThresholdSet to
 * one kind and rebuilds the page. A grid edit writes into each ThresholdSet and reloads the page
 * through UpdateThresholdItems, which calls UpdateTabPage again. The standards dictionaries are
 * filled once in the constructor and reused each time the standard selector control is rebuilt.
 */
namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Com.Dorlerex.Models.Opm;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.FastReporter.Olts.Properties;
    using Ralsanex.FastReporter.OltsPlug.Classes;
    using Ralsanex.FastReporter.OltsPlug.OPM;
    using Ralsanex.FastReporter.OltsPlug.Properties;
    using Ralsanex.FastReporter.OltsPlug.UserInterface;
    using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;
    using Ralsanex.FastReporter.ProductManagement;
    using Resource = Ralsanex.FastReporter.OltsPlug.Properties.Resource;
    using PdfResult = Com.Dorlerex.Models.Opm.OpmResult;
    using ApplicationResource = Ralsanex.FastReporter.Olts.Properties.Resource;
    using ComThresholdSet = Com.Dorlerex.Models.Opm.ThresholdSet;
    using Com.Dorlerex.Models.Core;
    using StandardInfo = Ralsanex.FastReporter.Common.UI.Controls.StandardInfo;

    internal sealed partial class OpmMfThresholdsTabPage : TabPage, ITabPage
    {
        /// <summary>
        /// Holds the threshold kind last detected by SetRadioButtonState or applied by a click
        /// handler. Each click handler returns early when the state already equals its own kind, so
        /// clicking a checked radio does not rewrite the measurements. MultipleThresholds means the
        /// measurements disagree and no radio button is checked.
        /// </summary>
        internal enum RadioButtonCheck
        {
            CustomFixed,
            CustomDynamic,
            Cabling,
            NetworkApplication,
            None,
            MultipleThresholds
        }

        /// <summary>
        /// ModifyThresholds shows an activity bar when this many or more measurements are updated;
        /// for example 5 measurements get one and 4 do not.
        /// </summary>
        private const int TO_DISPLAY_ACTIVITY_BAR = 5;

        /// <summary>
        /// Holds the wavelength-independent link items (lengths, connector, splice, ORL and test
        /// cord losses) bound to the independent grid. SetThresholdAsPerWaveLength rebuilds it on
        /// each wavelength change.
        /// </summary>
        private readonly ThresholdItemCollection dynamicThresholds = new ThresholdItemCollection();

        /// <summary>
        /// Holds the wavelength-dependent loss and attenuation items for the selected wavelengths,
        /// bound to the dependent grid.
        /// </summary>
        private readonly ThresholdItemCollection fixedThresholds = new ThresholdItemCollection();
        /// <summary>
        /// Holds the threshold items of all the measurements together. InitTabPage fills it with
        /// clones, while UpdateThresholdItems fills it with the measurements' own items.
        /// </summary>
        private readonly ThresholdItemCollection measurementThresholds = new ThresholdItemCollection();

        /// <summary>
        /// Used by FillPredefinedStandards to list the configuration names shown in the standards
        /// list box.
        /// </summary>
        private readonly OltsThresholdOperations thresholdInfo = new OltsThresholdOperations();

        /// <summary>
        /// Builds, lists and applies predefined standards for the standards dialog.
        /// </summary>
        private readonly OltsThresholdOperations thresholdInfoGenerator = new OltsThresholdOperations();

        /// <summary>
        /// Maps each positive wavelength to every threshold item at that wavelength, across all
        /// measurements; GetWavelengthDictionary fills it.
        /// </summary>
        private readonly Dictionary<double, List<ThresholdItem>> waveLengthDependentThresholdsDictionary
            = new Dictionary<double, List<ThresholdItem>>();

        /// <summary>
        /// Holds the threshold items whose wavelength is null or not above zero.
        /// </summary>
        private readonly ThresholdItemCollection waveLengthIndependentLinkThresholds = new ThresholdItemCollection();
        /// <summary>
        /// Static and set by each constructor; the static RefreshOtherWindowsForOpmLossMeasurement
        /// reads it to reach the result window services.
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaServices;

        /// <summary>
        /// Static maps from a standard name to its description text of fiber types and wavelengths.
        /// The constructor refills them from standardThresholds, and BuildMpoStandardsDictionary
        /// passes one of them to the standard selector control.
        /// </summary>
        private static Dictionary<string, string> cablingStandardsDictionaryForMpoThresholds = new Dictionary<string, string>();
        private static Dictionary<string, string> networkStandardsDictionaryForMpoThresholds = new Dictionary<string, string>();
        /// <summary>
        /// SetPredefinedButtonState enables the standards button only when this set holds exactly
        /// one value and that value is true. InitTabPage replaces the set on each call and adds
        /// false for each loss measurement.
        /// </summary>
        private HashSet<bool> certificationApplied = new HashSet<bool> { };
        /// <summary>
        /// Names of the threshold sets on the measurements. UpdateControlVisibility shows the grids
        /// in standard mode only when this list holds one distinct name.
        /// </summary>
        private List<string> cablingStandardList = new List<string>();
        /// <summary>
        /// The fiber type of each measurement as text, one entry per measurement.
        /// </summary>
        private List<string> mpoFiberTypesList = new List<string>();
        /// <summary>
        /// The first standard whose description matches a measurement's fiber type. A standard
        /// radio click copies it into a ThresholdSet's Name when that kind of threshold is not yet
        /// present.
        /// </summary>
        private string defaultStandard = string.Empty;
        private List<IMeasurement> measurements;
        /// <summary>
        /// Polarity choices for non-duplex measurements; duplexPolarityTypes holds the choices used
        /// when every measurement is duplex.
        /// </summary>
        private List<string> polarityTypes = new List<string>();
        private List<string> duplexPolarityTypes = new List<string>();

        /// <summary>
        /// The order below matters. fastReporterHaServices must be set before the
        /// EditNotAllowedMessage lines read it, and standardThresholds must be loaded before the
        /// two Fill calls filter it.
        /// </summary>
        internal OpmMfThresholdsTabPage()
        {
            InitializeComponent();
            AutoSize = true;
            groupBoxThresholds.Dock = DockStyle.Fill;
            UseVisualStyleBackColor = true;
            Text = Ralsanex.FastReporter.OltsPlug.Properties.Resource.ThresholdTabName;
            Name = "Thresholds";
            AutoScroll = true;
            tableLayoutPanel1.Dock = DockStyle.Top;
            this.expectedPolarityGroupBox.Text = Common.Properties.Resources.ExpectedPolarity;
            this.fibersNotEvaluatedGroupBox.Text = Common.Properties.Resources.FibersLayout;
            this.groupBoxThresholds.Text = Common.Properties.Resources.Thresholds;
            this.groupBoxMpoStandard.Text = Common.Properties.Resources.CertificationStandardCommittees;
            this.radioNetworkApplicationStandard.Text = Common.Properties.Resources.NetworkApplicationStandard;
            this.radioCablingStandard.Text = Common.Properties.Resources.CablingStandard;
            this.radioCustomDynamic.Text = Common.Properties.Resources.CustomDynamic;
            this.radioCustomFixed.Text = Common.Properties.Resources.CustomFixed;
            this.radioNone.Text = Common.Properties.Resources.None;
            fastReporterHaServices = ServiceRepository.FastReporterHaService;
            thresholdGridWavelengthIndependent.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            thresholdGridWavelengthDependent.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            thresholdGridWavelengthIndependent.IsReadOnly = false;
            thresholdGridWavelengthDependent.IsReadOnly = false;
            thresholdGridWavelengthIndependent.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
            thresholdGridWavelengthDependent.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
            // Reads the DPI-dependent settings of this control tree and applies them back, so the
            // page scales with the display.
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
            // Binds the combo box to the non-duplex polarity list until SetPolarityDataSource
            // picks a list for the actual selection.
            BuildPolarityValueList();
            ToolTip = new ToolTip();
            // The two dictionaries built next are derived from this array, so they must come after
            // it.
            standardThresholds = OpmFileProcessing.GetStandardThresholds(ServiceRepository.ApplicationSetting);
            FillDictionaryForNetworkApplicationStandard();
            FillDictionaryForCablingStandard();
        }

        /// <summary>
        /// One tooltip shared by the two MouseHover handlers.
        /// </summary>
        private ToolTip ToolTip { get; }

        private RadioButtonCheck RadioButtonState { get; set; }

        /// <summary>
        /// Fixed identifier and fixed position (2) that identify this page among the result tab
        /// pages.
        /// </summary>
        public string TabPageId
        {
            get { return "OpmMfThresholdTabPage"; }
        }

        public int TabPagePosition
        {
            get { return 2; }
        }

        /// <summary>
        /// Starts true and is cleared at the end of each UpdateTabPage.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;

        /// <summary>
        /// Every helper reads the measurements field, so it is stored first. The list must not be
        /// empty, because InitTabPage reads its first element. SetRadioButtonState runs before
        /// EnabledDisableCustom so that the read-only state follows the newly detected radio
        /// button. The standard control is rebuilt before UpdateControlVisibility because that
        /// rebuild refreshes cablingStandardList, which decides whether the grids show.
        /// </summary>
        public void UpdateTabPage(List<IMeasurement> selectedMeasurements)
        {
            measurements = selectedMeasurements;
            InitTabPage();
            IsUpdateRequired = false;
            SetRadioButtonState();
            EnabledDisableCustom();

            // The standard selector control is needed only in the two standard modes; in other
            // modes the group box is hidden by UpdateControlVisibility.
            if (radioCablingStandard.Checked || radioNetworkApplicationStandard.Checked)
            {
                BuildMpoStandardsDictionary();
            }

            FillCablingGroupBoxValues();
            UpdateControlVisibility();
            EnableDisableGridBasedOnReferenceMethod();
        }

        /// <summary>
        /// All standard threshold entries known to the application, loaded once in the constructor.
        /// </summary>
        private readonly StandardThreshold[] standardThresholds;

        /// <summary>
        /// Keeps only the entries that have network application thresholds. Each name is turned
        /// into one description text; for example, entries under one name with fiber types "A" and
        /// "B" at 850 and 1300 give "A, B", a line break, then "850, 1300 nm".
        /// </summary>
        private void FillDictionaryForNetworkApplicationStandard()
        {
            networkStandardsDictionaryForMpoThresholds.Clear();
            networkStandardsDictionaryForMpoThresholds = GetStandardsDictionary(
                standard => standard.NetworkAppThresholds != null
            ).ToDictionary(kvp => kvp.Key, kvp => CreateFiberTypeWavelengthString(kvp.Value.fiberTypes, kvp.Value.wavelengths));
        }

        /// <summary>
        /// Same as the network version, but keeps the entries that have cabling thresholds.
        /// </summary>
        private void FillDictionaryForCablingStandard()
        {
            cablingStandardsDictionaryForMpoThresholds.Clear();
            cablingStandardsDictionaryForMpoThresholds = GetStandardsDictionary(
                standard => standard.CablingThreshold != null
            ).ToDictionary(kvp => kvp.Key, kvp => CreateFiberTypeWavelengthString(kvp.Value.fiberTypes, kvp.Value.wavelengths));
        }

        /// <summary>
        /// Groups the filtered entries by Name, because one standard can appear once per fiber
        /// type. Fiber types and wavelength texts are collected without duplicates, in the order
        /// they are first seen.
        /// </summary>
        private Dictionary<string, (List<string> fiberTypes, List<string> wavelengths)> GetStandardsDictionary(
            Func<StandardThreshold, bool> filter
        )
        {
            Dictionary<string, (List<string> fiberTypes, List<string> wavelengths)> dictionary = new();
            foreach (StandardThreshold standard in standardThresholds.Where(filter))
            {
                if (!dictionary.ContainsKey(standard.Name))
                {
                    dictionary.Add(standard.Name, (new List<string>(), new List<string>()));
                }

                (List<string> fiberTypes, List<string> wavelengths) = dictionary[standard.Name];
                if (!fiberTypes.Contains(standard.FiberType))
                {
                    fiberTypes.Add(standard.FiberType);
                }

                foreach (string wavelength in GetWavelengths(standard))
                {
                    if (!wavelengths.Contains(wavelength))
                    {
                        wavelengths.Add(wavelength);
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Cabling thresholds are used when present, even if network thresholds also exist. Each
        /// wavelength text is cut at its first space, so "1310 nm" gives "1310".
        /// </summary>
        private static IEnumerable<string> GetWavelengths(StandardThreshold standardThreshold)
        {
            if (standardThreshold.CablingThreshold != null)
            {
                return standardThreshold.CablingThreshold.Select(
                    cablingThreshold => cablingThreshold.Wavelength.Formatted.Length.Split(' ')[0]
                );
            }

            if (standardThreshold.NetworkAppThresholds != null)
            {
                return standardThreshold.NetworkAppThresholds.Select(
                    networkAppThreshold => networkAppThreshold.Wavelength.Formatted.Length.Split(' ')[0]
                );
            }

            // An entry with neither kind of threshold adds no wavelengths.
            return new List<string> { };
        }

        /// <summary>
        /// Joins with ", " and puts the wavelengths on a second line with one " nm" at the end, for
        /// example "A, B" then "850, 1300 nm".
        /// </summary>
        private static string CreateFiberTypeWavelengthString(List<string> fiberTypes, List<string> wavelength)
        {
            return
                $"{string.Join(", ", fiberTypes)}{Environment.NewLine}{string.Join(", ", wavelength)} nm";
        }

        /// <summary>
        /// The old selector control is disposed before Controls.Clear, because clearing a
        /// collection in WinForms only detaches its controls. The network dictionary is used when
        /// the network radio is checked; in every other case the cabling dictionary is used.
        /// mpoFiberTypesList must be refreshed before GetDefaultStandardName, which reads it.
        /// </summary>
        private void BuildMpoStandardsDictionary()
        {
            foreach (Control control in groupBoxMpoStandard.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }

            groupBoxMpoStandard.Controls.Clear();

            Dictionary<string, string> standardsDictionaryForMpoThresholds =
                radioNetworkApplicationStandard.Checked ? networkStandardsDictionaryForMpoThresholds :
                cablingStandardsDictionaryForMpoThresholds;

            mpoFiberTypesList = GetFiberType();
            cablingStandardList = GetMpoStandardName();

            CertificationStandard certificationStandard = new CertificationStandard(standardsDictionaryForMpoThresholds, cablingStandardList, mpoFiberTypesList, radioNetworkApplicationStandard.Checked);
            defaultStandard = GetDefaultStandardName(standardsDictionaryForMpoThresholds);
            // When the user changes the standard in the control, SetGridVisibility re-reads the
            // measurements and rebuilds this page.
            certificationStandard.DelegateHandler += SetGridVisibility;
            certificationStandard.Location = new Point(2, 15);
            certificationStandard.Size = new Size(228, 220);
            certificationStandard.Parent = groupBoxMpoStandard;
            certificationStandard.BringToFront();
            groupBoxMpoStandard.Controls.Add(certificationStandard);
            // In standard mode the grids become read-only, so the values of a standard are shown
            // but cannot be edited.
            DisableGridForMpoStandard();
        }

        /// <summary>
        /// Goes through the dictionary in its enumeration order and, for each entry, through the
        /// fiber types. It returns the first key whose description contains any fiber type text.
        /// For example, with fiber types ["B"] and entries X:"A…" and Y:"A, B…", it returns Y. If
        /// nothing matches it returns an empty string.
        /// </summary>
        private string GetDefaultStandardName(Dictionary<string, string> standardsDictionaryForMpoThresholds)
        {
            foreach (var standardKeyValuePair in standardsDictionaryForMpoThresholds
                         .SelectMany(standardKeyValuePair => mpoFiberTypesList, (standardKeyValuePair, fiberType) =>
                             new { standardKeyValuePair, fiberType })
                         .Where(a => a.standardKeyValuePair.Value.Contains(a.fiberType))
                         .Select(a => a.standardKeyValuePair))
            {
                return standardKeyValuePair.Key;
            }

            return string.Empty;
        }

        /// <summary>
        /// Callback from the standard selector control. The name and fiber-type lists are read
        /// again from the measurements before the visibility check uses them. The final InitTabPage
        /// reloads the grids from the measurements' current thresholds.
        /// </summary>
        private void SetGridVisibility()
        {
            cablingStandardList.Clear();
            cablingStandardList = GetMpoStandardName();
            mpoFiberTypesList.Clear();
            mpoFiberTypesList = GetFiberType();
            UpdateControlVisibility();
            EnableDisableGridBasedOnReferenceMethod();
            RefreshOtherWindows();
            InitTabPage();
        }

        /// <summary>
        /// Grids are read-only exactly when a standard radio is checked.
        /// </summary>
        private void DisableGridForMpoStandard()
        {
            thresholdGridWavelengthDependent.IsReadOnly = radioCablingStandard.Checked || radioNetworkApplicationStandard.Checked;
            thresholdGridWavelengthIndependent.IsReadOnly = radioCablingStandard.Checked || radioNetworkApplicationStandard.Checked;
        }

        /// <summary>
        /// The casts are direct, so every measurement must carry an OpticalMeasurement whose
        /// Measurement is an OpmResult. One name is kept per measurement whose set has cabling or
        /// network thresholds, duplicates included. If none is found, a single built-in default
        /// name is returned: ISO/IEC for cabling, otherwise 40GBase-SR4.
        /// </summary>
        private List<string> GetMpoStandardName()
        {
            List<string> getStandardName =
                (measurements.Select(measurement => (OpticalMeasurement)measurement.MeasurementReaderObject)
                    .Select(opticalMeasurement => ((PdfResult)opticalMeasurement.Measurement).OpmResultData.ThresholdSet)
                    .Where(thresholdSet => thresholdSet != null &&
                                           (thresholdSet.CablingThresholds != null || thresholdSet.NetworkAppThresholds != null))
                    .Select(thresholdSet => thresholdSet.Name)).ToList();

            getStandardName = getStandardName.Count == 0
                ? new List<string> { radioCablingStandard.Checked
                    ? Common.Properties.Resources.CertificationStandardISO_IEC
                    : Common.Properties.Resources.NetworkStandard_40GBase_SR4 }
                : getStandardName;
            return getStandardName;
        }

        /// <summary>
        /// Uses safe casts, so a measurement without optical data passes null to GetFiberType. A
        /// measurement with no fiber type gives an empty string, because a Nullable without a value
        /// formats as empty.
        /// </summary>
        private List<string> GetFiberType()
        {
            var getFiberType = measurements
                .Select(measurement => measurement.MeasurementReaderObject as OpticalMeasurement)
                .Select(opticalMeasurement =>
                    OpmLossThresholdInformation.GetFiberType(opticalMeasurement?.Measurement as PdfResult))
                .Select(fiber => fiber.ToString())
                .ToList();

            return getFiberType;
        }

        /// <summary>
        /// The checks run in this order and the first one that matches wins. For example, if every
        /// set has both dynamic and cabling thresholds, Custom Dynamic is chosen. A null set fails
        /// every check after the first, so a mix of null and non-null sets ends in
        /// MultipleThresholds. Custom Fixed also accepts sets that hold only length thresholds. An
        /// empty list satisfies TrueForAll, so it selects None.
        /// </summary>
        private void SetRadioButtonState()
        {
            List<ComThresholdSet> opticalMeasurements = measurements.Select(measurement => measurement
                    .MeasurementReaderObject as OpticalMeasurement).Select(d => (PdfResult)d?.Measurement)
                .Select(optical => optical?.OpmResultData.ThresholdSet).ToList();
            if (opticalMeasurements.TrueForAll(a => a == null))
            {
                radioNone.Checked = true;
                RadioButtonState = RadioButtonCheck.None;
            }
            else if (opticalMeasurements.TrueForAll(a => a?.DynamicLinkThresholds != null))
            {
                radioCustomDynamic.Checked = true;
                RadioButtonState = RadioButtonCheck.CustomDynamic;
            }
            else if (opticalMeasurements.TrueForAll(a => a?.CablingThresholds != null))
            {
                radioCablingStandard.Checked = true;
                RadioButtonState = RadioButtonCheck.Cabling;
            }
            else if (opticalMeasurements.TrueForAll(a => a?.NetworkAppThresholds != null))
            {
                radioNetworkApplicationStandard.Checked = true;
                RadioButtonState = RadioButtonCheck.NetworkApplication;
            }
            else if (opticalMeasurements.TrueForAll(a => a?.OpmThresholds != null) ||
                     opticalMeasurements.TrueForAll(a =>
                         a != null && a.LengthThresholds != null && a.CablingThresholds == null &&
                         a.DynamicLinkThresholds == null && a.NetworkAppThresholds == null))
            {
                radioCustomFixed.Checked = true;
                RadioButtonState = RadioButtonCheck.CustomFixed;
            }
            else
            {
                // When no single kind covers every measurement, all five radio buttons are
                // unchecked.
                radioNone.Checked = radioCustomFixed.Checked = radioCustomDynamic.Checked
                    = radioCablingStandard.Checked = radioNetworkApplicationStandard.Checked = false;
                RadioButtonState = RadioButtonCheck.MultipleThresholds;
            }
        }

        /// <summary>
        /// The row layout button is disabled as soon as any measurement is duplex.
        /// </summary>
        private void FillCablingGroupBoxValues()
        {
            DisplayPolarityValue(measurements);
            fibersNotEvaluatedValue.Text = OpmFileProcessing.DisplayFibersNotEvaluatedValue(measurements);
            btnSelect.Enabled = !measurements.Any(OpmFileProcessing.IsDuplexMeasurement);
        }

        /// <summary>
        /// Both lists start with the unspecified entry.
        /// </summary>
        private void BuildPolarityValueList()
        {
            polarityTypes = new List<string>
            {
                ApplicationResource.Unspecified,
                ApplicationResource.PolarityTypeA,
                ApplicationResource.PolarityTypeB,
                ApplicationResource.PolarityTypeC,
                ApplicationResource.PolarityNorrazoPnP
            };
            duplexPolarityTypes = new List<string>
            {
                ApplicationResource.Unspecified,
                ApplicationResource.DuplexPolarityTypeAA,
                ApplicationResource.DuplexPolarityTypeAB
            };
            polarityValue.DataSource = polarityTypes;
        }

        /// <summary>
        /// Editing is turned off when the feature mode is 0 and the measurement window has more
        /// than one measurement selected. Otherwise the independent grid is editable, and the
        /// dependent grid is editable only when batch processing is supported. The items are
        /// cloned, so the grids work on copies, and edits reach the measurements only through the
        /// ThresholdItemChanged handlers.
        /// </summary>
        private void InitTabPage()
        {
            if (ServiceRepository.FeatureController.Mode == 0 &&
                ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
            {
                thresholdGridWavelengthDependent.AllowEdit = false;
                thresholdGridWavelengthIndependent.AllowEdit = false;
            }
            else
            {
                thresholdGridWavelengthDependent.AllowEdit = OltsProjectPropertiesSetting.IsBatchProcessingSupported();
                thresholdGridWavelengthIndependent.AllowEdit = true;
            }

            // Throws on an empty list; a null first element leaves the label empty.
            lblMeasurementType.Text = measurements[0]?.MeasurementType;
            waveLengthDependentThresholdsDictionary.Clear();
            waveLengthIndependentLinkThresholds.Clear();
            measurementThresholds.Clear();
            fixedThresholds.Clear();
            dynamicThresholds.Clear();
            certificationApplied = new HashSet<bool>();

            foreach (IMeasurement selectedMeasurement in measurements)
            {
                if (selectedMeasurement is OpmLossMeasurement || selectedMeasurement is OpmLossBidirMeasurement)
                {
                    certificationApplied.Add(false);
                }

                foreach (ThresholdItem item in selectedMeasurement.MeasurementThresholds)
                {
                    measurementThresholds.Add(item.Clone());
                }
            }

            FillWavelengthBox();
            // Removing the handler before adding it keeps exactly one subscription over repeated
            // calls. Subscribing before SelectAll means any WavelengthChanged that the selection
            // raises fills the grids.
            sortedList.WavelengthChanged -= SortedList_WavelengthChanged;
            sortedList.WavelengthChanged += SortedList_WavelengthChanged;
            sortedList.SelectAll();
            SetPredefinedButtonState(certificationApplied);
            EnabledDisableCustom();
        }

        private void SortedList_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
        {
            SetThresholdAsPerWaveLength();
        }

        /// <summary>
        /// Measures DisplayName, or Name when DisplayName is empty, in the page font and keeps the
        /// widest value. A grid with no items gets a width of 0 × factor + 30 = 30.
        /// </summary>
        private void SetThresholdGridTitleColumnWidth(ThresholdGrid grid)
        {
            int maxstringLength = 0;

            if (grid.ThresholdItems != null)
            {
                foreach (ThresholdItem item in grid.ThresholdItems)
                {
                    int stringlength =
                        TextRenderer.MeasureText(string.IsNullOrEmpty(item.DisplayName)
                            ? item.Name
                            : item.DisplayName, Font).Width;
                    if (stringlength > maxstringLength)
                    {
                        maxstringLength = stringlength;
                    }
                }
            }

            // The widest label is scaled by the DPI factor, plus 30 pixels of padding. For example,
            // 120 px at a factor of 1.5 becomes 180 + 30 = 210.
            maxstringLength = (int)(maxstringLength * DpiSetter.DpiFactor) + 30;
            grid.SetColumnWidth(0, maxstringLength);
        }

        /// <summary>
        /// Measures only Name, unlike SetThresholdGridTitleColumnWidth. Returns 0 when the grid has
        /// no items. The Graphics object is disposed at the end of the method. Convert.ToInt32
        /// throws if the ExtraColumnWidth resource is not a whole number.
        /// </summary>
        private int GetThresholdsItemsWidthForWavelengthDependent()
        {
            string stringVal;
            using Graphics graph = thresholdGridWavelengthDependent.CreateGraphics();
            int stringlength = 0;
            if (thresholdGridWavelengthDependent.ThresholdItems == null)
            {
                return stringlength;
            }

            foreach (ThresholdItem item in thresholdGridWavelengthDependent.ThresholdItems)
            {
                stringVal = item.Name;
                if (thresholdGridWavelengthDependent != null)
                {
                    int extraColumnWidth = Convert.ToInt32(Resource.ExtraColumnWidth);
                    // The largest item's width is kept. Width times the DPI factor plus the
                    // resource padding.
                    stringlength = Math.Max(stringlength, (int)(graph.MeasureString(stringVal, Font).Width *
                                   DpiSetter.DpiFactor) + extraColumnWidth);
                }
            }

            return stringlength;
        }

        /// <summary>
        /// Enabled only for the set {true}. An empty set, {false} or {true, false} all disable the
        /// button.
        /// </summary>
        private void SetPredefinedButtonState(HashSet<bool> selection)
        {
            if (selection.Count == 1 && selection.Contains(true))
            {
                btnSelectStandards.Enabled = true;
            }
            else
            {
                btnSelectStandards.Enabled = false;
            }
        }

        /// <summary>
        /// The SortedDictionary gives ascending wavelength order, so the list shows for example 850
        /// before 1300. Building it also refills both wavelength dictionaries as a side effect.
        /// </summary>
        private void FillWavelengthBox()
        {
            SortedDictionary<double, string> sortedWavelengthDictionary = GetWavelengthDictionary();
            WavelengthDataTable wavelengthDataTable = new WavelengthDataTable();
            foreach (KeyValuePair<double, string> item in sortedWavelengthDictionary)
            {
                wavelengthDataTable.AddWavelength(item.Key, item.Value);
            }

            sortedList.DataSource = wavelengthDataTable;
        }

        /// <summary>
        /// Splits measurementThresholds by wavelength and clears both targets first so repeated
        /// calls do not duplicate items. A positive wavelength gets a display text of the value
        /// plus " nm" (850 gives "850 nm") and collects every item at that value. For example,
        /// Maximum Link Loss at 1310 from two measurements gives one key 1310 holding two items.
        /// Null, zero or negative wavelengths go to the independent list.
        /// </summary>
        private SortedDictionary<double, string> GetWavelengthDictionary()
        {
            waveLengthDependentThresholdsDictionary.Clear();
            waveLengthIndependentLinkThresholds.Clear();
            SortedDictionary<double, string> wavelengthDictionary = new SortedDictionary<double, string>();
            foreach (ThresholdItem item in measurementThresholds)
            {
                if (item.WaveLength != null && item.WaveLength > 0)
                {
                    string wavelength = item.WaveLength.Value.ToString(CultureInfo.InvariantCulture).Contains("nm")
                        ? item.WaveLength.Value.ToString(CultureInfo.InvariantCulture)
                        : item.WaveLength.Value.ToString() + " nm";

                    if (!wavelengthDictionary.ContainsKey(item.WaveLength.Value))
                    {
                        wavelengthDictionary.Add(item.WaveLength.Value, wavelength);
                        List<ThresholdItem> thresholdItems = new List<ThresholdItem> { item };
                        waveLengthDependentThresholdsDictionary.Add(item.WaveLength.Value, thresholdItems);
                    }
                    else
                    {
                        if (waveLengthDependentThresholdsDictionary.ContainsKey(item.WaveLength.Value))
                        {
                            waveLengthDependentThresholdsDictionary[item.WaveLength.Value].Add(item);
                        }
                        else
                        {
                            List<ThresholdItem> thresholdItems = new List<ThresholdItem> { item };
                            waveLengthDependentThresholdsDictionary.Add(item.WaveLength.Value, thresholdItems);
                        }
                    }
                }
                else
                {
                    waveLengthIndependentLinkThresholds.Add(item);
                }
            }

            return wavelengthDictionary;
        }

        /// <summary>
        /// Returns without changes when the list has no selection collection. The group title
        /// depends on the selection: all selected, several selected, or a single wavelength written
        /// as "1310 nm". The grid's SelectedWavelengths is given the same list as the sorted list.
        /// </summary>
        private void SetThresholdAsPerWaveLength()
        {
            if (sortedList.SelectedItems == null)
            {
                return;
            }

            thresholdGridWavelengthDependent.SelectedWavelengths = sortedList.SelectedItems;

            dynamicThresholds.Clear();
            fixedThresholds.Clear();

            if (sortedList.IsAllOptionSelected)
            {
                gbThresholdsByWavelength.Text = Common.Properties.Resources.ThresholdForAllSelected;
            }
            else if (sortedList.SelectedItems.Count > 1)
            {
                gbThresholdsByWavelength.Text = Common.Properties.Resources.ThresholdForSelected;
            }
            else if (sortedList.SelectedItems.Count > 0)
            {
                double selectedWavelength = sortedList.SelectedItems[0];
                gbThresholdsByWavelength.Text = string.Format(Resource.ThresholdGridTitle,
                    selectedWavelength + " nm");
            }

            // Only items with these six names are shown in the dependent grid; items with other
            // names at a selected wavelength are left out.
            HashSet<string> thresholdNamesForWavelengthDependentThresholds =
                new HashSet<string>
                {
                    Resource.MaximumLinkLoss,
                    Resource.MinimumLinkLoss,
                    Resource.FiberAttenuation,
                    Common.Properties.Resources.MaxDynamicLoss,
                    Resource.MinimumLoss,
                    Resource.MaximumLoss
                };

            // Pairs each selected wavelength with every dictionary entry and keeps only the entry
            // with the same key, then keeps items with the listed names. A selected wavelength
            // without an entry adds nothing, and the order follows the selection order.
            foreach (ThresholdItem thresholdItem in
                     sortedList.SelectedItems.SelectMany(item => waveLengthDependentThresholdsDictionary,
                         (item, keys) => new { item, keys }).Where(a => a.keys.Key == a.item)
                         .SelectMany(a => a.keys.Value, (a, thresholdItem) => new { a, thresholdItem }).Where(a =>
                             thresholdNamesForWavelengthDependentThresholds.Contains(a.thresholdItem.Name))
                         .Select(a => a.thresholdItem))
            {
                fixedThresholds.Add(thresholdItem);
            }

            // Only these nine names appear in the independent grid; other wavelength-independent
            // items are not shown.
            HashSet<string> linkThresholdNames =
                new HashSet<string>
                {
                    Resource.MaximumLinkLength,
                    Resource.MinimumLinkLength,
                    Resource.ConnectorLoss,
                    Resource.SpliceLoss,
                    Resource.Connector_First,
                    Resource.Connector_Last,
                    Resource.MAXIMUM_LINK_ORL,
                    Resource.TestCordToFut,
                    Resource.TestCordToTestCord
                };

            foreach (ThresholdItem item in waveLengthIndependentLinkThresholds)
            {
                if (linkThresholdNames.Contains(item.Name))
                {
                    dynamicThresholds.Add(item);
                }
            }

            // Each grid is bound first and then sized, because the width is measured from the
            // bound items.
            thresholdGridWavelengthDependent.ThresholdItems = fixedThresholds;
            SetThresholdGridTitleColumnWidth(thresholdGridWavelengthDependent);
            thresholdGridWavelengthIndependent.ThresholdItems = dynamicThresholds;
            SetThresholdGridTitleColumnWidth(thresholdGridWavelengthIndependent);
        }

        /// <summary>
        /// Used by the default settings handler to size the independent grid after a reset.
        /// </summary>
        private int GetThresholdsItemsWidthForWavelengthIndependent()
        {
            string stringVal;
            using Graphics graph = thresholdGridWavelengthIndependent.CreateGraphics();

            int stringlength = 0;
            if (thresholdGridWavelengthIndependent.ThresholdItems == null)
            {
                return stringlength;
            }

            foreach (ThresholdItem item in thresholdGridWavelengthIndependent.ThresholdItems)
            {
                stringVal = item.Name;
                if (thresholdGridWavelengthIndependent != null)
                {
                    // Same calculation as the dependent grid: the largest item's width, with a
                    // fixed padding of 45.
                    stringlength = Math.Max(stringlength, (int)(graph.MeasureString(stringVal, Font).Width * DpiSetter.DpiFactor) + 45);
                }
            }

            return stringlength;
        }

        /// <summary>
        /// The wavelength list shows only in the two custom modes, and the grid panels show in all
        /// four modes except None. In standard modes the panels move right to x = 260 to make room
        /// for the standard group box; in custom modes they sit at x = 130. In None mode no
        /// position is changed.
        /// </summary>
        private void UpdateControlVisibility()
        {
            btnDefaultSettings.BringToFront();
            displayLabel.BringToFront();
            btnSelect.BringToFront();

            gbWavelength.Visible = radioCustomFixed.Checked || radioCustomDynamic.Checked;
            pnlWavelengthDependent.Visible = radioCustomFixed.Checked || radioCustomDynamic.Checked ||
                                             radioCablingStandard.Checked || radioNetworkApplicationStandard.Checked;
            pnlWavelengthIndependent.Visible = radioCustomFixed.Checked || radioCustomDynamic.Checked ||
                                               radioCablingStandard.Checked || radioNetworkApplicationStandard.Checked;

            groupBoxMpoStandard.Visible = radioCablingStandard.Checked || radioNetworkApplicationStandard.Checked;
            btnDefaultSettings.Visible = radioCustomDynamic.Checked || radioCustomFixed.Checked;

            if (radioCablingStandard.Checked || radioNetworkApplicationStandard.Checked)
            {
                this.groupBoxMpoStandard.Size = new Size(235, 247);
                this.pnlWavelengthDependent.Location = new Point(260, 60);
                this.pnlWavelengthIndependent.Location = new Point(260, 153);
            }
            else if (radioCustomDynamic.Checked || radioCustomFixed.Checked)
            {
                this.pnlWavelengthDependent.Location = new Point(130, 60);
                this.pnlWavelengthIndependent.Location = new Point(130, 153);
            }

            // Runs before the early return so the two standard radios are re-evaluated in every
            // mode.
            EnableDisableNetworkApplicationStandardRadioButton();

            if (!(radioCablingStandard.Checked || radioNetworkApplicationStandard.Checked))
            {
                return;
            }

            // With names ["A", "A"] the grids show; with ["A", "B"] they are hidden, because one
            // grid cannot show two standards.
            if (cablingStandardList.Distinct().Count() != 1)
            {
                pnlWavelengthDependent.Visible = false;
                pnlWavelengthIndependent.Visible = false;
                return;
            }

            pnlWavelengthDependent.Visible = true;
            pnlWavelengthIndependent.Visible = true;
        }

        /// <summary>
        /// Returns an empty string when the reader object is not an OpticalMeasurement, when its
        /// Measurement is not an OpmResult, or when there are no expected connectors.
        /// </summary>
        private static string GetPolarityDisplayValue(IMeasurement measurement)
        {
            OpmResult opmResult;
            if (!(measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement) ||
                !((opmResult = opticalMeasurement.Measurement as OpmResult)?.OpmResultData.Connectors.ExpectedConnectors !=
                  null))
            {
                return string.Empty;
            }

            return OpmFileProcessing.ConvertPolarityToString(opmResult.OpmResultData.Connectors.ExpectedConnectors.PolarityType);
        }

        private void DisplayPolarityValue(List<IMeasurement> selectedMeasurements)
        {
            SetPolarityDataSource(selectedMeasurements);
            displayLabel.Text = GetPolarityDisplayValueForMultipleMeasurements(selectedMeasurements);
        }

        /// <summary>
        /// Skips empty values and joins the rest with ";". A value is skipped when it already
        /// appears in the joined text, so "A", "B", "A" gives "A;B". This is a substring test, so a
        /// value contained in an earlier one is also skipped.
        /// </summary>
        private static string GetPolarityDisplayValueForMultipleMeasurements(List<IMeasurement> selectedMeasurements)
        {
            string polarityDisplayValue = string.Empty;
            foreach (string polarityDisplay in selectedMeasurements.Select(GetPolarityDisplayValue)
                         .Where(polarityDisplay => !string.IsNullOrEmpty(polarityDisplay)))
            {
                if (string.IsNullOrEmpty(polarityDisplayValue))
                {
                    polarityDisplayValue = polarityDisplay;
                }
                else if (!polarityDisplayValue.Contains(polarityDisplay))
                {
                    polarityDisplayValue = polarityDisplayValue + ";" + polarityDisplay;
                }
            }

            return polarityDisplayValue;
        }

        /// <summary>
        /// The change handler is removed while the DataSource is swapped, so rebinding does not
        /// write a polarity to the measurements. The click handler is removed before it is added,
        /// so it is never attached twice. When duplex and non-duplex measurements are mixed, the
        /// combo box is disabled, the label no longer opens it, and the previous list stays bound.
        /// </summary>
        private void SetPolarityDataSource(List<IMeasurement> selectedMeasurements)
        {
            polarityValue.SelectedIndexChanged -= polarityValue_SelectedIndexChanged;
            displayLabel.Click -= displayLabel_Click;
            displayLabel.Click += displayLabel_Click;

            polarityValue.Enabled = true;
            if (selectedMeasurements.All(OpmFileProcessing.IsDuplexMeasurement))
            {
                polarityValue.DataSource = duplexPolarityTypes;
            }
            else if (selectedMeasurements.Any(OpmFileProcessing.IsDuplexMeasurement))
            {
                polarityValue.Enabled = false;
                displayLabel.Click -= displayLabel_Click;
            }
            else
            {
                polarityValue.DataSource = polarityTypes;
            }

            polarityValue.SelectedIndexChanged += polarityValue_SelectedIndexChanged;
        }

        /// <summary>
        /// The list is cleared first and is filled only when every measurement is an
        /// OltsxMeasurement.
        /// </summary>
        private void FillPredefinedStandards()
        {
            lstBoxStandards.Items.Clear();
            if (!measurements.All(m => m is OltsxMeasurement))
            {
                return;
            }

            Dictionary<string, string> standards = thresholdInfo.GetConfigurationList(measurements);
            lstBoxStandards.Items.AddRange(standards.Values.ToArray());
        }

        /// <summary>
        /// Returns the standard keys that every measurement has. For example, {S1, S2} and {S2, S3}
        /// give {S2}. If any measurement gives a null or empty dictionary, the result is empty;
        /// this includes a measurement that is not an OltsxMeasurement, which is passed as null.
        /// </summary>
        private List<string> GetPredefinedStandardList()
        {
            List<string> metamaxStandardList = new List<string>();
            bool firstTimeAdding = true;
            foreach (Dictionary<string, string> dic in measurements
                         .Select(item => thresholdInfoGenerator.GetConfigurationList(
                             item as OltsxMeasurement)))
            {
                if (dic == null || dic.Count == 0)
                {
                    metamaxStandardList.Clear();
                    break;
                }

                if (firstTimeAdding)
                {
                    metamaxStandardList.AddRange(dic.Keys);
                }
                else
                {
                    foreach (string item in metamaxStandardList.Except(dic.Keys).ToList())
                    {
                        metamaxStandardList.Remove(item);
                    }
                }

                // The flag switches after the first dictionary, so later dictionaries only remove
                // keys.
                if (firstTimeAdding)
                {
                    firstTimeAdding = false;
                }
            }

            return metamaxStandardList;
        }

        /// <summary>
        /// Does nothing unless the basic-mode check allows the operation for the current selection
        /// size. Standards present on every measurement are marked as applied before the dialog
        /// opens. Standards are applied through the ApplyThreshold event while the dialog is open.
        /// Only after OK are the list refreshed and the page reloaded from the window's selection.
        /// </summary>
        private void btnEditStandards_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1))
            {
                return;
            }

            StandardInfoDetails standardInfoDetails = new StandardInfoDetails();
            thresholdInfoGenerator.BuildPredefinedStandardsInfo(measurements,
                standardInfoDetails.Standards, standardInfoDetails.CommitteeExampleSummary);
            List<string> predefinedStandardList = GetPredefinedStandardList();
            foreach (StandardInfo info in standardInfoDetails.Standards)
            {
                info.Applied = predefinedStandardList.Contains(info.StandardKey);
            }

            using PredifinedThresholdsDialog dialog = new PredifinedThresholdsDialog(standardInfoDetails, false);
            dialog.ApplyThreshold += PredefinedThresholdsDialog_ApplyThreshold;
            dialog.ShowThresholdsDetailsDialog += PredefinedThresholdsDialog_ShowThresholdsDetailsDialog;
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            FillPredefinedStandards();
            UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
        }

        /// <summary>
        /// Opens the details dialog for one standard, modal to this page, against the current
        /// measurements.
        /// </summary>
        private void PredefinedThresholdsDialog_ShowThresholdsDetailsDialog(StandardInfo info)
        {
            using ThresholdsDetailsDialog thresholdsDetailsDialog = new ThresholdsDetailsDialog(info, measurements);
            thresholdsDetailsDialog.ShowDialog(this);
        }

        /// <summary>
        /// A null or empty list is ignored. When the call does not come from the OK button, the tab
        /// page registered as "iOltsThresholdTabPage" is updated at once. The cast to that type is
        /// direct, and a missing page is skipped.
        /// </summary>
        private void PredefinedThresholdsDialog_ApplyThreshold(List<StandardInfo> standards, bool isOkButtonClicked)
        {
            if (standards == null || standards.Count <= 0)
            {
                return;
            }

            thresholdInfoGenerator.ApplyStandards(measurements, standards);

            if (isOkButtonClicked)
            {
                return;
            }

            var opmMfTablePage = (iOltsThresholdsTabPage)ServiceRepository.FastReporterHaService
                .GetService<IResultWindowServices>().GetTabPage("iOltsThresholdTabPage");
            opmMfTablePage?.UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
        }

        /// <summary>
        /// The wavelength selection is saved first, because UpdateThresholdItems reloads the page
        /// and InitTabPage selects all wavelengths; the saved selection is restored afterwards.
        /// Each changed item is applied to each optical measurement. The finally block closes the
        /// activity bar even if an update throws.
        /// </summary>
        private void ModifyThresholds(ThresholdItemChangedEventArgs e)
        {
            int maxStringLength = GetThresholdsItemsWidthForWavelengthDependent();
            thresholdGridWavelengthDependent.SetColumnWidth(0, maxStringLength);
            List<double> selecteditems = sortedList.SelectedItems;
            ActivityBar activityBar = null;
            if (measurements.Count >= TO_DISPLAY_ACTIVITY_BAR)
            {
                activityBar = new ActivityBar(Resource.ActivityBarMsg);
            }

            try
            {
                foreach (ThresholdItem thresholdItem in e.ThresholdItems)
                {
                    foreach (IMeasurement measurement in measurements)
                    {
                        if (measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement)
                        {
                            ModifyOpmThresholds(e, opticalMeasurement, thresholdItem, measurement);
                        }
                    }
                }

                UpdateThresholdItems();
                RefreshOtherWindows();
                sortedList.SelectedItems = selecteditems;
            }
            finally
            {
                CloseActivityBar(activityBar);
            }

            EnableDisableGridBasedOnReferenceMethod();
        }

        /// <summary>
        /// Measurements without OpmResult data are skipped, and a missing ThresholdSet is created
        /// first. The item's name decides what is updated: length limits, link-loss limits, or
        /// dynamic link values for connectors, splices and fiber attenuation. A name that matches
        /// none of these changes nothing.
        /// </summary>
        private static void ModifyOpmThresholds(ThresholdItemChangedEventArgs e, OpticalMeasurement opticalMeasurement,
            ThresholdItem thresholdItem, IMeasurement measurement)
        {
            OpmResultData opmResultData = (opticalMeasurement.Measurement as PdfResult)?.OpmResultData;
            if (opmResultData == null)
            {
                return;
            }

            opmResultData.ThresholdSet ??= new ComThresholdSet();

            if (thresholdItem.Name.Equals(Resource.MinimumLinkLength) || thresholdItem.Name.Equals(Resource.MaximumLinkLength))
            {
                OpmLossThresholdInformation.ModifyOpmLengthThresholds(e, opmResultData.ThresholdSet, thresholdItem);
            }

            if (thresholdItem.Name.Equals(Resource.MinimumLinkLoss) || thresholdItem.Name.Equals(Resource.MaximumLinkLoss))
            {
                OpmPpm1ThresholdInformation.UpdateOpmPpm1Thresholds(e, thresholdItem, measurement,
                    out _, opmResultData.ThresholdSet);
            }

            if (thresholdItem.Name.Equals(Resource.Connector_Last) || thresholdItem.Name.Equals(Resource.Connector_First)
                                                                   || thresholdItem.Name.Equals(Resource.ConnectorLoss)
                                                                   || thresholdItem.Name.Equals(Resource.SpliceLoss)
                                                                   || thresholdItem.Name.Equals(Resource.FiberAttenuation))
            {
                OpmLossThresholdInformation.ModifyDynamicLinkThresholds(e, opmResultData.ThresholdSet, thresholdItem);
            }
        }

        /// <summary>
        /// Other windows are refreshed only when every measurement is an OpmLossMeasurement.
        /// </summary>
        private void RefreshOtherWindows()
        {
            if (measurements.All(m => m is OpmLossMeasurement))
            {
                RefreshOtherWindowsForOpmLossMeasurement();
            }
        }

        /// <summary>
        /// Marks the table page for update and refreshes the file and measurement windows. It then
        /// recomputes SelectedOpmMeasurements from the window's selection. The tab text is taken
        /// from the first result, so that result must not be empty.
        /// </summary>
        private static void RefreshOtherWindowsForOpmLossMeasurement()
        {
            OltsTablePage opmMfTablePage = (OltsTablePage)fastReporterHaServices.GetService<IResultWindowServices>()
                .GetTabPage("TablePage");
            if (opmMfTablePage != null)
            {
                opmMfTablePage.IsUpdateRequired = true;
            }

            ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(ServiceRepository.FilesWindowServices
                .SelectedFiles);
            ServiceRepository.MeasurementWindowService.UpdateMeasurementWindowInfo(ServiceRepository
                .MeasurementWindowService.SelectedMeasurements);
            OpmFileProcessing.SelectedOpmMeasurements = OltsFileProcessing.GetOpmLossMfBidirMeasurement(
                ServiceRepository.MeasurementWindowService.SelectedMeasurements.ToList(), out _, true);
            opmMfTablePage?.SetTabPageText(OpmFileProcessing.SelectedOpmMeasurements[0].MeasurementType);
        }

        /// <summary>
        /// Marks each test file as modified and has each measurement rebuild its thresholds, then
        /// collects their own items, which are not clones. UpdateTabPage then reloads from the
        /// measurement window's selection, which clones the items again.
        /// </summary>
        private void UpdateThresholdItems()
        {
            measurementThresholds.Clear();
            Field field = new Field("Threshold", "Threshold");
            foreach (IMeasurement measurement in measurements)
            {
                measurement.TestFile.IsModified = true;
                measurement.UpdateMeasurements(field);
                foreach (ThresholdItem thresholdItem in measurement.MeasurementThresholds)
                {
                    measurementThresholds.Add(thresholdItem);
                }
            }

            UpdateWavelengthListBox();
            UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
        }

        /// <summary>
        /// Only refills the two wavelength dictionaries; the returned dictionary is discarded and
        /// the list box's data source is left unchanged.
        /// </summary>
        private void UpdateWavelengthListBox()
        {
            GetWavelengthDictionary();
        }

        /// <summary>
        /// Both grids take the same path, so each edit reaches every measurement through
        /// ModifyThresholds.
        /// </summary>
        private void thresholdGridWavelengthDependent_ThresholdItemChanged(object sender,
            ThresholdItemChangedEventArgs e)
        {
            ModifyThresholds(e);
        }

        private void thresholdGridWavelengthIndependent_ThresholdItemChanged(object sender,
            ThresholdItemChangedEventArgs e)
        {
            ModifyThresholds(e);
        }

        /// <summary>
        /// The bar is null when fewer than five measurements were updated.
        /// </summary>
        private static void CloseActivityBar(ActivityBar activityBar)
        {
            if (activityBar != null)
            {
                activityBar.Close();
                activityBar.Dispose();
            }
        }

        /// <summary>
        /// Does nothing unless the basic-mode check allows the operation. After both grids reset to
        /// their defaults, the columns are resized by Name, because the default items can have
        /// different widths.
        /// </summary>
        private void btnDefaultSettings_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1))
            {
                return;
            }


            thresholdGridWavelengthIndependent.SetToDefault();
            thresholdGridWavelengthDependent.SetToDefault();
            RefreshOtherWindows();

            int maxStringLength = GetThresholdsItemsWidthForWavelengthDependent();
            thresholdGridWavelengthDependent.SetColumnWidth(0, maxStringLength);

            maxStringLength = GetThresholdsItemsWidthForWavelengthIndependent();
            thresholdGridWavelengthIndependent.SetColumnWidth(0, maxStringLength);
            EnableDisableGridBasedOnReferenceMethod();
        }

        /// <summary>
        /// Keeps the wavelength group enabled and uses the same read-only rule as
        /// DisableGridForMpoStandard.
        /// </summary>
        private void EnabledDisableCustom()
        {
            gbWavelength.Enabled = true;
            thresholdGridWavelengthDependent.IsReadOnly = radioNetworkApplicationStandard.Checked || radioCablingStandard.Checked;
            thresholdGridWavelengthIndependent.IsReadOnly = radioNetworkApplicationStandard.Checked || radioCablingStandard.Checked;
        }

        /// <summary>
        /// In feature mode 0 with several measurements selected, an activation message is shown and
        /// no measurement is changed. Otherwise the chosen item is written as the "Polarity" field
        /// to every measurement selected in the window, not only to the stored list.
        /// </summary>
        private void polarityValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<IMeasurement> selectedMeasurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;
            if (fastReporterHaServices.GetService<FeatureController>().Mode == 0 && ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            displayLabel.Text = polarityValue.Text;
            Field field = new Field("Polarity", "Polarity", polarityValue.SelectedItem);
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                measurement.TestFile.IsModified = true;
                measurement.UpdateMeasurements(field);
            }

            RefreshOtherWindows();
        }

        /// <summary>
        /// The label stands in front of the combo box, so clicking it opens the drop-down.
        /// </summary>
        private void displayLabel_Click(object sender, EventArgs e)
        {
            polarityValue.DroppedDown = true;
        }

        /// <summary>
        /// Shows the full polarity text, which can hold several values joined by ";".
        /// </summary>
        private void displayLabel_MouseHover(object sender, EventArgs e)
        {
            ToolTip.SetToolTip(displayLabel, displayLabel.Text);
        }

        private void fibersNotEvaluatedValue_MouseHover(object sender, EventArgs e)
        {
            ToolTip.SetToolTip(fibersNotEvaluatedValue, fibersNotEvaluatedValue.Text);
        }

        /// <summary>
        /// Does nothing unless the basic-mode check allows the operation. The dialog starts from
        /// the current row layout of the selection. Only on OK is the chosen layout written as the
        /// "Rowlayout" field to each selected measurement. The label is updated after the dialog in
        /// every case.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1))
            {
                return;
            }

            Form parentForm = ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm;
            using (SelectFibers selectFibers =
                   new SelectFibers(OpmFileProcessing.GetRowLayoutValue(
                       ServiceRepository.MeasurementWindowService.SelectedMeasurements)))
            {
                selectFibers.ShowDialog(parentForm);
                if (selectFibers.DialogResult == DialogResult.OK)
                {
                    string rowLayoutValue = selectFibers.SelectedRowLayout;
                    List<IMeasurement> selectedMeasurements =
                        ServiceRepository.MeasurementWindowService.SelectedMeasurements;
                    Field treeViewField = new Field("Rowlayout", "Rowlayout", rowLayoutValue);
                    foreach (IMeasurement measurement in selectedMeasurements)
                    {
                        measurement.TestFile.IsModified = true;
                        measurement.UpdateMeasurements(treeViewField);
                    }

                    RefreshOtherWindows();
                }
            }

            fibersNotEvaluatedValue.Text =
                OpmFileProcessing.DisplayFibersNotEvaluatedValue(
                    ServiceRepository.MeasurementWindowService.SelectedMeasurements);
        }

        /// <summary>
        /// Each measurement's item list is cleared. For optical measurements, the dynamic, cabling
        /// and network thresholds are removed, while OpmThresholds and length thresholds stay. A
        /// helper then fills the custom fixed values. The state is set last, after the page has
        /// been rebuilt.
        /// </summary>
        private void RadioCustomFixed_Click(object sender, EventArgs e)
        {
            if (RadioButtonState.Equals(RadioButtonCheck.CustomFixed))
            {
                return;
            }

            foreach (IMeasurement measurement in measurements)
            {
                measurement.MeasurementThresholds.Clear();

                if (measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement)
                {
                    measurement.TestFile.IsModified = true;
                    PdfResult result = (PdfResult)opticalMeasurement.Measurement;
                    if (result.OpmResultData.ThresholdSet != null)
                    {
                        result.OpmResultData.ThresholdSet.DynamicLinkThresholds = null;
                        result.OpmResultData.ThresholdSet.CablingThresholds = null;
                        result.OpmResultData.ThresholdSet.NetworkAppThresholds = null;
                    }

                    OpmLossThresholdInformation.SetThresholdValueForOpmOnRadioButtonChange(opticalMeasurement, true);

                    Field field = new Field("Threshold", Common.Properties.Resources.Thresholds);
                    measurement.UpdateMeasurements(field);
                }
            }

            RefreshOtherWindows();
            InitTabPage();
            UpdateControlVisibility();
            RadioButtonState = RadioButtonCheck.CustomFixed;
        }

        /// <summary>
        /// The casts are direct, so each measurement must hold OpmResult data. The whole
        /// ThresholdSet is removed. InitTabPage is not called; the grids keep their items, but
        /// their panels are hidden by UpdateControlVisibility.
        /// </summary>
        private void RadioNone_Click(object sender, EventArgs e)
        {
            if (RadioButtonState.Equals(RadioButtonCheck.None))
            {
                return;
            }

            foreach (IMeasurement measurement in measurements)
            {
                measurement.TestFile.IsModified = true;
                measurement.MeasurementThresholds.Clear();
                ((PdfResult)((OpticalMeasurement)measurement.MeasurementReaderObject).Measurement).OpmResultData
                    .ThresholdSet = null;
                Field field = new Field("Threshold", Common.Properties.Resources.Thresholds);
                measurement.UpdateMeasurements(field);
            }

            RefreshOtherWindows();
            UpdateControlVisibility();
            RadioButtonState = RadioButtonCheck.None;
        }

        /// <summary>
        /// The radio is already checked when Click is raised, so this first
        /// BuildMpoStandardsDictionary uses the network dictionary and sets defaultStandard before
        /// the loop needs it. An existing set name is kept only when network thresholds are already
        /// present; otherwise the default standard name is used. Length thresholds are built before
        /// network thresholds.
        /// </summary>
        private void RadioNetworkApplicationStandard_Click(object sender, EventArgs e)
        {
            if (RadioButtonState.Equals(RadioButtonCheck.NetworkApplication))
            {
                return;
            }

            BuildMpoStandardsDictionary();

            foreach (IMeasurement measurement in measurements)
            {
                measurement.MeasurementThresholds.Clear();

                if (!(measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement))
                {
                    continue;
                }

                measurement.TestFile.IsModified = true;
                // Label text is the measurement ID display value followed by the file name.
                string labelText = measurement.MeasurementWindowInfo.MeasurementId.DisplayValue +
                                   measurement.TestFile.FileName;
                PdfResult result = (PdfResult)opticalMeasurement.Measurement;
                FiberType? fiberType = OpmFileProcessing.GetFiberType(result.OpmResultData);

                if (result.OpmResultData?.ThresholdSet != null)
                {
                    result.OpmResultData.ThresholdSet.DynamicLinkThresholds = null;
                    result.OpmResultData.ThresholdSet.CablingThresholds = null;
                    result.OpmResultData.ThresholdSet.OpmThresholds = null;
                }

                // Creates the set when the measurement has none, so the name and thresholds below
                // have a target.
                result.OpmResultData.ThresholdSet ??= new ComThresholdSet();

                if (result.OpmResultData.ThresholdSet.NetworkAppThresholds == null)
                {
                    result.OpmResultData.ThresholdSet.Name = defaultStandard;
                }

                OpmLossThresholdInformation.BuildLengthThresholds(opticalMeasurement, measurement.MeasurementThresholds,
                    labelText, true, result.OpmResultData.ThresholdSet.Name, fiberType, standardThresholds);
                OpmLossThresholdInformation.BuildNetworkApplicationThresholds(opticalMeasurement, labelText,
                    measurement.MeasurementThresholds, standardThresholds, fiberType, result.OpmResultData.ThresholdSet.Name);

                Field treeViewField = new Field("Threshold", Common.Properties.Resources.Thresholds);
                measurement.UpdateMeasurements(treeViewField);
            }

            RefreshOtherWindows();
            InitTabPage();
            // Built again because the loop changed the set names that the control reads.
            BuildMpoStandardsDictionary();
            UpdateControlVisibility();
            RadioButtonState = RadioButtonCheck.NetworkApplication;
        }

        /// <summary>
        /// Works like the network handler, but keeps the cabling thresholds, clears the other
        /// kinds, and builds only cabling thresholds, with no length thresholds.
        /// </summary>
        private void RadioCablingStandard_Click(object sender, EventArgs e)
        {
            if (RadioButtonState.Equals(RadioButtonCheck.Cabling))
            {
                return;
            }

            BuildMpoStandardsDictionary();

            foreach (IMeasurement measurement in measurements)
            {
                measurement.MeasurementThresholds.Clear();

                if (!(measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement))
                {
                    continue;
                }

                measurement.TestFile.IsModified = true;
                string labelText = measurement.MeasurementWindowInfo.MeasurementId.DisplayValue +
                                   measurement.TestFile.FileName;
                PdfResult result = (PdfResult)opticalMeasurement.Measurement;
                FiberType? fiberType = OpmFileProcessing.GetFiberType(result.OpmResultData);

                if (result?.OpmResultData?.ThresholdSet != null)
                {
                    result.OpmResultData.ThresholdSet.DynamicLinkThresholds = null;
                    result.OpmResultData.ThresholdSet.NetworkAppThresholds = null;
                    result.OpmResultData.ThresholdSet.OpmThresholds = null;
                }

                result.OpmResultData.ThresholdSet ??= new ComThresholdSet();

                if (result.OpmResultData.ThresholdSet.CablingThresholds == null)
                {
                    result.OpmResultData.ThresholdSet.Name = defaultStandard;
                }

                OpmLossThresholdInformation.BuildCablingThresholds(opticalMeasurement, labelText,
                    measurement.MeasurementThresholds, standardThresholds, fiberType, result.OpmResultData.ThresholdSet.Name);

                Field treeViewField = new Field("Threshold", Common.Properties.Resources.Thresholds);
                measurement.UpdateMeasurements(treeViewField);
            }

            RefreshOtherWindows();
            InitTabPage();
            BuildMpoStandardsDictionary();
            UpdateControlVisibility();
            RadioButtonState = RadioButtonCheck.Cabling;
        }

        /// <summary>
        /// OpmThresholds, cabling and network thresholds are removed, a set is created if none
        /// exists, and the helper fills the dynamic link values. Non-optical measurements have
        /// their item list cleared without any other change.
        /// </summary>
        private void RadioCustomDynamic_Click(object sender, EventArgs e)
        {
            if (RadioButtonState.Equals(RadioButtonCheck.CustomDynamic))
            {
                return;
            }

            foreach (IMeasurement measurement in measurements)
            {
                measurement.MeasurementThresholds.Clear();

                if (measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement)
                {
                    measurement.TestFile.IsModified = true;
                    PdfResult result = (PdfResult)opticalMeasurement.Measurement;

                    if (result.OpmResultData.ThresholdSet != null)
                    {
                        result.OpmResultData.ThresholdSet.OpmThresholds = null;
                        result.OpmResultData.ThresholdSet.CablingThresholds = null;
                        result.OpmResultData.ThresholdSet.NetworkAppThresholds = null;
                    }

                    result.OpmResultData.ThresholdSet ??= new ComThresholdSet();

                    OpmLossThresholdInformation.SetThresholdValueForDynamicThresholdsOnRadioButtonChange(result);

                    Field treeViewField = new Field("Threshold", Common.Properties.Resources.Thresholds);
                    measurement.UpdateMeasurements(treeViewField);
                }
            }

            RefreshOtherWindows();
            InitTabPage();
            UpdateControlVisibility();
            EnableDisableGridBasedOnReferenceMethod();
            RadioButtonState = RadioButtonCheck.CustomDynamic;
        }

        /// <summary>
        /// Method to Enable/Disable Grid based on Reference Method.
        /// </summary>
        private void EnableDisableGridBasedOnReferenceMethod()
        {
            // Looks at the first measurement record of each OpmResult. Three-cord measurements
            // disable both connector rows once both rows exist, and the method stops there.
            // Two-cord measurements disable the last connector row. One-cord measurements are
            // skipped.
            foreach (OpmResultData opmResultData in measurements.Select(measurement =>
                         measurement.MeasurementReaderObject as OpticalMeasurement).Select(opticalMeasurement =>
                         (opticalMeasurement?.Measurement as PdfResult)?.OpmResultData).Where(opmResultData =>
                         opmResultData != null).Where(opmResultData =>
                         !opmResultData.Measurements[0].Reference.Method.Equals(ReferenceMethod.OneCord) &&
                         !opmResultData.Measurements[0].Reference.Method.Equals(ReferenceMethod.OneCord) &&
                         !opmResultData.Measurements[0].Reference.Method.Equals(ReferenceMethod.OneCord)))
            {
                if (opmResultData.Measurements[0].Reference.Method
                    .Equals(ReferenceMethod.ThreeCord))
                {
                    if (thresholdGridWavelengthIndependent.ThresholdItems.Any(a =>
                            a.Name.Equals(Resource.Connector_First)))
                    {
                        if (thresholdGridWavelengthIndependent.ThresholdItems.Any(a =>
                                a.Name.Equals(Resource.Connector_Last)))
                        {
                            thresholdGridWavelengthIndependent.SetRowDisabled(Resource.Connector_First);
                            thresholdGridWavelengthIndependent.SetRowDisabled(Resource.Connector_Last);
                            return;
                        }
                    }
                }

                if (opmResultData.Measurements[0].Reference.Method
                    .Equals(ReferenceMethod.TwoCord))
                {
                    if (thresholdGridWavelengthIndependent.ThresholdItems.Any(a =>
                            a.Name.Equals(Resource.Connector_Last)))
                    {
                        thresholdGridWavelengthIndependent.SetRowDisabled(Resource.Connector_Last);
                    }
                }
            }
        }

        /// <summary>
        /// Method to Enable/Disable Network application standard radio button.
        /// </summary>
        private void EnableDisableNetworkApplicationStandardRadioButton()
        {
            // Each set collects one answer per measurement: whether any standard entry of that
            // kind exists for its fiber type. Since a HashSet drops duplicates, {true} means every
            // measurement has one. For example, {true, false} disables the radio, and an empty
            // selection also leaves it disabled. A null fiber type compares as an empty string.
            bool sMMSingleThreshold = false;
            bool notSMSingleMMSingleThreshold = false;
            HashSet<bool> cabCheckBox = new HashSet<bool>();
            HashSet<bool> netCheckBox = new HashSet<bool>();
            foreach (OpmResult opticalResult in measurements.Select(measurement => measurement.MeasurementReaderObject
                                                    as OpticalMeasurement).Select(opticalMeasurement =>
                                                    opticalMeasurement?.Measurement as OpmResult))
            {
                FiberType? fiberType = OpmLossThresholdInformation.GetFiberType(opticalResult);
                if (fiberType != null && (fiberType == FiberType.SM
                                          || fiberType == FiberType.SM))
                {
                    sMMSingleThreshold = true;
                }
                else
                {
                    notSMSingleMMSingleThreshold = true;
                }

                cabCheckBox.Add(standardThresholds.Any(cab => cab.CablingThreshold != null &&
                                                              cab.FiberType.Equals(fiberType.ToString())));
                netCheckBox.Add(standardThresholds.Any(cab => cab.NetworkAppThresholds != null &&
                                                              cab.FiberType.Equals(fiberType.ToString())));
            }

            radioCablingStandard.Enabled = cabCheckBox.Distinct().Count() == 1 && cabCheckBox.Contains(true);
            radioNetworkApplicationStandard.Enabled = netCheckBox.Distinct().Count() == 1 && netCheckBox.Contains(true);
            // Beyond the check above, mixing SM with other fiber types also disables the network
            // application radio.
            if (sMMSingleThreshold && notSMSingleMMSingleThreshold)
            {
                radioNetworkApplicationStandard.Enabled = false;
            }
        }
    }
}
