/*
 * Formats the custom identifier grid and copies edits from its bound rows into each row's list of
 * Field objects. Each grid row after the title row 0 is bound to a DataRow whose "Field" column
 * holds a List<Field>. GetDataRow reaches that DataRow, and the Update methods copy the caption,
 * value, auto-increment flag and Start/Stop/Step settings from it onto the fields in the list.
 * Most changes are appended to a caller-supplied List<FieldDetails> as old/new pairs that carry
 * undo/redo flags. Editor hooks limit typed keys and text length, ProcessCmdKey sets the shared
 * isDataEdited flag, and RestoreOldValue uses the shared isValid array and oldValue to revert an
 * edit.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Infrastructure;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid;
using Ralsanex.FastReporter.Common.Logging;

using Ralsanex.FastReporter.Common.UI.Forms;
using Ralsanex.Platform.Definitions.Util;
using Ralsanex.FastReporter.Common.UI.Definitions;
using Ralsanex.FastReporter.Common.UI.Definitions.Common;
using Ralsanex.FastReporter.Common.UI.Definitions.Metadata;
using System.Windows.Forms.VisualStyles;
using Ralsanex.FastReporter.Common.UI.UIService;
using Ralsanex.FastReporter.Common.UI.InputService;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.Code;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomIdentifierGrid : UserControl, IEditFeatures, IUndoOperations
    {
        /// <summary>
        /// Format for AutoIncrement Column
        /// </summary>
        private void FormatAutoIncrementColumn()
        {
            //Apply format to autoIncrement column
            for (int i = 1; i < grdCustomId.Rows.Count; i++)
            {
                // Rows with a caption are styled from their Auto Increment text, and rows with an
                // empty caption fall to the else branch and become read-only. The loop starts at 1
                // because row 0 is the title row that ApplyTitleStyle styles.
                if (grdCustomId.Rows[i]["FieldCaption"].ToString() != string.Empty)
                {
                    // The flag is compared through its string form, "False" or "True", because the
                    // cell may also hold an empty string or "BlankData". This first pass styles
                    // only the columns from Start through Step, and the chain further down sets
                    // the checkbox itself.
                    if (grdCustomId.Rows[i]["Auto Increment"].ToString() == false.ToString())
                    {
                        CellRange cellRangeAutoIncrement = grdCustomId.GetCellRange(i, grdCustomId.Cols["Start"].Index, i, grdCustomId.Cols["Step"].Index);

                        // When the Auto Increment column allows editing, the range gets the
                        // unchecked look; otherwise it gets the non-editable variant.
                        cellRangeAutoIncrement.Style = grdCustomId.Cols["Auto Increment"].AllowEditing ? GridStyles.UnCheckedStyle : GridStyles.NonEditableUnCheckedStyle;
                    }
                    if (grdCustomId.Rows[i]["Auto Increment"].ToString() == true.ToString())
                    {
                        CellRange cellRangeAutoIncrement = grdCustomId.GetCellRange(i, grdCustomId.Cols["Start"].Index, i, grdCustomId.Cols["Step"].Index);
                        if (grdCustomId.Cols["Auto Increment"].AllowEditing)
                        {
                            // When the FieldCaption cell already has a style, the Start..Step
                            // range keeps its current style. Only an unstyled caption cell lets
                            // the range become editable numbers.
                            CellRange cellRangeFieldCaption = grdCustomId.GetCellRange(i, grdCustomId.Cols["FieldCaption"].Index, i, grdCustomId.Cols["FieldCaption"].Index);
                            if (cellRangeFieldCaption.Style == null)
                            {
                                cellRangeAutoIncrement.Style = GridStyles.NumberEditableStyle;
                            }
                        }
                        else
                        {
                            // When the Auto Increment column is not editable, a checked row still
                            // shows its numbers, but on a gray background.
                            cellRangeAutoIncrement.Style = GridStyles.NumberEditableStyleWithGrayBackground;
                        }
                    }
                    // An empty Auto Increment value shows the checkbox in the grayed tri-state.
                    // Start..Step first gets TriStateReadOnlyStyle, and the two lines after that
                    // overwrite it with a style chosen by AllowEditing.
                    if (grdCustomId.Rows[i]["Auto Increment"].ToString() == string.Empty)
                    {
                        grdCustomId.SetCellCheck(i, grdCustomId.Cols["Auto Increment"].Index, CheckEnum.TSGrayed);
                        CellRange cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Start"].Index, i, grdCustomId.Cols["Step"].Index);
                        cellRange.Style = GridStyles.TriStateReadOnlyStyle;
                        cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Start"].Index, i, grdCustomId.Cols["Step"].Index);
                        cellRange.Style = grdCustomId.Cols["Auto Increment"].AllowEditing ? GridStyles.UnCheckedStyle : GridStyles.NumberEditableStyleWithGrayBackground;

                    }
                    else if (grdCustomId.Rows[i]["Auto Increment"].ToString() == false.ToString())
                    {
                        CellRange cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Auto Increment"].Index, i, grdCustomId.Cols["Auto Increment"].Index);
                        // Clearing with ClearFlags.All removes any style and data set earlier on
                        // this cell, so only the checkbox state set next remains.
                        cellRange.Clear(ClearFlags.All);
                        grdCustomId.SetCellCheck(i, grdCustomId.Cols["Auto Increment"].Index, CheckEnum.Unchecked);
                    }
                    else if (grdCustomId.Rows[i]["Auto Increment"].ToString() == true.ToString())
                    {
                        CellRange cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Auto Increment"].Index, i, grdCustomId.Cols["Auto Increment"].Index);
                        cellRange.Clear(ClearFlags.All);
                        grdCustomId.SetCellCheck(i, grdCustomId.Cols["Auto Increment"].Index, CheckEnum.Checked);

                    }
                    else if (grdCustomId.Rows[i]["Auto Increment"].ToString() == "BlankData")
                    {
                        // "BlankData" clears the checkbox cell and then makes it read-only, so no
                        // checkbox is drawn for this row.
                        CellRange cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Auto Increment"].Index, i, grdCustomId.Cols["Auto Increment"].Index);
                        cellRange.Clear(ClearFlags.All);
                        cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Start"].Index, i, grdCustomId.Cols["Step"].Index);
                        cellRange.Style = grdCustomId.Cols["Auto Increment"].AllowEditing ? GridStyles.NumberEditableStyle : GridStyles.NumberEditableStyleWithGrayBackground;
                        cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Auto Increment"].Index, i, grdCustomId.Cols["Auto Increment"].Index);
                        cellRange.Style = GridStyles.ReadOnlyStyle;
                        cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Start"].Index, i, grdCustomId.Cols["Start"].Index);
                        // When Start holds no text, Start, Stop and Step are each made read-only,
                        // which replaces the range style set just above.
                        if (cellRange.Data.ToString() == string.Empty)
                        {
                            cellRange.Style = GridStyles.ReadOnlyStyle;
                            cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Stop"].Index, i, grdCustomId.Cols["Stop"].Index);
                            cellRange.Style = GridStyles.ReadOnlyStyle;
                            cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Step"].Index, i, grdCustomId.Cols["Step"].Index);
                            cellRange.Style = GridStyles.ReadOnlyStyle;
                        }
                    }
                }
                else
                {
                    // A row without a caption becomes read-only as a whole, and its Auto Increment
                    // cell is cleared so no checkbox appears.
                    grdCustomId.Rows[i].Style = GridStyles.ReadOnlyStyle;
                    CellRange cellRange = grdCustomId.GetCellRange(i, grdCustomId.Cols["Auto Increment"].Index, i, grdCustomId.Cols["Auto Increment"].Index);
                    cellRange.Clear(ClearFlags.All);
                    cellRange.Style = GridStyles.ReadOnlyStyle;
                }
            }
        }

        /// <summary>
        /// Apply Title Custom Style
        /// </summary>   
        private void ApplyTitleStyle()
        {
            // The range covers every column of row 0, from index 0 to Cols.Count - 1.
            CellRange cellRange = grdCustomId.GetCellRange(0, 0, 0, (grdCustomId.Cols).Count - 1);
            cellRange.Style = GridStyles.TitleStyle;

        }

        /// <summary>
        /// Initialize particular row in DataSource in grid control
        /// </summary>
        /// <param name="rowIndex">rowIndex</param>
        /// <returns>DataRow</returns>
        private DataRow GetDataRow(int rowIndex)
        {
            // Only a row bound to a DataRowView yields its DataRow; any other row returns null.
            if (grdCustomId.Rows[rowIndex].DataSource != null)
            {
                DataRowView dataRowView = (DataRowView)grdCustomId.Rows[rowIndex].DataSource;
                return dataRowView.Row;
            }


            return null;
        }

        /// <summary>
        /// Checks whether selected identifiers contain "None".
        /// </summary>
        private bool CheckIfContainNone(RangeEventArgs e)
        {
            // Only the top row of the new selection (r1) is examined, so other selected rows are
            // not checked.
            List<Field> customFields = GetDataRow(e.NewRange.r1)["Field"] as List<Field>;

            if (customFields != null && customFields.Count > 0)
            {
                foreach (var field in customFields)
                {
                    // Empty captions are skipped. Both sides are lowercased, so "NONE" and "none"
                    // both match the resource text.
                    if (!field.Caption.Equals(string.Empty))
                    {
                        if (field.Caption.ToLower().Equals(Ralsanex.FastReporter.Common.Properties.Resources.None.ToLower()))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the check box style to the auto increment cell.
        /// </summary>
        private CellRange SetStyleForAutoIncrement(RowColEventArgs e)
        {
            // The column is switched to the two-state style while the cell is set up, and it is
            // put back to tri-state before returning on both paths.
            grdCustomId.Cols["Auto Increment"].Style = GridStyles.BoolEditableStyle;
            CellRange cell = new CellRange();

            // A null cell value returns a default CellRange and leaves the cell untouched.
            if (grdCustomId[e.Row, e.Col] == null)
            {
                grdCustomId.Cols["Auto Increment"].Style = GridStyles.TriStateBoolEditableStyle;
                return cell;
            }

            cell = grdCustomId.GetCellRange(e.Row, e.Col);

            // The applyEditableStyle field picks the state: true gives Checked and false gives
            // Unchecked. The cell is cleared first, so only the new style and checkbox remain.
            if (applyEditableStyle)
            {
                cell.Clear(ClearFlags.All);
                cell.Style = GridStyles.BoolEditableStyle;
                cell.Checkbox = CheckEnum.Checked;
            }
            else
            {
                cell.Clear(ClearFlags.All);
                cell.Style = GridStyles.BoolEditableStyle;
                cell.Checkbox = CheckEnum.Unchecked;
            }
            grdCustomId.Cols["Auto Increment"].Style = GridStyles.TriStateBoolEditableStyle;

            return cell;
        }

        /// <summary>
        /// Overrides ProcessCmdKey to set flag whether data has been changed
        /// based on selected key codes.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message m, Keys k)
        {
            // The switch uses the key code carried in the message's WParam rather than k, which
            // also carries modifier bits.
            switch (m.WParam.ToInt32())
            {
                case (int)Keys.Tab:
                    {
                        // Tab does not mark data as edited, and isDataEdited keeps its current
                        // value.
                        if (!isDataEdited)
                        {
                            isDataEdited = false;
                        }
                        break;
                    }

                // Enter, the arrow keys and F2 also leave isDataEdited at its current value.
                case (int)Keys.Enter:
                case (int)Keys.Left:
                case (int)Keys.Up:
                case (int)Keys.Right:
                case (int)Keys.Down:
                case (int)Keys.F2:
                    {
                        if (!isDataEdited)
                        {
                            isDataEdited = false;
                        }
                        break;
                    }

                // Delete is the only key whose result depends on AllowEdit and the
                // multiple-selection flag.
                case (int)Keys.Delete:
                    {
                        // The flag is set when editing is allowed and a single measurement is
                        // selected. In every other case it becomes false.
                        isDataEdited = AllowEdit && !isMultipleMeasurementsSelected;
                        break;
                    }
                default:
                    {
                        // Any other key, including ordinary typing, marks the data as edited.
                        isDataEdited = true;
                        break;
                    }
            }

            // Every key still reaches the base class, and its return value tells whether the key
            // was consumed.
            return base.ProcessCmdKey(ref m, k);
        }

        /// <summary>
        /// The method updates all fields based upon the field entered by user.
        /// </summary>
        private static void UpdateAllFields(DataRow sourceRow)
        {
            // The type of the first field decides which branch runs for the whole list.
            List<Field> fields = (List<Field>)sourceRow["Field"];
            object temp = null;
            if (fields[0] is RangeField)
            {
                double result;
                // A range value must parse as a double. An empty or non-numeric entry such as
                // "abc" returns with every field left unchanged.
                if (sourceRow["FieldValue"].ToString() == string.Empty || !double.TryParse(sourceRow["FieldValue"].ToString(), out result))
                {
                    return;
                }
                // The value is converted once to the Type stored in the row's FieldValueDataType
                // column, so "12" becomes 12 for Int32. That single object is assigned to every
                // field, including fields with empty captions.
                temp = Convert.ChangeType(sourceRow["FieldValue"], (Type)sourceRow["FieldValueDataType"]);
                foreach (Field field1 in fields)
                {
                    field1.Value = temp;
                }
            }

            else
            {
                // Other fields take the raw value. Strings are trimmed, so "  A1 " becomes "A1",
                // non-string values pass unchanged, and fields with an empty caption are skipped.
                temp = sourceRow["FieldValue"];
                foreach (Field field in fields)
                {
                    if (field.Caption != string.Empty)
                    {
                        field.Value = (temp as string != null) ? ((string)temp).Trim() : temp;
                    }
                }
            }
        }

        /// <summary>
        /// The method updates all fields based upon the field caption entered by user.
        /// </summary>
        private bool UpdateAllFieldsCaption(DataRow sourceRow, List<FieldDetails> updatedFieldCaptionList)
        {
            // Returns true when at least one field received the caption. A null or empty list
            // returns false.
            List<Field> Fields = sourceRow["Field"] as List<Field>;
            bool isFIeldUpdated = false;
            bool broken = false;

            if ((Fields != null) && (Fields.Count > 0))
            {
                //strFieldCaption refers to the Customized Identifier entered by the user
                string strFieldCaption = sourceRow["FieldCaption"] as string;

                // An empty caption shows a message and returns false with no field changed. A
                // DBNull cell gives null from "as string", and null passes this check.
                if (strFieldCaption == string.Empty)
                {
                    MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.Identifier_Blank_Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);

                    return false;
                }

                //strFieldName refers to the Row Index Number of the row being updated
                string strFieldName = sourceRow["FieldName"] as string;

                // Without a FieldName, the row cannot be located in the grid, so nothing is
                // updated.
                if (strFieldName == null)
                {
                    return false;
                }

                //update row number count
                strFieldName = strFieldName.Replace("Identifiers", string.Empty).Trim();
                int count = Convert.ToInt16(strFieldName) + 1;

                //count of for the number of fields in the field name

                for (int count2 = 0; count2 < Fields.Count; count2++)
                {
                    bool IsCaptionExist = false;
                    // Any of three spellings clears the field: the resource text, "None" or
                    // "invariant_none", each compared trimmed and case-insensitively.
                    if (strFieldCaption != null &&
                        (strFieldCaption.ToLower().Trim() == Ralsanex.FastReporter.Common.Properties.Resources.None.ToLower().Trim()
                        || strFieldCaption.ToLower().Trim() == "None".ToLower().Trim()
                        || strFieldCaption.ToLower().Trim() == "invariant_none".ToLower().Trim()))
                    {
                        // Entries are recorded before the caption and value change, so they hold
                        // the prior values.
                        CreateFieldDetailsForCaptionAndValue(updatedFieldCaptionList, Fields, count2, strFieldCaption);

                        // Reset the auto increment settings of the field
                        CustomIdentifierField customField = Fields[count2] as CustomIdentifierField;

                        if (customField != null)
                        {
                            // This call must come before the reset below, because it compares the
                            // current settings with the defaults 1, 64 and 1 and records only the
                            // ones that differ.
                            CreateFieldDetailsForAutoIncStartStopStep(updatedFieldCaptionList, customField);
                            customField.Start = 1;
                            customField.Stop = 64;
                            customField.Step = 1;
                            customField.AutoIncrement = false;
                        }

                        // The None caption is stored trimmed and the value is emptied. The
                        // duplicate check is skipped, so several rows may carry None at once.
                        Fields[count2].Caption = strFieldCaption.Trim();
                        Fields[count2].Value = string.Empty;

                        isFIeldUpdated = true;

                        continue;
                    }

                    //row count
                    for (int count1 = 1; count1 <= grdCustomId.Rows.Count - 1; count1++)
                    {
                        if (count != count1)
                        {
                            List<Field> customFields = GetDataRow(count1)["Field"] as List<Field>;

                            if (customFields != null)
                            {
                                for (int count3 = 0; count3 < customFields.Count; count3++)
                                {
                                    if (count2 == count3)
                                    {

                                        // The comparison ignores case and surrounding spaces, so
                                        // "ID1 " in this row clashes with "id1" in another row.
                                        if (strFieldCaption != null && customFields[count3].Caption.ToLower().Trim() == strFieldCaption.ToLower().Trim())
                                        {
                                            IsCaptionExist = true;
                                            // broken keeps its value across all field indexes in
                                            // this call, so the Same_Caption message appears at
                                            // most once even when several indexes clash.
                                            if (broken)
                                            {
                                                break;
                                            }

                                            broken = true;
                                            MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.Same_Caption,
                                                            Application.ProductName,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Asterisk);
                                            break;

                                        }
                                    }
                                    // Once a clash is found, each later row stops at its first
                                    // field, so no further checks or messages happen for this
                                    // index.
                                    if (IsCaptionExist)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A clashing index keeps its old caption and does not count toward the return
                    // value, while other indexes can still update.
                    if (!IsCaptionExist)
                    {
                        CustomIdentifierField customIdentifierField = Fields[count2] as CustomIdentifierField;

                        // This comparison is exact and case-sensitive, so a change in letter case
                        // only, such as "abc" to "ABC", is still recorded with the old caption
                        // first and the new one after it.
                        if (!Fields[count2].Caption.Equals(strFieldCaption))
                        {
                            updatedFieldCaptionList.Add(new FieldDetails(Fields[count2].MeasurementId, Fields[count2].Name, "FieldCaption", customIdentifierField != null ?
                                                        customIdentifierField.AutoIncrement : false, Fields[count2].Caption, strFieldCaption,
                                                        Fields[count2].UpdateMeasurementForUndoRedo,
                                                        customIdentifierField != null ?
                                                        customIdentifierField.UpdateMeasurementForCaption : false));
                        }

                        // The caption is stored as entered, without trimming, unlike the None
                        // path.
                        Fields[count2].Caption = strFieldCaption;

                        isFIeldUpdated = true;
                    }
                }
            }

            return isFIeldUpdated;
        }

        /// <summary>
        /// Adds detail entries for a field that is about to receive updatedCaption and an empty
        /// value, without changing the field itself.
        /// </summary>
        private static void CreateFieldDetailsForCaptionAndValue(List<FieldDetails> fieldDetails, List<Field> fields, int fieldCount,string updatedCaption )
        {
            CustomIdentifierField customField = fields[fieldCount] as CustomIdentifierField;

            // No caption entry is added when the caption already equals updatedCaption.
            if (!fields[fieldCount].Caption.Equals(updatedCaption))
            {
                fieldDetails.Add(new FieldDetails (fields[fieldCount].MeasurementId, fields[fieldCount].Name, "FieldCaption", customField != null?
                                                        customField.AutoIncrement :false,fields[fieldCount].Caption, updatedCaption, 
                                                        fields[fieldCount].UpdateMeasurementForUndoRedo,
                                                        customField!= null? 
                                                        customField.UpdateMeasurementForCaption :false ));
            }

            // A value entry, with string.Empty as the new value, is added only when the current
            // value is not empty.
            if (!string.IsNullOrEmpty(fields[fieldCount].Value.ToString()))
            {
                fieldDetails.Add(new FieldDetails(fields[fieldCount].MeasurementId, fields[fieldCount].Name,
                                            "Value", customField != null?
                                                    customField.AutoIncrement :false, fields[fieldCount].Value, string.Empty,
                                            fields[fieldCount].UpdateMeasurementForUndoRedo,
                                            customField != null ?
                                                    customField.UpdateMeasurementForCaption : false));
            }
        }

        /// <summary>
        /// Records each auto-increment setting that differs from the defaults the caller applies
        /// next: AutoIncrement false, Start 1, Stop 64, Step 1. For example, Start 5 with Stop 64
        /// and Step 1 gives one entry, Start from 5 to 1.
        /// </summary>
        private static void CreateFieldDetailsForAutoIncStartStopStep(List<FieldDetails> fieldDetails, CustomIdentifierField customIdentifierField)
        {
                if (customIdentifierField.AutoIncrement)
                {
                    // This entry records the flag going from true to false.
                    fieldDetails.Add(new FieldDetails(customIdentifierField.MeasurementId, customIdentifierField.Name, "Auto Increment",
                                                customIdentifierField.AutoIncrement, customIdentifierField.AutoIncrement,
                                                false, customIdentifierField.UpdateMeasurementForUndoRedo,
                                                customIdentifierField.UpdateMeasurementForCaption));
                }
                if (customIdentifierField.Start != 1)
                {
                    fieldDetails.Add(new FieldDetails(customIdentifierField.MeasurementId, customIdentifierField.Name, "Start",
                                                customIdentifierField.AutoIncrement, customIdentifierField.Start,
                                                1, customIdentifierField.UpdateMeasurementForUndoRedo,
                                                customIdentifierField.UpdateMeasurementForCaption));
                }
                if (customIdentifierField.Stop != 64)
                {
                    fieldDetails.Add(new FieldDetails(customIdentifierField.MeasurementId, customIdentifierField.Name, "Stop",
                                                customIdentifierField.AutoIncrement, customIdentifierField.Stop,
                                                64, customIdentifierField.UpdateMeasurementForUndoRedo,
                                                customIdentifierField.UpdateMeasurementForCaption));
                }
                if (customIdentifierField.Step != 1)
                {
                    fieldDetails.Add(new FieldDetails(customIdentifierField.MeasurementId, customIdentifierField.Name, "Step",
                                                customIdentifierField.AutoIncrement, customIdentifierField.Step,
                                                1, customIdentifierField.UpdateMeasurementForUndoRedo,
                                                customIdentifierField.UpdateMeasurementForCaption));
                }       
        }

        /// <summary>
        /// The method updates the auto-increment fields based upon flag change
        /// </summary>
        /// <param name="sourceRow"></param>
        private static void UpdateAllAutoincrementFields(DataRow sourceRow, List<FieldDetails> details)
        {
            // The cast requires the row's "Field" column to hold a List<Field>.
            List<Field> fields = (List<Field>)sourceRow["Field"];

            foreach (Field field in fields)
            {
                CustomIdentifierField customField = field as CustomIdentifierField;

                if (customField != null && customField.Caption != string.Empty)
                {
                    // The previous flag is kept so that an entry is added only when the flag
                    // actually changes.
                    bool autoIncrement = customField.AutoIncrement;
                    bool newAutoIncValue = autoIncrement;

                    // Only the exact strings "True" and "False" change the field. Any other text,
                    // such as an empty string or "BlankData", leaves every flag as it was and adds
                    // no entry.
                    if (sourceRow["Auto Increment"].ToString() == bool.TrueString)
                    {
                        newAutoIncValue = customField.AutoIncrement = true;
                    }
                    else if (sourceRow["Auto Increment"].ToString() == bool.FalseString)
                    {
                        newAutoIncValue = customField.AutoIncrement = false;
                    }

                    if (autoIncrement != newAutoIncValue)
                    {
                        // The entry holds the flag after the update, then the old value, then the
                        // new value.
                        details.Add(new FieldDetails(customField.MeasurementId,
                                                customField.Name, "Auto Increment",
                                                customField.AutoIncrement, autoIncrement,
                                                newAutoIncValue, customField.UpdateMeasurementForUndoRedo,
                                                customField.UpdateMeasurementForCaption));
                    }
                }
            }
        }

        /// <summary>
        /// The method updates the Start, Stop and Step fields
        /// </summary>
        private void UpdateAllStartStopStepFields(DataRow sourceRow, string columnName, List<FieldDetails> details)
        {
            List<Field> Fields = (List<Field>)sourceRow["Field"];
            // i counts only CustomIdentifierField entries with a non-empty caption, so isValid
            // must list one flag for each of those fields, in the same order.
            int i = 0;
            foreach (Field field in Fields.Where(field => field.Caption != string.Empty))
            {
                CustomIdentifierField customField = field as CustomIdentifierField;
                if (customField != null)
                {
                    string fieldText = string.Empty;
                    int oldValue = 0;
                    int newValue = 0;

                    switch (columnName)
                    {
                        case "Start":

                            // A false isValid entry leaves fieldText empty, so the field keeps its
                            // setting and no entry is recorded.
                            if (!isValid[i])
                            {
                                break;
                            }

                            fieldText = "Start";
                            oldValue = customField.Start;
                            // The row text is parsed as an int. For example, an old Start of 1 and
                            // a row value of "5" set Start to 5 and record 1 → 5.
                            customField.Start = newValue = Convert.ToInt32(sourceRow["Start"].ToString());
                            break;
                        case "Stop":

                            if (!isValid[i])
                                break;

                            fieldText = "Stop";
                            oldValue = customField.Stop;
                            customField.Stop = newValue = Convert.ToInt32(sourceRow["Stop"].ToString());
                            break;

                        case "Step":
                            if (isValid[i])
                            {
                                fieldText = "Step";
                                oldValue = customField.Step;
                                customField.Step = newValue = Convert.ToInt32(sourceRow["Step"].ToString());
                            }
                            break;
                    }

                    // oldValue and newValue both start at 0, so a skipped field or an unknown
                    // column name adds no entry, and neither does an unchanged value.
                    if (oldValue != newValue && !string.IsNullOrEmpty(fieldText))
                    {
                        details.Add(new FieldDetails (customField.MeasurementId,
                                                customField.Name, fieldText,
                                                customField.AutoIncrement, oldValue,
                                                newValue, customField.UpdateMeasurementForUndoRedo,
                                                customField.UpdateMeasurementForCaption));
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Returns false to reject the typed character and true to accept it. Columns not listed
        /// accept every key.
        /// </summary>
        private bool ValidateSpecialCharKeys(KeyPressEditEventArgs e)
        {
            bool result = true;
            
            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "Start":
                case "Stop":
                case "Step":
                    // Start, Stop and Step take whole numbers, so a decimal point is refused.
                    if (e.KeyChar == '.')
                    {
                        result = false;
                    }

                    break;

                case "FieldValue":
                case "FieldCaption":

                    // Captions and values refuse any character found in InvalidCharacters.
                    if (InvalidCharacters.Contains(e.KeyChar))
                    {
                        result = false;
                    }

                    break;
            }

            return result;
        }

        private void SetMaximumLengthForTextBoxEditor(RowColEventArgs e, TextBox textBox)
        {
            // Takes the smallest MaximumSupportedCharacters among the row's fields, capped at 40
            // by the extra element. For example, limits of 30 and 50 give 30, and limits that are
            // all 64 give 40. The extra 40 also keeps Min from running on an empty sequence.
            int maximumLength = Enumerable.Concat(
                ((List<Field>)GetDataRow(e.Row)["Field"]).Select(field => field.MaximumSupportedCharacters), new[] {
                    40
                }).Min();

            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "FieldValue":
                    // The FieldValue column also stores the limit in the maximumCharactersSupport
                    // field.
                    textBox.MaxLength = maximumCharactersSupport = maximumLength;
                    break;
                case "Start":
                case "Stop":
                case "Step":
                    // Four characters allow values up to 9999. Other columns keep their editor's
                    // current length.
                    textBox.MaxLength = 4;
                    break;
            }
        }

        private void SetMaximumLengthForComboboxEditor(RowColEventArgs e, ComboBox comboBox)
        {
            if (grdCustomId.Cols[e.Col].Name == "FieldCaption")
            {
                // Captions typed in the combo box editor are limited to 15 characters.
                comboBox.MaxLength = 15;            
            }
        }

        private void RestoreOldValue(ValidateEditEventArgs e)
        {
            // An edit is reverted only when no isValid entry is true, so one valid field keeps the
            // edit. An empty array also leads to a revert.
            if (isValid.Contains(true))
                return;

            
            // Both edit handlers are detached so that writing the editor text and finishing the
            // edit below do not re-enter them. They are attached again at the end.
            grdCustomId.ValidateEdit -= grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit -= grdCustomId_ChangeEdit;
            // With no active editor, only the cancel, focus and finish steps run.
            if (grdCustomId.Editor != null)
                grdCustomId.Editor.Text = oldValue.ToString();
           
            // Cancels the current validation, and FinishEditing then ends the edit while the
            // editor holds the text of oldValue.
            e.Cancel = true;
            grdCustomId.Focus();

            grdCustomId.FinishEditing();
            grdCustomId.ValidateEdit += grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit += grdCustomId_ChangeEdit;
        }
    }
}
