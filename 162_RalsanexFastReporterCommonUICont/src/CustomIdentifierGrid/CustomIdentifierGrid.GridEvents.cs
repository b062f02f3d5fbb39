using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    /// <summary>
    /// Represents the grid for converting custom identifiers
    /// </summary>
    public partial class CustomIdentifierGrid : UserControl, Ralsanex.FastReporter.ContractLayer.Interfaces.IEditFeatures, IUndoOperations
    {
        #region [Events code]

        /// <summary>
        /// Validates auto increment column so that user can not add blank field
        /// </summary>
        /// <param name="e">Holds Colum and Row of grid</param>
        private void StartEditWhenAutoincrementColumnNonEditable(RowColEventArgs e)
        {
            // With editing disabled, the edit is cancelled, no old value is recorded and nothing is blanked.
            if (AllowEdit == false)
            {
                e.Cancel = true;
                return;
            }

            // oldValue is only replaced by a non-empty cell value. For an empty cell the previous
            // oldValue is kept, and Escape restores that value.
            if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] != null && (string.IsNullOrEmpty((((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col]).ToString()) != true))
            {
                this.oldValue = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col];
            }
            this.DisplayBlankForMultipleSelectedData(e);
        }

        /// <summary>
        /// This method display blank for multiple selected data
        /// </summary>
        /// <param name="e">Holds Colum and Row of grid</param>
        private void DisplayBlankForMultipleSelectedData(RowColEventArgs e)
        {
            string value = Convert.ToString(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col]);
            DataRow row = this.GetDataRow(e.Row);
            if (row == null)
            {
                return;
            }

            var fields = row["Field"] as List<Field>;
            // A row with more than one measurement shows its values joined with ';'. The editor is
            // cleared so the user types one new value for all of them. The clearing is skipped
            // while a paste or copy is in progress. The flag set here changes how Escape, Delete
            // and Backspace behave in grdCustomId_KeyDownEdit.
            if ((fields != null) && (value.Contains(";")) && fields.Count > 1)
            {
                if (!this.isPasteOperationPerformed && !this.isCopyClicked)
                {
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] = string.Empty;
                    this.isMultipleMeasurementsSelected = true;
                }
            }

            // For a single measurement whose numeric value parses to NaN or infinity, the "---"
            // placeholder is removed so the editor starts empty instead of holding the placeholder
            // text.
            if (fields != null && (fields.Count == 1) && ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] is string)
            {
                var valueFromgrid = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] as string;
                double parsedValue;
                if (fields[0].Value.GetType().IsValueType && Double.TryParse(fields[0].Value.ToString(), out parsedValue))
                {
                    if (double.IsNaN(parsedValue) || double.IsInfinity(parsedValue))
                    {
                        if (valueFromgrid != null && valueFromgrid.Trim() == "---")
                        {
                            ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] = string.Empty;
                        }
                    }
                }
            }
            // isCopyClicked lasts for one start of editing only, so later edits blank multi-value
            // cells again.
            this.isCopyClicked = false;
        }

        /// <summary>
        /// Shows a message in case the user tries to paste in a locked grid
        /// </summary>
        /// <param name="e">Holds Colum and Row of grid</param>
        private void ShowNonEditableMessage(RowColEventArgs e)
        {
            DataRow row = this.GetDataRow(e.Row);
            if (row != null)
            {
                List<Field> measurements = (List<Field>)row["Field"];
                bool allowMessageDontshow;

                // The dialog appears only when the row holds more measurements than
                // AllowedMeasurementEdit, the first one is not read-only, and
                // EditNotAllowedMessage parses as a bool. The parsed value is passed to the
                // dialog.
                if (measurements.Count > this.AllowedMeasurementEdit && !measurements[0].IsReadOnly && bool.TryParse(this.EditNotAllowedMessage, out allowMessageDontshow))
                {
                    ActivateFeaturesMessageDialog activateFeaturesMessage = new ActivateFeaturesMessageDialog(allowMessageDontshow);
                    activateFeaturesMessage.ShowMessage();
                }
            }

            // The edit is cancelled whether or not the message was shown.
            e.Cancel = true;
        }

        /// <summary>
        /// This method is called when update is performed on grid to set the empty data for auto increment on descrete measurements.
        /// </summary>
        /// <param name="e">Holds Colum and Row of grid</param>
        private void SetEmptyDataForMultipleSelectedMeasurements(RowColEventArgs e)
        {
            // This repeats the logic of DisplayBlankForMultipleSelectedData. It is reached through
            // HandleMultipleMeasurement when the Auto Increment column is editable, and the other
            // method is used when it is not. Changes must be made in both.
            string value = Convert.ToString(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col]);
            DataRow row = this.GetDataRow(e.Row);
            if (row == null)
            {
                return;
            }

            var fields = row["Field"] as List<Field>;
            if ((fields != null) && (value.Contains(";")) && fields.Count > 1)
            {
                if (!this.isPasteOperationPerformed && !this.isCopyClicked)
                {
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] = string.Empty;
                    this.isMultipleMeasurementsSelected = true;
                }
            }

            if (fields != null)
            {
                if ((fields.Count == 1) && ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] is string)
                {
                    var valueFromgrid = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] as string;
                    double parsedValue;
                    if (fields[0].Value.GetType().IsValueType && Double.TryParse(fields[0].Value.ToString(), out parsedValue))
                    {
                        if (double.IsNaN(parsedValue) || double.IsInfinity(parsedValue))
                        {
                            if (valueFromgrid != null && valueFromgrid.Trim() == "---")
                            {
                                ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] = string.Empty;
                            }
                        }
                    }
                }
            }
            this.isCopyClicked = false;
        }

        /// <summary>
        /// Applies style for start,stop and step
        /// This method will be invoked when user try to select any of columns i.e start,stop and step.
        /// </summary>
        /// <param name="e">Holds Colum and Row of grid</param>
        private void ApplyStyleForStartStopAndStep(RowColEventArgs e)
        {
            // This runs before the AllowEdit check, so it happens even when the edit is then
            // cancelled.
            CellRange autoIncrementCellRange = this.SetStyleForAutoIncrement(e);
            if (this.AllowEdit == false)
            {
                e.Cancel = true;
                return;
            }

            // The range runs from the Start column to the Step column, so it covers Stop only
            // while Stop sits between them.
            CellRange startStopAndStepCellRange = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).GetCellRange(e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["Start"]).Index, e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["Step"]).Index);
            // Checkbox states other than Unchecked and Checked leave the Start to Step style
            // unchanged.
            if (autoIncrementCellRange.Checkbox == C1.Win.C1FlexGrid.CheckEnum.Unchecked)
            {
                startStopAndStepCellRange.Style = GridStyles.UnCheckedStyle;
            }
            else if (autoIncrementCellRange.Checkbox == CheckEnum.Checked)
            {
                startStopAndStepCellRange.Style = GridStyles.NumberEditableStyle;
            }

            this.isAutoIncrementChange = true;
            this.isCopyClicked = false;
        }

        /// <summary>
        /// Condition flag for selecting auto increment
        /// </summary>
        /// <param name="e">Cancel argument when you don't want to select auto increment</param>
        /// <param name="allowAutoIncrementSelection">Flag which allows selection of auto increment</param>
        /// <returns>Flag which allow selection on auto increment</returns>
        private bool CanSelectAutoIncrement(RowColEventArgs e, bool allowAutoIncrementSelection)
        {
            // A return value of true means the edit was cancelled and the caller should stop. Any
            // one of these three conditions is enough: an empty identifier, no checkbox, or a cell
            // drawn in LightGray.
            if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["FieldCaption"]).Index].ToString() == string.Empty)
            {
                e.Cancel = true;
                allowAutoIncrementSelection = true;
            }

            CellRange autoIncrement = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).GetCellRange(e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["Auto Increment"]).Index);
            if (autoIncrement.Checkbox == C1.Win.C1FlexGrid.CheckEnum.None)
            {
                e.Cancel = true;
                allowAutoIncrementSelection = true;
            }

            if (autoIncrement.Style != null && autoIncrement.Style.BackColor == Color.LightGray)
            {
                e.Cancel = true;
                allowAutoIncrementSelection = true;
            }

            return allowAutoIncrementSelection;
        }

        /// <summary>
        /// This method will cancel the selection if value is not present.
        /// If value of identifier is empty or None then user should not be allow to edit the value column
        /// </summary>
        /// <param name="e">Holds Colum and Row of grid</param>
        /// <param name="canReturn">Flag used to cancel the edit</param>
        /// <returns>Flag used to cancel the edit</returns>
        private bool CancelSelection(RowColEventArgs e, bool canReturn)
        {
            if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] != null)
            {
                this.valueBeforeEdit = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col].ToString();
                // An identifier cell that is empty is not cancelled here, so a new identifier can
                // still be typed. Any other column is cancelled when the identifier is empty or
                // contains None.
                if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "FieldCaption")
                {
                    if (((C1.Win.C1FlexGrid.C1FlexGridBase)grdCustomId)[e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["FieldCaption"]).Index].ToString() == string.Empty)
                    {
                        canReturn = true;
                    }
                }
                else if ((((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["FieldCaption"]).Index].ToString() == string.Empty) || (ContainsNoneValue(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["FieldCaption"]).Index].ToString())))
                {
                    e.Cancel = true;
                    canReturn = true;
                }
            }

            return canReturn;
        }

        private static bool ContainsNoneValue(string str)
        {
            var contains = false;
            // Each ';'-separated identifier is checked. The check trims and ignores case, and
            // matches both the localized None text and the literal "None". For example, "A; none"
            // gives true.
            string[] splitedvalues = str.Split(";".ToCharArray());
            foreach (string value in splitedvalues)
            {
                if (value.Trim().ToLower().Equals(Resources.None.ToLower()) || value.Trim().ToLower().Equals("None".ToLower()))
                {
                    contains = true;
                }
            }

            return contains;
        }

        /// <summary>
        /// Flag which is allow user select start, stop and step columns
        /// </summary>
        /// <param name="e">condition for auto increment</param>
        /// <param name="canSelectStartStopAndStep">returns flag indicating whether any of start, stop and step is allowed to select or not</param>
        /// <returns></returns>
        private bool AllowSelectStartStopAndStep(RowColEventArgs e, bool canSelectStartStopAndStep)
        {
            CellRange autoIncrement = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).GetCellRange(e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["Auto Increment"]).Index);
            CellRange cellForSelection = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).GetCellRange(e.Row, e.Col);
            // Every state other than Checked cancels, including the TS states. A LightGray Start,
            // Stop or Step cell also cancels. A return value of true tells the caller to stop.
            if (autoIncrement.Checkbox != C1.Win.C1FlexGrid.CheckEnum.Checked)
            {
                e.Cancel = true;
                canSelectStartStopAndStep = true;
            }

            if (cellForSelection.Style != null && cellForSelection.Style.BackColor == Color.LightGray)
            {
                e.Cancel = true;
                canSelectStartStopAndStep = true;
            }

            return canSelectStartStopAndStep;
        }

        /// <summary>
        /// Gets notification that value could be filled in grid or not and enables / disables Edit Undo-Redo commands accordingly
        /// </summary>
        /// <param name="e">Holds Colum and Row of grid</param>
        private void HandleMultipleMeasurement(RowColEventArgs e)
        {
            // When editing is not allowed, the edit is cancelled before any cell is blanked.
            if (AllowEdit == false)
            {
                e.Cancel = true;
                return;
            }

            this.SetEmptyDataForMultipleSelectedMeasurements(e);
        }

        /// <summary>
        /// Orders the controls at the same index as the corresponding row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">RowColEventArgs instance containing event data.</param>
        private void grdCustomId_SetupEditor(object sender, RowColEventArgs e)
        {
            // A TextBox editor and a ComboBox editor get their maximum length set separately.
            TextBox editorTextbox = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Editor as TextBox;
            if (editorTextbox != null)
            {
                this.SetMaximumLengthForTextBoxEditor(e, editorTextbox);
            }
            else
            {
                ComboBox comboboxEditor = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Editor as ComboBox;
                this.SetMaximumLengthForComboboxEditor(e, comboboxEditor);
            }
        }

        /// <summary>
        /// Enables Edit Undo-Redo commands when valid data is being entered in grid cell
        /// </summary>
        /// <param name="sender">Source of key-press event</param>
        /// <param name="e">Key Press event arguments</param>
        private void grdCustomId_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            EditOperations.EnableOnEditStarted(this, null);
            isOperationAllowed = true;
            // The two character codes listed skip the special-character check. Any other key that
            // fails ValidateSpecialCharKeys is swallowed.
            if (e.KeyChar != 22 && e.KeyChar != 3 && !this.ValidateSpecialCharKeys(e))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stop editing of the cell when the control loses the focus 
        /// </summary>
        /// <param name="sender">Source of key-press event</param>
        /// <param name="e">Key Press event arguments</param>
        private void CustomIdentifierGrid_Validating(object sender, CancelEventArgs e)
        {
            ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).FinishEditing();
        }

        /// <summary>
        ///  Handle the Enter event
        /// </summary>
        /// <param name="sender">Object containing which raised this event</param>
        /// <param name="e">Data passed with this event</param>
        private void grdCustomId_Enter(object sender, EventArgs e)
        {
            if (this.AllowEdit)
            {
                // Undo and redo commands are only offered when the grid allows editing.
                EditOperations.OnEditOperationStarted(this, null);
            }
        }

        /// <summary>
        ///  Handle the LostFocus event
        /// </summary>
        /// <param name="sender">Object containing which raised this event</param>
        /// <param name="e">Data passed with this event</param>
        private void grdCustomId_LostFocus(object sender, EventArgs e)
        {
            if (this.AllowEdit)
            {
                ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).FinishEditing();
            }
        }

        /// <summary>
        /// Gets the update whether delete or backspace key is pressed or not
        /// </summary>
        /// <param name="sender">Object containing event.</param>
        /// <param name="e">Key which is pressed.</param>
        private void grdCustomId_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            if (this.AllowEdit)
            {
                #region [delete or permit operation based on key pressed]

                // Escape puts oldValue back through Clip, and FinishEditing(true) discards the
                // editor text so the editor does not overwrite the restored value. Both blocks can
                // run on the same key press.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    if (this.isMultipleMeasurementsSelected)
                    {
                        ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Clip = this.oldValue.ToString();
                        ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).FinishEditing(true);
                        this.isDataEdited = false;
                        this.isDeleteOperationPerformed = false;
                    }

                    if (this.isDeleteOperationPerformed || this.isCutOperationPerformed || this.isPasteOperationPerformed)
                    {
                        ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Clip = this.oldValue.ToString();
                        ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).FinishEditing(true);
                        this.isDataEdited = false;
                        this.isDeleteOperationPerformed = false;
                        this.isCutOperationPerformed = false;
                        this.isPasteOperationPerformed = false;
                    }
                }

                //// when data is deleted using delete key edit is performed
                if (e.KeyCode == System.Windows.Forms.Keys.Delete && !this.isMultipleMeasurementsSelected)
                {
                    this.isDataEdited = true;
                }

                //// When Data is backspaced edit is performed
                if (e.KeyCode == System.Windows.Forms.Keys.Back && !this.isMultipleMeasurementsSelected)
                {
                    this.isDataEdited = true;
                }

                if (e.KeyCode == System.Windows.Forms.Keys.Return && !this.isMultipleMeasurementsSelected && this.isDataEdited == false)
                {
                    this.isDataEdited = false;
                }
            }

            #endregion [delete or permit operation based on key pressed]

            // This runs for every key, including when AllowEdit is false.
            EditOperations.OnEditOperationFinished(sender, e);
        }

        /// <summary>
        /// Check whether the column is editable or not
        /// </summary>
        /// <param name="sender">Object containing this event</param>
        /// <param name="e">Data associated with this event</param>
        private void grdCustomId_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "Auto Increment" && this.AllowEdit)
            {
                if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] != null)
                {
                    var checkState = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).GetCellRange(e.Row, e.Col);
                    this.checkStateValueBeforeEdit = checkState.Checkbox;
                    // The state is read before the checkbox toggles. A checked box is about to be
                    // cleared, so applyEditableStyle is false. An unchecked or grayed box is about
                    // to be set, so it is true.
                    if (this.checkStateValueBeforeEdit == C1.Win.C1FlexGrid.CheckEnum.Checked || this.checkStateValueBeforeEdit == C1.Win.C1FlexGrid.CheckEnum.TSChecked)
                    {
                        this.applyEditableStyle = false;
                    }
                    else if (this.checkStateValueBeforeEdit == C1.Win.C1FlexGrid.CheckEnum.Unchecked || this.checkStateValueBeforeEdit == C1.Win.C1FlexGrid.CheckEnum.TSUnchecked || this.checkStateValueBeforeEdit == C1.Win.C1FlexGrid.CheckEnum.TSGrayed)
                    {
                        this.applyEditableStyle = true;
                    }
                }
            }

            if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "FieldCaption")
            {
                // The identifier cannot be renamed when any field in the row is not a
                // CustomIdentifierField.
                if (this.IsNonCustomFieldRow(e.Row) || !((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col]).AllowEditing)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        ///  Checks if operation (eg: copy, cut, paste) can be performed on selected item
        /// </summary>
        /// <param name="sender">Object containing which raised this event</param>
        /// <param name="e">Data passed with this event</param>
        private void GrdCustomId_DoubleClick(object sender, System.EventArgs e)
        {
            isOperationAllowed = true;
            EditOperations.EnableOnEditStarted(this, null);
        }

        /// <summary>
        ///  Checks if operation (eg: copy, cut, paste) can not be performed on selected item
        /// </summary>
        /// <param name="sender">Object containing which raised this event</param>
        /// <param name="e">Data passed with this event</param>
        private void GrdCustomId_Click(object sender, System.EventArgs e)
        {
            // A single click disables Copy and Cut through isOperationAllowed. A double click or
            // the start of an edit enables them again.
            isOperationAllowed = false;
            EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Check if its not custom measurement
        /// </summary>
        /// <param name="row">Id of row</param>
        /// <returns>True if its not custom measurement</returns>
        private bool IsNonCustomFieldRow(int row)
        {
            var fields = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Rows[row]["Field"] as List<Field>;
            bool noncustom = false;
            // A null or empty field list counts as a custom row.
            if (fields != null && fields.Count > 0)
            {
                foreach (Field field in fields)
                {
                    if (!(field is CustomIdentifierField))
                    {
                        noncustom = true;
                        break;
                    }
                }
            }

            return noncustom;
        }

        /// <summary>
        /// This method validates the fields when user clicks on fields autoincrement checkbox and selects the fields
        /// </summary>
        /// <param name="sender">Object containing this event</param>
        /// <param name="e">Data associated with this event</param>
        private void grdCustomId_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "Start" || ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "Stop" || ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "Step")
            {
                if (this.oldValue != null && e.Col > 1)
                {
                    var customidentifierfield = (List<Field>)this.GetDataRow(e.Row)["Field"];
                    if (this.oldValue.ToString() != ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Editor.Text)
                    {
                        this.isValid = new List<bool>();
                        try
                        {
                            // Convert.ToInt32 throws on empty, non-numeric or out-of-Int32-range
                            // text. The catch below handles all of these through
                            // ValidationForInvalidValue.
                            int changedValue = Convert.ToInt32(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Editor.Text);
                            // Start, Stop and Step accept 1 to 9999 inclusive. For example, 0 and
                            // 10000 both go to ValidateStartStopAndStep.
                            if (changedValue < 1 || changedValue > 9999)
                            {
                                this.ValidateStartStopAndStep(e);
                                return;
                            }
                            else
                            {
                                switch (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name)
                                {
                                    case "Start":
                                        this.ValidateStart(e, customidentifierfield, changedValue);
                                        break;
                                    case "Stop":
                                        this.ValidateStop(e, customidentifierfield, changedValue);
                                        break;
                                    case "Step":
                                        this.ValidateStep(e, customidentifierfield, changedValue);
                                        break;
                                }
                            }
                        }
                        catch
                        {
                            this.ValidationForInvalidValue(e);
                        }
                    }
                }
                
                // Any entry in isValid restores the old value. The list is only recreated when the
                // editor text differs from oldValue.
                if (this.isValid != null && this.isValid.Count > 0)
                {
                    this.RestoreOldValue(e);
                }
            }
            else if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "Auto Increment")
            {
                // An Auto Increment cell holding DBNull is cancelled and forced to false.
                // AfterEdit is then called directly so the unchecked state is handled the same way
                // as a normal edit.
                if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col].Equals(DBNull.Value))
                {
                    e.Cancel = true;
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] = false;
                    this.grdCustomId_AfterEdit(this.grdCustomId, new RowColEventArgs(e.Row, e.Col));
                }
            }
        }

        /// <summary>
        /// Handle the grdCustomId_ChangeEdit event
        /// </summary>
        /// <param name="sender">Object containing this event</param>
        /// <param name="e">Data associated with this event</param>
        private void grdCustomId_ChangeEdit(object sender, EventArgs e)
        {
            // This only runs when the editor text differs from oldValue.
            if (this.AllowEdit && ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Selection.IsValid && ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Editor != null && ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Editor.Text != this.oldValue?.ToString())
            {
                //// truncate data based on columns so that delete and paste will work
                this.TruncateData();

                if (Utilities.ValidateSpecialCharactersForIdentifiers(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Editor.Text))
                {
                    this.isDataEdited = true;
                }
                else
                {
                    // The ChangeEdit handler is detached while the editor text and cell are reset,
                    // so writing Editor.Text does not raise ChangeEdit again and re-run this
                    // validation on the restored text.
                    MessageBox.Show(Ralsanex.FastReporter.Common.Properties.Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).ChangeEdit -= new EventHandler(grdCustomId_ChangeEdit);
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Editor.Text = this.valueBeforeEdit;
                    // valueBeforeEdit is captured in CancelSelection when the edit starts, so an
                    // invalid keystroke reverts to the value the cell had before editing, not to
                    // the last keystroke.
                    this.oldValue = this.valueBeforeEdit;
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).RowSel, ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).ColSel] = this.oldValue;
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).ChangeEdit += new EventHandler(grdCustomId_ChangeEdit);
                    this.isDataEdited = false;
                }
            }
        }

        /// <summary>
        /// Sets focus to identifier or values first cell
        /// </summary>
        /// <param name="sender">Object containing this event</param>
        /// <param name="e">Data associated with this event</param>
        private void grdCustomId_AfterSelChange(object sender, RangeEventArgs e)
        {
            // Only a non-null oldValue is reset to empty. A null stays null, which keeps the
            // oldValue != null check in ValidateEdit from running the Start/Stop/Step validation.
            if (this.oldValue != null)
            {
                this.oldValue = string.Empty;
            }

            CellRange rangeregion = e.NewRange;
            if (rangeregion.IsValid)
            {
                // A read-only grid takes precedence, then a grid with no data. After that, focus
                // follows the column caption. Identifiers, Values and Auto Increment are matched
                // by localized caption, while Start, Stop and Step are matched by literal caption.
                if (this.isWholeGidReadOnly)
                {
                    this.RemoveFocus();
                }
                else if(this.noData)
                {
                    this.setFocusOnValueColumn(e);
                }
                else if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols.Contains("FieldCaption"))
                {
                    ////focus moves to column 'Identifiers'
                    if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.NewRange.c1].Caption == Ralsanex.FastReporter.Common.Properties.Resources.Identifiers)
                    {
                        this.SetFocusForIdentifierColumn(e);
                    }
                    else if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.NewRange.c1].Caption == Ralsanex.FastReporter.Common.Properties.Resources.Values)
                    {
                        //focus moves to column 'Values'
                        this.SetFocusForValueColumn(e);
                    }
                    else if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.NewRange.c1].Caption == Ralsanex.FastReporter.Common.Properties.Resources.Auto_Increment || ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.NewRange.c1].Caption == "Start" || ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.NewRange.c1].Caption == "Stop" || ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.NewRange.c1].Caption == "Step")
                    {
                        //focus moves to column Auto increment, start, stop step
                        this.SetFocusForAutoIncrementStartStopAndStepColumn(e);
                    }
                }
            }
            else
            {
                this.RemoveFocus();
            }
        }

        private void grdCustomId_AfterEdit(object sender, RowColEventArgs e)
        {
            switch (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name)
            {
                case "FieldValue":
                case "FieldCaption":
                    // sets the old value when press escape or save unsaved changes message box is appeared
                    if (!this.EditValueAndIdentifierColumn(e, false))
                    {
                        ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] = this.oldValue;
                    }

                    // The stored invariant None identifier is shown as the localized None text.
                    // The comparison ignores case and applies only to the identifier column.
                    if (((C1.Win.C1FlexGrid.C1FlexGridBase)grdCustomId).GetDataDisplay(e.Row, e.Col).ToLower().Equals("invariant_none".ToLower()) && ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "FieldCaption")
                    {
                        ((C1.Win.C1FlexGrid.C1FlexGridBase)grdCustomId).SetData(e.Row, e.Col, Resources.None);
                    }
                    this.ApplyReadonlyStyeForAutoIncrementStartStopAndStep(this.customIdentificationGroups);
                    break;
                case "Auto Increment":
                case "Start":
                case "Stop":
                case "Step":
                    this.EditAutoIncrementStartStopAndStepColumn(e);
                    break;
            }
        }

        // OnStartEdit responds to the RowColEventArgs.StartEdit event
        private void grdCustomId_StartEdit(object sender, RowColEventArgs e)
        {
            #region Edit Undo-Redo commands state update

            EditOperations.EnableOnEditStarted(this, null);
            //If the button state is disabled then the user should be able to edit the identifier and value
            //else the clip var will be null on paste
            isOperationAllowed = true;
            #endregion
            // The Auto Increment column's AllowEditing acts as the mode switch. When it is off,
            // only FieldValue cells with a non-empty identifier can be edited, as handled in the
            // else branch.
            if (((RowCol)this.grdCustomId.Cols["Auto Increment"]).AllowEditing)
            {
                switch (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name)
                {
                    case "FieldValue":
                    case "Start":
                    case "Stop":
                    case "Step":
                    case "FieldCaption":
                        if (this.AllowEdit)
                        {
                            // CancelSelection can return true without cancelling when the
                            // identifier cell itself is empty. The edit then goes ahead, but
                            // oldValue is not captured and the multi-measurement handling is
                            // skipped.
                            if (this.CancelSelection(e, false))
                            {
                                break;
                            }

                            if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col] != null && (string.IsNullOrEmpty((((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col]).ToString()) != true))
                            {
                                this.oldValue = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, e.Col];
                            }

                            if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "Start" || ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "Stop" || ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name == "Step")
                            {
                                if (this.AllowSelectStartStopAndStep(e, false))
                                {
                                    break;
                                }
                            }

                            this.HandleMultipleMeasurement(e);
                        }
                        else
                        {
                            this.ShowNonEditableMessage(e);
                        }

                        break;
                    case "Auto Increment":
                        if (this.AllowEdit)
                        {
                            if (this.CanSelectAutoIncrement(e, false))
                            {
                                break;
                            }

                            this.ApplyStyleForStartStopAndStep(e);
                        }
                        else
                        {
                            this.ShowNonEditableMessage(e);
                        }

                        break;
                }
            }
            else
            {
                if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[e.Col].Name != "FieldValue" || ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[e.Row, ((C1.Win.C1FlexGrid.RowCol)((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols["FieldCaption"]).Index].ToString() == string.Empty)
                {
                    e.Cancel = true;
                }
                else
                {
                    this.StartEditWhenAutoincrementColumnNonEditable(e);
                }
            }
        }

        #endregion [Events code]

        #region Edit Undo-Redo commands

        /// <summary>
        /// Copy the specified block of data
        /// </summary>
        public void Copy()
        {
            if (!this.AllowEdit || !((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Selection.IsValid || this.isOperationAllowed == false)
            {
                return;
            }

            // Copy works on the row of the current cell and ignores other rows in the selection.
            DataRow row = this.GetDataRow(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Row);
            if (row == null)
            {
                return;
            }

            List<Field> measurements = (List<Field>)row["Field"];
            // Rows whose first field is an OptionField are never copied or cut.
            if (measurements[0] is OptionField)
            {
                return;
            }

            string fieldUnit = measurements[0].Unit;
            this.isCopyClicked = true;
            if (string.IsNullOrEmpty(((((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).GetData(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Row, ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Col))).ToString().Trim()))
            {
                return;
            }

            // The "---" placeholder is put on the clipboard as plain text instead of going through
            // EditOperations.Copy.
            if (((((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).GetData(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Row, ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Col))).ToString().Trim() != "---")
            {
                if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Selection.c1].Name != "FieldCaption")
                {
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).StartEditing();
                }

                EditOperations.Copy(this.grdCustomId, fieldUnit);
            }
            else
            {
                Clipboard.SetText("---");
            }
        }

        /// <summary>
        /// Cut the specified block of data
        /// </summary>
        public void Cut()
        {
            if (this.AllowEdit && this.isOperationAllowed)
            {
                CellRange selectionRange = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Selection;

                // Cut is only possible for the Value and ValueIdentifierAndAlterByAutoinc editable
                // types.
                if ((!selectionRange.IsValid || (EditableType != EditableFeatureType.Value && EditableType != EditableFeatureType.ValueIdentifierAndAlterByAutoinc)))
                {
                    return;
                }

                this.isCopyClicked = true;

                if (((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Cols[((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Selection.c1].Name != "FieldCaption")
                {
                    ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).StartEditing();
                }

                //// When Cut operation is performed oldvalue is lost so it is stored in temp variable
                string tempValue = string.Empty;
                if (this.oldValue != null)
                {
                    tempValue = this.oldValue.ToString();
                }

                // The cell value is kept before the cut empties it, so Escape can restore it.
                this.oldValue = ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId)[((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).RowSel, ((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).ColSel].ToString();

                DataRow row = this.GetDataRow(((C1.Win.C1FlexGrid.C1FlexGridBase)this.grdCustomId).Row);
                if (row == null)
                {
                    return;
                }

                List<Field> measurements = (List<Field>)row["Field"];
                if (measurements[0] is OptionField)
                {
                    return;
                }

                string fieldUnit = measurements[0].Unit;

                EditOperations.Cut(this.grdCustomId, fieldUnit);

                //// if old value is empty string then copy the temp value into old value
                if (Clipboard.GetText() == string.Empty)
                {
                    this.oldValue = tempValue;
                }

                // These flags let Escape in grdCustomId_KeyDownEdit undo the cut.
                this.isCutOperationPerformed = true;
                this.isDataEdited = true;
            }
            else if (this.ShowNotAllowedMessage)
            {
                bool allowMessageDontshow;
                // Without a value that parses as a bool, no dialog is shown.
                if (bool.TryParse(this.EditNotAllowedMessage, out allowMessageDontshow))
                {
                    ActivateFeaturesMessageDialog activateFeaturesMessage = new ActivateFeaturesMessageDialog(allowMessageDontshow);
                    activateFeaturesMessage.ShowMessage();
                }
            }
        }
        #endregion Edit Undo-Redo commands
    }
}
