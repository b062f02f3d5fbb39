/*
 * Shows a list of wavelengths in a read-only grid bound to a sorted DataView over a copy of a
 * WavelengthDataTable, optionally topped by an "All" row, and lets the user add entries through a
 * dialog and remove them through a button or the Delete key. Code that rebinds or reselects the
 * grid sets isInternalSelection first, so dgdList_SelectionChanged ignores those changes and
 * WavelengthChanged is raised directly instead. User selections go through that handler, which
 * keeps the All row in step with the other rows before raising the event. Adding and removing both
 * work on the copy returned by the DataSource getter, which drops the All row, and then rebind
 * that copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls.Properties;
using Properties_Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Common.UI.Controls;

public partial class SortedList : UserControl
{
    public string ThresholdWaveLengthUnit {  get; set; } = string.Empty;
    public SortedList()
    {
        InitializeComponent();
        FixedWavelengths = new List<double>();
        MaxAllowedSelection = 100;

        // Scales the 15-pixel designer row height to the screen DPI; at 144 dpi the factor is 1.5,
        // so 15 * 1.5 = 22.5 is truncated to 22.
        if (DpiSetter.CurrentDpi != 96)
        {
            double scaleFactor = (double)DpiSetter.CurrentDpi / 96.0;
            double scaledHeight = dgdList.RowTemplate.Height * scaleFactor;
            dgdList.RowTemplate.Height = (int)scaledHeight;
        }

        // Mono's grid draws no text in a row lower than its font and the cell padding, and its stand-in for the
        // designer's font is taller: the rows are made that high there.
        if (Type.GetType("Mono.Runtime") != null)
        {
            // Math.Max keeps a DPI-scaled height when it is already taller than the font-based
            // minimum.
            dgdList.RowTemplate.Height = Math.Max(dgdList.RowTemplate.Height, dgdList.DefaultCellStyle.Font.Height + 6);
        }

        AllowDeletingAllRows = true;
        AllowSingleModeMultiModeSelection = true;

        // DoubleBuffered is protected on DataGridView, so it can only be set through reflection on
        // this grid instance.
        typeof(DataGridView).InvokeMember(
        "DoubleBuffered", BindingFlags.NonPublic |
        BindingFlags.Instance | BindingFlags.SetProperty, null,
        dgdList, new object[] { true });
    }

    public int MaxAllowedSelection { get; set; }
    public string Title { get; set; }

    public WavelengthDataTable DataSource
    {
        get
        {
            // Copies the table behind the bound view, so callers can edit the result without
            // touching the grid; an empty table is returned when nothing is bound yet.
            var dataSource = (WavelengthDataTable)((dgdList.DataSource as DataView)?.Table as WavelengthDataTable)?.Copy();
            if (dataSource != null)
            {
                // The All row is inserted at index 0 of the underlying table, so Rows[0] is the
                // only place it can be, whatever the view's sort order.
                if (dataSource.Rows.Count > 0 && dataSource.Rows[0][ 1].ToString().Equals(Properties_Resources.All))
                {
                    dataSource.Rows.RemoveAt(0);
                }
            }
            else
            {
                dataSource = new WavelengthDataTable();
            }         
            return dataSource;
        }
        set
        {
            // A null value is ignored and the grid keeps its current content; the flag keeps the
            // selection events fired while rebinding from reaching the handler.
            if (value != null)
            {
                isInternalSelection = true;
                ManageGridContent(value);   
                isInternalSelection = false;
            }
        }
    }

    private bool showRemoveButton;
    private bool enableAddButton;
    private bool enableRemoveButton;
    private bool showAddButton;
    /// <summary>
    /// Set while code changes the grid's selection or binding, so dgdList_SelectionChanged skips
    /// those changes.
    /// </summary>
    private bool isInternalSelection;
    /// <summary>
    /// Whether the All row was selected after the last handled change; it lets the handler tell a
    /// fresh click on All from an All row that was already selected.
    /// </summary>
    private bool isAllSelectedPreviously;

    public bool EnableAddButton
    {
        get { return enableAddButton; }
        set
        {
            enableAddButton = value; btnAdd.Enabled = value;
        }
    }

    public bool EnableRemoveButton
    {
        get { return enableRemoveButton; }
        set { enableRemoveButton = value; btnRemove.Enabled=value; }
    }

    public bool ShowAddButton
    {
        get { return showAddButton; }
        set
        {
            showAddButton = value;
            btnAdd.Visible = value;
            // Collapses or restores the button row to match the new visibility.
            ManageFormHeight();
        }
    }

    public bool ShowRemoveButton
    {
        get { return showRemoveButton; }
        set { showRemoveButton = value;
              btnRemove.Visible = value;
              ManageFormHeight();
            }
    }

    public List<double> SelectedItems
    {
        get
        {
            // The All row is skipped because its column 0 holds NaN; the rest are sorted
            // ascending, so selected rows 1550 and 1310 give [1310, 1550].
            List<double> selectedLists = new List<double>();
            foreach (DataGridViewRow row in dgdList.SelectedRows)
            {
                if (!row.Cells[1].Value.Equals(Properties_Resources.All))
                {
                    selectedLists.Add((double)row.Cells[0].Value);
                }
            }
            if (selectedLists.Count > 1)
            {
                selectedLists.Sort();
            }
            return selectedLists;
        }

        set
        {
            dgdList.TabStop = false;
            isInternalSelection = true;
            // Only the counts are compared: the getter's table excludes the All row, so a list as
            // long as the table selects every row, All included.
            if (DisplayAllOption && value.Count == DataSource.Rows.Count)
            {
                SetSelectedRows(true);               
            }
            else
            {   
                dgdList.ClearSelection();
                foreach (DataGridViewRow row in dgdList.Rows)
                {
                    if (row.Cells[0].Value != null && value.Contains((double)row.Cells[0].Value))
                    {
                        row.Selected = true;
                    }
                }
                // When no row matched the given values, the default row is selected so the grid
                // never stays without a selection.
                if (dgdList.SelectedRows.Count == 0 && dgdList.Rows.Count > 0)
                {
                    SelectDefaultWavelength();
                }
            }
            // The event is raised here directly because the flag keeps the grid handler from doing
            // it.
            isAllSelectedPreviously = IsAllOptionSelected;
            OnSelectionChanged();
            dgdList.TabStop = true;
            isInternalSelection = false;
        }
    }

    public double MinimumWavelength { get; set; }
    public double MaximumWavelength { get; set; }
    public DataGridView SortedListDataGridView
    {
        get { return dgdList; }
    }

    public bool DisplayAllOption { get; set; }
    public bool IsAllOptionSelected
    {
        get
        {
            if (DisplayAllOption)
            {
                foreach (DataGridViewRow rows in dgdList.SelectedRows)
                {
                    if (rows.Cells[1].Value.Equals(Properties_Resources.All)) return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Binds a copy, so the caller's table never receives the All row; that row is added only when
    /// there are at least two wavelengths, with NaN as its number.
    /// </summary>
    private void ManageGridContent(WavelengthDataTable table)
    {
        DataTable tableCopy = table.Copy();

        if (DisplayAllOption && tableCopy.Rows.Count > 1)
       {
            DataRow allRow = tableCopy.NewRow();
            allRow[0] = double.NaN;
            allRow[1] = Properties_Resources.All;
            tableCopy.Rows.InsertAt(allRow, 0);
        }

        // Create a view and sort it
        DataView dataView = tableCopy.DefaultView;
        dataView.Sort = "List";

        dgdList.DataSource = dataView;
        // Column 0 carries the numeric wavelength used by the selection code and stays hidden;
        // column 1 is the shown text and fills the grid width.
        dgdList.Columns[0].Visible = false;
        dgdList.Columns[0].DefaultCellStyle.Format = "F2";
        dgdList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
    }

    private void ManageFormHeight()
    {
        if (!IsButtonsRequired())
        {
            tabLayoutPanel.RowStyles[1].Height = 0;
            
        }
        else
        {
            // The button row is 37 pixels at 96 dpi and grows with the DPI; at 120 dpi it becomes
            // 1.25 * 37 = 46.25.
            tabLayoutPanel.RowStyles[1].Height = ((float)DpiSetter.CurrentDpi / 96) * 37;
        }
    }

    private bool IsButtonsRequired()
    {
        if (!showAddButton && !showRemoveButton) return false;
        return true;
    }

    /// <summary>
    /// Collects the wavelengths of the selected rows other than All and picks a description, then
    /// raises WavelengthChanged; nothing is built when there are no subscribers.
    /// </summary>
    private void OnSelectionChanged()
    {
        if (WavelengthChanged != null)
        {
            List<double> changedWavelength = new List<double>();
            string wavelengthDescription = string.Empty;

            if (dgdList.Rows.Count > 0)
            {
                if (dgdList.SelectedRows.Count > 0)
                {
                    // With one selected row its own text is used, even when it is the All row;
                    // otherwise the text of the first non-All row met in SelectedRows is taken.
                    if (dgdList.SelectedRows.Count == 1)
                    {
                        wavelengthDescription = (string)dgdList.SelectedRows[0].Cells[1].Value;
                    }

                    foreach (DataGridViewRow row in dgdList.SelectedRows)
                    {
                        if (!row.Cells[1].Value.Equals(Properties_Resources.All))
                        {
                            changedWavelength.Add(Convert.ToDouble(row.Cells[0].Value));
                            if (wavelengthDescription == string.Empty)
                            {
                                wavelengthDescription = (string)row.Cells[1].Value;
                            }
                        }
                    }
                }
                else
                {
                    // An empty selection is replaced by the default one, but the event raised
                    // below still carries the empty list.
                    SelectDefaultWavelength();
                }
            }
            // SelectedRows lists rows in an order of its own, which this reverses; the list is not
            // sorted here, unlike SelectedItems.
            changedWavelength.Reverse();
            WavelengthChanged?.Invoke(this, new WavelengthChangedEventArgs(changedWavelength, wavelengthDescription));
        }
    }

    /// <summary>
    /// Selects every row when the All row is shown at the top, otherwise adds the first grid row to
    /// the selection.
    /// </summary>
    public void SelectDefaultWavelength()
    {
        if (dgdList.Rows.Count > 0)
        {
            if (dgdList.Rows[0].Cells[1].Value.Equals(Properties_Resources.All))
            {
                SetSelectedRows(true);
                return;
            }

            dgdList.Rows[0].Selected = true;
        }
    }

    private void SetSelectedRows(bool setRowSelection)
    {
        if (!setRowSelection)
        {
            dgdList.ClearSelection();
            return;
        }
        dgdList.SelectAll();
    }

    public bool AllowDeletingAllRows { get; set; }

    public bool AllowSingleModeMultiModeSelection { get; set; }

    private void InvertGridSelection()
    {
        foreach (DataGridViewRow row in dgdList.Rows)
        {
            row.Selected = !row.Selected;
        }
    }

    public List<double> FixedWavelengths { get; set; }
    public event WavelengthChangedEventHandler WavelengthChanged;
    public event WavelengthAddedEventHandler WavelengthAdded;
    public event WavelengthRemovedEventHandler WavelengthRemoved;
    /// <summary>
    /// Asks once for confirmation of the whole selection, then removes each item from a copy of the
    /// table, skipping fixed wavelengths and, when AllowDeletingAllRows is false, the one that
    /// would empty the list.
    /// </summary>
    private void RemoveSelectedWavelengths()
    {
        List<double> selectedItemsToRemove = SelectedItems;
        List<double> removedWavelengths = new List<double>();
        string answerToAll = string.Empty;
        WavelengthDataTable wavelengthData;

        wavelengthData = DataSource;

        if (selectedItemsToRemove.Count != 0)
        {
            selectedItemsToRemove.Sort();
            string wavelength = String.Empty;
            foreach (double selectedWavelength in selectedItemsToRemove)
            {
                // Builds a ';'-separated list such as "1310 nm;1550 nm;", whose trailing ';' is
                // trimmed for the message.
                wavelength = wavelength + selectedWavelength.ToString() + " " + ThresholdWaveLengthUnit + ";";
            }

            if (MessageBox.Show(string.Format(Properties_Resources.OtdrDelWavelength_Message, wavelength.TrimEnd(new[] { ';' })), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                foreach (double removedItem in selectedItemsToRemove)
                {
                    if (FixedWavelengths != null && FixedWavelengths.Contains(removedItem))
                    {
                        if (selectedItemsToRemove.Count == 1)
                        {
                            MessageBox.Show(string.Format(Properties_Resources.DeleteDefautWavelength_Message, removedItem.ToString() + " " + ThresholdWaveLengthUnit), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        else
                        {
                            // With several items selected, a dialog is shown for each fixed
                            // wavelength until the user picks OkToAll, after which the remaining
                            // fixed ones are skipped silently.
                            if (answerToAll != Properties_Resources.OkToAll)
                            {
                                MessageDialog messageBox = new MessageDialog(SystemIcons.Error, Application.ProductName, string.Format(Properties_Resources.DeleteDefautWavelength_Message, removedItem.ToString() + " " + ThresholdWaveLengthUnit), Properties_Resources.OkToAll, new[] { Properties_Resources.Ok, Properties_Resources.OkToAll });
                                messageBox.ShowDialog();
                                answerToAll = messageBox.SelectedButtonText;
                                messageBox.Dispose();
                            }
                        }
                    }
                    else if (DataSource.Rows.Count - removedWavelengths.Count == 1 && !AllowDeletingAllRows)
                    {
                        // DataSource is rebound only after the loop, so its count stays the
                        // original; with three rows all selected, the third item sees 3 - 2 = 1
                        // and is kept.
                        MessageBox.Show(Properties_Resources.DeleteWavelength_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        wavelengthData.RemoveWavelength(removedItem);
                        removedWavelengths.Add(removedItem);
                    }
                }

                // Rebinding goes through the setter, which adds the All row back when there are
                // still at least two rows.
                DataSource = wavelengthData;

                if (WavelengthRemoved != null && removedWavelengths.Count > 0)
                {
                    WavelengthRemoved(this, new WavelengthRemovedEventArgs(removedWavelengths));
                }
            }
        }
        // An emptied list leaves nothing to remove, so the button is turned off.
        if (DataSource.Rows.Count == 0)
        {
            btnRemove.Enabled = false;
        }
        // The old selection pointed at rows that no longer exist, so it is cleared and the default
        // row chosen without raising events from the handler.
        if (removedWavelengths.Count > 0)
        {
            isInternalSelection = true;
            SetSelectedRows(false);
            if (dgdList.Rows.Count > 0)
            {
                SelectDefaultWavelength();
            }
            isInternalSelection = false;
        }
    }

    /// <summary>
    /// Hands a copy of the table and the allowed range to the AddNumber dialog, then rebinds that
    /// same copy once a positive number was accepted.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
        isInternalSelection = true;
        WavelengthDataTable table = DataSource;
        AddNumber frmAddNumber = new AddNumber(table, MinimumWavelength, MaximumWavelength);
        if (frmAddNumber.ShowDialog(this) == DialogResult.OK)
        {
            // A fixed wavelength is taken back out of the copy and the grid is not rebound, so the
            // list stays as it was.
            if (FixedWavelengths != null && FixedWavelengths.Contains(frmAddNumber.AddedNumber))
            {
                table.RemoveWavelength(frmAddNumber.AddedNumber);
                string wavelengthtext = frmAddNumber.AddedNumber.ToString()+ " nm";
                string messageText = string.Format(Properties_Resources.SingleModeWavelengthExistsMessage,wavelengthtext);
                // The values 850 and 1300 select the multi-mode message text; any other fixed
                // value gets the single-mode one.
                if (frmAddNumber.AddedNumber == 850 || frmAddNumber.AddedNumber == 1300)
                {
                    messageText = string.Format(Properties_Resources.MultiModeWavelengthExistsMessage, wavelengthtext);
                }
                MessageBox.Show(messageText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
                frmAddNumber.Dispose();
                isInternalSelection = false;
                return;
            }
            if (frmAddNumber.AddedNumber > 0)
            {
                ManageGridContent(table);
                OnWavelengthAdded(frmAddNumber.AddedNumber);
            }
        }
        frmAddNumber.Dispose();

        // Re-enables removal after an add once the grid has rows, as RemoveSelectedWavelengths may
        // have disabled it.
        if (!btnRemove.Enabled)
        {
            if (dgdList.Rows.Count > 0)
            {
                btnRemove.Enabled = true;
                EnableRemoveButton = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }
        }
        isInternalSelection = false;
    }

    private void OnWavelengthAdded(double addNumber)
    {
        if (WavelengthAdded != null)
        {
            WavelengthAdded(this, new WavelengthAddedEventArgs(addNumber));
        }
    }
        

    private void btnRemove_Click(object sender, EventArgs e)
    {
        RemoveSelectedWavelengths();
    }
    /// <summary>
    /// Handles only changes made by the user, adjusting the All row and then raising
    /// WavelengthChanged.
    /// </summary>
    private void dgdList_SelectionChanged(object sender, EventArgs e)
    {
        // Mono binds the grid again when its handle is made again (a form shown a second time) and changes the
        // selection while it removes the old columns: rows without their wavelength text are left alone.
        if (!isInternalSelection && dgdList.Columns.Count > 1)
        {
            isInternalSelection = true;

            // The All row became selected by this change, so every row is selected along with it.
            if (!isAllSelectedPreviously && IsAllOptionSelected)
            {
                SetSelectedRows(true);
            }
            else
            {
                if (DisplayAllOption)
                {
                    DataGridViewRow allRow = dgdList.Rows.Cast<DataGridViewRow>().FirstOrDefault(row => row.Cells[1].Value.Equals(Properties_Resources.All));

                    if (allRow != null)
                    {
                        // Counts selected rows other than All; with three wavelengths and all four
                        // rows selected, 4 - 1 = 3 equals 3 and All stays, while deselecting one
                        // gives 2 and deselects All.
                        int selectedRows = IsAllOptionSelected ? dgdList.SelectedRows.Count - 1 : dgdList.SelectedRows.Count;
                        allRow.Selected = selectedRows == DataSource.Rows.Count;
                    }
                }
            }
            isAllSelectedPreviously = IsAllOptionSelected;
            OnSelectionChanged();
            isInternalSelection = false;
        }
    }

    public void SelectAll()
    {
        isInternalSelection = true;
        // RowCount includes the All row, so the limit is checked against every row in the grid.
        if (MaxAllowedSelection >= dgdList.RowCount)
        {
            SetSelectedRows(true);
            OnSelectionChanged();
        }
        isInternalSelection = false;
    }

    private void InvertSelection()
    {
        isInternalSelection = true;
        if (MaxAllowedSelection >= dgdList.RowCount)
        {
            InvertGridSelection();
            OnSelectionChanged();
        }
        isInternalSelection = false;
    }

    private void dgdList_KeyUp(object sender, KeyEventArgs e)
    {
        if(e.Control && e.KeyCode == Keys.A)
        {
            SelectAll();
            return;
        }
        if (e.Control && e.KeyCode == Keys.I)
        {
            InvertSelection();
        }      
    }

    private void dgdList_KeyDown(object sender, KeyEventArgs e)
    {
        // Delete removes only while the remove button is both shown and enabled.
        if(e.KeyCode == Keys.Delete && ShowRemoveButton && EnableRemoveButton)
        {
            RemoveSelectedWavelengths();
        }
    }

    private void SortedList_Paint(object sender, PaintEventArgs e)
    {
        foreach (DataGridViewRow rows in dgdList.SelectedRows)
        {
            // When the first selected row is the All row, every row is selected again; the loop
            // runs at most once.
            if (dgdList.SelectedRows.Count > 0 && dgdList.SelectedRows[0].Cells[1].Value.Equals(Properties_Resources.All)) SetSelectedRows(true);
            break;
        }
    }

    private void SortedList_EnabledChanged(object sender, EventArgs e)
    {
       // A gray selection marks the list as disabled while keeping the selected rows visible.
       dgdList.DefaultCellStyle.SelectionBackColor = this.Enabled ? SystemColors.Highlight : Color.Gray;
    }   
}
