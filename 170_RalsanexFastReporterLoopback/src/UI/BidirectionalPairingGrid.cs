#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Loopback.Properties;

#endregion //Using Directives

namespace Ralsanex.FastReporter.Loopback.UI
{
    /// <summary>
    /// Grid displaying already paired measurements.
    /// </summary>
    public class BidirectionalPairingGrid : System.Windows.Forms.UserControl, IStep
    {
        /// <summary>
        /// The grey row has two styles .One for top and
        /// other for bottom row, to have different border style using single color.
        /// </summary>
        CellStyle graySecondRowsStyle;

        /// <summary>
        /// The grey row has two styles .One for top and
        /// other for bottom row, to have different border style using single color.
        /// </summary>
        CellStyle grayFirstRowsStyle;

        /// <summary>
        /// The white row has two styles .One for top and
        /// other for bottom row, to have different border style using single color.
        /// </summary>
        CellStyle whiteSecondRowsStyle;

        /// <summary>
        /// The white row has two styles .One for top and
        /// other for bottom row, to have different border style using single color.
        /// </summary>
        CellStyle whiteFirstRowsStyle;

        /// <summary>
        /// Container object holding information about Loopback control as Loopback Assistant steps
        /// </summary>
        readonly ProcessCommonData commonData;

        /// <summary>
        /// Dicitionary of measurements and corresponing wavelengths list
        /// </summary>
        Dictionary<IMeasurement, List<string>> measurementCollection;

        /// <summary>
        /// Designer components container
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Grid showing the measurement pairs
        /// </summary>
        private C1FlexGrid flexGrid;

        /// <summary>
        /// Group box holding the pairing grid
        /// </summary>
        private GroupBox grpBoxPairing;

        /// <summary>
        /// Initializes the new instance of the <see cref="BidirectionalPairingGrid"/> class.
        /// </summary>
        /// <param name="commonData">The instance of Loopback control on
        /// Loopback Assistant steps</param>
        public BidirectionalPairingGrid(
            ProcessCommonData commonData)
        {
            this.commonData = commonData;
            this.InitializeComponent();

            //Assiging property settings to Selet Pair GroupBox
            this.grpBoxPairing.Text = this.ControlCaption;
        }

        /// <summary>
        /// Build Pairs of Loopback
        /// </summary>
        private void BuildLoopbackPairs()
        {
            //If user selects part to part comparison checkbox true and measurements count is more than 3
            if (this.commonData.AutoSortByWavelength && this.measurementCollection.Count > 3)
            {
                // Only reached with auto sort on and four or more measurements.
                // DistinctWavelengths is rebuilt here and nowhere else in this class, and
                // SortPairs reads it, so wavelength ordering must only be used after this list is
                // filled.
                this.commonData.DistinctWavelengths = new List<string>();
                var tmpDictionary = new Dictionary<string, int>();
                foreach (var wavelengths in this.measurementCollection.Values)
                {
                    foreach (var wavelength in wavelengths)
                    {
                        if (!this.commonData.DistinctWavelengths.Contains(wavelength))
                        {
                            //Getting Distinct wavelengths list
                            this.commonData.DistinctWavelengths.Add(wavelength);
                            tmpDictionary.Add(wavelength, 1);
                        }
                        else
                        {
                            tmpDictionary[wavelength] = tmpDictionary[wavelength] + 1;
                        }
                    }
                }

                //removing entries with count 1, assumption being wrong wavelengths comes only as 1 not with 2 and higher number
                var removableKeys = new List<string>();
                // Wavelengths carried by only one measurement are left out of the spread check.
                // For example, {1310,1550}, {1310,1550}, {1310}, {1625} gives counts 1310:3,
                // 1550:2, 1625:1, and 1625 is dropped. They still stay in DistinctWavelengths.
                foreach (var item in tmpDictionary)
                {
                    if (item.Value == 1)
                    {
                        removableKeys.Add(item.Key);
                    }
                }

                if (removableKeys.Count > 0)
                {
                    foreach (var item in removableKeys)
                    {
                        // Keys are collected first and removed afterwards because removing from a
                        // Dictionary while enumerating it throws InvalidOperationException.
                        _ = tmpDictionary.Remove(item);
                    }
                }

                int matchCount = -1;
                // At least two wavelengths must occur two or more times; otherwise pairing falls
                // back to file order.
                if (tmpDictionary.Count > 1)
                {
                    // Only for an odd measurement count: every remaining wavelength count must be
                    // within one of the first entry enumerated. For example, a first count of 3
                    // accepts 2, 3 or 4, but 5 sends pairing back to file order. With an even
                    // count no entry is checked.
                    bool isOddCountMatch = true;
                    foreach (var item in tmpDictionary)
                    {
                        if (matchCount == -1)
                        {
                            matchCount = item.Value;
                        }
                        else
                        if ((this.measurementCollection.Count % 2) != 0)
                        {
                            int currentValue = item.Value;

                            if (matchCount != item.Value &&
                                matchCount != item.Value - 1 &&
                                matchCount - 1 != item.Value)
                            {
                                isOddCountMatch = false;
                                break;
                            }
                            else
                            {
                                if (matchCount == currentValue - 1)
                                {
                                    currentValue--;
                                }
                            }
                        }
                    }

                    //M0 and M0 measure on e.g.405nm
                    //M0 and M1 measure on 660nm
                    if (!isOddCountMatch)
                    {
                        //Not order than Distinct Wavelengths order but File order
                        this.AddPairWithDefaultOrder();
                        return;
                    }

                    if (tmpDictionary.Values.First() % 2 == 0 ||
                        tmpDictionary.Values.First() % 2 == 1)
                    {
                        this.AddPairByWavelengthOrder();
                    }
                    else
                    {
                        this.AddPairWithDefaultOrder();
                        return;
                    }
                }
                else
                {
                    //No pair is found or this is complete part to part comparison
                    this.AddPairWithDefaultOrder();
                    return;
                }
            }
            else
            {
                // File order is used when auto sort is off or there are three or fewer
                // measurements; DistinctWavelengths is not touched.
                this.AddPairWithDefaultOrder();
            }
        }

        /// <summary>
        /// Add pair of the loopback with ordering according the the distinct wavelengths order.
        /// Sorted to have most number of matched pairs as first pairs.
        /// </summary>
        private void AddPairByWavelengthOrder()
        {
            var mSortList = new List<MeasurementSort>();

            // Sequence numbers start at 1 in collection order and must stay unique, since
            // AssignMatchIdToMismatchedWavelengths finds entries by this number.
            int filesWindowSequenceNumber = 1;
            foreach (var measurePair in this.measurementCollection)
            {
                mSortList.Add(new MeasurementSort()
                {
                    FilesWindowSequenceNumber = filesWindowSequenceNumber,
                    Measurement = measurePair.Key,
                    Wavelengths = measurePair.Value
                });
                filesWindowSequenceNumber++;
            }

            var matchId = 1;
            for (int mIndex = 0; mIndex < mSortList.Count; mIndex++)
            {
                // A MatchId of -1 marks a measurement not yet matched.
                if (mSortList[mIndex].MatchId == -1)
                {
                    var mList = mSortList[mIndex].Wavelengths;
                    for (int uIndex = mIndex + 1; uIndex < mSortList.Count; uIndex++)
                    {
                        if (mSortList[uIndex].MatchId == -1)
                        {
                            var uList = mSortList[uIndex].Wavelengths;
                            // Two measurements match when they carry exactly the same wavelengths,
                            // in any order. For example, {1310,1550} matches {1550,1310}, but
                            // {1310} does not match {1310,1550}. Each measurement takes the first
                            // later unmatched one with the same set.
                            if (mList.Count == uList.Count &&
                                mList.Intersect(uList).Count() == mList.Count)
                            {
                                mSortList[mIndex].MatchId = matchId;
                                mSortList[uIndex].MatchId = matchId;
                                matchId++;
                                break;
                            }
                        }
                    }
                }
            }

            var unAssigned = mSortList.FindAll(m => m.MatchId == -1).ToList();
            if (unAssigned.Count > 0)
            {
                this.AssignMatchIdToMismatchedWavelengths(mSortList, unAssigned, ref matchId);
            }

            this.AddToGrid(mSortList);
        }

        /// <summary>
        /// Add Pair to the Grid. Add sorted according to Distinct Wavelengths list.
        /// </summary>
        /// <param name="mSort">List of selected measurements</param>
        private void AddToGrid(List<MeasurementSort> mSort)
        {
            var tempList = new List<LoopbackMeasurementPair>();
            int i = 1;
            // Ordering by MatchId puts partners next to each other, so the matched list is
            // consumed two at a time. GroupId takes the partner's MatchId, and PairId only
            // advances when a second measurement was attached.
            var idMatched = mSort.Where(m => m.MatchId > 0).OrderBy(m => m.MatchId).ToList();
            for (int idx = 0; idx < idMatched.Count; idx++)
            {
                var lPair = new LoopbackMeasurementPair();
                var m = idMatched.ElementAt(idx);
                lPair.Measurement1 = m.Measurement;
                lPair.PairId = i;
                lPair.Measurement1Wavelength = m.Wavelengths;
                if (idx + 1 < idMatched.Count)
                {
                    m = idMatched.ElementAt(idx + 1);
                    lPair.Measurement2 = m.Measurement;
                    lPair.Measurement2Wavelength = m.Wavelengths;
                    lPair.GroupId = m.MatchId;
                    idx++;
                    i++;
                }

                tempList.Add(lPair);
            }

            var unAssigned = mSort.Where(m => m.MatchId < 0).OrderBy(m => m.MatchId).ToList();
            for (int idx = 0; idx < unAssigned.Count; idx++)
            {
                // Measurements still at MatchId -1 each become a pair holding only Measurement1.
                var lPair = new LoopbackMeasurementPair();
                var m = unAssigned.ElementAt(idx);
                lPair.Measurement1 = m.Measurement;
                lPair.PairId = i;
                lPair.Measurement1Wavelength = m.Wavelengths;
                if (idx + 1 < mSort.Count)
                {
                    if (m.MatchId > 0)
                    {
                        m = unAssigned.ElementAt(idx + 1);
                        lPair.Measurement2 = m.Measurement;
                        lPair.Measurement2Wavelength = m.Wavelengths;
                        idx = idx + 1;
                    }

                    i++;
                }

                tempList.Add(lPair);
            }

            this.SortPairs(tempList);
        }

        /// <summary>
        /// Assign Match Id to measurements which does not follow the general O Order pairing
        /// e.g.M0 and M1 , M2 and M3 , M4 and M5, M6 at the start and in end of loopback.
        /// The above case must be handled.
        /// </summary>
        /// <param name="mSort">Measurement list</param>
        /// <param name="unAssigned">The measurements list which which has not been matched to any other list except itself</param>
        private void AssignMatchIdToMismatchedWavelengths(List<MeasurementSort> mSort, List<MeasurementSort> unAssigned, ref int matchId)
        {
            //There can be 1, 2 ,3 or more number of unAssigned measurements.Only case of 1 and 2 has been handled.
            //e.g.If 1 measurement has not been matched , this could be due to first and last .
            //e.g.If 2 measurements have not been matched, may be because the fist and last has been matched but there is module inbetween.
            //There is no enough logic to handle more than 3 measurement , but only 1 and 2 case has been handled.
            if (unAssigned.Count() > 1)
            {
                // Two leftovers are paired only if each is the other's best match. For example,
                // with A {1310,1550}, B {1310,1625} and C {1625}, A's best is B, and B's best is A
                // because A is found first with the same count. So A and B share one MatchId and C
                // stays at -1. With three or more leftovers, at most one pair is formed.
                var match1 = this.GetBestMatch(unAssigned, unAssigned[0]);
                if (match1 != null)
                {
                    var match2 = this.GetBestMatch(unAssigned, match1);
                    // Reference comparison; unAssigned holds the same instances as mSort because
                    // it comes from FindAll.
                    if (unAssigned[0] == match2)
                    {
                        bool isMatch1Assigned = false;
                        bool isMatch2Assigned = false;

                        //Assigning MatchId to measurements which are not matched
                        foreach (var item in mSort)
                        {
                            if (item.FilesWindowSequenceNumber == unAssigned[0].FilesWindowSequenceNumber)
                            {
                                item.MatchId = matchId;
                                isMatch1Assigned = true;
                            }

                            if (item.FilesWindowSequenceNumber == match2.FilesWindowSequenceNumber)
                            {
                                item.MatchId = matchId;
                                isMatch2Assigned = true;
                            }

                            if (isMatch2Assigned && isMatch1Assigned)
                            {
                                matchId++;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                //Assigning MatchId to measurements which are not matched
                foreach (var item in mSort)
                {
                    // A single leftover gets the current matchId, which is one above every id
                    // given so far. It therefore sorts last among matched entries in AddToGrid and
                    // ends up as a pair of its own when the matched count is odd.
                    if (item.FilesWindowSequenceNumber == unAssigned[0].FilesWindowSequenceNumber)
                    {
                        item.MatchId = matchId;
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Gets the best match for the supplied object in a list of objects.
        /// Best match is determined by most of H.Wavelength values matching to supplied in H1.Wavelength list
        /// </summary>
        /// <param name="unAssigned">List of objects to find match from</param>
        /// <param name="match1">Object to find match with</param>
        /// <returns>Object with which we find best match</returns>
        private MeasurementSort GetBestMatch(List<MeasurementSort> unAssigned, MeasurementSort match1)
        {
            MeasurementSort resultMatch = null;
            try
            {
                // Starting at zero means a candidate needs at least one shared wavelength; null is
                // returned when none shares any. On a tie the earlier item wins because the
                // comparison is strict.
                int currentMatchCount = 0;
                foreach (var item in unAssigned)
                {
                    if (item != match1)
                    {
                        var itemMatchCount = item.Wavelengths.Intersect(match1.Wavelengths).Count();
                        if (itemMatchCount > currentMatchCount)
                        {
                            resultMatch = item;
                            currentMatchCount = itemMatchCount;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return resultMatch;
        }

        /// <summary>
        /// Sorting Pairs with according to "Distinct Wavelengths"
        /// </summary>
        /// <param name="tempList">Unsorted list</param>
        private void SortPairs(List<LoopbackMeasurementPair> tempList)
        {
            var convertedWavelengths = new List<int>();

            //Getting Distinct wavelengths list
            foreach (var wavelength in this.commonData.DistinctWavelengths)
            {
                // Every distinct wavelength must be an integer string or Convert.ToInt32 throws
                // FormatException. Lookups below use the int's ToString, so a value such as
                // "01310" would never be found.
                convertedWavelengths.Add(Convert.ToInt32(wavelength));
            }

            // The sort is numeric, not by string, so 850 comes before 1310; a string sort would
            // put "1310" first.
            convertedWavelengths.Sort();
            var alreadyProcessedWavelengths = new List<string>();

            int i = 1;
            // Each pass builds one group numbered i. Wavelengths are walked from low to high,
            // taking for each the first two-measurement pair that carries it and shares no
            // wavelength already taken in this group. For example, with pairs P {1310,1550}, Q
            // {1625} and R {1310,1550}, group 1 is P and Q, and group 2 is R.
            while (tempList.Count > 0)
            {
                //e.g.M0 and M1 , M2 and M3 , M4 and M5, M6 at the start and in end of loopback.
                //M6 does not have any pair
                if (tempList[0].GroupId < 0)
                {
                    tempList[0].GroupId = i;
                    this.measurementPairCollection.Add(tempList[0]);
                    tempList.Remove(tempList[0]);
                }
                else
                {
                    //Wavelengths are sorted from low to high
                    //e.g. 400, 500, 600
                    foreach (var wavelength in convertedWavelengths)
                    {
                        //Skip wavelengths already covered by a pair of this group
                        if (alreadyProcessedWavelengths.Contains(wavelength.ToString()))
                        {
                            continue;
                        }

                        var pair = tempList.FirstOrDefault(a => a.Measurement2 != null &&
                         a.Measurement1Wavelength.Contains(wavelength.ToString()) &&
                         (a.Measurement1Wavelength.Intersect(alreadyProcessedWavelengths).Count() == 0));

                        if (pair != null)
                        {
                            // Only wavelengths listed in DistinctWavelengths are recorded, and
                            // Intersect removes duplicates.
                            alreadyProcessedWavelengths.AddRange(pair.Measurement1Wavelength.Intersect(this.commonData.DistinctWavelengths));
                            pair.GroupId = i;
                            this.measurementPairCollection.Add(pair);
                            tempList.Remove(pair);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                //if no pair is found or this is complete part to part comparison
                alreadyProcessedWavelengths.Clear();
                i++;
            }
        }

        /// <summary>
        /// Add Pair of measurements to the collection, in file order.
        /// </summary>
        private void AddPairWithDefaultOrder()
        {
            var i = 1;
            // Consecutive entries are paired in collection order. For example, 5 measurements give
            // (1,2), (3,4) and (5) with PairIds 1, 2 and 3. GroupId is left unset.
            for (var fileIndex = 0; fileIndex < this.measurementCollection.Count; fileIndex++)
            {
                var loopBackPair = new LoopbackMeasurementPair();

                var measurementEntry = this.measurementCollection.ElementAt(fileIndex);
                loopBackPair.Measurement1 = measurementEntry.Key;
                loopBackPair.PairId = i;
                loopBackPair.Measurement1Wavelength = measurementEntry.Value;

                if (fileIndex + 1 < this.measurementCollection.Count)
                {
                    measurementEntry = this.measurementCollection.ElementAt(fileIndex + 1);
                    loopBackPair.Measurement2 = measurementEntry.Key;
                    loopBackPair.Measurement2Wavelength = measurementEntry.Value;

                    fileIndex++;
                    i++;
                }

                this.measurementPairCollection.Add(loopBackPair);
            }
        }

        #region Table creation and population with styling
        /// <summary>
        /// Build the Data element from data table
        /// </summary>
        /// <returns>Instance of <see cref="DataTable"/></returns>
        private DataTable BuildDataTable()
        {
            var dt = new DataTable();
            _ = dt.Columns.Add(PAIR_COLUMN, typeof(string));
            _ = dt.Columns.Add(FULL_FILE_NAME_COLUMN, typeof(string));
            _ = dt.Columns.Add(ORIGINAL_FILE_NAME_COLUMN, typeof(string));
            dt.Columns[ORIGINAL_FILE_NAME_COLUMN].Caption = Resources.OriginalFilename;

            if (this.commonData.DisplayWavelengthColumn)
            {
                //Wavelength column should not be displayed for LOOPBACK files
                _ = dt.Columns.Add(WAVELENGTH_NAME_COLUMN, typeof(string));
                dt.Columns[WAVELENGTH_NAME_COLUMN].Caption = Resources.Wavelengths + "\n\r\r(nm)";
            }

            _ = dt.Columns.Add(IDENTIFIER1_NAME_COLUMN, typeof(string));
            _ = dt.Columns.Add(IDENTIFIER1_VALUE_COLUMN, typeof(string));
            _ = dt.Columns.Add(IDENTIFIER2_NAME_COLUMN, typeof(string));
            _ = dt.Columns.Add(IDENTIFIER2_VALUE_COLUMN, typeof(string));
            _ = dt.Columns.Add(GROUPID_COLUMN, typeof(int));

            // True only for the first row added, so header captions come from that measurement
            // alone.
            bool isFirstMeasure = true;
            foreach (var pair in this.measurementPairCollection)
            {
                string wavelength1 = Utils.GetWavelengthToDisplay(pair.Measurement1Wavelength);
                string wavelength2 = Utils.GetWavelengthToDisplay(pair.Measurement2Wavelength);

                if (pair.Measurement1 != null)
                {
                    // A full pair produces two adjacent rows and a single one row. The styling
                    // later groups rows two by two from the top.
                    this.AddRow(dt, pair.PairId, pair.Measurement1, this.commonData.DisplayCustomIdentifiers, isFirstMeasure, wavelength1, pair.GroupId);
                    isFirstMeasure = false;
                }

                if (pair.Measurement2 != null)
                {
                    this.AddRow(dt, pair.PairId, pair.Measurement2, this.commonData.DisplayCustomIdentifiers, isFirstMeasure, wavelength2, pair.GroupId);
                }
            }

            return dt;
        }

        /// <summary>
        /// Add a row to the data table.
        /// </summary>
        /// <param name="dt">The <see cref="DataTable"/> instance</param>
        /// <param name="pairId">Index of measurement within a grp</param>
        /// <param name="measure">Measurement object</param>
        /// <param name="displayCustomIdentifiers">Flag to indicate whether custom identifiers to be diplayed or not</param>
        /// <param name="isFirstMeasure">Flag to identify if this was the first measurement in the grp</param>
        /// <param name="wavelength">Wavelengths to display in comma separated values</param>
        /// <param name="groupId">Group number to which the measurement belongs, measurement belonging to same grp</param>
        private void AddRow(
            DataTable dt,
            int pairId,
            IMeasurement measure,
            bool displayCustomIdentifiers,
            bool isFirstMeasure,
            string wavelength,
            int groupId)
        {
            var dr = dt.NewRow();
            dr[PAIR_COLUMN] = pairId;
            dr[FULL_FILE_NAME_COLUMN] = measure.TestFile.FileName;
            // The full path goes into a hidden column because BuildResult finds the measurement by
            // it; the visible column shows only the file name.
            dr[ORIGINAL_FILE_NAME_COLUMN] = Path.GetFileName(measure.TestFile.FileName);
            dr[GROUPID_COLUMN] = groupId;
            if (this.commonData.DisplayWavelengthColumn)
            {
                dr[WAVELENGTH_NAME_COLUMN] = wavelength;
            }

            // Requires the "Identification" data group with an "Identifiers" group. Custom mode
            // reads fields 0–1 and the other mode reads fields 0–3, so that many fields must
            // exist.
            var identifiers = measure.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
            if (displayCustomIdentifiers)
            {
                dr[IDENTIFIER1_NAME_COLUMN] = identifiers.Fields[0].Caption;
                dr[IDENTIFIER1_VALUE_COLUMN] = identifiers.Fields[0].DisplayValue;
                dr[IDENTIFIER2_NAME_COLUMN] = identifiers.Fields[1].Caption;
                dr[IDENTIFIER2_VALUE_COLUMN] = identifiers.Fields[1].DisplayValue;
            }
            else
            {
                // Without custom identifiers, the four field values fill the four columns. Their
                // captions become the column headers, taken from the first measurement added only.
                dr[IDENTIFIER1_NAME_COLUMN] = identifiers.Fields[0].DisplayValue;
                dr[IDENTIFIER1_VALUE_COLUMN] = identifiers.Fields[1].DisplayValue;
                dr[IDENTIFIER2_NAME_COLUMN] = identifiers.Fields[2].DisplayValue;
                dr[IDENTIFIER2_VALUE_COLUMN] = identifiers.Fields[3].DisplayValue;

                if (isFirstMeasure)
                {
                    dt.Columns[IDENTIFIER1_NAME_COLUMN].Caption = identifiers.Fields[0].Caption;
                    dt.Columns[IDENTIFIER1_VALUE_COLUMN].Caption = identifiers.Fields[1].Caption;
                    dt.Columns[IDENTIFIER2_NAME_COLUMN].Caption = identifiers.Fields[2].Caption;
                    dt.Columns[IDENTIFIER2_VALUE_COLUMN].Caption = identifiers.Fields[3].Caption;
                    isFirstMeasure = false;
                }
            }

            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Initialize the grid control settings
        /// </summary>
        private void InitGridSettings()
        {
            //Setting heights of rows and Gridder properties
            if (this.commonData.DisplayCustomIdentifiers)
            {
                // The fixed count equals the total count, so the grid holds header rows only. Two
                // header rows are used for custom identifiers: row 0 holds the
                // Identifier1/Identifier2 headings and row 1 holds Name/Value.
                this.flexGrid.Rows.Fixed = this.flexGrid.Rows.Count = 2;
                this.flexGrid.Rows[0].AllowMerging = this.flexGrid.Rows[1].AllowMerging =
                    true;
            }
            else
            {
                this.flexGrid.Rows.Fixed = this.flexGrid.Rows.Count = 1;
                this.flexGrid.Rows[0].AllowMerging = true;
                this.flexGrid.Rows[0].HeightDisplay = 40;
            }

            this.flexGrid.AllowEditing = false;
            // Built-in row dragging is off. Dragging is started by hand in
            // flexGrid_BeforeMouseDown through DoDragDrop and handled in flexGrid_DragOver and
            // flexGrid_DragDrop.
            this.flexGrid.AllowDragging = AllowDraggingEnum.None;
            this.flexGrid.DragMode = DragModeEnum.Manual;
            this.flexGrid.DropMode = DropModeEnum.Manual;
            this.flexGrid.ExtendLastCol = true;
            this.flexGrid.FocusRect = FocusRectEnum.None;
            this.flexGrid.Location = new System.Drawing.Point(130, 20);
            this.flexGrid.SelectionMode = SelectionModeEnum.CellRange;
            this.flexGrid.ShowCellLabels = true;
            this.flexGrid.ShowThemedHeaders = ShowThemedHeadersEnum.Rows;
            // Drops the columns set in the designer; AddColumnsToGrid then adds them again.
            this.flexGrid.Cols.Count = 0;
            this.flexGrid.Cols.Fixed = 1;
            this.flexGrid.Font = new Font("Tahoma", 8.25f);
            this.flexGrid.Styles.Fixed.Font = new Font(this.flexGrid.Font, FontStyle.Bold);
            this.flexGrid.Styles.Fixed.BackColor = LoopbackHelper.HeaderColor;
            this.flexGrid.Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;
            this.flexGrid.AutoResize = false;
            this.flexGrid.AllowMerging = AllowMergingEnum.FixedOnly;
            this.flexGrid.AutoGenerateColumns = false;
            this.flexGrid.BeforeMouseDown -= new BeforeMouseDownEventHandler(this.flexGrid_BeforeMouseDown);
            this.flexGrid.DragDrop -= new DragEventHandler(this.flexGrid_DragDrop);
            this.flexGrid.DragOver -= new DragEventHandler(this.flexGrid_DragOver);
            this.flexGrid.BeforeMouseDown += new BeforeMouseDownEventHandler(this.flexGrid_BeforeMouseDown);
            this.flexGrid.DragDrop += new DragEventHandler(this.flexGrid_DragDrop);
            this.flexGrid.DragOver += new DragEventHandler(this.flexGrid_DragOver);
            this.flexGrid.AllowResizing = AllowResizingEnum.Columns;

            //Alternate row color settings
            this.whiteFirstRowsStyle = this.flexGrid.Styles.Add("whiteRowsFirst");
            // Each colour has two styles: the second row of a pair adds a black horizontal border,
            // which marks where each pair ends.
            this.whiteFirstRowsStyle.BackColor = LoopbackHelper.FirstRowColor;
            this.whiteSecondRowsStyle = this.flexGrid.Styles.Add("whiteRowsSecond");
            this.whiteSecondRowsStyle.BackColor = LoopbackHelper.FirstRowColor;
            this.whiteSecondRowsStyle.Border.Color = Color.Black;
            this.whiteSecondRowsStyle.Border.Direction = BorderDirEnum.Horizontal;
            this.grayFirstRowsStyle = this.flexGrid.Styles.Add("grayRowsFirst");
            this.grayFirstRowsStyle.BackColor = LoopbackHelper.AlternateRowColor;
            this.graySecondRowsStyle = this.flexGrid.Styles.Add("grayRowsSecond");
            this.graySecondRowsStyle.BackColor = LoopbackHelper.AlternateRowColor;
            this.graySecondRowsStyle.Border.Color = Color.Black;
            this.graySecondRowsStyle.Border.Direction = BorderDirEnum.Horizontal;
        }

        /// <summary>
        /// Add columns to the gid
        /// </summary>
        private void AddColumnsToGrid()
        {
            // Nine columns, with column 0 fixed to hold the pair number. Names must equal the
            // DataTable column names because AssignDatatable copies values by name.
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Fixed = 1;
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();
            this.flexGrid.Cols.Add();

            this.flexGrid.Cols[0].Name = PAIR_COLUMN;
            this.flexGrid.Cols[0].DataType = typeof(string);
            this.flexGrid.Cols[1].Name = ORIGINAL_FILE_NAME_COLUMN;
            this.flexGrid.Cols[2].Name = WAVELENGTH_NAME_COLUMN;
            this.flexGrid.Cols[2].Caption = Resources.Wavelengths + "\n\r\r(nm)";
            // The wavelength column always exists and is only hidden. This keeps indices 3–6 fixed
            // for the header ranges in MergeHeaders.
            if (!this.commonData.DisplayWavelengthColumn)
            {
                this.flexGrid.Cols[2].Visible = false;
            }

            this.flexGrid.Cols[3].Name = IDENTIFIER1_NAME_COLUMN;
            this.flexGrid.Cols[4].Name = IDENTIFIER1_VALUE_COLUMN;
            this.flexGrid.Cols[5].Name = IDENTIFIER2_NAME_COLUMN;
            this.flexGrid.Cols[6].Name = IDENTIFIER2_VALUE_COLUMN;
            this.flexGrid.Cols[7].Name = FULL_FILE_NAME_COLUMN;
            this.flexGrid.Cols[7].DataType = typeof(string);
            this.flexGrid.Cols[7].Visible = false;
            this.flexGrid.Cols[0].Width = 55;
            // Full path and group id stay hidden but are read back by BuildResult.
            this.flexGrid.Cols[8].Name = GROUPID_COLUMN;
            this.flexGrid.Cols[8].Visible = false;
            this.flexGrid.Cols[1].Width = 180;
            this.flexGrid.Cols[2].Width = 90;
            this.flexGrid.Cols[3].Width = 120;
            this.flexGrid.Cols[4].Width = 100;
            this.flexGrid.Cols[5].Width = 120;
            this.flexGrid.Cols[6].Width = 100;

            //Header column and data column alignment
            this.flexGrid.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
            this.flexGrid.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[2].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[3].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[4].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[5].TextAlign = TextAlignEnum.LeftCenter;
            this.flexGrid.Cols[6].TextAlign = TextAlignEnum.LeftCenter;

            //Allow merging of the first 7 columns
            this.flexGrid.Cols[0].AllowMerging = this.flexGrid.Cols[1].AllowMerging =
                this.flexGrid.Cols[2].AllowMerging = this.flexGrid.Cols[3].AllowMerging =
                this.flexGrid.Cols[4].AllowMerging = this.flexGrid.Cols[5].AllowMerging =
                this.flexGrid.Cols[6].AllowMerging = true;
        }

        /// <summary>
        /// Assign the data table to Grid rows
        /// </summary>
        /// <param name="dt">The <see cref="DataTable"/> instance</param>
        private void AssignDatatable(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                var r = this.flexGrid.Rows.Add();
                foreach (DataColumn column in dt.Columns)
                {
                    // Table columns without a grid column of the same name are skipped.
                    if (this.flexGrid.Cols.Contains(column.ColumnName))
                    {
                        r[column.ColumnName] = row[column];
                    }
                }
            }

            // In custom identifier mode the headers come from MergeHeaders, so the table captions
            // are not used.
            if (!this.commonData.DisplayCustomIdentifiers)
            {
                foreach (DataColumn column in dt.Columns)
                {
                    if (this.flexGrid.Cols.Contains(column.ColumnName))
                    {
                        this.flexGrid.Cols[column.ColumnName].Caption = column.Caption;
                    }
                }
            }
        }

        /// <summary>
        /// Assign the pair numbers to grid rows and merge the pair rows
        /// </summary>
        private void AssignPairNumberAndMergePairCells()
        {
            var pairNumber = 1;
            // rowColor cycles 1 to 4: 1 and 2 are the white rows of one pair, and 3 and 4 are the
            // gray rows of the next. For example, five data rows get pair numbers 1,1,2,2,3 and
            // colours white, white, gray, gray, white. Numbers follow row position only, so after
            // a drag the row order alone decides the pairs.
            var rowColor = 1;
            for (var i = this.flexGrid.Rows.Fixed; i < this.flexGrid.Rows.Count; i++)
            {
                //Odd numbered pair
                if (rowColor == 1 || rowColor == 2)
                {
                    this.flexGrid.Rows[i].Style = rowColor == 1 ? this.whiteFirstRowsStyle : this.whiteSecondRowsStyle;
                    this.SetPairColumnToRows(i, pairNumber);
                    if (rowColor == 2)
                    {
                        pairNumber++;
                    }

                    rowColor++;
                }
                else
                {
                    //Even numbered pair
                    this.flexGrid.Rows[i].Style = rowColor == 3 ? this.grayFirstRowsStyle : this.graySecondRowsStyle;
                    this.SetPairColumnToRows(i, pairNumber);
                    if (rowColor == 4)
                    {
                        pairNumber++;
                        // Set to 0 because the increment below brings it back to 1 for the next
                        // white pair.
                        rowColor = 0;
                    }

                    rowColor++;
                }
            }
        }

        /// <summary>
        /// Set the pair id
        /// </summary>
        /// <param name="i">Index of the grid row</param>
        /// <param name="pairNumber">The pair number</param>
        private void SetPairColumnToRows(int i, int pairNumber)
        {
            var gridRow = this.flexGrid.Rows[i];
            if (gridRow[PAIR_COLUMN] == null)
            {
                gridRow[PAIR_COLUMN] = new object();
            }

            this.flexGrid.Rows[i][PAIR_COLUMN] = pairNumber.ToString();
            this.flexGrid.SetData(i, PAIR_COLUMN, pairNumber);
        }

        /// <summary>
        /// Perform the merging of pairs, adding color to pair rows
        /// </summary>
        private void AssignPairNumberAndMergePairCellsInitially()
        {
            var isOddRow = true;
            int pairNumber = 1;

            // Steps two rows per pass and fills the second row of each pair inside the pass. A
            // trailing odd row gets the first-row style and no partner, and pairNumber only
            // advances when a second row exists.
            for (int i = this.flexGrid.Rows.Fixed; i < this.flexGrid.Rows.Count; i++, i++)
            {
                this.flexGrid.Rows[i].AllowDragging = true;
                this.flexGrid.Rows[i][PAIR_COLUMN] = pairNumber;

                if (isOddRow)
                {
                    this.flexGrid.Rows[i].Style = this.whiteFirstRowsStyle;
                    if (i < this.flexGrid.Rows.Count - 1)
                    {
                        var cr = this.flexGrid.GetCellRange(i, 0, i + 1, 0);
                        cr.Data = pairNumber;
                        cr.UserData = pairNumber;
                        this.flexGrid.Rows[i + 1].Style = this.whiteSecondRowsStyle;
                        this.flexGrid.Rows[i + 1].AllowDragging = true;
                        this.flexGrid.Rows[i + 1][PAIR_COLUMN] = pairNumber;
                        pairNumber++;
                    }
                    else
                    {
                        //Last row
                        var crFirst = this.flexGrid.GetCellRange(i, 0, i, 0);
                        crFirst.Style = this.whiteFirstRowsStyle;
                    }

                    isOddRow = false;
                }
                else
                {
                    this.flexGrid.Rows[i].Style = this.grayFirstRowsStyle;
                    if (i < this.flexGrid.Rows.Count - 1)
                    {
                        this.flexGrid.Rows[i + 1].Style = this.graySecondRowsStyle;
                        this.flexGrid.Rows[i + 1].AllowDragging = true;
                        this.flexGrid.Rows[i + 1][PAIR_COLUMN] = pairNumber;
                        pairNumber++;
                    }
                    else
                    {
                        //Last Row
                        var cr = this.flexGrid.GetCellRange(i, 0, i, 0);
                        cr.Style = this.grayFirstRowsStyle;
                    }

                    isOddRow = true;
                }
            }
        }
        #endregion Table creation and population with styling

        /// <summary>
        /// Identifier name string variable
        /// </summary>
        private const string IDENTIFIER1_NAME_COLUMN = "Identifier1Name";

        /// <summary>
        /// Identifier value string variable
        /// </summary>
        private const string IDENTIFIER1_VALUE_COLUMN = "Identifier1Value";

        /// <summary>
        /// Identifier name string variable
        /// </summary>
        private const string IDENTIFIER2_NAME_COLUMN = "Identifier2Name";

        /// <summary>
        /// Identifier value string variable
        /// </summary>
        private const string IDENTIFIER2_VALUE_COLUMN = "Identifier2Value";

        /// <summary>
        /// PairId string variable
        /// </summary>
        private const string PAIR_COLUMN = "Pair";

        /// <summary>
        /// File name string variable
        /// </summary>
        private const string FULL_FILE_NAME_COLUMN = "FullFileName";

        /// <summary>
        /// Original file name variable
        /// </summary>
        private const string ORIGINAL_FILE_NAME_COLUMN = "Original FileName";

        /// <summary>
        /// Wavelength column variable
        /// </summary>
        private const string WAVELENGTH_NAME_COLUMN = "Wavelength";

        /// <summary>
        /// Measurement group id variable
        /// </summary>
        private const string GROUPID_COLUMN = "GroupID";

        /// <summary>
        /// Destination index of the Grid object
        /// </summary>
        private int destIndex;

        /// <summary>
        /// List of Pair loopback measurements
        /// </summary>
        readonly List<LoopbackMeasurementPair> measurementPairCollection = new List<LoopbackMeasurementPair>();

        #region Control events
        /// <summary>
        /// Event handler starting the drag of a row and swapping pairs after the drop
        /// </summary>
        /// <param name="e">the instance of <see cref="BeforeMouseDownEventArgs"/> class</param>
        /// <param name="sender">the <see cref="object"/> which raised the event</param>
        private void flexGrid_BeforeMouseDown(
            object sender,
            C1.Win.C1FlexGrid.BeforeMouseDownEventArgs e)
        {
            var hti = this.flexGrid.HitTest(e.X, e.Y);
            if (hti.Type == HitTestTypeEnum.Cell)
            {
                _ = Convert.ToInt32(this.flexGrid[this.flexGrid.RowSel, 0]);
                var index = hti.Row;
                // The selection starts at column 1, so the dragged Clip text holds the data cells
                // without the pair number.
                this.flexGrid.Select(index, 1, index, this.flexGrid.Cols.Count - 1, false);
                this.src = this.flexGrid;

                // DoDragDrop blocks until the drop ends, and flexGrid_DragDrop sets
                // dradDropCompleted and destIndex during that call. Both are therefore only valid
                // after it returns, and a drop on a header row leaves dradDropCompleted false, so
                // nothing moves.
                if (this.flexGrid.DoDragDrop(this.flexGrid.Clip, DragDropEffects.Move)
                    == DragDropEffects.Move && this.dradDropCompleted)
                {
                    this.Swap(index);
                    var swapPair = false;
                    var swapSize = -1;
                    if (index != this.destIndex)
                    {
                        // With at least eight data rows and both source and target inside the
                        // first four data rows, the move may cascade down the grid. Inside rows
                        // 2–3 there is no cascade. Inside rows 0–1 it repeats every 2 rows. A move
                        // between the first and second pair repeats every 4 rows.
                        if (index < this.flexGrid.Rows.Fixed + 4
                             && this.destIndex < this.flexGrid.Rows.Fixed + 4 && this.flexGrid.Rows.Count - this.flexGrid.Rows.Fixed >= 8)
                        {
                            if ((index == this.flexGrid.Rows.Fixed + 2 || index == this.flexGrid.Rows.Fixed + 3) &&
                                (this.destIndex == this.flexGrid.Rows.Fixed + 2 || this.destIndex == this.flexGrid.Rows.Fixed + 3))
                            {
                                swapPair = false;
                            }
                            else if ((index == this.flexGrid.Rows.Fixed || index == this.flexGrid.Rows.Fixed + 1) &&
                                (this.destIndex == this.flexGrid.Rows.Fixed || this.destIndex == this.flexGrid.Rows.Fixed + 1))
                            {
                                swapSize = 2;
                                swapPair = true;
                            }
                            else
                            {
                                swapSize = 4;
                                swapPair = true;
                            }
                        }

                        // With at least four data rows, a move inside the first pair always
                        // cascades every 2 rows. This also holds when there are fewer than eight
                        // rows.
                        if (index < this.flexGrid.Rows.Fixed + 2 && this.destIndex < this.flexGrid.Rows.Fixed + 2 &&
                            this.flexGrid.Rows.Count - this.flexGrid.Rows.Fixed >= 4)
                        {
                            if (index == this.flexGrid.Rows.Fixed || index == this.flexGrid.Rows.Fixed + 1)
                            {
                                if (this.destIndex == this.flexGrid.Rows.Fixed || this.destIndex == this.flexGrid.Rows.Fixed + 1)
                                {
                                    swapPair = true;
                                    swapSize = 2;
                                }
                            }
                        }
                    }

                    if (swapPair)
                    {
                        if (MessageBox.Show(Resources.Message_Swap, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            index = index + swapSize;
                            int destination = this.destIndex + swapSize;
                            // Repeats the same move every swapSize rows until either row runs past
                            // the end. For example, with one header row and 8 data rows
                            // (Rows.Count 9), dragging row 1 onto row 2 also moves 3 onto 4, 5
                            // onto 6 and 7 onto 8, then stops at 9.
                            while (index < this.flexGrid.Rows.Count && destination < this.flexGrid.Rows.Count)
                            {
                                this.flexGrid.Select(index, 1, index, this.flexGrid.Cols.Count - 1, false);
                                var rowIndex = this.flexGrid.RowSel;
                                var clipedTxt = this.flexGrid.GetCellRange(rowIndex, 1, rowIndex, this.flexGrid.Cols.Count - 1).Clip;
                                this.MoveRow(destination, Convert.ToString(clipedTxt));
                                this.Swap(index);
                                destination = destination + swapSize;
                                index = index + swapSize;
                            }
                        }
                    }
                }

                // Reset whatever the outcome, so a cancelled or rejected drag cannot replay an
                // earlier destination.
                this.dradDropCompleted = false;
                this.src = null;
            }
        }

        /// <summary>
        /// Swap two measurements
        /// </summary>
        /// <param name="index">Index of the measurement to be swapped</param>
        private void Swap(int index)
        {
            this.flexGrid.Rows.Remove(index);
            var currentSelectedRow = this.flexGrid.RowSel;
            var rowToBeSwapped = currentSelectedRow;
            if (index > rowToBeSwapped)
            {
                rowToBeSwapped++;
            }
            else if (index < rowToBeSwapped)
            {
                rowToBeSwapped--;
            }

            var clipedText = this.flexGrid.GetCellRange(rowToBeSwapped, 1, rowToBeSwapped, this.flexGrid.Cols.Count - 1).Clip;
            this.flexGrid.Select(rowToBeSwapped, 1, rowToBeSwapped, this.flexGrid.Cols.Count - 1);
            this.MoveRow(index, clipedText);

            //After the new row is added, N.B. the original row must be deleted if this is a 'Move'
            this.flexGrid.Rows.Remove(rowToBeSwapped);
            // Renumbers and restripes so pair numbers match the new positions.
            this.AssignPairNumberAndMergePairCells();
            this.flexGrid.Select(currentSelectedRow, 1, currentSelectedRow, this.flexGrid.Cols.Count - 1);
        }

        /// <summary>
        /// Handles the DragOver event of the _flexGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void flexGrid_DragOver(object sender, DragEventArgs e)
        {
            // Only text data dragged from this grid can be dropped; the dragged Clip is a string.
            if (this.src != null && e.Data.GetDataPresent(typeof(string)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Handles the DragDrop event of the _flexGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void flexGrid_DragDrop(object sender, DragEventArgs e)
        {
            var tmpGridSrc = (C1FlexGrid)sender;

            // Drag coordinates are in screen space and are converted to client space before the
            // hit test.
            var p = this.flexGrid.PointToClient(new Point(e.X, e.Y));
            var hti = this.flexGrid.HitTest(p.X, p.Y);
            // Drops on header rows are refused.
            if (hti.Row >= this.flexGrid.Rows.Fixed && hti.Column >= 0)
            {
                //stores this row index in case of moving
                var dest = hti.Row;

                // Kept for the cascade decision made after DoDragDrop returns.
                this.destIndex = dest;
                var index = this.flexGrid.RowSel;
                var parentText = this.flexGrid.GetCellRange(dest, 0, dest, this.flexGrid.Cols.Count - 1).Clip;
                this.MoveRow(hti.Row, Convert.ToString(e.Data.GetData(typeof(string))));
                this.dradDropCompleted = true;
            }
            else
            {
                this.dradDropCompleted = false;
            }
        }

        /// <summary>
        /// Method to handle the operation onColumn sorting is complete
        /// </summary>
        /// <param name="sender">the <see cref="object"/> which raised the event</param>
        /// <param name="e">the instance of <see cref="SortColEventArgs"/> class</param>
        private void flexGrid_AfterSort(object sender, SortColEventArgs e)
        {
            this.AssignPairNumberAndMergePairCells();
        }
        #endregion Control events

        /// <summary>
        ///  Set Text and Merge colums for identifiers
        /// </summary>
        private void MergeHeaders()
        {
            this.flexGrid.Cols[IDENTIFIER1_NAME_COLUMN].AllowMerging = true;
            this.flexGrid.Cols[IDENTIFIER1_VALUE_COLUMN].AllowMerging = true;

            //Header column for row 1 , identifier 1 name and value
            this.flexGrid.Rows[1][IDENTIFIER1_NAME_COLUMN] = Resources.Name;
            this.flexGrid.Rows[1][IDENTIFIER1_VALUE_COLUMN] = Resources.Value;

            //Header column for row 1 , identifier 2 name and value
            this.flexGrid.Rows[0].AllowMerging = true;
            this.flexGrid.Rows[1].AllowMerging = true;
            this.flexGrid.Rows[1][IDENTIFIER2_NAME_COLUMN] = Resources.Name;
            this.flexGrid.Rows[1][IDENTIFIER2_VALUE_COLUMN] = Resources.Value;

            //Header column for row 1 , wavelength column
            this.flexGrid.Rows[1][WAVELENGTH_NAME_COLUMN] = Resources.Wavelengths + "\n\r\r(nm)";

            //Header cell identifier 1 header
            var cr = this.flexGrid.GetCellRange(0, 3, 0, 4);
            cr.Data = ServiceRepository.CommonResourceManager.GetString("Identifier1");

            //Header cell identifier 2 header
            var cr2 = this.flexGrid.GetCellRange(0, 5, 0, 6);
            cr2.Data = ServiceRepository.CommonResourceManager.GetString("Identifier2");

            //Header column for row 0, pair Id
            var crPair = this.flexGrid.GetCellRange(0, 0, 1, 0);
            crPair.Data = Resources.Pair;

            //Header column for row 0, filename
            var crFileName = this.flexGrid.GetCellRange(0, 1, 1, 1);
            crFileName.Data = Resources.OriginalFilename;
        }

        /// <summary>
        /// Method to move the row using drag and drop :
        /// Move the selected row to the given position and returns the pair id of new row in case of swap
        /// </summary>
        /// <param name="newRow">Destination index</param>
        /// <param name="data">Data of the row which is selected to be moved/copied</param>
        /// <returns>Pair identifier</returns>
        private int MoveRow(int newRow, string data)
        {
            var desIndex = newRow;
            var currentIndex = this.flexGrid.RowSel;
            // A negative destination means the end of the grid, and anything below 1 is raised to
            // 1.
            if (desIndex < 0)
            {
                desIndex = this.flexGrid.Rows.Count;
            }

            if (desIndex < 1)
            {
                desIndex = 1;
            }

            this.flexGrid.Rows.Remove(currentIndex);
            var pairNo = Convert.ToInt32(this.flexGrid[this.flexGrid.RowSel, PAIR_COLUMN]);

            //Inserting new row at the given Destination index;
            if (desIndex > this.flexGrid.Rows.Count)
            {
                // Rows.Insert accepts at most Rows.Count, so a destination past the end goes to
                // the last position.
                this.flexGrid.Rows.Insert(desIndex - 1);
                this.flexGrid.Select(desIndex - 1, 1, desIndex - 1, this.flexGrid.Cols.Count - 1, false);
                this.flexGrid.Clip = data;
            }
            else
            {
                this.flexGrid.Rows.Insert(desIndex);
                this.flexGrid.Select(desIndex, 1, desIndex, this.flexGrid.Cols.Count - 1, false);
                this.flexGrid.Clip = data;
            }

            this.flexGrid.Rows.Insert(currentIndex);
            return pairNo;
        }

        bool dradDropCompleted;

        /// <summary>
        /// Source of the drag drop event
        /// </summary>
        C1FlexGrid src;

        #region IStep Implementation
        /// <summary>
        /// Returns Name of the Step
        /// </summary>
        string IStep.Name
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Returns caption of the Step
        /// </summary>
        public string StepCaption
        {
            get { return Resources.SelectPairStepCaption; }
        }

        /// <summary>
        /// Returns Title of the group box
        /// </summary>
        public string ControlCaption
        {
            get { return Resources.SelectPairStepCaption; }
        }

        /// <summary>
        /// Step status
        /// </summary>
        public StepStatus StepStatus { get; set; }

        /// <summary>
        /// Boolean value to indicate if the Previous Step is available or not
        /// </summary>
        public bool PreviousSupported { get; set; }

        /// <summary>
        /// Builds the resulting measurement pairs from the grid rows
        /// </summary>
        public void BuildResult()
        {
            this.measurementPairCollection.Clear();
            for (var rowIndex = this.flexGrid.Rows.Fixed; rowIndex < this.flexGrid.Rows.Count; rowIndex++)
            {
                var gridRow = this.flexGrid.Rows[rowIndex];
                string fileName = Convert.ToString(gridRow[FULL_FILE_NAME_COLUMN]);
                // Rows that share a Pair value become one pair: the first such row supplies
                // Measurement1 and the next supplies Measurement2. The result therefore follows
                // the grid as the user left it, not the pairs computed at start.
                int pairId = Convert.ToInt32(gridRow[PAIR_COLUMN]);
                int groupId = Convert.ToInt32(gridRow[GROUPID_COLUMN]);
                // The measurement is found by the full path kept in the hidden column. First
                // throws InvalidOperationException if no measurement has that file name, and when
                // paths repeat the first one wins.
                var measurement = this.measurementCollection.First(m => m.Key.TestFile.FileName == fileName).Key;
                var wavelengths = this.measurementCollection.First(m => m.Key.TestFile.FileName == fileName).Value;

                if (measurement != null)
                {
                    var pair = this.measurementPairCollection.Find(p => p.PairId == pairId);
                    if (pair == null)
                    {
                        pair = new LoopbackMeasurementPair();
                        pair.PairId = pairId;
                        pair.GroupId = groupId;
                        pair.Measurement1 = measurement;
                        pair.Measurement1Wavelength = wavelengths;

                        this.measurementPairCollection.Add(pair);
                    }
                    else
                    {
                        pair.Measurement2 = measurement;
                        pair.Measurement2Wavelength = wavelengths;
                    }
                }
            }

            // Hands over this same list instance, which is cleared again on the next BuildResult.
            this.commonData.MeasurementPairCollection = this.measurementPairCollection;
        }

        /// <summary>
        /// Initializes the step by building the pairs and filling the grid
        /// </summary>
        public void Initialize()
        {
            // Returning to a completed step leaves the grid as it is, so rows the user rearranged
            // are not rebuilt.
            if (this.StepStatus != StepStatus.Completed)
            {
                this.measurementCollection = this.commonData.MeasurementCollection;
                this.measurementPairCollection.Clear();
                // Order matters here. InitGridSettings empties the columns and sets the header
                // rows, and AddColumnsToGrid rebuilds the columns. MergeHeaders needs both. Pairs
                // must exist before the table is built, and styling needs the rows in place.
                this.InitGridSettings();
                this.AddColumnsToGrid();
                if (this.commonData.DisplayCustomIdentifiers)
                {
                    this.MergeHeaders();
                }

                this.BuildLoopbackPairs();
                this.AssignDatatable(this.BuildDataTable());
                this.AssignPairNumberAndMergePairCellsInitially();
            }
        }

        /// <summary>
        /// Step has been completed or not, no user input is required
        /// </summary>
        public bool IsUserInputRequiredToComplete { get; set; }

        /// <summary>
        /// To check whether user has selected this step
        /// </summary>
        public bool IsActiveStep { get; set; }

        private bool nextSupported = true;

        /// <summary>
        /// Boolean value to indicate if the Next Step is available or not
        /// </summary>
        public bool NextSupported {
            get => this.nextSupported;
            set => this.nextSupported = value;
        }

        /// <summary>
        /// Event handler when Next supported button is changed
        /// </summary>
        public event EventHandler NextSupportedChanged;

        /// <summary>
        /// Property to initialize all steps
        /// </summary>
        public List<IStep> RequiredSteps { get; set; } = new List<IStep>();

        /// <summary>
        /// Encourgaes step to reset its Next supported value depending upon the previous selected state
        /// of the previous step
        /// </summary>
        public bool ResetNextSupportedIfPreviousStepSelected { get; set; }

        /// <summary>
        /// Boolean value to indicate whether the "Keep original files in current project" control (in the terminating UUT steps) should be enabled
        /// </summary>
        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; }

        /// <summary>
        /// Release unused resources
        /// </summary>
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// Boolean value to indicate whether the label for loopback link 2 selection is displayed
        /// </summary>
        public bool DisplayLabelForLink2Selection { get; set; }

        /// <summary>
        /// Event handler when Label display for loopback link 2 is changed
        /// </summary>
        public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;
        #endregion IStep Implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flexGrid = new Common.UI.Controls.ExtendedGrid();
            this.grpBoxPairing = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).BeginInit();
            this.grpBoxPairing.SuspendLayout();
            this.SuspendLayout();
            // 
            // flexGrid
            // 
            this.flexGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flexGrid.ColumnInfo = "10,1,0,0,0,85,Columns:";
            this.flexGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.flexGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexGrid.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Manual;
            this.flexGrid.ExtendLastCol = true;
            this.flexGrid.Location = new System.Drawing.Point(5, 18);
            this.flexGrid.Name = "flexGrid";
            this.flexGrid.Padding = new System.Windows.Forms.Padding(5);
            this.flexGrid.Rows.Count = 0;
            this.flexGrid.Rows.DefaultSize = 17;
            this.flexGrid.Rows.Fixed = 0;
            this.flexGrid.ShowCellLabels = true;
            this.flexGrid.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Rows;
            this.flexGrid.Size = new System.Drawing.Size(476, 252);
            this.flexGrid.TabIndex = 6;
            this.flexGrid.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flexGrid_AfterSort);
            // 
            // grpBoxPairing
            // 
            this.grpBoxPairing.Controls.Add(this.flexGrid);
            this.grpBoxPairing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxPairing.Location = new System.Drawing.Point(0, 0);
            this.grpBoxPairing.Name = "grpBoxPairing";
            this.grpBoxPairing.Padding = new System.Windows.Forms.Padding(5);
            this.grpBoxPairing.Size = new System.Drawing.Size(486, 275);
            this.grpBoxPairing.TabIndex = 7;
            this.grpBoxPairing.TabStop = false;
            this.grpBoxPairing.Text = "groupBox1";
            // 
            // BidirectionalPairingGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxPairing);
            this.Name = "BidirectionalPairingGrid";
            this.Size = new System.Drawing.Size(486, 275);
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).EndInit();
            this.grpBoxPairing.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
