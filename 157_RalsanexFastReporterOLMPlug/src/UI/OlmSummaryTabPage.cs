/*
 * Builds the Summary tab for OLM measurements. Four BaseGrids show the Results, Test Parameters,
 * Test Settings and Link Definition groups, which are taken from each selected measurement's
 * Summary MeasurementData. Buttons and check boxes handle splitters, custom elements, SOR pulses,
 * wavelengths and factory reset. The constructor first binds placeholder groups. After that,
 * UpdateTabPage calls ClearAndUpdate, which calls BuildSummaryInfo: the four shared
 * GroupCollection fields are cleared, refilled, wrapped in new Groups objects and rebound to the
 * grids through SetDataSource. Edits in the grids come back through the FieldEdited handlers.
 * These push the edited Field into the matching measurements, then refresh the graph, the pages
 * and the thresholds tab. Most handlers read the current selection from ServiceRepository rather
 * than from a list kept by the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm;
using Ralsanex.Olm.Topology;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using Otdr = Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OLMPlug.UI
{
  /// <summary>
  /// A TabPage registered through ITabPage with id "Summary" and position 1. Each grid is bound to
  /// a Groups wrapper that is rebuilt on every refresh around a GroupCollection that is kept for
  /// the page's lifetime.
  /// </summary>
  internal class OlmSummaryTabPage : TabPage, ITabPage
  {
    private Label lblOlm;
    private TableLayoutPanel tabLayoutPanel;
    /// <summary>
    /// Static, so every instance shares it, and each constructor overwrites it. It must be set
    /// before InitTabPage and UpdateTabPage, which read FeatureController through it.
    /// </summary>
    private static IFastReporterServicesProvider fastReporterHaServices;

    //------------Fields to be placed on the Results group box
    private Groups resultsGroups;

    /// <summary>
    /// Holds the placeholder group built by CreateTestResultsList. After the first refresh the
    /// collection holds measurement groups instead.
    /// </summary>
    private Group resultsGroup;
    /// <summary>
    /// Readonly, so it is never replaced. ClearAndUpdate clears it in place and BuildSummaryInfo
    /// refills it, and the resultsGroups wrapper is rebuilt around it each time.
    /// </summary>
    private readonly GroupCollection resultsGroupList = new GroupCollection();

    //------------Fields to be placed on the TestParameter group box
    private Groups testParameterGroups;

    private Group testParameterGroup;
    private readonly GroupCollection testParameterGroupList = new GroupCollection();

    //------------Fields to be placed on the Test Settings group box
    private Groups testSettingsGroups;

    private Group testSettingsGroup;
    private readonly GroupCollection testSettingsGroupList = new GroupCollection();

    //------------Fields to be placed on the Link Definition group box
    private Groups linkDefinitionGroups;

    private Group linkDefinitionsGroup;
    /// <summary>
    /// Has the same name as the local variable in CreateLinkDefinitionList, so that method must
    /// write this.linkDefinitionList to reach the field.
    /// </summary>
    private readonly GroupCollection linkDefinitionList = new GroupCollection();
    private CheckBox chk2NSplitter;
    private Button btnCustomElements;
    /// <summary>
    /// Taken from the first measurement in the constructor and in UpdateTabPage. It decides the
    /// port/wavelength handling, the FiberSize prompt and the column widths set in SetDataSource.
    /// </summary>
    private string measurementType;
    /// <summary>
    /// Starts true and is cleared only at the end of UpdateTabPage. Other pages raise their own
    /// flag in the same way after edits made here.
    /// </summary>
    public bool IsUpdateRequired { get; set; } = true;
      private BaseGrid grdResults;
      private BaseGrid grdTestParameter;
      private BaseGrid grdTestSettings;
      private BaseGrid grdLinkDefinition;
      private Button btnPulseEditor;
      /// <summary>
      /// Last row of the link definition range that SetSplitterStageDisabled disables. It matches
      /// the 8 rows passed to grdLinkDefinition.SetData.
      /// </summary>
      private const int LINK_DEFINITION_ROW_COUNT = 8;
      private Button btnFactorySettings;
      private Button btnUnbalancedSplitter;
      /// <summary>
      /// Not part of any layout. SetAutomaticGroupingDistanceCheckboxLocation places it by hand
      /// over the last visible row of grdTestSettings.
      /// </summary>
      private CheckBox chkAutomaticGroupingDistance;

  #region PublicMethods

    /// <summary>
    /// Requires a non-empty list, because measurements[0] supplies measurementType. The steps must
    /// run in this order: controls exist after InitializeComponent, the service field is set before
    /// InitTabPage reads it, and the placeholder groups exist before InitTabPage binds them.
    /// </summary>
    public OlmSummaryTabPage(List<IMeasurement> measurements)
    {
      InitializeComponent();
      // Puts the layout panel behind the grids and buttons that share the page's Controls
      // collection, so it cannot cover them.
      tabLayoutPanel.SendToBack();
      grdResults.AutoScroll(ScrollPosition.TopLeft);
      grdTestSettings.AutoScroll(ScrollPosition.TopLeft);
      grdLinkDefinition.AutoScroll(ScrollPosition.TopLeft);
      this.Name = "Summary";
      this.Text = Resources.Summary;
      measurementType = measurements[0].MeasurementType;
      btnCustomElements.Click += btnCustomElements_Click;
      btnPulseEditor.Click += this.btnPulseEditor_Click;
      this.chk2NSplitter.CheckedChanged += this.chk2nSplitter_CheckedChanged;
      this.btnUnbalancedSplitter.Click += btnUnbalancedSplitter_Click;

      // Must come before InitTabPage, which calls GetService on this field.
      fastReporterHaServices = ServiceRepository.FastReporterHaService;

      // Each Create method makes one group of five blank read-only fields. This lets the grids be
      // bound before any measurement data is loaded.
      CreateTestResultsList();
      CreateTestParametersList();
      CreateTestSettingList();
      CreateLinkDefinitionList();
      InitTabPage();
        // Set after InitTabPage's first SetData, so it affects later bindings of the test settings
        // grid.
        this.grdTestSettings.GroupNumberFieldsTogether = true;

        DpiSettings dpiSettings = new Ralsanex.FastReporter.Common.UI.Controls.DpiSettings();
        dpiSettings.GetControlSettings(this);
        dpiSettings.SetControlSettings(this);
        // The grouping-distance check box is a sibling control and does not scroll with the grid,
        // so its place is recomputed after every scroll.
        grdTestSettings.AfterScroll += GrdTestSettings_AfterScroll;
    }

      private void GrdTestSettings_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
      {
        SetAutomaticGroupingDistanceCheckboxLocation();
      }

      /// <summary>
      /// Static handler. If OperationAllowedInBasicMode (called with true) refuses, nothing
      /// happens. Otherwise the dialog is shown modal to the main form.
      /// </summary>
      private static void btnUnbalancedSplitter_Click(object sender, EventArgs e)
      {
        if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
        {
          return;
        }

        UnbalancedSplitterSettings unbalancedSplitterSettings = new UnbalancedSplitterSettings();
        unbalancedSplitterSettings.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
      }

    /// <summary>
    /// Writes the check box value as the "IsTwoByNSplitter" field to every selected measurement and
    /// rebuilds the whole page. The thresholds tab is then marked stale.
    /// UpdateTwoByNSplitterCheckBoxSettings detaches this handler while it sets the state during
    /// that rebuild, so the rebuild does not fire the handler again.
    /// </summary>
    private void chk2nSplitter_CheckedChanged(object sender, EventArgs e)
    {
      foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
        measurement.UpdateMeasurements(new Field("IsTwoByNSplitter", chk2NSplitter.Checked));

      ClearAndUpdate(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);

      // GetTabPage may return null when that tab does not exist, so the flag is set only when a
      // page is found.
      var thresholdsTabPage = (OLMPlug.Classes.UI.Pages.ThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OLM ThresholdTabPage");
      if (thresholdsTabPage != null)
      {
        thresholdsTabPage.IsUpdateRequired = true;
      }
    }

    /// <summary>
    /// Opens the custom elements dialog for the current selection, modal to the main form. The
    /// summary is not refreshed afterwards.
    /// </summary>
    private static void btnCustomElements_Click(object sender, EventArgs e)
    {
      CustomElements customElementsDialog = new CustomElements(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
      customElementsDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
    }

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OlmSummaryTabPage));
            this.grdResults = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.grdTestParameter = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.grdTestSettings = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.grdLinkDefinition = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
            this.chkAutomaticGroupingDistance = new System.Windows.Forms.CheckBox();
            this.lblOlm = new System.Windows.Forms.Label();
            this.tabLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chk2NSplitter = new System.Windows.Forms.CheckBox();
            this.btnCustomElements = new System.Windows.Forms.Button();
            this.btnPulseEditor = new System.Windows.Forms.Button();
            this.btnUnbalancedSplitter = new System.Windows.Forms.Button();
            this.btnFactorySettings = new System.Windows.Forms.Button();
            this.SuspendLayout();
        // 
            // grdResults
            // 
            this.grdResults.AllowedMeasurementEdit = Ralsanex.FastReporter.Common.UI.Controls.AllowedMeasurementType.Otdr;
            this.grdResults.EditNotAllowedMessage = "Edit operation is not Allowed";
            resources.ApplyResources(this.grdResults, "grdResults");
            this.grdResults.GroupNumberFieldsTogether = false;
            this.grdResults.IsJobFileSelected = false;
            this.grdResults.Name = "grdResults";
            this.grdResults.OutOfRangeMessage = "";
            this.grdResults.PassColorStyle = Ralsanex.FastReporter.Common.UI.Controls.ColorStyle.White;
            this.grdResults.PrefixForValidationMessage = "";
            this.grdResults.ShowNotAllowedMessage = true;
            this.grdResults.TextBoxMaxCharacterLength = 0;
            this.grdResults.TextBoxMinCharacterLength = 0;
        // 
            // grdTestParameter
            // 
            this.grdTestParameter.AllowedMeasurementEdit = Ralsanex.FastReporter.Common.UI.Controls.AllowedMeasurementType.Otdr;
            this.grdTestParameter.EditNotAllowedMessage = "Edit operation is not Allowed";
            resources.ApplyResources(this.grdTestParameter, "grdTestParameter");
            this.grdTestParameter.GroupNumberFieldsTogether = false;
            this.grdTestParameter.IsJobFileSelected = false;
            this.grdTestParameter.Name = "grdTestParameter";
            this.grdTestParameter.OutOfRangeMessage = "";
            this.grdTestParameter.PassColorStyle = Ralsanex.FastReporter.Common.UI.Controls.ColorStyle.BlackBlue;
            this.grdTestParameter.PrefixForValidationMessage = "";
            this.grdTestParameter.ShowNotAllowedMessage = true;
            this.grdTestParameter.TextBoxMaxCharacterLength = 0;
            this.grdTestParameter.TextBoxMinCharacterLength = 0;
            this.grdTestParameter.FieldEdited += new Ralsanex.FastReporter.Common.UI.Controls.UpdatedFieldsEventHandler(this.grdTestParameter_FieldEdited);
            this.grdTestParameter.CellButtonClick += new Ralsanex.FastReporter.Common.UI.Controls.CellButtonClickEventHandler(this.grdTestSettings_CellButtonClick);
            // 
            // grdTestSettings
            // 
            this.grdTestSettings.AllowedMeasurementEdit = Ralsanex.FastReporter.Common.UI.Controls.AllowedMeasurementType.Otdr;
            this.grdTestSettings.EditNotAllowedMessage = "Edit operation is not Allowed";
            resources.ApplyResources(this.grdTestSettings, "grdTestSettings");
            this.grdTestSettings.GroupNumberFieldsTogether = false;
            this.grdTestSettings.IsJobFileSelected = false;
            this.grdTestSettings.Name = "grdTestSettings";
            this.grdTestSettings.OutOfRangeMessage = "";
            this.grdTestSettings.PassColorStyle = Ralsanex.FastReporter.Common.UI.Controls.ColorStyle.BlackBlue;
            this.grdTestSettings.PrefixForValidationMessage = "";
            this.grdTestSettings.ShowNotAllowedMessage = true;
            this.grdTestSettings.TextBoxMaxCharacterLength = 0;
            this.grdTestSettings.TextBoxMinCharacterLength = 0;
            this.grdTestSettings.FieldEdited += new Ralsanex.FastReporter.Common.UI.Controls.UpdatedFieldsEventHandler(this.grdTestSettings_FieldEdited);
            // 
            // grdLinkDefinition
            // 
            this.grdLinkDefinition.AllowedMeasurementEdit = Ralsanex.FastReporter.Common.UI.Controls.AllowedMeasurementType.Otdr;
            this.grdLinkDefinition.EditNotAllowedMessage = "Edit operation is not Allowed";
            resources.ApplyResources(this.grdLinkDefinition, "grdLinkDefinition");
            this.grdLinkDefinition.GroupNumberFieldsTogether = false;
            this.grdLinkDefinition.IsJobFileSelected = false;
            this.grdLinkDefinition.Name = "grdLinkDefinition";
            this.grdLinkDefinition.OutOfRangeMessage = "";
            this.grdLinkDefinition.PassColorStyle = Ralsanex.FastReporter.Common.UI.Controls.ColorStyle.BlackBlue;
            this.grdLinkDefinition.PrefixForValidationMessage = "";
            this.grdLinkDefinition.ShowNotAllowedMessage = true;
            this.grdLinkDefinition.TextBoxMaxCharacterLength = 0;
            this.grdLinkDefinition.TextBoxMinCharacterLength = 0;
            this.grdLinkDefinition.FieldEdited += new Ralsanex.FastReporter.Common.UI.Controls.UpdatedFieldsEventHandler(this.grdLinkDefinition_FieldEdited);
            // 
            // chkAutomaticGroupingDistance
            // 
            this.chkAutomaticGroupingDistance.AutoSize = true;
            this.chkAutomaticGroupingDistance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutomaticGroupingDistance.Left = this.grdTestSettings.Left + 3;
            this.chkAutomaticGroupingDistance.Top = this.grdTestSettings.Top + (int)(this.grdTestSettings.Height / 9d * 8d);
            this.chkAutomaticGroupingDistance.Name = "chkAutomaticGroupingDistance";
            this.chkAutomaticGroupingDistance.Size = new System.Drawing.Size(193, 23);
            this.chkAutomaticGroupingDistance.TabIndex = 5;
            this.chkAutomaticGroupingDistance.UseVisualStyleBackColor = true;
            this.chkAutomaticGroupingDistance.AutoCheck = true;
            this.chkAutomaticGroupingDistance.BackColor = System.Drawing.Color.LightGray;
            this.chkAutomaticGroupingDistance.Click += new System.EventHandler(this.ChkAutomaticGroupingDistance_Click);
            resources.ApplyResources(this.lblOlm, "lblOlm");
            this.lblOlm.Name = "lblOlm";
            resources.ApplyResources(this.tabLayoutPanel, "tabLayoutPanel");
            this.tabLayoutPanel.Name = "tabLayoutPanel";
            resources.ApplyResources(this.chk2NSplitter, "chk2NSplitter");
            this.chk2NSplitter.Name = "chk2NSplitter";
            this.chk2NSplitter.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnCustomElements, "btnCustomElements");
            this.btnCustomElements.Name = "btnCustomElements";
            this.btnCustomElements.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnPulseEditor, "btnPulseEditor");
            this.btnPulseEditor.Name = "btnPulseEditor";
            this.btnPulseEditor.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnUnbalancedSplitter, "btnUnbalancedSplitter");
            this.btnUnbalancedSplitter.Name = "btnUnbalancedSplitter";
            this.btnUnbalancedSplitter.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnFactorySettings, "btnFactorySettings");
            this.btnFactorySettings.Text = Ralsanex.FastReporter.iOLM.Properties.Resources.ButtonText_RevertToFactorySettings;
            this.btnFactorySettings.Name = "btnFactorySettings";
            this.btnFactorySettings.UseVisualStyleBackColor = true;
            this.btnFactorySettings.Click += new System.EventHandler(this.btnFactorySettings_Click);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnFactorySettings);
            this.Controls.Add(this.chkAutomaticGroupingDistance);
            this.Controls.Add(this.grdTestSettings);
            this.Controls.Add(this.btnPulseEditor);
            this.Controls.Add(this.lblOlm);
            this.Controls.Add(this.grdLinkDefinition);
            this.Controls.Add(this.grdTestParameter);
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.btnCustomElements);
            this.Controls.Add(this.chk2NSplitter);
            this.Controls.Add(this.tabLayoutPanel);
            this.Controls.Add(this.btnUnbalancedSplitter);
            this.ResumeLayout(false);
            this.PerformLayout();
    }
    #endregion
      /// <summary>
      /// AutoCheck has already toggled the box when Click fires. In trial mode with more than one
      /// measurement selected, UpdateTabPage rebuilds the page, which restores the box from the
      /// measurements' own state, and then the activation prompt is shown. In every other case the
      /// new value is written to all selected measurements and the main view is refreshed.
      /// </summary>
      private void ChkAutomaticGroupingDistance_Click(object sender, EventArgs e)
      {
        var measurements =
          ServiceRepository.MeasurementWindowServices.SelectedMeasurements;

        if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.TrialState && measurements.Count > 1)
        {
            // The refresh must run before the prompt, so the toggled box is reset even if the user
            // dismisses the dialog.
            UpdateTabPage(measurements);
            new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired)
          .ShowMessage();
          return;
        }

        // Reads Checked after AutoCheck has toggled the box, so the field carries the state the
        // user just chose.
        var field = new Field("AutomaticGroupingDistanceApplicability", chkAutomaticGroupingDistance.Checked);
          
        // The activity bar stays modal until UpdateMeasurements closes it, so Refresh runs only
        // after every measurement has been updated.
        UpdateMeasurementsWithActivityBar(field, measurements);

                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
      }

    /// <summary>
    /// Returning the current display location stops the page from scrolling when a child control
    /// gets focus.
    /// </summary>
    protected override Point ScrollToControl(Control activeControl)
    {
      return this.DisplayRectangle.Location;
    }

    /// <summary>
    /// Binds the placeholder groups and sets the first column widths. SetData must come before
    /// SetColumnWidth because binding rebuilds the columns.
    /// </summary>
    private void InitTabPage()
    {
      grdLinkDefinition.EditNotAllowedMessage = Resources.LiteReporterEdit;
      grdLinkDefinition.AllowedMeasurementEdit = AllowedMeasurementType.LiteReporter;

      // The edit-not-allowed text comes from the string form of IstrialExpired. UpdateTabPage sets
      // it again on every refresh.
      grdTestSettings.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
      grdTestSettings.AllowedMeasurementEdit = AllowedMeasurementType.LiteReporter;

      // The last two arguments are false here. SetDataSource later passes true as the last
      // argument for the results grid.
      grdResults.SetData(resultsGroups, 7, false, false);

      grdTestParameter.SetData(testParameterGroups, 7, false, false);

      grdLinkDefinition.SetData(linkDefinitionGroups, 8, makeReadOnlyIfLiteReporter());

      grdTestSettings.SetData(testSettingsGroups, 7, makeReadOnlyIfLiteReporter());
        

        // For example, a grid 400 pixels wide gets a first column of 200 in the results grid and a
        // second column of (400 + 30) / 2 = 215 in the test parameter grid.
        grdResults.SetColumnWidth(0, grdResults.Width / 2);
      grdTestParameter.SetColumnWidth(1, (grdTestParameter.Width + 30) / 2);

      // Must run before the next line, which sets column 1 of the same grid.
      SetLinkDefinitionColumnWidth();

      grdLinkDefinition.SetColumnWidth(1, (grdLinkDefinition.Width + 20)/2);
      grdTestSettings.SetColumnWidth(0, (grdTestSettings.Width + 30) / 2);
      // The heading follows the type selected in the measurement window, not measurementType.
      lblOlm.Text = OlmThresholdProcessing.GetTypeText(ServiceRepository.MeasurementWindowServices.SelectedType);
    }

    /// <summary>
    /// Makes the first column wide enough for the longest of the three labels, plus 20 pixels of
    /// padding. For example, measured widths of 120, 150 and 140 give 150 + 20 = 170.
    /// </summary>
    private void SetLinkDefinitionColumnWidth()
    {
      int width =
        TextRenderer.MeasureText(CommonResources.UnbalancedSplitters, this.Font).Width;
      if (width < TextRenderer.MeasureText(Resources.NoCustomElement, this.Font).Width)
        width = TextRenderer.MeasureText(Resources.NoCustomElement, this.Font).Width;
      if (width < TextRenderer.MeasureText(CommonResources.NumberOfConnections, this.Font).Width)
        width = TextRenderer.MeasureText(CommonResources.NumberOfConnections, this.Font).Width;
      grdLinkDefinition.SetColumnWidth(0, width + 20);
    }

    /// <summary>
    /// Starts as true. If the selected file type has an entry in BatchProcessing, that entry
    /// decides. IOLM Config measurements in trial mode are always refused, whatever the dictionary
    /// says.
    /// </summary>
    private bool FindAllowEdit()
    {
      bool allowEdit = true;

      FeatureController featureController =
        ServiceRepository.FastReporterHaService.GetService<FeatureController>();

      if (featureController.BatchProcessing.ContainsKey(ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType))
        allowEdit = featureController.BatchProcessing[
          ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType];
      if (measurementType == Resources.MeasurementTypeIOLM_Config && ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.TrialState)
        allowEdit = false;

      return allowEdit;
    }

    /// <summary>
    /// Returns false only in trial mode with more than one measurement selected, and true
    /// otherwise. Every SetData call after the constructor passes this value as its third argument.
    /// </summary>
    private static bool makeReadOnlyIfLiteReporter()
    {
      return ServiceRepository.FeatureController.Mode != Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.TrialState || !(ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1);
    }

    /// <summary>
    /// Five blank read-only fields give the grid visible rows before real data arrives. The other
    /// three Create methods follow the same pattern.
    /// </summary>
    private void CreateTestResultsList()
    {
      var resultsList = new FieldCollection();
      for (int i = 0; i < 5; i++)
      {
        var field = new Field(string.Empty, " ", DBNull.Value)
        {
          IsReadOnly = true
        };
        resultsList.Add(field);
      }

      resultsGroup = new Group(Resources.Results, resultsList);
      // Adds to the readonly collection, which ClearAndUpdate later empties before the first real
      // fill.
      resultsGroupList.Add(resultsGroup);
      resultsGroups = new Groups(Resources.Results, resultsGroupList);
    }

    private void CreateTestParametersList()
    {
      var testParameterList = new FieldCollection();
      for (int i = 0; i < 5; i++)
      {
        var field = new Field(string.Empty, " ", DBNull.Value)
        {
          IsReadOnly = true
        };
        testParameterList.Add(field);
      }

      testParameterGroup = new Group(Resources.TestParameters, testParameterList);
      testParameterGroupList.Add(testParameterGroup);
      testParameterGroups = new Groups(Resources.TestParameters, testParameterGroupList);
    }
    
    private void CreateLinkDefinitionList()
    {
      var linkDefinitionList = new FieldCollection();
      for (int i = 0; i < 5; i++)
      {
          
        var field = new Field(string.Empty, " ", DBNull.Value)
        {
          IsReadOnly = true
        };
        linkDefinitionList.Add(field);
      }

      linkDefinitionsGroup = new Group(Resources.LinkDefinition, linkDefinitionList);
      // The this qualifier is needed because the local FieldCollection has the same name as the
      // GroupCollection field.
      this.linkDefinitionList.Add(linkDefinitionsGroup);
      linkDefinitionGroups = new Groups(Resources.LinkDefinition, this.linkDefinitionList);
    }

    private void CreateTestSettingList()
    {
      var testSettingsList = new FieldCollection();
      for (int i = 0; i < 5; i++)
      {
        var field = new Field(string.Empty, " ", DBNull.Value)
        {
          IsReadOnly = true
        };
        testSettingsList.Add(field);
      }

      testSettingsGroup = new Group(Resources.TestSettings, testSettingsList);
      testSettingsGroupList.Add(testSettingsGroup);
      testSettingsGroups = new Groups(Resources.TestSettings, testSettingsGroupList);
    }

    /// <summary>
    /// Public refresh entry. It requires a non-empty list because measurements[0] sets
    /// measurementType. Update() paints pending invalidations before the slow rebuild starts.
    /// </summary>
    public void UpdateTabPage(List<IMeasurement> measurements)
    {
      this.Update();

      measurementType = measurements[0].MeasurementType;

      grdTestSettings.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();

      grdLinkDefinition.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
      grdTestParameter.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
      // Clearing the saved port makes the next pulse editor click treat its port as changed, so
      // SORSeletedPort is reset at that point.
      Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.SelectedPort = string.Empty;
      ClearAndUpdate(measurements);
      // Cleared only after the rebuild succeeds. An exception during the rebuild leaves the page
      // flagged for another update.
      IsUpdateRequired = false;
      this.lblOlm.Text = OlmThresholdProcessing.GetTypeText(ServiceRepository.MeasurementWindowServices.SelectedType);

    }

    /// <summary>
    /// The collections are readonly and are refilled in place. Without this clear, each refresh
    /// would add another copy of every group to the grids.
    /// </summary>
    private void ClearAndUpdate(List<IMeasurement> measurements)
    {
      resultsGroupList.Clear();
      testParameterGroupList.Clear();
      testSettingsGroupList.Clear();
      linkDefinitionList.Clear();
      BuildSummaryInfo(measurements);
    }

    #endregion

    #region ITabPage Members

    /// <summary>
    /// Matches the Name given to the page in the constructor.
    /// </summary>
    public string TabPageId
    {
      get { return "Summary"; }
    }

    /// <summary>
    /// The raw-data check runs first. If an edited field needs raw data and the file has none, the
    /// edit is cancelled and nothing is written. Otherwise the field goes to every selected
    /// measurement. After that, a FiberSize edit gets its own pass over all files, and an activity
    /// bar reorders the measurements, redraws the graph and updates the pages.
    /// </summary>
    private void grdTestSettings_FieldEdited(object sender, UpdatedFieldsEventArgs e)
    {
      if (VerifyRawDataAvailable(e.Fields))
      {
        var measurementSelected = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
        bool multipleMeasurementSelected = measurementSelected.Count > 1;

        // With several measurements selected, only the listed fields take the activity-bar path.
        // For example, editing IOR1550 with three measurements selected shows a bar from 0 to 3,
        // while FiberSize with three selected uses the direct loop.
        if (multipleMeasurementSelected)
        {
          switch (e.Fields[0].Name)
          {
            case "IOR850":
            case "Backscatter850":
            case "IOR1550":
            case "Backscatter1550":
            case "LaunchFiberLength":
            case "ReceiveFiberLength":
            case "MacrobendDetectionThreshold":
              multipleMeasurementSelected = true;
              break;
            default:
              multipleMeasurementSelected = false;
              break;
          }
        }

        if (multipleMeasurementSelected)
        {
          // Both paths go through the same static UpdateMeasurements. The only difference is the
          // progress dialog.
          UpdateMeasurementsWithActivityBar(e.Fields[0], measurementSelected);
        }
        else
        {
          UpdateMeasurements(e.Fields[0], measurementSelected);
        }

        // The recommendation prompt appears only when measurementType is "iOLM", so for other
        // types applyFiberRecommendations stays false.
        if (e.Fields[0].Name == "FiberSize")
        {
          string message =
            Resources.Message_ApplyFiberSize + "\n\n" + Resources.Message_ApplyFiberRecommendations;

          bool applyFiberRecommendations = false;

          if (measurementType == "iOLM")
          {
            MessageDialog dialog = new MessageDialog(SystemIcons.Information, Application.ProductName, message,
                                                     Resources.Yes, new[] { Resources.Yes, Resources.No });
            dialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

            if (dialog.SelectedButtonText.Equals(Resources.Yes))
            {
              applyFiberRecommendations = true;
            }
          }

          // True only when exactly one file with exactly one measurement is selected. In that case
          // the error dialog offers OK without "OK to all".
          bool onlySelectedFileSelected = false;

          if (ServiceRepository.FilesWindowServices.SelectedFiles.Count == 1 &&
            ServiceRepository.FilesWindowServices.SelectedFiles[0].Measurements.Count == 1)
          {
            onlySelectedFileSelected = true;
          }

          // Once the user picks "OK to all", later failures in the same loop are skipped without a
          // dialog.
          bool applyToAllMessageOnException = false;

          // Walks every measurement of every selected file, not only the selected measurements.
          // Only OlmMeasurment instances are changed.
          foreach (IMeasurement measurement in
            ServiceRepository.FilesWindowServices.SelectedFiles.SelectMany(otdrFile => otdrFile.Measurements))
          {
            try
            {
              var olmMeasurement = measurement as OlmMeasurment;
              if (olmMeasurement != null)
              {
                // Unlike the plain update, this overload also receives the recommendation choice
                // and the reader object cast to Umm.IMeasure. That cast gives null when the reader
                // is of another type.
                olmMeasurement.UpdateMeasurements(e.Fields[0], applyFiberRecommendations, olmMeasurement.MeasurementReaderObject as Umm.IMeasure);
              }
            }
            catch (Exception)
            {
              if (!applyToAllMessageOnException)
              {
                MessageDialog methodDialog;
                string fileName = string.Format(Resources.Message_ModifyFiberSizeError,
                                                Path.GetFileName(measurement.TestFile.FileName));
                if (!onlySelectedFileSelected)
                {
                  methodDialog = new MessageDialog(SystemIcons.Error, Application.ProductName, fileName,
                                                   Resources.Ok, new[] { Resources.Ok, Resources.OkToAll });
                }
                else
                {
                  methodDialog = new MessageDialog(SystemIcons.Error, Application.ProductName, fileName,
                                                   Resources.Ok, new[] { Resources.Ok });
                }
                methodDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                if (methodDialog.SelectedButtonText.Equals(Resources.OkToAll))
                {
                  applyToAllMessageOnException = true;
                }
              }
            }
          }
        }

        // Uses a fixed range of 0 to 100 in two steps, 50 after the graph update and 100 after the
        // pages update. The work runs in Shown so the dialog is visible while it runs. Closing
        // inside Shown ends ShowDialog, and only then can Dispose run.
        ActivityBar activityBar = new ActivityBar(Resources.ActivityBarMessage, 0, 100, ServiceRepository.MainformService)
        {
          IsCancelSupported = false,
          TopMost = false,
          ProgressBarStyle = Contracts.BaseProgressBarStyle.Continuous
        };

        activityBar.Shown += (s, args) =>
        {
          // DoEvents lets the freshly shown bar paint before the blocking calls start.
          Application.DoEvents();
          OlmBaseFileProcessing.GetOrderedMeasurements();
          ServiceRepository.HaViewControllerService.UpdateGraph(false);
          activityBar.Value = 50;
          activityBar.Update();
          Application.DoEvents();
          OlmFileProcessing.UpdatePages(true);
          activityBar.Value = 100;
          activityBar.Update();
          Application.DoEvents();
          activityBar.Close();
        };
        activityBar.ShowDialog(ServiceRepository.MainformService);
        activityBar.Dispose();
      }
      else
      {
        // Setting IsCancelled tells the grid to reject the edit, so the cell keeps its old value.
        MessageBox.Show(ServiceRepository.MainformService, Resources.Message_RawDataNotPresent, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        e.IsCancelled = true;
      }
    }

    /// <summary>
    /// The bar range equals the number of measurements. Work starts in Shown, and
    /// UpdateMeasurements closes the bar when it finishes, which returns control from ShowDialog.
    /// </summary>
    private void UpdateMeasurementsWithActivityBar(Field field, List<IMeasurement> measurements)
    {
      // Flushes pending paint and input before the modal bar appears.
      Application.DoEvents();

      ActivityBar activityBar = new ActivityBar(Resources.ActivityBarMessage, 0, measurements.Count, ServiceRepository.MainformService)
      {
        IsCancelSupported = false,
        TopMost = false,
        ProgressBarStyle = Contracts.BaseProgressBarStyle.Continuous
      };

      activityBar.Shown += (sender, args) =>
      {
        UpdateMeasurements(field, measurements, activityBar);
      };
      activityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
    }

    /// <summary>
    /// Only iOLM, IOLM Config and iOLM BDR measurements are changed and marked modified, but every
    /// measurement advances the bar. A measurement with empty MeasurementData is rebuilt and the
    /// field is not applied. A field with an empty DisplayValue is skipped. For example, four
    /// measurements move the bar through 1, 2, 3 and 4 before ForceFinish.
    /// </summary>
    internal static void UpdateMeasurements(Field field, List<IMeasurement> measurements, ActivityBar activityBar = null)
    {
      int progressbarValue = 0;
      foreach (IMeasurement measurement in measurements)
      {
        if (measurement.MeasurementType == "iOLM"
          || measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config
          || measurement.MeasurementType == "iOLM BDR")
        {
          measurement.TestFile.IsModified = true;
          if (measurement.MeasurementData.Count == 0)
          {
            measurement.BuildMeasurementData();
          }
          else if (field.DisplayValue != string.Empty)
          {
            measurement.UpdateMeasurements(field);
          }
        }

        // With no bar, the method is a plain synchronous update and nothing needs closing.
        if (activityBar == null) continue;

        Application.DoEvents();
        activityBar.Value = ++progressbarValue;
        activityBar.Update();
        Application.DoEvents();
      }

      if (activityBar == null) return;

      // ForceFinish and Close end the modal ShowDialog started by
      // UpdateMeasurementsWithActivityBar.
      activityBar.ForceFinish();
      activityBar.Close();
    }
    
    /// <summary>
    /// Returns true when no check is needed, which is when the list is null or no field names a
    /// raw-data setting. Three names must match exactly, while the two backscatter names match any
    /// field name that contains them. Only when a listed field is present is the file asked whether
    /// raw data exists.
    /// </summary>
    private static bool VerifyRawDataAvailable(List<Field> fields)
    {
      if (fields == null ||
        !fields.Any(field => field.Name.Equals("ReceiveFiberLength") ||
          field.Name.Equals("LaunchFiberLength") ||
          field.Name.Equals("MacrobendDetectionThreshold") ||
          field.Name.Contains("Backscatter1550") ||
          field.Name.Contains("Backscatter850")))
      {
        return true;
      }

      if (!OlmFileProcessing.IsRawDataPresentInFile(false))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// The steps run in a fixed order: button visibility, refill of the collections, new Groups
    /// wrappers, Add-button and read-only flags on the fields, then SetDataSource. The flags must
    /// be set before binding so the grid picks them up. The check box, the 2:N state and the
    /// disabled splitter cells come after binding because they depend on the bound grids.
    /// </summary>
    private void BuildSummaryInfo(List<IMeasurement> measurements)
    {
      SetTwoByNSplitterVisibleSettings();
      SetUnbalancedSplitterVisibleSettings();
      btnPulseEditor.Visible = SetPulseEditorVisibleSettings();
      this.btnFactorySettings.Enabled = SetFactorySettingsVisibleSetting();

      FillSummaryGroups(measurements, resultsGroupList,
                        testParameterGroupList, testSettingsGroupList, linkDefinitionList);

      resultsGroups = new Groups(Resources.Results, resultsGroupList);
      testParameterGroups = new Groups(Resources.TestParameters, testParameterGroupList);
      testSettingsGroups = new Groups(Resources.TestSettings, testSettingsGroupList);
      linkDefinitionGroups = new Groups(Resources.LinkDefinition, linkDefinitionList);

      bool iOLMMeasurementExists = false;
      bool iOLM_MultiModeMeasurementExists = false;
      // For IOLM Config with several groups, the wavelength Add button is removed from every group
      // when the measurements use different ports. For example, ports "Singlemode" and "Multimode"
      // give two distinct values, so IsAddButton becomes false. With one group, the button is
      // enabled unless the port is "Unspecified".
      if (measurementType == Resources.MeasurementTypeIOLM_Config)
      {
          List<string> portList = new List<string>();

          if (testParameterGroups.GroupsList.Count > 1)
          {
              foreach (var groupObj in testParameterGroups.GroupsList)
              {
                  if (groupObj.Fields["Port"] is OptionField port)
                  {
                      portList.Add(port.DisplayValue);
                  }
              }

              var portCount = portList.Distinct().Count();
              if (portCount > 1)
              {
                  foreach (var groupObj in testParameterGroups.GroupsList)
                  {
                      if (groupObj.Fields["Wavelength"] != null)
                      {
                          groupObj.Fields["Wavelength"].IsAddButton = false;
                      }
                  }
              }
          }
          else
          {
              // Looks up the single group by its name. This assumes the group is named "Test
              // Parameters" and carries Port and Wavelength fields.
              if (testParameterGroups.GroupsList["Test Parameters"].Fields["Port"] is OptionField port)
              {
                  var wavelength =
                    testParameterGroups.GroupsList["Test Parameters"].Fields["Wavelength"];
                  if (wavelength != null && port.Value.ToString() != "Unspecified")
                  {
                      wavelength.IsAddButton = true;
                  }
              }
          }
        
      }

      // Holds one entry per IOLM Config measurement: true for iCert measurements, false for
      // others.
      List<bool> iCertReadOnlyState = new List<bool>();

      foreach (IMeasurement measurement in measurements)
      {
        // GetFiberTypes is asked to treat the measurement as BDR when it is an OlmBdrMeasurement.
        // Each flag becomes true on the first measurement that qualifies.
        if (!iOLMMeasurementExists &&
          OtdrOlmConversionHelper.IsSingleMode(
            OtdrOlmBaseMeasurement.GetFiberTypes(measurement, measurement is OlmBdrMeasurement)))
        {
          iOLMMeasurementExists = true;
        }

        if (!iOLM_MultiModeMeasurementExists &&
          OlmFileProcessing.IsMultiMode(
            OtdrOlmBaseMeasurement.GetFiberTypes(measurement, measurement is OlmBdrMeasurement)))
        {
          iOLM_MultiModeMeasurementExists = true;
        }

        if (measurement.MeasurementType != CommonResources.MeasurementTypeIOLM_Config) continue;

        OlmMeasurment olmMeasurment = measurement as OlmMeasurment;

        if (olmMeasurment != null && olmMeasurment.IsIcertMeasurement)
        {
          iCertReadOnlyState.Add(true);
        }
        else
        {
          iCertReadOnlyState.Add(false);
        }
      }

      // FiberType is locked when the selection mixes singlemode and multimode measurements, or
      // when any IOLM Config measurement is not iCert. For example, the list [true, false] has 2
      // entries but only 1 true, so the field becomes read-only. A selection with no IOLM Config
      // measurements gives 0 against 0 and leaves this second test false.
      if ((iOLM_MultiModeMeasurementExists && iOLMMeasurementExists) ||
        iCertReadOnlyState.Count != iCertReadOnlyState.Count(a => a == true))
      {
        linkDefinitionGroups.GroupsList["Link Defintion"].Fields["FiberType"].IsReadOnly = true;
      }

      SetDataSource();

      SetAutomaticGroupingDistanceCheckbox(measurements);

      UpdateTwoByNSplitterCheckBoxSettings();

      SetSplitterStageDisabled();
    }

      /// <summary>
      /// Visibility is first set from whether an unbalanced-splitter measurement is selected. The
      /// placement step afterwards may hide or show the box again, depending on scrolling.
      /// </summary>
      private void SetAutomaticGroupingDistanceCheckbox(List<IMeasurement> measurements)
      {
          chkAutomaticGroupingDistance.CheckState = BuildAutomaticGroupingDistanceCheckState(measurements);
        
          chkAutomaticGroupingDistance.Visible = OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();

          SetAutomaticGroupingDistanceCheckboxLocation();
      }

      /// <summary>
      /// The grid height is split into MinimumRows + 1 equal bands. When all rows fit, the box sits
      /// below the last filled row: height 270 with 8 minimum rows gives bands of 30, so 5 rows
      /// place it at Top + 150 + 2. When rows overflow, the box is shown at the last band only when
      /// the view is scrolled to the bottom. For example, 10 rows with TopRow 3 gives 10 - 3 + 1 =
      /// 8, so it is shown. Otherwise it is hidden.
      /// </summary>
      private void SetAutomaticGroupingDistanceCheckboxLocation()
      {
        var totalRowCount = grdTestSettings.FilledRows;
        int minimumRowCount = grdTestSettings.MinimumRows;
        int topRow = grdTestSettings.TopRow;

        if (totalRowCount > minimumRowCount)
        {
          if (totalRowCount - topRow + 1 == minimumRowCount)
          {
            chkAutomaticGroupingDistance.Visible = true;
            chkAutomaticGroupingDistance.Top = grdTestSettings.Top +
              (int) (grdTestSettings.Height / (double) (minimumRowCount + 1) * (minimumRowCount)) + 2;
          }
          else
          {
            chkAutomaticGroupingDistance.Visible = false;
          }
        }
        else
        {
          chkAutomaticGroupingDistance.Top = grdTestSettings.Top +
            (int) (grdTestSettings.Height / (double) (minimumRowCount + 1) * (totalRowCount)) + 2;
        }
      }

      /// <summary>
      /// Combines the setting over every unbalanced-splitter measurement whose reader is an
      /// Olm.OlmMeasurement. When none qualify, GetValueOrDefault yields Unchecked, the enum's zero
      /// value.
      /// </summary>
      private static CheckState BuildAutomaticGroupingDistanceCheckState(List<IMeasurement> measurements)
      {
        CheckState? checkState = null;

        foreach (var measurement in measurements.Where(OlmFileProcessing.IsUnbalancedSplitterMeasurement))
        {
          var olmMeasurement = measurement.MeasurementReaderObject as Olm.OlmMeasurement;
          if (olmMeasurement != null)
          {
            checkState = GetAutomaticGroupingDistanceCheckState(olmMeasurement, checkState);
          }
        }

        return checkState.GetValueOrDefault();
      }

      /// <summary>
      /// A topology that is not DistributedTapTopology counts as Unchecked. Once the result is
      /// Indeterminate, it stays Indeterminate: a later Checked or Unchecked differs from it, so
      /// Indeterminate is returned again.
      /// </summary>
      private static CheckState GetAutomaticGroupingDistanceCheckState(OlmMeasurement olmMeasurement,
        CheckState? previousCheckState)
      {
        var checkState = CheckState.Unchecked;
        var topology = olmMeasurement?.Topology as DistributedTapTopology;
        if (topology != null)
        {
          checkState = topology.InternalEventsMergeWithinMaxDistance ? CheckState.Checked : CheckState.Unchecked;
        }

        if (!previousCheckState.HasValue)
        {
          return checkState;
        }

        if (previousCheckState.Value != checkState)
        {
          return CheckState.Indeterminate;
        }

        return checkState;
      }

      /// <summary>
      /// Enables the factory reset unless some selected measurement is "iOLM BDR". An empty
      /// selection enables it, because All over an empty list is true.
      /// </summary>
      private static bool SetFactorySettingsVisibleSetting()
      {
        return ServiceRepository.MeasurementWindowServices.SelectedMeasurements.All(measurement => !measurement.MeasurementType.Equals("iOLM BDR"));
      }

    /// <summary>
    /// Shown only when at most one measurement is selected and every selected measurement is IOLM
    /// Config. An empty selection passes both tests.
    /// </summary>
    private static bool SetPulseEditorVisibleSettings()
    {
        if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1) return false;

        return ServiceRepository.MeasurementWindowServices.SelectedMeasurements.All(measurement => measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config);
    }

    /// <summary>
    /// GetVisibleSetting hides the control when the current splitter type equals the type passed
    /// in. So the 2:N box disappears for the unbalanced type, and the unbalanced button disappears
    /// for the standard type.
    /// </summary>
    private void SetTwoByNSplitterVisibleSettings()
    {        
      var show2kNSplitter = GetVisibleSetting(CommonResources.UnbalancedSplitterType);
      this.chk2NSplitter.Visible = show2kNSplitter;
      this.chk2NSplitter.Enabled = show2kNSplitter;
    }
    private void SetUnbalancedSplitterVisibleSettings()
    {
      var showUnbalancedSplitter = GetVisibleSetting(CommonResources.StandardSplitterType);
      this.btnUnbalancedSplitter.Visible = showUnbalancedSplitter;
       this.btnUnbalancedSplitter.Enabled = showUnbalancedSplitter;
    }

    /// <summary>
    /// Visible only when exactly one IOLM Config measurement is selected and its "SplitterType"
    /// differs from the given type. More than one selected returns false before index 0 is read. An
    /// empty selection makes index 0 throw.
    /// </summary>
    private bool GetVisibleSetting(string splitterType)
    {
      bool visible = true;

      if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
      {
        visible = false;
      }
      else if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0].MeasurementType !=
        Resources.MeasurementTypeIOLM_Config)
      {
        visible = false;
      }
      else if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0].MeasurementData[Resources.Summary]
      .GroupsList["Link Defintion"].Fields["SplitterType"].Value.ToString() ==
        splitterType)
      {
        visible = false;
      }

      return visible;
    }

    /// <summary>
    /// Considers only IOLM Config measurements. When more than one is selected and their
    /// SplitterType values differ, cells in rows 5 to LINK_DEFINITION_ROW_COUNT of column 3 are
    /// disabled. This runs after SetDataSource, because that binding would otherwise replace the
    /// cell state.
    /// </summary>
    private void SetSplitterStageDisabled()
    {
      var selectedMeasurements =
          ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Where(
              m => m.MeasurementType == Resources.MeasurementTypeIOLM_Config).ToList();

      if (selectedMeasurements.Count > 1)
      {
        bool differentSelected = false;

        string firstValue =
            selectedMeasurements[0].MeasurementData[Resources.Summary].GroupsList["Link Defintion"].Fields[
                "SplitterType"].Value.ToString();
        
        foreach (var measurement in selectedMeasurements)
        {
          var value =
              measurement.MeasurementData[Resources.Summary].GroupsList["Link Defintion"].Fields[
                  "SplitterType"].Value.ToString();

          if (firstValue != value)
          {
            differentSelected = true;
            break;
          }
        }

        if (differentSelected)
        {
            GridCellRange[] range = { new GridCellRange(5, 3, LINK_DEFINITION_ROW_COUNT, 3) };
          grdLinkDefinition.SetCellDisabled(range);
        }
      }
    }

    /// <summary>
    /// The state becomes true or false only if every "IsTwoByNSplitter" value seen agrees. The scan
    /// stops as soon as the state is null after a measurement, whether from a disagreement or
    /// because the first measurement had no Summary data or no such field. Any null state shows as
    /// Indeterminate. Each Value must hold a bool for the cast.
    /// </summary>
    private void UpdateTwoByNSplitterCheckBoxSettings()
    {
      bool? checkState = null;
        foreach (var selectedMeasurements in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
      {
        
            if (selectedMeasurements.MeasurementData[Resources.Summary] != null)
            {
              foreach (bool measurementCheckState in 
                selectedMeasurements.MeasurementData[Resources.Summary].GroupsList["AdditionalContent"].Fields.Where(
                    field => field.Name == "IsTwoByNSplitter")
                    .Select(field => (bool)field.Value))
              {
                  if (checkState == null)
                  {
                    checkState = measurementCheckState;
                  }
                  else if(measurementCheckState != checkState.Value)
                  {
                    checkState = null;
                    break;
                  }
              }
          }

            if (checkState == null)
            {
                break;
      }
        }

      // The handler is removed while the state is set from code, so this refresh is not written
      // back to the measurements as a user change and the page is not rebuilt again.
      this.chk2NSplitter.CheckedChanged -= this.chk2nSplitter_CheckedChanged;
      if (checkState != null)
      {
        this.chk2NSplitter.CheckState = checkState.Value ? CheckState.Checked : CheckState.Unchecked;
      }
      else
      {
        this.chk2NSplitter.CheckState = CheckState.Indeterminate;
      }
      this.chk2NSplitter.CheckedChanged += this.chk2nSplitter_CheckedChanged;

    }

    /// <summary>
    /// Results groups come from OlmBaseFileProcessing.SelectedOlmMeasurements, while the other
    /// three come from the list passed in, so the two sources can differ in count. A measurement
    /// without MeasurementData or without a Summary entry adds nothing.
    /// </summary>
    private static void FillSummaryGroups(List<IMeasurement> measurements,
      GroupCollection resultsGroupList,
      GroupCollection testParameterGroupList,
      GroupCollection testSettingsGroupList,
      GroupCollection linkDefinitionGroupList)
    {
      foreach (IMeasurement measurement in OlmBaseFileProcessing.SelectedOlmMeasurements)
      {
        if (measurement.MeasurementData != null && measurement.MeasurementData[Resources.Summary] != null)
        {
          resultsGroupList.Add(measurement.MeasurementData[Resources.Summary].GroupsList["Results"]);
        }
      }

      foreach (IMeasurement measurement in measurements)
      {
        if (measurement.MeasurementData == null || measurement.MeasurementData[Resources.Summary] == null) continue;
        testParameterGroupList.Add(measurement.MeasurementData[Resources.Summary].GroupsList["Test Parameters"]);
        testSettingsGroupList.Add(measurement.MeasurementData[Resources.Summary].GroupsList["Test Settings"]);

        Group linkDefinition = measurement.MeasurementData[Resources.Summary].GroupsList["Link Defintion"];
        linkDefinitionGroupList.Add(linkDefinition);
      }
    }

    /// <summary>
    /// Rebinds all four grids to the fresh wrappers. Results uses 7 rows and the others 8, with the
    /// last argument true for results. The extra column widths are applied only for IOLM Config,
    /// and for test parameters they go to column 0, unlike the initial setup.
    /// </summary>
    private void SetDataSource()
    {
      bool makeReadOnlyIfLiteReporter = OlmSummaryTabPage.makeReadOnlyIfLiteReporter();
      grdResults.SetData(resultsGroups, 7, false, true);

      grdTestParameter.SetData(testParameterGroups, 7, makeReadOnlyIfLiteReporter);

      grdTestSettings.SetData(testSettingsGroups, 8, makeReadOnlyIfLiteReporter);

      grdLinkDefinition.SetData(linkDefinitionGroups, 8, makeReadOnlyIfLiteReporter);

      SetLinkDefinitionColumnWidth();
      if (measurementType != Resources.MeasurementTypeIOLM_Config)
        return;

      grdResults.SetColumnWidth(0, grdResults.Width / 2);
      grdTestParameter.SetColumnWidth(0, (grdTestParameter.Width + 30) / 2);
    }

    /// <summary>
    /// iOLM and IOLM Config measurements accept any link field, while iOLM BDR accepts only the
    /// four fiber and count fields. A SplitterType change rebuilds the test settings grid and the
    /// splitter buttons. Structural fields reorder measurements, update pages and the graph, while
    /// any other field only marks the thresholds tab stale. These refreshes run once per matching
    /// measurement, and the link grid is rebuilt once after the loop.
    /// </summary>
    private void grdLinkDefinition_FieldEdited(object sender, UpdatedFieldsEventArgs e)
    {
      foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
      {
        if (measurement.MeasurementType == "iOLM" ||
          measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config ||
          (measurement.MeasurementType == "iOLM BDR" &&
            (e.Fields[0].Name == "FiberType" ||
            e.Fields[0].Name == "NumberOfConnections" ||
            e.Fields[0].Name == "NumberOfSplice" ||
            e.Fields[0].Name == "NumberOfCustom")))
        {
          measurement.TestFile.IsModified = true;
          if (measurement.MeasurementData.Count == 0)
          {
            measurement.BuildMeasurementData();
          }
          else
          {
            if (e.Fields[0].DisplayValue != string.Empty)
            {
              measurement.UpdateMeasurements(e.Fields[0]);
            }

            if (e.Fields[0].Name == "SplitterType")
            {
              // Choosing the unbalanced type first removes the unbalanced custom splitters from
              // the reader object, then sends a "Custom Element" field so the measurement data
              // follows.
              if (e.Fields[0].DisplayValue.Equals(CommonResources.UnbalancedSplitterType))
              {
                DeleteCustomUnbalancedSplitter(measurement);
                measurement.UpdateMeasurements(new Field("Custom Element", "Custom Element"));
              }
              UpdateTestSettingGrid();
              SetTwoByNSplitterVisibleSettings();
              SetUnbalancedSplitterVisibleSettings();
              this.btnFactorySettings.Enabled = SetFactorySettingsVisibleSetting();
            }

            if (e.Fields[0].Name == "FiberType" ||
                e.Fields[0].Name == "NumberOfConnections" ||
                e.Fields[0].Name == "NumberOfSplice" ||
                e.Fields[0].Name == "NumberOfCustom")
            {
              OlmBaseFileProcessing.GetOrderedMeasurements();
              ServiceRepository.GetService<PlugServices>();
              OlmFileProcessing.UpdatePages(true);
              // Asks the manager for the element and section tab. If one is returned, its flag is
              // set so it reloads before it is next shown.
              ElementAndSectionTabPage elementAndSectionTabPage
                = ElementAndSectionTabManager.GetInstance()
                    .CreateTabPage();
              if (elementAndSectionTabPage != null)
                elementAndSectionTabPage.IsUpdateRequired = true;
              ServiceRepository.HaViewControllerService.UpdateGraph(false);
            }
            else
            {
              var thresholdsTabPage =
                (OLMPlug.Classes.UI.Pages.ThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OLM ThresholdTabPage");
              if (thresholdsTabPage != null)
              {
                thresholdsTabPage.IsUpdateRequired = true;
              }
            }
            // Refreshes the file and measurement windows so their displayed values and modified
            // state follow the edit.
            ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(ServiceRepository.FilesWindowServices.SelectedFiles);
            ServiceRepository.MeasurementWindowServices.UpdateMeasurementWindowInfo(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, null);
          }
        }
      }
      UpdateLinkDefinitionGrid();
    }

      /// <summary>
      /// ToList copies the elements before the deferred Where runs, so removing from the original
      /// CustomElements during the loop does not break enumeration. The casts require the reader to
      /// be an Olm.OlmMeasurement and throw otherwise.
      /// </summary>
      private static void DeleteCustomUnbalancedSplitter(IMeasurement measurement)
      {
        var customSplitters = ((Olm.OlmMeasurement) measurement.MeasurementReaderObject).CustomElements.ToList()
          .Where(customElement => customElement.Type.Equals(LinkElementType.UnbalancedSplitter));
        foreach (var customSplitter in customSplitters)
        {
          ((Olm.OlmMeasurement) measurement.MeasurementReaderObject).CustomElements.Remove(customSplitter);
        }
      }

    /// <summary>
    /// Rebuilds only the link definition binding from the current selection, using the same Summary
    /// lookup that FillSummaryGroups uses. Measurements without data are skipped.
    /// </summary>
    private void UpdateLinkDefinitionGrid()
    {
      var measurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
      linkDefinitionList.Clear();
      foreach (IMeasurement measurement in measurements)
      {
        if (measurement.MeasurementData != null && measurement.MeasurementData[Resources.Summary] != null)
        {
          linkDefinitionList.Add(measurement.MeasurementData[Resources.Summary].GroupsList["Link Defintion"]);
        }
      }
      linkDefinitionGroups = new Groups(Resources.LinkDefinition, linkDefinitionList);
      bool makeReadOnlyIfLiteReporter = OlmSummaryTabPage.makeReadOnlyIfLiteReporter();
      grdLinkDefinition.SetData(linkDefinitionGroups, 8, makeReadOnlyIfLiteReporter);
      SetLinkDefinitionColumnWidth();
    }

    /// <summary>
    /// Rebuilds only the test settings binding. The check box is then placed again because the
    /// number of filled rows may have changed.
    /// </summary>
    private void UpdateTestSettingGrid()
    {
      var measurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
      testSettingsGroupList.Clear();
      foreach (IMeasurement measurement in measurements)
      {
        if (measurement.MeasurementData != null && measurement.MeasurementData[Resources.Summary] != null)
        {
          testSettingsGroupList.Add(measurement.MeasurementData[Resources.Summary].GroupsList["Test Settings"]);
        }
      }

      testSettingsGroups = new Groups(Resources.TestSettings, testSettingsGroupList);
      grdTestSettings.SetData(testSettingsGroups, 8, makeReadOnlyIfLiteReporter());

      SetAutomaticGroupingDistanceCheckbox(measurements);
    }

    /// <summary>
    /// Connected to the test parameter grid's cell button. Every branch of the loop breaks at the
    /// first measurement whose reader is an Olm.OlmMeasurement, so only its wavelengths and flags
    /// count. Wavelengths in metres become nanometres rounded to 3 decimals. A live-fiber
    /// measurement with any wavelength from 1310 to 1610 nm sets the both-trunk case, and live
    /// without such a wavelength sets the live-only case.
    /// </summary>
    private void grdTestSettings_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      List<double> wavelengthsSelected = new List<double>();
      bool fiberTrunk_SM = false;
      bool fiberTrunk_SM_LIVE = false;
      bool fiberTrunk_BOTH = false;
      bool selectWavelengthValue = true;
      List<IMeasurement> measurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;

      foreach (var measurment in measurements)
      {
        Olm.OlmMeasurement olmMeasurement = measurment.MeasurementReaderObject as Olm.OlmMeasurement;
        if (olmMeasurement != null)
        {
          wavelengthsSelected.AddRange(olmMeasurement.WavelengthsUsed.Select(wavelength => Math.Round((wavelength) * Math.Pow(10, 9), 3)));
          selectWavelengthValue = fiberTrunk_SM = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(olmMeasurement.WavelengthsUsed[0]);

          if (!olmMeasurement.LiveFiberTesting)
          {
            break;
          }

          if (olmMeasurement.WavelengthsUsed.Any(w => w >= 1.31E-06 && w <= 1.61E-06))
          {
            fiberTrunk_BOTH = true;
            break;
          }

          fiberTrunk_SM_LIVE = true;
          selectWavelengthValue = false;
          break;
        }
      }

      var globalWavelength = new List<string>();

      // A multimode first wavelength offers only 850 and 1300. A singlemode one offers 1625 and
      // 1650 for live or both, then the saved singlemode defaults unless it is live only, then the
      // measurement's own values. For example, live only with [1650] gives 1625 and 1650.
      if (!fiberTrunk_SM)
      {
        globalWavelength.Add(850.ToString());
        globalWavelength.Add(1300.ToString());
      }
      else
      {
        if (fiberTrunk_SM_LIVE || fiberTrunk_BOTH)
        {
          globalWavelength.Add(1625.ToString());
          globalWavelength.Add(1650.ToString());
        }
        if (!fiberTrunk_SM_LIVE)
        {
          foreach (var item in Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.DefaultSMWavelengths)
          {
            if (!globalWavelength.Contains(item)) globalWavelength.Add(item);
          }
        }

        foreach (var item in wavelengthsSelected)
        {
          var value = item.ToString(CultureInfo.InvariantCulture);
          if (!globalWavelength.Contains(value))
          {
            globalWavelength.Add(value);
            if (value != 850.ToString() &&
                value != 1300.ToString() &&
                value != 1625.ToString() &&
                value != 1650.ToString())
            {
              // Each new value other than the four fixed ones is also added to the saved
              // singlemode defaults, so it is offered again next time.
              Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.DefaultSMWavelengths.Add(value);
            }
          }
        }
      }

      // Sorted as strings, so "1300" comes before "850" because the first digits are compared.
      globalWavelength.Sort();

      var predefinedWavelengths = new List<double>
                    {
                      1310,
                      1550,
                      1625,
                      1650
                    };
      var wavelengthDialog = new JobValidatorSortedListDialog(CommonResources.WavelengthSelection, wavelengthsSelected,
        selectWavelengthValue, globalWavelength, predefinedWavelengths, fiberTrunk_BOTH);
      // For singlemode the dialog is limited to 1310 to 1650. At most 3 wavelengths may be chosen,
      // or 4 in the both-trunk case, and only then may 1625 and 1650 be picked together.
      if (fiberTrunk_SM)
      {
        wavelengthDialog.AllowSingleModeMultiModeWavelengthDeletion = true;
        wavelengthDialog.MinimumWavelength = 1310;
        wavelengthDialog.MaximumWavelength = 1650;
        if(fiberTrunk_BOTH)
          wavelengthDialog.AllowedMultipleSelections =
            new List<double>()
              {1625, 1650};
        wavelengthDialog.MaxAllowedSelection = fiberTrunk_BOTH ? 4 : 3;
      }
      if (wavelengthDialog.ShowDialog(this) == DialogResult.OK)
      {
        if (fiberTrunk_SM)
        {
          // The saved defaults are replaced by the dialog's list without 1625 and 1650, which are
          // always added separately when needed.
          Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.DefaultSMWavelengths = new StringCollection();

          foreach (var item in wavelengthDialog.WavelengthsList)
          {
              if (item != 1625.ToString() && item != 1650.ToString())
            {
              Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.DefaultSMWavelengths.Add(item);
            }
          }
        }

        bool resetSorPulse = false;

        foreach (var measurement in measurements)
        {
          var measurementFile = measurement.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement;
          if (measurementFile != null)
          {
            // Nanometres go back to metres, so 1310 becomes 1310e-9. SequenceEqual depends on
            // order, so the same set in a different order still counts as a change.
            double[] wavelengthArray = (from item in wavelengthDialog.SelectedWavelengths.Distinct()
                                        select item * Math.Pow(10, -9)).ToArray();

            if (!measurementFile.WavelengthsUsed.SequenceEqual(wavelengthArray))
            {
              resetSorPulse = true;
              measurementFile.WavelengthsUsed = wavelengthArray.ToArray();
              // Runs before BuildMeasurementData so custom pulses that no longer match the new
              // wavelengths are reset first.
              DisplaySorPulseResetMessageOnWavelengthChange();
              measurement.BuildMeasurementData();
              measurement.TestFile.IsModified = true;
            }
          }
        }
        if (resetSorPulse)
        {
            var thresholdsTabPage =
                  (OLMPlug.Classes.UI.Pages.ThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OLM ThresholdTabPage");
            if (thresholdsTabPage != null)
            {
                thresholdsTabPage.IsUpdateRequired = true;
            }
        }
          // Refreshes after any OK, even when no wavelength changed. Cancel leaves the page as it
          // was.
          UpdateTabPage(measurements);
      }
      wavelengthDialog.Dispose();
    }

      /// <summary>
      /// Reads the wavelengths in use from the port. If none are found, nothing happens. If any
      /// custom pulse wavelength is not among them, the user is told and the table is reduced to
      /// its first pulse with a NaN wavelength.
      /// </summary>
      private void DisplaySorPulseResetMessageOnWavelengthChange()
      {
          var customSorPulseCollection = GetCustomSorPulseCollection();
          var usedWavelength = OlmFileProcessing.GetWavelengthsUsedInPort();
          var CustomSorWavelength = OlmFileProcessing.GetWavelengthList(GetCustomSorPulseCollection());

          if (usedWavelength.Count <= 0)
              return;

          if (CustomSorWavelength.Except(usedWavelength).Count() > 0)
          {
              SorPulseSetToDefaultMessage();
              customSorPulseCollection = UpdateCustomSorPulseCollection(customSorPulseCollection);
              SetCustomSorPulseCollection(customSorPulseCollection);
          }
      }

      #region ITabPage Members

    /// <summary>
    /// Browsable(false) hides the property from designer property grids. The value 1 places Summary
    /// in the tab order.
    /// </summary>
    [Browsable(false)]
    public int TabPagePosition
    {
      get
      {
        return 1;
      }
    }

    #endregion

    #endregion

    protected override CreateParams CreateParams
    {
      get
      {
        // WS_EX_COMPOSITED makes Windows paint the page and all its children double-buffered,
        // which reduces flicker when the grids and the overlaid check box repaint.
        const int WS_EX_COMPOSITED = 0x2000000;

        var param = base.CreateParams;
        param.ExStyle = param.ExStyle | WS_EX_COMPOSITED;

        return param;
      }
    }

    /// <summary>
    /// Setting "Save reduced iOLM data" to Yes first shows a warning. The field is then applied
    /// only to IOLM Config measurements. A Port change also checks the custom pulses against the
    /// new port and the used wavelengths. The thresholds tab is rebuilt at once here, not just
    /// flagged.
    /// </summary>
    private void grdTestParameter_FieldEdited(object sender, UpdatedFieldsEventArgs e)
    {
        var measurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;

        Field field = e.Fields[0];
        if (field.Name == "Save reduced iOLM data" && field.Value.ToString() == Resources.Yes)
        {   
            MessageBox.Show(Resources.SaveRawDataMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        foreach (IMeasurement measurement in measurements)
      {
          if (measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config)
          {
              measurement.UpdateMeasurements(field);
          }
      }

      if (field.Name == "Port")
      {
        DisplaySorPulseResetMessage();
        DisplaySorPulseResetMessageOnWavelengthChange();
      }
        
      UpdateTabPage(measurements);

      var thresholdsTabPage =
        (OLMPlug.Classes.UI.Pages.ThresholdsTabPage)ServiceRepository.ResultWindowServices.GetTabPage("OLM ThresholdTabPage");

      if (thresholdsTabPage != null)
      {
        thresholdsTabPage.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
        thresholdsTabPage.IsUpdateRequired = true;
      }
    }

    /// <summary>
    /// When the first pulse's wavelength class conflicts with the selected port, the table is
    /// reduced to that pulse with a NaN wavelength. This path shows no message; only the
    /// wavelength-change check calls SorPulseSetToDefaultMessage.
    /// </summary>
    private void DisplaySorPulseResetMessage()
    {
      var customSorPulseCollection = GetCustomSorPulseCollection();

      if (IsPortAndWavelengthMatch(GetSelectedPort(), OlmFileProcessing.GetWavelengthUsed(customSorPulseCollection)))
      {
        customSorPulseCollection = UpdateCustomSorPulseCollection(customSorPulseCollection);
        SetCustomSorPulseCollection(customSorPulseCollection);
      }
    }

      /// <summary>
      /// Keeps only the first pulse and sets its wavelength to NaN. The collection must hold at
      /// least one pulse.
      /// </summary>
      private Olm.CustomSorPulseCollection UpdateCustomSorPulseCollection(Olm.CustomSorPulseCollection customSorPulseCollection)
      {
        var sorPulse = customSorPulseCollection[0];
        sorPulse.Wavelength = double.NaN;
        customSorPulseCollection = new CustomSorPulseCollection { sorPulse };
        return customSorPulseCollection;
      }

    private void SorPulseSetToDefaultMessage()
    {
      MessageBox.Show(CommonResources.ResetPulsesMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// When the port differs from the saved one, it is saved and SORSeletedPort is cleared. The
    /// dialog edits the existing pulses or starts empty. Only OK stores a result: the pulses are
    /// copied into a new collection and written to the first selected measurement.
    /// </summary>
    private void btnPulseEditor_Click(object sender, EventArgs e)
    {
      if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
      {
        return;
      }

      var customSorPulseCollection = GetCustomSorPulseCollection();
        
      string port = GetSelectedPort();
      if (port != Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.SelectedPort)
      {
        Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.SelectedPort = port;
        Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.SORSeletedPort = string.Empty;
      }

      using (AddCustomPulseForm customSorPulseEdit = (customSorPulseCollection != null && customSorPulseCollection.Count > 0)
               ? new AddCustomPulseForm(customSorPulseCollection, port)
               : new AddCustomPulseForm(port))
      {
        customSorPulseEdit.ShowDialog();

        if (customSorPulseEdit.DialogResult != DialogResult.OK)
        {
          return;
        }

        customSorPulseCollection = new CustomSorPulseCollection();
        if (customSorPulseEdit.CustomSorPulseCollection != null)
        {
          foreach (CustomSorPulse customSorPulse in customSorPulseEdit.CustomSorPulseCollection)
          {
            customSorPulseCollection.Add(customSorPulse);
          }
        }

        SetCustomSorPulseCollection(customSorPulseCollection);
      }
    }

      /// <summary>
      /// Because &amp;&amp; binds tighter than ||, this returns true for a singlemode or SM Live
      /// port with the multimode wavelength, or a Multimode port with the singlemode wavelength. A
      /// true result therefore means a conflict; for example, "Multimode" with WavelengthSM returns
      /// true, and "Unspecified" always returns false.
      /// </summary>
      private bool IsPortAndWavelengthMatch(string port, string wavelengthInPulse)
      {
          if ((port.Equals("Singlemode") ||
               port.Equals("SM Live") ||
               port.Equals("Singlemode + SM Live")) &&
              wavelengthInPulse.Equals(CommonResources.WavelengthMM) ||
              port.Equals("Multimode") &&
              wavelengthInPulse.Equals(CommonResources.WavelengthSM))
          {
              return true;
          }

          return false;
      }

      /// <summary>
      /// Derived from the first selected measurement. A singlemode first wavelength gives
      /// "Singlemode" unless the test is live: live with any wavelength from 1.31 to 1.61 µm gives
      /// "Singlemode + SM Live", so [1.55e-6, 1.65e-6] qualifies, while [1.65e-6] alone gives "SM
      /// Live". Any other first wavelength gives "Multimode", and no wavelengths give
      /// "Unspecified".
      /// </summary>
      private string GetSelectedPort()
      {
        var olmMeasurement = (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.FirstOrDefault())?.MeasurementReaderObject as Olm.OlmMeasurement;
        string port = "Unspecified";

        if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length > 0)
          {
              if (Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(olmMeasurement.WavelengthsUsed[0]))
              {
               
                  if (olmMeasurement.LiveFiberTesting)
                  {
                      var liveWavelenghtExists = olmMeasurement.WavelengthsUsed.Any(w => w >= 1.31e-6 && w <= 1.61e-6);
                      if (liveWavelenghtExists)
                      {
                          port = "Singlemode + SM Live";
                      }
                      else
                      {
                          port = "SM Live";
                      }
                  }
                  else
                  {
                      port = "Singlemode";
                  }
              }
              else
              {
                  port = "Multimode";
              }
          }
          return port;
      }

      /// <summary>
      /// Replaces the pulse table on the first selected measurement only. ForceSorPulses is true
      /// only when more than one pulse is stored, so one pulse gives false. Any exception is shown
      /// in a message box and not rethrown.
      /// </summary>
      private static void SetCustomSorPulseCollection(CustomSorPulseCollection customSorPulseCollection)
    {
        try
        {
            var olmMeasurement = (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.FirstOrDefault())?.MeasurementReaderObject as Olm.OlmMeasurement;
            if (olmMeasurement != null)
            {
                if (olmMeasurement.CustomSorPulseTable == null)
                    olmMeasurement.CustomSorPulseTable = new CustomSorPulseCollection();
                olmMeasurement.CustomSorPulseTable = customSorPulseCollection;
                olmMeasurement.ForceSorPulses = customSorPulseCollection.Count > 1;
            }

            (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.FirstOrDefault()).TestFile.IsModified = true;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Copies the first selected measurement's pulses into a new collection. Returns null when
    /// nothing is selected, the reader is not an Olm.OlmMeasurement, the table is empty, or an
    /// exception is shown, so callers must handle null.
    /// </summary>
    private static CustomSorPulseCollection GetCustomSorPulseCollection()
    {
      Ralsanex.Olm.CustomSorPulseCollection customSorPulseCollection = null;
      try
      {
        var olmMeasurement = (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.FirstOrDefault())?.MeasurementReaderObject as Olm.OlmMeasurement;
        if (olmMeasurement != null && olmMeasurement.CustomSorPulseTable != null &&
          olmMeasurement.CustomSorPulseTable.Count > 0)
        {
          foreach (CustomSorPulse customPulse in olmMeasurement.CustomSorPulseTable)
          {
            if (customSorPulseCollection == null)
            {
              customSorPulseCollection = new CustomSorPulseCollection();
            }
            customSorPulseCollection.Add(customPulse);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return customSorPulseCollection;
    }

    private void btnFactorySettings_Click(object sender, EventArgs e)
    {
      if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
      {
        return;
      }

      string message = Resources.Message_RevertToFactoryValues;

      // Files without raw data get the alternative confirmation text. The reset runs only after
      // the user answers Yes.
      if (!OlmFileProcessing.IsRawDataPresentInFile(false))
      {
        message = Resources.Message_RevertToFactoryValuesForReducedDataFiles;
      }

      if (MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        ResetToDefaultFactoryValues();
      }
    }

    /// <summary>
    /// Sends a "RevertFactorySettings" field with an empty value straight to each measurement,
    /// which bypasses the empty-value filter in UpdateMeasurements. The bar's maximum uses the
    /// count taken before the dialog opens. Graph and pages are refreshed once after the loop, and
    /// Close ends the modal ShowDialog.
    /// </summary>
    private static void ResetToDefaultFactoryValues()
    {
      var measurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
      ActivityBar activityBar = new ActivityBar(Resources.ActivityBarMessage, 0, measurements.Count, ServiceRepository.MainformService)
      {
        IsCancelSupported = false,
        TopMost = false,
        ProgressBarStyle = Contracts.BaseProgressBarStyle.Continuous
      };

      activityBar.Shown += (sender, args) =>
      {
        int progressbarValue = 0;
        Application.DoEvents();
        foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
        {          
          Field field = new Field("RevertFactorySettings", string.Empty);
          measurement.UpdateMeasurements(field);
          Application.DoEvents();
          activityBar.Value = ++progressbarValue;
          activityBar.Update();
          Application.DoEvents();
        }
        ServiceRepository.HaViewControllerService.UpdateGraph(false);
        OlmFileProcessing.UpdatePages(true);
        activityBar.ForceFinish();
        activityBar.Close();
      };
      activityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
    }

  }
}
