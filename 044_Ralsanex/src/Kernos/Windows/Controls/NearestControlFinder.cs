using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Finds, among the navigation stops of a zone, the one nearest to a reference in the direction
    /// that a strategy gives. The reference point and each candidate's point are the strategy's
    /// comparison points; a candidate must be accepted by the strategy from the reference point.
    /// When none is, the search restarts from the strategy's wrapping point.
    /// </summary>
    public class NearestControlFinder
    {
        private readonly Control m_container;
        private readonly List<RelativeControlLocation> m_controls;

        public NearestControlFinder(Control container, List<RelativeControlLocation> controls)
        {
            m_container = container;
            m_controls = controls;
        }

        /// <summary>
        /// Nearest stop from the control, which is itself never returned; null when the control is
        /// null or no other stop is found.
        /// </summary>
        public Control FindNearestControl(Control control, INearestControlFinderStrategy strategy)
        {
            if (control == null)
            {
                return null;
            }
            Rectangle bounds = m_container.RectangleToClient(control.RectangleToScreen(control.ClientRectangle));
            foreach (RelativeControlLocation location in m_controls)
            {
                if (location.Control == control)
                {
                    bounds = location.Bounds;
                    break;
                }
            }
            return FindNearestControl(bounds, control, strategy);
        }

        public Control FindNearestControl(Rectangle bounds, INearestControlFinderStrategy strategy)
        {
            return FindNearestControl(bounds, null, strategy);
        }

        private Control FindNearestControl(Rectangle bounds, Control excluded, INearestControlFinderStrategy strategy)
        {
            Control found = FindNearestControl(strategy.GetVerifiedControlComparisonPoint(bounds), excluded, strategy);
            if (found == null)
            {
                found = FindNearestControl(strategy.GetWrappingPoint(bounds), excluded, strategy);
            }
            return found;
        }

        private Control FindNearestControl(PointF start, Control excluded, INearestControlFinderStrategy strategy)
        {
            Control nearest = null;
            double nearestDistance = double.MaxValue;
            foreach (RelativeControlLocation location in m_controls)
            {
                if (location.Control == excluded || !strategy.IsLocationAccepted(start, location.Bounds))
                {
                    continue;
                }
                PointF point = strategy.GetVerifiedControlComparisonPoint(location.Bounds);
                double dx = point.X - start.X;
                double dy = point.Y - start.Y;
                double distance = dx * dx + dy * dy;
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearest = location.Control;
                }
            }
            return nearest;
        }
    }
}
