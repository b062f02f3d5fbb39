/*
 * Manages a grid of custom identifiers bound to a DataTable. Each row keeps a List<Field> in its
 * "Field" cell, a generated sequence in "SeqData" and a "Select" flag. SetSequenceData builds a
 * row's sequence from its prefix, start, stop and step when auto increment is on, and writes error
 * text when that fails. SelectColumnEdited and GetAutoIdentifiersSequence later read those rows
 * and skip any whose sequence contains the error text. The StartEdit handler decides which cells
 * may enter edit mode. Copy, Cut, Delete and Paste check AllowEdit and EditableType, refuse
 * option-field rows, and record oldValue and flags such as isDataEdited that the rest of the class
 * shares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Contracts.Interfaces;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.CustomAutoDocIdentifierGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Dependencies;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProductManagement.Components;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    /// <summary>
    /// Implements Custom Identifier grid which has Auto Increment functionality. 
    /// </summary>
    public partial class CustomAutoIdentifierGrid : UserControl, IEditFeatures
    {
        #region Identifier Selection
        /// <summary>
        /// Provides Selecte Identifiers from the Custom Identifiers to Generate Report.
        /// </summary>
        public void SelectColumnEdited(List<Field> selIdentifiers)
        {
            // The filter keeps only rows whose Select cell holds true.
            string filterExpression = "[Select] = 'true'";
            
            DataTable grdDataSource = grdCustomId.DataSource as DataTable;
            if (grdDataSource == null)
            {
                return;
            }
            // Commits pending edits before filtering, so the new values are part of the selection.
            // As a side effect, every row's RowState stops reporting changes.
            grdDataSource.AcceptChanges();

            DataRow[] selectedRows = grdDataSource.Select(filterExpression); //Gets the Selected Rows from the Grid.
            if (selectedRows.Length == 0)
            {
                return;
            }

            // For each selected row whose Field cell is a List<Field>, yields its fields only if
            // the row's SeqData is non-empty and free of error text, and only if the field is not
            // already in selIdentifiers. The query is lazy, and Contains runs while the loop below
            // is adding. Example: row A holds [f1, f2] and row B holds [f2], both with valid
            // sequences; f1 and f2 are added, and B's f2 is skipped.
            IEnumerable<Field> addedIdentifiers = from dRow in selectedRows
                                                  let strSequence = dRow["SeqData"].ToString()
                                                  where dRow["Field"] is List<Field>
                                                  let addedFields = dRow["Field"] as List<Field>
                                                  where addedFields != null
                                                  from addedField in addedFields
                                                  where !strSequence.Contains(Resources.Error)
                                                  && !string.IsNullOrEmpty(strSequence)
                                                  where !selIdentifiers.Contains(addedField)
                                                  select addedField;

            // The caller's list is the output: matching fields are appended to it in place and
            // nothing is returned.
            foreach (Field identifier in addedIdentifiers)
            {
                selIdentifiers.Add(identifier);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the sequence data.
        /// </summary>
        /// <param name="rowId">The row index.</param>
        private void SetSequenceData(int rowId)
        {
            // Any exception here, such as an empty field list at index 0 or a null cell, falls to
            // the catch and puts the error text in the row.
            try
            {
                var field = GetDataRow(rowId)["Field"] as List<Field>;


                // The first field's character limit is stored in the shared
                // maximumCharactersSupport and passed to the sequence generator below.
                maximumCharactersSupport = field[0].MaximumSupportedCharacters;

                string prefixValue = grdCustomId[rowId, "FieldValue"].ToString();                
                var caption = grdCustomId[rowId, "FieldCaption"].ToString();
                string startIndex =grdCustomId[rowId, "Start"].ToString();
                string stopIndex = grdCustomId[rowId, "Stop"].ToString();
                string step = grdCustomId[rowId, "Step"].ToString();

                bool isInEditMode = false;
                bool containsSemicolon = prefixValue.Contains(";");

                // An empty Auto Increment cell is judged by its checkbox state. Otherwise its text
                // must equal true.ToString(), which is "True", and the comparison is
                // case-sensitive.
                if (string.IsNullOrEmpty(grdCustomId[rowId, "Auto Increment"].ToString()))
                {
                    if (grdCustomId.GetCellRange(rowId, grdCustomId.Cols["Auto Increment"].Index).Checkbox == CheckEnum.Checked)
                    {
                        isInEditMode = true;
                    }
                }
                else if (grdCustomId[rowId, "Auto Increment"].ToString().Equals(true.ToString()))
                {
                    isInEditMode = true;
                }

                // A sequence is generated only when auto increment is on, the prefix has no
                // semicolon, and the caption is not the resource None text or the literal "None",
                // compared in lower case. Otherwise the prefix is written unchanged; for example,
                // "A;B" stays "A;B".
                if (isInEditMode && !containsSemicolon && !caption.ToLower().Equals(Resources.None.ToLower()) && !caption.ToLower().Equals("None".ToLower()))
                {
                    string sequence = objAutoSequenceGen.GetSequence(startIndex, stopIndex, step, prefixValue, maximumCharactersSupport);
                    SetSequenceDataToGridRow(rowId, sequence);
                }
                else
                {
                    SetSequenceDataToGridRow(rowId, prefixValue);
                }
            }
            catch (Exception)
            {
                // The error text written here makes SelectColumnEdited and
                // GetAutoIdentifiersSequence leave out this row's fields.
                SetSequenceDataToGridRow(rowId, Resources.Error);
            }
        }

        /// <summary>
        /// Handles the grid's StartEdit event. When the Auto Increment column allows editing, each
        /// column has its own checks; when it does not, only FieldValue can be edited.
        /// </summary>
        private void grdCustomId_StartEdit(object sender, RowColEventArgs e)
        {
            //if it is option identifer then _cellRangeEditable will be true else this will be false, so we have to handle accordigly
            if (grdCustomId.Cols["Auto Increment"].AllowEditing)
            {
                var column = this.grdCustomId.Cols[e.Col].Name;

                if (column == "FieldValue"
                    || column == "Start"
                    || column == "Stop"
                    || column == "Step"
                    || column == "FieldCaption")
                {
                    if (AllowEdit)
                    {
                        // If CancelSelection reports true, the handler stops here and takes no
                        // further step for this cell.
                        if (CancelSelection(e, false))
                        {
                            return;
                        }

                        // Records the cell's prior value in oldValue, but only if it is non-empty,
                        // so an empty cell keeps the value from the last edit. Cut and Delete also
                        // write oldValue.
                        if (grdCustomId[e.Row, e.Col] != null && !string.IsNullOrEmpty(grdCustomId[e.Row, e.Col].ToString()))
                        {
                            oldValue = grdCustomId[e.Row, e.Col];
                        }

                        if (grdCustomId.Cols[e.Col].Name.Equals("Start")
                            || grdCustomId.Cols[e.Col].Name.Equals("Stop")
                            || grdCustomId.Cols[e.Col].Name.Equals("Step"))
                        {
                            // The extra range check applies to Start, Stop and Step only;
                            // FieldValue and FieldCaption go straight to
                            // HandleMultipleMeasurement.
                            if (AllowSelectStartStopAndStep(e, false))
                            {
                                return;
                            }
                        }

                        HandleMultipleMeasurement(e);
                    }
                    else
                    {
                        ShowNonEditableMessage(e);
                    }
                }
                else if (column == "Auto Increment")
                {
                    if (AllowEdit)
                    {
                        if (CanSelectAutoIncrement(e, false))
                        {
                            return;
                        }
                        // Runs only after CanSelectAutoIncrement returns false, so the
                        // Start/Stop/Step styling follows the new check state.
                        ApplyStyleForStartStopAndStep(e);
                    }
                    else
                    {
                        ShowNonEditableMessage(e);
                    }
                }
            }
            else
            {
                // In this mode only FieldValue cells in rows with a non-empty caption may be
                // edited; every other cell is cancelled.
                if (grdCustomId.Cols[e.Col].Name != "FieldValue" ||
                 grdCustomId[e.Row, "FieldCaption"].ToString() == string.Empty)
                {
                    e.Cancel = true;
                    return;
                }

                StartEditWhenAutoincrementColumnNonEditable(e);
            }
        }

        #endregion Private Methods
        #region - Public Methods -
        /// <summary>
        /// Provides a dictionary which contains selected fields and its generated id sequence.
        /// </summary>
        /// <returns>Dictionary of Field and its Sequence</returns>
        public Dictionary<Field, string> GetAutoIdentifiersSequence()
        {
            // Maps each field to its row's sequence. It returns an empty dictionary when there is
            // no DataTable source or no matching row.
            var autoIdentifiersSeq = new Dictionary<Field, string>();

            DataTable grdDataSource = grdCustomId.DataSource as DataTable;
            if (grdDataSource == null)
            {
                return autoIdentifiersSeq;
            }

            // When captions are read-only, every row is included whatever its Select value;
            // otherwise only rows whose Select is true are included.
            DataRow[] selectedRows = isCaptionReadOnly ? grdDataSource.Select() : grdDataSource.Select("[Select] = 'true'");

            if (selectedRows.Length == 0)
            {
                return autoIdentifiersSeq;
            }

            foreach (DataRow dRow in selectedRows)
            {
                string strSequence = dRow["SeqData"].ToString();
                var addedFields = dRow["Field"] as List<Field>;

                if (addedFields != null)
                {
                    // Skips every field of a row whose sequence contains error text, and any field
                    // already present as a key, so the first row wins. Unlike SelectColumnEdited,
                    // an empty sequence is not skipped.
                    foreach (Field addedField in addedFields.Where(addedField => !strSequence.Contains(Resources.Error) && !autoIdentifiersSeq.ContainsKey(addedField)))
                    {
                        Field fieldToAdd = addedField;
                        // An empty (DBNull) Select cell counts as not selected.
                        if (dRow["Select"] == DBNull.Value || !Convert.ToBoolean(dRow["Select"]))
                        {
                            // This branch can only be reached in read-only-caption mode, where
                            // unselected rows are included. For them a clone with Caption set to
                            // None is added, and the original field is left unchanged.
                            fieldToAdd = (Field)addedField.Clone();
                            fieldToAdd.Caption = Resources.None;
                        }
                        autoIdentifiersSeq.Add(fieldToAdd, strSequence);
                    }
                }
            }
            return autoIdentifiersSeq;
        }

        /// <summary>
        /// Passing false applies the read-only style to the whole grid. Passing true reformats the
        /// grid and enables editing on every visible column except Sequence, and except
        /// FieldCaption while captions are read-only.
        /// </summary>
        public void ReadOnlyCustomGrid(bool isReadOnly)
        {
            if (isReadOnly == false)
            {
                ApplyReadonlyStyleToWholeGrid();
            }
            else
            {
                FormatCustomGrid();

                var columns = grdCustomId.Cols.Cast<Column>().Where(column => column.Name != "Sequence" && column.Visible);
                foreach (var column in columns)
                {
                    if (column.Name == "FieldCaption" && isCaptionReadOnly == true)
                    {
                        continue;
                    }

                    column.AllowEditing = true;
                }
            }
            // Resizes rows from 0 to the bottom visible row, measured over columns 0 to the left
            // visible column, with 1 extra pixel when the DPI is above 96.
            var setHeight = DpiSetter.CurrentDpi > 96 ? 1 : 0;
            grdCustomId.AutoSizeRows(0, 0, grdCustomId.BottomRow, grdCustomId.LeftCol, setHeight, AutoSizeFlags.None);
        }

        /// <summary>
        /// Does nothing if the grid has no Select column.
        /// </summary>
        public void ShowOrHideSelectColumn(bool visibility)
        {
            if (!grdCustomId.Cols.Contains("Select"))
            {
                return;
            }

            grdCustomId.Cols["Select"].Visible = visibility;

            if (visibility)
            {
                return;
            }

            // Hiding the column marks every data row as selected, starting after header row 0, and
            // reformats its auto-increment columns. Showing the column leaves the Select values as
            // they are.
            for (int i = 1; i < grdCustomId.Rows.Count; i++)
            {
                grdCustomId[i, "Select"] = true;
                FormatAutoIncrementStartStopStepCols(i);
            }
        }

        public void MakeCaptionsReadonly()
        {
            // This flag also changes which rows GetAutoIdentifiersSequence returns and whether
            // ReadOnlyCustomGrid enables the caption column.
            isCaptionReadOnly = true;

            var captionColIndex = grdCustomId.Cols["FieldCaption"].Index;
            // The range covers the caption cell of every data row, from row 1 to the last row.
            CellRange captionRows = grdCustomId.GetCellRange(1, captionColIndex, grdCustomId.Rows.Count - 1, captionColIndex);
            
            captionRows.Style = GridStyles.ReadOnlyLeftAlignStyle;

            grdCustomId.Cols[captionColIndex].AllowEditing = false;
        }

        public void MakeCaptionsEditable()
        {
            isCaptionReadOnly = false;

            var captionColIndex = grdCustomId.Cols["FieldCaption"].Index;
            for (int i = 1; i < grdCustomId.Rows.Count; i++)
            {

                CellRange captionRow = grdCustomId.GetCellRange(i, captionColIndex, i, captionColIndex);
                var fieldList = grdCustomId[i, grdCustomId.Cols["Field"].Index] as List<Field>;
                if (fieldList != null && fieldList.Count > 0)
                {
                    Field field = fieldList[0];
                    if (field != null)
                    {
                        var customIdField = field as CustomIdentifierField;
                        // A caption cell gets the editable style only when its row's first field
                        // is a CustomIdentifierField with IsCaptionEditable set. Rows with an
                        // empty or missing field list keep their current style.
                        captionRow.Style = (customIdField != null && customIdField.IsCaptionEditable) ? GridStyles.EditableStyle : GridStyles.ReadOnlyLeftAlignStyle;
                    }
                }
            }
            // Editing is allowed for the whole column, while the styles above mark each row's cell
            // individually.
            grdCustomId.Cols[captionColIndex].AllowEditing = true;
        }

        #region IEditFeatures Methods
        #region Edit Operations
        /// <summary>
        /// Suports copy feature.
        /// </summary>
        public void Copy()
        {
            // The guards run in this order: edit permission, a valid selection, an existing data
            // row, then not an option-field row.
            if (!AllowEdit)
            {
                return;
            }

            if (!grdCustomId.Selection.IsValid)
            {
                return;
            }

            DataRow dr = GetDataRow(grdCustomId.Row);

            if (dr == null)
            {
                return;
            }

            //ENH#13548: Temp Fix: Copy feature disable for Option Identifier (Range Selction)
            var list = (List<Field>)dr["Field"];

            if (list[0] is OptionField)
            {
                return;
            }

            // Keep the Unit value in var before copying.
            string unit = list[0].Unit;

            // The flag is set before the empty-cell check, so it stays set even when nothing is
            // copied.
            isCopyClicked = true;

            if (string.IsNullOrEmpty(grdCustomId.GetData(grdCustomId.Row, grdCustomId.Col).ToString().Trim()))
            {
                return;
            }

            // The "---" placeholder is put on the clipboard as literal text, without entering edit
            // mode.
            if (grdCustomId.GetData(grdCustomId.Row, grdCustomId.Col).ToString().Trim() != "---")
            {
                // Cells other than the caption are put into edit mode before EditOperations.Copy
                // receives the row's unit.
                if (grdCustomId.Cols[grdCustomId.Selection.c1].Name != "FieldCaption")
                {
                    grdCustomId.StartEditing();
                }

                //ENH#13548: Temp Fix: Set the Unit value to Clipboard
                //to remove the unit of hidden one.
                EditOperations.Copy(grdCustomId, unit);
            }
            else
            {
                Clipboard.SetText("---");
            }
        }

        /// <summary>
        /// Suports cut feature.
        /// </summary>
        public void Cut()
        {
            if (AllowEdit)
            {
                var cr = grdCustomId.Selection;

                //Check EditableType should be FieldValue or Caption
                if (!cr.IsValid || !(EditableType == EditableFeatureType.FieldValue || EditableType == EditableFeatureType.ApplicableFeatures))
                {
                    return;
                }
                isCopyClicked = true;
                if (grdCustomId.Cols[grdCustomId.Selection.c1].Name != "FieldCaption")
                {
                    grdCustomId.StartEditing();
                }

                // The previous oldValue is kept so it can be restored if the clipboard ends up
                // empty after the cut.
                string prevOldVal = string.Empty;

                if (oldValue != null)
                {
                    prevOldVal = oldValue.ToString();
                }

                // oldValue is replaced with the text of the selection's end cell before the
                // data-row and option-field checks below.
                oldValue = grdCustomId[grdCustomId.RowSel, grdCustomId.ColSel].ToString();

                DataRow dr = GetDataRow(grdCustomId.Row);

                if (dr == null)
                {
                    return;
                }

                //ENH#13548: Temp Fix: Cut feature disable for Option Identifier (Range Selction)
                var list = (List<Field>)dr["Field"];

                if (list[0] is OptionField)
                {
                    return;
                }

                // Keep the Unit value in var before copying.
                string unit = list[0].Unit;

                //ENH#13548: Temp Fix: Set the Unit value to Clipboard
                //to remove the unit of hidden one.
                EditOperations.Cut(grdCustomId, unit);
                if (Clipboard.GetText() == string.Empty)
                {
                    oldValue = prevOldVal;
                }

                // These flags record that a cut changed the data.
                isCutOperationPerformed = true;
                isDataEdited = true;
            }
            else
            {
                if (ShowNotAllowedMessage)
                {
                    bool showMessage;
                    // The dialog appears only when ShowNotAllowedMessage is set and
                    // EditNotAllowedMessage parses as a bool. That bool is passed to the dialog,
                    // and any other text shows nothing.
                    if (bool.TryParse(EditNotAllowedMessage, out showMessage))
                    {
                        var trialStateMessageBox = new Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(showMessage);
                        trialStateMessageBox.ShowMessage();
                    }
                }
            }
        }

        /// <summary>
        /// Suports delete feature.
        /// </summary>
        public void Delete()
        {
            // Returns when nothing is selected, when a delete already ran and the cell is now
            // empty (so a repeated delete is ignored), or when EditableType is neither
            // DeleteResult nor ApplicableFeatures.
            if (grdCustomId.RowSel == -1 || grdCustomId.ColSel == -1 ||
                (isDeleteOperationPerformed && grdCustomId[grdCustomId.RowSel, grdCustomId.ColSel].ToString() == string.Empty)
                || (!(EditableType == EditableFeatureType.DeleteResult || EditableType == EditableFeatureType.ApplicableFeatures)))
            {
                return;
            }

            if (AllowEdit)
            {
                // oldValue is updated only from a non-empty cell, so deleting an empty cell keeps
                // the earlier value.
                string prevOldVal = grdCustomId[grdCustomId.RowSel, grdCustomId.ColSel].ToString();

                if (!string.IsNullOrEmpty(prevOldVal))
                {
                    oldValue = prevOldVal;
                }

                // Empty condition checking in the EditOperations.Delete method i.e. Here Not required
                EditOperations.Delete(grdCustomId);
                isDeleteOperationPerformed = true;
                isDataEdited = true;
            }
            else
            {
                // Same message rule as in Cut: it is shown only if EditNotAllowedMessage parses as
                // a bool.
                if (ShowNotAllowedMessage)
                {
                    bool showMessage;
                    if (bool.TryParse(EditNotAllowedMessage, out showMessage))
                    {
                        var trialStateMessageBox = new Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(showMessage);
                        trialStateMessageBox.ShowMessage();
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Worked out again on every read from the current selection. FieldValue and FieldCaption
        /// give ApplicableFeatures unless the row's first field is an OptionField. Auto Increment
        /// and every other column give None.
        /// </summary>
        public EditableFeatureType EditableType
        {
            get
            {
                EditableFeatureType editableFeature = EditableFeatureType.None;

                if (grdCustomId.ColSel == grdCustomId.Cols["FieldValue"].Index
                    || grdCustomId.ColSel == grdCustomId.Cols["FieldCaption"].Index)
                {
                    if (grdCustomId.RowSel != -1)
                    {
                        DataRow dr = GetDataRow(grdCustomId.RowSel);
                        if (dr == null)
                        {
                            return editableFeature;
                        }

                        var fieldList = dr["Field"] as List<Field>;
                        // A null or empty field list leaves the result as None.
                        if (fieldList != null && fieldList.Count > 0)
                        {
                            editableFeature = (fieldList[0] is OptionField) ? EditableFeatureType.None : EditableFeatureType.ApplicableFeatures;
                        }
                    }
                    else
                    {
                        editableFeature = EditableFeatureType.None;
                    }
                }
                else if (grdCustomId.ColSel == grdCustomId.Cols["Auto Increment"].Index)
                {
                    editableFeature = EditableFeatureType.None;
                }
                else if (grdCustomId.ColSel == grdCustomId.Cols["Start"].Index
                        || grdCustomId.ColSel == grdCustomId.Cols["Stop"].Index
                        || grdCustomId.ColSel == grdCustomId.Cols["Step"].Index)
                {
                    var isRangeSelection = true;
                    if (grdCustomId.RowSel == -1)
                    {
                        return editableFeature;
                    }
                    DataRow dr = GetDataRow(grdCustomId.RowSel);
                    if (dr != null)
                    {
                        var list = (List<Field>)dr["Field"];
                        if (list != null && list.Count > 0)
                        {
                            // Each field is cast to CustomIdentifierField, so any other field type
                            // throws here. Example: a row with one field that has AutoIncrement
                            // false and caption "Lot" returns None, which blocks edit operations
                            // on its Start/Stop/Step cells.
                            if (list.Any(field => !((CustomIdentifierField)field).AutoIncrement && ((Field)(CustomIdentifierField)field).Caption != string.Empty))
                            {
                                isRangeSelection = false;
                            }
                        }
                    }
                    editableFeature = isRangeSelection ? EditableFeatureType.ApplicableFeatures : EditableFeatureType.None;
                }
                return editableFeature;
            }

        }

        /// <summary>
        /// Suports paste feature.
        /// </summary>        
        public void Paste()
        {
            // The property is computed twice here. Paste needs PasteResult or ApplicableFeatures.
            if (!(EditableType == EditableFeatureType.PasteResult || EditableType == EditableFeatureType.ApplicableFeatures))
            {
                return;
            }

            if (AllowEdit)
            {
                CellRange cr = grdCustomId.Selection;
                if (!cr.IsValid)
                {
                    return;
                }

                //Get the Value of the selected row and check whether it contains Option Identifer
                //If Yes then no need to proceed
                //We need to handle this because here while pasting we are checking the Current Value is Identifer 
                //or not and then paste it accordingly
                //But in this case if we try to paste the value in Option Identifier
                //by default the ValidatingEditBox64.cs will allow us to paste the value
                //So we need to avoid that.

                DataRow dr = GetDataRow(grdCustomId.RowSel);
                if (dr == null)
                {
                    return;
                }
                var list = (List<Field>)dr["Field"];
                // Option-field rows are refused here because the edit box would otherwise accept
                // the pasted value.
                if (list[0] is OptionField)
                {
                    return;
                }

                // The flag is set before EditOperations.Paste runs, and isDataEdited is set after
                // it returns.
                isPasteOperationPerformed = true;
                EditOperations.Paste(grdCustomId);
                isDataEdited = true;
            }
            else
            {
                if (ShowNotAllowedMessage)
                {
                    bool showMessage;
                    // Same message rule as in Cut and Delete: no dialog appears unless the message
                    // text is a bool.
                    if (bool.TryParse(EditNotAllowedMessage, out showMessage))
                    {
                        var trialStateMessageBox = new Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(showMessage);
                        trialStateMessageBox.ShowMessage();
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
