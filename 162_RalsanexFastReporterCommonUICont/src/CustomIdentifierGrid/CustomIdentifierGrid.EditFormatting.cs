/*
 * Applies an edit committed in the custom identifier grid to the row's fields and redraws that
 * row. EditValueAndIdentifierColumn trims or truncates the cell text, then hands off to
 * UpdateFieldData, which records undo and updates the model according to the column's name.
 * UpdateFieldData then visits each field in the row's "Field" list through FillEditedFields,
 * building the list of changed fields and, for caption edits, the combined "a; b" texts shown in
 * the Caption, Start, Stop and Step cells. Cells are restyled according to whether the row's
 * captions are None, and FieldEdited is raised when the edit took effect. The instance flags
 * isDataEdited, isDeleteOperationPerformed and isPasteOperationPerformed, and the saved oldValue,
 * link this code to the rest of the control; the three flags are cleared after each edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common.Contracts;
using Ralsanex.FastReporter.Common.CustomBitmaps;
using Ralsanex.FastReporter.Common.Extensibility;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.ColumnCellIcons;
using Ralsanex.FastReporter.Common.UI.Grid;
using Ralsanex.FastReporter.Common.UI.Grid.Binding;
using Ralsanex.FastReporter.Common.Undo;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomIdentifierGrid : UserControl, IEditFeatures, IUndoOperations
    {
        /// <summary>
        /// Merges one field's caption, Start, Stop and Step into the running "; "-joined texts,
        /// then writes all four texts into the row's cells. The hashtables and ref strings are
        /// created once in UpdateFieldData and shared across every field of the row, so a value
        /// already seen is skipped. Because the cells are rewritten on every call, the last field
        /// leaves the full combined text in them. For example, fields with Start 1, 5 and 1 produce
        /// the text "1; 5". cr must arrive pointing at the Start cell, and on return it points at
        /// the FieldCaption cell.
        /// </summary>
        private void FormatEditedData(RowColEventArgs e, Hashtable customIdConfigurationListForStart, ref string newValueForStart,
                                      Hashtable customIdConfigurationListForStop, ref string newValueForStop, Hashtable customIdConfigurationListForStep,
                                      ref string newValueForStep, Hashtable customIdConfigurationListForCaption, ref string newValueForCaption,
                                      Field field, ref CellRange cr)
        {
            // Captions are keyed lower-cased and trimmed, so "Lot" and "lot " count as one
            // caption. Hashtable.Add would throw on a duplicate key, which is why each Format call
            // is guarded by a ContainsKey check.
            if (!customIdConfigurationListForCaption.ContainsKey(((CustomIdentifierField) field).Caption.ToLower().Trim()))
            {
                newValueForCaption = FormatCaption(customIdConfigurationListForCaption, newValueForCaption, field);
            }

            if (!customIdConfigurationListForStart.ContainsKey(((CustomIdentifierField) field).Start))
            {
                newValueForStart = FormatStart(customIdConfigurationListForStart, newValueForStart, field);
            }

            if (!customIdConfigurationListForStop.ContainsKey(((CustomIdentifierField) field).Stop))
            {
                newValueForStop = FormatStop(customIdConfigurationListForStop, newValueForStop, field);
            }

            if (!customIdConfigurationListForStep.ContainsKey(((CustomIdentifierField) field).Step))
            {
                newValueForStep = FormatStep(customIdConfigurationListForStep, newValueForStep, field);
            }
            // The first write goes through the incoming cr, which is the Start cell. Each later
            // write first moves cr to the named column on the same row.
            cr.Data = newValueForStart;
            cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Stop"].Index, e.Row, grdCustomId.Cols["Stop"].Index);
            cr.Data = newValueForStop;
            cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Step"].Index, e.Row, grdCustomId.Cols["Step"].Index);
            cr.Data = newValueForStep;
            cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["FieldCaption"].Index, e.Row, grdCustomId.Cols["FieldCaption"].Index);
            cr.Data = newValueForCaption;
        }

        /// <summary>
        /// Records this field's Step as seen and appends it to the accumulated text. The separator
        /// is added only when the text is not empty: "" becomes "2", and "2" becomes "2; 4".
        /// Callers must check ContainsKey first.
        /// </summary>
        private string FormatStep(Hashtable customIdConfigurationListForStep, string newValueForStep, Field field)
        {
            customIdConfigurationListForStep.Add(((CustomIdentifierField) field).Step, ((CustomIdentifierField) field).Step);
            if (newValueForStep == string.Empty)
            {
                newValueForStep = ((CustomIdentifierField) field).Step.ToString();
            }
            else
            {
                newValueForStep = newValueForStep + "; " + ((CustomIdentifierField) field).Step.ToString();
            }
            return newValueForStep;
        }

        /// <summary>
        /// Same pattern as FormatStep, applied to Stop values.
        /// </summary>
        private string FormatStop(Hashtable customIdConfigurationListForStop, string newValueForStop, Field field)
        {
            customIdConfigurationListForStop.Add(((CustomIdentifierField) field).Stop, ((CustomIdentifierField) field).Stop);
            if (newValueForStop == string.Empty)
            {
                newValueForStop = ((CustomIdentifierField) field).Stop.ToString();
            }
            else
            {
                newValueForStop = newValueForStop + "; " + ((CustomIdentifierField) field).Stop.ToString();
            }
            return newValueForStop;
        }

        /// <summary>
        /// Same pattern as FormatStep, applied to Start values.
        /// </summary>
        private string FormatStart(Hashtable customIdConfigurationListForStart, string newValueForStart, Field field)
        {
            customIdConfigurationListForStart.Add(((CustomIdentifierField)field).Start, ((CustomIdentifierField)field).Start);
            if (newValueForStart == string.Empty)
            {
                newValueForStart = ((CustomIdentifierField) field).Start.ToString();
            }
            else
            {
                newValueForStart = newValueForStart + "; " + ((CustomIdentifierField) field).Start.ToString();
            }
            return newValueForStart;
        }

        /// <summary>
        /// Unlike the numeric formatters, the key here is lower-cased but the displayed text keeps
        /// its original case. Only trimming is applied to the display, so the first spelling seen
        /// is the one shown.
        /// </summary>
        private string FormatCaption(Hashtable customIdConfigurationListForCaption, string newValueForCaption, Field field)
        {
            customIdConfigurationListForCaption.Add(((CustomIdentifierField) field).Caption.ToLower().Trim(), ((CustomIdentifierField) field).Caption.ToLower().Trim());
            if (newValueForCaption == string.Empty)
            {
                newValueForCaption = ((CustomIdentifierField) field).Caption.Trim();
            }
            else
            {
                newValueForCaption = newValueForCaption + "; " + ((CustomIdentifierField) field).Caption.Trim();
            }
            return newValueForCaption;
        }

        /// <summary>
        /// Writes the saved oldValue back into the data row's FieldValue or FieldCaption column.
        /// This happens only when the row's first field is not an OptionField, no edit was accepted
        /// (isDataEdited is false), and a previous value was captured. Other columns are left
        /// untouched.
        /// </summary>
        private void RestoreOldValueForCaptionAndValueColumn(RowColEventArgs e, DataRow sourceRow)
        {
            if (!(((List<Field>)sourceRow["Field"])[0] is OptionField) && !isDataEdited && oldValue != null)
            {
                if (grdCustomId.Cols[e.Col].Name == "FieldValue")
                {
                    sourceRow["FieldValue"] = oldValue.ToString();
                }
                else if (grdCustomId.Cols[e.Col].Name == "FieldCaption")
                {
                    sourceRow["FieldCaption"] = oldValue.ToString();
                }
            }
        }

        /// <summary>
        /// containOtherNone is true when the row still has a caption that is not a None variant.
        /// When every caption is None, the cells from FieldValue through Step lose both their data
        /// and their style and become read-only. The Auto Increment cell's style is also cleared.
        /// </summary>
        private void ApplyStyleAfterDataEdit(RowColEventArgs e, bool containOtherNone)
        {
            if (!containOtherNone)
            {
                CellRange cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["FieldValue"].Index, e.Row, grdCustomId.Cols["Step"].Index);
                // ClearFlags.All removes the cell data as well as the style, so FieldValue, Start,
                // Stop and Step show nothing afterwards.
                cr.Clear(ClearFlags.All);
                cr.Style = GridStyles.ReadOnlyStyle;
                cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Auto Increment"].Index, e.Row, grdCustomId.Cols["Auto Increment"].Index);
                cr.Clear(ClearFlags.Style);
            }
            else
            {
                // With a real caption still present, the Start to Step cells keep their data but
                // are shown with the read-only numeric style.
                CellRange cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Start"].Index, e.Row, grdCustomId.Cols["Step"].Index);
                cr.Style = GridStyles.NumberReadOnlyStyle;

                cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Auto Increment"].Index, e.Row, grdCustomId.Cols["Auto Increment"].Index);
                // A cell whose check state is None would show no checkbox, so it is forced to
                // Unchecked. Any existing Checked or Unchecked state is kept.
                CheckEnum checkEnum = grdCustomId.GetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index);
                grdCustomId.SetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index, checkEnum != CheckEnum.None ? checkEnum : CheckEnum.Unchecked);
            }
        }

        /// <summary>
        /// Raises FieldEdited with the changed fields, then moves the selection back to the edited
        /// cell when needed. The AfterSelChange handler is detached for the duration, so that
        /// raising the event and calling Select do not run the selection-change logic. It is
        /// reattached before the method returns.
        /// </summary>
        private void CallFieldEditedEvent(RowColEventArgs e, DataRow sourceRow, List<Field> fields)
        {
            grdCustomId.AfterSelChange -= grdCustomId_AfterSelChange;
            if (FieldEdited != null)
            {
                FieldEdited(this, new UpdatedFieldsEventArgs(fields));
            }

            // The cell is reselected for OptionField rows and for the grid's last row. For other
            // rows the selection is left wherever it is after the event.
            List<Field> fieldsFromDataSource = (List<Field>) sourceRow["Field"];
            if (fieldsFromDataSource.Count > 0)
            {
                if (fieldsFromDataSource[0] is OptionField)
                {
                    grdCustomId.Select(e.Row, e.Col);
                }
            }

            if (e.Row == grdCustomId.Rows.Count - 1)
            {
                grdCustomId.Select(e.Row, e.Col);
            }
            grdCustomId.AfterSelChange += grdCustomId_AfterSelChange;
        }

        /// <summary>
        /// Rebuilds the edited cell from the row's distinct non-empty captions, joined with "; ".
        /// Matching is exact and case-sensitive here, unlike FormatCaption. For example, captions
        /// "A", "B", "A" and "" give "A; B". A row with no captions yields an empty cell.
        /// </summary>
        private void FormatCaptionData(RowColEventArgs e, DataRow sourceRow)
        {
            string newValueForCaption = string.Empty;
            Hashtable customIdConfigurationListForCaption = new Hashtable();
            foreach (Field field in (List<Field>) sourceRow["Field"])
            {
                if (field.Caption != string.Empty && !customIdConfigurationListForCaption.ContainsKey(field.Caption))
                {
                    if (newValueForCaption == string.Empty)
                    {
                        newValueForCaption = field.Caption;
                    }
                    else
                    {
                        newValueForCaption = newValueForCaption + "; " + field.Caption;
                    }
                    customIdConfigurationListForCaption.Add(field.Caption, field.Caption);
                }
            }
            // The text is written to the cell that was edited (e.Row, e.Col), not to a named
            // column.
            grdCustomId.SetData(e.Row, e.Col, newValueForCaption);
        }

        /// <summary>
        /// Rebuilds the Auto Increment cell and styles the Start to Step range from its check
        /// state. Checked makes the range editable numbers, while Unchecked or no checkbox gives
        /// UnCheckedStyle.
        /// </summary>
        private void ChangeStartStopAndStepStyle(RowColEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Auto Increment"].Index, e.Row, grdCustomId.Cols["Auto Increment"].Index);
            // The check state is read before the cell is cleared, because Clear(ClearFlags.All)
            // also drops the checkbox and the state would otherwise be lost.
            CheckEnum checkEnum = grdCustomId.GetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index);
            cr.Clear(ClearFlags.All);
            // A cell that had no checkbox gets an Unchecked one, so after this call the Auto
            // Increment cell always shows a checkbox.
            if (checkEnum != CheckEnum.None)
            {
                grdCustomId.SetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index, checkEnum);
                cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Start"].Index, e.Row, grdCustomId.Cols["Step"].Index);
                cr.Style = checkEnum == CheckEnum.Checked ? GridStyles.NumberEditableStyle : GridStyles.UnCheckedStyle;
            }
            else
            {
                grdCustomId.SetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index, CheckEnum.Unchecked);
                cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Start"].Index, e.Row, grdCustomId.Cols["Step"].Index);
                cr.Style = GridStyles.UnCheckedStyle;
            }
        }

        /// <summary>
        /// Updates the model for the edited column, then gathers the fields to report. For
        /// FieldValue, valueUpdated is always set to true. For FieldCaption, it comes from
        /// UpdateAllFieldsCaption. For any other column, the incoming value is kept. FieldEdited is
        /// raised only when the final value is true, and that value is returned.
        /// </summary>
        private bool UpdateFieldData(RowColEventArgs e, bool valueUpdated, DataRow sourceRow, string gridData, List<Field> tempFieldList)

        {
            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "FieldValue":
                    {
                        // The undo entry for the value is created before UpdateAllFields changes
                        // the row, passing the field list and the new text.
                        CreateAndAddUndoOperationForValue(tempFieldList, gridData, grdCustomId.GetCellRange(e.Row, e.Col));
                        UpdateAllFields(sourceRow);
                        valueUpdated = true;
                    }
                    break;

                case "FieldCaption":
                    {
                        var fieldDetailsList = new List<FieldDetails>();
                        // fieldDetailsList is filled by UpdateAllFieldsCaption and then handed to
                        // the undo entry, so the order of these two calls matters.
                        valueUpdated = UpdateAllFieldsCaption(sourceRow, fieldDetailsList);
                        CreateAndAddUndoOperationForCaptionAutoIncStartStopStep(fieldDetailsList, grdCustomId.GetCellRange(e.Row, e.Col));
                    }
                    break;
            }
            
            // These accumulators live for one edit and are shared by every iteration of the loop
            // below, so the same caption, Start, Stop or Step value is added only once per row.
            List<Field> fields = new List<Field>();
            Hashtable customIdConfigurationListForCaption = new Hashtable();
            string newValueForCaption = string.Empty;

            Hashtable customIdConfigurationListForStart = new Hashtable();
            string newValueForStart = string.Empty;

            Hashtable customIdConfigurationListForStop = new Hashtable();
            string newValueForStop = string.Empty;

            Hashtable customIdConfigurationListForStep = new Hashtable();
            string newValueForStep = string.Empty;

            foreach (Field field in (List<Field>)sourceRow["Field"])
            {
                FillEditedFields(e, valueUpdated, sourceRow, gridData, tempFieldList,
                                 fields, customIdConfigurationListForStart, ref newValueForStart,
                                 customIdConfigurationListForStop, ref newValueForStop, customIdConfigurationListForStep,
                                 ref newValueForStep, customIdConfigurationListForCaption, ref newValueForCaption, field);
            }

            if (valueUpdated)
            {
                CallFieldEditedEvent(e, sourceRow, fields);
            }
            return valueUpdated;
        }

        /// <summary>
        /// Entry point for an edit committed to a cell. It returns valueUpdated unchanged when
        /// editing is not allowed or the edit is not applied. It normalises the text, routes the
        /// edit, and always resets the three operation flags at the end.
        /// </summary>
        private bool EditValueAndIdentifierColumn(RowColEventArgs e, bool valueUpdated)
        {
            if (!AllowEdit) 
            { 
                return valueUpdated;    
            }
            DataRow sourceRow = GetDataRow(e.Row);
            // Concatenating 40 caps the limit at 40 and keeps Min from running on an empty
            // sequence. For example, fields allowing 30 and 50 characters give min(30, 50, 40) =
            // 30, and a row with no fields gives 40.
            int maxLength = ((List<Field>)sourceRow["Field"]).Select(field => field.MaximumSupportedCharacters).Concat(new[] { 40 }).Min();
            string gridData = grdCustomId.GetDataDisplay(e.Row, e.Col);
            // Column index 1 uses a fixed limit of 15 characters instead.
            if (e.Col == 1)
            {
                maxLength = 15;
            }

            if (!string.IsNullOrEmpty(gridData))
            {
                // Only column indices 1 and 2 are length-limited. Other columns are just trimmed.
                if (e.Col == 2 || e.Col == 1)
                {
                    if (gridData.Length > maxLength)
                    {
                        // Truncation runs before trimming, so leading spaces count toward the
                        // limit. For example, with a limit of 30, "  " followed by 40 letters
                        // keeps the first 30 characters, which leaves 28 letters.
                        gridData = gridData.Substring(0, maxLength).Trim();
                    }
                    else
                    {
                        gridData = gridData.Trim();
                    }
                }
                else
                {
                    gridData = gridData.Trim();
                }
                grdCustomId.SetData(e.Row, e.Col, gridData);
            }

            // isDataEdited is only ever set to true here. A row led by any other field type is
            // therefore applied only if isDataEdited was already set before this method ran.
            List<Field> tempFieldList = (List<Field>) sourceRow["Field"];
            if (tempFieldList != null && tempFieldList.Count > 0)
            {
                if (tempFieldList[0] is CustomIdentifierField)
                {
                    isDataEdited = true;
                }
            }
            // Without FieldEdited subscribers, or without an accepted edit, the model is not
            // touched. In that case, when multiple measurements are selected, the previous caption
            // or value is put back.
            if (FieldEdited != null && isDataEdited)
            {
                valueUpdated = UpdateFieldData(e, valueUpdated, sourceRow, gridData, tempFieldList);
            }
            else if (isMultipleMeasurementsSelected) 
            {
                RestoreOldValueForCaptionAndValueColumn(e, sourceRow);
            }
            // These flags are cleared after every edit, whether or not it was applied, so they
            // only affect the current edit.
            isDataEdited = false;
            isDeleteOperationPerformed = false;
            isPasteOperationPerformed = false;
            
            return valueUpdated;
        }

        /// <summary>
        /// Skips fields with an empty caption. Otherwise it sends the field to the value or caption
        /// handler according to the edited column's name. Other columns add nothing to the fields
        /// list.
        /// </summary>
        private void FillEditedFields(RowColEventArgs e, bool valueUpdated, DataRow sourceRow, 
                                      string gridData, List<Field> tempFieldList, 
                                      List<Field> fields, Hashtable customIdConfigurationListForStart, 
                                      ref string newValueForStart, Hashtable customIdConfigurationListForStop, 
                                      ref string newValueForStop, Hashtable customIdConfigurationListForStep,
                                      ref string newValueForStep, Hashtable customIdConfigurationListForCaption,
                                      ref string newValueForCaption, Field field)
        {
            if (field.Caption != string.Empty)
            {
                if (grdCustomId.Cols[e.Col].Name == "FieldValue")
                {
                    filEditedFieldsOnValueChange(fields, field);
                }
                else if (grdCustomId.Cols[e.Col].Name == "FieldCaption")
                {
                    filEditedFieldsOnCaptionChange(e, valueUpdated, sourceRow, gridData, tempFieldList, fields,
                                                        customIdConfigurationListForStart, ref newValueForStart,
                                                        customIdConfigurationListForStop, ref newValueForStop,
                                                        customIdConfigurationListForStep, ref newValueForStep,
                                                        customIdConfigurationListForCaption, ref newValueForCaption, field);
                }
            }
        }

        /// <summary>
        /// A CustomIdentifierField is reported as a new CustomIdentifierField built from its name,
        /// value, auto-increment settings, Start, Stop, Step and editability flags, with the
        /// literal "Value" as its second argument. MaximumSupportedCharacters is copied over as
        /// well. Any other field is added as it is.
        /// </summary>
        private static void filEditedFieldsOnValueChange(List<Field> fields, Field field)
        {
            if (field is CustomIdentifierField)
            {
                var tempField = field as CustomIdentifierField;
                fields.Add(new CustomIdentifierField(tempField.Name, "Value", tempField.Value, tempField.AutoIncrement, tempField.Start,
                                  tempField.Stop, tempField.Step, tempField.IsCaptionEditable,
                                  tempField.IsAutoIncrementStartStopStepEditable) { MaximumSupportedCharacters = field.MaximumSupportedCharacters });

            }
            else
            {
                fields.Add(field);
            }
        }

        /// <summary>
        /// Returns true when any field in the row has a non-empty caption that does not match,
        /// ignoring case, the localized None text, "None" or "invariant_none". If there is no match
        /// or the list is empty, the passed-in value is returned unchanged. tempFieldList only
        /// decides whether the check runs, and the row's "Field" list is the one searched.
        /// </summary>
        private static bool CheckContainCaptionOtherThanNone(DataRow sourceRow, List<Field> tempFieldList, bool containOtherNone)
        {
            if (tempFieldList != null && tempFieldList.Count > 0)
            {
                if (((List<Field>)sourceRow["Field"]).Any(tempField => tempField.Caption != string.Empty && (!tempField.Caption.ToLower().Equals(Resources.None.ToLower()) && !tempField.Caption.ToLower().Equals("invariant_none".ToLower()) && !tempField.Caption.ToLower().Equals("None".ToLower()))))
                {
                    containOtherNone = true;
                }
            }
            return containOtherNone;
        }

        /// <summary>
        /// Returns true when any field's non-empty caption equals the localized None text, ignoring
        /// case. The "None" and "invariant_none" spellings are not checked here. If there is no
        /// match, the passed-in value is returned unchanged.
        /// </summary>
        private static bool CheckContainNoneCaption(DataRow sourceRow, List<Field> tempFieldList, bool containNone)
        {
            if (tempFieldList != null && tempFieldList.Count > 0)
            {
                if (((List<Field>)sourceRow["Field"]).Any(tempField => tempField.Caption != string.Empty && (tempField.Caption.ToLower().Equals(Resources.None.ToLower()))))
                {
                    containNone = true;
                }
            }
            return containNone;
        }

        /// <summary>
        /// Handles a caption edit for one field. If the edit was rejected, the cell goes back to
        /// oldValue. Otherwise None captions and real captions take different paths. The
        /// accumulator arguments are shared with the other fields of the row through
        /// FormatEditedData and FormatCaptionData.
        /// </summary>
        private void filEditedFieldsOnCaptionChange(RowColEventArgs e, bool valueUpdated, DataRow sourceRow, string gridData,
                                                    List<Field> tempFieldList, List<Field> fields,
                                                    Hashtable customIdConfigurationListForStart, ref string newValueForStart,
                                                    Hashtable customIdConfigurationListForStop, ref string newValueForStop,
                                                    Hashtable customIdConfigurationListForStep, ref string newValueForStep,
                                                    Hashtable customIdConfigurationListForCaption, ref string newValueForCaption,
                                                    Field field)
        {
            if (valueUpdated)
            {
                bool containOtherNone;
                // The field counts as None when its caption matches, ignoring case, the localized
                // None text, "None" or "invariant_none".
                if (field.Caption.ToLower().Equals(Resources.None.ToLower()) || field.Caption.ToLower().Equals("None".ToLower()) || field.Caption.ToLower().Equals("invariant_none".ToLower()))
                {
                    // Only fields whose trimmed caption equals the edited text are reported.
                    if (field.Caption.Trim() == gridData)
                    {
                        if (!field.Caption.ToLower().Equals("invariant_none".ToLower()))
                        {
                            // A None caption is reported with an empty third argument,
                            // auto-increment off, and Start 1, Stop 64, Step 1. The
                            // "invariant_none" case below differs only in passing gridData
                            // instead.
                            fields.Add(new CustomIdentifierField(field.Name, "FieldCaption", string.Empty, false, 1, 64, 1,
                                                  ((CustomIdentifierField) field).IsCaptionEditable,
                                                  ((CustomIdentifierField) field).IsAutoIncrementStartStopStepEditable) { MaximumSupportedCharacters = field.MaximumSupportedCharacters });
                        }
                        else
                        {
                            fields.Add(new CustomIdentifierField(field.Name, "FieldCaption", gridData, false, 1, 64, 1,
                                                  ((CustomIdentifierField)field).IsCaptionEditable,
                                                  ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable) { MaximumSupportedCharacters = field.MaximumSupportedCharacters });
                        }
                    }
                    // Restyling uses the whole row, so the cells stay editable while any field
                    // still has a real caption.
                    containOtherNone = CheckContainCaptionOtherThanNone(sourceRow, tempFieldList, false);
                    ApplyStyleAfterDataEdit(e, containOtherNone);
                    // Adds the None text to the combined caption once per edit, using the shared
                    // caption hashtable.
                    newValueForCaption = FormatCaptionData(customIdConfigurationListForCaption, newValueForCaption);
                }
                else
                {
                    // Fields with a real caption that matches are reported with their existing
                    // auto-increment, Start, Stop and Step.
                    if (field.Caption.Trim() == gridData)
                    {
                        fields.Add(new CustomIdentifierField(field.Name, "FieldCaption", gridData, ((CustomIdentifierField) field).AutoIncrement,
                                              ((CustomIdentifierField) field).Start, ((CustomIdentifierField) field).Stop, ((CustomIdentifierField) field).Step, ((CustomIdentifierField) field).IsCaptionEditable,
                                              ((CustomIdentifierField) field).IsAutoIncrementStartStopStepEditable) { MaximumSupportedCharacters = field.MaximumSupportedCharacters });
                    }
                    // FieldValue becomes editable again only when no field in the row still has
                    // the localized None caption.
                    var containNone = CheckContainNoneCaption(sourceRow, tempFieldList, false);
                    if (!containNone)
                    {
                        CellRange cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["FieldValue"].Index, e.Row, grdCustomId.Cols["FieldValue"].Index);
                        cr.Style = GridStyles.EditableStyle;
                    }
                    // When the previous cell text contained None, the caption is moving away from
                    // None. In that case the Start to Step styling is rebuilt (if no None caption
                    // remains) and all four combined cells are rewritten. Otherwise only the
                    // caption cell is rebuilt.
                    if (oldValue.ToString().ToLower().Contains(Resources.None.ToLower()))
                    {
                        if (!containNone)
                        {
                            ChangeStartStopAndStepStyle(e);
                        }
                        CellRange cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Start"].Index, e.Row, grdCustomId.Cols["Start"].Index); 
                        // FormatEditedData writes the Start cell first through cr, so cr is set to
                        // that cell before the call.
                        FormatEditedData(e, customIdConfigurationListForStart, ref newValueForStart, customIdConfigurationListForStop,
                                         ref newValueForStop, customIdConfigurationListForStep, ref newValueForStep,
                                         customIdConfigurationListForCaption, ref newValueForCaption, field, ref cr);
                    }
                    else
                    {
                        FormatCaptionData(e, sourceRow);
                    }
                }
            }
            else
            {
                // A caption edit that UpdateAllFieldsCaption did not accept restores the cell's
                // previous content.
                grdCustomId.SetData(e.Row, e.Col, oldValue);
            }
        }

        /// <summary>
        /// Adds the localized None text to the combined caption, at most once per edit. Empty text,
        /// or text equal to "invariant_none" ignoring case, is replaced by None. Anything else gets
        /// "; None" appended, so "Lot" becomes "Lot; " followed by the None text.
        /// </summary>
        private static string FormatCaptionData(Hashtable customIdConfigurationListForCaption, string newValueForCaption)
        {
            // The key is the lower-cased None text, so a later None-captioned field in the same
            // row adds nothing.
            if (!customIdConfigurationListForCaption.ContainsKey(Resources.None.ToLower()))
            {
                customIdConfigurationListForCaption.Add(Resources.None.ToLower(), Resources.None.ToLower());
                if (newValueForCaption == string.Empty || newValueForCaption.ToLower().Equals("invariant_none".ToLower()))
                {
                    newValueForCaption = Resources.None;
                }
                else
                {
                    newValueForCaption = newValueForCaption + "; " + Resources.None;
                }
            }
            return newValueForCaption;
        }
    }
}
