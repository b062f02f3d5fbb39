using System.Collections.Generic;
using System.Data;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses
{
    /// <summary>
    /// Class for comparison of event positions
    /// </summary>
    internal class EventPositionComparer : IComparer<DataRow>
    {
        /// <summary>
        /// comparison method for sorting event positions
        /// </summary>
        /// <param name="x">row to compare </param>
        /// <param name="y">row to compare with</param>
        /// <returns>returns 1 if x event position greater than y event position, -1 if x is smaller than y else 0</returns>
        public int Compare(DataRow x, DataRow y)
        {
            // A null EventPosition in x sorts first; two null rows compare as 0.
            int ret = -1;
            if (x["EventPosition"] == System.DBNull.Value)
                ret = y["EventPosition"] == System.DBNull.Value ? 0 : -1;
            else if (y["EventPosition"] == System.DBNull.Value)
                ret = 1;
            else
            {
                int a = 0;
                int b = 0;
                // A value that does not parse as an int sorts as 0, so "12.5" or text lands with
                // position zero.
                int.TryParse(x["EventPosition"].ToString(), out a);
                int.TryParse(y["EventPosition"].ToString(), out b);
                // Ties return 0 and do not preserve input order, so List.Sort may reorder rows
                // with equal positions.
                if (a == b)
                    ret = 0;
                else if (a > b)
                    ret = 1;
                else if (a < b)
                    ret = -1;
            }
            return ret;
        }
    }
}
