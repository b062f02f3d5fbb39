/*
 * Turns groups of fields into a DataTable that backs a C1FlexGrid. Each distinct field name gets
 * one row, and the values, captions, limits, units and cell styles of every field with that name
 * are merged into it. CreateDataSource runs a fixed pipeline: define columns, create and place
 * rows by display index or digits in the name, merge each field into its row, strip trailing
 * separators and append units, pad with blank read-only rows, then assign styles. Each row's Field
 * column keeps the list of merged Field objects, which later steps read back for captions,
 * read-only state, link display and verdict colouring. Named grid styles are cached in styleTable
 * for the life of the instance, so repeated builds reuse them instead of adding them to the grid
 * again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication;
using Group = Ralsanex.FastReporter.ContractLayer.Group;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Each call to GetDataSource builds a new table, while styleTable and the grid's Styles
    /// collection carry over between calls.
    /// </summary>
    internal class BaseGridDataSourceCreator
    {
        /// <summary>
        /// Cache of grid styles, keyed by field name for value cells and by field name plus
        /// "FieldCaption" for name cells, so each key is added to GrdBase.Styles only once.
        /// </summary>
        private readonly Hashtable styleTable = new Hashtable();
        private readonly ContractLayer.Groups groups;
        private readonly ColorStyle colorStylePass;
        /// <summary>
        /// Matches a single decimal digit; used both to test whether a name contains any digit and
        /// to collect every digit in it.
        /// </summary>
        private static readonly Regex ObjNotNaturalPattern = new Regex("[0-9]");
        private bool ApplyThreshold { get; }

        private int MinimumRows { get; }

        public bool GroupNumberFieldsTogether { get; set; }

        /// <summary>
        /// Its Styles collection receives every named style created here, and its font is the base
        /// for the underlined link font.
        /// </summary>
        public C1FlexGrid GrdBase { get; set; }

        /// <summary>
        /// Row count after data rows are filled but before blank padding rows are added, so callers
        /// can tell real rows from padding.
        /// </summary>
        public int FilledRows { get; private set; }

        /// <summary>
        /// With null groups the built table holds only blank padding rows, and only if MinimumRows
        /// asks for any.
        /// </summary>
        public BaseGridDataSourceCreator(ContractLayer.Groups groups, C1FlexGrid grdBase, int minimumRows,
            bool applyThreshold, ColorStyle colorStyle)
        {
            this.groups = groups;
            GrdBase = grdBase;
            MinimumRows = minimumRows;
            ApplyThreshold = applyThreshold;
            colorStylePass = colorStyle;
        }
        public DataTable GetDataSource()
        {
            var sourceTable = CreateDataSource();
            return sourceTable;
        }
        /// <summary>
        /// The order matters: AddData finds rows by FieldName, so AddFieldRows must have created
        /// them; FilledRows is read before padding; AddCellStyles runs last so padding rows get
        /// styles too.
        /// </summary>
        private DataTable CreateDataSource()
        {

            var sourceTable = new DataTable();
            AddColumns(sourceTable);
            AddFieldRows(sourceTable);
            AddData(sourceTable);
            FilledRows = sourceTable.Rows.Count;
            ConsiderMinimumRows(sourceTable);
            AddCellStyles(sourceTable);
            return sourceTable;
        }
        private void ConsiderMinimumRows(DataTable sourceTable)
        {
            // Padding happens only when a positive minimum is set and not yet reached; zero or a
            // negative minimum leaves the table as filled.
            if (MinimumRows > 0 && sourceTable.Rows.Count < MinimumRows)
            {
                AddMinimumRows(sourceTable);
            }
        }
        private void AddMinimumRows(DataTable sourceTable)
        {
            // Starting one past the current count adds MinimumRows minus the count: with 3 filled
            // rows and a minimum of 5 the loop runs for 4 and 5, adding two rows.
            for (var iterator = sourceTable.Rows.Count + 1; iterator <= MinimumRows; iterator++)
            {
                AddBlankRow(sourceTable);
            }
        }
        private static void AddBlankRow(DataTable sourceTable)
        {
            // A blank row holds a single read-only Field with a space-only name and caption, so
            // later steps that cast the Field column to a list or read FieldName work on it;
            // FieldValue stays DBNull.
            var row = sourceTable.NewRow();
            var field = new Field(" ", " ", " ");
            var fields = new List<Field>();
            field.IsReadOnly = true;
            fields.Add(field);
            row["FieldCaption"] = field.Caption;
            row["FieldName"] = field.Name;
            row["Field"] = fields;
            row["ReadOnly"] = field.IsReadOnly;
            sourceTable.Rows.Add(row);
        }
        private void AddData(DataTable sourceTable)
        {
            // With no groups the table keeps only its columns, and neither separator cleanup nor
            // units are applied.
            if (groups != null)
            {
                foreach (var group in groups.GroupsList)
                {
                    if (@group != null)
                    {
                        foreach (var field in @group.Fields)
                        {
                            UpdateSourceTable(sourceTable, field);
                        }
                    }
                }
                // Both run after every field is merged, so the separator trim and the unit suffix
                // are each applied once per row.
                RemoveLastSemicolon(sourceTable);
                AddUnits(sourceTable);
            }
        }
        private void AddUnits(DataTable sourceTable)
        {
            // A value that parses to a finite number, or does not parse at all, gets a space and
            // the unit appended; only text parsing to infinity or NaN stays bare. A DBNull value
            // concatenates as empty text, so it becomes the space plus the unit.
            foreach (DataRow sourceTableRows in sourceTable.Rows)
            {
                var val = double.NaN;
                if (double.TryParse(sourceTableRows["FieldValue"].ToString(), out val))
                {
                    if (!double.IsInfinity(val) && !double.IsNaN(val))
                    {
                        sourceTableRows["FieldValue"] = sourceTableRows["FieldValue"] + " " + sourceTableRows["Unit"];
                    }
                }
                else
                    sourceTableRows["FieldValue"] = sourceTableRows["FieldValue"] + " " + sourceTableRows["Unit"];
            }
        }
        /// <summary>
        /// Fields merge into the row whose FieldName equals theirs; AddFieldRows creates one row
        /// per name, so normally one row matches. Steps that overwrite rather than merge (unit,
        /// data type, link flag) leave the last field's value in the row.
        /// </summary>
        private void UpdateSourceTable(DataTable sourceTable, Field field)
        {
            foreach (DataRow sourceTableRows in sourceTable.Rows)
            {
                var fieldName = (string)sourceTableRows["FieldName"];
                if (field != null && fieldName == field.Name)
                {
                    // AddFieldInList runs first and appends the field to the row's list only after
                    // its caption check, so CellContainsCaption compares against earlier fields
                    // and never finds the field itself.
                    AddFieldInList(field, sourceTableRows);
                    AddMinMaxValues(field, sourceTableRows);
                    AddReadonlyDetails(field, sourceTableRows);
                    AddFieldDataTypeDetails(field, sourceTableRows);
                    AddFieldUnit(field, sourceTableRows);
                    AddFieldLinkDetails(field, sourceTableRows);
                }
            }
        }
        /// <summary>
        /// A missing unit is stored as an empty string, so the Unit cell of any row that received a
        /// field is never left DBNull.
        /// </summary>
        private void AddFieldUnit(Field field, DataRow dataRow)
        {
            if (field.Unit == null)
            {
                dataRow["Unit"] = "";
                return;
            }
            dataRow["Unit"] = field.Unit;
        }
        /// <summary>
        /// Only a non-null value sets the type, so a later field with a null value keeps the type
        /// set by an earlier one.
        /// </summary>
        private void AddFieldDataTypeDetails(Field field, DataRow dataRow)
        {
            if (field.Value != null)
            {
                dataRow["FieldValueDataType"] = field.Value.GetType();
            }
        }
        private void AddFieldLinkDetails(Field field, DataRow dataRow)
        {
            // The flag follows the last field merged into the row; a LinkField whose value is null
            // counts as not a link.
            if (field.Value != null && field is LinkField)
            {
                dataRow["IsLink"] = true;
            }
            else
                dataRow["IsLink"] = false;
        }
        private void AddReadonlyDetails(Field field, DataRow dataRow)
        {
            // ReadOnly latches: once any field has set it true, later editable fields cannot clear
            // it, so the row is read-only if any of its fields is.
            var value = dataRow["ReadOnly"];
            if (value == null || value == DBNull.Value || ((value != null) && !((bool)value)))
            {
                dataRow["ReadOnly"] = field.IsReadOnly;
            }
        }
        private static void AddMinMaxValues(Field field, DataRow dataRow)
        {
            // The first RangeField for a row sets both limits; each later one can only narrow
            // them, keeping the smaller maximum and the larger minimum. For example 0..100
            // followed by 10..50 leaves 10..50, and each narrowed bound takes that field's
            // significant-digit value when it has one.
            if (field is RangeField)
            {
                var rangeField = (RangeField)field;
                // MinValue stays DBNull only until the first range field writes both limits
                // together, so it marks the first visit.
                if (dataRow["MinValue"] == DBNull.Value)
                {
                    dataRow["MinValue"] = rangeField.MinValue;
                    dataRow["MaxValue"] = rangeField.MaxValue;
                    if (rangeField.MinLinkLengthSignificantDigit.HasValue)
                    {
                        dataRow["MinimumSignificantDigit"] = rangeField.MinLinkLengthSignificantDigit.Value;
                    }
                    if (rangeField.MaxLinkLengthSignificantDigit.HasValue)
                    {
                        dataRow["MaximumSignificantDigit"] = rangeField.MaxLinkLengthSignificantDigit.Value;
                    }
                }
                else
                {
                    var maxValue = double.NaN;
                    var minValue = double.NaN;
                    // These parse back the limits stored by an earlier range field, so the new
                    // field's limits can be compared against them.
                    double.TryParse(dataRow["MaxValue"].ToString(), out maxValue);
                    double.TryParse(dataRow["MinValue"].ToString(), out minValue);
                    if (rangeField.MaxValue < maxValue)
                    {
                        dataRow["MaxValue"] = rangeField.MaxValue;
                        if (rangeField.MaxLinkLengthSignificantDigit.HasValue)
                        {
                            dataRow["MaximumSignificantDigit"] = rangeField.MaxLinkLengthSignificantDigit.Value;
                        }
                    }
                    if (rangeField.MinValue > minValue)
                    {
                        dataRow["MinValue"] = rangeField.MinValue;
                        if (rangeField.MinLinkLengthSignificantDigit.HasValue)
                        {
                            dataRow["MinimumSignificantDigit"] = rangeField.MinLinkLengthSignificantDigit.Value;
                        }
                    }
                }
                // Default value and significant digit are not merged; every range field overwrites
                // them, so the last one wins.
                dataRow["DefaultValue"] = rangeField.DefaultValue;
                dataRow["SignificantDigit"] = ((Field)rangeField).SignificantDigit;
            }
        }
        private void AddFieldInList(Field field, DataRow dataRow)
        {
            AddFieldValue(field, dataRow);
            AddFieldCaption(field, dataRow);
            ((List<Field>)dataRow["Field"]).Add(field);
        }
        /// <summary>
        /// A caption is added once per distinct trimmed text among the row's earlier fields.
        /// Non-blank captions are appended with a "; " separator that RemoveLastSemicolon trims
        /// later, so "Length" then "Width" gives "Length; Width; ". A blank caption appends nothing
        /// but still turns a DBNull cell into an empty string.
        /// </summary>
        private void AddFieldCaption(Field field, DataRow dataRow)
        {
            if (field.Caption != null && !CellContainsCaption(field, dataRow))
            {
                if (!string.IsNullOrEmpty(field.Caption.Trim()))
                    dataRow["FieldCaption"] = dataRow["FieldCaption"] + field.Caption.Trim() + "; ";
                else
                    dataRow["FieldCaption"] = dataRow["FieldCaption"] + field.Caption.Trim();
            }
        }
        private void AddFieldValue(Field field, DataRow dataRow)
        {
            // Fields without display text leave the row's value untouched.
            if (field.DisplayValue != null)
            {
                dataRow["FieldValue"] = GetMergedValue(field, dataRow["FieldValue"]);
            }
        }
        private bool CellContainsValue(Field field, DataRow dataRow)
        {
            var containsValue = false;
            if (field.DisplayValue != null && dataRow["Field"] is List<Field>)
            {
                foreach (var itemField in dataRow["Field"] as List<Field>)
                {
                    if (itemField.DisplayValue != null && itemField.DisplayValue.Trim() == field.DisplayValue.Trim())
                    {
                        containsValue = true;
                        break;
                    }
                }
            }
            return containsValue;
        }
        /// <summary>
        /// Merges the field's display text into the cell text as a "; "-separated list without
        /// duplicates, keeping existing entries first: cell "A; B" with display "B; C" gives "A; B;
        /// C". Entries are trimmed and empty ones dropped before the union, so entries that differ
        /// only in surrounding spaces do not repeat.
        /// </summary>
        private string GetMergedValue(Field field, object dataRow)
        {
            var result = string.Empty;
            if (dataRow != DBNull.Value)
            {
                var cellValueList = new List<string>(dataRow.ToString().Split(new[] { "; " },
                    StringSplitOptions.RemoveEmptyEntries).Select(part => part.Trim()));
                if (field.DisplayValue != null)
                {
                    var fieldValueList = new List<string>();
                    // For DateTime values each entry is parsed and rewritten as a short date
                    // string before the union; when IsValueReal is false no entries are added and
                    // the result is the existing cell entries rejoined.
                    if (field.Value.GetType() == typeof(DateTime))
                    {
                        if (field.IsValueReal)
                        {
                            foreach (var dateAlphaString in field.DisplayValue.Split(new[] { "; " },
                                StringSplitOptions.RemoveEmptyEntries).Select(part => part.Trim()))
                            {
                                fieldValueList.Add(Convert.ToDateTime(dateAlphaString).ToShortDateString());
                            }
                        }
                    }
                    else
                    {
                        fieldValueList = new List<string>(field.DisplayValue.Split(new[] { "; " },
                            StringSplitOptions.RemoveEmptyEntries).Select(part => part.Trim()));
                    }
                    // Union removes duplicates and keeps first-seen order. The length limit is
                    // checked before each append, so the text can pass 500 by one entry; the next
                    // entry after that is replaced by "; ..." and the rest are dropped.
                    foreach (var s in new List<string>(cellValueList.Union(fieldValueList)))
                    {
                        if (result == string.Empty)
                        {
                            result = s;
                        }
                        else if (result.Length < 500)
                        {
                            result = result + "; " + s;
                        }
                        else
                        {
                            result += "; ...";
                            break;
                        }
                    }
                }
                else
                {
                    result = dataRow.ToString();
                }
            }
            else if (field.DisplayValue != null)
            {
                // The first field merged into an empty cell is stored as its display text, unsplit
                // and, for dates, unformatted; a trailing ";" it carries is removed later by
                // RemoveLastSemicolon.
                result = field.DisplayValue;
            }
            return result;
        }


        /// <summary>
        /// Compares trimmed captions with the fields already listed in the row; it is called before
        /// the current field is appended, so it only sees earlier fields.
        /// </summary>
        private bool CellContainsCaption(Field field, DataRow dataRow)
        {
            var containsValue = false;
            if (field.Caption != null && dataRow["Field"] is List<Field>)
            {
                foreach (var itemField in dataRow["Field"] as List<Field>)
                {
                    if (itemField.Caption != null && itemField.Caption.Trim() == field.Caption.Trim())
                    {
                        containsValue = true;
                        break;
                    }
                }
            }
            return containsValue;
        }

        /// <summary>
        /// Removes one trailing ";" from the trimmed value and caption, so "Length; Width; "
        /// becomes "Length; Width"; when no ";" ends the text the cell is left as it was,
        /// untrimmed.
        /// </summary>
        private void RemoveLastSemicolon(DataTable sourceTable)
        {
            foreach (DataRow dataRow in sourceTable.Rows)
            {
                if (dataRow["FieldValue"] != DBNull.Value)
                {
                    var fieldValue = (Convert.ToString(dataRow["FieldValue"])).Trim();
                    if (fieldValue.EndsWith(";"))
                        dataRow["FieldValue"] = fieldValue.Remove(fieldValue.Length - 1);
                }
                if (dataRow["FieldCaption"] != DBNull.Value)
                {
                    var fieldCaption = (Convert.ToString(dataRow["FieldCaption"])).Trim();
                    if (fieldCaption.EndsWith(";"))
                    {
                        fieldCaption = fieldCaption.Remove(fieldCaption.Length - 1);
                        // The five-space indent is added only when a caption was shortened, so a
                        // row whose captions were all blank gets no indent even if a field asks
                        // for one.
                        if (((List<Field>)dataRow["Field"]).Any(f => f.AddSpaceToCaption))
                        {
                            fieldCaption = "     " + fieldCaption;
                        }
                        dataRow["FieldCaption"] = fieldCaption;
                    }

                }
            }
        }

        /// <summary>
        /// Creates one row per distinct field name across all groups, in group order, each with an
        /// empty Field list that AddData fills; later fields with a name already present get no row
        /// of their own and are merged into the existing one.
        /// </summary>
        private void AddFieldRows(DataTable sourceTable)
        {
            if (groups == null) return;
            foreach (var group in groups.GroupsList)
            {
                if (group != null)
                {
                    foreach (var field in group.Fields)
                    {
                        if (field != null && !SourceContainsField(field, sourceTable))
                        {
                            var newRow = sourceTable.NewRow();
                            newRow["FieldName"] = field.Name;
                            newRow["Field"] = new List<Field>();
                            // FieldDisplayIndex stays DBNull when the field has none, and the
                            // positioning code reads DBNull as 0.
                            if (field.DisplayIndex != null)
                            {
                                newRow["FieldDisplayIndex"] = field.DisplayIndex;
                            }
                            InsertFieldAsPerOrder(sourceTable, field, newRow);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns -1 for a name without digits. Otherwise it counts the rows before the first
        /// digit-bearing name plus every digit-bearing row, which, while such rows stay together,
        /// is the slot just after their block. For names A, B, X1, X2, C the result is 2 + 2 = 4,
        /// between X2 and C; with no digit-bearing rows it equals the row count and the row goes
        /// last.
        /// </summary>
        private int GetNumberFieldsIndex(DataTable sourceTable, string fieldName)
        {
            double captionValue;
            if (!ContainNumberInCaption(fieldName, out captionValue))
            {
                return -1;
            }
            var isNumberFieldInserted = false;
            var numberFieldsIndex = 0;
            foreach (var itemFieldName in from DataRow row in sourceTable.Rows select row["FieldName"].ToString())
            {
                if (ContainNumberInCaption(itemFieldName, out captionValue))
                {
                    isNumberFieldInserted = true;
                    numberFieldsIndex++;
                }
                else
                {
                    if (!isNumberFieldInserted)
                        numberFieldsIndex++;
                }
            }
            return numberFieldsIndex;
        }

        /// <summary>
        /// Scans from the bottom and returns the slot just after the last row whose display index
        /// is zero, unset or positive, so rows with negative indexes stay grouped at the end. Among
        /// negative rows, a field with index at most zero that is greater than a row's index goes
        /// right after that row: rows -3, -1 and a field at -2 give slot 1. An empty table gives 0.
        /// </summary>
        private static int GetPositionForNegativeIndex(DataTable sourceTable, Field field)
        {
            for (var controlRowIterator = sourceTable.Rows.Count - 1;
                 controlRowIterator >= 0;
                 controlRowIterator--)
            {
                var controlRowIndex = sourceTable.Rows[controlRowIterator]["FieldDisplayIndex"] == DBNull.Value
                    ? 0
                    : (int)sourceTable.Rows[controlRowIterator]["FieldDisplayIndex"];
                if (controlRowIndex >= 0)
                {
                    return controlRowIterator + 1;
                }
                if (field.DisplayIndex <= 0 && field.DisplayIndex > controlRowIndex)
                {
                    return controlRowIterator + 1;
                }
            }
            return sourceTable.Rows.Count;
        }
        /// <summary>
        /// Digit-bearing names go to the number block and ignore display indexes. Otherwise, with
        /// negative-index rows at the end, the row goes to its own index if it is not past that
        /// block's start, else to the block's start: with rows A (unset), B (2), C (-1), a field at
        /// 1 goes to slot 1 and a field at 5 to slot 2, before C. Without such a block a positive
        /// index below the row count is used and anything else is appended.
        /// </summary>
        private void InsertFieldAsPerOrder(DataTable sourceTable, Field field, DataRow newRow)
        {
            var numberFieldsIndex = GetNumberFieldsIndex(sourceTable, field.Name);
            var positionForNegativeIndex = GetPositionForNegativeIndex(sourceTable, field);
            if (numberFieldsIndex >= 0)
            {
                sourceTable.Rows.InsertAt(newRow, numberFieldsIndex);
                return;
            }
            if (positionForNegativeIndex < sourceTable.Rows.Count)
            {
                var displayIndex = field.DisplayIndex >= 0 && field.DisplayIndex <= positionForNegativeIndex
                    ? (int)field.DisplayIndex
                    : positionForNegativeIndex;
                sourceTable.Rows.InsertAt(newRow, displayIndex);
            }
            else if (field.DisplayIndex > 0 && sourceTable.Rows.Count > field.DisplayIndex)
            {
                sourceTable.Rows.InsertAt(newRow, (int)field.DisplayIndex);
            }
            else
            {
                sourceTable.Rows.Add(newRow);
            }
        }
        /// <summary>
        /// Concatenates every digit found in the text and parses the result into captionValue,
        /// which is 0 when there are none: "Pos12a3" yields 123. The return value only says whether
        /// any digit occurs.
        /// </summary>
        private bool ContainNumberInCaption(string caption, out double captionValue)
        {
            var nonNaturalMatchCollection = ObjNotNaturalPattern.Matches(caption);
            var stringWithNatural = string.Empty;
            foreach (Match matchObjnonNatural in nonNaturalMatchCollection)
            {
                stringWithNatural += matchObjnonNatural.Value;
            }
            double.TryParse(stringWithNatural, out captionValue);
            return ObjNotNaturalPattern.IsMatch(caption);
        }
        /// <summary>
        /// Exact, case-sensitive match on FieldName; padding rows are added after all lookups, so
        /// they never take part.
        /// </summary>
        private static bool SourceContainsField(Field field, DataTable sourceTable)
        {
            foreach (DataRow sourceField in sourceTable.Rows)
            {
                if (((string)sourceField["FieldName"]).Equals(field.Name))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Every helper reads these columns by name, and several rely on new rows starting as
        /// DBNull: MinValue marks the first range field, while ReadOnly and FieldDisplayIndex treat
        /// DBNull as unset. FieldValue is typed object so merged text fits, and Field holds the
        /// list of merged Field objects for each row.
        /// </summary>
        private static void AddColumns(DataTable sourceTable)
        {
            sourceTable.Columns.Add("Field", typeof(List<Field>));
            sourceTable.Columns.Add("FieldCaption", typeof(string));
            sourceTable.Columns.Add("FieldValue", typeof(object));
            sourceTable.Columns.Add("MinValue", typeof(double));
            sourceTable.Columns.Add("MaxValue", typeof(double));
            sourceTable.Columns.Add("DefaultValue", typeof(double));

            sourceTable.Columns.Add("CellStyle", typeof(CellStyle));
            sourceTable.Columns.Add("NameCellStyle", typeof(CellStyle));
            sourceTable.Columns.Add("ReadOnly", typeof(bool));
            sourceTable.Columns.Add("FieldValueDataType", typeof(Type));
            sourceTable.Columns.Add("Unit", typeof(string));
            sourceTable.Columns.Add("SignificantDigit", typeof(int));
            sourceTable.Columns.Add("FieldName", typeof(string));
            sourceTable.Columns.Add("FieldDisplayIndex", typeof(int));
            sourceTable.Columns.Add("MinimumSignificantDigit", typeof(int));
            sourceTable.Columns.Add("MaximumSignificantDigit", typeof(int));
            sourceTable.Columns.Add("IsLink", typeof(bool));
        }

        /// <summary>
        /// Walks each row's merged fields to pick a value-cell style and, for name-editable fields,
        /// a name-cell style. Flags gathered along the way carry across the fields of one row and
        /// reset for the next. The per-field assignments inside the loop are overwritten after it:
        /// the row gets the read-only style if any field set isReadOnly, else the style from its
        /// last field, and with ApplyThreshold the verdict style replaces both.
        /// </summary>
        private void AddCellStyles(DataTable sourceTable)
        {
            foreach (DataRow dataRow in sourceTable.Rows)
            {
                var fieldsForEachRow = (List<Field>)dataRow["Field"];
                var isReadOnly = false;
                var isAddButton = false;
                var readOnlyStyle = GridStyles.ReadOnlyStyle;
                var readOnlyWhiteBackGroundStyle = GridStyles.ReadOnlyWhiteBackGroundStyle;

                var linkStyle = GridStyles.LinkStyle;

                // The link font is rebuilt from the grid font when it no longer matches it.
                if (linkStyle.Font == null || linkStyle.Font.Style != FontStyle.Underline || linkStyle.Font.Name != GrdBase.Font.Name || linkStyle.Font.Size != GrdBase.Font.Size || linkStyle.Font.Unit != GrdBase.Font.Unit)
                    linkStyle.Font = new Font(GrdBase.Font, FontStyle.Underline);


                CellStyle cellStyle = null;
                CellStyle cellNameStyle = null;

                // isWhiteBackgroundEdited latches once a read-only option field is seen, so later
                // editable fields in the row are not set back to white; editableField latches
                // false for name cells in the same way.
                var isWhiteBackgroundEdited = false;
                var editableField = true;
                // Maps each distinct link display text to whether any field showing it is
                // read-only.
                var linkLinesCollection = new Dictionary<string, bool>();
                var linksEditable = new HashSet<bool>();
                var verdict = Verdict.Unknown;


                foreach (var field in fieldsForEachRow)
                {
                    // The style comes from the per-name cache and is created in the grid on first
                    // use.
                    cellStyle = GetCellStyle(field);

                    #region OptionsField
                    if (field is OptionField)
                    {
                        if (field.IsReadOnly)
                        {
                            cellStyle.BackColor = Color.LightGray;
                            isWhiteBackgroundEdited = true;
                        }
                        else if (isWhiteBackgroundEdited == false)
                        {
                            cellStyle.BackColor = Color.White;
                        }
                        cellStyle.ForeColor = Color.Black;
                        // The combo list is set to this field's options, replacing the list
                        // GetCellStyle left there.
                        cellStyle.ComboList = ((OptionField)field).PipeDelimitedOptions;
                    }
                    #endregion

                    #region LinkField
                    else if (field is LinkField)
                    {
                        // Off a physical PC every link cell is shown read-only.
                        if (PlatformDetectionService.GetInstance().OnPhysicalPc)
                        {
                            linksEditable.Add(field.IsReadOnly);
                            var linkKey = field.DisplayValue ?? string.Empty;
                            if (!linkLinesCollection.ContainsKey(linkKey))
                            {
                                linkLinesCollection.Add(linkKey, field.IsReadOnly);
                            }
                            else if (field.IsReadOnly)
                            {
                                linkLinesCollection[linkKey] = field.IsReadOnly;
                            }
                            var isSingleLink = false;
                            // A single distinct non-empty link text gets the link style even if a
                            // field showing it is read-only.
                            if (linkLinesCollection.Count == 1)
                            {
                                var linkLine = linkLinesCollection.First();
                                if (!string.IsNullOrEmpty(linkLine.Key))
                                {
                                    cellStyle = linkStyle;
                                    isSingleLink = true;
                                }
                            }
                            if (!isSingleLink)
                            {
                                // With several link texts, or an empty one, any read-only text
                                // makes the cell read-only; else several editable texts or an
                                // empty current text give the normal style, and one remaining text
                                // the link style. Texts "L1" and "L2", both editable, give the
                                // normal style.
                                var linksWithPointingToSameLength = linkLinesCollection.Count(link => link.Value);
                                if (linksWithPointingToSameLength > 0)
                                {
                                    cellStyle = readOnlyStyle;
                                    isReadOnly = true;
                                }
                                else if (linkLinesCollection.Count - linksWithPointingToSameLength >1  || (string.IsNullOrEmpty(field.DisplayValue)))
                                {
                                    cellStyle = GridStyles.NormalStyle;
                                }
                                else
                                {
                                    cellStyle = linkStyle;
                                }
                            }
                        }
                        else
                        {
                            cellStyle = readOnlyStyle;
                            isReadOnly = true;
                        }
                    }
                    #endregion
                    #region ReadOnlyField
                    else if (field.IsReadOnly)
                    {
                        cellStyle = GetCellStyle(readOnlyStyle, readOnlyWhiteBackGroundStyle, field);
                        isReadOnly = true;
                        // The last read-only field in the row decides whether the add-button style
                        // is used.
                        isAddButton = (field.IsAddButtonEnable && field.IsAddButton);
                    }
                    #endregion
                    #region NameEditableField
                    // This is a separate check from the branches above, so a name-editable field
                    // also gets its value style from them.
                    if (field is NameEditableField)
                    {
                        var stlName = field.Name + "FieldCaption";
                        if (!styleTable.ContainsKey(stlName))
                        {
                            cellNameStyle = GrdBase.Styles.Add(stlName);
                            cellNameStyle.ComboList = ((NameEditableField)field).NamePipeDelimitedOptions;
                            styleTable.Add(stlName, cellNameStyle);
                        }
                        else
                        {
                            cellNameStyle = (CellStyle)styleTable[stlName];
                            // Later fields narrow the name choices to options every field offers:
                            // existing "a|b|c" with current "b|c|d" gives "b|c". The result is
                            // built with a leading "|" that is trimmed off below.
                            var existingStyleOptions = cellNameStyle.ComboList.Split("|".ToArray());
                            var currentStyleOptions =
                                ((NameEditableField)field).NamePipeDelimitedOptions.Split("|".ToArray());
                            var intersectionOfField = existingStyleOptions.Intersect(currentStyleOptions);
                            var intersectionOfFieldResult = string.Empty;
                            foreach (var option in intersectionOfField)
                            {
                                if (!(intersectionOfFieldResult.Split('|').Contains(option)))
                                {
                                    intersectionOfFieldResult = intersectionOfFieldResult + "|" + option;
                                }
                            }
                            intersectionOfFieldResult = intersectionOfFieldResult.TrimStart("|".ToCharArray());
                            cellNameStyle.ComboList = intersectionOfFieldResult;
                        }
                        // Once any field in the row forbids name editing, the name cell stays
                        // light grey for the rest of the row.
                        if (!((NameEditableField)field).AllowNameEdit || !editableField)
                        {
                            cellNameStyle.BackColor = Color.LightGray;
                            editableField = false;
                        }
                        else if (isWhiteBackgroundEdited == false)
                        {
                            cellNameStyle.BackColor = Color.White;
                        }
                        cellNameStyle.ForeColor = Color.Black;
                    }
                    #endregion
                    dataRow["NameCellStyle"] = cellNameStyle;
                    dataRow["CellStyle"] = cellStyle;
                }
                // After the field loop the read-only flag takes precedence over whatever style the
                // last field chose.
                if (isReadOnly)
                {
                    dataRow["CellStyle"] = isAddButton ? readOnlyWhiteBackGroundStyle : readOnlyStyle;
                }
                else
                {
                    dataRow["CellStyle"] = cellStyle;
                }
                
                // In threshold mode every field of a row that is not read-only gets IsReadOnly set
                // to false, and the cell is coloured by the strongest verdict, Fail over Warning
                // over Pass over Unknown: verdicts Pass, Warning, Pass end as Warning.
                if (ApplyThreshold)
                {
                    foreach (var field in fieldsForEachRow)
                    {
                        if (isReadOnly == false)
                        {
                            field.IsReadOnly = false;
                        }
                        if (field.Verdict == Verdict.Fail || verdict == Verdict.Fail)
                        {
                            verdict = Verdict.Fail;
                        }
                        else if (field.Verdict == Verdict.Warning || verdict == Verdict.Warning)
                        {
                            verdict = Verdict.Warning;
                        }
                        else if (field.Verdict == Verdict.Pass)
                        {
                            verdict = Verdict.Pass;
                        }
                        // Without a verdict yet, the fallback style follows the last field: a
                        // read-only style for a read-only field, normal otherwise.
                        if (verdict == Verdict.Unknown && field.IsReadOnly)
                        {
                            cellStyle = GetCellStyle(readOnlyStyle, readOnlyWhiteBackGroundStyle, field);
                        }
                        else
                        {
                            cellStyle = GridStyles.NormalStyle;
                        }
                    }
                    cellStyle = verdict == Verdict.Fail ? GridStyles.FailStyle : verdict == Verdict.Warning ? GridStyles.WarningStyle : verdict == Verdict.Pass ? GridStyles.PassStyle : cellStyle;
                    dataRow["CellStyle"] = cellStyle;
                }
            }
        }
        /// <summary>
        /// Picks between the two read-only styles: without an enabled add button the plain
        /// read-only style is returned unchanged; with the add button set, the white-background
        /// style with its back colour set to white; with it enabled but not set, the plain style
        /// with light grey.
        /// </summary>
        private static CellStyle GetCellStyle(CellStyle readOnlyStyle, CellStyle readOnlyWhiteBackGroundStyle, Field field)
        {
            if (!field.IsAddButtonEnable)
            {
                return readOnlyStyle;
            }
            else
            {
                if (field.IsAddButton)
                {
                    var cellStyle = readOnlyWhiteBackGroundStyle;
                    cellStyle.BackColor = Color.White;
                    return cellStyle;
                }
                else
                {
                    var cellStyle = readOnlyStyle;
                    cellStyle.BackColor = Color.LightGray;
                    return cellStyle;
                }
            }
        }
        /// <summary>
        /// Returns the style cached under the field's name, on first use adding it to the grid's
        /// Styles with the value's type and, for option fields, their options. Later option fields
        /// with that name append any missing options: "a|b" plus options b and c becomes "a|b|c".
        /// </summary>
        private CellStyle GetCellStyle(Field field)
        {
            CellStyle cellStyle;
            if (!styleTable.ContainsKey(field.Name))
            {
                cellStyle = GrdBase.Styles.Add(field.Name);
                if (field.Value != null)
                {
                    cellStyle.DataType = field.Value.GetType();
                }
                if (field is OptionField)
                {
                    cellStyle.ComboList = ((OptionField)field).PipeDelimitedOptions;
                }
                styleTable.Add(field.Name, cellStyle);
            }
            else
            {
                cellStyle = (CellStyle)styleTable[field.Name];
                if (field is OptionField)
                {
                    foreach (var option in ((OptionField)field).Options)
                    {
                        if (!cellStyle.ComboList.Split('|').Contains(option))
                        {
                            cellStyle.ComboList = cellStyle.ComboList + "|" + option;
                        }
                    }
                }

            }
            return cellStyle;
        }
    }
}
