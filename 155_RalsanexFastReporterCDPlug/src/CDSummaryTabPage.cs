/*
 * Builds and refreshes a tab page that summarises CD measurements. It has three BaseGrid controls
 * for results, test parameters and analysis settings, plus a flex grid listing lambda-zero and
 * slope values coloured by verdict. UpdateTabPage drives the first fill: InitTabPage sets grid
 * messages, styles the lambda grid and calls BuildSummaryGroups, which gathers each CD
 * measurement's Summary groups and binds them through SetDataSource. An edit in the
 * analysis-settings grid goes through GrdTestSettings_FieldEdited, which pushes the field into
 * every selected measurement, may revert unsupported RGD fits, and rebuilds only the grids that
 * field affects. The grids and the lambda/slope working arrays are static, so static entry points
 * such as UpdateSummaryGroups act on the controls of the most recently constructed page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.CdPmd;

using Font = System.Drawing.Font;
using Label = System.Windows.Forms.Label;
using FontStyle = System.Drawing.FontStyle;
using Color = System.Drawing.Color;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using Kernos = Ralsanex.Kernos.Optical;
using Seda = Ralsanex.Seda;
using SingleEndedCD = Ralsanex.Seda.SingleEndedCD;
using MeasureCD = Ralsanex.Kernos.Optical.CDMeasure;
using CDEquationFit = Ralsanex.Kernos.Optical.CDEquationFit;
using SedaCDEquationFit = Ralsanex.Seda.CDEquationFit;
using Point = System.Drawing.Point;
using Properties = Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.CDPlug
{
    /// -----------------------------------------------------------------------------------------
    /// <summary>
    /// CD summary tab page.
    /// </summary>
    /// -----------------------------------------------------------------------------------------
    class CDSummaryTabPage : TabPage, ITabPage
    {
        #region Private Var

        /// <summary>
        /// Static, so every constructor call replaces the shared grid instances, and the static
        /// update methods reach them without a page reference; they stay null until the first page
        /// is built.
        /// </summary>
        private static BaseGrid grdResults;
        private static BaseGrid grdTestParameter;
        private static BaseGrid grdTestSettings;
        private static TableLayoutPanel tabLayoutPanel;
        /// <summary>
        /// Shows one row per distinct lambda-zero value with its slope; two hidden int columns
        /// carry the verdicts that ApplyThreshold turns into cell colours.
        /// </summary>
        private static C1FlexGrid grdslopelambdaZero;
        private Label lblCD;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components;
        /// <summary>
        /// Assigned in the constructor from the service repository and used for the feature
        /// controller, main form and window services.
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaServices;
        /// <summary>
        /// Starts true so the first UpdateTabPage call fills the page; UpdateTabPage clears it
        /// again after each fill.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;
        /// <summary>
        /// Working state for BuildLambdaSlopeZeroTable: set per group before ProcessLambdaZeroArray
        /// runs, then read by index by the static ApplyThreshold overload and both Fill methods, so
        /// they must be assigned before those helpers are called.
        /// </summary>
        private static ArrayField lambdaZeroArray;
        private static ArrayField slopeZeroArray;
        /// <summary>
        /// Per-index validity flags; a value whose string form is "False" marks both the lambda and
        /// the slope text of that index with a leading asterisk.
        /// </summary>
        private static ArrayField islambdaZeroArrayValid;
        /// <summary>
        /// Lets only the first unsupported-fit message of one edit appear;
        /// ShowNotSupportedMessageBox clears it and the edit handler sets it back to true at the
        /// end of its try block.
        /// </summary>
        private bool showNotSupportedMessagebox = true;

        #endregion Private Var

        # region Constructor
        /// -----------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="measurements">Measurement list</param>
        /// -----------------------------------------------------------------------------------------
        public CDSummaryTabPage(List<IMeasurement> measurements)
        {
            // Required designer support
            InitializeComponent();
            // Static field, so each new page overwrites the provider that all instances and static
            // helpers use.
            fastReporterHaServices = ServiceRepository.FastReporterHaService;
            // Paired with the SetControlSettings call that UpdateTabPage makes after the grids
            // have been filled.
            DpiSettings dpiSettings = new();
            dpiSettings.GetControlSettings(this);
        }
        #endregion

        #region Protected Methods

        #region Overrides
        /// <summary>
        /// Returning the current DisplayRectangle location keeps the scroll position unchanged when
        /// a child control takes focus, so the auto-scrolling page does not jump to the focused
        /// grid.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
        #endregion

        #endregion


        #region Public Methods

        #region Designer generated code
        /// -----------------------------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// -----------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDSummaryTabPage));
            grdResults = new BaseGrid();
            grdTestParameter = new BaseGrid();
            grdTestSettings = new BaseGrid();
            lblCD = new Label();
            lblCD.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            AutoScroll = true;
            grdslopelambdaZero = new C1FlexGrid();
            tabLayoutPanel = new TableLayoutPanel();
            SuspendLayout();
            resources.ApplyResources(grdResults, "GrdResults");
            grdResults.Name = "GrdResults";
            grdResults.PassColorStyle = ColorStyle.Green;
            resources.ApplyResources(grdTestParameter, "GrdTestParameter");
            grdTestParameter.Name = "GrdTestParameter";
            resources.ApplyResources(grdTestSettings, "GrdTestSettings");
            grdTestSettings.Name = "GrdTestSettings";
            grdTestSettings.FieldEdited += GrdTestSettings_FieldEdited;
            resources.ApplyResources(lblCD, "LblCD");
            lblCD.Name = "LblCD";
            resources.ApplyResources(grdslopelambdaZero, "GrdslopelambdaZero");
            grdslopelambdaZero.Name = "GrdslopelambdaZero";
            grdslopelambdaZero.AllowEditing = false;
            grdslopelambdaZero.ExtendLastCol = true;
            grdslopelambdaZero.SelectionMode = SelectionModeEnum.Cell;
            grdslopelambdaZero.ScrollBars = ScrollBars.Vertical;
            grdslopelambdaZero.Visible = CdPmdFileProcessing.CdPmdPlugSettings.ShowLambdaZeroGrid;
            grdslopelambdaZero.DrawMode = DrawModeEnum.OwnerDraw;
            grdslopelambdaZero.Styles.EmptyArea.Clear();
            grdslopelambdaZero.Styles.EmptyArea.BackColor = Color.GhostWhite;
            grdslopelambdaZero.AfterDataRefresh += grdslopelambdaZero_AfterDataRefresh;
            grdslopelambdaZero.FocusRect = FocusRectEnum.None;
            grdslopelambdaZero.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            //
            // tabLayoutPanel
            //
            tabLayoutPanel.AccessibleDescription = null;
            tabLayoutPanel.AccessibleName = null;
            tabLayoutPanel.Dock = DockStyle.Fill;
            resources.ApplyResources(tabLayoutPanel, "tabLayoutPanel");
            tabLayoutPanel.BackgroundImage = null;
            tabLayoutPanel.Font = null;
            tabLayoutPanel.Name = "tabLayoutPanel";
            //
            // SumaryTabPage
            //
            resources.ApplyResources(this, "$this");
            UseVisualStyleBackColor = true;
            //
            this.Controls.Add(grdslopelambdaZero);
            this.Controls.Add(lblCD);
            this.Controls.Add(grdTestSettings);
            this.Controls.Add(grdTestParameter);
            this.Controls.Add(grdResults);
            this.Controls.Add(tabLayoutPanel);
            this.Name = "Summary";
            this.Size = new System.Drawing.Size(685, 240);
            this.Padding = new Padding(0, 0, 0, 0);
            this.Margin = new Padding(3, 3, 3, 3);
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            ResumeLayout(false);
            PerformLayout();
        }


        /// <summary>
        /// Each new DataSource on the lambda grid rebuilds its rows and cells, so verdict styles
        /// have to be reapplied after every refresh.
        /// </summary>
        private void grdslopelambdaZero_AfterDataRefresh(object sender, ListChangedEventArgs e)
        {
            ApplyThreshold();
        }

        /// -----------------------------------------------------------------------------------------
        /// <summary>
        /// Called from implementation of ITabPage interface. Initializes tab pages for the first time.
        /// </summary>
        /// <param name="measurements">Measurement list</param>
        /// -----------------------------------------------------------------------------------------
        private void InitTabPage(List<IMeasurement> measurements)
        {
            // The results and parameter grids get the range message prefixed with "CD ".
            grdResults.OutOfRangeMessage =
                                    "CD " + Properties.Resource.InvalidRange_Message;
            grdTestParameter.OutOfRangeMessage =
                                    "CD " + Properties.Resource.InvalidRange_Message;
            grdTestSettings.OutOfRangeMessage =
                                    "CD" + Properties.Resource.InvalidRange_Message;

            // All three grids get the same edit-not-allowed text, taken from the feature
            // controller.
            grdResults.EditNotAllowedMessage =
                fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
            grdTestParameter.EditNotAllowedMessage =
                fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
            grdTestSettings.EditNotAllowedMessage =
                fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
            // The lambda grid is styled before BuildSummaryGroups assigns its DataSource, and that
            // assignment raises AfterDataRefresh, which colours the cells.
            ApplyStyleTogrdslopelambdaZero();
            BuildSummaryGroups(measurements);
        }

        /// -----------------------------------------------------------------------------------------
        /// <summary>
        /// Called from FastReporter, when measurement or measurement files are added or deleted.
        /// Sets all data for this page.
        /// </summary>
        /// <param name="measurements">Measurement list</param>
        /// -----------------------------------------------------------------------------------------

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // Auto-scroll is off while the grids are refilled and resized, and it is turned back
            // on only after the DPI settings have been applied.
            AutoScroll = false;
            InitTabPage(measurements);
            IsUpdateRequired = false;
            DpiSettings dpiSettings = new();
            dpiSettings.SetControlSettings(this);
            AutoScroll = true;

        }

        /// -----------------------------------------------------------------------------------------
        /// <summary>
        /// Called when the data of the lambda zero grid is refreshed.
        /// Verdict styles are applied to all rows.
        /// </summary>
        /// -----------------------------------------------------------------------------------------
        private void ApplyThreshold()
        {
            // Column 0 holds lambda zero and column 1 holds slope, following the order set in
            // DefineLambdaSlopeZeroTableStructure; for a grid 400 pixels wide each column becomes
            // 400 / 2 - 10 = 190.
            grdslopelambdaZero.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
            grdslopelambdaZero.Cols[0].Width = (grdslopelambdaZero.Width / 2) - 10;
            grdslopelambdaZero.Cols[1].Width = (grdslopelambdaZero.Width / 2) - 10;
            // The verdict columns stay in the bound table for the loop below but are hidden from
            // view.
            grdslopelambdaZero.Cols["verdictSlopeZeroFail"].Visible = false;
            grdslopelambdaZero.Cols["verdictLambdaZeroFail"].Visible = false;
            // Row 0 is the caption row, so the loop covers rows 1 through Count - 1 inclusive.
            int totalGridRow = grdslopelambdaZero.Rows.Count - 1;
            for (int row = 1; row <= totalGridRow; row++)
            {
                // Padding rows from SetMinimumRows have no verdict, so the value's string is empty
                // and the cell is skipped. The slope verdict colours column 1 and the lambda
                // verdict colours column 0.
                if (grdslopelambdaZero.Rows[row]["verdictSlopeZeroFail"].ToString() != "")
                {
                    ApplyThresholdStyles(row, 1, (int)grdslopelambdaZero.Rows[row]["verdictSlopeZeroFail"]);
                }
                if (grdslopelambdaZero.Rows[row]["verdictLambdaZeroFail"].ToString() != "")
                {
                    ApplyThresholdStyles(row, 0, (int)grdslopelambdaZero.Rows[row]["verdictLambdaZeroFail"]);
                }
            }
        }

        /// <summary>
        /// Handles an edit in the analysis-settings grid. It writes the field into each selected
        /// measurement, refreshes the affected grids, the measurement window and the graph,
        /// recomputes file status and marks the CD result tab stale, with an activity bar shown
        /// while it works.
        /// </summary>
        private void GrdTestSettings_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            var selectedMeasurements = CdPmdFileProcessing.GetSelectedMeasurements();
            var linkMeasurements = new List<IMeasurement>();
            // Repaints the page before the activity bar opens, so the finished edit is visible
            // behind it.
            Update();
            var activityBar = new ActivityBar(Properties.Resource.ActivityBarMessage);
            try
            {
                // Happens if Field is fit Type or Lenght
                if (e.Fields[0].Name is "Fiber length" or "Fiber type" or "RGD data fit")
                {
                    foreach (var measurement in selectedMeasurements)
                    {
                        // A selected measurement may already have been added as the linked partner
                        // of an earlier one, so it is added only once.
                        if (!linkMeasurements.Contains(measurement))
                        {
                            linkMeasurements.Add(measurement);
                        }
                        AddLinkedMeasurements(measurement, linkMeasurements);
                    }
                }
                // The measurements are updated first so that the grid rebuilds below read the new
                // values; ApplyChanges may replace activityBar through the ref parameter.
                ApplyChanges(e, selectedMeasurements, ref activityBar);
                if (selectedMeasurements.Count >= 1)
                {
                    var measurementWindowService = fastReporterHaServices.GetService<IMeasurementWindowServices>();
                    var haViewControllerService = fastReporterHaServices.GetService<IHaViewControllerServices>();
                    // Results from/to rebuild results, settings and lambda grids and refresh the
                    // window for the selection only. Fiber type, RGD data fit and Fiber length
                    // rebuild all three grids and refresh the window for the linked list.
                    // Secondary Wavelength rebuilds results and lambda only, and any other field
                    // name refreshes only the graph.
                    switch (e.Fields[0].Name)
                    {
                        case "Results from":
                            UpdateResultsAndTestSettingsGrid(selectedMeasurements);
                            UpdateLambdaZeroGrid(selectedMeasurements);
                            measurementWindowService.UpdateMeasurementWindowInfo(selectedMeasurements, null);
                            break;
                        case "Results to":
                            UpdateResultsAndTestSettingsGrid(selectedMeasurements);
                            UpdateLambdaZeroGrid(selectedMeasurements);
                            measurementWindowService.UpdateMeasurementWindowInfo(selectedMeasurements, null);
                            break;
                        case "Fiber type":
                            UpdateResultsTestSettingsAndLambdaZeroGrid(selectedMeasurements);
                            measurementWindowService.UpdateMeasurementWindowInfo(linkMeasurements, null);
                            break;
                        case "RGD data fit":
                            UpdateResultsAndLambdaZeroGrid(selectedMeasurements);
                            measurementWindowService.UpdateMeasurementWindowInfo(linkMeasurements, null);
                            UpdateTestSettingsGrid(selectedMeasurements);
                            break;
                        case "Fiber length":
                            UpdateResultsAndLambdaZeroGrid(selectedMeasurements);
                            UpdateTestSettingsGrid(selectedMeasurements);
                            measurementWindowService.UpdateMeasurementWindowInfo(linkMeasurements, null);
                            break;
                        case "Secondary Wavelength":
                            UpdateResultsAndLambdaZeroGrid(selectedMeasurements);
                            measurementWindowService.UpdateMeasurementWindowInfo(selectedMeasurements, null);
                            break;
                    }
                    haViewControllerService.UpdateGraph(false);
                }
                // File status is recomputed for the selected files whether or not any measurement
                // was selected.
                CdPmdStatusCalculation.SetFileStatus(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedFiles);
                // Allows the next edit to show its own unsupported-fit message.
                showNotSupportedMessagebox = true;
                // The result tab is looked up by its page id; when it exists it is flagged so that
                // it refreshes the next time it is shown.
                var resultTab = (CDResultTabPage)ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>().GetTabPage("CD ResultTabPage");
                if(resultTab != null )
                {
                    resultTab.IsUpdateRequired = true;
                }

            }
            catch (Exception ex)
            {
                // The bar is closed before the error box appears so it does not cover it, and the
                // local is nulled so that the finally block's close finds nothing to do.
                CloseActivityBar(activityBar);
                activityBar = null;
                MessageBox.Show(fastReporterHaServices.GetService<IHaViewControllerServices>().MainForm, ex.Message,
                    Application.ProductName);
            }
            finally
            {
                // On the success path this closes whichever bar is current, including one that
                // ShowNotSupportedMessageBox created.
                CloseActivityBar(activityBar);
            }
        }

        /// <summary>
        /// Adds to the list every other CD measurement in the same test file that shares this
        /// measurement's Link. It returns early when the reader object is not a Kernos Measure or
        /// its Link is Guid.Empty, which means the measurement has no link partners.
        /// </summary>
        private static void AddLinkedMeasurements(IMeasurement measurement, List<IMeasurement> linkMeasurements)
        {
            var measure = measurement.MeasurementReaderObject as Ralsanex.Kernos.Optical.Measure;
            if (measure == null || measure.Link == Guid.Empty)
            {
                return;
            }

            foreach (var linkedMeasurement in measurement.TestFile.Measurements.Where(testFileMeasurement =>
                 !linkMeasurements.Contains(testFileMeasurement) && IsLinkedMeasurement(testFileMeasurement, measurement, measure)))
            {
                // A linked partner that was never opened has no data yet, so it is built here so
                // the measurement-window refresh has something to show.
                if (linkedMeasurement.MeasurementData.Count == 0)
                {
                    linkedMeasurement.BuildMeasurementData();
                }
                linkMeasurements.Add(linkedMeasurement);
            }
        }

        /// <summary>
        /// True for a CD measurement with a different MeasurementId and the same Link. The type
        /// test comes first, so non-CD measurements are rejected before their reader object is
        /// cast.
        /// </summary>
        private static bool IsLinkedMeasurement(IMeasurement testFileMeasurement, IMeasurement measurement, Ralsanex.Kernos.Optical.Measure measure)
        {
            return testFileMeasurement.MeasurementType == "CD"
                && measurement.MeasurementWindowInfo.MeasurementId.Value !=
                   testFileMeasurement.MeasurementWindowInfo.MeasurementId.Value
                && measure.Link == ((Ralsanex.Kernos.Optical.Measure)testFileMeasurement.MeasurementReaderObject).Link;
        }

        /// <summary>
        /// Writes the edited field into every measurement. For an RGD data fit edit on a
        /// measurement with fewer than three RGD points, or a log or linear fit on a CDPMD file,
        /// the first such case shows a message and reverts the field. Later RGD cases in the same
        /// edit revert silently, and later CDPMD cases are neither messaged nor reverted.
        /// </summary>
        private void ApplyChanges(UpdatedFieldsEventArgs e, List<IMeasurement> measurements, ref ActivityBar activityBar)
        {
            foreach (var measurement in measurements)
            {
                // Retrieve RGD count from Kernos or Seda object
                int rgdCount = measurement.MeasurementReaderObject switch
                {
                    MeasureCD cd => cd.RgdDatas.Count,
                    SingleEndedCD singleEndedCD => singleEndedCD.RgdDatas.Count,
                    _ => 0 // Default case in case the object isn't valid
                };

                var message = string.Empty;

                // Example: two selected measurements each with 2 RGD points. The first shows the
                // message, which clears the flag and reverts its fit; the second takes the next
                // branch and is reverted without a message.
                if (e.Fields[0].Name == "RGD data fit" && rgdCount < 3 && showNotSupportedMessagebox)
                {
                    message = Properties.Resource.Message_RGDCountNotLessThanThree;
                }
                else if (e.Fields[0].Name == "RGD data fit" && rgdCount < 3)
                {
                    RevertRgdDataFit(e.Fields[0].Name, measurement);
                }
                else if (measurement.TestFile.FileType == "CDPMD" && showNotSupportedMessagebox && (e.Fields[0].DisplayValue == Properties.Resource.dfLambdaLog || e.Fields[0].DisplayValue == Properties.Resource.Linear))
                {
                    message = string.Format(Properties.Resource.Message_NotSupportFit, e.Fields[0].DisplayValue);
                }
                // The message box is shown only when one of the two message branches set the text.
                if (!string.IsNullOrEmpty(message))
                {
                    ShowNotSupportedMessageBox(message, e.Fields[0].Name, ref activityBar, measurement);
                }

                // Runs for every measurement, including those whose field was just reverted.
                measurement.UpdateMeasurements(e.Fields[0]);
            }
        }

        /// <summary>
        /// Clears the flag so that later measurements in this edit produce no further boxes, and
        /// closes the activity bar so the modal box is not hidden behind it. It then opens a new
        /// bar through ref so the caller closes the current one, and finally reverts the field for
        /// this measurement.
        /// </summary>
        private void ShowNotSupportedMessageBox(string message, string fieldName, ref ActivityBar activityBar, IMeasurement measurement)
        {
            showNotSupportedMessagebox = false;
            CloseActivityBar(activityBar);
            MessageBox.Show(fastReporterHaServices.GetService<IHaViewControllerServices>().MainForm, message,
                Application.ProductName);
            activityBar = new ActivityBar(Properties.Resource.ActivityBarMessage);
            RevertRgdDataFit(fieldName, measurement);
        }

        /// <summary>
        /// Closes and disposes the given bar; a null bar is ignored, so the method can be called
        /// more than once along the error and finally paths.
        /// </summary>
        private void CloseActivityBar(ActivityBar activityBar)
        {
            if (activityBar != null)
            {
                activityBar.Close();
                activityBar.Dispose();
                activityBar = null;
            }
        }

        /// <summary>
        /// Resets the named field in the third Summary group, the group shown in the
        /// analysis-settings grid, to the display text of the fit type currently held by the reader
        /// object. Unknown reader types and unknown fit types keep the field's current value.
        /// </summary>
        private static void RevertRgdDataFit(string fieldName, IMeasurement measurement)
        {
            string fieldValue = measurement.MeasurementData[Properties.Resource.Summary]
                .GroupsList[2].Fields[fieldName].Value.ToString();
            Field field = measurement.MeasurementData[Properties.Resource.Summary].GroupsList[2]
                    .Fields[fieldName];
            string originalValue = measurement.MeasurementReaderObject switch
            {
                MeasureCD cdMeasure => SetRgdDataFit(cdMeasure, fieldValue),
                SingleEndedCD singleEndedCD => SetRgdDataFit(singleEndedCD, fieldValue),
                _ => fieldValue
            };
            field.Value = originalValue;
        }

        // Retrieve the original Kernos.Optical.CDMeasure
        private static string SetRgdDataFit(MeasureCD cdMeasure, string originalValue)
        {
            return cdMeasure.Fit.Type switch
            {
                CDEquationFit.ThreeTermSellmeier => Properties.Resource.ThreeTermSellmeier,
                CDEquationFit.FiveTermSellmeier => Properties.Resource.FiveTermSellmeier,
                CDEquationFit.Logarithmic => Properties.Resource.dfLambdaLog,
                CDEquationFit.Cubic => Properties.Resource.Cubic,
                CDEquationFit.Quadratic => Properties.Resource.Quadratic,
                CDEquationFit.Linear => Properties.Resource.Linear,
                _ => originalValue
            };
        }

        // Retrieve the original Seda.SingleEndedCD
        private static string SetRgdDataFit(SingleEndedCD singleEndedCD, string originalValue)
        {
            return singleEndedCD.Fit.Type switch
            {
                SedaCDEquationFit.ThreeTermSellmeier => Properties.Resource.ThreeTermSellmeier,
                SedaCDEquationFit.FiveTermSellmeier => Properties.Resource.FiveTermSellmeier,
                SedaCDEquationFit.Logarithmic => Properties.Resource.dfLambdaLog,
                SedaCDEquationFit.Cubic => Properties.Resource.Cubic,
                SedaCDEquationFit.Quadratic => Properties.Resource.Quadratic,
                SedaCDEquationFit.Linear => Properties.Resource.Linear,
                _ => originalValue
            };
        }

        /// <summary>
        /// Collects the Summary groups of all CD measurements into four parallel collections and
        /// binds them to the grids. Editing defaults to allowed; with more than one measurement the
        /// feature controller's BatchProcessing entry for the selected file type decides, and a
        /// missing entry keeps it allowed.
        /// </summary>
        private static void BuildSummaryGroups(List<IMeasurement> measurements)
        {
            GroupCollection resultsGroupList = new();
            GroupCollection testParameterGroupList = new();
            GroupCollection testSettingsGroupList = new();
            GroupCollection lambda0GroupList = new();
            FillSummaryGroups(measurements, resultsGroupList, testParameterGroupList, testSettingsGroupList, lambda0GroupList);

            Groups resultsGroup = new(Properties.Resource.Results, resultsGroupList);
            Groups testParameterGroup = new(Properties.Resource.TestParameter, testParameterGroupList);
            Groups testSettingsGroup = new(Properties.Resource.AnalysisSettings, testSettingsGroupList);
            // Despite its name, this group holds the lambda-zero groups that feed the flex grid.
            Groups testSettingsGroup1 = new(Properties.Resource.Lambda0, lambda0GroupList);
            var batchProcessing = true;

            if (measurements.Count > 1)
            {
                FeatureController featureController = ServiceRepository.FastReporterHaService
                    .GetService<FeatureController>();
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    batchProcessing =
                        featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }
            SetDataSource((resultsGroup, testParameterGroup, testSettingsGroup, testSettingsGroup1), measurements, batchProcessing);
        }

        /// <summary>
        /// Rebuilds only the results grid and the lambda grid from the given measurements, using
        /// the same CD filter and batch-processing rule as BuildSummaryGroups.
        /// </summary>
        public static void UpdateSummaryGroups(List<IMeasurement> measurements)
        {
            GroupCollection resultsGroupList = new();
            GroupCollection lambda0GroupList = new();

            // The filters run in order, so MeasurementData is known to be non-null before it is
            // indexed by the Summary key.
            foreach (var measurement in measurements
                .Where(measurement => measurement.MeasurementType == "CD")
                .Where(measurement => measurement.MeasurementData != null)
                .Where(measurement => measurement.MeasurementData[Properties.Resource.Summary] != null))
            {
                resultsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary]
                    .GroupsList[Properties.Resource.Results]);
                lambda0GroupList.Add(measurement.MeasurementData[Properties.Resource.Summary]
                    .GroupsList[Properties.Resource.Lambda0]);
            }

            Groups resultsGroup = new(Properties.Resource.Results, resultsGroupList);
            Groups lambdaZeroGroup = new(Properties.Resource.Lambda0, lambda0GroupList);
            var batchProcessing = true;

            if (measurements.Count > 1)
            {
                FeatureController featureController = ServiceRepository.FastReporterHaService
                    .GetService<FeatureController>();
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    batchProcessing =
                        featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }
            // Both grids are created together in InitializeComponent, so one null test on
            // grdResults guards the lambda grid as well; before any page exists nothing happens.
            if (grdResults != null)
            {
                grdResults.SetData(resultsGroup, 5,
                    batchProcessing, true);
                grdslopelambdaZero.DataSource = BuildLambdaSlopeZeroTable(lambdaZeroGroup);
            }
        }



        // Loop through each measurement and update the groups
        private static void FillSummaryGroups(List<IMeasurement> measurements,
            GroupCollection resultsGroupList,
            GroupCollection testParameterGroupList,
            GroupCollection testSettingsGroupList,
            GroupCollection lambda0GroupList)
        {

            foreach (var measurement in measurements
                .Where(measurement => measurement.MeasurementType == "CD")
                .Where(measurement => measurement.MeasurementData != null)
                .Where(measurement => measurement.MeasurementData[Properties.Resource.Summary] != null))
            {
                resultsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary]
                    .GroupsList[Properties.Resource.Results]);
                testParameterGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary]
                    .GroupsList[Properties.Resource.TestParameter]);
                testSettingsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary]
                    .GroupsList[2]);
                lambda0GroupList.Add(measurement.MeasurementData[Properties.Resource.Summary]
                    .GroupsList[Properties.Resource.Lambda0]);
            }
        }

        // Create groups and set data to the grids
        private static void SetDataSource((Groups resultsGroup, Groups testParameterGroup, Groups testSettingsGroup, Groups lamda0Group) summaryGroups, List<IMeasurement> measurements,
            bool allowPageEdit)
        {
            if (grdResults != null)
            {
                grdResults.GroupNumberFieldsTogether = true;
                grdResults.SetData(summaryGroups.resultsGroup, 5,
                    allowPageEdit, true);
                grdResults.AutoScroll(ScrollPosition.Left);

                grdTestParameter.SetData(summaryGroups.testParameterGroup, 5,
                    allowPageEdit, false);
                grdTestSettings.SetData(summaryGroups.testSettingsGroup, 5,
                    allowPageEdit, false);
                grdTestSettings.AutoScroll(ScrollPosition.Left);
                // Gives the flex grid its own BindingContext, so its current-row position is not
                // shared with other bound controls on the form.
                grdslopelambdaZero.BindingContext = new BindingContext();
                // Assigning the table raises AfterDataRefresh, which hides the verdict columns and
                // colours the cells.
                grdslopelambdaZero.DataSource = BuildLambdaSlopeZeroTable(summaryGroups.lamda0Group);
            }
        }

        /// <summary>
        /// Build lambda and slope zero table
        /// </summary>
        /// <param name="lambdaSlopeZeroGroup"></param>
        /// <returns></returns>
        private static DataTable BuildLambdaSlopeZeroTable(Groups lambdaSlopeZeroGroup)
        {
            // Define the grid to display lambdaZero and slopeZero data
            DataTable lambdaSlopeZeroTable = new();
            DefineLambdaSlopeZeroTableStructure(lambdaSlopeZeroTable);

            foreach (var grp in lambdaSlopeZeroGroup.GroupsList.Where(grp => grp != null))
            {
                lambdaZeroArray = (ArrayField)grp.Fields["Lambda Zero"];
                slopeZeroArray = (ArrayField)grp.Fields["Slope"];
                islambdaZeroArrayValid = (ArrayField)grp.Fields["IsValidLambdaZero"];
                ProcessLambdaZeroArray(lambdaSlopeZeroTable);
            }
            SetMinimumRows(lambdaSlopeZeroTable);
            return lambdaSlopeZeroTable;
        }

        /// <summary>
        /// Adds one row per lambda index, assuming the slope and validity arrays have at least as
        /// many values as the lambda array. Verdicts are set first, then any non-NaN value is
        /// replaced with its formatted text. A row whose lambda text matches an existing row is
        /// dropped even when its slope differs, so two measurements both showing "1310.50 nm"
        /// produce a single row.
        /// </summary>
        private static void ProcessLambdaZeroArray(DataTable labdaSlopeZeroTable)
        {
            for (int i = 0; i < lambdaZeroArray.Values.Count; i++)
            {
                bool rowExists = false;
                DataRow labdaSlopeZeroRow = labdaSlopeZeroTable.NewRow();
                labdaSlopeZeroRow[Properties.Resource.LambdaGridCaption] = lambdaZeroArray.Values[i];
                labdaSlopeZeroRow[Properties.Resource.Slope] = slopeZeroArray.Values[i];
                ApplyThreshold(i, labdaSlopeZeroRow);
                // A NaN value is not formatted and keeps the raw value written above.
                if (!double.IsNaN((double)lambdaZeroArray.Values[i]))
                {
                    FillIslambdaZeroArray(i, labdaSlopeZeroRow);
                }
                if (!double.IsNaN((double)slopeZeroArray.Values[i]))
                {
                    FillLabdaSlopeZeroArray(i, labdaSlopeZeroRow);
                }

                if (labdaSlopeZeroTable.Rows.Count > 0)
                {
                    foreach (DataRow val in labdaSlopeZeroTable.Rows)
                    {
                        if (labdaSlopeZeroRow[Properties.Resource.LambdaGridCaption].ToString() ==
                            val[Properties.Resource.LambdaGridCaption].ToString())
                        {
                            rowExists = true;
                            break;
                        }
                    }
                }

                if (!rowExists)
                {
                    labdaSlopeZeroTable.Rows.Add(labdaSlopeZeroRow);
                }
            }
        }
        /// <summary>
        /// Stores the slope and lambda verdicts of index i as ints in the hidden columns. With
        /// thresholds present, the slope value is checked against the coefficient threshold or the
        /// plain slope threshold depending on the Coefficient setting. With no thresholds, the
        /// array's overall Verdict is used.
        /// </summary>
        private static void ApplyThreshold(int i, DataRow lambdaSlopeZeroRow)
        {
            if (slopeZeroArray.ThresholdItems.Count > 0)
            {
                if (CdPmdFileProcessing.CdPmdPlugSettings.Coefficient)
                {
                    lambdaSlopeZeroRow["verdictSlopeZeroFail"] = (int)CheckThreshold((double)slopeZeroArray.Values[i], (slopeZeroArray.ThresholdItems[Properties.Resource.SlopeCoefficientAtLambdaZero]));
                }
                else
                {
                    lambdaSlopeZeroRow["verdictSlopeZeroFail"] = (int)CheckThreshold((double)slopeZeroArray.Values[i], (slopeZeroArray.ThresholdItems[Properties.Resource.SlopeAtLambdaZero]));
                }
            }
            else
            {
                lambdaSlopeZeroRow["verdictSlopeZeroFail"] = (int)slopeZeroArray.Verdict;
            }
            if (lambdaZeroArray.ThresholdItems.Count > 0)
            {
                lambdaSlopeZeroRow["verdictLambdaZeroFail"] = (int)CheckThreshold((double)lambdaZeroArray.Values[i],
                    (lambdaZeroArray.ThresholdItems[Properties.Resource.LambdaZero]));
            }
            else
            {
                lambdaSlopeZeroRow["verdictLambdaZeroFail"] = (int)lambdaZeroArray.Verdict;
            }
        }

        /// <summary>
        /// Formats the slope by rounding to SignificantDigit places, printing with a fixed-point
        /// format of that width, and appending a space and the unit; 0.08642 with 3 digits becomes
        /// "0.086 " plus the unit. An asterisk is prefixed when the lambda validity flag of that
        /// index is "False".
        /// </summary>
        private static void FillLabdaSlopeZeroArray(int i, DataRow labdaSlopeZeroRow)
        {
            if (islambdaZeroArrayValid.Values[i].ToString() == "False")
            {
                labdaSlopeZeroRow[Properties.Resource.Slope] = "*" + DataRounding((double)slopeZeroArray.Values[i], slopeZeroArray.SignificantDigit.Value).ToString("F" + slopeZeroArray.SignificantDigit.ToString()) + " " + slopeZeroArray.Unit;
            }
            else
            {
                labdaSlopeZeroRow[Properties.Resource.Slope] = DataRounding((double)slopeZeroArray.Values[i], slopeZeroArray.SignificantDigit.Value).ToString("F" + slopeZeroArray.SignificantDigit.ToString()) + " " + slopeZeroArray.Unit;
            }
        }

        /// <summary>
        /// Formats lambda zero the same way, so 1311.2468 with 2 digits becomes "1311.25 " plus the
        /// unit, with an asterisk when that index is flagged invalid.
        /// </summary>
        private static void FillIslambdaZeroArray(int i, DataRow labdaSlopeZeroRow)
        {
            if (islambdaZeroArrayValid.Values[i].ToString() == "False")
            {
                labdaSlopeZeroRow[Properties.Resource.LambdaGridCaption] = "*" + DataRounding((double)lambdaZeroArray.Values[i], lambdaZeroArray.SignificantDigit.Value).ToString("F" + lambdaZeroArray.SignificantDigit.ToString()) + " " + lambdaZeroArray.Unit;
            }
            else
            {
                labdaSlopeZeroRow[Properties.Resource.LambdaGridCaption] = DataRounding((double)lambdaZeroArray.Values[i], lambdaZeroArray.SignificantDigit.Value).ToString("F" + lambdaZeroArray.SignificantDigit.ToString()) + " " + lambdaZeroArray.Unit;
            }
        }

        /// <summary>
        /// Column order matters: ApplyThreshold addresses lambda and slope as grid columns 0 and 1,
        /// and the verdict columns by name.
        /// </summary>
        private static void DefineLambdaSlopeZeroTableStructure(DataTable lambdaSlopeZeroTable)
        {
            DataColumn lambdaZeroColumn = new DataColumn(Properties.Resource.LambdaGridCaption, typeof(string));
            DataColumn slopeColumn = new DataColumn(Properties.Resource.Slope, typeof(string));
            DataColumn slopeZeroVerdictColumn = new DataColumn("verdictSlopeZeroFail", typeof(int));
            DataColumn lambdaZeroVerdictColumn = new DataColumn("verdictLambdaZeroFail", typeof(int));

            lambdaSlopeZeroTable.Columns.Add(lambdaZeroColumn);
            lambdaSlopeZeroTable.Columns.Add(slopeColumn);
            lambdaSlopeZeroTable.Columns.Add(slopeZeroVerdictColumn);
            lambdaSlopeZeroTable.Columns.Add(lambdaZeroVerdictColumn);
        }


        /// <summary>
        /// Pads the table with empty rows up to three; a table with one row gets two more, and a
        /// table with three or more is unchanged.
        /// </summary>
        private static void SetMinimumRows(DataTable labdaSlopeZeroTable)
        {
            if (labdaSlopeZeroTable.Rows.Count < 3)
            {
                var min = 3;
                var count = min - labdaSlopeZeroTable.Rows.Count;
                for (var i = 0; i < count; i++)
                {
                    labdaSlopeZeroTable.Rows.Add(labdaSlopeZeroTable.NewRow());
                }
            }
        }

        /// -----------------------------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// -----------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; the static grids are reused by the next page.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Static so the view settings can toggle the grid without a page reference; it is ignored
        /// until a page has created the grid.
        /// </summary>
        public static void CDViewSettings_OnCDViewShowLambdaZeroGrid(bool showLambdaZeroGrid)
        {
            if (grdslopelambdaZero != null)
            {
                grdslopelambdaZero.Visible = showLambdaZeroGrid;
            }
        }

        /// <summary>
        /// Sets fixed look and behaviour on the lambda grid: black borders, light grey background,
        /// no dragging, sorting, resizing or highlight, one column and no fixed columns until data
        /// is bound. The caption row is bold and left-aligned, and visibility is read again from
        /// the plug settings.
        /// </summary>
        private void ApplyStyleTogrdslopelambdaZero()
        {
            grdslopelambdaZero.Styles.Normal.Border.Color = Color.Black;
            grdslopelambdaZero.Styles.Fixed.Border.Color = Color.Black;
            grdslopelambdaZero.Styles.Normal.BackColor = Color.LightGray;
            grdslopelambdaZero.AllowDragging = AllowDraggingEnum.None;
            grdslopelambdaZero.HighLight = HighLightEnum.Never;
            grdslopelambdaZero.AllowSorting = AllowSortingEnum.None;
            grdslopelambdaZero.AllowResizing = AllowResizingEnum.None;
            grdslopelambdaZero.AutoResize = false;
            grdslopelambdaZero.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            grdslopelambdaZero.ShowCellLabels = true;
            grdslopelambdaZero.Cols.Count = 1;
            grdslopelambdaZero.Cols.Fixed = 0;
            grdslopelambdaZero.Rows[0].TextAlign = TextAlignEnum.LeftCenter;
            grdslopelambdaZero.BackColor = Color.LightGray;
            grdslopelambdaZero.Rows[0].StyleDisplay.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            grdslopelambdaZero.Visible = CdPmdFileProcessing.CdPmdPlugSettings.ShowLambdaZeroGrid;
        }
        #endregion Designer generated code

        /// <summary>
        /// Applies a change of the Coefficient setting, with the sender's string as the field
        /// value, to every opened CD measurement, building data for those that have none instead of
        /// updating them. It then rebuilds the results and lambda grids when the first selected
        /// measurement is CD, so the slope verdicts use the threshold that matches the new setting.
        /// </summary>
        public static void CDPMDFileProcessing_OnCDViewIsCoefficientEnabled(object sender, EventArgs e)
        {
            var openedMeasurements = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>()
                .OpenedMeasurements;
            var field = new Ralsanex.FastReporter.ContractLayer.Field(sender.ToString(), Properties.Resource.Coefficient);
            foreach (var measurement in openedMeasurements)
            {
                if (measurement.MeasurementType != "CD")
                {
                    continue;
                }
                if (measurement.MeasurementData == null || measurement.MeasurementData.Count == 0)
                {
                    measurement.BuildMeasurementData();
                    continue;
                }
                measurement.UpdateMeasurements(field);
            }

            if (CdPmdFileProcessing.GetSelectedMeasurements().Count <= 0 ||
                CdPmdFileProcessing.GetSelectedMeasurements()[0].MeasurementType != "CD")
            {
                return;
            }

            if (openedMeasurements.Count > 1)
            {
                var selectionPage = ServiceRepository.FastReporterHaService.GetService<FeatureController>();
                if (selectionPage.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    var showOutlierfilter = selectionPage.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }
            UpdateResultsAndLambdaZeroGrid(CdPmdFileProcessing.GetSelectedMeasurements());
        }

        /// <summary>
        /// Each style helper restyles a single cell of the lambda grid.
        /// </summary>
        private static void SetFailCellStyle(int row, int column)
        {
            CellRange cellRange = grdslopelambdaZero.GetCellRange(row, column);
            cellRange.Style = GridStyles.FailStyleWithTextLeftAlign;
        }

        private static void SetWarningCellStyle(int row, int column)
        {
            CellRange cellRange = grdslopelambdaZero.GetCellRange(row, column);
            cellRange.Style = GridStyles.WarningStyle;
        }

        private static void SetDefaultCellStyle(int row, int column)
        {
            CellRange cellRange = grdslopelambdaZero.GetCellRange(row, column);
            cellRange.Style = GridStyles.DefaultGreyStyle;
        }
        /// <summary>
        /// Used for both the slope and the lambda verdict despite the parameter name: 0 gets the
        /// fail style, 1 the pass style, 2 the warning style, and any other value the default grey.
        /// </summary>
        private void ApplyThresholdStyles(int rowIndex, int colIndex, int verdictSlopeZeroFail)
        {
            switch (verdictSlopeZeroFail)
            {
                case 0:
                    SetFailCellStyle(rowIndex, colIndex);
                    break;
                case 1:
                    SetPassCellStyle(rowIndex, colIndex);
                    break;
                case 2:
                    SetWarningCellStyle(rowIndex, colIndex);
                    break;
                default:
                    SetDefaultCellStyle(rowIndex, colIndex);
                    break;
            }
        }

        private static void SetPassCellStyle(int row, int column)
        {
            CellRange cellRange = grdslopelambdaZero.GetCellRange(row, column);
            cellRange.Style = GridStyles.StatusPassGreenStyle;
        }

        /// <summary>
        /// Returns the threshold item's verdict for the value, or Undetermined when no threshold
        /// item is given.
        /// </summary>
        private static Verdict CheckThreshold(double slopeZero, ThresholdItem thresholdItem)
        {
            if (thresholdItem != null)
            {
                return (thresholdItem.GetVerdict(slopeZero));
            }

            return Verdict.Undetermined;
        }

        /// <summary>
        /// Math.Round without a MidpointRounding argument rounds halves to even, so 2.125 with 2
        /// digits gives 2.12, not 2.13.
        /// </summary>
        private static double DataRounding(double value, int significantDigit)
        {
            return (Math.Round(value, significantDigit));
        }

        /// <summary>
        /// Static rebuild of the results and lambda grids used by the field-edit handler and the
        /// Coefficient handler; it applies the same CD filter and batch-processing rule as
        /// BuildSummaryGroups.
        /// </summary>
        private static void UpdateResultsAndLambdaZeroGrid(List<IMeasurement> measurements)
        {
            GroupCollection resultsGroupList = new();
            GroupCollection lambda0GroupList = new();

            foreach (var measurement in measurements)
            {
                if (measurement.MeasurementType == "CD" &&
                    measurement.MeasurementData != null && measurement.MeasurementData[Properties.Resource.Summary] != null)
                {
                    resultsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Results]);
                    lambda0GroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Lambda0]);
                }
            }

            Groups resultsGroup = new(Properties.Resource.Results, resultsGroupList);
            Groups lambda0Group = new(Properties.Resource.Lambda0, lambda0GroupList);
            var batchProcessing = true;

            if (measurements.Count > 1)
            {
                FeatureController featureController = ServiceRepository.FastReporterHaService
                    .GetService<FeatureController>();
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    batchProcessing =
                        featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }
            if (grdResults != null)
            {
                grdResults.SetData(resultsGroup, 5,
                    batchProcessing, true);
                grdslopelambdaZero.DataSource = BuildLambdaSlopeZeroTable(lambda0Group);
            }
        }

        /// <summary>
        /// Rebuilds only the lambda grid from the CD measurements' lambda-zero groups.
        /// </summary>
        private void UpdateLambdaZeroGrid(List<IMeasurement> measurements)
        {
            GroupCollection lambda0GroupList = new();

            foreach (var measurement in measurements)
            {
                if (measurement.MeasurementType == "CD" &&
                    measurement.MeasurementData != null && measurement.MeasurementData[Properties.Resource.Summary] != null)
                {
                    lambda0GroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Lambda0]);
                }
            }

            Groups lambda0Group = new(Properties.Resource.Lambda0, lambda0GroupList);

            if (measurements.Count > 1)
            {
                FeatureController featureController = ServiceRepository.FastReporterHaService
                    .GetService<FeatureController>();
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    var batchProcessing =
                        featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }
            if (grdResults != null)
            {
                grdslopelambdaZero.DataSource = BuildLambdaSlopeZeroTable(lambda0Group);
            }
        }

        /// <summary>
        /// Rebuilds the results grid and the analysis-settings grid, taking the settings group by
        /// position 2 as elsewhere.
        /// </summary>
        public static void UpdateResultsAndTestSettingsGrid(List<IMeasurement> measurements)
        {
            GroupCollection resultsGroupList = new();
            GroupCollection testSettingsGroupList = new();

            foreach (var measurement in measurements)
            {
                if (measurement.MeasurementType == "CD" &&
                    measurement.MeasurementData != null && measurement.MeasurementData[Properties.Resource.Summary] != null)
                {
                    resultsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Results]);
                    testSettingsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[2]);
                }
            }

            Groups resultsGroup = new(Properties.Resource.Results, resultsGroupList);
            Groups testSettingsGroup = new(Properties.Resource.AnalysisSettings, testSettingsGroupList);
            var batchProcessing = true;

            if (measurements.Count > 1)
            {
                FeatureController featureController = ServiceRepository.FastReporterHaService
                    .GetService<FeatureController>();
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    batchProcessing =
                        featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }
            if (grdResults != null)
            {
                grdResults.SetData(resultsGroup, 5,
                    batchProcessing, true);
                grdTestSettings.SetData(testSettingsGroup, 5,
                    batchProcessing, false);
            }
        }

        /// <summary>
        /// Rebuilds only the analysis-settings grid; the null test on grdResults guards it because
        /// all grids are created together.
        /// </summary>
        private void UpdateTestSettingsGrid(List<IMeasurement> measurements)
        {
            GroupCollection testSettingsGroupList = new();

            foreach (var measurement in measurements)
            {
                if (measurement.MeasurementType == "CD" &&
                    measurement.MeasurementData != null && measurement.MeasurementData[Properties.Resource.Summary] != null)
                {
                    testSettingsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[2]);
                }
            }

            Groups testSettingsGroup = new(Properties.Resource.AnalysisSettings, testSettingsGroupList);
            var batchProcessing = true;

            if (measurements.Count > 1)
            {
                FeatureController featureController = ServiceRepository.FastReporterHaService
                    .GetService<FeatureController>();
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    batchProcessing =
                        featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }
            if (grdResults != null)
            {
                grdTestSettings.SetData(testSettingsGroup, 5,
                                       batchProcessing, false);

            }
        }


        /// <summary>
        /// Rebuilds results, analysis settings and the lambda grid from one pass over the
        /// measurements.
        /// </summary>
        private void UpdateResultsTestSettingsAndLambdaZeroGrid(List<IMeasurement> measurements)
        {
            GroupCollection resultsGroupList = new();
            GroupCollection testSettingsGroupList = new();
            GroupCollection lambda0GroupList = new();

            foreach (var measurement in measurements)
            {
                if (measurement.MeasurementType == "CD" &&
                    measurement.MeasurementData != null && measurement.MeasurementData[Properties.Resource.Summary] != null)
                {
                    resultsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Results]);
                    testSettingsGroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[2]);
                    lambda0GroupList.Add(measurement.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Lambda0]);
                }
            }

            Groups resultsGroup = new(Properties.Resource.Results, resultsGroupList);
            Groups testSettingsGroup = new(Properties.Resource.AnalysisSettings, testSettingsGroupList);
            Groups lambda0Group = new(Properties.Resource.Lambda0, lambda0GroupList);

            var batchProcessing = true;
            if (measurements.Count > 1)
            {
                FeatureController featureController = ServiceRepository.FastReporterHaService
                    .GetService<FeatureController>();
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
                {
                    batchProcessing =
                        featureController.BatchProcessing[ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
                }
            }
            if (grdResults != null)
            {
                grdResults.SetData(resultsGroup, 5,
                    batchProcessing, true);
                grdTestSettings.SetData(testSettingsGroup, 5,
                                       batchProcessing, false);
                grdslopelambdaZero.DataSource = BuildLambdaSlopeZeroTable(lambda0Group);
            }
        }

        /// <summary>
        /// Identifier under which the host registers this page; the edit handler looks up the
        /// result page by its own id in the same way.
        /// </summary>
        public string TabPageId
        {
            get { return "CD SummaryTabPage"; }
        }

        public int TabPagePosition
        {
            get { return 1; }
        }
    }
    #endregion Public Methods
}
