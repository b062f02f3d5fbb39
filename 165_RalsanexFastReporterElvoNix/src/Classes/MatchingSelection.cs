using System.Collections.Generic;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.ElvoNix.Classes
{
    /// <summary>
    /// "Select matching" of the EC browser: ticks the rows that measure the same fiber as a row already ticked.
    /// </summary>
    internal static class MatchingSelection
    {
        /// <summary>
        /// The identifying columns of a fiber: test type, cable id and fiber id.
        /// </summary>
        private static readonly string[] MatchColumns = { "TestType", "Identifier1Value", "Identifier2Value" };

        /// <summary>
        /// Ticks (SelectColumn) every data row whose test type, cable id and fiber id equal those of a ticked row;
        /// the other rows keep their state.
        /// </summary>
        internal static void SelectMeasurementsBasedOnMatching(C1FlexGrid grid)
        {
            if (!grid.Cols.Contains("SelectColumn"))
            {
                return;
            }
            int selectCol = grid.Cols["SelectColumn"].Index;
            var keys = new HashSet<string>();
            for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
            {
                if (IsTicked(grid, i, selectCol))
                {
                    keys.Add(GetKey(grid, i));
                }
            }
            for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
            {
                if (!IsTicked(grid, i, selectCol) && keys.Contains(GetKey(grid, i)))
                {
                    grid[i, selectCol] = true;
                }
            }
        }

        private static bool IsTicked(C1FlexGrid grid, int row, int col)
        {
            bool ticked;
            return grid[row, col] != null && bool.TryParse(grid[row, col].ToString(), out ticked) && ticked;
        }

        private static string GetKey(C1FlexGrid grid, int row)
        {
            var parts = new List<string>();
            foreach (string column in MatchColumns)
            {
                parts.Add(grid.Cols.Contains(column) ? (grid[row, grid.Cols[column].Index] ?? string.Empty).ToString() : string.Empty);
            }
            return string.Join("\u0001", parts);
        }
    }
}
