/*
 * Shows the minimum and maximum power thresholds of the selected optical power measurements in a
 * grid, and writes the user's grid edits back into each measurement's reader object. UpdateTabPage
 * calls InitFttxThresholdTabPage, which picks a view from the measurement type and then fills the
 * grid with clones of every measurement's threshold items. A grid edit raises
 * ThresholdItemChanged, whose handler routes to one of several updaters that mutate the
 * measurement data. RefreshGrid then marks the measurements modified, refreshes the other windows
 * and rebuilds the page. The pmConfig and onlyPpm flags and lblPpm.Text, set by the SetPageViewFor
 * methods, are what the handler routes on, so a view must be chosen before any edit arrives.
 */
namespace Ralsanex.FastReporter.PPMPlug350
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;
  using System.Linq;
  using System.Windows.Forms;
  using Classes;
  using Common.Properties;
  using Common.UI.Controls;
  using TrialStateMessageBox = Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
  using ContractLayer;
  using ContractLayer.Enums;
  using ContractLayer.Interfaces;
  using Kernos;
  using Kernos.Optical;
  using Kernos.Threshold;
  using Ralsanex.FastReporter.Olts.OPM;
  using Ralsanex.Optical.PX1OpmConverter.PX1;
  using Olts;
  using OPM;
  using PPM1;
  using ProductManagement;
  using Properties;
  using Px;
  using Umm;
  using Convert = System.Convert;
  using OpmResult = Com.Dorlerex.Models.Opm.OpmResult;
  using OpmThresholds = Ralsanex.Optical.PX1OpmConverter.PX1.OpmThresholds;
  using OpticalMeasurement = Com.Dorlerex.Models.Core.OpticalMeasurement;
  using Threshold = Ralsanex.Optical.PX1OpmConverter.PX1.Threshold;
  using Unit = Ralsanex.Kernos.Unit;

  /// <summary>
  /// OPM threshold tab page class.
  /// </summary>
  internal sealed class OlmPpmThresholdTabPage : TabPage, ITabPage
  {
    #region Fields

    /// <summary>
    /// Its Text is both the visible caption and the key the change handler compares against
    /// Resources.Power_MF and Resources.Power to pick an updater.
    /// </summary>
    private Label lblPpm;
    /// <summary>
    /// Receives clones of all threshold items of the selected measurements; it is rebuilt from
    /// scratch on every BuildThresholdInfo call.
    /// </summary>
    private readonly ThresholdItemCollection originalPpmThresholdItemList = new ThresholdItemCollection();
    private static readonly Dictionary<string, ThresholdItemCollection> OpmPpmOriginalThresholdItemCollection = new Dictionary<string, ThresholdItemCollection>();
    /// <summary>
    /// Holds the measurements from the last non-empty InitFttxThresholdTabPage call; the edit
    /// handlers loop over this copy, not over the live service selection.
    /// </summary>
    private readonly List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
    private Label fibersNotEvaluatedValue;
    /// <summary>
    /// Row name of the maximum-power item; the updaters compare against Resource.MaximumPower,
    /// which this value is taken from.
    /// </summary>
    private readonly string maxPower = Resource.MaximumPower;
    private Button btnSelect;
    /// <summary>
    /// Static, so every instance and the static helpers share one grid; each constructor call
    /// replaces it through InitializeComponent.
    /// </summary>
    private static ThresholdGrid grdPpmThresholds;
    private static TableLayoutPanel tabLayoutPanel;
    private GroupBox fibersNotEvaluatedGroupBox;
    /// <summary>
    /// Set to true only by SetPageViewForPpm.
    /// </summary>
    private bool onlyPpm;
    /// <summary>
    /// When true, every grid edit goes to PmConfigThresholds and no other updater runs.
    /// </summary>
    private bool pmConfig;
    /// <summary>
    /// Static working list of the current threshold items; the grid always receives a clone of it,
    /// never the list itself.
    /// </summary>
    private static ThresholdItemCollection measurementThresholdsList = new ThresholdItemCollection();

    private Dictionary<double?, ThresholdPowerUnit> unitPool = new Dictionary<double?, ThresholdPowerUnit>();
    /// <summary>
    /// These three services are resolved once in the constructor and reused for refreshing the
    /// measurement, file and result windows after an edit.
    /// </summary>
    private readonly IMeasurementWindowServices measurementWindowServices;
    private readonly IFileWindowServices fileWindowServices;
    private readonly IResultWindowServices resultWindowServices;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Gets the tab page identifier.
    /// </summary>
    public string TabPageId
    {
      get
      {
        return "OLMPPMThresholds";
      }
    }

    /// <summary>
    /// Gets the tab page position.
    /// </summary>
    public int TabPagePosition
    {
      get
      {
        return 1;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the tab page needs an update.
    /// </summary>
    public bool IsUpdateRequired { get; set; } = true;

    /// <summary>
    /// Gets or sets the tool tip.
    /// </summary>
    public ToolTip ToolTip { get; set; }

    /// <summary>
    /// It has been observed that many controls on the form, particularly
    /// the DataGridView, take a long time drawing during resizing
    /// or when any of a number of properties are changed.  Eliminate
    /// flicker using double buffering.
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

    #endregion Properties

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="OlmPpmThresholdTabPage"/> class.
    /// </summary>
    public OlmPpmThresholdTabPage()
    {
      // Must run before the lines below, because it creates the static grid and the labels that
      // they configure.
      InitializeComponent();

      DoubleBuffered = true;
      IFastReporterServicesProvider serviceProvider = ServiceRepository.FastReporterHaService;
      // Replaces the resource message set in InitializeComponent with the string form of the
      // trial-expired flag.
      grdPpmThresholds.EditNotAllowedMessage = serviceProvider.GetService<ProductManagement.FeatureController>().IstrialExpired.ToString();
      this.measurementWindowServices = serviceProvider.GetService<IMeasurementWindowServices>();
      this.fileWindowServices = serviceProvider.GetService<IFileWindowServices>();
      this.resultWindowServices = serviceProvider.GetService<IResultWindowServices>();
      // Seeds the grid with placeholder maximum and minimum power rows, so the page has rows
      // before any measurement is loaded.
      this.InitThresholdGrid();
      grdPpmThresholds.DisplayAllWavelengthsOption = true;
      grdPpmThresholds.DisplayMultipleWavelength = true;
      // All returns true on an empty sequence, so the fiber layout controls are also shown when
      // nothing is selected; a mixed selection keeps them as InitializeComponent left them.
      if (this.measurementWindowServices.SelectedMeasurements.All(m => m is OpmPowerMeasurement))
      {
        fibersNotEvaluatedGroupBox.Visible = true;
        fibersNotEvaluatedValue.Visible = true;
      }

      new DpiSettings().GetControlSettings(this);
      ToolTip = new ToolTip();
    }

    #endregion Constructor

    /// <summary>
    /// Override on base class to disable position scrolling.
    /// </summary>
    protected override Point ScrollToControl(Control activeControl)
    {
      // Returning the current display location keeps the scroll offset unchanged when a child
      // control gets focus, instead of jumping to it.
      return this.DisplayRectangle.Location;
    }

    #region Public Method

    /// <summary>
    /// Updates the threshold tab page.
    /// </summary>
    /// <param name="measurements">The measurements.</param>
    public void UpdateTabPage(List<IMeasurement> measurements)
    {
      // Processes pending paint requests before the grid is rebuilt below.
      this.Update();
      // InitFttxThresholdTabPage replaces the grid items, which would lose the user's wavelength
      // choice, so the selected wavelengths are saved here and put back after the rebuild.
      var list = new List<double>();
      if (grdPpmThresholds.WaveLengthSortedList != null && grdPpmThresholds.WaveLengthSortedList.SelectedItems.Count > 0)
      {
        list.AddRange(grdPpmThresholds.WaveLengthSortedList.SelectedItems.ToArray());
      }

      this.InitFttxThresholdTabPage(measurements);
      if (list.Count > 0)
      {
        // The restore runs only when something was selected before, so an empty earlier selection
        // leaves whatever the rebuild chose.
        grdPpmThresholds.WaveLengthSortedList.SelectedItems = list;
      }

      grdPpmThresholds.sortedList.SelectDefaultWavelength();
      // Cleared here; UpdateThresholdItem sets the same flag on the result table tabs to ask them
      // for a rebuild.
      this.IsUpdateRequired = false;
    }

    /// <summary>
    /// Inits the FTTX threshold tab page.
    /// </summary>
    /// <param name="measurements">The measurements.</param>
    private void InitFttxThresholdTabPage(List<IMeasurement> measurements)
    {
      // Editing is allowed only when the file processing layer reports batch support.
      var canWrite2File = OpmPpmFileProcessing.IsBatchProcessingSupported();
      grdPpmThresholds.AllowEdit = canWrite2File;
      grdPpmThresholds.ShouldShowDefaultSettingButton = true;
      
      // In communication-only mode a selection whose first measurement is a PM config file becomes
      // read-only, and the default-settings button is hidden as well.
      if (measurements.Count > 0 && measurements[0].MeasurementType == Resource.MeasurementTypePM_Config && ServiceRepository.FeatureController.Mode == Mode.CommunicationOnly)
      {
        grdPpmThresholds.AllowEdit = false;
        grdPpmThresholds.ShouldShowDefaultSettingButton = false;
      }

      // With an empty list, selectedMeasurements and the grid keep their earlier state; only the
      // DPI settings are applied.
      if (measurements.Count > 0)
      {
        this.selectedMeasurements.Clear();
        this.selectedMeasurements.AddRange(measurements);
        OpmPpmOriginalThresholdItemCollection.Clear();

        // The type comes from OpmPpmFileProcessing for the whole selection, not from the
        // measurements argument, so the two are expected to describe the same set.
        if (Resource.MeasurementTypePM_Config == OpmPpmFileProcessing.GetSelectedMeasurementsType())
        {
          this.SetPageViewForConfig();
        }
        else
        {
          var measurementType = OpmPpmFileProcessing.GetSelectedMeasurementsType();
          if (measurementType.Equals(Resources.Power_MF))
          {
            this.SetPageViewForOpmMf();
          }
          else if (measurementType.Equals(Resources.Power))
          {
            this.SetPageViewForPpmPower();
          }
          else
          {
            // Any type other than those handled here leaves the previous view, label text and
            // flags unchanged.
            switch (measurementType)
            {
              case "OPM":
                this.SetPageViewForOpm();
                break;
              case "PPM":
                this.SetPageViewForPpm();
                break;
            }
          }
        }

        // Runs after the view is set, because BuildThresholdsGroups reads the onlyPpm flag the
        // view methods write.
        this.BuildThresholdsGroups(measurements);
      }

      new DpiSettings().SetControlSettings(this);
    }

    /// <summary>
    /// Sets the page view for Config.
    /// </summary>
    private void SetPageViewForConfig()
    {
      this.onlyPpm = false;
      // Makes the change handler send every later edit to PmConfigThresholds.
      this.pmConfig = true;
      this.lblPpm.Text = Resource.MeasurementTypePM_Config;
      grdPpmThresholds.Width = 490;
      grdPpmThresholds.grdThreshold.Size = new Size(310, 56);

      // Unlike the other views, the group title is built from a literal prefix plus a resource
      // string.
      grdPpmThresholds.ThresholdGridGroupBoxTitle = "OPM " + Resource.ThresholdsFor;
      grdPpmThresholds.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;

      // Config files have no fiber layout, so the fiber controls and the Select button are hidden.
      this.fibersNotEvaluatedValue.Visible = false;
      this.fibersNotEvaluatedGroupBox.Visible = false;
      this.btnSelect.Visible = false;
    }

    #endregion Public Method

    #region Private function

    /// <summary>
    /// Initializes the threshold grid with the default power thresholds.
    /// </summary>
    private void InitThresholdGrid()
    {
      // The grid receives a fresh collection with the maximum row first and the minimum row
      // second, while the shared measurementThresholdsList is cleared and then holds only the
      // minimum row.
      var thresholdItems = new ThresholdItemCollection();
      if (measurementThresholdsList.Count > 0)
      {
        measurementThresholdsList.Clear();
      }

      // The minimum row has no unit, NaN fail and warning values, is not applied by default, and
      // has NaN as its default value.
      var minimumPowerItem = this.CreateMinimumPowerThresholdItem(Resource.MinimumPower, string.Empty, double.NaN, double.NaN, false, false, string.Empty, 0d, double.NaN);
      measurementThresholdsList.Add(minimumPowerItem);
      // The maximum row uses a dBm unit, is applied by default, and resets to -45 dBm; both rows
      // come from the same factory method despite its name.
      var maximumPowerItem = this.CreateMinimumPowerThresholdItem(this.maxPower, string.Empty, double.NaN, double.NaN, false, true, Ralsanex.PPM350C.DataStorageReader.PowerUnit.dBm.ToString(), 0d, -45d);
      thresholdItems.Add(maximumPowerItem);
      thresholdItems.Add(minimumPowerItem);
      grdPpmThresholds.ThresholdItems = thresholdItems;
    }

    /// <summary>
    /// Creates a power threshold item.
    /// </summary>
    /// <param name="thresholdName">Name of the threshold.</param>
    /// <param name="preDefinedThresholdName">Name of the predefined threshold.</param>
    /// <param name="failValue">The fail value.</param>
    /// <param name="warningValue">The warning value.</param>
    /// <param name="isApply">Whether the threshold is applied.</param>
    /// <param name="defaultIsApply">Whether the threshold is applied by default.</param>
    /// <param name="unit">The unit.</param>
    /// <param name="wavelength">The wavelength.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns>The threshold item.</returns>
    private ThresholdItem CreateMinimumPowerThresholdItem(string thresholdName, string preDefinedThresholdName, double failValue, double warningValue, bool isApply, bool defaultIsApply, string unit, double wavelength, double defaultValue)
    {
      // Both range fields take their allowed bounds from ValueRange.PpmMinimumPower, whichever row
      // they belong to; only the fail field carries the default value, and the warning default is
      // always NaN.
      var failField = new RangeField("OPM Fail Minimum Power", failValue, unit, 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, defaultValue);
      var warningField = new RangeField("OPM Warning Minimum Power", warningValue, unit, 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, double.NaN);
      var isApplyField = new Field("Is Apply", isApply, defaultIsApply);
      // Items use the LessThen comparator, the Basic type and "nm" as the wavelength unit,
      // whatever the row name.
      return new ThresholdItem(thresholdName, preDefinedThresholdName, isApplyField, failField, warningField, wavelength, ThresholdComparator.LessThen, ThresholdType.Basic, false, "nm");
    }

    /// <summary>
    /// Initializes the visual components.
    /// </summary>
    private void InitializeComponent()
    {
      var tabResources = new ComponentResourceManager(typeof(PpmThresholdTabPage));

      this.lblPpm = new Label();
      this.lblPpm.Location = new System.Drawing.Point( 9, 5 );
      var font = new Font("Tahoma", 8.0f, FontStyle.Bold);
      lblPpm.Font = font;
      tabLayoutPanel = new TableLayoutPanel();
      this.fibersNotEvaluatedValue = new Label();
      this.fibersNotEvaluatedGroupBox = new GroupBox();
      this.btnSelect = new Button();

      this.AutoScroll = true;
      grdPpmThresholds = new ThresholdGrid();
      grdPpmThresholds.Location = new Point(8, 30);
      grdPpmThresholds.ThresholdItemChanged += this.grdPpmThresholds_ThresholdItemChanged;
      
      //// lblPpm
      tabResources.ApplyResources(lblPpm, "lblPPM");
      this.lblPpm.Name = "lblPPM";
      this.lblPpm.Margin = new Padding(-1, 3, 0, 3);

      //// grdPpmThresholds
      grdPpmThresholds.Enabled = true;
      grdPpmThresholds.IsReadOnly = false;
      grdPpmThresholds.grdThreshold.Dock = DockStyle.None;
      tabResources.ApplyResources(grdPpmThresholds, "grdPPMThresholds");
      grdPpmThresholds.MinimumSize = new Size(200, 50);
      grdPpmThresholds.Size = new Size(658, 187);
      grdPpmThresholds.Name = "grdPPMThresholds";
      grdPpmThresholds.ShowAddButton = false;
      grdPpmThresholds.ShowRemoveButton = false;
      grdPpmThresholds.ThresholdItems = null;
      grdPpmThresholds.ShowSortedList = true;
      grdPpmThresholds.SortedListWidth = 170;
      grdPpmThresholds.ShouldShowDefaultSettingButton = true;
      grdPpmThresholds.EditNotAllowedMessage = Resource.LiteReporterEditOLM;
      grdPpmThresholds.WaveLengthSortedList.Size = new Size(151, 250);
      grdPpmThresholds.grdThreshold.Size = new Size(498, 56);
      grdPpmThresholds.DefaultSettingsButtonSize = Resource.ThresholdTab_DefaultButtonSize;

      // tablelayoutPanel
      tabLayoutPanel.AccessibleDescription = null;
      tabLayoutPanel.AccessibleName = null;
      tabLayoutPanel.Dock = DockStyle.Fill;
      tabResources.ApplyResources(tabLayoutPanel, "tabLayoutPanel");
      tabLayoutPanel.BackgroundImage = null;
      tabLayoutPanel.Font = null;
      tabLayoutPanel.Name = "tabLayoutPanel";

      //// fibersNotEvaluatedValue
      this.fibersNotEvaluatedValue.Size = new Size(185, 21);
     
      this.fibersNotEvaluatedValue.Location = new Point(17, 240);
      this.fibersNotEvaluatedValue.MouseHover += this.FibersNotEvaluatedValueOnMouseHover;

      // fibersnotevaluatedgroupbox
      this.fibersNotEvaluatedGroupBox.Name = "fibersNotEvaluatedGroupBox";
      this.fibersNotEvaluatedGroupBox.Text = Resources.FibersLayout;
      this.fibersNotEvaluatedGroupBox.Parent = this;
      this.fibersNotEvaluatedGroupBox.Location = new Point(12,225);
      this.fibersNotEvaluatedGroupBox.Size = new Size(195, 40);
      
      // btnSelect
      this.btnSelect.Name = "btnSelect";
      this.btnSelect.Text = Resources.Select;
      this.btnSelect.Parent = this;
      this.btnSelect.Location = new Point(152, 235);
      this.btnSelect.Size = new Size(50, 27);
      this.btnSelect.Click += this.BtnSelectOnClick;

      //// OlmPpmThresholdTabPage
      tabResources.ApplyResources(this, "$this");
      this.UseVisualStyleBackColor = true;
      Controls.Add(this.lblPpm);
      Controls.Add(grdPpmThresholds);
      Controls.Add(tabLayoutPanel);
      Controls.Add(this.fibersNotEvaluatedValue);
      Controls.Add(this.fibersNotEvaluatedGroupBox);
      Controls.Add(this.btnSelect);
 
      // fibersNotEvaluatedGroupBox
      this.fibersNotEvaluatedGroupBox.SuspendLayout();
      this.Name = "Thresholds";
      this.Text = Resource.Threshold;
      this.Padding = new Padding(0, 0, 0, 0);
      this.Margin = new Padding(3, 3, 3, 3);
      this.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));
      this.Enter += this.PPMThresholdTabPage_Enter;
      this.ResumeLayout(false);
    }
    /// <summary>
    /// Occurs when [button select wavelengths on click].
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void BtnSelectOnClick(object sender, EventArgs e)
    {
      // In communication-only mode, a selection of more than one measurement only shows the
      // activation dialog and returns, so the fibers text below is not refreshed.
      if (ServiceRepository.FastReporterHaService.GetService<ProductManagement.FeatureController>().Mode == Mode.CommunicationOnly && ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
      {
        new TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
        return;
      }

      var mainForm = ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm;
      // The dialog starts from the current row layout of the selection, and the using block
      // disposes it after the result is read.
      using (var selectFibers = new SelectFibers(OpmFileProcessing.GetRowLayoutValue(ServiceRepository.MeasurementWindowService.SelectedMeasurements)))
      {
        selectFibers.ShowDialog(mainForm);
        // Cancelling the dialog changes no measurement.
        if (selectFibers.DialogResult == DialogResult.OK)
        {
          var seletedRowLayout = selectFibers.SelectedRowLayout;
          var measurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;
          // The chosen layout is pushed to every selected measurement as a "Rowlayout" field, and
          // each test file is marked modified so the change can be saved.
          var field = new Field("Rowlayout", "Rowlayout", seletedRowLayout);
          foreach (var measurement in measurements)
          {
            measurement.TestFile.IsModified = true;
            measurement.UpdateMeasurements(field);
          }

          // Propagates the layout change through the threshold refresh, the window updates and the
          // result tab flags.
          this.UpdateThresholdItem();
        }
      }

      // Runs after both OK and cancel, so the label always matches the current selection.
      this.fibersNotEvaluatedValue.Text = OpmFileProcessing.DisplayFibersNotEvaluatedValue(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
    }

    /// <summary>
    /// The fibers not evaluated value on mouse hover.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e.</param>
    private void FibersNotEvaluatedValueOnMouseHover(object sender, EventArgs e)
    {
      // The label has a fixed 185-pixel width, so the tooltip shows its full text on hover.
      ToolTip.SetToolTip(this.fibersNotEvaluatedValue, this.fibersNotEvaluatedValue.Text);
    }

    /// <summary>
    /// Builds the threshold items.
    /// </summary>
    /// <param name="measurements">The measurements.</param>
    private void BuildThresholdInfo(List<IMeasurement> measurements)
    {
      // The shared list is emptied first, so it stays empty when no measurement has thresholds.
      if (measurementThresholdsList.Count > 0)
      {
        measurementThresholdsList.Clear();
      }

      // Every threshold item of every measurement is flattened into one list, storing Clone()
      // results rather than the measurement's own items.
      this.originalPpmThresholdItemList.Clear();
      foreach (ThresholdItem temptI in
        from measurement in measurements
        where measurement.MeasurementThresholds.Count > 0
        from t in measurement.MeasurementThresholds
        select t)
      {
        this.originalPpmThresholdItemList.Add(temptI.Clone());
      }

      grdPpmThresholds.IsReadOnly = false;

      if (this.originalPpmThresholdItemList.Count > 0)
      {
        // With no items the list stays empty, and BuildThresholdsGroups then leaves the grid items
        // as they were.
        measurementThresholdsList = (ThresholdItemCollection)this.originalPpmThresholdItemList.Clone();
      }
    }

    /// <summary>
    /// Builds the thresholds groups.
    /// </summary>
    /// <param name="measurements">The measurements.</param>
    private void BuildThresholdsGroups(List<IMeasurement> measurements)
    {
      // Refreshes the shared list first; the grid is only reassigned when that list ends up
      // non-empty.
      this.BuildThresholdInfo(measurements);
      if (measurementThresholdsList.Count > 0)
      {
        if (grdPpmThresholds != null)
        {
          if (this.onlyPpm)
          {
            grdPpmThresholds.ShowWarningColumn = false;
            grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
          }
          else
          {
            grdPpmThresholds.ShowWarningColumn = false;
            grdPpmThresholds.ThresholdItems = measurementThresholdsList.Clone() as ThresholdItemCollection;
          }
        }
      }
    }

    /// <summary>
    /// Updates the threshold item.
    /// </summary>
    private void UpdateThresholdItem()
    {
      // The same "Threshold" field goes to every selected measurement, and each test file is
      // flagged as modified.
      var field = new Field("Threshold", "Threshold");
      foreach (var selectedMeasurement in this.selectedMeasurements)
      {
        selectedMeasurement.UpdateMeasurements(field);
        selectedMeasurement.TestFile.IsModified = true;
      }

      // The measurement window is refreshed from this page's copy of the selection, and the file
      // window from its own current file selection.
      this.measurementWindowServices.UpdateMeasurementWindowInfo(this.selectedMeasurements, null);
      this.fileWindowServices.UpdateFileWindowInfo(this.fileWindowServices.SelectedFiles);

      // Only the result table matching the selected type is flagged for a rebuild; other types
      // flag nothing.
      if (this.measurementWindowServices.SelectedType == "PPM")
      {
        ((ITabPage)this.resultWindowServices.GetTabPage("PPM Result Table Tab Page")).IsUpdateRequired = true;
      }
      else if (this.measurementWindowServices.SelectedType == "OPM" 
        || this.measurementWindowServices.SelectedType == Resources.Power_MF 
        || this.measurementWindowServices.SelectedType == Resources.Power)
      {
        ((ITabPage)this.resultWindowServices.GetTabPage("OPM Result Table Tab Page")).IsUpdateRequired = true;
      }

      // A copy of the live selection, so the file processing call works on a snapshot.
      var temp = new List<IMeasurement>(ServiceRepository.MeasurementWindowService.SelectedMeasurements);

      // Skipped when every measurement is a Ppm1Measurement, and so also for an empty list;
      // otherwise the shared OPM selection is recomputed, and the duplex combinations output is
      // not used.
      if (!temp.All(m => m is Ppm1Measurement))
      {
        Dictionary<MeasurementInfo, List<MeasurementInfo>> duplexCombinationList;
        OpmFileProcessing.SelectedOpmMeasurements = OpmPpmFileProcessing.GetSelectedMeasurementsForOpmPowerMf(temp, out duplexCombinationList);
      }
    }

    /// <summary>
    /// Sets the page view for PPM.
    /// </summary>
    private void SetPageViewForPpm()
    {
      // This is the only view that sets onlyPpm.
      this.onlyPpm = true;
      this.pmConfig = false;
      this.lblPpm.Text = Resource.PPMFTTx;
      grdPpmThresholds.Width = 490;
      grdPpmThresholds.grdThreshold.Size = new Size(310, 56);

      grdPpmThresholds.ThresholdGridGroupBoxTitle = Resource.ThresholdForCapital;
      grdPpmThresholds.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;

      this.fibersNotEvaluatedValue.Visible = false;
      this.fibersNotEvaluatedGroupBox.Visible = false;
      this.btnSelect.Visible = false;
    }

    /// <summary>
    /// Sets the page view for OPM.
    /// </summary>
    private void SetPageViewForOpm()
    {
      this.onlyPpm = false;
      this.pmConfig = false;
      this.lblPpm.Text = Resource.OPMFTTx;
      grdPpmThresholds.Width = 490;
      grdPpmThresholds.grdThreshold.Size = new Size(310, 56);
      grdPpmThresholds.ThresholdGridGroupBoxTitle = Resource.ThresholdForCapital;
      grdPpmThresholds.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
      this.fibersNotEvaluatedValue.Visible = false;
      this.fibersNotEvaluatedGroupBox.Visible = false;
      this.btnSelect.Visible = false;
    }

    /// <summary>
    /// Sets the page view for OPM Multi fiber.
    /// </summary>
    private void SetPageViewForOpmMf()
    {
      this.onlyPpm = false;
      this.pmConfig = false;
      this.lblPpm.Text = Resources.Power_MF;
      // These controls are raised to the top of the z-order, so sibling controls do not cover them
      // in this view.
      this.fibersNotEvaluatedGroupBox.BringToFront();
      this.fibersNotEvaluatedValue.BringToFront();
      this.btnSelect.BringToFront();
      grdPpmThresholds.Width = 490;
      grdPpmThresholds.grdThreshold.Size = new Size(310, 56);
      grdPpmThresholds.ThresholdGridGroupBoxTitle = Resource.ThresholdForCapital;
      grdPpmThresholds.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
      // Shows which fibers are not evaluated for the current selection; the label tooltip repeats
      // this text on hover.
      this.fibersNotEvaluatedValue.Text = OpmFileProcessing.DisplayFibersNotEvaluatedValue(this.measurementWindowServices.SelectedMeasurements);
      this.fibersNotEvaluatedValue.Visible = true;
      this.fibersNotEvaluatedGroupBox.Visible = true;
      this.btnSelect.Visible = true;
      // The fiber Select button is disabled as soon as any selected measurement is a duplex
      // measurement.
      this.btnSelect.Enabled = !this.measurementWindowServices.SelectedMeasurements.Any(OpmFileProcessing.IsDuplexMeasurement);
    }

    /// <summary>
    /// Sets the page view for PPM.
    /// </summary>
    private void SetPageViewForPpmPower()
    {
      this.onlyPpm = false;
      this.pmConfig = false;
      this.lblPpm.Text = Resources.Power;
      grdPpmThresholds.Width = 490;
      grdPpmThresholds.grdThreshold.Size = new Size(310, 56);
      grdPpmThresholds.ThresholdGridGroupBoxTitle = Resource.ThresholdForCapital;
      grdPpmThresholds.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
      this.fibersNotEvaluatedValue.Visible = false;
      this.fibersNotEvaluatedGroupBox.Visible = false;
      this.btnSelect.Visible = false;
    }

    /// <summary>
    /// Handles the Enter event of the PPMThresholdTabPage control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void PPMThresholdTabPage_Enter(object sender, EventArgs e)
    {
      // Gives the page keyboard focus whenever the user enters the tab.
      this.Focus();
    }

    /// <summary>
    /// Handles the thrresholdItemChanged event of the grdPPMThresholds control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ThresholdItemChangedEventArgs"/> instance containing the event data.</param>
    private void grdPpmThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
    {
      // More than 60 selected measurements show an activity bar; the finally block closes it on
      // every exit, including the early returns and exceptions.
      ActivityBar activityBar = null;
      if (this.selectedMeasurements.Count > 60)
      {
        activityBar = new ActivityBar(Resource.ActivityBarMessage);
      }

      try
      {
        // Config files are handled on their own and skip all other updaters.
        if (this.pmConfig)
        {
          this.PmConfigThresholds(e);
          return;
        }

        // Since && binds tighter than ||, this reads as a Power_MF label, or a Power label with no
        // PxOpmMeasurement selected.
        if (this.lblPpm.Text.Equals(Resources.Power_MF)
          || this.lblPpm.Text.Equals(Resources.Power) && !this.selectedMeasurements.Any(a => a is PxOpmMeasurement))
        {
          this.RefreshGrid(this.OpmMfThresholds(e));
          return;
        }
        
        // A Power selection that mixes Px and Ppm1 measurements runs both the OPM and the
        // multi-fiber updater; the first RefreshGrid rebuilds the grid before the second updater
        // reads the same event data.
        if (this.lblPpm.Text.Equals(Resources.Power) && this.selectedMeasurements.Any(a => a is PxOpmMeasurement) && this.selectedMeasurements.Any(a => a is Ppm1Measurement))
        {
          this.RefreshGrid(this.OpmThresholds(e));
          this.RefreshGrid(this.OpmMfThresholds(e));
          return;
        }

        // Covers the OPM and PPM views and Power with Px measurements only: both updaters run,
        // their wavelength lists are joined (duplicates allowed), and the grid refreshes once.
        var opmThresholds = this.OpmThresholds(e);
        var pmThresholds = this.PmThresholds(e);

        opmThresholds.AddRange(pmThresholds);
        this.RefreshGrid(opmThresholds);
      }
      finally
      {
        if (activityBar != null)
        {
          activityBar.Close();
          activityBar.Dispose();
        }
      }
    }

    /// <summary>
    /// Gets the count of wavelength from the selected measurements.
    /// </summary>
    /// <param name="e">The <see cref="ThresholdItemChangedEventArgs"/> instance containing the event data.</param>
    /// <returns>List of wavelength.</returns>
    private List<double> OpmMfThresholds(ThresholdItemChangedEventArgs e)
    {
      // Collects every wavelength that occurs in the edited items, whether or not it matched a
      // measurement; the list is later used to reselect rows in the grid.
      var waveLengthList = new List<double>();
      foreach (var measurement in this.selectedMeasurements)
      {
        // Only optical measurements whose result is an OpmResult with a threshold set are updated;
        // all others are skipped without effect.
        if (measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement)
        {
          var thresholdSet = (opticalMeasurement.Measurement as OpmResult)?.OpmResultData.ThresholdSet;

          if (thresholdSet != null)
          {
            foreach (var opmThreshold in thresholdSet.OpmThresholds)
            {
              // Reset for each OPM threshold, so one name and wavelength pair is applied at most
              // once per threshold.
              var thresholdItemList = new List<ThresholdItem>();
              foreach (var thresholdItem in e.ThresholdItems)
              {
                double failValue;
                double failValueDbm;
                double failValueWatt;
                Unit newScaledUnit;
                if (thresholdItem.WaveLength != null && !waveLengthList.Contains(thresholdItem.WaveLength.Value))
                {
                  waveLengthList.Add(thresholdItem.WaveLength.Value);
                }

                // The wavelengths match as text: "1550 nm" becomes "1550", which equals 1550.0
                // formatted with the invariant culture.
                if (thresholdItem.WaveLength != null && opmThreshold.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim().Equals(thresholdItem.WaveLength.Value.ToString(CultureInfo.InvariantCulture)) && !thresholdItemList.Any(t => t.Name.Equals(thresholdItem.Name) && t.WaveLength == thresholdItem.WaveLength))
                {
                  // A grid row belongs to one measurement: its Identifier must equal the
                  // measurement id's display value followed by the test file name.
                  if (thresholdItem?.Identifier != null && ((string)thresholdItem.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName))
                  {
                    thresholdItemList.Add(thresholdItem);
                    bool isApplied;
                    // Failed parses leave isApplied false and failValue 0.
                    bool.TryParse(thresholdItem.IsApply.DisplayValue, out isApplied);
                    double.TryParse(thresholdItem.FailValue.DisplayValue, out failValue);
                    
                    // The fail value is converted from the row's unit into both dBm and watts;
                    // newScaledUnit receives the unit ToUnit picked for the linear value and is
                    // used as the text suffix.
                    var originalUnit = OpmPpmFileProcessing.GetPowerUnitEnumValue(thresholdItem.FailValue.Unit);
                    failValueDbm = Kernos.Convert.ToUnit(failValue, originalUnit, Unit.dBm);
                    failValueWatt = Kernos.Convert.ToUnit(failValue, originalUnit, Unit.W, out newScaledUnit);
                    if (thresholdItem.Name.Equals(Resource.MinimumPower))
                    {
                      // A missing minimum threshold is created at -45 dBm and not applied, so the
                      // edits below always have a target.
                      if (opmThreshold.Min == null)
                      {
                        opmThreshold.Min = CreateOpmMfPowerThreshold(-45, false, originalUnit);
                      }

                      // Raising the minimum above an applied maximum pulls the maximum up to the
                      // same value: with the maximum at -20 dBm and the minimum set to -10 dBm,
                      // both end at -10 dBm.
                      if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                      {
                        UpdateOpmMfPowerThreshold(opmThreshold.Min, failValueDbm, failValueWatt, newScaledUnit);

                        if (opmThreshold.Max != null && opmThreshold.Max.Applied && opmThreshold.Max.Value < failValueDbm)
                        {
                          UpdateOpmMfPowerThreshold(opmThreshold.Max, failValueDbm, failValueWatt, newScaledUnit);
                        }
                      }
                      else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                      {
                        // Turning the minimum on while an applied maximum lies below it moves the
                        // maximum to the minimum's value.
                        opmThreshold.Min.Applied = isApplied;
                        if (isApplied && opmThreshold.Max != null && opmThreshold.Max.Applied && opmThreshold.Max.Value < opmThreshold.Min.Value)
                        {
                          UpdateOpmMfPowerThreshold(opmThreshold.Max, opmThreshold.Min.Value.Value, opmThreshold.Min.Formatted.Linear.Length, newScaledUnit);
                        }
                      }
                      else if (e.FieldChanged == ThresholdItemFieldChanged.All)
                      {
                        // On reset, the minimum is applied only for a Ppm1Measurement whose
                        // subtype is not PX1 and whose GetSupType result is not "Power"; its value
                        // goes back to the row's default fail value in dBm.
                        opmThreshold.Min.Applied = measurement is Ppm1Measurement && !opticalMeasurement.Measurement.SubType.Equals("PX1") && !Ralsanex.FastReporter.Olts.OPM.OpmFileProcessing.GetSupType(opticalMeasurement).Equals("Power");
                        var defaultValueWatt = Kernos.Convert.ToUnit(thresholdItem.FailValue.DefaultValue, Unit.dBm, Unit.W, out newScaledUnit);
                        UpdateOpmMfPowerThreshold(opmThreshold.Min, thresholdItem.FailValue.DefaultValue, defaultValueWatt, newScaledUnit);
                      }
                    }
                    else if (thresholdItem.Name.Equals(Resource.MaximumPower))
                    {
                      if (opmThreshold.Max == null)
                      {
                        // A missing maximum threshold is created at 10 dBm and not applied.
                        opmThreshold.Max = CreateOpmMfPowerThreshold(10, false, originalUnit);
                      }

                      if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
                      {
                        // Setting the maximum below an applied minimum lowers the minimum to the
                        // same value, keeping the minimum no higher than the maximum.
                        UpdateOpmMfPowerThreshold(opmThreshold.Max, failValueDbm, failValueWatt, newScaledUnit);
                        if (opmThreshold.Min != null && opmThreshold.Min.Applied && opmThreshold.Min.Value > failValueDbm)
                        {
                          UpdateOpmMfPowerThreshold(opmThreshold.Min, failValueDbm, failValueWatt, newScaledUnit);
                        }
                      }
                      else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                      {
                        opmThreshold.Max.Applied = isApplied;
                        if (isApplied && opmThreshold.Min != null && opmThreshold.Min.Applied && opmThreshold.Min.Value > opmThreshold.Max.Value)
                        {

                          UpdateOpmMfPowerThreshold(opmThreshold.Min, opmThreshold.Max.Value.Value, opmThreshold.Max.Formatted.Linear.Length, newScaledUnit);
                        }
                      }
                      else if (e.FieldChanged == ThresholdItemFieldChanged.All)
                      {
                        // This rule is the exact negation of the minimum's reset rule, so when
                        // both rows of a threshold are reset exactly one of them ends up applied.
                        opmThreshold.Max.Applied = !(measurement is Ppm1Measurement) || opticalMeasurement.Measurement.SubType.Equals("PX1") || Ralsanex.FastReporter.Olts.OPM.OpmFileProcessing.GetSupType(opticalMeasurement).Equals("Power");
                        var defaultValueWatt = Kernos.Convert.ToUnit(thresholdItem.FailValue.DefaultValue, Unit.dBm, Unit.W, out newScaledUnit);
                        UpdateOpmMfPowerThreshold(opmThreshold.Max, thresholdItem.FailValue.DefaultValue, defaultValueWatt, newScaledUnit);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      return waveLengthList;
    }

    /// <summary>
    /// Updates the Opm Mf power threshold value.
    /// </summary>
    /// <param name="threshold">The threshold.</param>
    /// <param name="failValueDbm">The fail Value in dBm.</param>
    /// <param name="failValueWatt">The fail value in Watt.</param>
    /// <param name="newScaledUnit">The newScaledUnit.</param>
    private static void UpdateOpmMfPowerThreshold(Com.Dorlerex.Models.Opm.Threshold threshold, double failValueDbm, double failValueWatt, Unit newScaledUnit)
    {
      // Value holds dBm, and Log is always written with two decimals, so -10 becomes "-10.00 dBm".
      threshold.Value = failValueDbm;
      threshold.Formatted.Log = failValueDbm.ToString("0.00", CultureInfo.InvariantCulture) + " dBm";
      // The linear text uses the scaled unit chosen by the caller's conversion, not a fixed watt
      // suffix.
      threshold.Formatted.Linear = failValueWatt.ToString("0.00", CultureInfo.InvariantCulture) + " " + Kernos.Convert.UnitToString((int)newScaledUnit);
    }

    /// <summary>
    /// Creates an Opm Mf power threshold.
    /// </summary>
    /// <param name="failValue">The fail value in dBm.</param>
    /// <param name="isApplied">Whether the threshold is applied.</param>
    /// <param name="originalUnit">The unit the linear value is converted to.</param>
    /// <returns>Opm threshold.</returns>
    private static Com.Dorlerex.Models.Opm.Threshold CreateOpmMfPowerThreshold(double failValue, bool isApplied, Unit originalUnit)
    {
      Unit convertedUnit;
      // The dBm value is converted into the given unit, and the unit ToUnit reports back becomes
      // the suffix of the linear text.
      double failValueInWatts = Kernos.Convert.ToUnit(failValue, Unit.dBm, originalUnit, out convertedUnit);

      var temp = new Com.Dorlerex.Models.Opm.Threshold
        {
          Value = failValue,
          Applied = isApplied,
          Formatted = new Com.Dorlerex.Models.Opm.FormattedIntensity
          {
            Log = failValue.ToString("0.00", CultureInfo.InvariantCulture) + " dBm",
            Linear = failValueInWatts.ToString("0.00", CultureInfo.InvariantCulture) + " " + Kernos.Convert.UnitToString((int)convertedUnit)
          }
        };

      return temp;
    }

    /// <summary>
    /// Gets the count of wavelength from the selected measurements.
    /// </summary>
    /// <param name="e">The <see cref="ThresholdItemChangedEventArgs"/> instance containing the event data.</param>
    /// <returns>List of wavelength.</returns>
    private List<double> OpmThresholds(ThresholdItemChangedEventArgs e)
    {
      var waveLengthList = new List<double>();
      foreach (var measurement in this.selectedMeasurements)
      {
        var opmMeasurementCollection = new List<OpmMeasurement>();
        // Only OpmData reader objects provide measurements; for any other type the collection
        // stays empty and the loop does nothing.
        var opmData = measurement.MeasurementReaderObject as OpmData;
        if (opmData != null)
        {
          opmMeasurementCollection.AddRange(opmData.Measurements);
        }

        foreach (var opmMeasurement in opmMeasurementCollection)
        {
          var thresholdItemList = new List<ThresholdItem>();
          foreach (var thresholdItem in e.ThresholdItems)
          {
            // Rows without a wavelength are skipped entirely and add nothing to the returned list.
            if (thresholdItem.WaveLength != null)
            {
              if (!waveLengthList.Contains(thresholdItem.WaveLength.Value))
              {
                waveLengthList.Add(thresholdItem.WaveLength.Value);
              }

              // Unlike OpmMfThresholds there is no Identifier check, so a matching row updates
              // this wavelength on every selected measurement.
              if (opmMeasurement.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim().Equals(thresholdItem.WaveLength.Value.ToString(CultureInfo.InvariantCulture)) && !thresholdItemList.Any(t => t.Name.Equals(thresholdItem.Name) && t.WaveLength == thresholdItem.WaveLength))
              {
                thresholdItemList.Add(thresholdItem);
                switch (e.FieldChanged)
                {
                  case ThresholdItemFieldChanged.FailOrFailMin:
                    if (thresholdItem.Name == Resource.MaximumPower)
                    {
                      this.OpmThresholdForMaximumPower(thresholdItem, opmMeasurement, measurement);
                    }
                    else if (thresholdItem.Name == Resource.MinimumPower)
                    {
                      this.OpmThresholdsForMinimumPower(thresholdItem, opmMeasurement, measurement);
                    }

                    break;
                  // Turning a row on rebuilds that threshold from the row's value; turning it off
                  // removes the threshold through ApplyModification.
                  case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                    if ((bool)thresholdItem.IsApply.Value)
                    {
                      if (thresholdItem.Name == Resource.MaximumPower)
                      {
                        this.IsApplyOpmThresholdForMaximumPower(thresholdItem, opmMeasurement, measurement);
                      }
                      else if (thresholdItem.Name == Resource.MinimumPower)
                      {
                        this.IsApplyOpmThresholdForMinimumPower(thresholdItem, opmMeasurement, measurement);
                      }
                    }
                    else
                    {
                      ApplyModification(thresholdItem, opmMeasurement);
                    }

                    break;
                  case ThresholdItemFieldChanged.All:
                    // The All case is the grid's reset, handled per row by ResetToDefault.
                    ResetToDefault(thresholdItem, opmMeasurement);
                    break;
                }
              }
            }
          }
        }
      }

      return waveLengthList;
    }

    /// <summary>
    /// OPMs the threshold for minimum power.
    /// </summary>
    /// <param name="thresholdItem">The threshold item.</param>
    /// <param name="opmMeasurement">The opm measurement.</param>
    /// <param name="measurement">The measurement.</param>
    private void IsApplyOpmThresholdForMinimumPower(ThresholdItem thresholdItem, OpmMeasurement opmMeasurement, IMeasurement measurement)
    {
      // Creates the threshold container when a measurement has none, so the new minimum has
      // somewhere to go.
      if (opmMeasurement.Thresholds == null)
      {
        opmMeasurement.Thresholds = new OpmThresholds();
      }

      // Any existing minimum is replaced by a new object, not edited in place.
      opmMeasurement.Thresholds.Min = new Threshold();
      var unitEnumValue = OpmPpmFileProcessing.GetPowerUnitEnumValue(thresholdItem.FailValue.Unit);
      var minimumPowerInDbm = Kernos.Convert.ToUnit(Convert.ToDouble(thresholdItem.FailValue.Value), unitEnumValue, Unit.dBm);
      // When there is no maximum, or the new minimum lies strictly below it, only the minimum is
      // written; otherwise both collapse to the new value. With the maximum at -20 dBm and the
      // minimum turned on at -10 dBm, both become -10 dBm.
      if (opmMeasurement.Thresholds.Max == null || minimumPowerInDbm < opmMeasurement.Thresholds.Max.Value)
      {
        SetFormattedValue(opmMeasurement.Thresholds.Min, minimumPowerInDbm, unitEnumValue, thresholdItem);
      }
      else
      {
        MinimumMaximumPowerFormattedValues(minimumPowerInDbm, opmMeasurement, thresholdItem, unitEnumValue);
        // The grid row with the given name, for this measurement and wavelength, gets the edited
        // row's fail value.
        UpDateThresholdInGrid(Resource.MinimumPower, thresholdItem, measurement);
      }
    }

    /// <summary>
    /// OPMs the threshold for maximum power.
    /// </summary>
    /// <param name="thresholdItem">The threshold item.</param>
    /// <param name="opmMeasurement">The opm measurement.</param>
    /// <param name="measurement">The measurement.</param>
    private void IsApplyOpmThresholdForMaximumPower(ThresholdItem thresholdItem, OpmMeasurement opmMeasurement, IMeasurement measurement)
    {
      if (opmMeasurement.Thresholds == null)
      {
        opmMeasurement.Thresholds = new OpmThresholds();
      }

      // Mirrors the minimum case: the maximum is rebuilt and must lie strictly above an existing
      // minimum, otherwise both collapse to one value.
      opmMeasurement.Thresholds.Max = new Threshold();
      var unitEnumValue = OpmPpmFileProcessing.GetPowerUnitEnumValue(thresholdItem.FailValue.Unit);
      var maximumPowerInDbm = Kernos.Convert.ToUnit(Convert.ToDouble(thresholdItem.FailValue.Value), unitEnumValue, Unit.dBm);
      if (opmMeasurement.Thresholds.Min == null || maximumPowerInDbm > opmMeasurement.Thresholds.Min.Value)
      {
        SetFormattedValue(opmMeasurement.Thresholds.Max, maximumPowerInDbm, unitEnumValue, thresholdItem);
      }
      else
      {
        MinimumMaximumPowerFormattedValues(maximumPowerInDbm, opmMeasurement, thresholdItem, unitEnumValue);
        UpDateThresholdInGrid(Resource.MaximumPower, thresholdItem, measurement);
      }
    }

    /// <summary>
    /// OPMs the threshold for minimum power.
    /// </summary>
    /// <param name="thresholdItem">The threshold item.</param>
    /// <param name="opmMeasurement">The opm measurement.</param>
    /// <param name="measurement">The measurement.</param>
    private void OpmThresholdsForMinimumPower(ThresholdItem thresholdItem, OpmMeasurement opmMeasurement, IMeasurement measurement)
    {
      // Unlike the IsApply variant, it writes into the existing Thresholds and Min objects in
      // place and creates neither.
      var unitEnumValue = OpmPpmFileProcessing.GetPowerUnitEnumValue(thresholdItem.FailValue.Unit);
      var minimumPowerInDbm = Kernos.Convert.ToUnit(Convert.ToDouble(thresholdItem.FailValue.Value), unitEnumValue, Unit.dBm);
      // The same strict comparison as the IsApply variant: a minimum equal to the maximum also
      // triggers the collapse.
      if (opmMeasurement.Thresholds.Max == null || minimumPowerInDbm < opmMeasurement.Thresholds.Max.Value)
      {
        SetFormattedValue(opmMeasurement.Thresholds.Min, minimumPowerInDbm, unitEnumValue, thresholdItem);
      }
      else
      {
        MinimumMaximumPowerFormattedValues(minimumPowerInDbm, opmMeasurement, thresholdItem, unitEnumValue);
        UpDateThresholdInGrid(Resource.MaximumPower, thresholdItem, measurement);
      }
    }

    /// <summary>
    /// Sets the formatted value.
    /// </summary>
    /// <param name="thresholds">The thresholds.</param>
    /// <param name="minimumPowerInDbm">The minimum power in DBM.</param>
    /// <param name="thresholdUnit">Unit of the threshold.</param>
    /// <param name="thresholdItem">The threshold item.</param>
    private static void SetFormattedValue(Threshold thresholds, double minimumPowerInDbm, Unit thresholdUnit, ThresholdItem thresholdItem)
    {
      // Value holds dBm; Log is rounded to two decimals but not padded, so -12.346 becomes "-12.35
      // dBm" and -12.3 stays "-12.3 dBm".
      thresholds.Value = minimumPowerInDbm;
      thresholds.Formatted.Log = Math.Round(minimumPowerInDbm, 2).ToString(CultureInfo.InvariantCulture) + " dBm";
      // Sets the shared current formatter's power unit to watts, and that setting stays in place
      // for later users of the formatter.
      var powerUnit = PMFormatter.CurrentFormatter;
      powerUnit.PowerUnit = Unit.W;
      // The linear text is built from the row's original value and unit, converted to watts, not
      // from the dBm value above.
      var thresholdInWatts = Kernos.Convert.ToUnit(Convert.ToDouble(thresholdItem.FailValue.Value), thresholdUnit, Unit.W);
      var updatedValue = powerUnit.FormatThresholdPower(thresholdInWatts, true);
      thresholds.Formatted.Linear = updatedValue.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// OPMs the threshold for maximum power.
    /// </summary>
    /// <param name="thresholdItem">The threshold item.</param>
    /// <param name="opmMeasurement">The opm measurement.</param>
    /// <param name="measurement">The measurement.</param>
    private void OpmThresholdForMaximumPower(ThresholdItem thresholdItem, OpmMeasurement opmMeasurement, IMeasurement measurement)
    {
      var unitEnumValue = OpmPpmFileProcessing.GetPowerUnitEnumValue(thresholdItem.FailValue.Unit);
      var maximumPowerInDbm = Kernos.Convert.ToUnit(Convert.ToDouble(thresholdItem.FailValue.Value), unitEnumValue, Unit.dBm);
      if (opmMeasurement.Thresholds.Min == null || maximumPowerInDbm > opmMeasurement.Thresholds.Min.Value)
      {
        SetFormattedValue(opmMeasurement.Thresholds.Max, maximumPowerInDbm, unitEnumValue, thresholdItem);
      }
      else
      {
        MinimumMaximumPowerFormattedValues(maximumPowerInDbm, opmMeasurement, thresholdItem, unitEnumValue);
        UpDateThresholdInGrid(Resource.MinimumPower, thresholdItem, measurement);
      }
    }

    /// <summary>
    /// Minimums the maximum power formatted values.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="opmMeasurement">The opm measurement.</param>
    /// <param name="thresholdItem">The threshold item.</param>
    /// <param name="thresholdUnit">Unit of the threshold.</param>
    private static void MinimumMaximumPowerFormattedValues(double value, OpmMeasurement opmMeasurement, ThresholdItem thresholdItem, Unit thresholdUnit)
    {
      // Requires both Min and Max to exist; both get the same value and identical Log and Linear
      // texts, so the window closes to a single point.
      opmMeasurement.Thresholds.Min.Value = value;
      opmMeasurement.Thresholds.Max.Value = value;
      var intencity = opmMeasurement.Thresholds.Min.Formatted;
      var maxIntencity = opmMeasurement.Thresholds.Max.Formatted;
      var updatedValue = Math.Round(value, 2).ToString(CultureInfo.InvariantCulture) + " dBm";
      maxIntencity.Log = updatedValue;
      intencity.Log = updatedValue;
      var powerUnit = PMFormatter.CurrentFormatter;
      powerUnit.PowerUnit = Unit.W;
      // As in SetFormattedValue, the linear text comes from the row's own value and unit converted
      // to watts.
      var thresholdInWatts = Kernos.Convert.ToUnit(Convert.ToDouble(thresholdItem.FailValue.Value), thresholdUnit, Unit.W);
      var formattedThreshold = powerUnit.FormatThresholdPower(thresholdInWatts, true);
      updatedValue = formattedThreshold.ToString(CultureInfo.InvariantCulture);
      var linear = opmMeasurement.Thresholds.Min.Formatted;
      var linearFormatted = opmMeasurement.Thresholds.Max.Formatted;
      linearFormatted.Linear = updatedValue;
      linear.Linear = updatedValue;
    }

    /// <summary>
    /// Resets to default.
    /// </summary>
    /// <param name="thresholdItem">The threshold item.</param>
    /// <param name="opmMeasurement">The opm measurement.</param>
    private static void ResetToDefault(ThresholdItem thresholdItem, OpmMeasurement opmMeasurement)
    {
      // A missing container is created first, even when the row name matches neither case.
      if (opmMeasurement.Thresholds == null)
      {
        opmMeasurement.Thresholds = new OpmThresholds();
      }

      if (thresholdItem.Name == Resource.MaximumPower)
      {
        opmMeasurement.Thresholds.Max = new Threshold();
        // Only Value is set on the new maximum. double.Parse uses the current culture and throws a
        // FormatException when the display value is not a number.
        opmMeasurement.Thresholds.Max.Value = double.Parse(thresholdItem.FailValue.DisplayValue);
      }
      else if (thresholdItem.Name == Resource.MinimumPower)
      {
        // A reset minimum is removed rather than set to a default.
        opmMeasurement.Thresholds.Min = null;
      }
    }

    /// <summary>
    /// Applies the modification.
    /// </summary>
    /// <param name="thresholdItem">The threshold item.</param>
    /// <param name="opmMeasurement">The opm measurement.</param>
    private static void ApplyModification(ThresholdItem thresholdItem, OpmMeasurement opmMeasurement)
    {
      // The container is created even if the row name matches neither case below.
      if (opmMeasurement.Thresholds == null)
      {
        opmMeasurement.Thresholds = new OpmThresholds();
      }

      if (thresholdItem.Name == Resource.MaximumPower)
      {
        // Turning a row off removes its threshold object from the measurement entirely.
        opmMeasurement.Thresholds.Max = null;
      }
      else if (thresholdItem.Name == Resource.MinimumPower)
      {
        opmMeasurement.Thresholds.Min = null;
      }
    }

    /// <summary>
    /// Handles the thrresholdItemChanged event of the grdPPMThresholds control for Config.
    /// </summary>
    /// <param name="e">The <see cref="ThresholdItemChangedEventArgs"/> instance containing the event data.</param>
    private void PmConfigThresholds(ThresholdItemChangedEventArgs e)
    {
      var waveLengthList = new List<double>();
      foreach (var measurement in this.selectedMeasurements)
      {
        // Only measurements whose reader object is a single PMMeasure are updated.
        var pmMeasure = measurement.MeasurementReaderObject as PMMeasure;
        if (pmMeasure != null)
        {
          foreach (var thresholdItem in e.ThresholdItems)
          {
            // The row wavelength is turned into an int key for the lookup, and the result is
            // checked back against the row after conversion to nanometres.
            var measureThreshold = pmMeasure.Thresholds.Elements.FindByWavelength(Convert.ToInt32(thresholdItem.WaveLength));
            if (OpmPpmFileProcessing.WavelengthToNanoMeters(measureThreshold.Wavelength) == thresholdItem.WaveLength)
            {
              if (!waveLengthList.Contains(OpmPpmFileProcessing.WavelengthToNanoMeters(measureThreshold.Wavelength)))
              {
                waveLengthList.Add(OpmPpmFileProcessing.WavelengthToNanoMeters(measureThreshold.Wavelength));
              }

              // The reset writes fixed values: 15 dBm for the maximum and -45 dBm for the minimum,
              // both applicable. ToUnit from dBm to dBm leaves each value as is.
              if (e.FieldChanged == ThresholdItemFieldChanged.All)
              {
                if (measureThreshold.MaximumPower != null)
                {
                  measureThreshold.MaximumPower.Fail = Kernos.Convert.ToUnit(15d, Unit.dBm, Unit.dBm);
                  measureThreshold.MaximumPower.Applicable = true;
                }

                if (measureThreshold.MinimumPower != null)
                {
                  measureThreshold.MinimumPower.Fail = Kernos.Convert.ToUnit(-45d, Unit.dBm, Unit.dBm);
                  measureThreshold.MinimumPower.Applicable = true;
                }

                // This break leaves the loop over the edited rows, so for this measurement only
                // the first matching wavelength is reset and added to the list.
                break;
              }

              // Any other edit is routed by row name; rows with other names are ignored.
              if (thresholdItem.Name == Resource.MaximumPower)
              {
                this.PmThresholdForMaximumPower(e, measurement, thresholdItem, measureThreshold);
              }
              else if (thresholdItem.Name == Resource.MinimumPower)
              {
                this.PmThresholdForMinimumPower(e, measurement, thresholdItem, measureThreshold);
              }
            }
          }
        }
      }

      // The refresh reselects the wavelengths that were touched.
      this.RefreshGrid(waveLengthList);
    }

    /// <summary>
    /// Refreshes the grid.
    /// </summary>
    /// <param name="wavelengthList">The wavelength list.</param>
    private void RefreshGrid(List<double> wavelengthList)
    {
      // Pushes the edits into the measurements and flags the result tabs before the grid is
      // rebuilt.
      this.UpdateThresholdItem();
      grdPpmThresholds.Refresh();
      // Rebuilds from a copy of the live selection, which can differ from this page's own copy.
      var ppmMeasurements = new List<IMeasurement>();
      foreach (var measurement in ServiceRepository.MeasurementWindowService.SelectedMeasurements)
      {
        ppmMeasurements.Add(measurement);
      }

      // The grid is emptied first; when the selection is empty, InitFttxThresholdTabPage changes
      // nothing and the grid stays empty.
      grdPpmThresholds.ThresholdItems = null;
      this.InitFttxThresholdTabPage(ppmMeasurements);
      // Reselects the wavelengths the updater returned, so the user keeps seeing the rows they
      // just edited.
      grdPpmThresholds.WaveLengthSortedList.SelectedItems = wavelengthList;
    }

    /// <summary>
    /// Gets the count of PM wavelength from the selected measurements.
    /// </summary>
    /// <param name="e">The <see cref="ThresholdItemChangedEventArgs"/> instance containing the event data.</param>
    /// <returns>List of wavelength.</returns>
    private List<double> PmThresholds(ThresholdItemChangedEventArgs e)
    {
      var waveLengthList = new List<double>();
      foreach (var measurement in this.selectedMeasurements)
      {
        // Turns the reader object into one collection: a List<IMeasure> is copied item by item,
        // and a PMMeasureCollection is used directly. A single PMMeasure is wrapped, and any other
        // type gives an empty collection.
        var pmMeasurements = new PMMeasureCollection();
        if (measurement.MeasurementReaderObject is List<IMeasure>)
        {
          foreach (var measure in measurement.MeasurementReaderObject as List<IMeasure>)
          {
            pmMeasurements.Add(measure as PMMeasure);
          }
        }
        else
        {
          if (measurement.MeasurementReaderObject is PMMeasureCollection)
          {
            pmMeasurements = measurement.MeasurementReaderObject as PMMeasureCollection;
          }
          else if (measurement.MeasurementReaderObject is PMMeasure)
          {
            pmMeasurements.Add(measurement.MeasurementReaderObject as PMMeasure);
          }
        }

        foreach (var pmMeasure in pmMeasurements)
        {
          foreach (var pmMeasureData in pmMeasure.Measures)
          {
            // Reset for each measure datum; they record whether the maximum and minimum rows have
            // been reset, so the loop can stop once both are done.
            var isMax = false;
            var isMin = false;
            // The threshold is looked up by the measured datum's wavelength, and a missing
            // threshold skips that datum.
            var measureThreshold = pmMeasure.Thresholds.Elements.FindByWavelength(Convert.ToInt32(OpmPpmFileProcessing.WavelengthToNanoMeters(pmMeasureData.Wavelength)));
            if (measureThreshold != null)
            {
              foreach (var thresholdItem in e.ThresholdItems)
              {
                // A row applies only when both the threshold's and the datum's wavelength, in
                // nanometres, equal the row's wavelength.
                if (OpmPpmFileProcessing.WavelengthToNanoMeters(measureThreshold.Wavelength) == thresholdItem.WaveLength && OpmPpmFileProcessing.WavelengthToNanoMeters(pmMeasureData.Wavelength) == thresholdItem.WaveLength)
                {
                  if (!waveLengthList.Contains(OpmPpmFileProcessing.WavelengthToNanoMeters(measureThreshold.Wavelength)))
                  {
                    waveLengthList.Add(OpmPpmFileProcessing.WavelengthToNanoMeters(measureThreshold.Wavelength));
                  }

                  if (e.FieldChanged == ThresholdItemFieldChanged.All)
                  {
                    var unitEnumValue = OpmPpmFileProcessing.GetPowerUnitEnumValue(thresholdItem.FailValue.Unit);
                    var maximumPowerInDbm = double.NaN;
                    // A NaN fail value stays NaN; any other value is converted from the row's unit
                    // to watts, so PM thresholds hold linear values.
                    if (!double.IsNaN(Convert.ToDouble(thresholdItem.FailValue.Value)))
                    {
                      maximumPowerInDbm = Kernos.Convert.ToUnit(Convert.ToDouble(thresholdItem.FailValue.Value), unitEnumValue, Unit.W);
                    }

                    if (thresholdItem.Name == Resource.MaximumPower && measureThreshold.MaximumPower != null)
                    {
                      measureThreshold.MaximumPower.Fail = maximumPowerInDbm;
                      // A reset restores the row's default apply flag, not its current one.
                      measureThreshold.MaximumPower.Applicable = (bool)thresholdItem.IsApply.DefaultValue;
                      isMax = true;
                    }
                    else if (thresholdItem.Name == Resource.MinimumPower && measureThreshold.MinimumPower != null)
                    {
                      measureThreshold.MinimumPower.Fail = maximumPowerInDbm;
                      measureThreshold.MinimumPower.Applicable = (bool)thresholdItem.IsApply.DefaultValue;
                      isMin = true;
                    }

                    // Once both rows have been reset for this datum, the remaining rows are
                    // skipped.
                    if (isMax && isMin)
                    {
                      break;
                    }
                  }
                  else
                  {
                    // For a normal edit, the first row that matches by name and wavelength is
                    // handled and the row loop ends, so one row is applied per datum.
                    if (thresholdItem.Name == Resource.MaximumPower)
                    {
                      this.PmThresholdForMaximumPower(e, measurement, thresholdItem, measureThreshold);
                      break;
                    }

                    if (thresholdItem.Name == Resource.MinimumPower)
                    {
                      this.PmThresholdForMinimumPower(e, measurement, thresholdItem, measureThreshold);
                      break;
                    }
                  }
                }
              }
            }
          }
        }
      }

      return waveLengthList;
    }

    /// <summary>
    /// PM threshold for maximum power.
    /// </summary>
    /// <param name="e">The <see cref="ThresholdItemChangedEventArgs"/> instance containing the event data.</param>
    /// <param name="measurement">The measurement.</param>
    /// <param name="threshold">The threshold.</param>
    /// <param name="measureThreshold">The measure threshold.</param>
    private void PmThresholdForMaximumPower(ThresholdItemChangedEventArgs e, IMeasurement measurement, ThresholdItem threshold, BasicPMThreshold measureThreshold)
    {
      // Measurements without a maximum threshold are left unchanged.
      if (measureThreshold.MaximumPower == null)
      {
        return;
      }

      if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
      {
        var unitEnumValue = OpmPpmFileProcessing.GetPowerUnitEnumValue(threshold.FailValue.Unit);
        // The new fail value is converted to watts, the same scale as the stored PM fail values it
        // is compared with.
        var maximumPowerInDbm = Kernos.Convert.ToUnit(Convert.ToDouble(threshold.FailValue.Value), unitEnumValue, Unit.W);

        if (measureThreshold.MinimumPower.Applicable)
        {
          // An applied minimum must stay strictly below the maximum; otherwise both take the new
          // value, for example a minimum of 1e-6 W and a new maximum of 5e-7 W both end at 5e-7 W,
          // and the grid's minimum row follows.
          if (maximumPowerInDbm > Convert.ToDouble(measureThreshold.MinimumPower.Fail))
          {
            measureThreshold.MaximumPower.Fail = maximumPowerInDbm;
          }
          else
          {
            measureThreshold.MaximumPower.Fail = maximumPowerInDbm;
            measureThreshold.MinimumPower.Fail = maximumPowerInDbm;

            UpDateThresholdInGrid(Resource.MinimumPower, threshold, measurement);
          }
        }
        else
        {
          measureThreshold.MaximumPower.Fail = maximumPowerInDbm;
        }
      }
      else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
      {
        if (measureThreshold.MinimumPower.Applicable)
        {
          // Turning the maximum on or off only changes its flag while it lies above an applied
          // minimum; otherwise it also takes the minimum's fail value, and the grid row is updated
          // to match.
          if (measureThreshold.MaximumPower != null && measureThreshold.MaximumPower.Fail > measureThreshold.MinimumPower.Fail)
          {
            measureThreshold.MaximumPower.Applicable = (bool)threshold.IsApply.Value;
          }
          else
          {
            if (measureThreshold.MaximumPower == null)
            {
              measureThreshold.MaximumPower = new ThresholdValue();
            }

            measureThreshold.MaximumPower.Applicable = (bool)threshold.IsApply.Value;
            var tempValue = measureThreshold.MinimumPower.Fail;
            measureThreshold.MaximumPower.Fail = tempValue;
            UpdateGridThresholdsApply(Resource.MaximumPower, measureThreshold, measurement, tempValue);
          }
        }
        else
        {
          // Without an applied minimum there is no ordering to keep, so only the flag changes.
          measureThreshold.MaximumPower.Applicable = (bool)threshold.IsApply.Value;
        }
      }
    }

    /// <summary>
    /// PM threshold for minimum power.
    /// </summary>
    /// <param name="e">The <see cref="ThresholdItemChangedEventArgs"/> instance containing the event data.</param>
    /// <param name="measurement">The measurement.</param>
    /// <param name="threshold">The threshold.</param>
    /// <param name="measureThreshold">The measure threshold.</param>
    private void PmThresholdForMinimumPower(ThresholdItemChangedEventArgs e, IMeasurement measurement, ThresholdItem threshold, BasicPMThreshold measureThreshold)
    {
      // Measurements without a minimum threshold are left unchanged.
      if (measureThreshold.MinimumPower == null)
      {
        return;
      }

      if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
      {
        var unitEnumValue = OpmPpmFileProcessing.GetPowerUnitEnumValue(threshold.FailValue.Unit);
        var minimumPowerInDbm = Kernos.Convert.ToUnit(Convert.ToDouble(threshold.FailValue.Value), unitEnumValue, Unit.W);
        // This mirrors the maximum case: a new minimum at or above an applied maximum moves both
        // to the new value and updates the grid's maximum row.
        if (measureThreshold.MaximumPower != null && measureThreshold.MaximumPower.Applicable)
        {
          if (minimumPowerInDbm < Convert.ToDouble(measureThreshold.MaximumPower.Fail))
          {
            measureThreshold.MinimumPower.Fail = minimumPowerInDbm;
          }
          else
          {
            measureThreshold.MinimumPower.Fail = minimumPowerInDbm;
            measureThreshold.MaximumPower.Fail = minimumPowerInDbm;
            UpDateThresholdInGrid(Resource.MaximumPower, threshold, measurement);
          }
        }
        else
        {
          measureThreshold.MinimumPower.Fail = minimumPowerInDbm;
        }
      }
      else if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
      {
        if (measureThreshold.MaximumPower != null && measureThreshold.MaximumPower.Applicable)
        {
          // Turning the minimum on or off keeps its value only while it lies strictly below an
          // applied maximum; otherwise it takes the maximum's fail value.
          if (measureThreshold.MinimumPower.Fail < measureThreshold.MaximumPower.Fail)
          {
            measureThreshold.MinimumPower.Applicable = (bool)threshold.IsApply.Value;
          }
          else
          {
            measureThreshold.MinimumPower.Applicable = (bool)threshold.IsApply.Value;
            var tempValue = measureThreshold.MaximumPower.Fail;
            measureThreshold.MinimumPower.Fail = tempValue;
            UpdateGridThresholdsApply(Resource.MinimumPower, measureThreshold, measurement, tempValue);
          }
        }
        else
        {
          measureThreshold.MinimumPower.Applicable = (bool)threshold.IsApply.Value;
        }
      }
    }

    /// <summary>
    /// Updates the grid thresholds Applicable.
    /// </summary>
    /// <param name="thresholdName">Name of the threshold.</param>
    /// <param name="applicable">applicable value</param>
    /// <param name="measurement">The measurement.</param>
    private void UpDateGridThresholdApplicable(string thresholdName, bool applicable, IMeasurement measurement)
    {
      foreach (var thresholdItem in grdPpmThresholds.ThresholdItems)
      {
        if (thresholdItem.Name == thresholdName && ((string)thresholdItem.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName))
        {
          thresholdItem.IsApply.Value = applicable;
        }
      }
    }

    /// <summary>
    /// Updates the grid thresholds apply.
    /// </summary>
    /// <param name="thresholdName">Name of the threshold.</param>
    /// <param name="threshold">The threshold.</param>
    /// <param name="measurement">The measurement.</param>
    /// <param name="newValue">The new value.</param>
    private static void UpdateGridThresholdsApply(string thresholdName, BasicPMThreshold threshold, IMeasurement measurement, double newValue)
    {
      Unit unit;
      // newValue is treated as dBm and converted to watts; the unit ToUnit reports becomes the
      // unit text written to the grid row.
      newValue = Kernos.Convert.ToUnit(newValue, Unit.dBm, Unit.W, out unit);
      var unitEnumValue = Kernos.Convert.UnitToString((int)unit);
      // A row matches on name, owning measurement and wavelength, with the threshold's wavelength
      // converted from metres to nanometres; only the first match is updated.
      foreach (var gridThreshold in from gridThreshold in grdPpmThresholds.ThresholdItems
                                    where gridThreshold.Name == thresholdName
                                          && ((string)gridThreshold.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName)
                                          && gridThreshold.WaveLength == Kernos.Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm)
                                    select gridThreshold)
      {
        gridThreshold.FailValue.Value = newValue;
        gridThreshold.FailValue.Unit = unitEnumValue;
        break;
      }
    }

    /// <summary>
    /// Updates the grid Olm thresholds Applicable.
    /// </summary>
    /// <param name="thresholdName">Name of the threshold.</param>
    /// <param name="threshold">The threshold.</param>
    /// <param name="measurement">The measurement.</param>
    /// <param name="newValue">The new value.</param>
    private static void UpdateGridOlmThresholdsApply(string thresholdName, BasicPMThreshold threshold, IMeasurement measurement, double newValue)
    {
      foreach (var gridThreshold in from gridThreshold in grdPpmThresholds.ThresholdItems
                                    where gridThreshold.Name == thresholdName
                                          && ((string)gridThreshold.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName)
                                          && gridThreshold.WaveLength == Kernos.Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm)
                                    select gridThreshold)
      {
        gridThreshold.FailValue.Value = newValue;
        break;
      }
    }

    /// <summary>
    /// Updates the threshold in the grid.
    /// </summary>
    /// <param name="thresholdName">Name of the threshold.</param>
    /// <param name="threshold">The threshold.</param>
    /// <param name="measurement">The measurement.</param>
    private void UpDateThresholdInGrid(string thresholdName, ThresholdItem threshold, IMeasurement measurement)
    {
      // Only the first row with this name, owning measurement and the edited row's wavelength is
      // changed.
      foreach (var gridThreshold in from gridThreshold in grdPpmThresholds.ThresholdItems
                                    where gridThreshold.Name == thresholdName
                                          && ((string)gridThreshold.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName)
                                          && gridThreshold.WaveLength == threshold.WaveLength
                                    select gridThreshold)
      {
        // The value is stored as a float, so it keeps single precision only.
        gridThreshold.FailValue.Value = Convert.ToSingle(threshold.FailValue.Value);
        break;
      }
    }
    #endregion Private function
  }
}
