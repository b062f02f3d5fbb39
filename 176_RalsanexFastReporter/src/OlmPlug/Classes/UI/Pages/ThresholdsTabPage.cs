/*
 * Hosts the thresholds tab of the result window: a WinForms TabPage that wraps a ThresholdsControl
 * and writes every edit made there back into the threshold objects of the selected OLM and AXS
 * measurements. The constructor subscribes to the control's events. InitTabPage then copies each
 * measurement's ThresholdItem list into measurementThresholds, sorts the items into
 * olmThresholdsCollection groups, and merges per-measurement settings into checkbox states. Most
 * change handlers follow one path: edit the measurement thresholds, call UpdateMeasurements with a
 * Field, mark test files modified, flag dependent pages through RefreshPages, and rebuild this
 * page. Long handlers wrap their work in a counted FreezePainting pair and show an ActivityBar
 * once five or more measurements are involved.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.ReportBuilder;
using Ralsanex.FastReporter.Otdr.Reports;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using Ralsanex.Umm;
using Convert = Ralsanex.Kernos.Convert;
using Unit = Ralsanex.Kernos.Unit;
using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;
using MeasurementsForThreshold = System.Collections.Generic.List<Ralsanex.FastReporter.ContractLayer.IMeasurement>;
using StandardsList = System.Collections.Generic.List<Ralsanex.FastReporter.Common.UI.Controls.StandardInfo>;
using Ralsanex.FastReporter.Common.UI.Controls;
#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages
{
    using System.Linq;
    using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;
    using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

    /// <summary>
    /// This class represents tab page which displays threshold information.
    /// </summary>
    public sealed class ThresholdsTabPage : TabPage, ITabPage
    {
        #region event
        #endregion event

        #region constant declarations
        /// <summary>
        /// To display the activity bar.
        /// </summary>
        private const int TO_DISPLAY_ACTIVITY_BAR = 5;
        #endregion constant declarations

        #region private member variable declarations

        /// <summary>
        /// Measurement type string of the first measurement, set by the constructor, InitTabPage
        /// and UpdateTabPage. It is compared with the iOLM config type to decide whether the
        /// selected fiber type, instead of the literal "threshold", becomes the value of the Field
        /// passed to UpdateMeasurements.
        /// </summary>
        private string measurementType;

        /// <summary>
        /// ThresholdsControl instance.
        /// </summary>
        private readonly ThresholdsControl thresholdsControl1;

        /// <summary>
        /// Threshold Operations instance
        /// </summary>
        private readonly OlmThresholdOperations thresholdInfoGenerator;

        /// <summary>
        /// Measurement window services reference
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices;

        /// <summary>
        /// File Window Service
        /// </summary>
        private readonly IFileWindowServices fileWindowServices;

        /// <summary>
        /// Used by RefreshSelPages to look up the summary and result table tab pages by id, so they
        /// can be flagged as needing an update.
        /// </summary>
        private readonly IResultWindowServices resultWindowServices;

        /// <summary>
        /// take a hold of graph factory for updating LOV from here
        /// </summary>
        private IGraphFactory graphFactory;

        /// <summary>
        /// Element tab page supplied by UpdateGraphFactory. It stays null until that call, so
        /// RefreshSelPages checks it before flagging it for update.
        /// </summary>
        private ITabPage elementTabPage;

        /// <summary>
        /// backup,create and manage all properties from this object
        /// </summary>
        private readonly OlmThresholdsCollection olmThresholdsCollection = new OlmThresholdsCollection();

        /// <summary>
        /// Working list of ThresholdItem objects gathered from the selected measurements.
        /// UpdateStandardsInfo appends clones and UpdateMeasurementsAndRefreshContent appends the
        /// measurements' own items. Both append rather than replace, so callers clear the list
        /// first. FillThresholdsInOlmThresholdsCollection then splits the list into groups.
        /// </summary>
        private readonly ThresholdItemCollection measurementThresholds = new ThresholdItemCollection();

        #endregion private member variable declarations

        #region Interfaces properties

        /// <summary>
        /// Gets the tab page id.
        /// </summary>
        /// <value><see cref="string"/></value>
        public string TabPageId
        {
            get
            {
                // Constant identifier this page exposes through ITabPage, in the same way
                // RefreshSelPages looks other pages up by string id.
                return "OLM ThresholdTabPage";
            }
        }

        /// <summary>
        /// Gets the value where the tab page should be placed.
        /// </summary>
        /// <returns>Rank of the tab page</returns>
        public int TabPagePosition
        {
            get
            {
                // Fixed rank 2 among the result window's tab pages.
                return 2;
            }
        }

        /// <summary>
        /// Gets or sets whether tab page requires update of context information
        /// </summary>
        public bool IsUpdateRequired
        {
            // This page never sets the flag to true itself; UpdateTabPage resets it to false once
            // the page has been rebuilt for a new selection.
            get;
            set;
        }

        #endregion Interfaces properties

        #region ITabPage Methods

        /// <summary>
        /// Initializes a new instance of tab page.
        /// </summary>
        /// <param name="fastReporterServicesProvider">Services Provider object.</param>
        public ThresholdsTabPage(IFastReporterServicesProvider fastReporterServicesProvider)
        {
            // The services are resolved first because measurementType reads
            // SelectedMeasurements[0] right after. The page therefore needs at least one selected
            // measurement when it is constructed.
            measurementWindowServices = fastReporterServicesProvider.GetService<IMeasurementWindowServices>();
            fileWindowServices = fastReporterServicesProvider.GetService<IFileWindowServices>();
            resultWindowServices = fastReporterServicesProvider.GetService<IResultWindowServices>();
            thresholdInfoGenerator = new OlmThresholdOperations();
            measurementType = measurementWindowServices.SelectedMeasurements[0].MeasurementType;

            // Created before InitializeComponent because the designer code calls ApplyResources on
            // thresholdsControl1 and adds it to Controls. Those calls would fail on a null field
            // if the order were reversed.
            thresholdsControl1 = new ThresholdsControl(null, false, true, true, true, true, fastReporterServicesProvider);

            // Every control event is wired once here. FiberTypeChanged is the only one that
            // InitTabPage temporarily detaches and reattaches.
            thresholdsControl1.ApplyElementThresholdsSelectionChanged +=
                thresholdsControl1_ApplyElementThresholdsSelectionChanged;
            thresholdsControl1.AdvanceBidirSettings += ThresholdsControl1_AdvanceBidirSettings1;
            thresholdsControl1.WavelengthDependentThresholdItemChanged +=
                thresholdsControl1_WavelengthDependentThresholdItemChanged;
            thresholdsControl1.WavelengthIndependentThresholdItemChanged +=
                thresholdsControl1_WavelengthIndependentThresholdItemChanged;
            thresholdsControl1.ElementsThresholdItemChanged +=
                thresholdsControl1_ElementsThresholdItemChanged;
            thresholdsControl1.PowerThresholdItemChanged += ThresholdsControl1_PowerThresholdItemChanged;
            thresholdsControl1.StandardsAppliedUpdated +=
                ThresholdsControl1_StandardsAppliedUpdated;
            thresholdsControl1.DynamicLossBudgetSelectionChanged +=
                thresholdsControl1_DynamicLossBudgetSelectionChanged;
            thresholdsControl1.FixedLossThresholdsSelectionChanged +=
                thresholdsControl1_FixedLossThresholdsSelectionChanged;
            thresholdsControl1.RevertedToDefaultSettings +=
                thresholdsControl1_RevertedToDefaultSettings;
            thresholdsControl1.CustomPfThresholdsSelectionChanged +=
                thresholdsControl1_CustomPFThresholdsSelectionChanged;

            thresholdsControl1.FiberTypeChanged += thresholdsControl1_FiberTypeChanged;

            // Builds the two labels and places thresholdsControl1 on the page.
            InitializeComponent();
            Text = CommonResources.Thresholds;
            var measurementsForThreshold =
                GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);

            // Runs before InitTabPage, so the note label and editability reflect the
            // application-threshold setting before the content is filled. It depends on
            // measurementType already being assigned above.
            SetApplicationThresholdsApplied();

            // First fill of the page from the current selection; measurementThresholds and
            // olmThresholdsCollection start empty here.
            InitTabPage(measurementsForThreshold);
            // Applied after all child controls exist: the DPI settings are read from this page and
            // then written back to it.
            SetDpi();
        }

        /// <summary>
        /// Supplies the graph factory and element tab page that RefreshSelPages uses. Until this is
        /// called, elementTabPage is skipped by its null check and the link view update there does
        /// not take place.
        /// </summary>
        public void UpdateGraphFactory(IGraphFactory newGraphFactory, ITabPage newElementTabPage)
        {
            graphFactory = newGraphFactory;
            elementTabPage = newElementTabPage;
        }

        /// <summary>
        /// This method handles advance bidir threshold selection
        /// </summary>
        /// <param name="isChecked">Is checked state</param>

        private void ThresholdsControl1_AdvanceBidirSettings1(bool isChecked, bool applyUnidir, bool ignoreUnidir)
        {
            // Stops redraw before the batch of measurement edits; the finally block releases it
            // even when a step throws.
            FreezePainting = true;
            ActivityBar activityBar = null;
            // Computed fresh from the current selection on each event, so the handler always works
            // on what is selected now.
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            // With TO_DISPLAY_ACTIVITY_BAR at 5, four measurements show no bar and five or more
            // do. When no bar is shown, activityBar stays null and CloseActivityBar does nothing.
            if (measurementsForThreshold.Count >= TO_DISPLAY_ACTIVITY_BAR)
            {
                activityBar =
                new ActivityBar(Resources.ActivityBarMessage);
            }

            try
            {
                foreach (var measurement in measurementsForThreshold)
                {
                    // Each measurement receives the three checkbox values first. Element
                    // thresholds are then re-applied once across the whole list, so they see the
                    // new advanced bidir settings.
                    OlmThresholdProcessing.UpdateAdvancedBidirThresholds(measurement, isChecked, applyUnidir, ignoreUnidir);
                }

                thresholdInfoGenerator.ApplyUnidirBidirElementsThresholds(measurementsForThreshold);

                // Cleared because UpdateMeasurementsAndRefreshContent appends to this list;
                // without clearing, items from the previous pass would remain next to the new
                // ones.
                measurementThresholds.Clear();

                // For an iOLM config selection with a fiber type picked, e.g. "OS2", the Field
                // value is that fiber type. In every other case, including an empty selection, the
                // value is the literal "threshold".
                var field = new Field("threshold", measurementType == Resources.MeasurementTypeIOLM_Config && !string.IsNullOrEmpty(thresholdsControl1.FiberTypeSelected)
                    ? thresholdsControl1.FiberTypeSelected
                    : "threshold");

                // Order matters: the measurements are updated and regrouped first, then dependent
                // pages and window info are refreshed, and only then is this page rebuilt from the
                // updated data.
                UpdateMeasurementsAndRefreshContent(field);
                RefreshPages();
                InitTabPage(measurementsForThreshold);
            }
            finally
            {
                CloseActivityBar(activityBar);
                // In the finally block, so an exception does not leave painting frozen.
                FreezePainting = false;
            }
        }

        /// <summary>
        /// Handle Fiber type change event
        /// </summary>
        private void thresholdsControl1_FiberTypeChanged(object sender, EventArgs e)
        {
            // Null means no fiber type is selected and nothing is done. An empty string passes
            // this check and falls through the switch without matching.
            if (thresholdsControl1.FiberTypeSelected == null)
            {
                return;
            }

            // Cleared so the update below refills the list only from the measurements as updated
            // for the new fiber type.
            measurementThresholds.Clear();

            // OM1 to OM4 switch the control to its multimode layout and OS1 or OS2 to its
            // single-mode layout. Any other value leaves the layout unchanged.
            switch (thresholdsControl1.FiberTypeSelected)
            {
                case "OM1":
                case "OM2":
                case "OM3":
                case "OM4":
                    thresholdsControl1.MultimodeFiberSelected();
                    break;
                case "OS1":
                case "OS2":
                    thresholdsControl1.SingleFiberSelected();
                    break;
            }

            // The Field is named thresholdFiberType here, not threshold, and carries the fiber
            // type string, e.g. "OM3", into every measurement's UpdateMeasurements.
            var field = new Field("thresholdFiberType", thresholdsControl1.FiberTypeSelected);
            // Groups and standards are emptied before the measurements are updated, so nothing
            // from the previous fiber type remains in the collection.
            olmThresholdsCollection.ClearAll();
            UpdateMeasurementsAndRefreshContent(field);
            // Rebuilds the standard details and the list of standards present in the measurements
            // for the newly chosen fiber type.
            UpdateStandardsInfo();
            // Pushes the refilled collection to the control without a ThresholdsControlState,
            // unlike InitTabPage. The wavelength selection is then reset to the control's
            // defaults.
            thresholdsControl1.UpdateControl(olmThresholdsCollection, false);
            thresholdsControl1.SelectDefaultWavelengths();
        }

        /// <summary>
        /// Rebuilds the standard details, gathers the de-duplicated standards found across the
        /// selected measurements, and appends a clone of every measurement ThresholdItem to
        /// measurementThresholds.
        /// </summary>
        private void UpdateStandardsInfo()
        {
            olmThresholdsCollection.StandardInfoDetails = GetStandardInfoDetails();

            // A new list on each call, so standards from an earlier selection do not carry over.
            olmThresholdsCollection.StandardsPresentInMeasurements = new List<string>();
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            foreach (IMeasurement measurement in measurementsForThreshold)
            {
                foreach (ThresholdItem thresholdItem in measurement.MeasurementThresholds)
                {
                    // Clones are stored so the display-name changes below affect only what this
                    // page shows and not the measurement's own items.
                    var clonedThreshold = thresholdItem.Clone();
                    // Names are rewritten only when more than one measurement is selected and at
                    // least one has bidir element thresholds applied; a single measurement keeps
                    // its names.
                    if (measurementsForThreshold.Count > 1 && IsBidirThresholdsApplied(measurementsForThreshold))
                    {
                        UpdateThresholdItemDisplayName(measurementsForThreshold, clonedThreshold, thresholdItem);
                    }
                    measurementThresholds.Add(clonedThreshold);
                }

                // The Where filter checks the list as it grows, so a standard reported by two
                // measurements is added only once, in the order it is first seen.
                foreach (string standard in thresholdInfoGenerator.GetApplicableStandards(measurement)
                    .Where(item => !olmThresholdsCollection.StandardsPresentInMeasurements.Contains(item)))
                {
                    olmThresholdsCollection.StandardsPresentInMeasurements.Add(standard);
                }
            }
        }

        /// <summary>
        /// UpdateThresholdItemDisplayName
        /// </summary>
        private void UpdateThresholdItemDisplayName(MeasurementsForThreshold selectedMeasurements, ThresholdItem clonedThreshold, ThresholdItem thresholdItem)
        {
            // Renaming proceeds when any measurement is iOLM BDR, or when every measurement is
            // iOLM config. For example, a config plus a non-BDR measurement of another type
            // returns without renaming.
            if (!selectedMeasurements.Any(m => m.MeasurementType.Equals("iOLM BDR")))
            {
                if (selectedMeasurements
                    .All(m => m.MeasurementType.Equals(Resources.MeasurementTypeIOLM_Config)) ==
                    false)
                {
                    return;
                }
            }

            // Config splice and connector loss names are mapped to the general maximum splice or
            // connector loss names on the clone only; the source item keeps its name.
            if (thresholdItem.DisplayName.Equals(Resources.MAXIMUM_CONFIG_SPLICE_LOSS))
            {
                clonedThreshold.DisplayName = Resources.MAXIMUM_SPLICE_LOSS;
            }

            if (thresholdItem.DisplayName.Equals(Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS))
            {
                clonedThreshold.DisplayName = Resources.MAXIMUM_CONNECTOR_LOSS;
            }
        }

        /// <summary>
        /// Check if bidir thresholds are applied
        /// </summary>
        private bool IsBidirThresholdsApplied(MeasurementsForThreshold selectedMeasurements)
        {
            // Returns true at the first measurement whose bidir element thresholds are applied,
            // and false when none are or the list is empty.
            foreach (var measurement in selectedMeasurements)
            {
                // For a BDR measurement the flag is read from its AB direction. A BDR with the
                // flag off moves on to the next measurement instead of reaching the OlmMeasurement
                // read below.
                if (measurement is OlmBdrMeasurement)
                {
                    var olmBdrMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;

                    if (olmBdrMeasurement.MeasurementAB.Thresholds.Bidir.ApplyThresholdsOnElementsStatus == false)
                    {
                        continue;
                    }

                    return true;
                }

                // Every other measurement is read as an OlmMeasurement and its own bidir flag is
                // checked.
                var olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;

                if (olmMeasurement.Thresholds.Bidir.ApplyThresholdsOnElementsStatus)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Custom PF selection changed
        /// </summary>
        /// <param name="isChecked">Is checked state</param>
        private void thresholdsControl1_CustomPFThresholdsSelectionChanged(bool isChecked)
        {
            // Only measurements flagged as iCert have their threshold set enabled or disabled.
            // Each selected measurement must implement IExtendedMeasurementForCertification,
            // because the cast is unchecked.
            foreach (var thresholds in GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements)
                                        .Where(item => ((IExtendedMeasurementForCertification)item).IsIcertMeasurement)
                                        .Select(item => OlmThresholdProcessing.GetThresholds(item)))
            {
                thresholds.Enabled = isChecked;
            }

            // Goes through the full refresh, which also recomputes application-threshold
            // editability; the checkbox handlers that rebuild on their own skip that step.
            UpdateThresholdItems();
        }

        /// <summary>
        /// revert to default
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">The event data.</param>
        private void thresholdsControl1_RevertedToDefaultSettings(object sender, EventArgs e)
        {
            // Standards are cleared for the whole list before the per-measurement defaults below
            // are written.
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            thresholdInfoGenerator.ClearStandards(measurementsForThreshold);
            foreach (var measurement in measurementsForThreshold)
            {
                // BDR measurements are reset through UpdateValuesInMeasurement with three flags.
                // Single-direction measurements instead get IgnoreUnidirElements on and
                // ApplyUnidirThreshold off directly; a null reader is skipped in both cases.
                if (measurement is OlmBdrMeasurement)
                {
                    if (measurement.MeasurementReaderObject != null)
                    {
                        OlmBaseFileProcessing.UpdateValuesInMeasurement(
                            measurement.MeasurementReaderObject as OlmBidirectionalMeasurement, false, false, true);
                    }
                }
                else
                {
                    if (measurement.MeasurementReaderObject != null)
                    {
                        ((OlmMeasurement)measurement.MeasurementReaderObject).Thresholds.IgnoreUnidirElements = true;
                        ((OlmMeasurement)measurement.MeasurementReaderObject).Thresholds.ApplyUnidirThreshold = false;
                    }
                }

                // Custom pass/fail, dynamic budget and element-threshold states are reset to the
                // DefaultValues settings for every measurement.
                var thresholds = OlmThresholdProcessing.GetThresholds(measurement);
                thresholds.Enabled = DefaultValues.DefaultCustomPassFailThresholds;
                thresholds.Otdr.DynamicBudgetLossStatus = DefaultValues.DefaultDynamicLinkLossThresholds;
                thresholds.Otdr.ApplyThresholdsOnElementsStatus = DefaultValues.DefaultApplyThresholdsOnElements;

                // AXS measurements keep their fixed link loss status; only the others are reset.
                if (!(measurement is AxsMeasurement))
                {
                    thresholds.Otdr.FixedLinkLossStatus = DefaultValues.DefaultFixedLinkLossThresholds;
                }

                // Bidir thresholds are emptied completely rather than reset to default values.
                thresholds.Bidir.Clear();

                // Only thresholds that carry a fiber section attenuation are touched. Each one is
                // switched off and given the attenuation from a new DefaultValues instance.
                foreach (var threshold in thresholds.Otdr.Where(
                    thr => thr.FiberSectionAttenuation != null))
                {
                    threshold.FiberSectionAttenuation.Applicable = false;
                    threshold.FiberSectionAttenuation.Fail =
                        new DefaultValues().DefaultFiberAttenuation;
                }
            }

            UpdateThresholdItems();
        }

        /// <summary>
        /// Update all info available
        /// </summary>
        private void ThresholdsControl1_StandardsAppliedUpdated(StandardsList standards)
        {
            // ApplyStandards reports whether anything changed. Pages are refreshed only in that
            // case, and this page is not rebuilt here.
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            var isUpdated = thresholdInfoGenerator.ApplyStandards(measurementsForThreshold, standards);
            if (isUpdated)
            {
                RefreshPages();
            }
        }
        #endregion ITabPage Methods

        #region threshold event

        /// <summary>
        /// This method handles DynamicLinkLossThresholds selection
        /// </summary>
        /// <param name="isChecked">Is checked state</param>
        private void thresholdsControl1_DynamicLossBudgetSelectionChanged(bool isChecked)
        {
            // Uses OlmBaseFileProcessing.SelectedOlmMeasurements directly instead of
            // GetMeasurementsForThreshold. Measurements that only the helper's filter would add
            // are therefore left unchanged.
            foreach (var thresholds in OlmBaseFileProcessing.SelectedOlmMeasurements.Select(OlmThresholdProcessing.GetThresholds))
            {
                // When the first OTDR threshold has no dynamic loss budget, one is created with
                // Applicable set from the checkbox. The collection-wide status flag is set only
                // when the budget already exists.
                if (thresholds.Otdr[0].DynamicLossBudget == null)
                {
                    thresholds.Otdr[0].DynamicLossBudget = new ThresholdValue() { Applicable = isChecked };
                }

                else
                {
                    thresholds.Otdr.DynamicBudgetLossStatus = isChecked;
                }
            }

            UpdateThresholdItems();
        }

        /// <summary>
        /// This method handles FixedLinkLossThresholds selection
        /// </summary>
        /// <param name="isChecked">Is checked state</param>
        private void thresholdsControl1_FixedLossThresholdsSelectionChanged(bool isChecked)
        {
            // Same measurement source as the dynamic budget handler: only SelectedOlmMeasurements
            // receive the new fixed link loss status.
            foreach (var thresholds in OlmBaseFileProcessing.SelectedOlmMeasurements.Select(OlmThresholdProcessing.GetThresholds))
            {
                thresholds.Otdr.FixedLinkLossStatus = isChecked;
            }

            UpdateThresholdItems();
        }

        /// <summary>
        /// check state
        /// </summary>
        private static CheckState GetCheckedState(HashSet<bool> appliedList)
        {
            // Maps the distinct values gathered across measurements to a tri-state. {true,false}
            // gives Indeterminate, {true} gives Checked, and {false} or an empty set gives
            // Unchecked.
            var checkState = CheckState.Unchecked;
            if (appliedList.Contains(true) && appliedList.Contains(false))
            {
                checkState = CheckState.Indeterminate;
            }
            else if (appliedList.Contains(true))
            {
                checkState = CheckState.Checked;
            }
            else if (appliedList.Contains(false))
            {
                checkState = CheckState.Unchecked;
            }

            return checkState;
        }

        /// <summary>
        /// on element threshold changed 
        /// </summary>
        private void thresholdsControl1_ElementsThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Same freeze, activity bar and finally pattern as the other batch handlers; painting
            // is released in the finally block.
            FreezePainting = true;
            ActivityBar activityBar = null;
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            if (measurementsForThreshold.Count >= TO_DISPLAY_ACTIVITY_BAR)
            {
                activityBar =
                new ActivityBar(Resources.ActivityBarMessage);
            }

            try
            {
                // Each edited item is matched to its measurement through its Identifier, which
                // must equal the measurement id display value joined to the test file name. For
                // example, id "1" and file "a.iolm" give "1a.iolm". Items with a null Identifier
                // match nothing.
                foreach (var threshold in e.ThresholdItems)
                {
                    foreach (var measurement in measurementsForThreshold)
                    {
                        if (threshold.Identifier == null ||
                            !((string)threshold.Identifier).Equals(
                                measurement.MeasurementWindowInfo.MeasurementId.DisplayValue +
                                measurement.TestFile.FileName))
                        {
                            continue;
                        }

                        // Within the matched measurement, the item must also agree on name,
                        // wavelength and identifier before its values are copied and the element
                        // thresholds are pushed into the reader object.
                        foreach (var thresholdFromMeasurement in measurement.MeasurementThresholds.Where(thresholdFromMeasurement => threshold.Name == thresholdFromMeasurement.Name && threshold.WaveLength == thresholdFromMeasurement.WaveLength && ((string)threshold.Identifier).Equals((string)thresholdFromMeasurement.Identifier)))
                        {
                            UpdateThreshold(e.FieldChanged, thresholdFromMeasurement, threshold);
                            UpdateElementThresholds(measurement, threshold);

                        }
                    }
                }

                // Element edits always take the full refresh path, whichever field changed.
                UpdateThresholdItems();
            }
            finally
            {
                CloseActivityBar(activityBar);
                FreezePainting = false;
            }
        }

        /// <summary>
        /// Update element thresholds
        /// </summary>
        private void UpdateElementThresholds(IMeasurement measurement, ThresholdItem threshold)
        {
            // Resolves the measurement's fiber type, then writes the element threshold either for
            // that type alone or for every type in its family.
            OlmMeasurement olmMeasurementPart = null;
            var fibreTypeForThreshold = GetFiberType(measurement, out olmMeasurementPart);
            var isNonTotalSmfFiberType = false;

            // A measurement that is not config and has an unknown fiber type is marked, and gets a
            // type from GetFiberTypeForNone so that the family switch below has a concrete value.
            if (measurement.MeasurementType != Resources.MeasurementTypeIOLM_Config &&
                fibreTypeForThreshold == FiberTypes.Unknown)
            {
                isNonTotalSmfFiberType = true;
                fibreTypeForThreshold = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olmMeasurementPart, measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config);
            }


            // && binds tighter than ||, so this reads as (non-iCert config) or (the marked case).
            // In both cases the value is written to every sibling type: OS2 writes OS1 and OS2,
            // and OM3 writes OM1 through OM4.
            if (measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config &&
                !OlmThresholdProcessing.IsICertMeasurement(measurement) || isNonTotalSmfFiberType)
            {
                // A fiber type outside these cases, such as None or Unknown, matches no case and
                // nothing is written.
                switch (fibreTypeForThreshold)
                {
                    case FiberTypes.OS1:
                    case FiberTypes.OS2:
                        OlmThresholdOperations.UpdateElementThresholds(threshold, measurement, FiberTypes.OS1, ((ISelectionService)measurementWindowServices).SelectedType);
                        OlmThresholdOperations.UpdateElementThresholds(threshold, measurement, FiberTypes.OS2, ((ISelectionService)measurementWindowServices).SelectedType);
                        break;

                    case FiberTypes.OM1:
                    case FiberTypes.OM2:
                    case FiberTypes.OM3:
                    case FiberTypes.OM4:
                        OlmThresholdOperations.UpdateElementThresholds(threshold, measurement, FiberTypes.OM1, ((ISelectionService)measurementWindowServices).SelectedType);
                        OlmThresholdOperations.UpdateElementThresholds(threshold, measurement, FiberTypes.OM2, ((ISelectionService)measurementWindowServices).SelectedType);
                        OlmThresholdOperations.UpdateElementThresholds(threshold, measurement, FiberTypes.OM3, ((ISelectionService)measurementWindowServices).SelectedType);
                        OlmThresholdOperations.UpdateElementThresholds(threshold, measurement, FiberTypes.OM4, ((ISelectionService)measurementWindowServices).SelectedType);
                        break;
                }
            }
            else
            {
                // iCert config measurements, and measurements with a resolved type, get only their
                // own fiber type.
                OlmThresholdOperations.UpdateElementThresholds(threshold, measurement, fibreTypeForThreshold, ((ISelectionService)measurementWindowServices).SelectedType);

            }
        }

        /// <summary>
        /// Gets fiber type for threshold
        /// </summary>
        private FiberTypes GetFiberType(IMeasurement measurement, out OlmMeasurement measure)
        {
            // Starts from the conversion helper's fiber type, which also returns the
            // OlmMeasurement part that callers need for GetFiberTypeForNone.
            var fibreTypeForThreshold =
                OtdrOlmConversionHelper.GetMeasurementFiberTypes(measurement, measurement is OlmBdrMeasurement, out measure);

            // Only config measurements with an unknown type are refined; for all others the
            // helper's value is returned unchanged.
            if (measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config && fibreTypeForThreshold == FiberTypes.Unknown)
            {
                // For an iCert measurement, the type is taken from GetFiberTypes, which is the
                // same call InitTabPage uses.
                if (((IExtendedMeasurementForCertification)measurement).IsIcertMeasurement)
                {
                    fibreTypeForThreshold = OtdrOlmBaseMeasurement.GetFiberTypes(measurement, measurement is OlmBdrMeasurement);
                }

                // Wavelengths are stored in metres. Any used wavelength of 850e-9 or 1300e-9
                // forces OM1 and overrides the iCert result, e.g. {1310e-9, 850e-9} gives OM1.
                if (measure.WavelengthsUsed != null)
                {
                    if (measure.WavelengthsUsed.Any(item => item.Equals(850.0e-9) || item.Equals(1300.0e-9)))
                    {
                        fibreTypeForThreshold = FiberTypes.OM1;
                    }
                }

                // Anything still unresolved at this point falls back to OS1.
                if (fibreTypeForThreshold == FiberTypes.Unknown)
                {
                    fibreTypeForThreshold = FiberTypes.OS1;
                }
            }

            return fibreTypeForThreshold;
        }

        /// <summary>
        /// on power threshold changed 
        /// </summary>
        private void ThresholdsControl1_PowerThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Power edits follow the same freeze and activity-bar pattern; the finally block
            // always releases painting.
            FreezePainting = true;
            ActivityBar activityBar = null;
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            if (measurementsForThreshold.Count >= TO_DISPLAY_ACTIVITY_BAR)
            {
                activityBar =
                new ActivityBar(Resources.ActivityBarMessage);
            }

            try
            {
                // Only maximum and minimum power items are processed; any other items carried by
                // the event are ignored.
                foreach (var threshold in e.ThresholdItems.Where(threshold => threshold.Name == CommonResources.MaximumPower || threshold.Name == CommonResources.MinimumPower))
                {
                    foreach (var measurement in measurementsForThreshold)
                    {
                        if (threshold.Identifier == null ||
                            !((string)threshold.Identifier).Equals(
                                measurement.MeasurementWindowInfo.MeasurementId.DisplayValue +
                                measurement.TestFile.FileName))
                        {
                            continue;
                        }

                        // Unlike the element handler, power items are matched on name and
                        // wavelength only; identifiers are not compared here.
                        foreach (var thresholdFromMeasurement in measurement.MeasurementThresholds.Where(thresholdFromMeasurement => threshold.Name == thresholdFromMeasurement.Name && threshold.WaveLength == thresholdFromMeasurement.WaveLength))
                        {
                            UpdateThreshold(e.FieldChanged, thresholdFromMeasurement, threshold);
                            UpdatePowerThresholds(thresholdFromMeasurement, measurement);
                        }
                    }
                }

                // A change of the apply checkbox rebuilds the page directly. A value change goes
                // through UpdateThresholdItems, which also recomputes application-threshold
                // editability.
                if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                {
                    measurementThresholds.Clear();

                    var field = new Field("threshold", measurementType == Resources.MeasurementTypeIOLM_Config && !string.IsNullOrEmpty(thresholdsControl1.FiberTypeSelected)
                        ? thresholdsControl1.FiberTypeSelected
                        : "threshold");
                    UpdateMeasurementsAndRefreshContent(field);
                    RefreshPages();
                    InitTabPage(measurementsForThreshold);
                }
                else
                {
                    UpdateThresholdItems();
                }
            }
            finally
            {
                CloseActivityBar(activityBar);
                FreezePainting = false;
            }
        }

        /// <summary>
        /// Update power thresholds
        /// </summary>
        private static void UpdatePowerThresholds(ThresholdItem thresholdItem, IMeasurement measurement)
        {
            // Only OlmMeasurement readers are updated here; any other reader type returns without
            // a change.
            var olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
            if (olmMeasurement == null)
            {
                return;
            }

            // OPM thresholds are matched by formatting their wavelength and comparing the text
            // with the item's wavelength. The match depends on both producing the same string.
            foreach (var opmThreshold in olmMeasurement.Thresholds.Opm.Where(opmThreshold => OtdrFormatter.CurrentFormatter.FormatWavelength(opmThreshold.Wavelength, false) == thresholdItem.WaveLength.ToString()))
            {
                UpdatePowerThresholdItem(thresholdItem, opmThreshold);
            }
        }

        /// <summary>
        /// Update Power thresholds item
        /// </summary>
        private static void UpdatePowerThresholdItem(ThresholdItem thresholdItem, OpmThreshold opmThreshold)
        {
            // Copies the apply flag, and passes the fail value through Convert.ToUnit with W and
            // mW. It then keeps an applied minimum from exceeding the maximum.
            if (thresholdItem.Name == CommonResources.MaximumPower)
            {
                opmThreshold.MaximumPower.Applicable = (bool)thresholdItem.IsApply.Value;
                opmThreshold.MaximumPower.Fail = Convert.ToUnit((double)((Field)thresholdItem.FailValue).Value,
                        Unit.W, Unit.mW);
                // For example, an applied minimum of 0.8 with a new maximum of 0.5 is lowered to
                // 0.5; an unapplied minimum is left as it is.
                if (opmThreshold.MinimumPower.Applicable && opmThreshold.MinimumPower.Fail > opmThreshold.MaximumPower.Fail)
                {
                    opmThreshold.MinimumPower.Fail = opmThreshold.MaximumPower.Fail;
                }
            }

            else if (thresholdItem.Name == CommonResources.MinimumPower)
            {
                opmThreshold.MinimumPower.Applicable = (bool)thresholdItem.IsApply.Value;
                opmThreshold.MinimumPower.Fail = Convert.ToUnit((double)((Field)thresholdItem.FailValue).Value,
                        Unit.W, Unit.mW);
                // Mirror rule: an applied maximum of 0.2 with a new minimum of 0.4 is raised to
                // 0.4.
                if (opmThreshold.MaximumPower.Applicable && opmThreshold.MaximumPower.Fail < opmThreshold.MinimumPower.Fail)
                {
                    opmThreshold.MaximumPower.Fail = opmThreshold.MinimumPower.Fail;
                }
            }
        }

        /// <summary>
        /// on wavelength independent threshold changed 
        /// </summary>
        private void thresholdsControl1_WavelengthIndependentThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Handles maximum and minimum link length and link ORL edits across the selected
            // measurements.
            FreezePainting = true;
            ActivityBar activityBar = null;
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            if (measurementsForThreshold.Count >= TO_DISPLAY_ACTIVITY_BAR)
            {
                activityBar =
                new ActivityBar(Resources.ActivityBarMessage);
            }

            try
            {
                foreach (var threshold in e.ThresholdItems)
                {
                    foreach (var measurement in measurementsForThreshold)
                    {
                        if (threshold.Identifier == null ||
                            !((string)threshold.Identifier).Equals(
                                measurement.MeasurementWindowInfo.MeasurementId.DisplayValue +
                                measurement.TestFile.FileName))
                        {
                            continue;
                        }

                        // Only maximum and minimum link length and link ORL items are handled; any
                        // other name is skipped for each measurement.
                        if (threshold.Name != Resources.MAXIMUM_LINK_LENGTH
                            && threshold.Name != Resources.MINIMUM_LINK_LENGTH
                            && threshold.Name != Resources.LINK_ORL)
                        {
                            continue;
                        }

                        // These items are matched by name alone, so every same-named threshold in
                        // the measurement receives the edited values.
                        foreach (var thresholdFromMeasurement in measurement.MeasurementThresholds.Where(thresholdFromMeasurement => threshold.Name == thresholdFromMeasurement.Name))
                        {
                            UpdateThreshold(e.FieldChanged, thresholdFromMeasurement, threshold);
                            // Here None is replaced through GetFiberTypeForNone as well as
                            // Unknown. A single-type update runs first, and
                            // UpdateWavelengthIndependentThresholds then applies the family rule.
                            var fibreTypeForThreshold = GetFiberType(measurement, out var olmMeasurementPart);

                            if (fibreTypeForThreshold == FiberTypes.None || fibreTypeForThreshold == FiberTypes.Unknown)
                            {
                                fibreTypeForThreshold = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olmMeasurementPart, measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config);
                            }

                            thresholdInfoGenerator.UpdateWavelengthIndependentThresholds(
                                threshold, measurement, fibreTypeForThreshold,
                                ((ISelectionService)measurementWindowServices).SelectedType);

                            UpdateWavelengthIndependentThresholds(measurement, threshold);
                        }
                    }
                }

                // An apply change rebuilds the page directly; other changes go through
                // UpdateThresholdItems.
                if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                {
                    measurementThresholds.Clear();

                    var field = new Field("threshold", measurementType == Resources.MeasurementTypeIOLM_Config && !string.IsNullOrEmpty(thresholdsControl1.FiberTypeSelected)
                        ? thresholdsControl1.FiberTypeSelected
                        : "threshold");

                    UpdateMeasurementsAndRefreshContent(field);
                    RefreshPages();
                    InitTabPage(measurementsForThreshold);
                }
                else
                {
                    UpdateThresholdItems();
                }
            }
            finally
            {
                CloseActivityBar(activityBar);
                FreezePainting = false;
            }
        }

        /// <summary>
        /// Copies from the edited item into the measurement's item according to the changed field.
        /// All copies the fail value and the apply flag, FailOrFailMin copies only the fail value,
        /// and IsApplyOrIsApplyMin copies only the flag. Any other value copies nothing. FailValue
        /// must be a Field in both items.
        /// </summary>
        private static void UpdateThreshold(ThresholdItemFieldChanged fieldChanged, ThresholdItem thresholdFromMeasurement, ThresholdItem threshold)
        {
            switch (fieldChanged)
            {
                case ThresholdItemFieldChanged.All:
                    ((Field)thresholdFromMeasurement.FailValue).Value = ((Field)threshold.FailValue).Value;
                    thresholdFromMeasurement.IsApply.Value = threshold.IsApply.Value;
                    break;

                case ThresholdItemFieldChanged.FailOrFailMin:
                    ((Field)thresholdFromMeasurement.FailValue).Value = ((Field)threshold.FailValue).Value;
                    break;

                case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                    thresholdFromMeasurement.IsApply.Value = threshold.IsApply.Value;
                    break;
            }
        }

        /// <summary>
        /// update wavelength independent thresholds
        /// </summary>
        private void UpdateWavelengthIndependentThresholds(IMeasurement measurement, ThresholdItem threshold)
        {
            // Same rule as UpdateElementThresholds. A non-iCert config measurement or an
            // unresolved non-config measurement writes OS1 and OS2, or OM1 to OM4. Any other
            // measurement writes only its own type, and an unmatched type writes nothing.
            OlmMeasurement olmMeasurementPart = null;
            var fibreTypeForThreshold = GetFiberType(measurement, out olmMeasurementPart);
            var isNonTotalSmfFiberType = false;

            if (measurement.MeasurementType != Resources.MeasurementTypeIOLM_Config &&
                fibreTypeForThreshold == FiberTypes.Unknown)
            {
                isNonTotalSmfFiberType = true;
                fibreTypeForThreshold = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olmMeasurementPart, measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config);
            }


            if ((measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config &&
                 !OlmThresholdProcessing.IsICertMeasurement(measurement)) || isNonTotalSmfFiberType)
            {
                switch (fibreTypeForThreshold)
                {
                    case FiberTypes.OS1:
                    case FiberTypes.OS2:
                        thresholdInfoGenerator.UpdateWavelengthIndependentThresholds(threshold, measurement, FiberTypes.OS1, ((ISelectionService)measurementWindowServices).SelectedType);
                        thresholdInfoGenerator.UpdateWavelengthIndependentThresholds(threshold, measurement, FiberTypes.OS2, ((ISelectionService)measurementWindowServices).SelectedType);
                        break;

                    case FiberTypes.OM1:
                    case FiberTypes.OM2:
                    case FiberTypes.OM3:
                    case FiberTypes.OM4:
                        thresholdInfoGenerator.UpdateWavelengthIndependentThresholds(threshold, measurement, FiberTypes.OM1, ((ISelectionService)measurementWindowServices).SelectedType);
                        thresholdInfoGenerator.UpdateWavelengthIndependentThresholds(threshold, measurement, FiberTypes.OM2, ((ISelectionService)measurementWindowServices).SelectedType);
                        thresholdInfoGenerator.UpdateWavelengthIndependentThresholds(threshold, measurement, FiberTypes.OM3, ((ISelectionService)measurementWindowServices).SelectedType);
                        thresholdInfoGenerator.UpdateWavelengthIndependentThresholds(threshold, measurement, FiberTypes.OM4, ((ISelectionService)measurementWindowServices).SelectedType);
                        break;
                }
            }
            else
            {
                thresholdInfoGenerator.UpdateWavelengthIndependentThresholds(threshold, measurement, fibreTypeForThreshold, ((ISelectionService)measurementWindowServices).SelectedType);
            }
        }

        /// <summary>
        /// on wavelength dependent threshold changed
        /// </summary>
        private void thresholdsControl1_WavelengthDependentThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // isApplyChange is read once and passed down, so each operation knows whether only the
            // apply flag changed.
            FreezePainting = true;
            var isApplyChange = e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin;
            ActivityBar activityBar = null;
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            if (measurementsForThreshold.Count >= TO_DISPLAY_ACTIVITY_BAR)
            {
                activityBar =
                new ActivityBar(Resources.ActivityBarMessage);
            }

            try
            {
                foreach (var threshold in e.ThresholdItems)
                {
                    foreach (var measurement in measurementsForThreshold)
                    {
                        if (threshold.Identifier == null ||
                            !((string)threshold.Identifier).Equals(
                                measurement.MeasurementWindowInfo.MeasurementId.DisplayValue +
                                measurement.TestFile.FileName))
                        {
                            continue;
                        }

                        // Handles minimum and maximum link loss, maximum attenuation and fiber
                        // section attenuation; every other name is skipped.
                        if (threshold.Name != Resources.MINIMUM_LINK_LOSS
                            && threshold.Name != Resources.MAXIMUM_LINK_LOSS
                            && threshold.Name != Resources.MAXIMUM_ATTENUATION
                            && threshold.Name !=
                            Resources.FiberSectionAttenuation)
                        {
                            continue;
                        }

                        // Matched on name, wavelength and identifier, the same strict matching as
                        // the element handler.
                        foreach (var thresholdFromMeasurement in measurement.MeasurementThresholds.Where(thresholdFromMeasurement => threshold.Name == thresholdFromMeasurement.Name && threshold.WaveLength == thresholdFromMeasurement.WaveLength && ((string)threshold.Identifier).Equals((string)thresholdFromMeasurement.Identifier)))
                        {
                            UpdateThreshold(e.FieldChanged, thresholdFromMeasurement, threshold);
                            UpdateWavelengthDependentThresholds(measurement, threshold, isApplyChange);
                        }
                    }
                }

                if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                {
                    measurementThresholds.Clear();

                    var field = new Field("threshold", measurementType == Resources.MeasurementTypeIOLM_Config && !string.IsNullOrEmpty(thresholdsControl1.FiberTypeSelected)
                        ? thresholdsControl1.FiberTypeSelected
                        : "threshold");

                    UpdateMeasurementsAndRefreshContent(field);
                    RefreshPages();
                    InitTabPage(measurementsForThreshold);
                }
                else
                {
                    UpdateThresholdItems();
                }
            }
            finally
            {
                CloseActivityBar(activityBar);
                FreezePainting = false;
            }
        }

        /// <summary>
        /// update wavelength dependent thresholds
        /// </summary>
        private void UpdateWavelengthDependentThresholds(IMeasurement measurement, ThresholdItem threshold, bool isApplyChange)
        {
            // Same family rule as the other update helpers; the isApplyChange flag is passed to
            // each per-type call.
            OlmMeasurement olmMeasurementPart = null;
            var fibreTypeForThreshold = GetFiberType(measurement, out olmMeasurementPart);
            var isNonTotalSmfFiberType = false;

            if (measurement.MeasurementType != Resources.MeasurementTypeIOLM_Config &&
                fibreTypeForThreshold == FiberTypes.Unknown)
            {
                isNonTotalSmfFiberType = true;
                fibreTypeForThreshold = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olmMeasurementPart, measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config);
            }


            if (measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config && !OlmThresholdProcessing.IsICertMeasurement(measurement) || isNonTotalSmfFiberType)
            {
                switch (fibreTypeForThreshold)
                {
                    case FiberTypes.OS1:
                    case FiberTypes.OS2:
                        OlmThresholdOperations.UpdateWavelengthDependentThresholds(threshold, measurement, isApplyChange, FiberTypes.OS1, ((ISelectionService)measurementWindowServices).SelectedType);
                        OlmThresholdOperations.UpdateWavelengthDependentThresholds(threshold, measurement, isApplyChange, FiberTypes.OS2, ((ISelectionService)measurementWindowServices).SelectedType);
                        break;

                    case FiberTypes.OM1:
                    case FiberTypes.OM2:
                    case FiberTypes.OM3:
                    case FiberTypes.OM4:
                        OlmThresholdOperations.UpdateWavelengthDependentThresholds(threshold, measurement, isApplyChange, FiberTypes.OM1, ((ISelectionService)measurementWindowServices).SelectedType);
                        OlmThresholdOperations.UpdateWavelengthDependentThresholds(threshold, measurement, isApplyChange, FiberTypes.OM2, ((ISelectionService)measurementWindowServices).SelectedType);
                        OlmThresholdOperations.UpdateWavelengthDependentThresholds(threshold, measurement, isApplyChange, FiberTypes.OM3, ((ISelectionService)measurementWindowServices).SelectedType);
                        OlmThresholdOperations.UpdateWavelengthDependentThresholds(threshold, measurement, isApplyChange, FiberTypes.OM4, ((ISelectionService)measurementWindowServices).SelectedType);
                        break;
                }
            }
            else
            {
                OlmThresholdOperations.UpdateWavelengthDependentThresholds(threshold, measurement, isApplyChange, fibreTypeForThreshold, ((ISelectionService)measurementWindowServices).SelectedType);
            }
        }

        /// <summary>
        /// ApplyElementThresholds selection
        /// </summary>
        /// <param name="isChecked">Is checked state</param>
        private void thresholdsControl1_ApplyElementThresholdsSelectionChanged(bool isChecked)
        {
            // Toggles element thresholds for every selected measurement, then rebuilds the page
            // under a frozen paint.
            FreezePainting = true;
            ActivityBar activityBar = null;
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            if (measurementsForThreshold.Count >= TO_DISPLAY_ACTIVITY_BAR)
            {
                activityBar =
                new ActivityBar(Resources.ActivityBarMessage);
            }

            try
            {
                foreach (var measurement in measurementsForThreshold)
                {
                    // For a single-direction reader whose first OTDR threshold has no splice loss,
                    // one is created with Applicable set. Otherwise the collection flag is set and
                    // the named bidir values follow it.
                    if (measurement.MeasurementReaderObject is OlmMeasurement)
                    {
                        var thresholds = OlmThresholdProcessing.GetThresholds(measurement);
                        if (thresholds.Otdr[0].SpliceLoss == null)
                        {
                            thresholds.Otdr[0].SpliceLoss = new ThresholdValue() { Applicable = isChecked };
                        }
                        else
                        {
                            thresholds.Otdr.ApplyThresholdsOnElementsStatus = isChecked;
                            EnableDisableCustomElementValues(isChecked, thresholds.Bidir);
                        }
                    }
                    else
                    {
                        ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB.Thresholds
                            .Otdr.ApplyThresholdsOnElementsStatus = isChecked;
                        // Every other reader is cast to OlmBidirectionalMeasurement, and only its
                        // AB direction is changed.
                        var bidirThreshold = ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB.Thresholds
                            .Bidir;
                        EnableDisableCustomElementValues(isChecked, bidirThreshold);
                    }
                }

                // Element thresholds are applied once for the whole list after all flags are set.
                thresholdInfoGenerator.ApplyElementsThresholds(measurementsForThreshold);

                measurementThresholds.Clear();

                var field = new Field("threshold", measurementType == Resources.MeasurementTypeIOLM_Config && !string.IsNullOrEmpty(thresholdsControl1.FiberTypeSelected)
                    ? thresholdsControl1.FiberTypeSelected
                    : "threshold");

                UpdateMeasurementsAndRefreshContent(field);
                RefreshPages();
                InitTabPage(measurementsForThreshold);
            }
            finally
            {
                CloseActivityBar(activityBar);
                FreezePainting = false;
            }
        }

        /// <summary>
        /// Enable disable bidir thresholds for isIcert file
        /// </summary>
        private void EnableDisableCustomElementValues(bool isChecked, BasicThresholdCollection bdrThresholds)
        {
            // Returns early when there are no bidir thresholds or their element status is off. The
            // named values therefore follow the checkbox only while bidir element thresholds are
            // applied.
            if (bdrThresholds == null || bdrThresholds.Count <= 0 || bdrThresholds.ApplyThresholdsOnElementsStatus == false)
            {
                return;
            }

            // Every named splice and connector loss under each threshold gets the same Applicable
            // value; the Count checks only skip empty loops.
            foreach (var basicThreshold in bdrThresholds)
            {
                if (basicThreshold.NamedSpliceLoss.Count > 0)
                {
                    foreach (var namedThreshold in basicThreshold.NamedSpliceLoss)
                    {
                        namedThreshold.Value.Applicable = isChecked;
                    }
                }

                if (basicThreshold.NamedConnectorLoss.Count > 0)
                {
                    foreach (var namedThreshold in basicThreshold.NamedConnectorLoss)
                    {
                        namedThreshold.Value.Applicable = isChecked;
                    }
                }
            }
        }

        /// <summary>
        /// GetPredefinedStandardList
        /// </summary>
        private List<string> GetPredefinedStandardList()
        {
            // Standards common to all selected measurements; GetStandardInfoDetails uses this list
            // to mark each listed standard as applied.
            return OlmThresholdOperations.GetListOfCommonStandards(
                GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements));
        }

        /// <summary>
        /// Initializes the content of the tab page for the given measurements.
        /// </summary>
        private void InitTabPage(MeasurementsForThreshold measurements)
        {
            // Detached so that setting FiberTypeSelected below cannot reach
            // thresholdsControl1_FiberTypeChanged during the rebuild; it is reattached at the end.
            thresholdsControl1.FiberTypeChanged -= thresholdsControl1_FiberTypeChanged;
            // Requires a non-empty list; measurementType follows the first measurement.
            measurementType = measurements[0].MeasurementType;
            measurementThresholds.Clear();
            olmThresholdsCollection.ClearAll();
            // Order: reset the list and collection, gather clones and standards, then split the
            // items into groups before the control is updated.
            UpdateStandardsInfo();

            FillThresholdsInOlmThresholdsCollection();
            (HashSet<FiberTypes> fibreType, ThresholdsControlState state) = GetThresholdControlState(measurements);
            // A config selection whose first measurement reports an unknown fiber type takes the
            // fiber-type picker path.
            if (measurementType == Resources.MeasurementTypeIOLM_Config &&
                OtdrOlmBaseMeasurement.GetFiberTypes(measurements[0], measurements[0] is OlmBdrMeasurement) == FiberTypes.Unknown)
            {
                // IsIcert is a flag set. If any selected measurement is non-iCert, the picker is
                // cleared and no application-threshold keys are offered.
                if ((state.IsIcert & SelectedFileCertificationType.NoniCert) == SelectedFileCertificationType.NoniCert)
                {
                    thresholdsControl1.FiberTypeSelected = string.Empty;
                    thresholdsControl1.UpdateControl(olmThresholdsCollection, state, new List<string>(), true);
                }
                else
                {
                    // Otherwise an existing selection is kept, or the first collected fiber type
                    // becomes the selection, and the application threshold keys are offered.
                    thresholdsControl1.FiberTypeSelected = thresholdsControl1.FiberTypeSelected ?? fibreType.FirstOrDefault().ToString();
                    thresholdsControl1.UpdateControl(olmThresholdsCollection, state, OlmProperties.CreateInstance().ApplicationThresholds.Keys.ToList(), true);
                }
            }
            else
            {
                // The selection is set only when all measurements share one real fiber type. For
                // example, {OS2} selects "OS2", while {OS2, OM3} or {None} clear it.
                if (fibreType.Count == 1)
                {
                    if (fibreType.First().ToString() != FiberTypes.None.ToString() &&
                        fibreType.First().ToString() !=
                        FiberTypes.Unknown.ToString())
                    {
                        thresholdsControl1.FiberTypeSelected =
                            fibreType.First().ToString();
                    }
                    else
                    {
                        thresholdsControl1.FiberTypeSelected = string.Empty;
                    }
                }
                else
                {
                    thresholdsControl1.FiberTypeSelected = string.Empty;
                }

                thresholdsControl1.UpdateControl(olmThresholdsCollection, state, new List<string>(), true);
            }

            // Label text comes from the selection service's current type.
            labelMeasurementType.Text = OlmThresholdProcessing.GetTypeText(((ISelectionService)measurementWindowServices).SelectedType);

            // The bidir checkbox is hidden when any measurement has, at group index 2 of its
            // second data section, a link definition group whose fifth field is the unbalanced
            // splitter type.
            var hideBidirCheckbox = measurements.Any(m => m?.MeasurementData?[1].GroupsList?[2].Name.Equals(Resources.LinkDefinition) == true && m.MeasurementData?[1].GroupsList?[2].Fields[4].Value.Equals(CommonResources.UnbalancedSplitterType) == true);
            if (!hideBidirCheckbox)
            {
                // Repeats the same test with the literal group name "Link Defintion" when the
                // resource name found nothing.
                hideBidirCheckbox = measurements.Any(m => m?.MeasurementData?[1].GroupsList?[2].Name.Equals("Link Defintion") == true && m.MeasurementData?[1].GroupsList?[2].Fields[4].Value.Equals(CommonResources.UnbalancedSplitterType) == true) ? true : false;
            }

            if (hideBidirCheckbox)
            {
                HideBidirThresholdsCheckBox();
            }

            // Reattached only after the control has been fully updated.
            thresholdsControl1.FiberTypeChanged += thresholdsControl1_FiberTypeChanged;
        }

        /// <summary>
        /// Gets thresholds control state
        /// </summary>
        private static (HashSet<FiberTypes> fibreType, ThresholdsControlState state) GetThresholdControlState(MeasurementsForThreshold measurements)
        {
            // Each HashSet collects the distinct values of one setting across the measurements, so
            // GetCheckedState can tell all-on, all-off and mixed apart.
            var isICert = new HashSet<bool>();
            var dynamicLinkBudget = new HashSet<bool>();
            var customPassFail = new HashSet<bool>();
            var fixedLinkLoss = new HashSet<bool>();
            var applyElementThresholds = new HashSet<bool>();
            var applyUnidirBidirThreshold = new HashSet<bool>();
            var applyAdvBidirOnElements = new HashSet<bool>();
            var useThresholdFromFile = new HashSet<bool>();
            var applyUnidirThreshold = new HashSet<bool>();
            var ignoreUnidirElements = new HashSet<bool>();
            var fibreType = new HashSet<FiberTypes>();
            foreach (var item in measurements)
            {
                // AXS measurements add nothing to the iCert set.
                if (!(item is AxsMeasurement))
                {
                    isICert.Add(OlmThresholdProcessing.IsICertMeasurement(item));
                }

                fibreType.Add(OtdrOlmBaseMeasurement.GetFiberTypes(item, item is OlmBdrMeasurement));
                var thresholds = OlmThresholdProcessing.GetThresholds(item);
                if (thresholds.Otdr != null)
                {
                    // Enabled custom thresholds with neither dynamic nor fixed loss active count
                    // as fixed loss checked. For example, Enabled true with both statuses false
                    // adds true.
                    if (thresholds.Enabled && !thresholds.Otdr.DynamicBudgetLossStatus &&
                        !thresholds.Otdr.FixedLinkLossStatus)
                    {
                        fixedLinkLoss.Add(true);
                    }
                    else
                    {
                        fixedLinkLoss.Add(thresholds.Otdr.FixedLinkLossStatus);
                    }

                    dynamicLinkBudget.Add(thresholds.Otdr.DynamicBudgetLossStatus);
                    customPassFail.Add(thresholds.Enabled);
                    // Unidir/bidir checkbox data is gathered only for iOLM config and BDR
                    // measurements; all others add false to both sets.
                    if (item.MeasurementType.Equals(Resources.MeasurementTypeIOLM_Config) ||
                        item.MeasurementType.Equals("iOLM BDR"))
                    {
                        // A first field value other than Multimode enters this branch. A missing
                        // group yields null, which does not equal false, so the else branch adds
                        // false.
                        if (item.MeasurementData?[1].GroupsList?[0].Fields[0]?.Value
                            .Equals(Resources.Multimode) == false)
                        {
                            if (!item.MeasurementType.Equals("iOLM BDR"))
                            {
                                var measurement = (OlmMeasurement)item.MeasurementReaderObject;
                                // Config measurements make the checkbox visible only for an OS1,
                                // OS2 or Unknown first fiber. Its enabled state then follows the
                                // use-thresholds-from-file setting.
                                var fiberType = measurement.OtdrParameters[0].FirstPhysicalFiberCharacteristics
                                                    .FiberTypes;
                                if (fiberType.Equals(FiberTypes.OS1) || (fiberType.Equals(FiberTypes.OS2)) || (fiberType.Equals(FiberTypes.Unknown)))
                                {
                                    applyUnidirBidirThreshold.Add(true);
                                    useThresholdFromFile.Add(
                                        OlmProperties.CreateInstance().UseThresholdsFromFile);
                                }
                                else
                                {
                                    applyUnidirBidirThreshold.Add(false);
                                    useThresholdFromFile.Add(false);
                                }
                            }
                            else
                            {
                                // BDR measurements always make the checkbox visible.
                                applyUnidirBidirThreshold.Add(true);
                                useThresholdFromFile.Add(
                                    OlmProperties.CreateInstance().UseThresholdsFromFile);
                            }

                            // Bidir values are read from whichever reader type the measurement
                            // holds.
                            if (thresholds.Bidir != null)
                            {
                                applyAdvBidirOnElements.Add(thresholds.Bidir.ApplyThresholdsOnElementsStatus);
                                switch (item.MeasurementReaderObject)
                                {
                                    case OlmBidirectionalMeasurement olmBidirectionalMeasurement:
                                        applyUnidirThreshold.Add(olmBidirectionalMeasurement.Thresholds.ApplyUnidirThreshold);
                                        ignoreUnidirElements.Add(olmBidirectionalMeasurement.Thresholds.IgnoreUnidirElements);
                                        break;

                                    case OlmMeasurement olmMeasurement:
                                        applyUnidirThreshold.Add(olmMeasurement.Thresholds.ApplyUnidirThreshold);
                                        ignoreUnidirElements.Add(olmMeasurement.Thresholds.IgnoreUnidirElements);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Multimode adds false to visibility but nothing to the enabled set.
                            applyUnidirBidirThreshold.Add(false);
                        }
                    }
                    else
                    {
                        applyUnidirBidirThreshold.Add(false);
                        useThresholdFromFile.Add(false);
                    }
                }
                else
                {
                    // Without OTDR thresholds, the DefaultValues settings are used for the three
                    // checkboxes.
                    dynamicLinkBudget.Add(DefaultValues.DefaultDynamicLinkLossThresholds);
                    customPassFail.Add(DefaultValues.DefaultCustomPassFailThresholds);
                    fixedLinkLoss.Add(DefaultValues.DefaultFixedLinkLossThresholds);
                }

                // Measurements without OTDR thresholds add nothing here. An all-empty set ends up
                // Unchecked.
                if (thresholds.Otdr != null)
                {
                    applyElementThresholds.Add(thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                }
            }

            // Combined as flags: all iCert gives ICert, all non-iCert gives NoniCert, and a mix
            // gives both. An empty set, e.g. an AXS-only selection, stays NoniCert.
            var icert = SelectedFileCertificationType.NoniCert;
            if (isICert.Contains(true))
            {
                icert = SelectedFileCertificationType.ICert;
            }

            if (isICert.Contains(false))
            {
                icert = icert | SelectedFileCertificationType.NoniCert;
            }

            // ApplicationThresholds is added whenever file thresholds are not in use.
            if (!OlmProperties.CreateInstance().UseThresholdsFromFile)
            {
                icert = icert | SelectedFileCertificationType.ApplicationThresholds;
            }

            // The checkbox is visible when any measurement qualifies and enabled only when every
            // entry is true. An empty set counts as enabled, because All on an empty set is true.
            var state = new ThresholdsControlState
            {
                ApplyDynamicState = GetCheckedState(dynamicLinkBudget),
                ApplyCustomState = GetCheckedState(customPassFail),
                ApplyFixedState = GetCheckedState(fixedLinkLoss),
                ApplyElementsThresholdsState = GetCheckedState(applyElementThresholds),
                ApplyUnidirBidirThresholdsCheckboxVisible = applyUnidirBidirThreshold.Any(m => m.Equals(true)),
                ApplyUnidirBidirThresholdsCheckboxEnabled = useThresholdFromFile.All(m => m.Equals(true)),
                ApplyUnidirBidirCheckboxState = GetCheckedState(applyAdvBidirOnElements),
                ApplyUnidirCheckboxState = GetCheckedState(applyUnidirThreshold),
                IgnoreUnidirCheckboxState = GetCheckedState(ignoreUnidirElements),
                IsIcert = icert,
                IsStandardsApplicable = measurements.All(measurement => !(measurement is AxsMeasurement)),
            };
            return (fibreType, state);
        }

        /// <summary>
        /// Get standard info detail
        /// </summary>
        private StandardInfoDetails GetStandardInfoDetails()
        {
            // Builds a new details object for each call.
            var standardInfoDetails = new StandardInfoDetails();

            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            // Fills Standards and CommitteeExampleSummary in place; the last argument is passed as
            // null.
            thresholdInfoGenerator.BuildPredefinedStandardsInfo(
                measurementsForThreshold, standardInfoDetails.Standards, standardInfoDetails.CommitteeExampleSummary, null);

            var applicableStandardsList = GetPredefinedStandardList();

            // A standard is marked Applied when its key appears in the common list.
            foreach (var standard in standardInfoDetails.Standards)
            {
                standard.Applied = applicableStandardsList.Contains(standard.StandardKey);
            }

            return standardInfoDetails;
        }

        /// <summary>
        /// set DPI setting
        /// </summary>
        private void SetDpi()
        {
            // Reads this page's control settings, then writes them back to the same page.
            var dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
        }

        /// <summary>
        /// Clears only the threshold groups, then puts each item into the first group that matches,
        /// in this order: element, no wavelength, wavelength-dependent link, power. An item
        /// matching none is not grouped.
        /// </summary>
        private void FillThresholdsInOlmThresholdsCollection()
        {
            olmThresholdsCollection.ClearThresholds();
            foreach (var threshold in measurementThresholds)
            {
                if (OlmThresholdProcessing.IsElementThreshold(threshold))
                {
                    olmThresholdsCollection.ElementsThresholds.Add(threshold);
                }
                else if (!threshold.WaveLength.HasValue)
                {
                    olmThresholdsCollection.WavelengthIndependentLinkThresholds.Add(threshold);
                }
                else if (OlmThresholdProcessing.IsWavelengthDependentLinkThreshold(threshold))
                {
                    olmThresholdsCollection.WavelengthDependentLinkThresholds.Add(threshold);
                }
                else if (OtdrOlmThresholdHelper.IsPowerThreshold(threshold))
                {
                    olmThresholdsCollection.PowerThresholds.Add(threshold);
                }
            }
        }

        /// <summary>
        /// Starts from a copy of SelectedOlmMeasurements and appends each passed item that is an
        /// OlmMeasurment or AxsMeasurement with direction AB or BA and is not already present. For
        /// example, selected OLM X with passed [X, AXS Y] gives [X, Y].
        /// </summary>
        private static MeasurementsForThreshold GetMeasurementsForThreshold(MeasurementsForThreshold listOfMeasurementsToUpdate)
        {
            var measurementsForThreshold =
                new MeasurementsForThreshold(OlmBaseFileProcessing.SelectedOlmMeasurements);
            foreach (IMeasurement measurement in from measurement in
                (from measurement in listOfMeasurementsToUpdate
                 where measurement is OlmMeasurment || measurement is AxsMeasurement
                 where measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.BA
                 select measurement)
                where !measurementsForThreshold.Contains(measurement)
                select measurement)
            {
                measurementsForThreshold.Add(measurement);
            }

            return measurementsForThreshold;
        }

        /// <summary>
        /// Flags the dependent pages and refreshes the window info, then asks the file window to
        /// refresh the selected files.
        /// </summary>
        private void RefreshPages()
        {
            RefreshSelPages();
            fileWindowServices.UpdateFileWindowInfo(fileWindowServices.SelectedFiles);
        }

        public void RefreshSelPages()
        {
            // The summary page id depends on whether the first selected file is an AXS file. A
            // page that is not found comes back null and is skipped.
            var summaryTabPage = fileWindowServices.SelectedFiles[0] is AxsTestFile ? (ITabPage)resultWindowServices.GetTabPage("Otdr SummaryTabPage") : (ITabPage)resultWindowServices.GetTabPage("Summary");
            if (summaryTabPage != null)
            {
                summaryTabPage.IsUpdateRequired = true;
            }

            var tabPage = (ITabPage)resultWindowServices.GetTabPage("OlmResultTable");
            if (tabPage != null)
            {
                tabPage.IsUpdateRequired = true;
            }

            if (elementTabPage != null)
            {
                elementTabPage.IsUpdateRequired = true;
            }
            // Resets TargetMeasurements and rebuilds the link view. It uses all selected
            // measurements when any of them is AXS, and the selected OLM list otherwise.
            // Exceptions here are discarded, so the window info update below still runs.
            try
            {
                TargetMeasurementUtility.TargetMeasurements = null;
#pragma warning disable
                var availableMeasurements = measurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement) ?
                    measurementWindowServices.SelectedMeasurements : OlmBaseFileProcessing.SelectedOlmMeasurements;
#pragma warning restore
                ((graphFactory.GetGraph() as IOtdrOlmGraphBase))?.UpdateLinkView(
                       availableMeasurements);
            }
            catch (Exception) { }
            // The measurement window is refreshed with the same filtered list that the handlers
            // use.
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            measurementWindowServices.UpdateMeasurementWindowInfo(measurementsForThreshold);
        }

        /// <summary>
        /// update threshold items
        /// </summary>
        private void UpdateThresholdItems()
        {
            // Full refresh: update the measurements with the Field, flag other pages, recompute
            // editability, then rebuild this page.
            measurementThresholds.Clear();

            var field = new Field("threshold", measurementType == Resources.MeasurementTypeIOLM_Config && !string.IsNullOrEmpty(thresholdsControl1.FiberTypeSelected)
                ? thresholdsControl1.FiberTypeSelected
                : "threshold");

            UpdateMeasurementsAndRefreshContent(field);
            RefreshPages();
            SetApplicationThresholdsApplied();
            InitTabPage(GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements));
        }

        /// <summary>
        /// Update measurements for the given measurement names.
        /// </summary>
        /// <param name="threshold">Corresponding threshold</param>
        private void UpdateMeasurementsAndRefreshContent(Field threshold)
        {
            // All measurements are updated first. A second pass then marks each test file modified
            // and appends its items, so the list reflects every measurement after all updates.
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            foreach (var measurement in measurementsForThreshold)
            {
                measurement.UpdateMeasurements(threshold);
            }

            foreach (var measurement in measurementsForThreshold)
            {
                measurement.TestFile.IsModified = true;
                foreach (var thresholdItem in measurement.MeasurementThresholds)
                {
                    measurementThresholds.Add(thresholdItem);
                }
            }

            // Regroups the freshly appended items into olmThresholdsCollection.
            UpdateWavelengthListBox();
        }

        /// <summary>
        /// Update wavelength list box according to selected measurements (if matches)
        /// </summary>
        private void UpdateWavelengthListBox()
        {
            // Only regroups measurementThresholds into the collection.
            FillThresholdsInOlmThresholdsCollection();
        }

        private void CloseActivityBar(ActivityBar activityBar)
        {
            // activityBar is null when fewer than five measurements were involved, and then there
            // is nothing to close.
            if (activityBar != null)
            {
                activityBar.Close();
                activityBar.Dispose();
            }
        }

        private void SetApplicationThresholdsApplied()
        {
            // When file thresholds are used or the first file is AXS, the note is hidden and the
            // control is made editable. The extra flag marks an iOLM config whose first
            // measurement has an unknown fiber type. Otherwise the note is shown, and only
            // wavelength-independent attributes follow ApplyCustomThresholds.
            var measurementsForThreshold = GetMeasurementsForThreshold(measurementWindowServices.SelectedMeasurements);
            var isFileTypeAxs = fileWindowServices.SelectedFiles[0] is AxsTestFile;
            if (OlmProperties.CreateInstance().UseThresholdsFromFile || isFileTypeAxs)
            {
                lblAppThresholdNote.Visible = false;
                var fiberFortotalsmf = measurementType == Resources.MeasurementTypeIOLM_Config && OtdrOlmBaseMeasurement.GetFiberTypes(measurementsForThreshold[0], measurementsForThreshold[0] is OlmBdrMeasurement) == FiberTypes.Unknown;
                thresholdsControl1.IsEditable(true, fiberFortotalsmf);
            }
            else
            {
                // Note prefix and message are joined with a single space.
                lblAppThresholdNote.Text = Resources.Note_TextLabel + ' ' + Resources.ApplicationThresholdsApplied_Note;
                var wavelengthIndependentAttributesState = OlmProperties.CreateInstance().ApplyCustomThresholds;
                thresholdsControl1.IsEditable(false, false, false, wavelengthIndependentAttributesState);
                lblAppThresholdNote.Visible = true;
            }
        }

        /// <summary>
        /// Update tab page items.
        /// </summary>
        /// <param name="measurements">Measurements</param>
        public void UpdateTabPage(MeasurementsForThreshold measurements)
        {
            // Rebuilds the page for a new selection. It clears the wavelength selections,
            // recomputes editability, and makes sure OS1 is selected for a config measurement with
            // an unknown first fiber type.
            measurementType = measurements[0].MeasurementType;
            thresholdsControl1.SelectedWavelengths.Clear();
            thresholdsControl1.SelectedPowerWavelengths.Clear();
            var measurementsForThreshold = GetMeasurementsForThreshold(measurements);
            SetApplicationThresholdsApplied();
            if (measurementType == Resources.MeasurementTypeIOLM_Config)
            {
                if (measurements[0].MeasurementReaderObject is OlmMeasurement olmMeasurement && olmMeasurement.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes == FiberTypes.Unknown)
                {
                    // If OS1 is already selected, the handler is called directly so the OS1
                    // rebuild still runs.
                    if (thresholdsControl1.FiberTypeSelected != FiberTypes.OS1.ToString())
                    {
                        thresholdsControl1.FiberTypeSelected = FiberTypes.OS1.ToString();
                    }
                    else
                    {
                        thresholdsControl1_FiberTypeChanged(this, EventArgs.Empty);
                    }
                }
            }

            // InitTabPage detaches FiberTypeChanged during the rebuild, so the selection set above
            // does not trigger a second update there.
            InitTabPage(measurementsForThreshold);
            // Cleared only after the rebuild has finished.
            IsUpdateRequired = false;
        }

        /// <summary>
        /// Nesting depth of FreezePainting. Redraw is switched off on the change from 0 to 1 and
        /// back on when the count returns to 0.
        /// </summary>
        private int paintFrozen = 0;

        /// <summary>
        /// Freezen window to not be painter over itself as it is updated. 
        /// </summary>
        private bool FreezePainting
        {
            // Counted so nested freezes pair up: true twice and then false twice sends
            // WM_SETREDRAW off once and on once. A true while the handle is missing or hidden is
            // not counted, and a false with the count at zero simply returns.
            set
            {
                if (value && IsHandleCreated && Visible)
                {
                    if (paintFrozen++ == 0)
                        SendMessage(Handle, WM_SETREDRAW, 0, 0);
                }
                if (!value)
                {
                    if (paintFrozen == 0)
                        return;
                    if (--paintFrozen == 0)
                    {
                        // After redraw is turned back on, the page and all its children are
                        // invalidated so they repaint once.
                        SendMessage(Handle, WM_SETREDRAW, 1, 0);
                        Invalidate(true);
                    }
                }
            }
        }

        /// <summary>
        /// Win32 SendMessage, used here only for WM_SETREDRAW.
        /// </summary>
        [DllImport("User32", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// WM_SETREDRAW: a wParam of 0 suspends redraw and 1 resumes it.
        /// </summary>
        const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Hides the bidir thresholds.
        /// </summary>
        private void HideBidirThresholdsCheckBox()
        {
            // Delegates to the control; InitTabPage calls this only when an unbalanced splitter is
            // found.
            thresholdsControl1.HideBidirThresholdCheckBox();
        }
        #endregion threshold event
        #region InitializeComponent
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Shows the text for the selected measurement type and is set on every InitTabPage.
        /// </summary>
        private Label labelMeasurementType;

        /// <summary>
        /// Shows the application-thresholds note; SetApplicationThresholdsApplied controls its text
        /// and visibility.
        /// </summary>
        private Label lblAppThresholdNote;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when disposing managed resources, then runs the base
            // TabPage cleanup.
            if (disposing && (components != null))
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdsTabPage));
            this.labelMeasurementType = new System.Windows.Forms.Label();
            this.lblAppThresholdNote = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMeasurementType
            // 
            this.labelMeasurementType.AutoSize = true;
            this.labelMeasurementType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMeasurementType.Location = new System.Drawing.Point(3, 9);
            this.labelMeasurementType.Name = "labelMeasurementType";
            this.labelMeasurementType.Size = new System.Drawing.Size(36, 13);
            this.labelMeasurementType.TabIndex = 0;
            this.labelMeasurementType.Text = "iOLM";
            // 
            // thresholdsControl1
            // 
            resources.ApplyResources(this.thresholdsControl1, "thresholdsControl1");
            this.thresholdsControl1.Location = new System.Drawing.Point(0, 28);
            this.thresholdsControl1.Name = "thresholdsControl1";
            this.thresholdsControl1.TabIndex = 1;
            // 
            // lblAppThresholdNote
            // 
            this.lblAppThresholdNote.AutoSize = true;
            this.lblAppThresholdNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppThresholdNote.Location = new System.Drawing.Point(3, 384);
            this.lblAppThresholdNote.Name = "lblAppThresholdNote";
            this.lblAppThresholdNote.Size = new System.Drawing.Size(36, 13);
            this.lblAppThresholdNote.TabIndex = 2;
            this.lblAppThresholdNote.Text = "iOLM";
            // 
            // ThresholdsTabPage
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.lblAppThresholdNote);
            this.Controls.Add(this.thresholdsControl1);
            this.Controls.Add(this.labelMeasurementType);
            this.Name = "Thresholds";
            this.Size = new System.Drawing.Size(843, 415);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion InitializeComponent
    }
}
