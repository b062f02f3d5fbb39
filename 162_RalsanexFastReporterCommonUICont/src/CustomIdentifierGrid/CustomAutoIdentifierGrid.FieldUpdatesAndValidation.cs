/*
 * Keeps the Field lists stored in each grid data row of grdCustomId in step with cell edits, and
 * checks, truncates or reverts those edits. Caption changes are copied into every field of a row
 * unless another row already uses the caption at the same field position, and auto-increment,
 * Start, Stop, Step and Level values are copied from row cells into CustomIdentifierField objects.
 * Start, Stop and Step checks share the isValid list, the oldValue field and the
 * isStartStopStepValueChange flag. Every revert path detaches ValidateEdit and ChangeEdit before
 * it writes the old text and finishes editing, then reattaches them. The focus helpers move the
 * selection to an editable FieldCaption or FieldValue cell and raise EditOperations start or
 * finish notifications.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomAutoIdentifierGrid : UserControl, IEditFeatures
    {

        #region Methods

        /// <summary>
        /// Copies the row's FieldCaption into each field of its Field list and returns true if any
        /// field's caption was assigned; an empty or missing list, or a null FieldName, returns
        /// false with nothing changed.
        /// </summary>
        private bool UpdateAllFieldsCaption(DataRow sourceRow)
        {
            List<Field> fields = sourceRow["Field"] as List<Field>;
            bool changed = false;
            bool errorMessageDisplayed = false;
            if (fields != null && fields.Count > 0)
            {
                string caption = sourceRow["FieldCaption"] as string;

                string fieldName = sourceRow["FieldName"] as string;
                if (fieldName != null)
                {
                    fieldName = fieldName.Replace("Identifiers", string.Empty).Trim();
                    // Takes the number left after removing "Identifiers", so a FieldName of
                    // "Identifiers 3" becomes "3" and currentRow 4, the grid row skipped by the
                    // duplicate scan; Convert.ToInt16 throws FormatException if what remains is
                    // not a number.
                    int currentRow = Convert.ToInt16(fieldName) + 1;
                    for (int i = 0; i < fields.Count; i++)
                    {
                        bool isMatch = false;
                        bool isNoneCaption = false;
                        if (caption != null)
                        {
                            // The match ignores case and surrounding spaces and accepts either the
                            // localized None resource or the literal "None".
                            if (caption.ToLower().Trim() == Resources.None.ToLower().Trim() ||
                                caption.ToLower().Trim() == "None".ToLower().Trim())
                            {
                                fields[i].Caption = caption.Trim();
                                if (fields[i] is CustomIdentifierField)
                                {
                                    CustomIdentifierField customIdentifierField = fields[i] as CustomIdentifierField;
                                    if (customIdentifierField != null)
                                    {
                                        // Only during a job validator operation does a None
                                        // caption also clear the row's Auto Increment, FieldValue
                                        // and Sequence cells and the field's own auto-increment
                                        // flag and value.
                                        if (isJobValidatorOperation)
                                        {
                                            sourceRow["Auto Increment"] = false;
                                            sourceRow["FieldValue"] = string.Empty;
                                            sourceRow["Sequence"] = string.Empty;
                                            customIdentifierField.AutoIncrement = false;
                                            customIdentifierField.Value = string.Empty;
                                        }
                                    }

                                }
                                changed = true;
                                isNoneCaption = true;
                            }
                        }

                        // A None caption skips the duplicate scan, so any number of rows can use
                        // it at the same time.
                        if (!isNoneCaption)
                        for (int rowNo = 1;
                             rowNo <= grdCustomId.Rows.Count - 1;
                             rowNo++)
                        {
                            // The row being edited is never compared with itself.
                            if (currentRow == rowNo)
                                continue;

                            List<Field> fieldsTemp = GetDataRow(rowNo)["Field"] as List<Field>;
                            if (fieldsTemp != null)
                                for (int fieldNo = 0; fieldNo < fieldsTemp.Count; fieldNo++)
                                {
                                    // Only the field at the same position i in the other row is
                                    // compared, ignoring case and surrounding spaces; for example,
                                    // "Lot" in row 2 collides with "lot " at the same position in
                                    // row 3, but not with "lot " at a different position.
                                    if (i == fieldNo && caption != null &&
                                        fieldsTemp[fieldNo].Caption.ToLower().Trim() == caption.ToLower().Trim())
                                    {
                                        isMatch = true;
                                        // errorMessageDisplayed is shared by all fields in this
                                        // call, so the dialog appears at most once even when
                                        // several positions collide.
                                        if (errorMessageDisplayed)
                                            break;
                                        errorMessageDisplayed = true;
                                        MessageDialog dialOne = new MessageDialog(SystemIcons.Information,
                                                                               Application.ProductName,
                                                                               Resources.Same_Caption,
                                                                               Resources.Ok,
                                                                               new[] { Resources.Ok });
                                        dialOne.ShowDialog();
                                        break;
                                    }
                                    if (isMatch)
                                    {
                                        break;
                                    }
                                }
                        }
                        // A duplicate leaves that field's existing caption in place; the other
                        // fields of the row are still updated.
                        if (isMatch) continue;
                        // With a null caption no duplicate can be found, so the field's caption
                        // becomes null and the row still counts as changed.
                        fields[i].Caption = caption;

                        changed = true;

                    }
                }
            }
            return changed;
        }



        /// <summary>
        /// Copies the row's auto-increment settings into each CustomIdentifierField of its Field
        /// list, skipping other field types and fields with an empty caption.
        /// </summary>
        private static void UpdateAllAutoincrementFields(DataRow sourceRow)
        {
            // First set all autoincrement values in field(s)
            foreach (Field field in (List<Field>)sourceRow["Field"])
            {
                CustomIdentifierField customIdentifierField = field as CustomIdentifierField;
                if (customIdentifierField == null) continue;
                if (customIdentifierField.Caption == string.Empty) continue;
                // The cell is compared as text with "True" and "False"; any other content leaves
                // the field's current AutoIncrement flag as it was.
                if (sourceRow["Auto Increment"].ToString() == bool.TrueString)
                {
                    customIdentifierField.AutoIncrement = true;
                }
                else if (sourceRow["Auto Increment"].ToString() == bool.FalseString)
                {
                    customIdentifierField.AutoIncrement = false;
                }
                // Start, Stop and Level are copied only when the field ends up auto-incrementing;
                // Int32.Parse throws FormatException if the Level cell is not an integer.
                if (customIdentifierField.AutoIncrement)
                {
                    customIdentifierField.AutoDocumentationStart = sourceRow["Start"].ToString();
                    customIdentifierField.AutoDocumentationStop = sourceRow["Stop"].ToString();
                    customIdentifierField.AutoIncrementLevel = Int32.Parse(sourceRow["Level"].ToString());

                }

            }
        }

        /// <summary>
        /// Writes the edited Start, Stop, Step or Level cell into every field with a non-empty
        /// caption; every such field must be a CustomIdentifierField, or the casts throw
        /// InvalidCastException.
        /// </summary>
        private void UpdateAllStartStopStepFields(DataRow sourceRow, string columnName)
        {
            List<Field> fields = (List<Field>)sourceRow["Field"];
            // index counts only fields with a caption, so fields ["A", "", "B"] read isValid[0]
            // and isValid[1]; isValid therefore needs one entry per captioned field, in the same
            // order.
            int index = 0;
            foreach (Field field in fields)
            {
                if (field.Caption != string.Empty)
                {
                    switch (columnName)
                    {
                        case "Start":
                            // An entry of false leaves that field's old value in place.
                            if (!isValid[index])
                                break;
                            ((CustomIdentifierField)field).AutoDocumentationStart = Convert.ToString(sourceRow["Start"].ToString());
                            break;
                        case "Stop":
                            if (!isValid[index])
                                break;
                            ((CustomIdentifierField)field).AutoDocumentationStop = Convert.ToString(sourceRow["Stop"].ToString());
                            break;
                        case "Step":
                            if (!isValid[index])
                                break;
                            ((CustomIdentifierField)field).Step = Convert.ToInt32(sourceRow["Step"].ToString());
                            break;

                        case "Level":
                            {

                                int result;
                                // Level is not gated by isValid; a non-numeric Level cell is
                                // ignored instead of throwing.
                                if (Int32.TryParse(sourceRow["Level"].ToString(), out result))
                                {
                                    ((CustomIdentifierField)field).AutoIncrementLevel = Convert.ToInt32(sourceRow["Level"].ToString());
                                }
                            }
                            break;
                    }
                    index++;
                }
            }
        }
        /// <summary>
        /// Returns false when the pressed key must be rejected for the column being edited; columns
        /// not listed accept every key.
        /// </summary>
        private bool ValidateSpecialCharKeys(KeyPressEditEventArgs e)
        {
            bool allowSpecialchar = true;

            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "Start":
                    if (e.KeyChar == '.')
                    {
                        allowSpecialchar = false;
                    }

                    if (grdCustomId.Cols[e.Col].Name == "Start" ||
                        grdCustomId.Cols[e.Col].Name == "Stop")
                    {
                        // Start and Stop accept only ASCII letters, digits and backspace
                        // (character code 8), so a key such as '-' or a space is refused.
                        if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z')
                            || (e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8))
                        {
                        }
                        else
                        {
                            allowSpecialchar = false;
                        }
                    }
                    break;
                case "Stop":
                    if (e.KeyChar == '.')
                    {
                        allowSpecialchar = false;
                    }

                    if (grdCustomId.Cols[e.Col].Name == "Start" ||
                        grdCustomId.Cols[e.Col].Name == "Stop")
                    {
                        if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z')
                            || (e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8))
                        {
                        }
                        else
                        {
                            allowSpecialchar = false;
                        }
                    }
                    break;
                case "Step":
                    if (e.KeyChar == '.')
                    {
                        allowSpecialchar = false;
                    }

                    // In the Step case the column name is Step, so this filter does not apply and
                    // only '.' is refused.
                    if (grdCustomId.Cols[e.Col].Name == "Start" ||
                        grdCustomId.Cols[e.Col].Name == "Stop")
                    {
                        if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z')
                            || (e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8))
                        {
                        }
                        else
                        {
                            allowSpecialchar = false;
                        }
                    }
                    break;
                case "FieldValue":
                case "FieldCaption":
                    // FieldValue and FieldCaption refuse only the characters in
                    // invalidCharsForCaption.
                    if (invalidCharsForCaption.Contains(e.KeyChar))
                    {
                        allowSpecialchar = false;
                    }
                    break;

                case "Level":
                    {
                        // Every key typed into Level is refused and editing ends at once.
                        allowSpecialchar = false;
                        grdCustomId.FinishEditing();
                    }
                    break;
            }
            return allowSpecialchar;
        }

        /// <summary>
        /// Sets how many characters the text box editor takes for the cell being edited.
        /// </summary>
        private void SetMaximumLengthForTextBoxEditor(RowColEventArgs e,
                                                      TextBox textBox)
        {
            // The limit is the smallest MaximumSupportedCharacters of the row's fields, capped at
            // 40; fields with 25 and 60 give 25, and an empty list gives 40.
            int minimumValue = ((List<Field>)GetDataRow(e.Row)["Field"]).Select(field => ((Field)field).MaximumSupportedCharacters).Concat(new[] { 40 }).Min();
            switch (grdCustomId.Cols[e.Col].Name)
            {

                case "FieldValue":
                    // The limit is also stored in maximumCharactersSupport so that TruncateData
                    // uses the same length for FieldValue.
                    textBox.MaxLength = maximumCharactersSupport = minimumValue;
                    break;
                case "Start":
                case "Stop":
                case "Step":
                    // Four characters allow values up to 9999, the upper bound named in the range
                    // message of ValidateStartStopAndStep.
                    textBox.MaxLength = 4;
                    break;
            }
        }
        /// <summary>
        /// Sets the same limits for combo box editors, where FieldCaption is capped at 15
        /// characters and FieldValue follows the row's field limits.
        /// </summary>
        private void SetMaximumLengthForComboboxEditor(RowColEventArgs e,
                                                      ComboBox comboBox)
        {

            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "FieldCaption":
                    comboBox.MaxLength = 15;
                    break;
                case "FieldValue":
                    int minimumValue = ((List<Field>)GetDataRow(e.Row)["Field"]).Select(field => ((Field)field).MaximumSupportedCharacters).Concat(new[] { 40 }).Min();
                    comboBox.MaxLength = maximumCharactersSupport = minimumValue;
                    break;
            }
        }
        /// <summary>
        /// Reverts the edit only when isValid holds no true entry, which includes an empty list;
        /// one valid field keeps the new text.
        /// </summary>
        private void RestoreOldValue(ValidateEditEventArgs e)
        {
            if (!isValid.Contains(true))
            {
                // Both handlers are detached so that writing the old text and finishing the edit
                // do not run validation and change handling again; they are reattached at the end.
                grdCustomId.ValidateEdit -= grdCustomId_ValidateEdit;
                grdCustomId.ChangeEdit -= grdCustomId_ChangeEdit;
                if (grdCustomId.Editor != null)
                {
                    grdCustomId.Editor.Text = oldValue.ToString();
                }
                e.Cancel = true;
                grdCustomId.Focus();
                grdCustomId.FinishEditing();

                grdCustomId.ValidateEdit += grdCustomId_ValidateEdit;
                grdCustomId.ChangeEdit += grdCustomId_ChangeEdit;
            }
        }
        /// <summary>
        /// Warns only if the editor text differs from oldValue, then always restores oldValue,
        /// cancels the edit and clears isStartStopStepValueChange.
        /// </summary>
        private void ValidationForInvalidValue(ValidateEditEventArgs e)
        {

            if (grdCustomId.Editor != null)
            {
                if (grdCustomId.Editor.Text != oldValue.ToString())
                {
                    MessageBox.Show(Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                }
            }
            grdCustomId.ValidateEdit -= grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit -= grdCustomId_ChangeEdit;
            isStartStopStepValueChange = false;
            if (grdCustomId.Editor != null)
            {
                grdCustomId.Editor.Text = oldValue.ToString();
            }
            e.Cancel = true;
            grdCustomId.Focus();
            grdCustomId.FinishEditing();

            grdCustomId.ValidateEdit += grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit += grdCustomId_ChangeEdit;

        }

        /// <summary>
        /// Shows the 1 to 9999 range message for the edited column and reverts to oldValue; it
        /// writes to grdCustomId.Editor without a null check, so an editor must be open when it is
        /// called.
        /// </summary>
        private void ValidateStartStopAndStep(ValidateEditEventArgs e)
        {

            MessageBox.Show(string.Format(Resources.InvalidRange_Message_CustomIdentifiers, grdCustomId.Cols[e.Col].Name, 1, 9999), Application.ProductName, MessageBoxButtons.OK,
                             MessageBoxIcon.Exclamation);
            isStartStopStepValueChange = false;
            grdCustomId.ValidateEdit -= grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit -= grdCustomId_ChangeEdit;
            grdCustomId.Editor.Text = oldValue.ToString();

            e.Cancel = true;

            grdCustomId.Focus();
            grdCustomId.FinishEditing();
            grdCustomId.ValidateEdit += grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit += grdCustomId_ChangeEdit;
        }
        /// <summary>
        /// Checks a new Step against each field, adding one isValid entry per field in field order;
        /// UpdateAllStartStopStepFields reads these entries from index 0, so the list must be empty
        /// before a validation pass for the positions to line up.
        /// </summary>
        private void ValidateStep(ValidateEditEventArgs e,
                                  List<Field> fields,
                                  int newValue)
        {
            bool messageDisplayed = false;
            foreach (Field field in fields)
            {

                // Convert.ToInt32 gives 0 for a null Start or Stop and throws FormatException for
                // text such as "A1", which the key filter lets through.
                int start = Convert.ToInt32(((CustomIdentifierField)field).AutoDocumentationStart);
                int stop = Convert.ToInt32(((CustomIdentifierField)field).AutoDocumentationStop);

                // A step may not exceed the distance between Start and Stop: with Start 1 and Stop
                // 10 the distance is 9, so a Step of 9 is valid and a Step of 10 is not.
                int diff = Math.Abs(start - stop);
                if (newValue > diff)
                {

                    // The warning appears once per call, however many fields fail.
                    if (!messageDisplayed)
                    {
                        MessageBox.Show(Resources.InvaliStep, Application.ProductName, MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation);
                        messageDisplayed = true;
                    }
                    if (!isStartStopStepValueChange)
                    {
                        isStartStopStepValueChange = false;
                    }
                    isValid.Add(false);

                    // With one field the edit is reverted here; with several fields the editor
                    // stays open, and RestoreOldValue reverts it only if no field was valid.
                    if (fields.Count <= 1)
                    {
                        grdCustomId.ValidateEdit -= grdCustomId_ValidateEdit;
                        grdCustomId.ChangeEdit -= grdCustomId_ChangeEdit;
                        grdCustomId.Editor.Text = oldValue.ToString();

                        e.Cancel = true;

                        grdCustomId.Focus();
                        grdCustomId.FinishEditing();
                        grdCustomId.ValidateEdit += grdCustomId_ValidateEdit;
                        grdCustomId.ChangeEdit += grdCustomId_ChangeEdit;
                    }

                }
                else
                {
                    // A valid field also sets isStartStopStepValueChange, which the revert paths
                    // clear.
                    isValid.Add(true);

                    isStartStopStepValueChange = true;
                }
            }
        }

        /// <summary>
        /// Handles a new Stop that equals a field's Start: shows the warning unless it was already
        /// shown, adds a false isValid entry, and reverts at once only when the row has a single
        /// field; it always returns true, which the caller stores as "message shown".
        /// </summary>
        private bool IsSameStartStopSameForStopEditing(ValidateEditEventArgs e,
                                                       List<Field> fields,
                                                       bool isSameStartStopMessageDisplayed)
        {
            if (!isSameStartStopMessageDisplayed)
            {
                MessageBox.Show(Resources.StartStopSame, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
            grdCustomId.ValidateEdit -= grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit -= grdCustomId_ChangeEdit;
            grdCustomId.Editor.Text = oldValue.ToString();

            e.Cancel = true;
            grdCustomId.Focus();
            grdCustomId.FinishEditing();
            grdCustomId.ValidateEdit += grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit += grdCustomId_ChangeEdit;
            return true;
        }

        /// <summary>
        /// Does the same as the Stop variant for a new Start that equals a field's Stop.
        /// </summary>
        private bool IsSameStartStopSameForStartEditing(ValidateEditEventArgs e,
                                                        List<Field> fields,
                                                        bool isSameStartStopMessageDisplayed)
        {
            if (!isSameStartStopMessageDisplayed)
            {

                MessageBox.Show(Resources.StartStopSame, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
            grdCustomId.ValidateEdit -= grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit -= grdCustomId_ChangeEdit;
            grdCustomId.Editor.Text = oldValue.ToString();

            e.Cancel = true;
            grdCustomId.Focus();
            grdCustomId.FinishEditing();
            grdCustomId.ValidateEdit += grdCustomId_ValidateEdit;
            grdCustomId.ChangeEdit += grdCustomId_ChangeEdit;
            return true;
        }


        /// <summary>
        /// Compares the new Stop text with each field's Start as case-sensitive text, so "10" and
        /// "010" do not match; fields that do not match add no isValid entry.
        /// </summary>
        private void ValidateStop(ValidateEditEventArgs e,
                                  List<Field> fields,
                                  string newValue)
        {
            bool isSameStartStopMessageDisplayed = false;
            foreach (Field field in fields)
            {
                string start = ((CustomIdentifierField)field).AutoDocumentationStart;
                if (newValue == start)
                {
                    // Feeding the result back in means the same-value warning is shown at most
                    // once per call.
                    isSameStartStopMessageDisplayed = IsSameStartStopSameForStopEditing(e, fields,
                                                                                        isSameStartStopMessageDisplayed);
                }
            }
        }
        /// <summary>
        /// Mirrors ValidateStop for a new Start compared with each field's Stop.
        /// </summary>
        private void ValidateStart(ValidateEditEventArgs e,
                                   List<Field> fields,
                                   string newValue)
        {

            bool isSameStartStopMessageDisplayed = false;
            foreach (Field field in fields)
            {
                string stop = ((CustomIdentifierField)field).AutoDocumentationStop;
                if (newValue == stop)
                {
                    isSameStartStopMessageDisplayed = IsSameStartStopSameForStartEditing(e, fields, isSameStartStopMessageDisplayed);
                }
            }
        }

        /// <summary>
        /// Shortens the open editor's text to the column's limit, using the column of the current
        /// selection; an editor must be open.
        /// </summary>
        private void TruncateData(bool allowFieldValueTruncate)
        {

            switch (grdCustomId.Cols[grdCustomId.Selection.c1].Name)
            {
                case "FieldValue":
                    // FieldValue is cut to the limit stored by the SetMaximumLength methods only
                    // when the caller allows it.
                    if (allowFieldValueTruncate && grdCustomId.Editor.Text.Length > maximumCharactersSupport)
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
                // Every other column, including Start, Stop and Step, is cut to four characters,
                // so "12345" becomes "1234".
                default:
                    if (grdCustomId.Editor.Text.Length > 4)
                    {
                        grdCustomId.Editor.Text = grdCustomId.Editor.Text.Substring(0, 4);
                    }
                    break;

            }
        }

        /// <summary>
        /// Moves the selection to the FieldValue cell of the same row unless the newly selected
        /// column's caption is the Values resource text.
        /// </summary>
        private void SetFocusOnValueColumn(RangeEventArgs e)
        {
            if ((grdCustomId.Cols[e.NewRange.c1].Caption !=
                Resources.Values) && grdCustomId.Cols.Contains("FieldValue"))
                grdCustomId.Select(e.NewRange.r1, grdCustomId.Cols["FieldValue"].Index);
        }

        private void RemoveFocus()
        {
            // Selecting row and column -1 clears the selection before edit finished is raised.
            grdCustomId.Select(-1, -1);
            EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Decides where the selection may rest after it changes: an editable column in a custom
        /// field row starts editing where it is, and otherwise the selection is moved to a usable
        /// FieldValue or FieldCaption cell.
        /// </summary>
        private void SetFocusForIdentifierColumn(RangeEventArgs e)
        {
            //identifier column for non-customidentifier field will not be editable..

            if (grdCustomId.Cols[e.NewRange.c1].AllowEditing && !IsNonCustomFieldRow(e.NewRange.r1))
            {
                if (AllowEdit)
                {
                    EditOperations.OnEditOperationStarted(this, null);
                }
            }
            else
            {
                if (grdCustomId.Cols.Contains("FieldValue"))
                {
                    CellRange cr =
                           grdCustomId.GetCellRange(e.NewRange.r1,
                                                   grdCustomId.Cols["FieldCaption"].Index,
                                                   e.NewRange.r1,
                                                   grdCustomId.Cols["FieldCaption"].Index);
                    // A row with an empty caption cannot be edited, so the search moves to another
                    // row whose caption has text.
                    if (cr.DataDisplay == string.Empty)
                    {
                        bool presentEditableCell = false;
                        CheckContainEditableCell(ref cr, ref presentEditableCell);
                    }
                    else
                    {
                        cr = grdCustomId.GetCellRange(e.NewRange.r1,
                                                     grdCustomId.Cols["FieldValue"].Index);
                        if (cr.Style != null)
                        {
                            // A LightGray background marks a FieldValue cell that cannot be
                            // edited; any other colour lets editing start on this row.
                            if (cr.Style.BackColor != Color.LightGray)
                            {
                                AllowEditOnValueColumn(e);
                            }
                            else
                            {
                                bool presentEditableCell = false;

                                CheckIfValueColumnIsEditable(ref cr, ref presentEditableCell);

                                // If no row has an editable value cell, or AllowEdit is false, the
                                // selection is cleared and edit finished is raised.
                                if (!presentEditableCell)
                                {

                                    RemoveFocus();
                                }
                            }
                        }
                        else
                        {
                            // A value cell with no style counts as editable.
                            AllowEditValueColumnIfNoStyleApplied(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches FieldValue cells from the last row up to row 1, skipping row 0, and selects the
        /// first unstyled or non-LightGray cell.
        /// </summary>
        private void CheckIfValueColumnIsEditable(ref CellRange cr, ref bool presentEditableCell)
        {
            // loop to check if any row has style

            for (int index = grdCustomId.Rows.Count - 1; index > 0; index--)
            {
                cr = grdCustomId.GetCellRange(index,
                                              grdCustomId.Cols["FieldValue"].Index,
                                              index,
                                              grdCustomId.Cols["FieldValue"].Index);
                if (cr.Style != null)
                {
                    if (cr.Style.BackColor != Color.LightGray)
                    {

                        grdCustomId.Select(index,
                                           grdCustomId.Cols["FieldValue"].Index);
                        // When AllowEdit is false the loop keeps going, so the selection ends on
                        // the topmost qualifying row and presentEditableCell stays false.
                        if (AllowEdit)
                        {
                            EditOperations.OnEditOperationStarted(this, null);
                            presentEditableCell = true;
                            break;
                        }
                    }
                }
                else
                {

                    grdCustomId.Select(index,
                                       grdCustomId.Cols["FieldValue"].Index);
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
        /// Allow edit in value column condition when rowStyle are not applied
        /// </summary>
        /// <param name="e"></param>
        private void AllowEditValueColumnIfNoStyleApplied(RangeEventArgs e)
        {
            // AfterSelChange is detached so that this Select does not run the selection-change
            // handler again while it is being handled.
            grdCustomId.AfterSelChange -= grdCustomId_AfterSelChange;
            grdCustomId.Select(e.NewRange.r1,
                               grdCustomId.Cols["FieldValue"].Index);
            grdCustomId.AfterSelChange += grdCustomId_AfterSelChange;

            if (AllowEdit)
            {
                EditOperations.OnEditOperationStarted(this, null);
            }
        }

        /// <summary>
        /// Allow edit on value column
        /// </summary>
        /// <param name="e"></param>
        private void AllowEditOnValueColumn(RangeEventArgs e)
        {
            // The handler is detached for the same reason as in
            // AllowEditValueColumnIfNoStyleApplied, which has the same body.
            grdCustomId.AfterSelChange -= grdCustomId_AfterSelChange;
            grdCustomId.Select(e.NewRange.r1,
                               grdCustomId.Cols["FieldValue"].Index);

            grdCustomId.AfterSelChange += grdCustomId_AfterSelChange;
            if (AllowEdit)
            {
                EditOperations.OnEditOperationStarted(this, null);
            }
        }


        /// <summary>
        /// Selects each row's FieldCaption cell that shows text, from the last row up to row 1; the
        /// loop does not stop at a match, so the selection ends on the topmost such row.
        /// </summary>
        private void CheckContainEditableCell(ref CellRange cr, ref bool presentEditableCell)
        {
            for (int index = grdCustomId.Rows.Count - 1; index > 0; index--)
            {
                cr = grdCustomId.GetCellRange(index,
                                              grdCustomId.Cols["FieldCaption"].Index,
                                              index,
                                              grdCustomId.Cols["FieldCaption"].Index);
                if (cr.DataDisplay != string.Empty)
                {
                    grdCustomId.Select(index,
                                       grdCustomId.Cols["FieldCaption"].Index);

                    if (AllowEdit)
                    {
                        // With AllowEdit true, edit started is raised once for every row with a
                        // non-empty caption, not just once.
                        EditOperations.OnEditOperationStarted(this, null);

                        presentEditableCell = true;
                    }
                }
            }
        }

        #endregion
    }

}
