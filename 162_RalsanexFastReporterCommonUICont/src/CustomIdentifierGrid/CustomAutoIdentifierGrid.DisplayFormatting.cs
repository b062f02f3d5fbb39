/*
 * Sets up the column layout, captions, widths and styles of the grdCustomId identifier grid in two
 * display modes. It then walks the data rows and styles each row's Start, Stop and Step cells and
 * its Auto Increment check box according to that row's Auto Increment text.
 * SetDefaultDisplayJobValidator makes FieldCaption editable, gives Auto Increment an editable bool
 * style and shows Sequence. SetDefaultDisplay makes the identifier, value, Auto Increment, Start,
 * Stop, Step and Sequence columns non-editable and shows Level instead. FormatAutoIncrementColumn
 * reads the Auto Increment column's AllowEditing flag, so the styles it picks depend on which of
 * the two setups ran first. Key presses update the shared isDataEdited flag, and UpdateAllFields
 * copies a row's FieldValue into the Field objects held in its Field column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.DataGridAutoIDConfigurationView;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Cookbook;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Job;
using Ralsanex.FastReporter.ContractLayer.License;
using Ralsanex.FastReporter.Contracts;

using Localization = Ralsanex.FastReporter.Common.Properties.Resources;


namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomAutoIdentifierGrid
    {
        /// <summary>
        /// Sets the default display job validator.
        /// </summary>
        private void SetDefaultDisplayJobValidator()
        {
            // Each width is multiplied by DpiSetter.DpiFactor and truncated to int. For example, a
            // factor of 1.5 turns the 30-pixel Select column into 45.
            grdCustomId.Cols["Field"].Visible = false;
            grdCustomId.Cols["Select"].Visible = true;
            grdCustomId.Cols["Select"].Width = (int)(30 * DpiSetter.DpiFactor);

            grdCustomId.Cols["FieldCaption"].Visible = true;
            grdCustomId.Cols["FieldCaption"].AllowEditing = true;
            grdCustomId.Cols["FieldCaption"].Caption = Localization.Identifiers;
            // The caption column width comes from a resource value rather than a literal and gets
            // the same DPI scaling.
            grdCustomId.Cols["FieldCaption"].Width = (int)(Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.CaptionColumnWidth * DpiSetter.DpiFactor);

            grdCustomId.Cols["FieldValue"].Width = (int)(120 * DpiSetter.DpiFactor);
            grdCustomId.Cols["FieldValue"].Caption = Localization.Values;

            // Builds a new bold Font from the current fixed-row font each time this setup runs.
            grdCustomId.Styles.Fixed.Font = new Font(grdCustomId.Styles.Fixed.Font, FontStyle.Bold);

            // Convert.ToInt32 turns each resource width into an integer before the DPI factor is
            // applied.
            grdCustomId.Cols["Auto Increment"].Width = (int)(Convert.ToInt32(Resources.Auto_Incr_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["Auto Increment"].Caption = Localization.Auto_Increment;
            grdCustomId.Cols["Start"].Width = (int)(Convert.ToInt32(Resources.Start_Width) * DpiSetter.DpiFactor);
            // Start and Stop stay free text. Step is typed ushort, so entered step values must
            // convert to a whole number from 0 to 65535.
            grdCustomId.Cols["Start"].DataType = typeof(string);
            grdCustomId.Cols["Stop"].DataType = typeof(string);
            grdCustomId.Cols["Step"].DataType = typeof(ushort);
            grdCustomId.Cols["Stop"].Width = (int)(Convert.ToInt32(Resources.Stop_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["Step"].Width = (int)(Convert.ToInt32(Resources.Step_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["FieldName"].Visible = false;

            grdCustomId.Cols["Level"].Visible = false;

            // The editable bool style draws Auto Increment as a check box that the user can toggle
            // in this mode.
            grdCustomId.Cols["Auto Increment"].Style = Ralsanex.FastReporter.Common.UI.Controls.GridStyles.BoolEditableStyle;

            grdCustomId.Cols["Start"].Caption = Localization.Start;
            grdCustomId.Cols["Stop"].Caption = Localization.Stop;
            grdCustomId.Cols["Step"].Caption = Localization.Step;

            grdCustomId.Cols["Sequence"].AllowEditing = false;
            grdCustomId.Cols["Sequence"].Caption = Localization.Sequence;
            grdCustomId.Cols["Sequence"].Width = (int)(120 * DpiSetter.DpiFactor);
            grdCustomId.Cols["Sequence"].Visible = true;

            grdCustomId.Cols["SeqData"].AllowEditing = false;
            grdCustomId.Cols["SeqData"].Visible = false;
        }

        /// <summary>
        /// Sets the default display.
        /// </summary>
        private void SetDefaultDisplay()
        {
            // Here the identifier and value columns are addressed by position 1 and 2, so
            // reordering the grid's columns changes which columns receive these captions and
            // settings.
            grdCustomId.Cols["Field"].Visible = false;
            grdCustomId.Cols["Select"].Width = (int)(45 * DpiSetter.DpiFactor);
            grdCustomId.Cols[1].Caption = Localization.Identifiers;
            grdCustomId.Cols[1].AllowEditing = false;
            grdCustomId.Cols[1].Width = (int)(100 * DpiSetter.DpiFactor);
            grdCustomId.Cols[2].Width = (int)(120 * DpiSetter.DpiFactor);
            grdCustomId.Cols[2].Caption = Localization.Values;

            grdCustomId.Styles.Fixed.Font = new Font(grdCustomId.Styles.Fixed.Font, FontStyle.Bold);

            grdCustomId.Cols["Auto Increment"].Width = (int)(Convert.ToInt32(Resources.Auto_Incr_Width) * DpiSetter.DpiFactor);


            // Read-only styles only change how the cells look. The AllowEditing flags set further
            // down are what actually block editing.
            grdCustomId.Cols[1].Style = Ralsanex.FastReporter.Common.UI.Controls.GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Auto Increment"].Style = Ralsanex.FastReporter.Common.UI.Controls.GridStyles.BoolReadOnlyStyle;
            grdCustomId.Cols["Start"].Style = Ralsanex.FastReporter.Common.UI.Controls.GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Stop"].Style = Ralsanex.FastReporter.Common.UI.Controls.GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Step"].Style = Ralsanex.FastReporter.Common.UI.Controls.GridStyles.ReadOnlyStyle;
            grdCustomId.Cols["Auto Increment"].Caption = Localization.Auto_Increment;
            grdCustomId.Cols["Start"].Width = (int)(Convert.ToInt32(Resources.Start_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["Stop"].Width = (int)(Convert.ToInt32(Resources.Stop_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["Step"].Width = (int)(Convert.ToInt32(Resources.Step_Width) * DpiSetter.DpiFactor);
            grdCustomId.Cols["FieldName"].Visible = false;
            // Level is shown only in this mode, and its width of 40 is not multiplied by the DPI
            // factor.
            grdCustomId.Cols["Level"].Visible = true;
            grdCustomId.Cols["Level"].Width = 40;

            grdCustomId.Cols[1].AllowEditing = false;
            grdCustomId.Cols[2].AllowEditing = false;
            grdCustomId.Cols["Auto Increment"].AllowEditing = false;
            grdCustomId.Cols["Start"].AllowEditing = false;
            grdCustomId.Cols["Stop"].AllowEditing = false;
            grdCustomId.Cols["Step"].AllowEditing = false;

            grdCustomId.Cols["Start"].Caption = Localization.Start;
            grdCustomId.Cols["Stop"].Caption = Localization.Stop;
            grdCustomId.Cols["Step"].Caption = Localization.Step;

            grdCustomId.Cols["Sequence"].AllowEditing = false;
            grdCustomId.Cols["SeqData"].AllowEditing = false;
            grdCustomId.Cols["SeqData"].Visible = false;
        }

        /// <summary>
        /// Formats the auto increment column.
        /// </summary>
        private void FormatAutoIncrementColumn()
        {
            // Row 0 is the title row, so the scan starts at 1. Rows with an empty FieldCaption are
            // locked as a whole. Other rows are styled by comparing the Auto Increment cell's text
            // with bool.ToString() ("True" or "False"), with the empty string, or with
            // "BlankData".
            for (int rowNumber = 1; rowNumber < grdCustomId.Rows.Count; rowNumber++)
            {
                if (grdCustomId.Rows[rowNumber]["FieldCaption"].ToString() != string.Empty)
                {
                    // First pass for "False": the range from Start through Step gets the unchecked
                    // style, the editable or non-editable variant depending on the Auto Increment
                    // column's AllowEditing.
                    if (grdCustomId.Rows[rowNumber]["Auto Increment"].ToString() == false.ToString())
                    {
                        CellRange cr = grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["Start"].Index, rowNumber, grdCustomId.Cols["Step"].Index);
                        cr.Style = grdCustomId.Cols["Auto Increment"].AllowEditing
                            ? GridStyles.UnCheckedStyle
                            : GridStyles.NonEditableUnCheckedStyle;
                    }

                    if (grdCustomId.Rows[rowNumber]["Auto Increment"].ToString() == true.ToString())
                    {
                        CellRange cr = grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["Start"].Index, rowNumber, grdCustomId.Cols["Step"].Index);
                        // For "True" with an editable Auto Increment column, the number style is
                        // applied only when the FieldCaption cell has no style of its own.
                        // Otherwise the range keeps whatever style it already had.
                        if (grdCustomId.Cols["Auto Increment"].AllowEditing)
                        {
                            CellRange headingCr = grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["FieldCaption"].Index, rowNumber, grdCustomId.Cols["FieldCaption"].Index);
                            if (headingCr.Style == null)
                            {
                                cr.Style = GridStyles.NumberEditableStyle;
                            }
                        }
                        else
                        {
                            cr.Style = GridStyles.NumberEditableStyleWithGrayBackground;
                        }
                    }

                    // Runs for every captioned row after the range styles and before the check box
                    // state is set, whatever the Auto Increment text is.
                    SetSequenceData(rowNumber);

                    // Empty text produces a grayed tri-state box. The second assignment replaces
                    // TriStateReadOnlyStyle, so the range ends with UnCheckedStyle when editable
                    // and the gray-background number style when not.
                    if (grdCustomId.Rows[rowNumber]["Auto Increment"].ToString() == string.Empty)
                    {
                        grdCustomId.SetCellCheck(rowNumber, grdCustomId.Cols["Auto Increment"].Index, CheckEnum.TSGrayed);
                        CellRange cr = grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["Start"].Index, rowNumber, grdCustomId.Cols["Step"].Index);
                        cr.Style = GridStyles.TriStateReadOnlyStyle;

                        cr = grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["Start"].Index, rowNumber, grdCustomId.Cols["Step"].Index);
                        cr.Style = grdCustomId.Cols["Auto Increment"].AllowEditing
                            ? GridStyles.UnCheckedStyle
                            : GridStyles.NumberEditableStyleWithGrayBackground;
                    }
                    else if (grdCustomId.Rows[rowNumber]["Auto Increment"].ToString() == false.ToString())
                    {
                        // ClearFlags.All removes the cell's text and style before SetCellCheck, so
                        // the "False" text is replaced by an unchecked box.
                        CellRange cr = grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["Auto Increment"].Index, rowNumber, grdCustomId.Cols["Auto Increment"].Index);
                        cr.Clear(ClearFlags.All);
                        grdCustomId.SetCellCheck(rowNumber, grdCustomId.Cols["Auto Increment"].Index, CheckEnum.Unchecked);
                    }
                    else if (grdCustomId.Rows[rowNumber]["Auto Increment"].ToString() == true.ToString())
                    {
                        // Same replacement for "True", leaving a checked box in place of the text.
                        grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["Auto Increment"].Index, rowNumber, grdCustomId.Cols["Auto Increment"].Index).Clear(ClearFlags.All);
                        grdCustomId.SetCellCheck(rowNumber, grdCustomId.Cols["Auto Increment"].Index, CheckEnum.Checked);
                    }
                    else if (grdCustomId.Rows[rowNumber]["Auto Increment"].ToString() == "BlankData")
                    {
                        // A "BlankData" marker clears the Auto Increment cell and gives it a
                        // read-only style with no box. Start through Step first gets a number
                        // style. If Start is empty, Start, Stop and Step are then each switched to
                        // read-only.
                        CellRange cr = grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["Auto Increment"].Index, rowNumber, grdCustomId.Cols["Auto Increment"].Index);
                        cr.Clear(ClearFlags.All);

                        cr = grdCustomId.GetCellRange(
                            rowNumber, grdCustomId.Cols["Start"].Index, rowNumber, grdCustomId.Cols["Step"].Index);

                        cr.Style = grdCustomId.Cols["Auto Increment"].AllowEditing
                            ? GridStyles.NumberEditableStyle
                            : GridStyles.NumberEditableStyleWithGrayBackground;

                        cr = grdCustomId.GetCellRange(rowNumber, grdCustomId.Cols["Auto Increment"].Index, rowNumber, grdCustomId.Cols["Auto Increment"].Index);
                        cr.Style = GridStyles.ReadOnlyStyle;

                        cr = grdCustomId.GetCellRange(
                            rowNumber, grdCustomId.Cols["Start"].Index, rowNumber, grdCustomId.Cols["Start"].Index);
                        if (cr.Data.ToString() == string.Empty)
                        {
                            cr.Style = GridStyles.ReadOnlyStyle;
                            cr = grdCustomId.GetCellRange(
                                rowNumber, grdCustomId.Cols["Stop"].Index, rowNumber, grdCustomId.Cols["Stop"].Index);
                            cr.Style = GridStyles.ReadOnlyStyle;
                            cr = grdCustomId.GetCellRange(
                                rowNumber, grdCustomId.Cols["Step"].Index, rowNumber, grdCustomId.Cols["Step"].Index);
                            cr.Style = GridStyles.ReadOnlyStyle;
                        }
                    }
                }
                else
                {
                    // A row-level AllowEditing of false blocks edits in this row even in columns
                    // that allow editing.
                    grdCustomId.Rows[rowNumber].Style = GridStyles.ReadOnlyStyle;
                    grdCustomId.Rows[rowNumber].AllowEditing = false;
                }
            }
        }

        /// <summary>
        /// Formats the custom grid.
        /// </summary>
        private void FormatCustomGrid()
        {
            // Uses the same caption test as FormatAutoIncrementColumn, but rows without a caption
            // are left untouched here rather than locked.
            for (int rowNumber = 1; rowNumber < grdCustomId.Rows.Count; rowNumber++)
            {
                if (grdCustomId.Rows[rowNumber]["FieldCaption"].ToString() != string.Empty)
                {
                    FormatAutoIncrementStartStopStepCols(rowNumber);
                }
            }
        }

        /// <summary>
        /// Applies the title style.
        /// </summary>
        private void ApplyTitleStyle()
        {
            // The title style spans row 0 across every column. The top-left cell's text is then
            // replaced by a single space so that it shows no header.
            CellRange cr = grdCustomId.GetCellRange(0, 0, 0, grdCustomId.Cols.Count - 1);
            cr.Style = GridStyles.TitleStyle;

            cr = grdCustomId.GetCellRange(0, 0, 0, 0);
            cr.Data = " ";
        }

        private DataRow GetDataRow(int rowIndex)
        {
            // A bound row exposes a DataRowView as its DataSource, and the underlying DataRow is
            // returned. A row with no DataSource yields null.
            return grdCustomId.Rows[rowIndex].DataSource != null ? (DataRow)((DataRowView)grdCustomId.Rows[rowIndex].DataSource).Row : null;
        }

        private bool CheckIfContainNone(RangeEventArgs e)
        {
            // Only the top row (r1) of the new selection is checked. The method returns true as
            // soon as any Field in that row's list has an empty caption, or a caption equal,
            // ignoring case, to the None resource or to "None". A null or empty list, or a Field
            // value that is not a List<Field>, returns false.
            DataRow row = GetDataRow(e.NewRange.r1);
            List<Field> field = row["Field"] as List<Field>;
            if (field != null && field.Count > 0)
            {
                foreach (Field field1 in field)
                {
                    if (field1.Caption == string.Empty || field1.Caption.ToLower().Equals(Resources.None.ToLower()) || field1.Caption.ToLower().Equals("None".ToLower()))
                    {
                        return true;
                    }
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// This function is mainly here to ensure the style for auto increment column is set after entry edit operations (undo, inter change entries etc ).
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns>cell range</returns>
        private CellRange SetStyleForAutoIncrement(RowColEventArgs e)
        {
            // Resets the whole Auto Increment column to the editable bool style. It then works on
            // the event's cell, which is given by e.Row and e.Col and need not be in that column.
            grdCustomId.Cols["Auto Increment"].Style = GridStyles.BoolEditableStyle;
            CellRange lstcr = default(CellRange);
            if (grdCustomId[e.Row, e.Col] != null)
            {
                lstcr = grdCustomId.GetCellRange(e.Row, e.Col);

                // When the cell has data, it is cleared and its box is set from
                // applyEditableStyle: checked when true, unchecked when false. When the cell is
                // null, default(CellRange) is returned unchanged.
                if (!applyEditableStyle)
                {
                    lstcr.Clear(ClearFlags.All);
                    lstcr.Style = GridStyles.BoolEditableStyle;
                    lstcr.Checkbox = CheckEnum.Unchecked;
                }
                else
                {
                    lstcr.Clear(ClearFlags.All);
                    lstcr.Style = GridStyles.BoolEditableStyle;
                    lstcr.Checkbox = CheckEnum.Checked;
                }
            }

            return lstcr;
        }

        protected override bool ProcessCmdKey(ref Message m, Keys k)
        {
            // The key code is read from the message's WParam rather than from k. The listed
            // navigation codes leave isDataEdited as it was. Delete marks an edit only when
            // AllowEdit is set and isMultipleMeasurementsSelected is false, and any code not
            // listed marks the data as edited.
            switch (m.WParam.ToInt32())
            {
                case 9:
                    // special keys like TAB used for navigating when moving from one cell to another (but not changing the cell entries)
                    if (!this.isDataEdited)
                    {
                        this.isDataEdited = false;
                    }

                    break;

                case 13:
                case 37:
                case 38:
                case 39:
                case 40:
                case 113:
                    // special keys like ENT/UP Key/DOWN Key/LEFT Key/RIGHT Key used for navigating when moving from one cell to another (but not changing the cell entries)
                    if (!this.isDataEdited)
                    {
                        this.isDataEdited = false;
                    }

                    break;

                case 46:
                    // Delete Key
                    if (this.AllowEdit && !this.isMultipleMeasurementsSelected)
                    {
                        this.isDataEdited = true;
                    }
                    else
                    {
                        this.isDataEdited = false;
                    }

                    break;

                default:
                    this.isDataEdited = true;
                    break;
            }

            // Whichever case ran, the key still goes to the base handler, and that handler's
            // result is returned.
            return base.ProcessCmdKey(ref m, k);
        }

        private static void UpdateAllFields(DataRow sourceRow)
        {
            // The Field column must hold a non-empty List<Field>, because both the direct cast and
            // field[0] depend on it. The first element's type decides the branch for the whole
            // list.
            List<Field> field = (List<Field>)sourceRow["Field"];

            if (field[0] is RangeField)
            {
                // RangeField lists take FieldValue only when its text parses as a double. The
                // value is then converted with Convert.ChangeType to the Type stored in
                // FieldValueDataType, and that one object is assigned to every Field. For example,
                // "12.5" with a Double type sets 12.5 on all of them, while "abc" or an empty
                // value leaves them unchanged.
                if (sourceRow["FieldValue"].ToString() != string.Empty)
                {
                    double result = double.NaN;
                    if (double.TryParse(sourceRow["FieldValue"].ToString(), out result))
                    {
                        object convert = Convert.ChangeType(sourceRow["FieldValue"], (Type)sourceRow["FieldValueDataType"]);
                        foreach (Field f in field)
                        {
                            f.Value = convert;
                        }
                    }
                }
            }
            else
            {
                // Other lists receive the raw FieldValue, and Fields with an empty caption are
                // skipped. String values are trimmed first, so " A1 " is stored as "A1".
                object convert = sourceRow["FieldValue"];

                foreach (Field f in field.Where(f => f.Caption != string.Empty))
                {
                    f.Value = convert is string ? convert.ToString().Trim() : convert;
                }
            }
        }
    }
}
