/*
 * Keeps the selection and edit state of the custom identifier grid consistent as the user moves
 * between the caption, value, auto-increment, level and start/stop/step columns, and commits edits
 * made in those columns. SetFocusForAutoIncrementStartStopAndStepColumn dispatches on the selected
 * column's caption to helpers that inspect the row's FieldValue, Level or Auto Increment cell. A
 * LightGray back color makes these helpers move the selection to another column, and the Auto
 * Increment checkbox state decides whether EditOperations hears an edit start or finish. Several
 * helpers scan rows bottom-up for the last usable row. EditAutoIncrementStartStopAndStepColumn
 * trims the edited text and resets levels on checkbox changes. It then either pushes updated
 * fields through FieldEdited or restores the old value, driven by flags shared with the rest of
 * the class.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomAutoIdentifierGrid : UserControl, IEditFeatures
    {
        /// <summary>
        /// Handles a Start, Stop or Step selection while the editable style is applied. If the
        /// row's FieldValue cell is LightGray, the selection jumps to FieldCaption and an edit
        /// starts only when AllowEdit is set. Otherwise the Auto Increment checkbox alone decides
        /// between start and finish, with no AllowEdit check. An unstyled FieldValue cell skips
        /// straight to that checkbox test.
        /// </summary>
        private void SetFocusForStartStopAndStepColumn(RangeEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            // A cell with no custom style has a null Style, so the back-color test needs this
            // guard.
            if (cr.Style != null)
            {
                if (cr.Style.BackColor == System.Drawing.Color.LightGray)
                {
                    this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldCaption"].Index);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }
                else
                {
                    cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
                    if (cr.Checkbox == CheckEnum.Checked)
                        EditOperations.OnEditOperationStarted(this, null);
                    else
                        EditOperations.OnEditOperationFinished(this, null);
                }
            }
            else
            {
                cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
                if (cr.Checkbox == CheckEnum.Checked)
                    EditOperations.OnEditOperationStarted(this, null);
                else
                    EditOperations.OnEditOperationFinished(this, null);
            }
        }

        /// <summary>
        /// Reacts to the Auto Increment column being selected. A LightGray Auto Increment cell
        /// sends the selection to FieldValue of the same row, and every other case, including an
        /// unstyled cell, reports the edit as finished.
        /// </summary>
        private void SetFocusForAutoIncrementColumn(RangeEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
            if (cr.Style != null)
            {
                if (cr.Style.BackColor == System.Drawing.Color.LightGray)
                {
                    this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }
                else
                    EditOperations.OnEditOperationFinished(this, null);
            }
            else
                EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Handles the Auto Increment column under the editable style. Only a LightGray FieldValue
        /// cell redirects the selection to FieldCaption; any other style, or no style, finishes the
        /// edit.
        /// </summary>
        private void SetFocusOnIdentifierColumnOnAutoincrementSelection(RangeEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            if (cr.Style != null)
            {
                if (cr.Style.BackColor == System.Drawing.Color.LightGray)
                {
                    this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldCaption"].Index);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }
                else
                    EditOperations.OnEditOperationFinished(this, null);
            }
            else
                EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Handles a Level column selection. The Level cell's style is tested first, and LightGray
        /// redirects to FieldValue. Otherwise a checked Auto Increment box starts an edit when
        /// AllowEdit is set; with AllowEdit off in that case, neither start nor finish is raised.
        /// An unchecked box finishes the edit.
        /// </summary>
        private void SetFocusOnValueColumnOnLevelColumnSelection(RangeEventArgs e)
        {

            // The Auto Increment range is read up front because both the styled and unstyled
            // branches test its checkbox.
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
            CellRange cr2 = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Level"].Index);
            if (cr2.Style != null)
            {
                if (cr2.Style.BackColor == System.Drawing.Color.LightGray)
                {
                    this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }
                else if (cr.Checkbox == CheckEnum.Checked)
                {
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }
                else
                    EditOperations.OnEditOperationFinished(this, null);
            }
            else if (cr.Checkbox == CheckEnum.Checked)
            {
                if (AllowEdit)
                    EditOperations.OnEditOperationStarted(this, null);
            }
            else
                EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Handles a Start, Stop or Step selection when the editable style is not applied. With a
        /// styled Auto Increment cell, both the LightGray case and the unchecked case move the
        /// selection to FieldValue, and only a checked box keeps the current cell. With no style,
        /// an unchecked box finishes the edit instead of redirecting.
        /// </summary>
        private void SetFocusOnValueColumnOnStartStopAndStepColumnSelection(RangeEventArgs e)
        {

            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);

            if (cr.Style != null)
            {
                if (cr.Style.BackColor == System.Drawing.Color.LightGray)
                {
                    this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }
                else if (cr.Checkbox == CheckEnum.Checked)
                {
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }
                else
                {
                    this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }
            }
            else if (cr.Checkbox == CheckEnum.Checked)
            {
                if (AllowEdit)
                    EditOperations.OnEditOperationStarted(this, null);
            }
            else
                EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Entry point that dispatches on the caption of the newly selected column, taken from c1
        /// of the new range. The first branch runs only when the FieldCaption column allows editing
        /// and isAutoIncrementStartStopStepEditableStyleApplied is true. Captions not listed in a
        /// branch, such as Level in the first one, get no handling there.
        /// </summary>
        private void SetFocusForAutoIncrementStartStopAndStepColumn(RangeEventArgs e)
        {
            // Both branches compare against Resources captions.
            if (grdCustomId.Cols[grdCustomId.Cols["FieldCaption"].Index].AllowEditing == true && isAutoIncrementStartStopStepEditableStyleApplied == true)
            {
                if (grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Auto_Increment)
                {
                    SetFocusOnIdentifierColumnOnAutoincrementSelection(e);
                }
                else if (grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Start ||
                    grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Stop ||
                    grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Step)
                {
                    SetFocusForStartStopAndStepColumn(e);
                }
            }
            else
            {
                // Outside the editable style, the row's Auto Increment checkbox picks the path. A
                // checked box raises an edit start here, without an AllowEdit test and before the
                // caption dispatch below, which may raise it again.
                CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
                if (cr.Checkbox == CheckEnum.Checked)
                {
                    EditOperations.OnEditOperationStarted(this, null);
                }
                // CheckEnum.None means the cell shows no checkbox at all, so the caption is
                // ignored and the none-checkbox handler decides focus.
                if (cr.Checkbox == CheckEnum.None)
                    SetFocusForAutoIncrementForNoneCheckBox(e);
                else
                {
                    if (grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Auto_Increment)
                    {
                        SetFocusForAutoIncrementColumn(e);
                    }
                    else if (grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Start ||
                        grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Stop ||
                        grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Step)
                    {
                        SetFocusOnValueColumnOnStartStopAndStepColumnSelection(e);
                    }
                    else if (grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Level)
                    {
                        SetFocusOnValueColumnOnLevelColumnSelection(e);
                    }
                }
            }
        }

        /// <summary>
        /// Scans rows from the bottom, excluding row 0, for the last row whose FieldCaption text is
        /// non-empty, and selects that row's FieldValue cell; both parameters are written back
        /// through ref. The loop stops at the first hit only when AllowEdit is set. Otherwise it
        /// keeps selecting, so with captions in rows 2 and 4 the selection ends on row 2 and
        /// presentEditableCell stays false.
        /// </summary>
        private void CheckIfPresentEditableCell(ref CellRange cr, ref bool presentEditableCell)
        {
            for (int i = grdCustomId.Rows.Count - 1; i > 0; i--)
            {
                cr = grdCustomId.GetCellRange(i, grdCustomId.Cols["FieldCaption"].Index);
                if (cr.DataDisplay != string.Empty)
                {
                    this.grdCustomId.Select(i, this.grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                        presentEditableCell = true;
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// When IsNonCustomFieldRow is false for the row, the selection moves to the row's
        /// FieldCaption cell. Otherwise the code searches bottom-up, excluding row 0, for a
        /// FieldValue cell that is unstyled or not LightGray and selects it instead.
        /// </summary>
        private void SetFocusForValueColumnOnSelectingIdentifierColumn(RangeEventArgs e)
        {
            if (!IsNonCustomFieldRow(e.NewRange.r1))
            {
                this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldCaption"].Index);
                if (AllowEdit)
                    EditOperations.OnEditOperationStarted(this, null);
            }
            else
            {
                bool presentEditableCell = false;
                for (int i = grdCustomId.Rows.Count - 1; i > 0; i--)
                {
                    CellRange tempCr = grdCustomId.GetCellRange(i, grdCustomId.Cols["FieldValue"].Index);
                    if (tempCr.Style != null)
                    {
                        // LightGray value cells are passed over without being selected.
                        if (tempCr.Style.BackColor == System.Drawing.Color.LightGray)
                            continue;
                        this.grdCustomId.Select(i, this.grdCustomId.Cols["FieldValue"].Index);
                        if (AllowEdit)
                        {
                            EditOperations.OnEditOperationStarted(this, null);
                            presentEditableCell = true;
                            break;
                        }
                    }
                    else
                    {
                        this.grdCustomId.Select(i, this.grdCustomId.Cols["FieldValue"].Index);
                        if (AllowEdit)
                        {
                            EditOperations.OnEditOperationStarted(this, null);
                            presentEditableCell = true;
                            break;
                        }
                    }

                }
                // RemoveFocus runs whenever no row set the flag. That covers both finding no
                // usable cell and every case where AllowEdit is false.
                if (!presentEditableCell)
                {
                    RemoveFocus();
                }
            }
        }

        /// <summary>
        /// An empty caption in the selected row sends focus to the last captioned row through
        /// CheckIfPresentEditableCell. A non-empty caption goes to the identifier-column logic only
        /// when CheckIfContainNone returns true; otherwise the selection is left as it is.
        /// </summary>
        private void SetFocusForValueColumn(RangeEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index);
            if (cr.DataDisplay == string.Empty)
            {
                bool presentEditableCell = false;
                CheckIfPresentEditableCell(ref cr, ref presentEditableCell);
            }
            else if(CheckIfContainNone(e))
            {
                SetFocusForValueColumnOnSelectingIdentifierColumn(e);
            }
        }
        /// <summary>
        /// Used when the Auto Increment cell has no checkbox, and an empty caption hands off to a
        /// bottom-up search. Otherwise the row's FieldValue style decides. LightGray triggers a
        /// search for another usable value cell and removes focus if none is found, while any other
        /// style or no style moves the selection to this row's FieldValue.
        /// </summary>
        private void SetFocusForAutoIncrementForNoneCheckBox(RangeEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index);
            if (cr.DataDisplay == string.Empty)
            {
                CheckPresentEditableCellOnSelectingAutoIncrement();
            }
            else
            {
                cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
                if (cr.Style != null)
                {
                    if (cr.Style.BackColor == System.Drawing.Color.LightGray)
                    {
                        bool presentEditable = false;
                        IsValueColumnEditable(ref cr, ref presentEditable);
                        if (presentEditable == false)
                            RemoveFocus();
                    }
                    else
                        SetFocusOnValueColumnIfAutoIncrementColumnSelected(e);
                }
                else
                {
                    // The AfterSelChange handler is detached around Select so this programmatic
                    // selection does not re-enter grdCustomId_AfterSelChange. It is re-attached
                    // immediately so later user selections still reach it.
                    this.grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
                    this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldValue"].Index);
                    this.grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                }

            }
        }

        /// <summary>
        /// Selects the bottom-most FieldValue cell, excluding row 0, that is unstyled or not
        /// LightGray, starts an edit if AllowEdit is set, and sets presentEditable. Unlike
        /// CheckIfPresentEditableCell, the flag and the break do not depend on AllowEdit. Only the
        /// unstyled branch suppresses AfterSelChange during the Select, and cr holds the last
        /// inspected range on return.
        /// </summary>
        private void IsValueColumnEditable(ref CellRange cr, ref bool presentEditable)
        {
            for (int i = grdCustomId.Rows.Count - 1; i > 0; i--)
            {
                cr = grdCustomId.GetCellRange(i, grdCustomId.Cols["FieldValue"].Index);
                if (cr.Style != null)
                {
                    if (cr.Style.BackColor != System.Drawing.Color.LightGray)
                    {
                        this.grdCustomId.Select(i, this.grdCustomId.Cols["FieldValue"].Index);
                        if (AllowEdit)
                            EditOperations.OnEditOperationStarted(this, null);
                        presentEditable = true;
                        break;
                    }
                }
                else
                {
                    this.grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
                    this.grdCustomId.Select(i, this.grdCustomId.Cols["FieldValue"].Index);
                    this.grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                    presentEditable = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Selects FieldValue in the bottom-most row, excluding row 0, whose caption is non-empty,
        /// and stops there whether or not AllowEdit lets the edit start. If no row has a caption,
        /// the selection is left unchanged.
        /// </summary>
        private void CheckPresentEditableCellOnSelectingAutoIncrement()
        {
            for (int i = grdCustomId.Rows.Count - 1; i > 0; i--)
            {
                CellRange cr = grdCustomId.GetCellRange(i, grdCustomId.Cols["FieldCaption"].Index);
                if (cr.DataDisplay != string.Empty)
                {
                    this.grdCustomId.Select(i, this.grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                        EditOperations.OnEditOperationStarted(this, null);
                    break;
                }
            }
        }

        /// <summary>
        /// Moves the selection to FieldValue of the selected row without re-triggering
        /// grdCustomId_AfterSelChange, then starts an edit if it is allowed.
        /// </summary>
        private void SetFocusOnValueColumnIfAutoIncrementColumnSelected(RangeEventArgs e)
        {
            this.grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
            this.grdCustomId.Select(e.NewRange.r1, this.grdCustomId.Cols["FieldValue"].Index);
            this.grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);
            if (AllowEdit)
                EditOperations.OnEditOperationStarted(this, null);
        }

        /// <summary>
        /// Commits an edit in this group of columns. Nothing happens when editing is disabled or
        /// when GetDataRow finds no source row for e.Row.
        /// </summary>
        private void EditAutoIncrementStartStopAndStepColumn(RowColEventArgs e)
        {
            if (!AllowEdit)
                return;
            DataRow sourceRow = GetDataRow(e.Row);
            if (sourceRow == null)
                return;

            string valueToDisplay = grdCustomId.GetDataDisplay(e.Row, e.Col);

            // The display text is trimmed and written back, so the stored value carries no
            // surrounding spaces. The boolean texts True and False then reset the levels of this
            // row and the rows after it.
            if (!string.IsNullOrEmpty(valueToDisplay))
            {
                valueToDisplay = valueToDisplay.Trim();
                grdCustomId.SetData(e.Row, e.Col, valueToDisplay);
                if (valueToDisplay == "True")
                    SetDefaultLevelWhenChecked(e.Row);
                else if (valueToDisplay == "False")
                    SetDefaultLevelWhenUnchecked(e.Row);
            }

            // Both updates require at least one FieldEdited subscriber, and the flags
            // isAutoIncrementChange and isStartStopStepValueChange are set elsewhere in the class.
            if (FieldEdited != null && isAutoIncrementChange)
            {
                UpdateAutoIncrement(sourceRow);
            }

            if (FieldEdited != null && isStartStopStepValueChange)
            {
                UpdateStartStopAndStep(e, sourceRow);
            }
            else
            {
                // Reached when there is no subscriber or no start/stop/step change. With multiple
                // measurements selected, the previous value is put back, and the three operation
                // flags are cleared either way.
                if (isMultipleMeasurementsSelected == true)
                {
                    SetOldValueForStartStopAndStep(e, sourceRow);
                }
                isDataEdited = false;
                isDeleteOperationPerformed = false;
                isPasteOperationPerformed = false;
            }
        }

        /// <summary>
        /// Clears the row's Level, lets SetDefaultLevel assign it, then renumbers from the next
        /// row. For rowId 3 with a previous level of 2, SetDefaultGridLevel receives level 3 and
        /// row 4.
        /// </summary>
        private void SetDefaultLevelWhenUnchecked(int rowId)
        {
            int levelValue = GetPreviousValueForLevel(rowId);
            grdCustomId.Rows[rowId]["Level"] = string.Empty;
            SetDefaultLevel(rowId);
            SetDefaultGridLevel(levelValue + 1, rowId + 1);
        }

        /// <summary>
        /// A checked box renumbers from this row itself, so rowId 3 with a previous level of 2
        /// calls SetDefaultGridLevel(3, 3).
        /// </summary>
        private void SetDefaultLevelWhenChecked(int rowId)
        {
            int levelValue = GetPreviousValueForLevel(rowId);
            SetDefaultGridLevel(levelValue + 1, rowId);
        }

        /// <summary>
        /// Restores oldValue into the source-row column named after the edited grid column, but
        /// only while no edit has been recorded and oldValue is not null; other column names are
        /// ignored. Rows whose first field is an OptionField are never restored. The Field list
        /// must hold at least one entry, since indexing an empty list throws.
        /// </summary>
        private void SetOldValueForStartStopAndStep(RowColEventArgs e, DataRow sourceRow)
        {
            if (((List<Field>)sourceRow["Field"])[0] is OptionField)
                return;
            if (isDataEdited == false && oldValue != null)
            {
                var columnName = grdCustomId.Cols[e.Col].Name;
                if (columnName == "FieldValue")
                    sourceRow["FieldValue"] = oldValue.ToString();
                else if (columnName == "Start")
                    sourceRow["Start"] = oldValue.ToString();
                else if (columnName == "Stop")
                    sourceRow["Stop"] = oldValue.ToString();
                else if (columnName == "Step")
                    sourceRow["Step"] = oldValue.ToString();
            }
        }

        /// <summary>
        /// Builds the list of changed fields for a Start, Stop or Step edit and raises FieldEdited
        /// with it. UpdateAllStartStopStepFields runs first, before the row's fields are read.
        /// </summary>
        private void UpdateStartStopAndStep(RowColEventArgs e, DataRow sourceRow)
        {
            Hashtable customIdConfigurationList = new Hashtable();
            string valueToDisplay = string.Empty;
            UpdateAllStartStopStepFields(sourceRow, grdCustomId.Cols[e.Col].Name);
            List<Field> fields = new List<Field>();
            // counter advances only for fields with a non-empty caption, so it indexes isValid by
            // position among captioned fields, not within the whole list. A column name outside
            // the three cases adds nothing but still advances it.
            int counter = 0;
            foreach (Field field in (List<Field>)sourceRow["Field"])
            {
                if (field.Caption != string.Empty)
                {
                    switch (grdCustomId.Cols[e.Col].Name)
                    {
                        case "Start":
                            valueToDisplay = UpdateStart(customIdConfigurationList, valueToDisplay, fields, counter, field);
                            break;
                        case "Stop":
                            valueToDisplay = UpdateStop(customIdConfigurationList, valueToDisplay, fields, counter, field);
                            break;
                        case "Step":
                            valueToDisplay = UpdateStep(customIdConfigurationList, valueToDisplay, fields, counter, field);
                            break;
                    }
                    counter++;
                }
            }
            // The change flag is cleared before FieldEdited fires. AfterSelChange is detached
            // while subscribers run, so any selection change they cause skips
            // grdCustomId_AfterSelChange.
            isStartStopStepValueChange = false;
            grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
            if (FieldEdited != null)
            {
                FieldEdited(this, new UpdatedFieldsEventArgs(fields));
            }
            grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);
            // The merged display text, such as 1; 2 for mixed values, replaces the cell only when
            // at least one value was gathered.
            if (!string.IsNullOrEmpty(valueToDisplay))
            {
                grdCustomId.SetData(e.Row, e.Col, valueToDisplay);
            }
        }

        /// <summary>
        /// Adds a Step update for the field when isValid marks its position, then appends the
        /// field's Step to the display text unless that value was already seen. Steps 1, 2, 1
        /// across three fields produce 1, then 1; 2, and the third is skipped because the Hashtable
        /// already holds key 1. Every field is cast to CustomIdentifierField, so any other Field
        /// type throws InvalidCastException.
        /// </summary>
        private string UpdateStep(Hashtable customIdConfigurationList, string newValue, List<Field> fields, int counter, Field field)
        {
            if (isValid[counter])
            {
                fields.Add(new CustomIdentifierField(field.Name, "Step", ((CustomIdentifierField)field).Step, ((CustomIdentifierField)field).AutoIncrement, ((CustomIdentifierField)field).AutoDocumentationStart, ((CustomIdentifierField)field).AutoDocumentationStop, ((CustomIdentifierField)field).Step, ((CustomIdentifierField)field).IsCaptionEditable, ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable) { MaximumSupportedCharacters = field.MaximumSupportedCharacters });
            }
            if (!customIdConfigurationList.ContainsKey(((CustomIdentifierField)field).Step))
            {
                if (newValue == string.Empty)
                {
                    newValue = ((CustomIdentifierField)field).Step.ToString();
                }
                else
                {
                    newValue = newValue + "; " + (((CustomIdentifierField)field).Step.ToString());
                }
                customIdConfigurationList.Add(((CustomIdentifierField)field).Step, ((CustomIdentifierField)field).Step);
            }
            return newValue;
        }
    }
}
