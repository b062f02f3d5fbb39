/*
 * Shows and edits pass/fail thresholds for OLTS and Loss measurements on a WinForms tab page built
 * around a ThresholdGridExtended. UpdateTabPage filters the selected measurements and merges their
 * threshold items into one named collection. It then switches the grid between a read-only
 * predefined view and an editable custom view. When the user edits a row, ThresholdItemChanged
 * fills in default fail values and writes the change into each matching measurement's reader
 * object by wavelength and threshold name. It then recomputes file statuses and refreshes this
 * tab, the table tab and the measurement and file windows. After each of these steps, rows that do
 * not fit the current mix of Loss, ORL and OLTS measurements are disabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.OltsPlug.PPM1;
using Ralsanex.FastReporter.OltsPlug.Px1;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using Ralsanex.Umm;
using Ralsanex.Umm.Olts;
using OltsPlugProperties = Ralsanex.FastReporter.OltsPlug.Properties.Resource;
using OpmModel = Com.Dorlerex.Models.Core;
using Unit = Ralsanex.Kernos.Unit;
namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// Holds no measurement list of its own: every handler reads the current selection from the
    /// measurement window service, so an edit applies to whatever is selected when the event fires.
    /// </summary>
    internal class OltsThresholdTabPage : TabPage, ITabPage
    {
        /// <summary>
        /// Raw value of the decibel measurement unit, the unit of a reading in dB (as the measurement reads it).
        /// </summary>
        private const int DecibelUnitValue = (int)Unit.dB;
        /// <summary>
        /// ThresholdGrid Extension.
        /// </summary>
        private ThresholdGridExtended thresholdGridExtThresholdTab;
        /// <summary>
        /// Thresholds heading.
        /// </summary>
        private Label lblHeaderThresholds;
        /// <summary>
        /// Note.
        /// </summary>
        private Label lblNote;
        /// <summary>
        /// Gets or sets IsUpdateRequired.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;
        /// <summary>
        /// Note description.
        /// </summary>
        private Label lblNoteDescription;
        /// <summary>
        /// Table layout panel.
        /// </summary>
        private TableLayoutPanel tabLayoutPanel;
        /// <summary>
        /// Initializes a new instance of the <see cref="OltsThresholdTabPage"/> class.
        /// </summary>
        public OltsThresholdTabPage()
        {
            // InitializeComponents sets SortedListWidth to 85; the next line adds 35, so the
            // sorted wavelength list ends up 120 wide.
            InitializeComponents();
            //as we increased the cell width , so increased the complete control width.
            this.thresholdGridExtThresholdTab.ThresholdGrid.SortedListWidth = 35 + this.thresholdGridExtThresholdTab.ThresholdGrid.SortedListWidth;
            // The note label is sized to its text so that its Right and Width can place the
            // description directly after it on the same row, at y 210.
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular);
            this.lblNote.Location = new Point(9, 210);
            this.lblNoteDescription.Location = new Point(this.lblNote.Right, 210);
            this.lblNoteDescription.Left = this.lblNote.Left + this.lblNote.Width;
            this.lblNoteDescription.Top = this.lblNote.Top;
            this.lblNoteDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular);
            this.lblNoteDescription.AutoSize = true;
            // A maximum width of 600 with height 0 lets the auto-sized description wrap onto more
            // lines instead of growing wider than 600 pixels.
            this.lblNoteDescription.MaximumSize = new Size(600, 0);
            // GetControlSettings runs once here; SetControlSettings runs at the end of every
            // UpdateTabPage call.
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
        }
        /// <summary>
        /// Update OltsThresholdTabPage.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // Update() paints any already invalidated area before the grid contents are rebuilt
            // below.
            this.Update();
            // The list must hold at least one item: the first measurement's type, read before
            // filtering, picks either the Loss header or the OLTS header with its predefined
            // selector.
            this.SetHeaderAndPredefinedVisibility(measurements[0]?.MeasurementType);
            // Only OLTS and Loss measurements reach the threshold collection; every other type is
            // dropped before the grid is filled.
            this.InitOltsThreshold(GetOltsMeasurements(measurements));
            // Selecting the default wavelength resets the sorted list selection, which is why
            // ApplyUpdatedThreshold saves SelectedItems before calling this method and restores
            // them after.
            this.thresholdGridExtThresholdTab.ThresholdGrid.sortedList.SelectDefaultWavelength();
            this.thresholdGridExtThresholdTab.ThresholdGrid.WaveLengthSortedList.Refresh();
            // Cleared after a full rebuild; the flag starts true and is public, so callers can set
            // it again to ask for another rebuild.
            this.IsUpdateRequired = false;
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.SetControlSettings(this);
        }
        /// <summary>
        /// Gets oltsMeasurements.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <returns>
        /// Returns list of IMeasurement.
        /// </returns>
        private static List<IMeasurement> GetOltsMeasurements(List<IMeasurement> measurements)
        {
            // Keeps input order and duplicates, and compares MeasurementType with the literal
            // "OLTS" and with the Loss resource string, so ORL measurements are left out. An empty
            // input gives an empty list.
            List<IMeasurement> oltsMeasurements = new List<IMeasurement>();
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementType == "OLTS" || measurement.MeasurementType == OltsPlugProperties.Loss)
                {
                    oltsMeasurements.Add(measurement);
                }
            }

            return oltsMeasurements;
        }
        /// <summary>
        /// InitOltsThreshold.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        private void InitOltsThreshold(List<IMeasurement> measurements)
        {
            // Whether the grid allows editing follows batch processing support, whichever branch
            // below runs.
            this.thresholdGridExtThresholdTab.ThresholdGrid.AllowEdit = OltsProjectPropertiesSetting.IsBatchProcessingSupported();

            // The read-only predefined view is used only when application thresholds are on and no
            // selected measurement comes from a BaseOltsFile. A single BaseOltsFile measurement
            // sends the whole selection down the custom path.
            if (!measurements.Any(measure => measure.TestFile is BaseOltsFile) && OltsProjectPropertiesSetting.IsApplicationThresholdApplied)
            {
                Dictionary<string, ThresholdItemCollection> items;
                // The measurement type mix is discarded here, so row enabling is not adjusted on
                // this path.
                items = this.GetMeasurementThresholds(measurements, out _, out var isThresholdConfig);

                if (!isThresholdConfig)
                {
                    // No measurement carries thresholds, so the whole grid is disabled.
                    this.thresholdGridExtThresholdTab.ThresholdGrid.Enabled = false;
                    this.lblNote.Visible = this.lblNoteDescription.Visible = false;
                }
                else
                {
                    this.thresholdGridExtThresholdTab.ThresholdGrid.Enabled = true;
                    // Thresholds exist: the grid stays enabled for viewing, but the predefined
                    // selector is locked and the grid is made read-only just below.
                    this.thresholdGridExtThresholdTab.CboPredefinedThresholdsEnabled = false;
                }

                this.lblNote.Visible = this.lblNoteDescription.Visible = true;
                this.thresholdGridExtThresholdTab.ThresholdGrid.IsReadOnly = true;
                // The preset name is the same key GetMeasurementThresholds uses for its dictionary
                // when application thresholds are applied, which is always the case on this path.
                this.thresholdGridExtThresholdTab.DefaultSelectedItem = OltsProjectPropertiesSetting.PredefinedThresholdName;
                this.thresholdGridExtThresholdTab.ThresholdItems = items;
            }
            else
            {
                // Custom path: the selector default is set to Custom_File before the collection is
                // built and assigned.
                this.thresholdGridExtThresholdTab.DefaultSelectedItem = OltsPlugProperties.Custom_File;
                this.BuildMeasurementsThresholdCollection(measurements);
            }
        }
        /// <summary>
        /// Build thresholdItemCollection for selected measurements.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        private void BuildMeasurementsThresholdCollection(List<IMeasurement> measurements)
        {
            Dictionary<string, ThresholdItemCollection> items;
            // Besides the items, GetMeasurementThresholds reports which mix of measurement types
            // carries thresholds; that mix drives row enabling at the end of this method.
            items = this.GetMeasurementThresholds(measurements, out var measureType, out var isThresholdConfig);
            // The items are assigned first. SetThresholdRowAccessible, called last, reads
            // grdThreshold's current row count and styles its rows.
            this.thresholdGridExtThresholdTab.ThresholdItems = items;

            if (!isThresholdConfig)
            {
                // No thresholds: the grid and the predefined selector are both disabled, the grid
                // is read-only and both note labels are hidden.
                this.thresholdGridExtThresholdTab.ThresholdGrid.Enabled = this.thresholdGridExtThresholdTab.CboPredefinedThresholdsEnabled = false;
                this.thresholdGridExtThresholdTab.ThresholdGrid.IsReadOnly = true;
                this.lblNote.Visible = this.lblNoteDescription.Visible = false;
            }
            else
            {
                // This chained assignment makes the grid editable and hides both note labels in
                // one statement.
                this.thresholdGridExtThresholdTab.ThresholdGrid.IsReadOnly = this.lblNote.Visible = this.lblNoteDescription.Visible = false;
                this.thresholdGridExtThresholdTab.ThresholdGrid.Enabled = this.thresholdGridExtThresholdTab.CboPredefinedThresholdsEnabled = true;
                this.thresholdGridExtThresholdTab.DefaultSelectedItem = OltsPlugProperties.Custom_File;
                // Disables the rows that do not fit the measurement type mix found while
                // collecting items.
                this.SetThresholdRowAccessible(measureType);
            }
        }

        /// <summary>
        /// Gets measurement thresholds.
        /// </summary>
        /// <param name="measurements">selected meaurements.</param>
        /// <param name="measureType">measure type.</param>
        /// <param name="isThresholdEnabled">is threshold enabled.</param>
        /// <returns>threshold dictionary.</returns>
        private Dictionary<string, ThresholdItemCollection> GetMeasurementThresholds(List<IMeasurement> measurements, out string measureType, out bool isThresholdEnabled)
        {
            // With an empty list the out values keep these starting values, and the dictionary
            // holds one empty collection.
            measureType = string.Empty;
            isThresholdEnabled = false;
            ThresholdItemCollection itemCollection = new ThresholdItemCollection();

            foreach (IMeasurement measurement in measurements)
            {
                // Items from every measurement go into one flat collection, so items with the same
                // name and wavelength from different measurements sit side by side.
                if (measurement.MeasurementThresholds.Count > 0)
                {
                    foreach (ThresholdItem thresholdItem in measurement.MeasurementThresholds)
                    {
                        // Items of the measurement are added as clones, while the none-items below
                        // are added as they are.
                        itemCollection.Add(thresholdItem.Clone());
                        // Becomes true as soon as any measurement has at least one item, and is
                        // never reset.
                        isThresholdEnabled = true;
                    }

                    // Only measurements that have thresholds update the type mix.
                    SetThresholdRowAccessibleInfo(measurement, ref measureType);
                }
                else
                {
                    // A measurement without thresholds contributes the shared NoneThresholdsItems,
                    // added once for each such measurement.
                    foreach (ThresholdItem thresholdItem in OltsProjectPropertiesSetting.NoneThresholdsItems)
                    {
                        itemCollection.Add(thresholdItem);
                    }
                }
            }

            Dictionary<string, ThresholdItemCollection> items;
            // The single dictionary key follows the application-threshold setting: the predefined
            // name when applied, otherwise Custom_File.
            string thresholdName = OltsProjectPropertiesSetting.IsApplicationThresholdApplied ? OltsProjectPropertiesSetting.PredefinedThresholdName : OltsPlugProperties.Custom_File;
            items = new Dictionary<string, ThresholdItemCollection> { { thresholdName, itemCollection } };
            return items;
        }

        /// <summary>
        /// Set the ThresholdRowAccessible in ThresholdGrid.
        /// </summary>
        /// <param name="measurementType">Measurement type.</param>
        private void SetThresholdRowAccessible(string measurementType)
        {
            // Only rows 1 to 3 of grdThreshold are touched here, and row 0 is left alone. An
            // ORL-only mix locks rows 1 and 2, a Loss-only mix locks row 3, and an OLTS or mixed
            // selection re-enables the rows that exist. An empty or unknown type changes nothing.
            if (measurementType == OltsPlugProperties.ORL)
            {
                // disable MaxLoss and MaxLossKm if thresholds are interconnected
                CellRange cellRange;
                // GetCellRange(1, 1, 2, 2) spans rows 1 to 2 and columns 1 to 2. If the grid is
                // too small the range is invalid, and the method returns before styling or
                // disabling anything.
                cellRange = this.thresholdGridExtThresholdTab.ThresholdGrid.grdThreshold.GetCellRange(1, 1, 2, 2);

                if (!cellRange.IsValid)
                {
                    return;
                }

                cellRange.Style = GridStyles.ReadOnlyStyle;

                // Rows.Count greater than 2 guarantees that row index 2 exists before both rows
                // are disabled.
                if (this.thresholdGridExtThresholdTab.ThresholdGrid.grdThreshold.Rows.Count > 2)
                {
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowDisabled(1);
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowDisabled(2);
                }
            }
            else if (measurementType == OltsPlugProperties.Loss)
            {
                // disable ORL if thresholds are not interconnected
                CellRange cellRange;
                // This range covers row 3 only, columns 1 to 2.
                cellRange = this.thresholdGridExtThresholdTab.ThresholdGrid.grdThreshold.GetCellRange(3, 1, 3, 2);

                if (!cellRange.IsValid)
                {
                    return;
                }

                cellRange.Style = GridStyles.ReadOnlyStyle;

                // Row index 3 exists only when the grid has more than 3 rows.
                if (this.thresholdGridExtThresholdTab.ThresholdGrid.grdThreshold.Rows.Count > 3)
                {
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowDisabled(3);
                }
            }
            else if (measurementType == OltsPlugProperties.OLTSHeader)
            {
                // Enables as many of rows 1 to 3 as exist. With 4 or more rows all three are
                // enabled, with 3 rows only rows 1 and 2, with 2 rows row 1 only, and with 1 row
                // none.
                if (this.thresholdGridExtThresholdTab.ThresholdGrid.grdThreshold.Rows.Count > 3)
                {
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowEnabled(1);
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowEnabled(2);
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowEnabled(3);
                }
                else if (this.thresholdGridExtThresholdTab.ThresholdGrid.grdThreshold.Rows.Count > 2)
                {
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowEnabled(1);
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowEnabled(2);
                }
                else if (this.thresholdGridExtThresholdTab.ThresholdGrid.grdThreshold.Rows.Count > 1)
                {
                    this.thresholdGridExtThresholdTab.ThresholdGrid.SetRowEnabled(1);
                }
            }
        }

        /// <summary>
        /// Set the ThresholdRowAccessible in ThresholdGrid.
        /// </summary>
        /// <param name="measurement">Selected measurement.</param>
        /// <param name="measureType">Measurement type.</param>
        private static void SetThresholdRowAccessibleInfo(IMeasurement measurement, ref string measureType)
        {
            // Folds one measurement's window type into the running measureType, and once the value
            // is OLTSHeader it stays OLTSHeader. For example, starting from empty, a Loss
            // measurement gives Loss, and a following ORL gives OLTSHeader. Any later Loss or ORL
            // then leaves OLTSHeader in place. Window types other than these three leave the value
            // unchanged.
            if (measurement.MeasurementWindowInfo.Type.DisplayValue == OltsPlugProperties.OLTSHeader)
            {
                measureType = OltsPlugProperties.OLTSHeader;
            }
            else if (measureType != OltsPlugProperties.OLTSHeader && measurement.MeasurementWindowInfo.Type.DisplayValue == OltsPlugProperties.Loss)
            {
                // Loss arriving after ORL means both kinds are present, which is treated like an
                // OLTS selection; the ORL branch below mirrors this.
                measureType = measureType == OltsPlugProperties.ORL ? OltsPlugProperties.OLTSHeader : OltsPlugProperties.Loss;
            }
            else if (measureType != OltsPlugProperties.OLTSHeader && measurement.MeasurementWindowInfo.Type.DisplayValue == OltsPlugProperties.ORL)
            {
                measureType = measureType == OltsPlugProperties.Loss ? OltsPlugProperties.OLTSHeader : OltsPlugProperties.ORL;
            }
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponents()
        {
            this.thresholdGridExtThresholdTab = new ThresholdGridExtended();
            this.lblHeaderThresholds = new Label();
            this.lblNote = new Label();
            this.lblNoteDescription = new Label();
            this.tabLayoutPanel = new TableLayoutPanel();
            // The resources of this type supply layout values that are applied to the layout panel
            // and to the page itself.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OltsThresholdTabPage));

            // Layout is suspended while all controls are configured and added. ResumeLayout(false)
            // at the end resumes it without forcing an immediate layout pass.
            this.SuspendLayout();
            //
            // lblHeaderThresholds
            //
            this.lblHeaderThresholds.Font = new System.Drawing.Font("Tahoma", 8F, FontStyle.Bold);
            // The header starts as the OLTS header; SetHeaderAndPredefinedVisibility switches it
            // on each update.
            this.lblHeaderThresholds.Text = OltsPlugProperties.OLTSHeader;
            this.lblHeaderThresholds.Visible = true;
            this.lblHeaderThresholds.AutoSize = true;
            this.lblHeaderThresholds.Location = new System.Drawing.Point(9, 5);
            this.lblHeaderThresholds.Margin = new Padding(-1, 3, 0, 3);
            //
            // tabLayoutPanel
            //
            this.tabLayoutPanel.AccessibleDescription = null;
            this.tabLayoutPanel.AccessibleName = null;
            this.tabLayoutPanel.Dock = DockStyle.Fill;
            resources.ApplyResources(this.tabLayoutPanel, "tabLayoutPanel");
            this.tabLayoutPanel.BackgroundImage = null;
            this.tabLayoutPanel.Font = null;
            this.tabLayoutPanel.Name = "tabLayoutPanel";
            //
            // thresholdGridExtThresholdTab
            //
            this.thresholdGridExtThresholdTab.Location = new System.Drawing.Point(5, 26);
            this.thresholdGridExtThresholdTab.Size = OltsPlugProperties.ThresholdTab_Size;
            this.thresholdGridExtThresholdTab.ThresholdGrid.EditNotAllowedMessage = ServiceRepository.FastReporterHaService.GetService<FeatureController>().IstrialExpired.ToString();
            this.thresholdGridExtThresholdTab.ThresholdGrid.OutOfRangeMessage = OltsPlugProperties.Invalid_ThresholdMessage;
            this.thresholdGridExtThresholdTab.LblPredefinedThresholdText = OltsPlugProperties.LblPredefinedThresholdText;
            this.thresholdGridExtThresholdTab.PredefinedLabelVisible = true;
            this.thresholdGridExtThresholdTab.PredefinedComboBoxStyle = ComboBoxStyle.DropDownList;
            this.thresholdGridExtThresholdTab.PredefinedComboBoxVisible = true;
            // Wavelengths are shown in nm, matching the 10^9 scaling used when grid wavelengths
            // are compared with stored element wavelengths.
            this.thresholdGridExtThresholdTab.ThresholdGrid.WavelengthUnit = "nm";
            this.thresholdGridExtThresholdTab.ThresholdGrid.ThresholdGridGroupBoxTitle = OltsPlugProperties.ThresholdGridTitle;
            this.thresholdGridExtThresholdTab.ThresholdGrid.DefaultSettingsButtonSize = OltsPlugProperties.ThresholdTab_DefaultButtonSize;
            this.thresholdGridExtThresholdTab.ThresholdGrid.ShouldShowDefaultSettingButton = true;
            this.thresholdGridExtThresholdTab.DisplayMultipleWavelength = true;
            this.thresholdGridExtThresholdTab.DisplayAllWavelengthsOption = true;
            // The grid events are wired once per page instance. DefaultButtonClick,
            // WavelengthChanged and SelectedIndexChanged only re-run MaintainThresholdGridStyle,
            // while ThresholdItemChanged writes edits back to the measurements.
            this.thresholdGridExtThresholdTab.DefaultButtonClick += this.ThresholdGridExtThresholdTab_DefaultButtonClick;
            this.thresholdGridExtThresholdTab.ThresholdItemChanged += this.thresholdGridExtThresholdTab_ThresholdItemChanged;
            this.thresholdGridExtThresholdTab.WavelengthChanged += this.thresholdGridExtThresholdTab_WavelengthChanged;
            this.thresholdGridExtThresholdTab.SelectedIndexChanged += this.thresholdGridExtThresholdTab_SelectedIndexChanged;
            this.thresholdGridExtThresholdTab.ThresholdGrid.IsReadOnly = true;
            // Base width for the sorted wavelength list; the constructor adds 35 to it afterwards.
            this.thresholdGridExtThresholdTab.ThresholdGrid.SortedListWidth = 85;
            //
            // lblNote
            //
            this.lblNote.Text = OltsPlugProperties.Note;
            //
            // lblNoteDescription
            //
            this.lblNoteDescription.Text = OltsProjectPropertiesSetting.IsProjectSupported ? OltsPlugProperties.Message_OLTSApplicationThresholdsAppliedStandard : OltsPlugProperties.Message_OLTSApplicationThresholdsAppliedLight;
            //
            // OltsThresholdTabPage
            //
            resources.ApplyResources(this, "this");
            // Each time the page becomes active, Enter repaints it.
            this.Enter += this.OltsThresholdTabPage_Enter;
            this.UseVisualStyleBackColor = true;
            this.Text = OltsPlugProperties.ThresholdTabName;
            this.Name = "Thresholds";
            this.Controls.Add(this.lblHeaderThresholds);
            this.Controls.Add(this.thresholdGridExtThresholdTab);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblNoteDescription);
            this.Controls.Add(this.tabLayoutPanel);
            this.Padding = new Padding(0, 0, 0, 0);
            this.Margin = new Padding(3, 3, 3, 3);
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // AutoScroll lets the page scroll; the ScrollToControl override below stops it from
            // jumping when focus moves.
            this.AutoScroll = true;
            this.ResumeLayout(false);
        }
        /// <summary>
        /// when we select any other ole threshold tab, then the control remains in the same position, so override the scroll to the current position.
        /// </summary>
        protected override System.Drawing.Point ScrollToControl(Control activeControl)
        {
            // Returning the current display origin keeps the scroll offset as it is, instead of
            // scrolling the focused control into view.
            return this.DisplayRectangle.Location;
        }
        /// <summary>
        /// Gets TabPageId.
        /// </summary>
        public string TabPageId => "OltsThresholdTabPage";
        /// <summary>
        /// Gets TabPagePosition.
        /// </summary>
        public int TabPagePosition => 2;
        /// <summary>
        /// Invoke OltsThresholdTabPage to be refresh.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OltsThresholdTabPage_Enter(object sender, EventArgs e)
        {
            this.Refresh();
        }
        /// <summary>
        /// Event to maintain wavelength size for separator.
        /// </summary>
        /// <param name="sender">parameter sender of type Object.</param>
        /// <param name="e">parameter e of type EventArgs.</param>
        private void thresholdGridExtThresholdTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new predefined selection re-applies row enabling from the current selection.
            this.MaintainThresholdGridStyle();
        }

        /// <summary>
        /// Update threshold information on grid changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void thresholdGridExtThresholdTab_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Defaults and units are filled into the edited items before anything is written to
            // the measurements, so the writes below see the filled values.
            this.SyncNaNThresholdsNew(e);
            IMeasurementWindowServices measurementWindowService = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            List<IMeasurement> selectedMeasurements = measurementWindowService.SelectedMeasurements;

            ActivityBar activityBar = null;
            // The activity bar is shown only for large selections: 51 or more measurements get it,
            // 50 or fewer run without it.
            if (selectedMeasurements.Count > 50)
            {
                activityBar = new ActivityBar(OltsPlugProperties.ActivityBarMsg);
            }

            try
            {
                // UpdateMeasurementThreshold returns true if at least one measurement took the
                // change. Only then are statuses, tabs and windows refreshed.
                bool isupdated = this.UpdateMeasurementThreshold(e, selectedMeasurements);

                if (isupdated)
                {
                    this.ApplyUpdatedThreshold(measurementWindowService, selectedMeasurements);
                }
            }
            finally
            {
                // The finally block closes the bar even when writing thresholds throws.
                CloseActivityBar(activityBar);
            }
        }

        /// <summary>
        /// Accepts null, which is what the handler passes when the selection was 50 measurements or
        /// fewer.
        /// </summary>
        private static void CloseActivityBar(ActivityBar activityBar)
        {
            activityBar?.Close();
            activityBar?.Dispose();
        }

        /// <summary>
        /// Sync NaN from threshold grid.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SyncNaNThresholdsNew(ThresholdItemChangedEventArgs e)
        {
            // Each edited item's fail value is parsed to a double. A null value stays NaN, text
            // that does not parse becomes 0 (the TryParse result), and an infinite value is turned
            // into NaN.
            foreach (ThresholdItem thresholdItem in e.ThresholdItems)
            {
                double failValue = double.NaN;

                if (thresholdItem.FailValue.Value != null)
                {
                    double.TryParse(thresholdItem.FailValue.Value.ToString(), out failValue);
                }

                if (double.IsInfinity(failValue))
                {
                    failValue = double.NaN;
                }

                // Toggling IsApply on an item with no number gives it a default fail value: ORL 50
                // dB, Loss 60 dB, LossKm 60 dB/km. Items that already hold a number keep it.
                if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
                {
                    if (double.IsNaN(failValue))
                    {
                        if (thresholdItem.Name == OltsPlugProperties.ORL)
                        {
                            thresholdItem.FailValue.Value = 50d;
                            thresholdItem.FailValue.Unit = "dB";
                        }
                        else if (thresholdItem.Name == OltsPlugProperties.Loss || thresholdItem.Name == OltsPlugProperties.LossKm)
                        {
                            thresholdItem.FailValue.Value = 60d;
                            if (thresholdItem.Name == OltsPlugProperties.Loss)
                            {
                                thresholdItem.FailValue.Unit = "dB";
                            }
                            else if (thresholdItem.Name == OltsPlugProperties.LossKm)
                            {
                                thresholdItem.FailValue.Unit = "dB/km";
                            }
                        }
                    }
                }
                else if (string.IsNullOrEmpty(thresholdItem.FailValue.Unit) && !double.IsNaN(failValue))
                {
                    if (thresholdItem.Name == OltsPlugProperties.ORL)
                    {
                        thresholdItem.FailValue.Unit = "dB";
                    }
                    else if (thresholdItem.Name == OltsPlugProperties.Loss)
                    {
                        thresholdItem.FailValue.Unit = "dB";
                    }
                    else if (thresholdItem.Name == OltsPlugProperties.LossKm)
                    {
                        thresholdItem.FailValue.Unit = "dB/km";
                    }
                }
            }

            // The refresh shows the defaults and units written above.
            this.thresholdGridExtThresholdTab.ThresholdGrid.Refresh();
        }
        /// <summary>
        /// Apply updated information.
        /// </summary>
        /// <param name="measurementWindowService"> The measurement Window Service. </param>
        /// <param name="selectedMeasurements"> The selected Measurements. </param>
        private void ApplyUpdatedThreshold(IMeasurementWindowServices measurementWindowService, List<IMeasurement> selectedMeasurements)
        {
            // The type mix starts empty, is rebuilt only from measurements that hold thresholds,
            // and then drives row enabling.
            string impactedMeasureType = string.Empty;
            Field thresholdField = new Field("Threshold", "Threshold");

            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement.MeasurementType == "OLTS" || measurement.MeasurementType == OltsPlugProperties.Loss)
                {
                    if (measurement.MeasurementThresholds.Count > 0)
                    {
                        // UpdateMeasurements receives the Threshold field for each OLTS or Loss
                        // measurement that has thresholds.
                        measurement.UpdateMeasurements(thresholdField);
                        SetThresholdRowAccessibleInfo(measurement, ref impactedMeasureType);
                    }
                }
            }

            this.SetThresholdRowAccessible(impactedMeasureType);
            IFileWindowServices fileWindowServices = ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>();
            List<ITestFile> fileList = fileWindowServices.SelectedFiles;

            // File statuses are recomputed for every selected file after the measurement updates
            // above. A BaseOltsFile sets its own status, while any other file gets its status from
            // its measurements through OltsProjectPropertiesSetting and copies it into
            // FileWindowInfo.
            foreach (ITestFile testFile in fileList)
            {
                if (testFile is BaseOltsFile baseOltsFile)
                {
                    baseOltsFile.SetFileStatus();
                }
                else
                {
                    testFile.Status = OltsProjectPropertiesSetting.SetFileStatus(testFile.Measurements);
                    testFile.FileWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(testFile.Status);
                }
            }

            IResultWindowServices resultWindowServices = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            List<IMeasurement> selectedMeasurementList = new List<IMeasurement>();

            // Unlike the filter above, this list also admits measurements typed as the literal
            // "ORL". It feeds both the table page and this page.
            foreach (IMeasurement measurement in measurementWindowService.SelectedMeasurements)
            {
                if (measurement.MeasurementType == "OLTS" || measurement.MeasurementType == OltsPlugProperties.Loss || measurement.MeasurementType == "ORL")
                {
                    selectedMeasurementList.Add(measurement);
                }
            }

            // The table page is updated only when at least one measurement qualifies, and a null
            // page from GetTabPage is skipped.
            if (selectedMeasurementList.Count > 0)
            {
                OltsTablePage oltsTablePage = (OltsTablePage)resultWindowServices.GetTabPage("TablePage");
                oltsTablePage?.UpdateOltsTabPage(selectedMeasurementList);
            }

            // The sorted list selection is saved because UpdateTabPage selects the default
            // wavelength. It is put back right after, so the user keeps the wavelengths they were
            // editing.
            var items = this.thresholdGridExtThresholdTab.ThresholdGrid.sortedList.SelectedItems;
            this.UpdateTabPage(selectedMeasurementList);
            this.thresholdGridExtThresholdTab.ThresholdGrid.sortedList.SelectedItems = items;
            // The measurement and file windows are refreshed last, after statuses and tab pages
            // are up to date.
            measurementWindowService.UpdateMeasurementWindowInfo(selectedMeasurements);
            fileWindowServices.UpdateFileWindowInfo(fileList);
        }
        /// <summary>
        /// Update threshold information.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <param name="selectedMeasurements">
        /// selected measurements.
        /// </param>
        private bool UpdateMeasurementThreshold(ThresholdItemChangedEventArgs e, List<IMeasurement> selectedMeasurements)
        {
            bool isApplied = false;

            foreach (ThresholdItem thresholdItem in e.ThresholdItems)
            {
                // Items without a wavelength are skipped. For each remaining item, the candidates
                // are filtered again from the selection: OLTS or Loss measurements with at least
                // one threshold.
                if (thresholdItem.WaveLength != null)
                {
                    IEnumerable<IMeasurement> availableMeasurements = selectedMeasurements.Where(measurement => measurement.MeasurementThresholds.Count > 0 && (measurement.MeasurementType.Equals("OLTS") || measurement.MeasurementType.Equals(OltsPlugProperties.Loss)));

                    foreach (IMeasurement measurement in availableMeasurements)
                    {
                        // The reader object decides the path. FasTestMeasure and ORLMeasure are
                        // tested before IOltsMeasure because both are also accepted as
                        // IOltsMeasure (they are passed to GetMeasurementUnit), so the general
                        // case would otherwise take them. Reader objects of any other type are
                        // ignored.
                        switch (measurement.MeasurementReaderObject)
                        {
                            case FasTestMeasure fasMeasure:
                                // A null identifier or a mismatch skips this measurement: continue
                                // moves the enclosing foreach on to the next measurement.
                                if (thresholdItem.Identifier?.EqualIdentifier(measurement) != true)
                                {
                                    continue;
                                }

                                // |= keeps the result true once any measurement has taken the
                                // change.
                                isApplied |= UpdateFasTestThresholds(e, fasMeasure, thresholdItem, measurement);
                                break;
                            case ORLMeasure orlMeasure:
                                if (thresholdItem.Identifier?.EqualIdentifier(measurement) != true)
                                {
                                    continue;
                                }

                                isApplied |= UpdateOrlThresholds(e, orlMeasure, thresholdItem, measurement);
                                break;
                            case IOltsMeasure oltsMeasure:
                                if (thresholdItem.Identifier?.EqualIdentifier(measurement) != true)
                                {
                                    continue;
                                }

                                this.UpdateOltsThresholds(e, oltsMeasure, thresholdItem, measurement, ref isApplied);
                                break;
                            // PX1 and PPM1 data go to their own helpers without the identifier
                            // check used above, and report through the ref flag.
                            case OpmData pxOpmData:
                                PxLossThresholdInformation.UpdatePx1Thresholds(e, pxOpmData, thresholdItem, measurement, ref isApplied);
                                break;
                            case OpmModel::OpticalMeasurement ppm1OpmData:
                                Ppm1LossThresholdInformation.UpdatePpm1Thresholds(e, ppm1OpmData, thresholdItem, measurement, ref isApplied);
                                break;
                        }
                    }
                }
            }

            // True when any item reached any measurement.
            return isApplied;
        }

        /// <summary>
        /// Update Fas-Test threshold value.
        /// </summary>
        /// <param name="thresholdItemChangedEventArgs">Changed event arguments.</param>
        /// <param name="oltsMeasure">OLTS Measurement.</param>
        /// <param name="thresholdItem">Threshold item.</param>
        /// <param name="measurement">IMeasurement instance.</param>
        /// <returns>Returns true if value applied.</returns>
        private bool UpdateFasTestThresholds(ThresholdItemChangedEventArgs thresholdItemChangedEventArgs, FasTestMeasure oltsMeasure, ThresholdItem thresholdItem, IMeasurement measurement)
        {
            bool isApplied = false;

            // With no Thresholds object nothing is written and false is returned; otherwise the
            // unit is looked up and the shared UpdateThresholds does the writing.
            if (oltsMeasure.Thresholds == null)
            {
                return isApplied;
            }

            Unit measurementUnit = GetMeasurementUnit(oltsMeasure);
            BasicPMThresholdCollection elementThresholds = oltsMeasure.Thresholds.Elements;
            isApplied = UpdateThresholds(thresholdItemChangedEventArgs, thresholdItem, measurement, elementThresholds, measurementUnit);
            return isApplied;
        }

        /// <summary>
        /// Update ORL threshold value.
        /// </summary>
        /// <param name="thresholdItemChangedEventArgs">Changed event arguments.</param>
        /// <param name="oltsMeasure">OLTS Measurement.</param>
        /// <param name="thresholdItem">Threshold item.</param>
        /// <param name="measurement">IMeasurement instance.</param>
        /// <returns>Returns true if value applied.</returns>
        private bool UpdateOrlThresholds(ThresholdItemChangedEventArgs thresholdItemChangedEventArgs, ORLMeasure oltsMeasure, ThresholdItem thresholdItem, IMeasurement measurement)
        {
            bool isApplied = false;

            // Same path as UpdateFasTestThresholds, for ORL reader objects.
            if (oltsMeasure.Thresholds == null)
            {
                return isApplied;
            }

            Unit measurementUnit = GetMeasurementUnit(oltsMeasure);
            BasicPMThresholdCollection elementThresholds = oltsMeasure.Thresholds.Elements;
            isApplied = UpdateThresholds(thresholdItemChangedEventArgs, thresholdItem, measurement, elementThresholds, measurementUnit);
            return isApplied;
        }

        /// <summary>
        /// Update threshold value.
        /// </summary>
        /// <param name="thresholdItemChangedEventArgs">Changed event arguments.</param>
        /// <param name="thresholdItem">Threshold item.</param>
        /// <param name="measurement">IMeasurement instance.</param>
        /// <param name="elementThresholds">Element thresholds.</param>
        /// <param name="mUnit">  Value Unit.</param>
        /// <returns>Returns true if value applied.</returns>
        private bool UpdateThresholds(ThresholdItemChangedEventArgs thresholdItemChangedEventArgs, ThresholdItem thresholdItem, IMeasurement measurement, BasicPMThresholdCollection elementThresholds, Unit mUnit)
        {
            bool isApplied = false;

            // Stored wavelengths are in metres and grid wavelengths in nanometres: an item at 1550
            // matches an element only if its Wavelength times 10^9 equals 1550 exactly. If none
            // matches, a new element is added at 1550 × 10^-9, so the loop below has one to write
            // into.
            if (!elementThresholds.Any(w => (w.Wavelength * Math.Pow(10, 9)) == thresholdItem.WaveLength))
            {
                BasicPMThreshold elementThreshold = new BasicPMThreshold();
                elementThreshold.Wavelength = thresholdItem.WaveLength.Value * Math.Pow(10, -9);
                elementThresholds.Add(elementThreshold);
            }

            // Every element that matches is updated, so several elements at one wavelength all
            // take the change.
            foreach (BasicPMThreshold elementThreshold in elementThresholds)
            {
                if (thresholdItem.WaveLength == elementThreshold.Wavelength * Math.Pow(10, 9))
                {
                    // The item name picks the slot: ORL goes to Orl, MaxLoss or MaximumLoss goes
                    // to MaximumLoss, and MaxLossKm goes to Attenuation. A missing slot is created
                    // first. Any other name, such as MinimumLoss, writes nothing and leaves the
                    // result false.
                    if (thresholdItem.Name == OltsPlugProperties.ORL)
                    {
                        elementThreshold.Orl ??= new ThresholdValue();

                        UpdateThresholdValue(thresholdItemChangedEventArgs, thresholdItem, elementThreshold.Orl, mUnit);
                        // Marks the owning test file as modified and reports success.
                        measurement.TestFile.IsModified = isApplied = true;
                    }
                    else if (thresholdItem.Name == OltsPlugProperties.MaxLoss || thresholdItem.Name == OltsPlugProperties.MaximumLoss)
                    {
                        elementThreshold.MaximumLoss ??= new ThresholdValue();

                        UpdateThresholdValue(thresholdItemChangedEventArgs, thresholdItem, elementThreshold.MaximumLoss, mUnit);
                        measurement.TestFile.IsModified = isApplied = true;
                    }
                    else if (thresholdItem.Name == OltsPlugProperties.MaxLossKm)
                    {
                        elementThreshold.Attenuation ??= new ThresholdValue();

                        UpdateThresholdValue(thresholdItemChangedEventArgs, thresholdItem, elementThreshold.Attenuation, mUnit);
                        measurement.TestFile.IsModified = isApplied = true;
                    }
                }
            }

            return isApplied;
        }

        /// <summary>
        /// Update OLTS threshold value.
        /// </summary>
        /// <param name="thresholdItemChangedEventArgs">Changed event arguments.</param>
        /// <param name="oltsMeasure">OLTS Measurement.</param>
        /// <param name="thresholdItem">Threshold item.</param>
        /// <param name="measurement">IMeasurement instance.</param>
        /// <param name="returnResult">Bool value for result.</param>
        private void UpdateOltsThresholds(ThresholdItemChangedEventArgs thresholdItemChangedEventArgs, IOltsMeasure oltsMeasure, ThresholdItem thresholdItem, IMeasurement measurement, ref bool returnResult)
        {
            // The always-true predicate fetches every threshold element of the measure.
            ReadOnlyCollection<IThresholdElement> oltsThresholdElements = oltsMeasure.FindThresholdElements(a => true);
            Unit measurementUnit = GetMeasurementUnit(oltsMeasure);

            if (oltsThresholdElements.Count > 0)
            {
                bool isThresholdValueFound = false;

                // Elements are matched by wavelength in nanometres. Within each matching element,
                // the first value whose Id fits the item name is updated, and the inner loop
                // stops.
                foreach (IOltsThresholdElement oltsThresholdElement in oltsThresholdElements.Cast<IOltsThresholdElement>().Where(oltsThresholdElement => thresholdItem.WaveLength == oltsThresholdElement.Wavelength * Math.Pow(10, 9)))
                {
                    foreach (IOltsThresholdValue oltsThresholdValue in oltsThresholdElement.Values.Cast<IOltsThresholdValue>())
                    {
                        if (thresholdItem.Name == OltsPlugProperties.MaxLoss || thresholdItem.Name == OltsPlugProperties.MaximumLoss)
                        {
                            // MaxLoss and MaximumLoss items write to the first value with Id
                            // MaximumLoss or MinimumReferencedPower. For these items, continue
                            // skips the other name checks below.
                            if (oltsThresholdValue.Id == "MaximumLoss" || oltsThresholdValue.Id == "MinimumReferencedPower")
                            {
                                UpdateThresholdValue(thresholdItemChangedEventArgs, thresholdItem, oltsThresholdValue, measurementUnit);
                                // returnResult is only ever set to true in this method, so a true
                                // left by an earlier measurement is never cleared.
                                measurement.TestFile.IsModified = returnResult = isThresholdValueFound = true;

                                break;
                            }

                            continue;
                        }

                        if (thresholdItem.Name == OltsPlugProperties.MinimumLoss && oltsThresholdValue.Id == "MinimumLoss")
                        {
                            UpdateThresholdValue(thresholdItemChangedEventArgs, thresholdItem, oltsThresholdValue, measurementUnit);
                            measurement.TestFile.IsModified = returnResult = isThresholdValueFound = true;

                            break;
                        }

                        if (thresholdItem.Name == OltsPlugProperties.MaxLossKm && oltsThresholdValue.Id == "Attenuation")
                        {
                            UpdateThresholdValue(thresholdItemChangedEventArgs, thresholdItem, oltsThresholdValue, measurementUnit);
                            measurement.TestFile.IsModified = returnResult = isThresholdValueFound = true;
                            break;
                        }

                        if (thresholdItem.Name == OltsPlugProperties.ORL && oltsThresholdValue.Id == "ORL")
                        {
                            UpdateThresholdValue(thresholdItemChangedEventArgs, thresholdItem, oltsThresholdValue, measurementUnit);
                            measurement.TestFile.IsModified = returnResult = isThresholdValueFound = true;
                            break;
                        }
                    }
                }

                // No value matched by wavelength and Id, so a new threshold is built for this item
                // instead and the file is marked modified.
                if (!isThresholdValueFound)
                {
                    // Add new metadata.
                    this.AddMeasurementThreshold(thresholdItem, measurement, oltsMeasure);
                    measurement.TestFile.IsModified = returnResult = true;
                }
            }
            else
            {
                // The measure has no elements at all. A threshold is added only if the
                // measurement's own item list already has an entry at the edited wavelength, and
                // break limits this to one addition.
                foreach (ThresholdItem measurementThresholdItem in measurement.MeasurementThresholds)
                {
                    if (measurementThresholdItem.WaveLength == thresholdItem.WaveLength)
                    {
                        // Add new metadata.
                        this.AddMeasurementThreshold(thresholdItem, measurement, oltsMeasure);
                        measurement.TestFile.IsModified = returnResult = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Get Measurement unit.
        /// </summary>
        /// <param name="oltsMeasure">Olts Measurement.</param>
        /// <returns>Return unit.</returns>
        private static Unit GetMeasurementUnit(IOltsMeasure oltsMeasure)
        {
            // Measurement Unit for PM is by default considered as DB
            Unit measurementUnit = (Unit)DecibelUnitValue;

            // The first PMMeasureData found decides the unit, and later ones are not checked. If
            // there is none, dB stays, which leads callers to convert fail values with
            // ConvertdBToWattRatio.
            foreach (IMeasureData measureData in oltsMeasure.MeasureData)
            {
                if (measureData is PMMeasureData pmmeasureData)
                {
                    // if FasTest PM measure, use measurement unit else default DB
                    measurementUnit = pmmeasureData.MeasurementUnit;
                    break;
                }
            }

            return measurementUnit;
        }

        /// <summary>
        /// Set header and Predfined Visibility.
        /// </summary>
        /// <param name="measurementType">MeasurementType.</param>
        private void SetHeaderAndPredefinedVisibility(string measurementType)
        {
            // measurementType must not be null, since Equals is called on it. Only an exact Loss
            // match hides the predefined selector and label; any other type, ORL included, shows
            // the OLTS header with the selector.
            if (measurementType.Equals(OltsPlugProperties.Loss))
            {
                this.lblHeaderThresholds.Text = OltsPlugProperties.Loss;
                this.thresholdGridExtThresholdTab.PredefinedComboBoxVisible = false;
                this.thresholdGridExtThresholdTab.PredefinedLabelVisible = false;
            }
            else
            {
                this.lblHeaderThresholds.Text = OltsPlugProperties.OLTSHeader;
                this.thresholdGridExtThresholdTab.PredefinedComboBoxVisible = true;
                this.thresholdGridExtThresholdTab.PredefinedLabelVisible = true;
            }
        }

        /// <summary>
        /// Add measurement threshold value.
        /// </summary>
        /// <param name="thresholdItem">Threshold item.</param>
        /// <param name="measurement">IMeasurement instance.</param>
        /// <param name="oltsMeasure">IOltsMeasure instance.</param>
        private void AddMeasurementThreshold(ThresholdItem thresholdItem, IMeasurement measurement, IOltsMeasure oltsMeasure)
        {
            double waveLength;
            // The nullable wavelength is parsed from its text; a null wavelength gives empty text
            // and therefore 0.
            double.TryParse(thresholdItem.WaveLength.ToString(), out waveLength);

            // Window type and item name together pick the threshold Id and value type. OLTS takes
            // MaxLoss, MaxLossKm and ORL; Loss takes MaxLossKm, MaxLoss or MaximumLoss, and
            // MinimumLoss; ORL takes only ORL. Any other pair adds nothing.
            if (measurement.MeasurementWindowInfo.Type.DisplayValue == OltsPlugProperties.OLTSHeader)
            {
                if (thresholdItem.Name == OltsPlugProperties.MaxLoss)
                {
                    this.BuildNewMeasurementThreshold(thresholdItem, oltsMeasure, waveLength, OltsValueType.Loss, "MaximumLoss");
                }
                else if (thresholdItem.Name == OltsPlugProperties.MaxLossKm)
                {
                    this.BuildNewMeasurementThreshold(thresholdItem, oltsMeasure, waveLength, OltsValueType.LossPerLength, "Attenuation");
                }
                else if (thresholdItem.Name == OltsPlugProperties.ORL)
                {
                    this.BuildNewMeasurementThreshold(thresholdItem, oltsMeasure, waveLength, OltsValueType.Loss, "ORL");
                }
            }
            else if (measurement.MeasurementWindowInfo.Type.DisplayValue == OltsPlugProperties.Loss)
            {
                if (thresholdItem.Name == OltsPlugProperties.MaxLossKm)
                {
                    this.BuildNewMeasurementThreshold(thresholdItem, oltsMeasure, waveLength, OltsValueType.LossPerLength, "Attenuation");
                }
                else if (thresholdItem.Name == OltsPlugProperties.MaxLoss || thresholdItem.Name == OltsPlugProperties.MaximumLoss)
                {
                    this.BuildNewMeasurementThreshold(thresholdItem, oltsMeasure, waveLength, OltsValueType.Loss, "MaximumLoss");
                }
                else if (thresholdItem.Name == OltsPlugProperties.MinimumLoss)
                {
                    this.BuildNewMeasurementThreshold(thresholdItem, oltsMeasure, waveLength, OltsValueType.Loss, "MinimumLoss");
                }
            }
            else if (measurement.MeasurementWindowInfo.Type.DisplayValue == OltsPlugProperties.ORL)
            {
                if (thresholdItem.Name == OltsPlugProperties.ORL)
                {
                    this.BuildNewMeasurementThreshold(thresholdItem, oltsMeasure, waveLength, OltsValueType.Loss, "ORL");
                }
            }
        }

        /// <summary>
        /// Build new measurement threshold for loss/ORL/OLTS.
        /// </summary>
        /// <param name="thresholdItem">Threshold item.</param>
        /// <param name="oltsMeasure">IOltsMeasure instance.</param>
        /// <param name="waveLength">WaveLength.</param>
        /// <param name="thresholdValueType">OltsValueType value.</param>
        /// <param name="thresholdId">Threshold Id.</param>
        private void BuildNewMeasurementThreshold(ThresholdItem thresholdItem, IOltsMeasure oltsMeasure, double waveLength, OltsValueType thresholdValueType, string thresholdId)
        {
            // IsApply and FailValue are read from their raw values here, not from their display
            // text as in UpdateThresholdValue. A fail value that does not parse becomes 0, and an
            // infinite one becomes NaN.
            bool.TryParse(thresholdItem.IsApply.Value.ToString(), out bool isApplicable);
            double failValue;
            double.TryParse(thresholdItem.FailValue.Value.ToString(), out failValue);

            if (double.IsInfinity(failValue))
            {
                failValue = double.NaN;
            }

            BasicPMThreshold basicPMThreshold = new BasicPMThreshold();
            ThresholdValue thresholdValue = new ThresholdValue() { Applicable = isApplicable };

            // Measurement Unit for PM is by default considered as DB
            Unit measurementUnit = (Unit)DecibelUnitValue;

            // Same unit lookup as GetMeasurementUnit: the first PMMeasureData unit, otherwise dB.
            foreach (IMeasureData measureData in oltsMeasure.MeasureData)
            {
                if (measureData is PMMeasureData pmmeasureData)
                {
                    // if FasTest PM measure, use measurement unit else default DB
                    measurementUnit = pmmeasureData.MeasurementUnit;
                    break;
                }
            }

            // In dB the entered value is negated before conversion, so a fail value of 60 is
            // passed to ConvertdBToWattRatio as -60. Any other unit stores the number unchanged.
            thresholdValue.Fail = (int)measurementUnit == DecibelUnitValue ? MeasureUtils.ConvertdBToWattRatio(-failValue) : failValue;
            thresholdValue.Id = thresholdId;
            thresholdValue.ThresholdValueType = thresholdValueType;

            // The Id chosen by AddMeasurementThreshold decides which single slot of the new
            // element holds the value; an unknown Id leaves every slot empty.
            if (thresholdId == "MaximumLoss")
            {
                basicPMThreshold.MaximumLoss = thresholdValue;
            }
            else if (thresholdId == "Attenuation")
            {
                basicPMThreshold.Attenuation = thresholdValue;
            }
            else if (thresholdId == "ORL")
            {
                basicPMThreshold.Orl = thresholdValue;
            }
            else if (thresholdId == "MinimumLoss")
            {
                basicPMThreshold.MinimumLoss = thresholdValue;
            }

            // The grid wavelength in nanometres becomes metres: 1550 / 10^9 = 1.55e-6.
            basicPMThreshold.Wavelength = waveLength / Math.Pow(10, 9);
            BasicPMThresholdGroup basicPMThresholdGroup = new BasicPMThresholdGroup();

            // Any exception while adding is caught and discarded; additions made before it stay in
            // place.
            try
            {
                if (basicPMThresholdGroup.Elements == null)
                {
                    basicPMThresholdGroup.Elements = new BasicPMThresholdCollection();
                }

                // The new element goes into a fresh group that is added to ThresholdGroups; for a
                // PMMeasure it is also added to Thresholds.Elements.
                basicPMThresholdGroup.Elements.Add(basicPMThreshold);
                oltsMeasure.ThresholdGroups.Add(basicPMThresholdGroup);

                if (oltsMeasure is PMMeasure pmMeasure)
                {
                    pmMeasure.Thresholds.Elements.Add(basicPMThreshold);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Update threshold value.
        /// </summary>
        /// <param name="e">Contains event data.</param>
        /// <param name="thresholdItem">Threshold item.</param>
        /// <param name="oltsThresholdValue">IOltsThresholdValue instance.</param>
        /// <param name="mUnit"> Unit of measurement. </param>
        private void UpdateThresholdValue(ThresholdItemChangedEventArgs e, ThresholdItem thresholdItem, IOltsThresholdValue oltsThresholdValue, Unit mUnit)
        {
            if (oltsThresholdValue == null)
            {
                oltsThresholdValue = new ThresholdValue();
            }

            // Both values are parsed from the item's display text. Text that does not parse gives
            // false and 0.
            bool.TryParse(thresholdItem.IsApply.DisplayValue, out bool isApplicable);
            double.TryParse(thresholdItem.FailValue.DisplayValue, out double failValue);

            // The changed field decides what is written. All and IsApplyOrIsApplyMin write both
            // Applicable and Fail, FailOrFailMin writes Fail only, and any other value writes
            // nothing. Fail is converted as in BuildNewMeasurementThreshold: in dB a value of 3
            // goes in as -3.
            switch (e.FieldChanged)
            {
                case ThresholdItemFieldChanged.All:
                    oltsThresholdValue.Applicable = isApplicable;
                    oltsThresholdValue.Fail = (int)mUnit == DecibelUnitValue ? MeasureUtils.ConvertdBToWattRatio(-failValue) : failValue;
                    break;
                case ThresholdItemFieldChanged.FailOrFailMin:
                    oltsThresholdValue.Fail = (int)mUnit == DecibelUnitValue ? MeasureUtils.ConvertdBToWattRatio(-failValue) : failValue;
                    break;
                case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                    oltsThresholdValue.Applicable = isApplicable;
                    oltsThresholdValue.Fail = (int)mUnit == DecibelUnitValue ? MeasureUtils.ConvertdBToWattRatio(-failValue) : failValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Event to re - validate the same threshold item.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ThresholdGridExtThresholdTab_DefaultButtonClick(object sender, EventArgs e)
        {
            // The default-settings button re-runs row enabling from the current selection.
            this.MaintainThresholdGridStyle();
        }

        /// <summary>
        /// Wavelength changed Event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void thresholdGridExtThresholdTab_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
        {
            // A wavelength change re-runs row enabling from the current selection.
            this.MaintainThresholdGridStyle();
        }

        private void MaintainThresholdGridStyle()
        {
            // Unlike ApplyUpdatedThreshold, only measurements typed exactly "OLTS" that have
            // thresholds count here; Loss measurements do not change the mix.
            List<IMeasurement> selectedMeasurementList = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements;
            string impactedMeasureType = string.Empty;

            foreach (IMeasurement measurement in selectedMeasurementList)
            {
                if (measurement.MeasurementType == "OLTS" && measurement.MeasurementThresholds.Count > 0)
                {
                    SetThresholdRowAccessibleInfo(measurement, ref impactedMeasureType);
                }
            }

            // An empty mix, when nothing qualifies, leaves every row as it is.
            this.SetThresholdRowAccessible(impactedMeasureType);
        }
    }
}
