/*
 * Describes upward search: a candidate qualifies only when its bottom edge is at or above the
 * starting Y, and it is compared by its center point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class UpDirectionSearchStrategy : INearestControlFinderStrategy
    {
        /// <summary>
        /// Height passed to the constructor; it places the wrapping point on the bottom edge.
        /// </summary>
        private int m_panelHeight;

        public UpDirectionSearchStrategy(int panelHeight)
        {
            m_panelHeight = panelHeight;
        }

        #region INearestControlFinderStrategy Members

        public bool IsLocationAccepted(PointF startingLocation, Rectangle verifiedBounds)
        {
            return (startingLocation.Y >= verifiedBounds.Bottom);
        }

        public PointF GetWrappingPoint(Rectangle initialBounds)
        {
            // Horizontal center of the bounds on the bottom edge (Y = panel height); X 10 and
            // Width 31 give X 25.
            return new PointF(initialBounds.X + initialBounds.Width / 2, m_panelHeight);
        }

        public PointF GetVerifiedControlComparisonPoint(Rectangle bounds)
        {
            return new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
        }

        #endregion
    }
}
