/*
 * Handles what happens after a cell in the custom identifier grid is edited. It reads the edited
 * row's DataRow and its list of Field objects, tidies the cell text, shifts the Level values of
 * the rows below, and gathers copies of the fields into a list that is raised through FieldEdited.
 * Each copy is tagged "Start", "Stop", "Value" or "Auto Increment". Several helpers fold the row's
 * fields into "; "-separated display strings, using one Hashtable per column as a seen-set, so
 * each distinct value appears once and the first one seen wins. The AfterSelChange handler is
 * detached whenever FieldEdited is raised and reattached afterwards. The instance flags
 * isDataEdited, isAutoIncrementChange, isDeleteOperationPerformed and isPasteOperationPerformed
 * are read and reset here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common.Modules.QueryInterfaceModule;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Forms;
using Ralsanex.FastReporter.Common.UI.Forms.Common;
using Ralsanex.FastReporter.ContractLayer.DAO;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Platform.Client;
using RalsanexFastReporter;
using Ralsanex.FastReporter.ContractLayer;
using Action = Ralsanex.FastReporter.ContractLayer.Action;
using Font = System.Drawing.Font;
using Ralsanex.FastReporter.Common.Codes;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    public partial class CustomAutoIdentifierGrid : UserControl, IEditFeatures
    {
        /// <summary>
        /// When isValid[counter] is true, adds a copy of the field tagged "Stop" to fields, with
        /// its AutoDocumentationStop as the value. Separately, it appends that stop value to
        /// newValue unless the Hashtable already holds it, so the text never repeats a value.
        /// Example: stops "10", "20", "10" over three calls give "10; 20". The record is added even
        /// when the text is skipped, and the same table must be passed on every call for the
        /// de-duplication to work.
        /// </summary>
        private string UpdateStop(Hashtable customIdConfigurationList, string newValue, List<Field> fields,
            int counter, Field field)
        {
            if (isValid[counter])
            {
                fields.Add(new CustomIdentifierField(field.Name, "Stop", ((CustomIdentifierField)field).AutoDocumentationStop, ((CustomIdentifierField)field).AutoIncrement, (((CustomIdentifierField)field).AutoDocumentationStart),
                (((CustomIdentifierField)field).AutoDocumentationStop), (((CustomIdentifierField)field).Step)
                    , (((CustomIdentifierField)field).IsCaptionEditable), (((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable))
                {
                    MaximumSupportedCharacters =
                        field.MaximumSupportedCharacters
                });
            }
            if (customIdConfigurationList.ContainsKey(((CustomIdentifierField)field).AutoDocumentationStop))
            {

                return newValue;
            }
            // An empty accumulator means this is the first distinct value, so no leading separator
            // is written.
            if (newValue == string.Empty)
            {
                newValue = ((CustomIdentifierField)field).AutoDocumentationStop;
            }
            else
            {
                newValue = newValue + "; " + ((CustomIdentifierField)field).AutoDocumentationStop;
            }
            // The key is recorded only after the append; Hashtable.Add would throw on a repeated
            // key, which the ContainsKey check above rules out.
            customIdConfigurationList.Add(((CustomIdentifierField)field).AutoDocumentationStop, ((CustomIdentifierField)field).AutoDocumentationStop);
            return newValue;
        }

        /// <summary>
        /// Same as UpdateStop, but for AutoDocumentationStart. The "Start" record is added before
        /// the duplicate check, so fields can hold a record for every field even when the display
        /// text already lists that start value.
        /// </summary>
        private string UpdateStart(Hashtable customIdConfigurationList, string newValue, List<Field> fields,
            int counter, Field field)
        {
            if (isValid[counter])
            {
                fields.Add(new CustomIdentifierField(field.Name, "Start", ((CustomIdentifierField)field).AutoDocumentationStart,
                    ((CustomIdentifierField)field).AutoIncrement, (((CustomIdentifierField)field).AutoDocumentationStart),
                (((CustomIdentifierField)field).AutoDocumentationStop), (((CustomIdentifierField)field).Step)
                    , (((CustomIdentifierField)field).IsCaptionEditable), (((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable))
                {
                    MaximumSupportedCharacters =
                        field.MaximumSupportedCharacters
                });
            }
            if (customIdConfigurationList.ContainsKey(((CustomIdentifierField)field).AutoDocumentationStart))
            {
                return newValue;
            }
            if (newValue == string.Empty)
            {
                newValue = ((CustomIdentifierField)field).AutoDocumentationStart;
            }
            else
            {
                newValue = newValue + "; " + ((CustomIdentifierField)field).AutoDocumentationStart;
            }
            customIdConfigurationList.Add(((CustomIdentifierField)field).AutoDocumentationStart, ((CustomIdentifierField)field).AutoDocumentationStart);
            return newValue;
        }

        
        
        /// <summary>
        /// Refreshes the row's auto-increment data through UpdateAllAutoincrementFields, then
        /// reports every field that has a caption as an "Auto Increment" record carrying its
        /// AutoIncrement value. Fields with an empty caption are left out of the event list.
        /// </summary>
        private void UpdateAutoIncrement(DataRow sourceRow)
        {
            UpdateAllAutoincrementFields(sourceRow);
            var tempfieldList = new List<Field>();
            foreach (Field field in (List<Field>)sourceRow["Field"])
            {
                if (field.Caption != string.Empty)
                {
                    tempfieldList.Add(new CustomIdentifierField(field.Name, "Auto Increment", ((CustomIdentifierField)field).AutoIncrement,
                                                                                ((CustomIdentifierField)field).AutoIncrement, (((CustomIdentifierField)field).AutoDocumentationStart),
                            (((CustomIdentifierField)field).AutoDocumentationStop), (((CustomIdentifierField)field).Step)
                                                                                 , (((CustomIdentifierField)field).IsCaptionEditable), (((CustomIdentifierField)field).IsAutoIncrementStartStopStepEditable))
                                                                                 {MaximumSupportedCharacters = field.MaximumSupportedCharacters });


                }
            }
            // Cleared before the event is raised, so a later Level edit does not report the same
            // change again.
            isAutoIncrementChange = false;
            // The handler is detached while FieldEdited runs, so grdCustomId_AfterSelChange does
            // not run for selection changes made during the event.
            grdCustomId.AfterSelChange -= grdCustomId_AfterSelChange;
            if (FieldEdited != null)
            {
                FieldEdited(this, new UpdatedFieldsEventArgs(tempfieldList));
            }
            grdCustomId.AfterSelChange += grdCustomId_AfterSelChange;
        }

        /// <summary>
        /// Folds one field into four running "; "-joined strings for Caption, Start, Stop and Step,
        /// each de-duplicated by its own Hashtable, then writes all four to row e.Row. cr must
        /// arrive pointing at that row's Start cell, because its Data gets the start text before cr
        /// is moved. Being passed by ref, cr is left on the FieldCaption cell for the caller.
        /// Captions are compared lower-cased and trimmed.
        /// </summary>
        private void FormatEditedData(RowColEventArgs e, Hashtable customIdConfigurationListForStart, ref string newValueForStart, Hashtable customIdConfigurationListForStop, ref string newValueForStop, Hashtable customIdConfigurationListForStep, ref string newValueForStep, Hashtable customIdConfigurationListForCaption, ref string newValueForCaption, Field field, ref CellRange cr)
        {
            if (!customIdConfigurationListForCaption.ContainsKey(((CustomIdentifierField)field).Caption.ToLower().Trim()))
            {
                newValueForCaption = FormatCaption(customIdConfigurationListForCaption, newValueForCaption, field);
            }
            if (!customIdConfigurationListForStart.ContainsKey(((CustomIdentifierField)field).AutoDocumentationStart))
            {
                newValueForStart = FormatStart(customIdConfigurationListForStart, newValueForStart, field);
            }

            if (!customIdConfigurationListForStop.ContainsKey(((CustomIdentifierField)field).AutoDocumentationStop))
            {
                newValueForStop = FormatStop(customIdConfigurationListForStop, newValueForStop, field);
            }

            if (!customIdConfigurationListForStep.ContainsKey(((CustomIdentifierField)field).Step))
            {
                newValueForStep = FormatStep(customIdConfigurationListForStep, newValueForStep, field);
            }


            // The incoming range gets the start text; the lines below re-point cr to Stop, Step
            // and FieldCaption in turn.
            cr.Data = newValueForStart;
            cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Stop"].Index,
                                          e.Row, grdCustomId.Cols["Stop"].Index);
            cr.Data = newValueForStop;
            cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Step"].Index,
                                          e.Row, grdCustomId.Cols["Step"].Index);
            cr.Data = newValueForStep;
            cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["FieldCaption"].Index,
                                          e.Row, grdCustomId.Cols["FieldCaption"].Index);
            cr.Data = newValueForCaption;
        }

        /// <summary>
        /// Records Step in the seen-set and appends it to the running text. Hashtable.Add throws on
        /// a key that is already present, so callers check ContainsKey first, as FormatEditedData
        /// does. Step becomes text through ToString for the first entry and through string
        /// concatenation after that.
        /// </summary>
        private static string FormatStep(Hashtable customIdConfigurationListForStep, string newValueForStep, Field field)
        {
            customIdConfigurationListForStep.Add(((CustomIdentifierField)field).Step, ((CustomIdentifierField)field).Step);

            if (newValueForStep == string.Empty)
            {
                newValueForStep = ((CustomIdentifierField)field).Step.ToString();
            }
            else
            {
                newValueForStep = newValueForStep + "; " + ((CustomIdentifierField)field).Step;
            }
            return newValueForStep;
        }

        /// <summary>
        /// Same pattern for AutoDocumentationStop, with the same precondition: the stop value must
        /// not already be a key in the table. Example: with the text "5" so far and a stop of "9",
        /// it returns "5; 9".
        /// </summary>
        public string FormatStop(Hashtable customIdConfigurationListForStop, string newValueForStop, Field field)
        {
            customIdConfigurationListForStop.Add(((CustomIdentifierField)field).AutoDocumentationStop, ((CustomIdentifierField)field).AutoDocumentationStop);

            if (newValueForStop == string.Empty)
            {
                newValueForStop = ((CustomIdentifierField)field).AutoDocumentationStop;
            }
            else
            {
                newValueForStop = newValueForStop + "; " + ((CustomIdentifierField)field).AutoDocumentationStop;
            }
            return newValueForStop;
        }

        /// <summary>
        /// Same pattern for AutoDocumentationStart. The first distinct value becomes the whole
        /// string, and later ones follow a "; " separator.
        /// </summary>
        private static string FormatStart(Hashtable customIdConfigurationListForStart, string newValueForStart, Field field)
        {
            customIdConfigurationListForStart.Add(((CustomIdentifierField)field).AutoDocumentationStart,
                ((CustomIdentifierField)field).AutoDocumentationStart);

            if (newValueForStart == string.Empty)
            {
                newValueForStart = ((CustomIdentifierField)field).AutoDocumentationStart;
            }
            else
            {
                newValueForStart = newValueForStart + "; " + ((CustomIdentifierField)field).AutoDocumentationStart;
            }
            return newValueForStart;
        }

        /// <summary>
        /// The key is the lower-cased, trimmed caption, while the shown text keeps the trimmed
        /// original casing, so the first spelling seen is the one displayed. Example: "Width " then
        /// "width" yields "Width". The second adds nothing, because FormatEditedData already finds
        /// "width" in the table.
        /// </summary>
        private static string FormatCaption(Hashtable customIdConfigurationListForCaption, string newValueForCaption, Field field)
        {
            customIdConfigurationListForCaption.Add(((CustomIdentifierField)field).Caption.ToLower().Trim(),
                ((CustomIdentifierField)field).Caption.ToLower().Trim());

            if (newValueForCaption == string.Empty)
            {
                newValueForCaption = ((CustomIdentifierField)field).Caption.Trim();
            }
            else
            {
                newValueForCaption = newValueForCaption + "; " +
                                     ((CustomIdentifierField)field).Caption.Trim();
            }
            return newValueForCaption;
        }

        /// <summary>
        /// Writes oldValue back into the source row's FieldValue or FieldCaption column, depending
        /// on the edited column; other columns are left alone. Nothing is restored when the row's
        /// first field is an OptionField, when isDataEdited is set, or when no old value is held.
        /// The first-field check reads index 0, so the row's field list is expected to be
        /// non-empty.
        /// </summary>
        private void RestoreOldValueForCaptionAndValueColumn(RowColEventArgs e, DataRow sourceRow)
        {
            if (((List<Field>)sourceRow["Field"])[0] is OptionField || isDataEdited || oldValue == null) return;

            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "FieldValue":
                    sourceRow["FieldValue"] = oldValue.ToString();
                    break;

                case "FieldCaption":
                    sourceRow["FieldCaption"] = oldValue.ToString();
                    break;

            }
        }

        /// <summary>
        /// When containOtherNone is false, the FieldValue cell is emptied and every column from
        /// Auto Increment to Step is made read-only. Otherwise only Start to Step become read-only,
        /// and the Auto Increment cell keeps its check state. The Start-to-Step range covers every
        /// column between those two in grid order.
        /// </summary>
        private void ApplyStyleAfterDataEdit(RowColEventArgs e, bool containOtherNone)
        {
            if (!containOtherNone)
            {
                CellRange cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["FieldValue"].Index, e.Row, grdCustomId.Cols["FieldValue"].Index);
                // ClearFlags.All removes the cell's content and style before the read-only style
                // is applied.
                cr.Clear(ClearFlags.All);
                cr.Style = GridStyles.ReadOnlyStyle;
                CellRange cell1 = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Auto Increment"].Index, e.Row, grdCustomId.Cols["Auto Increment"].Index);
                cell1.Style = GridStyles.BoolReadOnlyStyle;
                CellRange cell2 = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Start"].Index, e.Row, grdCustomId.Cols["Step"].Index);
                cell2.Style = GridStyles.NumberReadOnlyStyle;

            }
            else
            {
                CellRange cellRange = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Start"].Index, e.Row, grdCustomId.Cols["Step"].Index);
                cellRange.Style = GridStyles.NumberReadOnlyStyle;
                grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Auto Increment"].Index, e.Row, grdCustomId.Cols["Auto Increment"].Index);
                // A cell with no check box (CheckEnum.None) is given Unchecked so it still shows a
                // box; any other state is written back unchanged.
                CheckEnum autoIncrement = grdCustomId.GetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index);
                grdCustomId.SetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index, (autoIncrement != CheckEnum.None ? autoIncrement : CheckEnum.Unchecked));
            }
        }

        /// <summary>
        /// Raises FieldEdited with the collected records while grdCustomId_AfterSelChange is
        /// detached. It then reselects the edited cell for option-field rows and for the last grid
        /// row. The handler is reattached only at the end, so these Select calls do not run it.
        /// </summary>
        private void CallFieldEditedEvent(RowColEventArgs e, DataRow sourceRow, List<Field> fields)
        {
            grdCustomId.AfterSelChange -= grdCustomId_AfterSelChange;
            if (FieldEdited != null)
            {
                FieldEdited(this, new UpdatedFieldsEventArgs(fields));
            }
            List<Field> tempFieldList = (List<Field>)sourceRow["Field"];
            if (tempFieldList.Count > 0 && tempFieldList[0] is OptionField)
            {
                grdCustomId.Select(e.Row, e.Col);
            }
            if (e.Row == grdCustomId.Rows.Count - 1)
            {
                grdCustomId.Select(e.Row, e.Col);
            }
            grdCustomId.AfterSelChange += grdCustomId_AfterSelChange;
        }


        /// <summary>
        /// Rebuilds the edited cell's text from the row's captions: non-empty captions are joined
        /// with "; " and repeats are dropped. Unlike FormatCaption, the comparison here is exact,
        /// with no trimming or lower-casing, so "A" and "a" both appear. Example: captions "A", "",
        /// "B", "A" give "A; B".
        /// </summary>
        private void FormatCaptionData(RowColEventArgs e, DataRow sourceRow)
        {
            string gridText = string.Empty;
            var fieldCaptionList = new Hashtable();
            foreach (Field field in (List<Field>)sourceRow["Field"])
            {
                if (field.Caption != string.Empty && !fieldCaptionList.ContainsKey(field.Caption))
                {
                    gridText = gridText == string.Empty ? field.Caption : (gridText + "; " + field.Caption);
                    fieldCaptionList.Add(field.Caption, field.Caption);
                }
            }
            grdCustomId.SetData(e.Row, e.Col, gridText);
        }

        /// <summary>
        /// Reads the Auto Increment check state before clearing the cell, because ClearFlags.All
        /// wipes it, then writes the state back. Start to Step become editable only when the box is
        /// checked; any other state gets UnCheckedStyle. A cell that had no box is set to
        /// Unchecked, so a box is always shown afterwards.
        /// </summary>
        private void ChangeStartStopAndStepStyle(RowColEventArgs e)
        {
            CellRange cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Auto Increment"].Index, e.Row, grdCustomId.Cols["Auto Increment"].Index);
            var isChecked = grdCustomId.GetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index);

            cr.Clear(ClearFlags.All);
            if (isChecked != CheckEnum.None)
            {
                grdCustomId.SetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index, isChecked);
                cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Start"].Index, e.Row, grdCustomId.Cols["Step"].Index);
                cr.Style = (isChecked == CheckEnum.Checked) ? GridStyles.NumberEditableStyle : GridStyles.UnCheckedStyle;
            }
            else
            {
                grdCustomId.SetCellCheck(e.Row, grdCustomId.Cols["Auto Increment"].Index, CheckEnum.Unchecked);
                cr = grdCustomId.GetCellRange(e.Row, grdCustomId.Cols["Start"].Index, e.Row, grdCustomId.Cols["Step"].Index);
                cr.Style = GridStyles.UnCheckedStyle;
            }
        }


        /// <summary>
        /// A FieldValue edit refreshes the row through UpdateAllFields and is always reported. For
        /// a FieldCaption edit, the result of UpdateAllFieldsCaption decides whether it is
        /// reported; other columns keep the valueUpdated passed in. The Hashtables and strings are
        /// created once and shared by every field in the loop, so de-duplication spans the whole
        /// row. FieldEdited is raised only when valueUpdated ends up true, although fields is
        /// filled either way.
        /// </summary>
        private void UpdateFieldData(RowColEventArgs e, bool valueUpdated, DataRow sourceRow, string gridData, List<Field> tempFieldList)
        {
            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "FieldValue":
                    UpdateAllFields(sourceRow);
                    valueUpdated = true;
                    break;

                case "FieldCaption":
                    valueUpdated = UpdateAllFieldsCaption(sourceRow);
                    break;
            }
            List<Field> fields = new List<Field>();
            var customIdConfigurationListForCaption = new Hashtable();
            string newValueForCaption = string.Empty;
            var customIdConfigurationListForStart = new Hashtable();
            string newValueForStart = string.Empty;
            var customIdConfigurationListForStop = new Hashtable();
            string newValueForStop = string.Empty;
            var customIdConfigurationListForStep = new Hashtable();
            string newValueForStep = string.Empty;

            foreach (Field field in (List<Field>)sourceRow["Field"])
            {
                FillEditedFields(e, valueUpdated, sourceRow, gridData, tempFieldList, fields, customIdConfigurationListForStart, ref newValueForStart, customIdConfigurationListForStop, ref newValueForStop, customIdConfigurationListForStep, ref newValueForStep, customIdConfigurationListForCaption, ref newValueForCaption, field);
            }

            if (valueUpdated)
            {
                CallFieldEditedEvent(e, sourceRow, fields);
            }
        }

        /// <summary>
        /// Trims the Level text and writes it back, shifts the Level of the following rows, then
        /// refreshes the row's Start, Stop and Step data through UpdateAllStartStopStepFields with
        /// the edited column's name. An auto-increment change is reported only when FieldEdited has
        /// a subscriber and isAutoIncrementChange is set.
        /// </summary>
        private void EditLevelColumn(RowColEventArgs e)
        {
            if (!AllowEdit) return;
            DataRow sourceRow = GetDataRow(e.Row);
            if (sourceRow == null) return;


            string gridData = grdCustomId.GetDataDisplay(e.Row, e.Col);

            // Null or empty text is passed on unchanged; only non-empty text is trimmed and stored
            // back.
            if (!string.IsNullOrEmpty(gridData))
            {
                gridData = gridData.Trim();
                grdCustomId.SetData(e.Row, e.Col, gridData);
            }

            RefreshRowsBelow(e, gridData);

            UpdateAllStartStopStepFields(sourceRow, grdCustomId.Cols[e.Col].Name);

            if (FieldEdited != null && isAutoIncrementChange)
            {
                UpdateAutoIncrement(sourceRow);
            }
        }

        /// <summary>
        /// Runs only when the new level differs from oldLevelValue and parses as an integer;
        /// oldLevelValue must also hold integer text, since int.Parse is used on it. Each later row
        /// that has a Level is shifted by the difference until a row whose original Level is
        /// exactly one more than the new value. That row and the rows after it are left as they
        /// are. SetDefaultLevel is called for every row visited before the stop, including rows
        /// with an empty Level.
        /// </summary>
        private void RefreshRowsBelow(RowColEventArgs e, string gridData)
        {
            int temp;
            if (gridData != oldLevelValue && int.TryParse(gridData, out temp))
            {
                int levelsDiff = temp - int.Parse(oldLevelValue);

                var cnt = e.Row + 1;

                for (int currentLevel = cnt; currentLevel < grdCustomId.Rows.Count; currentLevel++)
                {
                    var level = grdCustomId.GetDataDisplay(currentLevel, grdCustomId.Cols["Level"].Index);
                    if (level != string.Empty)
                    {
                        // Example: a level changed from 2 to 4 gives levelsDiff 2. A next row at 3
                        // becomes 5, and a following row at 5 ends the loop because 5 - 4 = 1.
                        if ((double.Parse(level) - double.Parse(gridData)) == 1)
                            break;


                        grdCustomId.Rows[currentLevel]["Level"] = double.Parse(level) + levelsDiff;
                    }

                    SetDefaultLevel(currentLevel);
                }
            }
        }

        /// <summary>
        /// Trims and stores the edited text and turns semicolon-separated entries into a sequence
        /// for the row. It then either reports the edit or restores the old value. isDataEdited is
        /// also set when the row's first field is a CustomIdentifierField.
        /// </summary>
        private void EditValueAndIdentifierColumn(RowColEventArgs e, bool valueUpdated)
        {
            if (!AllowEdit) return;
            DataRow sourceRow = GetDataRow(e.Row);
            if (sourceRow == null) return;


            var gridData = grdCustomId.GetDataDisplay(e.Row, e.Col);

            if (!string.IsNullOrEmpty(gridData))
            {
                gridData = gridData.Trim();
                grdCustomId.SetData(e.Row, e.Col, gridData);
                //handling same seq for multiple measurement
                if (gridData.Contains(";"))
                {
                    // Empty pieces are dropped and the rest are rejoined with " ;" without
                    // trimming. Example: "A;;B" gives "A ;B", and "A; B" gives "A ; B". Text made
                    // only of semicolons leaves nothing, so SetSequenceDataToGridRow is not
                    // called.
                    var multipleMeasurments = gridData.Split(";".ToCharArray());
                    if (multipleMeasurments.Length > 0)
                    {
                        string sameIDForDiffMeasurments = string.Empty;
                        foreach (var measurement in multipleMeasurments)
                        {
                            if (!string.IsNullOrEmpty(measurement))
                            {
                                if (string.IsNullOrEmpty(sameIDForDiffMeasurments))
                                {
                                    sameIDForDiffMeasurments = measurement;
                                }
                                else
                                {
                                    sameIDForDiffMeasurments = sameIDForDiffMeasurments + " ;" + measurement;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(sameIDForDiffMeasurments))
                        {
                            SetSequenceDataToGridRow(e.Row, sameIDForDiffMeasurments);
                        }
                    }
                }

            }

            var tempFieldList = sourceRow["Field"] as List<Field>;
            if (tempFieldList != null && (tempFieldList.Count > 0) && (tempFieldList[0] is CustomIdentifierField))
            {
                isDataEdited = true;
            }

            // With no FieldEdited subscriber or no accepted edit, rows with several measurements
            // selected get their old caption or value put back.
            if (FieldEdited != null && isDataEdited)
            {
                UpdateFieldData(e, valueUpdated, sourceRow, gridData, tempFieldList);
            }
            else if (isMultipleMeasurementsSelected)
            {
                RestoreOldValueForCaptionAndValueColumn(e, sourceRow);
            }
            // Reset on every path, so flags from this edit do not carry into the next one.
            isDataEdited = false;
            isDeleteOperationPerformed = false;
            isPasteOperationPerformed = false;
        }

        /// <summary>
        /// Adds records for one field according to the edited column. Fields with an empty caption
        /// are skipped, and edits in other columns add nothing. The ref strings and Hashtables are
        /// passed through so the caption path keeps accumulating across the row.
        /// </summary>
        private void FillEditedFields(RowColEventArgs e, bool valueUpdated, DataRow sourceRow, string gridData, List<Field> tempFieldList, List<Field> fields, Hashtable customIdConfigurationListForStart, ref string newValueForStart, Hashtable customIdConfigurationListForStop, ref string newValueForStop, Hashtable customIdConfigurationListForStep, ref string newValueForStep, Hashtable customIdConfigurationListForCaption, ref string newValueForCaption, Field field)
        {
            if (field.Caption == string.Empty) return;
            
            switch (grdCustomId.Cols[e.Col].Name)
            {
                case "FieldValue":
                    FilEditedFieldsOnValueChange(fields, field);
                    break;

                case "FieldCaption":
                    FilEditedFieldsOnCaptionChange(e, valueUpdated, sourceRow, gridData, tempFieldList, fields, customIdConfigurationListForStart, ref newValueForStart, customIdConfigurationListForStop, ref newValueForStop, customIdConfigurationListForStep, ref newValueForStep, customIdConfigurationListForCaption, ref newValueForCaption, field);
                    break;

            }
        }

        /// <summary>
        /// A CustomIdentifierField is reported as a new copy tagged "Value", carrying its Value and
        /// its auto-increment settings. Any other field type is added as the same object, not a
        /// copy.
        /// </summary>
        private static void FilEditedFieldsOnValueChange(List<Field> fields, Field field)
        {
            if (field is CustomIdentifierField)
            {
                var temp = field as CustomIdentifierField;
                fields.Add(new CustomIdentifierField(temp.Name, "Value", temp.Value, temp.AutoIncrement,
                                                             temp.AutoDocumentationStart, temp.AutoDocumentationStop,
                                                             temp.Step, temp.IsCaptionEditable, temp.IsAutoIncrementStartStopStepEditable)
                { MaximumSupportedCharacters = field.MaximumSupportedCharacters });
            }
            else
            {
                fields.Add(field);
            }
        }

        /// <summary>
        /// Returns true as soon as a field has a non-empty caption that is neither the localized
        /// Resources.None text nor "none", compared lower-cased. Otherwise it returns
        /// containOtherNone unchanged. tempFieldList only gates the scan by being non-null and
        /// non-empty; the captions are read from sourceRow["Field"].
        /// </summary>
        private static bool CheckContainCaptionOtherThanNone(DataRow sourceRow, List<Field> tempFieldList, bool containOtherNone)
        {
            if (tempFieldList != null && tempFieldList.Count > 0)
            {
                foreach (Field field in (List<Field>)sourceRow["Field"])
                {
                    if (!(field.Caption == string.Empty)
                        && !field.Caption.ToLower().Equals(Resources.None.ToLower())
                        && !field.Caption.ToLower().Equals("None".ToLower()))
                    {
                        return true;
                    }
                }
            }
            return containOtherNone;
        }
    }
}
