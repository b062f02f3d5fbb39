using System;
using System.Data;
using System.Collections;
using System.Linq;
using C1.Win.C1FlexGrid;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomIdentifierGrid : UserControl, IEditFeatures, IUndoOperations
    {
        /// <summary>
        /// Handles selection of a Start, Stop or Step cell when captions are not editable. A
        /// LightGray Auto Increment cell moves the selection to the row's FieldValue cell, a
        /// checked one keeps the selection and starts editing, and anything else finishes editing.
        /// </summary>
        private void setFocusOnValueColumnOnStartStopAndStepColumnSelection(RangeEventArgs e)
        {
            // Passing the same row and column for both corners yields the single Auto Increment
            // cell of the newly selected top row (r1).
            CellRange cellRange = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index, e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
            if (cellRange.Style != null)
            {
                // Only a styled cell can carry the LightGray back colour, so the colour test sits
                // inside the null-style check.
                if (cellRange.Style.BackColor == Color.LightGray)
                {
                    grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                    }
                }
                else if (cellRange.Checkbox == CheckEnum.Checked)
                {
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                    }
                }
                else
                {
                    // A styled, non-grey, unchecked Auto Increment cell ends any edit in progress,
                    // even when AllowEdit is false.
                    EditOperations.OnEditOperationFinished(this, null);
                }
            }
            else if (cellRange.Checkbox == CheckEnum.Checked)
            {
                if (AllowEdit)
                {
                    EditOperations.OnEditOperationStarted(this, null);
                }
            }
            else
            {
                // With no style and an unchecked or absent checkbox, editing is finished the same
                // way as in the styled case.
                EditOperations.OnEditOperationFinished(this, null);
            }

        }
        /// <summary>
        /// Routes a selection change by the selected column's caption. When the caption column is
        /// locked or the editable style flag is off, routing depends on the row's Auto Increment
        /// checkbox; otherwise it goes to the identifier-focused handlers.
        /// </summary>
        private void SetFocusForAutoIncrementStartStopAndStepColumn(RangeEventArgs e)
        {
            // Either condition is enough to use checkbox-driven routing: a non-editable
            // FieldCaption column or isAutoIncrementStartStopStepEditableStyleApplied being false.
            if (!grdCustomId.Cols[grdCustomId.Cols["FieldCaption"].Index].AllowEditing || !isAutoIncrementStartStopStepEditableStyleApplied)
            {
                CellRange cellrange = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index, e.NewRange.r1, grdCustomId.Cols["Auto Increment"].Index);
                if (cellrange.Checkbox == CheckEnum.Checked)
                {
                    // This start event is raised without checking AllowEdit and before the column
                    // dispatch below, so a dispatched helper may raise it a second time.
                    EditOperations.OnEditOperationStarted(this, null);
                }
                // A row with no checkbox at all is handled fully by
                // SetFocusForAutoIncrementForNoneCheckBox, whichever of the four columns was
                // selected.
                if (cellrange.Checkbox == CheckEnum.None)
                {
                    SetFocusForAutoIncrementForNoneCheckBox(e);
                    return;
                }
                // The Auto Increment caption is compared with a resource string, while Start, Stop
                // and Step are compared with literal captions.
                if (grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Auto_Increment)
                {
                    SetFocusForAutoIncrementColumn(e);
                    return;
                }
                if (grdCustomId.Cols[e.NewRange.c1].Caption == "Start" || grdCustomId.Cols[e.NewRange.c1].Caption == "Stop" || grdCustomId.Cols[e.NewRange.c1].Caption == "Step")
                {
                    setFocusOnValueColumnOnStartStopAndStepColumnSelection(e);
                    return;
                }
            }
            else
            {
                // Editable-caption mode: the same caption tests are used, but focus goes to
                // identifier-oriented handlers and the checkbox is not read.
                if (grdCustomId.Cols[e.NewRange.c1].Caption == Resources.Auto_Increment)
                {
                    setFocusOnIdentifierColumnOnAutoincrementSelection(e);
                    return;
                }
                if (grdCustomId.Cols[e.NewRange.c1].Caption == "Start" || grdCustomId.Cols[e.NewRange.c1].Caption == "Stop" || grdCustomId.Cols[e.NewRange.c1].Caption == "Step")
                {
                    SetFocusForStartStopAndStepColumn(e);
                }
            }
        }
        /// <summary>
        /// Scans rows from the last one up to row 1; row 0 is never visited. It looks for a styled,
        /// non-grey FieldCaption cell with visible text and selects that row's FieldValue cell.
        /// Through the ref parameters the caller receives the last cell examined and whether a
        /// target was found.
        /// </summary>
        private void CheckIfPresentEditableCell(ref CellRange cr, ref bool presentEditableCell)
        {
            for (int cnt = grdCustomId.Rows.Count - 1; cnt > 0; cnt--)
            {
                cr = grdCustomId.GetCellRange(cnt, grdCustomId.Cols["FieldCaption"].Index, cnt, grdCustomId.Cols["FieldCaption"].Index);
                if (cr.Style != null)
                {
                    if (cr.Style.BackColor != Color.LightGray && cr.DataDisplay != string.Empty)
                    {
                        grdCustomId.Select(cnt, grdCustomId.Cols["FieldValue"].Index);
                        // Without AllowEdit the loop does not break, so the selection ends on the
                        // topmost qualifying row and presentEditableCell stays false.
                        if (AllowEdit)
                        {
                            EditOperations.OnEditOperationStarted(this, null);
                            presentEditableCell = true;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Focuses the caption cell of the selected row for custom-field rows. For non-custom rows
        /// it searches upward for an editable value cell, and if none is found it removes focus.
        /// </summary>
        private void setFocusForValueColumnOnSelectingIdentifierColumn(RangeEventArgs e)
        {
            // IsNonCustomFieldRow returning false means the row's own caption cell receives the
            // selection.
            if (!IsNonCustomFieldRow(e.NewRange.r1))
            {
                grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index);
                if (AllowEdit)
                {
                    EditOperations.OnEditOperationStarted(this, null);
                }
            }
            else
            {
                bool presentEditableCell = false;
                // A value cell qualifies if it is styled and not LightGray, or if both the cell
                // and its whole row have no style.
                for (int counter = grdCustomId.Rows.Count - 1; counter > 0; counter--)
                {
                    CellRange cellRange = grdCustomId.GetCellRange(counter, grdCustomId.Cols["FieldValue"].Index, counter, grdCustomId.Cols["FieldValue"].Index);
                    if (cellRange.Style != null)
                    {
                        if (cellRange.Style.BackColor != Color.LightGray)
                        {
                            grdCustomId.Select(counter, grdCustomId.Cols["FieldValue"].Index);
                            if (AllowEdit)
                            {

                                EditOperations.OnEditOperationStarted(this, null);
                                presentEditableCell = true;
                                break;
                            }
                        }
                    }
                    else
                        if (grdCustomId.Rows[counter].Style == null)
                        {
                            // An unstyled value cell counts only when the row style is null as
                            // well; an unstyled cell in a styled row is skipped.
                            grdCustomId.Select(counter, grdCustomId.Cols["FieldValue"].Index);
                            if (AllowEdit)
                            {

                                EditOperations.OnEditOperationStarted(this, null);
                                presentEditableCell = true;
                                break;
                            }
                        }


                }
                // The flag is set only when AllowEdit is true, so with editing disallowed
                // RemoveFocus runs even after a cell was selected in the loop.
                if (!presentEditableCell)
                {

                    RemoveFocus();

                }
            }
        }
        /// <summary>
        /// Handles selection in the value column. A row with an empty caption sends focus to the
        /// lowest captioned, non-grey row, or removes focus if there is none. A captioned row
        /// defers to CheckIfContainNone before moving focus.
        /// </summary>
        private void SetFocusForValueColumn(RangeEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index, e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index);
            // An empty DataDisplay on the caption cell marks the row as one without a caption.
            if (cr.DataDisplay == string.Empty)
            {
                bool presentEditableCell = false;
                CheckIfPresentEditableCell(ref cr, ref presentEditableCell);
                if (!presentEditableCell)
                {
                    RemoveFocus();
                    return;
                }
            }
            else if (CheckIfContainNone(e))
            {
                // Captioned rows for which CheckIfContainNone returns false are left as selected,
                // with no edit event raised.
                setFocusForValueColumnOnSelectingIdentifierColumn(e);
            }
        }
        private void SetFocusForAutoIncrementForNoneCheckBox(RangeEventArgs e)
        {
            CellRange cellRange = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index, e.NewRange.r1, grdCustomId.Cols["FieldCaption"].Index);
            // On a row without a caption, focus goes to the lowest captioned row's value cell.
            if (cellRange.DataDisplay == string.Empty)
            {
                checkPresentEditableCellOnSelectingAutoIncrement();
                return;
            }

            // This two-argument overload returns the single FieldValue cell of the selected row.
            cellRange = grdCustomId.GetCellRange(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            if (cellRange.Style != null)
            {
                if (cellRange.Style.BackColor != Color.LightGray)
                {

                    setFocusOnValueColumnIfAutoIncrementColumnSelected(e);

                }
                else
                {
                    bool presentEditableCell = false;
                    // When the row's own value cell is grey, focus falls to the lowest usable
                    // value cell found by IsValueColumnEditable.
                    IsValueColumnEditable(ref cellRange, ref presentEditableCell);
                    if (!presentEditableCell)
                    {

                        RemoveFocus();

                    }
                }
            }
            else
            {
                // Detaching the handler stops this programmatic Select from raising
                // grdCustomId_AfterSelChange and re-running the focus routing.
                grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
                grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
                grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);

                if (AllowEdit)
                {
                    EditOperations.OnEditOperationStarted(this, null);
                }
            }
        }
        /// <summary>
        /// Scans upward from the last row, stopping at row 1, and stops at the first value cell
        /// that is either unstyled or styled but not LightGray. Unlike the similar scans, it sets
        /// presentEditable even when AllowEdit is false.
        /// </summary>
        private void IsValueColumnEditable(ref CellRange cr, ref bool presentEditable)
        {
            // Example: with four rows, rows 3, 2 and 1 are checked in that order; if row 3's value
            // cell is grey and row 2's is unstyled, row 2 is selected.
            for (int cnt = grdCustomId.Rows.Count - 1; cnt > 0; cnt--)
            {
                cr = grdCustomId.GetCellRange(cnt, grdCustomId.Cols["FieldValue"].Index, cnt, grdCustomId.Cols["FieldValue"].Index);
                if (cr.Style != null)
                {
                    if (cr.Style.BackColor != Color.LightGray)
                    {
                        grdCustomId.Select(cnt, grdCustomId.Cols["FieldValue"].Index);
                        if (AllowEdit)
                        {
                            EditOperations.OnEditOperationStarted(this, null);
                        }
                        presentEditable = true;
                        break;
                    }
                }
                else
                {
                    // The unstyled branch detaches the selection handler around Select, the same
                    // way the single-row case does.
                    grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
                    grdCustomId.Select(cnt, grdCustomId.Cols["FieldValue"].Index);
                    grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                    }
                    presentEditable = true;
                    break;
                }
            }
        }
        private void checkPresentEditableCellOnSelectingAutoIncrement()
        {
            // The scan stops at the first captioned row from the bottom, and with AllowEdit the
            // start event is raised once.
            for (int cnt = grdCustomId.Rows.Count - 1; cnt > 0; cnt--)
            {
                CellRange cr = grdCustomId.GetCellRange(cnt, grdCustomId.Cols["FieldCaption"].Index, cnt, grdCustomId.Cols["FieldCaption"].Index);
                if (cr.DataDisplay != string.Empty)
                {
                    // Only a non-empty caption is tested here; the value cell's style and colour
                    // are not examined.
                    grdCustomId.Select(cnt, grdCustomId.Cols["FieldValue"].Index);
                    if (AllowEdit)
                    {
                        EditOperations.OnEditOperationStarted(this, null);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Moves the selection from the Auto Increment column to the same row's value cell without
        /// re-triggering the selection handler, then starts editing if allowed.
        /// </summary>
        private void setFocusOnValueColumnIfAutoIncrementColumnSelected(RangeEventArgs e)
        {
            grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
            grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
            grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);
            if (AllowEdit)
            {
                EditOperations.OnEditOperationStarted(this, null);
            }
        }
        /// <summary>
        /// Commits an edit in the Auto Increment, Start, Stop or Step columns. It does nothing when
        /// editing is disallowed or the grid row has no backing DataRow. At most one of the two
        /// update paths runs, and the undo operation is created afterwards on every path that gets
        /// past the early returns.
        /// </summary>
        private void EditAutoIncrementStartStopAndStepColumn(RowColEventArgs e)
        {
            if (!AllowEdit)
            {
                return;
            }
            DataRow sourceRow = GetDataRow(e.Row);
            if (sourceRow == null)
            {
                return;
            }
            // The displayed text is trimmed and written back, for example "  5 " becomes "5"; null
            // or empty text is left untouched.
            string trimmedValue = grdCustomId.GetDataDisplay(e.Row, e.Col);
            if (!string.IsNullOrEmpty(trimmedValue))
            {
                trimmedValue = trimmedValue.Trim();
                grdCustomId.SetData(e.Row, e.Col, trimmedValue);
            }
            // details is filled only through the UpdateAll* calls inside the update paths; on the
            // fallback path it stays empty but is still handed to the undo creation.
            List<FieldDetails> details = new List<FieldDetails>();

            // A pending change is committed only if FieldEdited has a subscriber; otherwise
            // control reaches the fallback below.
            if (FieldEdited != null && isAutoIncrementChange)
            {
                UpdateAutoIncrement(sourceRow, details);
            }
            else if (FieldEdited != null && isStartStopStepValueChange)
            {
                UpdateStartStopAndStep(e, sourceRow, details);
            }
            else
            {
                // In the fallback, a multiple-measurement selection restores the previous cell
                // value, and then the edit, delete and paste flags are cleared.
                if (isMultipleMeasurementsSelected)
                {
                    SetOldValueForStartStopAndStep(e, sourceRow);
                }
                isDataEdited = false;
                isDeleteOperationPerformed = false;
                isPasteOperationPerformed = false;
            }
            // The undo entry is tied to the single edited cell.
            CellRange range = grdCustomId.GetCellRange(e.Row, e.Col);
            CreateAndAddUndoOperationForCaptionAutoIncStartStopStep(details, range);
        }
        /// <summary>
        /// Writes oldValue back into the DataRow column named after the edited grid column. This
        /// happens only if the row's first field is not an OptionField, nothing was edited, and
        /// oldValue is set. The row's Field list must contain at least one element for the index
        /// access.
        /// </summary>
        private void SetOldValueForStartStopAndStep(RowColEventArgs e, DataRow sourceRow)
        {
            if (!(((List<Field>)(sourceRow["Field"]))[0] is OptionField))
            {
                if (!isDataEdited && oldValue != null)
                {
                    // Column names other than FieldValue, Start, Stop and Step fall through with
                    // no change.
                    switch (grdCustomId.Cols[e.Col].Name)
                    {

                        case "FieldValue":
                            sourceRow["FieldValue"] = oldValue.ToString();
                            break;
                        case "Start":
                            sourceRow["Start"] = oldValue.ToString();
                            break;
                        case "Stop":
                            sourceRow["Stop"] = oldValue.ToString();
                            break;
                        case "Step":
                            sourceRow["Step"] = oldValue.ToString();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the change notification for a Start, Stop or Step edit.
        /// UpdateAllStartStopStepFields runs first with the column name and details, then each
        /// captioned field is turned into a CustomIdentifierField carrying the edited property. A
        /// "; "-joined list of distinct values is written back into the edited cell.
        /// </summary>
        private void UpdateStartStopAndStep(RowColEventArgs e, DataRow sourceRow, List<FieldDetails> details)
        {
            // The Hashtable only tracks which values are already in newValue, so each distinct
            // value appears once.
            Hashtable customIdConfigurationList = new Hashtable();
            string newValue = string.Empty;
            UpdateAllStartStopStepFields(sourceRow, grdCustomId.Cols[e.Col].Name, details);
            List<Field> fields = new List<Field>();
            int counter = 0;

            // counter counts captioned fields only, so isValid[counter] must line up with the
            // position of each field among the captioned fields, not among all fields.
            foreach (var field in ((List<Field>)sourceRow["Field"]).Where(field => field.Caption != string.Empty))
            {
                switch (grdCustomId.Cols[e.Col].Name)
                {
                    case "Start":
                        newValue = UpdateStart(customIdConfigurationList, newValue, fields, counter, field);
                        break;
                    case "Stop":
                        newValue = UpdateStop(customIdConfigurationList, newValue, fields, counter, field);
                        break;
                    case "Step":
                        newValue = UpdateStep(customIdConfigurationList, newValue, fields, counter, field);
                        break;
                }
                counter++;
            }
            // The change flag is cleared before FieldEdited is raised, so later commits need the
            // flag set again to take this path.
            isStartStopStepValueChange = false;
            // Any selection change a FieldEdited subscriber causes while the event runs does not
            // reach grdCustomId_AfterSelChange.
            grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
            if (FieldEdited != null)
            {
                FieldEdited(this, new UpdatedFieldsEventArgs(fields));
            }
            grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);
            // Example: captioned fields with Start values 1, 1 and 5 give "1; 5" in the cell; with
            // no captioned fields newValue stays empty and the cell is not overwritten.
            if (!string.IsNullOrEmpty(newValue))
            {
                grdCustomId.SetData(e.Row, e.Col, newValue);
            }
        }
        /// <summary>
        /// Adds a Step change for the field only when isValid marks it valid, but adds its Step to
        /// the summary string whether or not it is valid. The field must be a
        /// CustomIdentifierField, or the casts throw InvalidCastException.
        /// </summary>
        private string UpdateStep(Hashtable customIdConfigurationList, string newValue, List<Field> fields, int counter, Field field)
        {
            if (isValid[counter])
            {
                fields.Add(new CustomIdentifierField(field.Name, "Step", ((CustomIdentifierField)field).Step, ((CustomIdentifierField)field).AutoIncrement,
                                                     ((CustomIdentifierField)field).Start, ((CustomIdentifierField)field).Stop, ((CustomIdentifierField)field).Step,
                                                     ((CustomIdentifierField)field).IsCaptionEditable, ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable)
                {
                    MaximumSupportedCharacters = field.MaximumSupportedCharacters
                });
            }
            // The Step value itself is the Hashtable key, so two fields with equal Step values
            // contribute one entry to the summary.
            if (!customIdConfigurationList.ContainsKey(((CustomIdentifierField)field).Step))
            {
                if (newValue == string.Empty)
                {
                    newValue = ((CustomIdentifierField)field).Step.ToString();
                }
                else
                {
                    newValue += "; " + ((CustomIdentifierField)field).Step;
                }
                customIdConfigurationList.Add(((CustomIdentifierField)field).Step, ((CustomIdentifierField)field).Step);
            }

            return newValue;
        }
        /// <summary>
        /// Unlike UpdateStart and UpdateStep, both the change record and the summary entry depend
        /// on isValid, so invalid fields leave the Stop summary unchanged.
        /// </summary>
        private string UpdateStop(Hashtable customIdConfigurationList, string newValue, List<Field> fields, int counter, Field field)
        {
            if (isValid[counter])
            {
                fields.Add(new CustomIdentifierField(field.Name, "Stop", ((CustomIdentifierField)field).Stop, ((CustomIdentifierField)field).AutoIncrement,
                                                     ((CustomIdentifierField)field).Start, ((CustomIdentifierField)field).Stop, ((CustomIdentifierField)field).Step,
                                                     ((CustomIdentifierField)field).IsCaptionEditable, ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable)
                {
                    MaximumSupportedCharacters = field.MaximumSupportedCharacters
                });
                // A Stop value already in the Hashtable is not appended again.
                if (!customIdConfigurationList.ContainsKey(((CustomIdentifierField)field).Stop))
                {
                    if (newValue == string.Empty)
                    {
                        newValue = ((CustomIdentifierField)field).Stop.ToString();
                    }
                    else
                    {
                        newValue += "; " + ((CustomIdentifierField)field).Stop;
                    }
                    customIdConfigurationList.Add(((CustomIdentifierField)field).Stop, ((CustomIdentifierField)field).Stop);
                }
            }

            return newValue;
        }
        /// <summary>
        /// Adds a Start change for valid fields only, but every captioned field's Start value can
        /// enter the summary, deduplicated through the Hashtable key.
        /// </summary>
        private string UpdateStart(Hashtable customIdConfigurationList, string newValue, List<Field> fields, int counter, Field field)
        {
            if (isValid[counter])
            {
                fields.Add(new CustomIdentifierField(field.Name, "Start", ((CustomIdentifierField)field).Start, ((CustomIdentifierField)field).AutoIncrement,
                                                     ((CustomIdentifierField)field).Start, ((CustomIdentifierField)field).Stop, ((CustomIdentifierField)field).Step,
                                                     ((CustomIdentifierField)field).IsCaptionEditable, ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable)
                {
                    MaximumSupportedCharacters = field.MaximumSupportedCharacters
                });
            }
            if (!customIdConfigurationList.ContainsKey(((CustomIdentifierField)field).Start))
            {
                if (newValue == string.Empty)
                {
                    newValue = ((CustomIdentifierField)field).Start.ToString();
                }
                else
                {
                    newValue += "; " + ((CustomIdentifierField)field).Start;
                }
                customIdConfigurationList.Add(((CustomIdentifierField)field).Start, ((CustomIdentifierField)field).Start);
            }

            return newValue;
        }

        /// <summary>
        /// Commits an Auto Increment change. UpdateAllAutoincrementFields runs first, then one
        /// CustomIdentifierField per captioned field is built carrying its AutoIncrement value, and
        /// FieldEdited is raised with the selection handler detached. Unlike the Start, Stop and
        /// Step path, no isValid check is applied and the grid cell is not rewritten.
        /// </summary>
        private void UpdateAutoIncrement(DataRow sourceRow, List<FieldDetails> details)
        {
            UpdateAllAutoincrementFields(sourceRow, details);
            var fields = new List<Field>();
            foreach (Field field in ((List<Field>)(sourceRow["Field"])))
            {
                // Fields with an empty caption are left out of the notification, matching the
                // filter used for Start, Stop and Step.
                if (field.Caption != string.Empty)
                {
                    fields.Add(new CustomIdentifierField(field.Name, "Auto Increment", ((CustomIdentifierField)field).AutoIncrement, ((CustomIdentifierField)field).AutoIncrement,
                                                         ((CustomIdentifierField)field).Start, ((CustomIdentifierField)field).Stop, ((CustomIdentifierField)field).Step,
                                                         ((CustomIdentifierField)field).IsCaptionEditable, ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable)
                    {
                        MaximumSupportedCharacters = field.MaximumSupportedCharacters
                    });
                }
            }
            // The flag is cleared before notifying so the next commit does not repeat this path
            // unless the flag is set again.
            isAutoIncrementChange = false;
            grdCustomId.AfterSelChange -= new RangeEventHandler(grdCustomId_AfterSelChange);
            if (FieldEdited != null)
            {
                FieldEdited(this, new UpdatedFieldsEventArgs(fields));
            }
            grdCustomId.AfterSelChange += new RangeEventHandler(grdCustomId_AfterSelChange);
        }
    }
}
