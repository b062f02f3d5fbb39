using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.OfmPlug;
using System.ComponentModel;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;

namespace Ralsanex.FastReporter.OfmPlug.TabPages
{
    #region Class

    /// <summary>
    /// This class represents the summary tab page which contains the Results, Test Parameter and Test Setting
    /// grids in its UI.
    /// </summary>
    internal sealed partial class SummaryTabPage : TabPage, ITabPage
    {
        #region Public Properties

        /// <summary>
        /// Gets TabPageId Property of ITabPage implementation.
        /// </summary>
        public string TabPageId { get; } = "OFM SummaryTabPage";

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Gets TabPagePosition Property of ITabPage implementation.
        /// </summary>
        public int TabPagePosition { get; } = 1;

        internal SummaryTabPage()
        {
            InitializeComponent();
            lblOfm.Text = "OFM";
            Text = Resources.Summary;
            // Resources are applied after the designer defaults and after Text is set, so resource
            // values win over the designer values.
            SetFromResources();
        }

        private void SetFromResources()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SummaryTabPage));
           resources.ApplyResources(this.lblOfm, "lblOfm");
            resources.ApplyResources(this.grdResults, "grdResults");
            resources.ApplyResources(this.grdTestParameter, "grdTestParameter");
            resources.ApplyResources(this.grdTestSetting, "grdTestSetting");

            // Off a physical PC the three grids get taller (116 instead of the designer's 92) and
            // the factory-settings button takes its "btnFactorySettingsFTB" layout; this runs
            // after the resources above so it overrides them.
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                this.grdResults.Size = new System.Drawing.Size(247, 116);
                this.grdTestParameter.Size = new System.Drawing.Size(247, 116);
                this.grdTestSetting.Size = new System.Drawing.Size(247, 116);
                resources.ApplyResources(this.btnFactorySettings, "btnFactorySettingsFTB");
            }
        }
        /// <summary>
        /// Updates the tabpage.
        /// </summary>
        /// <param name="measurements">Reference to list of measurements</param>
        /// <returns> returns void</returns>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            BuildSummaryTabPage(measurements);
            // Cleared only after the grids are rebuilt, so a throw while building leaves the page
            // flagged for another update.
            this.IsUpdateRequired = false;
        }

        /// <summary>
        /// This method builds the tabpage with samples from a specific set of measurements in UI.
        /// </summary>
        /// <param name="measurements"> Reference to a list of measurements</param>
        /// <returns>returns void</returns>
        public void BuildSummaryTabPage(List<IMeasurement> measurements)
        {
            BuildResultGrid(measurements);
            BuildTestParameterGrid(measurements);
            BuildTestSettingGrid(measurements);
        }

        /// <summary>
        /// Builds the test setting grid.
        /// </summary>
        /// <param name="measurements">Reference to list of measurements</param>
        /// <returns> returns void</returns>
        private void BuildTestSettingGrid(List<IMeasurement> measurements)
        {
            // One group per measurement in selection order; an empty list gives an empty grid.
            GroupCollection grpCollection = BuildTestSettingGroup(measurements);

            Groups grps = new Groups(Resources.TestSettings, grpCollection);

            // In EXE mode with more than one measurement selected, the settings grid is shown
            // read-only and its not-allowed message carries the trial-expired flag as text; a
            // single selection or any other mode stays editable.
            if (ServiceRepository.FeatureController.Mode == Operation_Mode.EXE && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                // The third argument controls editing; the result and parameter grids always pass
                // false.
                grdTestSetting.SetData(grps, 4, false, false);
                grdTestSetting.EditNotAllowedMessage = ServiceRepository.FeatureController.IstrialExpired.ToString();
            }
            else
                grdTestSetting.SetData(grps, 4, true, false);
        }        
        
        #region Building Test Setting Grid
        /// <summary>
        /// Retrieves values to build test setting grid.
        /// </summary>
        /// <param name="measurements">Reference to list of measurements.</param>
        /// <returns> returns GroupCollection</returns>
        private GroupCollection BuildTestSettingGroup(List<IMeasurement> measurements)
        {
            GroupCollection grpCollection = new GroupCollection();

            foreach (IMeasurement measurement in measurements)
            {
                // Like the result and parameter builders, a measurement without a Summary entry
                // is skipped.
                if (measurement.MeasurementData != null && measurement.MeasurementData[Resources.Summary] != null)
                {
                    grpCollection.Add(measurement.MeasurementData[Resources.Summary].GroupsList["TestSettings"]);
                }
            }
            return grpCollection;
        }
        #endregion

        #region Building Test Parameter Grid

        /// <summary>
        /// Builds the test parameter grid.
        /// </summary>
        /// <param name="measurements">Reference to list of measurements</param>
        /// <returns> returns void</returns>
        private void BuildTestParameterGrid(List<IMeasurement> measurements)
        {
            GroupCollection grpCollection = BuildTestParameterGroup(measurements);

            Groups grps = new Groups(Resources.TestParameter, grpCollection);
            grdTestParameter.SetData(grps, 4,false,false);
        }

        /// <summary>
        /// Retrieves values to build test parameter grid.
        /// </summary>
        /// <param name="measurements">Reference to list of measurements.</param>
        /// <returns> returns GroupCollection</returns>
        private GroupCollection BuildTestParameterGroup(List<IMeasurement> measurements)
        {
            GroupCollection grpCollection = new GroupCollection();

            foreach (IMeasurement measurement in measurements)
            {

                if (measurement.MeasurementData != null && measurement.MeasurementData[Resources.Summary] != null)
                {
                    grpCollection.Add(measurement.MeasurementData[Resources.Summary].GroupsList["TestParameters"]);
                }
            }

            return grpCollection;
        }

        #endregion


        #region Building Result Grid

        /// <summary>
        /// Builds result grid.
        /// </summary>
        /// <param name="measurements"> Reference list of measurements</param>
        /// <returns>returns void</returns>
        private void BuildResultGrid(List<IMeasurement> measurements)
        {
            GroupCollection grpCollection = BuildResultGroups(measurements);

            Groups grps = new Groups(Resources.Results, grpCollection);

            grdResults.SetData(grps, 4, false, false);
        }

        /// <summary>
        /// Retrieves values to build results grid.
        /// </summary>
        /// <param name="measurements">Reference to list of measurements.</param>
        /// <returns> returns GroupCollection</returns>
        private GroupCollection BuildResultGroups(List<IMeasurement> measurements)
        {

            GroupCollection grpCollection = new GroupCollection();
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementData != null && measurement.MeasurementData[Resources.Summary] != null)
                {
                    grpCollection.Add(measurement.MeasurementData[Resources.Summary].GroupsList["Results"]);
                }
            }

            return grpCollection;

        }
        #endregion
        #endregion PublicMethods


        #region Implementation of interface ITabPage

        public bool IsUpdateRequired { get; set; }

        private void btnFactorySettings_Click(object sender, EventArgs e)
        {
            // Uses the same mode and selection test as the settings grid, so the button never
            // allows a multi-measurement reset when the grid blocks multi-measurement edits.
            if (ServiceRepository.FeatureController.Mode == Operation_Mode.EXE && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                ActivateFeaturesMessageDialog activateVprFeatures = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateVprFeatures.ShowMessage();
                
            }
            else
            {
                // The reset runs only on an explicit Yes; No or closing the box changes nothing.
                if (MessageBox.Show(Resources.Message_RevertToFactoryValues, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
               == DialogResult.Yes)
                    ResetToDefaultFactoryValues();
            }
        }

        private void ResetToDefaultFactoryValues()
        {
            foreach (IMeasurement value in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                // The "RevertFactorySettings" field name asks each selected measurement to restore
                // its own defaults; the empty value carries no data.
                Field filterSetupField = new Field("RevertFactorySettings", string.Empty);
               value.UpdateMeasurements(filterSetupField);
            }
            // Refreshes views and marks files modified after all measurements are reset, not once
            // per measurement.
            UpdatePages();  
        }

        private void GrdTestSetting_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
                // Only the first edited field is applied, and it goes to every selected
                // measurement, so one edit on a multi-selection changes all of them.
                foreach (IMeasurement value in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    value.TestFile.IsModified = true;
                    value.UpdateMeasurements(e.Fields[0]);
                }
            UpdatePages();  
        }

        private void UpdatePages()
        {
            // referenceList is filled with the OFM measurements but the refresh below receives the
            // full selection.
            List<IMeasurement> referenceList = new List<IMeasurement>();
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if (measurement.MeasurementType == "OFM")
                {
                    referenceList.Add(measurement);
                }
                // Every selected measurement's file is marked modified, whether or not it is OFM.
                measurement.TestFile.IsModified = true;
            }
            ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        }

        #endregion
    }
    #endregion Class


}
