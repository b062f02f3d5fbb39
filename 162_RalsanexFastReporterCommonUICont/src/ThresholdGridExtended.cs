/*
 * A user control that puts a "predefined thresholds" combo box above a ThresholdGrid and keeps a
 * dictionary of named threshold collections in step with it. Assigning ThresholdItems refills the
 * combo, and picking an entry loads that entry's collection into the grid while trying to keep the
 * user's wavelength selection. Add, change and remove events from the grid write the grid's
 * current collection back under the selected key, so edits survive switching presets, and are then
 * raised again by this control. Clipboard and delete commands of IEditFeatures are passed on to
 * the grid, and the header row is added to or removed from the layout when the label visibility
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Provides threshold grid with predefined thresholds combo box.
    /// </summary>
    [DefaultEvent("Load")]
    public class ThresholdGridExtended : UserControl, IEditFeatures
    {
        /// <summary>
        /// Named threshold sets keyed by the text shown in the combo box; the grid handlers replace
        /// the entry of the selected key with the grid's collection after every edit.
        /// </summary>
        Dictionary<string, ThresholdItemCollection> thresholdItems;

        /// <summary>
        /// Holds the requested label visibility, independent of whether the parent is shown.
        /// </summary>
        private bool predefinedLabelVisible = true;

        private IContainer components = null;
        /// <summary>
        /// Outer one-column layout: row 0 holds tLPanelLblCbo (label and combo) and the last row
        /// holds the grid; SetRowStyle switches between this two-row form and a one-row form with
        /// only the grid.
        /// </summary>
        private TableLayoutPanel tLPanelMain;
        private TableLayoutPanel tLPanelLblCbo;
        private ComboBox cboPredefinedThresholds;
        private Label lblPredefinedThreshold;

        #region Events
        /// <summary>
        /// Occurs when default button clicked.
        /// </summary>
        public event EventHandler DefaultButtonClick;
        /// <summary>
        /// Occurs when threshold item changed.
        /// </summary>
        public event ThresholdItemChangedEventHandler ThresholdItemChanged;
        /// <summary>
        /// Occurs when threshold item removed.
        /// </summary>
        public event ThresholdItemAddedDeletedEventHandler ThresholdItemRemoved;
        /// <summary>
        /// Occurs when threshold item added.
        /// </summary>
        public event ThresholdItemAddedDeletedEventHandler ThresholdItemAdded;
        /// <summary>
        /// Occurs when selected index changed.
        /// </summary>
        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// Occurs when wavelength changed.
        /// </summary>
        public event WavelengthChangedEventHandler WavelengthChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the collection of ThresholdItemCollection.
        /// </summary>
        [Description("Get or Set the thresholds collections")]
        public Dictionary<string, ThresholdItemCollection> ThresholdItems
        {
            get { return thresholdItems; }
            set
            {
                // Set DefaultSelectedItem before this property, because InitThresholdGridExt reads
                // it once while choosing the first selection.
                thresholdItems = value;
                InitThresholdGridExt();

            }
        }
        /// <summary>
        /// Gets selected item from combo box.
        /// </summary>
        public string CboSelectedItem
        {
            // Returns the text of the current combo entry, which is one of the keys of
            // ThresholdItems.
            get { return this.cboPredefinedThresholds.SelectedItem.ToString(); }
        }
        /// <summary>
        /// Gets the thresholdgrid control.
        /// </summary>
        public ThresholdGrid ThresholdGrid { get; private set; }
        /// <summary>
        /// Gets or sets the label text of predefined thresholds.
        /// </summary>
        public string LblPredefinedThresholdText
        {
            get { return this.lblPredefinedThreshold.Text; }
            set
            {
                this.lblPredefinedThreshold.Text = value;
            }
        }
        /// <summary>
        /// Gets or sets the width of combo box of predefined thresholds.
        /// </summary>
        public int CboPredefinedThresholdWidth
        {
            get
            {
                return this.cboPredefinedThresholds.Width;
            }
            set
            {
                this.cboPredefinedThresholds.Width = value;
            }
        }
        /// <summary>
        /// Get or set a value indicating whether the combo box of predefined thresholds is visible.
        /// </summary>
        public bool PredefinedComboBoxVisible
        {
            get
            {
                return this.cboPredefinedThresholds.Visible;
            }
            set
            {
                this.cboPredefinedThresholds.Visible = value;
                // SetRowStyle reads only the stored label flag, so hiding the combo alone leaves
                // the header row in place.
                SetRowStyle();
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the label of predefined thresholds combo box is visible.
        /// </summary>
        public bool PredefinedLabelVisible
        {
            get
            {
                return this.lblPredefinedThreshold.Visible;
            }
            set
            {
                // In WinForms a control's Visible getter reports false while its parent is hidden,
                // so the requested value is also kept in predefinedLabelVisible, which SetRowStyle
                // uses.
                this.lblPredefinedThreshold.Visible = value;
                this.predefinedLabelVisible = value;
                SetRowStyle();
            }
        }
        /// <summary>
        /// Gets or sets the combo box style of predefined thresholds.
        /// </summary>
        public ComboBoxStyle PredefinedComboBoxStyle
        {
            get
            {
                return this.cboPredefinedThresholds.DropDownStyle;
            }
            set
            {
                this.cboPredefinedThresholds.DropDownStyle = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the threshold grid is enabled.
        /// </summary>
        public new bool Enabled
        {
            // Hides Control.Enabled: only the grid and the combo are switched, while the control
            // itself and the label keep their state.
            get
            {
                return this.ThresholdGrid.Enabled;
            }
            set
            {
                this.ThresholdGrid.Enabled = value;
                this.cboPredefinedThresholds.Enabled = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the combo box of predefined thresholds is enabled.
        /// </summary>
        public bool CboPredefinedThresholdsEnabled
        {
            get
            {
                return this.cboPredefinedThresholds.Enabled;
            }
            set
            {
                this.cboPredefinedThresholds.Enabled = value;
            }
        }
        /// <summary>
        /// Gets or sets the default selected item in combo box.
        /// </summary>
        public string DefaultSelectedItem { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to display multiple wavelength.
        /// </summary>
        public bool DisplayMultipleWavelength
        {
            get
            {
                return this.ThresholdGrid.DisplayMultipleWavelength;
            }
            set
            {
                this.ThresholdGrid.DisplayMultipleWavelength = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to display all wavelength options.
        /// </summary>
        public bool DisplayAllWavelengthsOption
        {
            get
            {
                return this.ThresholdGrid.DisplayAllWavelengthsOption;
            }
            set
            {
                this.ThresholdGrid.DisplayAllWavelengthsOption = value;
            }
        }
        #endregion

        /// <summary>
        /// Wavelengths chosen in the grid's sorted list, kept across preset switches so they can be
        /// reapplied to the next collection.
        /// </summary>
        private List<double> selectedWaveLengths = new List<double>();

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ThresholdGridExtended class.
        /// </summary>
        public ThresholdGridExtended()
        {
            InitializeComponent();

            // Starts with an empty dictionary so the grid handlers can look up keys before any
            // sets are assigned.
            this.thresholdItems = new Dictionary<string, ThresholdItemCollection>();
            this.DefaultSelectedItem = string.Empty;
            // The designer creates the grid hidden; it is shown here once construction is done.
            this.ThresholdGrid.Visible = true;

            // avoid key error
            this.ThresholdGrid.DefaultWavelengthThresholdCollection = new ThresholdItemCollection();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Rebuilds the combo from the dictionary keys and picks an initial entry; choosing an
        /// entry raises SelectedIndexChanged, which loads that collection into the grid.
        /// </summary>
        private void InitThresholdGridExt()
        {
            // Old keys are cleared so that presets from a previously assigned dictionary do not
            // remain selectable. A null or empty dictionary leaves the grid as it was.
            this.cboPredefinedThresholds.Items.Clear();

            if (this.ThresholdItems == null
                || this.thresholdItems.Count <= 0)
            {
                return;
            }

            foreach (string key in this.thresholdItems.Keys)
            {
                if (!this.cboPredefinedThresholds.Items.Contains(key))
                {
                    this.cboPredefinedThresholds.Items.Add(key);
                }
            }

            // Example: keys "A" and "B" with DefaultSelectedItem "B" select "B"; with
            // DefaultSelectedItem "C", which is not a key, index 0 ("A") is selected.
            if (this.cboPredefinedThresholds.Items.Count > 0)
            {
                if (this.cboPredefinedThresholds.Items.Contains(this.DefaultSelectedItem))
                {
                    this.cboPredefinedThresholds.SelectedItem = this.DefaultSelectedItem;
                }
                else
                {
                    this.cboPredefinedThresholds.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Adds or removes the header row to match predefinedLabelVisible, and does nothing when
        /// the row count already agrees with the flag.
        /// </summary>
        private void SetRowStyle()
        {
            if (this.tLPanelMain.RowCount == 1 && this.predefinedLabelVisible)
            {
                // Controls are cleared and added again because their cell positions change when a
                // row is inserted at or removed from index 0.
                this.tLPanelMain.Controls.Clear();
                // The header row height scales with the DPI factor, e.g. a factor of 1.25 gives 30
                // × 1.25 = 37.5 pixels, while the grid keeps the remaining percent row.
                this.tLPanelMain.RowStyles.Insert(0, new RowStyle(SizeType.Absolute, 30 * DpiSetter.DpiFactor));
                this.tLPanelMain.RowCount = 2;
                this.tLPanelMain.Controls.Add(this.tLPanelLblCbo, 0, 0);
                this.tLPanelMain.Controls.Add(this.ThresholdGrid, 0, 1);
            }
            else if (this.tLPanelMain.RowCount == 2 && !this.predefinedLabelVisible)
            {
                // Removing row style 0 leaves the 100 percent row, so the grid fills the whole
                // control.
                this.tLPanelMain.Controls.Clear();
                this.tLPanelMain.RowStyles.RemoveAt(0);
                this.tLPanelMain.RowCount = 1;
                this.tLPanelMain.Controls.Add(this.ThresholdGrid, 0, 0);
            }
        }
        #endregion

        #region threshold gird event handler
        /// <summary>
        /// Loads the selected preset into the grid and tries to keep the user's wavelength
        /// selection across the switch.
        /// </summary>
        private void cboPredefinedThresholds_SelectedIndexChanged(object sender, EventArgs e)
        {
	        // Save user selection
            if (this.ThresholdGrid.WavelengthCount > 0)
            {
                // The selection is read before ThresholdItems is replaced, so it can be applied
                // again afterwards.
                this.selectedWaveLengths = this.ThresholdGrid.WaveLengthSortedList.SelectedItems;
            }
            // The selected combo text is used as the dictionary key; entries come from the
            // dictionary's own keys, so the combo and dictionary must stay in step.
            this.ThresholdGrid.ThresholdItems = this.thresholdItems[this.cboPredefinedThresholds.SelectedItem as string];

			// Retain the user wavelength list setting after threshold change.
            if ((this.selectedWaveLengths.Count > 0) && (this.ThresholdGrid.WavelengthCount > 0))
            {
                this.ThresholdGrid.WaveLengthSortedList.SelectedItems = this.selectedWaveLengths;
                // When none of the saved wavelengths remain selected in the new collection, the
                // grid's default wavelength is selected instead.
                if (this.ThresholdGrid.WaveLengthSortedList.SelectedItems.Count <= 0)
                {
                    this.ThresholdGrid.WaveLengthSortedList.SelectDefaultWavelength();
                }
            }

            // Raised after the grid has been reloaded, with the combo box as sender.
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(sender, e);
            }
        }
        
        private void ThresholdGridInExt_DefaultButtonClick(object sender, EventArgs e)
        {
            if (this.DefaultButtonClick != null)
            {
                this.DefaultButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Stores the edited collection under the selected preset so it is restored when the user
        /// switches away and back.
        /// </summary>
        private void thresholdGrid_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            string selectedThreshold = this.cboPredefinedThresholds.SelectedItem as string;
            if (this.thresholdItems.ContainsKey(selectedThreshold))
            {
                this.thresholdItems[selectedThreshold] = (sender as ThresholdGrid).ThresholdItems;
				// Force repaint after a change
                this.ThresholdGrid.Refresh();
            }

            if (this.ThresholdItemChanged != null)
            {
                this.ThresholdItemChanged(sender, e);
            }
        }

        private void thresholdGrid_ThresholdItemRemoved(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            string selectedThreshold = this.cboPredefinedThresholds.SelectedItem as string;
            if (this.thresholdItems.ContainsKey(selectedThreshold))
            {
                // Once the last item is removed, the grid is given its null collection and made
                // read-only.
                if ((sender as ThresholdGrid).ThresholdItems.Count == 0)
                {
                    this.ThresholdGrid.SetNullThresholdItemCollection();
                    this.ThresholdGrid.IsReadOnly = true;
                }

                // The grid's collection is written back even after the last item has been removed.
                this.thresholdItems[selectedThreshold] = (sender as ThresholdGrid).ThresholdItems;
            }

            if (this.ThresholdItemRemoved != null)
            {
                this.ThresholdItemRemoved(sender, e);
            }
        }

        /// <summary>
        /// Same write-back as for changes, so an added item stays in the selected preset.
        /// </summary>
        private void thresholdGrid_ThresholdItemAdded(object sender, ThresholdItemAddedDeletedEventArgs e)
        {
            string selectedThreshold = this.cboPredefinedThresholds.SelectedItem as string;
            if (this.thresholdItems.ContainsKey(selectedThreshold))
            {
                this.thresholdItems[selectedThreshold] = (sender as ThresholdGrid).ThresholdItems;
            }
            if (this.ThresholdItemAdded != null)
            {
                this.ThresholdItemAdded(sender, e);
            }
        }

        /// <summary>
        /// Raised again unchanged, with the grid as sender.
        /// </summary>
        private void thresholdGrid_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
        {
            if (this.WavelengthChanged != null)
            {
                this.WavelengthChanged(sender, e);
            }
        }
        #endregion

        #region Implementation of IEditFeatures

        /// <summary>
        /// Implements delete.
        /// </summary>
        public void Delete()
        {
            // Delete, Copy, Cut and Paste all act on the inner grid whatever control has focus.
            this.ThresholdGrid.Delete();
        }
        /// <summary>
        /// Implements back.
        /// </summary>
        public void Back()
        {
            // Unlike the other commands, Back acts only when the grid is this control's active
            // control; otherwise nothing happens.
            ThresholdGrid tGrid = this.ActiveControl as ThresholdGrid;
            tGrid?.Back();
        }
        /// <summary>
        /// Implements copy.
        /// </summary>
        public void Copy()
        {
            this.ThresholdGrid.Copy();
        }
        /// <summary>
        /// Implements cut.
        /// </summary>
        public void Cut()
        {
            this.ThresholdGrid.Cut();
        }
        /// <summary>
        /// Implements paste.
        /// </summary>
        public void Paste()
        {
            this.ThresholdGrid.Paste();
        }
        /// <summary>
        /// Gets edit feature type. Threshold.
        /// </summary>
        public EditableFeatureType EditableType
        {
            // Reports the grid's feature type, so callers treat this control as the grid.
            get
            {
                return this.ThresholdGrid.EditableType;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when it exists, then lets the base class dispose the
            // child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the initial two-row layout with a fixed 30-pixel header row, creates the grid
        /// hidden and read-only with no items, and wires the grid and combo events to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            ThresholdItemCollection thresholdItemCollection1 = new ThresholdItemCollection();
            this.tLPanelMain = new TableLayoutPanel();
            this.ThresholdGrid = new ThresholdGrid();
            this.tLPanelLblCbo = new TableLayoutPanel();
            this.cboPredefinedThresholds = new ComboBox();
            this.lblPredefinedThreshold = new Label();
            this.tLPanelMain.SuspendLayout();
            this.tLPanelLblCbo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tLPanelMain
            // 
            this.tLPanelMain.ColumnCount = 1;
            this.tLPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tLPanelMain.Controls.Add(this.ThresholdGrid, 0, 1);
            this.tLPanelMain.Controls.Add(this.tLPanelLblCbo, 0, 0);
            this.tLPanelMain.Dock = DockStyle.Fill;
            this.tLPanelMain.Location = new Point(0, 0);
            this.tLPanelMain.Name = "tLPanelMain";
            this.tLPanelMain.RowCount = 2;
            this.tLPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tLPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tLPanelMain.Size = new Size(299, 139);
            this.tLPanelMain.TabIndex = 12;
            // 
            // ThresholdGrid
            // 
            this.ThresholdGrid.AllowEdit = true;
            this.ThresholdGrid.DefaultWavelengthThresholdCollection = thresholdItemCollection1;
            this.ThresholdGrid.Dock = DockStyle.Fill;
            this.ThresholdGrid.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.ThresholdGrid.EnableAddButton = true;
            this.ThresholdGrid.EnableRemoveButton = true;
            this.ThresholdGrid.Font = new Font("Tahoma", 8.25F);
            this.ThresholdGrid.IsReadOnly = true;
            this.ThresholdGrid.Location = new Point(3, 34);
            this.ThresholdGrid.Margin = new Padding(3, 4, 3, 4);
            this.ThresholdGrid.MaximumWavelength = 0D;
            this.ThresholdGrid.MinimumSize = new Size(220, 50);
            this.ThresholdGrid.MinimumWavelength = 0D;
            this.ThresholdGrid.Name = "ThresholdGrid";
            this.ThresholdGrid.OutOfRangeMessage = "Out of Range";
            this.ThresholdGrid.ShowAddButton = false;
            this.ThresholdGrid.ShouldShowDefaultSettingButton = false;
            this.ThresholdGrid.ShowRemoveButton = false;
            this.ThresholdGrid.ShowSortedList = true;
            this.ThresholdGrid.ShowWarningColumn = false;
            this.ThresholdGrid.Size = new Size(293, 101);
            this.ThresholdGrid.SortedListWidth = 73;
            this.ThresholdGrid.TabIndex = 1;
            this.ThresholdGrid.ThresholdGridGroupBoxTitle = "Threshold for     ";
            this.ThresholdGrid.ThresholdItems = null;
            this.ThresholdGrid.ThresholdTitle = Resources.Description;
            this.ThresholdGrid.Visible = false;
            this.ThresholdGrid.WavelengthUnit = "";
            this.ThresholdGrid.ThresholdItemChanged += new ThresholdItemChangedEventHandler(this.thresholdGrid_ThresholdItemChanged);
            this.ThresholdGrid.ThresholdItemAdded += new ThresholdItemAddedDeletedEventHandler(this.thresholdGrid_ThresholdItemAdded);
            this.ThresholdGrid.ThresholdItemRemoved += new ThresholdItemAddedDeletedEventHandler(this.thresholdGrid_ThresholdItemRemoved);
            this.ThresholdGrid.WavelengthChanged += new WavelengthChangedEventHandler(this.thresholdGrid_WavelengthChanged);
            this.ThresholdGrid.DefaultButtonClick += new EventHandler(this.ThresholdGridInExt_DefaultButtonClick);
            // 
            // tLPanelLblCbo
            // 
            this.tLPanelLblCbo.ColumnCount = 2;
            this.tLPanelLblCbo.ColumnStyles.Add(new ColumnStyle());
            this.tLPanelLblCbo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tLPanelLblCbo.Controls.Add(this.cboPredefinedThresholds, 0, 0);
            this.tLPanelLblCbo.Controls.Add(this.lblPredefinedThreshold, 0, 0);
            this.tLPanelLblCbo.Dock = DockStyle.Fill;
            this.tLPanelLblCbo.Location = new Point(3, 3);
            this.tLPanelLblCbo.Name = "tLPanelLblCbo";
            this.tLPanelLblCbo.RowCount = 1;
            this.tLPanelLblCbo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tLPanelLblCbo.Size = new Size(293, 24);
            this.tLPanelLblCbo.TabIndex = 0;
            // 
            // cboPredefinedThresholds
            // 
            this.cboPredefinedThresholds.Dock = DockStyle.Left;
            this.cboPredefinedThresholds.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboPredefinedThresholds.FormattingEnabled = true;
            this.cboPredefinedThresholds.Location = new Point(3, 3);
            this.cboPredefinedThresholds.Name = "cboPredefinedThreasholds";
            this.cboPredefinedThresholds.Size = new Size(158, 21);
            this.cboPredefinedThresholds.TabIndex = 16;
            this.cboPredefinedThresholds.SelectedIndexChanged += new EventHandler(this.cboPredefinedThresholds_SelectedIndexChanged);
            // 
            // lblPredefinedThreshold
            // 
            this.lblPredefinedThreshold.AutoSize = true;
            this.lblPredefinedThreshold.Dock = DockStyle.Left;
            this.lblPredefinedThreshold.Font = new Font("Tahoma", 8.25F);
            this.lblPredefinedThreshold.Location = new Point(165, 0);
            this.lblPredefinedThreshold.Margin = new Padding(1, 0, 3, 0);
            this.lblPredefinedThreshold.Name = "lblPredefinedThreshold";
            this.lblPredefinedThreshold.Size = new Size(116, 24);
            this.lblPredefinedThreshold.TabIndex = 14;
            this.lblPredefinedThreshold.Text = "Predefined thresholds:";
            this.lblPredefinedThreshold.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ThresholdGridExtended
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tLPanelMain);
            this.Name = "ThresholdGridExtended";
            this.Size = new Size(299, 139);
            this.tLPanelMain.ResumeLayout(false);
            this.tLPanelLblCbo.ResumeLayout(false);
            this.tLPanelLblCbo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
