/*
 * Handles editing in the custom identifier grid. ValidateEdit checks a committed cell before it is
 * stored: it rejects blank identifiers, Start/Stop/Step numbers outside 1–9999 or flagged by the
 * range helpers, and non-numeric levels. ChangeEdit checks each keystroke for disallowed
 * characters. AfterEdit then sends the stored value to a column-specific editor, adjusts default
 * levels, restyles the row through FormatGridData, refreshes the sequence and raises FieldEdited.
 * These handlers share oldValue, valueBeforeEdit, isValid and isDataEdited, so the values captured
 * before an edit decide what counts as a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Common.UI.Controls.DataEntry;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomAutoIdentifierGrid : UserControl, IEditFeatures
    {
        #region Private Methods

        /// <summary>
        /// Check if a row has non-custom field.
        /// </summary>
        /// <param name="row">Index of row.</param>
        /// <returns>Result of check.</returns>
        private bool IsNonCustomFieldRow(int row)
        {
            // The Field column holds a List<Field> per row; `as` gives null for anything else,
            // such as DBNull, and such a row counts as having no non-custom field.
            var fields = grdCustomId.Rows[row]["Field"] as List<Field>;
            if (fields != null && fields.Count > 0)
            {
                // Returns true as soon as any field is not a CustomIdentifierField; for example, a
                // list of one CustomIdentifierField and one plain Field gives true.
                return fields.Any(field => !(field is CustomIdentifierField));
            }

            // A null or empty field list ends up here and returns false.
            return false;
        }

        /// <summary>
        /// Validating Cell before edit event is getting fired.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Validate edit arguments.</param>
        private void grdCustomId_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            // Switches on the column Name rather than its caption, so localized captions do not
            // affect which validation runs.
            string editColumn = grdCustomId.Cols[e.Col].Name;
            switch (editColumn)
            {
                case "FieldCaption":
                    // The text is trimmed first, so whitespace-only input counts as blank, and a
                    // null editor text also counts as blank through the null-conditional.
                    if (string.IsNullOrEmpty(grdCustomId.Editor.Text?.Trim()))
                    {
                        MessageBox.Show(Properties.Resources.Identifier_Blank_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Puts back the captured oldValue and cancels the edit, so the blank
                        // caption is never stored in the cell.
                        grdCustomId.Editor.Text = oldValue.ToString();
                        e.Cancel = true;
                        return;
                    }

                    break;
                case "Start":
                case "Stop":
                case "Step":
                    // The numeric checks run only when a pre-edit value was captured; a null
                    // oldValue lets the edit through unchecked.
                    if (oldValue != null)
                    {
                        // Only columns after index 1 go through the Start/Stop/Step comparison.
                        if (e.Col > 1)
                        {
                            //// validate start stop , step start
                            List<Field> fields = (List<Field>)GetDataRow(e.Row)["Field"];
                            // If the trimmed text equals the old value, all range checks are
                            // skipped, so committing the same number again always passes.
                            if (oldValue.ToString() != grdCustomId.Editor.Text?.Trim())
                            {
                                // A fresh list is created for each changed numeric edit; if it
                                // holds any entry after validation, that is treated as a failure
                                // and the old value is restored below.
                                isValid = new List<bool>();
                                int i = 0;
                                // Text that does not parse as an integer is not rejected here; it
                                // is upper-cased instead, so "abc" is committed as "ABC".
                                if (int.TryParse(grdCustomId.Editor.Text, out i))
                                {
                                    try
                                    {
                                        // Conversion runs only after TryParse succeeded; the
                                        // surrounding catch is there for exceptions raised by the
                                        // validation helpers.
                                        int keyPressedValue = Convert.ToInt32(grdCustomId.Editor.Text);
                                       
                                        string col = grdCustomId.Editor.Text;
                                        #region Validate Keypress

                                        // Accepts 1 to 9999 inclusive; 0 or 10000 go to
                                        // ValidateStartStopAndStep and return at once, which
                                        // bypasses the isValid restore check.
                                        if (keyPressedValue >= 1 && keyPressedValue <= 9999)
                                        {
                                            switch (grdCustomId.Cols[e.Col].Name)
                                            {
                                                case "Start":
                                                    // Start and Stop are passed the raw editor text,
                                                    // while Step is passed the parsed integer.
                                                    ValidateStart(e, fields, col);
                                                    break;
                                                case "Stop":
                                                    ValidateStop(e, fields, col);
                                                    break;
                                                case "Step":
                                                    ValidateStep(e, fields, keyPressedValue);
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            ValidateStartStopAndStep(e);
                                            return;
                                        }
                                        #endregion Validate Keypress
                                    }
                                    catch
                                    {
                                        // Any exception thrown during conversion or by a helper is
                                        // handled by ValidationForInvalidValue instead of reaching
                                        // the grid.
                                        ValidationForInvalidValue(e);
                                    }
                                }
                                else
                                {
                                    grdCustomId.Editor.Text = grdCustomId.Editor.Text?.ToUpper();
                                }
                            }
                        }
                    }

                    // A non-empty isValid means a helper flagged the value, so the old value is
                    // restored and the handler stops before break.
                    if (isValid != null && isValid.Count > 0)
                    {
                        RestoreOldValue(e);
                        return; 
                    }

                    break;
                case "Level":
                    int currentLevelValue;
                    // The level must parse as an integer; for example, "2a" shows the
                    // invalid-value message, restores oldLevelValue and cancels the commit.
                    if (!int.TryParse(grdCustomId.Editor.Text, out currentLevelValue))
                    {
                        MessageBox.Show(Properties.Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Restore the old level value.
                        grdCustomId.Editor.Text = oldLevelValue;
                        e.Cancel = true;
                        break;
                    }

                    break;
                case "Auto Increment":
                    // An Auto Increment cell holding DBNull is set to false and the edit is
                    // cancelled; AfterEdit is then called directly so the row is restyled and
                    // FieldEdited is raised as for a normal edit.
                    if (grdCustomId[e.Row, e.Col].Equals(DBNull.Value))
                    {
                        e.Cancel = true;
                        grdCustomId[e.Row, e.Col] = false;
                        grdCustomId_AfterEdit(grdCustomId, new RowColEventArgs(e.Row, e.Col));
                    }

                    break;
            }
        }

        /// <summary>
        /// Changed event for grid.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument object.</param>
        private void grdCustomId_ChangeEdit(object sender, EventArgs e)
        {
            // When editing is not allowed, no keystroke validation or truncation happens.
            if (!AllowEdit)
            {
                return;
            }

            // Runs only for a valid selection with an active editor whose text differs from the
            // captured oldValue, so an unchanged value triggers no checks.
            if (grdCustomId.Selection.IsValid && grdCustomId.Editor != null && grdCustomId.Editor.Text != oldValue?.ToString())
            {
                TextBox textBox = grdCustomId.Editor as TextBox;
                bool checkLength = true;
                // Text containing ';' holds several values, so the TextBox limit is lifted (0
                // means no explicit limit) and TruncateData is told to skip the length check.
                if (grdCustomId.Editor.Text.Contains(";") && textBox != null)
                {
                    textBox.MaxLength = 0;
                    checkLength = false;
                }

                TruncateData(checkLength);

                // Text that passes the special-character check marks the grid as edited; anything
                // else is rolled back to valueBeforeEdit.
                if (Utilities.ValidateSpecialCharactersForIdentifiers(grdCustomId.Editor.Text))
                {
                    isDataEdited = true;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The handler is unsubscribed while the editor text and cell are reset, so
                    // those writes do not re-enter this method; it is subscribed again afterwards.
                    grdCustomId.ChangeEdit -= grdCustomId_ChangeEdit;
                    grdCustomId.Editor.Text = valueBeforeEdit;
                    // oldValue is aligned with the restored text, so later comparisons treat the
                    // rolled-back value as unchanged.
                    oldValue = valueBeforeEdit;
                    grdCustomId[grdCustomId.RowSel, grdCustomId.ColSel] = oldValue;
                    grdCustomId.ChangeEdit += grdCustomId_ChangeEdit;
                    // Clears the edited flag, because the cell is back to its value from before
                    // the edit.
                    isDataEdited = false;
                }
            }
        }

        /// <summary>
        /// Event to handle grid selection change.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void grdCustomId_AfterSelChange(object sender, RangeEventArgs e)
        {
            // Moving the selection turns a non-null oldValue into an empty string, while null
            // stays null; the next edit then compares against an empty value unless something
            // captures a new one.
            if (oldValue != null)
            {
                oldValue = string.Empty;
            }

            CellRange selection = e.NewRange;
            if (selection.IsValid)
            {
                // Focus is placed only when the grid is not wholly read-only and the top selected
                // row passes GetCheckStatus on column 0; otherwise focus is removed.
                if (!isWholeGidReadOnly && GetCheckStatus(selection.TopRow, 0))
                {
                    if (noData)
                    {
                        // With no data, focus always goes to the value column, whichever column
                        // was clicked.
                        this.SetFocusOnValueColumn(e);   
                    }
                    else
                    {
                        if (grdCustomId.Cols.Contains("FieldCaption"))
                        {
                            // The target column is chosen by comparing the displayed caption with
                            // resource strings, so the captions must match those resources for any
                            // focus to be set.
                            if (grdCustomId.Cols[e.NewRange.c1].Caption == Properties.Resources.Identifiers)
                            {
                                this.SetFocusForIdentifierColumn(e);
                            }
                            else if (grdCustomId.Cols[e.NewRange.c1].Caption == Properties.Resources.Values)
                            {
                                this.SetFocusForValueColumn(e);
                            }
                            else if (grdCustomId.Cols[e.NewRange.c1].Caption == Properties.Resources.Auto_Increment || grdCustomId.Cols[e.NewRange.c1].Caption == Properties.Resources.Start || grdCustomId.Cols[e.NewRange.c1].Caption == Properties.Resources.Stop || grdCustomId.Cols[e.NewRange.c1].Caption == Properties.Resources.Step || grdCustomId.Cols[e.NewRange.c1].Caption == Properties.Resources.Level)
                            {
                                // Auto Increment, Start, Stop, Step and Level all share one focus
                                // handler.
                                this.SetFocusForAutoIncrementStartStopAndStepColumn(e);
                            }
                        }
                    }
                }
                else
                {
                    RemoveFocus();
                }
            }
            else
            {
                RemoveFocus(); 
            }
        }

        /// <summary>
        /// Event to handle grid cell edit.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void grdCustomId_AfterEdit(object sender, RowColEventArgs e)
        {
            // Dispatches on column Name; every case then falls through to the shared restyle,
            // sequence and event steps at the end.
            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "FieldValue":
                    this.EditValueAndIdentifierColumn(e, false);  
                    ApplyReadonlyStyeForAutoIncrementStartStopAndStep(customIdentificationGroups); 
                    // Default levels change only outside job-validator mode, when an oldValue
                    // exists and Auto Increment reads "False". Gaining a ';' (for example "A" to
                    // "A;B") applies the checked default, and losing it applies the unchecked
                    // default.
                    if (!isJobValidatorOperation && oldValue != null && grdCustomId.GetData(e.Row, ((RowCol)grdCustomId.Cols["Auto Increment"]).Index).ToString().Equals("False"))
                    {
                        if (oldValue.ToString().Contains(";") && !grdCustomId.GetData(e.Row, e.Col).ToString().Contains(";"))
                        {
                            this.SetDefaultLevelWhenUnchecked(e.Row);
                        }
                        else if (!oldValue.ToString().Contains(";") && grdCustomId.GetData(e.Row, e.Col).ToString().Contains(";"))
                        {
                            this.SetDefaultLevelWhenChecked(e.Row);
                        }
                    }

                    break;
                case "FieldCaption":
                    this.EditValueAndIdentifierColumn(e, false); 
                    ApplyReadonlyStyeForAutoIncrementStartStopAndStep(customIdentificationGroups); 
                    string data = grdCustomId.GetDataDisplay(e.Row, e.Col);
                    // A changed caption set to None, either the resource text or the literal,
                    // applies the unchecked level default; any other new caption applies the
                    // checked default.
                    if (!isJobValidatorOperation && oldValue != null && !data.Equals(oldValue))
                    {
                        if (data == Properties.Resources.None || data == "None")
                        {
                            this.SetDefaultLevelWhenUnchecked(e.Row);
                        }
                        else
                        {
                            this.SetDefaultLevelWhenChecked(e.Row);
                        }
                    }

                    break;
                case "Auto Increment":
                    // Auto Increment, Start, Stop and Step all go through the same editor method.
                    this.EditAutoIncrementStartStopAndStepColumn(e); 
                    break;
                case "Start":
                    this.EditAutoIncrementStartStopAndStepColumn(e); 
                    break;
                case "Stop":
                    this.EditAutoIncrementStartStopAndStepColumn(e); 
                    break;
                case "Step":
                    this.EditAutoIncrementStartStopAndStepColumn(e); 
                    break;
                case "Level":
                    EditLevelColumn(e); 
                    break;
                case "Select":
                    // In job-validator mode the Select checkbox only updates the applied flags on
                    // the source field; otherwise it switches the row's default level.
                    if (isJobValidatorOperation)
                    {
                        UpdateAppliedStatus(e.Row, grdCustomId.GetCellCheck(e.Row, e.Col));
                    }
                    else
                    {
                        // The Select cell is cast straight to bool, so it must hold a boolean when
                        // this branch runs.
                        if (!(bool)grdCustomId.GetData(e.Row, e.Col))
                        {
                            this.SetDefaultLevelWhenUnchecked(e.Row);
                        }
                        else
                        {
                            this.SetDefaultLevelWhenChecked(e.Row);
                        }
                    }

                    break;
            }

            // After any edit the row is restyled and its sequence recomputed before listeners are
            // told about the change.
            this.FormatAutoIncrementStartStopStepCols(e.Row);
            this.SetSequenceData(e.Row);
            // For field updated events
            List<Field> selectColumnBoolValue = new List<Field>();
            SelectColumnEdited(selectColumnBoolValue);

            if (this.FieldEdited != null)
            {
                this.FieldEdited(this, new UpdatedFieldsEventArgs(selectColumnBoolValue));
            }
        }
        /// <summary>
        /// UpdateAppliedStatus
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="checkEnum"></param>
        private void UpdateAppliedStatus(int rowIndex, CheckEnum checkEnum)
        {
            // Returns silently when the row is missing or its Field value is not a List<Field>, so
            // malformed rows do nothing.
            DataRow datarow = GetDataRow(rowIndex);
            if (datarow == null || 
                datarow["Field"] == null || 
                !(datarow["Field"] is List<Field>))
            {
                return;
            }
            var Fields = datarow["Field"] as List<Field>;
            if (Fields == null)
            {
                return;
            }
            var customField = Fields.FirstOrDefault();
            if(customField == null)
            {
                return;
            }
            // Matches by Name only within the first group of customIdentificationGroups, so that
            // group must exist; a field found only in later groups is never updated.
            var oldCustomField = customIdentificationGroups.GroupsList[0].Fields.FirstOrDefault(x => x.Name == customField.Name);
            if(!(oldCustomField is CustomIdentifierField ocf))
            {
                return;
            }
            // IsApplied and IsCaptionEditable are set together, so unchecking a row also makes its
            // caption non-editable.
            ocf.IsApplied = checkEnum == CheckEnum.Checked; 
            ocf.IsCaptionEditable = ocf.IsApplied;
        }
        /// <summary>
        /// Method to set the selection list .
        /// </summary>
        /// <param name="rowId">Row index of the grid.</param>
        private void FormatAutoIncrementStartStopStepCols(int rowId)
        {
            // The displayed Select text (for example "True" or "False") is what FormatGridData
            // compares against true.ToString().
            string selectValue = grdCustomId.GetDataDisplay(rowId, ((RowCol)grdCustomId.Cols["Select"]).Index);
            this.FormatGridData(rowId, selectValue);
        }

        /// <summary>
        /// Renumbers levels from rowIndex to the last row, using previous as the next number to
        /// give out. For example, previous = 1 over rows that qualify, do not qualify, and qualify
        /// gives 1, empty, 2.
        /// </summary>
        private void SetDefaultGridLevel(int previous, int rowIndex)
        {
            for (int index = rowIndex; index < grdCustomId.Rows.Count; index++)
            {
                string selectValue = grdCustomId.GetDataDisplay(index, ((RowCol)grdCustomId.Cols["Select"]).Index);
                string fieldValue = grdCustomId.GetDataDisplay(index, ((RowCol)grdCustomId.Cols["FieldValue"]).Index);
                string autoincrementValue = grdCustomId.GetDataDisplay(index, ((RowCol)grdCustomId.Cols["Auto Increment"]).Index);
                string fieldCaption = grdCustomId.Rows[index]["FieldCaption"].ToString();
                // A row qualifies when it is selected, auto-incremented and its caption is not
                // None, or whenever its value contains ';', whatever its other settings.
                if ((selectValue.Equals(true.ToString()) && autoincrementValue.Equals(true.ToString()) && !fieldCaption.Equals("None") && !fieldCaption.Equals(Properties.Resources.None)) || fieldValue.Contains(";"))
                {
                    grdCustomId.Rows[index]["Level"] = previous;
                    previous++;
                }
                else
                {
                    grdCustomId.Rows[index]["Level"] = string.Empty;
                }

                // Each row's fields are updated and FieldEdited is raised once per row during the
                // renumbering.
                this.SetDefaultLevel(index);
            }
        }

        /// <summary>
        /// Copies the row's Level into its auto-increment fields, then raises FieldEdited with
        /// copies of the captioned fields.
        /// </summary>
        private void SetDefaultLevel(int rowIndex)
        {
            this. UpdateAllLevelFields(GetDataRow(rowIndex));

            // Every field with a non-empty caption must be a CustomIdentifierField, or the casts
            // throw; the copies carry MaximumSupportedCharacters and AutoIncrementLevel across.
            List<Field> updatedFields = ((List<Field>)grdCustomId.Rows[rowIndex]["Field"]).Where(field => field.Caption != string.Empty)
                           .Select(field => new CustomIdentifierField(field.Name, field.Caption, field.Value, ((CustomIdentifierField)field).AutoIncrement, ((CustomIdentifierField)field).AutoDocumentationStart, ((CustomIdentifierField)field).AutoDocumentationStop, ((CustomIdentifierField)field).Step, ((CustomIdentifierField)field).IsCaptionEditable, ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable) { MaximumSupportedCharacters = field.MaximumSupportedCharacters, AutoIncrementLevel = ((CustomIdentifierField)field).AutoIncrementLevel }).ToList<Field>().Cast<Field>().ToList();
            if (this.FieldEdited != null)
            {
                FieldEdited?.Invoke(this, new UpdatedFieldsEventArgs(updatedFields));
            }
        }

        /// <summary>
        /// Only fields with a non-empty caption and AutoIncrement set receive the level; all other
        /// fields keep their current value.
        /// </summary>
        private void UpdateAllLevelFields(DataRow sourceRow)
        {
            // Loop each field and if the AutoIncrement is true and caption is not blank, 
            // apply the currently selected level to all the fields. 
            foreach (var field in (List<Field>)sourceRow["Field"])
            {
                if (field is CustomIdentifierField customIdField &&
                    customIdField.Caption != string.Empty &&
                    customIdField.AutoIncrement)
                {
                    // An empty Level cell maps to 0; otherwise the text is parsed, so "3" gives 3,
                    // and non-numeric text would make int.Parse throw.
                    customIdField.AutoIncrementLevel = sourceRow["Level"].ToString() == string.Empty ? 0 : int.Parse(sourceRow["Level"].ToString());
                }
            }
        }

        /// <summary>
        /// Method to format the cell based on the corresponding condition.
        /// </summary>
        /// <param name="rowId">RowId of the grid.</param>
        /// <param name="selectValue">Value in select column.</param>
        private void FormatGridData(int rowId, string selectValue)
        {
            // In job-validator mode the Select checkbox is always kept editable, whatever else is
            // styled below.
            if (isJobValidatorOperation)
            {
                CellRange selectCellRange = grdCustomId.GetCellRange(rowId, ((RowCol)grdCustomId.Cols["Select"]).Index, rowId, ((RowCol)grdCustomId.Cols["Select"]).Index);
                selectCellRange.Style = GridStyles.BoolEditableStyle;
            }

            string fieldValue = grdCustomId.GetDataDisplay(rowId, ((RowCol)grdCustomId.Cols["FieldValue"]).Index);
            string fieldCaption = grdCustomId.GetDataDisplay(rowId, ((RowCol)grdCustomId.Cols["FieldCaption"]).Index);
            CellRange autoIncrementCellRange = grdCustomId.GetCellRange(rowId, ((RowCol)grdCustomId.Cols["Auto Increment"]).Index, rowId, ((RowCol)grdCustomId.Cols["Auto Increment"]).Index);
            CellRange levelRange = grdCustomId.GetCellRange(rowId, ((RowCol)grdCustomId.Cols["Level"]).Index, rowId, ((RowCol)grdCustomId.Cols["Level"]).Index);
            // This range spans every column from Start through Step, so its style covers any
            // columns placed between them.
            CellRange autoIncrementStartStopAndStepCollCellRange = grdCustomId.GetCellRange(
                    rowId,
                    ((RowCol)grdCustomId.Cols["Start"]).Index,
                    rowId,
                    ((RowCol)grdCustomId.Cols["Step"]).Index);
            CellRange valueCellRange = grdCustomId.GetCellRange(rowId, ((RowCol)grdCustomId.Cols["FieldValue"]).Index, rowId, ((RowCol)grdCustomId.Cols["FieldValue"]).Index);    
            CellRange sequenceCellRange = grdCustomId.GetCellRange(rowId, ((RowCol)grdCustomId.Cols["Sequence"]).Index, rowId, ((RowCol)grdCustomId.Cols["Sequence"]).Index); 
            CellRange stepCellRange = grdCustomId.GetCellRange(rowId, ((RowCol)grdCustomId.Cols["Step"]).Index, rowId, ((RowCol)grdCustomId.Cols["Step"]).Index);
            // Despite its name, this range covers Start through Stop, not only Start.
            CellRange startCellRange = grdCustomId.GetCellRange(rowId, ((RowCol)grdCustomId.Cols["Start"]).Index, rowId, ((RowCol)grdCustomId.Cols["Stop"]).Index);
            CellRange identifierCellRange = grdCustomId.GetCellRange(rowId, ((RowCol)grdCustomId.Cols["FieldCaption"]).Index, rowId, ((RowCol)grdCustomId.Cols["FieldCaption"]).Index);

            // For a selected row the value is editable; the caption is editable only when the
            // first field is a CustomIdentifierField with IsCaptionEditable and the grid's
            // captions are not read-only.
            if (selectValue.Equals(true.ToString()))
            {
                valueCellRange.Style = GridStyles.EditableStyle;

                List<Field> fields = grdCustomId[rowId, ((RowCol)grdCustomId.Cols["Field"]).Index] as List<Field>;
                if (fields != null && fields.Count > 0)
                {
                    Field field = fields[0];
                    if (field != null)
                    {
                        if (field is CustomIdentifierField customField && customField.IsCaptionEditable && !isCaptionReadOnly)
                        {
                            identifierCellRange.Style = GridStyles.EditableStyle;
                        }
                        else
                        {
                            identifierCellRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
                        }
                    }
                }               

                sequenceCellRange.Style = null;
                // A multi-value entry (';') or a None caption, compared case-insensitively or as
                // the literal, locks Auto Increment, Level, Start/Stop and Step as read-only.
                if (fieldValue.Contains(";") || fieldCaption == Properties.Resources.None || fieldCaption.ToLower().Equals(Properties.Resources.None.ToLower()) || fieldCaption == "None")
                {
                    autoIncrementCellRange.Style = GridStyles.BoldReadOnlyStyle;
                    levelRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
                    startCellRange.Style = GridStyles.NumberReadOnlyStyle;
                    stepCellRange.Style = GridStyles.NumberReadOnlyStyle;
                    if (isJobValidatorOperation)
                    {
                        sequenceCellRange.Style = GridStyles.ReadOnlyStyle; 
                    }
                }
                else
                {
                    autoIncrementCellRange.Style = GridStyles.BoolEditableStyle;
                    isAutoIncrementChange = false;
                    // The checkbox state decides the rest. Checked makes Level editable;
                    // Start/Stop/Step become editable only when both Start and Stop parse as
                    // integers, otherwise Step stays read-only and Start/Stop are editable.
                    // Unchecked locks them. Any other state is forced to Unchecked.
                    switch (autoIncrementCellRange.Checkbox)
                    {
                        case CheckEnum.Checked:
                            isAutoIncrementChange = true;
                            levelRange.Style = GridStyles.EditableStyle; 
                            int startAndStopNumber = 0;
                            string startValue = grdCustomId.GetDataDisplay(rowId, ((RowCol)grdCustomId.Cols["Start"]).Index);
                            string stopValue = grdCustomId.GetDataDisplay(rowId, ((RowCol)grdCustomId.Cols["Stop"]).Index);
                            // Both TryParse calls must succeed; the shared out variable is only a
                            // scratch value and is not read afterwards.
                            if (int.TryParse(startValue, out startAndStopNumber) && int.TryParse(stopValue, out startAndStopNumber))
                            {
                                autoIncrementStartStopAndStepCollCellRange.Style = GridStyles.NumberEditableStyle;
                                stepCellRange.Style = GridStyles.NumberEditableStyle;
                            }
                            else
                            {
                                stepCellRange.Style = GridStyles.ReadOnlyStyle;
                                stepCellRange.Style.TextAlign = TextAlignEnum.LeftCenter;
                                startCellRange.Style = GridStyles.NumberEditableStyle;
                            }

                            break;
                        case CheckEnum.Unchecked:
                            autoIncrementStartStopAndStepCollCellRange.Style = GridStyles.NumberReadOnlyStyle;
                            levelRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
                            break;
                        default:
                            autoIncrementCellRange.Checkbox = CheckEnum.Unchecked;
                            autoIncrementStartStopAndStepCollCellRange.Style = GridStyles.UnCheckedStyle;
                            break;
                     }

                    // The copy flag is cleared whenever a selected, non-locked row is styled.
                    isCopyClicked = false;
                }
            }
            else
            {
                // An unselected row has every editable column set to a read-only style.
                identifierCellRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
                valueCellRange.Style = GridStyles.ReadOnlyLeftAlignStyle;
                sequenceCellRange.Style = GridStyles.ReadOnlyStyle;
                autoIncrementCellRange.Style = GridStyles.BoolReadOnlyStyle;
                stepCellRange.Style = GridStyles.ReadOnlyStyle;
                stepCellRange.Style.TextAlign = TextAlignEnum.LeftCenter;
                startCellRange.Style = GridStyles.NumberReadOnlyStyle;
                levelRange.Style = GridStyles.ReadOnlyLeftAlignStyle; 
            }

            // A selected multi-value row always ends with an editable Level, overriding the
            // read-only level style set in the locked branch above.
            if (fieldValue.Contains(";"))
            {
                if (selectValue.Equals(true.ToString()))
                {
                    levelRange.Style = GridStyles.EditableStyle; 
                }
            }

            // In job-validator mode the sequence is refreshed here as well, so FormatGridData
            // alone brings the sequence up to date even when it is not called from AfterEdit.
            if (isJobValidatorOperation)
            {
                SetSequenceData(rowId); 
            }
        }

        #endregion Private Methods
    }
}
