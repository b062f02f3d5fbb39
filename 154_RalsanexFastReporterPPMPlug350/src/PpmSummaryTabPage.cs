/*
 * A Windows Forms tab page that summarises the currently selected OPM and PPM measurements in
 * three grids: results, test parameters and editable test settings. The constructor fills the
 * results and parameter grids with blank placeholders and seeds the settings grid with one
 * correction factor entry. Both UpdateTabPage and an edit in the settings grid go through
 * BuildSummaryGroups. It picks a branch from the selected-measurements type string, records the
 * first OPM wavelength, and then rebuilds the settings fields from each measurement's
 * Summary/TestSettings group. The rebuild resets shared state (the settings list, isReadonly and
 * the four RangeField references), so firstWavelength has to be set before the editability check
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// The Summary tab page
    /// </summary>
    sealed class PpmSummaryTabPage : TabPage, ITabPage
    {
        #region private Member

        private BaseGrid           grdResults;
        private BaseGrid           grdTestParameter;
        private ExtendedBaseGrid   grdTestSettings;
        private Label                     lblPPM;
        private TableLayoutPanel   tabLayoutPanel;
        private IContainer                components = null;
        private IFastReporterServicesProvider fastReporterHaServices;
        /// <summary>
        /// Starts true and is cleared by UpdateTabPage; nothing in this class sets it back to true.
        /// </summary>
        public  bool     IsUpdateRequired { get; set; } = true;
        private Groups   resultsGroups;
        private Group    resultsGroup;
        private GroupCollection resultsGroupList                    = new GroupCollection();
        private Groups   testParameterGroups;
        private Group    testParameterGroup;
        private GroupCollection testParameterGroupList              = new GroupCollection();
        private Groups   testSettingsGroups;
        private Group    testSettingsGroup;
        private GroupCollection testSettingsGroupList               = new GroupCollection();
        private FieldCollection testSettingsList                    = new FieldCollection();
        /// <summary>
        /// These four hold the most recently created field of each correction factor kind during a
        /// rebuild, and are reset to null before every rebuild.
        /// </summary>
        private RangeField       upstream;
        private RangeField       downstream;
        private RangeField       video;
        private RangeField       opmPowerMeter;
        /// <summary>
        /// Set by CheckCorrectionfactorIsEditableForOpmMeasurements and read by SetDataSource to
        /// disable the correction factor row.
        /// </summary>
        bool           isReadonly;
        /// <summary>
        /// Wavelength taken from the first row of the first result table of the first OPM
        /// measurement; every other OPM measurement is compared against it.
        /// </summary>
        string         firstWavelength                              = string.Empty;
        #endregion

        #region constructor

        public PpmSummaryTabPage()
        {
            // Must run first, because the grids used below are created there.
            InitializeComponent();
            // The services provider is held in an instance field of this page.
            fastReporterHaServices = ServiceRepository.FastReporterHaService;
            // The groups have to exist before SetData hands them to the grids.
            CreateTestResultsList();
            CreateTestParametersList();

            grdResults.SetData(resultsGroups, 6,false, false);
            grdTestParameter.SetData(testParameterGroups, 6, false, false);

            // The first column takes half the grid's width, e.g. 184 / 2 = 92 pixels at the design
            // size.
            grdResults.SetColumnWidth(0, grdResults.Width / 2);
            grdTestParameter.SetColumnWidth(0, grdTestParameter.Width / 2);

            // The settings grid shows this placeholder until real measurements are loaded.
            CreateTestSettingDummyData();

            // Paired with SetControlSettings, which UpdateTabPage calls after each rebuild.
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
        }

        #endregion

        #region private methods

        //******************************  InitializeComponent  *********************************
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PpmSummaryTabPage));

            grdResults = new BaseGrid();
            grdTestParameter = new BaseGrid();
            grdTestSettings = new ExtendedBaseGrid();
            lblPPM = new Label();
            tabLayoutPanel = new TableLayoutPanel();

            lblPPM.Location = new System.Drawing.Point(9, 5);
            Font lbfont = new Font("Tahoma", 8, FontStyle.Bold);
            lblPPM.Font = lbfont;
            this.AutoScroll = true;
            this.SuspendLayout();
            // 
            // grdResults
            // 
            resources.ApplyResources(grdResults, "GrdResults");
            grdResults.Name             = "GrdResults";
            grdResults.Location         = new Point(11, 35);
            grdResults.Size             = new Size(184, 128);
            grdResults.Margin           = new Padding(3, 3, 3, 3);
            grdResults.Anchor           = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // grdTestParameter
            // 
            resources.ApplyResources(grdTestParameter, "GrdTestParameter");
            grdTestParameter.Name       = "GrdTestParameter";
            grdTestParameter.Location   = new Point(205, 35);
            grdTestParameter.Size       = new Size(184, 128);
            grdTestParameter.Margin     = new Padding(3, 3, 3, 3);
            grdTestParameter.Anchor     = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // grdTestSettings
            // 
            resources.ApplyResources(grdTestSettings, "GrdTestSettings");
            grdTestSettings.Name        = "GrdTestSettings";
            grdTestSettings.Location    = new Point(399, 35);
            grdTestSettings.Size        = new Size(350, 128);
            grdTestSettings.Anchor      = AnchorStyles.Top | AnchorStyles.Left;
            grdTestSettings.Margin      = new Padding(3, 3, 3, 3);
            grdTestSettings.FieldEdited += new UpdatedFieldsEventHandler(grdTestSettings_FieldEdited);

            // 
            // lblPPM
            // 
            resources.ApplyResources(lblPPM, "lblPPM");
            lblPPM.Margin               = new Padding(-1, 3, 0, 3);

            // 
            // tabLayoutPanel
            // 
            tabLayoutPanel.AccessibleDescription   = null;
            tabLayoutPanel.AccessibleName          = null;
            tabLayoutPanel.Dock                    = DockStyle.Fill;
            resources.ApplyResources(tabLayoutPanel, "tabLayoutPanel");
            tabLayoutPanel.BackgroundImage         = null;
            tabLayoutPanel.Font                    = null;
            tabLayoutPanel.Name                    = "tabLayoutPanel";
            // 
            // PpmSummaryTabPage
            // 
            resources.ApplyResources(this, "$this");
            this.UseVisualStyleBackColor = true;
            this.Controls.Add(lblPPM);
            this.Controls.Add(grdTestSettings);
            this.Controls.Add(grdTestParameter);
            this.Controls.Add(grdResults);
            this.Controls.Add(tabLayoutPanel);
            this.Name    = "Summary";
            this.Text    = Resource.Summary;
            this.Size    = new Size(685, 240);
            //set the padding of the tabpage
            this.Padding = new Padding(0, 0, 0, 0); 
            //set the margin of the tabpage
            this.Margin  = new Padding(3, 3, 3, 3);
            this.Anchor  = AnchorStyles.Top | AnchorStyles.Left;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Builds a single correction factor RangeField with zero bounds and default, wraps it in a
        /// TestSettings group inside a Summary container, and binds it.
        /// BuildSummaryGroupsInformation later replaces it.
        /// </summary>
        private void CreateTestSettingDummyData()
        {
            RangeField cf = new RangeField(Resource.CorrectionFactor, Resource.CorrectionFactor, null, "", 0, 0, 0, 0);
            testSettingsList.Add(cf);
            
            testSettingsGroup = new Group(Resource.TestSettings, testSettingsList);
            GroupCollection tempGroupList = new GroupCollection { testSettingsGroup };

            testSettingsGroups = new Groups(Resource.Summary, tempGroupList);

            grdTestSettings.SetData(testSettingsGroups, 6, false, false);
        }

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // Control.Update repaints any invalidated area before the grid contents are rebuilt.
            Update();
            BuildSummaryGroups(measurements);
            IsUpdateRequired = false;
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.SetControlSettings(this);
        }

        /// <summary>
        /// Runs when the user edits a test setting: pushes the edit into every selected
        /// measurement, refreshes the measurement and file windows, then rebuilds this page from
        /// the updated data.
        /// </summary>
        void grdTestSettings_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            List<IMeasurement> activeMeasurements= OpmPpmFileProcessing.GetSelectedMeasurements();
            ActivityBar          activityBar = null;
            // The activity bar appears only above 60 measurements, e.g. 61 selected shows it and
            // 60 does not.
            if (activeMeasurements.Count > 60)
            {
                activityBar = new ActivityBar(Resource.ActivityBarMessage);
            }

            try
            {
                foreach (IMeasurement m in activeMeasurements)
                {
                    // Only the first edited field in the event arguments is applied, and each
                    // measurement receives the same field object.
                    m.UpdateMeasurements(e.Fields[0]); 
                }
           
                // The cast requires the measurement window service to also implement
                // IMeasurementSelectionService; otherwise it throws InvalidCastException.
                IMeasurementWindowServices measurementWindowControl = fastReporterHaServices.GetService<IMeasurementWindowServices>();
                ((IMeasurementSelectionService)measurementWindowControl).UpdateMeasurementWindowInfo(activeMeasurements, null);
                 
                IFileWindowServices fileWindowControl = fastReporterHaServices.GetService<IFileWindowServices>();
                // The file window is refreshed with the selection it already holds.
                fileWindowControl.UpdateFileWindowInfo(((IFilesSelectionService)fileWindowControl).SelectedFiles);

                IResultWindowServices resultWindowControl = fastReporterHaServices.GetService<IResultWindowServices>();

                // Rebuilt after the measurements were updated, so the grid shows the new values.
                BuildSummaryGroups(activeMeasurements);
            }
            finally
            {
                // Because this sits in finally, the bar is closed even if an update above throws.
                if (activityBar != null)
                {
                    CloseActivityBar(activityBar);
                }
            }
        }

        /// <summary>
        /// Close hides the bar and Dispose releases its handle; both are needed because the bar was
        /// created only for this call.
        /// </summary>
        private static void CloseActivityBar(ActivityBar activityBar)
        {
            activityBar.Close();
            activityBar.Dispose();
            activityBar = null;
        }

        /// <summary>
        /// Chooses the label and data path from the combined type string of the selection. Any
        /// other string returns early and leaves the grid unchanged. Every branch reads
        /// measurements[0] or opmMeasurements[0], so the list must not be empty.
        /// </summary>
        private void BuildSummaryGroups(List<IMeasurement> measurements)
        {
            switch (OpmPpmFileProcessing.GetSelectedMeasurementsType())
            {
                case "OPM":

                    lblPPM.Text = "OPM";
                    // If no result tables exist yet, BuildMeasurementData is called first so that
                    // row 0 of table 0 can be read.
                    if (measurements[0].MeasurementResultData.Count > 0)
                    {
                        firstWavelength = measurements[0].MeasurementResultData[0].Rows[0][Resource.Wavelength].ToString();
                    }
                    else
                    {
                        measurements[0].BuildMeasurementData();
                        firstWavelength = measurements[0].MeasurementResultData[0].Rows[0][Resource.Wavelength].ToString();
                    }
                    BuildSummaryGroupsInformation(measurements);
                    break;

                case "PPM":

                    // firstWavelength is not updated here; the PPM-only list has no OPM entries,
                    // so the wavelength check loops over nothing.
                    lblPPM.Text = "PPM";

                    BuildSummaryGroupsInformation(measurements);
                    break;

                // Both orderings of the mixed type string are handled the same way.
                case "OPM,PPM":
                case "PPM,OPM":

                    List<IMeasurement> ppmMeasurements = new List<IMeasurement>();
                    List<IMeasurement> opmMeasurements = new List<IMeasurement>();
                    foreach (IMeasurement m in measurements)
                    {
                        // Anything not typed "PPM" goes to the OPM list, so the OPM list must end
                        // up non-empty for opmMeasurements[0] below.
                        if (m.MeasurementType == "PPM")
                        {
                            ppmMeasurements.Add(m);
                        }
                        else
                        {
                            opmMeasurements.Add(m);
                        }
                    }

                    List<IMeasurement> combinedMeasurements = new List<IMeasurement>();
                    // PPM fields are placed before OPM fields in the settings list, e.g. selection
                    // [OPM a, PPM b, OPM c] becomes [b, a, c].
                    combinedMeasurements.AddRange(ppmMeasurements);
                    combinedMeasurements.AddRange(opmMeasurements);
                    if (opmMeasurements[0].MeasurementResultData.Count > 0)
                    {
                        firstWavelength = opmMeasurements[0].MeasurementResultData[0].Rows[0][Resource.Wavelength].ToString();
                    }
                    else
                    {
                        opmMeasurements[0].BuildMeasurementData();
                        firstWavelength = opmMeasurements[0].MeasurementResultData[0].Rows[0][Resource.Wavelength].ToString();
                    }
                    BuildSummaryGroupsInformation(combinedMeasurements);
                    // The label is set only after the combined data has been built.
                    lblPPM.Text = "OPM, PPM";

                    break;
                default:
                    return;                    
            }
        }

        /// <summary>
        /// Rebuilds the settings grid from scratch for the given measurements and then decides
        /// whether the page may be edited.
        /// </summary>
        private void BuildSummaryGroupsInformation(List<IMeasurement> measurements)
        {
            isReadonly                   = false;
            testSettingsList             = new FieldCollection();
            testSettingsGroupList        = new GroupCollection();
            // The chained assignment clears all four field references in one statement.
            upstream = downstream = video = opmPowerMeter = null;
            foreach (IMeasurement m in measurements)
            {
                // Each measurement appends its own fields, so N OPM measurements add N "Correction
                // factor" entries to the same list.
                CreateNewTestSettingsList(m);
            }

            // Must follow list construction, because it may mark entries of testSettingsList as
            // read-only.
            CheckCorrectionfactorIsEditableForOpmMeasurements(measurements);

            testSettingsGroup = new Group(Resource.TestSettings, testSettingsList);

            testSettingsGroupList.Add(testSettingsGroup);
            testSettingsGroups                   = new Groups(Resource.TestSettings, testSettingsGroupList);

            bool allowPageEdit = true;

            // When the FeatureController reports no project support, the whole settings grid
            // becomes read-only.
            if (!fastReporterHaServices.GetService<FeatureController>().SupportProject)
                allowPageEdit = false;

            SetDataSource(testSettingsGroups, allowPageEdit);
        }

        /// <summary>
        /// Sets isReadonly when the OPM measurements disagree. A wavelength mismatch also marks
        /// every "Correction factor" field read-only. Otherwise, with more than one OPM
        /// measurement, any differing correction factor DisplayValue sets only the flag, and
        /// SetDataSource then disables the row.
        /// </summary>
        private void CheckCorrectionfactorIsEditableForOpmMeasurements(List<IMeasurement> measurements)
        {
            List<IMeasurement> opmMeasurements = new List<IMeasurement>();

            foreach (IMeasurement m in measurements)
            {
                if (m.MeasurementType == "OPM")
                {
                    opmMeasurements.Add(m);
                }
            }
            foreach (IMeasurement m in opmMeasurements)
            {
                string wavelength = string.Empty;
                if (m.MeasurementResultData.Count > 0)
                {
                    wavelength = m.MeasurementResultData[0].Rows[0][Resource.Wavelength].ToString();
                }
                else
                {
                    m.BuildMeasurementData();
                    wavelength = m.MeasurementResultData[0].Rows[0][Resource.Wavelength].ToString();
                }
                
                // E.g. first wavelength 1310 and others 1310 and 1550: the third differs, so the
                // flag is set and the loop stops.
                if (!firstWavelength.Equals(wavelength))
                {
                    isReadonly = true;
                    break;
                }
            }

            if (isReadonly)
            {
                for (int i = 0; i < testSettingsList.Count; i++)
                {
                    // Matched by the fixed Name, not the caption, so every per-measurement copy of
                    // that field is caught.
                    if (testSettingsList[i].Name == "Correction factor")
                    {
                        testSettingsList[i].IsReadOnly = true;
                    }
                }
            }
            else
            {
                if (opmMeasurements.Count > 1)
                {
                    // The first OPM measurement's correction factor is the reference value that
                    // the others must equal.
                    string correctionFactor = opmMeasurements[0].MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields["Correction factor"].DisplayValue;

                    for (int m = 0; m < opmMeasurements.Count; m++)
                    {
                        if (!correctionFactor.Equals(opmMeasurements[m].MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields["Correction factor"].DisplayValue))
                        {
                            isReadonly = true;
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Five blank, read-only fields holding DBNull act as placeholder rows in the parameter
        /// grid; the inner group is titled with Resource.Results.
        /// </summary>
        private void CreateTestParametersList()
        {
            FieldCollection tempList = new FieldCollection();

            for (int i = 0; i < 5; i++)
            {
                Field testparameter = new Field(string.Empty, " ", DBNull.Value) { IsReadOnly = true };
                tempList.Add(testparameter);
            }

            testParameterGroup = new Group(Resource.Results, tempList);
            testParameterGroupList.Add(testParameterGroup);
            testParameterGroups = new Groups(Resource.TestParameters, testParameterGroupList);
        }

        /// <summary>
        /// Five blank, read-only fields holding DBNull act as placeholder rows in the results grid.
        /// </summary>
        private void CreateTestResultsList()
        {
            FieldCollection tempList = new FieldCollection();

            for (int i = 0; i < 5; i++)
            {
                Field testresult = new Field(string.Empty, " ", DBNull.Value) { IsReadOnly = true };
                tempList.Add(testresult);
            }

            resultsGroup = new Group(Resource.Results, tempList);
            resultsGroupList.Add(resultsGroup);
            resultsGroups = new Groups(Resource.Results, resultsGroupList);
        }

        /// <summary>
        /// Only PpmMeasurement or OpmMeasurements instances contribute. Each field of their
        /// Summary/TestSettings group is dispatched on its Name, and names not listed are skipped.
        /// </summary>
        private void CreateNewTestSettingsList(IMeasurement measurement)
        {
            if (measurement is PpmMeasurement || measurement is OpmMeasurements)
            {
                for (int fieldPosition = 0; fieldPosition < measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields.Count; fieldPosition++)
                {
                    // The caption is passed through unchanged, so the grid shows the measurement's
                    // own label.
                    string caption = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldPosition].Caption;
                    switch (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldPosition].Name)
                    {
                        case "Upstream Correction factor":
                            AddUpstreamFieldToTestSettingsList(measurement, fieldPosition, caption);
                            break;

                        case "Downstream Correction factor":
                            AddDownstreamFieldToTestSettingsList(measurement, fieldPosition, caption);
                            break;

                        case "Video Correction factor":
                            AddVideoFieldToTestSettingsList(measurement, fieldPosition, caption);
                            break;

                        case "Correction factor":
                            AddOpmCorrectionFactorFieldToTestSettingsList(measurement, fieldPosition, caption);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the measurement's correction factor into a new RangeField that has the fixed
        /// name, the PpmCorrectionFactor bounds and its default rounded to two places, e.g. 1.2345
        /// becomes 1.23. The cast throws InvalidCastException if the source field is not a
        /// RangeField.
        /// </summary>
        private void AddOpmCorrectionFactorFieldToTestSettingsList(IMeasurement measurement, int fieldposition, string caption)
        {
            RangeField field = (RangeField)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldposition];

            RangeField testSettingCorrectionFactor = new RangeField("Correction factor", caption, measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldposition].Value, null, 2,
                                                                    ValueRange.PpmCorrectionFactor.MinAllowedValue, ValueRange.PpmCorrectionFactor.MaxAllowedValue, 
                                                                    Math.Round(field.DefaultValue, 2));
            opmPowerMeter = testSettingCorrectionFactor;
            testSettingsList.Add(testSettingCorrectionFactor);
        }

        /// <summary>
        /// Same pattern as the OPM correction factor, under the fixed name "Video Correction
        /// factor".
        /// </summary>
        private void AddVideoFieldToTestSettingsList(IMeasurement measurement, int fieldposition, string caption)
        {
            RangeField field = (RangeField)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldposition];

            RangeField testSettingVideo = new RangeField("Video Correction factor", caption, measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldposition].Value, null, 2,
                                                         ValueRange.PpmCorrectionFactor.MinAllowedValue, ValueRange.PpmCorrectionFactor.MaxAllowedValue, 
                                                         Math.Round(field.DefaultValue, 2));
            video =  testSettingVideo;
            testSettingsList.Add(testSettingVideo);
        }

        /// <summary>
        /// Same pattern, under the fixed name "Downstream Correction factor".
        /// </summary>
        private void AddDownstreamFieldToTestSettingsList(IMeasurement measurement, int fieldposition, string caption)
        {
            RangeField field = (RangeField)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldposition];
            RangeField testSettingDownstream = new RangeField("Downstream Correction factor", caption, measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldposition].Value, null, 2,
                                                              ValueRange.PpmCorrectionFactor.MinAllowedValue, ValueRange.PpmCorrectionFactor.MaxAllowedValue,
                                                              Math.Round(field.DefaultValue, 2));
            downstream = testSettingDownstream;
            testSettingsList.Add(testSettingDownstream);
        }

        /// <summary>
        /// Same pattern, under the fixed name "Upstream Correction factor".
        /// </summary>
        private void AddUpstreamFieldToTestSettingsList(IMeasurement measurement, int fieldPosition, string caption)
        {
            RangeField field = (RangeField)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldPosition];

            RangeField testSettingUpstream = new RangeField("Upstream Correction factor", caption, measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields[fieldPosition].Value, null, 2,
                                                            ValueRange.PpmCorrectionFactor.MinAllowedValue, ValueRange.PpmCorrectionFactor.MaxAllowedValue, 
                                                            Math.Round(field.DefaultValue, 2));
            upstream = testSettingUpstream;
            testSettingsList.Add(testSettingUpstream);
        }


        /// <summary>
        /// Binds the rebuilt settings to the grid. When editing is allowed it may disable only the
        /// correction factor row; otherwise every field is made read-only.
        /// </summary>
        void SetDataSource(Groups testSettingsGroup, bool allowPageEdit)
        {
            
            // The message is set before SetData so it is in place when validation runs.
            grdTestSettings.OutOfRangeMessage = Resource.InvalidRange_Message;
            if (allowPageEdit)
            {
                grdTestSettings.SetData(testSettingsGroup, 5, true, false);
                if (isReadonly)
                {
                    int correctionFactorId =  grdTestSettings.GetRowId("Correction factor");
                    // A row id of 0 is treated as "not found", and nothing is disabled.
                    if(correctionFactorId != 0)
                    {
                        // Covers columns 1 through 5 of the correction factor row.
                        GridCellRange correctionFactorRange = new GridCellRange(correctionFactorId, 1, correctionFactorId, 5);
                        GridCellRange[] range = new GridCellRange[] { correctionFactorRange };
                        grdTestSettings.SetCellDisabled(range);
                    }
                }
            }
            else
            {
                // set everything read-only if not Support Project
                foreach (Field field in testSettingsGroup.GroupsList.SelectMany(group => group.Fields)) 
                    field.IsReadOnly = true;

                // Editing is turned off here, matching the fields that were just marked read-only.
                grdTestSettings.SetData(testSettingsGroup, 5, false, false);
                
            }
        }
        #endregion

        #region overridden methods

        /// <summary>
        /// Standard dispose pattern: the component container is released only on explicit disposal,
        /// then the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returning the current display location keeps the scroll position where it is when a
        /// child control takes focus, instead of scrolling it into view.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
        #endregion

        #region Interface implementation

        /// <summary>
        /// Fixed identifier of this page for the ITabPage contract.
        /// </summary>
        public string TabPageId
        {
            get { return "PPM Summary Tab Page"; }
        }

        /// <summary>
        /// Fixed position of this page among the tabs.
        /// </summary>
        public int TabPagePosition
        {
            get { return 1; }
        }

        #endregion

        #region Property
        // Vista Style
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                // With this extended style, Windows paints the window and all of its children
                // bottom-to-top in a double-buffered pass, which reduces flicker when the grids
                // redraw.
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }
        #endregion
    }
}
