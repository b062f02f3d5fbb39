using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Renderers;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Resources;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public partial class PreferencesFileNameView : Page, IMvpViewPreferencesFileName
    {
        //  file name preferences presenter
        private IMvpPresenterPreferencesFileName presenter;
       
        public PreferencesFileNameView()
        {
            //  GUI controls are initialized here
            InitializeComponent();

            //  set controls text
            setControlText();

            //  setting up the event for the control
            dgridFileNameComponents.CellClick += new DataGridViewCellEventHandler(dgridFileNameComponents_CellClick);
            dgridFileNameComponents.MouseClick += new MouseEventHandler(dgridFileNameComponents_MouseClick);
            dgridFileNameComponents.GotFocus += new EventHandler(dgridFileNameComponents_GotFocus);
            dgridFileNameComponents.Leave += new EventHandler(dgridFileNameComponents_Leave);
            dgridFileNameComponents.CellEnter += new DataGridViewCellEventHandler(dgridFileNameComponents_CellEnter);
            //  Mono's grid makes the bound columns only once it is on a form: format them when they are made
            dgridFileNameComponents.DataBindingComplete += delegate { if (dgridFileNameComponents.DataSource != null) formatColumns(); };
            xbtnDefault.Click += new EventHandler(xbtnDefault_Click);
            xbtnUp.Click += new EventHandler(xbtnUpDown_Click);
            xbtnDown.Click += new EventHandler(xbtnUpDown_Click);
        }

        #region IMvpViewPreferencesFileName Members

        /// <summary>
        /// gets or sets the proper presenter for this view
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            get
            {
                return presenter;
            }
            set
            {
                // A presenter that is not an IMvpPresenterPreferencesFileName sets this field to
                // null, and the getter then returns null.
                presenter = value as IMvpPresenterPreferencesFileName;
            }
        }

        /// <summary>
        /// gets the control of the view
        /// </summary>
        public Control Control
        {
            get
            {
                return this;
            }
        }

        #endregion

        /// <summary>
        /// formats the file preferences grid columns
        /// </summary>
        private void formatColumns()
        { 
            //  get the table thats being used
            DataTable sourceTable;
            // This assumes the grid is bound to a DataView, as set in SetFileNameComponentTable;
            // any other source fails this cast.
            sourceTable = ((DataView)dgridFileNameComponents.DataSource).Table;

            //  set the column format and text
            foreach (DataGridViewColumn c in dgridFileNameComponents.Columns)
            {
                //  set the default configurations
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.HeaderText = getHeaderText(sourceTable, c);
                // All columns are hidden by default; only the image column and the Name column are
                // shown, at 20 and 174 pixels.
                c.Visible = false;
                c.Resizable = DataGridViewTriState.False;

                //  set the individual column configurations
                switch (c.Name)
                {
                    case "ImageColumn":
                        c.Visible = true;
                        c.HeaderText = string.Empty;
                        c.Width = 20;
                        break;
                    case "Name":
                        c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        c.Visible = true;
                        c.Width = 174;
                        break;
                }
            }
        }
        
        /// <summary>
        /// gets the header text of the columns
        /// </summary>
        /// <param name="sourceTable"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private static string getHeaderText(DataTable sourceTable, DataGridViewColumn column)
        {
            //  return the caption values for the column header
            //  base column name on the column label in the DB
            return sourceTable.Columns[column.Name].Caption;
        }

        /// <summary>
        /// called to enable or disable the component of the index passed in
        /// </summary>
        /// <param name="rowIndex"></param>
        private void EnableDisableComponent(int rowIndex)
        {
            DataRowView rowView;
            
            //  getting the row view
            rowView = (DataRowView)dgridFileNameComponents.Rows[rowIndex].DataBoundItem;

            //  toggle the boolean value
            rowView["BoolColumn"] = !(Boolean)rowView["BoolColumn"];            
            
            //  accept the changes made to the table
            DataTable sourceTable;
            sourceTable = ((DataView)dgridFileNameComponents.DataSource).Table;
            sourceTable.AcceptChanges();
        }

        /// <summary>
        /// enable or disables the up or down button
        /// </summary>
        /// <param name="button"></param>
        /// <param name="enable"></param>
        private static void enableDisableButton(XButton button, bool enable)
        {
            button.Enabled = enable;
        }

        /// <summary>
        /// enables or disables the up and down
        /// </summary>
        private void enabledisableUpDownButtons()
        {
            //  check if there is a selection in the grid
            if (dgridFileNameComponents.CurrentRow != null && dgridFileNameComponents.CurrentRow.Index != -1)
            {
                //  get the current selection index
                int selectionIndex;
                // CurrentRow can be null when the grid is empty; the check above skips the update,
                // leaving both buttons as they were.
                selectionIndex = dgridFileNameComponents.CurrentRow.Index; 
                
                //  enable the buttons to avoid exceptions
                enableDisableButton(xbtnUp, true);
                enableDisableButton(xbtnDown, true);
                
                //  selection index is for the first row
                if (selectionIndex == 0)
                {
                    //  disable the up button                     
                    enableDisableButton(xbtnUp, false);
                }
                else if (selectionIndex == dgridFileNameComponents.RowCount - 1)
                {
                    //  disable the down button                      
                    if (this.ActiveControl == xbtnDown)
                    {
                        //set focus to up arrow to avoid highlight issue on last/first row
                        xbtnUp.Focus();
                    }
                    // The focus moves off the down button before it is disabled, because disabling
                    // the control that has focus would leave the highlight on a dead button. With
                    // a single row, index 0 takes the first branch, so only the up button is
                    // disabled.
                    enableDisableButton(xbtnDown, false);
                }
            }
        }

        /// <summary>
        /// sets the text of the control label, groupbox etc
        /// </summary>
        private void setControlText()
        {
            //  buttons
            xbtnDefault.Text = Properties.Resources.BTN_RESTORE_DEFAULT;
            gbxFileNamePreview.Text = Properties.Resources.SC_GROUPBOX_FILE_NAME_PREVIEW;

        }
         
        #region IMvpViewPreferencesFileName Members

        /// <summary>
        /// sets the file name component data table
        /// </summary>
        /// <param name="fileNameComponentTable"></param>
        public void SetFileNameComponentTable(VariableDataElement<DataTable> fileNameComponentTable)
        {
            //  clear the binding source and load the data
            dgridFileNameComponents.DataSource = null;
            // The grid is cleared before rebinding, so a DataTable that is already shown is still
            // reloaded. Value must be non-null.
            dgridFileNameComponents.DataSource = fileNameComponentTable.Value.DefaultView;
            
            //  format the grid columns
            formatColumns();

            //  customize the grid aesthetics
            dgridFileNameComponents.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgridFileNameComponents.RowTemplate.MinimumHeight = 22;
            dgridFileNameComponents.RowsDefaultCellStyle = new DataGridViewCellStyle();
            dgridFileNameComponents.AllowUserToAddRows = false;
            dgridFileNameComponents.AllowUserToDeleteRows = false;
            dgridFileNameComponents.AllowUserToOrderColumns = false;
            dgridFileNameComponents.AllowUserToResizeRows = false;            
            dgridFileNameComponents.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
            //  setup the selection attributes for grid            
            dgridFileNameComponents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgridFileNameComponents.MultiSelect = false;
            dgridFileNameComponents.ReadOnly = true;
            //  set the selection back color since highlited selection doesnt really work in gridview                 
            dgridFileNameComponents.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_DISABLE_COLOR;
        }

        /// <summary>
        /// sets the file name preview
        /// </summary>
        /// <param name="fileName"></param>
        public void SetFileNamePreview(string fileName)
        {
            //  changing & automatically underlines the next character string 
            //  to avoid weird issue, need to append one more & at the
            //  end to display correct file name with & in it
            xlblFileNamePreview.Text = fileName.Replace("&", "&&");
        }

        #endregion        

        #region Page Members

        /// <summary>
        /// clean up when view is destroyed
        /// </summary>
        public override void DestroyView()
        {
            //  detach the view from the presenter
            MvpPresenter.ViewUnloaded();
            
            //  call the base class method...
            base.DestroyView();
        }

        public override void ShowView(IViewInfo displayInfo)
        {           
            // The presenter is checked for null because it is set only by the MvpPresenter setter,
            // and a presenter of the wrong type leaves it null.
            if (presenter != null)
            {
                presenter.Refresh();
            }

            //  call the base class method...
            base.ShowView(displayInfo);
        }

        #endregion

        /// <summary>
        /// Enables or Disables the apply button
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetEnableStateOfApply(bool isEnable)
        {
            try
            {
                //  Sets apply button enable state on the parent preferences dialog
                if (isEnable)
                {
                    // Only enabling is passed on; false never disables the Apply button. If the
                    // parent is not a PreferencesDialogView, the null reference is swallowed by
                    // the empty catch.
                    if (this.ParentForm != null)
                        (this.ParentForm as PreferencesDialogView).SetApplyButton(isEnable);
                }
            }
            catch { }
        }

        /// <summary>
        /// event that is invoked when default factory settings button is clicked.
        /// If invoked, it process the rules for restoring the default of file name preferences
        /// by passing the request to the presenter class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xbtnDefault_Click(object sender, EventArgs e)
        {
            //  request to restore the default
            presenter.RestoreDefaults();
        }

        /// <summary>
        /// event that is invoked when the up or down button is clicked
        /// these are used to reorder the filename components
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xbtnUpDown_Click(object sender, EventArgs e)
        {
            //  get the up/down button
            XButton arrowButton;
            arrowButton = (XButton)sender;

            // Only a selected row can be moved. MultiSelect is off, so SelectedRows[0] is the only
            // selection.
            if (dgridFileNameComponents.SelectedRows.Count != 0)
            {
                //  collect the variables
                DataTable sourceTable;
                sourceTable = ((DataView)dgridFileNameComponents.DataSource).Table;

                //  get the selected row
                DataGridViewRow selectedRow;
                selectedRow = dgridFileNameComponents.SelectedRows[0];

                //  get the current row and the data
                DataRowView focusRowView;
                DataRow focusRow;
                //  get the selected row view
                focusRowView = (DataRowView)selectedRow.DataBoundItem;
                //  get the selected row
                focusRow = focusRowView.Row;

                //  get the current order value
                int currentOrderValue;
                // The cast assumes the order column is a non-null int; any other type or DBNull
                // throws here.
                currentOrderValue = (int)focusRow["FileNameComponentColumnOrder"];

                //  set the order value to go for
                int orderValue;
                orderValue = 0;
                                
                //  true = up ;     false = down
                if (arrowButton == xbtnUp)
                {
                    orderValue = -1;
                }
                else
                {
                    orderValue = 1;
                }

                //  find the datarow to swap
                DataRow swapRow = null;                
                foreach (DataRow row in sourceTable.Rows)
                {
                    // Rows are matched by their order value, not by grid position, so this relies
                    // on the order column holding consecutive values. If no row has the target
                    // value (first row going up, last going down), swapRow stays null and nothing
                    // changes.
                    if ((int)row["FileNameComponentColumnOrder"] == currentOrderValue + orderValue)
                    {                        
                        swapRow = row;
                        break;
                    }
                }

                //  if the swap row is present, swap the order column
                if (swapRow != null)
                {
                    //  temporarily turn off index chagned event, so it won't be fired when swapping columns
                    dgridFileNameComponents.CellEnter -= new DataGridViewCellEventHandler(dgridFileNameComponents_CellEnter);
                    // Park the focus row on -1 first so two rows never hold the same order value
                    // at once; -1 is outside the range the search at 516 can match. Example:
                    // moving order 2 up sets focus to -1, the row at 1 to 2, then focus to 1.
                    focusRow["FileNameComponentColumnOrder"] = -1;
                    swapRow["FileNameComponentColumnOrder"] = currentOrderValue;
                    focusRow["FileNameComponentColumnOrder"] = currentOrderValue + orderValue;                                        
                    dgridFileNameComponents.CellEnter += new DataGridViewCellEventHandler(dgridFileNameComponents_CellEnter);
                }

                //  enables or disables the up and down buttons
                enabledisableUpDownButtons();
            }
        }

        /// <summary>
        /// event that is invoked when a cell is selected inside the grid.      
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgridFileNameComponents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //  make sure row index is not -1 and column is imagecolumn
            if (e.RowIndex != -1 && dgridFileNameComponents.Columns[e.ColumnIndex].Name == "ImageColumn")
            {                
                //  toggle whether the file name component is selected or not
                EnableDisableComponent(e.RowIndex);                
            }
        }

        /// <summary>
        /// event that is invoked when clicked on the file preference grid,
        /// which causes the dirty flag to be set to true.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgridFileNameComponents_MouseClick(object sender, MouseEventArgs e)
        {
            // isDirty is set only when the grid is already the active control at the time of the
            // click.
            if (this.ActiveControl == dgridFileNameComponents)
            {
                //  set the dirty flag to true if focus comes from mouse
                this.isDirty = true;
            }
        }

        /// <summary>
        /// event that is invoked when focus comes to the grid,
        /// set the selection backcolor of the grid to enabled and dirty flag to true.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgridFileNameComponents_GotFocus(object sender, EventArgs e)
        {
            //  set the dirty flag to true if focus comes from tab and mouse
            this.isDirty = true;

            //  change the background color since highlighted isnt available yet
            //  it is oka since only one control is being shown for this page unlike dialog box
            dgridFileNameComponents.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_ENABLE_COLOR;
        }
        
        /// <summary>
        /// event that is invoked when focus moves to a different cell from inside the grid.
        /// This updates the enabled state of the up and down buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgridFileNameComponents_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            //  enables or disables the up and down buttons            
            enabledisableUpDownButtons();
        }

        /// <summary>
        /// event that is invoked when focus goes out of the grid. This method
        /// changes the selection backcolor of the grid to default.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgridFileNameComponents_Leave(object sender, EventArgs e)
        {
            //  change the background color since highlighted isnt available yet
            //  it is oka since only one control is being shown for this page unlike dialog box
            dgridFileNameComponents.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_DISABLE_COLOR;            
        }

        #region Page Member
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);
            // The zone shares the dialog's activation manager so that keypad navigation can move
            // between this page and the rest of the dialog.
            navigableZone.ZonePriority = 1;
            navigableZone.ZoneActivationManager = PreferencesDialogView.PreferenceDialogWorkspaceRoot.ZoneActivationManager;
        }
        #endregion

        /// <summary>
        /// Processes a dialog key (Page/Tab/Arrow commands).  This method
        /// is called during message preprocessing to handle dialog-styled
        /// commands.
        /// </summary>
        /// <param name="keyData">[Keys] Value indicating which key was pressed, along with any modifier keys.</param>
        /// <returns>
        ///     <para>True if the key was processed by the control, false otherwise.</para>
        /// </returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {                   
            //  pressing escape exits the dialog
            if (keyData == Keys.Escape)
            {
                // The first Escape after the grid is entered by mouse, Tab or Enter only clears
                // isDirty and is consumed. Only a second Escape closes the dialog.
                if (isDirty)
                {
                    //  revert the keypad position back to when the grid or control is entered.
                    //  work around so sending esc through keyboard wont block keypad from 
                    //  preferences dialog.                    
                    isDirty = false;
                    return true;
                }
                else
                {
                    // ParentForm is assumed to be non-null here; the page is expected to be hosted
                    // in the preferences dialog.
                    this.ParentForm.Close();
                }
            }
            else if (keyData == Keys.Enter)
            {
                if (this.ActiveControl == dgridFileNameComponents)
                {
                    //  set the dirty flag to true if focus comes from keypad
                    this.isDirty = true;
                }
            }

            //  serve the base class method first            
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //  check for the event from the grid only
            if (this.ActiveControl == dgridFileNameComponents)
            {                
                if (keyData == Keys.Enter)
                {
                    //  toggle whether the file name component is selected or not
                    EnableDisableComponent(dgridFileNameComponents.CurrentCell.RowIndex);
                    return true;
                }
                else if (keyData == Keys.Tab)
                {
                    //  if not at the end of the row, move the cell to the next row (increment) for TAB
                    if (dgridFileNameComponents.CurrentCell.RowIndex != dgridFileNameComponents.RowCount - 1)
                        dgridFileNameComponents.CurrentCell = dgridFileNameComponents[0, dgridFileNameComponents.CurrentCell.RowIndex + 1];
                    return true;
                }
                else if (keyData == (Keys.Shift | Keys.LButton | Keys.Back))
                {
                    //  if not at the first row, move the cell to the previous row (decrement) for SHIFT+TAB
                    if (dgridFileNameComponents.CurrentCell.RowIndex != 0)
                        dgridFileNameComponents.CurrentCell = dgridFileNameComponents[0, dgridFileNameComponents.CurrentCell.RowIndex - 1];
                    return true;
                }                
            }

            //  base implementation should always be last since it is used in the filter
            return base.ProcessCmdKey(ref msg, keyData);
        }

        
    }
}
