/*
 * Describes downward search geometrically: a candidate qualifies when its top edge is at or below
 * the starting Y, and it is compared by its center point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class DownDirectionSearchStrategy : INearestControlFinderStrategy
    {
        #region INearestControlFinderStrategy Members

        public bool IsLocationAccepted(PointF startingLocation, Rectangle verifiedBounds)
        {
            return (startingLocation.Y <= verifiedBounds.Top);
        }

        public PointF GetWrappingPoint(Rectangle initialBounds)
        {
            // Horizontal center of the bounds on the top edge (Y = 0); for X 10 and Width 31 this
            // gives (25, 0).
            return new Point(initialBounds.X + initialBounds.Width / 2, 0);
        }

        public PointF GetVerifiedControlComparisonPoint(Rectangle bounds)
        {
            return new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
        }

        #endregion
    }
}
