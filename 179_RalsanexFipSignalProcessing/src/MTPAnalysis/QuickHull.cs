using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// Quick hull computation of the convex hull of a set of points.
    /// </summary>
    class QuickHull
    {
        /// <summary>
        /// Holds no state, so one instance can be reused for any number of point sets.
        /// </summary>
        public QuickHull()
        {
        }


        /// <summary>
        /// Applies the quick hull algorithm.
        /// </summary>
        /// <param name="pts">The points to convert.</param>
        /// <returns>The points in the hull.</returns>
        public List<Point> GetQuickHull(List<Point> pts)
        {
            // The hull is built in discovery order, not sorted around its outline; callers that
            // only look for the largest pairwise distance do not depend on the order.
            List<Point> hull = new List<Point>();
            if (pts.Count == 0)
                return hull;

            // Starting bounds for the leftmost and rightmost search; an empty list returns an
            // empty hull before they are used.
            int xMin = 999999;
            int yXMin = 0;
            int xMax = -99999;
            int yXMax = 0;

            for (int i = 0; i < pts.Count; i++)
            {
                Point currentPoint = pts[i];

                // Strict comparisons keep the first point met at each extreme X, so among points
                // sharing that X the Y of the earliest one is used.
                if (currentPoint.X < xMin)
                {
                    xMin = currentPoint.X;
                    yXMin = currentPoint.Y;
                }
                if (currentPoint.X > xMax)
                {
                    xMax = currentPoint.X;
                    yXMax = currentPoint.Y;
                }
            }

            hull.Add(new Point(xMin, yXMin));
            hull.Add(new Point(xMax, yXMax));

            // The input list is changed: the two extreme points are taken out of the caller's
            // list.
            pts.Remove(new Point(xMin, yXMin));
            pts.Remove(new Point(xMax, yXMax));

            // When every point has the same X the dividing line would be vertical with a zero
            // divisor, so the remaining points are all added to the hull as they are.
            if (xMin != xMax)
            {
                List<Point> pts1 = new List<Point>();
                List<Point> pts2 = new List<Point>();

                // Both halves are searched against the same ordered pair of endpoints; each half
                // is bounded by the line between them.
                DivideSubset(pts, new Point(xMin, yXMin), new Point(xMax, yXMax), ref pts1, ref pts2);

                FindSubConvexHull(pts1, new Point(xMin, yXMin), new Point(xMax, yXMax), ref hull);
                FindSubConvexHull(pts2, new Point(xMin, yXMin), new Point(xMax, yXMax), ref hull);
            }
            else
            {
                for (int i = 0; i < pts.Count; i++)
                {
                    hull.Add(pts[i]);
                }
            }

            return hull;
        }

        // For given 2 points, divides the given subset into two parts.
        // Assigns the parts to output_pts1 and output_pts2 respectively.
        private void DivideSubset(List<Point> input_pts, Point line_pt1, Point line_pt2, ref List<Point> output_pts1, ref List<Point> output_pts2)
        {
            // The lookup table is sized for an image 2560 wide and 552 high; a point with X or Y
            // outside that range indexes past the table.
            const int width = 2560;
            const int height = 552;

            double m;
            int[] points = new int[width];

            // For the leftmost and rightmost points the X difference is never zero here, because
            // the caller checks xMin != xMax first.
            m = (line_pt2.Y - line_pt1.Y) / (double)(line_pt2.X - line_pt1.X);
            // For shallow lines the boundary is tabulated as Y per column; for steep lines it is
            // tabulated as X per row, so the table step stays at most one pixel.
            if (m < 1 && m > -1)
            {
                double q = line_pt1.Y - m * line_pt1.X;
                for (int i = 0; i < width; i++)
                {
                    // The cast truncates toward zero, so a point exactly on the line, or within a
                    // pixel below it, falls into the first part.
                    points[i] = (int)(i * m + q);
                }
                for (int i = 0; i < input_pts.Count; i++)
                {
                    Point pt = input_pts[i];

                    // Points on or above the line in image coordinates go to the first part, the
                    // rest to the second.
                    if (pt.Y <= points[pt.X])
                        output_pts1.Add(pt);
                    else
                        output_pts2.Add(pt);
                }
            }
            else
            {
                // Steep branch: the roles of X and Y are swapped, so the slope is dX/dY and the
                // table is indexed by Y.
                m = (line_pt2.X - line_pt1.X) / (double)(line_pt2.Y - line_pt1.Y);
                double q = line_pt1.X - m * line_pt1.Y;
                for (int i = 0; i < height; i++)
                {
                    points[i] = (int)(i * m + q);
                }
                for (int i = 0; i < input_pts.Count; i++)
                {
                    Point pt = input_pts[i];

                    if (pt.X <= points[pt.Y])
                        output_pts1.Add(pt);
                    else
                        output_pts2.Add(pt);
                }
            }
        }

        // Finds the point with maximum distance (between the point & a line formed by two given points)
        // from the given array of points.
        private void FindMaximumDistancePoint(List<Point> input_pts, Point line_pt1, Point line_pt2, out Point maximum_distance_pt)
        {
            // If no point lies off the line, the result stays (0, 0); the caller treats that value
            // as "nothing found".
            maximum_distance_pt = new Point(0, 0);
            double m = (line_pt2.Y - line_pt1.Y) / (double)(line_pt2.X - line_pt1.X);

            if (m < 1 && m > -1)
            {
                double q1 = line_pt1.Y - m * line_pt1.X;
                double max_dist = 0;
                for (int i = 0; i < input_pts.Count; i++)
                {
                    Point pt = input_pts[i];
                    // Perpendicular distance of a point from y = m·x + q, for example m = 0.5, q =
                    // 0 and point (4, 0) gives |2| / √1.25 ≈ 1.79.
                    double d = Math.Abs(m * pt.X - pt.Y + q1) / Math.Sqrt((m * m + 1));
                    // Strict comparison keeps the first of several equally distant points, and
                    // points with distance 0 are never picked.
                    if (d > max_dist)
                    {
                        max_dist = d;
                        maximum_distance_pt = pt;
                    }
                }
            }
            else
            {
                // Steep line: the distance is taken from x = m·y + q so the slope stays finite.
                m = (line_pt2.X - line_pt1.X) / (double)(line_pt2.Y - line_pt1.Y);
                double q = line_pt1.X - m * line_pt1.Y;

                double max_dist = 0;
                for (int i = 0; i < input_pts.Count; i++)
                {
                    Point pt = input_pts[i];
                    double d = Math.Abs(m * pt.Y - pt.X + q) / Math.Sqrt((m * m + 1));
                    if (d > max_dist)
                    {
                        max_dist = d;
                        maximum_distance_pt = pt;
                    }
                }
            }
        }


        /// <summary>
        /// Cross products give the side of each point relative to the line a→b; a zero product, a
        /// point on the line, counts as the same side.
        /// </summary>
        private bool IsSameSide(Point p1, Point p2, Point a, Point b)
        {
            int z1 = (b.X - a.X) * (p1.Y - a.Y) - (b.Y - a.Y) * (p1.X - a.X);
            int z2 = (b.X - a.X) * (p2.Y - a.Y) - (b.Y - a.Y) * (p2.X - a.X);

            // The product is taken in long so that large cross products cannot flip its sign.
            if ((long)z1 * z2 >= 0)
                return true;

            return false;
        }


        /// <summary>
        /// Removes in place every point inside the triangle or on its edges, since those can never
        /// lie on the hull.
        /// </summary>
        private void RemovePointsFromTriangle(ref List<Point> pts, Point pt1, Point pt2, Point pt3)
        {
            List<Point> lPoints = new List<Point>();
            for (int i = 0; i < pts.Count; i++)
            {
                Point pt = pts[i];
                lPoints.Add(pt);
            }
            pts.Clear();

            for (int i = 0; i < lPoints.Count; i++)
            {
                Point currentPoint = lPoints[i];

                // A point lies inside when it is on the same side of each edge as the opposite
                // vertex.
                if (!(IsSameSide(currentPoint, pt3, pt1, pt2) && IsSameSide(currentPoint, pt1, pt2, pt3) && IsSameSide(currentPoint, pt2, pt1, pt3)))
                {
                    pts.Add(currentPoint);
                }
            }
        }


        // Locates the next point on convex hull from three points.
        // Search other two points from the given set of points and appends the ConvexHull.
        // If no point is left, then recursion halts.
        private void FindSubConvexHull(List<Point> lPoints, Point pt1, Point pt2, ref List<Point> ConvexHull)
        {
            // An empty subset ends this branch of the recursion.
            if (lPoints.Count <= 0) return;

            // Find point with maximum distance from given line of two points.
            Point maximum_distance_pt;
            FindMaximumDistancePoint(lPoints, pt1, pt2, out maximum_distance_pt);

            // Add this point on the Convex Hull only if it does not already exist in it.
            if (!ConvexHull.Exists(p => p == maximum_distance_pt))
            {
                // The (0, 0) "not found" value is only added when it is really one of the subset's
                // points.
                if (lPoints.Contains(maximum_distance_pt))
                    ConvexHull.Add(maximum_distance_pt);
            }
            // Removes only the first copy of the point from the subset.
            lPoints.Remove(maximum_distance_pt);

            List<Point> lPoints2 = new List<Point>();
            for (int i = 0; i < lPoints.Count; i++)
            {
                Point pt = lPoints[i];
                lPoints2.Add(pt);
            }
            RemovePointsFromTriangle(ref lPoints, pt1, pt2, maximum_distance_pt);


            List<Point> pts1 = new List<Point>();
            List<Point> pts2 = new List<Point>();

            for (int i = 0; i < lPoints.Count; i++)
            {
                Point currentPoint = lPoints[i];

                // Points beyond the edge pt1→farthest point go to the first group; all others are
                // searched against the edge pt2→farthest point.
                if (!IsSameSide(currentPoint, pt2, pt1, maximum_distance_pt))
                {
                    pts1.Add(currentPoint);
                }
                else
                {
                    pts2.Add(currentPoint);
                }
            }

            // The farthest point becomes a new endpoint, so each recursion works with a smaller
            // outer region.
            FindSubConvexHull(pts1, pt1, maximum_distance_pt, ref ConvexHull);
            FindSubConvexHull(pts2, pt2, maximum_distance_pt, ref ConvexHull);
        }

    }
}
