/*
 * Builds a DataTable for a custom identifier grid in which the fields of every group are collapsed
 * into one row per distinct field name. The constructor defines twelve columns and then walks each
 * group's fields. The first field with a given name creates a row. Each later field with that name
 * is merged into it: its caption, value, start, stop and step are appended as "; "-separated text
 * when not already present, and the field itself joins the row's List<Field> cell. A second pass
 * settles empty Auto Increment cells, the table is padded to at least five rows, and AcceptChanges
 * marks every row unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    /// <summary>
    /// Consolididates custom identifiers data for display in the Custom Identifier Grid (AutoDoc profile)
    /// </summary>
    internal class AutoDocIgDataCreator
    {
        /// <summary>
        /// Filled completely by the constructor. Readers get the merged rows plus any padding rows,
        /// all in the Unchanged state.
        /// </summary>
        public DataTable CustomIdentifierTable { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoDocIgDataCreator"/> class.
        /// </summary>
        /// <param name="customIdentifierGroups">The custom identifier groups.</param>
        /// <param name="allowBlankData">if set to <c>true</c> [allow blank data].</param>
        public AutoDocIgDataCreator(Groups customIdentifierGroups, bool allowBlankData)
        {
            // The order matters: the columns must exist before AddData writes cells by column
            // name.
            this.CustomIdentifierTable = new DataTable();
            CreateColumnHeaders();
            AddData(customIdentifierGroups, allowBlankData);
        }

        #region Create DataTable

        /// <summary>
        /// Adds the data.
        /// </summary>
        /// <param name="customIdentifierGroups">The custom identifier groups.</param>
        /// <param name="allowBlankData">if set to <c>true</c> [allow blank data].</param>
        private void AddData(Groups customIdentifierGroups, bool allowBlankData)
        {
            int sequence = 1;

            // Fields reach AddRow in group order and then field order. That order decides which
            // field creates a row and the order of the "; "-joined text in merged cells.
            foreach (Group group in customIdentifierGroups.GroupsList)
            {
                 foreach (Field field in group.Fields)
                        {
                            AddRow(field);
                            sequence++;
                        }
            }

            // update auto increment to false where we have multiple custom identifier
            foreach (DataRow dataRow in CustomIdentifierTable.Rows)
            {
                // An Auto Increment cell reads as empty only while it holds DBNull. That happens
                // when the row was created from a custom identifier field with an empty caption
                // and no later merge filled the cell.
                if ((dataRow["Auto Increment"].ToString() != string.Empty))
                {
                    if ((dataRow["Auto Increment"].ToString().Contains(";")))
                    {
                        dataRow["Auto Increment"] = false;
                    }
                }
                else
                {
                    // Looks for any custom identifier field in the row with a real caption,
                    // meaning one that is not empty, not the localized None resource and not the
                    // literal "None".
                    List<Field> listField = (dataRow["Field"] as List<Field>);
                    bool hasCaptionedCustomField = false;
                    if (listField != null)
                    {
                        foreach (Field field in listField)
                        {
                            if ((field as CustomIdentifierField) != null && (!field.Caption.Equals(string.Empty) && !field.Caption.Equals(Resources.None) && !field.Caption.Equals("None")))
                            {
                                hasCaptionedCustomField = true;
                                break;
                            }
                        }
                    }
                    // For example, a row built from a single custom field with an empty caption
                    // gets false when allowBlankData is true, and keeps DBNull when it is false.
                    if (!hasCaptionedCustomField && allowBlankData)
                    {
                        dataRow["Auto Increment"] = false;
                    }
                }
            }

            // Pad the grid to at least five rows
            if (CustomIdentifierTable.Rows.Count < 5)
            {
                // Example: with two merged rows, three blank rows are added, their dummy fields
                // built from the loop index 1, 2 and 3 and two empty strings. Their FieldName,
                // FieldCaption and FieldValue cells stay DBNull.
                int blankRowsCount = 5 - CustomIdentifierTable.Rows.Count;

                for (int i = 1; i <= blankRowsCount; i++)
                {
                    DataRow row = CustomIdentifierTable.NewRow();
                    Field dummyField = new Field(i.ToString(), string.Empty, string.Empty);

                    List<Field> fields = new List<Field>();
                    fields.Add(dummyField);

                    row["Field"] = fields;
                    row["Select"] = false;

                    row["Auto Increment"] = false;

                    CustomIdentifierTable.Rows.Add(row);
                }
            }
            // Marks every row Unchanged, so later RowState or GetChanges calls report only edits
            // made after construction.
            CustomIdentifierTable.AcceptChanges();
        }

        /// <summary>
        /// Adds the row.
        /// </summary>
        /// <param name="field">The field.</param>
        private void AddRow(Field field)
        {
            DataRow row = null;

            //If row already added
            if (ContainsField(field, ref row))
            {
                UpdateRow(field, row);
            }
            //If not, added row
            else
            {
                // AddNewRow only builds the row; it joins the table here, which lets later fields
                // with the same name find it.
                DataRow new_row = AddNewRow(field);
                CustomIdentifierTable.Rows.Add(new_row);
            }
        }

        /// <summary>
        /// Adds the new row.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns></returns>
        private DataRow AddNewRow(Field field)
        {
            // Every row keeps a List<Field> of all fields merged into it, starting with this one.
            DataRow row = CustomIdentifierTable.NewRow();

            List<Field> fields = new List<Field>();
            fields.Add(field);

            row["Field"] = fields;
            var customIdentifier = field as CustomIdentifierField;
            if (customIdentifier != null)
            {
                // Only custom identifier fields are preselected; rows from plain fields leave
                // Select as DBNull.
                row["Select"] = true;
                // With an empty caption, FieldCaption, Auto Increment, Level, Start, Stop and Step
                // all stay DBNull. The post-pass in AddData may then set Auto Increment.
                if (field.Caption != string.Empty)
                {
                    row["FieldCaption"] = field.Caption;
                    // Both the localized None text and the literal "None" count as "no
                    // identifier", so auto increment is forced off for them.
                    if (field.Caption.Equals(Resources.None) || field.Caption.Equals("None"))
                    {
                        row["Auto Increment"] = false;
                    }
                    else
                    {
                        row["Auto Increment"] = customIdentifier.AutoIncrement;
                    }

                    row["Level"] = customIdentifier.AutoIncrementLevel;
                    row["Start"] = customIdentifier.AutoDocumentationStart;
                    row["Stop"] = customIdentifier.AutoDocumentationStop;
                    row["Step"] = customIdentifier.Step;
                }

                // A value whose string form is empty leaves FieldValue as DBNull.
                if (field.Value?.ToString() != string.Empty)
                {
                    row["FieldValue"] = field.Value;
                }
                row["FieldName"] = customIdentifier.Name;
            }
            else
            {
                // Plain fields copy caption, value and name as they are, and never auto increment.
                row["FieldCaption"] = field.Caption;
                row["Auto Increment"] = false;
                row["FieldValue"] = field.Value;
                row["FieldName"] = field.Name;
            }

            return row;
        }

        /// <summary>
        /// Updates the row.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="row">The row.</param>
        private static void UpdateRow(Field field, DataRow row)
        {
            // Merges a further same-named field into an existing row. Each Contains check compares
            // against the fields already in the row's list, before this field is appended at the
            // end.
            CustomIdentifierField customIdentifierField = field as CustomIdentifierField;

            if (customIdentifierField != null)
            {
                if (customIdentifierField.Caption != string.Empty)
                {
                    // Caption comparison is trimmed and case-insensitive, so "Lot" and " lot"
                    // count as the same caption.
                    if (!CellContainsCaption(field, row))
                    {
                        if (row["FieldCaption"].ToString() != string.Empty)
                        {
                            // Example: an existing "Lot" plus a new caption "Batch" gives "Lot;
                            // Batch".
                            row["FieldCaption"] = row["FieldCaption"]?.ToString() + ("; " + customIdentifierField.Caption);
                        }
                        else
                        {
                            row["FieldCaption"] = customIdentifierField.Caption;
                        }
                    }
                }

                if (customIdentifierField.Value.ToString() != string.Empty)
                {
                    // The duplicate check compares DisplayValue strings, but the text appended
                    // below is Value.
                    if (!CellContainsValue(field, row))
                    {
                        if (row["FieldValue"].ToString() != string.Empty)
                        {
                            row["FieldValue"] = row["FieldValue"]?.ToString() + ("; " + customIdentifierField.Value)?.ToString();
                        }
                        else
                        {
                            row["FieldValue"] = customIdentifierField.Value;
                        }
                    }
                }

                // The new field's caption must be non-empty and differ from Resources.None for it
                // to affect Auto Increment.
                if (customIdentifierField.Caption != string.Empty && customIdentifierField.Caption != Resources.None)
                {
                    if (row["Auto Increment"].ToString() == string.Empty)
                    {
                        row["Auto Increment"] = customIdentifierField.AutoIncrement;
                    }
                    else if (!CellContainsAutoIncrement(customIdentifierField, row))
                    {

                        // The cell is overwritten when no earlier custom field shares this
                        // setting. Example: first field True gives True; a second field False
                        // finds no False, so the cell becomes False; a third field True finds the
                        // first field's True and leaves False in place.
                        row["Auto Increment"] = customIdentifierField.AutoIncrement;
                    }
                }

                // Start is appended when no earlier custom field with a non-None caption has an
                // equal start. Example: "1" plus a field starting at 10 gives "1; 10".
                if (!CellContainsStart(customIdentifierField, row) && customIdentifierField.Caption != string.Empty && customIdentifierField.Caption != Resources.None)
                {
                    if (row["Start"].ToString() != string.Empty)
                    {
                        row["Start"] = row["Start"]?.ToString() + ("; " + customIdentifierField.AutoDocumentationStart);
                    }
                    else
                    {
                        row["Start"] = customIdentifierField.AutoDocumentationStart;
                    }
                }

                // Stop follows the same append rule as Start.
                if (!CellContainsStop(customIdentifierField, row) && customIdentifierField.Caption != string.Empty && customIdentifierField.Caption != Resources.None)
                {
                    if (row["Stop"].ToString() != string.Empty)
                    {
                        row["Stop"] = row["Stop"]?.ToString() + ("; " + customIdentifierField.AutoDocumentationStop);
                    }
                    else
                    {
                        row["Stop"] = customIdentifierField.AutoDocumentationStop;
                    }
                }
                if (!CellContainsStep(customIdentifierField, row) && customIdentifierField.Caption != string.Empty && customIdentifierField.Caption != Resources.None)
                {
                    if (row["Step"].ToString() != string.Empty)
                    {
                        // Step is converted to text so it can be joined with the existing ";
                        // "-separated steps.
                        row["Step"] = row["Step"]?.ToString() + ("; " + customIdentifierField.Step.ToString()).ToString();
                    }
                    else
                    {
                        row["Step"] = customIdentifierField.Step;
                    }
                }
            }
            else
            {
                // Plain fields merge their caption the same way but have no auto-documentation
                // settings.
                if (field.Caption != string.Empty && !CellContainsCaption(field, row))
                {
                    if (row["FieldCaption"].ToString() != string.Empty)
                    {
                        row["FieldCaption"] = row["FieldCaption"]?.ToString() + ("; " + field.Caption);
                    }
                    else
                    {
                        row["FieldCaption"] = field.Caption;
                    }
                }

                if (field.Value.ToString() != string.Empty)
                {
                    // Values from plain fields are merged as a set union of the "; "-separated
                    // parts, rather than by plain appending.
                    row["FieldValue"] = GetMergedValue(field, row["FieldValue"]);
                }
            }

            // Appending last is what keeps the Contains checks above meaningful. If the field were
            // added first, every check would find the field itself and block every merge.
            List<Field> fields = (List<Field>)row["Field"];
            fields.Add(field);

            row["Field"] = fields;
        }
        #endregion

        #region Cell Values
        /// <summary>
        /// Determines whether [contains auto increment] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private static bool CellContainsAutoIncrement(CustomIdentifierField field, DataRow dataRow)
        {
            // A null or empty caption reports "not present", so the caller's overwrite branch
            // would run.
            if (string.IsNullOrEmpty(field.Caption))
            {
                return false;
            }

            // Guards against a cell that does not hold a field list, such as DBNull.
            if (!(dataRow["Field"] is List<Field>))
            {
                return false;
            }

            List<Field> list = dataRow["Field"] as List<Field>;
            if (list == null)
            {
                return false;
            }

            foreach (Field field1 in list)
            {
                CustomIdentifierField customIdentifierField = field1 as CustomIdentifierField;
                // Only custom identifier fields are compared; plain fields in the list are
                // ignored.
                if (customIdentifierField != null && customIdentifierField.AutoIncrement == field.AutoIncrement)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether [contains step] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private static bool CellContainsStep(CustomIdentifierField field, DataRow dataRow)
        {
            // Only a null caption is rejected here; an empty caption still goes on to the
            // comparison.
            if (field.Caption == null)
            {
                return false;
            }

            if (!(dataRow["Field"] is List<Field>))
            {
                return false;
            }

            List<Field> list = dataRow["Field"] as List<Field>;
            if (list == null)
            {
                return false;
            }

            foreach (Field field1 in list)
            {
                CustomIdentifierField customIdentifierField = field1 as CustomIdentifierField;
                // Fields captioned with the None resource are skipped, so their step never counts
                // as already present.
                if (customIdentifierField != null && customIdentifierField.Caption != Resources.None && customIdentifierField.Step == field.Step)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [contains start] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private static bool CellContainsStart(CustomIdentifierField field, DataRow dataRow)
        {
            if (field.Caption == null)
            {
                return false;
            }

            if (!(dataRow["Field"] is List<Field>))
            {
                return false;
            }

            List<Field> list = dataRow["Field"] as List<Field>;
            if (list == null)
            {
                return false;
            }


            foreach (Field field1 in list)
            {
                CustomIdentifierField customIdentifierField = field1 as CustomIdentifierField;
                // Start values are compared with ==, and entries with a null start or a None
                // caption are skipped.
                if (customIdentifierField != null 
                    && customIdentifierField.AutoDocumentationStart != null
                    &&customIdentifierField.Caption != Resources.None 
                    && customIdentifierField.AutoDocumentationStart == field.AutoDocumentationStart)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [contains stop] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private static bool CellContainsStop(CustomIdentifierField field, DataRow dataRow)
        {
            if (field.Caption == null)
            {
                return false;
            }

            if (!(dataRow["Field"] is List<Field>))
            {
                return false;
            }

            List<Field> list = dataRow["Field"] as List<Field>;
            if (list == null)
            {
                return false;
            }


            foreach (Field field1 in list)
            {
                CustomIdentifierField customIdentifierField = field1 as CustomIdentifierField;
                // Uses the same filters as the Start check: a custom field, a non-null stop and a
                // caption other than None.
                if (customIdentifierField != null )
                {
                    if (customIdentifierField.AutoDocumentationStop != null)
                    {
                        if (customIdentifierField.Caption != Resources.None)
                        {

                            if (customIdentifierField.AutoDocumentationStop == field.AutoDocumentationStop)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [contains caption] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private static bool CellContainsCaption(Field field, DataRow dataRow)
        {
            if (field.Caption == null)
            {
                return false;
            }

            if (!(dataRow["Field"] is List<Field>))
            {
                return false;
            }
            List<Field> fields = dataRow["Field"] as List<Field>;

            if (fields == null)
            {
                return false;
            }

            foreach (Field field1 in fields)
            {
                // The trimmed, lower-cased comparison makes caption matching ignore case and
                // surrounding spaces, for plain and custom fields alike.
                if (field1.Caption != null && field1.Caption.Trim().ToLower().Equals(field.Caption.Trim().ToLower()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [contains value] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private static bool CellContainsValue(Field field, DataRow dataRow)
        {
            // A field without a display value is never reported as present, so its value is
            // appended.
            if (field.DisplayValue == null)
            {
                return false;
            }

            if (!(dataRow["Field"] is List<Field>))
            {
                return false;
            }
            List<Field> fields = dataRow["Field"] as List<Field>;


            if (fields == null)
            {
                return false;
            }


            foreach (Field field1 in fields)
            {
                // Unlike captions, values are compared case-sensitively after trimming.
                if (field1.DisplayValue != null && field1.DisplayValue.Trim() == field.DisplayValue.Trim())
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Gets the merged value.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private static string GetMergedValue(Field field, object dataRow)
        {
            // The dataRow parameter receives the FieldValue cell content, not a DataRow.
            string mergedValue = string.Empty;

            if (dataRow != null)
            {
                // A DBNull cell is not null, but its text is empty, so it contributes no parts and
                // the result is just the field's own parts.
                IEnumerable<string> tempValues = dataRow.ToString().Split(new[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim());
                if (field.DisplayValue != null)
                {
                    IEnumerable<string> displaySplit = field.DisplayValue.Split(new[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim());
                    // Union keeps the first occurrence in order and drops exact duplicates.
                    // Example: cell "A; B" with DisplayValue "B;C" gives "A; B; C".
                    foreach (string tempString in tempValues.Union(displaySplit))
                    {
                        if (mergedValue == string.Empty)
                        {
                            mergedValue = tempString;
                        }
                        else
                        {
                            mergedValue = mergedValue + ("; " + tempString);
                        }
                    }
                }
                else
                {
                    // Without a display value, the existing cell text is kept unchanged.
                    mergedValue = dataRow.ToString();
                }
            }
            else if (field.DisplayValue != null)
            {
                // Only a C# null cell reaches this branch; the field's display value then becomes
                // the whole result.
                mergedValue = field.DisplayValue;
            }
            return mergedValue;
        }

        /// <summary>
        /// Determines whether [contains field] [the specified field].
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        private bool ContainsField(Field field, ref DataRow row)
        {
            // Linear scan that returns the first row whose FieldName equals the field's name; row
            // is set only on a match.
            foreach (DataRow tempRow in CustomIdentifierTable.Rows)
            {
                // During AddData every row here came from AddRow, which always sets FieldName.
                // Padding rows, whose FieldName is DBNull, are added after all lookups.
                if (((string)tempRow["FieldName"]).Equals(field.Name))
                {
                    row = tempRow;
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Create Columns
        /// <summary>
        /// Creates the column headers.
        /// </summary>
        private void CreateColumnHeaders()
        {
            // Column names act as string keys throughout this class and for grid consumers, so a
            // rename must be made everywhere they are used.
            this.CustomIdentifierTable.Columns.Add("Select", typeof(bool));
            this.CustomIdentifierTable.Columns.Add("Field", typeof(List<Field>));
            this.CustomIdentifierTable.Columns.Add("FieldCaption", typeof(string));
            this.CustomIdentifierTable.Columns.Add("FieldValue", typeof(string));
            this.CustomIdentifierTable.Columns.Add("Auto Increment", typeof(bool));
            this.CustomIdentifierTable.Columns.Add("Level", typeof(string));
            this.CustomIdentifierTable.Columns.Add("Start", typeof(string));
            this.CustomIdentifierTable.Columns.Add("Stop", typeof(string));
            this.CustomIdentifierTable.Columns.Add("Step", typeof(string));
            this.CustomIdentifierTable.Columns.Add("FieldName", typeof(string));
            // Sequence and SeqData receive no value anywhere in this class, so every row it builds
            // leaves them DBNull.
            this.CustomIdentifierTable.Columns.Add("Sequence", typeof(string));
            this.CustomIdentifierTable.Columns.Add("SeqData", typeof(string));
        }
        #endregion
    }
}
