/*
 * Holds the row-comparison rules used for report sorting, plus routines that store each row's
 * sorted position in a column instead of moving rows. CompareColumnData picks a rule from the
 * column name (status rank, date, ordinal type, numeric spec value or natural string order) and
 * breaks ties through the sortPriority columns in CompareCombine. SortFiberId and
 * SortColumnWithComparer hand the rows to ArrayList.Sort with FiberIdComparer or CombineComparer,
 * which both call back into this class, and write 0-based positions. SortColumn instead counts
 * pairwise wins to build ranks, zero-pads them as text, and records in sortingFinish that a pass
 * has completed on this instance. TestIdentifierComparer exposes the natural string comparison as
 * an IComparer<string>.
 */
using System;
using System.Data;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Ralsanex.FastReporter.Common.Properties;


namespace Ralsanex.FastReporter.Common
{
    public class FieldComparer
    {
        /// <summary>
        /// Set once SortColumn writes ranks and never cleared, so it carries over to later
        /// SortColumn calls on the same instance, where it can end a call early.
        /// </summary>
        private bool sortingFinish = false;

        //Get current datatable and order / sort fiber Id through given datatable and column name
        public void SortFiberId (DataTable dataTable, string columnName)
        {
            if (dataTable.Rows.Count > 1)
            {
                ArrayList oSortArray = new ArrayList();
                oSortArray.AddRange(dataTable.Rows);
                // Rows are copied into an ArrayList and sorted there, so the DataTable keeps its
                // row order and only the rank column changes. FiberIdComparer puts DBNull
                // identifiers last and orders the rest through CompareString.
                oSortArray.Sort(new FiberIdComparer());

                foreach(DataRow row in dataTable.Rows)
                {
                    // IndexOf finds each row by reference in the sorted list, so the column
                    // receives the row's 0-based position, at the cost of one linear search per
                    // row.
                    row[columnName] = oSortArray.IndexOf(row);
                }
            }
        }


        public void SortColumnWithComparer(DataTable dataTable, string columnToSort, string columnToOrder, string[] sortPriorities, bool matchData)
        {
            // With zero or one row there is nothing to rank, and the column is left as it is.
            if (dataTable.Rows.Count <= 1)
                return;
            ArrayList orderArray = new ArrayList();
            orderArray.AddRange(dataTable.Rows);
            // Every rank is cleared to 0 before sorting, so if columnToOrder is read during
            // comparison, for example through the priority list, all rows look alike there.
            foreach (DataRow row in dataTable.Rows)
                row[columnToOrder] = 0;
            // With matchData, the comparer breaks ties only when columnToSort holds one value in
            // every row; without it, ties are always broken through CompareColumnData.
            // ArrayList.Sort is not stable, so rows that still tie may end up in any relative
            // order.
            orderArray.Sort(new CombineComparer(columnToSort, columnToOrder, sortPriorities, matchData ? CheckSameData(dataTable, columnToSort) : true));
            foreach (DataRow row in dataTable.Rows)
                row[columnToOrder] = orderArray.IndexOf(row);
        }

        public void SortColumn(DataTable dataTable, string sortOnColumnName, string columnName, string[] sortPriority)
        {
            if (dataTable.Rows.Count > 1)
            {
                // If the target column holds the same value in every row, the loop below moves to
                // the first priority column whose values differ and ranks by that one instead. If
                // every priority column is uniform too, nothing is written.
                string preferedSortPriority = sortOnColumnName;
                bool allDataSame = CheckSameData(dataTable, preferedSortPriority);
                if (allDataSame)
                {
                    if (sortPriority != null)
                    {
                        foreach (string sortOnColumn in sortPriority)
                        {
                            if (allDataSame && sortOnColumn != sortOnColumnName)
                            {
                                preferedSortPriority = sortOnColumn;
                                allDataSame = CheckSameData(dataTable, preferedSortPriority);
                                // Once sortingFinish is set, the first uniform priority column
                                // ends the call without touching columnName, even if a later
                                // priority column differs.
                                if (!allDataSame)
                                {
                                    break;
                                }
                                else if (sortingFinish)
                                {
                                    //BugFix to ensure remaining data contain same value of targeted column if sorting way from previous column has finished sorting for targeted column
                                    return;
                                }
                            }
                        }
                    }
                }

                if(!allDataSame)
                {
                    for (int iColIndex = 0; iColIndex < dataTable.Rows.Count; iColIndex++)
                    {
                        dataTable.Rows[iColIndex][columnName] = 0;
                    }

                    // Each pair i < j is compared once: the row that compares greater gains a
                    // point, and a tie credits the later row j. For the values 5, 3, 5 in rows 0
                    // to 2 the ranks become 1, 0, 2, which is a 0-based permutation when the
                    // comparisons are consistent, at a cost of n(n-1)/2 comparisons.
                    for (int iColIndex = 0; iColIndex < dataTable.Rows.Count; iColIndex++)
                    {
                        for (int jColIndex = iColIndex + 1; jColIndex < dataTable.Rows.Count; jColIndex++)
                        {
                            // CompareColumnData applies the column-specific rule and then
                            // sortPriority, so row j is credited with a tie only when every one of
                            // those columns ties.
                            if (CompareColumnData(preferedSortPriority, dataTable.Rows[iColIndex], dataTable.Rows[jColIndex], sortPriority) > 0)
                            {
                                if (dataTable.Rows[iColIndex][columnName] is System.DBNull)
                                    dataTable.Rows[iColIndex][columnName] = 0;
                                dataTable.Rows[iColIndex][columnName] = Convert.ToInt32(dataTable.Rows[iColIndex][columnName]) + 1;
                            }
                            else
                            {
                                if (dataTable.Rows[jColIndex][columnName] is System.DBNull)
                                    dataTable.Rows[jColIndex][columnName] = 0;
                                dataTable.Rows[jColIndex][columnName] = Convert.ToInt32(dataTable.Rows[jColIndex][columnName]) + 1;
                            }
                        }
                    }

                    // Ranks become zero-padded text so that they also order correctly as strings.
                    // sortingFinish then marks that a ranking pass has completed.
                    FormatColumnData(dataTable, columnName);
                    sortingFinish = true;
                }
            }
        }

        /// <summary>
        /// Returns true when the column is missing, the table is empty, or every row's trimmed text
        /// is the same. DBNull reads as empty, so null, blank and whitespace cells match each
        /// other. For "A", " A ", "A" it returns true; for "A", "B" it stops at the second row with
        /// false.
        /// </summary>
        private static bool CheckSameData(DataTable dataTable, string columnBySort)
        {
            bool allDataSame = true;
            if (dataTable.Columns.Contains(columnBySort))
            {
                if (dataTable.Rows.Count > 0)
                {
                    byte index = 1;
                    Dictionary<string, byte> dataDic = new Dictionary<string, byte>();
                    foreach (DataRow row in dataTable.Rows)
                    {
                        string value = Convert.ToString(row[columnBySort]).Trim();
                        if (!dataDic.ContainsKey(value))
                        {
                            if (dataDic.Count > 0)
                            {
                                allDataSame = false;
                                break;
                            }
                            else
                            {
                                dataDic.Add(value, index);
                            }
                        }
                    }
            }
            }
            return allDataSame;
        }
        /// <summary>
        /// The rule is chosen by the column name, and a result of 0 with a non-null sortPriority is
        /// passed on to CompareCombine to try the next columns.
        /// </summary>
        public int CompareColumnData(string sortOnColumnName, DataRow firstRowToCompare, DataRow secondRowToCompare, string[] sortPriority)
        {
            var result = 0;
            if (sortOnColumnName == Resources.StatusColumn)
            {
                result = CompareStatus(sortOnColumnName, firstRowToCompare, secondRowToCompare);
            }
            else if (sortOnColumnName == "TestDateTime" || sortOnColumnName == Resources.DateModified)
            {
                result = CompareDate(sortOnColumnName, firstRowToCompare, secondRowToCompare);
            }
            else if (sortOnColumnName == Resources.Type)
            {
                result = CompareType(sortOnColumnName, firstRowToCompare, secondRowToCompare);
            }
            else if (sortOnColumnName == Resources.SpanLength || sortOnColumnName == Resources.SpanLoss || sortOnColumnName == Resources.SpanORL)
            {
                // Span values drop '<' and compare the number before the first space in the
                // current culture, and unparsable text reads as 0, so "---" ties with "0". "<0.35
                // dB" against "0.5 dB" compares 0.35 with 0.5 and gives -1. A column absent from
                // the table leaves 0 for the tie-break.
                if (firstRowToCompare.Table.Columns.Contains(sortOnColumnName))
                {
                    string firstValue = firstRowToCompare[sortOnColumnName].ToString().Replace("<", string.Empty);
                    string secondValue = secondRowToCompare[sortOnColumnName].ToString().Replace("<", string.Empty);
                    double firstSpecValue, secondSpecValue;
                    double.TryParse(firstValue.Split(' ')[0], out firstSpecValue);
                    double.TryParse(secondValue.Split(' ')[0], out secondSpecValue);
                    result = firstSpecValue.CompareTo(secondSpecValue);
                }
            }
            else if (sortOnColumnName.StartsWith(Resources.LinkLoss) || sortOnColumnName.StartsWith(Resources.LinkLength) || sortOnColumnName.StartsWith(Resources.LinkOrl))
            {
                if (firstRowToCompare.Table.Columns.Contains(sortOnColumnName))
                {
                    // Link columns are matched by name prefix and strip both '>' and '<' before
                    // the same numeric comparison as the span columns.
                    string firstValue = firstRowToCompare[sortOnColumnName].ToString().Replace(">", string.Empty);
                    string secondValue = secondRowToCompare[sortOnColumnName].ToString().Replace(">", string.Empty);
                    firstValue = firstValue.Replace("<", string.Empty);
                    secondValue = secondValue.Replace("<", string.Empty);
                    double firstSpecValue, secondSpecValue;
                    double.TryParse(firstValue.Split(' ')[0], out firstSpecValue);
                    double.TryParse(secondValue.Split(' ')[0], out secondSpecValue);
                    result = firstSpecValue.CompareTo(secondSpecValue);
                }
            }
            else
            {
                result = CompareString(sortOnColumnName, firstRowToCompare, secondRowToCompare);
            }
            if (result == 0 && sortPriority != null)
            {
                result = CompareCombine(sortOnColumnName, firstRowToCompare, secondRowToCompare, sortPriority);
            }

            return result;
        }

        /// <summary>
        /// Returns 0 when the first row's table lacks the column, so CompareCombine moves on to the
        /// next priority column.
        /// </summary>
        private int CompareString(string sortOnColumnName, DataRow firstRowToCompare, DataRow secondRowToCompare)
        {
            int result = 0;
            if (firstRowToCompare.Table.Columns.Contains(sortOnColumnName))
            {
                result = CompareString(firstRowToCompare[sortOnColumnName].ToString(), secondRowToCompare[sortOnColumnName].ToString());
            }
            return result;
        }

        /// <summary>
        /// regex1 takes a leading non-digit run, regex2 a leading digit run, regex the first digit
        /// run anywhere, and rep the leading zeros of a digit run.
        /// </summary>
        private readonly Regex regex1 = new Regex(@"^\D+", RegexOptions.Singleline);
        private readonly Regex regex2 = new Regex(@"^\d+", RegexOptions.Singleline);
        private readonly Regex regex = new Regex(@"\d+", RegexOptions.Singleline);
        private readonly Regex rep = new Regex(@"^0+", RegexOptions.Singleline);
        private readonly Regex doubleregex = new Regex(@"^(0|(-(((0|[1-9]\d*)\.\d+)|([1-9]\d*))))$ ", RegexOptions.Singleline);

        /// <summary>
        /// Natural ordering for identifiers: numbers that follow the same text prefix, or that lead
        /// the string, compare by value rather than character by character. A null second string
        /// returns -1.
        /// </summary>
        public int CompareString(string firstStringToCompare, string secondStringToCompare)
        {
            int result = -1;


            if (secondStringToCompare != null)
            {
                result = string.CompareOrdinal(firstStringToCompare, secondStringToCompare);

                // Compare lower case data and uper case data format comparison
                int result1 = string.CompareOrdinal(firstStringToCompare.ToLower(), secondStringToCompare.ToLower());
                // The numeric rules run only when the strings differ and the case-insensitive
                // ordinal result equals the case-sensitive one. Otherwise the plain ordinal result
                // stands, so differences that depend on case are decided ordinally.
                if (result != 0 && result == result1)
                {

                    // Both strings start with the same non-digit prefix, compared ignoring case.
                    // The prefix has no digits, so regex's first digit run sits right after it. If
                    // either string has no digits, the ordinal result is returned.
                    if (regex1.IsMatch(firstStringToCompare) && regex1.IsMatch(secondStringToCompare) &&
                        regex1.Match(firstStringToCompare).Value.Equals(regex1.Match(secondStringToCompare).Value, StringComparison.OrdinalIgnoreCase))
                    {
                        //Alphebatic comparison of fix part  AA speced AAZ1234 and AAZ6543
                        string commonFirstOrderChars = regex1.Match(firstStringToCompare).Value;

                        if (regex.IsMatch(firstStringToCompare) && regex.IsMatch(secondStringToCompare))
                        {
                            string firstOrderNumbers = regex.Match(firstStringToCompare).Value;
                            string secondOrderNumbers = regex.Match(secondStringToCompare).Value;

                            //If numbers have same value even if 1st value has more zeros then numbers are same 
                            if (String.Equals(rep.Replace(firstOrderNumbers, ""), rep.Replace((secondOrderNumbers), "")))
                            {
                                //Numeric part has same value do seperate alphabatic and numeric comparision for remaning string
                                return CompareString((firstStringToCompare.Remove(0, commonFirstOrderChars.Length + firstOrderNumbers.Length)),
                                    (secondStringToCompare.Remove(0, commonFirstOrderChars.Length + (secondOrderNumbers.Length))));
                            }
                            //returning numeric comparison
                            decimal firstInt, secondInt;
                            // Different numbers are decided by value: "AAZ9" against "AAZ10"
                            // compares 9 with 10 and gives -1. Equal values with different zero
                            // padding, as in "F007a" and "F7b", were handled above by recursing on
                            // the remainders "a" and "b".
                            decimal.TryParse(regex.Match(firstStringToCompare).Value, System.Globalization.NumberStyles.Integer, null, out firstInt);
                            decimal.TryParse(regex.Match(secondStringToCompare).Value, System.Globalization.NumberStyles.Integer, null, out secondInt);

                            return Math.Sign(firstInt - secondInt);
                        }
                    }
                    else
                    {
                        //These comparison are better in case you want to sort 
                        //with string starting with numbers first then only sorting with numeric comparison

                        if (regex2.IsMatch(firstStringToCompare) && regex2.IsMatch(secondStringToCompare))
                        {
                            int firstInt, secondInt;
                            // Both strings start with digits. The leading runs are parsed as int,
                            // and a run too large for int parses as 0. Both values are
                            // non-negative, so their difference cannot overflow.
                            string firstOrderNumbers = regex2.Match(firstStringToCompare).Value;
                            string secondOrderNumbers = regex2.Match(secondStringToCompare).Value;
                            int.TryParse(firstOrderNumbers, out firstInt);
                            int.TryParse(secondOrderNumbers, out secondInt);
                            if (firstInt == secondInt) // if numerical part are same then lets compare the string 
                            {
                                // regex3 finds the first non-digit run, which here follows the
                                // leading digits. "12a" against "12b" returns the ordinal result
                                // of "a" against "b"; "12a3" against "12a10" recurses on "a3" and
                                // "a10", which then compare 3 with 10.
                                Regex regex3 = new Regex(@"\D+", RegexOptions.Singleline);
                                if (regex3.IsMatch(firstStringToCompare) && regex3.IsMatch(secondStringToCompare))
                                {
                                    int i = string.CompareOrdinal(regex3.Match(firstStringToCompare).Value, regex3.Match(secondStringToCompare).Value);
                                    if (i == 0)
                                    {
                                        return CompareString((firstStringToCompare.Remove(0, firstOrderNumbers.Length)), (secondStringToCompare.Remove(0, secondOrderNumbers.Length)));
                                    }
                                    return i;
                                }
                                else if (!int.TryParse(firstStringToCompare, out firstInt) || !int.TryParse(secondStringToCompare, out secondInt))
                                {
                                    // Either string has no non-digit run and at least one is not a
                                    // plain int, so ordinal order decides.
                                    return string.CompareOrdinal(firstStringToCompare, secondStringToCompare);
                                }
                            }
                            // Reached either with different leading numbers, as in "9km" against
                            // "10km" giving -1, or with two plain ints such as "007" and "7".
                            // Those give 0, because the TryParse calls in the else-if overwrite
                            // firstInt and secondInt with the whole values.
                            return Math.Sign(firstInt - secondInt);
                        }

                        else if (doubleregex.IsMatch(firstStringToCompare) && doubleregex.IsMatch(secondStringToCompare))
                        {
                            double firstInt, secondInt;
                            string firstOrderNumbers = regex2.Match(firstStringToCompare).Value;
                            string secondOrderNumbers = regex2.Match(secondStringToCompare).Value;
                            double.TryParse(firstOrderNumbers, out firstInt);
                            double.TryParse(secondOrderNumbers, out secondInt);
                            return Math.Sign(firstInt - secondInt);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Pads each rank with leading zeros to the digit count of the row count. With 12 rows the
        /// width is 2 and rank 3 becomes "03", so text order matches numeric order.
        /// </summary>
        private void FormatColumnData(DataTable dataTable, string columnName)
        {
            int columnCount = dataTable.Rows.Count.ToString().Length; //Counting length for eg. if tablecount (100)=3 then column value should be like 001, 002, 100
            for (int row = 0; row < dataTable.Rows.Count; row++)
            {
                string temp = Convert.ToString(dataTable.Rows[row][columnName]);
                while ((columnCount - temp.Length) > 0)
                {
                    //To add prefix as 0
                    temp = "0" + temp;
                }
                dataTable.Rows[row][columnName] = temp;
            }
        }

        /// <summary>
        /// This method compares test status and order sorted datatable accordingly
        /// </summary>
        /// <param name="sortOnColumnName">columnName which is getting sorted</param>
        /// <param name="firstRowToCompare">first dataRown for comparison</param>
        /// <param name="secondRowToCompare">second datarow for comparison</param>
        /// <returns>order which specifies the order of datarows for comparison</returns>
        private int CompareStatus(string sortOnColumnName, DataRow firstRowToCompare, DataRow secondRowToCompare)
        {
            int firstStatusOrder = GetOrder(firstRowToCompare[sortOnColumnName].ToString());
            int secondStatusOrder = GetOrder(secondRowToCompare[sortOnColumnName].ToString());

            // The difference of the two status ranks lies between -3 and 3, so a failing row sorts
            // before a passing one.
            return firstStatusOrder - secondStatusOrder;
        }

        /// <summary>
        /// Each test uses EndsWith and the tests run in the listed order, so a value that matches
        /// none of the three resource strings gets 2.
        /// </summary>
        private int GetOrder(string value)
        {
            //Status orders here
            //FAIL -- 1
            //PASS (WARN) -- 2
            //PASS -- 3
            //UNKNOWN -- 4

            if (value.EndsWith(Resources.StatusFail))
                return 1;
            if (value.EndsWith(Resources.StatusPass))
                return 3;
            if (value.EndsWith(Resources.StatusUnknown))
                return 4;
            else
                return 2;
        }

        /// <summary>
        /// This method compares the date values of a column in 2 data rows
        /// </summary>
        /// <param name="sortOnColumnName">columnName, which is getting sorted</param>
        /// <param name="firstRowToCompare">first datarow for comparison</param>
        /// <param name="secondRowToCompare">second datarow for comparison</param>
        /// <returns>order which specifies the order of datarows for comparison</returns>
        private int CompareDate(string sortOnColumnName, DataRow firstRowToCompare, DataRow secondRowToCompare)
        {
            // Both cells are converted from their text by Utilities.ConvertToDateTime, and
            // DateTime.Compare puts the earlier one first.
            DateTime firstDateTime = Utilities.ConvertToDateTime(firstRowToCompare[sortOnColumnName].ToString());
            DateTime secondDateTime = Utilities.ConvertToDateTime(secondRowToCompare[sortOnColumnName].ToString());
            return DateTime.Compare(firstDateTime, secondDateTime);
        }

        private int CompareType(string sortOnColumnName, DataRow firstRowToCompare, DataRow secondRowToCompare)
        {
            // Case-sensitive ordinal comparison with no numeric handling, so "10" sorts before
            // "9".
            return string.CompareOrdinal(firstRowToCompare[sortOnColumnName].ToString(), secondRowToCompare[sortOnColumnName].ToString());
        }

        /// <summary>
        /// This method compares 2 data rows on the basis of sort priorities and order the datatable 
        /// </summary>
        /// <param name="sortOnColumnName">columnName, which is getting sorted</param>
        /// <param name="firstRowToCompare">first datarow for comparison</param>
        /// <param name="secondRowToCompare">second datarow for comparison</param>
        /// <param name="sortPriority">sortPriorities, the columns to compare in order</param>
        /// <returns>order which specifies the order of datarows for comparison</returns>
        private int CompareCombine(string sortOnColumnName, DataRow firstRowToCompare, DataRow secondRowToCompare, string[] sortPriority)
        {
            // Walks the priority columns in order, and only the first non-zero result counts.
            // Status, fiber id, type and test date skip themselves when they are the column being
            // sorted. Any other column goes through the natural string comparison, so span and
            // link values here are not read as numbers.
            int result = 0;
            foreach (var sortColumn in sortPriority)
            {
                if (sortColumn == Resources.StatusColumn)
                {
                    if (result == 0 && sortOnColumnName != Resources.StatusColumn)
                        result = CompareStatus(Resources.StatusColumn, firstRowToCompare, secondRowToCompare);
                }
                else if (sortColumn == Resources.FiberId)
                {
                    if (result == 0 && sortOnColumnName != Resources.FiberId)
                        result = CompareString(Resources.FiberId, firstRowToCompare, secondRowToCompare);
                }
                else if (sortColumn == Resources.Type)
                {
                    if (result == 0 && sortOnColumnName != Resources.Type)
                        result = CompareType(Resources.Type, firstRowToCompare, secondRowToCompare);
                }
                else if (sortColumn == Resources.TestDateTime)
                {
                    if (result == 0 && sortOnColumnName != Resources.TestDateTime)
                        result = CompareDate(Resources.TestDateTime, firstRowToCompare, secondRowToCompare);
                }
                else
                {
                    if (result == 0)
                        result = CompareString(sortColumn, firstRowToCompare, secondRowToCompare);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Exposes the natural ordering of FieldComparer.CompareString as an IComparer&lt;string&gt;
    /// for sorting identifier strings directly. It touches no state of its FieldComparer.
    /// </summary>
    public class TestIdentifierComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return fieldComparer.CompareString(x, y);
        }
        private readonly FieldComparer fieldComparer = new FieldComparer();
    }
}
