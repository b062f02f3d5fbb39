using System.Data;
using Ralsanex.FastReporter.Common.Properties;

#region Using Directives

using System.Collections.Generic;
using System;

#endregion Using Directives

namespace Ralsanex.FastReporter.Common
{
    /// <summary>
    /// This is helper class for comparing two status values that are in string format.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class StatusComparer<T> : IComparer<T>
    {
        #region IComparer<T> Members

        /// <summary>
        /// Compares two values.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(T x, T y)
        {
            // Convert.ToString turns a null argument into an empty string, so CompareStatus always
            // receives non-null strings from here.
            var colX = Convert.ToString(x);
            var colY = Convert.ToString(y);

            return CompareStatus(colX, colY);
        }

        /// <summary>
        /// Compares two string values.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int CompareStatus(string x, string y)
        {
            // Sorting is by weight first and ordinal-free string comparison second, so
            // equal-weight statuses still get a stable, deterministic order.
            var ordX = GetOrder(x);
            var ordY = GetOrder(y);

            var res = ordX - ordY;
            if (res == 0)
            {
                // Culture-sensitive comparison breaks ties, for example two warning strings with
                // different prefixes.
                res = string.Compare(x, y);
            }

            return res;
        }

        /// <summary>
        /// Gets the weight of the status value passed.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual int GetOrder(string value)
        {
            // Matching uses EndsWith so prefixed status text still ranks; Fail is tested first, so
            // a value ending in several status words takes the earliest match here.
            if (value.EndsWith(Resources.StatusFail))
            {
                return 1;
            }

            if (value.EndsWith(Resources.StatusPass))
            {
                return 3;
            }

            if (value.EndsWith(Resources.StatusUnknown))
            {
                return 4;
            }

            // Anything that is not Fail, Pass or Unknown weighs 2, which places it between Fail
            // and Pass. An empty string also lands here.
            return 2; // warning
        }

        /// <summary>
        /// Ranks the rows of a table by their status values.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="sortOnColumnName"></param>
        /// <param name="columnName"></param>
        public void SortStatusColumn(DataTable dataTable, string sortOnColumnName, string columnName)
        {
            // The ranking column receives, for each row, the number of pairwise comparisons it
            // won. The result is a rank from 0 up to Rows.Count - 1, and the row order itself is
            // never changed.
            var sortComparer = new StatusComparer<string>();
            for (var i = 0; i < dataTable.Rows.Count; i++)
            {
                // Every rank is reset first so that values left from an earlier call do not add to
                // the new counts.
                dataTable.Rows[i][columnName] = 0;
            }

            // Each unordered pair is compared exactly once. With 3 rows that gives the pairs
            // (0,1), (0,2) and (1,2), so the ranks sum to 3.
            for (var i = 0; i < dataTable.Rows.Count - 1; i++)
            {
                for (var j = i + 1; j < dataTable.Rows.Count; j++)
                {
                    // A row that sorts later gets its counter raised. On a tie, row j is the one
                    // raised, so equal statuses get distinct ranks in table order.
                    if (sortComparer.Compare(dataTable.Rows[i][sortOnColumnName].ToString(), dataTable.Rows[j][sortOnColumnName].ToString()) > 0)
                    {
                        // DBNull cannot go through Convert.ToInt32, so it is reset to 0 before the
                        // increment.
                        if (dataTable.Rows[i][columnName].GetType() == typeof(DBNull))
                        {
                            dataTable.Rows[i][columnName] = 0;
                        }

                        dataTable.Rows[i][columnName] = Convert.ToInt32(dataTable.Rows[i][columnName]) + 1;
                    }
                    else
                    {
                        if (dataTable.Rows[j][columnName].GetType() == typeof(DBNull))
                        {
                            dataTable.Rows[j][columnName] = 0;
                        }

                        dataTable.Rows[j][columnName] = Convert.ToInt32(dataTable.Rows[j][columnName]) + 1;
                    }
                }
            }
        }

        #endregion IComparer<T> Members
    }
}
