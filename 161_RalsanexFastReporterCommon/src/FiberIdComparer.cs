using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Data;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common
{
    /// <summary>
    /// Orders rows by fiber identifier in natural number order. A null identifier sorts last, and
    /// two nulls compare as equal.
    /// </summary>
    public class FiberIdComparer : IComparer
    {
        #region IComparer Members
        private readonly FieldComparer fieldComparer = new FieldComparer();

        public int Compare(object x, object y)
        {
            DataRow firstRow = (DataRow)x;
            DataRow secondRow = (DataRow)y;

            if (firstRow[Resources.FiberId] == DBNull.Value) //Order such that null values will come at last
            {
                return secondRow[Resources.FiberId] == DBNull.Value ? 0 : 1;
            }

            if (secondRow[Resources.FiberId] == DBNull.Value)
            {
                return -1;
            }

            // The cast requires a string value in the fiber id column.
            return fieldComparer.CompareString((string)firstRow[Resources.FiberId], (string)secondRow[Resources.FiberId]);
        }
        #endregion
    }
}
