using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using FastReporter.BL.HelperClasses;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace FastReporter.BL.Repository
{
    /// <summary>
    /// The program's store of what is open: the files by name, the reference file, the measurement window's
    /// table (one row per measurement, a column per window field, found again by file name and measurement id)
    /// and the matched window's table (one row per group of matched measurements, cells "file name&lt;measurement id&gt;").
    /// </summary>
    public static class DataPool
    {
        private static readonly Dictionary<DataRow, IMeasurement> MeasurementByRow = new Dictionary<DataRow, IMeasurement>();

        public static Dictionary<string, ITestFile> OpenedFileList { get; } = new Dictionary<string, ITestFile>();

        public static List<IMeasurement> OpenedMeasurements => OpenedFileList.Values.SelectMany(file => file.Measurements).ToList();

        public static ITestFile ReferenceFile { get; set; }

        public static DataTable MeasurementDataTable { get; set; } = new DataTable();

        public static Dictionary<HashKey, DataRow> MeasurementHashTable { get; } = new Dictionary<HashKey, DataRow>(new Hashing());

        public static DataTable MatchedWindowDataTable { get; set; } = new DataTable();

        /// <summary>Keeps the file, and gives its measurements that have none a row of the measurement window (as
        /// DeleteFileFromRepository takes them out).</summary>
        public static void AddFileToRepository(string fileName, ITestFile testFile)
        {
            OpenedFileList[fileName] = testFile;
            foreach (var measurement in testFile.Measurements.Where(m => !MeasurementHashTable.ContainsKey(KeyOf(m))))
            {
                AddRowToMeasurementWindow(measurement);
            }
        }

        /// <summary>Forgets the file, its measurements' rows and, when it was the reference, the reference.</summary>
        public static void DeleteFileFromRepository(ITestFile testFile)
        {
            OpenedFileList.Remove(testFile.FileName);
            foreach (var key in MeasurementHashTable.Keys.Where(k => k.FullFileName == testFile.FileName).ToList())
            {
                DeleteMeasurementFromMeasurementWindow(key.FullFileName, key.MeasurementId);
            }

            if (ReferenceFile == testFile)
            {
                ReferenceFile = null;
            }
        }

        /// <summary>The file names in the order of the Files window's rows, as the window last showed them.</summary>
        public static List<string> FilesWindowOrder { get; } = new List<string>();

        /// <summary>The open files in the order of the Files window's rows (FilesWindowOrder); those it does not show
        /// yet follow in the order they were opened.</summary>
        public static List<ITestFile> GetTestFilesByFilesWindowData()
        {
            return OpenedFileList.Values.OrderBy(file =>
            {
                int index = FilesWindowOrder.IndexOf(file.FileName);
                return index < 0 ? int.MaxValue : index;
            }).ToList();
        }

        /// <summary>Adds a column (named after the field, with its caption) for each window field the table lacks.</summary>
        public static void AddColumnsToMeasurementWindow(IMeasurement measurement)
        {
            // The measurements window and the project read each row's measurement from this column.
            if (!MeasurementDataTable.Columns.Contains("MeasurementColumn"))
            {
                MeasurementDataTable.Columns.Add(new DataColumn("MeasurementColumn", typeof(object)) { Caption = "MeasurementColumn" });
            }

            foreach (var field in WindowFields(measurement))
            {
                if (!MeasurementDataTable.Columns.Contains(field.Name))
                {
                    MeasurementDataTable.Columns.Add(new DataColumn(field.Name, typeof(object)) { Caption = field.Caption });
                }

                // The window paints a value by the verdict in its "<name>_Verdict" column, which no filter lists (out of sight).
                if (field.ShowVerditInMeasurementWindow && !MeasurementDataTable.Columns.Contains(field.Name + "_Verdict"))
                {
                    MeasurementDataTable.Columns.Add(new DataColumn(field.Name + "_Verdict", typeof(object)) { Caption = field.Name + "_Verdict", DefaultValue = Verdict.Unknown });
                }
            }
        }

        public static void AddRowToMeasurementWindow(IMeasurement measurement)
        {
            AddRowToMeasurementWindowAt(measurement, -1);
        }

        /// <summary>Adds the measurement's row at the index (appended when the index is outside the table).</summary>
        public static void AddRowToMeasurementWindowAt(IMeasurement measurement, int index)
        {
            AddColumnsToMeasurementWindow(measurement);
            var row = MeasurementDataTable.NewRow();
            var info = measurement.MeasurementWindowInfo;
            foreach (var field in WindowFields(measurement))
            {
                row[field.Name] = field == info.Status ? field.Value ?? DBNull.Value : (object)field.DisplayValue;
                if (field.ShowVerditInMeasurementWindow)
                {
                    row[field.Name + "_Verdict"] = field.Verdict;
                }
            }

            row["MeasurementColumn"] = measurement;
            if (index < 0 || index >= MeasurementDataTable.Rows.Count)
            {
                MeasurementDataTable.Rows.Add(row);
            }
            else
            {
                MeasurementDataTable.Rows.InsertAt(row, index);
            }

            MeasurementHashTable[KeyOf(measurement)] = row;
            MeasurementByRow[row] = measurement;
        }

        /// <summary>Removes the measurement's row; gives the index it had, or -1 when it had none.</summary>
        public static int DeleteMeasurementFromMeasurementWindow(string fullFileName, int measurementId)
        {
            var key = new HashKey(fullFileName, measurementId);
            DataRow row;
            if (!MeasurementHashTable.TryGetValue(key, out row))
            {
                return -1;
            }

            var index = MeasurementDataTable.Rows.IndexOf(row);
            MeasurementHashTable.Remove(key);
            MeasurementByRow.Remove(row);
            if (index >= 0)
            {
                MeasurementDataTable.Rows.RemoveAt(index);
            }

            return index;
        }

        /// <summary>The measurements of the measurement window, in the order of its rows.</summary>
        public static List<IMeasurement> GetMeasurementsByMeasurementWindowData()
        {
            var measurements = new List<IMeasurement>();
            foreach (DataRow row in MeasurementDataTable.Rows)
            {
                IMeasurement measurement;
                if (MeasurementByRow.TryGetValue(row, out measurement))
                {
                    measurements.Add(measurement);
                }
            }

            return measurements;
        }

        /// <summary>Each file of the measurement window with its measurements, both in the window's order.</summary>
        public static Dictionary<ITestFile, List<IMeasurement>> GetTestFileAndItsMeasurementsByMeasurementWindow()
        {
            var result = new Dictionary<ITestFile, List<IMeasurement>>();
            foreach (var measurement in GetMeasurementsByMeasurementWindowData())
            {
                List<IMeasurement> list;
                if (!result.TryGetValue(measurement.TestFile, out list))
                {
                    list = new List<IMeasurement>();
                    result.Add(measurement.TestFile, list);
                }

                list.Add(measurement);
            }

            return result;
        }

        /// <summary>The keys (file name, measurement id) of the measurement window's rows, in order.</summary>
        public static List<HashKey> GetHashKeysForMeasurementsWindowData()
        {
            return GetMeasurementsByMeasurementWindowData().Select(KeyOf).ToList();
        }

        public static IMeasurement GetMeasurementByIdAndFileName(string fullFileName, int measurementId)
        {
            DataRow row;
            IMeasurement measurement;
            return MeasurementHashTable.TryGetValue(new HashKey(fullFileName, measurementId), out row) && MeasurementByRow.TryGetValue(row, out measurement)
                ? measurement
                : OpenedMeasurements.FirstOrDefault(m => KeyOf(m).FullFileName == fullFileName && KeyOf(m).MeasurementId == measurementId);
        }

        /// <summary>Whether the caption holds a number (the first one, for example 1550 in "Loss (1550 nm)").</summary>
        public static bool ContainNumberInCaption(string caption, out double number)
        {
            number = double.NaN;
            var match = Regex.Match(caption ?? string.Empty, @"\d+(?:[.,]\d+)?");
            return match.Success && double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// Fills the report's MatchedFilesDetails table: one row per measurement of the plug-ins used in the report,
        /// matched measurements sharing the MatchID of their group in the matched window (groups numbered in the
        /// window's order), the others each a MatchID of their own after them. Gives the measurements in that order.
        /// </summary>
        public static List<IMeasurement> FillMatchIdListTable(DataTable matchedFilesDetails, HashSet<string> plugsUsedInReport, List<IMeasurement> measurements)
        {
            var ordered = new List<Tuple<int, IMeasurement>>();
            var groups = MatchedGroups();
            var nextMatchId = groups.Count + 1;
            foreach (var measurement in measurements.Where(m => IsUsed(m, plugsUsedInReport)))
            {
                var key = KeyOf(measurement);
                var group = groups.FindIndex(g => g.Any(k => k.FullFileName == measurement.TestFile?.FileName && k.MeasurementId == key.MeasurementId));
                ordered.Add(Tuple.Create(group >= 0 ? group + 1 : nextMatchId++, measurement));
            }

            var result = ordered.OrderBy(t => t.Item1).ToList();
            FillMatchedFilesDetails(matchedFilesDetails, result, measurements);
            return result.Select(t => t.Item2).ToList();
        }

        /// <summary>As FillMatchIdListTable, without matching: each measurement is its own match, in the given order.</summary>
        public static List<IMeasurement> FillMatchIdListTableWoMatchingSupport(DataTable matchedFilesDetails, HashSet<string> plugsUsedInReport, List<IMeasurement> measurements)
        {
            var result = measurements.Where(m => IsUsed(m, plugsUsedInReport)).Select((m, i) => Tuple.Create(i + 1, m)).ToList();
            FillMatchedFilesDetails(matchedFilesDetails, result, measurements);
            return result.Select(t => t.Item2).ToList();
        }

        /// <summary>
        /// Fills a MatchIDList table (one row per MatchID) and its matched measurements table (a row per measurement
        /// of a match: its MatchID, UniqueID, file and measurement id, by which the plug-ins find a measurement's match),
        /// from the matched window's groups.
        /// </summary>
        public static void FillMatchIdListTable(DataTable matchIdList, DataTable matchedMeasurements, List<IMeasurement> measurements)
        {
            var numbered = FillMatchIdListTable(new DataTable(), (HashSet<string>)null, measurements);
            var groups = MatchedGroups();
            var matchIds = new HashSet<int>();
            foreach (var measurement in numbered)
            {
                var key = KeyOf(measurement);
                var group = groups.FindIndex(g => g.Any(k => k.FullFileName == measurement.TestFile?.FileName && k.MeasurementId == key.MeasurementId));
                var matchId = group >= 0 ? group + 1 : groups.Count + 1 + numbered.IndexOf(measurement);
                if (matchIdList != null && matchIds.Add(matchId))
                {
                    SetRow(matchIdList, new Dictionary<string, object> { { ReportConstants.MatchedFilesDetails.MATCH_ID, matchId } });
                }

                if (matchedMeasurements != null)
                {
                    SetRow(matchedMeasurements, new Dictionary<string, object>
                    {
                        { ReportConstants.MatchedFilesDetails.MATCH_ID, matchId },
                        { ReportConstants.MatchedFilesDetails.UNIQUE_ID, UniqueId(measurement) },
                        { ReportConstants.MatchedFilesDetails.FULL_FILE_NAME, key.FullFileName },
                        { ReportConstants.MatchedFilesDetails.MEASUREMENT_ID, measurement.MeasurementWindowInfo?.MeasurementId?.DisplayValue },
                    });
                }
            }
        }

        private static void FillMatchedFilesDetails(DataTable table, List<Tuple<int, IMeasurement>> rows, List<IMeasurement> measurements)
        {
            if (table == null)
            {
                return;
            }

            foreach (var item in rows)
            {
                var measurement = item.Item2;
                var info = measurement.MeasurementWindowInfo;
                SetRow(table, new Dictionary<string, object>
                {
                    { ReportConstants.MatchedFilesDetails.UNIQUE_ID, UniqueId(measurement) },
                    { ReportConstants.MatchedFilesDetails.MATCH_ID, item.Item1 },
                    { ReportConstants.MatchedFilesDetails.MEASUREMENT_ID, KeyOf(measurement).MeasurementId },
                    { ReportConstants.MatchedFilesDetails.MEASUREMENT_ORDER, measurements.IndexOf(measurement) + 1 },
                    { ReportConstants.MatchedFilesDetails.FULL_FILE_NAME, measurement.TestFile?.FileName },
                    { ReportConstants.MatchedFilesDetails.MEASUREMENT_TYPE, measurement.MeasurementType },
                    { ReportConstants.MatchedFilesDetails.DIRECTION, info?.Direction?.DisplayValue ?? measurement.Direction.ToString() },
                });
            }
        }

        private static void SetRow(DataTable table, Dictionary<string, object> values)
        {
            var row = table.NewRow();
            foreach (var value in values)
            {
                if (table.Columns.Contains(value.Key) && value.Value != null)
                {
                    var column = table.Columns[value.Key];
                    row[column] = column.DataType == typeof(object) || column.DataType.IsInstanceOfType(value.Value)
                        ? value.Value
                        : Convert.ChangeType(value.Value, column.DataType, CultureInfo.InvariantCulture);
                }
            }

            table.Rows.Add(row);
        }

        private static bool IsUsed(IMeasurement measurement, HashSet<string> plugsUsedInReport)
        {
            return plugsUsedInReport == null || plugsUsedInReport.Count == 0 || plugsUsedInReport.Contains(measurement.MeasurementType)
                || (PlugOperations.PlugOperationServices.GetPlugBySupportedMeasurementCombination(measurement.MeasurementType)?.SupportedMeasurementCombination.Any(plugsUsedInReport.Contains) ?? false);
        }

        /// <summary>The matched window's rows, each the (file name, measurement id) of its "name&lt;id&gt;" cells.</summary>
        private static List<List<HashKey>> MatchedGroups()
        {
            var groups = new List<List<HashKey>>();
            foreach (DataRow row in MatchedWindowDataTable.Rows)
            {
                var group = new List<HashKey>();
                foreach (var cell in row.ItemArray.OfType<string>())
                {
                    var match = Regex.Match(cell, @"^(.+)<(\d+)>$");
                    if (match.Success)
                    {
                        group.Add(new HashKey(match.Groups[1].Value, int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture)));
                    }
                }

                if (group.Count > 0)
                {
                    groups.Add(group);
                }
            }

            return groups;
        }

        private static string UniqueId(IMeasurement measurement)
        {
            return string.Format(ReportConstants.UNIQUE_ID_FORMAT, measurement.TestFile?.FileName, KeyOf(measurement).MeasurementId);
        }

        private static HashKey KeyOf(IMeasurement measurement)
        {
            var info = measurement.MeasurementWindowInfo;
            var id = info?.MeasurementId?.Value;
            return new HashKey(info?.FullFileName?.DisplayValue ?? measurement.TestFile?.FileName, id == null ? 0 : Convert.ToInt32(id, CultureInfo.InvariantCulture));
        }

        private static IEnumerable<Field> WindowFields(IMeasurement measurement)
        {
            var info = measurement.MeasurementWindowInfo;
            if (info == null)
            {
                yield break;
            }

            foreach (var field in new[] { info.Status, info.Type, info.Direction, info.FullFileName, info.MeasurementId, info.TestDateTime })
            {
                if (field != null && !string.IsNullOrEmpty(field.Name))
                {
                    yield return field;
                }
            }

            foreach (var fields in new[] { info.MeasurementsIdFields, info.PlugSpecificFields })
            {
                if (fields == null)
                {
                    continue;
                }

                foreach (var field in fields)
                {
                    if (field != null && !string.IsNullOrEmpty(field.Name))
                    {
                        yield return field;
                    }
                }
            }
        }
    }
}
