/*
 * Checks edits to custom identifier rows and moves the grid selection to a cell the user may edit.
 * The validators compare a new Start, Stop or Step value against every field passed in, show each
 * kind of warning at most once per call, and append one true or false per field to the shared
 * isValid list. A rejected edit puts oldValue back into the editor and cancels it, with the
 * ValidateEdit and ChangeEdit handlers detached while the edit closes and attached again
 * afterwards. The focus helpers treat a LightGray back color as the mark of a locked cell and pick
 * another row or column. They report whether editing may start through
 * EditOperations.OnEditOperationStarted or OnEditOperationFinished.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomIdentifierGrid : UserControl, IEditFeatures, IUndoOperations
    {
        /// <summary>
        /// this function provide the facility to validate the invalid value for cutom identifiers.
        /// </summary>
        /// <param name="e"></param>
        private void ValidationForInvalidValue(ValidateEditEventArgs e)
        {
            // The warning appears only when the editor text differs from oldValue, but the revert
            // below runs either way, so an unchanged value is also cancelled, just without a
            // message.
            if (grdCustomId.Editor != null && grdCustomId.Editor.Text != oldValue.ToString())
            {
                MessageBox.Show(Properties.Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // With the handlers detached, setting the text and calling FinishEditing do not call
            // grdCustomId_ValidateEdit or grdCustomId_ChangeEdit again while the edit is being
            // undone. Both handlers are attached again at the end of this method.
            grdCustomId.ValidateEdit -= new ValidateEditEventHandler(grdCustomId_ValidateEdit);
            grdCustomId.ChangeEdit -= new EventHandler(grdCustomId_ChangeEdit);
            isStartStopStepValueChange = false;
            // Editor can be null once editing has closed, so the text is restored only while an
            // editor is open.
            if (grdCustomId.Editor != null)
            {
                grdCustomId.Editor.Text = oldValue.ToString();
            }
            e.Cancel = true;
            grdCustomId.Focus();
            grdCustomId.FinishEditing();
            grdCustomId.ValidateEdit += new ValidateEditEventHandler(grdCustomId_ValidateEdit);
            grdCustomId.ChangeEdit += new EventHandler(grdCustomId_ChangeEdit);
        }

        private void ValidateStartStopAndStep(ValidateEditEventArgs e)
        {
            // The message gets the column name and the bounds 1 and 9999 as shorts. For a column
            // named Step it reports that Step must lie between 1 and 9999.
            MessageBox.Show(string.Format(Properties.Resources.InvalidRange_Message_CustomIdentifiers, grdCustomId.Cols[e.Col].Name, (short)1, (short)9999),
                           Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            isStartStopStepValueChange = false;
            grdCustomId.ValidateEdit -= new C1.Win.C1FlexGrid.ValidateEditEventHandler(grdCustomId_ValidateEdit);
            grdCustomId.ChangeEdit -= new EventHandler(grdCustomId_ChangeEdit);
            // Unlike ValidationForInvalidValue, this does not check Editor for null, so it expects
            // an editor to be open.
            grdCustomId.Editor.Text = oldValue.ToString();
            e.Cancel = true;
            grdCustomId.Focus();
            grdCustomId.FinishEditing();
            grdCustomId.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(grdCustomId_ValidateEdit);
            grdCustomId.ChangeEdit += new EventHandler(grdCustomId_ChangeEdit);
        }


        /// <summary>
        /// Rejects a Step that is larger than the distance between any field's Start and Stop. For
        /// example, Start 1 and Stop 10 give a distance of 9, so a Step of 9 passes and a Step of
        /// 10 fails.
        /// </summary>
        private void ValidateStep(ValidateEditEventArgs e, List<Field> fields, int newValue)
        {
            bool isInvalidStepMessageDisplayed = false;
            // Each field gives one distance, so isValid gets exactly one entry per field. Reversed
            // ranges count the same: Start 10 and Stop 1 also give 9.
            foreach (var difference in fields.Select(field => Math.Abs(((CustomIdentifierField)field).Start - ((CustomIdentifierField)field).Stop)))
            {
                if (newValue > difference)
                {
                    // The flag stops a warning from appearing for every failing field when several
                    // rows are checked together.
                    if (!isInvalidStepMessageDisplayed)
                    {
                        MessageBox.Show(Properties.Resources.InvaliStep, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        isInvalidStepMessageDisplayed = true;
                    }
                    if (!isStartStopStepValueChange)
                    {
                        isStartStopStepValueChange = false;
                    }
                    isValid.Add(false);
                    // The editor is reverted only when at most one field is being checked. When
                    // there are several fields, a failure is only recorded as false in isValid.
                    if (fields.Count <= 1)
                    {
                        grdCustomId.ValidateEdit -= new C1.Win.C1FlexGrid.ValidateEditEventHandler(grdCustomId_ValidateEdit);
                        grdCustomId.ChangeEdit -= new EventHandler(grdCustomId_ChangeEdit);
                        grdCustomId.Editor.Text = oldValue.ToString();
                        e.Cancel = true;
                        grdCustomId.Focus();
                        grdCustomId.FinishEditing();
                        grdCustomId.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(grdCustomId_ValidateEdit);
                        grdCustomId.ChangeEdit += new EventHandler(grdCustomId_ChangeEdit);
                    }
                }
                else
                {
                    isValid.Add(true);
                    // A single passing field sets the flag to true even when another field in the
                    // same loop failed.
                    isStartStopStepValueChange = true;
                }
            }
        }

        /// <summary>
        /// Handles a new Stop value that equals a field's Start. It always records false in isValid
        /// and always returns true, so the caller's flag stops the warning from showing again for
        /// later fields.
        /// </summary>
        private bool IsSameStartStopSameForStopEditing(ValidateEditEventArgs e, List<Field> fields, bool isSameStartStopMessageDisplayed)
        {
            if (!isSameStartStopMessageDisplayed)
            {
                MessageBox.Show(Properties.Resources.StartStopSame, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (!isStartStopStepValueChange)
            {
                isStartStopStepValueChange = false;
            }
            isValid.Add(false);
            // When several fields are being checked, the edit stays open and only the isValid
            // entry marks the failure.
            if (fields.Count > 1)
            {
                return true;
            }
            // With one field, the editor returns to oldValue and the edit is cancelled, with the
            // grid's edit handlers detached so they do not run during FinishEditing.
            grdCustomId.ValidateEdit -= new ValidateEditEventHandler(grdCustomId_ValidateEdit);
            grdCustomId.ChangeEdit -= new EventHandler(grdCustomId_ChangeEdit);
            grdCustomId.Editor.Text = oldValue.ToString();
            e.Cancel = true;
            grdCustomId.Focus();
            grdCustomId.FinishEditing();
            grdCustomId.ValidateEdit += new ValidateEditEventHandler(grdCustomId_ValidateEdit);
            grdCustomId.ChangeEdit += new EventHandler(grdCustomId_ChangeEdit);
            return true;
        }

        /// <summary>
        /// Does the same work as IsSameStartStopSameForStopEditing, but is reached from
        /// ValidateStart when a new Start value equals a field's Stop.
        /// </summary>
        private bool IsSameStartStopSameForStartEditing(ValidateEditEventArgs e, List<Field> fields, bool isSameStartStopMessageDisplayed)
        {
            if (!isSameStartStopMessageDisplayed)
            {
                MessageBox.Show(Properties.Resources.StartStopSame, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (!isStartStopStepValueChange)
            {
                isStartStopStepValueChange = false;
            }
            isValid.Add(false);
            if (fields.Count > 1)
            {
                return true;
            }
            grdCustomId.ValidateEdit -= new ValidateEditEventHandler(grdCustomId_ValidateEdit);
            grdCustomId.ChangeEdit -= new EventHandler(grdCustomId_ChangeEdit);
            grdCustomId.Editor.Text = oldValue.ToString();
            e.Cancel = true;
            grdCustomId.Focus();
            grdCustomId.FinishEditing();
            grdCustomId.ValidateEdit += new ValidateEditEventHandler(grdCustomId_ValidateEdit);
            grdCustomId.ChangeEdit += new EventHandler(grdCustomId_ChangeEdit);
            return true;
        }


        /// <summary>
        /// Checks a new Stop value against each field's Start. An equal value goes to the
        /// same-value check, and any other value goes to the Step check. The two message flags are
        /// carried through the loop, so each warning shows at most once.
        /// </summary>
        private void ValidateStop(ValidateEditEventArgs e, List<Field> fields, int newValue)
        {
            bool isInvalidStepMessageDisplayed = false;
            bool isSameStartStopMessageDisplayed = false;
            foreach (var field in fields)
            {
                int startValue = ((CustomIdentifierField)field).Start;
                if (newValue == startValue)
                {
                    isSameStartStopMessageDisplayed = IsSameStartStopSameForStopEditing(e, fields, isSameStartStopMessageDisplayed);
                }
                else
                {
                    // The field's Start is passed as the last argument, which
                    // CheckStepValidationForStopEditing names stopValue. The distance it checks is
                    // therefore between Start and the new Stop.
                    isInvalidStepMessageDisplayed = CheckStepValidationForStopEditing(e, fields, newValue, isInvalidStepMessageDisplayed, field, startValue);
                }
            }
        }

        /// <summary>
        /// Fails when the field's Step is larger than the distance between the given value and
        /// newValue. For example, Start 5, a new Stop of 8 and Step 4 give a distance of 3, which
        /// is less than 4, so the edit fails. The updated message flag is returned for the next
        /// loop pass.
        /// </summary>
        private bool CheckStepValidationForStopEditing(ValidateEditEventArgs e, List<Field> fields, int newValue, bool isInvalidStepMessageDisplayed, Field field, int stopValue)
        {
            int difference = Math.Abs(stopValue - newValue);
            if (((CustomIdentifierField)field).Step > difference)
            {
                if (!isInvalidStepMessageDisplayed)
                {
                    MessageBox.Show(Properties.Resources.InvaliStep, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isInvalidStepMessageDisplayed = true;
                }
                if (!isStartStopStepValueChange)
                {
                    isStartStopStepValueChange = false;
                }
                isValid.Add(false);
                // The editor is reverted only when a single field is checked. With several fields,
                // the caller relies on the false entry in isValid.
                if (fields.Count <= 1)
                {
                    grdCustomId.ValidateEdit -= new C1.Win.C1FlexGrid.ValidateEditEventHandler(grdCustomId_ValidateEdit);
                    grdCustomId.ChangeEdit -= new EventHandler(grdCustomId_ChangeEdit);
                    grdCustomId.Editor.Text = oldValue.ToString();
                    e.Cancel = true;
                    grdCustomId.Focus();
                    grdCustomId.FinishEditing();
                    grdCustomId.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(grdCustomId_ValidateEdit);
                    grdCustomId.ChangeEdit += new EventHandler(grdCustomId_ChangeEdit);
                }
            }
            else
            {
                isValid.Add(true);
                isStartStopStepValueChange = true;
            }
            return isInvalidStepMessageDisplayed;
        }

        /// <summary>
        /// Checks a new Start value against each field's Stop, using the same split as ValidateStop
        /// between equal values and the Step check.
        /// </summary>
        private void ValidateStart(ValidateEditEventArgs e, List<Field> fields, int newValue)
        {
            bool isInvalidStepMessageDisplayed = false;
            bool isSameStartStopMessageDisplayed = false;
            foreach (var field in fields)
            {
                int stopValue = ((CustomIdentifierField)field).Stop;
                if (newValue == stopValue)
                {
                    isSameStartStopMessageDisplayed = IsSameStartStopSameForStartEditing(e, fields, isSameStartStopMessageDisplayed);
                }
                else
                {
                    isInvalidStepMessageDisplayed = CheckStepValidationForStartEditing(e, fields, newValue, isInvalidStepMessageDisplayed, field, stopValue);
                }
            }
        }

        /// <summary>
        /// With Stop 20 and Step 5, a new Start of 18 gives a distance of 2 and fails, while a new
        /// Start of 10 gives a distance of 10 and passes.
        /// </summary>
        private bool CheckStepValidationForStartEditing(ValidateEditEventArgs e, List<Field> fields, int newValue, bool isInvalidStepMessageDisplayed, Field field, int stopValue)
        {
            int difference = Math.Abs(stopValue - newValue);
            if (((CustomIdentifierField)field).Step > difference)
            {
                if (!isInvalidStepMessageDisplayed)
                {
                    MessageBox.Show(Properties.Resources.InvaliStep, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isInvalidStepMessageDisplayed = true;
                }
                if (!isStartStopStepValueChange)
                {
                    isStartStopStepValueChange = false;
                }
                isValid.Add(false);
                if (fields.Count <= 1)
                {
                    grdCustomId.ValidateEdit -= new C1.Win.C1FlexGrid.ValidateEditEventHandler(grdCustomId_ValidateEdit);
                    grdCustomId.ChangeEdit -= new EventHandler(grdCustomId_ChangeEdit);
                    grdCustomId.Editor.Text = oldValue.ToString();
                    e.Cancel = true;
                    grdCustomId.Focus();
                    grdCustomId.FinishEditing();
                    grdCustomId.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(grdCustomId_ValidateEdit);
                    grdCustomId.ChangeEdit += new EventHandler(grdCustomId_ChangeEdit);
                }
            }
            else
            {
                isValid.Add(true);
                isStartStopStepValueChange = true;
            }
            // The flag is returned so that ValidateStart shows the Step warning only for the first
            // failing field.
            return isInvalidStepMessageDisplayed;
        }


        /// <summary>
        /// Truncates the editor text to the maximum length allowed for the selected column.
        /// </summary>
        private void TruncateData()
        {
            // The limit depends on the column of the current selection, not on the edited cell.
            // The method expects an open editor, since Editor.Text is read directly.
            switch (grdCustomId.Cols[grdCustomId.Selection.c1].Name)
            {
                // The FieldValue limit comes from the field maximumCharactersSupport.
                case "FieldValue":
                    if (grdCustomId.Editor.Text.Length > maximumCharactersSupport)
                    {
                        grdCustomId.Editor.Text = grdCustomId.Editor.Text.Substring(0, maximumCharactersSupport);
                    }
                    break;
                case "FieldCaption":
                    if (grdCustomId.Editor.Text.Length > 15)
                    {
                        grdCustomId.Editor.Text = grdCustomId.Editor.Text.Substring(0, 15);
                    }
                    break;
                // Every other column, such as Start, Stop or Step, is cut to four characters,
                // which fits the upper bound of 9999 used in ValidateStartStopAndStep. For
                // example, "12345" becomes "1234".
                default:
                    if (grdCustomId.Editor.Text.Length > 4)
                    {
                        grdCustomId.Editor.Text = grdCustomId.Editor.Text.Substring(0, 4);
                    }
                    break;
            }
        }

        /// <summary>
        /// setFocusOnValueColumn function will set the focus to the value column.
        /// </summary>
        /// <param name="e"></param>
        private void setFocusOnValueColumn(RangeEventArgs e)
        {
            // The column is matched by its displayed caption against the Values resource, not by
            // its name. Any other column leaves the selection unchanged.
            if (grdCustomId.Cols[e.NewRange.c1].Caption != Properties.Resources.Values) { return; }
            // When no FieldValue column exists, nothing is redirected.
            if (grdCustomId.Cols.Contains("FieldValue"))
            {
                grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            }
        }

        private void RemoveFocus()
        {
            // Selecting row -1 and column -1 clears the selection, and listeners are told that
            // editing has finished.
            grdCustomId.Select(-1, -1);
            EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// SetFocusForIdentifierColumn set the Focus to the cell on Identifier column click.
        /// </summary>
        /// <param name="e"></param>
        private void SetFocusForIdentifierColumn(RangeEventArgs e)
        {
            // Only acts when the clicked column cannot be edited or the row is not a custom field
            // row. Otherwise the click keeps its own selection.
            if (!grdCustomId.Cols[e.NewRange.c1].AllowEditing || IsNonCustomFieldRow(e.NewRange.r1))
            {
                // The FieldValue column is checked here, although FieldCaption is the column read
                // next.
                if (!grdCustomId.Cols.Contains("FieldValue"))
                {
                    return;
                }
                CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index, e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index);
                //It will change the focus to a row which has a valid value in it.
                if (cr.DataDisplay == string.Empty)
                {
                    bool presentEditableCell = false;
                    CheckContainEditableCell(ref cr, ref presentEditableCell);

                    if (!presentEditableCell)
                    {
                        RemoveFocus();
                    }
                }
                else
                {
                    cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
                    // A FieldValue cell with no style of its own is treated as editable.
                    if (cr.Style == null)
                    {
                        AllowEditValueColumnIfNoStyleApplied(e);
                        return;
                    }
                    // A LightGray FieldValue cell is treated as locked, so another row with an
                    // editable value cell is searched for.
                    if (cr.Style.BackColor == Color.LightGray)
                    {
                        bool editableCellPresent = false;
                        CheckIfValueColumnIsEditable(ref cr, ref editableCellPresent);
                        if (!editableCellPresent)
                        {
                            RemoveFocus();
                        }
                    }
                    else
                    {
                        allowEditOnValueColumn(e);
                    }
                }
            }
        }

        /// <summary>
        /// Scans from the last row upward and stops before row 0. A FieldValue cell with no style,
        /// or with a back color other than LightGray, counts as editable.
        /// </summary>
        private void CheckIfValueColumnIsEditable(ref CellRange cr, ref bool presentEditableCell)
        {
            for (int rowIndex = grdCustomId.Rows.Count - 1; rowIndex > 0; rowIndex--)
            {
                cr = grdCustomId.GetCellRange(rowIndex, grdCustomId.Cols["FieldValue"].Index, rowIndex, grdCustomId.Cols["FieldValue"].Index);
                if (cr.Style != null)
                {
                    if (cr.Style.BackColor != Color.LightGray)
                    {
                        // A candidate is selected before AllowEdit is checked. When AllowEdit is
                        // false, every candidate is selected in turn and the flag stays false, so
                        // the caller removes the focus.
                        grdCustomId.Select(rowIndex, grdCustomId.Cols["FieldValue"].Index);
                        if (AllowEdit)
                        {
                            // The first usable row from the bottom wins. The return stops the scan
                            // and leaves that row selected.
                            EditOperations.OnEditOperationStarted(this, null);
                            presentEditableCell = true;
                            return;
                        }
                    }
                }
                else
                {
                    grdCustomId.Select(rowIndex, grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                        presentEditableCell = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// AfterSelChange is detached around Select, so moving to the FieldValue cell of the same
        /// row does not call grdCustomId_AfterSelChange again.
        /// </summary>
        private void AllowEditValueColumnIfNoStyleApplied(RangeEventArgs e)
        {
            grdCustomId.AfterSelChange -= new C1.Win.C1FlexGrid.RangeEventHandler(grdCustomId_AfterSelChange);
            grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            grdCustomId.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(grdCustomId_AfterSelChange);
            if (AllowEdit)
            {
                EditOperations.OnEditOperationStarted(this, null);
            }
        }

        /// <summary>
        /// Does the same work as AllowEditValueColumnIfNoStyleApplied, and is used when the value
        /// cell has a style whose back color is not LightGray.
        /// </summary>
        private void allowEditOnValueColumn(RangeEventArgs e)
        {
            grdCustomId.AfterSelChange -= new C1.Win.C1FlexGrid.RangeEventHandler(grdCustomId_AfterSelChange);
            grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            grdCustomId.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(grdCustomId_AfterSelChange);
            if (AllowEdit)
            {
                EditOperations.OnEditOperationStarted(this, null);
            }
        }

        /// <summary>
        /// Scans from the last row up to row 1 for a non-empty FieldCaption and does not stop at
        /// the first match. Every match is selected in turn, so the selection ends on the match
        /// with the lowest index. When AllowEdit is true, OnEditOperationStarted is raised once for
        /// each match.
        /// </summary>
        private void CheckContainEditableCell(ref CellRange cr, ref bool presentEditableCell)
        {
            for (int rowIndex = grdCustomId.Rows.Count - 1; rowIndex > 0; rowIndex--)
            {
                cr = grdCustomId.GetCellRange(rowIndex, grdCustomId.Cols["FieldCaption"].Index, rowIndex, grdCustomId.Cols["FieldCaption"].Index);
                // DataDisplay is compared with string.Empty, so only rows that show caption text
                // are chosen.
                if (cr.DataDisplay != string.Empty)
                {
                    grdCustomId.Select(rowIndex, grdCustomId.Cols["FieldCaption"].Index);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                        presentEditableCell = true;
                    }
                }
            }
        }

        /// <summary>
        /// SetFocusForStartStopAndStepColumn set the Focus on the Start stop and Step column.
        /// </summary>
        /// <param name="e"></param>
        private void SetFocusForStartStopAndStepColumn(RangeEventArgs e)
        {
            // A click on Start, Stop or Step is judged by the FieldValue cell of the same row. The
            // checks below also need the FieldCaption and Auto Increment columns to exist.
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index, e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            if (cr.Style != null)
            {
                // When the value cell is locked, the selection moves to the caption cell of the
                // row, and editing starts only if AllowEdit is true.
                if (cr.Style.BackColor == Color.LightGray)
                {
                    grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                    }
                }
                else
                {
                    // When the value cell is not locked, editing of Start, Stop and Step starts
                    // only when the row's Auto Increment box is checked. AllowEdit is not checked
                    // in this branch.
                    cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index, e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
                    if (cr.Checkbox == CheckEnum.Checked)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                    }
                    else
                    {
                        EditOperations.OnEditOperationFinished(this, null);
                    }
                }
            }
            else
            {
                // A value cell with no style follows the same Auto Increment rule as a styled cell
                // that is not LightGray.
                cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index, e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
                if (cr.Checkbox == CheckEnum.Checked)
                {
                    EditOperations.OnEditOperationStarted(this, null);
                }
                else
                {
                    EditOperations.OnEditOperationFinished(this, null);
                }
            }
        }

        /// <summary>
        /// SetFocusForAutoIncrementColumn sets the focus on the Auto increment column.
        /// </summary>
        /// <param name="e"></param>
        private void SetFocusForAutoIncrementColumn(RangeEventArgs e)
        {
            // Here the locked check reads the Auto Increment cell itself, not the value cell.
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index, e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
            if (cr.Style != null)
            {
                if (cr.Style.BackColor == Color.LightGray)
                {
                    // A locked Auto Increment cell sends the selection to the row's FieldValue
                    // cell. Editing starts there only if AllowEdit is true.
                    grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                    }
                }
                else
                {
                    // An Auto Increment cell that is styled but not LightGray, or has no style,
                    // ends editing and leaves the selection where it is.
                    EditOperations.OnEditOperationFinished(this, null);
                }
            }
            else
            {
                EditOperations.OnEditOperationFinished(this, null);
            }
        }

        /// <summary>
        /// Judges a selection of the Auto Increment column by the row's FieldValue cell. A locked
        /// value cell moves the selection to FieldCaption.
        /// </summary>
        private void setFocusOnIdentifierColumnOnAutoincrementSelection(RangeEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index, e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            if (cr.Style != null)
            {
                if (cr.Style.BackColor == Color.LightGray)
                {
                    grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                    }
                }
                else
                {
                    // When the value cell is editable or has no style, editing is reported as
                    // finished and the selection is not moved.
                    EditOperations.OnEditOperationFinished(this, null);
                }
            }
            else
            {
                EditOperations.OnEditOperationFinished(this, null);
            }
        }
    }
}
