/*
 * Accepts only candidates whose top-left corner is at or below and at or right of the starting
 * point, and compares candidates by that corner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class FirstControlStrategy : INearestControlFinderStrategy
    {
        #region INearestControlFinderStrategy Members

        public bool IsLocationAccepted(PointF startingLocation, Rectangle verifiedBounds)
        {
            return startingLocation.Y <= verifiedBounds.Top && startingLocation.X <= verifiedBounds.Left;
        }

        public PointF GetWrappingPoint(Rectangle initialBounds)
        {
            // Horizontal center of the bounds at Y = 0, so a point on the top edge.
            return new Point(initialBounds.X + initialBounds.Width / 2, 0);
        }

        public PointF GetVerifiedControlComparisonPoint(Rectangle bounds)
        {
            return new PointF(bounds.Left, bounds.Top);
        }

        #endregion
    }
}
