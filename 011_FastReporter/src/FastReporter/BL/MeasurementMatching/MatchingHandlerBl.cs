/*
 * Builds and updates the shared matched-window DataTable, where each row groups measurements from
 * different opened files that are treated as the same, with one File column per file.
 * MatchMeasurements is the entry point. It returns early for a file already in the table;
 * otherwise it picks a matching rule (by file name, by information in the file, or none), stores
 * it on the file's first service and passes the file to one of three update routines. Matching by
 * information compares a measurement's MatchingInfo fields with the collection stored for each row
 * in the File1 column's ExtendedProperties. The comparison uses caption aliases, location
 * variants, FieldComparer, and a set-based check for reversed directions. A match writes
 * "name<id>" into the row's first empty file column and may add another File column; no match
 * starts a new row, which also records its direction and reverse-matching flag.
 */
namespace FastReporter.BL.MeasurementMatching
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Interfaces;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Contracts.Interfaces;

    /// <summary>
    /// Matching handler class
    /// </summary>
    public static class MatchingHandlerBl
    {
        /// <summary>
        /// Gets or sets matching sorting way
        /// </summary>
        public static MatchingDataBy MatchingSortWay { get; set; } = MatchingDataBy.Default;

        /// <summary>
        /// Adds the required columns to the matched window table
        /// </summary>
        public static void UpdateMatchTable()
        {
            // Each column is added only when it is missing, so repeated calls add nothing.
            // Existing rows get DBNull in a newly added column. Later code in this class reads
            // these columns by name.
            if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains("InvertedMatchingSuport"))
            {
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add("InvertedMatchingSuport", typeof(bool));
            }

            if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains("Direction"))
            {
                // The column is typed with the enum so AddMeasurementToMatchedWindow can cast the
                // cell straight back to MeasurementDirection.
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add("Direction", typeof(MeasurementDirection));
            }

            if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains("Order"))
            {
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add("Order", typeof(int));
            }

            // The column name comes from Resources.Identifiers, and every write of identifier text
            // in this class uses the same key.
            if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(Resources.Identifiers))
            {
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(Resources.Identifiers, typeof(string));
            }
        }

        /// <summary>
        /// Match newly added measurements into matched pair list
        /// </summary>
        /// <param name="testFile">Test file from which measurements have to be matched</param>
        /// <param name="fileMeasurements">Dictionary containing file and measurement details</param>
        public static void MatchMeasurements(ITestFile testFile, Dictionary<ITestFile, List<IMeasurement>> fileMeasurements)
        {
            // to check if the file is already present in the matched list
            bool isPresent = false;

            // First pass: looks through every row for a cell that already refers to this test
            // file. Columns before index 3 are skipped here, unlike the second pass below, which
            // starts at index 0.
            for (int i = 0; i < FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Count; i++)
            {
                for (int j = 3; j < FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Count; j++)
                {
                    string existingData = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows[i][j].ToString();
                    // Cells hold "name<id>". The text from the last '<' onward is cut off so only
                    // the name is compared; for example "C:\a.sor<3>" becomes "C:\a.sor". A '<' at
                    // position 0 is left in place because the test needs an index above 0.
                    if (existingData != string.Empty && existingData.LastIndexOf("<") > 0)
                    {
                        existingData = existingData.Remove(existingData.LastIndexOf("<"));
                    }

                    // Local job files are found by JobId rather than by name. The id is read from
                    // the column's ExtendedProperties under "JobId<rowIndex>". A different id
                    // moves on to the next column, and an equal id ends the search. A local job
                    // file never reaches the file-name comparison in this pass.
                    if (testFile is BaseLocalJobFile testFileLocalTestJob)
                    {
                        var jobId = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns[j].ExtendedProperties[string.Format("JobId<{0}>", i)]?.ToString();
                        if (!testFileLocalTestJob.JobId.Equals(jobId))
                        {
                            continue;
                        }

                        isPresent = true;
                        break;
                    }

                    if (existingData.Equals(testFile.FileName))
                    {
                        isPresent = true;
                        break;
                    }
                }

                if (isPresent)
                {
                    break;
                }
            }

            // While the file's stored rule is still None, a second pass compares every column,
            // from index 0, by file name only, so even a local job file can be found by name here.
            if (testFile.Service[0].FileMatchingInformation.CurrentMatchingRule == FileMatchingRule.None)
            {
                for (int i = 0; i < FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Count; i++)
                {
                    for (int j = 0; j < FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Count; j++)
                    {
                        string existingData = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows[i][j].ToString();
                        if (existingData != string.Empty && existingData.LastIndexOf("<") > 0)
                        {
                            existingData = existingData.Remove(existingData.LastIndexOf("<"));
                        }

                        if (existingData.Equals(testFile.FileName))
                        {
                            isPresent = true;
                            break;
                        }
                    }

                    if (isPresent)
                    {
                        break;
                    }
                }
            }

            // A file that is already present is not added again. Returning here also leaves its
            // CurrentMatchingRule unchanged.
            if (isPresent)
            {
                return;
            }

            var generalProjectProperties = FastReporterServicesBase.CreateInstance().GetService<IGeneralProjectProperties>();

            // Job files and local job files always match by information present in the file. Other
            // files use the project-wide rule, and they fall back to the same rule when no
            // IGeneralProjectProperties service is returned.
            var matchingRuleSelected =
                testFile is BaseJobFile || (testFile is BaseLocalJobFile) || generalProjectProperties == null
                ? FileMatchingRule.ByInformationPresentInFile : generalProjectProperties.MatchingRule;

            // The rule is stored before dispatch because IsMeasurementMatched and
            // AddFilesToMatchedWindow read CurrentMatchingRule back from the first service. The
            // None check above also reads it on later calls.
            testFile.Service[0].FileMatchingInformation.CurrentMatchingRule = matchingRuleSelected;
            switch (matchingRuleSelected)
            {
                case FileMatchingRule.ByFileName:
                    UpdateMatchingTableWhenMatchingIsByFileName(testFile);
                    break;
                case FileMatchingRule.ByInformationPresentInFile:
                    UpdateMatchingTableWhenMatchingIsByInformationPresentInFile(testFile, fileMeasurements);
                    break;
                case FileMatchingRule.None:
                    UpdateMatchTableWhenMatchingTypeIsNone(testFile);
                    break;

                // Any other rule value leaves the table unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// To update the match table when the match type is none
        /// </summary>
        /// <param name="testFile">Test file instance</param>
        private static void UpdateMatchTableWhenMatchingTypeIsNone(ITestFile testFile)
        {
            // In this mode a FileName column left over from file-name matching is removed before
            // rows are added.
            if (FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains("FileName"))
            {
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Remove("FileName");
            }

            // ColumnName is the resource text followed directly by "1", while Caption has a space.
            // All lookups in this class go by ColumnName.
            DataColumn matchedFile = new DataColumn();
            matchedFile.ColumnName = Resources.File + "1";
            matchedFile.Caption = Resources.File + " 1";
            if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(matchedFile.ColumnName))
            {
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(matchedFile);
            }

            // Adds one row per linked-measurement group. The group's first measurement supplies
            // both the identifiers and the "fullFileName<measurementId>" text of the File1 cell.
            foreach (KeyValuePair<int, List<IMeasurement>> measurementGroup in testFile.LinkedMeasurements)
            {
                DataRow matachedRow = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.NewRow();
                matachedRow[Resources.Identifiers] = Utilities.GetIdentifiers(measurementGroup.Value[0]);
                matachedRow[Resources.File + "1"] = measurementGroup.Value[0].MeasurementWindowInfo.FullFileName.Value?.ToString() + "<" + measurementGroup.Value[0].MeasurementWindowInfo.MeasurementId.Value?.ToString() + ">";
                // New rows are inserted just before the current last row, so the row that is last
                // stays last. For example, with 3 rows the new row goes to index 2 and the old
                // index-2 row moves to index 3. Only an empty table gets the row appended.
                if (FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Count > 0)
                {
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.InsertAt(matachedRow, FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Count - 1);
                }
                else
                {
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Add(matachedRow);
                }
            }

            // Makes sure a File2 column exists, so AddNewColumnForAddedFiles has an empty cell to
            // fill when a later file matches a row.
            DataColumn newColumn = new DataColumn();
            newColumn.ColumnName = Resources.File + "2";
            newColumn.Caption = Resources.File + " 2";
            if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(newColumn.ColumnName))
            {
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(newColumn);
            }
        }

        /// <summary>
        /// Updates the matching table from the information present in the detail present in the file
        /// </summary>
        /// <param name="testFile">Loaded test file</param>
        /// <param name="fileMeasurements">Dictionary containing file and measurement details.</param>
        private static void UpdateMatchingTableWhenMatchingIsByInformationPresentInFile(ITestFile testFile, Dictionary<ITestFile, List<IMeasurement>> fileMeasurements)
        {
            // A FileName column from file-name matching is removed here too, because rows in this
            // mode are keyed by field collections.
            if (FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains("FileName"))
            {
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Remove("FileName");
            }

            // With MeasurementsWindowData sorting, groups are rebuilt in the order the file's
            // measurements appear in fileMeasurements. Rows then follow that order rather than the
            // key order of LinkedMeasurements.
            if (MatchingSortWay == MatchingDataBy.MeasurementsWindowData)
            {
                // testFile is expected to be a key of fileMeasurements, because the loop below
                // enumerates the value without a null check.
                fileMeasurements.TryGetValue(testFile, out var allMeasurements);
                Dictionary<int, List<IMeasurement>> newGroupOfLinkedMeasurements = new Dictionary<int, List<IMeasurement>>();
                Dictionary<int, List<IMeasurement>> existingGroupOfLinkedMeasurements = testFile.LinkedMeasurements;
                // Keys of the rebuilt dictionary start at 1 and go up by one for each group added.
                var key = 1;
                foreach (var measurement in allMeasurements)
                {
                    // Each later measurement that is in no group yet takes its linked group from
                    // LinkedMeasurements, or becomes a one-item group of its own when it has none.
                    if (newGroupOfLinkedMeasurements.Count > 0)
                    {
                        // Set when the measurement already belongs to a group added earlier, so no
                        // duplicate group is created for it.
                        var isMeasurementPresent = false;

                        // Verify if the measurement is already there in the existing group
                        foreach (var groupedMeasurements in newGroupOfLinkedMeasurements)
                        {
                            if (groupedMeasurements.Value.Contains(measurement))
                            {
                                isMeasurementPresent = true;
                                break;
                            }
                        }

                        if (!isMeasurementPresent)
                        {
                            // Uses the same list object from LinkedMeasurements, so the group's
                            // first measurement stays the one sent to the matched window.
                            List<IMeasurement> newMeasurementList = existingGroupOfLinkedMeasurements.Values.FirstOrDefault(group => group.Contains(measurement));
                            if (newMeasurementList == null)
                            {
                                newMeasurementList = new List<IMeasurement>();
                                newMeasurementList.Add(measurement);
                            }

                            newGroupOfLinkedMeasurements.Add(key, newMeasurementList);
                            key++;
                        }
                    }
                    else
                    {
                        // While no group has been added yet, a measurement is added only when it
                        // belongs to an existing linked group. If it has none it is skipped, and
                        // the next measurement is again treated as the first. Trace: m1 has no
                        // group and is skipped; m2 is in {m2,m3}, so key 1 becomes {m2,m3}; m3 is
                        // already in key 1 and adds nothing.
                        foreach (var groupedMeasurements in existingGroupOfLinkedMeasurements)
                        {
                            List<IMeasurement> existingMeasurements = groupedMeasurements.Value;
                            if (existingMeasurements.Contains(measurement))
                            {
                                newGroupOfLinkedMeasurements.Add(key, existingMeasurements);
                                key++;
                                break;
                            }
                        }
                    }
                }

                // Only the first measurement of each group is matched into the table, and empty
                // groups are skipped.
                foreach (var groupedMeasurements in newGroupOfLinkedMeasurements)
                {
                    if (groupedMeasurements.Value.Count > 0)
                    {
                        AddMeasurementToMatchedWindow(groupedMeasurements.Value[0]);
                    }
                }
            }
            else
            {
                // Default sorting: groups are taken in LinkedMeasurements enumeration order, again
                // one measurement per non-empty group.
                foreach (KeyValuePair<int, List<IMeasurement>> groupedMeasurements in testFile.LinkedMeasurements)
                {
                    if (groupedMeasurements.Value.Count > 0)
                    {
                        AddMeasurementToMatchedWindow(groupedMeasurements.Value[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Add measurement to the match window
        /// </summary>
        /// <param name="measurement">Measurement instance</param>
        private static void AddMeasurementToMatchedWindow(IMeasurement measurement)
        {
            // to check if measurement is matched with already opened ones
            bool isPresent = false;
            // Rows are tried in table order. The first row whose stored collection matches
            // receives the measurement, and the loop stops there.
            foreach (DataRow matchedWindowRow in FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows)
            {
                FieldCollection existingData = null;
                if (FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(Resources.File + "1"))
                {
                    // A row's FieldCollection is stored in the File1 column's ExtendedProperties
                    // with the DataRow itself as key. Rows created by the None or file-name paths
                    // store none, so existingData stays null for them and they never match here.
                    existingData = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns[Resources.File + "1"].ExtendedProperties[matchedWindowRow] as FieldCollection;
                }

                int isMatch = -1;
                if (existingData != null)
                {
                    // Only rows created by this method carry a collection, and for those rows the
                    // Direction and InvertedMatchingSuport cells are written at the end of this
                    // method, so these casts read values set there.
                    MeasurementDirection firstMeasurementDirection = (MeasurementDirection)matchedWindowRow["Direction"];
                    MeasurementDirection secondMeasurementDirection = measurement.Direction;
                    bool isFirstMeasurementInRowSupportsInvertedMatching = (bool)matchedWindowRow["InvertedMatchingSuport"];
                    // Equal field counts: when both the new file and the row's first measurement
                    // support reverse matching, a caption pre-check runs first; otherwise the
                    // collections are compared directly.
                    if (existingData.Count == measurement.MatchingInfo.Count)
                    {
                        // The single & evaluates both operands without short-circuiting; for these
                        // booleans the result is the same as with &&.
                        if (measurement.TestFile.IsReverseDirectionMatchingSupported & isFirstMeasurementInRowSupportsInvertedMatching)
                        {
                            // Fills four caption sets, each lower-cased and trimmed. The sets
                            // named existingFieldCaption and existingNotEmptyFieldDisplayValue
                            // hold the row's captions and the row's captions that have a value.
                            // The sets named existingFieldDisplayValue and
                            // existingNotEmptyFieldCaption hold the new measurement's captions and
                            // the new measurement's captions that have a value.
                            FieldCollection copyOfExistingData = new FieldCollection();
                            HashSet<string> existingFieldCaptionHashSet = new HashSet<string>();
                            HashSet<string> existingFieldDisplayValueHashSet = new HashSet<string>();
                            HashSet<string> existingNotEmptyFieldDisplayValueHashSet = new HashSet<string>();
                            HashSet<string> existingNotEmptyFieldCaptionHashSet = new HashSet<string>();

                            foreach (Field field in existingData)
                            {
                                copyOfExistingData.Add(field);
                                existingFieldCaptionHashSet.Add(field.Caption.ToLower().Trim());

                                if (!string.IsNullOrEmpty(field.DisplayValue))
                                {
                                    existingNotEmptyFieldDisplayValueHashSet.Add(field.Caption.ToLower().Trim());
                                }
                            }

                            FieldCollection copyOfMatchingInformation = new FieldCollection();
                            foreach (Field field in measurement.MatchingInfo)
                            {
                                copyOfMatchingInformation.Add(field);
                                existingFieldDisplayValueHashSet.Add(field.Caption.ToLower().Trim());
                                if (!string.IsNullOrEmpty(field.DisplayValue))
                                {
                                    existingNotEmptyFieldCaptionHashSet.Add(field.Caption.ToLower().Trim());
                                }
                            }

                            // Comparison goes on only when both sides have exactly the same
                            // caption set, meaning the symmetric difference is empty. Then the
                            // captions that carry a value must also agree. Example: both sides
                            // have {fiber id, location a}, but the new location a is blank. The
                            // filled sets {fiber id, location a} and {fiber id} then differ by
                            // {location a}, so isMatch stays -1.
                            if (existingFieldCaptionHashSet.Overlaps(existingFieldDisplayValueHashSet))
                            {
                                existingFieldCaptionHashSet.SymmetricExceptWith(existingFieldDisplayValueHashSet);
                                if (existingFieldCaptionHashSet.Count == 0)
                                {
                                    // When the filled-caption sets do not overlap, the row's set
                                    // is left as it is, so the check below passes only if the row
                                    // has no filled caption at all.
                                    if (existingNotEmptyFieldDisplayValueHashSet.Overlaps(existingNotEmptyFieldCaptionHashSet))
                                    {
                                        existingNotEmptyFieldDisplayValueHashSet.SymmetricExceptWith(existingNotEmptyFieldCaptionHashSet);
                                    }

                                    if (existingNotEmptyFieldDisplayValueHashSet.Count == 0)
                                    {
                                        // The copies are passed to IsMeasurementMatched instead of
                                        // the stored and live collections.
                                        isMatch = IsMeasurementMatched(copyOfExistingData, copyOfMatchingInformation, measurement, firstMeasurementDirection, secondMeasurementDirection, isFirstMeasurementInRowSupportsInvertedMatching);
                                    }
                                }
                            }
                        }
                        else
                        {
                            isMatch = IsMeasurementMatched(existingData, measurement.MatchingInfo, measurement, firstMeasurementDirection, secondMeasurementDirection, isFirstMeasurementInRowSupportsInvertedMatching);
                        }
                    }
                    else
                    {
                        // Different field counts are compared only when reverse matching is not
                        // enabled on both sides. The smaller collection always goes first, so each
                        // of its fields is looked for in the larger one, and the two directions
                        // swap along with the arguments. Example: a row with 2 fields and a new
                        // measurement with 3 fields puts the row's collection first.
                        if (!(measurement.TestFile.IsReverseDirectionMatchingSupported && isFirstMeasurementInRowSupportsInvertedMatching))
                        {
                            if (existingData.Count < measurement.MatchingInfo.Count)
                            {
                                isMatch = IsMeasurementMatched(existingData, measurement.MatchingInfo, measurement, firstMeasurementDirection, secondMeasurementDirection, isFirstMeasurementInRowSupportsInvertedMatching);
                            }
                            else if (existingData.Count > measurement.MatchingInfo.Count)
                            {
                                isMatch = IsMeasurementMatched(measurement.MatchingInfo, existingData, measurement, secondMeasurementDirection, firstMeasurementDirection, isFirstMeasurementInRowSupportsInvertedMatching);
                            }
                        }
                    }
                }

                // IsMeasurementMatched returns -1 for no match and 0 or more for a match.
                isPresent = isMatch >= 0;
                if (isPresent)
                {
                    AddNewColumnForAddedFiles(matchedWindowRow, measurement);
                    break;
                }
            }

            if (!isPresent)
            {
                DataColumn mainFileColumn = new DataColumn(Resources.File + "1");
                // Caption defaults to ColumnName here, so this checks the File1 name.
                if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(mainFileColumn.Caption))
                {
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(mainFileColumn);
                }

                DataRow matachedRow = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.NewRow();
                FieldCollection extendedProp = null;
                if (measurement.MatchingInfo != null)
                {
                    string identifiers = string.Empty;
                    // Identifiers are the non-empty field values joined with "; ". Example: fields
                    // "F1" and " C2 " give "F1; C2".
                    foreach (Field field in measurement.MatchingInfo.Where(field => field != null && !string.IsNullOrEmpty(field.DisplayValue)))
                    {
                        if (identifiers == string.Empty)
                        {
                            identifiers = field.DisplayValue.Trim();
                        }
                        else
                        {
                            identifiers = identifiers + "; " + field.DisplayValue?.Trim();
                        }
                    }

                    matachedRow[Resources.Identifiers] = identifiers;
                    // The row's stored collection is the measurement's MatchingInfo itself. Later
                    // measurements are compared with it, and AddNewColumnForAddedFiles may replace
                    // it with a longer collection.
                    extendedProp = measurement.MatchingInfo;
                }

                string measId = measurement.MeasurementWindowInfo.MeasurementId.Value.ToString();
                // For plain files the cell holds the full file name; for local job files it holds
                // "[type]jobName", and jobId is filled. The measurement id follows in angle
                // brackets.
                matachedRow[Resources.File + "1"] = GetFileName(measurement, out var jobId) + "<" + measId + ">";
                if (!string.IsNullOrEmpty(jobId))
                {
                    // Rows.Count is read before the row is added, so the key names the index the
                    // new row will get. Example: with 4 rows the key is "JobId<4>" and the row
                    // lands at index 4. MatchMeasurements reads this key to find the job again.
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns[Resources.File + "1"].ExtendedProperties.Add(string.Format("JobId<{0}>", FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Count), jobId);
                }

                // The entry is keyed by the DataRow and is added even when extendedProp is null,
                // that is, when MatchingInfo was null.
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns[Resources.File + "1"].ExtendedProperties.Add(matachedRow, extendedProp);

                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Add(matachedRow);

                // Makes sure an empty File2 column exists for the next measurement matched to this
                // or any row.
                DataColumn newColumn = new DataColumn(Resources.File + "2");
                if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(newColumn.Caption))
                {
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(newColumn);
                }

                // These two cells decide the direction check and the reverse-matching branch when
                // later measurements are compared with this row.
                matachedRow["Direction"] = measurement.Direction;
                matachedRow["InvertedMatchingSuport"] = measurement.TestFile.IsReverseDirectionMatchingSupported;
            }
        }

        /// <summary>
        /// Compares the match Collection with provided field collection. 
        /// </summary>
        /// <param name="matchingCollection">Exising field collection in row of match table</param>
        /// <param name="fieldCollection">Historical field information</param>
        /// <param name="measurement">Measurement instance information</param>
        /// <param name="baseDirection">Match table direction</param>
        /// <param name="comparedDirection">Direction of last match table row</param>
        /// <param name="isFirstMeasurementInRowSupportsInvertedMatching">Flag indicating if inverted matching supported on first measurement in match table row</param>
        /// <returns>
        /// returns -1 if field hasn't match with any of the matching Collection field in match table
        /// </returns>
        private static int IsMeasurementMatched(FieldCollection matchingCollection, FieldCollection fieldCollection, IMeasurement measurement, MeasurementDirection baseDirection, MeasurementDirection comparedDirection, bool isFirstMeasurementInRowSupportsInvertedMatching)
        {
            // The result starts at -1, and each field whose value matches adds one, so k matching
            // fields give k-1; for example, 3 matches give 2. Any failing field resets it to -1.
            // Callers only test for a value of 0 or more.
            var isMatched = -1;
            var lastMatchedFieldPosition = 0;
            // A null new collection, or one where no field has a value, gives -1 at once.
            if (!AreAllFieldsValueEmpty(fieldCollection))
            {
                var isSecondIterationComplete = false;
                if (matchingCollection != null)
                {
                    // Reverse-capable path. First, each field of matchingCollection, up to
                    // fieldCollection.Count of them, must find a field with a matching caption in
                    // fieldCollection; any miss returns -1 before values are looked at.
                    if (isFirstMeasurementInRowSupportsInvertedMatching && measurement.TestFile.IsReverseDirectionMatchingSupported)
                    {
                        foreach (var firstMeasurementField in matchingCollection)
                        {
                            if (lastMatchedFieldPosition >= fieldCollection.Count)
                            {
                                break;
                            }

                            ++lastMatchedFieldPosition;
                            if (CheckIfCaptionsMatched(firstMeasurementField, fieldCollection, measurement) == null)
                            {
                                isMatched = -1;
                                return isMatched;
                            }
                        }

                        // Second pass: pairs each field with its caption match and compares the
                        // values, counting every match.
                        isMatched = -1;
                        lastMatchedFieldPosition = 0;
                        foreach (var field in matchingCollection)
                        {
                            if (lastMatchedFieldPosition >= fieldCollection.Count)
                            {
                                break;
                            }

                            ++lastMatchedFieldPosition;

                            Field matchedField = CheckIfCaptionsMatched(field, fieldCollection, measurement);

                            if (matchedField != null)
                            {
                                if (CheckForMatch(field.DisplayValue, matchedField.DisplayValue, measurement))
                                {
                                    isMatched++;
                                }
                                else
                                {
                                    // A value mismatch under ByInformationPresentInFile, with
                                    // reverse support, leaves the loop for the set-based check
                                    // only when one side is AB and the other is BA. Any other pair
                                    // of directions, a file without reverse support, or another
                                    // rule gives -1.
                                    if (measurement.TestFile.Service[0].FileMatchingInformation.CurrentMatchingRule == FileMatchingRule.ByInformationPresentInFile)
                                    {
                                        if (!measurement.TestFile.IsReverseDirectionMatchingSupported)
                                        {
                                            isMatched = -1;
                                            break;
                                        }
                                        else
                                        {
                                            if (((baseDirection == MeasurementDirection.AB) && (comparedDirection == MeasurementDirection.BA))
                                            || ((baseDirection == MeasurementDirection.BA) && (comparedDirection == MeasurementDirection.AB)))
                                            {
                                                isSecondIterationComplete = true;
                                                break;
                                            }
                                            else
                                            {
                                                isMatched = -1;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isMatched = -1;
                                        break;
                                    }
                                }
                            }
                            else if (matchedField == null)
                            {
                                isMatched = -1;
                                break;
                            }
                            else if (matchingCollection.Count == fieldCollection.Count)
                            {
                                isMatched = -1;
                                break;
                            }
                        }

                        if (isSecondIterationComplete)
                        {
                            // The reverse check's result replaces whatever count was built up
                            // before the mismatch.
                            isMatched = IsMeasurementMatchedInReverseDirection(matchingCollection, fieldCollection);
                        }
                    }
                    else
                    {
                        // Direct path. When captions and values are equal in both content and
                        // order, with equal lengths, the result is 0 and no per-field work is
                        // done.
                        List<string> existingNames = matchingCollection.Select(field => field.Caption).ToList();
                        List<string> names = fieldCollection.Select(field => field.Caption).ToList();
                        bool isCaptionPresent = existingNames.SequenceEqual(names);

                        List<string> existDisplayValue = matchingCollection.Select(field => field.DisplayValue).ToList();
                        List<string> displayValues = fieldCollection.Select(field => field.DisplayValue).ToList();
                        bool isDisplayValuePresent = existDisplayValue.SequenceEqual(displayValues);

                        if (isCaptionPresent && isDisplayValuePresent)
                        {
                            isMatched++;
                        }
                        else
                        {
                            foreach (var field in matchingCollection)
                            {
                                if (lastMatchedFieldPosition < fieldCollection.Count)
                                {
                                    var result = false;

                                    // With equal caption lists, values are compared position by
                                    // position. Otherwise each field is searched by caption and
                                    // value anywhere in fieldCollection. The first failure gives
                                    // -1, and fields beyond fieldCollection.Count are not checked.
                                    // Example: [Fiber ID=1, Location A=X] against [Fiber ID=1,
                                    // Location A=Y] gives 0 after the first field, then -1 unless
                                    // FieldComparer treats X and Y as equal.
                                    if (isCaptionPresent)
                                    {
                                        result = CheckForMatch(field.DisplayValue, fieldCollection[lastMatchedFieldPosition].DisplayValue, measurement);
                                    }
                                    else
                                    {
                                        result = IsMatchedIdentifierPresent(field, fieldCollection, measurement);
                                    }

                                    ++lastMatchedFieldPosition;
                                    if (result)
                                    {
                                        isMatched++;
                                    }
                                    else
                                    {
                                        if (!result)
                                        {
                                            isMatched = -1;
                                            break;
                                        }
                                        else if (matchingCollection.Count == fieldCollection.Count)
                                        {
                                            isMatched = -1;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return isMatched;
        }

        /// <summary>
        /// Returns true when any non-null field in the collection has a caption that matches after
        /// GetStringsToMatch maps both captions, and also a value accepted by CheckForMatch. A null
        /// field never matches.
        /// </summary>
        private static bool IsMatchedIdentifierPresent(Field field, FieldCollection fieldCollection, IMeasurement measurement)
        {
            var isMatchPresent = false;
            foreach (Field fieldMatchInformation in fieldCollection)
            {
                if (fieldMatchInformation != null && field != null &&
                     CheckForMatch(GetStringsToMatch(field.Caption), GetStringsToMatch(fieldMatchInformation.Caption), measurement) &&
                     CheckForMatch(field.DisplayValue, fieldMatchInformation.DisplayValue, measurement))
                {
                    isMatchPresent = true;
                    break;
                }
            }

            return isMatchPresent;
        }

        /// <summary>
        /// Compares values without regard to order or caption. Non-empty values are lower-cased and
        /// trimmed into sets. The result is 0 when the sets share at least one value and either
        /// hold the same values or every distinct new value is covered. Coverage counts the row
        /// values that find a FieldComparer partner, and that count must equal the number of new
        /// values. Example: row {a,b,c} with new {a,b}: if c has no partner, the count of 2 equals
        /// 2, giving 0.
        /// </summary>
        private static int IsMeasurementMatchedInReverseDirection(FieldCollection matchingCollection, FieldCollection fieldCollection)
        {
            var isMatched = -1;
            HashSet<string> firstMeasurementFieldData = new HashSet<string>();
            HashSet<string> intersectFieldData = new HashSet<string>();
            HashSet<string> secondMeasurementFiedData = new HashSet<string>();

            foreach (Field field in matchingCollection)
            {
                if (!string.IsNullOrEmpty(field.DisplayValue))
                {
                    intersectFieldData.Add(field.DisplayValue.ToLower().Trim());
                    firstMeasurementFieldData.Add(field.DisplayValue.ToLower().Trim());
                }
            }

            foreach (Field field in fieldCollection)
            {
                if (!string.IsNullOrEmpty(field.DisplayValue))
                {
                    secondMeasurementFiedData.Add(field.DisplayValue.ToLower().Trim());
                }
            }

            // Sets with no value in common give -1 without any FieldComparer work.
            if (intersectFieldData.Overlaps(secondMeasurementFiedData))
            {
                intersectFieldData.SymmetricExceptWith(secondMeasurementFiedData);
                if (intersectFieldData.Count == 0)
                {
                    isMatched = 0;
                }
                else
                {
                    // The target is the number of distinct non-empty values in the new collection.
                    int secondHashSetCount = secondMeasurementFiedData.Count;
                    int matchedMeasurementCount = 0;
                    foreach (string firstMeasurementData in firstMeasurementFieldData)
                    {
                        foreach (string secondMeasurementData in secondMeasurementFiedData)
                        {
                            // A CompareString result of 0 counts as equal. Each row value counts
                            // at most once because the inner loop stops at its first partner.
                            FieldComparer fieldComparer = new FieldComparer();
                            int result = fieldComparer.CompareString(firstMeasurementData, secondMeasurementData);
                            if (result == 0)
                            {
                                matchedMeasurementCount++;
                                break;
                            }
                        }
                    }

                    if (secondHashSetCount == matchedMeasurementCount)
                    {
                        isMatched = 0;
                    }
                }
            }

            return isMatched;
        }

        /// <summary>
        /// Returns the first non-null field of the collection whose caption CheckForMatch accepts
        /// against the given field's caption, through equality, alias, location variant or
        /// FieldComparer. Returns null when there is none, or when the given field is null.
        /// </summary>
        private static Field CheckIfCaptionsMatched(Field field, FieldCollection fieldCollection, IMeasurement measurement)
        {
            Field captionMatched = null;

            foreach (Field fieldMatchInformation in fieldCollection)
            {
                if (fieldMatchInformation != null &&
                    field != null &&
                    CheckForMatch(field.Caption, fieldMatchInformation.Caption, measurement))
                {
                    captionMatched = fieldMatchInformation;
                    break;
                }
            }

            return captionMatched;
        }

        /// <summary>
        /// Returns true for a null collection or when no field has a non-empty DisplayValue. A
        /// value made only of spaces counts as non-empty.
        /// </summary>
        private static bool AreAllFieldsValueEmpty(FieldCollection fieldCollection)
        {
            var areAllFieldsEmpty = true;
            if (fieldCollection != null)
            {
                foreach (Field field in fieldCollection)
                {
                    if (!string.IsNullOrEmpty(field.DisplayValue))
                    {
                        areAllFieldsEmpty = false;
                        break;
                    }
                }
            }

            return areAllFieldsEmpty;
        }

        /// <summary>
        /// Method to update the matching table when the matching is by filename
        /// </summary>
        /// <param name="testFile">test file</param>
        private static void UpdateMatchingTableWhenMatchingIsByFileName(ITestFile testFile)
        {
            // When the FileName column is first added it is moved to ordinal 2.
            // AddFilesToMatchedWindow stores the file's first matching information in it.
            DataColumn matachedFileNameColumn = new DataColumn("FileName");

            if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(matachedFileNameColumn.Caption))
            {
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(matachedFileNameColumn);
                matachedFileNameColumn.SetOrdinal(2);
            }

            AddFilesToMatchedWindow(testFile);
        }

        /// <summary>
        /// Adds all the files to the matched window 
        /// </summary>
        /// <param name="testfile">test file to add</param>
        private static void AddFilesToMatchedWindow(ITestFile testfile)
        {
            // to check if the file is already matched with already opened ones
            bool isPresent = false;
            ITestFile existingTestFile = null;
            // For each row with a filled File1 cell, finds the opened file named in that cell,
            // then compares the row's FileName cell with each MatchingInformation entry of the new
            // file.
            foreach (DataRow matchedWindowRow in FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows)
            {
                existingTestFile = null;

                // Only rows with a filled File1 cell are compared. The first non-null entry that
                // matches decides the result.
                if (FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(Resources.File + "1") && matchedWindowRow[Resources.File + "1"].ToString() != string.Empty)
                {
                    foreach (var matchingInformation in testfile.MatchingInformation)
                    {
                        if (matchingInformation != null)
                        {
                            if (FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(Resources.File + "1"))
                            {
                                string fileName = matchedWindowRow[Resources.File + "1"].ToString();
                                // Cut at the last '<' to recover the file name, in the same way as
                                // MatchMeasurements.
                                fileName = fileName.Remove(fileName.LastIndexOf("<"));
                                // The opened file is found by trimmed name equality; when none
                                // matches, existingTestFile stays null for this row.
                                foreach (var selectedFileName in FastReporterServicesBase.CreateInstance().GetService<IFilesSelectionService>().OpenedFileList)
                                {
                                    if (selectedFileName.FileName.Trim() == fileName.Trim())
                                    {
                                        existingTestFile = selectedFileName;
                                        break;
                                    }
                                }
                            }

                            // When both sides are blank, the row matches only if its opened file
                            // uses the same matching rule. A row whose opened file is not found
                            // does not match.
                            if (matchedWindowRow["FileName"].ToString().Trim() == string.Empty && matchingInformation.Trim() == string.Empty)
                            {
                                if (existingTestFile == null || existingTestFile.Service[0].FileMatchingInformation.CurrentMatchingRule != testfile.Service[0].FileMatchingInformation.CurrentMatchingRule)
                                {
                                    isPresent = false;
                                }
                                else
                                {
                                    isPresent = true;
                                }
                            }
                            else if (CheckForMatch(matchedWindowRow["FileName"].ToString().Trim(), matchingInformation.Trim(), testfile.Measurements[0]))
                            {
                                isPresent = true;
                            }
                            else
                            {
                                isPresent = false;
                            }

                            if (isPresent)
                            {
                                break;
                            }
                        }
                    }

                    if (isPresent)
                    {
                        // On a match, only the new file's first measurement is written into the
                        // row.
                        AddNewColumnForAddedFiles(matchedWindowRow, testfile.Measurements[0]);
                        break;
                    }
                }
            }

            if (!isPresent)
            {
                DataColumn mainFileColumn = new DataColumn(Resources.File + "1");
                DataColumn matachedFileNameColumn = new DataColumn("FileName");

                // Makes sure FileName and File1 exist before the new row is built, and puts
                // FileName at ordinal 2 if it is added here.
                if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(matachedFileNameColumn.Caption))
                {
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(matachedFileNameColumn);
                    matachedFileNameColumn.SetOrdinal(2);
                }

                if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(mainFileColumn.Caption))
                {
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(mainFileColumn);
                }

                DataRow matachedRow = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.NewRow();

                // Identifiers are the non-empty field values joined with "; ".
                foreach (Field field in testfile.Measurements[0].MatchingInfo)
                {
                    if (field != null && !string.IsNullOrEmpty(field.DisplayValue))
                    {
                        // The Identifiers cell starts as DBNull, whose ToString is empty, so the
                        // first value is stored alone and later values are appended with "; ".
                        string identifiers = matachedRow[Resources.Identifiers].ToString();
                        matachedRow[Resources.Identifiers] = identifiers == string.Empty ? field.DisplayValue.Trim() : identifiers + "; " + field.DisplayValue.Trim();
                    }
                }

                // Only the first MatchingInformation entry goes into the FileName cell, and later
                // rows are compared with it.
                if (testfile.MatchingInformation != null)
                {
                    matachedRow[matachedFileNameColumn.Caption] = testfile.MatchingInformation[0];
                }

                // existingKey is the first LinkedMeasurements key minus one, used as an index into
                // Measurements for the id. Example: a first key of 1 gives index 0. With no keys
                // it stays -1, and measurement 0's id is used instead.
                int existingKey = -1;
                foreach (int key in testfile.LinkedMeasurements.Keys)
                {
                    existingKey = key - 1;
                    break;
                }

                if (existingKey < 0)
                {
                    matachedRow[Resources.File + "1"] = testfile.Measurements[0].MeasurementWindowInfo.FullFileName.Value?.ToString() + "<" + testfile.Measurements[0].MeasurementWindowInfo.MeasurementId.Value?.ToString() + ">";
                }
                else
                {
                    matachedRow[Resources.File + "1"] = testfile.Measurements[0].MeasurementWindowInfo.FullFileName.Value?.ToString() + "<" + testfile.Measurements[existingKey].MeasurementWindowInfo.MeasurementId.Value?.ToString() + ">";
                }

                // The row is appended without a stored FieldCollection, so it can never match by
                // information.
                FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Add(matachedRow);

                DataColumn newColumn = new DataColumn(Resources.File + "2");
                if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(newColumn.Caption))
                {
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(newColumn);
                }
            }
        }

        /// <summary>
        /// Writes the measurement into the first empty cell of the row from column index 5 onward,
        /// then adds a File column numbered one past the current last column when needed, so an
        /// empty column stays free for the next match. If no empty cell is found, nothing changes.
        /// </summary>
        private static void AddNewColumnForAddedFiles(DataRow dataRow, IMeasurement measurement)
        {
            string columnName = string.Empty;
            int lastValue = 0;

            for (int columnIndex = 5; columnIndex < dataRow.ItemArray.Length; columnIndex++)
            {
                // DBNull cells give an empty string here, so unfilled file columns count as empty.
                if (string.IsNullOrEmpty(dataRow[columnIndex].ToString()))
                {
                    string measurementid = measurement.MeasurementWindowInfo.MeasurementId.Value.ToString();
                    dataRow[columnIndex] = GetFileName(measurement, out string jobId) + "<" + measurementid + ">";
                    if (!string.IsNullOrEmpty(jobId))
                    {
                        // The JobId key uses the row's current index, matching the
                        // "JobId<rowIndex>" lookup in MatchMeasurements.
                        FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns[columnIndex].ExtendedProperties.Add(string.Format("JobId<{0}>", FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.IndexOf(dataRow)), jobId);
                    }

                    columnName = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns[FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Count - 1].ColumnName;
                    // The number is the text after the first Resources.File in the last column's
                    // name, plus one. Example: a last column named Resources.File + "3" gives 4.
                    // The last column must be named that way with a numeric suffix, otherwise
                    // Convert.ToInt32 throws.
                    lastValue = Convert.ToInt32(columnName.Split(new string[] { Resources.File }, 2, StringSplitOptions.None)[1]) + 1;
                    FieldCollection extendedProp = null;
                    if (FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(Resources.File + "1"))
                    {
                        extendedProp = FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns[Resources.File + "1"].ExtendedProperties[dataRow] as FieldCollection;
                    }

                    // The row keeps the longest collection seen. A stored collection of 2 fields
                    // is replaced by a new 3-field MatchingInfo, while a stored 3-field collection
                    // is kept when the new one has 2 fields. Rows without a stored collection are
                    // left as they are.
                    if (extendedProp == null || extendedProp.Count >= measurement.MatchingInfo.Count)
                    {
                        break;
                    }

                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns[Resources.File + "1"].ExtendedProperties[dataRow] = measurement.MatchingInfo;
                    break;
                }
            }

            // A new column is added only when a cell was filled and the last column holds a value
            // in at least one row, so trailing empty columns are not piled up.
            if (lastValue > 0 && FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Rows.Cast<DataRow>().Any(dr => !string.IsNullOrEmpty(dr[columnName].ToString())))
            {
                DataColumn newColumn = new DataColumn(Resources.File + lastValue.ToString());
                if (!FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Contains(Resources.File + lastValue.ToString()))
                {
                    FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Columns.Add(newColumn);
                }
            }
        }

        /// <summary>
        /// Returns the full file name with an empty jobId for plain files. For local job files it
        /// returns "[type]jobName" and sets jobId to the job's JobId.
        /// </summary>
        private static string GetFileName(IMeasurement measurement, out string jobId)
        {
            jobId = string.Empty;
            if (!(measurement.TestFile is BaseLocalJobFile baseLocalJobFile))
            {
                return measurement.MeasurementWindowInfo.FullFileName.Value.ToString();
            }

            jobId = baseLocalJobFile.JobId;
            return $"[{baseLocalJobFile.FileWindowInfo.Type.Value}]{baseLocalJobFile.JobName}";
        }

        /// <summary>
        /// Checks run in a fixed order: a null side gives false; two blank sides give true; then
        /// exact ordinal equality; then an alias match via CheckIfIdentifier; then the location
        /// variants ignoring case; and finally FieldComparer on lower-cased, trimmed text. Example:
        /// "fiber id" against Resources.FiberId succeeds at the alias step.
        /// </summary>
        private static bool CheckForMatch(object existingData, object dataToMatch, IMeasurement measurement)
        {
            // to check if any value is null to avoid NULL reference exception
            if (existingData is null || dataToMatch is null)
            {
                return false;
            }

            // Two values that are empty or only spaces count as a match, so blank captions or
            // values pair with each other.
            if (existingData.ToString().Trim() == string.Empty && dataToMatch.ToString().Trim() == string.Empty)
            {
                var currentMatchingRule = measurement.TestFile.Service[0].FileMatchingInformation.CurrentMatchingRule;

                return true;
            }

            // check if the information is present in file is same which is present in matching information
            if (existingData.ToString() == dataToMatch.ToString())
            {
                return true;
            }

            if (CheckIfIdentifier(existingData.ToString(), dataToMatch.ToString()))
            {
                return true;
            }

            // Location captions match across variants. LocationA and LocationB each also accept
            // Location, and Location accepts both A and B.
            if (existingData.ToString().Equals(Resources.LocationA, StringComparison.OrdinalIgnoreCase))
            {
                // Once the first value is one of the location captions, this branch decides the
                // result, and the FieldComparer fallback below is not reached.
                return dataToMatch.ToString().Equals(existingData.ToString(), StringComparison.OrdinalIgnoreCase) ||
                    dataToMatch.ToString().Equals(Resources.Location, StringComparison.OrdinalIgnoreCase);
            }
            else if (existingData.ToString().Equals(Resources.LocationB, StringComparison.OrdinalIgnoreCase))
            {
                return dataToMatch.ToString().Equals(existingData.ToString(), StringComparison.OrdinalIgnoreCase) ||
                    dataToMatch.ToString().Equals(Resources.Location, StringComparison.OrdinalIgnoreCase);
            }
            else if (existingData.ToString().Equals(Resources.Location, StringComparison.OrdinalIgnoreCase))
            {
                return dataToMatch.ToString().Equals(existingData.ToString(), StringComparison.OrdinalIgnoreCase) ||
                    dataToMatch.ToString().Equals(Resources.LocationA, StringComparison.OrdinalIgnoreCase)
                    || dataToMatch.ToString().Equals(Resources.LocationB, StringComparison.OrdinalIgnoreCase);
            }

            // Last try to compare the strings
            FieldComparer fieldComparer = new FieldComparer();
            // The fallback treats a CompareString result of 0 as equal.
            int comparisonResult = fieldComparer.CompareString(existingData.ToString().ToLower().Trim(), dataToMatch.ToString().ToLower().Trim());

            if (comparisonResult == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps both strings to their canonical caption with GetStringsToMatch, then compares the
        /// lower-cased, trimmed forms with FieldComparer. A result of 0 means the two match.
        /// </summary>
        private static bool CheckIfIdentifier(string existingData, string dataToMatch)
        {
            var existingIdentifier = GetStringsToMatch(existingData);
            var newAddedFileIdentifier = GetStringsToMatch(dataToMatch);

            if (existingIdentifier is null || newAddedFileIdentifier is null)
            {
                return false;
            }

            var fieldComparer = new FieldComparer();
            var comparisonResult = fieldComparer.CompareString(existingIdentifier.ToLower().Trim(), newAddedFileIdentifier.ToLower().Trim());

            if (comparisonResult == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps each known caption, given either as its resource text (exact) or as a fixed English
        /// spelling (ignoring case), to the resource text; any other string is returned unchanged.
        /// Example: "CABLE ID" becomes Resources.CABLE_ID. Checks run top to bottom, and the first
        /// hit wins.
        /// </summary>
        private static string GetStringsToMatch(string stringToMatch)
        {
            string result = string.Empty;
            if (stringToMatch == Resources.FiberId || stringToMatch.ToLower() == "fiber id")
            {
                result = Resources.FiberId;
            }
            else if (stringToMatch == Resources.CABLE_ID || stringToMatch.ToLower() == "cable id")
            {
                result = Resources.CABLE_ID;
            }
            else if (stringToMatch == Resources.Location || stringToMatch.ToLower() == "location")
            {
                result = Resources.Location;
            }
            else if (stringToMatch == Resources.LocationA || stringToMatch.ToLower() == "location a")
            {
                result = Resources.LocationA;
            }
            else if (stringToMatch == Resources.LocationB || stringToMatch.ToLower() == "location b")
            {
                result = Resources.LocationB;
            }
            else if (stringToMatch == Resources.ConnectorID || stringToMatch.ToLower() == "connector id")
            {
                result = Resources.ConnectorID;
            }
            else
            {
                result = stringToMatch;
            }

            return result;
        }
    }
}
