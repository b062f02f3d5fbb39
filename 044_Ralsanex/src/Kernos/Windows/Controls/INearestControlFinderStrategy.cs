using System.Drawing;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Direction rule of NearestControlFinder: which controls lie in the direction, the point to compare and where to wrap.
    /// </summary>
    public interface INearestControlFinderStrategy
    {
        bool IsLocationAccepted(PointF startingLocation, Rectangle verifiedBounds);

        PointF GetWrappingPoint(Rectangle initialBounds);

        PointF GetVerifiedControlComparisonPoint(Rectangle bounds);
    }
}
