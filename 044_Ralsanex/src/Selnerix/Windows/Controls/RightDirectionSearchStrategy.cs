/*
 * Describes rightward search: a candidate qualifies when its left edge is at or right of the
 * starting X, and it is compared by its center point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class RightDirectionSearchStrategy : INearestControlFinderStrategy
    {
        #region INearestControlFinderStrategy Members

        public bool IsLocationAccepted(PointF startingLocation, Rectangle verifiedBounds)
        {
            return (startingLocation.X <= verifiedBounds.X);
        }

        public PointF GetWrappingPoint(Rectangle initialBounds)
        {
            // Left edge (X = 0) at the vertical center of the bounds, using integer halving of the
            // height.
            return new PointF(0, initialBounds.Y + initialBounds.Height / 2);
        }

        public PointF GetVerifiedControlComparisonPoint(Rectangle bounds)
        {
            return new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
        }

        #endregion
    }
}
