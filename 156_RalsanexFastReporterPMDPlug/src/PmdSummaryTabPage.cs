/*
 * Shows the PMD summary of the selected measurements in three grids: results, test parameters and
 * test settings. The grids and layout panel are static, so the static BuildSummaryGroups and
 * UpdateResultsGroup write to whichever controls the most recently constructed page created.
 * UpdateTabPage rebuilds all three grids. An edit in the test-settings grid is applied to every
 * selected measurement, then only the results grid is rebuilt, and the statistics tab is flagged
 * when more than one measurement is selected. When several measurements carry different
 * coefficient units, the coefficient cell is overwritten with a list of the distinct "value unit"
 * texts.
 */
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System.Collections.Generic;
using System.Resources;

using Ralsanex.FastReporter.CdPmd;
namespace Ralsanex.FastReporter.PMDPlug
{
    class PmdSummaryTabPage : TabPage, ITabPage
    {
        #region Variable

        /// <summary>
        /// Static, so every instance shares these grids; each constructor run replaces them through
        /// InitializeComponent.
        /// </summary>
        private static BaseGrid grdResults;
        private Label lblPMD;
        private static BaseGrid grdTestSettings;
        private static BaseGrid grdTestParameter;
        private static TableLayoutPanel tabLayoutPanel;

        #endregion Variable

        #region Interface
        /// <summary>
        /// Gets or sets a value indicating whether the tab needs to be updated.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;
        #endregion Interface

        #region Constructor

        public PmdSummaryTabPage(
            List<IMeasurement> measurements)
        {
            // Must run first: it creates the grids that the message assignments below dereference.
            InitializeComponent();

            // Set StatisticsDataNotAvailable message
            grdResults.OutOfRangeMessage = Properties.Resource.InvalidRange_Message;
            grdTestParameter.OutOfRangeMessage = Properties.Resource.InvalidRange_Message;
            grdTestSettings.OutOfRangeMessage = Properties.Resource.InvalidRange_Message;

            grdResults.EditNotAllowedMessage = Properties.Resource.LiteReporterEdit;
            grdTestParameter.EditNotAllowedMessage = Properties.Resource.LiteReporterEdit;
            grdTestSettings.EditNotAllowedMessage = Properties.Resource.LiteReporterEdit;

            // Runs last so that DPI scaling applies to the sizes and locations already loaded from
            // resources.
            SetDpi();
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning the current display origin stops WinForms from scrolling a focused child
            // into view, so the scroll position stays put when a grid gets focus.
            return DisplayRectangle.Location;
        }

        #endregion Constructor

        #region Private Methods

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            if (ServiceRepository.FeatureController.Mode == 0 && ((IMeasurementSelectionService) ServiceRepository.MeasurementWindowServices).SelectedMeasurements.Count > 1)
            {
                grdTestSettings.EditNotAllowedMessage =
                    ServiceRepository.GetService<ProductManagement.FeatureController>().IstrialExpired.ToString();
            }
            // Auto-scroll is off while the grids are refilled and turned back on afterwards;
            // IsUpdateRequired is cleared only once the rebuild has finished.
            this.AutoScroll = false;
            Update();
            BuildSummaryGroups(measurements);
            IsUpdateRequired = false;
            this.AutoScroll = true;
        }

        /// <summary>
        /// Builds the controls, applies layout values from the page's resources by each control's
        /// resource key, and adds them while layout is suspended. Only the test-settings grid gets
        /// a FieldEdited handler, so edits in the other grids do not reach the measurements.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PmdSummaryTabPage));
            grdResults = new BaseGrid();
            this.lblPMD = new Label();
            this.lblPMD.Location = new System.Drawing.Point(9, 5);
            this.lblPMD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            grdTestParameter = new BaseGrid();
            grdTestSettings = new BaseGrid();

            tabLayoutPanel = new TableLayoutPanel();
            this.AutoScroll = true;
            this.SuspendLayout();

            resources.ApplyResources(grdResults, "GrdResults");
            grdResults.Name = "GrdResults";
            grdResults.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            grdResults.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
            grdResults.PassColorStyle = ColorStyle.Green;
            // 
            // lblPMD
            // 
            resources.ApplyResources(this.lblPMD, "lblPMD");
            this.lblPMD.Name = "lblPMD";
            this.lblPMD.Margin = new System.Windows.Forms.Padding(-1, 3, 0, 3);
            // 
            // grdTestParameter
            // 
            resources.ApplyResources(grdTestParameter, "GrdTestParameter");
            grdTestParameter.Name = "GrdTestParameter";
            grdTestParameter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            grdTestParameter.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
            // 
            // grdTestSettings
            // 
            resources.ApplyResources(grdTestSettings, "GrdTestSettings");
            grdTestSettings.Name = "GrdTestSettings";
            grdTestSettings.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
            grdTestSettings.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);

            grdTestSettings.FieldEdited += new UpdatedFieldsEventHandler(grdTestSettings_FieldEdited);
        
            tabLayoutPanel.AccessibleDescription = null;
            tabLayoutPanel.AccessibleName = null;
            tabLayoutPanel.Dock = DockStyle.Fill;
            resources.ApplyResources(tabLayoutPanel, "tabLayoutPanel");
            tabLayoutPanel.BackgroundImage = null;
            tabLayoutPanel.Font = null;
            tabLayoutPanel.Name = "tabLayoutPanel";

            resources.ApplyResources(this, "$this");
            this.Controls.Add(grdResults);
            this.Controls.Add(this.lblPMD);
            this.Controls.Add(grdTestSettings);
            this.Controls.Add(grdTestParameter);
            this.Controls.Add(tabLayoutPanel);
            this.UseVisualStyleBackColor = true;
            this.Name = "Summary";
            Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Initializes size and location of the controls.
        /// </summary>
        private void SetDpi()
        {
            // Scales the page and each of its controls in turn.
            DpiSetter.SetSizeAndLocation(this);
            DpiSetter.SetSizeAndLocation(lblPMD);
            DpiSetter.SetSizeAndLocation(grdResults);
            DpiSetter.SetSizeAndLocation(grdTestSettings);
            DpiSetter.SetSizeAndLocation(grdTestParameter);
            DpiSetter.SetSizeAndLocation(tabLayoutPanel);
        }

        /// <summary>
        /// Handles the edit of a test settings field. Updates the selected measurements and sets the IsUpdateRequired flag in 
        /// the statistics tab page to true.
        /// </summary>
        private void grdTestSettings_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            // The measurements to update come from CdPmdFileProcessing, not from the event, and
            // only the first edited field, e.Fields[0], is applied to each one.
            IMeasurementWindowServices service = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            List<IMeasurement> curmeasurements = CdPmdFileProcessing.GetSelectedMeasurements();
            
            // Update measurement data objects for all measurements in PMD plug in.
            foreach (var measurement in curmeasurements)
            {
                measurement.UpdateMeasurements(e.Fields[0]);
                // For a "Fiber length" edit, the measurement window entry for that single
                // measurement is refreshed. If it has a PMD coefficient, the entry gets that field
                // plus a field with an empty name and the resource text "Status"; otherwise it
                // gets null.
                if (e.Fields[0].Name == "Fiber length")
                {
                    List<IMeasurement> measurementlist = new List<IMeasurement>(1);
                    measurementlist.Add(measurement);
                    Field coefficient = measurement.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Results].Fields["PMD coefficient"];
                    if (coefficient != null)
                    {
                        List<Field> fields = new List<Field>();
                        Field halfLengthField = new Field(
                            "",
                            ServiceRepository.FastReporterHaService.GetService<ResourceManager>().GetString("Status"));
                        fields.Add(coefficient);
                        fields.Add(halfLengthField);
                        service.UpdateMeasurementWindowInfo(measurementlist, fields);
                    }
                    else
                        service.UpdateMeasurementWindowInfo(measurementlist, null);
                }
            }
            // Only the results grid is rebuilt; the parameter and settings grids keep what they
            // show.
            UpdateResultsGroup(curmeasurements);
            // The statistics tab is flagged for rebuild only when several measurements are
            // selected. The lookup key must match that page's id exactly, and a page of another
            // type would make the cast throw.
            if (curmeasurements.Count > 1)
            {
                PmdStatisticsTabPage pmdStatisticsTabPage = (PmdStatisticsTabPage)ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>().GetTabPage("PMD StatasticTabPage");
                if (pmdStatisticsTabPage != null)
                    pmdStatisticsTabPage.IsUpdateRequired = true;
            }
        }

        /// <summary>
        /// Builds the summary group
        /// </summary>
        /// <param name="measurements">A collection of fiber file measurements.</param>
        public static void BuildSummaryGroups(List<IMeasurement> measurements)
        {
            // Requires at least one measurement: measurements[0] is read for the reference unit,
            // so an empty list throws.
            GroupCollection ResultsGroupCol = new GroupCollection();
            Groups TestParamGroup;
            GroupCollection TestParamGroupCol = new GroupCollection();
            Groups TestSettinGroup;
            GroupCollection TestSettingGroupCol = new GroupCollection();
            bool isDiffUnit = false;
            string unitTostoreCoefficientDiffValue = measurements[0].MeasurementData[Properties.Resource.Summary]
                                                                    .GroupsList[Properties.Resource.Results]
                                                                    .Fields["PMD coefficient"].Unit;
            string stringToDispCoefficientDiffValue = string.Empty;

            foreach (IMeasurement mea in measurements)
            {
                //To check different unit is enabled for pmd coefficient
                if (!isDiffUnit)
                {
                    // Empty units are skipped, and the first differing non-empty unit sets the
                    // flag. Example: units "", "A", "A" set it, because "A" differs from the first
                    // unit "". Units "A", "", "A" do not.
                    string unitToCoefficientValue = mea.MeasurementData[Properties.Resource.Summary]
                                                          .GroupsList[Properties.Resource.Results]
                                                          .Fields["PMD coefficient"].Unit;
                    if (unitToCoefficientValue != string.Empty)
                    {
                        if (unitTostoreCoefficientDiffValue != unitToCoefficientValue)
                        {
                            isDiffUnit = true;
                        }
                    }
                }
                ResultsGroupCol.Add(mea.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Results]);
                // Results is found by name, but test parameters and test settings are taken by
                // position 1 and 2 in each measurement's Summary groups.
                TestParamGroupCol.Add(mea.MeasurementData[Properties.Resource.Summary].GroupsList[1]);
                TestSettingGroupCol.Add(mea.MeasurementData[Properties.Resource.Summary].GroupsList[2]);
                // The coefficient list is built only for several measurements, which also means it
                // is never empty when SetPmdCoefficientValue later uses it.
                if (measurements.Count > 1)
                    stringToDispCoefficientDiffValue = FormatPmdCoefficientValue(stringToDispCoefficientDiffValue, mea);
            }
            var ResultsGroup = new Groups(Properties.Resource.Results, ResultsGroupCol);
            TestParamGroup = new Groups(Properties.Resource.TestParameter, TestParamGroupCol);
            TestSettinGroup = new Groups(Properties.Resource.TestSettings, TestSettingGroupCol);

            // A single measurement is always editable. With several, the BatchProcessing entry for
            // the selected file type decides, and a missing entry leaves editing allowed.
            bool allowPageEdit = true;
            if (measurements.Count > 1)
            {
                ProductManagement.FeatureController featurecontroller = ServiceRepository.FastReporterHaService.GetService<ProductManagement.FeatureController>();
                if (featurecontroller.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                    allowPageEdit = featurecontroller.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
            }
            SetGroup(ResultsGroup, TestParamGroup, TestSettinGroup, allowPageEdit);
            // Runs after SetGroup, because SetData would otherwise overwrite the combined
            // coefficient text.
            if (measurements.Count > 1 & isDiffUnit)
            {
                SetPmdCoefficientValue(stringToDispCoefficientDiffValue);
            }
        }

        /// <summary>
        /// Appends one measurement's coefficient as "value unit;", or as "value;" when the value
        /// equals NaN. Example: "" plus 0.12 A gives "0.12 A;", and adding 0.30 A then gives "0.12
        /// A; 0.30 A;".
        /// </summary>
        private static string FormatPmdCoefficientValue(string finalString, IMeasurement mea)
        {
            string unitToCoefficientDiffValue;

            Field CoefficientValue = mea.MeasurementData[Properties.Resource.Summary]
                                              .GroupsList[Properties.Resource.Results]
                                              .Fields["PMD coefficient"];
            if (!CoefficientValue.Value.Equals(double.NaN))
                unitToCoefficientDiffValue = CoefficientValue.DisplayValue + " " + CoefficientValue.Unit + ";";
            else
                unitToCoefficientDiffValue = CoefficientValue.DisplayValue + ";";
            // Entries are built in measurement order, and an identical "value unit;" text is added
            // only once. The test matches from the start of an entry, so an entry that is only a
            // tail of one already present is still added.
            if (finalString == string.Empty)
                finalString = unitToCoefficientDiffValue;
            else if (!(" " + finalString).Contains(" " + unitToCoefficientDiffValue))
                finalString = finalString + " " + unitToCoefficientDiffValue;
            return finalString;
        }
        private static void SetPmdCoefficientValue(string finalString)
        {
            // Drops the trailing ';' of the last entry. The input is never empty here because
            // callers pass it only for several measurements; with an empty string, Remove(-1)
            // would throw.
            string stringData = finalString.Remove(finalString.Length - 1);
            // coefficient cell is fixed.
            GridCellRange cellRange = new GridCellRange(2, 3, 2, 3);
            // Writes only the single cell at row 2, column 3.
            grdResults.SetCellText(cellRange, stringData);
        }

        /// <summary>
        /// Repeats BuildSummaryGroups' unit check, edit permission and coefficient list, but for
        /// the results grid alone. It has the same precondition of a non-empty list.
        /// </summary>
        public static void UpdateResultsGroup(List<IMeasurement> measurements)
        {
            GroupCollection ResultsGroupCol = new GroupCollection();
            bool isDiffUnit = false;
            string unitTostoreCoefficientDiffValue = measurements[0].MeasurementData[Properties.Resource.Summary]
                                                                    .GroupsList[Properties.Resource.Results]
                                                                    .Fields["PMD coefficient"].Unit;
            string stringToDispCoefficientDiffValue = string.Empty;

            foreach (IMeasurement mea in measurements)
            {
                //To check different unit is enabled for pmd coefficient
                if (!isDiffUnit)
                {
                    string unitToCoefficientValue = mea.MeasurementData[Properties.Resource.Summary]
                                                          .GroupsList[Properties.Resource.Results]
                                                          .Fields["PMD coefficient"].Unit;
                    if (unitToCoefficientValue != string.Empty)
                    {
                        if (unitTostoreCoefficientDiffValue != unitToCoefficientValue)
                        {
                            isDiffUnit = true;
                        }
                    }
                }
                ResultsGroupCol.Add(mea.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Results]);
                if (measurements.Count > 1)
                    stringToDispCoefficientDiffValue = FormatPmdCoefficientValue(stringToDispCoefficientDiffValue, mea);
            }
            var ResultsGroup = new Groups(Properties.Resource.Results, ResultsGroupCol);
            bool allowPageEdit = true;
            if (measurements.Count > 1)
            {
                ProductManagement.FeatureController featurecontroller = ServiceRepository.FastReporterHaService.GetService<ProductManagement.FeatureController>();
                if (featurecontroller.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                    allowPageEdit = featurecontroller.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
            }
            // The arguments match the results call in SetGroup, so a rebuild after an edit shows
            // the grid the same way as a full rebuild.
            grdResults.SetData(ResultsGroup, 6, allowPageEdit, true);
            if (measurements.Count > 1 & isDiffUnit)
            {
                SetPmdCoefficientValue(stringToDispCoefficientDiffValue);
            }
        }

        /// <summary>
        /// Sets the Group stored in to the measurement data object.
        /// </summary>
        /// <param name="resultsGroup">the results Group.</param>
        /// <param name="testParameterGroup">the test parameter Group.</param>
        /// <param name="testSettingsGroup">the test settings Group.</param>
        private static void SetGroup(Groups resultsGroup, Groups testParameterGroup, Groups testSettingsGroup,bool allowPageEdit)
        {
            // All three grids use 6 and the same edit permission; the results grid alone gets true
            // for the last argument.
            grdResults.SetData(resultsGroup, 6, allowPageEdit,true);
            grdTestParameter.SetData(testParameterGroup, 6,allowPageEdit, false);
            grdTestSettings.SetData(testSettingsGroup, 6,allowPageEdit, false);
            int _parameterColumnWidth;
            // If the resource text does not parse, the width stays 0 and column 0 is set to that.
            int.TryParse(Properties.Resource.TestSettingsGridColumnWidth, out _parameterColumnWidth);
            grdTestSettings.SetColumnWidth(0, _parameterColumnWidth);
        }
        #endregion Private Methods

        #region ITabPage interface implementation

        /// <summary>
        /// TabPageId is required in the plug in data object to GetTabPage(pageId) by other plugs.
        /// </summary>
        public string TabPageId
        {
            get
            {
                // Other plugs look this page up by this exact string, so changing it breaks their
                // lookups.
                return "PMD SummaryTabPage";
            }
        }

        /// <summary>
        /// TabPagePosition is required for sorting the tab pages in result  window to match the desired tab order.
        /// </summary>
        public int TabPagePosition
        {
            get
            {
                // Sort key among the result window's tabs.
                return 1;// based on the plug-in priority
            }
            
        }
        #endregion ITabPage interface implementation
    }
}
