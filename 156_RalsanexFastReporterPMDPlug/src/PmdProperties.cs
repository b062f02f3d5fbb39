/*
 * Edits the PMD and PMD-coefficient thresholds kept in PmdProjectSettings, either from the
 * measurement or from an application-selected set. The constructor fills the combo, takes a
 * snapshot of the current mode and identifier, selects the stored identifier and binds the working
 * collection pmdThresholdItems to the grid. Combo changes, radio changes and grid edits then swap
 * or change that working collection. The static ModifiedThresholds cache keeps edited sets, and an
 * edited predefined set shows in the combo with a "*" suffix. Apply and OK go through
 * ApplyChanges, which writes the grid back, raises the project-modified event when the state
 * differs from the snapshot, and then takes a new snapshot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using DevComponents.DotNetBar.Controls;

using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.CdPmd.Properties;
using Ralsanex.FastReporter.CdPmd.UserInterface.ThresholdUi;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PMDPlug.Properties;

namespace Ralsanex.FastReporter.PMDPlug
{
    internal sealed partial class PmdProperties : BaseForm
    {
        /// <summary>
        /// Mode at snapshot time, set by LoadOriginalProperties; CheckIfDataModified compares it
        /// with the current mode.
        /// </summary>
        private bool originalThresholdFromApplication;
        /// <summary>
        /// Set by every grid edit and cleared only when CheckIfDataModified reports a change.
        /// </summary>
        private bool isThresholdsModified;

        /// <summary>
        /// Keyed by combo text: "Custom" or a predefined name with "*" appended. Each value is a
        /// clone of the grid items taken at the last edit. Because it is static, edits outlive this
        /// form, and LoadPredefinedThresholds uses it to list "*" names when the dialog opens
        /// again.
        /// </summary>
        internal static readonly Dictionary<string, ThresholdItemCollection> ModifiedThresholds = new Dictionary<string, ThresholdItemCollection>();

        /// <summary>
        /// Working collection handed to the grid by SetThresholdItem; the loaders below either
        /// refill it in place or replace it.
        /// </summary>
        private ThresholdItemCollection pmdThresholdItems = new ThresholdItemCollection();

        /// <summary>
        /// Identifier at snapshot time, or empty when measurement thresholds are in use.
        /// </summary>
        private string originalPredefinedThresholds = string.Empty;

        public PmdProperties()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because the grid only exists from that point.
            grdThresholdsGrid.ThresholdItemChanged += grdThresholdsGrid_ThresholdItemChanged;
            grdThresholdsGrid.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            LoadPmdProperties();
            // Loading checks the application radio, and its CheckedChanged handler enables Apply,
            // so Apply is disabled again after loading.
            btnApply.Enabled = false;
            SetDpi(this);
        }

        /// <summary>
        /// Order matters: CheckThresholds looks names up in the combo items, so the items must be
        /// loaded first, and the snapshot is taken before any user change.
        /// </summary>
        private void LoadPmdProperties()
        {
            LoadPredefinedThresholds();
            LoadOriginalProperties();
            CheckThresholds();
            InitThresholdGrid();
            InitializeForm();
            // Manual start position is needed, or the form's StartPosition would override the
            // location remembered from the last close.
            if (!CdPmdFileProcessing.PmdPropertiesLocation.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = CdPmdFileProcessing.PmdPropertiesLocation;
            }
            // Undocking the inner flex grid lets the explicit width set in SetDpi take effect
            // instead of the docked layout.
            grdThresholdsGrid.grdThreshold.Dock=DockStyle.None;
        }

        /// <summary>
        /// Scales this form and each listed control; the form argument is not used.
        /// </summary>
        public override void SetDpi(Form form)
        {
            DpiSetter.SetSize(this);
            DpiSetter.SetSizeAndLocation(tabPmdProperties);
            DpiSetter.SetSizeAndLocation(ThresholdsInfo);
            DpiSetter.SetSizeAndLocation(ThresholdsPage);
            DpiSetter.SetSizeAndLocation(btnThresholdsDefault);

        
            DpiSetter.SetSizeAndLocation(grdThresholdsGrid);
            DpiSetter.SetHeightWidthCFlexGridDpi(grdThresholdsGrid.grdThreshold);
            // After scaling, the inner flex grid is stretched to the outer grid's width.
            grdThresholdsGrid.grdThreshold.Width = grdThresholdsGrid.Width;
            DpiSetter.SetSizeAndLocation(rdbtnMeasurementThresholds);
            DpiSetter.SetSizeAndLocation(rdbtnApplicationThresholds);
            DpiSetter.SetSizeAndLocation(cmbPredefinedThresholds);
            DpiSetter.SetSizeAndLocation(lblPredefinedThresholds);

        
            DpiSetter.SetSizeAndLocation(this.btnApply);
            DpiSetter.SetSizeAndLocation(this.btnCancel);
            DpiSetter.SetSizeAndLocation(this.btnOK);
        }

        #region Functions &Events related Threshold

        /// <summary>
        /// Only in application mode: it selects the stored identifier in the combo and turns the
        /// matching plain entry into its "*" form. The handler is detached while the combo is
        /// rewritten, because a selection change would otherwise reload the grid data.
        /// </summary>
        private void CheckThresholds()
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                rdbtnApplicationThresholds.Checked = true;
                cmbPredefinedThresholds.SelectedIndexChanged -= cmbPredefinedThresholds_SelectedIndexChanged;
                string loadedThresholdId = PmdProjectSettings.ThresholdIdentifier;
                string trueName = loadedThresholdId.Replace("*", "");
                // An identifier whose plain and "*" forms are both absent from the list falls back
                // to Custom.
                if (!cmbPredefinedThresholds.Items.Contains(trueName) && !cmbPredefinedThresholds.Items.Contains(loadedThresholdId))
                {
                    loadedThresholdId = CdPmd.Properties.Resources.Custom;
                }
                 else if (loadedThresholdId.Contains("*"))
                {
                    int loadedItemIndex = cmbPredefinedThresholds.Items.Count - 1;
                    if (cmbPredefinedThresholds.Items.Contains(trueName))
                    {
                        // Example: stored "A*" with "A" at index 2, so "A" is removed and "A*" is
                        // inserted at index 2, keeping the list order.
                        loadedItemIndex = cmbPredefinedThresholds.Items.IndexOf(trueName);
                        cmbPredefinedThresholds.Items.Remove(trueName);
                    }
                    if (!cmbPredefinedThresholds.Items.Contains(loadedThresholdId))
                    {
                        cmbPredefinedThresholds.Items.Insert(loadedItemIndex, loadedThresholdId);
                    }
                    
                }
                cmbPredefinedThresholds.Text = loadedThresholdId;
                cmbPredefinedThresholds.SelectedIndexChanged += cmbPredefinedThresholds_SelectedIndexChanged;
                // The defaults button is enabled for any selection except None.
                if (cmbPredefinedThresholds.Text != CdPmd.Properties.Resources.None)
                {
                    btnThresholdsDefault.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Enables the combo and grid only in application mode; it runs after CheckThresholds, so
        /// it can disable the defaults button that CheckThresholds enabled.
        /// </summary>
        private void InitializeForm()
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                cmbPredefinedThresholds.Enabled = true;
                grdThresholdsGrid.Enabled = true;
            }
            else
            {
                cmbPredefinedThresholds.Enabled = false;
                btnThresholdsDefault.Enabled = false;
                grdThresholdsGrid.Enabled = false;
            }
        }

        /// <summary>
        /// For None in application mode the grid gets empty items. Otherwise it gets clones of the
        /// stored Pmd and PmdCoeff items. A "*" identifier is also cached, so choosing it again in
        /// the combo restores those values rather than reading the file.
        /// </summary>
        private void InitThresholdGrid()
        {
            if (pmdThresholdItems.Count > 0)
            {
                pmdThresholdItems.Clear();
            }

            if (PmdProjectSettings.IsApplicationThresholdApplied && PmdProjectSettings.ThresholdIdentifier.ToLower().Equals(CdPmd.Properties.Resources.None.ToLower()))
            {
                BuildEmptyThresholdItem();
            }
            else
            {
                pmdThresholdItems.Add(PmdProjectSettings.Pmd.Clone());
                pmdThresholdItems.Add(PmdProjectSettings.PmdCoeff.Clone());
                if (PmdProjectSettings.ThresholdIdentifier.Contains("*"))
                {
                    ModifiedThresholds[PmdProjectSettings.ThresholdIdentifier] = (ThresholdItemCollection)pmdThresholdItems.Clone();
                }
            }

            SetThresholdItem();
        }

        /// <summary>
        /// List order is Custom, then each predefined key, then None. Example: keys "A","B" with
        /// "B*" cached give Custom, A, B*, None. CheckThresholds relies on None being last.
        /// </summary>
        private void LoadPredefinedThresholds()
        {
            cmbPredefinedThresholds.Items.Add(CdPmd.Properties.Resources.Custom);
            foreach (string threshId in PmdProjectSettings.PredefinedThresholdsDictionary.Keys)
            {
                string modifiedId = threshId + "*";
                string toAdd = ModifiedThresholds.ContainsKey(modifiedId) ? modifiedId : threshId;
                cmbPredefinedThresholds.Items.Add(toAdd);
            }
            cmbPredefinedThresholds.Items.Add(CdPmd.Properties.Resources.None);
        }

        /// <summary>
        /// The thresholdFileName is the combo text. The items returned by
        /// PmdProjectSettings.ReadThresholdData are cloned into a new collection, which is then
        /// bound to the grid.
        /// </summary>
        private void ReadThresholdData(string thresholdFileName)
        {
            if (pmdThresholdItems.Count > 0)
            {
                pmdThresholdItems.Clear();
            }

            pmdThresholdItems = new ThresholdItemCollection();
            ThresholdItem newItem;
            foreach (ThresholdItem item in PmdProjectSettings.ReadThresholdData(thresholdFileName))
            {
                newItem = item.Clone();
                pmdThresholdItems.Add(newItem);
            }

            SetThresholdItem();
        }

        /// <summary>
        /// Guards against the grid not yet existing.
        /// </summary>
        private void SetThresholdItem()
        {
            if (grdThresholdsGrid != null)
            {
                grdThresholdsGrid.ThresholdItems = pmdThresholdItems;
            }
        }

        /// <summary>
        /// Nothing is saved in measurement mode. None stores the empty items. Any other choice
        /// stores the grid values, and Custom also copies them into the custom slots that
        /// InitCustomGrid later shows.
        /// </summary>
        private void SaveThresholdGridData()
        {
            if(!PmdProjectSettings.IsApplicationThresholdApplied)
            {
                return;
            }
            if (cmbPredefinedThresholds.Text == CdPmd.Properties.Resources.None)
            {
                BuildEmptyThresholdItem();
                PmdProjectSettings.Pmd = pmdThresholdItems[Resource.pmd];
                PmdProjectSettings.PmdCoeff = pmdThresholdItems[Resource.pmdCoefficient];
                return;
            }
            SaveThresholdData();
            if (cmbPredefinedThresholds.Text == CdPmd.Properties.Resources.Custom)
            {
                PmdProjectSettings.PmdCustom = PmdProjectSettings.Pmd;
                PmdProjectSettings.PmdCoeffCustom = PmdProjectSettings.PmdCoeff;
            }
        }

        /// <summary>
        /// Builds new Pmd and PmdCoeff items from the grid's IsApply and FailValue. Default values
        /// are kept from the current settings, and the items are tagged with ThresholdIdentifier,
        /// which ApplyChanges has already set to the combo text. Grid items are looked up by name,
        /// so their order does not matter.
        /// </summary>
        private void SaveThresholdData()
        {
            PmdProjectSettings.Pmd = new ThresholdItem(Resource.PMDName,
                PmdProjectSettings.ThresholdIdentifier,
                new Field(string.Empty, grdThresholdsGrid.ThresholdItems[Resource.PMDName].IsApply.Value, PmdProjectSettings.Pmd.IsApply.DefaultValue),
                new RangeField(string.Empty, grdThresholdsGrid.ThresholdItems[Resource.PMDName].FailValue.Value,
                "ps", 3, ValueRange.Pmd.MinAllowedValue, ValueRange.Pmd.MaxAllowedValue, PmdProjectSettings.Pmd.FailValue.DefaultValue));

            PmdProjectSettings.PmdCoeff = new ThresholdItem(Resource.pmdCoefficient,
                PmdProjectSettings.ThresholdIdentifier,
                new Field(string.Empty, grdThresholdsGrid.ThresholdItems[Resource.pmdCoefficient].IsApply.Value, PmdProjectSettings.PmdCoeff.IsApply.DefaultValue),
                new RangeField(string.Empty, grdThresholdsGrid.ThresholdItems[Resource.pmdCoefficient].FailValue.Value,
                "ps/km^1/2", 4, ValueRange.PmdCoefficient.MinAllowedValue, ValueRange.PmdCoefficient.MaxAllowedValue, PmdProjectSettings.PmdCoeff.FailValue.DefaultValue));
        }

        /// <summary>
        /// Replaces the working items with a PMD item and a coefficient item that are not applied
        /// and have no fail value, both tagged None.
        /// </summary>
        private void BuildEmptyThresholdItem()
        {
            if (pmdThresholdItems.Count > 0)
            {
                pmdThresholdItems.Clear();
            }
            ThresholdItem item = BuildEmptyPmdThresholdItem();
            pmdThresholdItems.Add(item);
            ThresholdItem coefficientItem = BuildEmptyPmdCoefficientThresholdItem();
            pmdThresholdItems.Add(coefficientItem);
        }

        /// <summary>
        /// The fail value is null with an empty unit, but the allowed range and the defaults from
        /// PmdCoeff are kept, so restoring defaults still has values to use.
        /// </summary>
        private static ThresholdItem BuildEmptyPmdCoefficientThresholdItem()
        {
            ThresholdItem item;
            item = new ThresholdItem(Resource.pmdCoefficient, CdPmd.Properties.Resources.None,
                        new Field(string.Empty, false, PmdProjectSettings.PmdCoeff.IsApply.DefaultValue),
                        new RangeField(string.Empty, null, string.Empty, 0,
                        ValueRange.PmdCoefficient.MinAllowedValue, ValueRange.PmdCoefficient.MaxAllowedValue,
                        PmdProjectSettings.PmdCoeff.FailValue.DefaultValue));
                    return item;
            
        }

        /// <summary>
        /// Same shape as the coefficient builder, using the Pmd range and defaults.
        /// </summary>
        private static ThresholdItem BuildEmptyPmdThresholdItem()
        {
            ThresholdItem item;
            item = new ThresholdItem(Resource.PMDName,
                        CdPmd.Properties.Resources.None,
                        new Field(string.Empty, false, PmdProjectSettings.Pmd.IsApply.DefaultValue),
                        new RangeField(string.Empty, null, string.Empty, 0,
                        ValueRange.Pmd.MinAllowedValue, ValueRange.Pmd.MaxAllowedValue, PmdProjectSettings.Pmd.FailValue.DefaultValue));
            return item;
        }

        #endregion

        #region Handling Defaults

        /// <summary>
        /// Called at construction and after each apply, so the next comparison is made against the
        /// last applied state.
        /// </summary>
        private void LoadOriginalProperties()
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                originalThresholdFromApplication = true;
                originalPredefinedThresholds = PmdProjectSettings.ThresholdIdentifier;
            }
            else
            {
                originalThresholdFromApplication = false;
                originalPredefinedThresholds = string.Empty;
            }
        }

        /// <summary>
        /// Reports a change when the mode flipped or the grid was edited, and in that case resets
        /// the edit flag. In application mode a different combo text also counts; for example,
        /// original "A" with "B" now selected gives true.
        /// </summary>
        private bool CheckIfDataModified()
        {
            if (originalThresholdFromApplication != PmdProjectSettings.IsApplicationThresholdApplied || isThresholdsModified)
            {
                isThresholdsModified = false;
                return true;
            }

            if (PmdProjectSettings.IsApplicationThresholdApplied && originalPredefinedThresholds != cmbPredefinedThresholds.Text)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The identifier is written before SaveThresholdGridData so the new items carry it. The
        /// modified check runs after saving and before the snapshot is refreshed.
        /// </summary>
        private void ApplyChanges()
        {
            if (rdbtnApplicationThresholds.Checked)
            {
                PmdProjectSettings.IsApplicationThresholdApplied = true;
                PmdProjectSettings.ThresholdIdentifier = cmbPredefinedThresholds.Text;
                if (cmbPredefinedThresholds.Text == CdPmd.Properties.Resources.Custom)
                {
                    MaintainMeasurementThresholdsCollection();
                }
            }
            else
            {
                PmdProjectSettings.IsApplicationThresholdApplied = false;//the change in threshold will be checked and if data is changes the ProjectPropertiesModified event will be fired
            }
            SaveThresholdGridData();
            btnApply.Enabled = false;
            if (CheckIfDataModified())
            {
                RaiseProjectPropertiesModifiedEvent();
            }
            LoadOriginalProperties();
        }

        /// <summary>
        /// Flags whether Custom has cached edits and stores a clone of them, or null when there are
        /// none; TryGetValue leaves the item null on a miss.
        /// </summary>
        private static void MaintainMeasurementThresholdsCollection()
        {
            ThresholdItemCollection item;
            if (ModifiedThresholds.TryGetValue(CdPmd.Properties.Resources.Custom, out item))
            {

                PmdProjectSettings.IsCustomMeasurementThresholdsModified = true;
            }
            else
            {
                PmdProjectSettings.IsCustomMeasurementThresholdsModified=false;
            }

            PmdProjectSettings.FinalCustomCollection = item != null ? (ThresholdItemCollection)item.Clone() : null;
        }

        private void RaiseProjectPropertiesModifiedEvent()
        {
            // The event is raised with this form as sender and null arguments.
            PmdProjectSettings.OnProjectPropertiesModified(this, null);
        }

        #endregion

        #region Events

        /// <summary>
        /// This handler runs on both checking and unchecking, so it also runs when the application
        /// radio is chosen. The grid's Enabled follows the inverse of this radio, while read-only
        /// is forced on until EnableDisableThresholdModification resets it.
        /// </summary>
        private void rdBtnMeasurementThresholds_CheckedChanged(object sender, EventArgs e)
        {
            grdThresholdsGrid.Enabled = !rdbtnMeasurementThresholds.Checked;
            grdThresholdsGrid.IsReadOnly = true;
            btnThresholdsDefault.Enabled = false;
            cmbPredefinedThresholds.Enabled = false;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// The read-only state and the defaults button follow the current combo text.
        /// </summary>
        private void rdBtnApplicationThresholds_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableThresholdModification();
            cmbPredefinedThresholds.Enabled = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Picks the grid source: None gives empty items, a cached key gives a clone of the cache,
        /// Custom gives the stored custom items, and anything else is read by name. The cache is
        /// checked before Custom, so an edited Custom restores its edits.
        /// </summary>
        private void cmbPredefinedThresholds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPredefinedThresholds.Text.ToUpper().Equals(CdPmd.Properties.Resources.None.ToUpper()))
            {
                BuildEmptyThresholdItem();
                SetThresholdItem();
            }
            else
            {
                ThresholdItemCollection temp;
                if (ModifiedThresholds.TryGetValue(cmbPredefinedThresholds.Text, out temp))
                {
                    pmdThresholdItems = (ThresholdItemCollection)temp.Clone();
                    SetThresholdItem();
                }
                else if (cmbPredefinedThresholds.Text.ToUpper().Equals(CdPmd.Properties.Resources.Custom.ToUpper()))
                {
                    InitCustomGrid();
                }
                else
                {
                    ReadThresholdData(cmbPredefinedThresholds.Text);
                }
            }
            EnableDisableThresholdModification();
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Loads clones of the stored custom items into the working collection in place and rebinds
        /// it.
        /// </summary>
        private void InitCustomGrid()
        {
            if (pmdThresholdItems.Count > 0)
            {
                pmdThresholdItems.Clear();
            }
            pmdThresholdItems.Add(PmdProjectSettings.PmdCustom.Clone());
            pmdThresholdItems.Add(PmdProjectSettings.PmdCoeffCustom.Clone());
            SetThresholdItem();
        }

        /// <summary>
        /// Custom is reset to the grid defaults and its cache dropped. A "*" entry is dropped from
        /// the cache and replaced at the same index by its plain name. Example: "B*" at index 3
        /// becomes "B"; selecting it raises SelectedIndexChanged, which reads "B" fresh. A plain
        /// predefined name does nothing.
        /// </summary>
        private void btnThresholdsDefault_Click(object sender, EventArgs e)
        {
            if(cmbPredefinedThresholds.Text.Equals( CdPmd.Properties.Resources.Custom))
            {
                grdThresholdsGrid.SetToDefault();
                grdThresholdsGrid.ThresholdItems = grdThresholdsGrid.ThresholdItems;
                ModifiedThresholds.Remove(CdPmd.Properties.Resources.Custom);
            }
            else if (cmbPredefinedThresholds.Text.Contains("*"))
            {
                string  trueName = cmbPredefinedThresholds.Text;
                ModifiedThresholds.Remove(trueName);
                int loadedItemIndex = cmbPredefinedThresholds.Items.IndexOf(trueName);
                cmbPredefinedThresholds.Items.Remove(trueName);
                trueName = trueName.Replace("*", "");
                cmbPredefinedThresholds.Items.Insert(loadedItemIndex, trueName);
                cmbPredefinedThresholds.Text = trueName;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
             ApplyChanges();
        }

        /// <summary>
        /// Applies before the OK DialogResult closes the form and keeps the position for the next
        /// opening.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyChanges();
            CdPmdFileProcessing.PmdPropertiesLocation = this.Location;
        }

        /// <summary>
        /// In measurement mode index 0 (Custom) is selected, which triggers SelectedIndexChanged
        /// and loads the custom items. Apply is disabled afterwards because the handlers enabled
        /// it.
        /// </summary>
        private void PMDTestForm_Load(object sender, EventArgs e)
        {
            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                rdbtnApplicationThresholds.Checked = true;
            }
            else
            {
                rdbtnMeasurementThresholds.Checked = true;
                grdThresholdsGrid.IsReadOnly = true;
                cmbPredefinedThresholds.SelectedIndex = 0;
            }

            EnableDisableThresholdModification();
            btnApply.Enabled = false;
            Text = Resource.FastReporterPMDPropertiesDialogText;
        }

        /// <summary>
        /// Editing and defaults are allowed only in application mode with a selection other than
        /// None.
        /// </summary>
        private void EnableDisableThresholdModification()
        {
            if (!rdbtnApplicationThresholds.Checked 
                || cmbPredefinedThresholds.Text.ToLower().Equals(CdPmd.Properties.Resources.None.ToLower()))
            {
                btnThresholdsDefault.Enabled = false;
                grdThresholdsGrid.IsReadOnly = true;
                return;
            }
            btnThresholdsDefault.Enabled = true;
            grdThresholdsGrid.IsReadOnly = false;
        }

        /// <summary>
        /// The first edit of a predefined set renames its entry to "*" with the handler detached,
        /// so the edited grid is not reloaded. Example: "A" at index 1 becomes "A*" and is cached
        /// under "A*". Custom keeps its name and is cached as "Custom".
        /// </summary>
        private void grdThresholdsGrid_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            isThresholdsModified = true;
            btnApply.Enabled = true;
            if (cmbPredefinedThresholds.Text != CdPmd.Properties.Resources.Custom 
                && !cmbPredefinedThresholds.Text.Contains("*"))
            {
                cmbPredefinedThresholds.SelectedIndexChanged -= cmbPredefinedThresholds_SelectedIndexChanged;
                string trueName = cmbPredefinedThresholds.Text;
                int loadedItemIndex = cmbPredefinedThresholds.Items.IndexOf(trueName);
                cmbPredefinedThresholds.Items.Remove(trueName);
                cmbPredefinedThresholds.Items.Insert(loadedItemIndex, trueName+"*");
                cmbPredefinedThresholds.Text = trueName+"*";
                cmbPredefinedThresholds.SelectedIndexChanged += cmbPredefinedThresholds_SelectedIndexChanged;
            }
            ModifiedThresholds[cmbPredefinedThresholds.Text] = (ThresholdItemCollection)grdThresholdsGrid.ThresholdItems.Clone();
        }

        /// <summary>
        /// Runs child validation and keeps the position for the next opening, whatever closes the
        /// form.
        /// </summary>
        private void PMDProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            ValidateChildren();
            CdPmdFileProcessing.PmdPropertiesLocation = this.Location;
        }

        /// <summary>
        /// KeyPreview lets the form see these keys first and pass them to the active control when
        /// it supports the edit operations.
        /// </summary>
        private void PMDProperties_KeyDown(object sender, KeyEventArgs e)
        {

            if ((e.KeyCode == Keys.Delete) && (this.ActiveControl is IEditFeatures))
            {
                (this.ActiveControl as IEditFeatures).Delete();
                // Suppressed so the active control does not also handle the delete key itself.
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.Back)
            {
                // Backspace is passed on only when the active control is a ThresholdGrid.
                var individualControl = this.ActiveControl as ThresholdGrid;
                if (individualControl != null)
                {
                    individualControl.Back();
                    e.SuppressKeyPress = true;
                }
            }

            if (e.Control && (e.KeyCode == Keys.C) && (this.ActiveControl is IEditFeatures))
            {
                (this.ActiveControl as IEditFeatures).Copy();
            }

            if (e.Control && (e.KeyCode == Keys.V) && (this.ActiveControl is IEditFeatures))
            {
                (this.ActiveControl as IEditFeatures).Paste();
            }

            if (e.Control && (e.KeyCode == Keys.X) && (this.ActiveControl is IEditFeatures))
            {
                (this.ActiveControl as IEditFeatures).Cut();
            }
        }

        #endregion

        
    }
}
