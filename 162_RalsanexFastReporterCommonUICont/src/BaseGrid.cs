/*
 * BaseGrid is a user control that shows the fields of a Groups object in a flex grid bound to a
 * DataTable view, one row per list of Field objects, and lets the user edit values and captions in
 * place. Editing runs through the grid's edit events: StartEdit records the old value and strips
 * the unit, ValidateEdit checks type, date, numeric range, cross-field limits or geo location, and
 * AfterEdit writes the text back into every Field of the row, raises the cancellable FieldEdited
 * event and records an undo step. LeaveEdit and AfterEdit put the unit suffix back. The private
 * fields oldValue, isDataEdited, isPasteOperationPerformed, isCopyClicked and isOperationAllowed
 * carry state between key handlers, clipboard methods and these edit events. The clipboard and key
 * methods (Copy, Cut, Paste, Delete, Back) are gated by AllowEdit and EditableType and pass the
 * work to EditOperations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.ComponentModel;

using C1.Win.C1FlexGrid;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Code broke into
    /// BaseGrid.UndoOperations.cs
    /// </summary>
    public partial class BaseGrid : UserControl, IEditFeatures, IUndoOperations
    {
        #region  Constants

        /// <summary>
        /// Maximum length of FieldValue editor text for rows whose first field lists characters
        /// that are not allowed; SetMaximumLengthForTextBoxEditor sets it as the TextBox MaxLength
        /// and grdBase_ChangeEdit cuts longer text back to it.
        /// </summary>
        private const int MaxFieldValueLength = 25;

        #endregion
        
        #region Private

        /// <summary>
        /// Cell value saved when an edit starts, or before Delete, Back, Cut or Ctrl+X; Escape,
        /// failed validation, a cancelled FieldEdited event and an empty combo or option choice all
        /// write it back. It is kept across edits, and ValidateEdit may strip the unit from it.
        /// </summary>
        private object oldValue;
         /// <summary>
         /// Filled in grdBase_BeforeEdit from the first field's NotAllowedCharList; while it holds
         /// any character, keystrokes are filtered, changed text is checked and the value editor is
         /// capped at MaxFieldValueLength.
         /// </summary>
         private System.Collections.Generic.List<char> notAllowedCharacters = new System.Collections.Generic.List<char>();

        /// <summary>
        /// Ranges passed to SetCellDisabled; SetData clears it because the ranges refer to the rows
        /// of the previous data, and grdBase_StartEdit reads it to decide whether the expired
        /// message is shown.
        /// </summary>
        private GridCellRange[] disableCells;

        /// <summary>
        /// Set in grdBase_StartEdit when a multi-field row shows a text containing ';' and is
        /// cleared for single editing; every selection change resets it. While true, Delete, Back
        /// and Enter in the editor and the Delete and Back methods do nothing.
        /// </summary>
        private bool isMultipleMeasurementsSelected;
        /// <summary>
        /// Whether the current edit changed data; grdBase_AfterEdit raises FieldEdited only when it
        /// is true and resets it at the end, so each edit starts from false.
        /// </summary>
        private bool isDataEdited ;
        /// <summary>
        /// Set by paste and Ctrl+X so grdBase_AfterEdit goes ahead even when there is no oldValue
        /// or the text equals the fields' display values; it also stops StartEdit from clearing a
        /// ';' text.
        /// </summary>
        private bool isPasteOperationPerformed;
        /// <summary>
        /// Set by Copy and Cut before they start editing so StartEdit keeps a multi-value ';' text
        /// intact; StartEdit resets it once it has read it.
        /// </summary>
        private bool isCopyClicked;
        /// <summary>
        /// Set by a double-click or a keystroke in the editor and cleared by a single click and at
        /// the end of StartEdit; Cut and Paste require it, Copy uses it when the selection is not
        /// valid.
        /// </summary>
        private bool isOperationAllowed;
        
        #endregion
        /// <summary>
        /// Event to update fields
        /// </summary>
        public event UpdatedFieldsEventHandler FieldEdited;

        /// <summary>
        /// Raised with the grid as sender when the ellipsis button of an add-button row is clicked
        /// and editing is allowed.
        /// </summary>
        public event CellButtonClickEventHandler CellButtonClick;

        /// <summary>
        /// Forwards the inner grid's AfterScroll with this control as sender.
        /// </summary>
        public event RangeEventHandler AfterScroll;

        /// <summary>
        /// Raised on each mouse-down on a grid cell with that row's field list, which is null when
        /// the row's Field cell holds no list.
        /// </summary>
        public event EventHandler<List<Field>> FieldSelected;

        /// <summary>
        /// apply threshold if true else not
        /// </summary>
        private bool ApplyThreshold { get; set; }

        /// <summary>
        /// Gets or sets if applying threshold cell color then need to pass style as green
        /// </summary>
        public ColorStyle PassColorStyle { get; set; }

        /// <summary>
        /// Gets or sets the text box maximum character length
        /// </summary>
        public int TextBoxMaxCharacterLength { get; set; }

        /// <summary>
        /// Gets or sets the text box minimum character length
        /// </summary>
        public int TextBoxMinCharacterLength { get; set; }

        /// <summary>
        /// Gets or sets whether to show Not Allowed Message or not
        /// </summary>
        public bool ShowNotAllowedMessage { get; set; } = true;

        /// <summary>
        /// Gets or sets the out of range message
        /// </summary>
        public string OutOfRangeMessage { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the prefix string for Validation Message
        /// </summary>
        public string PrefixForValidationMessage { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the number of measurements above which the edit restrictions apply
        /// </summary>
        public int AllowedMeasurementEdit { get; set; } = 1;

        /// <summary>
        /// Gets the BaseGrid scroll bar
        /// </summary>
        public ScrollBars ScrollBars
        {
            // Reads and writes the inner grid's scroll bars directly; AutoScroll sets the same
            // property.
            get { return this.grdBase.ScrollBars; }
            set { this.grdBase.ScrollBars = value; }
        }
        /// <summary>
        /// Gets or sets the edit not allowed message.
        /// </summary>
        /// <value>The edit not allowed message.</value>
        public string EditNotAllowedMessage { get; set; }

        /// <summary>
        /// Gets or sets the groups for grid display
        /// </summary>
        protected Groups Groups { get; private set; }
        /// <summary>
        /// Gets minimum rows
        /// </summary>
        public int MinimumRows { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow edit].
        /// </summary>
        /// <value><c>true</c> if [allow edit]; otherwise, <c>false</c>.</value>
        private bool AllowEdit { get; set; }

        /// <summary>
        /// Gets or sets if JobHeader selected or not
        /// </summary>
        public bool IsJobFileSelected { get; set; }

        /// <summary>
        /// Gets the total rows that have values filled
        /// </summary>
        public int FilledRows { get; private set; }

        /// <summary>
        /// Gets or sets the top visible row of the grid
        /// </summary>
        public int TopRow
        {
            // Passes the inner grid's first visible row through, so callers can save and restore
            // the scroll position around SetData.
            get { return this.grdBase.TopRow; }
            set { this.grdBase.TopRow = value; }
        }

        #region Initialization
        /// <summary>
        /// Initializes a new instance of the BaseGrid class
        /// </summary>
        public BaseGrid()
        {
            // Must run first: it creates grdBase and wires most grid events, which the lines below
            // rely on.
            InitializeComponent();
            this.EditNotAllowedMessage = "Edit operation is not Allowed";

            // Leaving the control forces the open grid edit to finish, so ValidateEdit and
            // AfterEdit run before focus moves on.
            this.Validating += new System.ComponentModel.CancelEventHandler(this.BaseGrid_Validating);
            grdBase.LostFocus += new EventHandler(grdBase_LostFocus);

            // All edit options apply except cycling through a combo list on double-click; a
            // double-click instead marks clipboard operations as allowed in GrdBase_DoubleClick.
            this.grdBase.EditOptions = EditFlags.All & ~EditFlags.CycleOnDoubleClick;
            // ManageGrid hands this flag to the data source creator, so it has to be set before
            // SetData to take effect.
            this.GroupNumberFieldsTogether = false; //By default number fields are not grouped together.
            grdBase.AfterScroll += GrdBase_AfterScroll;
        }

        /// <summary>
        /// Gives subscribers of this control's AfterScroll the grid's range arguments unchanged.
        /// </summary>
        private void GrdBase_AfterScroll(object sender, RangeEventArgs e)
        {
            AfterScroll?.Invoke(this, e);
        }

        #endregion

        /// <summary>
        /// Sets Grid Data 
        /// </summary>
        /// <param name="groups">Groups for fields</param>
        /// <param name="minimumRows">Min rows for grid fields</param>
        /// <param name="allowEdit">Allow Edit</param>
        /// <param name="applyThreshold">If threshold is applicable</param>
        public void SetData(Groups groups, int minimumRows, bool allowEdit)
        {
            // Grids of settings and parameters: no thresholds apply.
            this.SetData(groups, minimumRows, allowEdit, false);
        }

        /// <summary>
        /// Stores the inputs and rebuilds the grid. PassColorStyle and GroupNumberFieldsTogether
        /// are read while rebuilding, so they must be set before this call.
        /// </summary>
        public virtual void SetData(Groups groups, int minimumRows, bool allowEdit, bool applyThreshold)
        {
            this.Groups = groups;
            this.MinimumRows = minimumRows;
            this.ApplyThreshold = applyThreshold;
            // Old disabled ranges refer to the previous rows, so they are dropped; callers call
            // SetCellDisabled again after SetData when they need it.
            this.disableCells = null;

            this.AllowEdit = allowEdit;
            // Rebuilds the data source and formatting from the values stored just above; with
            // Groups null it returns and the grid keeps its old content.
            this.ManageGrid();

            // 96 is the default screen DPI; above it rows get one extra pixel of space when
            // autosized.
            var isDpiHigherThanDefaultDpi = DpiSetter.CurrentDpi > 96;

            // Autosizes every row from row 0 to the last, using columns 0 to LeftCol, with 1 or 0
            // pixels of extra space.
            grdBase.AutoSizeRows(0, 0, grdBase.Rows.Count - 1, grdBase.LeftCol, isDpiHigherThanDefaultDpi ? 1 : 0, AutoSizeFlags.None);
        }

        /// <summary>
        /// Returns the index of the first row whose bound DataRow has a ReadOnly value that is not
        /// DBNull and is false; unbound rows and rows with DBNull are skipped, and -1 means no
        /// editable row exists. grdBase_Enter uses it to move off a read-only row.
        /// </summary>
        private int GetFirstActiveRow()
        {
            return (
                from Row row in grdBase.Rows
                select new { row, dataRow = GetDataRow(row.Index) } into a
                where a.dataRow != null && a.dataRow["ReadOnly"] != DBNull.Value && !Convert.ToBoolean(a.dataRow["ReadOnly"])
                select a.row
            ).FirstOrDefault()
             ?.Index ?? -1;
        }
        /// <summary>
        /// Sets Grid Cell Width
        /// </summary>
        /// <param name="columnId">Column to set</param>
        /// <param name="specifiedWidth">Width to set</param>
        public void SetColumnWidth(int columnId, int specifiedWidth)
        {
            // columnId counts visible columns only. The loop counts the hidden columns met before
            // the visible column with that number and adds them to reach the real index. Example:
            // columns hidden, visible, hidden, visible with columnId 1 give skippedColumnCount 2
            // and set column 3.
            int skippedColumnCount = 0;
            int visibleColumnCount = 0;
            foreach (Column col in this.grdBase.Cols)
            {
                if (!col.Visible)
                {
                    ++skippedColumnCount;
                    continue;
                }

                // Stops at the wanted visible column, so hidden columns after it are not counted.
                if (visibleColumnCount == columnId)
                    break;

                ++visibleColumnCount;
            }

            this.grdBase.Cols[columnId + skippedColumnCount].WidthDisplay = specifiedWidth;
        }
        /// <summary>
        ///  This property makes Single/Dual,Three, Four or more Number as One Cell in Grid and group information into it.
        /// </summary>
        public bool GroupNumberFieldsTogether { get; set; }

        /// <summary>
        /// Sets Grid Cell Width
        /// </summary>
        /// <param name="columnName">Column to set</param>
        /// <param name="specifiedWidth">Width to set</param>
        public void SetColumnWidth(string columnName, int specifiedWidth)
        {
            // Looks the column up by its name and sets Width, while the index overload sets
            // WidthDisplay.
            this.grdBase.Cols[columnName].Width = specifiedWidth;
        }

        #region Grid Management
        /// <summary>
        /// Manages the grid.
        /// </summary>
        private void ManageGrid()
        {
            // Without Groups there is nothing to bind, so the grid is left as it is.
            if (this.Groups == null)
                return;

            // AfterSelChange is detached while the data is rebound and formatted, so selection
            // changes caused by rebinding do not run its selection-moving rules; it is attached
            // again at the end.
            grdBase.AfterSelChange -= new RangeEventHandler(this.grdBase_AfterSelChange);

            // The creator builds a DataTable from the groups, using the minimum row count, the
            // threshold flag and the pass colour style.
            BaseGridDataSourceCreator dataSourceCreator = new BaseGridDataSourceCreator(this.Groups, this.grdBase, this.MinimumRows, this.ApplyThreshold, this.PassColorStyle) { GroupNumberFieldsTogether = this.GroupNumberFieldsTogether };
            // Binding to the table's DefaultView makes each grid row's DataSource a DataRowView,
            // which GetDataRow and SetCellDisabled cast to.
            grdBase.DataSource = dataSourceCreator.GetDataSource().DefaultView;
            // Read from the creator after GetDataSource has built the table.
            this.FilledRows = dataSourceCreator.FilledRows;

            // Formatting runs after binding, since it styles the cells of the rows just created.
            BaseGridFormatter gridformatter = new BaseGridFormatter(this.grdBase, Groups.Name);
            gridformatter.FormatCells();

            grdBase.AfterSelChange += new RangeEventHandler(this.grdBase_AfterSelChange);
        }
        #endregion
        #region Validation Methods

        /// <summary>
        /// Checks if the Value parameter can be filled in data Table 
        /// </summary>
        /// <param name="sourceRow">Row will be correct in case of Validation Method</param>
        /// <returns>true/false</returns>
        private bool ValidDataType(DataRow sourceRow)
        {
            // Returns whether the editor text converts to the row's FieldValueDataType; any
            // exception from Convert.ChangeType counts as invalid. Example: "abc" or an empty text
            // fails for double, and while ValidateEdit has swapped the NaN symbols, "---" fails
            // too.
            try
            {
                //To Check Type Casting exception
                Convert.ChangeType(this.grdBase.Editor.Text, (Type)sourceRow["FieldValueDataType"]);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A DBNull value counts as already carrying the unit, so AddUnit appends nothing to it.
        /// Otherwise the value must end with a non-empty unit, compared ordinally: with unit "mm",
        /// "12.5 mm" gives true and "12.5" gives false; an empty unit always gives false.
        /// </summary>
        private static bool ValueContainsUnit(DataRow sourceRow)
        {
            if (sourceRow["FieldValue"] == DBNull.Value)
                return true;

            string returnValue = (string)sourceRow["FieldValue"];
            string unit = (string)sourceRow["Unit"];

            return !string.IsNullOrEmpty(unit) && returnValue.EndsWith(unit, StringComparison.Ordinal);
        }

        /// <summary>
        /// Same test as the row overload but on a given text, used in ValidateEdit on oldValue.
        /// </summary>
        private static bool ValueContainsUnit(DataRow sourceRow, string value)
        {
            string unit = (string)sourceRow["Unit"];

            return !string.IsNullOrEmpty(unit) && value.EndsWith(unit, StringComparison.Ordinal);
        }

        #endregion

        #region Public Interface Methods

        #region SetCellstyle
        /// <summary>
        /// Sets Specific cell DisabledTo
        /// </summary>
        /// <param name="cells">Cells collection to set properties</param>
        public void SetCellDisabled(GridCellRange[] cells)
        {
            // Stores the ranges for StartEdit, then styles each one read-only and sets ReadOnly on
            // its data rows, which StartEdit, EditableType and GetFirstActiveRow read. Null clears
            // the stored ranges but does not undo earlier styling.
            disableCells = cells;
            if (disableCells == null)
                return;

            foreach (GridCellRange cell in disableCells)
            {
                CellRange range = this.grdBase.GetCellRange(cell.FirstRow, cell.FirstColumn, cell.LastRow, cell.LastColumn);
                range.Style = GridStyles.ReadOnlyStyle;

                // Every row in the range is marked, from its top row to its bottom row; the cast
                // assumes these rows are bound.
                for (int row = range.TopRow; row <= range.BottomRow; row++)
                {
                    ((DataRowView)grdBase.Rows[row].DataSource).Row["ReadOnly"] = true;
                }
            }
        }

        /// <summary>
        /// Sets Specific Cell text if exists
        /// </summary>
        /// <param name="cell">Cell to set properties</param>
        /// <param name="text">The text to be set in the cell</param>
        public void SetCellText(GridCellRange cell, string text)
        {
            // Only a single-cell range is written; a multi-cell range or a cell outside the grid
            // is ignored.
            if (!cell.IsSingleCell)
                return;

            CellRange range = this.grdBase.GetCellRange(cell.FirstRow, cell.FirstColumn);
            if (range.IsValid)
                range.Data = text;
        }


        #endregion

        #region Row Management

        /// <summary>
        /// Puts the unit suffix back after an edit; option rows are left alone.
        /// </summary>
        private void AddUnit(DataRow sourceRow)
        {
            List<Field> tmpFieldList = (List<Field>)sourceRow["Field"];

            // Range fields: when the edit did not change data, oldValue is put back first. A
            // numeric value without the unit becomes the first field's DisplayValue plus a space
            // and the unit, so formatting follows the field. Example: "12.5" with DisplayValue
            // "12.50" and unit "mm" gives "12.50 mm". A non-numeric, non-empty text other than
            // "---" just gets the unit appended.
            if (tmpFieldList[0] is RangeField)
            {
                if (!isDataEdited && oldValue != null)
                    sourceRow["FieldValue"] = oldValue.ToString();

                double value;
                if (double.TryParse(sourceRow["FieldValue"].ToString(), out value))
                {
                    if (!ValueContainsUnit(sourceRow))
                    {
                        // The "---" placeholder, shown for NaN and infinite values, never gets a
                        // unit.
                        if (sourceRow["FieldValue"].ToString().Trim() != "---") //if it is tricorder - should not have unit.
                            sourceRow["FieldValue"] = tmpFieldList[0].DisplayValue + " " + sourceRow["Unit"];
                    }
                    else
                        sourceRow["FieldValue"] = tmpFieldList[0].DisplayValue;
                }
                else
                {
                    if (!ValueContainsUnit(sourceRow) && sourceRow["FieldValue"].ToString() != string.Empty && sourceRow["FieldValue"].ToString().Trim() != "---") //if it is tricorder - should not have unit.
                        sourceRow["FieldValue"] = sourceRow["FieldValue"] + " " + sourceRow["Unit"];
                }
            }
            else if (!(tmpFieldList[0] is OptionField))
            {
                // Other non-option fields: revert to oldValue when nothing was edited, then append
                // the unit unless it is already there or the value is "---".
                if (!this.isDataEdited && oldValue != null)
                    sourceRow["FieldValue"] = oldValue.ToString();

                if (ValueContainsUnit(sourceRow))
                    return;

                if (sourceRow["FieldValue"].ToString().Trim() != "---") //if it is tricorder - should not have unit.
                    sourceRow["FieldValue"] = sourceRow["FieldValue"] + " " + sourceRow["Unit"];
            }
        }

        /// <summary>
        /// Removes the trailing unit so the editor shows only the number; StartEdit calls it before
        /// editing and AfterEdit before the text is written to the fields. A missing row or a
        /// DBNull value is left as is.
        /// </summary>
        private void RemoveUnit(int rowIndex)
        {
            DataRow sourceRow = GetDataRow(rowIndex);
            if (sourceRow == null || sourceRow["FieldValue"] == DBNull.Value)
                return;

            string fieldValue = (string)sourceRow["FieldValue"];
            string fieldUnit = (string)sourceRow["Unit"];
            // Only a trailing unit is removed, then the spaces before it. With unit "mm", "12.5 mm"
            // and "12.5mm" become "12.5"; the digits before the unit are kept.
            sourceRow["FieldValue"] = (fieldValue.EndsWith(fieldUnit, StringComparison.Ordinal) ? fieldValue.Substring(0, fieldValue.Length - fieldUnit.Length) : fieldValue).TrimEnd(' ');
        }

        #endregion


        /// <summary>
        /// Manage Threshold for data row
        /// </summary>
        /// <param name="sourceRow">Row which contains data</param>
        /// <param name="rowIndex">Row count index</param>
        /// <param name="colIndex">Column count index</param>
        private void ApplyThresholdStyle(DataRow sourceRow, int rowIndex, int colIndex)
        {
            // Colours one cell from the threshold verdicts of the row's fields. Link fields take
            // no colour. A Fail verdict returns at once, so it wins over every other field; Pass,
            // Warning and the default only leave the switch, so among the rest the last field with
            // ThresholdItems sets the colour. Example: verdicts Warning then Pass give pass
            // colours; Pass then Fail give fail colours.
            Dictionary<string, bool> LinkSectionStatus = new Dictionary<string, bool>();
            // The link style gets an underlined copy of the grid font; MouseMove and MouseDown
            // treat only cells whose style is named "LinkStyle" as links.
            GridStyles.LinkStyle.Font = new Font(this.grdBase.Font, FontStyle.Underline);
            CellRange cells = this.grdBase.GetCellRange(rowIndex, colIndex);
            foreach (Field thresholdField in (List<Field>)sourceRow["Field"])
            {
                if (thresholdField is LinkField)
                {
                    // Link fields are recorded by display value only when the platform service
                    // reports a physical PC.
                    if (HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
                    {
                        if (!LinkSectionStatus.ContainsKey(thresholdField.DisplayValue))
                            LinkSectionStatus.Add(thresholdField.DisplayValue, thresholdField.IsReadOnly);
                        else if (thresholdField.IsReadOnly)
                            LinkSectionStatus[thresholdField.DisplayValue] = thresholdField.IsReadOnly;
                    }
                }
                else
                {
                    // Fields without threshold items leave the cell colours as they are.
                    if (thresholdField.ThresholdItems != null)
                    {
                        switch (thresholdField.Verdict)
                        {
                            case Verdict.Fail:
                                {
                                    cells.Style.BackColor = GridStyles.FailStyle.BackColor;
                                    cells.Style.ForeColor = GridStyles.FailStyle.ForeColor;
                                    return;
                                }
                            case Verdict.Pass:
                                {
                                    // Pass cells are green only when PassColorStyle is Green;
                                    // otherwise they get default colours and look like cells
                                    // without a verdict.
                                    if (PassColorStyle == ColorStyle.Green)
                                    {
                                        cells.Style.BackColor = GridStyles.StatusPassGreenStyle.BackColor;
                                        cells.Style.ForeColor = GridStyles.StatusPassGreenStyle.ForeColor;
                                    }
                                    else
                                    {
                                        cells.Style.BackColor = GridStyles.DefaultStyle.BackColor;
                                        cells.Style.ForeColor = GridStyles.DefaultStyle.ForeColor;
                                    }
                                    break;
                                }
                            case Verdict.Warning:
                                {
                                    cells.Style.BackColor = GridStyles.WarningStyle.BackColor;
                                    cells.Style.ForeColor = GridStyles.WarningStyle.ForeColor;
                                    break;
                                }
                            default:
                                {
                                    cells.Style.BackColor = GridStyles.DefaultStyle.BackColor;
                                    cells.Style.ForeColor = GridStyles.DefaultStyle.ForeColor;
                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update all fields
        /// </summary>
        /// <param name="sourceRow">Row which contains data</param>
        private static void UpdateAllFields(DataRow sourceRow)
        {
            // Copies the row's FieldValue text into every Field of the row, so all measurements
            // sharing the row get the same value, converted to FieldValueDataType.
            List<Field> fields = (List<Field>)sourceRow["Field"];

            object value;
            object tempValue;
            if (fields[0] is RangeField)
            {
                double dummyValue;
                // Range fields are updated only when the text parses as a double; empty text or
                // "---" leaves their values unchanged.
                if (sourceRow["FieldValue"].ToString() != string.Empty && double.TryParse(sourceRow["FieldValue"].ToString(), out dummyValue))
                {
                    value = Convert.ChangeType(sourceRow["FieldValue"], (Type)sourceRow["FieldValueDataType"]);
                    foreach (Field field in fields)
                    {
                        field.Value= value;
                    }
                }

                // Name-editable range fields also take the row's caption, but only when the
                // caption is not empty.
                if (fields[0] is NameEditableField)
                {
                    if (sourceRow["FieldCaption"].ToString() != string.Empty)
                    {
                        tempValue = Convert.ChangeType(sourceRow["FieldCaption"], typeof(string));
                        foreach (Field field in fields)
                        {
                            field.Caption = tempValue.ToString();
                        }
                    }
                }
            }
            else
            {
                // Non-range fields always take the converted value, with strings trimmed; a failed
                // conversion throws out of this method.
                value = Convert.ChangeType(sourceRow["FieldValue"], (Type)sourceRow["FieldValueDataType"]);
                foreach (Field field in fields)
                {
                    field.Value = value is string ? ((string)value).Trim() : value;
                }
            }
        }
        #endregion


        #region Purely Private Helper Methods

        /// <summary>
        /// Gets Data Row at specified Row Index
        /// </summary>
        /// <param name="rowIndex">Row count index.</param>
        /// <returns></returns>
        private DataRow GetDataRow(int rowIndex)
        {
            // Rows without a bound DataRowView give null, and callers treat that as nothing to
            // edit.
            if (this.grdBase.Rows[rowIndex].DataSource == null)
                return null;

            return ((DataRowView)this.grdBase.Rows[rowIndex].DataSource).Row;
        }
        /// <summary>
        /// Gets RowId of specified row
        /// </summary>
        /// <param name="name">The row name</param>
        /// <returns></returns>
        public virtual int GetRowId(string name)
        {
            // Returns the first row whose FieldCaption equals name exactly; empty captions never
            // match, and 0 is returned when no row matches.
            for (int rowCount = 0; rowCount < this.grdBase.Rows.Count; rowCount++)
            {
                if (this.grdBase[rowCount, "FieldCaption"].ToString() != string.Empty && this.grdBase[rowCount, "FieldCaption"].ToString() == name)
                    return rowCount;
            }
            return 0;
        }
        /// <summary>
        /// Gets specified field value.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>field value</returns>
        public string GetFieldValue(string fieldName)
        {
            // Reads the FieldValue column of the matching row as stored, which after AddUnit
            // includes the unit suffix.
            return this.grdBase.GetData(this.GetRowId(fieldName), this.grdBase.Cols.IndexOf("FieldValue")).ToString();
        }

        #endregion

        #region Event Handlers
        private void BaseGrid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Commits an open editor so validation and the update logic run when the control
            // validates.
            this.grdBase.FinishEditing();
        }

        /// <summary>
        /// Attached only while the grid has focus (grdBase_Enter adds it, removeButtonOnLeave
        /// removes it). It acts only when the edit is for the selection's top-left cell. It loads
        /// the row's not-allowed characters and, for rows with an enabled add button, shows an
        /// ellipsis button. Any exception is ignored and editing goes on.
        /// </summary>
        private void grdBase_BeforeEdit(object sender, RowColEventArgs e)
        {
            try
            {
                if (this.grdBase.Selection.c1 != e.Col || this.grdBase.Selection.r1 != e.Row)
                    return;

                var tempfields = (List<Field>)this.grdBase[e.Row, this.grdBase.Cols.IndexOf("Field")];
                // Read here so the key and text checks during this edit use the characters of the
                // row being edited.
                this.notAllowedCharacters = tempfields[0].NotAllowedCharList;
                if (!tempfields[0].IsAddButton || !tempfields[0].IsAddButtonEnable)
                    return;

                // Removing before adding keeps exactly one CellButtonClick subscription however
                // often this runs; removing a handler that is not attached does nothing.
                this.grdBase.CellButtonClick -= new C1.Win.C1FlexGrid.RowColEventHandler(grdBase_CellButtonClick);
                // In the flex grid a combo list of "|..." gives the cell an ellipsis button next
                // to editable text.
                this.grdBase.Rows[e.Row].ComboList = "|...";
                if (this.grdBase.ShowButtons != ShowButtonsEnum.Always)
                    this.grdBase.ShowButtons = ShowButtonsEnum.Always;

                this.grdBase.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdBase_CellButtonClick);

                this.grdBase.AllowEditing = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Select the row in the grid
        /// </summary>
        /// <param name="rowId">Row id</param>
        /// <param name="columnId">Column id</param>
        public void SelectRow(int rowId, int columnId)
        {
            // Selecting raises AfterSelChange, which may move the selection further, for example
            // off a read-only row.
            this.grdBase.Select(rowId, columnId);
            this.grdBase.Focus();
        }

        /// <summary>
        /// Steers the selection after it changes: to the add button on row 1, off the caption
        /// column, off read-only rows and off the "Original Value" column. Because each Select
        /// raises this handler again, a run of read-only option rows is walked upward one row per
        /// call until an editable row or row 1 is reached.
        /// </summary>
        private void grdBase_AfterSelChange(object sender, RangeEventArgs e)
        {
            // A new selection is never a cleared multi-value cell, so the flag is reset before any
            // early return.
            isMultipleMeasurementsSelected = false;
            CellRange cellRange = e.NewRange;
            if (!cellRange.IsValid)
                return;

            // to handle addButton click event
            if (e.NewRange.r1 == 1 && this.grdBase.Cols.IndexOf("Field") != -1)
            {
                // Row 1 with an enabled add button gets the ellipsis button and the selection
                // jumps to column 3, then nothing else runs.
                var tempfields = (List<Field>)this.grdBase[e.NewRange.r1, this.grdBase.Cols.IndexOf("Field")];
                if (tempfields != null)
                {
                    if (tempfields[0].IsAddButton && tempfields[0].IsAddButtonEnable)
                    {
                        this.grdBase.CellButtonClick -= new C1.Win.C1FlexGrid.RowColEventHandler(grdBase_CellButtonClick);
                        this.grdBase.Rows[e.NewRange.r1].ComboList = "|...";
                        if (this.grdBase.ShowButtons != ShowButtonsEnum.Always)
                            this.grdBase.ShowButtons = ShowButtonsEnum.Always;

                        this.grdBase.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdBase_CellButtonClick);

                        this.grdBase.AllowEditing = true;
                        grdBase.Select(e.NewRange.r1, 3);
                        return;
                    }
                }
            }

            // Clicks on the caption column or to its left: rows that are not name-editable move
            // one column right, e.g. (r, 2) becomes (r, 3); name-editable rows stay unless a field
            // forbids name edits, in which case the selection is cleared.
            if (e.NewRange.c1 <= this.grdBase.Cols.IndexOf("FieldCaption"))
            {
                var tempfields = (List<Field>)this.grdBase[e.NewRange.r1, this.grdBase.Cols.IndexOf("Field")];
                if (tempfields != null)
                {
                    if (tempfields[0] is NameEditableField)
                    {
                        if (!tempfields.All(tempField => ((NameEditableField)tempField).AllowNameEdit))
                        {
                            // Selecting (-1, -1) clears the selection, and the edit features are
                            // told the edit operation has finished.
                            this.grdBase.Select(-1, -1);
                            EditOperations.OnEditOperationFinished(this, null);
                        }
                    }
                    else
                    {
                        grdBase.Select(e.NewRange.r1, e.NewRange.c1 + 1);
                    }
                }
                else
                {
                    grdBase.Select(e.NewRange.r1, e.NewRange.c1 + 1);
                }
                return;
            }

            if (grdBase.Cols.Contains("Field"))
            {
                var tempfields = (List<Field>)this.grdBase[e.NewRange.r1, this.grdBase.Cols.IndexOf("Field")];
                if (tempfields != null)
                {
                    // Option rows: if any field is read-only the selection steps one row up, or is
                    // cleared on row 1; otherwise, with editing allowed, an edit operation is
                    // started.
                    if (tempfields[0] is OptionField)
                    {
                        if (tempfields.Any(tempField => tempField.IsReadOnly))
                        {
                            if (e.NewRange.r1 > 1)
                                this.grdBase.Select(e.NewRange.r1 - 1, e.NewRange.c1);
                            else
                            {
                                this.grdBase.Select(-1, -1);
                                EditOperations.OnEditOperationFinished(this, null);
                            }
                        }
                        else if (this.AllowEdit)
                            EditOperations.OnEditOperationStarted(this, null);
                    }
                    else if (tempfields[0].IsReadOnly)
                    {
                        // Read-only non-option rows above row 1 step up only under the add-button
                        // test on the next line; on row 1 the selection is cleared.
                        if (e.NewRange.r1 > 1)
                        {
                            if (!tempfields[0].IsAddButton && tempfields[0].IsAddButtonEnable) //if there is a button to click we should not go for previous row
                                this.grdBase.Select(e.NewRange.r1 - 1, e.NewRange.c1);
                        }
                        else
                        {
                            this.grdBase.Select(-1, -1);
                            EditOperations.OnEditOperationFinished(this, null);
                        }
                    }
                    else
                    {
                        //for null element check
                        if (!(tempfields[0] is OptionField) && this.AllowEdit)
                        {
                            // Editable add-button rows reselect the same cell and start an edit
                            // operation.
                            if (tempfields[0] != null && tempfields[0].IsAddButton)
                            {
                                this.grdBase.Select(e.NewRange.r1, e.NewRange.c1);
                                EditOperations.OnEditOperationStarted(this, null);
                            }
                        }
                    }
                }
            }

            // The "Original Value" column is never left selected; the selection is cleared
            // instead.
            if (this.grdBase.Cols["Original Value"] != null)
            {
                if (e.NewRange.c1 == this.grdBase.Cols["Original Value"].Index) //need to enable highlightmatch cells of readeonly
                {
                    this.grdBase.Select(-1, -1);
                    EditOperations.OnEditOperationFinished(this, null);
                }
            }
        }

        /// <summary>
        /// With editing allowed the click is forwarded to CellButtonClick. Otherwise rows with more
        /// fields than AllowedMeasurementEdit that are not read-only show the activation dialog,
        /// and the button click is always cancelled.
        /// </summary>
        private void grdBase_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (this.AllowEdit) //Allows the user if has data added for trial
            {
                this.CellButtonClick?.Invoke(sender, e);
            }
            else
            {
                var tempSourceRow = GetDataRow(e.Row);
                if (tempSourceRow != null)
                {
                    var tempfields = (List<Field>)tempSourceRow["Field"];
                    // With the default AllowedMeasurementEdit of 1, only rows holding two or more
                    // fields reach the dialog.
                    if (tempfields.Count > AllowedMeasurementEdit)
                    {
                        bool newValue;
                        // The dialog is built only when EditNotAllowedMessage parses as a bool,
                        // and that parsed value is passed to it; any other text shows nothing. The
                        // same rule holds wherever this dialog appears below.
                        if (!tempfields[0].IsReadOnly && bool.TryParse(this.EditNotAllowedMessage, out newValue))
                        {
                            TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new TrialStateMessageBox.ActivateFeaturesMessageDialog(newValue);
                            activateFeaturesMessageDialog.ShowMessage();
                        }
                    }
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles keys inside the open editor when editing is allowed.
        /// </summary>
        private void grdBase_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            if (!AllowEdit)
                return;

            switch (e.KeyCode)
            {
                // Escape writes oldValue back into the cell, cancels the edit with
                // FinishEditing(true) and marks the data as unedited, so AfterEdit makes no field
                // update.
                case Keys.Escape:
                    // We can assume we have a string at this point
                    // because this is a text (not combo box) editor control
                    grdBase.Clip = Convert.ToString(oldValue);

                    grdBase.FinishEditing(true);
                    isDataEdited = false;
                    EditOperations.OnEditOperationFinished(sender, e);
                    break;
                // Delete and Back mark the data as edited unless a multi-value cell was cleared,
                // where they are ignored.
                case Keys.Delete:
                    if (isMultipleMeasurementsSelected)
                        break;

                    isDataEdited = true;
                    EditOperations.OnEditOperationFinished(sender, e);
                    break;
                case Keys.Back:
                    if (isMultipleMeasurementsSelected)
                        break;

                    isDataEdited = true;
                    EditOperations.OnEditOperationFinished(sender, e);
                    break;
                // Enter ends the edit operation except while a multi-value cell is being edited.
                case Keys.Enter:
                    if (!isMultipleMeasurementsSelected)
                    {
                        if (!isDataEdited)
                            isDataEdited = false;

                        EditOperations.OnEditOperationFinished(sender, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Ules the activity processing of command key.
        /// </summary>
        /// <param name="m">Mesage</param>
        /// <param name="k">Keys</param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message m, Keys k)
        {
            // m.WParam holds the virtual-key code. Tab, Enter, arrow keys and F2 leave
            // isDataEdited unchanged, Delete sets it from the rule below, and any other key,
            // including modifier keys such as Ctrl, marks the data as edited.
            switch (m.WParam.ToInt32())
            {
                case ((int)Keys.Tab):
                    if (!isDataEdited)
                        isDataEdited = false;
                    break;
                case ((int)Keys.Enter):
                    if (!isDataEdited)
                        isDataEdited = false;
                    break;
                case ((int)Keys.Left):
                    if (!isDataEdited)
                        isDataEdited = false;
                    break;
                case ((int)Keys.Down):
                    if (!isDataEdited)
                        isDataEdited = false;
                    break;
                case ((int)Keys.Right):
                    if (!isDataEdited)
                        isDataEdited = false;
                    break;
                case ((int)Keys.Up):
                    if (!isDataEdited)
                        isDataEdited = false;
                    break;
                case ((int)Keys.Delete):
                    // Delete marks the data as edited when editing is allowed and a single
                    // measurement is selected; otherwise it clears the flag.
                    this.isDataEdited = this.AllowEdit && !this.isMultipleMeasurementsSelected;
                    break;
                case ((int)Keys.F2):
                    if (!isDataEdited)
                        isDataEdited = false;
                    break;
                default:
                    isDataEdited = true;
                    break;
            }
            // The key is still passed on, so the grid's own handling of these keys is not blocked.
            return base.ProcessCmdKey(ref m, k);
        }

        /// <summary>
        /// Undoes the add-button setup when focus leaves: for a single-cell selection on an
        /// add-button row it removes the ellipsis, moves the selection one row down to column 0 and
        /// detaches BeforeEdit, which grdBase_Enter attaches again.
        /// </summary>
        private void removeButtonOnLeave()
        {
            if (!this.grdBase.Selection.IsSingleCell || this.grdBase.Row < 0 || !this.grdBase.Cols.Contains("Field"))
                return;
            var tempfields = (List<Field>)this.grdBase[this.grdBase.Selection.r1, this.grdBase.Cols.IndexOf("Field")];
            if (tempfields == null || !tempfields[0].IsAddButton || !tempfields[0].IsAddButtonEnable)
                return;
            this.grdBase.Rows[this.grdBase.Selection.r1].ComboList = string.Empty;
            if (this.grdBase.Rows.Count >= this.grdBase.Selection.r1 + 1)
                this.grdBase.Select(this.grdBase.Selection.r1 + 1, 0);
            this.grdBase.BeforeEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(this.grdBase_BeforeEdit);
        }
        /// <summary>
        /// Leaving the grid removes the add button and tells the edit features the operation has
        /// finished.
        /// </summary>
        private void grdBase_Leave(object sender, System.EventArgs e)
        {
            removeButtonOnLeave();
            EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Fire event only if grid cell edit then finish editing the cell.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event Args</param>
        private void grdBase_LostFocus(object sender, System.EventArgs e)
        {
            // Losing focus commits any open edit, but only when editing is allowed.
            if (AllowEdit)
            {
                // Fire remaining event
                grdBase.FinishEditing();
            }
        }

        /// <summary>
        /// Decides whether an edit may start and prepares the cell. With editing allowed, only
        /// FieldValue cells of non-read-only rows and captions of fully name-editable rows may be
        /// edited. Without it, the edit is always cancelled, and rows with more fields than
        /// AllowedMeasurementEdit may show the expired message.
        /// </summary>
        private void grdBase_StartEdit(object sender, RowColEventArgs e)
        {
            // True only while this handler runs; it is reset at the end.
            this.isOperationAllowed = true;
            if (this.AllowEdit)
            {
                # region OldValue
                // Update variable containing last edited value
                // (used to revert changes if user cancels editing)
                if (this.grdBase[e.Row, e.Col] != null && !string.IsNullOrEmpty(this.grdBase[e.Row, e.Col].ToString()))
                {
                    // oldValue is replaced only by a non-empty value, so starting an edit on an
                    // empty cell keeps the oldValue of an earlier edit.
                    oldValue = this.grdBase[e.Row, e.Col];
                }
                #endregion

                if (this.AllowEdit && this.grdBase.Cols[e.Col].Name == "FieldValue")
                {
                    // The ReadOnly column must hold a bool; DBNull or another type ends the
                    // handler without cancelling and without removing the unit.
                    object tempIsReadOnly = this.grdBase.GetData(e.Row, "ReadOnly");
                    if (tempIsReadOnly == DBNull.Value || !(tempIsReadOnly is bool))
                        return;

                    if ((bool)tempIsReadOnly)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        string cellValue = this.grdBase[e.Row, e.Col].ToString();
                        DataRow sourceRow = GetDataRow(e.Row);
                        if (sourceRow == null)
                            return;

                        List<Field> fields = (List<Field>)sourceRow["Field"];
                        // A multi-field row whose text holds ';' is cleared so one typed value
                        // applies to all fields, and the flag is set. A paste or a copy keeps the
                        // text so the clipboard works on it.
                        if (cellValue.Contains(";") && fields.Count > 1 && !isPasteOperationPerformed && !isCopyClicked)
                        {
                            this.grdBase[e.Row, e.Col] = string.Empty;
                            this.isMultipleMeasurementsSelected = true;
                        }

                        // Link rows switch to the normal style while edited; ValidateLinkField
                        // sets the link style back when the location is valid.
                        if (fields != null && fields.Count > 0 && fields[0].GetType() == typeof(LinkField))
                        {
                            CellRange range = this.grdBase.Selection;
                            range.Style = GridStyles.NormalStyle;
                        }

                        if (fields != null && fields.Count == 1 && this.grdBase[e.Row, e.Col] is string)
                        {
                            // Clearing the placeholder of values that are not a number
                            string tempCellValue = this.grdBase[e.Row, e.Col] as string;
                            double value;
                            // A single value that is NaN or infinite is shown as "---"; that
                            // placeholder is cleared so the editor starts empty.
                            if (fields[0].Value.GetType().IsValueType && double.TryParse(fields[0].Value.ToString(), out value))
                            {
                                if (double.IsNaN(value) || double.IsInfinity(value))
                                {
                                    if (tempCellValue != null && tempCellValue.Trim() == "---")
                                        this.grdBase[e.Row, e.Col] = string.Empty;
                                }
                            }

                            // Setting date field in datetime picker on doubleclick
                            if (!fields[0].IsValueReal && fields[0].Value is DateTime)
                            {
                                // Fields that are not real-valued and hold a DateTime load their
                                // date into the date picker and write the short date into the
                                // cell.
                                DateTime date = (DateTime)fields[0].Value;

                                DateTimePicker dt = grdBase.Editor as DateTimePicker;
                                if (dt != null)
                                {
                                    dt.Value = date;
                                    this.grdBase.Editor.Text = date.ToShortDateString();
                                    this.grdBase[e.Row, e.Col] = date.ToShortDateString();
                                }
                            }
                        }

                        // The copy flag applies to one StartEdit only.
                        isCopyClicked = false;
                        // The unit is stripped so the editor shows only the number; LeaveEdit and
                        // AfterEdit add it back through AddUnit.
                        RemoveUnit(e.Row);
                    }
                }
                else if (this.grdBase.Cols[e.Col].Name == "FieldCaption")
                {
                    // A caption may be edited only if every field is a NameEditableField with
                    // AllowNameEdit; an empty field list passes.
                    List<Field> captionFields = (List<Field>)GetDataRow(e.Row)["Field"];
                    bool allowNameEdit = true;
                    foreach (Field captionField in captionFields)
                    {
                        NameEditableField nameEditableField = captionField as NameEditableField;
                        if (nameEditableField == null || !nameEditableField.AllowNameEdit)
                        {
                            allowNameEdit = false;
                            break;
                        }
                    }

                    if (!allowNameEdit)
                        e.Cancel = true;
                }
                else
                {
                    // Columns other than FieldValue and FieldCaption are never edited.
                    e.Cancel = true;
                }
            }
            else
            {
                DataRow sourceRow = GetDataRow(e.Row);
                if (sourceRow != null)
                {
                    List<Field> fields = (List<Field>)sourceRow["Field"];
                    if (fields.Count > AllowedMeasurementEdit)
                    {
                        // Columns are chosen by index here: column 2 shows the message only for
                        // fully name-editable rows, column 3 only when no field is read-only and
                        // the cell is not in a disabled range.
                        switch (e.Col)
                        {
                            case 2:
                                if (fields.All(field => field is NameEditableField && ((NameEditableField)field).AllowNameEdit))
                                {
                                    this.ShowTrailExpiredMessage();
                                }
                                break;
                            case 3:
                                //Cell was disabled or field is read only
                                bool isValidToShow = true;
                                if (this.disableCells != null)
                                {
                                    // If cell was disabled by the app, don't block editing
                                    isValidToShow = !this.disableCells.Any(cell => cell.Contains(e.Row, e.Col));
                                }

                                if (fields.All(field => !field.IsReadOnly) && isValidToShow)
                                {
                                    this.ShowTrailExpiredMessage();
                                }
                                break;
                        }
                    }
                }
                // Without edit permission the edit never starts, whether or not a message was
                // shown.
                e.Cancel = true;
            }
            this.isOperationAllowed = false;
        }

        /// <summary>
        /// Shows the trail expired message.
        /// </summary>
        private void ShowTrailExpiredMessage()
        {
            // Shows the activation dialog under the same rule: only when EditNotAllowedMessage
            // parses as a bool ("true" or "false" in any case), and that value is passed to the
            // dialog.
            bool newValue;
            if (!bool.TryParse(this.EditNotAllowedMessage, out newValue))
                return;

            TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new TrialStateMessageBox.ActivateFeaturesMessageDialog(newValue);
            activateFeaturesMessageDialog.ShowMessage();
        }

        /// <summary>
        /// Makes the column an image column: cell values are looked up as keys in imageDictionary
        /// and only the image is drawn, so cells must hold text equal to a key, e.g. "ok" for a key
        /// "ok".
        /// </summary>
        public void SetImageMap(int columnId, Dictionary<string, Image> imageDictionary)
        {
            grdBase.Cols[columnId].DataType = typeof(Image);
            grdBase.Cols[columnId].Style.ImageMap = imageDictionary;
            grdBase.Cols[columnId].Style.Display = DisplayEnum.ImageOnly;
        }

        /// <summary>
        /// Special character Handling for FieldCaption and FieldValue
        /// </summary>
        /// <param name="sender">Object instance</param>
        /// <param name="e">Event Arguments</param>
        private void grdBase_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            // Checks the editor text of a FieldValue cell before it is committed. NaN and infinity
            // symbols are changed at the start and restored at both exits, so "---" does not parse
            // as NaN or infinity during the checks. Cancelling e keeps the editor open with the
            // reverted text.
            ChangeNaNSymbol();
            DataRow sourceRow = GetDataRow(e.Row);
            if (sourceRow != null && e.Col == this.grdBase.Cols.IndexOf("FieldValue"))
            {
                // With a job file selected, a blank Job ID is refused: the previous text is put
                // back and an error is shown.
                if (string.IsNullOrEmpty(this.grdBase.Editor.Text.Trim()) && IsJobFileSelected)
                {
                    List<Field> tempFieldList = (List<Field>)sourceRow["Field"];
                    if (tempFieldList.Count > 0 && tempFieldList[0].Name == "Job ID")
                    {
                        this.grdBase.Editor.Text = oldValue != null ? oldValue.ToString() : sourceRow["FieldValue"].ToString();

                        MessageBox.Show(Common.Properties.Resources.JobId_Blank, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        RestoreNaNSymbol();
                        return;
                    }
                }

                // The unit is stripped from oldValue so it compares with the bare editor text;
                // Replace removes every occurrence, e.g. "12.5 mm" becomes "12.5".
                if (oldValue != null)
                {
                    if (ValueContainsUnit(sourceRow) || ValueContainsUnit(sourceRow, oldValue.ToString()))
                    {
                        oldValue = oldValue.ToString().Replace(this.grdBase[e.Row, "Unit"].ToString(), string.Empty).Trim();
                    }
                }

                var tempfields = (List<Field>)this.grdBase[this.grdBase.Selection.r1, this.grdBase.Cols.IndexOf("Field")];
                // If Location field, call separate method to handle
                if (tempfields.Count > 0 && tempfields[0].GetType() == typeof(LinkField))
                {
                    // Link rows are checked as geo locations instead of by data type.
                    ValidateLinkField(e, sourceRow, tempfields);
                }
                else if (this.ValidDataType(sourceRow))
                {
                    if ((Type)sourceRow["FieldValueDataType"] == typeof(DateTime))
                    {
                        // Dates must lie from ten years before today up to today; a date eleven
                        // years back or one day ahead is refused.
                        DateTime selectedDate = Convert.ToDateTime(this.grdBase.Editor.Text);

                        DateTime today = DateTime.Today;
                        DateTime dateRangeStart = DateTime.Today.AddYears(-10);

                        int numberOfDays = today.Subtract(selectedDate).Days;
                        if (selectedDate.Subtract(dateRangeStart).Days < 0 || numberOfDays < 0)
                        {
                            string invalidMessage;
                            string tempFieldCaption = sourceRow["FieldCaption"].ToString();
                            // OutOfRangeMessage, when set, replaces the resource message and gets
                            // the caption, the start date and the end date as its three arguments.
                            if (!string.IsNullOrEmpty(this.OutOfRangeMessage))
                                invalidMessage = string.Format(this.OutOfRangeMessage, tempFieldCaption, dateRangeStart.ToShortDateString(), today.ToShortDateString());
                            else
                                invalidMessage = string.Format(Common.Properties.Resources.InvalidRange_Message, tempFieldCaption, dateRangeStart.ToShortDateString(), today.ToShortDateString());

                            // With an oldValue the edit is cancelled and oldValue written to the
                            // cell; otherwise the editor text goes back to the stored value.
                            if (oldValue != null)
                            {
                                this.grdBase.FinishEditing(true);
                                this.grdBase.SetData(e.Row, e.Col, oldValue);
                            }
                            else
                                this.grdBase.Editor.Text = sourceRow["FieldValue"].ToString();

                            this.DisplayMessageAndUpdateCell(e, invalidMessage);
                        }
                    }
                    else
                    {
                        // Other valid types go on to the numeric range checks.
                        this.ValidateRangeField(e, sourceRow, tempfields);
                    }
                }
                else if (oldValue != null)
                {
                    // A text of the wrong type that differs from oldValue is refused: the warning
                    // appears only with editing allowed, BeforeEdit is detached while it is open,
                    // and then the text is reverted, the edit cancelled, focus restored and the
                    // add button removed.
                    if (oldValue.ToString().Trim() != this.grdBase.Editor.Text.Trim())
                    {
                        if (this.AllowEdit)
                        {
                            this.grdBase.BeforeEdit -= new RowColEventHandler(grdBase_BeforeEdit);

                            MessageBox.Show(Common.Properties.Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            this.grdBase.BeforeEdit += new RowColEventHandler(grdBase_BeforeEdit);
                        }

                        this.grdBase.Editor.Text = oldValue.ToString();
                        e.Cancel = true;

                        this.isPasteOperationPerformed = false;
                        this.grdBase.Focus();
                        this.removeButtonOnLeave();
                    }
                    else
                    {
                        // The same text as before, ignoring spaces, is accepted and only clears
                        // the paste flag.
                        if (isPasteOperationPerformed)
                            isPasteOperationPerformed = false;
                    }
                }
                else
                {
                    // Without an oldValue a wrong type is always warned about and the stored value
                    // put back in the editor.
                    MessageBox.Show(Common.Properties.Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.grdBase.Editor.Text = sourceRow["FieldValue"].ToString();
                }
            }
            RestoreNaNSymbol();
        }

        /// <summary>
        /// Validate Range field for valid range.
        /// In case of Invalid Value Set display value from any one of 
        /// (Simple fields -> Old value else display value)
        /// (CTU Fields -> CTU Field.Value)
        /// acceptvalues to false. 
        /// </summary>
        /// <param name="e">Event Agrs</param>
        /// <param name="sourceRow">Selected Row </param>
        /// <param name="fields">Fields Collection</param>
        private void ValidateRangeField(ValidateEditEventArgs e, DataRow sourceRow, List<Field> fields)
        {
            // Checks the edited number against the row's min and max, rounded to its significant
            // digits, then against limits set by other fields. The check is skipped when MinValue
            // or MaxValue is DBNull.
            object valueOne = sourceRow["MinValue"];
            object valueTwo = sourceRow["MaxValue"];
            object tempsignificantDigit = sourceRow["MinimumSignificantDigit"];
            object tempSignificantDigits = sourceRow["MaximumSignificantDigit"];

            if (valueOne == DBNull.Value || valueTwo == DBNull.Value || tempsignificantDigit == null || tempSignificantDigits == null)
                return;

            double minValue = Convert.ToDouble(valueOne);
            double maxValue = Convert.ToDouble(valueTwo);

            // Unparsable significant-digit values leave 0, so the message then shows whole
            // numbers.
            int minSigditis;
            int.TryParse(tempsignificantDigit.ToString(), out minSigditis);

            int maxSignditis;
            int.TryParse(tempSignificantDigits.ToString(), out maxSignditis);

            int significantDigit = Convert.ToInt32(sourceRow["SignificantDigit"]);
            // editedValue stays NaN when the text is not a number. Every comparison with NaN is
            // false, so a NaN skips the out-of-range message and the cross-field messages.
            double editedValue = double.NaN;
            try
            {
                editedValue = Convert.ToDouble(this.grdBase.Editor.Text);
            }
            catch
            {
                // A non-numeric text that differs from oldValue is warned about (with editing
                // allowed) and reverted in the editor.
                if (oldValue?.ToString().Trim() != this.grdBase.Editor.Text)
                {
                    if (AllowEdit)
                        MessageBox.Show(Common.Properties.Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    this.grdBase.Editor.Text = oldValue != null ? oldValue.ToString() : sourceRow["FieldValue"].ToString();
                }
            }

            // The caption gets the prefix when one is set, e.g. prefix "Channel" and caption
            // "Gain" give "Channel Gain".
            string fieldCaption = !string.IsNullOrEmpty(this.PrefixForValidationMessage) ? this.PrefixForValidationMessage + " " + sourceRow["FieldCaption"].ToString().Trim() : sourceRow["FieldCaption"].ToString().Trim();
            // Bounds are rounded away from zero first: min 0.125 with 2 digits becomes 0.13, so
            // 0.12 is refused.
            if (editedValue < Math.Round(minValue, significantDigit, MidpointRounding.AwayFromZero) || editedValue > Math.Round(maxValue, significantDigit, MidpointRounding.AwayFromZero))
            {
                // An unchanged value is accepted even when it lies outside the range.
                if (oldValue != null && oldValue.ToString().Trim() == this.grdBase.Editor.Text.Trim())
                {
                    return;
                }

                string invalidMessage;
                // With link-length digits set, the bounds are formatted with their own digit
                // counts and the first field's caption without prefix; otherwise both use
                // SignificantDigit, e.g. 1.5 with "F2" shows "1.50".
                if (((RangeField)fields[0]).MaxLinkLengthSignificantDigit != null || ((RangeField)fields[0]).MinLinkLengthSignificantDigit != null)
                {
                    invalidMessage = string.Format(!string.IsNullOrEmpty(OutOfRangeMessage) ? OutOfRangeMessage : Common.Properties.Resources.InvalidRange_Message, fields[0].Caption.Trim(), minValue.ToString("F" + minSigditis), maxValue.ToString("F" + maxSignditis));
                }
                else
                {
                    invalidMessage = string.Format(!string.IsNullOrEmpty(OutOfRangeMessage) ? OutOfRangeMessage : Common.Properties.Resources.InvalidRange_Message, fieldCaption, minValue.ToString("F" + significantDigit), maxValue.ToString("F" + significantDigit));
                }

                this.grdBase.Editor.Text = oldValue != null ? oldValue.ToString() : sourceRow["FieldValue"].ToString();

                this.DisplayMessageAndUpdateCell(e, invalidMessage);
            }
            else
            {
                // Collects the limits set by other fields: the largest MinimumFieldValue and the
                // smallest MaximumFieldValue over all range fields. A NaN in the collector counts
                // as not yet set.
                RangeValidation rangeValidation = new RangeValidation();

                foreach (var field in fields)
                {
                    if (field is RangeField tempField)
                    {
                        if (tempField.RangeValidationWithFields != null)
                        {
                            if (double.IsNaN(rangeValidation.MinimumFieldValue) || rangeValidation.MinimumFieldValue < tempField.RangeValidationWithFields.MinimumFieldValue)
                            {
                                rangeValidation.MinimumFieldValue = tempField.RangeValidationWithFields.MinimumFieldValue;
                                rangeValidation.MinimumFieldName = tempField.RangeValidationWithFields.MinimumFieldName;
                            }
                            if (double.IsNaN(rangeValidation.MaximumFieldValue) || rangeValidation.MaximumFieldValue > tempField.RangeValidationWithFields.MaximumFieldValue)
                            {
                                rangeValidation.MaximumFieldValue = tempField.RangeValidationWithFields.MaximumFieldValue;
                                rangeValidation.MaximumFieldName = tempField.RangeValidationWithFields.MaximumFieldName;
                            }
                        }
                    }
                }

                // The value may not exceed the rounded MinimumFieldValue: with MinimumFieldValue
                // 10, entering 12 shows the "must be less than" message and reverts.
                if (editedValue > Math.Round(rangeValidation.MinimumFieldValue, significantDigit, MidpointRounding.AwayFromZero))
                {
                    this.grdBase.Editor.Text = oldValue != null ? oldValue.ToString() : sourceRow["FieldValue"].ToString();
                    string invalidMessage = string.Format(Common.Properties.Resources.MsgBox_ValueMustBeLessThan, fieldCaption, rangeValidation.MinimumFieldName, rangeValidation.MinimumFieldValue.ToString("F" + significantDigit));
                    this.DisplayMessageAndUpdateCell(e, invalidMessage);
                }
                else if (editedValue < Math.Round(rangeValidation.MaximumFieldValue, significantDigit, MidpointRounding.AwayFromZero))
                {
                    this.grdBase.Editor.Text = oldValue != null ? oldValue.ToString() : sourceRow["FieldValue"].ToString();
                    string invalidMessage = string.Format(Common.Properties.Resources.MsgBox_ValueMustBeGraterThan, fieldCaption, rangeValidation.MaximumFieldName, rangeValidation.MaximumFieldValue.ToString("F" + significantDigit));
                    this.DisplayMessageAndUpdateCell(e, invalidMessage);
                }
            }
        }

        /// <summary>
        /// Validate Location field for geo location
        /// </summary>
        /// <param name="e">Event Agrs</param>
        /// <param name="sourceRow">Selected Row </param>
        /// <param name="field">Fields Collection</param>
        private void ValidateLinkField(ValidateEditEventArgs e, DataRow sourceRow, List<Field> field)
        {
            // Checks a location typed as two numbers split by the culture's list separator.
            // Nothing is checked without edit permission or for blank text. Any exception inside
            // is ignored.
            try
            {
                if (this.AllowEdit && this.grdBase.Editor != null && this.grdBase.Editor.Text.Trim() != string.Empty)
                {
                    // The separator comes from the current culture, so it is "," under en-US and
                    // ";" under many European cultures.
                    string fieldSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                    double latitude;
                    double longitude;
                    bool invalidRange;
                    if (IsValidGeoLocation(this.grdBase.Editor.Text, out latitude, out longitude, out invalidRange))
                    {
                        LinkField linkField = field[0] as LinkField;
                        if (linkField == null)
                            return;

                        // A valid location is stored on the link field, the cell gets the link
                        // style back and the editor shows the field's own Value text.
                        linkField.Latitude = latitude;
                        linkField.Longitude = longitude;

                        CellRange range = this.grdBase.Selection;
                        range.Style = GridStyles.LinkStyle;

                        this.grdBase.Editor.Text = linkField.Value.ToString();
                    }
                    else
                    {
                        // A bad range and a bad format get different messages; the format message
                        // names the separator to use.
                        if (invalidRange)
                        {
                            string tempFieldCaption = sourceRow["FieldCaption"].ToString();
                            MessageBox.Show(string.Format(CultureInfo.CurrentCulture, Common.Properties.Resources.GeolocationInvalidRange_Message, tempFieldCaption), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show(string.Format(CultureInfo.CurrentCulture, Common.Properties.Resources.GeolocationInvalidValue_Message, fieldSeparator), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        if (oldValue != null)
                        {
                            // When oldValue holds ';', ValidateEdit is detached while the text is
                            // reset and focus restored, and then attached again.
                            if (oldValue.ToString().Contains(";"))
                            {
                                this.grdBase.ValidateEdit -= new ValidateEditEventHandler(this.grdBase_ValidateEdit);
                                this.grdBase.Editor.Text = this.oldValue.ToString();
                                this.grdBase.Focus();
                                this.grdBase.ValidateEdit += new ValidateEditEventHandler(this.grdBase_ValidateEdit);
                            }
                            else
                            {
                                this.grdBase.Editor.Text = oldValue.ToString();
                                this.grdBase.Focus();
                            }
                        }

                        // The edit is cancelled so the editor stays open with the reverted text.
                        e.Cancel = true;
                        isPasteOperationPerformed = false;
                    }
                }
                if (this.AllowEdit && this.grdBase.Editor != null)
                {
                    // Whitespace-only text is turned into an empty text.
                    if (this.grdBase.Editor.Text.Trim() == string.Empty)
                    {
                        this.grdBase.Editor.Text = string.Empty;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// To Validate if the Geo location is valid
        /// </summary>
        /// <param name="geoLocation">Geo location to be validated</param>
        /// <param name="latitude">Actual latitude value to be received from ExtraValue 1</param>
        /// <param name="longitude">Actual longitude value to be received from ExtraValue 2</param>
        /// <param name="invalidRange">true if the latitude and longitude in range is invalid </param>
        /// <returns>true for valid values</returns>
        private static bool IsValidGeoLocation(string geoLocation, out double latitude, out double longitude, out bool invalidRange)
        {
            // Latitude must lie in [-90, 90] and longitude in [-180, 180]; invalidRange is true
            // only when both numbers parse but one is out of range. Examples with separator ",":
            // "47.5, 8.2" is valid, "95,10" sets invalidRange, "47.5" and "1,2,3" are invalid with
            // invalidRange false.
            latitude = longitude = double.NaN;
            invalidRange = false;
            string fieldSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            bool isValid = true;
            if (!geoLocation.Contains(fieldSeparator))
            {
                isValid = false;
            }
            else
            {
                // Splitting keeps empty parts, so "1," gives two parts and is then caught by the
                // empty-part test.
                string[] locationCoordinates = geoLocation.Split(new string[] { fieldSeparator }, StringSplitOptions.None);
                if (locationCoordinates.Length != 2)
                {
                    isValid = false;
                }
                else if (locationCoordinates[0].Trim() == string.Empty || locationCoordinates[1].Trim() == string.Empty)
                {
                    isValid = false;
                }
                else if (!(double.TryParse(locationCoordinates[0], out latitude) && double.TryParse(locationCoordinates[1], out longitude)))
                {
                    isValid = false;
                }
                else if ((latitude < -90d) || (latitude > 90d) || (longitude < -180d) || (longitude > 180d))
                {
                    invalidRange = true;
                    isValid = false;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Shows the warning, then cancels the validation and reselects and focuses the same range,
        /// so the user stays in the cell; the paste flag is cleared.
        /// </summary>
        private void DisplayMessageAndUpdateCell(ValidateEditEventArgs e, string errorMessage)
        {
            MessageBox.Show(errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            CellRange range = this.grdBase.Selection;
            this.isPasteOperationPerformed = false;
            e.Cancel = true;
            this.grdBase.Select(range);
            this.grdBase.Focus();
        }

        /// <summary>
        /// Changes the culture's NaN and infinity symbols so "---" no longer parses as NaN or
        /// infinity while ValidateEdit converts text.
        /// </summary>
        private static void ChangeNaNSymbol()
        {
            Application.CurrentCulture.NumberFormat.NaNSymbol = "- --";
            Application.CurrentCulture.NumberFormat.PositiveInfinitySymbol = "- --";
            Application.CurrentCulture.NumberFormat.NegativeInfinitySymbol = "- --";
        }

        /// <summary>
        /// Puts "---" back as the NaN and infinity symbols; values that are NaN or infinite then
        /// show as "---", the placeholder that AddUnit, StartEdit and Copy test for.
        /// </summary>
        private static void RestoreNaNSymbol()
        {
            Application.CurrentCulture.NumberFormat.NaNSymbol = "---";
            Application.CurrentCulture.NumberFormat.PositiveInfinitySymbol = "---";
            Application.CurrentCulture.NumberFormat.NegativeInfinitySymbol = "---";
        }

        /// <summary>
        /// Added back the unit if removed at either OptionField or NameEdit
        /// </summary>
        /// <param name="sender">Object instance</param>
        /// <param name="e">Event Arguments</param>
        private void grdBase_LeaveEdit(object sender, RowColEventArgs e)
        {
            // Runs when the editor closes. Option and name-editable rows get oldValue back when
            // the edit left the cell empty; other rows get their unit suffix back through AddUnit.
            DataRow sourceRow = GetDataRow(e.Row);

            if (sourceRow == null)
                return;

            var tempFields = (List<Field>)sourceRow["Field"];
            if (tempFields.Count > 0 && tempFields[0] is OptionField || tempFields[0] is NameEditableField)
            {
                if (string.IsNullOrEmpty(this.grdBase.Clip) && oldValue != null)
                    this.grdBase.Clip = oldValue.ToString();
            }
            else
            {
                AddUnit(sourceRow);
            }
        }

        /// <summary>
        /// Edit event for Updation of data and bind with Field.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event arguments</param>
        private void grdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            // Writes a finished edit into the Field objects. It goes ahead only when the text
            // differs from a field's display value with an oldValue, or after a paste. The
            // FieldEdited handler may cancel, which puts the previous fields and text back;
            // otherwise an undo step is recorded. In every case except a cancel, the unit is added
            // back and the flags reset at the end.
            if (!AllowEdit) return;

            DataRow tempsourceRow = GetDataRow(e.Row);
            if (tempsourceRow == null)
                return;

            // The shown text is trimmed and written back, so trailing spaces never reach the
            // fields.
            string grdCellValue = this.grdBase.GetDataDisplay(e.Row, e.Col);
            if (!string.IsNullOrEmpty(grdCellValue))
            {
                grdCellValue = grdCellValue.Trim();
                // Making sure the trimmed value is set in the grid.
                this.grdBase.SetData(e.Row, e.Col, grdCellValue);
            }

#region role back the previous value if operation is not succeeded
            List<Field> sourceFields = (List<Field>)tempsourceRow["Field"];
            // True when any field's display value differs from the text.
            bool value = CheckUpdatedValue(grdCellValue?.Trim(), sourceFields);

            if ((oldValue != null && value) || isPasteOperationPerformed)
#endregion
            {
                // The unit is removed before the text is converted into the fields.
                if (ValueContainsUnit(tempsourceRow))
                    RemoveUnit(e.Row);

                // Option and name-editable rows left empty get oldValue back and raise no event;
                // any other text counts as edited.
                if (sourceFields.Count > 0 &&(sourceFields[0] is OptionField || sourceFields[0] is NameEditableField))
                {
                    if (grdCellValue == string.Empty)
                    {
                        this.grdBase.SetData(e.Row, e.Col, oldValue);
                        isDataEdited = false;
                    }
                    else
                    {
                        isDataEdited = true;
                    }
                }

                // The colour comes from the fields' verdicts as they stand before UpdateAllFields
                // runs.
                ApplyThresholdStyle(tempsourceRow, e.Row, e.Col);

                if (this.FieldEdited != null && isDataEdited)
                {
                    // Clones are taken before the update; they restore the row on cancel and
                    // become the undo step's previous fields.
                    List<Field> previousFields = ((List<Field>)tempsourceRow["Field"]).Select(f => (Field)f.Clone()).ToList();
                    UpdateAllFields(tempsourceRow);

                    List<Field> updatedFields = (List<Field>)tempsourceRow["Field"];
                    // AfterSelChange is detached while handlers run and the selection is reset;
                    // both the cancel path and the normal path attach it again.
                    this.grdBase.AfterSelChange -= new RangeEventHandler(this.grdBase_AfterSelChange);

                    UpdatedFieldsEventArgs updateFieldEventArgs = new UpdatedFieldsEventArgs(updatedFields);

                    if (this.FieldEdited != null)
                    {
                        this.FieldEdited(this, updateFieldEventArgs);
                    }
                    // On cancel the row gets the clones back and the updated objects also get the
                    // previous values.
                    if (updateFieldEventArgs.IsCancelled)
                    {
                        // The cell shows oldValue plus a space and the unit, e.g. "12.5" and "mm"
                        // give "12.5 mm".
                        string currentValue = $"{oldValue} {tempsourceRow["Unit"]}"; // creating new object, so that it will not be passed by address.
                        //Restoring back the previous fields.
                        tempsourceRow["Field"] = previousFields;
                        // Updating back all fields to preious value
                        for (int counter = 0; counter < updatedFields.Count; counter++)
                        {
                            updatedFields[counter].Value = previousFields[counter].Value;
                        }
                        // setting back(restricted value) at the current region.
                      
                        this.grdBase.SetData(e.Row, e.Col, currentValue);
                        this.grdBase.AfterSelChange += new RangeEventHandler(this.grdBase_AfterSelChange);
                        this.isDataEdited = false;
                        this.isPasteOperationPerformed = false;
                        
                        // Returning here skips the AddUnit step at the end.
                        return;
                    }
                    else
                    {
                        // The undo step keeps the previous fields, the first field's new value and
                        // the edited cell; CreateAndAddUndoOperation does nothing unless
                        // IsUndoSupported is true.
                        CreateAndAddUndoOperation(previousFields, updatedFields[0].Value,grdBase.GetCellRange(e.Row, e.Col));
                    }
                    var tempfields = (List<Field>)tempsourceRow["Field"];
                    if (tempfields.Count > 0)
                    {
                        // Option and name-editable rows, and edits on the last row, keep the same
                        // cell selected.
                        if (tempfields[0] is OptionField || tempfields[0] is NameEditableField)
                        {
                            this.grdBase.Select(e.Row, e.Col);
                        }
                    }
                    if (e.Row == this.grdBase.Rows.Count - 1)
                    {
                        this.grdBase.Select(e.Row, e.Col);
                    }
                    this.grdBase.AfterSelChange += new RangeEventHandler(this.grdBase_AfterSelChange);
                }
            }

            #region Adding back the unit if oldvalue is equal to the unit

            if (e.Col == this.grdBase.Cols.IndexOf("FieldValue"))
            {
                // The unit is added back to the edited value.
                AddUnit(tempsourceRow);

                if (isDataEdited)
                {
                    // After a real change oldValue becomes the new shown text, unit included, so a
                    // later Escape or revert returns to it.
                    oldValue = this.grdBase.GetDataDisplay(e.Row, e.Col);
                }
            }
            #endregion
            // Both flags are reset so the next edit starts clean.
            this.isDataEdited = false;
            this.isPasteOperationPerformed = false;
        }

        /// <summary>
        /// Check if the Value changes
        /// </summary>
        /// <param name="currentValue">Current value</param>
        /// <param name="tempFieldList">Fields to record values to</param>
        /// <returns></returns>
        private static bool CheckUpdatedValue(string currentValue, List<Field> tempFieldList)
        {
            // Returns true if any field's DisplayValue differs from the text: "12.5" against
            // "12.5" and "12.50" is true, against "12.5" alone is false; an empty list gives
            // false.
            return tempFieldList.Any(retField => currentValue != retField.DisplayValue);
        }

        /// <summary>
        /// With editing allowed, the grid starts an edit operation and keeps exactly one BeforeEdit
        /// subscription by removing before adding. A read-only selection jumps to the first
        /// editable row; otherwise column 0 of the current row is selected with AfterEdit detached.
        /// In the designer this handler comes before GrdBase_Enter on the same event, so its
        /// started notice is followed by a finished one.
        /// </summary>
        private void grdBase_Enter(object sender, System.EventArgs e)
        {
            if (AllowEdit)
            {
                EditOperations.OnEditOperationStarted(this, null);
                grdBase.BeforeEdit -= grdBase_BeforeEdit;
                grdBase.BeforeEdit += grdBase_BeforeEdit;
            }

            if (isSelectionReadOnly())
            {
                // Find first row that is first enabled
                int tempFirstActiveRow = GetFirstActiveRow();

                if (tempFirstActiveRow >= 0)
                {
                    this.grdBase.Select(tempFirstActiveRow, 0, true);
                }
            }
            else
            {
                this.grdBase.AfterEdit -= new RowColEventHandler(this.grdBase_AfterEdit);
                this.grdBase.Select(this.grdBase.Selection.r1, 0, true);
                this.grdBase.AfterEdit += new RowColEventHandler(this.grdBase_AfterEdit);
            }
        }

        /// <summary>
        /// False for no valid selection, an unbound row or a DBNull ReadOnly; otherwise the row's
        /// ReadOnly value.
        /// </summary>
        private bool isSelectionReadOnly()
        {
            if (!this.grdBase.Selection.IsValid)
                return false;

            //Difference between Tricorder and user edited measurements is the DataRow
            //will not be there for tricorder measurements. Only Read Only fields are valid for set re-configured status. 
            DataRow tempsourceRow1 = GetDataRow(this.grdBase.Selection.r1);
            return !(tempsourceRow1 == null || tempsourceRow1["ReadOnly"] == DBNull.Value) && Convert.ToBoolean(tempsourceRow1["ReadOnly"]);
        }

        /// <summary>
        /// Entering the control itself starts an edit operation when editing is allowed.
        /// </summary>
        private void BaseGrid_Enter(object sender, EventArgs e)
        {
            if (AllowEdit) { EditOperations.OnEditOperationStarted(this, null); }
        }

        /// <summary>
        /// Ctrl+X records the selected text as oldValue and sets the paste flag so AfterEdit takes
        /// the change; Ctrl+V only marks the data as edited, since Paste sets the paste flag.
        /// </summary>
        private void grdBase_KeyDown(object sender, KeyEventArgs e)
        {
            if (!AllowEdit || !this.grdBase.Selection.IsValid)
                return;

            if (e.Control && e.KeyCode == Keys.X)
            {
                oldValue = this.grdBase.Selection.Data.ToString();
                isDataEdited = true;
                isPasteOperationPerformed = true;
            }

            if (e.Control && e.KeyCode == Keys.V)
            {
                isDataEdited = true;
            }
        }

        /// <summary>
        /// A mouse double-click raises Click and then DoubleClick, so after it isOperationAllowed
        /// is true and Cut and Paste may run.
        /// </summary>
        private void GrdBase_DoubleClick(object sender, EventArgs e)
        {
            isOperationAllowed = true;
            EditOperations.EnableOnEditStarted(this, null);
        }

        /// <summary>
        /// A single click disallows Cut and Paste and ends the edit operation.
        /// </summary>
        private void GrdBase_Click(object sender, EventArgs e)
        {
            isOperationAllowed = false;
            EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Every time the grid is entered the edit operation is reported as finished, after the
        /// start notice from grdBase_Enter.
        /// </summary>
        private void GrdBase_Enter(object sender, EventArgs e)
        {
            EditOperations.OnEditOperationFinished(sender, e);
        }

        /// <summary>
        /// Each keystroke in the editor allows Cut and Paste; a character from the row's
        /// not-allowed list is swallowed.
        /// </summary>
        private void grdBase_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            EditOperations.EnableOnEditStarted(this, null);
            isOperationAllowed = true;
            if (notAllowedCharacters != null && notAllowedCharacters.Count > 0 && !ValidateSpecialCharKeys(e))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks whether the typed character is allowed in the field
        /// </summary>
        /// <param name="e">Key press arguments</param>
        /// <returns>false if the character is not allowed</returns>
        private bool ValidateSpecialCharKeys(KeyPressEditEventArgs e)
        {
            // Only value and caption columns are filtered; other columns accept any character.
            if (this.grdBase.Cols[e.Col].Name == "FieldValue" || this.grdBase.Cols[e.Col].Name == "FieldCaption")
            {
                if (notAllowedCharacters.Exists(character => character == e.KeyChar))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks text typed in the editor. Nothing happens without edit permission, a valid
        /// selection or an editor, or when the text equals oldValue (null counts as empty). Without
        /// restricted characters any change marks the data as edited.
        /// </summary>
        private void grdBase_ChangeEdit(object sender, EventArgs e)
        {
            if (!AllowEdit || !this.grdBase.Selection.IsValid || this.grdBase.Editor == null || this.grdBase.Editor.Text == (oldValue?.ToString() ?? string.Empty))
                return;

            if (notAllowedCharacters != null && notAllowedCharacters.Count > 0)
            {
                // Text longer than 25 is cut to 25 and copied to the cell, with ChangeEdit
                // detached so setting the text does not run this handler again. The caret goes to
                // one before its old place, at least 0: with 26 characters and the caret at 26, it
                // ends at 25.
                if (this.grdBase.Editor.Text.Length > MaxFieldValueLength)
                {
                    this.grdBase.ChangeEdit -= new EventHandler(grdBase_ChangeEdit);
                    int caretPosition = ((TextBox)this.grdBase.Editor).SelectionStart - 1;
                    this.grdBase.Editor.Text = this.grdBase.Editor.Text.Substring(0, MaxFieldValueLength);
                    if (caretPosition < 0)
                        caretPosition = 0;

                    this.grdBase[this.grdBase.RowSel, this.grdBase.ColSel] = this.grdBase.Editor.Text;
                    ((TextBox)this.grdBase.Editor).SelectionStart = caretPosition;
                    this.grdBase.ChangeEdit += new EventHandler(grdBase_ChangeEdit);
                }

                // Text without restricted characters marks the edit; otherwise a warning is shown
                // and the editor and cell go back to oldValue, again with ChangeEdit detached.
                if (ValidateSpecialCharKeys(this.grdBase.Editor.Text))
                {
                    isDataEdited = true;
                    return;
                }

                MessageBox.Show(Common.Properties.Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.grdBase.ChangeEdit -= new EventHandler(grdBase_ChangeEdit);
                this.grdBase.Editor.Text = Convert.ToString(oldValue).TrimEnd(' ');
                this.grdBase[this.grdBase.RowSel, this.grdBase.ColSel] = Convert.ToString(oldValue);
                this.grdBase.ChangeEdit += new EventHandler(grdBase_ChangeEdit);
                isDataEdited = false;
                return;
            }

            isDataEdited = true;
        }

        /// <summary>
        /// Checks whether the text holds none of the characters that are not allowed
        /// </summary>
        /// <param name="text">Text to check</param>
        /// <returns>false if the text holds a character that is not allowed</returns>
        private bool ValidateSpecialCharKeys(string text)
        {
            // The column comes from the selection; empty text always passes. Example: with '#' not
            // allowed, "A#1" fails.
            string columnName = this.grdBase.Cols[this.grdBase.Selection.c1].Name;
            if (columnName == "FieldValue" || columnName == "FieldCaption")
            {
                if (text != string.Empty)
                    return notAllowedCharacters.All(character => !text.Contains(character.ToString()));
            }
            return true;
        }

        /// <summary>
        /// Prepares the editor each time one opens; handlers are removed before they are added
        /// because the editor object can be reused.
        /// </summary>
        private void grdBase_SetupEditor(object sender, RowColEventArgs e)
        {
            ComboBox comboBox = this.grdBase.Editor as ComboBox;
            TextBox textBox = this.grdBase.Editor as TextBox;
            DateTimePicker dateTimePicker = this.grdBase.Editor as DateTimePicker;

            if (comboBox != null)
            {
                comboBox.DropDownClosed -= new EventHandler(combobox_DropDownClosed);
                // The drop-down shows every item; an empty list is skipped because
                // MaxDropDownItems must be at least 1.
                if (comboBox.Items.Count > 0)
                    comboBox.MaxDropDownItems = comboBox.Items.Count;

                comboBox.DropDownClosed += new EventHandler(combobox_DropDownClosed);
                return;
            }

            if (textBox != null)
            {
                // Rows with restricted characters get the 25 cap on the value column and skip
                // TextBoxMaxCharacterLength; otherwise a non-zero TextBoxMaxCharacterLength sets
                // the limit.
                if (notAllowedCharacters != null && notAllowedCharacters.Count > 0)
                {
                    SetMaximumLengthForTextBoxEditor(e, textBox);
                    return;
                }

                if (TextBoxMaxCharacterLength != 0)
                {
                    textBox.MaxLength = TextBoxMaxCharacterLength;
                }
            }
            else if (dateTimePicker != null)
            {
                dateTimePicker.CloseUp -= new EventHandler(dt_CloseUp);
                dateTimePicker.CloseUp += new EventHandler(dt_CloseUp);
                // Date rows load the first field's date into the picker; fields that are not
                // real-valued also put its text into the editor.
                var dateFields = (List<Field>)this.grdBase[e.Row, "Field"];
                if (!dateFields[0].IsValueReal)
                    this.grdBase.Editor.Text = dateFields[0].Value.ToString();

                dateTimePicker.Value = (DateTime)dateFields[0].Value;
            }
        }

        /// <summary>
        /// Closing the calendar counts as an edit even when the same date is chosen.
        /// </summary>
        private void dt_CloseUp(object sender, EventArgs e)
        {
            isDataEdited = true;
        }

        private void SetMaximumLengthForTextBoxEditor(RowColEventArgs e, TextBox textBox)
        {
            if (this.grdBase.Cols[e.Col].Name == "FieldValue")
                textBox.MaxLength = MaxFieldValueLength;
        }

        /// <summary>
        /// When the list closes with no item chosen, oldValue is restored into an empty cell and
        /// the edit is finished; with a choice the handler stays attached and does nothing.
        /// </summary>
        private void combobox_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null || comboBox.SelectedIndex >= 0)
                return;

            if (oldValue != null && string.IsNullOrEmpty(this.grdBase.Clip))
                this.grdBase.Clip = oldValue.ToString();

            comboBox.DropDownClosed -= new EventHandler(combobox_DropDownClosed);
            this.grdBase.FinishEditing();
        }
        #endregion  Event Handlers

        /// <summary>
        /// Compares the enum's name as text: "Vertical" and "Horizontal" set those bars, and any
        /// other value removes them.
        /// </summary>
        public void AutoScroll(ScrollPosition scrollPosition)
        {
            switch (scrollPosition.ToString())
            {
                case "Vertical":
                    this.grdBase.ScrollBars = ScrollBars.Vertical;
                    break;
                case "Horizontal":
                    this.grdBase.ScrollBars = ScrollBars.Horizontal;
                    break;
                default:
                    this.grdBase.ScrollBars = ScrollBars.None;
                    break;
            }
        }

        /// <summary>
        /// Backspace key method to get callback key value from grid
        /// </summary>
        public void Back()
        {
            // Backspace on the selected cell. A filled cell needs an editable type (Deletable or
            // PasteAndReset), edit permission and no cleared multi-value cell; the text is saved
            // to oldValue first and the data marked edited. An empty cell is handled only while a
            // TextBox editor is open.
            if (grdBase.RowSel == -1 || grdBase.ColSel == -1)
                return;

            string stringValue = this.grdBase[grdBase.RowSel, grdBase.ColSel].ToString();

            if (stringValue != string.Empty)
            {
                if (this.EditableType != EditableFeatureType.Deletable && this.EditableType != EditableFeatureType.PasteAndReset)
                    return;

                if (AllowEdit)
                {
                    if (isMultipleMeasurementsSelected)
                        return;

                    stringValue = this.grdBase[grdBase.RowSel, grdBase.ColSel].ToString();

                    if (!string.IsNullOrEmpty(stringValue)) { oldValue = stringValue; }

                    EditOperations.Back(this.grdBase);
                    this.isDataEdited = true;
                }
                else
                {
                    // Without edit permission the activation dialog appears only when
                    // ShowNotAllowedMessage is true and the message text parses as a bool.
                    if (ShowNotAllowedMessage)
                    {
                        bool newValue;
                        if (bool.TryParse(this.EditNotAllowedMessage, out newValue))
                        {
                            TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new TrialStateMessageBox.ActivateFeaturesMessageDialog(newValue);
                            activateFeaturesMessageDialog.ShowMessage();
                        }
                    }
                }
            }
            else
            {
                if (this.grdBase.Editor is TextBox)
                {
                    if (this.EditableType == EditableFeatureType.Deletable || this.EditableType == EditableFeatureType.PasteAndReset)
                    {
                        if (!AllowEdit)
                            return;

                        EditOperations.Back(this.grdBase);
                        this.isDataEdited = true;
                    }
                    else
                    {
                        if (ShowNotAllowedMessage)
                        {
                            bool newValue;
                            if (bool.TryParse(this.EditNotAllowedMessage, out newValue))
                            {
                                TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new TrialStateMessageBox.ActivateFeaturesMessageDialog(newValue);
                                activateFeaturesMessageDialog.ShowMessage();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete Key method for deleting key value stored in grid
        /// </summary>
        public void Delete()
        {
            // Checking if current cell is valid to perform delete
            if (this.grdBase.RowSel == -1 || this.grdBase.ColSel == -1)
                return;

            // Same rules as Back, with EditOperations.Delete doing the work; the filled-cell text
            // is saved to oldValue so Escape and validation can revert.
            string stringValue = this.grdBase[grdBase.RowSel, grdBase.ColSel].ToString();

            if (stringValue != string.Empty)
            {
                if (this.EditableType != EditableFeatureType.Deletable && this.EditableType != EditableFeatureType.PasteAndReset)
                    return;

                if (AllowEdit)
                {
                    if (isMultipleMeasurementsSelected)
                        return;

                    stringValue = this.grdBase[grdBase.RowSel, grdBase.ColSel].ToString();

                    if (!string.IsNullOrEmpty(stringValue)) { oldValue = stringValue; }

                    EditOperations.Delete(this.grdBase);
                    this.isDataEdited = true;
                }
                else
                {
                    if (ShowNotAllowedMessage)
                    {
                        bool newValue;
                        if (bool.TryParse(this.EditNotAllowedMessage, out newValue))
                        {
                            TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new TrialStateMessageBox.ActivateFeaturesMessageDialog(newValue);
                            activateFeaturesMessageDialog.ShowMessage();
                        }
                    }
                }
            }
            else
            {
                if (this.grdBase.Editor is TextBox)
                {
                    if (this.EditableType == EditableFeatureType.Deletable || this.EditableType == EditableFeatureType.PasteAndReset)
                    {
                        if (!AllowEdit)
                            return;

                        EditOperations.Delete(this.grdBase);
                        this.isDataEdited = true;
                    }
                    else
                    {
                        if (ShowNotAllowedMessage)
                        {
                            bool newValue;
                            if (bool.TryParse(this.EditNotAllowedMessage, out newValue))
                            {
                                TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new TrialStateMessageBox.ActivateFeaturesMessageDialog(newValue);
                                activateFeaturesMessageDialog.ShowMessage();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copy Operation
        /// used to Copy value from this control
        /// NOTE : Copy with comma separated for acualUnit in clipboard
        /// </summary>
        public void Copy()
        {
             // && binds before ||, so with editing allowed a copy goes ahead when the selection is
             // valid or an operation is allowed. Option and name-editable rows and empty cells
             // copy nothing.
             if (!this.AllowEdit || !this.grdBase.Selection.IsValid && !isOperationAllowed)
                return;

            DataRow tempSourceRow = GetDataRow(this.grdBase.Row);
            if (tempSourceRow == null)
                return;

            var tempAvailableFields = (List<Field>)tempSourceRow["Field"];
            if (tempAvailableFields[0] is OptionField || tempAvailableFields[0] is NameEditableField)
                return;

            string actualUnit = tempAvailableFields[0].Unit;
            // Set before StartEditing so StartEdit keeps a ';' text; an empty cell returns with
            // the flag still set until the next StartEdit.
            this.isCopyClicked = true;
            if (string.IsNullOrEmpty(this.grdBase.GetData(this.grdBase.Row, this.grdBase.Col).ToString().Trim()))
                return;

            // "---" goes to the clipboard as it is with no unit; other values are copied by
            // EditOperations with the unit after editing has started.
            if (this.grdBase.GetData(this.grdBase.Row, this.grdBase.Col).ToString().Trim() != "---") //for tricorder units should not be added.
            {
                this.grdBase.StartEditing();
                EditOperations.Copy(this.grdBase, actualUnit);
            }
            else
            {
                Clipboard.SetText("---");
            }
           
        }

        /// <summary>
        /// Cut Operation
        /// NOTE : Cut with comma separated for acualUnit in clipboard 
        /// </summary>
        public void Cut()
        {
            // Needs edit permission and isOperationAllowed, set by a double-click or a keystroke
            // in the editor; otherwise the activation dialog may be shown. The selection must be
            // valid and the type Copyable or PasteAndReset.
            if (!this.AllowEdit || !this.isOperationAllowed)
            {
                if (ShowNotAllowedMessage)
                {
                    bool newValue;
                    if (bool.TryParse(this.EditNotAllowedMessage, out newValue))
                    {
                        TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new TrialStateMessageBox.ActivateFeaturesMessageDialog(newValue);
                        activateFeaturesMessageDialog.ShowMessage();
                    }
                }
                return;
            }

            CellRange cellRange = this.grdBase.Selection;
            if (!cellRange.IsValid || this.EditableType != EditableFeatureType.Copyable && this.EditableType != EditableFeatureType.PasteAndReset)
                return;

            this.isCopyClicked = true;
            this.grdBase.StartEditing();
            // The previous oldValue is kept so it can be restored if the cut puts nothing on the
            // clipboard; the new oldValue is read after StartEditing, from the text StartEdit left
            // in the cell.
            string tempOldValue = this.oldValue.ToString();
            this.oldValue = this.grdBase[this.grdBase.RowSel, this.grdBase.ColSel].ToString();

            DataRow tempSourceRow = GetDataRow(this.grdBase.Row);
            if (tempSourceRow == null)
                return;

            var tempAvailableFields = (List<Field>)tempSourceRow["Field"];
            if (tempAvailableFields[0] is OptionField || tempAvailableFields[0] is NameEditableField)
                return;

            string actualUnit = tempAvailableFields[0].Unit;

            EditOperations.Cut(this.grdBase, actualUnit);
            if (Clipboard.GetText() == string.Empty)
            {
                this.oldValue = tempOldValue;
            }
            // A cut always marks the data as edited, so AfterEdit passes the cleared value to the
            // fields.
            isDataEdited = true;
        }

        /// <summary>
        /// Updating PasteRange Values for Threshold Grid
        /// </summary>
        private void ProcessRangeField()
        {
            // Paste path for range rows: the paste flag makes AfterEdit accept the result even if
            // it matches the display values.
            if (this.EditableType != EditableFeatureType.Pasteable && this.EditableType != EditableFeatureType.PasteAndReset)
            {
                return;
            }

            this.isPasteOperationPerformed = true;
            EditOperations.PasteThresholdGrid(this.grdBase);
            this.isDataEdited = true;
        }

        /// <summary>
        /// Paste operation
        /// </summary>
        public void Paste()
        {
            // A type that cannot paste returns without a message. With permission, range rows use
            // the threshold paste, option and name-editable rows ignore the paste, and other rows
            // use the normal paste; without permission the activation dialog may be shown.
            if (this.EditableType != EditableFeatureType.Pasteable && this.EditableType != EditableFeatureType.PasteAndReset)
            {
                return;
            }

            if (this.AllowEdit && this.isOperationAllowed)
            {
                if (!this.grdBase.Selection.IsValid)
                    return;

                DataRow selectedRow = GetDataRow(this.grdBase.RowSel);

                if (selectedRow == null)
                    return;

                List<Field> availableFields = (List<Field>)selectedRow["Field"];
                if (availableFields[0] is RangeField)
                {
                    this.ProcessRangeField();
                }
                else
                {
                    if (!(availableFields[0] is OptionField) && !(availableFields[0] is NameEditableField))
                    {
                        this.isPasteOperationPerformed = true;
                        EditOperations.Paste(this.grdBase);
                        this.isDataEdited = true;
                    }
                }
            }
            else
            {
                if (ShowNotAllowedMessage)
                {
                    bool newValue;
                    if (bool.TryParse(this.EditNotAllowedMessage, out newValue))
                    {
                        TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new TrialStateMessageBox.ActivateFeaturesMessageDialog(newValue);
                        activateFeaturesMessageDialog.ShowMessage();
                    }
                }
            }
        }

        /// <summary>
        /// Editable type for grid cell
        /// </summary>
        public EditableFeatureType EditableType
        {
            // Only a selected FieldValue cell on a bound, non-read-only row with fields can be
            // edited. Option rows give None; every other row gives PasteAndReset, e.g. the value
            // cell of an editable range row. Any other column or no selection gives None.
            get
            {
                EditableFeatureType Tempeditabletype = EditableFeatureType.None;

                if (this.grdBase.Cols["FieldValue"] != null && this.grdBase.ColSel == this.grdBase.Cols["FieldValue"].Index)
                {
                    if (this.grdBase.RowSel != -1)
                    {
                        DataRow sourceRow = GetDataRow(this.grdBase.RowSel);

                        if (sourceRow == null)
                            return Tempeditabletype;

                        if (Convert.ToBoolean(sourceRow["ReadOnly"]))
                            return Tempeditabletype;

                        List<Field> fields = (List<Field>)sourceRow["Field"];
                        if (fields == null || fields.Count <= 0)
                            return Tempeditabletype;

                        Field field = fields[0];

                        if (field is OptionField)
                        {
                            Tempeditabletype = EditableFeatureType.None;
                        }
                        else if (field is NameEditableField)
                        {
                            Tempeditabletype = this.grdBase.ColSel == this.grdBase.Cols["FieldCaption"].Index ? EditableFeatureType.None : EditableFeatureType.PasteAndReset;
                        }
                        else
                        {
                            Tempeditabletype = EditableFeatureType.PasteAndReset;
                        }
                    }
                    else
                    {
                        Tempeditabletype = EditableFeatureType.None;
                    }
                }
                else
                {
                    Tempeditabletype = EditableFeatureType.None;
                }
                return Tempeditabletype;
            }
        }
        /// <summary>
        /// Web Url navigation Method
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Mouse Event arguments</param>
        private void grdBase_MouseDown(object sender, MouseEventArgs e)
        {
            // Any cell hit raises FieldSelected. A URL is opened only when the hand cursor is
            // shown, the column is 3, the first field is a link in a cell styled "LinkStyle", the
            // URL is not empty, an internet connection is reported and the host is a physical PC.
            // Any exception from Process.Start is ignored.
            HitTestInfo hit = this.grdBase.HitTest(e.X, e.Y);
            if (hit.Type != HitTestTypeEnum.Cell)
            {
                return;
            }
            var fieldsIn = this.grdBase[hit.Row, "Field"] as List<Field>;
            FieldSelected?.Invoke(this, fieldsIn);
            if (this.Cursor != Cursors.Hand || hit.Column != 3)
                return;

            if (fieldsIn != null && fieldsIn.Count > 0 && fieldsIn[0] is LinkField && this.grdBase.GetCellStyle(hit.Row, hit.Column).Name == "LinkStyle")
            {
                LinkField linkfield = fieldsIn[0] as LinkField;

                if (linkfield == null || string.IsNullOrEmpty(linkfield.Url) || !Common.Utilities.IsConnectedToInternet() || !HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
                    return;

                try
                {
                    Process.Start(linkfield.Url);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Mouse move event to change the cursor style to hand when the cell has a link
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Mouse event arguments</param>
        private void grdBase_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows the hand cursor only over column-3 cells whose IsLink is true and whose style
            // is "LinkStyle", and only to the left of where the drawn text ends: a cell starting
            // at X 100 with text 60 pixels wide shows the hand for X below 160.
            HitTestInfo hit = this.grdBase.HitTest(e.X, e.Y);
            bool applyLinkCursor = false;

            if (hit.Type == HitTestTypeEnum.Cell && hit.Column == 3)
            {
                if (this.grdBase[hit.Row, "IsLink"] != DBNull.Value && Convert.ToBoolean(this.grdBase[hit.Row, "IsLink"]))
                {
                    if (this.grdBase.GetCellStyle(hit.Row, hit.Column).Name == "LinkStyle")
                    {
                        CellRange range = this.grdBase.GetCellRange(hit.Row, hit.Column);
                        using (System.Drawing.Graphics graphics = this.grdBase.CreateGraphics())
                        {
                            Rectangle cellRectangle = this.grdBase.GetCellRect(hit.Row, hit.Column, true);
                            // The width is measured with the grid font on a graphics object that
                            // the using block disposes.
                            int measureStringLength = (int)graphics.MeasureString(range.DataDisplay, this.grdBase.Font).Width;
                            if (cellRectangle.Left + measureStringLength > e.X)
                            {
                                applyLinkCursor = true;
                            }
                        }
                    }
                }
            }
            // Every other position gets the default cursor, which also stops MouseDown from
            // opening links.
            this.Cursor = applyLinkCursor ? Cursors.Hand : Cursors.Default;
        }
    }
}
