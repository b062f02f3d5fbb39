using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.Oltsx.Hub.Common;
using Ralsanex.FastReporter.ContractLayer.Data;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    /// <summary>
    /// This is summary tab page class
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    public class iOltsSummaryTabPage : TabPage, ITabPage
    {
        private TableLayoutPanel tabLayoutPanel;
        private Label lblIOLTS;
        private BaseGrid grdResults;
        private BaseGrid grdTestParameter;
        private BaseGrid grdTestSettings;
        private BaseGrid grdLinkDefinition;

        private static IFastReporterServicesProvider fastReporterHaServices;
        private Groups resultsGroups;
        private Groups testParameterGroups;
        private Groups testSettingsGroups;
        private Groups linkDefinitionGroups;

        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        private readonly OltsThresholdOperations thresholdInfo = new OltsThresholdOperations();

        public bool IsUpdateRequired { get; set; } = true;

        /// <summary>
        /// /// Initializes a new instance of the <see cref="iOltsSummaryTabPage"/> class. 
        /// </summary>
        /// <param name="measurements">measurements</param>
        public iOltsSummaryTabPage(List<IMeasurement> measurements)
        {
            InitializeComponent();
            this.Name = Resource.Summary;

            //Moving tabLayout panel to back to display summary table
            tabLayoutPanel.SendToBack();

            fastReporterHaServices = ServiceRepository.FastReporterHaService; 

            InitTabPage();
            BuildSummaryInfo(measurements);

            var dpiSetting = new DpiSettings();
            dpiSetting.GetControlSettings(this);
            dpiSetting.SetControlSettings(this);
        }

        internal iOltsSummaryTabPage()
        {
        }

        /// <summary>
        /// Resource manager of this tab page
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Ralsanex.FastReporter.OltsPlug.UserInterface.Pages.iOltsSummaryTabPage", typeof(iOltsSummaryTabPage).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Culture used for resource lookups
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        #region Designer
        /// <summary>
        /// Initialize the controls of the tab page
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(iOltsSummaryTabPage));
            this.tabLayoutPanel = new TableLayoutPanel();
            this.lblIOLTS = new Label();
            this.grdLinkDefinition = new BaseGrid();
            this.grdTestSettings = new BaseGrid();
            this.grdTestParameter = new BaseGrid();
            this.grdResults = new BaseGrid();
            this.SuspendLayout();
            // 
            // tabLayoutPanel
            // 
            resources.ApplyResources(this.tabLayoutPanel, "tabLayoutPanel");
            this.tabLayoutPanel.Name = "tabLayoutPanel";
            // 
            // lblIOLTS
            // 
            resources.ApplyResources(this.lblIOLTS, "lblIOLTS");
            this.lblIOLTS.Name = "lblIOLTS";
            // 
            // grdLinkDefinition
            // 
            this.grdLinkDefinition.AllowedMeasurementEdit = 1;
            this.grdLinkDefinition.EditNotAllowedMessage = "Edit operation is not Allowed";
            resources.ApplyResources(this.grdLinkDefinition, "grdLinkDefinition");
            this.grdLinkDefinition.GroupNumberFieldsTogether = false;
            this.grdLinkDefinition.Name = "grdLinkDefinition";
            this.grdLinkDefinition.OutOfRangeMessage = "";
            this.grdLinkDefinition.PassColorStyle = ColorStyle.Normal;
            this.grdLinkDefinition.PrefixForValidationMessage = "";
            this.grdLinkDefinition.ShowNotAllowedMessage = true;
            this.grdLinkDefinition.FieldEdited += new UpdatedFieldsEventHandler(this.grdLinkDefinition_FieldEdited);
            // 
            // grdTestSettings
            // 
            this.grdTestSettings.AllowedMeasurementEdit = 1;
            this.grdTestSettings.EditNotAllowedMessage = "Edit operation is not Allowed";
            resources.ApplyResources(this.grdTestSettings, "grdTestSettings");
            this.grdTestSettings.GroupNumberFieldsTogether = false;
            this.grdTestSettings.Name = "grdTestSettings";
            this.grdTestSettings.OutOfRangeMessage = "";
            this.grdTestSettings.PassColorStyle = ColorStyle.Normal;
            this.grdTestSettings.PrefixForValidationMessage = "";
            this.grdTestSettings.ShowNotAllowedMessage = true;
            this.grdTestSettings.FieldEdited += new UpdatedFieldsEventHandler(this.GrdTestSettings_FieldEdited);
            // 
            // grdTestParameter
            // 
            this.grdTestParameter.AllowedMeasurementEdit = 1;
            this.grdTestParameter.EditNotAllowedMessage = "Edit operation is not Allowed";
            resources.ApplyResources(this.grdTestParameter, "grdTestParameter");
            this.grdTestParameter.GroupNumberFieldsTogether = false;
            this.grdTestParameter.Name = "grdTestParameter";
            this.grdTestParameter.OutOfRangeMessage = "";
            this.grdTestParameter.PassColorStyle = ColorStyle.Normal;
            this.grdTestParameter.PrefixForValidationMessage = "";
            this.grdTestParameter.ShowNotAllowedMessage = true;
            // 
            // grdResults
            // 
            this.grdResults.AllowedMeasurementEdit = 1;
            this.grdResults.EditNotAllowedMessage = "Edit operation is not Allowed";
            resources.ApplyResources(this.grdResults, "grdResults");
            this.grdResults.GroupNumberFieldsTogether = false;
            this.grdResults.Name = "grdResults";
            this.grdResults.OutOfRangeMessage = "";
            this.grdResults.PassColorStyle = ColorStyle.Green;
            this.grdResults.PrefixForValidationMessage = "";
            this.grdResults.ShowNotAllowedMessage = true;
            // 
            // iOltsSummaryTabPage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabLayoutPanel);
            this.Controls.Add(this.lblIOLTS);
            this.Controls.Add(this.grdLinkDefinition);
            this.Controls.Add(this.grdTestSettings);
            this.Controls.Add(this.grdTestParameter);
            this.Controls.Add(this.grdResults);
            this.Name = "OltsSummaryTabPage";
            this.Text = Resource.Summary;
            this.UseVisualStyleBackColor = true;
            this.ResumeLayout(false);
        }
        #endregion
        #region Interface methods
        /// <summary>
        /// /// The tab page id this is required when do the show page or remove the page 
        /// </summary>
        public string TabPageId
        {
            get { return "OltsSummaryTabPage"; }
        }

        /// <summary>
        /// /// The position where the table page need to placed in result window in the control 
        /// </summary>
        public int TabPagePosition
        {
            get { return 1; }
        }

        /// <summary>
        /// /// This method will be called on measurement change in the grid
        /// </summary>
        /// <param name="measurements">measurements</param>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            BuildSummaryInfo(measurements);
        }
        #endregion
        #region Private\Protected Methods
            /// <summary>
        /// /// This method will used to initialize the grid its column configuration 
        /// </summary>        
        private void InitTabPage()
        {
            grdLinkDefinition.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
            grdTestSettings.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();

            grdLinkDefinition.AllowedMeasurementEdit = (ushort)0;
            grdTestSettings.AllowedMeasurementEdit = (ushort)0;
            this.grdResults.SetColumnWidth(0, (this.grdResults.Width + 30) / 2);
            this.grdResults.AutoScroll(ScrollPosition.Left);
        }
        /// <summary>
        /// /// This method will used to construct the summary information to display
        /// </summary>
        /// <param name="measurements">measurements</param>
        private void BuildSummaryInfo(List<IMeasurement> measurements)
        {
            SetSummaryTabLabel(measurements);

            GroupCollection resultColl = new GroupCollection();
            GroupCollection testParameterColl = new GroupCollection();
            GroupCollection testSettingColl = new GroupCollection();
            GroupCollection linkDefColl = new GroupCollection();

            bool isSingleModeFiber = false;
            bool isMultiModeFiber = false;

            // this loop will add the all selected measurements group for summary tab page display
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementData == null || (measurement.MeasurementData != null &&
                    measurement.MeasurementData.Count <= 0))
                {
                    measurement.BuildMeasurementData();
                }

                if (measurement.MeasurementData != null && measurement.MeasurementData[Resource.Summary] != null)
                {
                    resultColl.Add(measurement.MeasurementData[Resource.Summary].GroupsList["Results"]);
                    testParameterColl.Add(measurement.MeasurementData[Resource.Summary].GroupsList["TestParameters"]);
                    testSettingColl.Add(measurement.MeasurementData[Resource.Summary].GroupsList["TestSettings"]);

                    Group fiberGroup = measurement.MeasurementData[Resource.Summary].GroupsList["LinkDefintion"];
                    fiberGroup.Fields["FiberType"].IsReadOnly = false;
                    if (fiberGroup.Fields["FiberType"].Value.ToString().Contains("OM"))
                    { isMultiModeFiber = true; }
                    else if (fiberGroup.Fields["FiberType"].Value.ToString().Contains("OS"))
                    { isSingleModeFiber = true; }
                    linkDefColl.Add(fiberGroup);
                }
            }
            // display fiber type field as read-only if both single mode and multi-mode fibers are selected
            // so that user can't select desired fiber type manually
            if (isSingleModeFiber & isMultiModeFiber)
            {
                foreach (Group grp in linkDefColl)
                {
                    grp.Fields["FiberType"].IsReadOnly = true;
                }
            }

            resultsGroups = new Groups(Resource.Results, resultColl);
            testParameterGroups = new Groups(Resource.TestParameters, testParameterColl);
            testSettingsGroups = new Groups(Resource.TestSettings, testSettingColl);
            linkDefinitionGroups = new Groups(Resource.LinkDefinition, linkDefColl);

            try
            {
                // sets the groups with selected measurements into grids
                this.grdResults.SetData(resultsGroups, 6, false,true);
                this.grdTestParameter.SetData(testParameterGroups, 6, false, false);
                this.grdTestSettings.SetData(testSettingsGroups, 6, makeReadOnlyIfLiteReporter(), false);
                this.grdLinkDefinition.SetData(linkDefinitionGroups, 3, makeReadOnlyIfLiteReporter(), false);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// if its mode is lite reporter, makes measurement`s settings read only.
        /// since lite version allows only one measurement, if currently asked measurements are more, make reaonly, else otherwise.
        /// </summary>
        private static bool makeReadOnlyIfLiteReporter()
        {
            bool rtnVal = true;
            if (ServiceRepository.FeatureController.Mode == ProductManagement.FeatureController.ModeType.Lite && ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements.Count > 1)
            {
                rtnVal = false;
            }
            return rtnVal;
        }

        /// <summary>
        /// /// This method will used to construct the summary info tab page label
        /// </summary>
        /// <param name="measurements">measurements</param>
        private void SetSummaryTabLabel(List<IMeasurement> measurements)
        {
            string measType = string.Empty;
            foreach (IMeasurement measurement in measurements)
            {
                if (string.IsNullOrEmpty(measType))
                {
                    measType = measurement.MeasurementType;
                }
                else if (!measType.Contains(measurement.MeasurementType))
                {
                    measType = measType + "; " + measurement.MeasurementType;
                }
            }

            this.lblIOLTS.Text = measType;
        }
        #endregion
        #region Private Controls Events
        /// <summary>
        /// /// This method will call on modifying test settings or link definition group value in grid.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">OltsxEventArgs</param>
        private void GrdTestSettings_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            List<IMeasurement> selectedMeasurements = ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements;
            GroupCollection resultColl = new GroupCollection();
            GroupCollection testSettingColl = new GroupCollection();
          
            if (e.Fields[0].DisplayValue == string.Empty)
            {
                return;
            }

            if (e.Fields[0].DisplayValue != string.Empty)
            {
                foreach (IMeasurement measurement in selectedMeasurements)
                {
                    measurement.UpdateMeasurements(e.Fields[0]);
                    resultColl.Add(measurement.MeasurementData[Resource.Summary].GroupsList["Results"]);
                    testSettingColl.Add(measurement.MeasurementData[Resource.Summary].GroupsList["TestSettings"]); 

                    OltsxMeasurement linkedMeasurement = thresholdInfo.GetLinkedMeasurement(measurement as OltsxMeasurement);
                    if (linkedMeasurement != null && !selectedMeasurements.Contains(linkedMeasurement))
                    {
                        linkedMeasurement.UpdateMeasurements(e.Fields[0]);
                        linkedMeasurement.BuildMeasurementData();
                    }
                }
            }

            // sets the group with selected measurements result into grid
            this.resultsGroups = new Groups(Resource.Results, resultColl);
            this.grdResults.SetData(this.resultsGroups, 6, false,true);


            // sets the group with selected measurements testsetting into grid.
            this.testSettingsGroups = new Groups(Resource.TestSettings, testSettingColl);
            this.grdTestSettings.SetData(this.testSettingsGroups, 6, makeReadOnlyIfLiteReporter(), false);

            ServiceRepository.HaViewControllerService.Refresh( ( (IMeasurementSelectionService) ServiceRepository.MeasurementWindowService ).SelectedMeasurements);
            OltsFileProcessing.UpdateFilesAndMeasurementsWindow();
            ServiceRepository.HaViewControllerService.UpdateGraph(false);

            IResultWindowServices resWinService = fastReporterHaServices.GetService<IResultWindowServices>();
            iOltsThresholdsTabPage thrPage = (iOltsThresholdsTabPage)resWinService.GetTabPage( "iOltsThresholdTabPage" );
            if (thrPage != null)
            {
                thrPage.IsUpdateRequired = true;
            }

            iOltsTablePage tablePage = (iOltsTablePage)resWinService.GetTabPage( "iOltsTablePage" );
            if (tablePage != null)
            {
                tablePage.IsUpdateRequired = true;
            }
        }

        /// <summary>
        /// /// This method will call on changing in the link definition group values
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">OltsxEventArgs</param>
        private void grdLinkDefinition_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            List<IMeasurement> selectedMeasurements = ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowService).SelectedMeasurements;
            GroupCollection resultColl = new GroupCollection();
            if (e.Fields[0].DisplayValue == string.Empty)
            {
                return;
            }

            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (e.Fields[0].DisplayValue != string.Empty)
                {
                    measurement.UpdateMeasurements(e.Fields[0]);
                    resultColl.Add(measurement.MeasurementData[Resource.Summary].GroupsList["Results"]);

                    OltsxMeasurement linkedMeasurement = thresholdInfo.GetLinkedMeasurement(measurement as OltsxMeasurement);
                    if (linkedMeasurement != null && !selectedMeasurements.Contains(linkedMeasurement))
                    {
                        linkedMeasurement.UpdateMeasurements(e.Fields[0]);
                        linkedMeasurement.BuildMeasurementData();
                    }
                }
            }

            // sets the group with selected measurements result into grid
            this.resultsGroups = new Groups(Resource.Results, resultColl);
            this.grdResults.SetData(this.resultsGroups, 6, false, true);

            ServiceRepository.HaViewControllerService.Refresh( ( (IMeasurementSelectionService) ServiceRepository.MeasurementWindowService ).SelectedMeasurements );
            OltsFileProcessing.UpdateFilesAndMeasurementsWindow();
            ServiceRepository.HaViewControllerService.UpdateGraph(false);

            IResultWindowServices resWinService = fastReporterHaServices.GetService<IResultWindowServices>();
            iOltsThresholdsTabPage thrPage = (iOltsThresholdsTabPage)resWinService.GetTabPage( "iOltsThresholdTabPage" );
            if (thrPage != null)
            {
                thrPage.IsUpdateRequired = true;
            }
        }

        /// <summary>
        /// Turns on composited painting of the tab page and its children.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get 
            {
                CreateParams param = base.CreateParams;
                param.ExStyle |= 0x2000000; // Turn on WS_EX_COMPOSITED
                return param;
            }
        }

        #endregion
    }
}
