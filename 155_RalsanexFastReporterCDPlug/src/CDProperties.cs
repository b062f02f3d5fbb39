/*
 * Implements a modal dialog that chooses which chromatic dispersion thresholds a project uses and
 * edits them in two grids: one for dispersion items and one for lambda-zero and slope items.
 * Project-level state lives in CDProjectSettings. The form works on private copies of the
 * threshold collections and hands further clones to the grids, so edits reach the settings only on
 * Apply or OK. Edits to a predefined set mark it in the combo box with a trailing "*" and are kept
 * in the static ModifiedThresholds dictionary, which outlives any single dialog instance. On
 * Apply, the chosen mode and values are written back, and a change event is raised when the result
 * differs from the snapshot taken at load or at the last Apply.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.CdPlug.Items;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.CdPlug.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Resources = Ralsanex.FastReporter.CdPmd.Properties.Resources;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.CdPmd;

namespace Ralsanex.FastReporter.CDPlug {
    internal sealed class CDProperties : BaseForm {
        /// <summary>
        /// Edited threshold sets, keyed by the exact combo text, such as "Name*" for an edited
        /// predefined set or the Custom resource string. Each value pairs the dispersion collection
        /// (Item1) with the lambda collection (Item2), both stored as clones. Because the field is
        /// static, edits made in one dialog instance are still listed and restored the next time
        /// the dialog opens.
        /// </summary>
        internal static readonly Dictionary<string, ValueTuple<ThresholdItemCollection, ThresholdItemCollection>> ModifiedThresholds = new Dictionary<string, ValueTuple<ThresholdItemCollection, ThresholdItemCollection>>();
        /// <summary>
        /// Set by the grid change handlers. CheckIfDataModified reads them and clears both when it
        /// reports a change.
        /// </summary>
        private bool isDispersionThresholdsModified = false;
        private bool isLambdaThresholdsModified = false;
        /// <summary>
        /// Snapshot taken by LoadOriginalProperties when the dialog loads and again after each
        /// Apply. CheckIfDataModified compares the current state against it.
        /// </summary>
        private bool originalThresholdFromApplication;
        private string originalPredefinedThresholds;
        private System.ComponentModel.IContainer components = null;
        private TabControl tabCDProperties;
        private TabPage ThresholdsPage;
        private GroupBox CDThresholdsInfo;
        private GroupBox gbDispersion;
        private GroupBox gbLambdaZero;
        private RadioButton rdbtnCDMeasurementThresholds;
        private RadioButton rdbtnCDApplicationThresholds;
        private ComboBox cmbCDProperties;
        private Label lblPredefinedThresholds;
        private Button btnThresholdsDefault;
        private Button btnApply;
        private Button btnCancel;
        private Button btnOK;
        private ThresholdGrid grdLambda0Grid;
        public ThresholdGrid grdDispersionThresholdGrid;
        private Label lblThresholdsUpdated;
        /// <summary>
        /// Working copies that the grids are filled from. CreateCdThresholdsDataFromCollection
        /// replaces them with the grids' own collections, and the combo handler can replace them
        /// with clones of stored entries.
        /// </summary>
        private ThresholdItemCollection cdDispersionThresholdItems = new ThresholdItemCollection();
        private ThresholdItemCollection cdLambdaThresholdItems = new ThresholdItemCollection();
        /// <summary>
        /// Initializes a new instance of the <see cref="CDProperties"/> class.
        /// </summary>
        public CDProperties() {
            // Controls must exist before handlers are attached and data is loaded. DPI scaling
            // runs last so it acts on the final layout.
            this.InitializeComponent();
            this.gbDispersion.Text = Resource.DispersionName;
            this.gbLambdaZero.Text = Resource.LambdaZero;
            this.StartPosition = FormStartPosition.CenterParent;
            this.grdDispersionThresholdGrid.ThresholdItemChanged += this.grdDispersionThresholdGrid_ThresholdItemChanged;
            this.grdLambda0Grid.ThresholdItemChanged += this.grdLambda0Grid_ThresholdItemChanged;

            this.grdDispersionThresholdGrid.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            this.grdLambda0Grid.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            // Fills the combo box and the grids from CDProjectSettings. InitializeForm then sets
            // enabled and read-only states for the current mode.
            this.LoadCDProperties();
            this.InitializeForm();
            this.SetDpi(this);
            // With Dock set to None, the inner grid keeps the size that DpiSetter gives it on the
            // next lines instead of filling its parent.
            this.grdDispersionThresholdGrid.grdThreshold.Dock = DockStyle.None;
            this.grdLambda0Grid.grdThreshold.Dock = DockStyle.None;

            DpiSetter.SetHeightWidthCFlexGridDpi(this.grdDispersionThresholdGrid.grdThreshold);
            DpiSetter.SetHeightWidthCFlexGridDpi(this.grdLambda0Grid.grdThreshold);
        }

        /// <summary>
        /// Ignores the form argument and scales this form plus a fixed list of its controls. The
        /// inner grdThreshold grids are scaled separately in the constructor.
        /// </summary>
        public override void SetDpi(Form form) {
            DpiSetter.SetSizeAndLocation(this);
            DpiSetter.SetSizeAndLocation(this.tabCDProperties);
            DpiSetter.SetSizeAndLocation(this.ThresholdsPage);
            DpiSetter.SetSizeAndLocation(this.CDThresholdsInfo);
            DpiSetter.SetSizeAndLocation(this.grdLambda0Grid);
            DpiSetter.SetSizeAndLocation(this.btnThresholdsDefault);
            DpiSetter.SetSizeAndLocation(this.grdDispersionThresholdGrid);
            DpiSetter.SetSizeAndLocation(this.rdbtnCDMeasurementThresholds);
            DpiSetter.SetSizeAndLocation(this.rdbtnCDApplicationThresholds);
            DpiSetter.SetSizeAndLocation(this.cmbCDProperties);
            DpiSetter.SetSizeAndLocation(this.lblPredefinedThresholds);
            DpiSetter.SetSizeAndLocation(this.btnApply);
            DpiSetter.SetSizeAndLocation(this.btnCancel);
            DpiSetter.SetSizeAndLocation(this.btnOK);
            DpiSetter.SetSizeAndLocation(this.lblThresholdsUpdated);
            DpiSetter.SetSizeAndLocation(this.gbLambdaZero);
            DpiSetter.SetSizeAndLocation(this.gbDispersion);
        }

        /// <summary>
        /// Loads the CD properties.
        /// </summary>
        private void LoadCDProperties() {
            // Order matters here. InitCDGrid records a starred identifier in ModifiedThresholds
            // before LoadPredefinedThresholds reads that dictionary to decide which names get a
            // "*". CheckThresholds can only select a name once the list exists.
            this.InitCDGrid();
            this.LoadPredefinedThresholds();
            this.LoadOriginalProperties();
            this.CheckThresholds();

            // An empty location means no earlier dialog has stored one, so the form stays centred
            // on its parent. Otherwise it reopens where the last dialog was left, since
            // btnOK_Click and FormClosing save the position.
            if (CdPmdFileProcessing.CDPropertiesLocation.IsEmpty) {
                return;
            }

            this.StartPosition = FormStartPosition.Manual;
            this.Location = CdPmdFileProcessing.CDPropertiesLocation;

        }
        /// <summary>
        /// Loads the Original properties.
        /// </summary>
        private void LoadOriginalProperties() {
            // In measurement mode the predefined name is recorded as empty. A later switch to
            // application mode is then caught by the mode comparison in CheckIfDataModified.
            if (CDProjectSettings.IsApplicationThresholdApplied) {
                originalThresholdFromApplication = true;
                originalPredefinedThresholds = CDProjectSettings.ThresholdIdentifier;
            }
            else {
                originalThresholdFromApplication = false;
                originalPredefinedThresholds = string.Empty;
            }
        }

        /// <summary>
        /// Selects the stored identifier in the combo box when application thresholds are active;
        /// measurement mode leaves the combo alone. The SelectedIndexChanged handler is detached
        /// while Text is set, so the selection does not clear and reload the grids that InitCDGrid
        /// already filled.
        /// </summary>
        private void CheckThresholds() {
            if (CDProjectSettings.IsApplicationThresholdApplied) {
                this.rdbtnCDApplicationThresholds.Checked = true;
                this.cmbCDProperties.SelectedIndexChanged -= this.cmbCDProperties_SelectedIndexChanged;
                string selectedThreshold = CDProjectSettings.ThresholdIdentifier;
                // Example: an identifier "ABC*" gives "ABC". If the list holds neither "ABC" nor
                // "ABC*", the stored name is unknown and Custom is shown instead.
                string unModifiedThresholdName = selectedThreshold.Replace("*", "");
                if (!this.cmbCDProperties.Items.Contains(unModifiedThresholdName)
                    && !this.cmbCDProperties.Items.Contains(selectedThreshold)) {
                    selectedThreshold = Resources.Custom;
                }
                else if (selectedThreshold.Contains("*")) {
                    // The default index, Count - 1, is the slot of None, which
                    // LoadPredefinedThresholds always adds last. When "ABC" is listed, "ABC*"
                    // takes its exact position instead. When "ABC*" is already listed, nothing is
                    // inserted.
                    int index = this.cmbCDProperties.Items.Count - 1;
                    if (this.cmbCDProperties.Items.Contains(unModifiedThresholdName)) {
                        index = this.cmbCDProperties.Items.IndexOf(unModifiedThresholdName);
                        this.cmbCDProperties.Items.Remove(unModifiedThresholdName);
                    }
                    if (!this.cmbCDProperties.Items.Contains(selectedThreshold)) {
                        this.cmbCDProperties.Items.Insert(index, selectedThreshold);
                    }
                }
                this.cmbCDProperties.Text = selectedThreshold;
                this.cmbCDProperties.SelectedIndexChanged += this.cmbCDProperties_SelectedIndexChanged;
                // The grids are enabled for any identifier whose lower-cased form differs from
                // Resources.None.
                if (CDProjectSettings.ThresholdIdentifier.ToLower() != Resources.None) {
                    this.grdDispersionThresholdGrid.Enabled = true;
                    this.grdLambda0Grid.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Inits the CD grid.
        /// </summary>
        private void InitCDGrid() {
            // Rebuilds both working collections from the project settings. In application mode
            // they come from the active values, or from empty placeholders for None. In
            // measurement mode they come from the Custom values.
            this.ClearThresholdItems();
            if (CDProjectSettings.IsApplicationThresholdApplied) {
                if (CDProjectSettings.ThresholdIdentifier.ToLower().Equals(Resources.None.ToLower())) {
                    this.BuildEmptyThresholdItem();
                }
                else {
                    // Clones keep grid edits from changing the objects held by CDProjectSettings
                    // before Apply.
                    this.cdDispersionThresholdItems.Add(CDProjectSettings.Dispersion.Clone());
                    this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionAt1550.Clone());
                    this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionCoefficientAt1550.Clone());
                    this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionAtSecondaryWavelength.Clone());
                    this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionCoefficientAtSecondaryWavelength.Clone());

                    this.cdLambdaThresholdItems.Add(CDProjectSettings.LambdaZero.Clone());
                    this.cdLambdaThresholdItems.Add(CDProjectSettings.Slope.Clone());
                    this.cdLambdaThresholdItems.Add(CDProjectSettings.SlopeCoefficient.Clone());
                    // A starred identifier means the applied values were edited from a predefined
                    // set. Storing them under that key lets LoadPredefinedThresholds list the
                    // starred name and lets reselecting it restore these values instead of the
                    // file contents.
                    if (CDProjectSettings.ThresholdIdentifier.Contains("*")) {
                        ModifiedThresholds[CDProjectSettings.ThresholdIdentifier] = (
                        (ThresholdItemCollection)this.cdDispersionThresholdItems.Clone(),
                        (ThresholdItemCollection)this.cdLambdaThresholdItems.Clone());
                    }
                }
            }
            else {
                this.InitCustomGrid();
            }
            this.SetThresholdItem();
            this.SetGridAlignment();
        }

        /// <summary>
        /// Appends the saved Custom values as clones. Callers clear the collections first; here
        /// that is InitCDGrid or the combo handler.
        /// </summary>
        private void InitCustomGrid() {
            this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionCustom.Clone());
            this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionAt1550Custom.Clone());
            this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionCoefficientAt1550Custom.Clone());
            this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionAtSecWavelengthCustom.Clone());
            this.cdDispersionThresholdItems.Add(CDProjectSettings.DispersionCoefficientSecWavelengthCustom.Clone());

            this.cdLambdaThresholdItems.Add(CDProjectSettings.LambdaZeroCustom.Clone());
            this.cdLambdaThresholdItems.Add(CDProjectSettings.SlopeCustom.Clone());
            this.cdLambdaThresholdItems.Add(CDProjectSettings.SlopeCoefficientCustom.Clone());
        }

        /// <summary>
        /// Columns 2 and 4 are first auto-sized in both grids. Then, for each of columns 0 to 4,
        /// the narrower grid is widened to match the wider one so the two tables line up. Example:
        /// dispersion column 2 at 120 and lambda at 90 sets lambda to 120. Equal widths go to the
        /// else branch, which rewrites the same width.
        /// </summary>
        private void SetGridAlignment() {
            this.grdDispersionThresholdGrid.AutoSizeColumn(2);
            this.grdDispersionThresholdGrid.AutoSizeColumn(4);
            this.grdLambda0Grid.AutoSizeColumn(2);
            this.grdLambda0Grid.AutoSizeColumn(4);

            for (int columnIndex = 0; columnIndex < 5; columnIndex++) {
                int widthDispersionThresholdGrid = grdDispersionThresholdGrid.GetColumnWidth(columnIndex);
                int widthLambda0Grid = grdLambda0Grid.GetColumnWidth(columnIndex);

                if (widthDispersionThresholdGrid > widthLambda0Grid) {
                    grdLambda0Grid.SetColumnWidth(columnIndex, widthDispersionThresholdGrid);
                }
                else {
                    grdDispersionThresholdGrid.SetColumnWidth(columnIndex, widthLambda0Grid);
                }
            }
        }

        /// <summary>
        /// Sets the threshold items of both grids.
        /// </summary>
        private void SetThresholdItem() {
            // Each grid receives its own clone, so typing in a grid does not touch the working
            // collections until CreateCdThresholdsDataFromCollection reads the grids back.
            if (this.grdDispersionThresholdGrid != null) {
                this.grdDispersionThresholdGrid.ThresholdItems = (ThresholdItemCollection)this.cdDispersionThresholdItems.Clone();
            }
            if (this.grdLambda0Grid != null) {
                this.grdLambda0Grid.ThresholdItems = (ThresholdItemCollection)this.cdLambdaThresholdItems.Clone();
            }
        }

        /// <summary>
        /// Builds the placeholder items shown for None from two empty data sets and the None name.
        /// It appends without clearing, so callers decide whether the collections are emptied
        /// first.
        /// </summary>
        private void BuildEmptyThresholdItem() {
            CdThresholds cdThresholds = CdThresholdsInformation.BuildCdThresholds(new CdThresholdsData(), new CdThresholdsData(), Resources.None);

            this.cdDispersionThresholdItems.Add(cdThresholds.DispersionOverRange);
            this.cdDispersionThresholdItems.Add(cdThresholds.DispersionAt1550);
            this.cdDispersionThresholdItems.Add(cdThresholds.DispersionCoefficientAt1550);
            this.cdDispersionThresholdItems.Add(cdThresholds.DispersionAtSecondaryWavelength);
            this.cdDispersionThresholdItems.Add(cdThresholds.DispersionCoefficientAtSecondaryWavelength);

            this.cdLambdaThresholdItems.Add(cdThresholds.LambdaZero);
            this.cdLambdaThresholdItems.Add(cdThresholds.SlopeAtLambdaZero);
            this.cdLambdaThresholdItems.Add(cdThresholds.CoefficientAtLambdaZero);
        }

        /// <summary>
        /// Loads the predefined thresholds.
        /// </summary>
        private void LoadPredefinedThresholds() {
            // The list order is fixed: Custom at index 0, then each predefined key, then None
            // last. CheckThresholds and CDTestForm_Load rely on these positions. A key is shown as
            // "key*" when ModifiedThresholds holds an edited copy under that name.
            this.cmbCDProperties.Items.Add(Resources.Custom);

            foreach (string thresholdKey in CDProjectSettings.PredefinedThresholdsDictionary.Keys) {
                string modifiedThresholdKey = thresholdKey + "*";
                string thresholdName = ModifiedThresholds.ContainsKey(modifiedThresholdKey) ? modifiedThresholdKey : thresholdKey;
                this.cmbCDProperties.Items.Add(thresholdName);
            }
            this.cmbCDProperties.Items.Add(Resources.None);
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void InitializeForm() {
            // Measurement mode locks everything: the combo, both grids and the default button.
            // CDTestForm_Load and the radio handlers adjust these states again later.
            if (CDProjectSettings.IsApplicationThresholdApplied) {
                this.cmbCDProperties.Enabled = true;
                this.grdDispersionThresholdGrid.Enabled = true;
                this.grdLambda0Grid.Enabled = true;
            }
            else {
                this.cmbCDProperties.Enabled = false;
                this.grdDispersionThresholdGrid.IsReadOnly = true;
                this.grdLambda0Grid.IsReadOnly = true;
                this.btnThresholdsDefault.Enabled = false;
                this.grdDispersionThresholdGrid.Enabled = false;
                this.grdLambda0Grid.Enabled = false;
            }
            this.SetGridAlignment();
        }

        /// <summary>
        /// Saves the threshold data.
        /// </summary>
        private void SaveThresholdData() {

            // The grid values are passed as the first data set and the project's default data as
            // the second. The name is taken from the dispersion item's PredefinedThresholdName,
            // and the built thresholds are assigned to the project settings.
            CdThresholdsData thresholdData = CDProjectSettings.GetDefaultThresholdData();
            CDProjectSettings.AssignThresholdsProperties(CdThresholdsInformation.BuildCdThresholds(this.CreateCdThresholdsDataFromCollection(),
                thresholdData,
                this.cdDispersionThresholdItems[Resource.DispersionThresholdName].PredefinedThresholdName));
        }

        private CdThresholdsData CreateCdThresholdsDataFromCollection() {
            // Side effect: the working collections are replaced by the grids' collections, so
            // later steps such as AssignProjectSettingsThresholds see the edited values. Each item
            // is found by its resource name and cast to ThresholdItemMinMax. An item of another
            // type makes the cast throw InvalidCastException.
            this.cdDispersionThresholdItems = this.grdDispersionThresholdGrid.ThresholdItems;
            this.cdLambdaThresholdItems = this.grdLambda0Grid.ThresholdItems;
            return new CdThresholdsData() {
                DispersionOverRange = new CdThresholdItemData((ThresholdItemMinMax)this.cdDispersionThresholdItems[Resource.DispersionThresholdName]),
                DispersionAt1550 = new CdThresholdItemData((ThresholdItemMinMax)this.cdDispersionThresholdItems[string.Format(Resource.DispersionAtWavelength, 1550)]),
                DispersionCoefficientAt1550 = new CdThresholdItemData((ThresholdItemMinMax)this.cdDispersionThresholdItems[Resource.DispersionCoeffat1550Name]),
                DispersionAtSecondaryWavelength = new CdThresholdItemData((ThresholdItemMinMax)this.cdDispersionThresholdItems[Resource.DispersionAtSecondaryWavelength]),
                DispersionCoefficientAtSecondaryWavelength = new CdThresholdItemData((ThresholdItemMinMax)this.cdDispersionThresholdItems[Resource.DispersionCoeffatSecondaryWavelengthName]),
                LambdaZero = new CdThresholdItemData((ThresholdItemMinMax)this.cdLambdaThresholdItems[Resource.LambdaZero]),
                SlopeAtLambdaZero = new CdThresholdItemData((ThresholdItemMinMax)this.cdLambdaThresholdItems[Resource.SlopeAtLambdaZero]),
                SlopeCoefficientAtLambdaZero = new CdThresholdItemData((ThresholdItemMinMax)this.cdLambdaThresholdItems[Resource.SlopeCoefficientAtLambdaZero])
            };
        }

        private void SaveThresholdGridData() {
            // Measurement mode saves no grid values, so the stored application and Custom values
            // stay as they were.
            if (this.rdbtnCDMeasurementThresholds.Checked) {
                return;
            }

            // For None, placeholder items are built and written straight into the project settings
            // without going through SaveThresholdData.
            if (this.cmbCDProperties.Text == Resources.None) {
                this.BuildEmptyThresholdItem();
                this.AssignProjectSettingsThresholds();
            }
            else {
                this.SaveThresholdData();
                // Runs after SaveThresholdData so the Custom slots copy whatever that call left in
                // the main threshold properties.
                if (this.cmbCDProperties.Text == Resources.Custom) {
                    SaveCustomThresholdData();
                }
            }
        }

        /// <summary>
        /// Looks up each item by its resource name in the working collections and writes it to the
        /// matching project property. This is the path for None, where no CdThresholds object is
        /// built.
        /// </summary>
        private void AssignProjectSettingsThresholds() {
            CDProjectSettings.Dispersion = (ThresholdItemMinMax)this.cdDispersionThresholdItems[Resource.DispersionThresholdName];
            CDProjectSettings.DispersionAt1550 = (ThresholdItemMinMax)this.cdDispersionThresholdItems[string.Format(Resource.DispersionAtWavelength, 1550)];
            CDProjectSettings.DispersionCoefficientAt1550 = (ThresholdItemMinMax)this.cdDispersionThresholdItems[Resource.DispersionCoeffat1550Name];
            CDProjectSettings.DispersionAtSecondaryWavelength = (ThresholdItemMinMax)this.cdDispersionThresholdItems[Resource.DispersionAtSecondaryWavelength];
            CDProjectSettings.DispersionCoefficientAtSecondaryWavelength = (ThresholdItemMinMax)this.cdDispersionThresholdItems[Resource.DispersionCoeffatSecondaryWavelengthName];

            CDProjectSettings.LambdaZero = (ThresholdItemMinMax)this.cdLambdaThresholdItems[Resource.LambdaZero];
            CDProjectSettings.Slope = (ThresholdItemMinMax)this.cdLambdaThresholdItems[Resource.SlopeAtLambdaZero];
            CDProjectSettings.SlopeCoefficient = (ThresholdItemMinMax)this.cdLambdaThresholdItems[Resource.SlopeCoefficientAtLambdaZero];
        }

        private static void SaveCustomThresholdData() {
            CDProjectSettings.DispersionCustom = CDProjectSettings.Dispersion;
            CDProjectSettings.DispersionAt1550Custom = CDProjectSettings.DispersionAt1550;
            CDProjectSettings.DispersionCoefficientAt1550Custom = CDProjectSettings.DispersionCoefficientAt1550;
            CDProjectSettings.DispersionAtSecWavelengthCustom = CDProjectSettings.DispersionAtSecondaryWavelength;
            CDProjectSettings.DispersionCoefficientSecWavelengthCustom = CDProjectSettings.DispersionCoefficientAtSecondaryWavelength;

            CDProjectSettings.LambdaZeroCustom = CDProjectSettings.LambdaZero;
            CDProjectSettings.SlopeCustom = CDProjectSettings.Slope;
            CDProjectSettings.SlopeCoefficientCustom = CDProjectSettings.SlopeCoefficient;
        }

        /// <summary>
        /// Reads the threshold data.
        /// </summary>
        /// <param name="thresholdFileName">Name of the threshold file.</param>
        private void ReadThresholdData(string thresholdFileName) {
            // Loads a predefined set by name and clones it. If the read returns no items, the
            // working collections stay empty and the grids show nothing.
            ThresholdItemCollection thresholdItems = (ThresholdItemCollection)CDProjectSettings.ReadThresholdData(thresholdFileName).Clone();
            if (thresholdItems.Count > 0) {
                this.cdDispersionThresholdItems.Add(thresholdItems[Resource.DispersionThresholdName]);
                this.cdDispersionThresholdItems.Add(thresholdItems[string.Format(Resource.DispersionAtWavelength, 1550)]);
                this.cdDispersionThresholdItems.Add(thresholdItems[Resource.DispersionCoeffat1550Name]);
                this.cdDispersionThresholdItems.Add(thresholdItems[Resource.DispersionAtSecondaryWavelength]);
                this.cdDispersionThresholdItems.Add(thresholdItems[Resource.DispersionCoeffatSecondaryWavelengthName]);

                this.cdLambdaThresholdItems.Add(thresholdItems[Resource.LambdaZero]);
                this.cdLambdaThresholdItems.Add(thresholdItems[Resource.SlopeAtLambdaZero]);
                this.cdLambdaThresholdItems.Add(thresholdItems[Resource.SlopeCoefficientAtLambdaZero]);
            }
        }

        private void ClearThresholdItems() {
            if (this.cdDispersionThresholdItems.Count > 0) {
                this.cdDispersionThresholdItems.Clear();
            }
            if (this.cdLambdaThresholdItems.Count > 0) {
                this.cdLambdaThresholdItems.Clear();
            }
        }

        /// <summary>
        /// Reports a change when the mode differs from the snapshot or a grid was edited; only this
        /// branch clears the edit flags. Otherwise, in application mode, a different selected name
        /// also counts. Example: loaded with "ABC", the user picks "DEF" and applies, so the method
        /// returns true.
        /// </summary>
        private bool CheckIfDataModified() {
            if (originalThresholdFromApplication != CDProjectSettings.IsApplicationThresholdApplied ||
                this.isDispersionThresholdsModified || this.isLambdaThresholdsModified) {

                this.isDispersionThresholdsModified = false;
                this.isLambdaThresholdsModified = false;
                return true;
            }
            else if (CDProjectSettings.IsApplicationThresholdApplied && originalPredefinedThresholds != this.cmbCDProperties.Text) {
                return true;
            }

            return false;
        }

        private void RaiseProjectPropertiesModifiedEvent() {

            CDProjectSettings.OnProjectPropertiesModified(this, null);
        }

        /// <summary>
        /// Steps run in order: store the mode and name, save the values, then compare against the
        /// old snapshot. LoadOriginalProperties comes last, so the comparison sees the old snapshot
        /// and the next Apply compares against this one.
        /// </summary>
        private void ApplyChanges() {
            if (rdbtnCDApplicationThresholds.Checked) {
                CDProjectSettings.IsApplicationThresholdApplied = true;
                CDProjectSettings.ThresholdIdentifier = this.cmbCDProperties.Text;
                if (this.cmbCDProperties.Text == Resources.Custom) {
                    MaintainMeasurementThresholdsCollection();
                }
            }
            else {
                CDProjectSettings.IsApplicationThresholdApplied = false;
            }

            this.SaveThresholdGridData();
            // Apply stays disabled until a handler re-enables it after another change.
            this.btnApply.Enabled = false;
            if (this.CheckIfDataModified()) {
                this.RaiseProjectPropertiesModifiedEvent();
            }
            this.LoadOriginalProperties();
        }

        private static void MaintainMeasurementThresholdsCollection() {
            // The flag records whether Custom was edited in any dialog. When no entry exists,
            // TryGetValue yields a default tuple, so both final collections are set to null.
            CDProjectSettings.IsCustomMeasurementThresholdsModified = ModifiedThresholds.TryGetValue(Resources.Custom, out var customThresholds);
            CDProjectSettings.FinalCustomDispersionCollection = customThresholds.Item1;
            CDProjectSettings.FinalCustomSlopeCollection = customThresholds.Item2;
        }

        /// <summary>
        /// Handles the Click event of the btnThresholdsDefault control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnThresholdsDefault_Click(object sender, EventArgs e) {
            // Custom is reset to the factory values. A starred predefined name loses its stored
            // edits and its star. Other names only re-enable Apply.
            if (this.cmbCDProperties.Text.Equals(Resources.Custom)) {
                SetCustomThresholdsToDefault();
            }
            else if (this.cmbCDProperties.Text.Contains("*")) {
                string thresholdName = this.cmbCDProperties.Text;
                // The SelectedIndexChanged handler stays attached, so the selection change reloads
                // the grids through cmbCDProperties_SelectedIndexChanged. That handler now finds
                // no ModifiedThresholds entry and reads the predefined set by name.
                ModifiedThresholds.Remove(thresholdName);
                int index = this.cmbCDProperties.Items.IndexOf(thresholdName);
                this.cmbCDProperties.Items.Remove(thresholdName);
                thresholdName = thresholdName.Replace("*", "");
                // The plain name goes back into the slot the starred one held, so the list order
                // is kept.
                this.cmbCDProperties.Items.Insert(index, thresholdName);
                this.cmbCDProperties.Text = thresholdName;
            }
            this.btnApply.Enabled = true;
            this.SetGridAlignment();
        }

        private void SetCustomThresholdsToDefault() {
            // The stored Custom edits are dropped and the factory values are loaded as clones. The
            // project's saved Custom values change only on Apply.
            ModifiedThresholds.Remove(Resources.Custom);
            this.cdDispersionThresholdItems.Clear();
            this.cdLambdaThresholdItems.Clear();

            this.cdDispersionThresholdItems.Add(CDProjectSettings.FactoryDefaultThresholdValues[Resource.DispersionThresholdName].Clone());
            this.cdDispersionThresholdItems.Add(CDProjectSettings.FactoryDefaultThresholdValues[string.Format(Resource.DispersionAtWavelength, 1550)].Clone());
            this.cdDispersionThresholdItems.Add(CDProjectSettings.FactoryDefaultThresholdValues[Resource.DispersionCoeffat1550Name].Clone());
            this.cdDispersionThresholdItems.Add(CDProjectSettings.FactoryDefaultThresholdValues[Resource.DispersionAtSecondaryWavelength].Clone());
            this.cdDispersionThresholdItems.Add(CDProjectSettings.FactoryDefaultThresholdValues[Resource.DispersionCoeffatSecondaryWavelengthName].Clone());

            this.cdLambdaThresholdItems.Add(CDProjectSettings.FactoryDefaultThresholdValues[Resource.LambdaZero].Clone());
            this.cdLambdaThresholdItems.Add(CDProjectSettings.FactoryDefaultThresholdValues[Resource.SlopeAtLambdaZero].Clone());
            this.cdLambdaThresholdItems.Add(CDProjectSettings.FactoryDefaultThresholdValues[Resource.SlopeCoefficientAtLambdaZero].Clone());

            this.SetThresholdItem();
            this.EnableDisableThresholdModification();
            this.SetGridAlignment();
        }
        /// <summary>
        /// Handles the CheckedChanged event of the rdBtnCDMeasurementThresholds control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void rdBtnCDMeasurementThresholds_CheckedChanged(object sender, EventArgs e) {
            // This runs both when the radio is checked and when it is unchecked. Either way it
            // locks editing and the combo. When application mode gets checked, that radio's own
            // handler restores editing.
            this.grdDispersionThresholdGrid.Enabled = !this.rdbtnCDMeasurementThresholds.Checked;
            this.grdLambda0Grid.Enabled = !this.rdbtnCDMeasurementThresholds.Checked;
            this.grdDispersionThresholdGrid.IsReadOnly = true;
            this.grdLambda0Grid.IsReadOnly = true;
            this.btnThresholdsDefault.Enabled = false;
            this.cmbCDProperties.Enabled = false;
            this.btnApply.Enabled = true;
            this.SetGridAlignment();
        }
        /// <summary>
        /// Handles the CheckedChanged event of the rdBtnCDApplicationThresholds control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void rdBtnCDApplicationThresholds_CheckedChanged(object sender, EventArgs e) {
            // Clears the OK AcceptButton set in InitializeComponent, so pressing Enter in this
            // instance no longer clicks OK once application mode is involved.
            this.AcceptButton = null;
            // None has no editable values, so its grids stay read-only and the default button
            // keeps its current state.
            if (this.cmbCDProperties.Text != Resources.None) {
                this.grdDispersionThresholdGrid.IsReadOnly = false;
                this.grdLambda0Grid.IsReadOnly = false;
                this.btnThresholdsDefault.Enabled = true;
            }
            else {
                this.grdDispersionThresholdGrid.IsReadOnly = true;
                this.grdLambda0Grid.IsReadOnly = true;
            }
            this.cmbCDProperties.Enabled = true;
            this.btnApply.Enabled = true;
            this.SetGridAlignment();
        }
        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e) {
            // btnOK has DialogResult.OK, so the dialog closes after this. The location is stored
            // so the next instance opens at the same place.
            ApplyChanges();
            CdPmdFileProcessing.CDPropertiesLocation = this.Location;
        }
        /// <summary>
        /// Handles the Load event of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CDTestForm_Load(object sender, EventArgs e) {
            // Syncs the radio buttons with the stored mode. Setting them runs the CheckedChanged
            // handlers, which turn on Apply.
            if (CDProjectSettings.IsApplicationThresholdApplied) {
                this.rdbtnCDApplicationThresholds.Checked = true;
                if (this.cmbCDProperties.Text.ToLower().Equals(Resources.None.ToLower())) {
                    this.btnThresholdsDefault.Enabled = false;
                    this.grdDispersionThresholdGrid.IsReadOnly = true;
                    this.grdLambda0Grid.IsReadOnly = true;
                }
            }
            else {
                this.rdbtnCDMeasurementThresholds.Checked = true;
                this.grdDispersionThresholdGrid.IsReadOnly = true;
                this.grdLambda0Grid.IsReadOnly = true;
                // Index 0 is Custom. Selecting it raises SelectedIndexChanged, which loads the
                // Custom values into the grids.
                this.cmbCDProperties.SelectedIndex = 0;
            }

            // Disabled last, after the handlers triggered above have turned Apply on, so a freshly
            // opened dialog shows no pending change.
            this.btnApply.Enabled = false;
            this.Text = Resource.FastReporterCDPropertiesDialogText;


            this.SetGridAlignment();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbCDProperties control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbCDProperties_SelectedIndexChanged(object sender, EventArgs e) {
            // Rebuilds both grids for the new selection. None gives placeholders. A name with
            // stored edits gives clones of those edits, so further grid changes leave the stored
            // entry alone. Custom gives the saved Custom values. Any other name is read as a
            // predefined set.
            this.ClearThresholdItems();

            if (this.cmbCDProperties.Text.ToUpper().Equals(Resources.None.ToUpper())) {
                this.BuildEmptyThresholdItem();
            }
            else {
                if (ModifiedThresholds.TryGetValue(this.cmbCDProperties.Text, out var thresholdItems)) {
                    this.cdDispersionThresholdItems = (ThresholdItemCollection)thresholdItems.Item1.Clone();
                    this.cdLambdaThresholdItems = (ThresholdItemCollection)thresholdItems.Item2.Clone();
                }
                else if (this.cmbCDProperties.Text.ToUpper().Equals(Resources.Custom.ToUpper())) {
                    this.InitCustomGrid();
                }
                else {
                    this.ReadThresholdData(this.cmbCDProperties.Text);
                }
            }
            this.SetThresholdItem();
            this.EnableDisableThresholdModification();
            this.SetGridAlignment();
            this.btnApply.Enabled = true;
        }

        /// <summary>
        /// Editing and the default button are allowed only in application mode with a selection
        /// other than None; compared case-insensitively.
        /// </summary>
        private void EnableDisableThresholdModification() {
            if (this.rdbtnCDApplicationThresholds.Checked && !this.cmbCDProperties.Text.ToLower().Equals(Resources.None.ToLower())) {
                this.btnThresholdsDefault.Enabled = true;
                this.grdDispersionThresholdGrid.IsReadOnly = false;
                this.grdLambda0Grid.IsReadOnly = false;
            }
            else {
                this.btnThresholdsDefault.Enabled = false;
                this.grdDispersionThresholdGrid.IsReadOnly = true;
                this.grdLambda0Grid.IsReadOnly = true;
            }
        }
        /// <summary>
        /// Handles the Click event of the btnApply control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnApply_Click(object sender, EventArgs e) {
            this.ApplyChanges();
        }

        private void grdLambda0Grid_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e) {
            this.isLambdaThresholdsModified = true;
            this.ModifyThresholds();
        }

        private void grdDispersionThresholdGrid_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e) {
            this.isDispersionThresholdsModified = true;
            this.ModifyThresholds();
        }


        /// <summary>
        /// On the first edit of a plain predefined name such as "ABC", the entry is swapped in
        /// place for "ABC*". The handler is detached meanwhile, so the selection change does not
        /// reload the grids and discard the edit. Custom is never starred, and a name that is
        /// already starred is left as is.
        /// </summary>
        private void ModifyThresholds() {
            this.btnApply.Enabled = true;
            if (this.cmbCDProperties.Text != Resources.Custom && !this.cmbCDProperties.Text.Contains("*")) {
                this.cmbCDProperties.SelectedIndexChanged -= this.cmbCDProperties_SelectedIndexChanged;
                string selectedThreshold = this.cmbCDProperties.Text;
                int index = this.cmbCDProperties.Items.IndexOf(selectedThreshold);
                this.cmbCDProperties.Items.Remove(selectedThreshold);
                this.cmbCDProperties.Items.Insert(index, selectedThreshold + "*");
                this.cmbCDProperties.Text = selectedThreshold + "*";
                this.cmbCDProperties.SelectedIndexChanged += this.cmbCDProperties_SelectedIndexChanged;
            }
            // Stored after any renaming, so the key matches the current combo text, such as "ABC*"
            // or Custom.
            this.SetModifiedThresholds();
            this.grdDispersionThresholdGrid.ThresholdItems = this.grdDispersionThresholdGrid.ThresholdItems;
            this.grdLambda0Grid.ThresholdItems = this.grdLambda0Grid.ThresholdItems;
            SetGridAlignment();
        }

        /// <summary>
        /// Clones both grids' current items into ModifiedThresholds under the current combo text,
        /// replacing any earlier entry for that name.
        /// </summary>
        private void SetModifiedThresholds() {
            var dispersionThresholdItems = (ThresholdItemCollection)this.grdDispersionThresholdGrid.ThresholdItems.Clone();
            var lamdaThresholdItems = (ThresholdItemCollection)this.grdLambda0Grid.ThresholdItems.Clone();
            ModifiedThresholds[this.cmbCDProperties.Text] = (dispersionThresholdItems, lamdaThresholdItems);
        }

        private void rdBtnCDApplicationThresholds_Click(object sender, EventArgs e) {
            this.AcceptButton = null;
        }

        /// <summary>
        /// ValidateChildren runs the child controls' validation before the dialog goes away. The
        /// location is saved whatever way the dialog closes, Cancel included.
        /// </summary>
        private void CDProperties_FormClosing(object sender, FormClosingEventArgs e) {
            this.ValidateChildren();
            CdPmdFileProcessing.CDPropertiesLocation = this.Location;
        }

        private void CDProperties_KeyDown(object sender, KeyEventArgs e) {
            // KeyPreview is set, so the form sees keys before its controls. Ctrl+C, Ctrl+V and
            // Ctrl+X go to the active control only if it implements IEditFeatures. Delete and
            // Backspace always suppress the key press, even when no suitable control handles them.
            IEditFeatures editControl = this.ActiveControl as IEditFeatures;
            ThresholdGrid thresholdGrid = this.ActiveControl as ThresholdGrid;
            switch (e.KeyCode) {
                case Keys.C: {
                        if (e.Control && editControl != null) {
                            editControl.Copy();
                        }
                        break;
                    }

                case Keys.V: {
                        if (e.Control && editControl != null) {
                            editControl.Paste();
                        }
                        break;
                    }

                case Keys.X: {
                        if (e.Control && editControl != null) {
                            editControl.Cut();
                        }
                        break;
                    }

                case Keys.Delete: {
                        if (editControl != null) {
                            editControl.Delete();
                        }
                        e.SuppressKeyPress = true;
                        break;
                    }

                case Keys.Back: {
                        thresholdGrid?.Back();
                        e.SuppressKeyPress = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies layout and text from the form's resources. The dialog
        /// starts with measurement mode checked, OK as AcceptButton and Cancel as CancelButton.
        /// Both grids start with ThresholdItems null until SetThresholdItem fills them. Handlers
        /// for the buttons, radios, combo, Load, FormClosing and KeyDown are attached here.
        /// </summary>
        private void InitializeComponent() {
            ThresholdItemCollection lambdaDefaultThresholds = new ThresholdItemCollection();
            System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CDProperties));
            ThresholdItemCollection dispersionDefaultThresholds = new ThresholdItemCollection();
            this.tabCDProperties = new TabControl();
            this.ThresholdsPage = new TabPage();
            this.CDThresholdsInfo = new GroupBox();
            this.gbDispersion = new GroupBox();
            this.gbLambdaZero = new GroupBox();
            this.grdLambda0Grid = new ThresholdGrid();
            this.lblThresholdsUpdated = new Label();
            this.btnThresholdsDefault = new Button();
            this.grdDispersionThresholdGrid = new ThresholdGrid();
            this.rdbtnCDMeasurementThresholds = new RadioButton();
            this.rdbtnCDApplicationThresholds = new RadioButton();
            this.cmbCDProperties = new ComboBox();
            this.lblPredefinedThresholds = new Label();
            this.btnApply = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tabCDProperties.SuspendLayout();
            this.ThresholdsPage.SuspendLayout();
            this.CDThresholdsInfo.SuspendLayout();
            this.gbDispersion.SuspendLayout();
            this.gbLambdaZero.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCDProperties
            // 
            this.tabCDProperties.Controls.Add(this.ThresholdsPage);
            resourceManager.ApplyResources(this.tabCDProperties, "tabCDProperties");
            this.tabCDProperties.Name = "tabCDProperties";
            this.tabCDProperties.SelectedIndex = 0;
            // 
            // ThresholdsPage
            // 
            this.ThresholdsPage.Controls.Add(this.CDThresholdsInfo);
            resourceManager.ApplyResources(this.ThresholdsPage, "ThresholdsPage");
            this.ThresholdsPage.Name = "ThresholdsPage";
            this.ThresholdsPage.UseVisualStyleBackColor = true;
            // 
            // CDThresholdsInfo
            // 
            this.CDThresholdsInfo.Controls.Add(this.gbLambdaZero);
            this.CDThresholdsInfo.Controls.Add(this.btnThresholdsDefault);
            this.CDThresholdsInfo.Controls.Add(this.gbDispersion);
            this.CDThresholdsInfo.Controls.Add(this.rdbtnCDMeasurementThresholds);
            this.CDThresholdsInfo.Controls.Add(this.rdbtnCDApplicationThresholds);
            this.CDThresholdsInfo.Controls.Add(this.cmbCDProperties);
            this.CDThresholdsInfo.Controls.Add(this.lblPredefinedThresholds);
            this.CDThresholdsInfo.Controls.Add(this.lblThresholdsUpdated);
            resourceManager.ApplyResources(this.CDThresholdsInfo, "CDThresholdsInfo");
            this.CDThresholdsInfo.Name = "CDThresholdsInfo";
            this.CDThresholdsInfo.TabStop = false;
            // 
            // gbDispersion
            // 
            this.gbDispersion.Controls.Add(this.grdDispersionThresholdGrid);
            resourceManager.ApplyResources(this.gbDispersion, "gbDispersion");
            this.gbDispersion.Name = "gbDispersion";
            this.gbDispersion.TabStop = false;
            // 
            // gbLambdaZero
            // 
            this.gbLambdaZero.Controls.Add(this.grdLambda0Grid);
            resourceManager.ApplyResources(this.gbLambdaZero, "gbLambdaZero");
            this.gbLambdaZero.Name = "gbLambdaZero";
            this.gbLambdaZero.TabStop = false;
            // 
            // grdLambda0Grid
            // 
            this.grdLambda0Grid.AllowEdit = true;
            this.grdLambda0Grid.DefaultWavelengthThresholdCollection = lambdaDefaultThresholds;
            this.grdLambda0Grid.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdLambda0Grid.EnableAddButton = false;
            this.grdLambda0Grid.EnableRemoveButton = false;
            resourceManager.ApplyResources(this.grdLambda0Grid, "grdLambda0Grid");
            this.grdLambda0Grid.IsReadOnly = false;
            this.grdLambda0Grid.MaximumWavelength = 0D;
            this.grdLambda0Grid.MinimumSize = new Size(220, 50);
            this.grdLambda0Grid.MinimumWavelength = 0D;
            this.grdLambda0Grid.Name = "grdLambda0Grid";
            this.grdLambda0Grid.OutOfRangeMessage = "Out of Range";
            this.grdLambda0Grid.ShowAddButton = false;
            this.grdLambda0Grid.ShouldShowDefaultSettingButton = false;
            this.grdLambda0Grid.ShowRemoveButton = false;
            this.grdLambda0Grid.ShowSortedList = false;
            this.grdLambda0Grid.ShowWarningColumn = false;
            this.grdLambda0Grid.SortedListWidth = 0;
            this.grdLambda0Grid.ThresholdGridGroupBoxTitle = "Threshold for              ";
            this.grdLambda0Grid.ThresholdItems = null;
            // 
            // btnThresholdsDefault
            // 
            resourceManager.ApplyResources(this.btnThresholdsDefault, "btnThresholdsDefault");
            this.btnThresholdsDefault.Name = "btnThresholdsDefault";
            this.btnThresholdsDefault.UseVisualStyleBackColor = true;
            this.btnThresholdsDefault.Click += new EventHandler(this.btnThresholdsDefault_Click);
            // 
            // grdDispersionThresholdGrid
            // 
            this.grdDispersionThresholdGrid.AllowEdit = true;
            this.grdDispersionThresholdGrid.DefaultWavelengthThresholdCollection = dispersionDefaultThresholds;
            this.grdDispersionThresholdGrid.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.grdDispersionThresholdGrid.EnableAddButton = false;
            this.grdDispersionThresholdGrid.EnableRemoveButton = false;
            resourceManager.ApplyResources(this.grdDispersionThresholdGrid, "grdDispersionThresholdGrid");
            this.grdDispersionThresholdGrid.IsReadOnly = false;
            this.grdDispersionThresholdGrid.MaximumWavelength = 0D;
            this.grdDispersionThresholdGrid.MinimumSize = new Size(220, 50);
            this.grdDispersionThresholdGrid.MinimumWavelength = 0D;
            this.grdDispersionThresholdGrid.Name = "grdDispersionThresholdGrid";
            this.grdDispersionThresholdGrid.OutOfRangeMessage = "Out of Range";
            this.grdDispersionThresholdGrid.ShowAddButton = false;
            this.grdDispersionThresholdGrid.ShouldShowDefaultSettingButton = false;
            this.grdDispersionThresholdGrid.ShowRemoveButton = false;
            this.grdDispersionThresholdGrid.ShowSortedList = false;
            this.grdDispersionThresholdGrid.ShowWarningColumn = false;
            this.grdDispersionThresholdGrid.SortedListWidth = 0;
            this.grdDispersionThresholdGrid.ThresholdGridGroupBoxTitle = "Threshold for              ";
            this.grdDispersionThresholdGrid.ThresholdItems = null;
            // 
            // rdbtnCDMeasurementThresholds
            // 
            resourceManager.ApplyResources(this.rdbtnCDMeasurementThresholds, "rdbtnCDMeasurementThresholds");
            this.rdbtnCDMeasurementThresholds.Checked = true;
            this.rdbtnCDMeasurementThresholds.Name = "rdbtnCDMeasurementThresholds";
            this.rdbtnCDMeasurementThresholds.TabStop = true;
            this.rdbtnCDMeasurementThresholds.UseVisualStyleBackColor = true;
            this.rdbtnCDMeasurementThresholds.CheckedChanged += new EventHandler(this.rdBtnCDMeasurementThresholds_CheckedChanged);
            // 
            // rdbtnCDApplicationThresholds
            // 
            resourceManager.ApplyResources(this.rdbtnCDApplicationThresholds, "rdbtnCDApplicationThresholds");
            this.rdbtnCDApplicationThresholds.Name = "rdbtnCDApplicationThresholds";
            this.rdbtnCDApplicationThresholds.UseVisualStyleBackColor = true;
            this.rdbtnCDApplicationThresholds.Click += new EventHandler(this.rdBtnCDApplicationThresholds_Click);
            this.rdbtnCDApplicationThresholds.CheckedChanged += new EventHandler(this.rdBtnCDApplicationThresholds_CheckedChanged);
            // 
            // cmbCDProperties
            // 
            this.cmbCDProperties.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCDProperties.FormattingEnabled = true;
            resourceManager.ApplyResources(this.cmbCDProperties, "cmbCDProperties");
            this.cmbCDProperties.Name = "cmbCDProperties";
            this.cmbCDProperties.SelectedIndexChanged += new EventHandler(this.cmbCDProperties_SelectedIndexChanged);
            // 
            // lblPredefinedThresholds
            // 
            resourceManager.ApplyResources(this.lblPredefinedThresholds, "lblPredefinedThresholds");
            this.lblPredefinedThresholds.Name = "lblPredefinedThresholds";
            // 
            // lblThresholdsUpdated
            // 
            resourceManager.ApplyResources(this.lblThresholdsUpdated, "lblThresholdsUpdated");
            this.lblThresholdsUpdated.Name = "lblThresholdsUpdated";
            // 
            // btnApply
            // 
            resourceManager.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resourceManager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            resourceManager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // CDProperties
            // 
            this.AcceptButton = this.btnOK;
            resourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabCDProperties);
            this.KeyPreview = true;
            this.Name = "CDProperties";
            this.Load += new EventHandler(this.CDTestForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.CDProperties_FormClosing);
            this.KeyDown += new KeyEventHandler(this.CDProperties_KeyDown);
            this.tabCDProperties.ResumeLayout(false);
            this.ThresholdsPage.ResumeLayout(false);
            this.CDThresholdsInfo.ResumeLayout(false);
            this.CDThresholdsInfo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
