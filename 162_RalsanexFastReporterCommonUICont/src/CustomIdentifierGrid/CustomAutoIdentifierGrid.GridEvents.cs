/*
 * Manages editing in the custom identifier grid: it decides per column whether a cell may be
 * edited, prepares its editor, tracks what the user did while editing and paints markers on cells.
 * grdCustomId_BeforeEdit routes on the column name: caption and value cells may get a combo box of
 * candidate identifiers, Level cells get a combo box built from the levels above them, and cells
 * with a light-gray background are refused. The handlers share instance state: oldValue and
 * valueBeforeEdit hold the cell text from before the edit, and isMultipleMeasurementsSelected,
 * isCopyClicked, isPasteOperationPerformed, isDeleteOperationPerformed, isCutOperationPerformed
 * and isDataEdited record what happened during it. grdCustomId_KeyDownEdit reads those flags on
 * Escape and writes oldValue back. The identifierName and identifierValue collections are keyed
 * "Identifiers" plus the zero-based data row index, so grid row 3 maps to "Identifiers2" because
 * row 0 is the header.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using C1.Win.C1FlexGrid;

    using Ralsanex.FastReporter.Common.Job;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Contracts;

    using CheckEnum = C1.Win.C1FlexGrid.CheckEnum;

    /// <summary>
    /// Grid View for Custom Auto Identifier.
    /// </summary>
    public partial class CustomAutoIdentifierGrid : UserControl, IEditFeatures
    {
        #region Operation(Clear and Delete)

        /// <summary>
        /// Starts the edit when auto increment column non editable.
        /// </summary>
        /// <param name="e">The e.</param>
        private void StartEditWhenAutoincrementColumnNonEditable(RowColEventArgs e)
        {
            // When editing is not allowed the method returns without recording anything; unlike
            // several handlers below, it does not cancel the event.
            if (!this.AllowEdit)
            {
                return;
            }

            // Only a non-null, non-empty cell replaces oldValue; an empty cell keeps the value
            // from an earlier edit, and that older value is what Escape writes back in
            // grdCustomId_KeyDownEdit.
            if (((C1FlexGridBase)grdCustomId)[e.Row, e.Col] != null && !string.IsNullOrEmpty(((C1FlexGridBase)grdCustomId)[e.Row, e.Col].ToString()))
            {
                this.oldValue = ((C1FlexGridBase)grdCustomId)[e.Row, e.Col];
            }

            // Blanking has to run after oldValue is captured, otherwise the saved value would be
            // the blank text.
            this.DisplayBlankForMultipleSelectedData(e);
        }

        /// <summary>
        /// Shows a blank cell while editing data shared by several selected measurements.
        /// </summary>
        /// <param name="e">The e.</param>
        private void DisplayBlankForMultipleSelectedData(RowColEventArgs e)
        {
            // Convert.ToString turns a null cell into an empty string, so the Contains check below
            // still works on an empty cell.
            string cellText = Convert.ToString(((C1FlexGridBase)grdCustomId)[e.Row, e.Col]);
            // When no data row is found the method returns early, and isCopyClicked is not reset
            // on that path.
            DataRow dataRow = this.GetDataRow(e.Row);
            if (dataRow == null)
            {
                return;
            }

            // The "Field" column holds the list of fields that the row stands for; the "as" cast
            // gives null for anything else, and both checks below then skip.
            List<Field> selectedFields = dataRow["Field"] as List<Field>;

            // Text joined with ";" from more than one field is cleared so the editor opens empty,
            // for example two fields shown as "A; B". A paste in progress or a preceding copy
            // click keeps the text as it is.
            if (selectedFields != null && cellText.Contains(";") && selectedFields.Count > 1 && !this.isPasteOperationPerformed && !this.isCopyClicked)
            {
                ((C1FlexGridBase)grdCustomId)[e.Row, e.Col] = string.Empty;
                // This flag makes Escape write oldValue back, and it stops Delete and Backspace
                // from setting isDataEdited in grdCustomId_KeyDownEdit.
                this.isMultipleMeasurementsSelected = true;
            }

            ////A single measurement without a valid number shows "---", which is cleared for editing::
            if (selectedFields != null && selectedFields.Count == 1)
            {
                // The "as" cast yields null for non-string cell data, and the null check in the
                // condition then skips the clearing.
                string shownText = ((C1FlexGridBase)grdCustomId)[e.Row, e.Col] as string;
                double number;
                // All parts must hold: the single field's value is a value type, its text parses
                // as a double, that double is NaN or infinity, and the cell shows "---". Only then
                // is the placeholder cleared.
                if (shownText != null
                    && selectedFields[0].Value.GetType().IsValueType
                    && double.TryParse(selectedFields[0].Value.ToString(), out number)
                    && (double.IsNaN(number) || double.IsInfinity(number))
                    && shownText.Trim() == "---")
                {
                    ((C1FlexGridBase)grdCustomId)[e.Row, e.Col] = string.Empty;
                }
            }

            // The copy flag is reset on each start of an edit, so one copy click only affects the
            // next edit.
            this.isCopyClicked = false;
        }

        #endregion Operation(Clear and Delete)

        #region Events

        /// <summary>
        /// Used to change the style for Field Caption .
        /// </summary>
        /// <param name="e"></param>
        /// <param name="valueUpdated"></param>
        /// <param name="sourceRow"></param>
        /// <param name="gridData"></param>
        /// <param name="tempFieldList"></param>
        /// <param name="fields"></param>
        /// <param name="customIdConfigurationListForStart"></param>
        /// <param name="newValueForStart"></param>
        /// <param name="customIdConfigurationListForStop"></param>
        /// <param name="newValueForStop"></param>
        /// <param name="customIdConfigurationListForStep"></param>
        /// <param name="newValueForStep"></param>
        /// <param name="customIdConfigurationListForCaption"></param>
        /// <param name="newValueForCaption"></param>
        /// <param name="field"></param>
        private void FilEditedFieldsOnCaptionChange(RowColEventArgs e, bool valueUpdated, DataRow sourceRow, string gridData, List<Field> tempFieldList,
            List<Field> fields, Hashtable customIdConfigurationListForStart, ref string newValueForStart, Hashtable customIdConfigurationListForStop, ref string newValueForStop, Hashtable customIdConfigurationListForStep, ref string newValueForStep, Hashtable customIdConfigurationListForCaption, ref string newValueForCaption, Field field)
        {
            // When the value was not updated, the else branch writes oldValue back into the cell
            // with SetData.
            if (valueUpdated)
            {
                // The caption is matched against both the localized None text and the literal
                // "None", ignoring case.
                if (field.Caption.ToLower().Equals(Resources.None.ToLower()) || field.Caption.ToLower().Equals("None".ToLower()))
                {
                    ////this is to add value which was already added previously along with None Value :::
                    if (field.Caption.Trim() == gridData)
                    {
                        // The replacement field has an empty value and fixed literal arguments. It
                        // copies only the two editability flags and MaximumSupportedCharacters
                        // from the original field.
                        fields.Add(new CustomIdentifierField(field.Name, "FieldCaption", string.Empty, false, 1, 64, 1, ((CustomIdentifierField)field).IsCaptionEditable, ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable) { MaximumSupportedCharacters = field.MaximumSupportedCharacters });
                    }

                    // The result of CheckContainCaptionOtherThanNone decides which style
                    // ApplyStyleAfterDataEdit applies to the edited row.
                    var containOtherThanNone = CheckContainCaptionOtherThanNone(sourceRow, tempFieldList, false);
                    this.ApplyStyleAfterDataEdit(e, containOtherThanNone);

                    // The None text is added to the caption summary at most once per configuration
                    // table; see FormatCaptionData.
                    newValueForCaption = FormatCaptionData(customIdConfigurationListForCaption, newValueForCaption);
                }
                else
                {
                    ////this is to add value which was already added along with None Value :::
                    if (field.Caption.Trim() == gridData)
                    {
                        // Unlike the None branch, this copy keeps the field's auto increment flag,
                        // start, stop and step values.
                        fields.Add(new CustomIdentifierField(field.Name, "FieldCaption", gridData, ((CustomIdentifierField)field).AutoIncrement, ((CustomIdentifierField)field).AutoDocumentationStart, ((CustomIdentifierField)field).AutoDocumentationStop, ((CustomIdentifierField)field).Step, ((CustomIdentifierField)field).IsCaptionEditable, ((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable) { MaximumSupportedCharacters = field.MaximumSupportedCharacters });
                    }

                    // False is passed as the starting answer, so the result is true only if a
                    // caption in the row equals None.
                    var containNoneCaption = CheckContainNoneCaption(sourceRow, tempFieldList, false);
                    if (!containNoneCaption)
                    {
                        ////Apply Editable Style for Value Column :: 
                        CellRange valueRange = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, ((C1FlexGridBase)grdCustomId).Cols["FieldValue"].Index);
                        // The value cell becomes editable only when none of the row's fields still
                        // has the caption None.
                        valueRange.Style = GridStyles.EditableStyle;
                    }

                    ////If Previous Value contain None..Remove None and Add editing Caption.. 
                    if (oldValue.ToString().ToLower().Contains(Resources.None.ToLower()))
                    {
                        ////Apply Start Stop and Step Style.. 
                        if (!containNoneCaption)
                        {
                            // The start, stop and step cells are restyled only when no None
                            // caption remains in the row.
                            this.ChangeStartStopAndStepStyle(e);
                        }

                        // This single-cell range in the Start column is passed by reference, so
                        // FormatEditedData may replace it.
                        CellRange autoIncrement = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, ((C1FlexGridBase)grdCustomId).Cols["Start"].Index);
                        // This path runs when the previous value held None. The start, stop, step
                        // and caption summaries are updated through the ref strings and go back to
                        // the caller.
                        this.FormatEditedData(
                            e,
                            customIdConfigurationListForStart,
                            ref newValueForStart,
                            customIdConfigurationListForStop,
                            ref newValueForStop,
                            customIdConfigurationListForStep,
                            ref newValueForStep,
                            customIdConfigurationListForCaption,
                            ref newValueForCaption,
                            field,
                            ref autoIncrement);
                    }
                    else
                    {
                        ////Append Caption Name..
                        this.FormatCaptionData(e, sourceRow);
                    }
                }
            }
            else
            {
                ((C1FlexGridBase)grdCustomId).SetData(e.Row, e.Col, oldValue);
            }
        }

        /// <summary>
        /// Returns true when any field in the row's own "Field" list has a caption equal to None,
        /// ignoring case. Empty captions are skipped. tempFieldList only decides whether the loop
        /// runs at all: when it is null or empty, the incoming containNone is returned unchanged.
        /// </summary>
        private static bool CheckContainNoneCaption(DataRow sourceRow, List<Field> tempFieldList, bool containNone)
        {
            if (tempFieldList != null && tempFieldList.Count > 0)
            {
                foreach (var item in (List<Field>)sourceRow["Field"])
                {
                    if (item.Caption != string.Empty)
                    {
                        if (item.Caption.ToLower() == Resources.None.ToLower())
                        {
                            containNone = true;
                        }
                    }
                }
            }
            return containNone;
        }

        /// <summary>
        /// This method is to format caption data.
        /// </summary>
        /// <param name="customIdConfigurationListForCaption">Caption Setting List</param>
        /// <param name="newValueForCaption">already existing value</param>
        /// <returns></returns>
        private static string FormatCaptionData(Hashtable customIdConfigurationListForCaption, string newValueForCaption)
        {
            // The Hashtable works as a set of captions already summarised, so a repeat call
            // returns the text unchanged. For example, "A" becomes "A; None", an empty string
            // becomes "None", and a second call leaves "A; None" as it is.
            if (!customIdConfigurationListForCaption.ContainsKey(Resources.None.ToLower()))
            {
                // The key is stored in lower case, matching the ContainsKey lookup above.
                customIdConfigurationListForCaption.Add(Resources.None.ToLower(), Resources.None.ToLower());

                if (newValueForCaption == string.Empty)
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

        /// <summary>
        /// Disables the  non editable message box.
        /// </summary>
        /// <param name="e">The e.</param>
        private void ShowNonEditableMessage(RowColEventArgs e)
        {
            // The edit is cancelled on every path; the dialog is shown only under the extra
            // conditions below.
            DataRow sourceRow = this.GetDataRow(e.Row);
            if (sourceRow != null)
            {
                List<Field> fields = (List<Field>)sourceRow["Field"];
                bool trialState;
                // The dialog appears only if the row covers more fields than
                // AllowedMeasurementEdit, the first field is not read-only, and
                // EditNotAllowedMessage parses as a bool. For example, with a limit of 1, three
                // fields and the text "True", the dialog receives true. Text such as "yes" fails
                // the parse, and no dialog is shown.
                if (fields.Count > this.AllowedMeasurementEdit && !fields[0].IsReadOnly && bool.TryParse(this.EditNotAllowedMessage, out trialState))
                {
                    // The parsed bool is handed to the dialog as its trial-state argument.
                    ActivateFeaturesMessageDialog activateFeatures = new ActivateFeaturesMessageDialog(trialState);
                    activateFeatures.ShowMessage();
                }
            }

            // Cancelling here keeps the grid from opening an editor even when no message was
            // shown.
            e.Cancel = true;
        }

        /// <summary>
        /// To display blank string for multiple selected measurements.
        /// </summary>
        /// <param name="e">The e.</param>
        private void SetEmptyDataForMultipleSelectedMeasurements(RowColEventArgs e)
        {
            // The clearing rules are the same as in DisplayBlankForMultipleSelectedData, but here
            // the cell is read with ToString instead of Convert.ToString.
            string data = ((C1FlexGridBase)grdCustomId)[e.Row, e.Col].ToString();
            DataRow sourceRow = this.GetDataRow(e.Row);
            if (sourceRow == null)
            {
                return;
            }

            List<Field> tempFieldList = sourceRow["Field"] as List<Field>;

            // Joined text for several fields is cleared unless a paste is in progress or copy was
            // just clicked, so those operations keep the text they need.
            if (tempFieldList != null && (data.Contains(";") && tempFieldList.Count > 1) && (!this.isPasteOperationPerformed && !this.isCopyClicked))
            {
                ((C1FlexGridBase)grdCustomId)[e.Row, e.Col] = string.Empty;
                // This flag is later read by Escape, Delete and Backspace in
                // grdCustomId_KeyDownEdit.
                this.isMultipleMeasurementsSelected = true;
            }

            ////For QC::Message box will appear on copy paste for dimentions (count-1)::
            if (tempFieldList != null && (tempFieldList.Count == 1) && ((C1FlexGridBase)grdCustomId)[e.Row, e.Col] is string)
            {
                // The earlier "is string" test guarantees this cast does not yield null, so
                // displayValue is null only if the cell changes between the two reads.
                string displayValue = ((C1FlexGridBase)grdCustomId)[e.Row, e.Col] as string;
                double checkValue;
                // The nested checks mirror the single-field case of
                // DisplayBlankForMultipleSelectedData: a value type whose text parses to NaN or
                // infinity, shown as "---", is cleared.
                if (tempFieldList[0].Value.GetType().IsValueType)
                {
                    if (double.TryParse(tempFieldList[0].Value.ToString(), out checkValue))
                    {
                        if (double.IsNaN(checkValue) || double.IsInfinity(checkValue))
                        {
                            // Only the exact placeholder, after trimming, is cleared; any other
                            // text stays as it is.
                            if (displayValue != null && displayValue.Trim() == "---")
                            {
                                ((C1FlexGridBase)grdCustomId)[e.Row, e.Col] = string.Empty;
                            }
                        }
                    }
                }
            }

            // The copy flag is consumed here, so a later edit without a new copy click is treated
            // normally.
            this.isCopyClicked = false;
        }

        /// <summary>
        /// Applies the style of the start, stop and step cells according to the auto increment check state.
        /// </summary>
        /// <param name="e">The e.</param>
        private void ApplyStyleForStartStopAndStep(RowColEventArgs e)
        {
            // SetStyleForAutoIncrement is called before the AllowEdit check, so it runs even when
            // this edit is then cancelled.
            CellRange autoIncrementRange = this.SetStyleForAutoIncrement(e);
            if (!this.AllowEdit)
            {
                e.Cancel = true;
                return;
            }

            // This range covers the row's cells from the Start column through the Step column.
            CellRange startToStepRange = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, ((C1FlexGridBase)grdCustomId).Cols["Start"].Index, e.Row, ((C1FlexGridBase)grdCustomId).Cols["Step"].Index);
            // Only Checked and Unchecked change the style; Grayed, None and the TS states leave
            // the range's current style in place.
            switch (autoIncrementRange.Checkbox)
            {
                case CheckEnum.Checked:
                    startToStepRange.Style = GridStyles.NumberEditableStyle;
                    break;

                case CheckEnum.Unchecked:
                    startToStepRange.Style = GridStyles.UnCheckedStyle;
                    break;
            }

            // This marks that the auto increment state was handled, and it also clears the copy
            // flag.
            this.isAutoIncrementChange = true;
            this.isCopyClicked = false;
        }

        /// <summary>
        /// Disable start stop and step column for auto increment unchecked.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns>return true if cell check state is set Checked or set this.</returns>
        private bool CanSelectAutoIncrement(RowColEventArgs e, bool allowAutoIncrementSelection)
        {
            // The result is true whenever the edit is cancelled, and otherwise it is the value
            // passed in. An empty caption or a cell without a checkbox cancels the edit, and so
            // does a light-gray cell. The light-gray case returns at once.
            if (((C1FlexGridBase)grdCustomId)[e.Row, ((C1FlexGridBase)grdCustomId).Cols["FieldCaption"].Index].ToString() == string.Empty)
            {
                e.Cancel = true;
                allowAutoIncrementSelection = true;
            }

            // The checkbox is always read from the "Auto Increment" column, whatever column raised
            // the event.
            CellRange range = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, ((C1FlexGridBase)grdCustomId).Cols["Auto Increment"].Index);
            if (range.Checkbox == CheckEnum.None)
            {
                e.Cancel = true;
                allowAutoIncrementSelection = true;
            }

            // A light-gray background is the grid's marker for a locked cell, so such a cell is
            // refused whatever the checks above decided.
            if (range.Style != null && range.Style.BackColor == Color.LightGray)
            {
                e.Cancel = true;
                return true;
            }

            return allowAutoIncrementSelection;
        }

        /// <summary>
        /// Canels the selection.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns>Validates the cancel selection caption.</returns>
        private bool CancelSelection(RowColEventArgs e, bool canReturn)
        {
            // A null cell returns canReturn unchanged and leaves valueBeforeEdit as it was.
            if (((C1FlexGridBase)grdCustomId)[e.Row, e.Col] != null)
            {
                // The text from before the edit is kept in valueBeforeEdit for comparison after
                // the edit.
                this.valueBeforeEdit = ((C1FlexGridBase)grdCustomId)[e.Row, e.Col].ToString();
                // In the caption column an empty caption only sets the return flag and does not
                // cancel, so the caption itself can still be typed.
                if (((C1FlexGridBase)grdCustomId).Cols[e.Col].Name == "FieldCaption")
                {
                    if (((C1FlexGridBase)grdCustomId)[e.Row, ((C1FlexGridBase)grdCustomId).Cols["FieldCaption"].Index].ToString() == string.Empty)
                    {
                        canReturn = true;
                    }
                }
                else if (((C1FlexGridBase)grdCustomId)[e.Row, ((C1FlexGridBase)grdCustomId).Cols["FieldCaption"].Index].ToString() == string.Empty || ContainsNoneValue(((C1FlexGridBase)grdCustomId)[e.Row, ((C1FlexGridBase)grdCustomId).Cols["FieldCaption"].Index].ToString()))
                {
                    // In any other column, an empty caption or one that holds None blocks the
                    // edit.
                    e.Cancel = true;
                    canReturn = true;
                }
            }

            return canReturn;
        }

        /// <summary>
        /// Splits on ";" and trims each part, then compares it to the localized or literal None,
        /// ignoring case. For example, "A; none" returns true, while "Nonexistent" returns false.
        /// </summary>
        private static bool ContainsNoneValue(string str)
        {
            string[] strSplit = str.Split(";".ToCharArray());

            foreach (var item in strSplit)
            {
                if (item.Trim().ToLower().Equals(Resources.None.ToLower()) || item.Trim().ToLower().Equals("None".ToLower()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Allows the select start stop and step.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        private bool AllowSelectStartStopAndStep(RowColEventArgs e, bool canSelectStartStopAndStep)
        {
            // range is the row's "Auto Increment" cell; range1 is the cell actually being edited.
            CellRange range = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, ((C1FlexGridBase)grdCustomId).Cols["Auto Increment"].Index);
            CellRange range1 = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, e.Col);
            // Start, stop and step are editable only while auto increment is Checked. Grayed, None
            // and the TS states all cancel the edit.
            if (range.Checkbox != CheckEnum.Checked)
            {
                e.Cancel = true;
                canSelectStartStopAndStep = true;
            }

            // A locked light-gray cell is refused even when auto increment is checked.
            if (range1.Style != null && range1.Style.BackColor == Color.LightGray)
            {
                e.Cancel = true;
                return true;
            }

            return canSelectStartStopAndStep;
        }

        /// <summary>
        /// Multiple measurement edit will not valid.
        /// </summary>
        /// <param name="e">The e.</param>
        private void HandleMultipleMeasurement(RowColEventArgs e)
        {
            // Without edit permission the edit is cancelled before any cell text is blanked.
            if (!this.AllowEdit)
            {
                e.Cancel = true;
                return;
            }

            ////Set Empty String in case of multiple selected measurements;
            this.SetEmptyDataForMultipleSelectedMeasurements(e);
        }

        /// <summary>
        /// grdCustomId_SetupEditor event.
        /// </summary>
        /// <param name="sender">
        /// sender as object.
        /// </param>
        /// <param name="e">
        /// e as RowColEventArgs.
        /// </param>
        private void grdCustomId_SetupEditor(object sender, RowColEventArgs e)
        {
            // The editor type decides which length limit is applied.
            TextBox textEditor = ((C1FlexGridBase)grdCustomId).Editor as TextBox;
            if (textEditor != null)
            {
                this.SetMaximumLengthForTextBoxEditor(e, textEditor);
            }
            else
            {
                // Any editor that is not a TextBox goes to the combo box branch; if it is not a
                // ComboBox either, the helper receives null.
                ComboBox comboboxEditor = ((C1FlexGridBase)grdCustomId).Editor as ComboBox;
                this.SetMaximumLengthForComboboxEditor(e, comboboxEditor);
            }
        }

        /// <summary>
        /// grdCustomId_KeyPressEdit event.
        /// </summary>
        /// <param name="sender">
        /// sender as object.
        /// </param>
        /// <param name="e">
        /// e as KeyPressEditEventArgs.
        /// </param>
        private void grdCustomId_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            // Keystrokes with character code 22 or 3 bypass both the character validation and the
            // length handling below.
            if (e.KeyChar != (char)22 && e.KeyChar != (char)3)
            {
                // Marking the key as handled drops a character that ValidateSpecialCharKeys
                // rejects.
                if (!this.ValidateSpecialCharKeys(e))
                {
                    e.Handled = true;
                }

                TextBox jobNameTextEditor = ((C1FlexGridBase)grdCustomId).Editor as TextBox;

                // The length limit is maximumCharactersSupport, the same for every row.
                if (jobNameTextEditor != null && jobNameTextEditor.Text.Length >= this.maximumCharactersSupport)
                {
                    if (e.KeyChar.Equals(';'))
                    {
                        // For a TextBox, MaxLength 0 lifts the application limit, so a ";"
                        // separator can still be typed once the text is full. The limit is not
                        // restored in this handler.
                        jobNameTextEditor.MaxLength = 0;
                    }
                }
            }
        }

        /// <summary>
        /// CustomIdentifierGrid_Validating event.
        /// </summary>
        /// <param name="sender">
        /// sender as object.
        /// </param>
        /// <param name="e">
        /// e as CancelEventArgs.
        /// </param>
        private void CustomIdentifierGrid_Validating(object sender, CancelEventArgs e)
        {
            ((C1FlexGridBase)grdCustomId).FinishEditing();
        }

        /// <summary>
        /// Entering the grid raises the edit-started notification only when editing is allowed,
        /// with this control as sender and null arguments.
        /// </summary>
        private void grdCustomId_Enter(object sender, EventArgs e)
        {
            if (this.AllowEdit)
            {
                EditOperations.OnEditOperationStarted(this, null);
            }
        }

        /// <summary>
        /// Losing focus commits any open editor so typed text is not left pending.
        /// </summary>
        private void grdCustomId_LostFocus(object sender, EventArgs e)
        {
            if (this.AllowEdit)
            {
                ((C1FlexGridBase)grdCustomId).FinishEditing();
            }
        }

        /// <summary>
        /// Without edit permission, key presses in the editor leave every flag untouched.
        /// </summary>
        private void grdCustomId_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            if (!this.AllowEdit)
            {
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // For a multi-measurement edit, the joined text from before the edit is
                    // written back through Clip, and FinishEditing(true) then closes the editor
                    // without keeping its text.
                    if (this.isMultipleMeasurementsSelected)
                    {
                        ((C1FlexGridBase)grdCustomId).Clip = this.oldValue.ToString();
                        ((C1FlexGridBase)grdCustomId).FinishEditing(true);
                        this.isDataEdited = false;
                        this.isDeleteOperationPerformed = false;
                    }

                    // This second check can run after the first one. It restores oldValue after a
                    // delete, cut or paste, and clears all three operation flags so the next edit
                    // starts fresh.
                    if (this.isDeleteOperationPerformed || this.isCutOperationPerformed || this.isPasteOperationPerformed)
                    {
                        ((C1FlexGridBase)grdCustomId).Clip = this.oldValue.ToString();
                        ((C1FlexGridBase)grdCustomId).FinishEditing(true);
                        this.isDataEdited = false;
                        this.isDeleteOperationPerformed = false;
                        this.isCutOperationPerformed = false;
                        this.isPasteOperationPerformed = false;
                    }

                    break;

                case Keys.Delete:
                    // In a multi-measurement edit, Delete does not count as a data edit, because
                    // Escape can still bring back the joined text.
                    if (this.isMultipleMeasurementsSelected)
                    {
                        break;
                    }

                    this.isDataEdited = true;
                    break;

                case Keys.Back:
                    // Backspace follows the same rule as Delete.
                    if (this.isMultipleMeasurementsSelected)
                    {
                        break;
                    }

                    this.isDataEdited = true;
                    break;

                case Keys.Return:
                    if (!this.isMultipleMeasurementsSelected && !this.isDataEdited)
                    {
                        this.isDataEdited = false;
                    }

                    break;
            }
        }

        #endregion Events

        /// <summary>
        /// Marks caption and value cells that have more than one identifier with an asterisk.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdCustomId_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Painting stops for the header row and whenever no job validation is running, so the
            // asterisks appear only during validation.
            try
            {
                if (e.Row <= 0)
                {
                    return;
                }

                if (!this.isJobValidatorOperation)
                {
                    return;
                }

                // Grid rows are shifted by one for the header, so grid row 3 uses the key
                // "Identifiers2".
                string key = "Identifiers" + (e.Row - 1);
                switch (((C1FlexGridBase)grdCustomId).Cols[e.Col].Name)
                {
                    case "FieldValue":

                        // An asterisk is added when more than one candidate value exists for the
                        // row. The cell is drawn normally first, and the asterisk is drawn on top
                        // near its right edge.
                        if (this.identifierValue.ContainsKey(key) && this.identifierValue[key].Count > 1)
                        {
                            e.DrawCell(DrawCellFlags.All);
                            // The text box starts 10 pixels inside the right edge and is 20 by 20
                            // pixels, so the asterisk sits in the cell's top-right corner.
                            e.Graphics.DrawString("*", this.Font, Brushes.Black, new Rectangle(e.Bounds.Right - 10, e.Bounds.Top, 20, 20));
                        }
                        break;

                    case "FieldCaption":
                        // The caption column uses the identifierName collection in the same way
                        // that FieldValue uses identifierValue.
                        if (this.identifierName.ContainsKey(key) && this.identifierName[key].Count > 1)
                        {
                            e.DrawCell(DrawCellFlags.All);
                            e.Graphics.DrawString("*", this.Font, Brushes.Black, new Rectangle(e.Bounds.Right - 10, e.Bounds.Top, 20, 20));
                        }

                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set Drop Down for level column.
        /// </summary>
        /// <param name="row">Change value for selected row</param>
        private void SetDropDownLevel(int row)
        {
            // A locked light-gray Level cell gets no drop-down: both the column editor and the
            // cell style editor are cleared.
            var cellRange = ((C1FlexGridBase)this.grdCustomId).GetCellRange(row, ((C1FlexGridBase)this.grdCustomId).Cols["Level"].Index);
            if (cellRange.Style != null && cellRange.Style.BackColor == Color.LightGray)
            {
                ((C1FlexGridBase)this.grdCustomId).Cols["Level"].Editor = null;
                cellRange.Style.Editor = null;
                return;
            }

            // The choices depend on the nearest level above this row; see
            // GetPreviousValueForLevel.
            int previousValue = this.GetPreviousValueForLevel(row);
            CreateComboBoxForLevel(previousValue, row);
        }

        /// <summary>
        /// To create comboBox for Level Column
        /// </summary>
        /// <param name="value">Change value for selected row</param>
        /// <param name="row">Change value for selected row</param>
        private void CreateComboBoxForLevel(int value, int row)
        {
            // The nearest level above decides the choices. 0 (no level above) offers only "1", and
            // 2 offers "2" and "3".
            var cellRange = ((C1FlexGridBase)this.grdCustomId).GetCellRange(row, ((C1FlexGridBase)this.grdCustomId).Cols["Level"].Index);
            string[] levels = value == 0 ? new[] { "1" } : this.LevelNumberComboBox(value);
            var comboBox = new ComboBox();
            comboBox.Items.AddRange(levels);

            // Each row gets its own style named by its row number, so the ComboList of one row
            // does not change the others.
            var levelStyle = ((C1FlexGridBase)this.grdCustomId).Styles.Add("levelStyle" + row);
            ((C1FlexGridBase)this.grdCustomId).Cols["Level"].Editor = comboBox;
            // The list always has one or two entries, so every entry is shown without scrolling.
            comboBox.MaxDropDownItems = comboBox.Items.Count;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Aggregate builds "2|3|", and TrimEnd removes the last pipe, which gives the
            // ComboList "2|3".
            string combo = levels.Aggregate(string.Empty, (current, s) => current + s + "|");
            levelStyle.ComboList = combo.TrimEnd("|".ToCharArray());

            cellRange.Style = levelStyle;
            cellRange.Style.Editor = comboBox;
        }

        /// <summary>
        /// To get previous value for Level column.
        /// </summary>
        /// <param name="row">row</param>
        private int GetPreviousValueForLevel(int row)
        {
            // The scan goes upward from the row above and stops before row 0, the header. For
            // example, for row 5 with row 4 empty and row 3 showing "2", the result is 2.
            for (int rowNumber = row - 1; rowNumber > 0; rowNumber--)
            {
                string previousValue = ((C1FlexGridBase)this.grdCustomId).GetDataDisplay(rowNumber, ((C1FlexGridBase)this.grdCustomId).Cols["Level"].Index);
                if (previousValue != string.Empty)
                {
                    // The displayed text is parsed with int.Parse, which throws on text that is
                    // not an integer.
                    return int.Parse(previousValue);
                }
            }

            // 0 means no level is set in any data row above, and CreateComboBoxForLevel then
            // offers only "1".
            return 0;
        }

        /// <summary>
        /// Dynamic ComboBox for Level Column.
        /// </summary>
        private string[] LevelNumberComboBox(int level)
        {
            // The choices are the same level as the row above or one higher.
            string[] levels = { level.ToString(), (level + 1).ToString() };
            return levels;
        }

        #region Field Caption

        /// <summary>
        /// This function is used to validate user input char.
        /// </summary>
        /// <param name="sender">Sender Message</param>
        /// <param name="e">EventArgument</param>
        private void grdCustomId_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Before an edit, the "Auto Increment" checkbox state is recorded for use after the
            // edit. Checked and Grayed clear applyEditableStyle; Unchecked and the TS states set
            // it. A cell with CheckEnum.None leaves the flag as it was.
            if (((C1FlexGridBase)grdCustomId).Cols[e.Col].Name == "Auto Increment")
            {
                if (this.AllowEdit && ((C1FlexGridBase)grdCustomId)[e.Row, e.Col] != null)
                {
                    CellRange range = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, e.Col);
                    this.checkStateValueBeforeEdit = range.Checkbox;
                    switch (this.checkStateValueBeforeEdit)
                    {
                        case CheckEnum.Checked:
                        case CheckEnum.Grayed:
                            this.applyEditableStyle = false;
                            break;

                        case CheckEnum.Unchecked:
                        case CheckEnum.TSChecked:
                        case CheckEnum.TSUnchecked:
                            this.applyEditableStyle = true;
                            break;
                    }
                }
            }

            switch (((C1FlexGridBase)grdCustomId).Cols[e.Col].Name)
            {
                case "FieldCaption":
                    // A light-gray caption cell is locked, but the drop-down setup below still
                    // runs when the row is checked.
                    bool isNonEditableOrCheckBox = false;
                    CellRange cell = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, e.Col);
                    if (cell.Style != null)
                    {
                        if (cell.Style.BackColor == Color.LightGray)
                        {
                            isNonEditableOrCheckBox = true;
                        }

                        //// Show drop down only for unblocked column::
                        if (e.Row >= 1 && this.GetCheckStatus(e.Row, 0))
                        {
                            ComboBox comboBox = new ComboBox();
                            comboBox.Items.AddRange(this.CustomIdentifiersList);
                            comboBox.MaxDropDownItems = comboBox.Items.Count;
                            // The row's candidate captions are merged into the standard list,
                            // skipping any that are already there. The lookup runs only when the
                            // collection is not empty.
                            if (this.identifierName.Count > 0)
                            {
                                foreach (var item in this.identifierName["Identifiers" + (e.Row - 1)])
                                {
                                    if (!comboBox.Items.Contains(item))
                                    {
                                        comboBox.Items.Add(item);
                                    }
                                }
                            }

                            // The cell is given a named style whose editor is the combo box just
                            // built.
                            cell.Style = ((C1FlexGridBase)grdCustomId).Styles.Add("CustCaptionStyle");
                            cell.Style.Editor = comboBox;
                        }
                    }

                    // Editing goes ahead only in a custom field row whose column allows editing
                    // and whose cell is not locked; otherwise the edit is cancelled.
                    if (!this.IsNonCustomFieldRow(e.Row) && ((C1FlexGridBase)grdCustomId).Cols[e.Col].AllowEditing && !isNonEditableOrCheckBox)
                    {
                        return;
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }

                case "FieldValue":
                    // Value cells in unchecked rows, or in the header row, cannot be edited.
                    if (e.Row >= 1 && this.GetCheckStatus(e.Row, 0))
                    {
                        CellRange valueStyle = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, e.Col);
                        // Outside job validation, the value cell keeps its current style and
                        // editor.
                        if (this.isJobValidatorOperation)
                        {
                            valueStyle.Style = ((C1FlexGridBase)grdCustomId).Styles.Add("CustValueStyle");
                            if (this.identifierValue.Count > 0)
                            {
                                valueStyle.Style.Editor = this.FillComboBox(e.Row);
                                // A combo box without any non-empty entry is replaced by a plain
                                // TextBox, so the user can still type a value.
                                if (!IsContainsValue(valueStyle.Style.Editor))
                                {
                                    valueStyle.Style.Editor = new TextBox();
                                }
                            }
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }

                    return;

                case "Level":
                    // The drop-down is rebuilt before the old value is read, so each edit offers
                    // choices based on the current rows above.
                    this.SetDropDownLevel(e.Row);
                    // The displayed level from before the edit is kept in oldLevelValue for
                    // comparison after the edit.
                    this.oldLevelValue = ((C1FlexGridBase)grdCustomId).GetDataDisplay(e.Row, ((C1FlexGridBase)grdCustomId).Cols["Level"].Index);

                    CellRange levelStyle = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, e.Col);
                    // SetDropDownLevel has already removed the editor for a locked row; the edit
                    // itself is refused here.
                    if (levelStyle.Style != null && levelStyle.Style.BackColor == Color.LightGray)
                    {
                        e.Cancel = true;
                        return;
                    }

                    return;

                default:
                    ////For Auto increment checkbox
                    CellRange range = ((C1FlexGridBase)grdCustomId).GetCellRange(e.Row, e.Col);
                    // Every other column, including the auto increment checkbox, is refused only
                    // when its cell is light gray.
                    if (range.Style != null)
                    {
                        if (range.Style.BackColor == Color.LightGray)
                        {
                            e.Cancel = true;
                        }
                    }

                    return;
            }
        }

        /// <summary>
        /// Get Check State for Row.
        /// </summary>
        /// <param name="row">  Its the identifier to check box </param>
        /// <param name="col">  Its the identifier to check box </param>
        /// <returns>  bool value indicating whether its check or Uncheck.</returns>
        private bool GetCheckStatus(int row, int col)
        {
            // Only CheckEnum.Checked counts as checked; Grayed, TSChecked and the other states
            // return false.
            if (((C1FlexGridBase)grdCustomId).GetCellCheck(row, col) == CheckEnum.Checked)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validates whether the combo box has collection of objects in it.
        /// </summary>
        /// <param name="editor">
        /// The editor.
        /// </param>
        /// <returns>
        /// A value indicating whether or not the combo box has any items.
        /// </returns>
        private static bool IsContainsValue(Control editor)
        {
            // Returns true only for a ComboBox that has at least one item with non-empty text. A
            // TextBox or a null editor returns false.
            var comboBox = editor as ComboBox;
            return comboBox != null && comboBox.Items.Cast<object>().Any(item => !string.IsNullOrEmpty(item.ToString()));
        }

        /// <summary>
        /// Fills the combo box with all possible collection of objects.
        /// </summary>
        /// <param name="row">The row number.</param>
        /// <returns>The combo box object.</returns>
        private ComboBox FillComboBox(int row)
        {
            // The combo box lists the candidate values stored for the row, with grid row n using
            // the key "Identifiers" plus n - 1.
            ComboBox comboBox = new ComboBox();
            comboBox.Items.AddRange(this.identifierValue["Identifiers" + (row - 1)].ToArray());
            return comboBox;
        }
        #endregion Field Caption
    }
}
