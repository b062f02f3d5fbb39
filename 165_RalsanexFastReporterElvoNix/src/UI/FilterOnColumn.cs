using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// This User Control is for Checked List Box Control on Right hand side of  Screen(that have a buttons on upper side)
    /// </summary>
    internal class FilterOnColumn : UserControl
    {
        /// <summary>
        /// This is the Tag value that marks pbSearch as the clear-search button instead of the
        /// search icon.
        /// </summary>
        const string STR_REMOVE_FILTER = "RemoveFilter";

        private System.ComponentModel.IContainer components = null;
        private Panel pnlListView;
        private Panel pnlContols;
        private Button btnOK;
        private Button btnCancel;
        private CheckedListBox chkListFilter;
        private Button btnZtoASort;
        private Button btnAtoZSort;
        private TextBox txtSearch;
        private PictureBox pbSearch;
        private Panel pnlList;
        private Panel pnlSearch;
        private Label lblColumnName;

        /// <summary>
        /// contructor
        /// </summary>
        public FilterOnColumn()
        {
            InitializeComponent();
            setbtnAtoZSortTooltip.SetToolTip(btnAtoZSort, Properties.Resources.SortAToZButtonToolTip);
            setbtnZtoASortTooltip.SetToolTip(btnZtoASort, Properties.Resources.SortZToAButtonToolTip);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these tooltips already exist when
        /// SetToolTip is called.
        /// </summary>
        private readonly ToolTip setbtnAtoZSortTooltip = new ToolTip();
        private readonly ToolTip setbtnZtoASortTooltip = new ToolTip(); // to introduce the Tool Tip

        /// <summary>
        /// List of Filter selected Items
        /// </summary>
        public List<string> FilterSelectedItemsList
        {
            set;
            get;
        }

        /// <summary>
        /// List of filter all items
        /// </summary>
        public List<string> FilterAllItemsList { set; get; }

        /// <summary>
        /// to check  whether data has been changed or not
        /// </summary>
        public bool CanProcess { set; get; }

        /// <summary>
        /// This holds the search text passed to SetFilterTextString.
        /// </summary>
        string originalFilterString = string.Empty;

        /// <summary>
        /// button Cancel Click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back to FilterSelectedItemsList here, so the caller's list keeps
            // the last choice confirmed with OK.
            CanProcess = false;
            Visible = false;
        }

        public bool IsFilterModified { get; private set; }

        /// <summary>
        /// Ok button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CanProcess = true;
            // This must read the check boxes before the search box is cleared below.
            FillUpdatedFilterList();
            // Changes that differ only in leading or trailing spaces do not count. Check-box
            // changes never set this flag.
            if (originalFilterString.Trim() != txtSearch.Text.Trim())
            {
                IsFilterModified = true;
            }
            FileNameFilterString = txtSearch.Text;
            // The TextBox stores null as an empty string, so the Trim calls that follow still
            // work. SetAccordingToSearch then re-enables the list and restores the search icon.
            txtSearch.Text = null;
            chkListFilter.Enabled = true;
            SetAccordingToSearch();
            // The panel is hidden before ApplyFilter is raised, so handlers see it closed.
            Visible = false;
            if (ApplyFilter != null)
            {
                ApplyFilter(this, e);
            }
        }

        /// <summary>
        /// function to  Fill Updated Filter List
        /// </summary>
        private void FillUpdatedFilterList()
        {
            if (FilterSelectedItemsList == null)
            {
                FilterSelectedItemsList = new List<string>();
            }
            FilterSelectedItemsList.Clear();
            for (int nCount = 0; nCount < chkListFilter.CheckedItems.Count; nCount++)
            {
                if (!chkListFilter.CheckedItems[nCount].ToString().Equals(Properties.Resources.SelectAll))
                {
                    FilterSelectedItemsList.Add(chkListFilter.CheckedItems[nCount].ToString());
                }
            }
        }

        /// <summary>
        /// add Filter List items
        /// </summary>
        /// <param name="objFilterListData"></param>
        public void AddFilterListItems(List<string> objFilterListData)
        {
            // This keeps the caller's list object rather than a copy, so the Clear and Add calls
            // in FillUpdatedFilterList change the caller's list when OK is pressed.
            FilterSelectedItemsList = objFilterListData;
            chkListFilter.Items.Clear();

            // Item 0 is always the Select All entry, so every loop over the values starts at index
            // 1.
            chkListFilter.Items.Add(Properties.Resources.SelectAll);

            // FilterAllItemsList must be set before this call, or only the Select All entry is
            // listed.
            if (FilterAllItemsList != null && FilterAllItemsList.Count > 0)
            {
                foreach (string item in FilterAllItemsList)
                {
                    chkListFilter.Items.Add(item);
                }
            }

            if (FilterSelectedItemsList != null && FilterSelectedItemsList.Count > 0)
            {
                for (int nCount = 0; nCount < chkListFilter.Items.Count; nCount++)
                {
                    if (FilterSelectedItemsList.Contains(chkListFilter.Items[nCount].ToString()))
                    {
                        chkListFilter.SetItemChecked(nCount, true);
                    }
                }
            }
            else
            {
                for (int nCount = 0; nCount < chkListFilter.Items.Count; nCount++)
                {
                    chkListFilter.SetItemChecked(nCount, true);
                }
            }

            // This derives the Select All state from the values. For example, 2 of 3 values
            // checked gives Indeterminate.
            SetCheckStateForSelectAll();
        }

        /// <summary>
        /// handles list view record click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkListFilter_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// this set of code runs when user select Select All option
        /// </summary>
        /// <param name="strItemValue"></param>
        private void SetAccordingToSelectAll(string strItemValue)
        {
            if (strItemValue.Equals(Properties.Resources.SelectAll))
            {
                if (chkListFilter.Items.Count > 0 && chkListFilter.GetItemChecked(0))
                {
                    for (int nCount = 1; nCount < chkListFilter.Items.Count; nCount++)
                    {
                        chkListFilter.SetItemCheckState(nCount, CheckState.Checked);
                    }
                }
                else
                {
                    for (int nCount = 1; nCount < chkListFilter.Items.Count; nCount++)
                    {
                        chkListFilter.SetItemCheckState(nCount, CheckState.Unchecked);
                    }
                }
            }
        }

        /// <summary>
        /// this method runs when all item is checked or uncheck
        /// or click on select all option
        /// </summary>
        private void SetCheckStateForSelectAll()
        {
            // With only the Select All entry listed, the loop does not run, both flags stay true,
            // and the all-checked branch wins.
            bool isAllItemsChecked = true;
            bool isAllItemsUnchecked = true;
            if (chkListFilter.Items.Count > 0)
            {
                for (int nCount = 1; nCount < chkListFilter.Items.Count; nCount++)
                {
                    if (!chkListFilter.GetItemChecked(nCount))
                    {
                        isAllItemsChecked = false;
                    }
                    else if (chkListFilter.GetItemChecked(nCount))
                    {
                        isAllItemsUnchecked = false;
                    }
                }

                if (isAllItemsChecked)
                {
                    chkListFilter.SetItemCheckState(0, CheckState.Checked);
                    btnOK.Enabled = true;
                }
                else if (isAllItemsUnchecked)
                {
                    chkListFilter.SetItemCheckState(0, CheckState.Unchecked);
                    // With no value checked, OK stays usable only if the search text can act as
                    // the filter.
                    if (string.IsNullOrEmpty(txtSearch.Text.Trim()))
                    {
                        btnOK.Enabled = false;
                    }
                    else
                    {
                        btnOK.Enabled = true;
                    }
                }
                else
                {
                    chkListFilter.SetItemCheckState(0, CheckState.Indeterminate);
                    btnOK.Enabled = true;
                }
            }
        }

        /// <summary>
        /// set the column name for the list view
        /// </summary>
        public string FilterColumn
        {
            set { lblColumnName.Text = value; }
        }

        /// <summary>
        /// handles list view index change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkListFilter_SelectedIndexChanged(object sender, EventArgs e) // event method for List View items check 
        {
            if (chkListFilter.SelectedItem != null)
            {
                // This first pushes a Select All click down to the values, then recomputes Select
                // All from them. Swapping the two steps would overwrite the click.
                SetAccordingToSelectAll(chkListFilter.SelectedItem.ToString());
                SetCheckStateForSelectAll();
            }
        }

        /// <summary>
        /// handles list view double click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkListFilter_DoubleClick(object sender, EventArgs e)
        {
            if (chkListFilter.SelectedItem != null)
            {
                // This runs the same two steps as a selection change.
                SetAccordingToSelectAll(chkListFilter.SelectedItem.ToString());
                SetCheckStateForSelectAll();
            }
        }

        /// <summary>
        /// handles list view  sort Z to A button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZtoASort_Click(object sender, EventArgs e) // we get here Z-to-A event methods link for button click
        {
            // The panel closes without saving the check boxes, and the grid does the sorting.
            Visible = false;
            if (SortZtoA != null)
            {
                SortZtoA(this, e);
            }
        }

        /// <summary>
        /// handles list view Sort A to Z button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAtoZSort_Click(object sender, EventArgs e) // we get here A-to-Z event methods link for button click
        {
            // Same as Z to A: the panel hides first, and the check-box changes are not kept.
            Visible = false;
            if (SortAtoZ != null)
            {
                SortAtoZ(this, e);
            }
        }

        /// <summary>
        /// handles list view text box leave event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_Leave(object sender, EventArgs e) // Event method for txt box leave
        {
            ValidateForSearch();
        }

        /// <summary>
        /// enables or disables the sort buttons
        /// </summary>
        /// <param name="value"></param>
        public void EnableSort(bool value)
        {
            btnAtoZSort.Enabled = value;
            btnZtoASort.Enabled = value;
        }

        /// <summary>
        /// method to enable or disable search by name
        /// </summary>
        /// <param name="value"></param>
        public void HideSearchByName(bool value)// enables the "Search by Name" panel according to the input value
        {
            // True enables the search panel. False disables it and also blanks the column name
            // label.
            pnlSearch.Enabled = value;
            if (!value)
            {
                lblColumnName.Text = string.Empty;
            }

        }

        /// <summary>
        /// txt search key up event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)// Event for typing  text and letting text box know
        {
            // Key value 46 is Keys.Delete. It empties the whole box instead of one character.
            if (e.KeyValue == 46)
            {
                txtSearch.Text = string.Empty;
            }

            ValidateForSearch();
            SetAccordingToSearch();
        }

        /// <summary>
        ///  methos to validate the textbox whether it contains any value or not
        /// </summary>
        private void SetAccordingToSearch()
        {
            // Non-blank search text disables the check list, so the text takes over as the filter.
            // The Tag marks the icon as a clear button for pbSearch_Click.
            if (!string.IsNullOrEmpty(txtSearch.Text.Trim()) && txtSearch.Text.Length > 0)
            {
                chkListFilter.Enabled = false;
                pbSearch.Image = Properties.Resources.RemoveFilter;
                pbSearch.Tag = STR_REMOVE_FILTER;
            }
            else
            {
                chkListFilter.Enabled = true;
                pbSearch.Image = Properties.Resources.Search;
                pbSearch.Tag = string.Empty;
            }
        }

        /// <summary>
        /// method to validate OK button according to Checklistbox and textbox
        /// </summary>
        private void ValidateForSearch()
        {
            // OK is enabled when there is search text or at least one value (not Select All) is
            // checked.
            bool isTextBoxText = !string.IsNullOrEmpty(txtSearch.Text.Trim()) && txtSearch.Text.Length > 0;
            bool isOtherItemsSelected = false;

            if (chkListFilter.Items.Count > 0)
            {
                for (int nCount = 1; nCount < chkListFilter.Items.Count; nCount++)
                {
                    if (chkListFilter.GetItemChecked(nCount))
                    {
                        isOtherItemsSelected = true;
                        break;
                    }
                }
            }

            if (isTextBoxText || isOtherItemsSelected)
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }
        /// <summary>
        /// a search box is been provided to the user to type so that user don't need to search in the whole list.
        /// can type the search value in serach box and clear the search box automatically using 
        /// cross like search icon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbSearch_Click(object sender, EventArgs e) // This method handles the actions that takes place when clicked on search icon
        {
            // The click acts only while the icon is in its clear-filter state. Clearing it
            // re-enables the check list.
            if (pbSearch.Tag.ToString() == STR_REMOVE_FILTER)
            {
                chkListFilter.Enabled = true;
                pbSearch.Image = Properties.Resources.Search;
                pbSearch.Tag = string.Empty;
                txtSearch.Text = string.Empty;
                ValidateForSearch();
            }
        }

        /// <summary>
        /// sets the initial text of the search box
        /// </summary>
        /// <param name="strFilterString"></param>
        public void SetFilterTextString(string strFilterString)
        {
            IsFilterModified = false;
            // This is the baseline that OK compares against to set IsFilterModified. The flag is
            // reset for each new filter text.
            originalFilterString = strFilterString;
            txtSearch.Text = strFilterString;
            SetAccordingToSearch();
        }

        internal event EventHandler SortAtoZ;
        internal event EventHandler SortZtoA;
        internal event EventHandler RemoveAllFilter;
        internal event EventHandler ApplyFilter;
        /// <summary>
        /// This holds the search text confirmed with OK, and it is kept after the box is cleared.
        /// </summary>
        public string FileNameFilterString { get; set; } = string.Empty;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                setbtnAtoZSortTooltip.Dispose();
                setbtnZtoASortTooltip.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout, text and images come from the form's resources through ApplyResources. The
        /// order of the Controls.Add calls sets docking order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterOnColumn));
            this.pnlListView = new Panel();
            this.btnZtoASort = new Button();
            this.btnAtoZSort = new Button();
            this.chkListFilter = new CheckedListBox();
            this.pnlContols = new Panel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.txtSearch = new TextBox();
            this.pbSearch = new PictureBox();
            this.pnlList = new Panel();
            this.pnlSearch = new Panel();
            this.lblColumnName = new Label();
            this.pnlListView.SuspendLayout();
            this.pnlContols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).BeginInit();
            this.pnlList.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlListView
            // 
            resources.ApplyResources(this.pnlListView, "pnlListView");
            this.pnlListView.Controls.Add(this.btnZtoASort);
            this.pnlListView.Controls.Add(this.btnAtoZSort);
            this.pnlListView.Name = "pnlListView";
            // 
            // btnZtoASort
            // 
            resources.ApplyResources(this.btnZtoASort, "btnZtoASort");
            this.btnZtoASort.Name = "btnZtoASort";
            this.btnZtoASort.UseVisualStyleBackColor = true;
            this.btnZtoASort.Click += new EventHandler(this.btnZtoASort_Click);
            // 
            // btnAtoZSort
            // 
            resources.ApplyResources(this.btnAtoZSort, "btnAtoZSort");
            this.btnAtoZSort.Name = "btnAtoZSort";
            this.btnAtoZSort.UseVisualStyleBackColor = true;
            this.btnAtoZSort.Click += new EventHandler(this.btnAtoZSort_Click);
            // 
            // chkListFilter
            // 
            resources.ApplyResources(this.chkListFilter, "chkListFilter");
            this.chkListFilter.CheckOnClick = true;
            this.chkListFilter.FormattingEnabled = true;
            this.chkListFilter.Name = "chkListFilter";
            this.chkListFilter.Click += new EventHandler(this.chkListFilter_Click);
            this.chkListFilter.SelectedIndexChanged += new EventHandler(this.chkListFilter_SelectedIndexChanged);
            this.chkListFilter.DoubleClick += new EventHandler(this.chkListFilter_DoubleClick);
            // 
            // pnlContols
            // 
            resources.ApplyResources(this.pnlContols, "pnlContols");
            this.pnlContols.Controls.Add(this.btnCancel);
            this.pnlContols.Controls.Add(this.btnOK);
            this.pnlContols.Name = "pnlContols";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.KeyUp += new KeyEventHandler(this.txtSearch_KeyUp);
            this.txtSearch.Leave += new EventHandler(this.txtSearch_Leave);
            // 
            // pbSearch
            // 
            resources.ApplyResources(this.pbSearch, "pbSearch");
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.TabStop = false;
            this.pbSearch.Click += new EventHandler(this.pbSearch_Click);
            // 
            // pnlList
            // 
            resources.ApplyResources(this.pnlList, "pnlList");
            this.pnlList.Controls.Add(this.chkListFilter);
            this.pnlList.Name = "pnlList";
            // 
            // pnlSearch
            // 
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.Controls.Add(this.lblColumnName);
            this.pnlSearch.Controls.Add(this.pbSearch);
            this.pnlSearch.Controls.Add(this.txtSearch);
            this.pnlSearch.Name = "pnlSearch";
            // 
            // lblColumnName
            // 
            resources.ApplyResources(this.lblColumnName, "lblColumnName");
            this.lblColumnName.Name = "lblColumnName";
            // 
            // FilterOnColumn
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlContols);
            this.Controls.Add(this.pnlListView);
            this.Name = "FilterOnColumn";
            this.pnlListView.ResumeLayout(false);
            this.pnlContols.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSearch)).EndInit();
            this.pnlList.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
