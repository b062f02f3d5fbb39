/*
 * Lets the user view and edit pass/fail thresholds for the measurements selected in the
 * measurement window. The page has two ThresholdGrid controls, one for dispersion rows and one for
 * lambda-zero and slope rows, and a combo that offers Custom, the keys of
 * CDProjectSettings.PredefinedThresholdsDictionary, and None. UpdateTabPage rebuilds everything:
 * it refills the combo, snapshots Custom thresholds, sets the combo text and control states, then
 * fills the grids. Combo choices, grid edits and the default button all write threshold items into
 * each selected measurement, push them into the measurement's reader object through
 * UpdateMeasureThresholdData, and end in UpdateThresholdItem, which marks files modified, flags
 * the result and summary tabs, and calls UpdateTabPage again. The three fields
 * lastPredefinedThreshold, lastSelectedItem and customThresholdCollection carry state between
 * these calls, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Service;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.CdPlug.Classes;
using Ralsanex.FastReporter.CdPmd.Properties;
using MathNet.Numerics;
using Control = System.Windows.Forms.Control;
using FeatureMode = Ralsanex.FastReporter.ProductManagement.FeatureController.ModeType;
using CDThresholds = Ralsanex.Kernos.Optical.CDThresholds;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.Kernos.Measure.Thresholds;
using Ralsanex.Seda;
using Ralsanex.Seda.SignalProcessing;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.CDPlug
{
  /// <summary>
  /// Exposes itself through ITabPage with the id "CD ThresholdTabPage" at position 2.
  /// IsUpdateRequired starts true, so the page is built the first time it is shown, and
  /// UpdateTabPage clears the flag.
  /// </summary>
  internal sealed class CDThresholdsTabPage : TabPage, ITabPage
  {
    /// <summary>
    /// Holds "Custom", "None" or a predefined set name. A "*" is appended on the first grid edit,
    /// so "A" becomes "A*". AssignPredefinedThresholds writes this value into
    /// CDMeasure.Thresholds.Name and it is passed to CdXThresholdInformation.UpdateCdXThresholds.
    /// While it is empty, AssignPredefinedThresholds leaves the name unchanged.
    /// </summary>
    private string lastPredefinedThreshold = "";
    /// <summary>
    /// Holds the combo text last accepted as a selection. The selection handler returns early when
    /// the new text matches it, and the default button uses it to find the starred entry to
    /// replace. BuildThresholdsGroups resets it to empty, and
    /// SetPredefinedComboTextForMeasurementThreshold sets it again.
    /// </summary>
    private string lastSelectedItem = string.Empty;
    /// <summary>
    /// Cap applied by GetColumnWidth to columns 2 and 4 only. A wider fail column is cut back to
    /// this width so both grids keep the same layout.
    /// </summary>
    private const int FAIL_COLUMN_MAX_WIDTH = 125;

    private ComboBox cboPredefinedThresholds;
    private Label lblPredefinedThresholds;
    private Label lblCd;
    private Label lblThresholdsUpdated;
    /// <summary>
    /// Holds Custom threshold snapshots keyed by test file name followed by the measurement id
    /// value, so "fileA" with id 12 gives "fileA12". ReadCustomThresholds restores them when Custom
    /// is chosen again. The dictionary is cleared and refilled on every BuildThresholdsGroups.
    /// </summary>
    private readonly Dictionary<string, ThresholdItemCollection> customThresholdCollection = new Dictionary<string, ThresholdItemCollection>();
    private GroupBox gbDispersion;
    private GroupBox gbLambdaZero;
    private ThresholdGrid thresholdGridDispersion;
    private ThresholdGrid thresholdGridSlope;
    private Button btnDefaultSettings;
    private Label lblNote;
    private Label lblDescription;

    private TableLayoutPanel tabLayoutPanel;

    /// <summary>
    /// True means if the tabpage should be updated ie it is not up to date or not.
    /// </summary>
    public bool IsUpdateRequired { get; set; } = true;

    /// <summary>
    /// InitializeComponent must run first because every control used below is created there. The
    /// selection handler is attached only after the combo exists. DpiSettings.GetControlSettings is
    /// paired with the SetControlSettings call at the end of UpdateTabPage.
    /// </summary>
    public CDThresholdsTabPage()
    {
      InitializeComponent();
      gbDispersion.Text = Resource.DispersionName;
      gbLambdaZero.Text = Resource.LambdaZero;

      // Both grids share the same messages. UpdateTabPage may later replace EditNotAllowedMessage
      // in Basic mode.
      thresholdGridDispersion.OutOfRangeMessage = Ralsanex.FastReporter.CdPlug.Properties.Resource.Invalid_ThresholdMessage;
      thresholdGridSlope.OutOfRangeMessage = Ralsanex.FastReporter.CdPlug.Properties.Resource.Invalid_ThresholdMessage;
      thresholdGridDispersion.EditNotAllowedMessage = Ralsanex.FastReporter.CdPlug.Properties.Resource.LiteReporterEdit;
      thresholdGridSlope.EditNotAllowedMessage = Ralsanex.FastReporter.CdPlug.Properties.Resource.LiteReporterEdit;

      cboPredefinedThresholds.SelectedIndexChanged += cboPredefinedThresholds_SelectedIndexChanged;
      var setting = new DpiSettings();
      setting.GetControlSettings(this);
    }

    /// <summary>
    /// Returning the current display location keeps the scroll position unchanged when focus moves
    /// to a child control inside this auto-scrolling page.
    /// </summary>
    protected override Point ScrollToControl(Control activeControl)
    {
      return DisplayRectangle.Location;
    }

    /// <summary>
    /// Creates and places the controls by hand. lblDescription sits to the right of lblNote at a
    /// distance of lblNote.PreferredWidth, and its MaximumSize gives a width limit with no height
    /// limit, so long text wraps downward. The grids start with no items and hide their add, remove
    /// and default buttons.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(CDThresholdsTabPage));
      this.lblCd = new System.Windows.Forms.Label();
      lblCd.Font = new Font("Tahoma", 8, FontStyle.Bold);
      this.AutoScroll = true;
      this.lblPredefinedThresholds = new System.Windows.Forms.Label();
      this.cboPredefinedThresholds = new System.Windows.Forms.ComboBox();
      this.thresholdGridDispersion = new ThresholdGrid();
      this.thresholdGridSlope = new ThresholdGrid();
      this.btnDefaultSettings = new System.Windows.Forms.Button();

      this.tabLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.lblThresholdsUpdated = new System.Windows.Forms.Label();
      this.gbDispersion = new System.Windows.Forms.GroupBox();
      this.gbLambdaZero = new System.Windows.Forms.GroupBox();
      resources.ApplyResources(this.btnDefaultSettings, "btnDefaultSettings");
      this.btnDefaultSettings.Name = "btnDefaultSettings";
      btnDefaultSettings.AutoSize = true;
      this.btnDefaultSettings.Click += new System.EventHandler(this.btnDefaultSettings_Click);
      this.btnDefaultSettings.Enabled = false;
      // 
      // lblCd
      // 
      resources.ApplyResources(this.lblCd, "lblCd");
      this.lblCd.Name = "lblCd";
      // 
      // lblPredefinedThresholds
      // 
      resources.ApplyResources(this.lblPredefinedThresholds, "lblPredefinedThresholds");
      this.lblPredefinedThresholds.Name = "lblPredefinedThresholds";
      this.lblPredefinedThresholds.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular);
      this.lblPredefinedThresholds.AutoSize = true;
      // 
      // lblThresholdsUpdated
      // 
      resources.ApplyResources(this.lblThresholdsUpdated, "lblThresholdsUpdated");
      this.lblThresholdsUpdated.Name = "lblThresholdsUpdated";
      this.lblThresholdsUpdated.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular);
      this.lblThresholdsUpdated.AutoSize = true;
      // 
      // gbDispersion
      // 
      this.gbDispersion.Controls.Add(this.thresholdGridDispersion);
      resources.ApplyResources(this.gbDispersion, "gbDispersion");
      this.gbDispersion.Name = "gbDispersion";
      this.gbDispersion.TabStop = false;
      // 
      // gbLambdaZero
      // 
      this.gbLambdaZero.Controls.Add(this.thresholdGridSlope);
      resources.ApplyResources(this.gbLambdaZero, "gbLambdaZero");
      this.gbLambdaZero.Name = "gbLambdaZero";
      this.gbLambdaZero.TabStop = false;
      // 
      // cboPredefinedThresholds
      // 
      this.cboPredefinedThresholds.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboPredefinedThresholds.FormattingEnabled = true;
      resources.ApplyResources(this.cboPredefinedThresholds, "cboPredefinedThresholds");
      this.cboPredefinedThresholds.Name = "cboPredefinedThresholds";
      this.cboPredefinedThresholds.Width = 185;
      // 
      // thresholdGridDispersion
      // 
      this.thresholdGridDispersion.IsReadOnly = false;
      resources.ApplyResources(this.thresholdGridDispersion, "thresholdGridDispersion");
      this.thresholdGridDispersion.Name = "thresholdGridDispersion";
      this.thresholdGridDispersion.ShowAddButton = false;
      this.thresholdGridDispersion.ShowRemoveButton = false;
      this.thresholdGridDispersion.ThresholdItems = null;
      this.thresholdGridDispersion.ShouldShowDefaultSettingButton = false;
      this.thresholdGridDispersion.ThresholdItemChanged += ThresholdItemChanged;
      // 
      // thresholdGridSlope
      // 

      this.thresholdGridSlope.IsReadOnly = false;
      resources.ApplyResources(this.thresholdGridSlope, "thresholdGridSlope");
      this.thresholdGridSlope.Name = "thresholdGridSlope";
      this.thresholdGridSlope.ShowAddButton = false;
      this.thresholdGridSlope.ShowRemoveButton = false;
      this.thresholdGridSlope.ThresholdItems = null;
      this.thresholdGridSlope.ShouldShowDefaultSettingButton = false;
      this.thresholdGridSlope.ThresholdItemChanged += ThresholdItemChanged;

      lblNote = new Label();
      lblDescription = new Label();

      resources.ApplyResources(this.lblNote, "lblNote");
      this.lblNote.AutoSize = true;
      this.lblNote.Visible = true; //initial state
      this.lblNote.Location = new Point(10, 295);
      this.lblNote.Text = Ralsanex.FastReporter.CdPlug.Properties.Resource.Note;

      this.lblDescription.AutoSize = true;
      this.lblDescription.Visible = true;
      this.lblDescription.Location = new Point(10, 295);
      this.lblDescription.Left = lblNote.Left + lblNote.PreferredWidth;
      this.lblDescription.Top = lblNote.Top;
      this.lblDescription.AutoSize = true;
      this.lblDescription.MaximumSize = new Size(600, 0);

      // 
      // tabLayoutPanel
      // 
      this.tabLayoutPanel.AccessibleDescription = null;
      this.tabLayoutPanel.AccessibleName = null;
      this.tabLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      resources.ApplyResources(this.tabLayoutPanel, "tabLayoutPanel");
      this.tabLayoutPanel.BackgroundImage = null;
      this.tabLayoutPanel.Font = null;
      this.tabLayoutPanel.Name = "tabLayoutPanel";
      // 
      // this
      // 
      resources.ApplyResources(this, "$this");
      this.UseVisualStyleBackColor = true;
      this.Controls.Add(this.lblCd);
      this.Controls.Add(this.lblPredefinedThresholds);
      this.Controls.Add(this.cboPredefinedThresholds);
      this.Controls.Add(this.btnDefaultSettings);
      this.Controls.Add(this.lblNote);
      this.Controls.Add(this.gbDispersion);
      this.Controls.Add(this.gbLambdaZero);
      this.Controls.Add(this.tabLayoutPanel);
      // The labels that start with no text come after the fill panel: with no width Mono leaves their windows out
      // of the stacking order, and the controls added after one stood over those added before it (the panel hid
      // the predefined thresholds).
      this.Controls.Add(this.lblDescription);
      this.Controls.Add(this.lblThresholdsUpdated);
      this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.Anchor = AnchorStyles.Left | AnchorStyles.Top;
      this.Name = "Thresholds";
      this.ResumeLayout(false);
    }
    /// <summary>
    /// The combo is filled before BuildThresholdsGroups runs, because the combo-text methods look
    /// up names in its items and insert starred entries before the last item.
    /// </summary>
    private void InitTabPage(List<IMeasurement> measurements)
    {
      FillPredefinedComboThresholdItem();
      BuildThresholdsGroups(measurements);
    }

    /// <summary>
    /// In Basic mode with more than one selected measurement, editing in both grids is turned off
    /// and their message is replaced. Otherwise editing is allowed again, which undoes an earlier
    /// lock.
    /// </summary>
    public void UpdateTabPage(List<IMeasurement> measurements)
    {
      if (ServiceRepository.FeatureController.Mode == FeatureMode.Basic && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
      {
        thresholdGridDispersion.AllowEdit = false;
        thresholdGridSlope.AllowEdit = false;

        thresholdGridDispersion.EditNotAllowedMessage = ServiceRepository.GetService<FeatureController>().IstrialExpired.ToString();
        thresholdGridSlope.EditNotAllowedMessage = ServiceRepository.GetService<FeatureController>().IstrialExpired.ToString();
      }
      else
      {
        thresholdGridDispersion.AllowEdit = true;
        thresholdGridSlope.AllowEdit = true;
      }

      Update();
      // The handler is detached while InitTabPage clears the items and sets the combo text.
      // Otherwise those changes would run the selection logic and rewrite the measurements'
      // thresholds while the page is only being redrawn.
      cboPredefinedThresholds.SelectedIndexChanged -= cboPredefinedThresholds_SelectedIndexChanged;
      InitTabPage(measurements);
      cboPredefinedThresholds.SelectedIndexChanged += cboPredefinedThresholds_SelectedIndexChanged;
      IsUpdateRequired = false;
      // Runs after the rebuild so the settings captured in the constructor apply to the refreshed
      // controls.
      var setting = new DpiSettings();
      setting.SetControlSettings(this);
    }

    /// <summary>
    /// Marks a predefined set as changed once, so "A" becomes "A*" and a second edit leaves "A*".
    /// "Custom" is never starred. The order is: write the edit into the measurements, repaint the
    /// grid, refresh the Custom snapshot from the measurements just written, then propagate through
    /// UpdateThresholdItem.
    /// </summary>
    private void ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
    {
      if (lastPredefinedThreshold != "Custom" && !lastPredefinedThreshold.Contains("*"))
        lastPredefinedThreshold += "*";
      UpdateThresholdData(e);
      (sender as ThresholdGrid)?.Refresh();

      // The snapshot is refreshed only while Custom is shown, so edits to a predefined set do not
      // overwrite the saved Custom values.
      if (cboPredefinedThresholds.Text == Resources.Custom)
        UpdateCustomThresholdCollection();

      UpdateThresholdItem();
    }

    /// <summary>
    /// Copies the current items of each selected measurement back into that measurement's Custom
    /// snapshot. The three secondary-wavelength and LambdaZero items are copied only for
    /// CdXMeasurement. A measurement with no snapshot under its key is skipped. Each value is
    /// cloned, so later edits to the measurement do not reach the snapshot.
    /// </summary>
    private void UpdateCustomThresholdCollection()
    {
      var selectedMeasurements = ServiceRepository.FastReporterHaService
        .GetService<IMeasurementWindowServices>().SelectedMeasurements;
      foreach (IMeasurement measurement in selectedMeasurements)
      {
        var key = measurement.TestFile.FileName + 
                  measurement.MeasurementWindowInfo.MeasurementId.Value;

        // Filtering a dictionary by key yields either no pair or exactly one pair, so the inner
        // loop runs at most once.
        var customItems = customThresholdCollection.Where(thresholdCollection => thresholdCollection.Key == key);
        foreach (var customItem in customItems)
        {
          customItem.Value[Resource.DispersionThresholdName] = measurement.MeasurementThresholds[Resource.DispersionThresholdName].Clone();
          customItem.Value[string.Format(Resource.DispersionAtWavelength, 1550)] = measurement.MeasurementThresholds[string.Format(Resource.DispersionAtWavelength, 1550)].Clone();
          customItem.Value[Resource.DispersionCoeffat1550Name] = measurement.MeasurementThresholds[Resource.DispersionCoeffat1550Name].Clone();
          if (measurement is CdXMeasurement)
          {
            customItem.Value[Resource.DispersionAtSecondaryWavelength] = measurement.MeasurementThresholds[Resource.DispersionAtSecondaryWavelength].Clone();
            customItem.Value[Resource.DispersionCoeffatSecondaryWavelengthName] = measurement.MeasurementThresholds[Resource.DispersionCoeffatSecondaryWavelengthName].Clone();
            customItem.Value[Resource.LambdaZero] = measurement.MeasurementThresholds[Resource.LambdaZero].Clone();
          }

          customItem.Value[Resource.SlopeAtLambdaZero] = measurement.MeasurementThresholds[Resource.SlopeAtLambdaZero].Clone();
          customItem.Value[Resource.SlopeCoefficientAtLambdaZero] = measurement.MeasurementThresholds[Resource.SlopeCoefficientAtLambdaZero].Clone();
        }
      }
    }

    /// <summary>
    /// For every selected measurement and every item in the event, looks up the measurement's item
    /// by name and copies only the fields the event reports as changed. Afterwards the
    /// measurement's reader object is updated. With three selected measurements, one edit is
    /// written three times.
    /// </summary>
    private void UpdateThresholdData(ThresholdItemChangedEventArgs e)
    {
      var selectedMeasurements = ServiceRepository.FastReporterHaService
        .GetService<IMeasurementWindowServices>().SelectedMeasurements;
      foreach (IMeasurement measurement in selectedMeasurements)
      {
        foreach (var newThreshold in e.ThresholdItems)
        {
          var newCdThreshold = newThreshold as ThresholdItemMinMax;
          // Each edited item is expected to be a min/max item. A measurement without an item of
          // that name, such as a plain CD measurement for a CD-X-only row, is skipped.
          var oldCdThreshold = measurement.MeasurementThresholds[newThreshold.Name] as ThresholdItemMinMax;
          if (oldCdThreshold == null)
            continue;

          // The two fail-value cases copy both bounds together. The apply-min and apply-max cases
          // copy only the flag, and if that bound has no value they fill it with the item's own
          // MinValue or MaxValue, so switching a bound on gives it a limit. A FieldChanged value
          // not listed here changes nothing, but the measurement is still pushed through
          // UpdateMeasureThresholdData.
          switch (e.FieldChanged)
          {
            case ThresholdItemFieldChanged.FailMax:
            case ThresholdItemFieldChanged.FailOrFailMin:
              oldCdThreshold.FailValueMin.Value = newCdThreshold.FailValueMin.Value;
              oldCdThreshold.FailValueMax.Value = newCdThreshold.FailValueMax.Value;
              break;
            case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
              oldCdThreshold.IsApplyMin.Value = newCdThreshold.IsApplyMin.Value;
              oldCdThreshold.FailValueMin.Value ??= oldCdThreshold.FailValueMin.MinValue;
              break;
            case ThresholdItemFieldChanged.WarningOrIsApplyMax:
              oldCdThreshold.IsApplyMax.Value = newCdThreshold.IsApplyMax.Value;
              oldCdThreshold.FailValueMax.Value ??= oldCdThreshold.FailValueMax.MaxValue;
              break;
            case ThresholdItemFieldChanged.All:
              oldCdThreshold.FailValueMin.Value = newCdThreshold.FailValueMin.Value;
              oldCdThreshold.FailValueMax.Value = newCdThreshold.FailValueMax.Value;
              oldCdThreshold.IsApplyMin.Value = newCdThreshold.IsApplyMin.Value;
              oldCdThreshold.IsApplyMax.Value = newCdThreshold.IsApplyMax.Value;
              break;
          }
        }

        UpdateMeasureThresholdData(measurement);
      }
    }

    /// <summary>
    /// In Basic mode with several measurements selected, the page is rebuilt, the previous text is
    /// put back, and the activation dialog is shown, so the selection never takes effect. Otherwise
    /// the guards below let through only a real change, made while the combo is enabled, to an
    /// existing item.
    /// </summary>
    private void cboPredefinedThresholds_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (ServiceRepository.FeatureController.Mode == FeatureMode.Basic && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
      {
        UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);

        cboPredefinedThresholds.Text = lastSelectedItem;
        new ActivateFeaturesMessageDialog(ServiceRepository.FastReporterHaService
          .GetService<FeatureController>().IstrialExpired).ShowMessage();

        return;
      }

      // Re-selecting the entry already accepted does nothing, so the thresholds are not reapplied
      // and the "*" mark is not lost.
      if (cboPredefinedThresholds.SelectedIndex != -1 && cboPredefinedThresholds.Text.Trim() == lastSelectedItem.Trim()) return;

      //Here the enable property of the combo is used to avoid the execution of callback routine
      if (!cboPredefinedThresholds.Enabled) return;

      // An index of -1 occurs after the combo is cleared for mixed thresholds. No set is applied
      // in that state.
      if (cboPredefinedThresholds.SelectedIndex == -1) return;

      // The displayed Custom and None texts come from resources, but this field stores the fixed
      // words "Custom" and "None", because ThresholdItemChanged and UpdateCdThresholds compare it
      // against those literals. lastSelectedItem keeps the displayed text instead.
      lastPredefinedThreshold = cboPredefinedThresholds.SelectedItem.ToString() == Resources.Custom ? "Custom" :
        cboPredefinedThresholds.SelectedItem.ToString() == Resources.None ? "None" : cboPredefinedThresholds.SelectedItem.ToString();
      lastSelectedItem = cboPredefinedThresholds.SelectedItem.ToString();

      ProcessSelectedThresholdItem();
    }

    /// <summary>
    /// None records "None" as the project threshold identifier and gives every selected measurement
    /// empty thresholds. Any other entry loads a predefined set or the Custom snapshots. Both paths
    /// end in UpdateThresholdItem, which writes the change to the files and rebuilds the page.
    /// </summary>
    private void ProcessSelectedThresholdItem()
    {
      if (cboPredefinedThresholds.SelectedItem.ToString() == Resources.None)
      {
        CDProjectSettings.ThresholdIdentifier = "None";
        BuildEmptyThresholdItem();
      }
      else
        ReadThresholdData(cboPredefinedThresholds.SelectedItem.ToString());
      
      UpdateThresholdItem();
    }

    /// <summary>
    /// Returns quietly when the controls have not been created yet. Otherwise it resets the
    /// accepted selection and the snapshots, shows or hides the note, takes fresh snapshots, and
    /// then sets the combo, control states and grids. The combo stays disabled unless the file
    /// window's selected type is "CDPMD".
    /// </summary>
    public void BuildThresholdsGroups(List<IMeasurement> measurements)
    {
      if (cboPredefinedThresholds == null)
        return;

      lastSelectedItem = string.Empty;
      customThresholdCollection.Clear();

      SetLabelNotesVisible();

      BuildThresholdFromSelectedMeasurements(measurements);
      //prepare the grid item presentation 
      AddPredefinedThresholdItems(measurements);

      if (ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedType != "CDPMD")
        cboPredefinedThresholds.Enabled = false;
    }

    /// <summary>
    /// Application thresholds lock the grids, the combo and the default button first. The combo
    /// text must be set before ControlSettings and SaveLastCdThresholdItem run, because both read
    /// it. SetThresholdItem comes last and fills the grids.
    /// </summary>
    private void AddPredefinedThresholdItems(List<IMeasurement> measurements)
    {
      if (CDProjectSettings.IsApplicationThresholdApplied)
      {
        thresholdGridDispersion.IsReadOnly = true;
        thresholdGridSlope.IsReadOnly = true;
        btnDefaultSettings.Enabled = false;
        cboPredefinedThresholds.Enabled = false;
      }

      SetPredefinedComboText(measurements);

      ControlSettings(measurements);

      SaveLastCdThresholdItem();

      SetThresholdItem();
    }

    /// <summary>
    /// Autosizes the two fail columns in both grids, then gives each of columns 0 to 4 the larger
    /// of the two grids' widths so the columns line up. For example, column 0 at 60 and 80 becomes
    /// 80 in both grids, and column 2 at 140 and 90 becomes 125, the cap.
    /// </summary>
    private void SetGridAlignment()
    {
      thresholdGridDispersion.AutoSizeColumn(2);
      thresholdGridDispersion.AutoSizeColumn(4);
      thresholdGridSlope.AutoSizeColumn(2);
      thresholdGridSlope.AutoSizeColumn(4);

      for (int i = 0; i < 5; i++)
      {
        int dispersionColumnWidth = thresholdGridDispersion.GetColumnWidth(i);
        int lambdaColumnWidth = thresholdGridSlope.GetColumnWidth(i);
        int width = GetColumnWidth(i, dispersionColumnWidth, lambdaColumnWidth);

        thresholdGridSlope.SetColumnWidth(i, width);
        thresholdGridDispersion.SetColumnWidth(i, width);
      }
    }

    /// <summary>
    /// Picks the wider of the two widths. Only indices 2 and 4 are limited to
    /// FAIL_COLUMN_MAX_WIDTH, and a width below the cap is returned unchanged.
    /// </summary>
    private static int GetColumnWidth(int index, int dispersionColumnWidth, int lambdaColumnWidth)
    {
      int maxWidth = dispersionColumnWidth > lambdaColumnWidth ? dispersionColumnWidth : lambdaColumnWidth;
      if (index == 2 || index == 4)
      {
        if (maxWidth >= FAIL_COLUMN_MAX_WIDTH)
        {
          return FAIL_COLUMN_MAX_WIDTH;
        }
        return maxWidth;
      }

      return maxWidth;
    }

    /// <summary>
    /// If the none option is set, empties the fail values of the thresholds
    /// of the selected CD measurements.
    /// </summary>
    /// <param name="measurements"></param>
    private void BuildThresholdFromSelectedMeasurements(List<IMeasurement> measurements)
    {
      // Under application thresholds no snapshots are taken, so customThresholdCollection stays
      // empty.
      if (CDProjectSettings.IsApplicationThresholdApplied)
      {
        return;
      }
      // Only measurements whose type is "CD" and whose threshold collection is non-null and
      // non-empty are processed. For a measurement whose dispersion item is named "None", every
      // fail value is cleared: both bounds on min/max items, and the single FailValue on the
      // others.
      foreach (var measurement in measurements.Where(measurement =>
        {
          var thresholdItems = measurement.MeasurementThresholds;
          return (thresholdItems != null) && (thresholdItems.Count > 0) && measurement.MeasurementType == "CD";
        }))
      {
        if (Equals(measurement.MeasurementThresholds[Resource.DispersionThresholdName].PredefinedThresholdName, "None"))
        {
          foreach (ThresholdItem cdThreshold in measurement.MeasurementThresholds)
          {
            if (cdThreshold is ThresholdItemMinMax cdXThreshold)
            {
              cdXThreshold.FailValueMin.Value = null;
              cdXThreshold.FailValueMax.Value = null;
            }
            else
            {
              cdThreshold.FailValue.Value = null;
            }
          }
        }
        SaveCustomThresholdItems(measurement);
      }
    }

    /// <summary>
    /// When the measurement's dispersion item is marked with the Custom text, its whole collection
    /// is cloned into the snapshot, replacing any earlier one. For any other name, the snapshot
    /// starts from items built from the factory default template, so choosing Custom later shows
    /// those defaults.
    /// </summary>
    private void SaveCustomThresholdItems(IMeasurement measurement)
    {
      string key;

      if (measurement.MeasurementThresholds[Resource.DispersionThresholdName].PredefinedThresholdName == Resources.Custom)
      {
        key = measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value;
        if (customThresholdCollection.ContainsKey(key))
        {
          customThresholdCollection[key] = measurement.MeasurementThresholds.Clone() as ThresholdItemCollection;
          return;
        }

        customThresholdCollection.Add(key, measurement.MeasurementThresholds.Clone() as ThresholdItemCollection);
        return;
      }

      //first time add the default application level thresholds
      var appSettings = CDProjectSettings.BuildItemsFromPredefinedThresholds(ServiceRepository.FastReporterHaService
        .GetService<IApplicationSetting>().FactoryDefaultTemplate);
      key = measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value;
      customThresholdCollection.Add(key, appSettings.Clone() as ThresholdItemCollection);
    }

    /// <summary>
    /// The note and its description are shown only while application thresholds apply, and the text
    /// is chosen at that time.
    /// </summary>
    private void SetLabelNotesVisible()
    {
      if (CDProjectSettings.IsApplicationThresholdApplied)
      {
        lblNote.Visible = true;
        lblDescription.Visible = true;
        SetLabelText();
      }
      else
      {
        lblNote.Visible = false;
        lblDescription.Visible = false;
      }
    }

    private void SetLabelText()
    {
      FeatureController featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();
      // The message depends on whether the feature controller supports projects.
      lblDescription.Text = (!featureController.SupportProject) ? Resource.Message_CDApplicationThresholdsAppliedLight: Resource.Message_CDApplicationThresholdsAppliedStandard;
    }

    private void SetPredefinedComboText(List<IMeasurement> measurements)
    {
      if (CDProjectSettings.IsApplicationThresholdApplied)
      {
        SetPredefinedComboTextForApplicationThreshold();
      }
      else
      {
        SetPredefinedComboTextForMeasurementThreshold(measurements);
      }
    }

    /// <summary>
    /// Uses the dispersion item's set name from the first measurement, so the list must not be
    /// empty. If the measurements differ in threshold or set name, the combo is cleared and nothing
    /// counts as accepted. A name not found in the combo, ignoring "*", is treated as Custom. When
    /// GetIsStandard is false, the entry is replaced in place by a starred copy: with items Custom,
    /// A, B, None and name "A", "A" at index 1 becomes "A*".
    /// </summary>
    private void SetPredefinedComboTextForMeasurementThreshold(List<IMeasurement> measurements)
    {
      string predefinedThresholdName = measurements[0].MeasurementThresholds[Resource.DispersionThresholdName].PredefinedThresholdName;
      bool isStandard = CdPmdXThresholdInformation.GetIsStandard(measurements[0]);
      var checkResults = CdPmdXThresholdInformation.CheckIsSameThreshold(measurements, Resource.DispersionThresholdName, predefinedThresholdName, isStandard);
      bool isSameThreshold = checkResults.Item1;
      bool isSamePredefinedThresholdforAll = checkResults.Item2;
      if (!isSameThreshold || !isSamePredefinedThresholdforAll)
      {
        lastSelectedItem = "";
        cboPredefinedThresholds.SelectedIndex = -1;
        return;
      }
      if (!cboPredefinedThresholds.Items.Contains(predefinedThresholdName.Replace("*", "")))
        predefinedThresholdName = Resources.Custom;
      if (!isStandard)
      {

        // When the name is missing from the combo, the starred entry goes just before the last
        // item, which FillPredefinedComboThresholdItem always makes None.
        int indexAt = cboPredefinedThresholds.Items.Count - 1;

        if (cboPredefinedThresholds.Items.Contains(predefinedThresholdName))
        {
          indexAt = cboPredefinedThresholds.Items.IndexOf(predefinedThresholdName);
          cboPredefinedThresholds.Items.Remove(predefinedThresholdName);
        }

        predefinedThresholdName += "*";

        if (!cboPredefinedThresholds.Items.Contains(predefinedThresholdName))
        {
          cboPredefinedThresholds.Items.Insert(indexAt, predefinedThresholdName);
        }
      }

      SetPredefinedComboTextForSamePredefinedThreshold(predefinedThresholdName);

      lastSelectedItem = predefinedThresholdName;
    }
    /// <summary>
    /// If a starred name is being shown and the plain entry still exists, the plain entry is
    /// swapped for the starred one at the same index. The literals "Custom" and "None" are then
    /// mapped back to their displayed resource texts before the text is set, which selects the
    /// matching entry in the drop-down list.
    /// </summary>
    private void SetPredefinedComboTextForSamePredefinedThreshold(string predefinedThresholdName)
    {
      string rawPredefinedThresholdName = predefinedThresholdName.Replace("*", "");
      if (predefinedThresholdName.Contains("*") && cboPredefinedThresholds.Items.Contains(rawPredefinedThresholdName))
      {
        int oldIndex = cboPredefinedThresholds.Items.IndexOf(rawPredefinedThresholdName);
        cboPredefinedThresholds.Items.Remove(rawPredefinedThresholdName);
        cboPredefinedThresholds.Items.Insert(oldIndex, predefinedThresholdName);
      }

      cboPredefinedThresholds.Text = predefinedThresholdName == "Custom" ? Resources.Custom :
        predefinedThresholdName == "None" ? Resources.None : predefinedThresholdName;
    }

    /// <summary>
    /// Takes the name from the project threshold identifier, showing "None" as the None resource
    /// text. A starred identifier replaces its plain entry in place, or is inserted before None
    /// when the plain entry is absent.
    /// </summary>
    private void SetPredefinedComboTextForApplicationThreshold()
    {
      string predefinedThresholdName = CDProjectSettings.ThresholdIdentifier == "None" ? Resources.None :
        CDProjectSettings.ThresholdIdentifier;

      if(predefinedThresholdName.Contains("*"))
      {
        var rawPredefinedThresholdName = predefinedThresholdName.Replace("*", "");
        int indexAt = cboPredefinedThresholds.Items.Count - 1;

        if (cboPredefinedThresholds.Items.Contains(rawPredefinedThresholdName))
        {
          indexAt = cboPredefinedThresholds.Items.IndexOf(rawPredefinedThresholdName);
          cboPredefinedThresholds.Items.Remove(rawPredefinedThresholdName);
        }

        if (!cboPredefinedThresholds.Items.Contains(predefinedThresholdName))
        {
          cboPredefinedThresholds.Items.Insert(indexAt, predefinedThresholdName);
        }

      }

      //set the combo
      cboPredefinedThresholds.Text = predefinedThresholdName;
    }

    /// <summary>
    /// A single measurement from a file of type "CD" is enough to lock the page in
    /// ControlSettingsForCustomThreshold.
    /// </summary>
    private void ControlSettings(List<IMeasurement> measurements)
    {
      bool isContainCdFile = measurements.Any(measurement => measurement.TestFile.FileType == "CD");

      SetControlAsPerFeatureController(measurements, isContainCdFile);

      ControlSettingsForCustomThreshold(isContainCdFile);
    }

    /// <summary>
    /// When not locked, the grids become read-only and the default button is disabled if the combo
    /// shows None or is empty. The empty case occurs when mixed thresholds left no selection.
    /// </summary>
    private void ControlSettingsForCustomThreshold(bool isContainCdFile)
    {
      if (CDProjectSettings.IsApplicationThresholdApplied || isContainCdFile)
      {
        cboPredefinedThresholds.Enabled = false;
        thresholdGridDispersion.IsReadOnly = true;
        thresholdGridSlope.IsReadOnly = true;
        btnDefaultSettings.Enabled = false;
      }
      else
      {
        bool isReadOnly = cboPredefinedThresholds.Text == Resources.None || String.IsNullOrEmpty(cboPredefinedThresholds.Text);
        cboPredefinedThresholds.Enabled = true;
        thresholdGridDispersion.IsReadOnly = isReadOnly;
        thresholdGridSlope.IsReadOnly = isReadOnly;
        btnDefaultSettings.Enabled = !isReadOnly;
      }

    }
    
    private void SetControlAsPerFeatureController(List<IMeasurement> measurements, bool isContainCdFile)
    {
      if(!isContainCdFile && measurements.Count == 1)
      {
        cboPredefinedThresholds.Enabled = true;
      }
    }

    /// <summary>
    /// A predefined name loads that set from the project settings, and Custom restores the
    /// snapshots. The grids are then refilled from the measurements.
    /// </summary>
    private void ReadThresholdData(string thresholdFileName)
    {
      if (thresholdFileName != Resources.Custom)
      {
        ReadCdProjectSettings(thresholdFileName);
      }
      else
      {
        ReadCustomThresholds();
      }

      SetThresholdItem();
    }

    /// <summary>
    /// Restores each selected measurement's items from its snapshot. A measurement with no snapshot
    /// keeps its current items but is still pushed to its reader object.
    /// </summary>
    private void ReadCustomThresholds()
    {
      var selectedMeasurements = ServiceRepository.FastReporterHaService
        .GetService<IMeasurementWindowServices>().SelectedMeasurements;
      foreach (IMeasurement measurement in selectedMeasurements)
      {
        var key = measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value;

        var customItems = customThresholdCollection.Where(thresholdCollection => thresholdCollection.Key == key);
        foreach (var customItem in customItems)
        {
          measurement.MeasurementThresholds[Resource.DispersionThresholdName] = customItem.Value[Resource.DispersionThresholdName].Clone();
          measurement.MeasurementThresholds[string.Format(Resource.DispersionAtWavelength, 1550)] = customItem.Value[string.Format(Resource.DispersionAtWavelength, 1550)].Clone();
          measurement.MeasurementThresholds[Resource.DispersionCoeffat1550Name] = customItem.Value[Resource.DispersionCoeffat1550Name].Clone();
          if (measurement is CdXMeasurement)
          {
            measurement.MeasurementThresholds[Resource.DispersionAtSecondaryWavelength] = customItem.Value[Resource.DispersionAtSecondaryWavelength].Clone();
            measurement.MeasurementThresholds[Resource.DispersionCoeffatSecondaryWavelengthName] = customItem.Value[Resource.DispersionCoeffatSecondaryWavelengthName].Clone();
            measurement.MeasurementThresholds[Resource.LambdaZero] = customItem.Value[Resource.LambdaZero].Clone();
          }

          measurement.MeasurementThresholds[Resource.SlopeAtLambdaZero] = customItem.Value[Resource.SlopeAtLambdaZero].Clone();
          measurement.MeasurementThresholds[Resource.SlopeCoefficientAtLambdaZero] = customItem.Value[Resource.SlopeCoefficientAtLambdaZero].Clone();
        }

        UpdateMeasureThresholdData(measurement);
      }
    }

    /// <summary>
    /// Copies the named items from one predefined set into every selected measurement and updates
    /// each reader object. The secondary-wavelength and LambdaZero items are copied only for
    /// CdXMeasurement.
    /// </summary>
    private void ReadCdProjectSettings(string thresholdFileName)
    {
      // The collection read from settings is cloned once so the shared copy is never changed. Each
      // item is cloned again per measurement, so measurements never share instances.
      var cdProjectSettings = (ThresholdItemCollection)CDProjectSettings.ReadThresholdData(thresholdFileName).Clone();

      var selectedMeasurements = ServiceRepository.FastReporterHaService
        .GetService<IMeasurementWindowServices>().SelectedMeasurements;
      foreach (IMeasurement measurement in selectedMeasurements)
      {
        measurement.MeasurementThresholds[Resource.DispersionThresholdName]
          = cdProjectSettings[Resource.DispersionThresholdName].Clone();
        measurement.MeasurementThresholds[String.Format(Resource.DispersionAtWavelength, 1550)]
          = cdProjectSettings[String.Format(Resource.DispersionAtWavelength, 1550)].Clone();
        measurement.MeasurementThresholds[Resource.DispersionCoeffat1550Name]
          = cdProjectSettings[Resource.DispersionCoeffat1550Name].Clone();
        if (measurement is CdXMeasurement)
        {
          measurement.MeasurementThresholds[Resource.DispersionAtSecondaryWavelength]
            = cdProjectSettings[Resource.DispersionAtSecondaryWavelength].Clone();
          measurement.MeasurementThresholds[Resource.DispersionCoeffatSecondaryWavelengthName]
            = cdProjectSettings[Resource.DispersionCoeffatSecondaryWavelengthName].Clone();
          measurement.MeasurementThresholds[Resource.LambdaZero]
            = cdProjectSettings[Resource.LambdaZero].Clone();
        }
        measurement.MeasurementThresholds[Resource.SlopeAtLambdaZero]
          = cdProjectSettings[Resource.SlopeAtLambdaZero].Clone();
        
        measurement.MeasurementThresholds[Resource.SlopeCoefficientAtLambdaZero]
          = cdProjectSettings[Resource.SlopeCoefficientAtLambdaZero].Clone();

        UpdateMeasureThresholdData(measurement);
      }
    }

    /// <summary>
    /// Builds fresh collections for both grids. Under application thresholds they come from the
    /// project settings, using the CdX form if any selected measurement is a CdXMeasurement.
    /// Otherwise they are cloned from the measurements. The grids are assigned only if they exist,
    /// and are then aligned and grayed.
    /// </summary>
    private void SetThresholdItem()
    {
      var dispersionThresholdItemsCollection = new ThresholdItemCollection();
      var lambdaZeroThresholdItemsCollection = new ThresholdItemCollection();

      if (CDProjectSettings.IsApplicationThresholdApplied)
      {
        if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements
          .Any(measurement => measurement is CdXMeasurement))
        {
          AddApplicationThresholdsForCdXMeasurement(dispersionThresholdItemsCollection, lambdaZeroThresholdItemsCollection);
        }
        else
        {
          AddApplicationThresholdsForCdMeasurement(dispersionThresholdItemsCollection, lambdaZeroThresholdItemsCollection);
        }
      }
      else
      {
        AddMeasurementThresholds(dispersionThresholdItemsCollection, lambdaZeroThresholdItemsCollection);
      }
      
      if (thresholdGridDispersion == null || thresholdGridSlope == null)
        return;
       
     //set the the collection of items wich works are source for the data grid
     thresholdGridDispersion.ThresholdItems = dispersionThresholdItemsCollection;
     thresholdGridSlope.ThresholdItems = lambdaZeroThresholdItemsCollection;

      SetGridAlignment();
      GrayOutColumnsForOldCdFiles();
    }

    /// <summary>
    /// Adds rows for each selected measurement in turn, so two measurements give two dispersion
    /// rows per name. Optional items are added only when the measurement has them, which gives each
    /// measurement 3 to 5 dispersion rows and 2 or 3 lambda-zero rows.
    /// </summary>
    private static void AddMeasurementThresholds(ThresholdItemCollection dispersionThresholdItemsCollection, 
      ThresholdItemCollection lambdaZeroThresholdItemsCollection)
    {
      foreach (var selectedMeasurement in ServiceRepository.FastReporterHaService
        .GetService<IMeasurementWindowServices>().SelectedMeasurements)
      {
        dispersionThresholdItemsCollection.Add(selectedMeasurement
          .MeasurementThresholds[Resource.DispersionThresholdName].Clone());

        dispersionThresholdItemsCollection.Add(selectedMeasurement
          .MeasurementThresholds[string.Format(Resource.DispersionAtWavelength, 1550)].Clone());

        dispersionThresholdItemsCollection.Add(selectedMeasurement
          .MeasurementThresholds[Resource.DispersionCoeffat1550Name].Clone());

        var dispersionAtSecondaryWavelength = selectedMeasurement
          .MeasurementThresholds[Resource.DispersionAtSecondaryWavelength];
        if (dispersionAtSecondaryWavelength != null)
          dispersionThresholdItemsCollection.Add(dispersionAtSecondaryWavelength.Clone());

        var dispersionCoeffAtSecondaryWavelength = selectedMeasurement
          .MeasurementThresholds[Resource.DispersionCoeffatSecondaryWavelengthName];
        if (dispersionCoeffAtSecondaryWavelength != null)
          dispersionThresholdItemsCollection.Add(dispersionCoeffAtSecondaryWavelength.Clone());

        var lambdaZero = selectedMeasurement.MeasurementThresholds[Resource.LambdaZero];
        if (lambdaZero != null)
          lambdaZeroThresholdItemsCollection.Add(lambdaZero.Clone());

        lambdaZeroThresholdItemsCollection.Add(selectedMeasurement
          .MeasurementThresholds[Resource.SlopeAtLambdaZero].Clone());
        lambdaZeroThresholdItemsCollection.Add(selectedMeasurement
          .MeasurementThresholds[Resource.SlopeCoefficientAtLambdaZero].Clone());
      }
    }

    /// <summary>
    /// Adds the full set: five dispersion rows and three lambda-zero rows, each cloned from the
    /// project settings.
    /// </summary>
    private static void AddApplicationThresholdsForCdXMeasurement(ThresholdItemCollection dispersionThresholdItemsCollection, ThresholdItemCollection lambdaZeroThresholdItemsCollection)
    {
      dispersionThresholdItemsCollection.Add(CDProjectSettings.Dispersion.Clone());
      dispersionThresholdItemsCollection.Add(CDProjectSettings.DispersionAt1550.Clone());
      dispersionThresholdItemsCollection.Add(CDProjectSettings.DispersionCoefficientAt1550.Clone());
      dispersionThresholdItemsCollection.Add(CDProjectSettings.DispersionAtSecondaryWavelength.Clone());
      dispersionThresholdItemsCollection.Add(CDProjectSettings.DispersionCoefficientAtSecondaryWavelength.Clone());
      lambdaZeroThresholdItemsCollection.Add(CDProjectSettings.LambdaZero.Clone());
      lambdaZeroThresholdItemsCollection.Add(CDProjectSettings.Slope.Clone());
      lambdaZeroThresholdItemsCollection.Add(CDProjectSettings.SlopeCoefficient.Clone());
    }

    /// <summary>
    /// Adds only the three dispersion rows and two slope rows, passing each through
    /// CdThresholdsInformation.SetMinThresholdNull. There are no secondary-wavelength or LambdaZero
    /// rows.
    /// </summary>
    private static void AddApplicationThresholdsForCdMeasurement(ThresholdItemCollection dispersionThresholdItemsCollection, ThresholdItemCollection lambdaZeroThresholdItemsCollection)
    {
      dispersionThresholdItemsCollection.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.Dispersion));
      dispersionThresholdItemsCollection.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.DispersionAt1550));
      dispersionThresholdItemsCollection.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.DispersionCoefficientAt1550));
      lambdaZeroThresholdItemsCollection.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.Slope));
      lambdaZeroThresholdItemsCollection.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.SlopeCoefficient));
    }

    /// <summary>
    /// Columns 1 and 2 of both grids are grayed unless every selected measurement is a
    /// CdXMeasurement. With no measurements selected, All returns true and nothing is grayed.
    /// </summary>
    private void GrayOutColumnsForOldCdFiles()
    {
      if(ServiceRepository.MeasurementWindowServices.SelectedMeasurements.All(measurement => measurement is CdXMeasurement))
      {
        return;
      }
      thresholdGridDispersion.GrayOutColumn(1);
      thresholdGridDispersion.GrayOutColumn(2);
      thresholdGridSlope.GrayOutColumn(1);
      thresholdGridSlope.GrayOutColumn(2);
    }

    /// <summary>
    /// Custom always comes first and None always comes last. Keys equal to an existing entry are
    /// skipped, and the other methods rely on None being last when they insert at Count - 1.
    /// </summary>
    private void FillPredefinedComboThresholdItem()
    {
      cboPredefinedThresholds.Items.Clear();
      cboPredefinedThresholds.Items.Add(Resources.Custom);

      var predefinedThresholdKeys = CDProjectSettings.PredefinedThresholdsDictionary.Keys.Where(strKey => !cboPredefinedThresholds.Items.Contains(strKey));

      foreach (var key in predefinedThresholdKeys)
        cboPredefinedThresholds.Items.Add(key);

      cboPredefinedThresholds.Items.Add(Resources.None);
    }

    /// <summary>
    /// Builds one threshold set from empty data and the default threshold data, named with the None
    /// text. It assigns that set to every selected measurement, updates their reader objects, and
    /// refills the grids.
    /// </summary>
    private void BuildEmptyThresholdItem()
    {
      var cdThresholds = CdThresholdsInformation.BuildCdThresholds(new CdThresholdsData(), CDProjectSettings.GetDefaultThresholdData(), Resources.None);

      var selectedMeasurements = ServiceRepository.FastReporterHaService
        .GetService<IMeasurementWindowServices>().SelectedMeasurements;
    
      foreach (var selectedMeasurement in selectedMeasurements)
      {
        AssignCdThresholdsToMeasurement(selectedMeasurement, cdThresholds);
        UpdateMeasureThresholdData(selectedMeasurement);
      }

      SetThresholdItem();
    }

    /// <summary>
    /// Maps each CdThresholds property to its item name. The secondary-wavelength and LambdaZero
    /// items are set only for a CdXMeasurement.
    /// </summary>
    private static void AssignCdThresholdsToMeasurement(IMeasurement selectedMeasurement, CdThresholds emptyThresholds)
    {
      selectedMeasurement.MeasurementThresholds[Resource.DispersionThresholdName] = emptyThresholds.DispersionOverRange;
      selectedMeasurement.MeasurementThresholds[string.Format(Resource.DispersionAtWavelength, 1550)] = emptyThresholds.DispersionAt1550;
      selectedMeasurement.MeasurementThresholds[Resource.DispersionCoeffat1550Name] = emptyThresholds.DispersionCoefficientAt1550;

      if (selectedMeasurement is CdXMeasurement)
      {
        selectedMeasurement.MeasurementThresholds[Resource.DispersionAtSecondaryWavelength] = emptyThresholds.DispersionAtSecondaryWavelength;
        selectedMeasurement.MeasurementThresholds[Resource.DispersionCoeffatSecondaryWavelengthName] = emptyThresholds.DispersionCoefficientAtSecondaryWavelength;
        selectedMeasurement.MeasurementThresholds[Resource.LambdaZero] = emptyThresholds.LambdaZero;
      }

      selectedMeasurement.MeasurementThresholds[Resource.SlopeAtLambdaZero] = emptyThresholds.SlopeAtLambdaZero;
      selectedMeasurement.MeasurementThresholds[Resource.SlopeCoefficientAtLambdaZero] = emptyThresholds.CoefficientAtLambdaZero;
    }


    /// <summary>
    /// Update to the test file the userdefined threholds within this tabpage.
    /// Call a method which will updates all cdmeasures 
    /// and finally update CD result / summary tabpages and measurmentwindow and filewindow infos.
    /// </summary>
    private void UpdateThresholdItem()
    {
      //do not update or anything with the file
      if (cboPredefinedThresholds.SelectedItem.ToString() == Resources.Custom && CDProjectSettings.IsApplicationThresholdApplied)
      {
        // When Custom is chosen while application thresholds apply, nothing is written to the
        // files and the page is not rebuilt.
        return;
      }

      // Passes the "Threshold" field to each measurement returned by CdPmdFileProcessing and marks
      // its test file as modified. The file status is recalculated after the loop, once all
      // measurements are updated.
      var selectedFileMeasurement = new Field("Threshold", "Threshold");

      foreach (var selectedMeasurement in CdPmdFileProcessing.GetSelectedMeasurements())
      {
        //update ContractLayer.Measurement dictionary
        selectedMeasurement.UpdateMeasurements(selectedFileMeasurement);
        selectedMeasurement.TestFile.IsModified = true;
      }

      UpdateTestFileStatus();

      var iFastReportSerivceProvider = ServiceRepository.FastReporterHaService;

      var resultWindowServices = iFastReportSerivceProvider.GetService<IResultWindowServices>();
      var resultTab = (CDResultTabPage)resultWindowServices.GetTabPage("CD ResultTabPage");

      // The result and summary tabs are only flagged so they rebuild when next shown. If
      // GetTabPage returns null, the flag is skipped.
      if (resultTab != null)
      {
        resultTab.IsUpdateRequired = true;
      }

      var summaryTab = (CDSummaryTabPage)resultWindowServices.GetTabPage("CD SummaryTabPage");
      if (summaryTab != null)
      {
        summaryTab.IsUpdateRequired = true;
      }

      var measurementService = iFastReportSerivceProvider.GetService<IMeasurementWindowServices>();
      var selectedField = new Field("Status", Ralsanex.FastReporter.Common.Properties.Resources.Status);
      // Refreshes only the Status column of the selected measurements, then the file window
      // information for the selected files.
      measurementService.UpdateMeasurementWindowInfo(measurementService.SelectedMeasurements, new List<Field>() { selectedField });

      //update the filewindows info for better visualization of the thresholds changes for a perticular file
      var fileWindowServices = iFastReportSerivceProvider.GetService<IFileWindowServices>();
      fileWindowServices.UpdateFileWindowInfo(fileWindowServices.SelectedFiles);

      // The rebuild detaches the combo handler and never calls back into this method, so the
      // update does not loop.
      UpdateTabPage(ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements);
    }

    /// <summary>
    /// Recalculates the status of the files currently selected in the file window.
    /// </summary>
    private static void UpdateTestFileStatus()
    {
      var selectedfiles = ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().SelectedFiles;
      CdPmdStatusCalculation.SetFileStatus(selectedfiles);
    }

    /// <summary>
    /// In Basic mode the operation is allowed only if BasicModeSettings approves it. Custom is
    /// reset to factory defaults. For a predefined set, the starred entry is replaced by its plain
    /// name at the same index and that name is selected. For example, "A*" at index 1 becomes "A",
    /// and because "A" differs from lastSelectedItem, the attached handler reloads set A.
    /// </summary>
    private void btnDefaultSettings_Click(object sender, EventArgs e)
    {
      if( !BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
        return;

      if (lastSelectedItem == Resources.Custom)
      {
        SetToDefaultCustomThresholds();
        return;
      }

      // note: lastSelectedItem has a * mark at the end when the property is modified. remove * mark for reloading the default threshold values. otherwise combobox shows the selected item like "Asset Threhsold*"
      int index = cboPredefinedThresholds.Items.IndexOf(lastSelectedItem);
      cboPredefinedThresholds.Items.Remove(lastSelectedItem);
      string itemToSelect = lastSelectedItem.Replace("*", "");
      if (!cboPredefinedThresholds.Items.Contains(itemToSelect))
      {
        cboPredefinedThresholds.Items.Insert(index, itemToSelect);
      }

      cboPredefinedThresholds.Text = itemToSelect;

      SetGridAlignment();
    }

    /// <summary>
    /// Writes the factory default items into every selected measurement and pushes them to the
    /// reader objects. The secondary-wavelength and LambdaZero items are written only for
    /// CdXMeasurement. The change is then propagated and the grids refilled.
    /// </summary>
    private void SetToDefaultCustomThresholds()
    {
      var selectedMeasurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;

      foreach (IMeasurement measurement in selectedMeasurements)
      {
        measurement.MeasurementThresholds[Resource.DispersionThresholdName] = CDProjectSettings.FactoryDefaultThresholdValues[Resource.DispersionThresholdName].Clone();
        string key = string.Format(Resource.DispersionAtWavelength, 1550);
        measurement.MeasurementThresholds[key] = CDProjectSettings.FactoryDefaultThresholdValues[key].Clone();
        measurement.MeasurementThresholds[Resource.DispersionCoeffat1550Name] = CDProjectSettings.FactoryDefaultThresholdValues[Resource.DispersionCoeffat1550Name].Clone();
        if (measurement is CdXMeasurement)
        {
          measurement.MeasurementThresholds[Resource.DispersionAtSecondaryWavelength] = CDProjectSettings.FactoryDefaultThresholdValues[Resource.DispersionAtSecondaryWavelength].Clone();
          measurement.MeasurementThresholds[Resource.DispersionCoeffatSecondaryWavelengthName] = CDProjectSettings.FactoryDefaultThresholdValues[Resource.DispersionCoeffatSecondaryWavelengthName].Clone();
          measurement.MeasurementThresholds[Resource.LambdaZero] = CDProjectSettings.FactoryDefaultThresholdValues[Resource.LambdaZero].Clone();
        }

        measurement.MeasurementThresholds[Resource.SlopeAtLambdaZero] = CDProjectSettings.FactoryDefaultThresholdValues[Resource.SlopeAtLambdaZero].Clone();
        measurement.MeasurementThresholds[Resource.SlopeCoefficientAtLambdaZero] = CDProjectSettings.FactoryDefaultThresholdValues[Resource.SlopeCoefficientAtLambdaZero].Clone();

        UpdateMeasureThresholdData(measurement);
      }

      UpdateThresholdItem();
      SetThresholdItem();
    }

    /// <summary>
    /// Save last selected threshold item in a variable for future reference when we needed(
    /// ie none and appsetting for reverting to last non none or nonappsetting thresholds.
    /// </summary>
    private void SaveLastCdThresholdItem()
    {
      // Under application thresholds the field is left unchanged, so it still names the set the
      // measurements used before.
      if (CDProjectSettings.IsApplicationThresholdApplied)
      {
        return;
      }

      if (cboPredefinedThresholds.Text == Resources.Custom)
      {
        lastPredefinedThreshold = "Custom";
        return;
      }

      if (cboPredefinedThresholds.Text == Resources.None)
      {
        lastPredefinedThreshold = "None";
        return;
      }

      // Other names are stored exactly as shown, including any "*", so AssignPredefinedThresholds
      // writes the starred name into the measure.
      lastPredefinedThreshold = cboPredefinedThresholds.Text;
    }

    /// <summary>
    /// Dispatches on the reader object's type. A CDMeasure gets its threshold fields set here, and
    /// a SingleEndedCD is handed to CdXThresholdInformation with the current set name. Any other
    /// reader object is left unchanged.
    /// </summary>
    private void UpdateMeasureThresholdData(IMeasurement measurement)
    {
      object readerObject = measurement.MeasurementReaderObject;
      switch (readerObject)
      {
        case CDMeasure originalCdMeasure:
          UpdateCdThresholds(measurement, originalCdMeasure);
          break;
        case SingleEndedCD cdXMeasure:
          CdXThresholdInformation.UpdateCdXThresholds(cdXMeasure, measurement.MeasurementThresholds, lastPredefinedThreshold);
          break;
      }
    }

    /// <summary>
    /// Marks the file as modified. It clears the measure's thresholds for "None" and otherwise
    /// copies the values over. The name is set last, because AssignThresholds may create the
    /// Thresholds object that the name is written to.
    /// </summary>
    private void UpdateCdThresholds(IMeasurement measurement, CDMeasure cdMeasure)
    {
      measurement.TestFile.IsModified = true;

      if (lastPredefinedThreshold != "None")
      {
        AssignThresholds(measurement, cdMeasure);
      }
      else
      {
        AssignNoneThresholds(cdMeasure);
      }

      //set up predefined thresholds (once the measure has them: AssignThresholds makes them for a file that held none)
      AssignPredefinedThresholds(measurement, cdMeasure);
    }

    /// <summary>
    /// The set name is written only for "CDPMD" files, only outside application thresholds, only
    /// when the measure has a Thresholds object, and only when a name is known.
    /// </summary>
    private void AssignPredefinedThresholds(IMeasurement measurement, CDMeasure cdMeasure)
    {
      if (!(measurement.TestFile.FileType == "CDPMD"))
        return;

      if  (CDProjectSettings.IsApplicationThresholdApplied)
        return;

      if (cdMeasure.Thresholds == null)
        return;

      if (lastPredefinedThreshold != "")
        cdMeasure.Thresholds.Name = lastPredefinedThreshold;
    }

    /// <summary>
    /// Turns off all five limits and sets each value to NaN. A measure without a Thresholds object
    /// is left unchanged.
    /// </summary>
    private static void AssignNoneThresholds(CDMeasure cdMeasure)
    {
      if (cdMeasure.Thresholds == null)
        return;

      cdMeasure.Thresholds.MaximumDispersionEnabled = false;
      cdMeasure.Thresholds.MaximumDispersion = double.NaN;
      cdMeasure.Thresholds.DispersionEnabled = false;
      cdMeasure.Thresholds.Dispersion = double.NaN;
      cdMeasure.Thresholds.CoefficientEnabled = false;
      cdMeasure.Thresholds.Coefficient = double.NaN;

      cdMeasure.Thresholds.SlopeLambdaZeroEnabled = false;
      cdMeasure.Thresholds.SlopeLambdaZero = double.NaN;
      cdMeasure.Thresholds.SlopeCoefficientLambdaZeroEnabled = false;
      cdMeasure.Thresholds.SlopeCoefficientLambdaZero = double.NaN;
    }

    /// <summary>
    /// Reads the measurement's items and scales three maximums before copying them. A dispersion
    /// maximum of 20 becomes 0.02, and a coefficient of 0.5 becomes 0.0000005. The slope values are
    /// not scaled. A null maximum stays null through the multiplication and is stored as 0.0, with
    /// its enabled flag copied as is.
    /// </summary>
    private static void AssignThresholds(IMeasurement measurement, CDMeasure cdMeasure)
    {
      var cdThresholdsData = CdThresholdsInformation.GetThresholdsData(measurement.MeasurementThresholds);

      cdThresholdsData.DispersionOverRange.FailMaxValue *= 0.001;
      cdThresholdsData.DispersionAt1550.FailMaxValue *= 0.001;
      cdThresholdsData.DispersionCoefficientAt1550.FailMaxValue *= 0.000001;

      cdMeasure.Thresholds ??= new CDThresholds();
      cdMeasure.Thresholds.MaximumDispersionEnabled = cdThresholdsData.DispersionOverRange.IsApplyMax;
      cdMeasure.Thresholds.MaximumDispersion = cdThresholdsData.DispersionOverRange.FailMaxValue ?? 0.0;
      cdMeasure.Thresholds.DispersionEnabled = cdThresholdsData.DispersionAt1550.IsApplyMax;
      cdMeasure.Thresholds.Dispersion = cdThresholdsData.DispersionAt1550.FailMaxValue ?? 0.0;
      cdMeasure.Thresholds.CoefficientEnabled = cdThresholdsData.DispersionCoefficientAt1550.IsApplyMax;
      cdMeasure.Thresholds.Coefficient = cdThresholdsData.DispersionCoefficientAt1550.FailMaxValue ?? 0.0;

      cdMeasure.Thresholds.SlopeLambdaZeroEnabled = cdThresholdsData.SlopeAtLambdaZero.IsApplyMax;
      cdMeasure.Thresholds.SlopeLambdaZero = cdThresholdsData.SlopeAtLambdaZero.FailMaxValue ?? 0.0;
      cdMeasure.Thresholds.SlopeCoefficientLambdaZeroEnabled = cdThresholdsData.SlopeCoefficientAtLambdaZero.IsApplyMax;
      cdMeasure.Thresholds.SlopeCoefficientLambdaZero = cdThresholdsData.SlopeCoefficientAtLambdaZero.FailMaxValue ?? 0.0;
    }


    /// <summary>
    /// The fixed id this page registers under, in the same pattern as the "CD ResultTabPage" and
    /// "CD SummaryTabPage" ids used above.
    /// </summary>
    public string TabPageId
    {
      get { return "CD ThresholdTabPage"; }
    }

    /// <summary>
    /// The fixed position of this page among the result window's tabs.
    /// </summary>
    public int TabPagePosition
    {
      get { return 2; }
    }
  }
}
