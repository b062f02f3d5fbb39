/*
 * Flattens several related tables of a DataSet into one wide DataTable whose columns are named
 * "Table.Column". GetMergedData is the entry point. It either copies a single
 * measurement-independent table row by row, or sorts the requested tables into four groups:
 * multi-row wavelength, single-row wavelength, zone and plain. Each group is filled by its own
 * helper, keyed on MatchID or UniqueID values taken from the MatchedFilesDetails table. The
 * helpers share the merged table and find rows in it with DataTable.Select, so the order in which
 * groups and tables are filled decides which rows already exist when the next table is written.
 * Filtering runs either after each group or once at the end, and the result is sorted by
 * measurement order or MatchID plus any requested sort columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.AsposeReports.Classes;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Enums;
using DataTable = System.Data.DataTable;

namespace Ralsanex.FastReporter.AsposeReports
{
    /// <summary>
    /// Holds no per-call state of its own: all working data lives in locals and in the DataSet
    /// passed in. The one exception is the row filter of the MatchedFilesDetails default view,
    /// which GetMergedData changes and then restores during a call.
    /// </summary>
    internal class ProcessDataSet
    {
        /// <summary>
        /// The single shared instance, created when the type is initialized and handed out by
        /// GetInstance.
        /// </summary>
        private static readonly ProcessDataSet Instance = new ProcessDataSet();

        internal static ProcessDataSet GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// colDetails lists the (table, column) pairs to output. filterDetails is a filter
        /// expression whose Table.Column names Util.GetFilterColumnList extracts, and sortByColumns
        /// holds Table.Column names to sort by. applyFilterOnFinalResult chooses one filter pass at
        /// the end over a pass after each group is filled. The returned table may be a new one
        /// built from the filtered view rather than the table first created here.
        /// </summary>
        internal DataTable GetMergedData(List<ColumnDetails> colDetails, System.Data.DataSet dataSet, string filterDetails, List<string> sortByColumns,
            bool applyFilterOnFinalResult)
        {
            // filters holds every Table.Column name found in filterDetails. usedFilters records
            // those that belong to one of the grouped tables, so Util.ModifyFilters can rewrite
            // the expression from both lists.
            List<string> filters = new List<string>();
            List<string> usedFilters = new List<string>();
            // A new list, so the filter and sort columns appended below extend the working list
            // without changing the caller's colDetails.
            var colDetailsToFill = colDetails.ToList();
            if (!string.IsNullOrEmpty(filterDetails))
            {
                filters = Util.GetFilterColumnList(filterDetails);
            }

            DataTable mergedTable = null;
            // One group per source table. The group key is the table name that becomes the prefix
            // of every merged column taken from that table.
            var tablesToFill = colDetailsToFill.GroupBy(cols => cols.TableName);
            var col = tablesToFill.Count();

            if (dataSet.Tables.Contains("MatchedFilesDetails"))
            {
                _ = dataSet.Tables["MatchedFilesDetails"].DefaultView;
            }

            #region Excel measurement independent tables

            // The single-table path runs only when exactly one table is requested and that table
            // is listed as measurement independent. Its rows are copied as they are, with no key,
            // wavelength or order columns and no per-group filtering. With an empty colDetails the
            // count is zero, so the short-circuit keeps colDetails[0] from being read and the
            // dependent path runs instead.
            if (col == 1 && ExportExcelReports.GetLocalInstance().MeasurementIndependentTables.Contains(colDetails[0].TableName))
            {
                foreach (var tableAndData in tablesToFill)
                {
                    // Tables[name] yields null for a name the DataSet does not contain, so such a
                    // table produces no merged columns or rows here.
                    DataTable firstTable = dataSet.Tables[tableAndData.Key];
                    if (firstTable != null)
                    {
                        mergedTable = new DataTable();
                        if (ExportExcelReports.GetLocalInstance().MeasurementIndependentTables.Contains(firstTable.TableName))
                        {
                            FillMeasurementIndependentTable(dataSet, colDetailsToFill,
                                mergedTable, firstTable.DefaultView.ToTable());
                        }
                    }
                }
            }

            #endregion Excel measurement independent tables

            #region Excel measurement dependent tables

            else
            {
                // Each requested table that exists and has rows goes into exactly one of these
                // four lists. Membership is tested in order: wavelength dependent, wavelength
                // dependent with a single row, zone criteria, then the rest.
                List<string> tablesWithWaveLength = new List<string>();
                List<string> tablesWithWaveLengthWithSingleRow = new List<string>();
                List<string> tablesWithoutZoneAndWaveLength = new List<string>();
                List<string> tablesWithZone = new List<string>();
                mergedTable = new DataTable();
                foreach (var tableAndData in tablesToFill)
                {
                    // For the two threshold tables with the Fixed display setting, the first
                    // requested table is copied whole, like a measurement-independent table, and
                    // classification is skipped. The test looks at the first requested column's
                    // table rather than the group key, so it holds for every group whenever that
                    // first table is a threshold table.
                    if (colDetails[0].TableName.Equals("iOLMThresholds") ||
                        colDetails[0].TableName.Equals("iOLMCustomThresholds"))
                    {
                        if (ExportExcelReports.GetLocalInstance().DisplayThresholds ==
                            DisplayThresholdType.Fixed)
                        {
                            FillMeasurementIndependentTable(dataSet, colDetailsToFill, mergedTable,
                                dataSet.Tables[colDetails[0].TableName].DefaultView.ToTable());
                            continue;
                        }
                    }

                    // Tables that are missing or empty are not classified, so no helper reads
                    // them. They still get their columns below and appear as empty columns in the
                    // result.
                    DataTable tempDataTable = dataSet.Tables[tableAndData.Key];
                    if (tempDataTable != null && tempDataTable.Rows.Count > 0)
                    {
                        if (ExportExcelReports.GetLocalInstance().WavelengthDependentTables
                                .Contains(tempDataTable.TableName))
                        {
                            tablesWithWaveLength.Add(tableAndData.Key);
                        }
                        else if (ExportExcelReports.GetLocalInstance().WavelengthDependentTablesWithSingleRow
                                     .Contains(tempDataTable.TableName))
                        {
                            tablesWithWaveLengthWithSingleRow.Add(tableAndData.Key);
                        }
                        else if (ExportExcelReports.GetLocalInstance().ZoneCriteriaTables.Contains(tableAndData.Key))
                        {
                            tablesWithZone.Add(tableAndData.Key);
                        }
                        else
                        {
                            tablesWithoutZoneAndWaveLength.Add(tableAndData.Key);
                        }
                    }

                    //Add column to mergedTable
                    foreach (var cd in tableAndData.Where(cd => !mergedTable.Columns.Contains(tableAndData.Key + "." + cd.ColumnName))
                                 .Select(cd => cd))
                    {
                        // A column takes the source column's type when the table and column exist,
                        // so copied values keep their type. Otherwise it is added without a type,
                        // which DataTable makes a string column.
                        if (dataSet.Tables.Contains(cd.TableName) && dataSet.Tables[cd.TableName].Columns.Contains(cd.ColumnName))
                        {
                            mergedTable.Columns.Add(tableAndData.Key + "." + cd.ColumnName,
                                dataSet.Tables[cd.TableName].Columns[cd.ColumnName].DataType);
                        }
                        else
                        {
                            mergedTable.Columns.Add(tableAndData.Key + "." + cd.ColumnName);
                        }
                    }

                    // Filter names of this table that were not requested are added as extra
                    // columns and appended to the working column list. This lets the helpers copy
                    // their values and lets the row filter test them later. Names already present
                    // are still recorded in usedFilters, so the filter rewrite knows every column
                    // it can rely on.
                    foreach (var column in filters.Where(column => column.StartsWith(tableAndData.Key, StringComparison.Ordinal)))
                    {
                        if (!mergedTable.Columns.Contains(column))
                        {
                            usedFilters.Add(column);
                            mergedTable.Columns.Add(column);
                            // The name is split at its first dot: "Table.Col.Sub" gives table
                            // "Table" and column "Col.Sub". A name with no dot makes IndexOf
                            // return -1 and Substring throw, so each filter name must have the
                            // form Table.Column.
                            ColumnDetails temp = new ColumnDetails
                            {
                                TableName = column.Substring(0, column.IndexOf(".")),
                                ColumnName = column.Substring(column.IndexOf(".") + 1)
                            };
                            colDetailsToFill.Add(temp);
                        }
                        else
                        {
                            usedFilters.Add(column);
                        }
                    }

                    // Sort columns of this table that are not yet present are added the same way.
                    // Util.SortTable then finds them in the merged table, and the helpers copy
                    // their values.
                    foreach (string columnSplit in sortByColumns.Where(column => column.StartsWith(tableAndData.Key))
                                 .Where(column => !mergedTable.Columns.Contains(column)))
                    {
                        mergedTable.Columns.Add(columnSplit);
                        ColumnDetails temp = new ColumnDetails
                        {
                            TableName = columnSplit.Substring(0, columnSplit.IndexOf(".")),
                            ColumnName = columnSplit.Substring(columnSplit.IndexOf(".") + 1)
                        };
                        colDetailsToFill.Add(temp);
                    }
                }

                // Moving a name to the end of the list fixes when it is filled. The plain-table
                // helper processes CustomIdentifiers, Identification and MatchedFilesDetails last,
                // in that order, after every other plain table. The order matters because a later
                // table only lines up against rows the earlier ones created.
                if (tablesWithoutZoneAndWaveLength.Contains("CustomIdentifiers"))
                {
                    tablesWithoutZoneAndWaveLength.Remove("CustomIdentifiers");
                    tablesWithoutZoneAndWaveLength.Add("CustomIdentifiers");
                }

                if (tablesWithoutZoneAndWaveLength.Contains("Identification"))
                {
                    tablesWithoutZoneAndWaveLength.Remove("Identification");
                    tablesWithoutZoneAndWaveLength.Add("Identification");
                }

                if (tablesWithoutZoneAndWaveLength.Contains("MatchedFilesDetails"))
                {
                    tablesWithoutZoneAndWaveLength.Remove("MatchedFilesDetails");
                    tablesWithoutZoneAndWaveLength.Add("MatchedFilesDetails");
                }

                // iOLMLinkDetails is likewise filled after every other multi-row wavelength table.
                if (tablesWithWaveLength.Contains("iOLMLinkDetails"))
                {
                    tablesWithWaveLength.Remove("iOLMLinkDetails");
                    tablesWithWaveLength.Add("iOLMLinkDetails");
                }

                ReorderTablesWithZone(tablesWithZone);
                // UniqueID and the key columns below are added after all table columns, so they
                // come last in column order. UniqueID is untyped and therefore holds strings.
                mergedTable.Columns.Add("UniqueID");

                // MatchID exists only in matched-only mode or with the matched-files order
                // preference. The MatchID helpers and the MatchID sort both need this column to be
                // present.
                if (ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements.Contains(dataSet.DataSetName) ||
                    ExportExcelReports.GetInstance().MeasurementOrderPreference ==
                    ExcelReportMeasurementOrderPreference.ByMatchedFilesWindow)
                {
                    mergedTable.Columns.Add("MatchID", typeof(int));
                }

                // The shared Wavelength key column is typed double and exists only when some
                // wavelength table was classified.
                if (tablesWithWaveLength.Count > 0 || tablesWithWaveLengthWithSingleRow.Count > 0)
                {
                    mergedTable.Columns.Add("Wavelength", typeof(double));
                }

                // These columns are the identifiers FillZoneDependentData uses to tell zone rows
                // apart within one key.
                if (tablesWithZone.Count > 0)
                {
                    mergedTable.Columns.Add("FiberIndex", typeof(string));
                    mergedTable.Columns.Add("HiddenCriteriaId", typeof(string));
                    mergedTable.Columns.Add("HiddenZoneName", typeof(string));
                }

                // MeasurementOrder is always present so the ByMeasurementsWindow sort can use it.
                // Direction is filled by the plain-table helper only when a source table has a
                // Direction column.
                mergedTable.Columns.Add("MeasurementOrder", typeof(int));
                mergedTable.Columns.Add("Direction", typeof(string));

                // The wavelength helpers must see only MatchedFilesDetails rows that have a
                // wavelength. This condition is therefore ANDed onto any existing row filter of
                // that table's default view, or set alone when there is none, and updatedFilter
                // records that it must be removed again. If the existing filter already equals the
                // condition, it is left alone. MatchedFilesDetails must exist in the DataSet here,
                // or dereferencing the null lookup throws.
                string waveLength = "Wavelength is not null";
                bool updatedFilter = false;
                if (!string.IsNullOrEmpty(dataSet.Tables["MatchedFilesDetails"].DefaultView.RowFilter))
                {
                    if (waveLength != dataSet.Tables["MatchedFilesDetails"].DefaultView.RowFilter)
                    {
                        dataSet.Tables["MatchedFilesDetails"].DefaultView.RowFilter += " AND " + waveLength;
                        updatedFilter = true;
                    }
                }
                else
                {
                    dataSet.Tables["MatchedFilesDetails"].DefaultView.RowFilter = waveLength;
                    updatedFilter = true;
                }

                // In matched-only mode the keys are the distinct (MatchID, Wavelength,
                // MeasurementOrder) rows of the filtered view. For each key the multi-row helper
                // and then the single-row helper run, and with per-group filtering the merged
                // table is filtered again after each call.
                if (ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements.Contains(dataSet.DataSetName))
                {
                    if (tablesWithWaveLength.Count > 0 || tablesWithWaveLengthWithSingleRow.Count > 0)
                    {
                        foreach (DataRow distinctDataRow in dataSet.Tables["MatchedFilesDetails"].DefaultView.ToTable(true,
                                         "MatchID", "Wavelength",
                                         "MeasurementOrder").Rows)
                        {
                            // Convert.ToString gives the wavelength text that is placed into the
                            // Select expressions; for example 1550 becomes "1550". MatchID and
                            // MeasurementOrder must not be null, because Convert.ToInt32 throws on
                            // DBNull.
                            string waveLengthString = Convert.ToString(distinctDataRow["Wavelength"]);
                            int matchId = Convert.ToInt32(distinctDataRow["MatchID"]);
                            int measurementOrder = Convert.ToInt32(distinctDataRow["MeasurementOrder"]);
                            //Matched fiber and live fiber
                            if (tablesWithWaveLength.Count > 0)
                            {
                                FillWavelengthDataWithMatchId(colDetailsToFill,
                                    dataSet, mergedTable, tablesWithWaveLength, matchId, waveLengthString);
                                if (!applyFilterOnFinalResult)
                                {
                                    // GetFilteredResult can return a different table, so the
                                    // reference is replaced before the next key is processed.
                                    mergedTable = GetFilteredResult(mergedTable, filterDetails, filters, usedFilters, tablesWithWaveLength);
                                }
                            }

                            //Single
                            if (tablesWithWaveLengthWithSingleRow.Count > 0)
                            {
                                FillSingleWaveLengthDataWithMatchId(colDetailsToFill, dataSet,
                                    mergedTable, tablesWithWaveLengthWithSingleRow, matchId, waveLengthString, measurementOrder);
                                if (!applyFilterOnFinalResult)
                                {
                                    mergedTable = GetFilteredResult(mergedTable, filterDetails, filters, usedFilters, tablesWithWaveLengthWithSingleRow);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (tablesWithWaveLength.Count > 0 || tablesWithWaveLengthWithSingleRow.Count > 0)
                    {
                        // Outside matched-only mode the keys are the distinct (UniqueID,
                        // Wavelength, MatchID, MeasurementOrder) rows, and the helpers look up
                        // rows by UniqueID and wavelength.
                        var distinctRowTable = dataSet.Tables["MatchedFilesDetails"].DefaultView.ToTable(true, "UniqueID",
                            "Wavelength", "MatchID", "MeasurementOrder");
                        distinctRowTable = distinctRowTable.DefaultView.ToTable();
                        // Both calls walk the same key rows. Every multi-row table is filled for
                        // every key before any single-row table runs, so single-row values reach
                        // each row the multi-row tables created.
                        mergedTable = UpdateMergedTableForTablesWithWavelength(dataSet, filterDetails, applyFilterOnFinalResult, distinctRowTable,
                            tablesWithWaveLength, colDetailsToFill, mergedTable, filters, usedFilters);
                        mergedTable = UpdateMergedTableWithSingleWavelengthTable(dataSet, filterDetails, applyFilterOnFinalResult, distinctRowTable,
                            tablesWithWaveLengthWithSingleRow, colDetailsToFill, mergedTable, filters, usedFilters);
                    }
                }
                // The added condition is removed again. If it is the whole filter, the filter is
                // cleared; otherwise the " AND condition" text is cut out. For example "A=1 AND
                // Wavelength is not null" returns to "A=1".
                if (updatedFilter)
                {
                    if (dataSet.Tables["MatchedFilesDetails"].DefaultView.RowFilter == waveLength)
                    {
                        dataSet.Tables["MatchedFilesDetails"].DefaultView.RowFilter = string.Empty;
                    }
                    else
                    {
                        dataSet.Tables["MatchedFilesDetails"].DefaultView.RowFilter =
                            dataSet.Tables["MatchedFilesDetails"].DefaultView.RowFilter.Replace(" AND " + waveLength, string.Empty);
                    }
                }

                //Tables With Zone
                if (tablesWithZone.Count > 0)
                {
                    // Zone and plain tables run after the filter is restored, so their keys come
                    // from every MatchedFilesDetails row, including rows without a wavelength.
                    // They key on MatchID in matched-only mode and on UniqueID otherwise. Zone
                    // tables are filled before plain tables.
                    FillZoneDependentData(colDetailsToFill, dataSet, mergedTable, tablesWithZone,
                        ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements.Contains(dataSet.DataSetName)
                            ? "MatchID" : "UniqueID");
                    if (!applyFilterOnFinalResult)
                    {
                        mergedTable = GetFilteredResult(mergedTable, filterDetails, filters, usedFilters, tablesWithZone);
                    }
                }
                //Without any wavelength and zone tables
                if (tablesWithoutZoneAndWaveLength.Count > 0)
                {
                    // Plain tables are filled last. When the plain helper adds rows for surplus
                    // source rows, it copies into them the columns other tables already filled.
                    FillWaveLengthIndependentData(colDetailsToFill, dataSet, mergedTable, tablesWithoutZoneAndWaveLength,
                        ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements.Contains(dataSet.DataSetName)
                            ? "MatchID" : "UniqueID");
                    if (!applyFilterOnFinalResult)
                    {
                        mergedTable = GetFilteredResult(mergedTable, filterDetails, filters, usedFilters, tablesWithoutZoneAndWaveLength);
                    }
                }
            }

            #endregion Excel measurement dependent tables

            #region Updation and sorting of final table

            // When MatchedFilesDetails.Wavelength was requested, its cells are overwritten with
            // the row's key wavelength, so each row shows the wavelength it was merged under.
            if (mergedTable.Columns.Contains("MatchedFilesDetails.Wavelength") && mergedTable.Columns.Contains("Wavelength"))
            {
                foreach (DataRow dataRow in mergedTable.Rows)
                {
                    dataRow["MatchedFilesDetails.Wavelength"] = dataRow["Wavelength"];
                }
            }

            // The sort key is MeasurementOrder under the ByMeasurementsWindow preference,
            // otherwise MatchID when that column exists, otherwise nothing. For example, with
            // MatchID present and the other preference, the view sort becomes "MatchID Asc".
            string sort = "";
            string sortByField = string.Empty;

            if (ExportExcelReports.GetInstance().MeasurementOrderPreference ==
                ExcelReportMeasurementOrderPreference.ByMeasurementsWindow)
            {
                sortByField = "MeasurementOrder";
            }
            else if (mergedTable.Columns.Contains("MatchID"))
            {
                sortByField = "MatchID";
            }

            if (!string.IsNullOrEmpty(sortByField))
            {
                sort = (sort == string.Empty) ? sortByField : (sort + ", " + sortByField);
            }

            if (sort != string.Empty)
            {
                sort += " Asc";
                // The sort is set on the default view only. A later DefaultView.ToTable in
                // GetFilteredResult copies rows in the view's order.
                mergedTable.DefaultView.Sort = sort;
            }

            Util.SortTable(mergedTable, sortByColumns);
            // With final filtering, passing null as the table list makes GetFilteredResult apply
            // the whole rewritten filter once, after all groups are filled.
            if (applyFilterOnFinalResult)
            {
                mergedTable = GetFilteredResult(mergedTable, filterDetails, filters, usedFilters, null);
            }

            #endregion Updation and sorting of final table

            return mergedTable;
        }

        /// <summary>
        /// Moves FIPTable, FIPThresholds and FiberSummary, where present, to the end of the list in
        /// that order, changing the list in place, so they are filled after the other zone tables.
        /// For example [FiberSummary, A, FIPTable] becomes [A, FIPTable, FiberSummary].
        /// </summary>
        private static void ReorderTablesWithZone(List<string> tablesWithZones)
        {
            if (tablesWithZones.Contains("FIPTable"))
            {
                tablesWithZones.Remove("FIPTable");
                tablesWithZones.Add("FIPTable");
            }

            if (tablesWithZones.Contains("FIPThresholds"))
            {
                tablesWithZones.Remove("FIPThresholds");
                tablesWithZones.Add("FIPThresholds");
            }

            if (tablesWithZones.Contains("FiberSummary"))
            {
                tablesWithZones.Remove("FiberSummary");
                tablesWithZones.Add("FiberSummary");
            }
        }

        /// <summary>
        /// Runs the single-row helper once per key row, in the order of distinctRowTable. When
        /// filtering is per group, it filters after each call, and it returns the possibly replaced
        /// merged table, which the caller must keep using.
        /// </summary>
        private DataTable UpdateMergedTableWithSingleWavelengthTable(System.Data.DataSet dataSet, string filterDetails, bool applyFilterOnFinalResult, DataTable distinctRowTable,
            List<string> tablesWithWaveLengthWithSingleRow, List<ColumnDetails> colDetailsToFill, DataTable mergedTable, List<string> filters, List<string> usedFilters)
        {
            foreach (var dataRow in distinctRowTable.Rows)
            {
                var row = (DataRow)dataRow;
                // Convert.ToString turns a DBNull UniqueID into an empty string. MeasurementOrder
                // must be non-null, since Convert.ToInt32 throws on DBNull.
                string currentId = Convert.ToString(row["UniqueID"]);
                string currentWaveLength = Convert.ToString(row["Wavelength"]);
                int measurementOrder = Convert.ToInt32(row["MeasurementOrder"]);
                if (tablesWithWaveLengthWithSingleRow.Count > 0)
                    {
                        //for live fiber

                        FillSingleWaveLengthDataWithoutMatchId(colDetailsToFill,
                            dataSet, mergedTable, tablesWithWaveLengthWithSingleRow, currentId, currentWaveLength, measurementOrder);
                        if (!applyFilterOnFinalResult)
                        {
                            mergedTable = GetFilteredResult(mergedTable, filterDetails, filters, usedFilters, tablesWithWaveLengthWithSingleRow);
                        }
                    }
            }

            return mergedTable;
        }

        /// <summary>
        /// Same loop as the single-row version, but it drives the multi-row helper. Its result must
        /// likewise replace the caller's merged table reference.
        /// </summary>
        private DataTable UpdateMergedTableForTablesWithWavelength(System.Data.DataSet dataSet, string filterDetails, bool applyFilterOnFinalResult, DataTable distinctRowTable,
            List<string> tablesWithWaveLength, List<ColumnDetails> colDetailsToFill, DataTable mergedTable, List<string> filters, List<string> usedFilters)
        {
            foreach (var dataRow in distinctRowTable.Rows)
            {
                var row = (DataRow)dataRow;
                string currentId = Convert.ToString(row["UniqueID"]);
                string currentWaveLength = Convert.ToString(row["Wavelength"]);
                int measurementOrder = Convert.ToInt32(row["MeasurementOrder"]);

                if (tablesWithWaveLength.Count > 0)
                {
                    //for live fiber
                    FillWavelengthDataWithoutMatchId(colDetailsToFill,
                        dataSet, mergedTable, tablesWithWaveLength, currentId, currentWaveLength, measurementOrder);
                    if (!applyFilterOnFinalResult)
                    {
                        mergedTable = GetFilteredResult(mergedTable, filterDetails, filters, usedFilters, tablesWithWaveLength);
                    }
                }
            }

            return mergedTable;
        }

        /// <summary>
        /// Applies the report filter through the merged table's default view. With a null table
        /// list, the whole filter is used, rewritten by Util.ModifyFilters from all filter and
        /// used-filter names. With a table list, only the names mentioning one of those tables are
        /// passed. Nothing is filtered when the list is empty, when there are no filters, or when
        /// no name matches. A filtered result is a new table from DefaultView.ToTable, holding only
        /// the rows that pass RowFilter.
        /// </summary>
        private DataTable GetFilteredResult(DataTable mergedTable, string filterDetails, List<string> filters, List<string> usedFilters, List<string> tables)
        {
            DataTable finalResult;
            if (tables == null)
            {
                string modifiedFilter = Util.ModifyFilters(filterDetails, filters, usedFilters);
                mergedTable.DefaultView.RowFilter = modifiedFilter;
                finalResult = mergedTable.DefaultView.ToTable();
                mergedTable.Dispose();
            }
            else if (tables.Count > 0 && filters.Count > 0)
            {
                // Filter names and used-filter names are narrowed by the same table list, so
                // ModifyFilters receives a matching pair.
                List<string> applicableFilters = GetApplicableFilters(filters, tables);
                List<string> applicableUsedFilters = GetApplicableFilters(usedFilters, tables);

                if (applicableFilters.Count > 0)
                {
                    string modifiedFilter = Util.ModifyFilters(filterDetails, applicableFilters, applicableUsedFilters);
                    mergedTable.DefaultView.RowFilter = modifiedFilter;
                    finalResult = mergedTable.DefaultView.ToTable();
                    mergedTable.Dispose();
                    return finalResult;
                }

                finalResult = mergedTable;
                mergedTable.Dispose();
            }
            else
            {
                finalResult = mergedTable;
                mergedTable.Dispose();
            }

            return finalResult;
        }

        /// <summary>
        /// Keeps each filter name that contains any of the table names, compared case-insensitively
        /// as substrings. The break adds each filter at most once, and the original order is kept.
        /// For example, tables [FIPTable] keep "fiptable.Result" but drop "Identification.Name".
        /// </summary>
        private static List<string> GetApplicableFilters(List<string> filters, List<string> tables)
        {
            List<string> applicableFilters = new List<string>();
            foreach (string filter in filters)
            {
                foreach (string table in tables)
                {
                    if (filter.ToLower().Contains(table.ToLower()))

                    {
                        applicableFilters.Add(filter);
                        break;
                    }
                }
            }

            return applicableFilters;
        }

        #region Private Methods

        /// <summary>
        /// Adds one column per requested column of tempTable, typed like the source column when it
        /// exists, then copies every row of tempTable into a new merged row. An empty tempTable
        /// returns before any column is added. Columns are named from tempTable.TableName;
        /// DefaultView.ToTable keeps the source table's name, which is what matches the copy to
        /// colDetailsToFill.
        /// </summary>
        private static void FillMeasurementIndependentTable(System.Data.DataSet dataSet,
            List<ColumnDetails> colDetailsToFill, DataTable mergedTable, DataTable tempTable)
        {
            var tableColumns = colDetailsToFill.Where(cols => cols.TableName.Equals(tempTable.TableName));
            if (tempTable.Rows.Count <= 0)
            {
                return;
            }

            foreach (var cols in tableColumns)
            {
                if (dataSet.Tables.Contains(cols.TableName) &&
                    dataSet.Tables[cols.TableName].Columns.Contains(cols.ColumnName))
                {
                    mergedTable.Columns.Add(tempTable.TableName + "." + cols.ColumnName,
                        dataSet.Tables[cols.TableName].Columns[cols.ColumnName].DataType);
                }
                else
                {
                    mergedTable.Columns.Add(tempTable.TableName + "." + cols.ColumnName);
                }
            }

            foreach (DataRow dataRow in tempTable.Rows)
            {
                DataRow dataRowToBeInserted = mergedTable.NewRow();

                // Every entry of colDetailsToFill is read from the source row, not only this
                // table's entries. Each entry's column must therefore exist in tempTable, or the
                // DataRow indexer throws. Null source cells are skipped and stay DBNull.
                foreach (var cols in from cols in colDetailsToFill
                                     where
                                         dataRow[cols.ColumnName] !=
                                         DBNull.Value
                                     select cols)
                {
                    dataRowToBeInserted[cols.TableName + "." + cols.ColumnName] = dataRow[cols.ColumnName];
                }

                mergedTable.Rows.Add(dataRowToBeInserted);
            }
        }

        // Code written specifically to handle interval,average,value tables
        //For single row with match id
        private void FillWavelengthDataWithMatchId(List<ColumnDetails> colDetails, System.Data.DataSet dataSet,
            DataTable mergedTable, List<string> tablesWithWaveLength, int matchId, string waveLength)
        {
            // For each multi-row wavelength table, finds its rows for this MatchID and wavelength.
            // The first row is written into the merged row with that key, which is created first
            // if missing. Each further matching row becomes a merged row of its own. Only non-null
            // source values are written, so a later table does not blank cells an earlier one set.
            // Any exception ends the whole call without being reported, leaving the tables after
            // the failing one unfilled.
            try
            {
                foreach (string tableName in tablesWithWaveLength)
                {
                    var tableColumns = colDetails.Where(cols => cols.TableName.Equals(tableName));
                    // Each listed name refers to a table with rows, since GetMergedData lists only
                    // tables it found non-empty.
                    DataTable tempDataTable = dataSet.Tables[tableName];

                    if (tempDataTable.Rows.Count > 0)
                    {
                        // The filter joins the numeric MatchID and the quoted wavelength text. For
                        // example, MatchID 3 at 1550 gives "MatchID = 3 and Wavelength='1550' ".
                        DataRow[] dataRowsFromTempTable =
                            tempDataTable.Select("MatchID = " + matchId + " and Wavelength='" + waveLength + "' ");

                        if (dataRowsFromTempTable.Length == 0)
                        {
                            dataRowsFromTempTable =
                                tempDataTable.Select("MatchID = " + matchId + " and Wavelength='" + waveLength + "'");
                        }

                        if (dataRowsFromTempTable.Length != 0)
                        {
                            // The merged table is searched by the same pair, and the first row
                            // returned receives the values. Selecting again after the add makes
                            // the new row element 0.
                            DataRow[] dataRowsFromMergedTable =
                                mergedTable.Select("Wavelength='" + waveLength + "' and MatchID=" + matchId);

                            if (dataRowsFromMergedTable.Length == 0)
                            {
                                DataRow dataRowToBeInserted = mergedTable.NewRow();
                                dataRowToBeInserted["MatchID"] = matchId;
                                dataRowToBeInserted["Wavelength"] = waveLength;
                                // A new key row takes the UniqueID of the first source row found
                                // for this key. It gets no MeasurementOrder.
                                dataRowToBeInserted["UniqueID"] = dataRowsFromTempTable[0]["UniqueID"];
                                mergedTable.Rows.Add(dataRowToBeInserted);
                                dataRowsFromMergedTable =
                                    mergedTable.Select("Wavelength='" + waveLength + "' and MatchID=" + matchId);
                            }

                            foreach (ColumnDetails cols in tableColumns)
                            {
                                if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName))
                                {
                                    if (dataRowsFromTempTable[0][cols.ColumnName] != DBNull.Value)
                                    {
                                        dataRowsFromMergedTable[0][cols.TableName + "." + cols.ColumnName] =
                                            dataRowsFromTempTable[0][cols.ColumnName];
                                    }
                                }
                            }

                            // Extra source rows for the same key are appended as separate merged
                            // rows, each with its own UniqueID. They are not combined with an
                            // existing row and carry no MeasurementOrder.
                            if (dataRowsFromTempTable.Length > 1)
                            {
                                for (int i = 1; i < dataRowsFromTempTable.Length; i++)
                                {
                                    try
                                    {
                                        if (matchId == Convert.ToInt32(dataRowsFromTempTable[i]["MatchID"]) &&
                                            waveLength == dataRowsFromTempTable[i]["Wavelength"].ToString())
                                        {
                                            DataRow dataRowToBeInserted = mergedTable.NewRow();
                                            dataRowToBeInserted["Wavelength"] = waveLength;
                                            dataRowToBeInserted["MatchID"] = matchId;
                                            dataRowToBeInserted["UniqueID"] =
                                                dataRowsFromTempTable[i]["UniqueID"];
                                            foreach (ColumnDetails cols in tableColumns)
                                            {
                                                if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName))
                                                {
                                                    if (dataRowsFromTempTable[i][cols.ColumnName] != DBNull.Value)
                                                    {
                                                        dataRowToBeInserted[cols.TableName + "." + cols.ColumnName] =
                                                            dataRowsFromTempTable[i][cols.ColumnName];
                                                    }
                                                }
                                            }

                                            mergedTable.Rows.Add(dataRowToBeInserted);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // Code written specifically to handle interval,average,value tables
        //For single row without match id
        private void FillWavelengthDataWithoutMatchId(List<ColumnDetails> colDetails, System.Data.DataSet dataSet,
            DataTable mergedTable, List<string> tablesWithWaveLength, string uniqueId, string waveLength, int measurementOrder)
        {
            // Same merge as the MatchID version, but keyed on UniqueID and wavelength, with no
            // exception handling. keyWaveLength keeps the caller's wavelength, because the
            // threshold fallback below can replace waveLength for one table; it is reset at the
            // start of each table.
            string keyWaveLength = waveLength;
            foreach (string tableName in tablesWithWaveLength)
            {
                waveLength = keyWaveLength;
                var tableColumns = colDetails.Where(cols => cols.TableName.Equals(tableName));
                DataTable tempDataTable = dataSet.Tables[tableName];

                if (tempDataTable.Rows.Count > 0)
                {
                    // The UniqueID goes through Utilities.ReplaceEscapeChars before it is quoted
                    // in the filter text, while new merged rows store the raw value.
                    DataRow[] dataRowsFromTempTable = tempDataTable.Select("Wavelength='" + waveLength + "' and UniqueID='" +
                                                                           Utilities.ReplaceEscapeChars(uniqueId) + "'");

                    //non-zone iOLM tables
                    if (dataRowsFromTempTable.Length == 0 && dataSet.Tables["iOLMThresholds"] != null)
                    {
                        // When a table has no row at the key wavelength and an iOLMThresholds
                        // table exists, each threshold row's wavelength is tried in turn until one
                        // matches. For example, key 1310 with threshold rows at 1550 and 1625
                        // tries 1550 first, and tries 1625 only if 1550 found nothing. A match
                        // makes that wavelength the one the merged row is found or created under.
                        for (int n = 0; n < dataSet.Tables["iOLMThresholds"].Rows.Count; n++)
                        {
                            if (dataRowsFromTempTable.Length == 0)
                            {
                                waveLength = dataSet.Tables["iOLMThresholds"].Rows[n]["Wavelength"].ToString();
                                dataRowsFromTempTable = tempDataTable.Select("Wavelength='" + waveLength + "' and UniqueID='" +
                                                                             Utilities.ReplaceEscapeChars(uniqueId) + "'");
                            }
                        }
                    }

                    if (dataRowsFromTempTable.Length != 0)
                    {
                        DataRow[] dataRowsFromMergedTable = mergedTable.Select("Wavelength='" + waveLength + "' and UniqueID='" +
                                                                               Utilities.ReplaceEscapeChars(uniqueId) + "'");

                        // A new key row takes the key's MeasurementOrder. Unlike the MatchID
                        // version, null source values are copied too, so this table can overwrite
                        // earlier cells with DBNull.
                        if (dataRowsFromMergedTable.Length == 0)
                        {
                            DataRow dataRowToBeInserted = mergedTable.NewRow();
                            dataRowToBeInserted["UniqueID"] = uniqueId;
                            dataRowToBeInserted["Wavelength"] = waveLength;
                            dataRowToBeInserted["MeasurementOrder"] = measurementOrder;
                            mergedTable.Rows.Add(dataRowToBeInserted);
                            dataRowsFromMergedTable = mergedTable.Select("Wavelength='" + waveLength + "' and UniqueID='" +
                                                                         Utilities.ReplaceEscapeChars(uniqueId) + "'");
                        }

                        foreach (var cols in tableColumns)
                        {
                            if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName))
                            {
                                dataRowsFromMergedTable[0][cols.TableName + "." + cols.ColumnName] =
                                    dataRowsFromTempTable[0][cols.ColumnName];
                            }
                        }

                        // Extra source rows for the same key become separate merged rows with
                        // UniqueID and wavelength. They get no MeasurementOrder.
                        if (dataRowsFromTempTable.Length > 1)
                        {
                            for (int i = 1; i < dataRowsFromTempTable.Length; i++)
                            {
                                if (uniqueId == dataRowsFromTempTable[i]["UniqueID"].ToString() &&
                                    waveLength == dataRowsFromTempTable[i]["Wavelength"].ToString())
                                {
                                    var dataRowToBeInserted = mergedTable.NewRow();
                                    dataRowToBeInserted["UniqueID"] = dataRowsFromTempTable[i]["UniqueID"];
                                    dataRowToBeInserted["Wavelength"] = waveLength;
                                    foreach (var cols in tableColumns)
                                    {
                                        if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName))
                                        {
                                            dataRowToBeInserted[cols.TableName + "." + cols.ColumnName] =
                                                dataRowsFromTempTable[i][cols.ColumnName];
                                        }
                                    }

                                    mergedTable.Rows.Add(dataRowToBeInserted);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Code written specifically to handle single row tables  with match id
        private void FillSingleWaveLengthDataWithMatchId(List<ColumnDetails> colDetails, System.Data.DataSet dataSet,
            DataTable mergedTable, List<string> tablesWithWaveLength, int matchId, string waveLength, int measurementOrder)
        {
            // Single-row variant for matched-only mode: only the first source row for the MatchID
            // and wavelength is used. Its non-null values are written into every merged row
            // carrying that key. A missing key row is created with MatchID, MeasurementOrder,
            // Wavelength and the source UniqueID. Any exception ends the call without being
            // reported.
            try
            {
                foreach (string tableName in tablesWithWaveLength)
                {
                    var tableColumns = colDetails.Where(cols => cols.TableName.Equals(tableName));
                    DataTable tempDataTable = dataSet.Tables[tableName];

                    if (tempDataTable.Rows.Count > 0)
                    {
                        DataRow[] dataRowsFromTempTable = tempDataTable.Select("MatchID = " + matchId + " and Wavelength='" + waveLength + "' ");

                        if (dataRowsFromTempTable.Length == 0)
                        {
                            dataRowsFromTempTable = tempDataTable.Select("MatchID = " + matchId + " and Wavelength='" + waveLength + "'");
                        }

                        if (dataRowsFromTempTable.Length != 0)
                        {
                            DataRow[] dataRowsFromMergedTable = mergedTable.Select("Wavelength='" + waveLength + "' and MatchID=" + matchId);

                            if (dataRowsFromMergedTable.Length == 0)
                            {
                                DataRow dataRowToBeInserted = mergedTable.NewRow();
                                dataRowToBeInserted["MatchID"] = matchId;
                                dataRowToBeInserted["MeasurementOrder"] = measurementOrder;
                                dataRowToBeInserted["Wavelength"] = waveLength;
                                dataRowToBeInserted["UniqueID"] = dataRowsFromTempTable[0]["UniqueID"];
                                mergedTable.Rows.Add(dataRowToBeInserted);
                                dataRowsFromMergedTable = mergedTable.Select("Wavelength='" + waveLength + "' and MatchID=" + matchId);
                            }

                            // Writing into every matching row rather than only the first spreads
                            // the single row's values across all rows the multi-row tables made.
                            // For example, three merged rows at MatchID 2 and 1550 each receive
                            // this table's values.
                            foreach (var outerRow in dataRowsFromMergedTable)
                            {
                                foreach (ColumnDetails cols in tableColumns)
                                {
                                    if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName))
                                    {
                                        if (dataRowsFromTempTable[0][cols.ColumnName] != DBNull.Value)
                                        {
                                            outerRow[cols.TableName + "." + cols.ColumnName] =
                                                dataRowsFromTempTable[0][cols.ColumnName];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // Code written specifically to handle  single row tables without match id
        private void FillSingleWaveLengthDataWithoutMatchId(List<ColumnDetails> colDetails, System.Data.DataSet dataSet,
            DataTable mergedTable, List<string> tablesWithWaveLength, string uniqueId, string waveLength, int measurementOrder)
        {
            // Same as the MatchID single-row variant, but keyed on the escaped UniqueID and the
            // wavelength. It has no exception handling and no threshold fallback, and null source
            // values are copied as well.
            foreach (string tableName in tablesWithWaveLength)
            {
                var tableColumns = colDetails.Where(cols => cols.TableName.Equals(tableName));
                DataTable tempDataTable = dataSet.Tables[tableName];

                if (tempDataTable.Rows.Count > 0)
                {
                    DataRow[] dataRowsFromTempTable = tempDataTable.Select("Wavelength='" + waveLength + "' and UniqueID='" +
                                                                           Utilities.ReplaceEscapeChars(uniqueId) + "'");

                    if (dataRowsFromTempTable.Length != 0)
                    {
                        DataRow[] dataRowsFromMergedTable = mergedTable.Select("Wavelength='" + waveLength + "' and UniqueID='" +
                                                                               Utilities.ReplaceEscapeChars(uniqueId) + "'");

                        if (dataRowsFromMergedTable.Length == 0)
                        {
                            DataRow dataRowToBeInserted = mergedTable.NewRow();
                            dataRowToBeInserted["UniqueID"] = uniqueId;
                            dataRowToBeInserted["Wavelength"] = waveLength;
                            dataRowToBeInserted["MeasurementOrder"] = measurementOrder;
                            mergedTable.Rows.Add(dataRowToBeInserted);
                            dataRowsFromMergedTable = mergedTable.Select("Wavelength='" + waveLength + "' and UniqueID='" +
                                                                         Utilities.ReplaceEscapeChars(uniqueId) + "'");
                        }

                        // Every merged row with this UniqueID and wavelength receives the first
                        // source row's values, including rows added earlier by multi-row tables.
                        foreach (var outerRow in dataRowsFromMergedTable)
                        {
                            foreach (ColumnDetails cols in tableColumns)
                            {
                                if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName))
                                {
                                    outerRow[cols.TableName + "." + cols.ColumnName] =
                                        dataRowsFromTempTable[0][cols.ColumnName];
                                }
                            }
                        }
                    }
                }
            }
        }

        //For tables which have no zone and no wavelength. without  zone and without wavelength,measurement independent 
        private static void FillWaveLengthIndependentData(List<ColumnDetails> colDetails, System.Data.DataSet dataSet,
            DataTable mergedTable, List<string> tablesWithoutWaveLength, string field)
        {
            // Keys are the distinct values of field, MatchID or UniqueID, in the
            // MatchedFilesDetails default view, and for each key the plain tables are filled in
            // list order. Source rows with that key are lined up by position against the merged
            // rows with that key. A one-row source writes into all of them; a longer source fills
            // them in order and adds rows for its surplus. With no keys the method returns at
            // once.
            DataTable tableWithDistField =
                dataSet.Tables["MatchedFilesDetails"].DefaultView.ToTable("temp", true, field);
            if (tableWithDistField.Rows.Count <= 0)
            {
                return;
            }

            foreach (DataRow dataRow in tableWithDistField.Rows)
            {
                // Keys are compared as quoted text. For example, field MatchID with value 4 gives
                // the filter "MatchID='4'".
                string generatedValue = Convert.ToString(dataRow[field]);
                // addFlag marks that rows for this key were just added, so the next use must
                // select the merged rows again to see them.
                bool addFlag = false;
                foreach (string tableName in tablesWithoutWaveLength)
                {
                    var tableColumns = colDetails.Where(cols => cols.TableName.Equals(tableName));
                    // index counts merged rows already written by this table and starts at zero
                    // for each table.
                    int index = 0;
                    DataTable tempDataTable = dataSet.Tables[tableName];
                    if (tempDataTable.Rows.Count > 0)
                    {
                        DataRow[] dataRowsFromTempTable = tempDataTable.Select(field + "='" + Utilities.ReplaceEscapeChars(generatedValue) + "'");

                        //If the table has no row for this value then don't fill this row
                        if (dataRowsFromTempTable.Length != 0)
                        {
                            DataRow[] dataRowsFromMergedTable = mergedTable.Select(field + "='" + Utilities.ReplaceEscapeChars(generatedValue) + "'");
                            int curCount = dataRowsFromMergedTable.Length;

                            //if ID not in final table then add row
                            if (dataRowsFromMergedTable.Length == 0)
                            {
                                // A fresh key row gets only the key value. The table's own values
                                // are written by the position logic below.
                                DataRow dataRowToBeInserted = mergedTable.NewRow();
                                dataRowToBeInserted[field] = dataRow[field];
                                mergedTable.Rows.Add(dataRowToBeInserted);
                                addFlag = true;
                            }

                            if (addFlag)
                            {
                                dataRowsFromMergedTable = mergedTable.Select(field + "='" + Utilities.ReplaceEscapeChars(generatedValue) + "'");
                                curCount = dataRowsFromMergedTable.Length;
                                addFlag = false;
                            }

                            // A single source row is written into every merged row with this key,
                            // overwriting earlier values. Direction is also copied when both
                            // tables have that column. For example, two merged rows with the same
                            // UniqueID both receive the one row of the table.
                            if (dataRowsFromTempTable.Length == 1)
                            {
                                for (; curCount != index; index++)
                                {
                                    //fill missing index
                                    foreach (ColumnDetails cols in tableColumns)
                                    {
                                        if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName))
                                        {
                                            dataRowsFromMergedTable[index][cols.TableName + "." + cols.ColumnName] =
                                                dataRowsFromTempTable[0][cols.ColumnName];
                                        }

                                        if (mergedTable.Columns.Contains("Direction") && tempDataTable.Columns.Contains("Direction"))
                                        {
                                            dataRowsFromMergedTable[index]["Direction"] =
                                                dataRowsFromTempTable[0]["Direction"];
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With several source rows, row i fills merged row i only in cells
                                // that are still DBNull, so values from earlier tables win. For
                                // example, three source rows against two merged rows fill rows 0
                                // and 1, and the third source row becomes a new merged row.
                                for (int i = 0; i < dataRowsFromTempTable.Length; i++)
                                {
                                    if (i < dataRowsFromMergedTable.Length)
                                    {
                                        foreach (ColumnDetails cols in tableColumns)
                                        {
                                            if (mergedTable.Columns.Contains(cols.TableName + "." +
                                                                            cols.ColumnName) && dataRowsFromMergedTable[i][cols.TableName + "." +
                                                    cols.ColumnName] == DBNull.Value)
                                            {
                                                dataRowsFromMergedTable[i][cols.TableName + "." + cols.ColumnName] =
                                                    dataRowsFromTempTable[i][cols.ColumnName];
                                            }
                                        }

                                        // When the source runs out first, its last row fills the
                                        // empty cells of each remaining merged row. For example,
                                        // two source rows against four merged rows fill rows 2 and
                                        // 3 from source row 1.
                                        if (i == dataRowsFromTempTable.Length - 1)
                                        {
                                            if (dataRowsFromMergedTable.Length - 1 > i)
                                            {
                                                //replicate data for missing rows in merged table
                                                for (int j = i + 1; j < dataRowsFromMergedTable.Length; j++)
                                                {
                                                    foreach (ColumnDetails cols in tableColumns)
                                                    {
                                                        if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName) &&
                                                            dataRowsFromMergedTable[j][cols.TableName + "." + cols.ColumnName] == DBNull.Value)
                                                        {
                                                            dataRowsFromMergedTable[j][cols.TableName +
                                                                                       "." +
                                                                                       cols.ColumnName] =
                                                                dataRowsFromTempTable[i][cols.ColumnName];
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Identification and MatchedFilesDetails add a surplus row
                                        // only when the key has no merged row. Every other table
                                        // adds one merged row per surplus source row.
                                        bool addToMergedTableFlag = false;

                                        if (tempDataTable.TableName.Equals("Identification", StringComparison.OrdinalIgnoreCase) ||
                                            tempDataTable.TableName.Equals("MatchedFilesDetails", StringComparison.OrdinalIgnoreCase))
                                        {
                                            if (dataRowsFromMergedTable.Length == 0)
                                            {
                                                addToMergedTableFlag = true;
                                            }
                                        }
                                        else
                                        {
                                            addToMergedTableFlag = true;
                                        }

                                        if (addToMergedTableFlag)
                                        {
                                            var dataRowToBeInserted = mergedTable.NewRow();

                                            dataRowToBeInserted[field] = generatedValue;
                                            // A new row copies every column not belonging to this
                                            // table from the last existing merged row with this
                                            // key. The table's own columns are then taken from
                                            // source row i.
                                            foreach (var column1 in from column1 in mergedTable.Columns.Cast<DataColumn>()
                                                                    where !column1.ColumnName.StartsWith(tableName, StringComparison.Ordinal)
                                                                    select column1)
                                            {
                                                dataRowToBeInserted[column1.ColumnName] =
                                                    dataRowsFromMergedTable[dataRowsFromMergedTable.Length - 1][column1.ColumnName];
                                            }

                                            foreach (ColumnDetails cols in tableColumns)
                                            {
                                                if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName))
                                                {
                                                    dataRowToBeInserted[cols.TableName + "." + cols.ColumnName] =
                                                        dataRowsFromTempTable[i][cols.ColumnName];
                                                }
                                            }

                                            // The merged rows for this key are not selected again
                                            // within this table, so later surplus rows are still
                                            // counted against the same set. addFlag makes the next
                                            // table select again, so that table sees the added
                                            // rows.
                                            mergedTable.Rows.Add(dataRowToBeInserted);
                                            addFlag = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void FillZoneDependentData(List<ColumnDetails> colDetails, System.Data.DataSet dataSet,
            DataTable mergedTable, List<string> tablesWithZone, string field)
        {
            // Zone tables are filled per key value from MatchedFilesDetails, like plain tables.
            // Each source row, however, is matched to merged rows by the key plus its zone
            // identifiers: zone name, criteria id and fiber index when the table has all three,
            // zone name and criteria id when it has those two, otherwise fiber index alone. A
            // table lacking FiberIndex and either of the other two makes the lookup throw.
            DataTable tableWithDistField =
                dataSet.Tables["MatchedFilesDetails"].DefaultView.ToTable("temp", true, field);
            if (tableWithDistField.Rows.Count <= 0)
            {
                return;
            }

            foreach (var dr in tableWithDistField.Rows)
            {
                string generatedValue = Convert.ToString(((DataRow)dr)[field]);
                foreach (string tableName in tablesWithZone)
                {
                    var tableColumns = colDetails.Where(cols => cols.TableName.Equals(tableName));
                    DataTable tempDataTable = dataSet.Tables[tableName];

                    if (tempDataTable.Rows.Count > 0)
                    {
                        DataRow[] dataRowsFromTempTable =
                            tempDataTable.Select(field + "='" + Utilities.ReplaceEscapeChars(generatedValue) + "'");

                        if (dataRowsFromTempTable.Length != 0)
                        {
                            foreach (DataRow dataRow in dataRowsFromTempTable)
                            {
                                DataRow[] dataRowsFromMergedTable;
                                // The zone, criteria and fiber values are escaped the same way as
                                // the key value before they are placed into the filter text.
                                if (tempDataTable.Columns.Contains("HiddenZoneName") &&
                                    tempDataTable.Columns.Contains("FiberIndex") &&
                                    tempDataTable.Columns.Contains("HiddenCriteriaId"))
                                {
                                    // For example, UniqueID A, zone Z1, criteria 7 and fiber 2
                                    // give "UniqueID='A' and HiddenZoneName= 'Z1' and
                                    // HiddenCriteriaId='7' and FiberIndex='2'".
                                    dataRowsFromMergedTable = mergedTable.Select(
                                        $"{field}='{Utilities.ReplaceEscapeChars(generatedValue)}' " +
                                        $"and HiddenZoneName= '{Utilities.ReplaceEscapeChars(Convert.ToString(dataRow["HiddenZoneName"]))}' and HiddenCriteriaId='{Utilities.ReplaceEscapeChars(Convert.ToString(dataRow["HiddenCriteriaId"]))}' and FiberIndex='{Utilities.ReplaceEscapeChars(Convert.ToString(dataRow["FiberIndex"]))}'");
                                }
                                else if (tempDataTable.Columns.Contains("HiddenZoneName") && tempDataTable.Columns.Contains("HiddenCriteriaId"))
                                {
                                    dataRowsFromMergedTable = mergedTable.Select(
                                        $"{field}='{Utilities.ReplaceEscapeChars(generatedValue)}' " +
                                        $"and HiddenZoneName= '{Utilities.ReplaceEscapeChars(Convert.ToString(dataRow["HiddenZoneName"]))}' and HiddenCriteriaId='{Utilities.ReplaceEscapeChars(Convert.ToString(dataRow["HiddenCriteriaId"]))}'");
                                }
                                else
                                {
                                    dataRowsFromMergedTable = mergedTable.Select(
                                        $"{field}='{Utilities.ReplaceEscapeChars(generatedValue)}' " +
                                        $"and FiberIndex='{Utilities.ReplaceEscapeChars(Convert.ToString(dataRow["FiberIndex"]))}'");
                                }

                                // Rows an earlier zone table created for the same key and
                                // identifiers receive this table's values, but only in cells that
                                // are still DBNull.
                                if (dataRowsFromMergedTable.Length != 0)
                                {
                                    foreach (var dataRow1 in dataRowsFromMergedTable)
                                    {
                                        foreach (ColumnDetails cols in tableColumns)
                                        {
                                            if (mergedTable.Columns.Contains(cols.TableName + "." + cols.ColumnName) &&
                                                dataRow1[cols.TableName + "." + cols.ColumnName] == DBNull.Value)
                                            {
                                                dataRow1[cols.TableName + "." + cols.ColumnName] =
                                                    dataRow[cols.ColumnName];
                                            }
                                            else if (mergedTable.Columns.Contains(cols.ColumnName) && dataRow1[cols.ColumnName] == DBNull.Value)
                                            {
                                                dataRow1[cols.TableName + "." + cols.ColumnName] =
                                                    dataRow[cols.ColumnName];
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A source row with no matching merged row starts a new one.
                                    // Only field is set as key, so the other key column stays
                                    // DBNull; for example, in matched-only mode the row has a
                                    // MatchID but no UniqueID.
                                    DataRow dataRowToBeInserted = mergedTable.NewRow();
                                    dataRowToBeInserted[field] = generatedValue;
                                    // Only requested columns present in the merged table are
                                    // copied. The identifier columns are then copied when both
                                    // tables have them, so later rows of the same zone, criteria
                                    // and fiber find this row instead of adding another.
                                    foreach (ColumnDetails cols in tableColumns.Where(cd =>
                                                 mergedTable.Columns.Contains(cd.TableName + "." + cd.ColumnName)))
                                    {
                                        dataRowToBeInserted[cols.TableName + "." + cols.ColumnName] =
                                            dataRow[cols.ColumnName];
                                    }

                                    if (mergedTable.Columns.Contains("HiddenCriteriaId") && tempDataTable.Columns.Contains("HiddenCriteriaId"))
                                    {
                                        dataRowToBeInserted["HiddenCriteriaId"] =
                                            dataRow["HiddenCriteriaId"];
                                    }

                                    if (mergedTable.Columns.Contains("FiberIndex") && tempDataTable.Columns.Contains("FiberIndex"))
                                    {
                                        dataRowToBeInserted["FiberIndex"] =
                                            dataRow["FiberIndex"];
                                    }

                                    if (mergedTable.Columns.Contains("HiddenZoneName") && tempDataTable.Columns.Contains("HiddenZoneName"))
                                    {
                                        dataRowToBeInserted["HiddenZoneName"] =
                                            dataRow["HiddenZoneName"];
                                    }

                                    mergedTable.Rows.Add(dataRowToBeInserted);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
