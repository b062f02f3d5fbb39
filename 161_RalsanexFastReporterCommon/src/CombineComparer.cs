/*
 * Orders DataRows on one column for ArrayList.Sort, as FieldComparer.SortColumnWithComparer uses
 * it. Empty or null cells tie, and a DBNull cell sorts before a filled one. When the column is not
 * a sort priority, both cells are read as numbers, and a value containing a space is read as a
 * number plus a unit and converted through Ralsanex.Kernos. Everything else, including every
 * priority column, goes to FieldComparer.CompareColumnData. The allDataSame flag decides whether
 * ties found here are broken further.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Text.RegularExpressions;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.Common
{
    public class CombineComparer : IComparer
    {
        #region variable Declaration for Class CombineComparer
        readonly Regex regex = new Regex(@"^[0-9]*$");

        string sortOnColumnName;
        string[] sortPriority;
        private readonly FieldComparer fieldComparer = new FieldComparer();
        /// <summary>
        /// SortColumnWithComparer sets this from CheckSameData when matchData is set, and to true
        /// otherwise. When it is true, ties found here are broken through CompareColumnData.
        /// </summary>
        bool allDataSame;

        #endregion

        public CombineComparer(string sortOnColumnName, string sortColumn, string[] sortPriority, bool allDataSame)
        {
            this.sortOnColumnName = sortOnColumnName;
            this.sortPriority = sortPriority;
            this.allDataSame = allDataSame;
        }

        private bool SortColumnInPriorityList()
        {
            foreach(var sortOnColumn in sortPriority)
            {
                if (sortOnColumn == sortOnColumnName)
                {
                    return true;
                }
            }
            return false;
        }

        public int Compare(object x, object y)
        {
            int result = 0;
            DataRow firstRowToCompare = (DataRow)x;
            DataRow secondRowToCompare = (DataRow)y;

            // DBNull.ToString() is empty, so two null cells, two empty strings, or one of each
            // land here and tie unless allDataSame asks for a tie-break.
            if (string.IsNullOrEmpty(firstRowToCompare[sortOnColumnName].ToString()) && string.IsNullOrEmpty(secondRowToCompare[sortOnColumnName].ToString())) //For Empty comparison
            {
                result = 0;
                if (allDataSame)
                {
                    result = fieldComparer.CompareColumnData(sortOnColumnName, firstRowToCompare, secondRowToCompare, sortPriority);
                }
            }
            else if (firstRowToCompare[sortOnColumnName] == DBNull.Value) //Order such that null values will come first
            {
                result = -1;
            }
            else if (secondRowToCompare[sortOnColumnName] == DBNull.Value)
            {
                result = 1;
            }
            else if(SortColumnInPriorityList() == false)
            { 
                //Check for '---' for testdb 6.0
                bool firstResult;
                double firstDouble;
                // A trimmed value with a space, such as "12 m", goes to StringCheck as number plus
                // unit. Otherwise the whole text must parse as a float in the current culture, so
                // "---" or "abc" fails and the pair falls to CompareColumnData.
                string firstString = Convert.ToString(firstRowToCompare[sortOnColumnName]).Trim();
                if (firstString.Contains(' '))
                    firstResult = StringCheck(firstString, out firstDouble);
                else
                    firstResult = double.TryParse(firstString, System.Globalization.NumberStyles.Float, null, out firstDouble); 
                bool secondResult;
                double secondDouble;
                string secondString = Convert.ToString(secondRowToCompare[sortOnColumnName]).Trim();
                if (secondString.Contains(' '))
                    secondResult = StringCheck(secondString, out secondDouble);
                else
                    secondResult = double.TryParse(secondString, System.Globalization.NumberStyles.Float, null, out secondDouble);

                // double.TryParse also accepts the culture's NaN symbol, so NaN is excluded here
                // too. If either side fails, the comparison goes to CompareColumnData.
                if (firstResult && secondResult && !double.IsNaN(firstDouble) && !double.IsNaN(secondDouble))
                {
                    double difference = firstDouble - secondDouble;
                    // Only the sign of the difference is used: 10 against 9.5 gives 0.5 and so 1.
                    // If the difference is infinite or NaN, as with two infinities, the result
                    // stays 0.
                    if (!double.IsInfinity(difference) && !double.IsNaN(difference))
                    {
                        result = Math.Sign(difference);
                        if (result == 0 && allDataSame)
                        {
                            result = fieldComparer.CompareColumnData(sortOnColumnName, firstRowToCompare, secondRowToCompare, sortPriority);
                        }
                    }
                }
                else
                {
                    result = fieldComparer.CompareColumnData(sortOnColumnName, firstRowToCompare, secondRowToCompare, sortPriority);
                }
            }
            else
            {
                // Priority columns skip numeric parsing and use the column-specific rules of
                // CompareColumnData.
                result = fieldComparer.CompareColumnData(sortOnColumnName, firstRowToCompare, secondRowToCompare, sortPriority);
            }
            return result;
        }

        /// <summary>
        /// Reports failure for pure digit strings, empty strings and "---", leaving NaN. Group
        /// separators of the current culture are dropped before parsing the number.
        /// </summary>
        private bool StringCheck(string stringToCompare, out double doubleValue)
        {
            doubleValue = Double.NaN;
            //Standard regex for only numbers
            if ( (regex.IsMatch(stringToCompare)) || (string.IsNullOrEmpty(stringToCompare)) || stringToCompare == "---")
            {
                return false;
            }

            double firstValue;
            // Group separators are removed, and only the text before the first space is parsed as
            // the number.
            if (!double.TryParse(stringToCompare.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "").Split(' ')[0].Trim(), System.Globalization.NumberStyles.Float, null, out firstValue))
            {
                return false;
            }

            // The token after the first space is the unit. UnitConversion signals failure with -1,
            // so an unknown unit keeps the plain number. A real converted result of -1 counts as
            // failure too, unless the parsed number was itself -1.
            double convertedValue = UnitConversion(firstValue, stringToCompare.Split(' ')[1].Trim());
            if (firstValue == -1 || convertedValue != -1)
            {
                doubleValue = convertedValue;
            }
            else
            {
                doubleValue = firstValue;
            }
            return true;
        }

        /// <summary>
        /// Converts the value from the unit parsed from the text to the unit that ToBaseUnit
        /// reports for it. An undefined Unit value or any exception yields -1.
        /// </summary>
        private double UnitConversion(double stringValue, string stringUnit)
        {
            try
            {
                var stringUnitParsed = Ralsanex.Kernos.Convert.UnitParse(stringUnit);
                if (!Enum.IsDefined(typeof(Unit), stringUnitParsed))
                {
                    return -1;
                }
                var baseUnit = Ralsanex.Kernos.Convert.ToBaseUnit(stringUnitParsed);
                return Ralsanex.Kernos.Convert.ToUnit(stringValue, stringUnitParsed, baseUnit);
            }
            catch
            {
                return -1;
            }
        }
    }
}
