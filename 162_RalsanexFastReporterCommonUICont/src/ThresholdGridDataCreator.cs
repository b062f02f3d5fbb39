/*
 * Builds a DataSet holding one DataTable for a threshold grid, made from a ThresholdItemCollection
 * and covering either every item or only the items at given wavelengths. The constructor checks
 * once whether every item is a ThresholdItemMinMax. If so, columns and rows come from
 * ThresholdGridMinMaxDataCreator; otherwise they come from the standard methods in this class.
 * Columns must exist before rows are added, because rows are merged through the Name primary key.
 * The first item with a given name adds a row. Later items with that name append their texts to
 * it, narrow its MinValue/MaxValue and clear its apply flags when they disagree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    internal sealed class ThresholdGridDataCreator
    {
        private readonly ThresholdItemCollection thresholdItems;
        private readonly string thresholdTitle;
        /// <summary>
        /// True when every item is a ThresholdItemMinMax. Enumerable.All returns true for an empty
        /// collection, so an empty list gets the min/max column layout.
        /// </summary>
        private readonly bool areMinMaxThresholds;

        public ThresholdGridDataCreator(ThresholdItemCollection thresholdList, string thresholdTitle)
        {
            this.thresholdItems = thresholdList;
            this.thresholdTitle = thresholdTitle;
            areMinMaxThresholds = thresholdList.All(item => item is ThresholdItemMinMax);
        }

        /// <summary>
        /// Uses Resources.Description as the header of the first column.
        /// </summary>
        public ThresholdGridDataCreator(ThresholdItemCollection thresholdList) : this(thresholdList, Resources.Description)
        {
        }

        /// <summary>
        /// Includes every item in the collection, with no wavelength filter.
        /// </summary>
        public DataSet GetDataSet()
        {
            return new DataSet { Tables = { GetDataTable() } };
        }

        /// <summary>
        /// This method will get the data set for thresholds consists of wavelength based traits
        /// </summary>
        /// <param name="waveLength"></param>
        /// <returns></returns>
        public DataSet GetDataSet(double waveLength)
        {
            // Items are matched with Equals on the double WaveLength, so a wavelength must be
            // exactly equal to be included.
            return new DataSet { Tables = { GetDataTable(waveLength) } };
        }

        /// <summary>
        /// The layout choice made in the constructor decides the column set, and every later row
        /// write depends on these column names.
        /// </summary>
        private void AddDataColumn(DataTable dataTable)
        {
            if (areMinMaxThresholds)
            {
                ThresholdGridMinMaxDataCreator.AddDataColumn(dataTable, thresholdTitle);
            }
            else
            {
                AddDataColumnForStandardThresholdGrid(dataTable);
            }
        }

        private void AddDataColumnForStandardThresholdGrid(DataTable dataTable)
        {
            // The first column is named after the title, and AddDataRow writes the display name
            // into it. The Apply, Fail and Warning columns hold the shown values. The matching
            // columns with "Field" appended keep the source Field and RangeField objects.
            dataTable.Columns.Add(thresholdTitle);
            dataTable.Columns.Add(Resources.Apply, typeof(bool));
            dataTable.Columns.Add(Resources.Fail, typeof(string));
            dataTable.Columns.Add(Resources.Warning, typeof(string));
            dataTable.Columns.Add(Resources.Apply + nameof(Field), typeof(Field));
            dataTable.Columns.Add(Resources.Fail + nameof(Field), typeof(RangeField));
            dataTable.Columns.Add(Resources.Warning + nameof(Field), typeof(RangeField));

            dataTable.Columns.Add(@"UnitType", typeof(UnitType));
            dataTable.Columns.Add(@"Unit", typeof(string));
            dataTable.Columns.Add(@"Name", typeof(string));
            dataTable.Columns.Add(@"IsApplySame", typeof(bool));
            dataTable.Columns.Add(@"ThresholdsName", typeof(string));
            // Name is the primary key, so Rows.Find in AddOrUpdateDataRow can merge items that
            // share a name, and a second row with the same name cannot be added.
            dataTable.PrimaryKey = new[] { dataTable.Columns[@"Name"] };
            dataTable.Columns.Add(@"MinValue", typeof(double));
            dataTable.Columns.Add(@"MaxValue", typeof(double));
        }

        private DataTable GetDataTable()
        {
            DataTable dataTable = new DataTable();
            AddDataColumn(dataTable);
            AddData(dataTable);
            return dataTable;
        }

        /// <summary>
        /// This will create and data table based on wavelength which are present in the thresholdItem list
        /// </summary>
        /// <param name="wavelength"></param>
        /// <returns>The wavelength wise data table</returns>
        private DataTable GetDataTable(double wavelength)
        {
            DataTable dataTable = new DataTable();
            AddDataColumn(dataTable);
            AddData(dataTable, wavelength);
            return dataTable;
        }

        /// <summary>
        /// Splits the cell text on ';', trims each piece and compares it case-insensitively,
        /// skipping empty pieces. For example, the cell "3 dB; 5 dB" with the value " 5 DB" gives
        /// true. An empty value never matches, and a DBNull cell reads as "" and gives false.
        /// </summary>
        private static bool CellContainsValue(DataRow dataRow, string colName, string colValue)
        {
            return dataRow[colName].ToString().Split(';').Any(value => value.Trim() != string.Empty && value.Trim().ToLower().Equals(colValue.Trim().ToLower()));
        }

        private void AddData(DataTable dt)
        {
            foreach (ThresholdItem thresholdItem in thresholdItems)
            {
                if (areMinMaxThresholds)
                {
                    ThresholdGridMinMaxDataCreator.AddOrUpdateDataRow(dt, (ThresholdItemMinMax)thresholdItem, thresholdTitle);
                }
                else
                {
                    AddOrUpdateDataRow(dt, thresholdItem);
                }
            }
        }

        private void AddData(DataTable dt, double wavelength)
        {
            // Only items whose WaveLength equals the given value are added or merged here.
            foreach (ThresholdItem thresholdItem in thresholdItems.ToList().FindAll(t => t.WaveLength.Equals(wavelength)))
            {
                if (areMinMaxThresholds)
                {
                    ThresholdGridMinMaxDataCreator.AddOrUpdateDataRow(dt, (ThresholdItemMinMax)thresholdItem, thresholdTitle);
                }
                else
                {
                    AddOrUpdateDataRow(dt, thresholdItem);
                }
            }

            // Runs over all rows in the table, including rows added by earlier calls for other
            // wavelengths. In standard rows that have a unit, it collapses Fail and Warning texts
            // that are only dashes to "---".
            foreach (DataRow thresholdRow in dt.Rows)
            {
                if (!areMinMaxThresholds && !string.IsNullOrEmpty(thresholdRow["Unit"].ToString()))
                {
                    string failValue = GetFormattedString(thresholdRow[Resources.Fail].ToString());
                    thresholdRow[Resources.Fail] = failValue;
                    string warningValue = GetFormattedString(thresholdRow[Resources.Warning].ToString());
                    thresholdRow[Resources.Warning] = warningValue;
                }
            }
        }

        private void AddOrUpdateDataRow(DataTable dt, ThresholdItem thresholdItem)
        {
            // The lookup uses the Name primary key set when the columns were added.
            DataRow row = dt.Rows.Find(thresholdItem.Name);
            if (row == null)
            {
                AddDataRow(thresholdItem, dt);
            }
            else
            {
                UpdateDataRow(thresholdItem, row);
            }
        }

        /// <summary>
        /// Returns "---" when the text contains "---" and no digit, and otherwise returns it
        /// unchanged. Examples: "--- dB" becomes "---", while "---; 5 dB" and "-3 dB" stay as they
        /// are.
        /// </summary>
        internal static string GetFormattedString(string valueWithUnit)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(valueWithUnit, "---") && !System.Text.RegularExpressions.Regex.IsMatch(valueWithUnit, "[0-9]") ? "---" : valueWithUnit;
        }

        /// <summary>
        /// Adds the fail text to the cell only when it is not already among the ';'-separated
        /// pieces. An empty cell takes the text directly, and a filled cell gets "; " plus the text
        /// unless the text is empty. Unit is updated only when the text was new.
        /// </summary>
        public static void UpdateFailValueField(RangeField failValueField, DataRow row, string failValueColumn)
        {
            string failValueString = GetFailValue(failValueField);

            if (!CellContainsValue(row, failValueColumn, failValueString))
            {
                if (row[failValueColumn].ToString().Equals(string.Empty))
                {
                    row[failValueColumn] = failValueString;
                }
                else if (!string.IsNullOrEmpty(failValueString))
                {
                    row[failValueColumn] = row[failValueColumn] + "; " + failValueString;
                }

                row[@"Unit"] = failValueField.Unit;
            }

            // Keeps the larger minimum and the smaller maximum, so the row ends up with the
            // overlap of the ranges. For example, a row with 0..10 merged with a field of 2..8
            // becomes 2..8. An unset cell takes the field's bound directly.
            if (row.IsNull(@"MinValue") || Convert.ToDouble(row[@"MinValue"].ToString()) < failValueField.MinValue)
            {
                row[@"MinValue"] = failValueField.MinValue;
            }

            if (row.IsNull(@"MaxValue") || Convert.ToDouble(row[@"MaxValue"].ToString()) > failValueField.MaxValue)
            {
                row[@"MaxValue"] = failValueField.MaxValue;
            }
        }

        /// <summary>
        /// When DisplayValue is set and Value converts to NaN, returns DisplayValue if AllowEmpty
        /// is false and an empty string if it is true. When Value is a number, returns
        /// DisplayValue, a space and Unit, for example "3.5 dB". When DisplayValue is null or
        /// empty, it is returned as is.
        /// </summary>
        private static string GetFailValue(RangeField failValueField)
        {
            string failValue = string.Empty;
            if (!string.IsNullOrEmpty(failValueField.DisplayValue))
            {
                if (double.IsNaN(Convert.ToDouble(failValueField.Value)))
                {
                    if (!failValueField.AllowEmpty)
                    {
                        failValue = failValueField.DisplayValue;
                    }
                }
                else
                {
                    failValue = failValueField.DisplayValue + @" " + failValueField.Unit;
                }
            }
            else
            {
                failValue = failValueField.DisplayValue;
            }

            return failValue;
        }

        /// <summary>
        /// A value that does not parse as a bool counts as false. This relies on the apply cell
        /// holding a bool, which AddDataRow writes for each row it adds.
        /// </summary>
        public static void UpdateApplyField(Field isApplyField, DataRow row, string isApplySameColumn, string applyColumn)
        {
            bool.TryParse(isApplyField.Value.ToString(), out bool value);
            // If this item agrees with the row's current flag, nothing changes. Otherwise the row
            // is unchecked and marked as not the same. For example, items true then false give
            // false/not same. A third item with false then matches and leaves the row as it is.
            if ((bool)row[applyColumn] == value)
            {
                return;
            }

            row[isApplySameColumn] = false;
            row[applyColumn] = false;
        }

        /// <summary>
        /// Merges a later item with the same name into an existing row. Fail text and range go
        /// through UpdateFailValueField, and the apply flag goes through UpdateApplyField.
        /// </summary>
        private static void UpdateDataRow(ThresholdItem thresholdItem, DataRow row)
        {
            if (thresholdItem.FailValue?.Value != null)
            {
                UpdateFailValueField(thresholdItem.FailValue, row, Resources.Fail);
            }

            if (thresholdItem.IsApply?.Value != null)
            {
                UpdateApplyField(thresholdItem.IsApply, row, @"IsApplySame", Resources.Apply);
            }

            // If this item has no warning, or its warning value is null, the Warning cell is set
            // to DBNull, dropping any warning text merged from earlier items.
            if (thresholdItem.WarningValue != null)
            {
                if (thresholdItem.WarningValue.Value != null)
                {
                    // A NaN value shows only DisplayValue, and a numeric value adds a space and
                    // Unit. The text is appended only if it is not already among the ';'-separated
                    // pieces.
                    string warningVal = (double.IsNaN(Convert.ToDouble(thresholdItem.WarningValue.Value)) ? thresholdItem.WarningValue.DisplayValue : thresholdItem.WarningValue.DisplayValue + @" " + thresholdItem.WarningValue.Unit);
                    if (!CellContainsValue(row, Resources.Warning, warningVal))
                    {
                        if (row[Resources.Warning].ToString().Equals(string.Empty))
                        {
                            row[Resources.Warning] = warningVal;
                        }
                        else
                        {
                            row[Resources.Warning] = row[Resources.Warning] + "; " + warningVal;
                        }
                    }
                }
                else
                {
                    row[Resources.Warning] = DBNull.Value;
                }
            }
            else
            {
                row[Resources.Warning] = DBNull.Value;
            }

            // The stored RangeField is replaced by this item's field only while the stored one has
            // no unit, so the first field that has a unit stays in the row. The DBNull check comes
            // before the cast.
            if (!row[Resources.Fail + @"Field"].Equals(DBNull.Value))
            {
                if (string.IsNullOrEmpty(((RangeField)row[Resources.Fail + @"Field"]).Unit))
                {
                    row[Resources.Fail + nameof(Field)] = thresholdItem.FailValue;
                }
            }

            if (!row[Resources.Warning + @"Field"].Equals(DBNull.Value))
            {
                if (string.IsNullOrEmpty(((RangeField)row[Resources.Warning + @"Field"]).Unit))
                {
                    row[Resources.Warning + nameof(Field)] = thresholdItem.WarningValue;
                }
            }
        }

        private void AddDataRow(ThresholdItem thresholdItem, DataTable dt)
        {
            // Hidden items add no row. A later item with the same name therefore finds no row and
            // comes back here instead of merging.
            if (!thresholdItem.DisplayInGrid)
            {
                return;
            }

            DataRow row = dt.NewRow();
            // Falls back to Name only when DisplayName is exactly empty. A null DisplayName is not
            // treated as empty.
            row[thresholdTitle] = thresholdItem.DisplayName == string.Empty ? thresholdItem.Name : thresholdItem.DisplayName;

            row[@"Name"] = thresholdItem.Name;
            // Parsing a null string fails and yields false, so an item with no apply field shows
            // unchecked.
            bool.TryParse(thresholdItem.IsApply?.Value?.ToString(), out bool value);
            row[Resources.Apply] = value;
            if (thresholdItem.FailValue != null)
            {
                // The Fail text is written unless the field allows empty and its DisplayValue
                // parses to infinity or NaN. For example, AllowEmpty true with DisplayValue "NaN"
                // leaves the Fail cell DBNull, while Unit and the range below are still set.
                if (!thresholdItem.FailValue.AllowEmpty || !(Double.TryParse(thresholdItem.FailValue.DisplayValue, out double unused) && (Double.IsInfinity(unused) || Double.IsNaN(unused))))
                {
                    row[Resources.Fail] = GetFormattedString(thresholdItem.FailValue.DisplayValue + @" " + thresholdItem.FailValue.Unit);
                }

                row[@"Unit"] = thresholdItem.FailValue.Unit;
            }
            else
            {
                row[Resources.Fail] = DBNull.Value;
            }

            if (thresholdItem.WarningValue != null)
            {
                row[Resources.Warning] = GetFormattedString(thresholdItem.WarningValue.DisplayValue + @" " + thresholdItem.WarningValue.Unit);
            }
            else
            {
                row[Resources.Warning] = DBNull.Value;
            }

            row[Resources.Apply + nameof(Field)] = thresholdItem.IsApply;
            row[Resources.Fail + nameof(Field)] = thresholdItem.FailValue;
            row[Resources.Warning + nameof(Field)] = thresholdItem.WarningValue;
            row[@"UnitType"] = thresholdItem.UnitType;
            // Each new row starts as "same". UpdateApplyField clears this when a merged item
            // disagrees.
            row[@"IsApplySame"] = true;
            row[@"ThresholdsName"] = thresholdItem.ThresholdsTypeLoss;
            if (thresholdItem.FailValue != null)
            {
                row[@"MinValue"] = thresholdItem.FailValue.MinValue;
                row[@"MaxValue"] = thresholdItem.FailValue.MaxValue;
            }

            // The new row goes right after the last row of the same threshold type. If there is
            // none, it goes after the last row whose Name contains this item's name prefix, and
            // otherwise it is appended. This keeps related rows next to each other.
            int index_Same_Type = GetMaxIndexForSameType(thresholdItem, dt);
            int index_Name = GetMaxIndex(thresholdItem, dt);
            if (index_Same_Type >= 0)
            {
                dt.Rows.InsertAt(row, index_Same_Type + 1);
            }
            else if (index_Name >= 0)
            {
                dt.Rows.InsertAt(row, index_Name + 1);
            }
            else
            {
                dt.Rows.Add(row);
            }
        }

        /// <summary>
        /// Uses the item's name up to its first ';', or the whole name if it has none. Returns the
        /// index of the last row whose Name contains that prefix as a case-sensitive substring, or
        /// -1. For example, "IL;1310" looks for "IL"; with rows "IL;1550" at 0 and "ORL" at 1, the
        /// result is 0.
        /// </summary>
        public static int GetMaxIndex(ThresholdItem thresholdItem, DataTable dt)
        {
            string nameToFind = thresholdItem.Name;
            if (thresholdItem.Name.Contains(@";"))
            {
                nameToFind = thresholdItem.Name.Substring(0, thresholdItem.Name.IndexOf(@";", StringComparison.Ordinal));
            }

            int indexToInsert = -1;
            int index = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row[@"Name"].ToString().Contains(nameToFind) && indexToInsert < index)
                {
                    indexToInsert = index;
                }

                index++;
            }

            return indexToInsert;
        }

        /// <summary>
        /// Returns -1 when the item has no ThresholdsTypeLoss. Otherwise it returns the index of
        /// the last row whose ThresholdsName is exactly equal (case-sensitive), or -1 if none
        /// matches.
        /// </summary>
        public static int GetMaxIndexForSameType(ThresholdItem thresholdItem, DataTable dt)
        {
            if (string.IsNullOrEmpty(thresholdItem.ThresholdsTypeLoss))
            {
                return -1;
            }

            int index = 0;
            int indexToInsert = -1;
            foreach (DataRow row in dt.Rows)
            {
                if (row[@"ThresholdsName"].ToString().Equals(thresholdItem.ThresholdsTypeLoss) && indexToInsert < index)
                {
                    indexToInsert = index;
                }

                index++;
            }

            return indexToInsert;
        }

        /// <summary>
        /// To get the data set wise on the basis of wavelength which are present in the threshold item list for the bundled trait charts
        /// </summary>
        /// <param name="waveLengths"></param>
        /// <returns>The data set based on the measurement count 'waveLengths' </returns>
        internal DataSet GetDataSet(List<double> waveLengths)
        {
            return new DataSet { Tables = { GetDataTable(waveLengths) } };
        }

        /// <summary>
        /// This will create and data table based on wavelength which are present in the thresholdItem list for the c1flex grid
        /// </summary>
        /// <param name="waveLengths"></param>
        /// <returns>The wavelength wise data table</returns>
        private DataTable GetDataTable(List<double> waveLengths)
        {
            // All wavelengths share one table, filled in list order. An item at a later wavelength
            // whose name is already in the table is merged into that row instead of adding a new
            // one. CellContainsValue keeps a repeated wavelength from duplicating text.
            DataTable dataTable = new DataTable();
            AddDataColumn(dataTable);
            foreach (double wavelength in waveLengths)
            {
                AddData(dataTable, wavelength);
            }

            return dataTable;
        }
    }

    /// <summary>
    /// Does the same job as the standard layout for min/max items. Each row has separate apply
    /// flags, fail texts and field objects for the minimum and the maximum, and shares the Unit,
    /// Name key and range columns.
    /// </summary>
    internal static class ThresholdGridMinMaxDataCreator
    {
        public static void AddDataColumn(DataTable dataTable, string thresholdTitle)
        {
            dataTable.Columns.Add(thresholdTitle);
            // The apply columns have fixed names, so code can address them, and take the Apply
            // resource text only as their caption.
            dataTable.Columns.Add(new DataColumn(@"ApplyMin", typeof(bool)) { Caption = Resources.Apply });
            dataTable.Columns.Add(Resources.Minimum, typeof(string));
            dataTable.Columns.Add(new DataColumn(@"ApplyMax", typeof(bool)) { Caption = Resources.Apply });
            dataTable.Columns.Add(Resources.Maximum, typeof(string));

            dataTable.Columns.Add(@"ApplyMinField", typeof(Field));
            dataTable.Columns.Add($"{Resources.Minimum}{nameof(Field)}", typeof(RangeField));
            dataTable.Columns.Add(@"ApplyMaxField", typeof(Field));
            dataTable.Columns.Add($"{Resources.Maximum}{nameof(Field)}", typeof(RangeField));

            dataTable.Columns.Add(@"UnitType", typeof(UnitType));
            dataTable.Columns.Add(@"Unit", typeof(string));
            dataTable.Columns.Add(@"Name", typeof(string));
            dataTable.Columns.Add(@"IsApplyMinSame", typeof(bool));
            dataTable.Columns.Add(@"IsApplyMaxSame", typeof(bool));
            dataTable.Columns.Add(@"ThresholdsName", typeof(string));
            dataTable.PrimaryKey = new[] { dataTable.Columns[@"Name"] };
            dataTable.Columns.Add(@"MinValue", typeof(double));
            dataTable.Columns.Add(@"MaxValue", typeof(double));
        }

        public static void AddOrUpdateDataRow(DataTable dt, ThresholdItemMinMax thresholdItem, string thresholdTitle)
        {
            // Rows are merged by the Name primary key added in AddDataColumn.
            DataRow row = dt.Rows.Find(thresholdItem.Name);
            if (row == null)
            {
                AddDataRow(thresholdItem, dt, thresholdTitle);
            }
            else
            {
                UpdateDataRow(thresholdItem, row);
            }
        }

        private static void AddDataRow(ThresholdItemMinMax thresholdItem, DataTable dt, string thresholdTitle)
        {
            if (!thresholdItem.DisplayInGrid)
            {
                return;
            }

            DataRow row = dt.NewRow();
            row[thresholdTitle] = thresholdItem.DisplayName == string.Empty ? thresholdItem.Name : thresholdItem.DisplayName;
            row[@"Name"] = thresholdItem.Name;

            // The same out variable is reused for the max flag further down. A missing or
            // unparsable apply value gives false.
            bool.TryParse(thresholdItem.IsApplyMin?.Value?.ToString(), out bool value);
            row[@"ApplyMin"] = value;
            row[@"ApplyMinField"] = thresholdItem.IsApplyMin;
            if (thresholdItem.FailValueMin != null)
            {
                // The Minimum text is left DBNull when the field allows empty and its DisplayValue
                // parses to infinity or NaN.
                if (!thresholdItem.FailValueMin.AllowEmpty || !(Double.TryParse(thresholdItem.FailValueMin.DisplayValue, out double unused) && (Double.IsInfinity(unused) || Double.IsNaN(unused))))
                {
                    row[Resources.Minimum] = ThresholdGridDataCreator.GetFormattedString(thresholdItem.FailValueMin.DisplayValue + @" " + thresholdItem.FailValueMin.Unit);
                }

                row[$"{Resources.Minimum}{nameof(Field)}"] = thresholdItem.FailValueMin;
                row[@"Unit"] = thresholdItem.FailValueMin.Unit;
                row[@"MinValue"] = thresholdItem.FailValue.MinValue;
                row[@"MaxValue"] = thresholdItem.FailValue.MaxValue;
            }


            bool.TryParse(thresholdItem.IsApplyMax?.Value?.ToString(), out value);
            row[@"ApplyMax"] = value;
            row[@"ApplyMaxField"] = thresholdItem.IsApplyMax;

            if (thresholdItem.FailValueMax != null)
            {
                if (!thresholdItem.FailValueMax.AllowEmpty || !(Double.TryParse(thresholdItem.FailValueMax.DisplayValue, out double unused) && (Double.IsInfinity(unused) || Double.IsNaN(unused))))
                {
                    row[Resources.Maximum] = ThresholdGridDataCreator.GetFormattedString(thresholdItem.FailValueMax.DisplayValue + @" " + thresholdItem.FailValueMax.Unit);
                }

                row[$"{Resources.Maximum}{nameof(Field)}"] = thresholdItem.FailValueMax;
                // When both sides are present, the max field's unit overwrites the one set from
                // the min field.
                row[@"Unit"] = thresholdItem.FailValueMax.Unit;
            }

            row[@"UnitType"] = thresholdItem.UnitType;
            row[@"IsApplyMinSame"] = true;
            row[@"IsApplyMaxSame"] = true;
            row[@"ThresholdsName"] = thresholdItem.ThresholdsTypeLoss;

            // Uses the same placement rules as the standard grid: after the same threshold type,
            // then after a matching name prefix, otherwise appended.
            int index_Same_Type = ThresholdGridDataCreator.GetMaxIndexForSameType(thresholdItem, dt);
            int index_Name = ThresholdGridDataCreator.GetMaxIndex(thresholdItem, dt);
            if (index_Same_Type >= 0)
            {
                dt.Rows.InsertAt(row, index_Same_Type + 1);
            }
            else if (index_Name >= 0)
            {
                dt.Rows.InsertAt(row, index_Name + 1);
            }
            else
            {
                dt.Rows.Add(row);
            }
        }

        /// <summary>
        /// Merges the min and max fail texts separately, and both calls narrow the same
        /// MinValue/MaxValue cells. The two apply flags are merged independently. There are no
        /// warning columns to update.
        /// </summary>
        private static void UpdateDataRow(ThresholdItemMinMax thresholdItem, DataRow row)
        {
            RangeField failValueField = thresholdItem.FailValueMin;
            if (failValueField?.Value != null)
            {
                ThresholdGridDataCreator.UpdateFailValueField(thresholdItem.FailValueMin, row, Resources.Minimum);
            }

            failValueField = thresholdItem.FailValueMax;
            if (failValueField?.Value != null)
            {
                ThresholdGridDataCreator.UpdateFailValueField(thresholdItem.FailValueMax, row, Resources.Maximum);
            }

            if (thresholdItem.IsApplyMin?.Value != null)
            {
                ThresholdGridDataCreator.UpdateApplyField(thresholdItem.IsApplyMin, row, @"IsApplyMinSame", @"ApplyMin");
            }

            if (thresholdItem.IsApplyMax?.Value != null)
            {
                ThresholdGridDataCreator.UpdateApplyField(thresholdItem.IsApplyMax, row, @"IsApplyMaxSame", @"ApplyMax");
            }

            // As in the standard grid, a stored RangeField is replaced only while it has no unit.
            if (!row[$"{Resources.Minimum}{nameof(Field)}"].Equals(DBNull.Value))
            {
                if (string.IsNullOrEmpty(((RangeField)row[$"{Resources.Minimum}{nameof(Field)}"]).Unit))
                {
                    row[$"{Resources.Minimum}{nameof(Field)}"] = thresholdItem.FailValueMin;
                }
            }

            if (!row[$"{Resources.Maximum}{nameof(Field)}"].Equals(DBNull.Value))
            {
                if (string.IsNullOrEmpty(((RangeField)row[$"{Resources.Maximum}{nameof(Field)}"]).Unit))
                {
                    row[$"{Resources.Maximum}{nameof(Field)}"] = thresholdItem.FailValueMax;
                }
            }
        }
    }
}
