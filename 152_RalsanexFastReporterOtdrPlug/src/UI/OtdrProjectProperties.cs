using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Mxp;
using Ralsanex.FastReporter.ContractLayer.Otdr;
using Ralsanex.FastReporter.Otdr.FileProcessing;
using Ralsanex.FastReporter.Otdr.FileProcessingToBeRemoved;
using Ralsanex.FastReporter.Otdr.MeasurementApplication;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.Otdr.Ribbon;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.FastReporter.OtdrPlug.UI.SmartTemplate.UI.SmartTemplateControl.Implementation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    public partial class OtdrProjectProperties : BaseForm
    {
        private double oldEventToleranceCellValue;
        private double oldMacrobendCellValue;
        private int originalPulseBaseLine;
        private LinkViewData.LinkViewData.MatchingType originalEventMatcingMethodValue;
        private bool originalIncludeSpanStartValues;
        private bool originalIncludeSpanEndValues;
        private int originalDistance;
        private int originalLoss;
        private int originalReflectance;
        private int originalAttenuation;
        private int originalOrl;
        private int originalAutoFileMatchingRule;
        private bool isProjectModifiedEventRaised;
        private double clipBoardCellValue;
        private bool originalUseThresholdsFromFile;
        private bool originalSaveThresholdsInFile;

        private OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        private DataTable expressionTable = new DataTable();
        private Dictionary<double, ThresholdItemCollection> originalThresholdsList = new Dictionary<double, ThresholdItemCollection>();
        private Dictionary<string, double> originalEventTolerance = new Dictionary<string, double>();
        private Dictionary<string, double> originalMacrobendTolerance = new Dictionary<string, double>();
        private List<string> originalIgnoredExpressionList = new List<string>();
        private ThresholdItemCollection modifiedThresholdsCollection = new ThresholdItemCollection();
        private ThresholdItemCollection removedThresholdsCollection = new ThresholdItemCollection();

        public OtdrProjectProperties()
        {
            // Order matters: the Init methods fill the controls, which raises CheckedChanged and
            // SelectedIndexChanged. Only after that are the snapshots taken.
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            grdThresholds.EditNotAllowedMessage = ServiceRepository.FeatureController.IstrialExpired.ToString();
            grdThresholds.ThresholdTitle = ServiceRepository.ResourceManager.GetString("Description");
            grdThresholds.grdThreshold.Dock = DockStyle.None;
            grdThresholds.grdThreshold.Size = new Size(420, 139);
            grdThresholds.ThresholdTitle = ServiceRepository.ResourceManager.GetString("Description");
            grdThresholds.ThresholdGridGroupBoxTitle = Resource.ThresholdsFor + "    ";
            grdThresholds.grpMinimumSectionLength.Visible = true;
            SetControlsAsFeatureController();
            InitGeneralTabPage();
            InitThresholdsTabPage();
            InitToleranceTabPage();
            InitSmartTemplateTabPage();
            InitFileMatchingTabPage();
            LoadOriginalSettings();
            LoadTabIndex();

            // The Init steps above set checkboxes and combos whose handlers enable Apply. It is
            // switched off so the dialog opens clean.
            btnApply.Enabled = false;

            // Point.Empty means no position has been saved yet, so the form stays centred on its
            // parent.
            if (OtdrFileProcessing.OtdrPropertiesLocation != System.Drawing.Point.Empty)
            {
                StartPosition = FormStartPosition.Manual;
                this.Location = OtdrFileProcessing.OtdrPropertiesLocation;
            }
            UpdateDeleteButtonState();

            if (PlatformDetectionService.GetInstance().OnPhysicalFtb1)
            {
                this.tabctrlOTDRProperties.Height = 400;
                this.Size = new Size(700, 472);
                this.tabpageThresholds.Size = new Size(688, 374);
                this.btnApply.Location = new Point(612, 416);
                this.btnOK.Location = new Point(452, 416);
                this.btnCancel.Location = new Point(532, 416);
                this.btnGeneralDefault.Location = new Point(543, 347);
            }

            var otdrSetting = new DpiSettings();
            otdrSetting.GetControlSettings(this);
            otdrSetting.SetControlSettings(this);

            grdMacrobendTolerance.AutoSizeRows();
            grdEventMatching.AutoSizeRows();

            DpiSetter.SetHeightWidthCFlexGridDpi(grdThresholds.grdThreshold);

            // The designer checks "from file" by default. This reapplies the read-only state after
            // all pages are built.
            if (rbtnUseThresholdsFromFile.Checked)
            {
                EnableDisableUseApplicationThresholds(false);
            }

            // Each time the dialog is built, the subscriptions on the instance returned by
            // OtdrProperties.CreateInstance are removed and added again, so each handler runs once.
            otdrProperties.PulseLineModified -= OtdrFileProcessing.OTDRProperties_pulseLineModified;
            otdrProperties.PulseLineModified += OtdrFileProcessing.OTDRProperties_pulseLineModified;
            otdrProperties.EventMatchingMethodModified -= OtdrFileProcessing.OTDRProperties_EventMatchingMethodModified;
            otdrProperties.EventMatchingMethodModified += OtdrFileProcessing.OTDRProperties_EventMatchingMethodModified;
            otdrProperties.EventCalculationAndThresholdsModified -= OtdrFileProcessing.OTDRProperties_EventCalculationAndThresholdsModified;
            otdrProperties.EventCalculationAndThresholdsModified += OtdrFileProcessing.OTDRProperties_EventCalculationAndThresholdsModified;
            otdrProperties.NumericValuesPrecisionModified -= OtdrFileProcessing.OTDRProperties_NumericValuesPrecisionModified;
            otdrProperties.NumericValuesPrecisionModified += OtdrFileProcessing.OTDRProperties_NumericValuesPrecisionModified;
            otdrProperties.ThresholdsModified -= OtdrFileProcessing.OTDRProperties_ThresholdsModified;
            otdrProperties.ThresholdsModified += OtdrFileProcessing.OTDRProperties_ThresholdsModified;
            otdrProperties.ThresholdsDeleted -= OtdrFileProcessing.OTDRProperties_ThresholdsDeleted;
            otdrProperties.ThresholdsDeleted += OtdrFileProcessing.OTDRProperties_ThresholdsDeleted;
            otdrProperties.AutoFileMatchingRuleModified -= OtdrFileProcessing.OTDRProperties_AutoFileMatchingRuleModified;
            otdrProperties.AutoFileMatchingRuleModified += OtdrFileProcessing.OTDRProperties_AutoFileMatchingRuleModified;
            otdrProperties.EventToleranceModified -= OtdrFileProcessing.OTDRProperties_EventToleranceModified;
            otdrProperties.EventToleranceModified += OtdrFileProcessing.OTDRProperties_EventToleranceModified;
            otdrProperties.MacrobendToleranceModified -= OtdrFileProcessing.OTDRProperties_MacrobendToleranceModified;
            otdrProperties.MacrobendToleranceModified += OtdrFileProcessing.OTDRProperties_MacrobendToleranceModified;
            otdrProperties.SaveThresholdsInFileModified -= OtdrFileProcessing.OTDRProperties_OnSaveThresholdsInFileModified;
            otdrProperties.SaveThresholdsInFileModified += OtdrFileProcessing.OTDRProperties_OnSaveThresholdsInFileModified;
        }

        public override void SetDpi(Form form)
        {
            base.SetDpi(form);
            DpiSetter.SetSizeAndLocation(this.tabctrlOTDRProperties);
            DpiSetter.SetSizeAndLocation(this.grbNumericValuesPrecision);
            DpiSetter.SetSizeAndLocation(this.grbEventCalculation);
            DpiSetter.SetSizeAndLocation(this.grbPulseBaseline);
            DpiSetter.SetSizeAndLocation(this.grbMacrobendTolerances);
            DpiSetter.SetSizeAndLocation(this.grbEventMatchingTolerances);
            DpiSetter.SetSizeAndLocation(this.tabpageThresholds);
            DpiSetter.SetSizeAndLocation(this.grdThresholds);
            DpiSetter.SetSizeAndLocation(this.smartTemplateControl);
        }

        #region Private methods

        private void UpdateDeleteButtonState()
        {
            // A count of 1 means only the header row is present, so there is nothing to delete.
            if (grdMacrobendTolerance.Rows.Count == 1)
                UpdateDeleteButtonViewState(btnDeleteMacrobend, false);

            if (grdEventMatching.Rows.Count == 1)
                UpdateDeleteButtonViewState(btnDeleteEventMatching, false);
        }

        private void LoadTabIndex()
        {
            tabctrlOTDRProperties.SelectedIndex = otdrProperties.OtdrProjectPropertiesTabIndex;
        }

        /// <summary>
        /// Initialize file matching tab page
        /// </summary>
        private void InitFileMatchingTabPage()
        {
            InitMatchFileRule(otdrProperties.AutomaticFileMatchingRule);
            InitIgnoredExpressionsList(otdrProperties.IgnoredExpressions);
        }

        private void LoadOriginalSettings()
        {
            originalPulseBaseLine = otdrProperties.PulseBaseLine;
            originalEventMatcingMethodValue = otdrProperties.EventMatchingMethod;
            originalIncludeSpanStartValues = otdrProperties.IncludeSpanStartValues;
            originalIncludeSpanEndValues = otdrProperties.IncludeSpanEndValues;
            originalDistance = otdrProperties.DistanceAndLengthPrecisionValue;
            originalLoss = otdrProperties.LossPrecisionValue;
            originalReflectance = otdrProperties.ReflectancePrecisionValue;
            originalAttenuation = otdrProperties.AttenuationPrecisionValue;
            originalOrl = otdrProperties.OrlPrecisionValue;

            originalThresholdsList = new Dictionary<double, ThresholdItemCollection>(otdrProperties.ThresholdsList);
            originalEventTolerance = new Dictionary<string, double>(otdrProperties.EventMatchingTolerances);
            originalMacrobendTolerance = new Dictionary<string, double>(otdrProperties.MacrobendTolerances);

            originalAutoFileMatchingRule = otdrProperties.AutomaticFileMatchingRule;
            originalIgnoredExpressionList = new List<string>(otdrProperties.IgnoredExpressions);
            originalUseThresholdsFromFile = otdrProperties.UseCalculationThresholdsFromFile;

            originalSaveThresholdsInFile = otdrProperties.SaveEventAndThresholdsInFile;
        }

        /// <summary>
        /// Initialize ignored expressions list
        /// </summary>
        /// <param name="ignoredExpressionList">Ignored expression list</param>
        private void InitIgnoredExpressionsList(List<string> ignoredExpressionList)
        {
            // Clears rows only. The column is added once and reused on later calls.
            this.expressionTable.Clear();

            if (!expressionTable.Columns.Contains(Resource.IgnoredExpressions))
            {
                expressionTable.Columns.Add(Resource.IgnoredExpressions);
            }

            foreach (string expression in ignoredExpressionList)
            {
                this.expressionTable.Rows.Add(new object[] { expression });
            }
        }

        private void InitMatchFileRule(int automaticMatchingRule)
        {
            switch (automaticMatchingRule)
            {
                case (int)AutomaticFileMatchingRuleType.None:
                default:
                    break;

                case (int)AutomaticFileMatchingRuleType.SerialNo:
                    break;

                case (int)AutomaticFileMatchingRuleType.FiberIdAndLength:
                    break;
            }
        }

        /// <summary>
        /// Initialize tolerance tabpage
        /// </summary>
        private void InitToleranceTabPage()
        {
            InitEventToleranceGrid();
            InitMacrobendToleranceGrid();
        }

        private void InitMacrobendToleranceGrid()
        {
            this.grdMacrobendTolerance.OwnerDrawCell += new OwnerDrawCellEventHandler(grdMacrobendTolerance_OwnerDrawCell);

            this.grdMacrobendTolerance.Cols[0].AllowEditing = false;
            this.grdMacrobendTolerance.Cols[1].AllowEditing = true;
            this.grdMacrobendTolerance.Cols[1].DataType = typeof(double);

            SetGridStyle(grdMacrobendTolerance);

            this.grdMacrobendTolerance.Cols[0].TextAlign = TextAlignEnum.LeftCenter;
            this.grdMacrobendTolerance.Cols[1].TextAlign = TextAlignEnum.LeftCenter;

            this.grdMacrobendTolerance.Cols[0].Caption = Resource.Wavelengthpair;
            this.grdMacrobendTolerance.Cols[1].Caption = Resource.Tolerance;

            FillToleranceData(grdMacrobendTolerance, otdrProperties.MacrobendTolerances);
            SetMacrobendToleranceColumnWidth();
        }

        private void SetMacrobendToleranceColumnWidth()
        {
            if (this.grdMacrobendTolerance.Cols.Count > 0)
            {
                string firstColumnCaption = grdMacrobendTolerance.Cols[0].Caption;
                // The first column has a fixed width of 170 pixels, whatever the caption.
                this.grdMacrobendTolerance.Cols[0].Width = (int)Math.Round(170d);
            }
        }

        private void grdMacrobendTolerance_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Skips the header row and empty cells. A NaN value is drawn blank.
            if (e.Col == 1 && e.Row > 0 && e.Text != "")
            {
                if (e.Text == double.NaN.ToString()) e.Text = "";
                else if (!e.Text.EndsWith("dB"))
                {
                    // The cell value is a double because Cols[1].DataType is set to double.
                    double val = (double)grdMacrobendTolerance[e.Row, e.Col];
                    // Formats with the loss precision, e.g. precision 2 gives 0.5 → "0.50 dB".
                    string temp = val.ToString("F" + otdrProperties.LossPrecisionValue);
                    e.Text = temp + " dB";
                }
            }
            e.DrawCell(DrawCellFlags.All);
        }

        private void InitEventToleranceGrid()
        {
            this.grdEventMatching.OwnerDrawCell += new OwnerDrawCellEventHandler(grdEventMatching_OwnerDrawCell);

            this.grdEventMatching.Cols[0].AllowEditing = false;
            this.grdEventMatching.Cols[1].AllowEditing = true;
            this.grdEventMatching.Cols[1].DataType = typeof(double);

            SetGridStyle(grdEventMatching);

            this.grdEventMatching.Cols[0].TextAlign = TextAlignEnum.LeftCenter;
            this.grdEventMatching.Cols[1].TextAlign = TextAlignEnum.LeftCenter;

            this.grdEventMatching.Cols[0].Caption = Resource.Pulse;
            this.grdEventMatching.Cols[1].Caption = Resource.Tolerance;

            FillToleranceData(grdEventMatching, otdrProperties.EventMatchingTolerances);
        }

        private void SetGridStyle(C1FlexGridBase grid)
        {
            C1.Win.C1FlexGrid.CellStyle cs = grid.Styles.Add("GridStyle");
            cs.BackColor = Color.LightGray;
            foreach (Column col in grid.Cols)
            {
                if (col.Index == 0)
                {
                    col.Style = grid.Styles["GridStyle"];
                }
            }
        }

        /// <summary>
        /// To fill tolerance data to the given grid
        /// </summary>
        /// <param name="toleranceData">Tolerance data</param>
        private void FillToleranceData(C1FlexGrid grid, Dictionary<string, double> toleranceData)
        {
            Dictionary<string, double>.Enumerator enumerator;
            enumerator = toleranceData.GetEnumerator();

            // Keeps only the fixed header row (row 0) and drops every data row before the grid is
            // refilled.
            grid.Rows.Count = 1; //refersh data

            //fill datatable
            while (enumerator.MoveNext())
            {
                Row row = grid.Rows.Add();
                // Macrobend keys get a " nm" suffix for display. SetMacroBendData strips it again
                // when the values are saved back.
                if (grid.Name == "grdMacrobendTolerance")
                {
                    row[0] = enumerator.Current.Key + " nm";
                }
                else
                {
                    row[0] = enumerator.Current.Key;
                }
                row[1] = enumerator.Current.Value;
            }

            // Only the event-matching grid is sorted. Macrobend rows keep the order of the
            // dictionary enumeration.
            if (grid.Name == "grdEventMatching")
            {
                grid.Sort(new ComparePulse());
            }
            grid.AutoSizeRows();
        }

        /// <summary>
        /// Orders event-matching rows by unit first and then by numeric value. Meters come first
        /// (0), then µs (1), then ns (2). For example, "1 µs" sorts before "10 ns", and "10 ns"
        /// before "20 ns". Every row label must read "value unit" with a single space between them.
        /// </summary>
        internal class ComparePulse : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                Row rowX = (Row)x;
                Row rowY = (Row)y;

                string[] colHeaderX = rowX[0].ToString().Split(' ');
                string[] colHeaderY = rowY[0].ToString().Split(' ');

                // Index 1 is the unit after the space. A label with no space has no index 1 and
                // cannot be compared.
                int xOrder = GetUnitOrder(colHeaderX[1]);
                int yOrder = GetUnitOrder(colHeaderY[1]);

                // If the number fails to parse, TryParse leaves the value at 0, so that row sorts
                // first within its unit.
                double.TryParse(colHeaderX[0], out double xValue);
                double.TryParse(colHeaderY[0], out double yValue);

                if (xOrder == yOrder)
                {
                    // Math.Sign turns the difference into -1, 0 or 1, so fractional gaps such as
                    // 0.5 ns are not lost to an int cast.
                    return Math.Sign(xValue - yValue);
                }
                return Math.Sign(xOrder - yOrder);
            }

            private int GetUnitOrder(string unit)
            {
                switch (unit)
                {
                    case "ns":
                        return 2;
                    case "µs":
                        return 1;
                    // Any unit other than ns or µs counts as meters and sorts before the time
                    // units.
                    default: // assume meters
                        return 0;
                }
            }
        }

        private void grdEventMatching_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Row == 0)
                return;

            if ((e.Text) == (double.NaN.ToString()))
                e.Text = "";

            else if ((e.Col == 1) && (e.Text != "") && (!e.Text.EndsWith("m")))
                e.Text = e.Text + " m";

            e.DrawCell(DrawCellFlags.All);
        }

        /// <summary>
        /// Initialize General Tab Page
        /// </summary>
        private void InitGeneralTabPage()
        {
            InitPulseBaseLineGroupBox();
            InitEventMatchingGroupBox();
            InitEventCalulationsGroupBox();
            InitNumericValuesPrecisionGroupBox();
            InitFileFormatGroupBox();
            InitShowMessageGroupBox();
        }

        private void InitFileFormatGroupBox()
        {
            chkSaveZoomedAreaAndMarkers.Checked = otdrProperties.SaveZoomedAreaAndMarkersPositionValue;
            chkSaveThresholdsInFile.Checked = otdrProperties.SaveEventAndThresholdsInFile;
        }

        private void InitShowMessageGroupBox()
        {
            chkShowVirtualErrorMsg.Checked = otdrProperties.ShowVirtualBdrErrorMessage;
        }

        /// <summary>
        /// Initialize thresholds tab page
        /// </summary>
        private void InitThresholdsTabPage()
        {
            if (otdrProperties.UseCalculationThresholdsFromFile)
            {
                rbtnUseThresholdsFromFile.Checked = true;
                EnableDisableUseApplicationThresholds(false);
            }
            else
            {
                rbtnUseApplicationThresholds.Checked = true;
                EnableDisableUseApplicationThresholds(true);
            }

            ThresholdItemCollection thresholdItemCollection = new ThresholdItemCollection();
            // Iterates over a copy and clones every item, so edits in the grid do not change
            // otdrProperties until Apply.
            foreach (KeyValuePair<double, ThresholdItemCollection> key in new Dictionary<double, ThresholdItemCollection>(otdrProperties.ThresholdsList))
            {
                foreach (ThresholdItem item in key.Value)
                {
                    thresholdItemCollection.Add(item.Clone() as ThresholdItem);
                }
            }

            this.grdThresholds.DefaultWavelengthThresholdCollection = (ThresholdItemCollection)otdrProperties.DefaultThresholdCollection.Clone();
            this.grdThresholds.MinimumWavelength = ValueRange.MinimumWavelength;
            this.grdThresholds.MaximumWavelength = ValueRange.MaximumWavelength;
            this.grdThresholds.ShowWarningColumn = true;
            grdThresholds.WavelengthUnit = "nm";
            this.grdThresholds.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            this.grdThresholds.DefaultSettingsButtonSize = Properties.Resources.ThresholdTab_DefaultButtonSize;

            // With no thresholds stored, the grid shows an empty set built from the defaults. A
            // NaN placeholder is added to ThresholdsList, which the snapshot in
            // LoadOriginalSettings then includes.
            if (otdrProperties.ThresholdsList.Count == 0)
            {
                if (this.grdThresholds.DefaultWavelengthThresholdCollection.Count == 0)
                {
                    // Falls back to the factory template when no default collection exists, so the
                    // empty set still has one row per threshold type.
                    this.grdThresholds.DefaultWavelengthThresholdCollection = otdrProperties.BuildEmptyThresholdCollectionFromFactoryDefaultTemplate();
                }
                this.grdThresholds.SetNullThresholdItemCollection();
                otdrProperties.ThresholdsList.Add(double.NaN, BuildEmptyThresholdsCollection());
            }
            else
            {
                this.grdThresholds.ThresholdItems = (ThresholdItemCollection)thresholdItemCollection.Clone();
            }
            this.grdThresholds.ShouldShowDefaultSettingButton = true;
            this.grdThresholds.DefaultButtonClick += new EventHandler(this.grdThresholds_DefaultButtonClick);
            this.grdThresholds.ThresholdItemAdded += new ThresholdItemAddedDeletedEventHandler(grdThresholds_thresholdItemAdded);
            this.grdThresholds.ThresholdItemRemoved += new ThresholdItemAddedDeletedEventHandler(grdThresholds_ThresholdItemRemoved);
            this.grdThresholds.ThresholdItemChanged += new ThresholdItemChangedEventHandler(grdThresholds_ThresholdItemChanged);
            this.grdThresholds.WavelengthChanged += new WavelengthChangedEventHandler(grdThresholds_WavelengthChanged);
            EnableDisableMinimumSectionLength();
        }

        private void grdThresholds_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
        {
            // Re-evaluate the enabled state of the MinimumSectionLength section since the 
            // values of the threshold items currently displayed in the grid have changed.
            if (e.Wavelengths.Count > 0)
            {
                ThresholdItemCollection thresholdItems = grdThresholds.ThresholdItems.GetThresholdItemCollectionByWaveLength(e.Wavelengths[0]);
                EnableDisableMinimumSectionLength(thresholdItems);
            }
        }

        private void grdThresholds_ThresholdItemRemoved(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            foreach (ThresholdItem thresholdItem in e.ThresholdItemsCollection)
            {
                if (!this.removedThresholdsCollection.Contains(thresholdItem))
                {
                    this.removedThresholdsCollection.Add(thresholdItem);
                }
            }
            //if all coefficients are deleted, empty thresholh items should be added in the collection
            if (grdThresholds.ThresholdItems.Count == 0)
            {
                BuildEmptyThresholdsCollection();
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Builds a copy of the defaults with every value, wavelength and apply flag cleared. It
        /// also installs that copy in the grid as a side effect.
        /// </summary>
        private ThresholdItemCollection BuildEmptyThresholdsCollection()
        {
            ThresholdItemCollection emptyThresholdCollection = new ThresholdItemCollection();
            ThresholdItemCollection tempCollection = (ThresholdItemCollection)this.grdThresholds.DefaultWavelengthThresholdCollection.Clone();
            foreach (ThresholdItem item in tempCollection as ThresholdItemCollection)
            {
                emptyThresholdCollection.Add(item.Clone());
            }
            foreach (ThresholdItem thresholdItem in emptyThresholdCollection)
            {
                thresholdItem.IsApply.Value = false;
                thresholdItem.FailValue.Value = null;
                thresholdItem.WarningValue.Value = null;
                thresholdItem.WaveLength = null;
                thresholdItem.WaveLengthSuffix = "";
                thresholdItem.DisplayInGrid = true;
            }
            this.grdThresholds.ShowWarningColumn = true;
            this.grdThresholds.ThresholdItems = emptyThresholdCollection;
            EnableDisableMinimumSectionLength();
            return emptyThresholdCollection;
        }

        private ThresholdItemCollection BuildSingleWavelengthItem()
        {
            ThresholdItemCollection emptyThresholdCollection = new ThresholdItemCollection();
            ThresholdItemCollection tempCollection = (ThresholdItemCollection)otdrProperties.SingleWavelengthThresholdCollection.Clone();
            foreach (ThresholdItem item in tempCollection as ThresholdItemCollection)
            {
                emptyThresholdCollection.Add(item.Clone());
            }
            this.grdThresholds.ShowWarningColumn = true;
            return emptyThresholdCollection;
        }

        private void grdThresholds_thresholdItemAdded(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            foreach (ThresholdItem thresholdItem in e.ThresholdItemsCollection)
            {
                if (!this.modifiedThresholdsCollection.Contains(thresholdItem))
                {
                    this.modifiedThresholdsCollection.Add(thresholdItem);
                }
            }
            EnableDisableMinimumSectionLength(e.ThresholdItemsCollection);
            btnApply.Enabled = true;
        }

        private void grdThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            CheckThresholdItems(e);

            // Adds the items of this change to the tracked collection, skipping ones already
            // tracked.
            foreach (ThresholdItem thresholdItem in e.ThresholdItems)
            {
                if (!this.modifiedThresholdsCollection.Contains(thresholdItem))
                {
                    this.modifiedThresholdsCollection.Add(thresholdItem);
                }
            }
            // Avoid the refresh when the change concerns the minimum fiber section length.
            if (e.ThresholdItems[0].Name != Resource.MinimumFiberSectionLength)
            {
                grdThresholds.Refresh();
            }
            btnApply.Enabled = true;
            // Re-evaluate the enabled state of the MinimumSectionLength section since the 
            // values of the threshold items currently displayed in the grid have changed.
            EnableDisableMinimumSectionLength(e.ThresholdItems);
        }

        /// <summary>
        /// Every threshold path sets the minimum-section-length group from the
        /// application-thresholds radio button alone. The item argument is not read.
        /// </summary>
        private void EnableDisableMinimumSectionLength(ThresholdItemCollection thresholdItems)
        {
            try
            {
                grdThresholds.grpMinimumSectionLength.Enabled = rbtnUseApplicationThresholds.Checked;
            }
            catch (System.Exception)
            {
            }
        }

        private static readonly HashSet<string> ThresholdNames = new HashSet<string>
        {
            Resource.SpanLoss,
            Resource.UniDirSpliceLoss,
            Resource.BidirSpliceLoss,
            Resource.UniDirConnectorLoss,
            Resource.BidirConnectorLoss,
            Resource.SplitterLoss,
            Resource.ReflectanceThreshold,
            Resource.FiberSectionAttenuation,
            Resource.MinimumFiberSectionLength
        };

        /// <summary>
        /// Keeps each changed threshold's fail and warning values ordered by copying the edited
        /// value onto the other one. For span length and span ORL, fail may not exceed warning. For
        /// loss, reflectance, attenuation and minimum section length, fail may not be below
        /// warning. Example for span loss: fail set to 2, warning 3 → warning becomes 2.
        /// </summary>
        private void CheckThresholdItems(ThresholdItemChangedEventArgs e)
        {
            ThresholdItemCollection gridThresholds = grdThresholds.ThresholdItems;

            // These are declared outside the loop, so an item with a null field keeps the value
            // parsed for the previous item. A field that fails to parse becomes 0.
            double failVal = 0;
            double warningVal = 0;

            foreach (ThresholdItem threshold in e.ThresholdItems)
            {
                if (threshold.FailValue != null)
                {
                    double.TryParse(threshold.FailValue.DisplayValue, out failVal);
                }
                if (threshold.WarningValue != null)
                {
                    double.TryParse(threshold.WarningValue.DisplayValue, out warningVal);
                }

                if (threshold.Name == Resource.SpanLength || threshold.Name == Resource.SpanORL)
                {
                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            if (failVal > warningVal)
                            {
                                // Matches grid items by wavelength and name. Only the first match
                                // is changed for span length and ORL.
                                foreach (ThresholdItem matchItem in gridThresholds.Where(gridThreshold =>
                                        threshold.WaveLength == gridThreshold.WaveLength &&
                                        threshold.Name == gridThreshold.Name))
                                {
                                    //to handle warning value greater then Fail value 
                                    matchItem.WarningValue.Value = threshold.FailValue.Value;
                                    break;
                                }
                            }
                            break;

                        case ThresholdItemFieldChanged.WarningOrIsApplyMax:
                            if (warningVal < failVal)
                            {
                                foreach (ThresholdItem matchItem in gridThresholds.Where(gridThreshold =>
                                        threshold.WaveLength == gridThreshold.WaveLength &&
                                        threshold.Name == gridThreshold.Name))
                                {
                                    //to handle wanring value less then fail value
                                    matchItem.FailValue.Value = threshold.WarningValue.Value;
                                }
                            }
                            break;
                    }
                }
                else if (ThresholdNames.Contains(threshold.Name))
                {
                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            if (failVal < warningVal)
                            {
                                foreach (ThresholdItem matchItem in gridThresholds.Where(gridThreshold =>
                                       threshold.WaveLength == gridThreshold.WaveLength &&
                                       threshold.Name == gridThreshold.Name))
                                {
                                    //to handle warning value greater then Fail value 
                                    matchItem.WarningValue.Value = threshold.FailValue.Value;
                                }
                            }
                            break;

                        case ThresholdItemFieldChanged.WarningOrIsApplyMax:
                            if (warningVal > failVal)
                            {
                                foreach (ThresholdItem matchItem in gridThresholds.Where(gridThreshold =>
                                        threshold.WaveLength == gridThreshold.WaveLength &&
                                        threshold.Name == gridThreshold.Name))
                                {
                                    //to handle wanring value less then fail value
                                    matchItem.FailValue.Value = threshold.WarningValue.Value;
                                }
                            }
                            break;
                    }
                }
            }
        }

        private void grdThresholds_DefaultButtonClick(object sender, EventArgs e)
        {
            grdThresholds.SetToDefault();
            EnableDisableMinimumSectionLength();
            btnApply.Enabled = true;
        }

        /// <summary>
        /// To initialize Numeric ValuesPrecision groupbox
        /// </summary>
        private void InitNumericValuesPrecisionGroupBox()
        {
            InitComboBox(otdrProperties.DistanceAndLengthPrecisionValue, cmbDistance);
            InitComboBox(otdrProperties.LossPrecisionValue, cmbLoss);
            InitComboBox(otdrProperties.ReflectancePrecisionValue, cmbReflectance);
            InitComboBox(otdrProperties.AttenuationPrecisionValue, cmbAttenuation);
            InitComboBox(otdrProperties.OrlPrecisionValue, cmbORL);
        }

        /// <summary>
        /// Maps precision 1–4 to combo index 0–3. Any other value leaves the current selection
        /// unchanged.
        /// </summary>
        private void InitComboBox(int otdrProperty, ComboBox numericValuePrecesion)
        {
            switch (otdrProperty)
            {
                case 1:
                    numericValuePrecesion.SelectedIndex = 0;
                    break;

                case 2:
                    numericValuePrecesion.SelectedIndex = 1;
                    break;

                case 3:
                    numericValuePrecesion.SelectedIndex = 2;
                    break;

                case 4:
                    numericValuePrecesion.SelectedIndex = 3;
                    break;
            }
        }

        private void InitEventCalulationsGroupBox()
        {
            chkIncludeSpanStart.Checked = otdrProperties.IncludeSpanStartValues;
            chkIncludeSpanEnd.Checked = otdrProperties.IncludeSpanEndValues;
        }

        /// <summary>
        /// To initialize Pulse base line groupbox
        /// </summary>
        private void InitPulseBaseLineGroupBox()
        {
            // Baseline 0 means time. Every other value selects distance.
            if (otdrProperties.PulseBaseLine == 0)
            {
                rbtnTime.Checked = true;
            }
            else
            {
                rbtnDistance.Checked = true;
            }
        }

        private void InitEventMatchingGroupBox()
        {
            // The matching method can be edited only in Full mode. Otherwise the group is disabled
            // and keeps the designer default, Position.
            if (ServiceRepository.FeatureController.Mode == (int)Ralsanex.FastReporter.ProductManagement.FeatureController.FeatureMode.FullState)
            {
                if (otdrProperties.EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.ByPosition)
                {
                    rbtnMatchByPosition.Checked = true;
                }
                else
                {
                    rbtnMatchByNumber.Checked = true;
                }
            }
            else
            {
                grbEventMatchingMethod.Enabled = false;
            }
        }

        /// <summary>
        ///  To Load default general Settings
        /// </summary>
        private void btnGeneralDefault_Click(object sender, EventArgs e)
        {
            LoadDefaultGeneralSettings();
            btnApply.Enabled = true;
        }

        private void LoadDefaultGeneralSettings()
        {
            // Load the Default Pulse Base Line value
            LoadDefaultPulseBaseLineValue();

            // Load the Default Event Matching Method value
            LoadDefaultEventMatchingMethodValue();

            //Load the Default precision values
            LoadDefaultPrecisionValues();

            // Load the Default File format value
            LoadDefaultFileFormatValue();

            //Enable show virtual bootstrap file message in Ring Opt
            LoadDefaultShowVirtualErrorMessage();
        }

        private void LoadDefaultShowVirtualErrorMessage()
        {
            chkShowVirtualErrorMsg.Checked = true;
        }

        private void LoadDefaultPrecisionValues()
        {
            // The "OTDR" node must exist, because SelectSingleNode returns null and the chained
            // call would throw.
            XmlNode precisionDefaultNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("Precision"));

            if (precisionDefaultNode != null)
            {
                int precisionValue;
                XmlNode distanceDefaultNode = precisionDefaultNode.SelectSingleNode("Distance");
                if (distanceDefaultNode != null)
                {
                    int.TryParse(distanceDefaultNode.InnerText.Trim(), out precisionValue);
                    InitComboBox(precisionValue, cmbDistance);
                    precisionValue = 0;
                }
                XmlNode lossDefaultNode = precisionDefaultNode.SelectSingleNode("Loss");
                if (lossDefaultNode != null)
                {
                    int.TryParse(lossDefaultNode.InnerText.Trim(), out precisionValue);
                    InitComboBox(precisionValue, cmbLoss);
                    precisionValue = 0;
                }
                XmlNode reflectanceDefaultNode = precisionDefaultNode.SelectSingleNode("Reflectance");
                if (reflectanceDefaultNode != null)
                {
                    int.TryParse(reflectanceDefaultNode.InnerText.Trim(), out precisionValue);
                    InitComboBox(precisionValue, cmbReflectance);
                    precisionValue = 0;
                }
                XmlNode attenuationDefaultNode = precisionDefaultNode.SelectSingleNode("Attenuation");
                if (attenuationDefaultNode != null)
                {
                    int.TryParse(attenuationDefaultNode.InnerText.Trim(), out precisionValue);
                    InitComboBox(precisionValue, cmbAttenuation);
                    precisionValue = 0;
                }
                XmlNode orlDefaultNode = precisionDefaultNode.SelectSingleNode("ORL");
                if (orlDefaultNode != null)
                {
                    int.TryParse(orlDefaultNode.InnerText.Trim(), out precisionValue);
                    InitComboBox(precisionValue, cmbORL);
                    precisionValue = 0;
                }
            }
        }

        private void LoadDefaultSpanEndValue()
        {
            bool includeSpanEndValue;
            XmlNode keepSpanEndNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("KeepSpanEnd"));
            if (keepSpanEndNode != null)
            {
                bool.TryParse(keepSpanEndNode.InnerText.Trim(), out includeSpanEndValue);
                chkIncludeSpanEnd.Checked = includeSpanEndValue;
            }
        }

        /// <summary>
        /// Load default Span start value
        /// </summary>
        private void LoadDefaultSpanStartValue()
        {
            XmlNode includeSpanStartDefaultNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("IncludeSpanStart"));
            if (includeSpanStartDefaultNode != null)
            {
                bool includeSpanStartValue;
                bool.TryParse(includeSpanStartDefaultNode.InnerText.Trim(), out includeSpanStartValue);
                chkIncludeSpanStart.Checked = includeSpanStartValue;
            }
        }

        /// <summary>
        /// Load default pulse baseline value
        /// </summary>
        private void LoadDefaultPulseBaseLineValue()
        {
            XmlNode pulseBaseLineNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("PulseBaseline"));

            if (pulseBaseLineNode != null)
            {
                int pulseBaseLine;
                // A value that fails to parse becomes 0, which selects time.
                int.TryParse(pulseBaseLineNode.InnerText.Trim(), out pulseBaseLine);

                if (pulseBaseLine == 0)
                {
                    rbtnTime.Checked = true;
                }
                else
                {
                    rbtnDistance.Checked = true;
                }
            }
            //no need to handle else condition since default value is recorded as time base in factory and it is set as default
        }

        private void LoadDefaultEventMatchingMethodValue()
        {
            XmlNode eventMatchingMethodNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("EventMatchingMethod"));
            if (eventMatchingMethodNode != null)
            {
                if (eventMatchingMethodNode.InnerText.Trim() == LinkViewData.LinkViewData.MatchingType.ByNumber.ToString())
                {
                    rbtnMatchByNumber.Checked = true;
                }
                else
                {
                    rbtnMatchByPosition.Checked = true;
                }
            }
            else
            {
                // With no factory node, matching falls back to Position.
                rbtnMatchByPosition.Checked = true;
            }
        }

        /// <summary>
        /// Load default file format value
        /// </summary>
        private void LoadDefaultFileFormatValue()
        {
            XmlNode saveZoomedAreaAndMarkersNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("SaveZoomedAreaAndMarkers"));
            if (saveZoomedAreaAndMarkersNode != null)
            {
                bool saveZoomedAreaAndMarkersValue;
                bool.TryParse(saveZoomedAreaAndMarkersNode.InnerText.Trim(), out saveZoomedAreaAndMarkersValue);
                chkSaveZoomedAreaAndMarkers.Checked = saveZoomedAreaAndMarkersValue;
            }

            XmlNode saveThresholdsInFileNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("SaveEventAndThresholdsInFile"));
            if (saveThresholdsInFileNode != null)
            {
                bool saveThresholdsInFileValue;
                bool.TryParse(saveThresholdsInFileNode.InnerText.Trim(), out saveThresholdsInFileValue);
                chkSaveThresholdsInFile.Checked = saveThresholdsInFileValue;
            }
        }

        private void rbtnByFile_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            EnableDisableMinimumSectionLength();
        }

        /// <summary>
        /// To load default event matching settings
        /// </summary>
        private void btnEventMatchingDefault_Click(object sender, EventArgs e)
        {
            // Clones the culture's number format before the separator is changed, so the user's
            // real decimal separator is kept for key building and for restoring afterwards.
            NumberFormatInfo currentNumberFormatInfo = System.Windows.Forms.Application.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
            // The factory values use "." as the decimal separator. Parsing happens while the
            // application culture is set to ".".
            System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            btnApply.Enabled = true;
            LoadDefaultEventMatchingSettings(currentNumberFormatInfo);
            // Restores the original separator. Any code that can throw between the set and this
            // restore would leave the culture changed.
            System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = currentNumberFormatInfo.NumberDecimalSeparator;
            if (!btnDeleteEventMatching.Enabled)
                UpdateDeleteButtonViewState(btnDeleteEventMatching, true);
        }

        private void UpdateDeleteButtonViewState(Button deleteButton, bool isEnabled)
        {
            deleteButton.Enabled = isEnabled;
        }

        /// <summary>
        /// To load default event matching settings
        /// </summary>
        private void LoadDefaultEventMatchingSettings(NumberFormatInfo numberFormatInfo)
        {
            Dictionary<string, double> toleranceData = new Dictionary<string, double>();
            XmlNode evntTolDefaultNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("EvnetTolerances"));
            if (evntTolDefaultNode != null)
            {
                string eventMatchingKeyValue = string.Empty;
                foreach (XmlNode evntTol in evntTolDefaultNode.ChildNodes)
                {
                    eventMatchingKeyValue = evntTol.Attributes["PulseValue"].Value.Trim() + " " + evntTol.Attributes["PulseUnit"].Value.Trim();

                    //To make sure that the format changes the current culture number setting, so that the value is retrieved correctly
                    eventMatchingKeyValue = eventMatchingKeyValue.Replace(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator, numberFormatInfo.NumberDecimalSeparator);

                    double evntTolVal;
                    double.TryParse(evntTol.Attributes["Value"].Value.Trim(), out evntTolVal);
                    // Dictionary.Add throws if the factory file lists the same pulse twice.
                    toleranceData.Add(eventMatchingKeyValue, evntTolVal);
                }
                FillToleranceData(this.grdEventMatching, toleranceData);
            }
        }

        /// <summary>
        /// To load default macrobend settings
        /// </summary>
        private void btnMacrobendDefault_Click(object sender, EventArgs e)
        {
            string currentDecimalSeparator = System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Sets the decimal separator to "." so the factory tolerance values parse, then
            // restores it after loading.
            System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            LoadDefaultMacrobendSettings();
            btnApply.Enabled = true;
            System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = currentDecimalSeparator;
            if (this.grdMacrobendTolerance.Rows.Count > 1)
            {
                UpdateDeleteButtonViewState(btnDeleteMacrobend, true);
            }
        }

        /// <summary>
        /// To load default macrobend settings
        /// </summary>
        private void LoadDefaultMacrobendSettings()
        {
            Dictionary<string, double> toleranceData = new Dictionary<string, double>();
            XmlNode macrobendDefaultNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("Macrobend"));
            if (macrobendDefaultNode != null)
            {
                string MarcobendKeyValue = string.Empty;
                foreach (XmlNode defaultSetting in macrobendDefaultNode.ChildNodes)
                {
                    MarcobendKeyValue = defaultSetting.Attributes["FirstWavelength"].Value.Trim() + "-" + defaultSetting.Attributes["SecondWavelength"].Value.Trim();

                    double val;
                    double.TryParse((defaultSetting.Attributes["Value"].Value.Trim()), out val);
                    // Dictionary.Add throws if the factory file lists the same wavelength pair
                    // twice.
                    toleranceData.Add(MarcobendKeyValue, val);
                }
                FillToleranceData(grdMacrobendTolerance, toleranceData);
            }
        }

        /// <summary>
        /// To load default file matching settings
        /// </summary>
        private void btnFileMatchingDefault_Click(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void LoadDefaultFileMatchingData()
        {
            XmlNode otdrNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR"));
            if (otdrNode != null)
            {
                XmlNode fileMatchingNode = otdrNode.SelectSingleNode("FileMatching");
                if (fileMatchingNode != null)
                {
                    LoadDefaultAutoFileMatchingProperty(fileMatchingNode);
                    LoadDefaultIgnoredExpressionsList(fileMatchingNode);
                }
            }
        }

        private void LoadDefaultAutoFileMatchingProperty(XmlNode fileMatchingNode)
        {
            int autoFileMatchingRuleValue = 0;
            XmlNode automaticFileMatchingRuleNode = fileMatchingNode.SelectSingleNode("AutoFileMatchingRule");
            if (automaticFileMatchingRuleNode != null)
            {
                int.TryParse(automaticFileMatchingRuleNode.InnerText.Trim(), out autoFileMatchingRuleValue);
            }
            // An absent or unparsable rule gives 0.
            InitMatchFileRule(autoFileMatchingRuleValue);
        }

        private void LoadDefaultIgnoredExpressionsList(XmlNode fileMatchingNode)
        {
            XmlNode ignoredExpressionsNode = fileMatchingNode.SelectSingleNode("IgnoredExpressions");
            List<string> ignoredExpressionList = new List<string>();

            if (ignoredExpressionsNode != null)
            {
                foreach (XmlNode expression in ignoredExpressionsNode.ChildNodes)
                {
                    ignoredExpressionList.Add(expression.InnerText.Trim());
                }
            }
            // An absent node gives an empty list, which clears the table.
            InitIgnoredExpressionsList(ignoredExpressionList);
        }

        private void rbtnTime_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void rbtnDistance_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkIncludeSpanStart_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkIncludeSpanEnd_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void cmbDistance_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            if (grdThresholds.ThresholdItems != null)
            {
                int precisionVal = otdrProperties.DistanceAndLengthPrecisionValue;
                // Parses the first word of the selected item as the digit count. If parsing fails,
                // TryParse sets it to 0 instead of keeping the preloaded property value.
                int.TryParse(cmbDistance.SelectedItem.ToString().Split(" ".ToCharArray())[0], out precisionVal);

                SetApplicationThresholdsData(Resource.SpanLength, precisionVal);
                SetApplicationThresholdsData(Resource.MinimumFiberSectionLength, precisionVal);
            }
        }

        /// <summary>
        /// Rebuilds every item named thresholdName so that its fail and warning fields carry the
        /// new digit count. All other items are reused unchanged. The default collection shown by
        /// the grid is updated as well, so Default keeps the chosen precision.
        /// </summary>
        private void SetApplicationThresholdsData(string thresholdName, int significantDigit)
        {
            ThresholdItemCollection gridThresholds = new ThresholdItemCollection();
            ThresholdItem thresholdItem = null;
            foreach (ThresholdItem gridThreshold in grdThresholds.ThresholdItems)
            {
                if (gridThreshold.Name == thresholdName)
                {
                    Field _fldIsApply = null;
                    RangeField _fldFailValue = null;
                    RangeField _fldWarningValue = null;

                    _fldIsApply = new Field(gridThreshold.IsApply.Name, gridThreshold.IsApply.Value, gridThreshold.IsApply.DefaultValue);

                    if (gridThreshold.FailValue != null)
                    {
                        _fldFailValue = new RangeField(
                            gridThreshold.Name,
                            gridThreshold.FailValue.Caption,
                            gridThreshold.FailValue.Value,
                            gridThreshold.FailValue.Unit,
                            (ushort)significantDigit,
                            gridThreshold.FailValue.ThresholdItems,
                            gridThreshold.FailValue.MinValue,
                            gridThreshold.FailValue.MaxValue,
                            gridThreshold.FailValue.DefaultValue);
                    }

                    if (gridThreshold.WarningValue != null)
                    {
                        _fldWarningValue = new RangeField(
                            gridThreshold.Name,
                            gridThreshold.WarningValue.Caption,
                            gridThreshold.WarningValue.Value,
                            gridThreshold.WarningValue.Unit,
                            (ushort)significantDigit,
                            gridThreshold.WarningValue.ThresholdItems,
                            gridThreshold.WarningValue.MinValue,
                            gridThreshold.WarningValue.MaxValue,
                            gridThreshold.WarningValue.DefaultValue);
                    }

                    thresholdItem = new ThresholdItem(
                        gridThreshold.Name,
                        gridThreshold.PredefinedThresholdName,
                        _fldIsApply,
                        _fldFailValue,
                        _fldWarningValue,
                        gridThreshold.WaveLength,
                        gridThreshold.ComparisonOperator,
                        gridThreshold.ThresholdType,
                        gridThreshold.IsAbsoluteComparision,
                        gridThreshold.WaveLengthSuffix);
                    thresholdItem.DisplayInGrid = gridThreshold.DisplayInGrid;

                    gridThresholds.Add(thresholdItem);
                    otdrProperties.UpdateDefaultThresholdCollectionOnPrecisionChanged(thresholdItem, significantDigit);
                    grdThresholds.DefaultWavelengthThresholdCollection = (ThresholdItemCollection)otdrProperties.DefaultThresholdCollection.Clone();
                }
                else
                {
                    gridThresholds.Add(gridThreshold);
                }
            }
            // Replaces the grid's whole collection, so the grid redraws with the new precision.
            grdThresholds.ThresholdItems = gridThresholds;
        }

        /// <summary>
        /// To set the loss precision values
        /// </summary>
        private void SetLossThresholdItems()
        {
            ThresholdItemCollection gridThresholds = new ThresholdItemCollection();
            ThresholdItem thresholdItem = null;

            foreach (ThresholdItem gridThreshold in grdThresholds.ThresholdItems)
            {
                if (gridThreshold.Name == Resource.SpanLoss
                    || gridThreshold.Name == Resource.UniDirConnectorLoss
                    || gridThreshold.Name == Resource.UniDirSpliceLoss
                    || gridThreshold.Name == Resource.BidirSpliceLoss
                    || gridThreshold.Name == Resource.BidirConnectorLoss)
                {
                    Field _isApply = null;
                    RangeField _failValue = null;
                    RangeField _warningValue = null;

                    int precisionVal = otdrProperties.LossPrecisionValue;
                    int.TryParse(cmbLoss.SelectedItem.ToString().Split(" ".ToCharArray())[0], out precisionVal);

                    _isApply = new Field(gridThreshold.IsApply.Name, gridThreshold.IsApply.Value, gridThreshold.IsApply.DefaultValue);

                    if (gridThreshold.FailValue != null)
                    {
                        _failValue = new RangeField(
                            gridThreshold.Name,
                            gridThreshold.FailValue.Caption,
                            gridThreshold.FailValue.Value,
                            gridThreshold.FailValue.Unit,
                            (ushort)precisionVal,
                            gridThreshold.FailValue.ThresholdItems,
                            gridThreshold.FailValue.MinValue,
                            gridThreshold.FailValue.MaxValue,
                            gridThreshold.FailValue.DefaultValue);
                    }

                    if (gridThreshold.WarningValue != null)
                    {
                        _warningValue = new RangeField(
                            gridThreshold.Name,
                            gridThreshold.WarningValue.Caption,
                            gridThreshold.WarningValue.Value,
                            gridThreshold.WarningValue.Unit,
                            (ushort)precisionVal,
                            gridThreshold.WarningValue.ThresholdItems,
                            gridThreshold.WarningValue.MinValue,
                            gridThreshold.WarningValue.MaxValue,
                            gridThreshold.WarningValue.DefaultValue);
                    }

                    thresholdItem = new ThresholdItem(
                        gridThreshold.Name,
                        gridThreshold.PredefinedThresholdName,
                        _isApply,
                        _failValue,
                        _warningValue,
                        gridThreshold.WaveLength,
                        gridThreshold.ComparisonOperator,
                        gridThreshold.ThresholdType,
                        gridThreshold.IsAbsoluteComparision,
                        gridThreshold.WaveLengthSuffix);

                    gridThresholds.Add(thresholdItem);
                    otdrProperties.UpdateDefaultThresholdCollectionOnPrecisionChanged(thresholdItem, precisionVal);
                    grdThresholds.DefaultWavelengthThresholdCollection = (ThresholdItemCollection)otdrProperties.DefaultThresholdCollection.Clone();
                }
                else
                {
                    gridThresholds.Add(gridThreshold);
                }
            }
            grdThresholds.ThresholdItems = gridThresholds;
            EnableDisableMinimumSectionLength();
        }

        /// <summary>
        /// To change Loss precision values
        /// </summary>
        private void cmbLoss_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            if (grdThresholds.ThresholdItems != null)
            {
                SetLossThresholdItems();
            }
        }

        private void cmbReflectance_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            if (grdThresholds.ThresholdItems != null)
            {
                int precisionVal = otdrProperties.ReflectancePrecisionValue;
                int.TryParse(cmbReflectance.SelectedItem.ToString().Split(" ".ToCharArray())[0], out precisionVal);

                SetApplicationThresholdsData(Resource.ReflectanceThreshold, precisionVal);
            }
        }

        private void cmbAttenuation_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            if (grdThresholds.ThresholdItems != null)
            {
                int precisionVal;
                // Unlike the other precision handlers there is no preloaded value here, so a
                // failed parse gives 0.
                int.TryParse(cmbAttenuation.SelectedItem.ToString().Split(" ".ToCharArray())[0], out precisionVal);

                SetApplicationThresholdsData(Resource.FiberSectionAttenuation, precisionVal);
            }
        }

        private void cmbORL_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            if (grdThresholds.ThresholdItems != null)
            {
                int precisionVal = otdrProperties.OrlPrecisionValue;
                int.TryParse(cmbORL.SelectedItem.ToString().Split(" ".ToCharArray())[0], out precisionVal);

                SetApplicationThresholdsData(Resource.SpanORL, precisionVal);
            }
        }

        private void btnAddEventMatching_Click(object sender, EventArgs e)
        {
            //Show add new pulse form
            NewPulseForm newPulseForm = new NewPulseForm();

            if (newPulseForm.ShowDialog(this) == DialogResult.OK)
            {
                AddNewPulse(newPulseForm);
                grdEventMatching.Sort(new ComparePulse());
                btnApply.Enabled = true;
                UpdateDeleteButtonViewState(btnDeleteEventMatching, true);
                grdEventMatching.AutoSizeRows();
            }
        }

        private void AddNewPulse(NewPulseForm newPulseForm)
        {
            bool isExist = false;
            foreach (Row row in grdEventMatching.Rows)
            {
                if (row.Index != 0)
                {
                    string[] pulse = row[0].ToString().Split(new char[] { ' ' });
                    if (pulse != null)
                    {
                        // Duplicates are found by text, so the value must be formatted exactly as
                        // it is in the grid label. "10" and "10.0" would count as different
                        // pulses.
                        if ((newPulseForm.NewPulseValue.ToString() == pulse[0]) && (newPulseForm.NewPulseUnit == pulse[1]))
                        {
                            isExist = true;
                            break;
                        }
                    }
                }
            }

            if (isExist == false)
            {
                Row row = grdEventMatching.Rows.Add();
                row[0] = newPulseForm.NewPulseValue.ToString() + " " + newPulseForm.NewPulseUnit;
                // New pulses start with the shared default tolerance. The user can edit it in
                // column 1, which is then selected.
                row[1] = ValueRange.DefaultEventTolerance;

                grdEventMatching.Focus();
                grdEventMatching.Select(row.Index, 1);
            }
            else
            {
                MessageBox.Show(ServiceRepository.MainFormService, Resource.OtdrPulseExist_Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // After the duplicate warning the add dialog opens again. This repeats until the
                // user enters a new pulse or cancels.
                btnAddEventMatching_Click(null, null);
            }
        }

        private void btnAddMacrobend_Click(object sender, EventArgs e)
        {
            // Show the new wavelength form
            NewWavelengthPairForm newWaveLengthPair = new NewWavelengthPairForm();

            if (newWaveLengthPair.ShowDialog(this) == DialogResult.OK)
            {
                AddNewWaveLengthPair(newWaveLengthPair);
                btnApply.Enabled = true;
                UpdateDeleteButtonViewState(btnDeleteMacrobend, true);
                grdMacrobendTolerance.AutoSizeRows();
            }
        }

        private void AddNewWaveLengthPair(NewWavelengthPairForm newWaveLengthPair)
        {
            bool isExist = false;

            // Keeps the first value before it is overwritten, so the larger wavelength can still
            // be chosen on the next line.
            double firstWavelength = newWaveLengthPair.FirstWaveLength;
            // Normalises the pair so the smaller wavelength comes first. Entering 1625 then 1550
            // gives "1550-1625 nm", so a pair entered in reverse order is still found as a
            // duplicate.
            newWaveLengthPair.FirstWaveLength = ((newWaveLengthPair.FirstWaveLength < newWaveLengthPair.SecondWaveLength) ? newWaveLengthPair.FirstWaveLength : newWaveLengthPair.SecondWaveLength);
            newWaveLengthPair.SecondWaveLength = (firstWavelength > newWaveLengthPair.SecondWaveLength) ? firstWavelength : newWaveLengthPair.SecondWaveLength;
            foreach (Row row in grdMacrobendTolerance.Rows)
            {
                if (row.Index != 0)
                {
                    if (row[0].ToString() == newWaveLengthPair.FirstWaveLength.ToString() + "-" + newWaveLengthPair.SecondWaveLength.ToString() + " nm")
                    {
                        isExist = true;
                        break;
                    }
                    else isExist = false;
                }
            }

            if (isExist == false)
            {
                Row row = grdMacrobendTolerance.Rows.Add();
                row[0] = newWaveLengthPair.FirstWaveLength.ToString() + "-" + newWaveLengthPair.SecondWaveLength.ToString() + " nm";
                row[1] = ValueRange.DefaultMacrobendTolerance;

                grdMacrobendTolerance.Focus();
                grdMacrobendTolerance.Select(row.Index, 1);
            }
            else
            {
                MessageBox.Show(ServiceRepository.MainFormService, Resource.Message_OtdrWavelengthPairExist,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // After the duplicate warning the add dialog opens again. This repeats until the
                // user enters a new pair or cancels.
                btnAddMacrobend_Click(this, null);
            }
        }

        private void grdEventMatching_AfterEdit(object sender, RowColEventArgs e)
        {
            double cellVal = double.NaN;

            if ((e.Col != 1) || (e.Row == 0))
            { return; }

            var val = oldEventToleranceCellValue;

            // A cleared cell gets back the value saved in BeforeEdit.
            if (grdEventMatching[e.Row, e.Col] == null)
            {
                grdEventMatching[e.Row, e.Col] = oldEventToleranceCellValue;
                return;
            }

            // Text that fails to parse becomes 0 and is then checked against the allowed range
            // like any other value.
            double.TryParse(grdEventMatching[e.Row, e.Col].ToString(), out cellVal);

            if ((cellVal < ValueRange.MinEventMatchTolerance) || (cellVal > ValueRange.MaxEventMatchTolerance))
            {
                MessageBox.Show(ServiceRepository.MainFormService, string.Format(Resource.OtdrToleranceRangeOut_Message, ValueRange.MinEventMatchTolerance, ValueRange.MaxEventMatchTolerance),
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                grdEventMatching[e.Row, e.Col] = oldEventToleranceCellValue;
            }
            btnApply.Enabled = true;
        }

        private void btnDeleteEventMatching_Click(object sender, EventArgs e)
        {
            string ConfirmationMessage = Resource.OtdrDelPulse_Message;
            if (this.grdEventMatching.Rows.Selected.Count < 1)
                return;

            if (this.grdEventMatching.Rows.Selected.Count == 1)
                ConfirmationMessage = ConfirmationMessage + "(" + this.grdEventMatching.Rows[this.grdEventMatching.RowSel][0] + ")?";
            else
                ConfirmationMessage = ConfirmationMessage + "?";

            if (MessageBox.Show(ServiceRepository.MainFormService, ConfirmationMessage,
                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                //Delete data from grid
                int currentrow = this.grdEventMatching.RowSel;
                int selectedRow = this.grdEventMatching.Rows.Selected.Count;

                foreach (Row row in this.grdEventMatching.Rows.Selected)
                {
                    this.grdEventMatching.Rows.Remove(row);
                }

                if (grdEventMatching.Rows.Count > 1)
                {
                    if (selectedRow > 1)
                    {
                        // After a multi-row delete the first data row is selected.
                        grdEventMatching.Rows[1].Selected = true;
                    }
                    else
                    {
                        // After a single delete the same row index is selected, or the previous
                        // one if the last row was removed. Example: header plus 3 rows, deleting
                        // row 3 leaves count 3, so row 2 is selected.
                        int rowToSelect = ((currentrow < grdEventMatching.Rows.Count) ? currentrow : currentrow - 1);
                        grdEventMatching.Rows[rowToSelect].Selected = true;
                    }
                }

                btnApply.Enabled = true;

                //Update the Delete Button State
                if (this.grdEventMatching.Rows.Selected.Count < 1)
                    UpdateDeleteButtonViewState(btnDeleteEventMatching, false);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The Apply button doubles as the dirty flag. OK applies only when something changed
            // since the last Apply.
            if (btnApply.Enabled)
            {
                // Cleared before applying, so the notifications raised by ApplyChanges start from
                // a clean state.
                otdrProperties.IsOtdrPropertiesModified = false;
                ApplyChanges();
                btnApply.Enabled = false;
            }

            // Focus() returns true only if the thresholds page could take focus. The telemetry
            // event is logged only in that case.
            if (tabpageThresholds.Focus())
            {
                Dictionary<string, string> thresholdType = new Dictionary<string, string>();
                if (rbtnUseThresholdsFromFile.Checked)
                {
                    thresholdType["Thresholds"] = "From Measurement files";
                }
                else
                {
                    thresholdType["Thresholds"] = "From Application";
                }
                LogTelemetryOperation("OTDR Thresholds", thresholdType);
            }

            //Save location of form
            OtdrFileProcessing.OtdrPropertiesLocation = this.Location;
        }

        private static void LogTelemetryOperation(string operation, Dictionary<string, string> thresholdType)
        {
            Dictionary<string, double> devices;
            Ralsanex.FastReporter.Common.Utilities.GetMeasurementCounts(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, out devices);

            ServiceRepository.FastReporterHaService.GetService<ITelemetryClient>().TrackEventByMeasurement(operation, devices, (IDictionary<string, string>)thresholdType);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            otdrProperties.IsOtdrPropertiesModified = false;
            ApplyChanges();
            btnApply.Enabled = false;
        }

        /// <summary>
        /// Order matters: the values are first written to otdrProperties, then compared against the
        /// snapshots to raise events. The smart-template notification relies on btnApply still
        /// being enabled at this point.
        /// </summary>
        private void ApplyChanges()
        {
            SetGeneralTabData();
            SetToleranceTabData();
            SetThresholdData();

            NotifyIfDataModified();
            SetSmartTemplateSettings();
            // The ribbon button is refreshed after the settings are applied, so it reflects the
            // new smart-template state.
            PlugServices.OtdrRibbon.ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
        }

        private void SetTabIndex()
        {
            otdrProperties.OtdrProjectPropertiesTabIndex = tabctrlOTDRProperties.SelectedIndex;
        }

        /// <summary>
        /// Each Notify method compares the stored snapshot with the value just applied, raises the
        /// specific event, and then updates the snapshot. The next Apply is then compared against
        /// the last applied state, not the opening state.
        /// </summary>
        private void NotifyIfDataModified()
        {
            NotifyGeneralPropertiesChanges();
            NotifyThresholdsChanges();
            NotifyToleranceChanges();
            NotifySmartTemplateSettingsChanges();
        }

        private void NotifySmartTemplateSettingsChanges()
        {
            // btnApply is still enabled here because callers disable it only after ApplyChanges
            // returns. A smart-template change therefore raises the project-modified event.
            if (btnApply.Enabled && !isProjectModifiedEventRaised)
            {
                otdrProperties.OnProjectPropertiesModified(this, null);
                // ProjectPropertiesModified is raised at most once for the life of this dialog,
                // however many Applies happen.
                isProjectModifiedEventRaised = true;
            }
        }

        private void NotifyFileMatchingChanges()
        {
            if (originalAutoFileMatchingRule != otdrProperties.AutomaticFileMatchingRule)
            {
                otdrProperties.OnAutoFileMatchingModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    otdrProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                originalAutoFileMatchingRule = otdrProperties.AutomaticFileMatchingRule;
            }
            else
            {
                if (originalIgnoredExpressionList.Count != otdrProperties.IgnoredExpressions.Count)
                {
                    RaiseFileMatchingModifiedEvent();
                }
                else
                {
                    foreach (string buffer in otdrProperties.IgnoredExpressions)
                    {
                        if (!originalIgnoredExpressionList.Contains(buffer))
                        {
                            RaiseFileMatchingModifiedEvent();
                            break;
                        }
                    }
                }
            }
        }

        private void RaiseFileMatchingModifiedEvent()
        {
            otdrProperties.OnAutoFileMatchingModified(this, null);
            if (!isProjectModifiedEventRaised)
            {
                otdrProperties.OnProjectPropertiesModified(this, null);
                isProjectModifiedEventRaised = true;
            }
            originalIgnoredExpressionList = new List<string>(otdrProperties.IgnoredExpressions);
        }

        /// <summary>
        /// Notify if any changes occured in the Tolerances tab
        /// </summary>
        private void NotifyToleranceChanges()
        {
            //Notify if Event Tolerance modified
            if (originalEventTolerance.Count != otdrProperties.EventMatchingTolerances.Count)
            {
                otdrProperties.OnEventToleranceModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    otdrProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                //reintialize the originalDictionary
                originalEventTolerance = new Dictionary<string, double>(otdrProperties.EventMatchingTolerances);
            }
            else
            {
                // Compares values key by key. A key renamed while the count stays the same is not
                // detected here.
                foreach (KeyValuePair<string, double> eventTolerance in otdrProperties.EventMatchingTolerances)
                {
                    foreach (KeyValuePair<string, double> originalTolerance in originalEventTolerance)
                    {
                        if (originalTolerance.Key == eventTolerance.Key)
                        {
                            if (originalTolerance.Value != eventTolerance.Value)
                            {
                                otdrProperties.OnEventToleranceModified(this, null);
                                if (!isProjectModifiedEventRaised)
                                {
                                    otdrProperties.OnProjectPropertiesModified(this, null);
                                    isProjectModifiedEventRaised = true;
                                }
                                //reintialize the originalDictionary
                                originalEventTolerance = new Dictionary<string, double>(otdrProperties.EventMatchingTolerances);
                            }
                        }
                    }
                }
            }

            //Notify if Macrobend tolerance modified
            if (originalMacrobendTolerance.Count != otdrProperties.MacrobendTolerances.Count)
            {
                otdrProperties.OnMacrobendToleranceModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    otdrProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                //reintialize the originalDictionary
                originalMacrobendTolerance = new Dictionary<string, double>(otdrProperties.MacrobendTolerances);
            }
            else
            {
                foreach (KeyValuePair<string, double> macrobendTolerance in otdrProperties.MacrobendTolerances)
                {
                    foreach (KeyValuePair<string, double> originalmacrobendTolerance in originalMacrobendTolerance)
                    {
                        if (originalmacrobendTolerance.Key == macrobendTolerance.Key)
                        {
                            if (originalmacrobendTolerance.Value != macrobendTolerance.Value)
                            {
                                otdrProperties.OnMacrobendToleranceModified(this, null);
                                if (!isProjectModifiedEventRaised)
                                {
                                    otdrProperties.OnProjectPropertiesModified(this, null);
                                    isProjectModifiedEventRaised = true;
                                }
                                //reintialize the originalDictionary
                                originalMacrobendTolerance = new Dictionary<string, double>(otdrProperties.MacrobendTolerances);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Notify if any changes occured in the Thresholds tab
        /// </summary>
        private void NotifyThresholdsChanges()
        {
            bool removedSpanLossItemCollection = false;
            // This is a reference comparison. The snapshot is always a new dictionary, so the
            // block runs on every Apply, and only the collection counts below decide what is
            // raised.
            if (originalThresholdsList != otdrProperties.ThresholdsList)
            {
                bool thresholdsModified = false;
                //Notify if Modification occured in Threshold tab
                if (modifiedThresholdsCollection.Count != 0 && !otdrProperties.UseCalculationThresholdsFromFile)
                {
                    ThresholdItemModifiedEventArgs thresholdItemsModifiedEventargs = new ThresholdItemModifiedEventArgs(modifiedThresholdsCollection);
                    otdrProperties.OnThresholdsModified(this, thresholdItemsModifiedEventargs);
                    if (!isProjectModifiedEventRaised)
                    {
                        otdrProperties.OnProjectPropertiesModified(this, null);
                        isProjectModifiedEventRaised = true;
                    }
                    this.modifiedThresholdsCollection.Clear();
                    thresholdsModified = true;
                    removedSpanLossItemCollection = true;
                }
                //Notify if deletion occured in Threshold tab
                if (removedThresholdsCollection.Count != 0 && !otdrProperties.UseCalculationThresholdsFromFile)
                {
                    ThresholdItemModifiedEventArgs thresholdItemsModifiedEventargs = new ThresholdItemModifiedEventArgs(removedThresholdsCollection);
                    otdrProperties.OnThresholdsDeleted(this, thresholdItemsModifiedEventargs);
                    if (!isProjectModifiedEventRaised)
                    {
                        otdrProperties.OnProjectPropertiesModified(this, null);
                        isProjectModifiedEventRaised = true;
                    }
                    this.removedThresholdsCollection.Clear();
                    thresholdsModified = true;
                    removedSpanLossItemCollection = true;
                }

                if (thresholdsModified)
                {
                    //reintialize the originalDictionary
                    originalThresholdsList = new Dictionary<double, ThresholdItemCollection>(otdrProperties.ThresholdsList);
                }
            }

            //Notify if Threshold from file changes are done
            if (originalUseThresholdsFromFile != otdrProperties.UseCalculationThresholdsFromFile)
            {
                // Switching between file and application thresholds raises ThresholdsModified with
                // null arguments, but only if no modify or delete event was already raised in this
                // Apply.
                if (!removedSpanLossItemCollection)
                {
                    otdrProperties.OnThresholdsModified(this, null);
                    if (!isProjectModifiedEventRaised)
                    {
                        otdrProperties.OnProjectPropertiesModified(this, null);
                        isProjectModifiedEventRaised = true;
                    }
                }
            }
            originalUseThresholdsFromFile = otdrProperties.UseCalculationThresholdsFromFile;
        }

        /// <summary>
        /// Notify if any changes occured in the General tab
        /// </summary>
        private void NotifyGeneralPropertiesChanges()
        {
            //Notify if PulseLine modified
            if (originalPulseBaseLine != otdrProperties.PulseBaseLine)
            {
                otdrProperties.OnPulseLineModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    otdrProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                originalPulseBaseLine = otdrProperties.PulseBaseLine;
            }
            //Notify if Event Matching Method modified
            if (originalEventMatcingMethodValue != otdrProperties.EventMatchingMethod)
            {
                otdrProperties.OnEventMatchingMethodModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    otdrProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                originalEventMatcingMethodValue = otdrProperties.EventMatchingMethod;
            }
            //Notify if Include span properties modified
            if (originalIncludeSpanStartValues != otdrProperties.IncludeSpanStartValues
                || originalIncludeSpanEndValues != otdrProperties.IncludeSpanEndValues)
            {
                otdrProperties.OnEventCalculationAndThresholdModified(this, null);

                if (!isProjectModifiedEventRaised)
                {
                    otdrProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                originalIncludeSpanStartValues = otdrProperties.IncludeSpanStartValues;
                originalIncludeSpanEndValues = otdrProperties.IncludeSpanEndValues;
            }
            //Notify if Numeric value precision modified
            if (originalDistance != otdrProperties.DistanceAndLengthPrecisionValue
                || originalLoss != otdrProperties.LossPrecisionValue
                || originalAttenuation != otdrProperties.AttenuationPrecisionValue
                || originalOrl != otdrProperties.OrlPrecisionValue
                || originalReflectance != otdrProperties.ReflectancePrecisionValue)
            {
                otdrProperties.OnNumericValuePrecisionModified(this, null);
                if (!isProjectModifiedEventRaised)
                {
                    otdrProperties.OnProjectPropertiesModified(this, null);
                    isProjectModifiedEventRaised = true;
                }
                originalDistance = otdrProperties.DistanceAndLengthPrecisionValue;
                originalLoss = otdrProperties.LossPrecisionValue;
                originalAttenuation = otdrProperties.AttenuationPrecisionValue;
                originalOrl = otdrProperties.OrlPrecisionValue;
                originalReflectance = otdrProperties.ReflectancePrecisionValue;
            }

            //Notify if SaveThresholdsInFile value changed
            if (originalSaveThresholdsInFile != otdrProperties.SaveEventAndThresholdsInFile)
            {
                // This change does not set the project-modified flag, unlike the other general
                // settings.
                otdrProperties.OnSaveThresholdsInFileModified(this, null);
                originalSaveThresholdsInFile = otdrProperties.SaveEventAndThresholdsInFile;
            }
        }

        /// <summary>
        /// ThresholdsList is cleared and rebuilt from the grid, grouped by wavelength. Items
        /// without a wavelength are left out.
        /// </summary>
        private void SetThresholdData()
        {
            otdrProperties.UseCalculationThresholdsFromFile = rbtnUseThresholdsFromFile.Checked;

            otdrProperties.ThresholdsList.Clear();
            List<double?> addedWavelengths = new List<double?>();
            foreach (ThresholdItem gridThreshold in grdThresholds.ThresholdItems)
            {
                if (gridThreshold.WaveLength.HasValue && !addedWavelengths.Contains(gridThreshold.WaveLength))
                {
                    addedWavelengths.Add(gridThreshold.WaveLength);
                }
            }
            if (addedWavelengths.Count > 0)
            {
                if(!addedWavelengths.Contains(null))
                { 
                    foreach (var wavelength in addedWavelengths)
                    {
                        double index = wavelength.Value;
                        if (index.ToString() != string.Empty)
                        {
                            ThresholdItemCollection thresholdItems = new ThresholdItemCollection();
                            foreach (ThresholdItem gridThreshold in grdThresholds.ThresholdItems)
                            {
                                if (gridThreshold.WaveLength == index)
                                {
                                    thresholdItems.Add(gridThreshold);
                                }
                            }
                            // One collection per distinct wavelength, e.g. items at 1310 and 1550
                            // give two keys.
                            otdrProperties.ThresholdsList.Add(index, thresholdItems);
                        }
                    }
                }
                else
                {
                    // A NaN key stands for "no wavelength yet", matching the placeholder added in
                    // InitThresholdsTabPage.
                    otdrProperties.ThresholdsList.Add(double.NaN, BuildEmptyThresholdsCollection());
                    grdThresholds.SetNullThresholdItemCollection();
                }
            }
            EnableDisableMinimumSectionLength();
        }

        private void EnableDisableMinimumSectionLength()
        {
            try
            {
                grdThresholds.grpMinimumSectionLength.Enabled = rbtnUseApplicationThresholds.Checked;
            }
            catch (System.Exception)
            {
            }
        }

        private void SetToleranceTabData()
        {
            SetEventToleranceData();
            SetMacroBendData();
        }

        private void SetMacroBendData()
        {
            otdrProperties.MacrobendTolerances.Clear();
            if (this.grdMacrobendTolerance.Rows.Count > 1)
            {
                foreach (Row row in this.grdMacrobendTolerance.Rows)
                {
                    if (row.Index != 0)
                    {
                        string wavelengthkey = row[0].ToString();
                        double tolerance;
                        // A cell that fails to parse is saved as tolerance 0.
                        double.TryParse(row[1].ToString(), out tolerance);

                        // Removes the " nm" display suffix so the key matches the form used in
                        // FillToleranceData and the factory defaults, e.g. "1310-1550 nm" becomes
                        // "1310-1550".
                        otdrProperties.MacrobendTolerances.Add(wavelengthkey.Replace("nm", string.Empty).Trim(), tolerance);
                    }
                }
            }
        }

        private void SetEventToleranceData()
        {
            otdrProperties.EventMatchingTolerances.Clear();
            if (this.grdEventMatching.Rows.Count > 1)
            {
                foreach (Row row in this.grdEventMatching.Rows)
                {
                    if (row.Index != 0)
                    {
                        string eventMatchingkey = row[0].ToString();
                        double tolerance;
                        double.TryParse(row[1].ToString(), out tolerance);

                        // The key is stored exactly as shown, including the unit, e.g. "10 ns".
                        // ComparePulse and AddNewPulse depend on that "value unit" form.
                        otdrProperties.EventMatchingTolerances.Add(eventMatchingkey, tolerance);
                    }
                }
            }
        }

        private void SetGeneralTabData()
        {
            SetPulseBaseLine();
            SetIncludeSpanStartEndValues();
            SetNumericPrecisionValues();
            SetFileFormatValues();
            SetShowMessageValues();
            SetEventMatchingMethodValues();
        }

        private void SetEventMatchingMethodValues()
        {
            otdrProperties.EventMatchingMethod = rbtnMatchByPosition.Checked ? LinkViewData.LinkViewData.MatchingType.ByPosition : LinkViewData.LinkViewData.MatchingType.ByNumber;
        }

        private void SetFileFormatValues()
        {
            otdrProperties.SaveZoomedAreaAndMarkersPositionValue = chkSaveZoomedAreaAndMarkers.Checked;
            otdrProperties.SaveEventAndThresholdsInFile = chkSaveThresholdsInFile.Checked;
        }

        private void SetShowMessageValues()
        {
            otdrProperties.ShowVirtualBdrErrorMessage = chkShowVirtualErrorMsg.Checked;
        }

        /// <summary>
        /// To set numeric value precision values
        /// </summary>
        private void SetNumericPrecisionValues()
        {
            // Inverse of InitComboBox: combo index 0 stores precision 1, and index 3 stores
            // precision 4.
            otdrProperties.DistanceAndLengthPrecisionValue = cmbDistance.SelectedIndex + 1;
            otdrProperties.LossPrecisionValue = cmbLoss.SelectedIndex + 1;
            otdrProperties.ReflectancePrecisionValue = cmbReflectance.SelectedIndex + 1;
            otdrProperties.AttenuationPrecisionValue = cmbAttenuation.SelectedIndex + 1;
            otdrProperties.OrlPrecisionValue = cmbORL.SelectedIndex + 1;
        }

        /// <summary>
        /// To set span start span end values
        /// </summary>
        private void SetIncludeSpanStartEndValues()
        {
            otdrProperties.IncludeSpanStartValues = chkIncludeSpanStart.Checked;
            otdrProperties.IncludeSpanEndValues = chkIncludeSpanEnd.Checked;
        }

        /// <summary>
        /// To set event base line value in otdrproperties
        /// </summary>
        private void SetPulseBaseLine()
        {
            // Time maps to 0 and Distance to 1, matching InitPulseBaseLineGroupBox and the factory
            // PulseBaseline node.
            otdrProperties.PulseBaseLine = rbtnTime.Checked == true ? 0 : 1;
        }

        private void btnDeleteMacrobend_Click(object sender, EventArgs e)
        {
            string ConfirmationMessage = Resource.OtdrDelWavelengthPair_Message;
            if (this.grdMacrobendTolerance.Rows.Selected.Count < 1)
                return;

            if (this.grdMacrobendTolerance.Rows.Selected.Count == 1)
                ConfirmationMessage = ConfirmationMessage + "(" + this.grdMacrobendTolerance.Rows[this.grdMacrobendTolerance.RowSel][0] + ")?";
            else
                ConfirmationMessage = ConfirmationMessage + "?";

            if (MessageBox.Show(ServiceRepository.MainFormService, ConfirmationMessage,
                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                //Delete data from grid
                int currentrow = this.grdMacrobendTolerance.RowSel;
                int selectedRow = this.grdMacrobendTolerance.Rows.Selected.Count;

                foreach (Row row in this.grdMacrobendTolerance.Rows.Selected)
                {
                    this.grdMacrobendTolerance.Rows.Remove(row);
                }

                if (grdMacrobendTolerance.Rows.Count > 1)
                {
                    if (selectedRow > 1)
                    {
                        grdMacrobendTolerance.Rows[1].Selected = true;
                    }
                    else
                    {
                        // After a single delete the same index is selected, or the previous one if
                        // the last row was removed.
                        int rowToSelect = ((currentrow < grdMacrobendTolerance.Rows.Count) ? currentrow : currentrow - 1);
                        grdMacrobendTolerance.Rows[rowToSelect].Selected = true;
                    }
                }

                btnApply.Enabled = true;

                //Update the Delete Button State
                if (this.grdMacrobendTolerance.Rows.Selected.Count < 1)
                    UpdateDeleteButtonViewState(btnDeleteMacrobend, false);
            }
        }

        private void grdEventMatching_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                btnDeleteEventMatching_Click(sender, e);

            // In grid mode Ctrl+C and Ctrl+X read back whatever AutoClipboard put on the
            // clipboard. Text that is not numeric gives 0.
            if (e.Control && e.KeyCode == Keys.C)
                double.TryParse(Clipboard.GetText(), out clipBoardCellValue);

            if (e.Control && e.KeyCode == Keys.X)
                double.TryParse(Clipboard.GetText(), out clipBoardCellValue);
        }

        private void grdEventMatching_BeforeEdit(object sender, RowColEventArgs e)
        {
            if ((e.Row > 0) && (e.Col == 1))
            {
                C1FlexGrid gridEventMatching = sender as C1FlexGrid;
                if (gridEventMatching == null)
                {
                    return;
                }
                if (gridEventMatching[e.Row, e.Col] != null)
                {
                    // Saves the value before editing so AfterEdit can restore it when the input is
                    // empty or out of range.
                    oldEventToleranceCellValue = (double)gridEventMatching[e.Row, e.Col];
                }
                else
                    oldEventToleranceCellValue = double.NaN;
            }
        }

        private void grdMacrobendTolerance_BeforeEdit(object sender, RowColEventArgs e)
        {
            if ((e.Row > 0) && (e.Col == 1))
            {
                C1FlexGrid gridMacrobendTolerance = sender as C1FlexGrid;
                if (gridMacrobendTolerance == null)
                {
                    return;
                }
                if (gridMacrobendTolerance[e.Row, e.Col] != null)
                {
                    oldMacrobendCellValue = (double)gridMacrobendTolerance[e.Row, e.Col];
                }
                else
                    oldMacrobendCellValue = double.NaN;
            }
        }

        private void grdMacrobendTolerance_AfterEdit(object sender, RowColEventArgs e)
        {
            double cellVal = double.NaN;
            double roundPrevValue = double.NaN;

            if ((e.Col != 1) || (e.Row == 0))
            { return; }

            var val = oldMacrobendCellValue;

            // A cleared cell gets the value saved in BeforeEdit, or NaN if there was none, which
            // then draws blank.
            if (grdMacrobendTolerance[e.Row, e.Col] == null)
            {
                grdMacrobendTolerance[e.Row, e.Col] = val;
                return;
            }

            // An empty cell leaves cellVal as NaN. NaN fails both range checks, so the rounded NaN
            // is written back.
            if (grdMacrobendTolerance[e.Row, e.Col].ToString() != "")
            {
                cellVal = (double)grdMacrobendTolerance[e.Row, e.Col];
                roundPrevValue = Math.Round((double)grdMacrobendTolerance[e.Row, e.Col], 3, MidpointRounding.AwayFromZero);
            }

            if ((cellVal < ValueRange.MinMacrobendTolerance) || (cellVal > ValueRange.MaxMacrobendTolerance))
            {
                MessageBox.Show(ServiceRepository.MainFormService, string.Format(Resource.OtdrToleranceRangeOut_Message, ValueRange.MinMacrobendTolerance.ToString(), ValueRange.MaxMacrobendTolerance.ToString()),
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                grdMacrobendTolerance[e.Row, e.Col] = val;
            }
            else
            {
                // Stores the value rounded to 3 decimals, away from zero, e.g. 0.1235 → 0.124.
                grdMacrobendTolerance[e.Row, e.Col] = roundPrevValue;
            }
            btnApply.Enabled = true;
        }

        private void OtdrProjectProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the current tab so the dialog reopens on it, see LoadTabIndex.
            SetTabIndex();
            grdThresholds.UnRegisterEventsMinSectionLength();
            this.ValidateChildren();
            // Saved here as well as in OK, so Cancel also keeps the last position.
            OtdrFileProcessing.OtdrPropertiesLocation = this.Location;
        }

        private void grdMacrobendTolerance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                btnDeleteMacrobend_Click(sender, e);

            if (e.Control && e.KeyCode == Keys.C)
                double.TryParse(Clipboard.GetText(), out clipBoardCellValue);

            if (e.Control && e.KeyCode == Keys.X)
                double.TryParse(Clipboard.GetText(), out clipBoardCellValue);
        }

        private void SetControlsAsFeatureController()
        {
        }

        private void OtdrProjectProperties_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before the focused control. Delete is routed
            // to IEditFeatures controls and suppressed so the control does not handle it again.
            if (e.KeyCode == Keys.Delete && this.ActiveControl is IEditFeatures)
            {
                IEditFeatures editControl = this.ActiveControl as IEditFeatures;
                if (editControl != null)
                {
                    editControl.Delete();
                }
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.Back)
            {
                // Backspace is handed to the threshold grid only when it has focus, and then
                // suppressed.
                ThresholdGrid editControl = this.ActiveControl as ThresholdGrid;
                if (editControl != null)
                {
                    editControl.Back();
                    e.SuppressKeyPress = true;
                }
            }

            if (e.Control && e.KeyCode == Keys.C && this.ActiveControl is IEditFeatures)
            {
                (this.ActiveControl as IEditFeatures).Copy();
            }
            if (e.Control && e.KeyCode == Keys.V && this.ActiveControl is IEditFeatures)
            {
                (this.ActiveControl as IEditFeatures).Paste();
            }
            if (e.Control && e.KeyCode == Keys.X && this.ActiveControl is IEditFeatures)
            {
                (this.ActiveControl as IEditFeatures).Cut();
            }
        }

        private void grdEventMatching_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            C1FlexGrid gridGeneralTolerance = sender as C1FlexGrid;
            // Null when the active editor is not a TextBox. Paste and cut then leave the editor
            // unchanged.
            System.Windows.Forms.TextBox txtBox = gridGeneralTolerance.Editor as System.Windows.Forms.TextBox;

            if (e.Control && e.KeyCode == Keys.C)
            {
                // The cell is cast to double, so copying needs a numeric value in the cell.
                clipBoardCellValue = (double)gridGeneralTolerance[e.Row, e.Col];
                if (txtBox != null) Clipboard.SetText(clipBoardCellValue.ToString());
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (txtBox != null) txtBox.Text = clipBoardCellValue.ToString();
            }
            if (e.Control && e.KeyCode == Keys.X)
            {
                clipBoardCellValue = (double)gridGeneralTolerance[e.Row, e.Col];
                if (txtBox != null) txtBox.Text = String.Empty;
            }
        }

        private void OtdrProjectProperties_Load(object sender, EventArgs e)
        {

        }

        private void chkSaveZoomedAreaAndMarkers_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void rbtnUseThresholdsFromFile_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableUseApplicationThresholds(false);
            btnApply.Enabled = true;
        }

        private void rbtnUseApplicationThresholds_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableUseApplicationThresholds(true);
            btnApply.Enabled = true;
            EnableDisableMinimumSectionLength();
        }

        private void EnableDisableUseApplicationThresholds(bool isEnable)
        {
            chkIncludeSpanStart.Enabled = isEnable;
            chkIncludeSpanEnd.Enabled = isEnable;
            btnEventCalDefault.Enabled = isEnable;
            // The "from file" mode makes the grid and the span checkboxes read-only. The
            // application mode unlocks them.
            grdThresholds.IsReadOnly = !isEnable;
            grdThresholds.EnableAddButton = isEnable;
            grdThresholds.EnableRemoveButton = isEnable;
        }

        private void btnEventCalDefault_Click(object sender, EventArgs e)
        {
            LoadDefaultSpanStartValue();
            LoadDefaultSpanEndValue();
            btnApply.Enabled = true;
        }

        private void chkSaveThresholdsInFile_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkShowVirtualErrorMsg_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void rbtnMatchByPosition_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void rbtnMatchByNumber_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            // The smart-template controls are enabled only while matching by number is selected,
            // and a notice is shown in that state.
            smartTemplateControl.EnableDisableControls(rbtnMatchByNumber.Checked == true);
            smartTemplateDisbaleNotification.Visible = rbtnMatchByNumber.Checked;
        }

        private void InitSmartTemplateTabPage()
        {
            smartTemplateControl.SetSmartTemplateSettings(otdrProperties.SmartTemplate);
            smartTemplateControl.DefaultButtonEvent += SmartTemplateControl_DefaultButtonEvent;
            smartTemplateControl.SmartTemplateEventOccurencesChangedEvent += SmartTemplateControl_SmartTemplateEventOccurencesChangedEvent;

        }

        private void SmartTemplateControl_SmartTemplateEventOccurencesChangedEvent(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void SmartTemplateControl_DefaultButtonEvent(object sender, EventArgs e)
        {
            LoadDefaultSmartTemplateSetting();
        }

        private void ChkboxSmartTemplateEventOccurences_EnabledChanged(object sender, EventArgs e)
        {
            // Follows the checkbox's Enabled state, not its Checked state.
            otdrProperties.IsEnableSmartTemplate = (sender as System.Windows.Forms.CheckBox).Enabled;
        }

        private void BtnDefault_Click(object sender, EventArgs e)
        {
            LoadDefaultSmartTemplateSetting();
        }

        private void LoadDefaultSmartTemplateSetting()
        {
            //default settings should come from factory settings xml
            otdrProperties.DefaultAddEventPercentage = LoadDefaultEventPercentageValue("AddEventPercentage");
            otdrProperties.DefaultDeleteEventPercentage = LoadDefaultEventPercentageValue("DeleteEventPercentage");
            otdrProperties.IsEnableAddEvent = LoadDefaultEnableDisableValue("EnableAddEvent");
            otdrProperties.IsEnableDeleteEvent = LoadDefaultEnableDisableValue("EnableDeleteEvent");
            otdrProperties.IsEnableSmartTemplate = LoadDefaultEnableDisableValue("EnableSmartTemplate");

            smartTemplateControl.SetSmartTemplateSettings(otdrProperties.SmartTemplate);
            btnApply.Enabled = true;
        }

        private int LoadDefaultEventPercentageValue(String nodeValue)
        {
            int eventPrecent = 0;
            // The "OTDR" and "SmartTemplate" nodes must exist for this chain. A missing leaf node
            // gives 0.
            XmlNode addEventProbabilitynode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("SmartTemplate").SelectSingleNode(nodeValue));
            if (addEventProbabilitynode != null)
            {
                int.TryParse(addEventProbabilitynode.InnerText.Trim(), out eventPrecent);
            }
            return eventPrecent;
        }

        private bool LoadDefaultEnableDisableValue(String nodeValue)
        {
            // A missing node or unparsable text gives false.
            bool enableAddProbability = false;
            XmlNode DeleteEventProbabilitynode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement.SelectSingleNode("OTDR").SelectSingleNode("SmartTemplate").SelectSingleNode(nodeValue));
            if (DeleteEventProbabilitynode != null)
            {
                bool.TryParse(DeleteEventProbabilitynode.InnerText.Trim(), out enableAddProbability);
            }
            return enableAddProbability;
        }

        private void TxtDeleteEvent_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;

        }
        private void TxtAddEvent_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
        private void ChkDeleteEventParameter_CheckStateChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void ChkInsertEventParameter_CheckStateChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void ChkboxSmartTemplateEventOccurences_CheckStateChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void SetSmartTemplateSettings()
        {
            smartTemplateControl.ApplySettings(otdrProperties.SmartTemplate);
        }
        #endregion
    }
}
