/*
 * Builds a DataTable for the custom identifier grid, with one row for each distinct field name
 * across all groups. The constructor creates the columns before it fills any rows, because every
 * other method reads and writes cells by those column names. When a field's name already has a
 * row, the field is merged into it: the field joins the row's Field list, and any caption, value
 * or auto-increment setting that differs from those already listed is appended to the cell after
 * "; ". A final pass then clears conflicting auto-increment cells, marks rows that have no
 * captioned custom identifier as blank data when that is allowed, and pads the table to six rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    internal class CigDataCreator
    {
        private readonly string none = Resources.None;

        /// <summary>
        /// Filled entirely in the constructor. The "Field" column holds the list of Field objects
        /// merged into each row, and the other columns hold display text.
        /// </summary>
        public DataTable CustomIdentifierTable { get; } = new DataTable();

        public CigDataCreator(Groups customIdentifierGroups, bool allowBlankData)
        {
            CreateColumnHeaders();
            AddData(customIdentifierGroups, allowBlankData);
        }

        private void AddData(Groups customIdentifierGroups, bool allowBlankData)
        {
            // Fields are visited group by group, then field by field. The first occurrence of a
            // name therefore fixes the row's position and the first entry in each merged cell.
            foreach (Field field in customIdentifierGroups.GroupsList.SelectMany(group => group.Fields))
            {
                AddRow(field);
            }

            foreach (DataRow row in CustomIdentifierTable.Rows)
            {
                // A non-empty auto-increment cell came from a captioned custom identifier. A "; "
                // separator means the merged fields disagreed, so values X and Y become "X; Y",
                // and the cell is emptied instead of showing both.
                if (row["Auto Increment"].ToString() != string.Empty)
                {
                    if (row["Auto Increment"].ToString().Contains(";"))
                    {
                        row["Auto Increment"] = string.Empty;
                    }
                    continue;
                }

                // Rows that reach this point have an empty auto-increment cell. They hold only
                // plain fields, or custom identifiers whose caption is empty or the None text.
                List<Field> fields = row["Field"] as List<Field>;
                bool containsCustomIdentifer = false;

                if (fields != null)
                {
                    foreach (Field field in fields)
                    {
                        if (field is CustomIdentifierField && field.Caption != string.Empty && field.Caption != none)
                        {
                            containsCustomIdentifer = true;
                            break;
                        }
                    }
                }

                // When allowBlankData is false, such rows keep an empty cell. "BlankData" is the
                // only text this pass writes that does not come from a field.
                if (!containsCustomIdentifer)
                {
                    if (allowBlankData)
                    {
                        row["Auto Increment"] = "BlankData";
                    }
                }
            }

            // Padding keeps at least six rows. With four real rows, count is 2 and rows are added
            // for i = 1 and i = 2. These rows leave FieldName and every text column empty, and
            // their single Field is built from the index string and two empty strings.
            if (CustomIdentifierTable.Rows.Count < 6)
            {
                int count = 6 - CustomIdentifierTable.Rows.Count;
                for (int i = 1; i <= count; i++)
                {
                    DataRow row = CustomIdentifierTable.NewRow();
                    Field field = new Field(i.ToString(), string.Empty, string.Empty);
                    List<Field> fields = new List<Field>() { field };
                    row["Field"] = fields;
                    CustomIdentifierTable.Rows.Add(row);
                }
            }
            // Marks every added and edited row as unchanged, so the table's change tracking
            // reports only edits made after construction.
            CustomIdentifierTable.AcceptChanges();
        }

        private void AddRow(Field @field)
        {
            DataRow foundRow = null;
            // Matching uses the exact, case-sensitive FieldName, and foundRow is set only when a
            // match is found.
            if (!ContainsField(@field, ref foundRow))
            {
                DataRow row = AddNewRow(@field);
                CustomIdentifierTable.Rows.Add(row);
            }
            else
            {
                UpdateRow(@field, foundRow);
            }
        }

        private DataRow AddNewRow(Field @field)
        {
            DataRow row = CustomIdentifierTable.NewRow();
            // Each row gets its own new list, and UpdateRow later appends to this same list
            // object.
            List<Field> fields = new List<Field> { field };
            row["Field"] = fields;

            var customIdentifierField = field as CustomIdentifierField;
            if (customIdentifierField != null)
            {
                if (customIdentifierField.Caption != string.Empty)
                {
                    row["FieldCaption"] = customIdentifierField.Caption;
                }
                // Value is read as a string here. An empty value leaves the cell unset rather than
                // writing an empty string.
                if ((string)customIdentifierField.Value != string.Empty)
                {
                    row["FieldValue"] = customIdentifierField.Value;
                }

                // The four auto-increment columns are filled only for custom identifiers with a
                // real caption. Uncaptioned or None ones leave them empty, which is what the
                // blank-data check in AddData looks for.
                if (customIdentifierField.Caption != string.Empty && customIdentifierField.Caption != none)
                {
                    row["Auto Increment"] = customIdentifierField.AutoIncrement;
                    row["Start"] = customIdentifierField.Start;
                    row["Stop"] = customIdentifierField.Stop;
                    row["Step"] = customIdentifierField.Step;
                }
                row["FieldName"] = customIdentifierField.Name;
            }
            else
            {
                // Plain fields copy caption, value and name unconditionally and never fill the
                // auto-increment columns.
                row["FieldCaption"] = field.Caption;
                row["FieldValue"] = field.Value;
                row["FieldName"] = field.Name;
            }
            return row;
        }

        private void UpdateRow(Field @field, DataRow row)
        {
            List<Field> fields = (List<Field>)row["Field"];
            // Captions are trimmed and lower-cased before being compared with every field already
            // in the row, so "Lot " and "lot" count as the same. Only a new caption is appended:
            // "Lot" followed by "Batch" gives "Lot; Batch".
            if (field.Caption != string.Empty && !fields.Any(f => f.Caption.Trim().ToLower().Equals(field.Caption.Trim().ToLower())))
            {
                UpdateField(field.Caption, "FieldCaption", row);
            }
            // Duplicates are detected by the trimmed Value text, but the text appended to the cell
            // is DisplayValue.
            if (field.Value?.ToString() != string.Empty && !fields.Any(f => f.Value?.ToString().Trim() == field.Value?.ToString().Trim()))
            {
                UpdateField(field.DisplayValue, "FieldValue", row);
            }

            var customIdentifierField = field as CustomIdentifierField;

            // Auto-increment columns are merged only for captioned custom identifiers whose start,
            // stop and step are editable. Any other field still joins the Field list below.
            if (customIdentifierField != null && customIdentifierField.Caption != string.Empty && customIdentifierField.Caption != none && customIdentifierField.IsAutoIncrementStartStopStepEditable)
            {
                if (!CellContainsAutoIncrement(customIdentifierField, fields))
                {
                    UpdateField(customIdentifierField.AutoIncrement.ToString(), "Auto Increment", row);
                }
                if (!CellContainsStart(customIdentifierField, fields))
                {
                    UpdateField(customIdentifierField.Start.ToString(), "Start", row);
                }
                if (!CellContainsStop(customIdentifierField, fields))
                {
                    UpdateField(customIdentifierField.Stop.ToString(), "Stop", row);
                }
                if (!CellContainsStep(customIdentifierField, fields))
                {
                    UpdateField(customIdentifierField.Step.ToString(), "Step", row);
                }
            }

            // The field is added only after the comparisons, so it is never compared with itself.
            // The assignment writes back the same list instance.
            fields.Add(field);
            row["Field"] = fields;
        }

        private static void UpdateField(string value, string columnName, DataRow row)
        {
            // An empty cell takes the value as it is. Otherwise values accumulate with "; "
            // separators, which AddData treats as a conflict in the auto-increment column.
            if (row[columnName].ToString() != string.Empty)
            {
                row[columnName] = row[columnName] + "; " + value;
            }
            else
            {
                row[columnName] = value;
            }
        }

        /// <summary>
        /// Returns true when any custom identifier already in the row has the same AutoIncrement,
        /// including fields captioned None. The Start, Stop and Step checks instead skip those.
        /// </summary>
        private static bool CellContainsAutoIncrement(CustomIdentifierField @field, List<Field> addedFields)
        {
            if (addedFields == null)
            {
                return false;
            }

            if (addedFields.OfType<CustomIdentifierField>().Any(addedField => addedField.AutoIncrement == @field.AutoIncrement))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fields captioned None are ignored here, so their Step never blocks a new value from
        /// being appended. The Start and Stop checks below work the same way on their own
        /// properties.
        /// </summary>
        private bool CellContainsStep(CustomIdentifierField @field, List<Field> addedFields)
        {
            if (addedFields == null)
            {
                return false;
            }

            if (addedFields.OfType<CustomIdentifierField>().Where(addedField => addedField.Caption != none).Any(addedField => addedField.Step == @field.Step))
            {
                return true;
            }
            return false;
        }

        private bool CellContainsStart(CustomIdentifierField @field, List<Field> addedFields)
        {
            if (addedFields == null)
            {
                return false;
            }

            if (addedFields.OfType<CustomIdentifierField>().Where(addedField => addedField.Caption != none).Any(addedField => addedField.Start == @field.Start))
            {
                return true;
            }
            return false;
        }

        private bool CellContainsStop(CustomIdentifierField @field, List<Field> addedFields)
        {
            if (addedFields == null)
            {
                return false;
            }

            if (addedFields.OfType<CustomIdentifierField>().Where(addedField => addedField.Caption != none).Any(addedField => addedField.Stop == @field.Stop))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans the rows in order and returns the first whose FieldName equals the field's Name.
        /// Every scanned row has a FieldName from AddNewRow, since padding rows are added only
        /// after all fields have been matched.
        /// </summary>
        private bool ContainsField(Field @field, ref DataRow row)
        {
            foreach (DataRow dataRow in CustomIdentifierTable.Rows)
            {
                if (((string)dataRow["FieldName"]).Equals(@field.Name))
                {
                    row = dataRow;
                    return true;
                }
            }
            return false;
        }

        private void CreateColumnHeaders()
        {
            // Only the "Field" column is given a type. The rest keep the default string type, so
            // flags and numbers written by AddNewRow are stored as text.
            CustomIdentifierTable.Columns.Add("Field", typeof(List<Field>));
            CustomIdentifierTable.Columns.Add("FieldCaption");
            CustomIdentifierTable.Columns.Add("FieldValue");
            CustomIdentifierTable.Columns.Add("Auto Increment");
            CustomIdentifierTable.Columns.Add("Start");
            CustomIdentifierTable.Columns.Add("Stop");
            CustomIdentifierTable.Columns.Add("Step");
            CustomIdentifierTable.Columns.Add("FieldName");
        }
    }
}
