/*
 * Orders DataRows on one column as an IComparer. Empty or null cells tie, a DBNull cell sorts
 * before a filled one, and filled cells are compared as numbers when both parse and by ordinal
 * text otherwise. Each comparison uses only the part of a cell before its first '|'.
 */
using System;
using System.Collections;
using System.Data;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.Common
{
    public class DataComparer : IComparer
    {
        #region variable Declaration for Class DataComparer

        string sortOnColumnName;

        #endregion

        public DataComparer(string sortOnColumnName)
        {
            this.sortOnColumnName = sortOnColumnName;
        }

        public int Compare(object x, object y)
        {
            int result = 0;
            DataRow firstRowToCompare = (DataRow)x;
            DataRow secondRowToCompare = (DataRow)y;

            // Two DBNull cells, two empty strings, or one of each all land here, because
            // DBNull.ToString() is empty.
            if (string.IsNullOrEmpty(firstRowToCompare[sortOnColumnName].ToString()) && string.IsNullOrEmpty(secondRowToCompare[sortOnColumnName].ToString())) //For Empty comparison
            {
                result = 0;
            }
            else if (firstRowToCompare[sortOnColumnName] == DBNull.Value) //Order such that null values will come first
            {
                result = -1;
            }
            else if (secondRowToCompare[sortOnColumnName] == DBNull.Value)
            {
                result = 1;
            }
            else
            { 
                string firstRowValue = Convert.ToString(firstRowToCompare[sortOnColumnName]);
                string secondRowValue = Convert.ToString(secondRowToCompare[sortOnColumnName]);

                // Only the text before the first '|' counts, so "12|abc" against "9" compares 12
                // with 9 and returns 1.
                if (firstRowValue.Contains("|"))
                {
                    string[] firstRowValues = firstRowValue.Split("|".ToCharArray());
                    if (firstRowValues.Length != 0)
                    {
                        firstRowValue = firstRowValues[0];
                    }
                }
                if (secondRowValue.Contains("|"))
                {
                    string[] secondRowValues = secondRowValue.Split("|".ToCharArray());
                    if (secondRowValues.Length != 0)
                    {
                        secondRowValue = secondRowValues[0];
                    }
                }



                double firstDouble, secondDouble;
                // Both values must parse as floats in the current culture. "abc" against "5" is
                // decided by CompareOrdinal on the text instead.
                if (double.TryParse(firstRowValue, System.Globalization.NumberStyles.Float, null, out firstDouble) &&
                    double.TryParse(secondRowValue, System.Globalization.NumberStyles.Float, null, out secondDouble))
                {
                    double difference = firstDouble - secondDouble;
                    // An infinite or NaN difference, such as from two infinite values, falls back
                    // to ordinal text order.
                    if (!double.IsInfinity(difference) && !double.IsNaN(difference))
                    {
                        result = Math.Sign(difference);
                    }
                    else
                    {
                        result = string.CompareOrdinal(firstRowValue, secondRowValue);
                    }
                }
                else
                {
                    result = string.CompareOrdinal(firstRowValue, secondRowValue);
                }
            }
            return result;
        }
    }
}
