using System.Drawing;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// Grid helpers of the dock windows.
    /// </summary>
    internal static class CommonGridOperation
    {
        /// <summary>The screen location of the grid's first visible data row (below its header rows).</summary>
        internal static Point GetGridFirstVisbleRowLocation(C1FlexGrid grid)
        {
            Point origin = grid.PointToScreen(Point.Empty);
            int header = 0;
            for (int row = 0; row < grid.Rows.Fixed && row < grid.Rows.Count; row++)
            {
                header += grid.Rows[row].HeightDisplay;
            }
            return new Point(origin.X, origin.Y + header);
        }
    }
}
