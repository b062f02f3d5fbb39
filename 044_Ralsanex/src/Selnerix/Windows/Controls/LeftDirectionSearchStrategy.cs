/*
 * Describes leftward search: a candidate qualifies only when its right edge is at or left of the
 * starting X, and it is compared by its center point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class LeftDirectionSearchStrategy : INearestControlFinderStrategy
    {
        public LeftDirectionSearchStrategy(int panelWidth)
        {
            m_panelWidth = panelWidth;
        }
        
        /// <summary>
        /// Width passed to the constructor; it places the wrapping point on the right edge.
        /// </summary>
        private int m_panelWidth;

        #region INearestControlFinderStrategy Members

        public bool IsLocationAccepted(PointF startingLocation, Rectangle verifiedBounds)
        {
            return (startingLocation.X >= verifiedBounds.Right);
        }

        public PointF GetWrappingPoint(Rectangle initialBounds)
        {
            // Right edge (X = panel width) at the vertical center of the bounds; Y 20 and Height
            // 11 give Y 25.
            return new PointF(m_panelWidth, initialBounds.Y + initialBounds.Height / 2);
        }

        public PointF GetVerifiedControlComparisonPoint(Rectangle bounds)
        {
            return new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
        }

        #endregion
    }
}
